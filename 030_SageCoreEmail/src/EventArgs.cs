namespace Sage.Core.Email
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>Defines the ICertificateEventArgs</summary>
    public interface ICertificateEventArgs
    {
        /// <summary>
        /// Certificate content and its version as strings.
        /// </summary>
        string CertificateData { get; set; }
        string CertificateVersion { get; set; }
    }

    /// <summary>Defines the WindowEventHandler</summary>
    /// <param name="windowEventArgs">The windowEventArgs<see cref="WindowEventArgs"/></param>
    [ComVisible(false)]
    public delegate void WindowEventHandler(WindowEventArgs windowEventArgs);

    /// <summary>
    /// Says whether the sign-in window opened or closed.
    /// </summary>
    public interface IWindowEventArgs
    {
        WindowChange windowChange { get; set; }
    }

    /// <summary>Defines the TokenEventHandler</summary>
    /// <param name="tokenEventArgs">The tokenEventArgs<see cref="TokenEventArgs"/></param>
    [ComVisible(false)]
    public delegate void NewTokenEventHandler(TokenEventArgs tokenEventArgs);

    /// <summary>
    /// Expiry times go alongside each token so holders can decide when to refresh.
    /// </summary>
    public interface ITokenEventArgs
    {
        string AccessToken { get; set; }
        DateTime AccessTokenExpiresAt { get; set; }
        string RefreshToken { get; set; }
        DateTime RefreshTokenExpiresAt { get; set; }
    }

    /// <summary>The SecretEventHandler fires when has changes in the Client ID or Client Secret.</summary>
    [ComVisible(false)]
    public delegate void NewSecretEventHandler(SecretEventArgs secretEventArgs);

    /// <summary>
    /// Sent when the client ID or client secret changes.
    /// </summary>
    public interface ISecretsEventArgs
    {
        string ClientId { get; set; }
        string ClientSecret { get; set; }
    }

    /// <summary>The MessageSentEventHandler fires when the mail was sent.</summary>
    [ComVisible(false)]
    public delegate void MessageSentEventHandler(MessageSentEventArgs messageEventArgs);


    /// <summary>Provides data for the MessageSentEventHandler event.</summary>
    public interface IMessageSentEventArgs
    {
        /// <summary>Sent message.</summary>
        string MessageSent { get; }
        /// <summary>Message ID.</summary>
        string MessageID { get; }
        /// <summary>Message send result.</summary>
        bool MessageResult { get; }
        /// <summary>Message send date.</summary>
        DateTime MessageSendDate { get; }
        /// <summary>Message recipients.</summary>
        string MessageRecipients { get; }
        /// <summary>Message identifier</summary>
        string MessageGUID { get; }
        /// <summary>Sender Address</summary>
        string SenderAddress { get; }
    }

    /// <summary>The NewCertificateEventHandler fires when has changes in the certificate.</summary>
    [ComVisible(false)]
    public delegate void NewCertificateEventHandler(CertificateEventArgs certificateEventArgs);

    /// <summary>
    /// Sender and identifier set before sending. IMessageSentEventArgs later reports the same two
    /// values.
    /// </summary>
    public interface IEmailMessageInitParameters
    {
        /// <summary>gets or sets Sender Address</summary>
        string SenderAddress { get; set; }

        string MessageGUID { get; set; }
    }

    /// <summary>
    /// Exposed to COM with a fixed GUID, so existing clients depend on this member layout.
    /// </summary>
    [ComVisible(true)]
    [Guid("A8458B0E-6B46-461F-8753-FE8E9374B176")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IEmailEditor
    {
        /// <summary>
        /// Variables is passed by reference, so the editor may hand back a changed array.
        /// </summary>
        int Start(String AppName, String TemplatePath, ref String[] Variables, String FileLayoutsPath, String OriginTemplatePath);
        bool ConfirmExit();
        Int32 WindowHandle { get; }
    }

    /// <summary>
    /// Fixed GUID for the editor's outgoing exit notification.
    /// </summary>
    [ComVisible(true)]
    [Guid("70ED89DE-3EE0-4E25-BACA-4FE7F8331E30")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IEmailEvents
    {
        void Exit();
    }

    /// <summary>
    /// Cloud-side event sink. DispIds 1 and 2 must stay as they are for COM handlers.
    /// </summary>
    [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsIDispatch)]
    public interface ICloudEvents
    {
        [DispId(1)]
        void NewSecret(SecretEventArgs secretsEventArgs);

        [DispId(2)]
        void NewCertificate(CertificateEventArgs certificateEventArgs);
    }

    /// <summary>
    /// Each call receives the Config that identifies the licence and product.
    /// </summary>
    public interface ICloudClient
    {
        void UpdateEmailSecrets(string emailProvider, Model.Config config, string rawData);
        string GetCertificateVersion(Model.Config config);
        void GetCertificate(Model.Config config);
    }
}
