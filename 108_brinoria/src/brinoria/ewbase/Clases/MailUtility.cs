/*
 * Writes a MailMessage to a file as MIME text by reaching, through reflection, the framework's
 * internal MailWriter type and the non-public MailMessage.Send method. Optional header lines go
 * into the file first, followed by the message content on the same stream. FileMode.Create
 * replaces any existing file.
 */
using System;
using System.Text;
using System.Reflection;
using System.Net.Mail;
using System.IO;

namespace brinoria.ewbase.Clases
{
    public static class MailUtility
    {
        public static void Save(this MailMessage message, string filename, bool addUnsentHeader = true)
        {
            BindingFlags Flags = BindingFlags.Instance | BindingFlags.NonPublic;
            using (FileStream fileStream = File.Open(filename, FileMode.Create))
            {
                BinaryWriter binaryWriter = null;

                // These header lines are written as raw UTF-8 bytes ahead of the MIME content. The
                // BinaryWriter is only created when at least one of them is needed.
                if (addUnsentHeader || message.Bcc.Count > 0)
                {
                    binaryWriter = new BinaryWriter(fileStream);
                    if (addUnsentHeader)
                    {
                        binaryWriter.Write(Encoding.UTF8.GetBytes("X-Unsent: 1" + Environment.NewLine));
                    }

                    if (message.Bcc.Count > 0)
                    {
                        binaryWriter.Write(Encoding.UTF8.GetBytes("Bcc:" + message.Bcc.ToString() + Environment.NewLine));
                    }
                }

                // The internal MailWriter is built over the same stream, so its output lands after
                // any header lines already written.
                object mailWriter = typeof(System.Net.Mail.SmtpClient).Assembly.
                    GetType("System.Net.Mail.MailWriter").GetConstructor(Flags, null,
                    new Type[] { typeof(Stream) }, null).
                    Invoke(new object[] { fileStream });

                MethodInfo sendMethod = typeof(MailMessage).GetMethod("Send", Flags);

                try
                {
                    // If the three-argument call throws, the two-argument form is tried next; an
                    // exception from that second call is not caught.
                    sendMethod.Invoke(message, Flags, null, new object[] { mailWriter, true, true }, null);
                }
                catch (Exception)
                {
                    sendMethod.Invoke(message, Flags, null, new object[] { mailWriter, true }, null);
                }

                mailWriter.GetType().GetMethod("Close", Flags).Invoke(mailWriter, Flags, null, new object[] { }, null);

                if (binaryWriter != null)
                {
                    binaryWriter.Close();
                }
            }
        }
    }
}
