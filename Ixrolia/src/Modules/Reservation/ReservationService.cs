/*
 * Wraps the reservation and facility routes of a remote API as asynchronous calls that each yield
 * a ServiceResult. Each method builds an ApiCallerBuilder for one route with an ApiRequestHelper
 * of the same result type. It then chains the fall-back and retry policies in that order and ends
 * with a single GET, POST or DELETE inside Task.Run. The methods keep no fields of their own, so
 * they do not depend on call order; the only value shared is the END_POINT this class supplies to
 * BaseService.
 */
using Ixrolia.Core.Service;
using System;
using System.Collections.Generic;
using Ixrolia.Helper;
using System.Threading.Tasks;

namespace Ixrolia.Modules.Reservation
{
    public class ReservationService : BaseService, IReservationService
    {
        /// <summary>
        /// The value this service gives for BaseService's END_POINT; each method below passes only
        /// its own relative route to the builder.
        /// </summary>
        protected override string END_POINT => "mobile/ixrolia/reservation/service.aspx";

        /// <summary>
        /// bool.ToString() sends "True" or "False" with a capital first letter, and take and skip
        /// go out as strings even at their default of 0, so the query always carries all three
        /// parameters.
        /// </summary>
        public Task<ServiceResult<List<ReservationDto>>> GetReservations(bool isOld, int take = 0, int skip = 0)
        {
            return Task.Run(() => new ApiCallerBuilder<List<ReservationDto>>("reservations", new ApiRequestHelper<List<ReservationDto>>())
                  .UseFallBackPolicy()
               .UseRetryPolicy()
               .GetAsync(new ApiParameter("isOld", isOld.ToString()), new ApiParameter("take", take.ToString()), new ApiParameter("skip", skip.ToString())));
        }

        /// <summary>
        /// externalId is inserted into the route exactly as given, so a value containing a slash
        /// changes the path segments.
        /// </summary>
        public Task<ServiceResult<ReservationDetailDto>> GetReservation(string externalId)
        {
            return Task.Run(() => new ApiCallerBuilder<ReservationDetailDto>($"reservations/{externalId}", new ApiRequestHelper<ReservationDetailDto>())
                  .UseFallBackPolicy()
               .UseRetryPolicy()
               .GetAsync());
        }

        public Task<ServiceResult<ReservationPermissionDto>> GetReservationPermission()
        {
            return Task.Run(() => new ApiCallerBuilder<ReservationPermissionDto>($"me/apartments/apartmentcountcontrol", new ApiRequestHelper<ReservationPermissionDto>())
                  .UseFallBackPolicy()
               .UseRetryPolicy()
               .GetAsync());
        }

        /// <summary>
        /// Takes the same take and skip paging parameters as GetReservations, both sent even when
        /// 0.
        /// </summary>
        public Task<ServiceResult<List<FacilityDto>>> GetFacilities(int take = 0, int skip = 0)
        {
            return Task.Run(() => new ApiCallerBuilder<List<FacilityDto>>("reservations/facilities", new ApiRequestHelper<List<FacilityDto>>())
                  .UseFallBackPolicy()
               .UseRetryPolicy()
               .GetAsync(new ApiParameter("take", take.ToString()), new ApiParameter("skip", skip.ToString())));
        }

        public Task<ServiceResult<FacilityDetailDto>> GetFacility(string externalId)
        {
            return Task.Run(() => new ApiCallerBuilder<FacilityDetailDto>($"reservations/facilities/{externalId}", new ApiRequestHelper<FacilityDetailDto>())
                  .UseFallBackPolicy()
               .UseRetryPolicy()
               .GetAsync());
        }

        /// <summary>
        /// The date is sent as day.month.year with no time part; for example the 5th of March
        /// becomes "05.03." followed by the four-digit year.
        /// </summary>
        public Task<ServiceResult<List<FacilityWorkingHourDto>>> GetFacilityWorkingHours(string facilityExternalId, DateTime selectedDate)
        {
            return Task.Run(() => new ApiCallerBuilder<List<FacilityWorkingHourDto>>($"reservations/facilities/{facilityExternalId}/working-hours", new ApiRequestHelper<List<FacilityWorkingHourDto>>())
                  .UseFallBackPolicy()
               .UseRetryPolicy()
               .GetAsync(new ApiParameter("date", selectedDate.ToString("dd.MM.yyyy"))));
        }

        /// <summary>
        /// Unlike the working-hours call, this date carries the time as well, year first; the ":"
        /// in the format is replaced by the current culture's time separator.
        /// </summary>
        public Task<ServiceResult<List<ReservationTimeSlotDto>>> GetReservationTimeSlots(string facilityExternalId, DateTime selectedDate, int personCount)
        {
            return Task.Run(() => new ApiCallerBuilder<List<ReservationTimeSlotDto>>($"reservations/facilities/{facilityExternalId}/time-slots", new ApiRequestHelper<List<ReservationTimeSlotDto>>())
                  .UseFallBackPolicy()
               .UseRetryPolicy()
               .GetAsync(new ApiParameter("date", selectedDate.ToString("yyyy-MM-dd HH:mm:ss")), new ApiParameter("personCount", personCount.ToString())));
        }

        /// <summary>
        /// The reservation object is handed to PostAsync as the request body, and the typed
        /// response describes the created reservation.
        /// </summary>
        public Task<ServiceResult<ReservationCreateResponseDto>> CreateReservation(ReservationCreateDto reservation)
        {
            return Task.Run(() => new ApiCallerBuilder<ReservationCreateResponseDto>($"reservations", new ApiRequestHelper<ReservationCreateResponseDto>())
                  .UseFallBackPolicy()
               .UseRetryPolicy()
               .PostAsync(reservation));
        }

        /// <summary>
        /// Uses object as the result type because no typed body is read back from the delete.
        /// </summary>
        public Task<ServiceResult<object>> DeleteReservation(string externalId)
        {
            return Task.Run(() => new ApiCallerBuilder<object>($"reservations/{externalId}", new ApiRequestHelper<object>())
                  .UseFallBackPolicy()
               .UseRetryPolicy()
               .DeleteAsync());
        }
    }
}
