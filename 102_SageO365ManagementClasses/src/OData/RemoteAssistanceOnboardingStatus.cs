namespace Sage.O365Management.Classes.OData
{
    /// <summary>
    /// Possible values for remote assistance onboarding status
    /// </summary>
    [Microsoft.OData.Client.OriginalNameAttribute("remoteAssistanceOnboardingStatus")]
    public enum RemoteAssistanceOnboardingStatus
    {
        
        /// <summary>
        /// Not onboarded
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("notOnboarded")]
        NotOnboarded,
        
        /// <summary>
        /// Onboarding
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("onboarding")]
        Onboarding,
        
        /// <summary>
        /// Onboarded
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("onboarded")]
        Onboarded,
    }
}
