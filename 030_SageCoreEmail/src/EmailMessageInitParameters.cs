namespace Sage.Core.Email
{
    /// <summary>
    /// Values set by the caller before a message is built; MessageGUID ties later sent events to
    /// this message.
    /// </summary>
    public class EmailMessageInitParameters : IEmailMessageInitParameters
    {
        /// <summary>
        /// Email of the sender of the email message
        /// </summary>
        public string SenderAddress { get; set; }

        /// <summary>
        /// GUID of the msg object
        /// </summary>
        public string MessageGUID { get; set; }
    }
}
