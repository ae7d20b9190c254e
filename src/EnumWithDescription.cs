using System;
using System.ComponentModel;
using System.Reflection;

namespace NetworkConfigGUI
{
    class EnumWithDescription
    {
        public static String GetDescription(Enum value)
        {
            // GetField returns null for a value that matches no single named member, such as a
            // combined flags value, and the next line would then throw.
            FieldInfo fi = value.GetType().GetField(value.ToString());
            DescriptionAttribute[] attributes = (DescriptionAttribute[])fi.GetCustomAttributes(typeof(DescriptionAttribute), false);
            if (attributes.Length > 0)
                return attributes[0].Description;
            return value.ToString(); 
        }

        // User calls this and passes in any enum, and enum value.
        // Function returns the enum value since these do not
        // have descriptions
        public static object Parse(Type enumType, String value)
        {
            return Parse(enumType, value, true);
        }

        // User calls this and passes in any enum, and enum value,
        // and if the compare is to be case sensitive.
        // Function returns the enum value.
        public static object Parse(Type enumType, String value,
                                    bool ignoreCase)
        {
            // Both sides are lowered so a description matches regardless of case. An enum whose
            // description repeats another's returns the first in declaration order.
            if (ignoreCase)
                value = value.ToLower();
            foreach (Enum enumval in Enum.GetValues(enumType))
            {
                String description = GetDescription(enumval);
                if (ignoreCase)
                    description = description.ToLower();
                if (value.Equals(description))
                    return enumval;
            }
            // Fallback when no description matches: the member name or number is parsed instead,
            // and an unknown value throws ArgumentException.
            return Enum.Parse(enumType, value, ignoreCase);
        }
    }
}
