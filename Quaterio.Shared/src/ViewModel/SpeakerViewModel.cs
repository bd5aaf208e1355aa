/*
 * Wraps a Speaker model for display: it copies the name and image links when constructed and loads
 * the portrait and flag bitmaps only when GetImages is called. The content service comes from the
 * SimpleIoc container, not from a constructor parameter.
 */
using Quaterio.Shared.Model;
using Quaterio.Shared.Mvvm;
using Quaterio.Shared.Services;
using Quaterio.Shared.Tools;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Ioc;
using Splat;
using System;
using System.Threading.Tasks;

namespace Quaterio.Shared.ViewModel
{
    public class SpeakerViewModel : VMBase
    {
        private readonly IContentService _contentService;

        #region Properties

        /// <summary>
        /// Only the constructor sets Model, so it stays exactly the instance it was given,
        /// including null.
        /// </summary>
        public Speaker Model { get; private set; }

        public IBitmap PortraitImage
        {
            get { return _PortraitImage; }
            set { Set(ref _PortraitImage, value); }
        }
        private IBitmap _PortraitImage;

        public IBitmap FlagImage
        {
            get { return _FlagImage; }
            set { Set(ref _FlagImage, value); }
        }
        private IBitmap _FlagImage;

        public Uri PortraitUrl
        {
            get { return _PortraitUrl; }
            set { Set(ref _PortraitUrl, value); }
        }
        private Uri _PortraitUrl;

        public Uri FlagUrl
        {
            get { return _FlagUrl; }
            set { Set(ref _FlagUrl, value); }
        }
        private Uri _FlagUrl;


        public string Name
        {
            get { return _Name; }
            set { Set(ref _Name, value); }
        }
        private string _Name;

        #endregion

        public SpeakerViewModel(Speaker model)
        {
            // IContentService must be registered in SimpleIoc.Default before any speaker view
            // model is built.
            _contentService = SimpleIoc.Default.GetInstance<IContentService>();

            Model = model;

            // With a null model the view model keeps null links and a null name, and GetImages
            // then passes null links to the content service.
            if (Model == null)
                return;

            FlagUrl = Model.FlagUrl.SafeToUri();
            PortraitUrl = Model.PortraitUrl.SafeToUri();


            Name = Model.Name;
        }

        /// <summary>
        /// Call this after construction, because both bitmaps stay null until it runs. The portrait
        /// loads first and the flag waits for it, so the flag appears later.
        /// </summary>
        public async Task GetImages()
        {
            PortraitImage = await _contentService.GetImageSource(PortraitUrl, ContentFolders.ImagePortraitFolder, false);
            FlagImage = await _contentService.GetImageSource(FlagUrl, ContentFolders.ImageFlagFolder, false);
        }
    }
}
