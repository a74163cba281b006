using System;
using System.Collections.Generic;
using Ixrolia.Converters;
using Ixrolia.Core.Base;
using Ixrolia.Core.Validation;
using Ixrolia.Entities;
using Ixrolia.Globalization;
using Ixrolia.Modules.SiteBoard.Models;
using MvvmHelpers;
using Newtonsoft.Json;

namespace Ixrolia.Modules.RideSharing.Models
{
	/// <summary>
	/// A ride: as the server gives it (detail), and as the form edits it (the Internal* values, the
	/// selected places and type), which ToPostDto sends.
	/// </summary>
	public class RideSharingDto : BindableBase
	{
		private bool _isFree;
		private bool _isPeriodic;
		private RideSharingType _type;
		private LocationDto _selectedStartPoint;
		private LocationDto _selectedTargetPoint;
		private KeyValueDto _selectedType;

		public string ExternalId { get; set; }
		public string Title { get; set; }
		public string Description { get; set; }
		public BoardCategoryType Category { get; set; }
		public LocationDto StartPoint { get; set; }
		public LocationDto TargetPoint { get; set; }
		public RideSharingType Type { get => _type; set { _type = value; IsPeriodic = value == RideSharingType.Periodic; } }
		/// <summary>
		/// The weekdays of a periodic ride; the date and hour of a one-time ride.
		/// </summary>
		public List<RideTimeDto> Dates { get; set; }
		public DateTime? Date { get; set; }
		public bool IsFree { get => _isFree; set => SetProperty(ref _isFree, value); }
		public decimal Price { get; set; }
		public string Currency { get; set; }
		public ObservableRangeCollection<ImageDto> Images { get; set; } = new ObservableRangeCollection<ImageDto>();
		public VehicleInformationDto VehicleInformation { get; set; }
		public List<RideConditionDto> Conditions { get; set; } = new List<RideConditionDto>();
		public bool ShowContactInfo { get; set; }
		public string UserName { get; set; }
		public string PhoneNumber { get; set; }
		public string ProfileName { get; set; }
		public RideSharingStatus Status { get; set; } = RideSharingStatus.Preview;
		public bool IsMine { get; set; }

		[JsonIgnore]
		public bool IsPeriodic { get => _isPeriodic; set => SetProperty(ref _isPeriodic, value); }

		[JsonIgnore]
		public string TypeName => Type == RideSharingType.Periodic ? AppResources.Periodic : AppResources.OneTime;

		[JsonIgnore]
		public string PriceText => IsFree ? AppResources.Free : new MoneyConverter().Convert(Price, typeof(string), null, null)?.ToString() + " " + Currency;

		[JsonIgnore]
		public string DisplayDate => Date?.ToString("dd.MM.yyyy HH:mm");

		[JsonIgnore]
		public bool HasVehicleInformation => VehicleInformation != null;

		[JsonIgnore]
		public ValidatableProperty<string> InternalTitle { get; } = new ValidatableProperty<string>();
		[JsonIgnore]
		public ValidatableProperty<int> InternalStartPoint { get; } = new ValidatableProperty<int>();
		[JsonIgnore]
		public ValidatableProperty<int> InternalTargetPoint { get; } = new ValidatableProperty<int>();
		[JsonIgnore]
		public ValidatableProperty<int> InternalType { get; } = new ValidatableProperty<int>();
		[JsonIgnore]
		public ValidatableProperty<DateTime> InternalOneTimeDate { get; } = new ValidatableProperty<DateTime> { Value = DateTime.Today };
		[JsonIgnore]
		public ValidatableProperty<TimeSpan> InternalOneTimeHour { get; } = new ValidatableProperty<TimeSpan>();
		[JsonIgnore]
		public ValidatableProperty<string> InternalDescription { get; } = new ValidatableProperty<string>();
		[JsonIgnore]
		public ValidatableProperty<decimal> InternalPrice { get; } = new ValidatableProperty<decimal>();

