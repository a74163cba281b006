/*
 * Meter chart kinds numbered from 1, so default(CounterChartType), which is 0, matches no member.
 */
using Ixrolia.Common;

namespace Ixrolia.Modules.Counter.Models
{
    public enum CounterChartType
    {
        [EnumDisplay("Su")]
        Water = 1,
        [EnumDisplay("Elektrik")]
        Electric = 2,
        [EnumDisplay("Isınma")]
        Warming = 3,
        [EnumDisplay("Özet")]
        Summary = 4
    }
}
