/*
 * Background sender for the e-mail queue. Inicia stores the connection string and starts a
 * background thread that, every 10 seconds while threadAtiva is true, deletes already-sent rows,
 * loads each unsent row, tries to send it by SMTP and saves its new status, error text and date.
 * Para clears the flag and aborts the thread. Exceptions in these steps are caught, and the latest
 * error text is left in MensagemErro.
 */
using System;

namespace Alnolor.Componentes.Mail
{
    public class MailController
    {
        private bool threadAtiva = false;
        private string _MensagemErro = string.Empty;
        public string MensagemErro
        {
            get { return _MensagemErro; }
        }
        private System.Threading.Thread threadMonitor;
        private string _StrConexao = string.Empty;

        /// <summary>
        /// identificacao only shapes the thread name, padded to four digits; 7 gives "Monitor de
        /// solicitações de e-mail: 0007". As a background thread, it does not keep the process
        /// running.
        /// </summary>
        public bool Inicia(string sqlConexao, int identificacao)
        {
            bool retorno = true;

            try
            {

                _StrConexao = sqlConexao;
                threadMonitor = new System.Threading.Thread(MonitoraSolicitacoesEMail);
                // Set before Start, so the loop's first check already sees true.
                threadAtiva = true;                                

                threadMonitor.IsBackground = true;
                threadMonitor.Name = string.Format("Monitor de solicitações de e-mail: {0:0000}", identificacao);
                threadMonitor.Start();

            }
            catch (Exception e)
            {
                _MensagemErro = e.Message;
                retorno = false;
            }
            return retorno;
        }

        /// <summary>
        /// Does nothing unless threadAtiva is set. Otherwise it clears the flag and also aborts the
        /// thread, so a worker in its 10 s sleep or in the middle of a send does not finish the
        /// round.
        /// </summary>
        public bool Para()
        {
            bool retorno = true;

            try
            {
                if (threadAtiva)
                {
                    threadAtiva = false;
                    if (threadMonitor != null)
                        threadMonitor.Abort();
                    threadMonitor = null;
                }
            }
            catch (Exception e)
            {
                _MensagemErro = e.Message;
                retorno = false;
            }
            return retorno;
        }
        #region "Privado"

        /// <summary>
        /// Each round runs AvaliaPedidosEMail and then sleeps 10 000 ms. The round's return value
        /// is ignored, so a failure shows only in MensagemErro.
        /// </summary>
        private void MonitoraSolicitacoesEMail()
        {
            while (threadAtiva)
            {
                AvaliaPedidosEMail();                
                System.Threading.Thread.Sleep(10000);
            }
        }

        /// <summary>
        /// One FilaMailNegocio serves the whole round. Each naoEnviado row is loaded into
        /// cad.Entidade, sent, and saved back as enviado (1) or naoEnviadoComErro (2), so a failed
        /// row is not listed again. _MensagemErro is cleared before each send, so the saved error
        /// text belongs to that message.
        /// </summary>
        private bool AvaliaPedidosEMail()
        {
            bool retorno = false;
            try
            {
                
                FilaMailNegocio cad = new FilaMailNegocio();
                cad.StringConexao = _StrConexao;
                cad.LimpaFilaJaTratada();
                System.Data.DataSet ds = cad.ListaRegistros(cad.SQLObj.Nome, "FML_STATUS=" + ((int)EFilaMail.enumStatus.naoEnviado).ToString());
                if (ds != null && ds.Tables != null && ds.Tables.Count == 1
                     && ds.Tables[0] != null && ds.Tables[0].Rows != null)
                {

                    foreach (System.Data.DataRow linha in ds.Tables[0].Rows)
                    {
                        cad.CarregaEntidade(linha, true);
                        _MensagemErro = string.Empty;
                        if (FazEnvioEmail(cad.Entidade))
                            cad.Entidade.Status = (int)EFilaMail.enumStatus.enviado;
                        else
                            cad.Entidade.Status = (int)EFilaMail.enumStatus.naoEnviadoComErro;
                        cad.Entidade.MensagemErro = _MensagemErro;
                        cad.Entidade.Date = DateTime.Now;
                        cad.Salva();
                    }
                }
                retorno = true;
            }
            catch (Exception e)
            {
                _MensagemErro = e.Message + ": " + e.InnerException;
                retorno = false;
            }
            return retorno;
        }

        /// <summary>
        /// Builds the message with Email.PreparaEmail, adds each attachment from its bytes, and
        /// sends it with the entry's SMTP settings. It then disposes the attachments and deletes
        /// the file at each NomeArquivo path. An exception at any step returns false and stores the
        /// message plus the inner exception in _MensagemErro.
        /// </summary>
        private bool FazEnvioEmail(EFilaMail eFilaMail)
        {
            bool retorno = false;
            try
            {
                System.Net.Mail.MailMessage mail = Email.PreparaEmail(eFilaMail.From, eFilaMail.To
                    , eFilaMail.Subject, eFilaMail.Body);
                
                foreach (EAnexoMail s in eFilaMail.AnexosMail)
                {
                    EAnexoMail a = s; 
                    mail.Attachments.Add(Email.PreparaAnexo(a.NomeArquivo, a.Arquivo));
                }

                Email.EnviaEmail(mail, eFilaMail.SmtpServer, eFilaMail.SmtpServerUser, eFilaMail.SmtpServerPassword
                    , eFilaMail.SmtpServerDomain, eFilaMail.SmtpUserDefaultCredentials, eFilaMail.SmtpSsl
                    , eFilaMail.NotificaEntrega, eFilaMail.SmtpServerPort);
                mail.Attachments.Dispose();
                foreach (EAnexoMail s in eFilaMail.AnexosMail)
                {
                    EAnexoMail a = s;
                    System.IO.File.Delete(a.NomeArquivo);
                }
                retorno = true;
            }
            catch (Exception e)
            {
                _MensagemErro = e.Message + ": " + e.InnerException;
                retorno = false;
            }
            return retorno;
        }

        #endregion
    }
}
