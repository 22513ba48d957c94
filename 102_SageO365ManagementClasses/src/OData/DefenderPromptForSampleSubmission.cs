namespace Sage.O365Management.Classes.OData
{
    #region Using Directives

    using Microsoft.OData.Client;
    using System.Xml.Serialization;

    #endregion

    /// <summary>Possible values for the promptForSampleSubmission setting.</summary>
    [OriginalName("defenderPromptForSampleSubmission")]
    public enum DefenderPromptForSampleSubmission
    {
        /// <summary>User defined value.</summary>
        [OriginalName("userDefined")]
        UserDefined,
        /// <summary>Alway prompt the user to send samples.</summary>
        [OriginalName("alwaysPrompt")]
        AlwaysPrompt,
        /// <summary>Prompt the user to send samples before sending personal data.</summary>
        [OriginalName("promptBeforeSendingPersonalData")]
        PromptBeforeSendingPersonalData,
        /// <summary>Never send data.</summary>
        [OriginalName("neverSendData")]
        NeverSendData,
        /// <summary>Send all data without prompting the user.</summary>
        [OriginalName("sendAllDataWithoutPrompting")]
        SendAllDataWithoutPrompting,
    }
}
