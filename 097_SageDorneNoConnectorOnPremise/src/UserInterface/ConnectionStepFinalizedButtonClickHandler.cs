/*
 * Callback signature that takes one string, _url, and returns nothing.
 */
namespace Sage.DorneNo.Connector.OnPremise.UserInterface
{
    public delegate void ConnectionStepFinalizedButtonClickHandler(string _url);
}
