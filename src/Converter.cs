/*
 * Looks up an enum member by its Description attribute text, ignoring case, and returns null when
 * no member matches.
 */
using System;
using System.ComponentModel;
using System.Reflection;

namespace MelveLor {
    public static class Converter {
        public static T? EnumFromDescription<T>(string s) where T : struct {
            foreach (T element in Enum.GetValues(typeof(T))) {
                var type = element.GetType();
                var name = Enum.GetName(type, element);

                if (!string.IsNullOrEmpty(name)) {
                    var field = type.GetField(name);

                    if (field != null) {
                        var attr = Attribute.GetCustomAttribute(field, typeof(DescriptionAttribute)) as DescriptionAttribute;

                        // Members without a Description are skipped. With duplicate descriptions,
                        // the first member in Enum.GetValues order wins; for example, "gold"
                        // matches a member described as "Gold".
                        if (attr != null && string.Compare(attr.Description, s, true) == 0)
                            return element;
                    }
                }
            }

            return null;
        }
    }
}
