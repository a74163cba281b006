/*
 * Models one pool's measurement reading for data binding and JSON. A PoolDto holds the pool name,
 * the measurement time, an IsOldValue flag and a bindable collection of values. Each PoolValueDto
 * turns its status into an icon file and a color for display.
 */
using System;
using MvvmHelpers;
using Ixrolia.Core.Base;
using Ixrolia.Helper;
using Newtonsoft.Json;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace Ixrolia.Modules.PoolValues
{
    public class PoolDto : BindableBase
    {
        public string PoolName { get; set; }
        public bool IsOldValue { get; set; }
        public DateTime MeasurementTime { get; set; }
        public ObservableRangeCollection<PoolValueDto> PoolValues { get; set; }
    }
    
    public class PoolValueDto
    {
        public PoolValueStatus Status { get; set; }
        public string Unit { get; set; }
        public string Title { get; set; }
        public string Ideal { get; set; }
        public double Value { get; set; }
        
        /// <summary>
        /// This is display-only and is kept out of JSON. Any status other than Safe, Warning or
        /// Danger falls back to the warning icon.
        /// </summary>
        [JsonIgnore]
        public string StatusIcon => Status switch
        {
            PoolValueStatus.Safe => "TicketCheck.svg",
            PoolValueStatus.Warning => "WarningIcon.svg",
            PoolValueStatus.Danger => "AlertBig.svg",
            _ => "WarningIcon.svg"
        };
        
        /// <summary>
        /// This maps status the same way as StatusIcon, but to theme colors. Unknown statuses also
        /// show the warning color.
        /// </summary>
        [JsonIgnore]
        public Color StatusColor => Status switch
        {
            PoolValueStatus.Safe => IxroliaColors.SuccessColor,
            PoolValueStatus.Warning => IxroliaColors.WarningColor,
            PoolValueStatus.Danger => IxroliaColors.ErrorColor,
            _ => IxroliaColors.WarningColor
        };
    }
}
