namespace Quaterio.Shared.ViewModel
{
    /// <summary>One clip for the player: its remote address, local path once downloaded, and display texts.</summary>
    public class MediaItemSourceViewModel
    {
        public string AudioFolder { get; set; }
        public string AudioUrl { get; set; }
        public string DisplayTitle { get; set; }
        public string DisplaySubtitle { get; set; }
        public string AlbumImageUri { get; set; }
        public int Ordinal { get; set; }
        public string Path { get; set; }
        public bool IsDownloaded { get; set; }
    }
}
