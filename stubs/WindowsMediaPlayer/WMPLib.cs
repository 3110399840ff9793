// Stand-in for the Windows Media Player COM library (WMPLib). It decodes and shows nothing:
// opening a URL reports the media as open and, in the control, as playing for a few seconds.
using System;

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
        private string url = string.Empty;

        public WMPOpenState openState { get; private set; }
        public IWMPMedia currentItem { get; private set; }

        public string URL
        {
            get { return url; }
            set
            {
                url = value ?? string.Empty;
                currentItem = new IWMPMedia();
                openState = url.Length == 0 ? WMPOpenState.wmposUndefined : WMPOpenState.wmposMediaOpen;
            }
        }

        public void close()
        {
            openState = WMPOpenState.wmposUndefined;
        }
    }
}
