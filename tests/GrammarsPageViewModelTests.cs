/*
 * Checks that a new navigation loads the grammar catalogue into topics and groups, with the view
 * model's services faked.
 */
using System.Linq;
using System.Threading.Tasks;
using GalaSoft.MvvmLight.Ioc;
using Quaterio.Shared.Mvvm;
using Quaterio.Shared.Navigation;
using Quaterio.Shared.Services;
using Quaterio.Shared.ViewModel;
using Xunit;

namespace Quaterio.Tests
{
    public class GrammarsPageViewModelTests
    {
        /// <summary>
        /// Registers a fake only where none exists, keeping whatever the booted app already put in
        /// the shared SimpleIoc.Default.
        /// </summary>
        private static void Register<T>() where T : class
        {
            if (!SimpleIoc.Default.IsRegistered<T>()) SimpleIoc.Default.Register(() => Fake.Of<T>());
        }

        [Fact]
        public async Task NewNavigationListsTopicsGroupedInCatalogueOrder()
        {
            Register<INavigationServiceEx>();
            Register<ITranslatorService>();
            Register<ISettingsService>();
            var vm = new GrammarsPageViewModel(Fake.Of<IDeviceTypeService>(), Fake.Of<INavigationServiceEx>());

            await vm.OnNavigatedTo(null, NavigationModeShared.New);

            // The five group counts add up to 51 (6+7+14+12+12), the whole topic list.
            Assert.Equal(51, vm.GrammarTopics.Count());
            Assert.Equal(
                new[] { "Adverbs and Adjectives:6", "Conditionals:7", "Other Grammar Points:14", "Verb Tenses:12", "Other Verb Forms:12" },
                vm.Groups.Select(g => g.Key + ":" + g.Count()));
        }
    }
}
