using CallaBex.SII.Interfaces.V_1_1.Services;

namespace CallaBex.SII.V_1_1
{
    /// <summary>
    /// SII services xml soap v_1_1 class.
    /// </summary>
    public class SiiServicesXmlSoapV_1_1 : SiiServicesXmlSoap, ISiiServicesXmlSoapV_1_1
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SiiServicesXmlSoapV_1_1"/> class.
        /// </summary>
        public SiiServicesXmlSoapV_1_1() : 
            base()
        {
        }
    }
}
