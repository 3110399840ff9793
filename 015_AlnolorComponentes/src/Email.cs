/*
 * Builds System.Net.Mail messages and attachments and sends them over SMTP. The PreparaEmail
 * overloads each create a new MailMessage from a sender address, recipients (given as a
 * MailAddressCollection or a string), a subject, and optionally a body and one attachment or a
 * collection of them. PreparaAnexo builds attachments from a file path, or from bytes it first
 * writes to that path. A prepared message goes to one of the EnviaEmail overloads, which create an
 * SmtpClient for the given host, set credentials (and, in some overloads, port, SSL and delivery
 * notification) and send synchronously. No state is kept between calls, and exceptions reach the
 * caller.
 */
using System;
using System.Net.Mail;
using System.Net;

namespace Alnolor.Componentes
{
   /// <summary>
   /// The methods are independent; a typical sequence is PreparaAnexo, then PreparaEmail, then
   /// EnviaEmail on the returned message.
   /// </summary>
   public static class Email  //Componente utilizado para o envio de e-mail, previsto no framework a partir da versão 2.0
    {
       /// <summary>
       /// Copies each address from the collection into the new message's To list. An empty
       /// collection yields a message with no recipients, which SmtpClient.Send rejects later.
       /// </summary>
       public static MailMessage PreparaEmail(string from, MailAddressCollection to, string subject)
       {
           try
           {
               MailMessage MessageMail = new MailMessage();
               // A null, empty or malformed sender string makes the MailAddress constructor throw,
               // and the catch passes that exception on to the caller.
               MailAddress addressfrom = new MailAddress(from);
               MessageMail.From = addressfrom;

               foreach (MailAddress address in to)
               {
                   MessageMail.To.Add(address);
               }
               MessageMail.Subject = subject;
               return MessageMail;
           }
           catch (Exception ex)
           {
               throw ex;
           }
       }
       public static MailMessage PreparaEmail(string from, string to, string subject)
       {
           try
           {
               MailMessage MessageMail = new MailMessage();
               MailAddress addressfrom = new MailAddress(from);
               MessageMail.From = addressfrom;
               // MailAddressCollection.Add(string) parses the text, so several recipients can be
               // given in one string separated by commas.
               MessageMail.To.Add(to);
               MessageMail.Subject = subject;
               return MessageMail;
           }
           catch (Exception ex)
           {
               throw ex;
           }
       }

       //Sobrecarga

       public static MailMessage PreparaEmail(string from, MailAddressCollection to, string subject, string body)
       {
           try
           {
               MailMessage MessageMail = new MailMessage();
               MailAddress addressfrom = new MailAddress(from);
               MessageMail.From = addressfrom;

               foreach (MailAddress address in to)
               {
                   MessageMail.To.Add(address);
               }

               MessageMail.Subject = subject;
               // Body is stored as given. IsBodyHtml is not set, so the body goes out as plain
               // text.
               MessageMail.Body = body;

               return MessageMail;
           }
           catch (Exception ex)
           {
               throw ex;
           }
       }
       public static MailMessage PreparaEmail(string from, string to, string subject, string body)
       {
           try
           {
               MailMessage MessageMail = new MailMessage();
               MailAddress addressfrom = new MailAddress(from);
               MessageMail.From = addressfrom;
               MessageMail.To.Add(to);

               MessageMail.Subject = subject;
               MessageMail.Body = body;

               return MessageMail;
           }
           catch (Exception ex)
           {
               throw ex;
           }
       }

       //Sobrecarga 

       public static MailMessage PreparaEmail(string from, MailAddressCollection to, string subject, string body, AttachmentCollection data)
       {
           try
           {
               MailMessage MessageMail = new MailMessage();
               MailAddress addressfrom = new MailAddress(from);
               MessageMail.From = addressfrom;

               foreach (MailAddress address in to)
                   MessageMail.To.Add(address);
               MessageMail.Subject = subject;
               MessageMail.Body = body;

               // Clearing first means the message ends up with exactly the attachments in data, in
               // their original order.
               MessageMail.Attachments.Clear();
               // The Attachment objects are added by reference, so the caller's collection and the
               // message share them. Disposing the returned message also disposes these
               // attachments.
               foreach (Attachment attachment in data)
                   MessageMail.Attachments.Add(attachment);

               return MessageMail;
           }
           catch (Exception ex)
           {
               throw ex;
           }
       }

       
       //Sobrecarga
      
       public static MailMessage PreparaEmail(string from, MailAddressCollection to, string subject, string body, Attachment data)
       {
           try
           {
               MailMessage MessageMail = new MailMessage();
               MailAddress addressfrom = new MailAddress(from);
               MessageMail.From = addressfrom;

               foreach (MailAddress address in to)
                   MessageMail.To.Add(address);
               MessageMail.Subject = subject;
               MessageMail.Body = body;

               MessageMail.Attachments.Clear();
               // The single attachment is added by reference, so the caller and the message hold
               // the same Attachment object.
               MessageMail.Attachments.Add(data);
              
               return MessageMail;
           }
           catch (Exception ex)
           {
               throw ex;
           }
       }
       
