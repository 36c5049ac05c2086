/*
 * Attaches display names and descriptions to enum members and converts between enum values and
 * those names by reflection. GetStringValue and GetDescription read the attribute from the
 * member's field, and ParseStringValue reverses GetStringValue by scanning every member of the
 * enum.
 */
using System;

namespace Priretia.Entities
{
    [AttributeUsage(System.AttributeTargets.All | AttributeTargets.Enum, AllowMultiple = true)]
    public class EnumStringAttribute: Attribute
    {
        #region Constructors

        public EnumStringAttribute(string name)
        {
            _name = name;
        }

        public EnumStringAttribute(string name, string description)
        {
            _name = name;
            _description = description;
        }

        #endregion

        private string _name;

        private string _description;

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public string Description
        {
            get { return _description; }
            set { _description = value; }
        }

        public static string GetStringValue(Enum enumeration)
        {
            // Finds the field whose name equals the value's ToString() and reads its EnumString
            // attributes; when several are applied, the first one returned is used.
            EnumStringAttribute[] descriptions = (EnumStringAttribute[])enumeration.GetType().GetField(enumeration.ToString()).GetCustomAttributes(typeof(EnumStringAttribute), false);

            // A member without the attribute falls back to its identifier, so an untagged member's
            // name serves as its string value.
            if (descriptions.Length == 0)
                return enumeration.ToString();
            else
                return descriptions[0].Name;
        }

        public static string GetDescription(Enum enumeration)
        {
            EnumStringAttribute[] descriptions = (EnumStringAttribute[])enumeration.GetType().GetField(enumeration.ToString()).GetCustomAttributes(typeof(EnumStringAttribute), false);

            // Returns null when the first attribute was built with the one-argument constructor
            // and its Description was never set.
            if (descriptions.Length == 0)
                return enumeration.ToString();
            else
                return descriptions[0].Description;
        }

        public static Enum ParseStringValue(Type enumType, string stringValue)
        {
            return ParseStringValue(enumType, stringValue, null);
        }

        public static Enum ParseStringValue(Type enumType, string stringValue, Enum defaultValue)
        {
            Enum parsedValue = null;

            // Both sides are lowercased, so the match ignores case: "READY" finds a member tagged
            // EnumString("Ready"). Because of this call, stringValue must not be null.
            stringValue = stringValue.ToLower();

            foreach(object value in Enum.GetValues(enumType))
            {
                Enum enumerationValue = (Enum)Enum.ToObject(enumType, value);

                // The first match in Enum.GetValues order wins, so if two members share a string,
                // the earlier one is returned.
                if(GetStringValue(enumerationValue).ToLower() == stringValue)
                {
                    parsedValue = enumerationValue;
                    break;
                }
            }

            // When nothing matches, the result is defaultValue, which is null when the
            // two-argument overload is used.
            if(parsedValue == null)
            {
                parsedValue = defaultValue;
            }

            return parsedValue;
        }

    }
}
