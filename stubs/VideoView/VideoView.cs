// Stand-in for LibVLCSharp.WinForms.VideoView, the control in which LibVLCSharp draws a video: a black
// panel that hands its X window (Mono's Windows Forms draws on X11) to the MediaPlayer it holds, so the
// Debian libvlc draws the preview into it.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using LibVLCSharp.Shared;

namespace LibVLCSharp.WinForms
{
    public class VideoView : Control, ISupportInitialize
    {
        private MediaPlayer mediaPlayer;

        public VideoView()
        {
            BackColor = Color.Black;
        }

        public MediaPlayer MediaPlayer
        {
            get { return mediaPlayer; }
            set
            {
                mediaPlayer = value;
                if (mediaPlayer != null && IsHandleCreated)
                    mediaPlayer.XWindow = (uint)Handle.ToInt64();
            }
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            if (mediaPlayer != null)
                mediaPlayer.XWindow = (uint)Handle.ToInt64();
        }

        public void BeginInit() { }

        public void EndInit() { }
    }
}
