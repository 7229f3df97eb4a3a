/*
 * VIP tiers, each tagged with a lowercase Description attribute string.
 */
using System.ComponentModel;

namespace MelveLor
{
    public enum Vip
    {
        [Description("null")]
        Null,

        [Description("standard")]
        Standard,

        [Description("gold")]
        Gold
    }
}
