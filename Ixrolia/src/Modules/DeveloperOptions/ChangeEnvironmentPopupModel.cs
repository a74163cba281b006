/*
 * Holds the popup's selections and, when Apply runs, writes them onto EnvironmentDto objects. The
 * caller sets SelectedApiType and then calls UpdateUI, which loads that API's current type and
 * channel and clears the all-APIs flag. The selection setters use SetProperty, so the bound
 * pickers and checkbox follow the changes. Apply copies the choice to one environment or to all of
 * them and then closes the popup.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using Ixrolia.Core.Base;
using Ixrolia.Core.Service;
using Ixrolia.Entities;
using Ixrolia.Helper;
using Ixrolia.Utility;

namespace Ixrolia.Modules.DeveloperOptions
{
    /// <summary>
    /// Chooses the environment and channel of one API's host, or of every API's host at once.
    /// </summary>
    public class ChangeEnvironmentPopupModel : BindableBase
    {
        private EnvironmentType _selectedEnvironmentType;
        private KeyValueDto _selectedChannel;
        private bool _applyToAllApis;

        public ChangeEnvironmentPopupModel(List<KeyValueDto> channels)
        {
            Channels = channels;
            CloseCommand = DialogManager.CloseActionPopupCommand;
            ApplyCommand = new CustomCommand(async () =>
            {
                // With ApplyToAllApis set, every environment in EnvironmentManager.Environments
                // gets the choice. Otherwise only SelectedApiType does, wrapped in a one-item list
                // so a single loop covers both cases.
                foreach (var environment in ApplyToAllApis ? EnvironmentManager.Environments : new List<EnvironmentDto> { SelectedApiType })
                {
                    environment.Type = SelectedEnvironmentType;
                    // With no channel selected, the channel id is stored as 0.
                    environment.Channel = SelectedChannel?.Id ?? 0;
                }

                await DialogManager.CloseActionPopup();
            });
        }

        /// <summary>
        /// Holds every EnvironmentType value, in ascending order of underlying value as
        /// Enum.GetValues returns them.
        /// </summary>
        public List<EnvironmentType> EnvironmentTypes { get; } = Enum.GetValues(typeof(EnvironmentType)).Cast<EnvironmentType>().ToList();

        public List<KeyValueDto> Channels { get; }

        public EnvironmentDto SelectedApiType { get; set; }

        public EnvironmentType SelectedEnvironmentType { get => _selectedEnvironmentType; set => SetProperty(ref _selectedEnvironmentType, value); }

        public KeyValueDto SelectedChannel { get => _selectedChannel; set => SetProperty(ref _selectedChannel, value); }

        public bool ApplyToAllApis { get => _applyToAllApis; set => SetProperty(ref _applyToAllApis, value); }

        public ICommand ApplyCommand { get; }

        public ICommand CloseCommand { get; }

        /// <summary>
        /// Shows the chosen API's environment and channel.
        /// </summary>
        public void UpdateUI()
        {
            SelectedEnvironmentType = SelectedApiType.Type;
            // SelectedApiType must be set before this call. If Channels is null or no Id matches,
            // SelectedChannel becomes null, and Apply would then store channel 0.
            SelectedChannel = Channels?.FirstOrDefault(x => x.Id == SelectedApiType.Channel);
            ApplyToAllApis = false;
        }
    }
}
