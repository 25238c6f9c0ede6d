namespace ValroTix.UI.Entry.Forms {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Messages {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("ValroTix.UI.Entry.Forms.Messages", typeof(Messages).Assembly);
                }
                return resourceMan;
            }
        }

        internal static string changepage {
            get {
                return ResourceManager.GetString("changepage");
            }
        }

        internal static string exportfailedtoexport {
            get {
                return ResourceManager.GetString("exportfailedtoexport");
            }
        }

        internal static string schemafilter {
            get {
                return ResourceManager.GetString("schemafilter");
            }
        }

        internal static string tablenotselected {
            get {
                return ResourceManager.GetString("tablenotselected");
            }
        }

        internal static string locationnotspecified {
            get {
                return ResourceManager.GetString("locationnotspecified");
            }
        }
    }
}
