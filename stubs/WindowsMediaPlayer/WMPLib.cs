// Stand-in for the Windows Media Player COM library (WMPLib). It shows nothing: opening a URL in the
// windowless player reports the media as open, with the duration and picture size that the system
// libvlc (LibVLCSharp) reads from the file; in the control, the media "plays" for a few seconds.
using System;
using System.IO;
using LibVLCSharp.Shared;

namespace WMPLib
{
    public enum WMPPlayState
    {
        wmppsUndefined = 0,
        wmppsStopped = 1,
        wmppsPaused = 2,
        wmppsPlaying = 3,
        wmppsMediaEnded = 8,
        wmppsReady = 10,
    }

    public enum WMPOpenState
    {
        wmposUndefined = 0,
        wmposPlaylistOpenNoMedia = 6,
        wmposMediaOpen = 13,
    }

    public class IWMPMedia
    {
        public double duration { get; internal set; }
        public int imageSourceWidth { get; internal set; }
        public int imageSourceHeight { get; internal set; }
    }

    /// <summary>Player object without a window (probing durations and sizes).</summary>
    public class WindowsMediaPlayerClass
    {
        private static LibVLC libVlc;
        private string url = string.Empty;

        public WMPOpenState openState { get; private set; }
        public IWMPMedia currentItem { get; private set; }

        public string URL
        {
            get { return url; }
            set
            {
                url = value ?? string.Empty;
                currentItem = url.Length == 0 ? new IWMPMedia() : Sonda(url);
                openState = url.Length == 0 ? WMPOpenState.wmposUndefined : WMPOpenState.wmposMediaOpen;
            }
        }

        /// <summary>Duration (seconds) and picture size read by libvlc; zeros when it cannot read them.</summary>
        private static IWMPMedia Sonda(string url)
        {
            IWMPMedia item = new IWMPMedia();
            try
            {
                if (libVlc == null)
                {
                    Core.Initialize();
                    libVlc = new LibVLC("--no-audio", "--aout=dummy");
                }
                using (Media media = new Media(libVlc, url, File.Exists(url) ? FromType.FromPath : FromType.FromLocation))
                {
                    if (media.Parse(MediaParseOptions.ParseLocal, 5000).Result != MediaParsedStatus.Done)
                        return item;
                    item.duration = media.Duration > 0 ? media.Duration / 1000.0 : 0;
                    foreach (MediaTrack faixa in media.Tracks)
                        if (faixa.TrackType == TrackType.Video)
                        {
                            item.imageSourceWidth = (int)faixa.Data.Video.Width;
                            item.imageSourceHeight = (int)faixa.Data.Video.Height;
                            break;
                        }
                }
            }
            catch (Exception)
            {
                // no libvlc here: the media opens with no duration or size, as an unreadable file does
            }
            return item;
        }

        public void close()
        {
            openState = WMPOpenState.wmposUndefined;
        }
    }
}
