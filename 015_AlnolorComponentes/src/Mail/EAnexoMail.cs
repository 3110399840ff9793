/*
 * Queued e-mail attachment: the file's bytes and a name, which MailController also uses as a file
 * path to delete after sending.
 */
namespace Alnolor.Componentes.Mail
{
    public class EAnexoMail : EBase
    {
        private byte[] _Arquivo;
        private string _NomeArquivo;

        public byte[] Arquivo
        {
            get { return _Arquivo; }
            set { _Arquivo = value; }
        }

        public string NomeArquivo
        {
            get { return _NomeArquivo; }
            set { _NomeArquivo = value; }
        }        
    }
}
