/*
 * Turns a UIScreenEnum value into the Resources path UIManager loads. The path is the member's
 * DescriptionAttribute text if present, otherwise the member name itself.
 */
using System.ComponentModel;
using System.Reflection;
using UnityEngine;
public class UIScreen
{
    public static string GetEnumData(UIScreenEnum enumName)
    {
        string reStr = enumName.ToString();
        // GetField finds only named members; a value with no matching name returns null here and
        // the next line throws.
        FieldInfo fi = enumName.GetType().GetField(reStr);
        DescriptionAttribute[] attributes = (DescriptionAttribute[])fi.GetCustomAttributes(typeof(DescriptionAttribute), false);
        if (attributes == null || attributes.Length == 0)
        {
            return reStr;
        }
        else
        {
            DescriptionAttribute attribute = (DescriptionAttribute)attributes[0];
            return attribute.Description;
        }
    }
}
