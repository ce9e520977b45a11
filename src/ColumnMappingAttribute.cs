using System;

/// <summary>
/// Names the CSV column a template field is read from.
/// </summary>
[AttributeUsage(AttributeTargets.Field)]
public class ColumnMappingAttribute : Attribute
{
    public string ColumnName;

    public ColumnMappingAttribute(string columnName)
    {
        ColumnName = columnName;
    }
}
