/*
 * Sends the license activation email and then a notification copy over SMTP, using the host from
 * the ServidorSmtp app setting. The language string picks the subject and HTML body. The body
 * embeds the recipient name and a verification link carrying the license code and language. Both
 * sends run inside one try block, so the method returns true only when both succeed. On any
 * failure it shows the exception text in a message box instead of rethrowing.
 */
using System;
using System.Configuration;
using System.Net;
using System.Net.Mail;
using System.Net.Mime;
using System.Windows.Forms;

namespace AppAltaLicencias
{
    class EnviarMailLicencia
    {
        public static bool EnviaMailConfirmacionLicencia(String txtDireccionMail, String txtNombreDestinatario, String txtMac, String txtLicencia, String txtIdioma)
        {
            MailAddress from = new MailAddress("ventas@implanter.example", "Sitio Implanter");
            // Puede cambiarse el origen del mail.
            MailAddress to = new MailAddress(txtDireccionMail, "To Name");
            // La dirección del usuario está en la variable txtDireccionMail que es pasada como parámetro.
            String tx_asunto = "";
            String body = "";
            // Only the exact strings "Spanish", "English" and "Portugues" match. Any other value,
            // including different casing, sends the mail with an empty subject and body.
            if (txtIdioma == "Spanish")
            { // Cambia el título y contenido del mail según el idioma seleccionado

                tx_asunto = "Registro de mail para solicitud de licencia del Implanter";
                body = "<html><body> <p>At." + txtNombreDestinatario + ",</p><p>Cliquee en el link más abajo para habilitar la licencia. Luego, continue con la registración del Implanter</p><p><a href ='www.implanter.example/implanter/administracion/licencias/verif_licencia.php?v_lic=" + txtLicencia + "&v_lang=" + txtIdioma + "'> Cliqee aqui </a></p></body>  </html> ";
            }
            if (txtIdioma == "English")
            {
                tx_asunto = "Email registration for license application for Implanter";
                body = "<html><body> <p>At." + txtNombreDestinatario + ",</p><p>Click the link below to enable your license. Then continue with the registration process of the Implanter.</p><p><a href ='www.implanter.example/implanter/administracion/licencias/verif_licencia.php?v_lic=" + txtLicencia + "&v_lang=" + txtIdioma + "'> Pick up </a></p></body>  </html> ";
            }
            if (txtIdioma == "Portugues")
            {
                tx_asunto = "Registro de e-mail para pedido de licença del Implanter";
                body = "<html><body> <p>At." + txtNombreDestinatario + ",</p><p>Click on the shortcut to enable the license of your Implanter installation. Then enter again in the installed application</p><p><a href ='www.implanter.example/implanter/administracion/licencias/verif_licencia.php?v_lic=" + txtLicencia + "&v_lang=" + txtIdioma + "'> Cliqee aqui </a></p></body>  </html> "; 
            }
            
            // This flag becomes the return value and only turns true after the last send
            // completes.
            Boolean sw_enviado = false;

            try
            {
                // Parte que envia el mail
                var smtp = new System.Net.Mail.SmtpClient
                {
                    Host = ConfigurationManager.AppSettings["ServidorSmtp"],
                    Port = 26,
                    EnableSsl = false,
                    DeliveryMethod = System.Net.Mail.SmtpDeliveryMethod.Network,
                    UseDefaultCredentials = false,
                    Credentials = new NetworkCredential(from.Address, "SMTP_PASSWORD")
                };

                // The using block disposes the message, and any attachment streams, after sending.
                using (var message = new MailMessage(from, to)
                {
                    Subject = tx_asunto,
                    Body = body
                })
                {
                    message.Body = body;
                    message.IsBodyHtml = true;
                    // Send is synchronous, so a delivery failure throws here and skips the
                    // notification copy.
                    smtp.Send(message);

                }

                // Envio copia del mail a mi para saber que el cliente se registró.

                MailAddress from2 = new MailAddress("ventas@implanter.example", "Sitio Implanter");
                // The copy goes back to the sending mailbox so that new registrations show up
                // there.
                MailAddress to2 = new MailAddress("ventas@implanter.example", "To Name");

                String tx_asunto2 = "";
                String body2 = "";
                // Only Spanish fills in the copy's subject and body. For the other languages the
                // copy is sent empty.
                if (txtIdioma == "Spanish")
                {
                    tx_asunto2 = "Nueva solicitud de licencia enviada";
                    body2 = "<html><body> <p>De" + txtNombreDestinatario + ",</p><p> Equipo: " + txtMac + "</p><p> Licencia=" + txtLicencia + " en idima=" + txtIdioma + "</p></body>  </html> ";
                }
                var smtp2 = new System.Net.Mail.SmtpClient();
                smtp2.Host = ConfigurationManager.AppSettings["ServidorSmtp"];
                smtp2.Port = 26;
                smtp2.EnableSsl = false;
                smtp2.DeliveryMethod = System.Net.Mail.SmtpDeliveryMethod.Network;
                smtp2.UseDefaultCredentials = false;
                smtp2.Credentials = new NetworkCredential(from.Address, "SMTP_PASSWORD");

                using (var message2 = new MailMessage(from2, to2)
                {
                    Subject = tx_asunto2,
                    Body = body2
                })
                {
                    message2.Body = body2;
                    message2.IsBodyHtml = true;
                    smtp.Send(message2);

                }

                sw_enviado = true;

            }
            catch (Exception ex)
            {
                // Reaching here after the first mail went out still returns false, so the caller
                // cannot tell whether the customer received the link.
                MessageBox.Show(ex.ToString());
                sw_enviado = false;
            }
            return sw_enviado;

        }
    }
}