       //Sobrecarga 
       
       public static MailMessage PreparaEmail(string from, string to, string subject, string body, AttachmentCollection data)
       {
           try
           {
               MailMessage MessageMail = new MailMessage();
               MailAddress addressfrom = new MailAddress(from);
               MessageMail.From = addressfrom;
               MessageMail.To.Add(to);
               MessageMail.Subject = subject;
               MessageMail.Body = body;

               MessageMail.Attachments.Clear();
               foreach (Attachment attachment in data)
                   MessageMail.Attachments.Add(attachment);

               return MessageMail;
           }
           catch (Exception ex)
           {
               throw ex;
           }
       }

      //Sobrecarga
      
       public static MailMessage PreparaEmail(string from, string to, string subject, string body, Attachment data)
       {
           try
           {
               MailMessage MessageMail = new MailMessage();
               MailAddress addressfrom = new MailAddress(from);
               MessageMail.From = addressfrom;
               MessageMail.To.Add(to);

               MessageMail.Subject = subject;
               MessageMail.Body = body;

               MessageMail.Attachments.Clear();
               MessageMail.Attachments.Add(data);
                
               return MessageMail;
           }
           catch (Exception ex)
           {
               throw ex;
           }
       }


       //Sobrecarga
      
       public static MailMessage PreparaEmail(string from, MailAddressCollection to, string subject, AttachmentCollection data)
       {
           try
           {
               MailMessage MessageMail = new MailMessage();
               MailAddress addressfrom = new MailAddress(from);
               MessageMail.From = addressfrom;

               foreach (MailAddress address in to)
                   MessageMail.To.Add(address);
               // These overloads leave Body unset, so the message carries only the subject and the
               // attachments.
               MessageMail.Subject = subject;

               MessageMail.Attachments.Clear();
               foreach (Attachment attachment in data)
                   MessageMail.Attachments.Add(attachment);

               return MessageMail;
           }
           catch (Exception ex)
           {
               throw ex;
           }
       }

       //Sobrecarga
       
       public static MailMessage PreparaEmail(string from, MailAddressCollection to, string subject, Attachment data)
       {
           try
           {
               MailMessage MessageMail = new MailMessage();
               MailAddress addressfrom = new MailAddress(from);
               MessageMail.From = addressfrom;

               foreach (MailAddress address in to)
                   MessageMail.To.Add(address);
               MessageMail.Subject = subject;

               MessageMail.Attachments.Clear();
               MessageMail.Attachments.Add(data);

               return MessageMail;
           }
           catch (Exception ex)
           {
               throw ex;
           }
       }

       //Sobrecarga
       
       public static MailMessage PreparaEmail(string from, string to, string subject, AttachmentCollection data)
       {
           try
           {
               MailMessage MessageMail = new MailMessage();
               MailAddress addressfrom = new MailAddress(from);
               MessageMail.From = addressfrom;
               MessageMail.To.Add(to);
               MessageMail.Subject = subject;

               MessageMail.Attachments.Clear();
               foreach (Attachment attachment in data)
                   MessageMail.Attachments.Add(attachment);

               return MessageMail;
           }
           catch (Exception ex)
           {
               throw ex;
           }
       }

       //Sobrecarga
       
       public static MailMessage PreparaEmail(string from, string to, string subject, Attachment data)
       {
           try
           {
               MailMessage MessageMail = new MailMessage();
               MailAddress addressfrom = new MailAddress(from);
               MessageMail.From = addressfrom;
               MessageMail.To.Add(to);

               MessageMail.Subject = subject;

               MessageMail.Attachments.Clear();
               MessageMail.Attachments.Add(data);

               return MessageMail;
           }
           catch (Exception ex)
           {
               throw ex;
           }
       }
       /////////////////////////////////////////////////////////////////////////////////
       //Faz a chamada para o metodo de montagem da mensagem
       //Inclui os parametros de Server, Usuario, Senha e Dominio 
       /////////////////////////////////////////////////////////////////////////////////

       public static void EnviaEmail(MailMessage msgMail, string serverSmtp, string userName, string password, string domain, bool userDefaultCredentials, bool utilizaSSL, bool notificacaoDeEntrega, int port)
       {
           try
           {
               // The client keeps the port chosen by its constructor unless a nonzero port is
               // applied further down.
               SmtpClient smtpClient = new SmtpClient(serverSmtp);

               // The domain goes into the NetworkCredential along with the user name and password.
               NetworkCredential netCredential = new NetworkCredential(userName, password, domain);
               smtpClient.UseDefaultCredentials = userDefaultCredentials;
               // Order matters here. On SmtpClient, both properties set the same credential slot,
               // so assigning Credentials after UseDefaultCredentials decides which credentials
               // are actually used.
               smtpClient.Credentials = netCredential;

               //informa se deve notificar sucesso na entrega da msg
               if (notificacaoDeEntrega)
                   msgMail.DeliveryNotificationOptions = DeliveryNotificationOptions.OnSuccess;
               else
                   msgMail.DeliveryNotificationOptions = DeliveryNotificationOptions.None;

               //faz uso ou não de crifragem no SMTP
               smtpClient.EnableSsl = utilizaSSL;

               // A port of 0 keeps the client's default port; any other value, for example 587,
               // replaces it.
               if (port != 0)
                   smtpClient.Port = port;

               // Send blocks until the SMTP exchange ends and throws on failure. A new client is
               // built on every call, and none is kept.
               smtpClient.Send(msgMail);
           }
           catch (Exception ex)
           {
               throw ex;
           }
       }


