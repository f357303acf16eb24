using System;
using System.ComponentModel;
using System.Reflection;

/// <summary>
/// Names of enum values for resource paths and keys.
/// </summary>
public static class CCEnum
{
    /// <summary>
    /// The index-th of the comma-separated names in the value's Description, or the value's own
    /// name in lower case when it has no Description or fewer names.
    /// </summary>
    public static string Get(this Enum e, int index)
    {
        FieldInfo field = e.GetType().GetField(e.ToString());
        DescriptionAttribute description = field == null ? null : field.GetCustomAttribute<DescriptionAttribute>();
        if (description != null)
        {
            string[] names = description.Description.Split(',');
            if (index >= 0 && index < names.Length)
            {
                return names[index];
            }
        }
        return e.ToString().ToLower();
    }
}
