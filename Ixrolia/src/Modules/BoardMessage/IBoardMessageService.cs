/*
 * Declares asynchronous messaging operations on channels, messages and blocked users, each wrapped
 * in a ServiceResult. List reads page with take and skip, where skip defaults to zero, so the
 * first page needs only take; channels are also filtered by ChannelType.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

using Ixrolia.Core.Service;
using Ixrolia.Modules.BoardMessage.Models;

namespace Ixrolia.Modules.BoardMessage
{
	public interface IBoardMessageService
	{
		Task<ServiceResult<List<ChannelDto>>> GetChannels(ChannelType type, int take, int skip = 0);

		Task<ServiceResult<ChannelDetailDto>> GetChannel(string id);

		Task<ServiceResult<List<MessageDto>>> GetMessages(string channelId, int take, int skip = 0);

		Task<ServiceResult<List<BlockedUserDto>>> GetBlockedUsers(int take, int skip = 0);

		/// <summary>
		/// Returns a ChannelResponseDto rather than the ChannelDetailDto that GetChannel gives.
		/// </summary>
		Task<ServiceResult<ChannelResponseDto>> CreateChannel(string externalId, ChannelType type);

		Task<ServiceResult<object>> RemoveChannel(string id);

		/// <summary>
		/// The message names its channel; the stored message comes back.
		/// </summary>
		Task<ServiceResult<MessageDto>> SendMessage(MessageSendDto message);

		/// <summary>
		/// Blocking and unblocking go by account guid, not by channel id.
		/// </summary>
		Task<ServiceResult<object>> BlockUser(string accountGuid);

		Task<ServiceResult<object>> UnblockUser(string accountGuid);
	}
}
