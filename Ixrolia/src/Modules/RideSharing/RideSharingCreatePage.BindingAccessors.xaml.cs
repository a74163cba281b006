/*
 * Gives RideSharingCreatePage its XAML loading step and a set of static accessors that read and
 * write properties of a RideSharingCreatePageViewModel. The accessors come in three shapes. Source
 * and context getters return either the view model itself or its CurrentRideSharing as object.
 * Tuple getters pair a value with a flag that is true only when the property path could be walked.
 * Setters write a value back only when that same path exists. No state is kept here and every
 * accessor touches only the object passed in, but RideSharingCreatePageRoot is set only by
 * __InitComponentRuntime, so that must run before the field is read.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Essentials;
using Xamarin.Forms.Xaml;
using Ixrolia.Core.View;
using Ixrolia.Core.Resources;
using Ixrolia.Core.ViewModel;
using Ixrolia.Core.Models;
using Ixrolia.Utilities.Services;
using Ixrolia.Entities;


namespace Ixrolia.Modules.RideSharing
{
    public partial class RideSharingCreatePage : BaseViewPage
    {
        #region Load Componentns
        /// <summary>
        /// Loads the page's XAML into this instance, then finds the element named
        /// RideSharingCreatePageRoot. The load must come first because the name lookup searches the
        /// name scope that the load builds; calling them the other way round would find nothing.
        /// </summary>
        private void __InitComponentRuntime() {
            global::Xamarin.Forms.Xaml.Extensions.LoadFromXaml(this, typeof(RideSharingCreatePage));
            // FindByName returns null when no element carries this name, so a XAML rename leaves
            // the field null rather than failing here; the name string must match the XAML
            // exactly.
            RideSharingCreatePageRoot = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Ixrolia.Core.View.BaseViewPage>((global::Ixrolia.Modules.RideSharing.RideSharingCreatePage)this, "RideSharingCreatePageRoot");
        }
        #endregion

        #region Binding Methods from xaml.cs 




        /// <summary>
        /// The flag turns true as soon as the view model exists, even when PageTitle itself is
        /// null. For example, a present view model with no title gives (null, true), while a null
        /// argument gives (null, false), so a caller can tell an empty title from a missing source.
        /// </summary>
        private static (string, bool) GetCsPageTitle(RideSharingCreatePageViewModel obj)
        {
            var __item = obj as RideSharingCreatePageViewModel;
            // The parameter already has this type, so the as-cast gives back the same reference;
            // only the null test that follows changes the outcome.
            if (__item == null)
                return default;
            return (__item.PageTitle, true);
        }
        /// <summary>
        /// Does nothing when the view model is null, so a write with no source is dropped silently
        /// instead of throwing.
        /// </summary>
        private static void SetCsPageTitle(RideSharingCreatePageViewModel obj, string value)
        {
            var __item = obj as RideSharingCreatePageViewModel;
            if (__item != null)
                __item.PageTitle = value;
        }

        /// <summary>
        /// Returns the view model unchanged as object and does no null test; a null argument simply
        /// comes back as null rather than raising an exception.
        /// </summary>
        private static object GetCsDeleteRideSharingCommand(RideSharingCreatePageViewModel obj)
        {
            return obj;
        }



        /// <summary>
        /// Walks two steps, view model then CurrentRideSharing, and both must be non-null for the
        /// flag to be true. The ?. operator stops at a null view model, so a null argument and a
        /// null CurrentRideSharing both end in the same default result.
        /// </summary>
        private static (Ixrolia.Core.Validation.ValidatableProperty<string>, bool) GetCsInternalTitleCurrentRideSharing_InternalTitle(RideSharingCreatePageViewModel obj)
        {
            var __item = obj as RideSharingCreatePageViewModel;
            // Trace: a null obj makes __item null, so __item?.CurrentRideSharing evaluates to null
            // without touching the property and the method returns default, which is (null,
            // false).
            if (__item?.CurrentRideSharing == null)
                return default;
            // Hands back the InternalTitle wrapper itself, not a bare string, so whoever reads the
            // result works with the ValidatableProperty and whatever validation state it carries.
            return (__item.CurrentRideSharing.InternalTitle, true);
        }
        /// <summary>
        /// Replaces the whole InternalTitle wrapper on CurrentRideSharing. The write is skipped
        /// when either step of the path is null, which matches the condition the getter uses.
        /// </summary>
        private static void SetCsInternalTitleCurrentRideSharing_InternalTitle(RideSharingCreatePageViewModel obj, Ixrolia.Core.Validation.ValidatableProperty<string> value)
        {
            var __item = obj as RideSharingCreatePageViewModel;
            if (__item?.CurrentRideSharing != null)
                __item.CurrentRideSharing.InternalTitle = value;
        }

        /// <summary>
        /// Same shape as the delete-command accessor: the view model goes back untouched, and a
        /// null argument yields null.
        /// </summary>
        private static object GetCsPublishCommand(RideSharingCreatePageViewModel obj)
        {
            return obj;
        }

        /// <summary>
        /// Unlike the tuple getters, this reads CurrentRideSharing directly with no null test, so
        /// it needs a non-null view model; a null CurrentRideSharing on a live view model is
        /// returned as null.
        /// </summary>
        private static object GetCsCurrentRideSharing(RideSharingCreatePageViewModel obj)
        {
            return obj.CurrentRideSharing;
        }

        /// <summary>
        /// A start point that is not chosen yet, meaning SelectedStartPoint is null, still gives
        /// (null, true) as long as CurrentRideSharing exists. Only a broken path yields (null,
        /// false).
        /// </summary>
        private static (Ixrolia.Modules.RideSharing.Models.LocationDto, bool) GetCsCurrentRideSharing_SelectedStartPoint(RideSharingCreatePageViewModel obj)
        {
            var __item = obj as RideSharingCreatePageViewModel;
            if (__item?.CurrentRideSharing == null)
                return default;
            return (__item.CurrentRideSharing.SelectedStartPoint, true);
        }
        /// <summary>
        /// Assigning null here clears the chosen start point, as long as CurrentRideSharing exists
        /// to receive the write.
        /// </summary>
        private static void SetCsCurrentRideSharing_SelectedStartPoint(RideSharingCreatePageViewModel obj, Ixrolia.Modules.RideSharing.Models.LocationDto value)
        {
            var __item = obj as RideSharingCreatePageViewModel;
            if (__item?.CurrentRideSharing != null)
                __item.CurrentRideSharing.SelectedStartPoint = value;
        }

        /// <summary>
        /// Plain source getter: it returns the view model as object with no null test, like the
        /// other _Source accessors further down.
        /// </summary>
        private static object GetCsInternalStartPoint_Source(RideSharingCreatePageViewModel obj)
        {
            return obj;
        }

        /// <summary>
        /// Same body as GetCsCurrentRideSharing, so it has the same precondition: obj must not be
        /// null or the property read throws.
        /// </summary>
        private static object GetCsCurrentRideSharingCurrentRideSharing_InternalStartPoint_BindingContext(RideSharingCreatePageViewModel obj)
        {
            return obj.CurrentRideSharing;
        }

        /// <summary>
        /// Returns the InternalStartPoint wrapper. It is typed on int, unlike SelectedStartPoint,
        /// which holds a LocationDto, so the two are separate properties on CurrentRideSharing and
        /// writing one does not change the other here.
        /// </summary>
        private static (Ixrolia.Core.Validation.ValidatableProperty<int>, bool) GetCsInternalStartPointCurrentRideSharing_InternalStartPoint(RideSharingCreatePageViewModel obj)
        {
            var __item = obj as RideSharingCreatePageViewModel;
            if (__item?.CurrentRideSharing == null)
                return default;
            return (__item.CurrentRideSharing.InternalStartPoint, true);
        }
        /// <summary>
        /// Swaps in a new InternalStartPoint wrapper only when the full path exists, so the value
        /// that GetCsInternalStartPointCurrentRideSharing_InternalStartPoint returns afterwards is
        /// this same object.
        /// </summary>
        private static void SetCsInternalStartPointCurrentRideSharing_InternalStartPoint(RideSharingCreatePageViewModel obj, Ixrolia.Core.Validation.ValidatableProperty<int> value)
        {
            var __item = obj as RideSharingCreatePageViewModel;
            if (__item?.CurrentRideSharing != null)
                __item.CurrentRideSharing.InternalStartPoint = value;
        }

        /// <summary>
        /// Source getter for the target-point bindings; it returns its argument as is.
        /// </summary>
        private static object GetCsSelectedTargetPoint_Source(RideSharingCreatePageViewModel obj)
        {
            return obj;
        }

        /// <summary>
        /// Dereferences obj with no guard, so it needs a non-null view model.
        /// </summary>
        private static object GetCsCurrentRideSharingCurrentRideSharing_SelectedTargetPoint_BindingContext(RideSharingCreatePageViewModel obj)
        {
            return obj.CurrentRideSharing;
        }

        /// <summary>
        /// Mirrors the start-point getter. The flag is true whenever CurrentRideSharing exists,
        /// whatever target point is set, including none.
        /// </summary>
        private static (Ixrolia.Modules.RideSharing.Models.LocationDto, bool) GetCsCurrentRideSharing_SelectedTargetPoint(RideSharingCreatePageViewModel obj)
        {
            var __item = obj as RideSharingCreatePageViewModel;
            if (__item?.CurrentRideSharing == null)
                return default;
            return (__item.CurrentRideSharing.SelectedTargetPoint, true);
        }
        /// <summary>
        /// Writes SelectedTargetPoint only through an existing CurrentRideSharing; with no
        /// CurrentRideSharing the value is dropped.
        /// </summary>
        private static void SetCsCurrentRideSharing_SelectedTargetPoint(RideSharingCreatePageViewModel obj, Ixrolia.Modules.RideSharing.Models.LocationDto value)
        {
            var __item = obj as RideSharingCreatePageViewModel;
            if (__item?.CurrentRideSharing != null)
                __item.CurrentRideSharing.SelectedTargetPoint = value;
        }

        /// <summary>
        /// Returns the view model unchanged; a null argument gives null.
        /// </summary>
        private static object GetCsInternalTargetPoint_Source(RideSharingCreatePageViewModel obj)
        {
            return obj;
        }

        /// <summary>
        /// Reads CurrentRideSharing directly and throws if obj is null.
        /// </summary>
        private static object GetCsCurrentRideSharingCurrentRideSharing_InternalTargetPoint_BindingContext(RideSharingCreatePageViewModel obj)
        {
            return obj.CurrentRideSharing;
        }

        /// <summary>
        /// Returns the InternalTargetPoint wrapper under the same two-step null rule as the other
        /// CurrentRideSharing getters.
        /// </summary>
        private static (Ixrolia.Core.Validation.ValidatableProperty<int>, bool) GetCsInternalTargetPointCurrentRideSharing_InternalTargetPoint(RideSharingCreatePageViewModel obj)
        {
            var __item = obj as RideSharingCreatePageViewModel;
            if (__item?.CurrentRideSharing == null)
                return default;
            return (__item.CurrentRideSharing.InternalTargetPoint, true);
        }
        /// <summary>
        /// Replaces the InternalTargetPoint wrapper, skipping the write when the path is
        /// incomplete.
        /// </summary>
        private static void SetCsInternalTargetPointCurrentRideSharing_InternalTargetPoint(RideSharingCreatePageViewModel obj, Ixrolia.Core.Validation.ValidatableProperty<int> value)
        {
            var __item = obj as RideSharingCreatePageViewModel;
            if (__item?.CurrentRideSharing != null)
                __item.CurrentRideSharing.InternalTargetPoint = value;
        }

        /// <summary>
        /// Source getter for the type bindings; there is a second, identical one with the _1 suffix
        /// further down.
        /// </summary>
        private static object GetCsInternalType_Source(RideSharingCreatePageViewModel obj)
        {
            return obj;
        }

        /// <summary>
        /// Needs a non-null obj because it reads CurrentRideSharing without a null test.
        /// </summary>
        private static object GetCsCurrentRideSharingCurrentRideSharing_InternalType_BindingContext(RideSharingCreatePageViewModel obj)
        {
            return obj.CurrentRideSharing;
        }

        /// <summary>
        /// RideSharingTypes hangs off the view model, not CurrentRideSharing, so this gives (list,
        /// true) even while CurrentRideSharing is null. An empty list also counts as present; only
        /// a null view model gives default.
        /// </summary>
        private static (System.Collections.Generic.List<Ixrolia.Entities.KeyValueDto>, bool) GetCsRideSharingTypesRideSharingTypes(RideSharingCreatePageViewModel obj)
        {
            var __item = obj as RideSharingCreatePageViewModel;
            if (__item == null)
                return default;
            return (__item.RideSharingTypes, true);
        }
        /// <summary>
        /// Assigns the list reference as given, so later changes to that list object are seen
        /// through the view model too.
        /// </summary>
        private static void SetCsRideSharingTypesRideSharingTypes(RideSharingCreatePageViewModel obj, System.Collections.Generic.List<Ixrolia.Entities.KeyValueDto> value)
        {
            var __item = obj as RideSharingCreatePageViewModel;
            if (__item != null)
                __item.RideSharingTypes = value;
        }

        /// <summary>
        /// Returns the view model itself, not CurrentRideSharing, so anything bound through this
        /// context resolves its path from the view model level.
        /// </summary>
        private static object GetCsCurrentRideSharingCurrentRideSharing_SelectedType_BindingContext(RideSharingCreatePageViewModel obj)
        {
            return obj;
        }

        /// <summary>
        /// Reads SelectedType from CurrentRideSharing. A KeyValueDto that is not picked yet gives
        /// (null, true), and a missing CurrentRideSharing gives (null, false).
        /// </summary>
        private static (Ixrolia.Entities.KeyValueDto, bool) GetCsTypesCurrentRideSharing_SelectedType(RideSharingCreatePageViewModel obj)
        {
            var __item = obj as RideSharingCreatePageViewModel;
            if (__item?.CurrentRideSharing == null)
                return default;
            return (__item.CurrentRideSharing.SelectedType, true);
        }
        /// <summary>
        /// Stores the chosen KeyValueDto on CurrentRideSharing; nothing here checks that it is one
        /// of the entries in RideSharingTypes.
        /// </summary>
        private static void SetCsTypesCurrentRideSharing_SelectedType(RideSharingCreatePageViewModel obj, Ixrolia.Entities.KeyValueDto value)
        {
            var __item = obj as RideSharingCreatePageViewModel;
            if (__item?.CurrentRideSharing != null)
                __item.CurrentRideSharing.SelectedType = value;
        }

        /// <summary>
        /// Same body as GetCsInternalType_Source. The two are kept apart so each binding has its
        /// own accessor, and editing one leaves the other as it is.
        /// </summary>
        private static object GetCsInternalType_Source_1(RideSharingCreatePageViewModel obj)
        {
            return obj;
        }

        /// <summary>
        /// Same body as GetCsCurrentRideSharingCurrentRideSharing_InternalType_BindingContext,
        /// including the need for a non-null obj.
        /// </summary>
        private static object GetCsCurrentRideSharingCurrentRideSharing_InternalType_BindingContext_1(RideSharingCreatePageViewModel obj)
        {
            return obj.CurrentRideSharing;
        }

        /// <summary>
        /// Returns the int-typed InternalType wrapper; it is a different property from
        /// SelectedType, even though both describe the ride type.
        /// </summary>
        private static (Ixrolia.Core.Validation.ValidatableProperty<int>, bool) GetCsInternalTypeCurrentRideSharing_InternalType(RideSharingCreatePageViewModel obj)
        {
            var __item = obj as RideSharingCreatePageViewModel;
            if (__item?.CurrentRideSharing == null)
                return default;
            return (__item.CurrentRideSharing.InternalType, true);
        }
        /// <summary>
        /// Replaces InternalType only when CurrentRideSharing exists.
        /// </summary>
        private static void SetCsInternalTypeCurrentRideSharing_InternalType(RideSharingCreatePageViewModel obj, Ixrolia.Core.Validation.ValidatableProperty<int> value)
        {
            var __item = obj as RideSharingCreatePageViewModel;
            if (__item?.CurrentRideSharing != null)
                __item.CurrentRideSharing.InternalType = value;
        }

        /// <summary>
        /// Source getter; it returns the view model as object.
        /// </summary>
        private static object GetCsIsPeriodic_Source(RideSharingCreatePageViewModel obj)
        {
            return obj;
        }

        /// <summary>
        /// Reads CurrentRideSharing with no null guard.
        /// </summary>
        private static object GetCsCurrentRideSharingCurrentRideSharing_IsPeriodic_BindingContext(RideSharingCreatePageViewModel obj)
        {
            return obj.CurrentRideSharing;
        }

        /// <summary>
        /// The flag is what separates the outcomes here. With CurrentRideSharing present and
        /// IsPeriodic false the result is (false, true), but with CurrentRideSharing null it is
        /// (false, false). A caller that looks only at the first item would take both as false.
        /// </summary>
        private static (bool, bool) GetCsSetIsTryAgainModeCurrentRideSharing_IsPeriodic(RideSharingCreatePageViewModel obj)
        {
            var __item = obj as RideSharingCreatePageViewModel;
            if (__item?.CurrentRideSharing == null)
                return default;
            return (__item.CurrentRideSharing.IsPeriodic, true);
        }
        /// <summary>
        /// This is one of four setters that all write CurrentRideSharing.IsPeriodic, so a value set
        /// through any one of them is what every IsPeriodic getter in this class reads next.
        /// </summary>
        private static void SetCsSetIsTryAgainModeCurrentRideSharing_IsPeriodic(RideSharingCreatePageViewModel obj, bool value)
        {
            var __item = obj as RideSharingCreatePageViewModel;
            if (__item?.CurrentRideSharing != null)
                __item.CurrentRideSharing.IsPeriodic = value;
        }

        /// <summary>
        /// Copy of GetCsIsPeriodic_Source under a separate name.
        /// </summary>
        private static object GetCsIsPeriodic_Source_1(RideSharingCreatePageViewModel obj)
        {
            return obj;
        }

        /// <summary>
        /// Copy of the earlier IsPeriodic binding-context getter, with the same non-null
        /// precondition.
        /// </summary>
        private static object GetCsCurrentRideSharingCurrentRideSharing_IsPeriodic_BindingContext_1(RideSharingCreatePageViewModel obj)
        {
            return obj.CurrentRideSharing;
        }

        /// <summary>
        /// Same read as GetCsSetIsTryAgainModeCurrentRideSharing_IsPeriodic, with the same (false,
        /// true) versus (false, false) distinction.
        /// </summary>
        private static (bool, bool) GetCsCurrentRideSharing_IsPeriodic(RideSharingCreatePageViewModel obj)
        {
            var __item = obj as RideSharingCreatePageViewModel;
            if (__item?.CurrentRideSharing == null)
                return default;
            return (__item.CurrentRideSharing.IsPeriodic, true);
        }
        /// <summary>
        /// Writes the shared IsPeriodic flag, with the same skip-on-null rule as its three
        /// siblings.
        /// </summary>
        private static void SetCsCurrentRideSharing_IsPeriodic(RideSharingCreatePageViewModel obj, bool value)
        {
            var __item = obj as RideSharingCreatePageViewModel;
            if (__item?.CurrentRideSharing != null)
                __item.CurrentRideSharing.IsPeriodic = value;
        }

        /// <summary>
        /// Returns the view model, not the RideTimes collection. The collection is read separately
        /// by GetCsRideTimesRideTimes.
        /// </summary>
        private static object GetCsRideTimes(RideSharingCreatePageViewModel obj)
        {
            return obj;
        }

        /// <summary>
        /// Dereferences obj without a check, so obj must not be null.
        /// </summary>
        private static object GetCsCurrentRideSharingCurrentRideSharing_RideTimes_BindingContext(RideSharingCreatePageViewModel obj)
        {
            return obj.CurrentRideSharing;
        }

        /// <summary>
        /// RideTimes lives on the view model, not on CurrentRideSharing, so it stays readable while
        /// CurrentRideSharing is null. An empty collection still returns true.
        /// </summary>
        private static (System.Collections.ObjectModel.ObservableCollection<Ixrolia.Modules.RideSharing.Models.RideTimeDto>, bool) GetCsRideTimesRideTimes(RideSharingCreatePageViewModel obj)
        {
            var __item = obj as RideSharingCreatePageViewModel;
            if (__item == null)
                return default;
            return (__item.RideTimes, true);
        }
        /// <summary>
        /// Swaps the whole ObservableCollection reference; items are not carried over from the old
        /// collection.
        /// </summary>
        private static void SetCsRideTimesRideTimes(RideSharingCreatePageViewModel obj, System.Collections.ObjectModel.ObservableCollection<Ixrolia.Modules.RideSharing.Models.RideTimeDto> value)
        {
            var __item = obj as RideSharingCreatePageViewModel;
            if (__item != null)
                __item.RideTimes = value;
        }

        /// <summary>
        /// Source getter; it returns its argument unchanged.
        /// </summary>
        private static object GetCsIsRoutine_Source(RideSharingCreatePageViewModel obj)
        {
            return obj;
        }

        /// <summary>
        /// Third reader of CurrentRideSharing.IsPeriodic, with the same result rules as the other
        /// two.
        /// </summary>
        private static (bool, bool) GetCsIsRoutineCurrentRideSharing_IsPeriodic(RideSharingCreatePageViewModel obj)
        {
            var __item = obj as RideSharingCreatePageViewModel;
            if (__item?.CurrentRideSharing == null)
                return default;
            return (__item.CurrentRideSharing.IsPeriodic, true);
        }
        /// <summary>
        /// Third IsPeriodic writer. Any of the four can flip the flag that the others read back.
        /// </summary>
        private static void SetCsIsRoutineCurrentRideSharing_IsPeriodic(RideSharingCreatePageViewModel obj, bool value)
        {
            var __item = obj as RideSharingCreatePageViewModel;
            if (__item?.CurrentRideSharing != null)
                __item.CurrentRideSharing.IsPeriodic = value;
        }

        /// <summary>
        /// Third copy of the IsPeriodic source getter.
        /// </summary>
        private static object GetCsIsPeriodic_Source_2(RideSharingCreatePageViewModel obj)
        {
            return obj;
        }

        /// <summary>
        /// Third copy of the IsPeriodic context getter, with the same non-null need.
        /// </summary>
        private static object GetCsCurrentRideSharingCurrentRideSharing_IsPeriodic_BindingContext_2(RideSharingCreatePageViewModel obj)
        {
            return obj.CurrentRideSharing;
        }

        /// <summary>
        /// Fourth IsPeriodic reader. All four return identical tuples for the same view model.
        /// </summary>
        private static (bool, bool) GetCsSetIsOneTimeModeCurrentRideSharing_IsPeriodic(RideSharingCreatePageViewModel obj)
        {
            var __item = obj as RideSharingCreatePageViewModel;
            if (__item?.CurrentRideSharing == null)
                return default;
            return (__item.CurrentRideSharing.IsPeriodic, true);
        }
        /// <summary>
        /// Fourth IsPeriodic writer, with the same guard on both steps of the path.
        /// </summary>
        private static void SetCsSetIsOneTimeModeCurrentRideSharing_IsPeriodic(RideSharingCreatePageViewModel obj, bool value)
        {
            var __item = obj as RideSharingCreatePageViewModel;
            if (__item?.CurrentRideSharing != null)
                __item.CurrentRideSharing.IsPeriodic = value;
        }

        /// <summary>
        /// Source getter for the one-time date bindings.
        /// </summary>
        private static object GetCsInternalOneTimeDate_Source(RideSharingCreatePageViewModel obj)
        {
            return obj;
        }

        /// <summary>
        /// Reads CurrentRideSharing directly; obj must be non-null.
        /// </summary>
        private static object GetCsCurrentRideSharingCurrentRideSharing_InternalOneTimeDate_BindingContext(RideSharingCreatePageViewModel obj)
        {
            return obj.CurrentRideSharing;
        }

        /// <summary>
        /// Returns the DateTime wrapper for the one-time date. The time of day is held apart in
        /// InternalOneTimeHour, so the two are read and written independently.
        /// </summary>
        private static (Ixrolia.Core.Validation.ValidatableProperty<System.DateTime>, bool) GetCsInternalOneTimeDateCurrentRideSharing_InternalOneTimeDate(RideSharingCreatePageViewModel obj)
        {
            var __item = obj as RideSharingCreatePageViewModel;
            if (__item?.CurrentRideSharing == null)
                return default;
            return (__item.CurrentRideSharing.InternalOneTimeDate, true);
        }
        /// <summary>
        /// Replaces the one-time date wrapper when CurrentRideSharing exists; the hour wrapper is
        /// left untouched.
        /// </summary>
        private static void SetCsInternalOneTimeDateCurrentRideSharing_InternalOneTimeDate(RideSharingCreatePageViewModel obj, Ixrolia.Core.Validation.ValidatableProperty<System.DateTime> value)
        {
            var __item = obj as RideSharingCreatePageViewModel;
            if (__item?.CurrentRideSharing != null)
                __item.CurrentRideSharing.InternalOneTimeDate = value;
        }

        /// <summary>
        /// Source getter; it returns the view model as object.
        /// </summary>
        private static object GetCsInternalOneTimeHour_Source(RideSharingCreatePageViewModel obj)
        {
            return obj;
        }

        /// <summary>
        /// Needs a non-null obj for the direct property read.
        /// </summary>
        private static object GetCsCurrentRideSharingCurrentRideSharing_InternalOneTimeHour_BindingContext(RideSharingCreatePageViewModel obj)
        {
            return obj.CurrentRideSharing;
        }

        /// <summary>
        /// Returns the TimeSpan wrapper for the one-time hour. Its value is independent of
        /// InternalOneTimeDate, and nothing here combines the two.
        /// </summary>
        private static (Ixrolia.Core.Validation.ValidatableProperty<System.TimeSpan>, bool) GetCsInternalOneTimeHourCurrentRideSharing_InternalOneTimeHour(RideSharingCreatePageViewModel obj)
        {
            var __item = obj as RideSharingCreatePageViewModel;
            if (__item?.CurrentRideSharing == null)
                return default;
            return (__item.CurrentRideSharing.InternalOneTimeHour, true);
        }
        /// <summary>
        /// Stores a new hour wrapper only when the path is complete.
        /// </summary>
        private static void SetCsInternalOneTimeHourCurrentRideSharing_InternalOneTimeHour(RideSharingCreatePageViewModel obj, Ixrolia.Core.Validation.ValidatableProperty<System.TimeSpan> value)
        {
            var __item = obj as RideSharingCreatePageViewModel;
            if (__item?.CurrentRideSharing != null)
                __item.CurrentRideSharing.InternalOneTimeHour = value;
        }

        /// <summary>
        /// Source getter for the description bindings.
        /// </summary>
        private static object GetCsInternalDescription_Source(RideSharingCreatePageViewModel obj)
        {
            return obj;
        }

        /// <summary>
        /// Reads CurrentRideSharing with no null guard.
        /// </summary>
        private static object GetCsCurrentRideSharingCurrentRideSharing_InternalDescription_BindingContext(RideSharingCreatePageViewModel obj)
        {
            return obj.CurrentRideSharing;
        }

        /// <summary>
        /// Returns the InternalDescription wrapper. A null or empty description still yields true
        /// as long as CurrentRideSharing exists.
        /// </summary>
        private static (Ixrolia.Core.Validation.ValidatableProperty<string>, bool) GetCsInternalDescriptionCurrentRideSharing_InternalDescription(RideSharingCreatePageViewModel obj)
        {
            var __item = obj as RideSharingCreatePageViewModel;
            if (__item?.CurrentRideSharing == null)
                return default;
            return (__item.CurrentRideSharing.InternalDescription, true);
        }
        /// <summary>
        /// Replaces the description wrapper; with no CurrentRideSharing the write does nothing.
        /// </summary>
        private static void SetCsInternalDescriptionCurrentRideSharing_InternalDescription(RideSharingCreatePageViewModel obj, Ixrolia.Core.Validation.ValidatableProperty<string> value)
        {
            var __item = obj as RideSharingCreatePageViewModel;
            if (__item?.CurrentRideSharing != null)
                __item.CurrentRideSharing.InternalDescription = value;
        }

        /// <summary>
        /// Hands back the view model untouched; a null argument gives null.
        /// </summary>
        private static object GetCsClearImageCommand(RideSharingCreatePageViewModel obj)
        {
            return obj;
        }

        /// <summary>
        /// Context getter for the IsFree bindings; it throws on a null obj.
        /// </summary>
        private static object GetCsCurrentRideSharingCurrentRideSharing_IsFree_BindingContext(RideSharingCreatePageViewModel obj)
        {
            return obj.CurrentRideSharing;
        }

        /// <summary>
        /// With CurrentRideSharing present and IsFree false this gives (false, true); with
        /// CurrentRideSharing null it gives (false, false).
        /// </summary>
        private static (bool, bool) GetCsCurrentRideSharing_IsFree(RideSharingCreatePageViewModel obj)
        {
            var __item = obj as RideSharingCreatePageViewModel;
            if (__item?.CurrentRideSharing == null)
                return default;
            return (__item.CurrentRideSharing.IsFree, true);
        }
        /// <summary>
        /// One of two setters for CurrentRideSharing.IsFree, so a write here is seen by
        /// GetCsVisibleCurrentRideSharing_IsFree as well.
        /// </summary>
        private static void SetCsCurrentRideSharing_IsFree(RideSharingCreatePageViewModel obj, bool value)
        {
            var __item = obj as RideSharingCreatePageViewModel;
            if (__item?.CurrentRideSharing != null)
                __item.CurrentRideSharing.IsFree = value;
        }

        /// <summary>
        /// Source getter; it returns its argument.
        /// </summary>
        private static object GetCsIsFree_Source(RideSharingCreatePageViewModel obj)
        {
            return obj;
        }

        /// <summary>
        /// Same body as the first IsFree context getter.
        /// </summary>
        private static object GetCsCurrentRideSharingCurrentRideSharing_IsFree_BindingContext_1(RideSharingCreatePageViewModel obj)
        {
            return obj.CurrentRideSharing;
        }

        /// <summary>
        /// IsVehicleSharing sits on the view model, so this needs only a non-null obj. For example,
        /// a view model with IsVehicleSharing true and no CurrentRideSharing still gives (true,
        /// true).
        /// </summary>
        private static (bool, bool) GetCsVisibleIsVehicleSharing(RideSharingCreatePageViewModel obj)
        {
            var __item = obj as RideSharingCreatePageViewModel;
            if (__item == null)
                return default;
            return (__item.IsVehicleSharing, true);
        }
        /// <summary>
        /// One of five setters that all write IsVehicleSharing on the view model, so each of the
        /// five getters reads back whatever was set through any one of them.
        /// </summary>
        private static void SetCsVisibleIsVehicleSharing(RideSharingCreatePageViewModel obj, bool value)
        {
            var __item = obj as RideSharingCreatePageViewModel;
            if (__item != null)
                __item.IsVehicleSharing = value;
        }

        /// <summary>
        /// Returns the view model, not CurrentRideSharing, so paths bound through it start at the
        /// view model.
        /// </summary>
        private static object GetCsInRidingCurrentRideSharing_IsFree_BindingContext(RideSharingCreatePageViewModel obj)
        {
            return obj;
        }

        /// <summary>
        /// Second IsFree reader, with the same tuple rules as GetCsCurrentRideSharing_IsFree.
        /// </summary>
        private static (bool, bool) GetCsVisibleCurrentRideSharing_IsFree(RideSharingCreatePageViewModel obj)
        {
            var __item = obj as RideSharingCreatePageViewModel;
            if (__item?.CurrentRideSharing == null)
                return default;
            return (__item.CurrentRideSharing.IsFree, true);
        }
        /// <summary>
        /// Second IsFree writer; it skips the write when CurrentRideSharing is missing.
        /// </summary>
        private static void SetCsVisibleCurrentRideSharing_IsFree(RideSharingCreatePageViewModel obj, bool value)
        {
            var __item = obj as RideSharingCreatePageViewModel;
            if (__item?.CurrentRideSharing != null)
                __item.CurrentRideSharing.IsFree = value;
        }

        /// <summary>
        /// Source getter; it returns the view model unchanged.
        /// </summary>
        private static object GetCsIsVehicleSharing_Source(RideSharingCreatePageViewModel obj)
        {
            return obj;
        }

        /// <summary>
        /// Third IsFree context getter; it needs a non-null obj.
        /// </summary>
        private static object GetCsCurrentRideSharingCurrentRideSharing_IsFree_BindingContext_2(RideSharingCreatePageViewModel obj)
        {
            return obj.CurrentRideSharing;
        }

        /// <summary>
        /// Same read as GetCsVisibleIsVehicleSharing, under a separate name.
        /// </summary>
        private static (bool, bool) GetCsVisibleIsVehicleSharing_1(RideSharingCreatePageViewModel obj)
        {
            var __item = obj as RideSharingCreatePageViewModel;
            if (__item == null)
                return default;
            return (__item.IsVehicleSharing, true);
        }
        /// <summary>
        /// Writes the shared IsVehicleSharing flag on the view model.
        /// </summary>
        private static void SetCsVisibleIsVehicleSharing_1(RideSharingCreatePageViewModel obj, bool value)
        {
            var __item = obj as RideSharingCreatePageViewModel;
            if (__item != null)
                __item.IsVehicleSharing = value;
        }

        /// <summary>
        /// Source getter for the price title.
        /// </summary>
        private static object GetCsPriceTitle_Source(RideSharingCreatePageViewModel obj)
        {
            return obj;
        }

        /// <summary>
        /// PriceTitle is a view model property, so a null title on a live view model gives (null,
        /// true).
        /// </summary>
        private static (string, bool) GetCsTextPriceTitle(RideSharingCreatePageViewModel obj)
        {
            var __item = obj as RideSharingCreatePageViewModel;
            if (__item == null)
                return default;
            return (__item.PriceTitle, true);
        }
        /// <summary>
        /// Sets PriceTitle on the view model; a null view model drops the write.
        /// </summary>
        private static void SetCsTextPriceTitle(RideSharingCreatePageViewModel obj, string value)
        {
            var __item = obj as RideSharingCreatePageViewModel;
            if (__item != null)
                __item.PriceTitle = value;
        }

        /// <summary>
        /// Source getter; it returns its argument as is.
        /// </summary>
        private static object GetCsInternalPrice_Source(RideSharingCreatePageViewModel obj)
        {
            return obj;
        }

        /// <summary>
        /// Returns the decimal price wrapper from CurrentRideSharing. It is reachable only when
        /// both the view model and CurrentRideSharing exist, unlike PriceTitle, which needs only
        /// the view model.
        /// </summary>
        private static (Ixrolia.Core.Validation.ValidatableProperty<decimal>, bool) GetCsInternalPriceCurrentRideSharing_InternalPrice(RideSharingCreatePageViewModel obj)
        {
            var __item = obj as RideSharingCreatePageViewModel;
            if (__item?.CurrentRideSharing == null)
                return default;
            return (__item.CurrentRideSharing.InternalPrice, true);
        }
        /// <summary>
        /// Replaces the price wrapper; this does not change IsFree, which is kept separately on
        /// CurrentRideSharing.
        /// </summary>
        private static void SetCsInternalPriceCurrentRideSharing_InternalPrice(RideSharingCreatePageViewModel obj, Ixrolia.Core.Validation.ValidatableProperty<decimal> value)
        {
            var __item = obj as RideSharingCreatePageViewModel;
            if (__item?.CurrentRideSharing != null)
                __item.CurrentRideSharing.InternalPrice = value;
        }

        /// <summary>
        /// Source getter; it returns the view model.
        /// </summary>
        private static object GetCsPeriodicPicker_Source(RideSharingCreatePageViewModel obj)
        {
            return obj;
        }

        /// <summary>
        /// Reads CurrentRideSharing without a null test.
        /// </summary>
        private static object GetCsPeriodicPickerCurrentRideSharingCurrentRideSharing_IsPeriodic_BindingContext(RideSharingCreatePageViewModel obj)
        {
            return obj.CurrentRideSharing;
        }

        /// <summary>
        /// Another IsVehicleSharing reader; it depends only on the view model.
        /// </summary>
        private static (bool, bool) GetCsFree_PeriodicPickerIsVehicleSharing(RideSharingCreatePageViewModel obj)
        {
            var __item = obj as RideSharingCreatePageViewModel;
            if (__item == null)
                return default;
            return (__item.IsVehicleSharing, true);
        }
        /// <summary>
        /// Another IsVehicleSharing writer; every writer of this flag in the class targets the same
        /// property.
        /// </summary>
        private static void SetCsFree_PeriodicPickerIsVehicleSharing(RideSharingCreatePageViewModel obj, bool value)
        {
            var __item = obj as RideSharingCreatePageViewModel;
            if (__item != null)
                __item.IsVehicleSharing = value;
        }

        /// <summary>
        /// Source getter; it returns its argument.
        /// </summary>
        private static object GetCsIsCarSharingPricing_Periodic_Source(RideSharingCreatePageViewModel obj)
        {
            return obj;
        }

        /// <summary>
        /// Despite the periodic-pricing name, this reads IsVehicleSharing and ignores IsPeriodic.
        /// </summary>
        private static (bool, bool) GetCsIsCarSharingPricing_Periodic(RideSharingCreatePageViewModel obj)
        {
            var __item = obj as RideSharingCreatePageViewModel;
            if (__item == null)
                return default;
            return (__item.IsVehicleSharing, true);
        }
        /// <summary>
        /// Writes IsVehicleSharing, so it also changes what every other IsVehicleSharing reader
        /// returns.
        /// </summary>
        private static void SetCsIsCarSharingPricing_Periodic(RideSharingCreatePageViewModel obj, bool value)
        {
            var __item = obj as RideSharingCreatePageViewModel;
            if (__item != null)
                __item.IsVehicleSharing = value;
        }

        /// <summary>
        /// Source getter; it returns the view model as object.
        /// </summary>
        private static object GetCsIsCarSharingOneTime_Source(RideSharingCreatePageViewModel obj)
        {
            return obj;
        }

        /// <summary>
        /// Despite the one-time name, this reads only IsVehicleSharing, giving (value, true) for
        /// any non-null view model.
        /// </summary>
        private static (bool, bool) GetCsIsCarSharingOneTime(RideSharingCreatePageViewModel obj)
        {
            var __item = obj as RideSharingCreatePageViewModel;
            if (__item == null)
                return default;
            return (__item.IsVehicleSharing, true);
        }
        /// <summary>
        /// Last of the five IsVehicleSharing writers, with the same skip-on-null rule.
        /// </summary>
        private static void SetCsIsCarSharingOneTime(RideSharingCreatePageViewModel obj, bool value)
        {
            var __item = obj as RideSharingCreatePageViewModel;
            if (__item != null)
                __item.IsVehicleSharing = value;
        }

        /// <summary>
        /// Returns the view model unchanged; a null argument gives null.
        /// </summary>
        private static object GetCsCalrtaOneTime(RideSharingCreatePageViewModel obj)
        {
            return obj;
        }
        #endregion
    }
}
