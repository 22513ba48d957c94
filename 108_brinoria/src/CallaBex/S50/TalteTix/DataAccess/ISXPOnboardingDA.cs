/*
 * Extends ISageNetworkOnboardingDA with one call that returns a List<string> of empresa codes.
 */
using brinoria.interficies;
using CallaBex.S50.SageNetwork.DataAccess;
using System.Collections.Generic;

namespace CallaBex.S50.TalteTix.DataAccess
{
    public interface ISXPOnboardingDA : ISageNetworkOnboardingDA
    {
        List<string> GetEmpresasConectadas();
    }
}
