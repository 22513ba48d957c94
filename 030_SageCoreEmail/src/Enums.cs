/*
 * Declares the enumerations for mail provider type, window open or close changes, address
 * validation outcomes and selectable TLS versions.
 */
namespace Sage.Core.Email
{
    public enum EmailType
    {
        SMTP,
        Gmail,
        Outlook,
        OAuthGeneric
    }

    public enum WindowChange
    { 
        Open,
        Close
    }

    public enum EmailValidationResult
    {
        NotTested,
        Valid,
        NotValid,
        DomainNotFound
    }

    public enum TlsVersion 
    {
      Tls12,
      Tls13
    }

}
