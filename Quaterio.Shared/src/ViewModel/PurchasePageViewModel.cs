/*
 * Shows the upgrade-to-pro purchase screen. On arrival it loads the product's price and image and
 * the description text. The purchase command runs the store purchase, logs one analytics event per
 * outcome and goes back only when the product was purchased or restored. The close command logs an
 * event and goes back.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using Quaterio.Shared.Model;
using Quaterio.Shared.Mvvm;
using Quaterio.Shared.Navigation;
using Quaterio.Shared.Services;
using Quaterio.Shared.Strings;
using GalaSoft.MvvmLight.Command;
using Splat;

namespace Quaterio.Shared.ViewModel
{
    public class PurchasePageViewModel : VMBase
    {
        readonly IPurchaseService _purchaseService;
        readonly IGAnalyticsService _gAnalytics;
        readonly INavigationServiceEx _navigationService;
        readonly IContentService _contentService;

        /// <summary>
        /// The command is created on first access and then reused. RelayCommand receives the async
        /// lambda as an action, so Execute returns before the purchase finishes.
        /// </summary>
        ICommand _InitiatePurchaseProCommand;
        public ICommand InitiatePurchaseProCommand
        {
            get
            {
                if (this._InitiatePurchaseProCommand != null)
                    return this._InitiatePurchaseProCommand;

                this._InitiatePurchaseProCommand = new RelayCommand(async () => await this.InitiatePurchaseProLicense());
                return this._InitiatePurchaseProCommand;
            }
        }

        ICommand _ClosePurchaseScreenCommand;
        public ICommand ClosePurchaseScreenCommand
        {
            get
            {
                if (this._ClosePurchaseScreenCommand != null)
                    return this._ClosePurchaseScreenCommand;

                this._ClosePurchaseScreenCommand = new RelayCommand(() => this.ClosePurchaseScreen());
                return this._ClosePurchaseScreenCommand;
            }
        }

        IBitmap _Image;
        public IBitmap Image
        {
            get => this._Image;
            set => this.Set(ref this._Image, value);
        }

        string _Price;
        public string Price
        {
            get => this._Price;
            set => this.Set(ref this._Price, value);
        }

        string _PurchaseDescription;
        public string PurchaseDescription
        {
            get => this._PurchaseDescription;
            set => this.Set(ref this._PurchaseDescription, value);
        }

        public PurchasePageViewModel(IPurchaseService purchaseService, IGAnalyticsService gAnalytics, INavigationServiceEx navigationService, IContentService contentService)
        {
            this.PageName = Pages.Purchase;

            this._purchaseService = purchaseService;
            this._gAnalytics = gAnalytics;
            this._navigationService = navigationService;
            this._contentService = contentService;
        }

        public override async Task OnNavigatedTo(object parameter, NavigationModeShared mode)
        {
            // If the product is null, Price and Image keep their earlier values, but the
            // description is still set.
            var product = await this._purchaseService.GetProduct(this._purchaseService.UpgradeToProProductKey);

            if (product != null)
            {
                var price = product.FormattedPrice;
                var imgUri = product.ImageUri;

                this.Price = price;
                this.Image = await this._contentService.GetImageSource(imgUri, string.Empty, false);
            }

            this.PurchaseDescription = this.Strings.PurchaseDescription;
        }

        public async Task InitiatePurchaseProLicense()
        {
            var result = await this._purchaseService.PurchaseProduct(this._purchaseService.UpgradeToProProductKey);

            // Purchased and Restored both leave the screen. Canceled and Failed only log.
            // Deferred, PaymentPending, Unknown and any other state do nothing, so the user stays
            // on the screen.
            switch (result)
            {
                case StorePurchaseState.Purchased:
                    this._gAnalytics.SendEvent("Purchasing", "success", "", 0);
                    this._navigationService.GoBack();
                    break;

                case StorePurchaseState.Restored:
                    this._gAnalytics.SendEvent("Purchasing", "alreadypurchased", "", 0);
                    this._navigationService.GoBack();
                    break;

                case StorePurchaseState.Canceled:
                    this._gAnalytics.SendEvent("Purchasing", "cancelled", "", 0);
                    break;

                case StorePurchaseState.Failed:
                    this._gAnalytics.SendEvent("Purchasing", "failed", "", 0);
                    break;

                case StorePurchaseState.Deferred:
                    break;
                case StorePurchaseState.PaymentPending:
                    break;
                case StorePurchaseState.Unknown:
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Closing is logged under the action "canceled", a different string from the "cancelled"
        /// sent when the store reports a cancellation, so analytics keeps the two apart.
        /// </summary>
        void ClosePurchaseScreen()
        {
            this._gAnalytics.SendEvent("Purchasing", "canceled", "", 0);

            this._navigationService.GoBack();
        }
    }
}
