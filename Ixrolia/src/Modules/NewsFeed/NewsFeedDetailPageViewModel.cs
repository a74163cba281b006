/*
 * Loads one news item by its external id into NewsDetail and offers commands to open its gallery
 * or an attachment's link.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using Ixrolia.Core.ViewModel;
using Ixrolia.Entities;
using Ixrolia.Modules.Gallery;
using Ixrolia.Modules.NewsFeed.Models;
using Ixrolia.Utility;
using Xamarin.Essentials;

namespace Ixrolia.Modules.NewsFeed
{
    /// <summary>
    /// A news item: its header, image and text; one with photos opens them in the gallery, and its
    /// attachments open in the browser.
    /// </summary>
    public class NewsFeedDetailPageViewModel : BaseViewModel
    {
        private readonly string _externalId;
        private readonly INewsFeedService _service;
        private NewsDetailDto _newsDetail;

        public NewsDetailDto NewsDetail { get => _newsDetail; set => SetProperty(ref _newsDetail, value); }

        public ICommand GalleryCommand { get; set; }

        public ICommand AttachmentCommand { get; set; }

        public NewsFeedDetailPageViewModel(string externalId, INewsFeedService service)
        {
            _externalId = externalId;
            _service = service;
            InitCommands();
            // Init is async void, so the constructor returns before the request finishes and
            // NewsDetail stays null until it does.
            Init();
        }

        public override async void Init()
        {
            // LoadInitData is given GetNews as a function rather than a started task.
            await LoadInitData(true, GetNews);
        }

        protected override void InitCommands()
        {
            // The gallery is opened with the news item's own id.
            GalleryCommand = new CustomCommand(async () => await NavigationManager.NavigateTo(new GalleryPage(_externalId)));
            AttachmentCommand = new CustomCommand(async e =>
            {
                // Anything other than an attachment with a non-empty Url is ignored.
                if (e is AttachmentDto attachment && !string.IsNullOrEmpty(attachment.Url))
                    await Launcher.OpenAsync(new Uri(attachment.Url));
            });
        }

        private async Task GetNews()
        {
            var result = await _service.GetNewsById(_externalId);
            await ControlServiceResult(result, true);
            // On failure NewsDetail keeps its previous value, null on the first load.
            if (result.Success)
                NewsDetail = result.Data;
        }
    }
}
