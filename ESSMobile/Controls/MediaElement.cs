/*
 * Play, Pause, Stop and the Source setter only move CurrentState and Position. The four On methods
 * set the state a media event implies before raising that event, so handlers already see the new
 * state.
 */
using System;
using System.Collections.Generic;
using Xamarin.Forms;

namespace ESSMobile.Controls
{
    /// <summary>
    /// A video player view. Its platform renderer plays Source, sending HttpHeaders with each
    /// request, and reports back through IMediaElementController; the view keeps the state.
    /// </summary>
    public class MediaElement : View, IMediaElementController
    {
        private Uri source;

        public bool AutoPlay { get; set; }

        public bool ShowsPlaybackControls { get; set; }

        public Dictionary<string, string> HttpHeaders { get; } = new Dictionary<string, string>();

        public Uri Source
        {
            get { return source; }
            set
            {
                source = value;
                // AutoPlay is read at the moment Source is set; changing it afterwards leaves this
                // state as it is, so set AutoPlay first. Null gives Closed.
                CurrentState = value == null ? MediaElementState.Closed : AutoPlay ? MediaElementState.Playing : MediaElementState.Opening;
                // Only Source raises a change notification; CurrentState and the properties below
                // change without one.
                OnPropertyChanged();
            }
        }

        public double BufferingProgress { get; set; }
        public MediaElementState CurrentState { get; set; }
        public TimeSpan? Duration { get; set; }
        public TimeSpan Position { get; set; }
        public int VideoHeight { get; set; }
        public int VideoWidth { get; set; }
        public double Volume { get; set; } = 1;

        public event EventHandler MediaEnded;
        public event EventHandler MediaFailed;
        public event EventHandler MediaOpened;
        public event EventHandler SeekCompleted;

        public void Play()
        {
            // Without a source there is nothing to play, so the state stays as it is.
            if (Source != null)
                CurrentState = MediaElementState.Playing;
        }

        public void Pause()
        {
            // Pausing from any other state, such as Stopped, changes nothing.
            if (CurrentState == MediaElementState.Playing)
                CurrentState = MediaElementState.Paused;
        }

        public void Stop()
        {
            if (Source != null)
            {
                CurrentState = MediaElementState.Stopped;
                // Stopping also rewinds to the start.
                Position = TimeSpan.Zero;
            }
        }

        public void OnMediaEnded()
        {
            CurrentState = MediaElementState.Stopped;
            MediaEnded?.Invoke(this, EventArgs.Empty);
        }

        public void OnMediaFailed()
        {
            // A failed medium ends Closed, the same state a null Source gives.
            CurrentState = MediaElementState.Closed;
            MediaFailed?.Invoke(this, EventArgs.Empty);
        }

        public void OnMediaOpened()
        {
            // Opened media waits Paused unless AutoPlay is set.
            CurrentState = AutoPlay ? MediaElementState.Playing : MediaElementState.Paused;
            MediaOpened?.Invoke(this, EventArgs.Empty);
        }

        public void OnSeekCompleted()
        {
            SeekCompleted?.Invoke(this, EventArgs.Empty);
        }
    }
}
