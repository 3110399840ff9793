using System;
using System.IO;
using Alnolor.Componentes;

namespace Alnolor.MIT.Comuns.Helpers
{
    public static partial class FuncoesInstalador
    {
        public const string ARQUIVO_CONTEUDO_MIDIA = "ConteudoMidia.zip";

        /// <summary>
        /// Conteúdo de mídia deixado pelo instalador na pasta do programa (ConteudoMidia.zip): descompactado
        /// na pasta web e apagado, para não ser descompactado de novo
        /// </summary>
        public static void DescompactaConteudoMidia()
        {
            string arquivoZip = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ARQUIVO_CONTEUDO_MIDIA);
            if (!File.Exists(arquivoZip))
                return;
            Directory.CreateDirectory(FuncoesGerais.CaminhoPastaWeb);
            ZipUtil.UnZipFiles(arquivoZip, FuncoesGerais.CaminhoPastaWeb, null, true, true, true);
        }
    }
}
