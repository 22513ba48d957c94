namespace Sage.O365Management.Classes.OData
{
    /// <summary>
    /// Enum type which represents the options of pre-release features enabled on devices, which can be enabled, disabled, or allowed for user decision. Possible values are: userDefined, settingsOnly, settingsAndExperimentations, notAllowed.
    /// </summary>
    [Microsoft.OData.Client.OriginalNameAttribute("prereleaseFeatures")]
    public enum PrereleaseFeatures
    {
        
        /// <summary>
        /// UserDefined is 0, so an unset field leaves the choice to the user unless another option
        /// is assigned.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("userDefined")]
        UserDefined,
        
        [Microsoft.OData.Client.OriginalNameAttribute("settingsOnly")]
        SettingsOnly,
        
        [Microsoft.OData.Client.OriginalNameAttribute("settingsAndExperimentations")]
        SettingsAndExperimentations,
        
        [Microsoft.OData.Client.OriginalNameAttribute("notAllowed")]
        NotAllowed,
    }
}
