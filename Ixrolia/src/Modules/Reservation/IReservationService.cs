/*
 * Contract for reservations and facilities. Both lists page with take defaulting to 20 and skip to
 * 0. For a given facility and date the service returns working hours and time slots, the slots
 * also depending on the person count, and reservations can be created and deleted.
 */
using Ixrolia.Core.Service;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Ixrolia.Modules.Reservation
{
    public interface IReservationService
    {
        /// <summary>
        /// isOld is required and selects which reservations are listed, with no default.
        /// </summary>
        Task<ServiceResult<List<ReservationDto>>> GetReservations(bool isOld, int take = 20, int skip = 0);

        Task<ServiceResult<ReservationDetailDto>> GetReservation(string externalId);

        Task<ServiceResult<ReservationPermissionDto>> GetReservationPermission();

        Task<ServiceResult<List<FacilityDto>>> GetFacilities(int take = 20, int skip = 0);

        Task<ServiceResult<FacilityDetailDto>> GetFacility(string externalId);

        /// <summary>
        /// Working hours are queried for one facility on the selected date.
        /// </summary>
        Task<ServiceResult<List<FacilityWorkingHourDto>>> GetFacilityWorkingHours(string facilityExternalId, System.DateTime selectedDate);

        /// <summary>
        /// personCount sits beside the facility and date, so the slots returned can differ by group
        /// size for the same day.
        /// </summary>
        Task<ServiceResult<List<ReservationTimeSlotDto>>> GetReservationTimeSlots(string facilityExternalId, System.DateTime selectedDate, int personCount);

        /// <summary>
        /// Creation returns a ReservationCreateResponseDto, whereas deletion by externalId returns
        /// only an untyped result.
        /// </summary>
        Task<ServiceResult<ReservationCreateResponseDto>> CreateReservation(ReservationCreateDto reservation);

        Task<ServiceResult<object>> DeleteReservation(string externalId);
    }
}
