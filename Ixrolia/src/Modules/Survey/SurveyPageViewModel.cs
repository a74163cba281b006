/*
 * Backs a two-tab survey page. The constructor stores the survey service and calls Init, which
 * creates the commands and two list view models that share that service, the first built with
 * false and the second with true. Each command sets SelectedTabIndex to one position in
 * TabContents.
 */
using System.Collections.Generic;
using Ixrolia.Core.ViewModel;
using Xamarin.Forms.Internals;
using Ixrolia.Modules;
using System.Windows.Input;
using Xamarin.Forms;

namespace Ixrolia.Modules.Survey
{
    public class SurveyPageViewModel : BaseViewModel
    {
        public List<SurveyListViewModel> _tabContents;
        public List<SurveyListViewModel> TabContents
        {
            get
            {
                return _tabContents;
            }
            set
            {
                SetProperty(ref _tabContents, value);
            }
        }
        public int _selectedTabIndex;
        public int SelectedTabIndex
        {
            get
            {
                return _selectedTabIndex;
            }
            set
            {
                SetProperty(ref _selectedTabIndex, value);
            }
        }

        private readonly ISurveyService Service;
        public SurveyPageViewModel(ISurveyService service)
        {
            Service = service;
            // Init runs inside the constructor, so Service has to be assigned first; otherwise
            // both list view models would be given null.
            Init();
        }
        public override void Init()
        {
            InitCommands();
            TabContents = new List<SurveyListViewModel>
            {
                new SurveyListViewModel(false,Service),
                new SurveyListViewModel(true,Service)
            };
        }
        #region Commandes
        public ICommand ContinuedSurveysCommand { get; set; }
        public ICommand CompletedSurveysCommand { get; set; }
        #endregion
        protected override void InitCommands()
        {
            ContinuedSurveysCommand = new CustomCommand(() =>
             {
                 // Index 0 matches TabContents[0], the list built with false; the completed
                 // command's index 1 matches the one built with true.
                 SelectedTabIndex = 0;
             });
            CompletedSurveysCommand = new CustomCommand(() =>
             {
                 SelectedTabIndex = 1;
             });
        }


    }
}
