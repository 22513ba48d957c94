/*
 * Defines the payloads for token, window change and message-sent events, each a plain set of
 * settable properties with no checks and no defaults beyond the type defaults.
 */
using System;
using System.Runtime.InteropServices;

namespace Sage.Core.Email
{
    /// <summary>
    /// Holds an access token and a refresh token with their expiry times, so both tokens arrive
    /// together in one event.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public class TokenEventArgs : ITokenEventArgs
    {
        public string AccessToken { get; set; }
        public DateTime AccessTokenExpiresAt { get; set; }
        public string RefreshToken { get; set; }
        public DateTime RefreshTokenExpiresAt { get; set; }
    }

    [ClassInterface(ClassInterfaceType.None)]
    public class WindowEventArgs : IWindowEventArgs
    {
        /// <summary>
        /// Windows Change Observer.
        /// </summary>
        public WindowChange windowChange { get; set; }
    }

    /// <summary>
    /// Reports one send attempt; unset fields keep type defaults, so MessageResult is false and
    /// MessageSendDate is DateTime.MinValue.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public class MessageSentEventArgs : IMessageSentEventArgs
    {
        private string messageSent;
        private string messageID;
        private bool messageResult;
        private DateTime messageSendDate;
        /// <summary>
        /// Recipients are carried as one string, not as a list.
        /// </summary>
        private string messageRecipients;
        /// <summary>
        /// MessageGUID and SenderAddress carry the same names as the fields of
        /// EmailMessageInitParameters, which lets a handler match a result to the message it began.
        /// </summary>
        private string messageGUID;
        private string senderAddress;

        public string MessageSent
        {
            set { this.messageSent = value; }
            get { return messageSent; }
        }

        public string MessageID
        {
            set { this.messageID = value; }
            get { return messageID; }
        }

        public bool MessageResult
        {
            set { this.messageResult = value; }
            get { return messageResult; }
        }

        public DateTime MessageSendDate
        {
            set { this.messageSendDate = value; }
            get { return messageSendDate; }
        }

        public string MessageRecipients
        {
            set { this.messageRecipients = value; }
            get { return messageRecipients; }
        }

        public string MessageGUID
        {
            set { this.messageGUID = value; }
            get { return messageGUID; }
        }

        public string SenderAddress
        {
            set { this.senderAddress = value; }
            get { return senderAddress; }
        }
    }
}
