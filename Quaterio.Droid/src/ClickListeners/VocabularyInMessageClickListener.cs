/*
 * Treats a tapped link in message text as a vocabulary entry: the URL string becomes the
 * navigation parameter for the Vocabulary page, the navigation service is resolved from the
 * default container at click time, and the click is reported as handled.
 */
using Android.Text.Method;
using Android.Widget;
using Quaterio.Droid.Views;
using Quaterio.Shared.Navigation;
using GalaSoft.MvvmLight.Ioc;
using static Android.Media.MediaRouter;

namespace Quaterio.Droid.ClickListeners
{
	public class VocabularyInMessageClickListener : BetterLinkMovementMethod.IOnLinkClickListener
	{
		public bool OnClick(TextView textView, string url)
		{
            var navigationServiceEx = SimpleIoc.Default.GetInstance<INavigationServiceEx>();
            navigationServiceEx.Navigate(Pages.Vocabulary, url);

			return true;
		}
	}
}
