/*
 * Represents one weekday's ride time in the day picker. JSON supplies the time as an hours/minutes
 * dictionary, which is turned into InternalTime. InternalTime then drives the display text, the
 * changed flag and a TimeChanged callback carrying the day number. IsApplyAllRunning lets a bulk
 * update set times without marking them as changed by the user.
 */
using System;
using System.Collections.Generic;
using Ixrolia.Core.Base;
using Newtonsoft.Json;
using Ixrolia.Core.Interfaces;
using System.ComponentModel;
using Xamarin.Forms;

namespace Ixrolia.Modules.RideSharing.Models
{
    public class RideTimeDto : BindableBase, ISelectable
    {
        public RideTimeDto()
        {
            // The default 07:30 is set before the handler is attached, so constructing an item
            // raises no TimeChanged.
            InternalTime = new TimeSpan(0, 7, 30, 0);
            PropertyChanged += OnPropertyChanged;
        }

        private void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(InternalTime))
            {
                // While a bulk apply runs, the flag is cleared instead of set, and the callback
                // still fires either way.
                IsTimeChanged = !IsApplyAllRunning;
                TimeChanged?.Invoke(DayOfWeek);
            }
        }


        public int DayOfWeek { get; set; }
        public string Title { get; set; }

        public Dictionary<string, double> _externalTime;
       
        [JsonProperty("Time")]
        public Dictionary<string, double> ExternalTime
        {
            get => _externalTime;
            set
            {
                SetProperty(ref _externalTime, value);
                // Both keys must be present, or InternalTime keeps its prior value. Fractions are
                // truncated, so hours 8.9 and minutes 15 give 08:15.
                var hasHours = _externalTime.TryGetValue("hours", out var hours);
                var hasMinutes = _externalTime.TryGetValue("minutes", out var minutes);
                if (hasHours && hasMinutes)
                    InternalTime = new TimeSpan((int)hours, (int)minutes, 0);
            }
        }

        private bool _isSelected;

        public bool IsSelected
        {
            get => _isSelected;
            set
            {
                SetProperty(ref _isSelected, value);
                DayTextColor = IsSelected ? Color.FromHex("202329") : Color.FromHex("B2B2B2");
            }
        }

        private TimeSpan _internalTime;

        public TimeSpan InternalTime
        {
            get => _internalTime;
            set
            {
                SetProperty(ref _internalTime, value);
                // Only hours and minutes are shown, zero-padded, so 7:05 becomes 07:05 and any day
                // part is dropped.
                DisplayTime = InternalTime.Hours.ToString("D2") + ":" + InternalTime.Minutes.ToString("D2");
            }
        }

        [JsonIgnore]
        public Action<int> TimeChanged { get; set; }

        [JsonIgnore] 
        public bool IsApplyAllRunning { get; set; } 

        
        private string _displayTime;
        [JsonIgnore]
        public string DisplayTime
        {
            get => _displayTime;
            set => SetProperty(ref _displayTime, value);
        }
        
        private bool _isTimeChanged;
        [JsonIgnore]
        public bool IsTimeChanged
        {
            get => _isTimeChanged;
            set => SetProperty(ref _isTimeChanged, value);
        }

        private Color _dayTextColor;
        [JsonIgnore]
        public Color DayTextColor
        {
            get => _dayTextColor;
            set => SetProperty(ref _dayTextColor, value);
        }

    }
}
