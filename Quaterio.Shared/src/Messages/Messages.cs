namespace Quaterio.Shared.Messages
{
    /// <summary>A lesson was opened, so the recents list should be read again.</summary>
    public class RefreshRecentsMessage
    {
    }

    /// <summary>Whatever audio is playing should stop.</summary>
    public class StopAudioMessage
    {
    }

    public class ViewGroupActionsEnabledMessage
    {
        public bool IsEnabled { get; set; }
    }

    public class VideoDirectUrlAvailable
    {
        public string Ordinal { get; set; }
    }

    public class VideoEmbeddableUrlAvailable
    {
        public string Ordinal { get; set; }
    }

    public class StartCharChangedMessage
    {
        public string StartChar { get; set; }
    }

    public class FreeVocabPronunciationCountLeftChangedMessage
    {
    }
}
