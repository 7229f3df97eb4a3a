/*
 * Lists two exchange option kinds, each tagged with a Description attribute text.
 */
using System.ComponentModel;

namespace MelveLor
{
    public enum ExchangeOptionTypes
    {
        [Description("CreditType")]
        Credit,

        [Description("Package")]
        Package
    }
}