       //Sobrecarga

       public static void EnviaEmail(MailMessage msgMail, string serverSmtp, string userName, string password, bool userDefaultCredentials)
       {
           try
           {
               SmtpClient smtpClient = new SmtpClient(serverSmtp);
               // This overload does not touch SSL, port or DeliveryNotificationOptions, so the
               // client defaults and whatever the message already holds are used.
               NetworkCredential netCredential = new NetworkCredential(userName, password);
               smtpClient.UseDefaultCredentials = userDefaultCredentials;
               smtpClient.Credentials = netCredential;

               smtpClient.Send(msgMail);
           }
           catch (Exception ex)
           {
               throw ex;
           }
       }


       //Sobrecarga

       public static void EnviaEmail(MailMessage msgMail, string serverSmtp, string userName, string password, bool userDefaultCredentials, int port)
       {
           try
           {
               // The port is passed straight to the SmtpClient constructor, with no special
               // handling of 0.
               SmtpClient smtpClient = new SmtpClient(serverSmtp, port);
               NetworkCredential netCredential = new NetworkCredential(userName, password);
               smtpClient.UseDefaultCredentials = userDefaultCredentials;
               smtpClient.Credentials = netCredential;

               smtpClient.Send(msgMail);
           }
           catch (Exception ex)
           {
               throw ex;
           }
       }
       public static void EnviaEmail(MailMessage msgMail, string serverSmtp, string userName, string password, string domain, bool userDefaultCredentials, int port)
       {
           try
           {
               SmtpClient smtpClient = new SmtpClient(serverSmtp, port);
               NetworkCredential netCredential = new NetworkCredential(userName, password, domain);
               smtpClient.UseDefaultCredentials = userDefaultCredentials;
               smtpClient.Credentials = netCredential;

               smtpClient.Send(msgMail);
           }
           catch (Exception ex)
           {
               throw ex;
           }
       }   


       //Sobrecarga 

       public static void EnviaEmail(MailMessage msgMail, string serverSmtp, bool userDefaultCredentials)
       {
           try
           {
               // No NetworkCredential is built. With true, the client uses the default network
               // credentials of the current process; with false, it sends without authentication.
               SmtpClient smtpClient = new SmtpClient(serverSmtp);
               smtpClient.UseDefaultCredentials = userDefaultCredentials;
               smtpClient.Send(msgMail);
           }
           catch (Exception ex)
           {
               throw ex;
           }
       }

       /// <summary>
       /// Attaches an existing file as application/octet-stream, so mail clients treat it as binary
       /// whatever its extension.
       /// </summary>
       public static Attachment PreparaAnexo(string arquivo)
       {
           // Create  the file attachment for this e-mail message.
           Attachment data = new Attachment(arquivo,"application/octet-stream");

           // Add time stamp information for the file.
           System.Net.Mime.ContentDisposition disposition = data.ContentDisposition;
           // The file's creation, write and access times are copied into the Content-Disposition
           // header, so the path must exist and be readable at this point.
           disposition.CreationDate = System.IO.File.GetCreationTime(arquivo);
           disposition.ModificationDate = System.IO.File.GetLastWriteTime(arquivo);
           disposition.ReadDate = System.IO.File.GetLastAccessTime(arquivo);

           return data;
       }
       public static Attachment PreparaAnexo(string nomeArquivo, Byte[] dadosArquivo)
       {
           // Create a file to write to.
           System.IO.FileStream arquivo = new System.IO.FileStream(nomeArquivo, System.IO.FileMode.Create);
           arquivo.Write(dadosArquivo, 0, dadosArquivo.Length);
           // Closing flushes the bytes to disk before the Attachment reads the same path. The file
           // is left in place after the method returns.
           arquivo.Close();

           Attachment data = new Attachment(nomeArquivo, "application/octet-stream");

           // Add time stamp information for the file.
           System.Net.Mime.ContentDisposition disposition = data.ContentDisposition;
           disposition.CreationDate = System.IO.File.GetCreationTime(nomeArquivo);
           disposition.ModificationDate = System.IO.File.GetLastWriteTime(nomeArquivo);
           disposition.ReadDate = System.IO.File.GetLastAccessTime(nomeArquivo);

           return data;
       }
    }
}
