/*
 * Entity for one row of the e-mail queue: the SMTP settings used to send that message, the message
 * itself, its attachments and the outcome of the last send attempt. FilaMailNegocio loads it from
 * and saves it to tbFilaMail and tbAnexosMail. MailController reads it to send the message, then
 * writes back Status, MensagemErro and Date.
 */
using System;
using System.Collections.Generic;

namespace Alnolor.Componentes.Mail
{
    public class EFilaMail : EBase
    {
        private string _SmtpServer;
        private int _SmtpServerPort;
        private string _SmtpServerUser;
        private string _SmtpServerPassword;
        private string _SmtpServerDomain;
        private bool _SmtpAuthentication;
        private bool _SmtpUserDefaultCredentials;
        private bool _SmtpSsl;
        private bool _NotificaEntrega;
        private string _From;
        private string _To;
        private string _Subject;
        private string _Body;
        private string _MensagemErro;
        private int _Status;
        private DateTime _Date;

        public string SmtpServer
        {
            get { return _SmtpServer; }
            set { _SmtpServer = value; }
        }

        public int SmtpServerPort
        {
            get { return _SmtpServerPort; }
            set { _SmtpServerPort = value; }
        }

        public string SmtpServerUser
        {
            get { return _SmtpServerUser; }
            set { _SmtpServerUser = value; }
        }

        /// <summary>
        /// Held in plain text here; FilaMailNegocio decrypts it when loading a row and encrypts it
        /// again when building the save parameters.
        /// </summary>
        public string SmtpServerPassword
        {
            get { return _SmtpServerPassword; }
            set { _SmtpServerPassword = value; }
        }

        public string SmtpServerDomain
        {
            get { return _SmtpServerDomain; }
            set { _SmtpServerDomain = value; }
        }

        public bool SmtpAuthentication
        {
            get { return _SmtpAuthentication; }
            set { _SmtpAuthentication = value; }
        }

        public bool SmtpUserDefaultCredentials
        {
            get { return _SmtpUserDefaultCredentials; }
            set { _SmtpUserDefaultCredentials = value; }
        }

        public bool SmtpSsl
        {
            get { return _SmtpSsl; }
            set { _SmtpSsl = value; }
        }

        public string From
        {
            get { return _From; }
            set { _From = value; }
        }

        public string To
        {
            get { return _To; }
            set { _To = value; }
        }

        public string Subject
        {
            get { return _Subject; }
            set { _Subject = value; }
        }

        public string Body
        {
            get { return _Body; }
            set { _Body = value; }
        }
                     
        public string MensagemErro
        {
            get { return _MensagemErro; }
            set { _MensagemErro = value; }
        }

        /// <summary>
        /// Holds an enumStatus value as int. LimpaEntidade starts new entries at naoEnviado,
        /// MailController lists only naoEnviado rows, and after each attempt it sets enviado or
        /// naoEnviadoComErro.
        /// </summary>
        public int Status
        {
            get { return _Status; }
            set { _Status = value; }
        }

        public DateTime Date
        {
            get { return _Date; }
            set { _Date = value; }
        }

        public bool NotificaEntrega
        {
            get { return _NotificaEntrega; }
            set { _NotificaEntrega = value; }
        }

        /// <summary>
        /// The value 1 (enviado) also appears as a literal in the delete run by LimpaFilaJaTratada,
        /// so these numbers must stay in step with that statement.
        /// </summary>
        public enum enumStatus : int
        {
            naoEnviado = 0,
            enviado = 1,
            naoEnviadoComErro = 2
        }

        public List<EAnexoMail> AnexosMail
        {
            get { return _AnexosMail; }
            set { _AnexosMail = value; }
        }
        /// <summary>
        /// Starts as an empty list, so a new entity saves and sends with no attachments instead of
        /// iterating a null list.
        /// </summary>
        private List<EAnexoMail> _AnexosMail = new List<EAnexoMail>();

    }
}