		/// <summary>
		/// The place picked in the location search; its id is the form's value.
		/// </summary>
		[JsonIgnore]
		public LocationDto SelectedStartPoint
		{
			get => _selectedStartPoint;
			set
			{
				SetProperty(ref _selectedStartPoint, value);
				InternalStartPoint.Value = value?.Id ?? 0;
			}
		}

		[JsonIgnore]
		public LocationDto SelectedTargetPoint
		{
			get => _selectedTargetPoint;
			set
			{
				SetProperty(ref _selectedTargetPoint, value);
				InternalTargetPoint.Value = value?.Id ?? 0;
			}
		}

		/// <summary>
		/// A periodic ride is made on weekdays at their times, a one-time ride on a date and hour.
		/// </summary>
		[JsonIgnore]
		public KeyValueDto SelectedType
		{
			get => _selectedType;
			set
			{
				SetProperty(ref _selectedType, value);
				IsPeriodic = value?.Id == (int)RideSharingType.Periodic;
			}
		}

		/// <summary>
		/// Checks the form (the date and hour only for a one-time ride, the price only when the
		/// ride is not free) and, when it is valid, copies it into the shown values.
		/// </summary>
		public bool ValidateForm()
		{
			var isValid = true;
			foreach (var validate in new Func<bool>[] { InternalTitle.Validate, InternalStartPoint.Validate, InternalTargetPoint.Validate, InternalType.Validate, InternalDescription.Validate })
				isValid &= validate();
			if (!IsPeriodic)
				isValid &= InternalOneTimeDate.Validate() & InternalOneTimeHour.Validate();
			if (!IsFree)
				isValid &= InternalPrice.Validate();
			if (!isValid)
				return false;

			Title = InternalTitle.Value;
			StartPoint = SelectedStartPoint;
			TargetPoint = SelectedTargetPoint;
			Type = (RideSharingType)InternalType.Value;
			Date = IsPeriodic ? null : InternalOneTimeDate.Value.Date + InternalOneTimeHour.Value;
			Description = InternalDescription.Value;
			Price = IsFree ? 0 : InternalPrice.Value;
			return true;
		}

		/// <summary>
		/// Fills the form from the ride being edited; its type is picked from the form's types.
		/// </summary>
		public void FillForm(List<KeyValueDto> types)
		{
			InternalTitle.Value = Title;
			SelectedStartPoint = StartPoint;
			SelectedTargetPoint = TargetPoint;
			SelectedType = types.Find(x => x.Id == (int)Type);
			InternalType.Value = (int)Type;
			InternalOneTimeDate.Value = Date?.Date ?? DateTime.Today;
			InternalOneTimeHour.Value = Date?.TimeOfDay ?? default;
			InternalDescription.Value = Description;
			InternalPrice.Value = Price;
		}

		public T ToPostDto<T>() where T : RideSharingPostDto, new() => new T
		{
			Title = Title,
			Category = Category,
			StartPointId = StartPoint?.Id ?? 0,
			TargetPointId = TargetPoint?.Id ?? 0,
			Type = Type,
			IsFree = IsFree,
			Price = Price,
			Dates = IsPeriodic ? Dates : null,
			Date = Date,
			Description = Description,
			Images = Images,
			VehicleInformation = VehicleInformation,
			Conditions = Conditions,
			ShowContactInfo = ShowContactInfo,
			OwnerUserName = UserName,
			OwnerPhoneNumber = PhoneNumber
		};
	}

	public enum RideSharingType
	{
		Periodic = 1,
		OneTime = 2,
	}

	public enum BaggageStatus
	{
		Available = 1,
		NotAvailable = 2,
		Limited = 3,
	}

	/// <summary>
	/// Preview is 99, set apart from the server statuses 1 to 5.
	/// </summary>
	public enum RideSharingStatus
	{
		Current = 1,
		DoNotNeedAnymore = 2,
		Founded = 3,
		Unpublished = 4,
		Blocked = 5,
		Preview = 99
	}
}
