/*
 * Contract for reading notifications, registering or removing a notification token, and sending
 * back a tracking id.
 */
using Ixrolia.Core.Service;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Ixrolia.Modules.Notification
{
    public interface INotificationService
    {
        /// <summary>
        /// Both paging arguments default to 0, so the call can be made with no arguments.
        /// </summary>
        Task<ServiceResult<List<NotificationDto>>> GetNotifications(int take = 0, int skip = 0);

        Task<ServiceResult<object>> SaveNotificationToken(string notificationToken);

        Task<ServiceResult<object>> RemoveNotificationToken(string notificationToken);

        Task<ServiceResult<object>> SendBackTrackingId(string trackingId);
    }
}
