/*
 * Wraps the board-messaging HTTP routes for channels, messages and blocked users behind a
 * task-returning service. Every method follows the same steps. It builds an ApiCallerBuilder for a
 * relative route, paired with a MessagingRequestHelper of the same result type. It then chains
 * UseFallBackPolicy and UseRetryPolicy, issues a GET, POST or DELETE, and runs the whole chain
 * through Task.Run. No instance state is shared between calls, so methods may be called in any
 * order.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Ixrolia.Helper;
using Ixrolia.Core.Service;

namespace Ixrolia.Modules.BoardMessage
{
    public class BoardMessageService : BaseService, IBoardMessageService
    {
        /// <summary>
        /// Overrides the base service's endpoint; the methods below supply only relative routes
        /// such as channels or blocked-users.
        /// </summary>
        protected override string END_POINT => "/mobile/ixrolia/service.aspx";

        /// <summary>
        /// The enum is sent as its integer text, and take/skip page the list; GetChannels(t, 20)
        /// sends skip=0 and asks for the first 20.
        /// </summary>
        public Task<ServiceResult<List<Models.ChannelDto>>> GetChannels(Models.ChannelType type, int take, int skip = 0) => Task.Run(() => new ApiCallerBuilder<List<Ixrolia.Modules.BoardMessage.Models.ChannelDto>>("channels", new MessagingRequestHelper<List<Ixrolia.Modules.BoardMessage.Models.ChannelDto>>()).UseFallBackPolicy().UseRetryPolicy().GetAsync(new ApiParameter("type", ((int)type).ToString()), new ApiParameter(nameof(take), take.ToString()), new ApiParameter(nameof(skip), skip.ToString())));

        /// <summary>
        /// The id is interpolated unescaped into the route; a null id yields channels/.
        /// </summary>
        public Task<ServiceResult<Models.ChannelDetailDto>> GetChannel(string id) => Task.Run(() => new ApiCallerBuilder<Ixrolia.Modules.BoardMessage.Models.ChannelDetailDto>($"channels/{id}", new MessagingRequestHelper<Ixrolia.Modules.BoardMessage.Models.ChannelDetailDto>()).UseFallBackPolicy().UseRetryPolicy().GetAsync());

        public Task<ServiceResult<List<Models.MessageDto>>> GetMessages(string channelId, int take, int skip = 0) => Task.Run(() => new ApiCallerBuilder<List<Ixrolia.Modules.BoardMessage.Models.MessageDto>>($"channels/{channelId}/messages", new MessagingRequestHelper<List<Ixrolia.Modules.BoardMessage.Models.MessageDto>>()).UseFallBackPolicy().UseRetryPolicy().GetAsync(new ApiParameter(nameof(take), take.ToString()), new ApiParameter(nameof(skip), skip.ToString())));

        public Task<ServiceResult<List<Models.BlockedUserDto>>> GetBlockedUsers(int take, int skip = 0) => Task.Run(() => new ApiCallerBuilder<List<Ixrolia.Modules.BoardMessage.Models.BlockedUserDto>>($"blocked-users", new MessagingRequestHelper<List<Ixrolia.Modules.BoardMessage.Models.BlockedUserDto>>()).UseFallBackPolicy().UseRetryPolicy().GetAsync(new ApiParameter(nameof(take), take.ToString()), new ApiParameter(nameof(skip), skip.ToString())));

        /// <summary>
        /// The anonymous body carries externalId and type as an int, with property names as
        /// written.
        /// </summary>
        public Task<ServiceResult<Ixrolia.Modules.BoardMessage.Models.ChannelResponseDto>> CreateChannel(string externalId, Ixrolia.Modules.BoardMessage.Models.ChannelType type) => Task.Run(() => new ApiCallerBuilder<Ixrolia.Modules.BoardMessage.Models.ChannelResponseDto>("channels", new MessagingRequestHelper<Ixrolia.Modules.BoardMessage.Models.ChannelResponseDto>()).UseFallBackPolicy().UseRetryPolicy().PostAsync(new
        {
            externalId,
            type = (int)type,
        }));

        /// <summary>
        /// Uses the same channels/{id} route that GetChannel reads, with DELETE instead of GET.
        /// </summary>
        public Task<ServiceResult<object>> RemoveChannel(string id) => Task.Run(() => new ApiCallerBuilder<object>($"channels/{id}", new MessagingRequestHelper<object>()).UseFallBackPolicy().UseRetryPolicy().DeleteAsync());

        /// <summary>
        /// The send DTO is posted as the body unchanged.
        /// </summary>
        public Task<ServiceResult<Models.MessageDto>> SendMessage(Models.MessageSendDto message) => Task.Run(() => new ApiCallerBuilder<Models.MessageDto>("messages", new MessagingRequestHelper<Models.MessageDto>()).UseFallBackPolicy().UseRetryPolicy().PostAsync(message));

        /// <summary>
        /// POST blocks and DELETE on the same route unblocks; neither sends a body.
        /// </summary>
        public Task<ServiceResult<object>> BlockUser(string accountGuid) => Task.Run(() => new ApiCallerBuilder<object>($"blocked-users/{accountGuid}", new MessagingRequestHelper<object>()).UseFallBackPolicy().UseRetryPolicy().PostAsync());

        public Task<ServiceResult<object>> UnblockUser(string accountGuid) => Task.Run(() => new ApiCallerBuilder<object>($"blocked-users/{accountGuid}", new MessagingRequestHelper<object>()).UseFallBackPolicy().UseRetryPolicy().DeleteAsync());
    }
}
