/*
 * Keeps every text of the base class except the terms-and-conditions URL, which the switch
 * replaces; every other ID goes through default to base.GetPersonalizedText unchanged.
 */
namespace Sage.DorneNo.Connector.OnPremise.TextPersonalization
{
    public class DorneNoConnectorTextPersonalizationSample : DorneNoConnectorTextPersonalizationBaseSXS
    {
        public override string GetPersonalizedText(TextStringIDs baseTextID)
        {
            switch (baseTextID)
            {
                case TextStringIDs.URL_TERMS_AND_CONDITIONS:
                    return @"https://www.contoso.example/es-es/privacidad/";

                default:
                    return base.GetPersonalizedText(baseTextID);
            }
        }
    }
}
