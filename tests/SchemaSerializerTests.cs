using System.IO;
using ValroTix.Export;
using Xunit;

public class SchemaSerializerTests
{
    [Fact]
    public void SavedSchemaLoadsBackWhole()
    {
        string file = Path.GetTempFileName();
        DatabaseSchemaObject schema = new DatabaseSchemaObject();
        schema.Users.Add(new DatabaseUser { UserLogOn = "Chris", RoleID = "Administrator", AllowExport = true });
        schema.Picklists.Add(new ActPickList { PicklistName = "Industry", Items = { new PickListItemValue { Value = "Retail", Description = "Shops" } } });
        TableSchemaForExport table = new TableSchemaForExport { TableName = "Contact" };
        table.Fields.Add(new TableField { FieldName = "NICKNAME", Length = 32, DefaultValue = "Friend" });
        schema.TableSchemas.Add(table);
        schema.ActLayouts.Add(new ActLayout { LayoutName = "Main.cly", LayoutData = "data" });

        new SchemaSerializer().SaveScript(schema, file);
        DatabaseSchemaObject loaded = new SchemaSerializer().LoadScript(file);

        Assert.NotEqual("", File.ReadAllText(file));
        Assert.DoesNotContain("NICKNAME", File.ReadAllText(file));
        Assert.Equal("Administrator", loaded.Users[0].RoleID);
        Assert.True(loaded.Users[0].AllowExport);
        Assert.Equal("Shops", loaded.Picklists[0].Items[0].Description);
        Assert.Equal(32, loaded.TableSchemas[0].Fields[0].Length);
        Assert.Equal("Friend", loaded.TableSchemas[0].Fields[0].DefaultValue);
        Assert.Equal("Main.cly", loaded.ActLayouts[0].LayoutName);
    }
}
