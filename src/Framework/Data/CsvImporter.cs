using System;
using System.Collections.Generic;
using System.Reflection;
using System.Text;

namespace Framework.Data
{
    /// <summary>
    /// Reads a CSV text asset: UTF-8 (a byte-order mark allowed), a header row of column names, then
    /// one row a line. Each int or string field is filled from the column its ColumnMapping names.
    /// </summary>
    public class CsvImporter
    {
        public static T[] Parser<T>(byte[] bytes) where T : new()
        {
            string text = new UTF8Encoding(false).GetString(bytes).TrimStart('\uFEFF');
            string[] lines = text.Replace("\r", "").Split('\n');
            string[] header = lines[0].Split(',');
            List<T> rows = new List<T>();
            for (int i = 1; i < lines.Length; i++)
            {
                if (lines[i].Trim().Length == 0)
                {
                    continue;
                }
                string[] cells = lines[i].Split(',');
                T row = new T();
                foreach (FieldInfo field in typeof(T).GetFields())
                {
                    ColumnMappingAttribute mapping = field.GetCustomAttribute<ColumnMappingAttribute>();
                    int column = mapping == null ? -1 : Array.IndexOf(header, mapping.ColumnName);
                    if (column < 0 || column >= cells.Length)
                    {
                        continue;
                    }
                    string cell = cells[column].Trim();
                    if (field.FieldType == typeof(int))
                    {
                        field.SetValue(row, cell.Length == 0 ? 0 : int.Parse(cell));
                    }
                    else if (field.FieldType == typeof(string))
                    {
                        field.SetValue(row, cell);
                    }
                }
                rows.Add(row);
            }
            return rows.ToArray();
        }
    }
}
