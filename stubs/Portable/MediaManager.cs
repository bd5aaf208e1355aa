// Stand-in for Plugin.MediaManager (CrossMediaManager.Current and the queue, item, state and event types it uses).
// A player with no sound that gets a queue ready a moment after Play(items) returns: an item lasts as long as its WAV file says (read from the file or the address);
// while playing, the position advances once a second (times Speed). At the end of the last item it pauses there, or starts again as RepeatMode says.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using MediaManager.Library;
using MediaManager.Media;
using MediaManager.Playback;
using MediaManager.Player;

namespace MediaManager
{
    public static class CrossMediaManager
    {
        public static MediaManagerImplementation Current { get; } = new MediaManagerImplementation();
    }

    public class MediaQueue
    {
        public List<IMediaItem> Items { get; } = new List<IMediaItem>();
        public int CurrentIndex { get; set; }
        public IMediaItem Current => CurrentIndex >= 0 && CurrentIndex < Items.Count ? Items[CurrentIndex] : null;
    }

    public class NotificationManager
    {
        /// <summary>
        /// Has no effect here, where the real library shows or hides the playback notification by
        /// it.
        /// </summary>
        public bool Enabled { get; set; }
    }

    public class MediaManagerImplementation
    {
        private static readonly HttpClient client = new HttpClient();
        private readonly object gate = new object();
        private readonly Timer clock;
        private int loads;

        public MediaManagerImplementation()
        {
            clock = new Timer(_ => Tick(), null, 1000, 1000);
        }

        public bool AutoPlay { get; set; } = true;
        public TimeSpan StepSizeBackward { get; set; } = TimeSpan.FromSeconds(10);
        public TimeSpan StepSizeForward { get; set; } = TimeSpan.FromSeconds(10);
        public float Speed { get; set; } = 1f;
        public RepeatMode RepeatMode { get; set; }
        public MediaPlayerState State { get; private set; } = MediaPlayerState.Stopped;
        public TimeSpan Position { get; private set; }
        public TimeSpan Duration => Queue.Current?.Duration ?? TimeSpan.Zero;
        public MediaQueue Queue { get; } = new MediaQueue();
        public NotificationManager Notification { get; } = new NotificationManager();

        public event EventHandler<MediaItemEventArgs> MediaItemChanged;
        public event EventHandler<StateChangedEventArgs> StateChanged;
        public event EventHandler<PositionChangedEventArgs> PositionChanged;

        public async Task<IMediaItem> Play(IEnumerable<string> items)
        {
            Queue.Items.Clear();
            SetState(MediaPlayerState.Loading);
            foreach (var uri in items)
            {
                Queue.Items.Add(new MediaItem { MediaUri = uri, Duration = await ReadDuration(uri) });
            }
            Queue.CurrentIndex = 0;
            // As a phone's player does, the queue gets ready after Play has returned, reported from the player's own
            // thread; a Play tapped before that keeps playing.
            var load = ++loads;
            Task.Delay(200).ContinueWith(_ =>
            {
                lock (gate)
                {
                    if (load == loads)
                    {
                        Select(Queue.CurrentIndex, AutoPlay || State == MediaPlayerState.Playing);
                    }
                }
            });
            return Queue.Current;
        }

        // A PCM WAV file lasts its data size over its bytes per second (header offset 28); an item that
        // cannot be read lasts nothing.
        private static async Task<TimeSpan> ReadDuration(string uri)
        {
            try
            {
                var wav = uri.StartsWith("http", StringComparison.OrdinalIgnoreCase) ? await client.GetByteArrayAsync(uri) : File.ReadAllBytes(uri);
                var data = Encoding.ASCII.GetString(wav).IndexOf("data", 12, StringComparison.Ordinal);
                return TimeSpan.FromSeconds((double)BitConverter.ToInt32(wav, data + 4) / BitConverter.ToInt32(wav, 28));
            }
            catch (Exception)
            {
                return TimeSpan.Zero;
            }
        }

        public Task Play()
        {
            if (Queue.Current != null)
            {
                SetState(MediaPlayerState.Playing);
            }
            return Task.CompletedTask;
        }

        public Task PlayPause() => State == MediaPlayerState.Playing ? Pause() : Play();

