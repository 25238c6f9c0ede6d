namespace ValroTix.Core
{
    /// <summary>
    /// Named as the members of the host's FieldDataType, since the two are converted by name.
    /// </summary>
    public enum CustomFieldType
    {
        Character,
        Currency,
        Date,
        DateTime,
        Decimal,
        Email,
        InitialCaps,
        Lowercase,
        Memo,
        Number,
        Phone,
        Picture,
        Time,
        Uppercase,
        YesNo
    }
}
