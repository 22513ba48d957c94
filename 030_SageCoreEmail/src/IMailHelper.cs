namespace Sage.Core.Email
{
    using System.Net.Mail;

    /// <summary>
    /// The JSON and MIME methods both take a System.Net.Mail.MailMessage. ValidateEmail accepts a
    /// ';'-separated list.
    /// </summary>
    public interface IMailHelper
    {
        /// <summary>
        /// Validação do endereço de correio eletrónico
        /// </summary>
        /// <param name="email"></param>
        /// <returns></returns>
        EmailValidationResult ValidateEmail(string email);

        /// <summary>
        /// Method that is utilized for the conversion between MailMessage and JSON REST API 
        /// </summary>
        /// <param name="message">the message to convert</param>
        /// <returns></returns>
        string ComposeEmail(MailMessage message);

        /// <summary>
        /// Method that is utilized for the conversion between MailMessage and base64 encoded MIME
        /// </summary>
        /// <param name="message">the message to convert</param>
        /// <returns></returns>
        string ComposeMIMEEmail(MailMessage message);
    }
}
