/*
 * Returns an enum value's Description attribute text, or its name when the member has no
 * description. A combined flag or undefined number has no field of that name, so GetField returns
 * null and the attribute lookup throws.
 */
using System;
using System.Reflection;
using System.ComponentModel;

namespace FeniceUtility.Helper
{
    static class Utility
    {
        public static string GetDescription(this Enum value)
        {
            var descString = string.Empty;
            DescriptionAttribute attribute =
                (DescriptionAttribute)Attribute.GetCustomAttribute(
                    value.GetType().GetField(value.ToString()),
                    typeof(DescriptionAttribute));
            if(attribute!=null)
                descString=attribute.Description;
            else
            {
                descString = value.ToString();
            }
            return descString;
        }
    }
}
