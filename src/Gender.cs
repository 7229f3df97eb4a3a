/*
 * Gender choices, each carrying a lowercase Description attribute string for its value.
 */
using System.ComponentModel;

namespace MelveLor
{
    public enum Gender
    {
        [Description("male")]
        Male,

        [Description("female")]
        Female,

        [Description("other")]
        Other
    }
}
