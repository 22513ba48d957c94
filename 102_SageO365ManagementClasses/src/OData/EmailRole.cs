namespace Sage.O365Management.Classes.OData
{
    #region Using Directives

    using Microsoft.OData.Client;
    using System.Xml.Serialization;

    #endregion

    /// <summary>The EmailRole.</summary>
    [OriginalName("emailRole")]
    public enum EmailRole
    {
        /// <summary>Unknown option.</summary>
        [OriginalName("unknown")]
        Unknown,
        /// <summary>Sender, Email Role Type.</summary>
        [OriginalName("sender")]
        Sender,
        /// <summary>Recipient, Email Role Type.</summary>
        [OriginalName("recipient")]
        Recipient,
        /// <summary>Unknown Future Value Email Role Type.</summary>
        [OriginalName("unknownFutureValue")]
        UnknownFutureValue = 127,
    }
}
