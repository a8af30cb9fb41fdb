/*
 * Defines the playback state a media control exposes: buffering progress, current state, optional
 * duration, position, video size and volume, plus callbacks for opened, ended, failed and
 * seek-completed events.
 */
using System;

namespace ESSMobile.Controls
{
    public interface IMediaElementController
    {
        double BufferingProgress { get; set; }
        MediaElementState CurrentState { get; set; }
        /// <summary>
        /// Nullable because a duration may not be known, for example before the media has opened.
        /// </summary>
        TimeSpan? Duration { get; set; }
        TimeSpan Position { get; set; }
        int VideoHeight { get; set; }
        int VideoWidth { get; set; }
        double Volume { get; set; }

        void OnMediaEnded();
        void OnMediaFailed();
        void OnMediaOpened();
        void OnSeekCompleted();
    }
}