        public Task Pause()
        {
            if (Queue.Current != null)
            {
                SetState(MediaPlayerState.Paused);
            }
            return Task.CompletedTask;
        }

        public Task Stop()
        {
            Position = TimeSpan.Zero;
            SetState(MediaPlayerState.Stopped);
            return Task.CompletedTask;
        }

        public Task StepBackward() => SeekTo(Position - StepSizeBackward);

        public Task<bool> PlayPrevious() => PlayQueueItem(Queue.CurrentIndex - 1);

        public Task<bool> PlayNext() => PlayQueueItem(Queue.CurrentIndex + 1);

        public Task<bool> PlayQueueItem(int index)
        {
            if (index < 0 || index >= Queue.Items.Count)
            {
                return Task.FromResult(false);
            }
            Select(index, true);
            return Task.FromResult(true);
        }

        public Task SeekTo(TimeSpan position)
        {
            Position = position < TimeSpan.Zero ? TimeSpan.Zero : position > Duration ? Duration : position;
            PositionChanged?.Invoke(this, new PositionChangedEventArgs(Position));
            return Task.CompletedTask;
        }

        private void Select(int index, bool play)
        {
            Queue.CurrentIndex = index;
            Position = TimeSpan.Zero;
            if (Queue.Current != null)
            {
                MediaItemChanged?.Invoke(this, new MediaItemEventArgs(Queue.Current));
            }
            SetState(Queue.Current == null ? MediaPlayerState.Stopped : play ? MediaPlayerState.Playing : MediaPlayerState.Paused);
        }

        private void SetState(MediaPlayerState state)
        {
            if (State != state)
            {
                State = state;
                StateChanged?.Invoke(this, new StateChangedEventArgs(state));
            }
        }

        private void Tick()
        {
            lock (gate)
            {
                if (State != MediaPlayerState.Playing)
                {
                    return;
                }
                Position += TimeSpan.FromSeconds(Speed);
                if (Position < Duration)
                {
                    PositionChanged?.Invoke(this, new PositionChangedEventArgs(Position));
                }
                else if (RepeatMode == RepeatMode.One)
                {
                    Select(Queue.CurrentIndex, true);
                }
                else if (Queue.CurrentIndex + 1 < Queue.Items.Count || RepeatMode == RepeatMode.All)
                {
                    Select((Queue.CurrentIndex + 1) % Queue.Items.Count, true);
                }
                else
                {
                    Position = Duration;
                    PositionChanged?.Invoke(this, new PositionChangedEventArgs(Position));
                    SetState(MediaPlayerState.Paused);
                }
            }
        }
    }
}

namespace MediaManager.Library
{
    public interface IMediaItem
    {
        string MediaUri { get; }
        string DisplayTitle { get; set; }
        string DisplaySubtitle { get; set; }
        string DisplayImageUri { get; set; }
        string AlbumImageUri { get; set; }
        object Image { get; }
        bool IsMetadataExtracted { get; set; }
        TimeSpan Duration { get; }
    }

    public class MediaItem : IMediaItem
    {
        public string MediaUri { get; set; }
        public string DisplayTitle { get; set; }
        public string DisplaySubtitle { get; set; }
        public string DisplayImageUri { get; set; }
        public string AlbumImageUri { get; set; }
        public object Image { get; set; }
        public bool IsMetadataExtracted { get; set; }
        public TimeSpan Duration { get; set; }
    }
}

namespace MediaManager.Media
{
    public class MediaItemEventArgs : EventArgs
    {
        public MediaItemEventArgs(IMediaItem mediaItem)
        {
            MediaItem = mediaItem;
        }

        public IMediaItem MediaItem { get; }
    }
}

namespace MediaManager.Playback
{
    public enum RepeatMode
    {
        Off,
        One,
        All
    }

    public class StateChangedEventArgs : EventArgs
    {
        public StateChangedEventArgs(MediaPlayerState state)
        {
            State = state;
        }

        public MediaPlayerState State { get; }
    }

    public class PositionChangedEventArgs : EventArgs
    {
        public PositionChangedEventArgs(TimeSpan position)
        {
            Position = position;
        }

        public TimeSpan Position { get; }
    }
}

namespace MediaManager.Player
{
    public enum MediaPlayerState
    {
        Stopped,
        Loading,
        Buffering,
        Playing,
        Paused,
        Failed
    }
}
