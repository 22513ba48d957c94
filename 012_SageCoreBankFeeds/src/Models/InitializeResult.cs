/*
 * Reports whether initialization refreshed the signing key or found onboarding still required,
 * along with the current signing key. This sits on top of BaseResult's messages and success flag;
 * SigningKey starts empty and both flags false.
 */
using System.Runtime.InteropServices;
using Sage.Core.BankFeeds.Interfaces;

namespace Sage.Core.BankFeeds.Models
{

    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    [ComDefaultInterface(typeof(IInitializeResult))]
    public class InitializeResult : BaseResult, IInitializeResult
    {

        public bool KeyRefreshed { get; set; } 
        public bool OnboardingRequired { get; set; } 
        public string SigningKey { get; set; } = string.Empty;

    }
}
