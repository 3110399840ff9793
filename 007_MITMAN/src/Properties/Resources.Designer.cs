namespace MIT_MAN.Properties
{
    /// <summary>
    /// Acesso tipado às imagens de Resources.resx.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                    resourceMan = new global::System.Resources.ResourceManager("MIT_MAN.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture { get; set; }

        internal static global::System.Drawing.Bitmap Ajuda
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("Ajuda", Culture); }
        }

        internal static global::System.Drawing.Bitmap Balanças_16
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("Balanças_16", Culture); }
        }

        internal static global::System.Drawing.Bitmap Departamentos_16
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("Departamentos_16", Culture); }
        }

        internal static global::System.Drawing.Bitmap Posicao1
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("Posicao1", Culture); }
        }

        internal static global::System.Drawing.Bitmap Posicao2
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("Posicao2", Culture); }
        }

        internal static global::System.Drawing.Bitmap Posicao3
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("Posicao3", Culture); }
        }

        internal static global::System.Drawing.Bitmap Posicao4
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("Posicao4", Culture); }
        }

        internal static global::System.Drawing.Bitmap Sair
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("Sair", Culture); }
        }

        internal static global::System.Drawing.Bitmap Salvar
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("Salvar", Culture); }
        }

        internal static global::System.Drawing.Bitmap SplashMIT
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("SplashMIT", Culture); }
        }

        internal static global::System.Drawing.Bitmap Zoom_16
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("Zoom_16", Culture); }
        }

        internal static global::System.Drawing.Bitmap arrow_down
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("arrow_down", Culture); }
        }

        internal static global::System.Drawing.Bitmap arrow_left
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("arrow_left", Culture); }
        }

        internal static global::System.Drawing.Bitmap arrow_right
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("arrow_right", Culture); }
        }

        internal static global::System.Drawing.Bitmap arrow_up
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("arrow_up", Culture); }
        }

        internal static global::System.Drawing.Bitmap art_class_16
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("art_class_16", Culture); }
        }

        internal static global::System.Drawing.Bitmap balanca_16
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("balanca_16", Culture); }
        }

        internal static global::System.Drawing.Bitmap cadeado
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("cadeado", Culture); }
        }

        internal static global::System.Drawing.Bitmap database
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("database", Culture); }
        }

        internal static global::System.Drawing.Bitmap delete_x_161
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("delete_x_161", Culture); }
        }

        internal static global::System.Drawing.Bitmap editConteudoWeb
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("editConteudoWeb", Culture); }
        }

        internal static global::System.Drawing.Bitmap export
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("export", Culture); }
        }

        internal static global::System.Drawing.Bitmap helpicon
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("helpicon", Culture); }
        }

        internal static global::System.Drawing.Bitmap icobtAssociar
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("icobtAssociar", Culture); }
        }

        internal static global::System.Drawing.Bitmap icobtDesassociar
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("icobtDesassociar", Culture); }
        }

        internal static global::System.Drawing.Bitmap icobtordemabaixo
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("icobtordemabaixo", Culture); }
        }

        internal static global::System.Drawing.Bitmap icobtordemabaixo1
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("icobtordemabaixo1", Culture); }
        }

        internal static global::System.Drawing.Bitmap icobtordemacima
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("icobtordemacima", Culture); }
        }

        internal static global::System.Drawing.Bitmap icon_checado
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("icon_checado", Culture); }
        }

        internal static global::System.Drawing.Bitmap import
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("import", Culture); }
        }

        internal static global::System.Drawing.Bitmap lupa
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("lupa", Culture); }
        }

        internal static global::System.Drawing.Bitmap money_dollar
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("money_dollar", Culture); }
        }

        internal static global::System.Drawing.Bitmap money_dollar_Cancel
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("money_dollar_Cancel", Culture); }
        }

        internal static global::System.Drawing.Bitmap net_16
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("net_16", Culture); }
        }

        internal static global::System.Drawing.Bitmap ok_16_hot
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("ok_16_hot", Culture); }
        }

        internal static global::System.Drawing.Bitmap play
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("play", Culture); }
        }

        internal static global::System.Drawing.Bitmap procura_servidor
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("procura_servidor", Culture); }
        }

        internal static global::System.Drawing.Bitmap refresh_window_16
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("refresh_window_16", Culture); }
        }

        internal static global::System.Drawing.Bitmap remover
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("remover", Culture); }
        }

        internal static global::System.Drawing.Bitmap remover1
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("remover1", Culture); }
        }

        internal static global::System.Drawing.Bitmap rss_16
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("rss_16", Culture); }
        }

        internal static global::System.Drawing.Bitmap run
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("run", Culture); }
        }

        internal static global::System.Drawing.Bitmap save_16_h
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("save_16_h", Culture); }
        }

        internal static global::System.Drawing.Bitmap search_16_h
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("search_16_h", Culture); }
        }

        internal static global::System.Drawing.Bitmap sem_imagem
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("sem_imagem", Culture); }
        }

        internal static global::System.Drawing.Bitmap server
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("server", Culture); }
        }

        internal static global::System.Drawing.Bitmap stop_16_h
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("stop_16_h", Culture); }
        }

        internal static global::System.Drawing.Bitmap web_16
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("web_16", Culture); }
        }

        internal static global::System.Drawing.Bitmap whiteboard_write_16
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("whiteboard_write_16", Culture); }
        }

        internal static global::System.Drawing.Bitmap write_16
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("write_16", Culture); }
        }
    }
}
