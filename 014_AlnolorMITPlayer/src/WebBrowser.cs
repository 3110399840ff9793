namespace Alnolor.MIT.Player
{
    using System;
    using System.Windows.Forms;

    /// <summary>
    /// Stand-in for the web browser control of the WEB content zones (the Internet Explorer
    /// ActiveX behind System.Windows.Forms.WebBrowser). Mono has no browser engine here and its
    /// WebBrowser throws on Enabled and Url, so this plain panel renders nothing: it keeps the
    /// address and reports each navigation as done, so the zone timing goes on as usual.
    /// </summary>
    public class WebBrowser : Control
    {
        public bool WebBrowserShortcutsEnabled { get; set; }
        public bool ScriptErrorsSuppressed { get; set; }
        public bool ScrollBarsEnabled { get; set; }
        public bool AllowWebBrowserDrop { get; set; }

        public event WebBrowserNavigatedEventHandler Navigated;

        private Uri url;

        public Uri Url
        {
            get { return url; }
            set
            {
                url = value;
                if (Navigated != null)
                    Navigated(this, new WebBrowserNavigatedEventArgs(value));
            }
        }

        public void Navigate(string endereco)
        {
            Url = new Uri(endereco, UriKind.RelativeOrAbsolute);
        }
    }
}
