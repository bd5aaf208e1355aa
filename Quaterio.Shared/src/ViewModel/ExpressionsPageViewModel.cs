using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Quaterio.Shared.Messages;
using Quaterio.Shared.Mvvm;
using Quaterio.Shared.Navigation;
using Quaterio.Shared.Services;
using GalaSoft.MvvmLight.Messaging;

namespace Quaterio.Shared.ViewModel
{
    /// <summary>
    /// Base of the A–Z expression lists (vocabularies, phrasal verbs): the view pages the list
    /// itself through GetExpressions; this model picks the start character or the typed query and
    /// opens a tapped expression.
    /// </summary>
    public abstract class ExpressionsPageViewModel : VMBase
    {
        public const string VocabularyLink = "quaterio-vocabulary://";
        public const string PhrasalVerbLink = "quaterio-phrasalverb://";

        private readonly INavigationServiceEx _navigationService;
        private readonly string _expressionPage;
        private readonly string _expressionLink;
        private string _startChar;
        private string _query;
        private bool _IsNarrowMode;

        public IQuaterioApiService Api { get; }

        public bool IsNarrowMode { get => _IsNarrowMode; set => Set(ref _IsNarrowMode, value); }

        /// <summary>"#" stands for the expressions that do not start with a letter.</summary>
        public IEnumerable<CharacterWrapper> StartCharacters { get; } = "#ABCDEFGHIJKLMNOPQRSTUVWXYZ".Select(x => new CharacterWrapper(x.ToString())).ToList();

        protected ExpressionsPageViewModel(string pageName, string expressionPage, string expressionLink, INavigationServiceEx navigationService, IQuaterioApiService api)
        {
            PageName = pageName;

            _expressionPage = expressionPage;
            _expressionLink = expressionLink;
            _navigationService = navigationService;
            Api = api;
        }

        /// <summary>The value after a link's scheme, e.g. "to go" from "quaterio-vocabulary://to%20go".</summary>
        public static string GetLinkValue(string link) => Uri.UnescapeDataString(link.Substring(link.IndexOf(':') + 1).Trim('/'));

        /// <summary>Takes a list link such as "quaterio-vocabularies://b", whose value is the start character.</summary>
        public override Task OnNavigatedTo(object parameter, NavigationModeShared mode)
        {
            if (parameter is string link)
            {
                var value = GetLinkValue(link);
                _startChar = value.Length > 0 ? value : null;
            }
            return Task.CompletedTask;
        }

        /// <summary>
        /// The view lists what StartCharChangedMessage names: the matches of the query, or without
        /// one the expressions of the chosen start character (none shows the character picker).
        /// </summary>
        public void Search(string query)
        {
            _query = string.IsNullOrWhiteSpace(query) ? null : query.Trim();
            Messenger.Default.Send(new StartCharChangedMessage { StartChar = _query ?? _startChar });
        }

        /// <summary>A page of that list: a start character's expressions come in pages, a query's matches all in page 0.</summary>
        public async Task<IEnumerable<string>> GetExpressions(string startChar, int pageNumber, int pageSize)
        {
            if (_query == null)
                return await GetPage(startChar, pageNumber, pageSize);
            return pageNumber == 0 ? await SearchExpressions(_query) : null;
        }

        protected abstract Task<IEnumerable<string>> GetPage(string startChar, int pageNumber, int pageSize);

        protected abstract Task<IEnumerable<string>> SearchExpressions(string query);

        public void HandleStartCharacterItemClick(object sender, dynamic e)
        {
            int ix = e.Position;
            _startChar = StartCharacters.ElementAtOrDefault(ix)?.Character;
            Search(null);
        }

        public Task ExpressionSelected(string expression)
        {
            _navigationService.Navigate(_expressionPage, _expressionLink + expression);
            return Task.CompletedTask;
        }
    }
}
