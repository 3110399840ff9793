// Stand-in for the Windows Media Player ActiveX control (AxWMPLib.AxWindowsMediaPlayer): a black
// panel. A media URL "plays" for TempoReproducao, then the state turns to stopped, so callers that
// wait for the end of a video move on.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using WMPLib;

namespace AxWMPLib
{
    public class AxWindowsMediaPlayer : Control, ISupportInitialize
    {
        public static TimeSpan TempoReproducao = TimeSpan.FromSeconds(10);

        private string url = string.Empty;
        private DateTime inicio;
        private bool pausado;

        public AxWindowsMediaPlayer()
        {
            BackColor = Color.Black;
            Ctlcontrols = new Controles(this);
        }

        public AxHost.State OcxState { get; set; }
        public string uiMode { get; set; }
        public bool stretchToFit { get; set; }
        public Controles Ctlcontrols { get; private set; }

        public string URL
        {
            get { return url; }
            set
            {
                url = value ?? string.Empty;
                inicio = DateTime.Now;
                pausado = false;
            }
        }

        public WMPPlayState playState
        {
            get
            {
                if (url.Length == 0)
                    return WMPPlayState.wmppsReady;
                if (pausado)
                    return WMPPlayState.wmppsPaused;
                // Playing ends after TempoReproducao whatever the media's length, unlike the real
                // player, which plays to the media's end.
                return DateTime.Now - inicio < TempoReproducao ? WMPPlayState.wmppsPlaying : WMPPlayState.wmppsStopped;
            }
        }

        public void BeginInit() { }
        public void EndInit() { }

        public class Controles
        {
            private readonly AxWindowsMediaPlayer player;

            internal Controles(AxWindowsMediaPlayer player)
            {
                this.player = player;
            }

            public void play()
            {
                player.pausado = false;
            }

            public void pause()
            {
                if (player.url.Length > 0)
                    player.pausado = true;
            }

            public void stop()
            {
                // Once stopped, play() does not restart playback, because inicio stays at
                // DateTime.MinValue; the real control plays again.
                player.inicio = DateTime.MinValue;
                player.pausado = false;
            }
        }
    }
}
