/*
 * Serves one ad both as server detail and as an editable form. For an edit, FillForm copies the
 * plain properties into the Internal* validatable fields and the selected category and sales type.
 * ValidateForm checks those fields and, only on success, copies them back into the plain
 * properties. ToPostDto then builds the request from the plain properties, so form edits reach it
 * only after a successful ValidateForm.
 */
using System;
using Ixrolia.Converters;
using Ixrolia.Core.Base;
using Ixrolia.Core.Validation;
using Ixrolia.Entities;
using Ixrolia.Globalization;
using Ixrolia.Modules.RideSharing.Models;
using MvvmHelpers;
using Newtonsoft.Json;

namespace Ixrolia.Modules.Ad.Models
{
	/// <summary>
	/// An ad: as the server gives it (detail), and as the form edits it (the Internal* values and
	/// the selected category and sales type), which ToPostDto sends.
	/// </summary>
	public class AdDto : BindableBase
	{
		private bool _isFree;
		private KeyValueDto _selectedCategory;
		private KeyValueDto _selectedSalesType;
		private LocationDto _location;

		public string ExternalId { get; set; }
		public string Title { get; set; }
		public string Description { get; set; }
		public KeyValueDto Category { get; set; }
		public KeyValueDto SalesType { get; set; }
		public decimal Price { get; set; }
		/// <summary>
		/// IsFree and Location raise change notifications through SetProperty; the other detail
		/// properties are plain auto-properties.
		/// </summary>
		public bool IsFree { get => _isFree; set => SetProperty(ref _isFree, value); }
		public string Currency { get; set; }
		public LocationDto Location { get => _location; set => SetProperty(ref _location, value); }
		public string UserName { get; set; }
		public string PhoneNumber { get; set; }
		public bool ShowContactInfo { get; set; }
		public string ProfileName { get; set; }
		/// <summary>
		/// A new ad starts as Preview and dated now until server data replaces these values.
		/// </summary>
		public AdStatus Status { get; set; } = AdStatus.Preview;
		public DateTime Date { get; set; } = DateTime.Now;
		public bool IsMine { get; set; }
		public ObservableRangeCollection<ImageDto> Images { get; set; } = new ObservableRangeCollection<ImageDto>();

		/// <summary>
		/// A free ad shows the Free text; otherwise it shows MoneyConverter's output for Price, a
		/// space and Currency, or just the space and Currency if the converter returns null.
		/// </summary>
		[JsonIgnore]
		public string PriceText => IsFree ? AppResources.Free : new MoneyConverter().Convert(Price, typeof(string), null, null)?.ToString() + " " + Currency;

		[JsonIgnore]
		public string StatusName => Status.Name();

		/// <summary>
		/// Gives a two-digit day and month and a four-digit year, separated by dots.
		/// </summary>
		[JsonIgnore]
		public string DisplayDate => Date.ToString("dd.MM.yyyy");

		/// <summary>
		/// JsonIgnore keeps the form state out of the serialized ad.
		/// </summary>
		[JsonIgnore]
		public ValidatableProperty<string> InternalTitle { get; } = new ValidatableProperty<string>();
		[JsonIgnore]
		public ValidatableProperty<int> InternalCategory { get; } = new ValidatableProperty<int>();
		[JsonIgnore]
		public ValidatableProperty<int> InternalSalesType { get; } = new ValidatableProperty<int>();
		[JsonIgnore]
		public ValidatableProperty<string> InternalDescription { get; } = new ValidatableProperty<string>();
		[JsonIgnore]
		public ValidatableProperty<decimal?> InternalPrice { get; } = new ValidatableProperty<decimal?>();
		/// <summary>
		/// The address is not required.
		/// </summary>
		[JsonIgnore]
		public ValidatableProperty<int> InternalLocationId { get; } = new ValidatableProperty<int>(false);
		[JsonIgnore]
		public ValidatableProperty<string> InternalUserName { get; } = new ValidatableProperty<string>();
		[JsonIgnore]
		public ValidatableProperty<string> InternalPhoneNumber { get; } = new ValidatableProperty<string>();

		[JsonIgnore]
		public KeyValueDto SelectedCategory { get => _selectedCategory; set => SetProperty(ref _selectedCategory, value); }
		[JsonIgnore]
		public KeyValueDto SelectedSalesType { get => _selectedSalesType; set => SetProperty(ref _selectedSalesType, value); }

		/// <summary>
		/// Checks the form (the price only when the ad is not free) and, when it is valid, copies
		/// it into the shown values.
		/// </summary>
		public bool ValidateForm()
		{
			var isValid = true;
			// A compound &= on bool does not short-circuit, so every validator runs even after one
			// fails, and each field can show its error at once.
			foreach (var validate in new Func<bool>[] { InternalTitle.Validate, InternalCategory.Validate, InternalSalesType.Validate, InternalDescription.Validate, InternalUserName.Validate, InternalPhoneNumber.Validate })
				isValid &= validate();
			// The price is checked only for a paid ad, so an empty price on a free ad does not
			// fail the form.
			if (!IsFree)
				isValid &= InternalPrice.Validate();
			// On failure nothing is copied, so the shown values keep their previous state.
			if (!isValid)
				return false;

			Title = InternalTitle.Value;
			// The category and sales type come from the selected items, not from the validated int
			// ids.
			Category = SelectedCategory;
			SalesType = SelectedSalesType;
			Description = InternalDescription.Value;
			// A free ad gets 0, and a paid ad with a null price also falls back to 0.
			Price = IsFree ? 0 : InternalPrice.Value ?? 0;
			UserName = InternalUserName.Value;
			PhoneNumber = InternalPhoneNumber.Value;
			return true;
		}

		/// <summary>
		/// Fills the form from the ad being edited.
		/// </summary>
		public void FillForm()
		{
			InternalTitle.Value = Title;
			SelectedCategory = Category;
			// With no category, the id becomes 0, which its validator then judges.
			InternalCategory.Value = Category?.Id ?? 0;
			SelectedSalesType = SalesType;
			InternalSalesType.Value = SalesType?.Id ?? 0;
			InternalDescription.Value = Description;
			// A free ad leaves the price null, so the price field starts empty.
			InternalPrice.Value = IsFree ? null : Price;
			InternalLocationId.Value = Location?.Id ?? 0;
			InternalUserName.Value = UserName;
			InternalPhoneNumber.Value = PhoneNumber;
		}

		/// <summary>
		/// Reads only the plain properties; a missing category or sales type is sent as 0, and a
		/// missing location as a null LocationId.
		/// </summary>
		public T ToPostDto<T>() where T : AdPostDto, new() => new T
		{
			Title = Title,
			Category = Category?.Id ?? 0,
			SalesType = SalesType?.Id ?? 0,
			Description = Description,
			IsFree = IsFree,
			Price = Price,
			LocationId = Location?.Id,
			ShowContactInfo = ShowContactInfo,
			OwnerUserName = UserName,
			OwnerPhoneNumber = PhoneNumber,
			Images = Images
		};
	}

	/// <summary>
	/// All is 0 and serves as the no-filter value.
	/// </summary>
	public enum SalesType
	{
		All = 0,
		ForSale = 1,
		ForRent = 2
	}

	public enum AdStatus
	{
		Current = 1,
		Sold = 2,
		NotForSell = 3,
		Unpublished = 4,
		Blocked = 5,
		/// <summary>
		/// Preview is 99, set apart from the server statuses 1 to 5.
		/// </summary>
		Preview = 99
	}
}
