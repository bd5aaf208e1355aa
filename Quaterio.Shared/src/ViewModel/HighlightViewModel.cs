/*
 * Wraps a highlighted-dialogues model for display. The constructor copies the model's title, image
 * URL and description. It builds an HTML form of the description in which link segments become
 * anchors, and it starts loading the image in the background. OpenCommand takes a tuple whose
 * second item is a link URL, extracts a numeric ordinal from it and navigates to that dialogue.
 */
using System.Threading.Tasks;
using System.Linq;
using System.Text;
using System.Windows.Input;
using Quaterio.Shared.Model;
using Quaterio.Shared.Mvvm;
using Quaterio.Shared.Navigation;
using Quaterio.Shared.Services;
using Quaterio.Shared.Tools;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Ioc;
using Splat;

namespace Quaterio.Shared.ViewModel
{
    public class HighlightViewModel : VMBase
    {
        private readonly INavigationServiceEx _navigationService;
        private readonly IContentService _contentService;

        private string _Title;
        private string _ImageUrl;
        private IBitmap _Image;
        private string _Description;
        private string _DescriptionHtml;
        private ICommand _OpenCommand;

        public HighLightedDialogues Model { get; private set; }

        public string Title { get => _Title; set => Set(ref _Title, value); }

        public string ImageUrl { get => _ImageUrl; set => Set(ref _ImageUrl, value); }

        public IBitmap Image { get => _Image; set => Set(ref _Image, value); }

        public string Description { get => _Description; set => Set(ref _Description, value); }

        public string DescriptionHtml { get => _DescriptionHtml; set => Set(ref _DescriptionHtml, value); }

        public ICommand OpenCommand => _OpenCommand ?? (_OpenCommand = new RelayCommand<System.Tuple<string, string>>(Open));

        /// <summary>
        /// Takes the last non-empty path segment, skips to its first digit and keeps the run of
        /// digits that follows. For example, ".../dialogue/ep123-x" gives "123". A segment with no
        /// digits gives an empty string, so nothing happens.
        /// </summary>
        public void Open(System.Tuple<string, string> parameter)
        {
            var urlParts = parameter.Item2.Split(new [] {'/'}, System.StringSplitOptions.RemoveEmptyEntries);
            var ordinalString = new string(urlParts.Last().SkipWhile(x => !char.IsDigit(x)).TakeWhile(x => char.IsDigit(x)).ToArray());
            if (!string.IsNullOrEmpty(ordinalString))
                _navigationService.Navigate(Pages.Dialogue, ordinalString);
        }

        /// <summary>
        /// Services come from the SimpleIoc default container. DescriptionHtml is derived once
        /// here, so later changes to Description do not update it.
        /// </summary>
        public HighlightViewModel(HighLightedDialogues model)
        {
            _navigationService = SimpleIoc.Default.GetInstance<INavigationServiceEx>();
            _contentService = SimpleIoc.Default.GetInstance<IContentService>();

            Model = model;
            Title = model.Title;
            ImageUrl = model.ImageUrl;
            Description = model.Description;
            DescriptionHtml = Htmlify(Description);

            // Not awaited, so Image stays null until the download or cache lookup finishes and
            // then raises its property change.
            Initialize().FireAndForgetSafeAsync();
        }

        private string Htmlify(string text)
        {
            if (text == null)
                return null;

            StringBuilder result = new StringBuilder();
            var parts = text.Split(new[] {"|"}, System.StringSplitOptions.RemoveEmptyEntries);
            foreach (var part in parts)
            {
                if (part.Contains('¤'))
                {
                    var p = part.Split(new[] {"¤"}, System.StringSplitOptions.RemoveEmptyEntries);
                    // A piece that has '¤' but fewer than two non-empty parts is dropped entirely,
                    // and any text after a second '¤' is ignored.
                    if (p != null && p.Length > 1)
                    {
                        var label = p[0];
                        var link = p[1];
                        var hackLink = link;
                        // Links that contain "quaterio.example" get the dialogue scheme, so the
                        // view opens them in the app. Other links get the "https" prefix rewritten
                        // instead.
                        if (link.Contains("quaterio.example"))
                        {
                            hackLink = link.Replace("http", "quaterio-dialogue");
                        }
                        else
                        {
                            hackLink = link.Replace("https", "quaterio-https");
                        }
                        var span = $"<a href=\"{hackLink}\">{label}</a>";
                        result.Append(span);
                    }
                }
                else
                {
                    result.Append(part);
                }
            }
            return result.ToString();
        }

        private async Task Initialize()
        {
            // The image is requested from the main image folder, using the URL turned into a Uri
            // by SafeToUri.
            Image = await _contentService.GetImageSource(ImageUrl.SafeToUri(), ContentFolders.ImageMainFolder);
        }
    }
}
