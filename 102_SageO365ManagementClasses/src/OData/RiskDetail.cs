/*
 * Enumerates the detail values a risk event can carry, numbered implicitly from 0 for None to 11
 * for UnknownFutureValue. Each value is bound by its attribute to the camelCase string used on the
 * wire.
 */
namespace Sage.O365Management.Classes.OData
{
    /// <summary>
    /// RiskDetail represents the risk detail of the risk event.
    /// </summary>
    [Microsoft.OData.Client.OriginalNameAttribute("riskDetail")]
    public enum RiskDetail
    {
        
        /// <summary>
        /// None is 0, so default(RiskDetail) and any unset field of this type read as None.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("none")]
        None,
        
        [Microsoft.OData.Client.OriginalNameAttribute("adminGeneratedTemporaryPassword")]
        AdminGeneratedTemporaryPassword,
        
        [Microsoft.OData.Client.OriginalNameAttribute("userPerformedSecuredPasswordChange")]
        UserPerformedSecuredPasswordChange,
        
        [Microsoft.OData.Client.OriginalNameAttribute("userPerformedSecuredPasswordReset")]
        UserPerformedSecuredPasswordReset,
        
        [Microsoft.OData.Client.OriginalNameAttribute("adminConfirmedSigninSafe")]
        AdminConfirmedSigninSafe,
        
        [Microsoft.OData.Client.OriginalNameAttribute("aiConfirmedSigninSafe")]
        AiConfirmedSigninSafe,
        
        /// <summary>
        /// The member name keeps the uppercase MFA exactly as the attribute string does, and the
        /// attribute string alone decides what is exchanged.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("userPassedMFADrivenByRiskBasedPolicy")]
        UserPassedMFADrivenByRiskBasedPolicy,
        
        [Microsoft.OData.Client.OriginalNameAttribute("adminDismissedAllRiskForUser")]
        AdminDismissedAllRiskForUser,
        
        [Microsoft.OData.Client.OriginalNameAttribute("adminConfirmedSigninCompromised")]
        AdminConfirmedSigninCompromised,
        
        [Microsoft.OData.Client.OriginalNameAttribute("hidden")]
        Hidden,
        
        /// <summary>
        /// AdminConfirmedUserCompromised is 10. A member added here would renumber
        /// UnknownFutureValue, which has no explicit value and is therefore 11.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("adminConfirmedUserCompromised")]
        AdminConfirmedUserCompromised,
        
        /// <summary>
        /// Evolvable enumeration sentinel value. Do not use.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("unknownFutureValue")]
        UnknownFutureValue,
    }
}
