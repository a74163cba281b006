/*
 * Declares the camera helper contract: one asynchronous call that returns the chosen media files
 * as a list.
 */
using Ixrolia.Common;
using Plugin.Media;
using Plugin.Media.Abstractions;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace Ixrolia.Helper
{
	public interface ICameraManager
	{
        /// <summary>
        /// Callers may omit both arguments: the image cap then defaults to 10 and removePhotoAction
        /// to null.
        /// </summary>
        Task<List<MediaFile>> SelectAction(int maxImageCount = 10, Action removePhotoAction = null);
	}
}
