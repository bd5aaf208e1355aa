/*
 * Drives the grammar page. On a new navigation whose parameter is a GrammarModel, it builds a
 * GrammarViewModel from the model's title, description and group. Any other parameter or mode
 * leaves Grammar unchanged. GrammarSectionViewModel inherits GrammarViewModel and adds no members.
 */
using System.Threading.Tasks;
using Quaterio.Shared.Model;
using Quaterio.Shared.Mvvm;
using Quaterio.Shared.Navigation;
using Quaterio.Shared.Services;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Ioc;

namespace Quaterio.Shared.ViewModel
{
    public class GrammarPageViewModel : VMBase
    {
        GrammarViewModel _Grammar;
        public GrammarViewModel Grammar
        {
            get { return _Grammar; }
            set { Set(ref _Grammar, value); }
        } 

        public GrammarPageViewModel()
        {
            PageName = Pages.Grammar;
        }

        /// <summary>
        /// Does all its work synchronously and returns an already completed task.
        /// </summary>
        public override Task OnNavigatedTo(object parameter, NavigationModeShared mode)
        {
            if(mode == NavigationModeShared.New)
            {
                var grammarModel = parameter as GrammarModel;
                if(grammarModel != null)
                {
                    Grammar = new GrammarViewModel 
                    {
                        Title = grammarModel.Title,
                        Description = grammarModel.Description,
                        Group = grammarModel.Group
                    };
                }
            }

            return Task.CompletedTask;
        }
    }

    public class GrammarSectionViewModel : GrammarViewModel
    {
    }
}
