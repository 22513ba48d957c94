using CallaBex.SII.Interfaces.V_1_1.Services;

namespace CallaBex.SII.V_1_1
{
    /// <summary>
    /// Provides methods for access and working with the SII web services.
    /// </summary>
    public class SiiServicesV_1_1 : SiiServices, ISiiServicesV_1_1
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SiiServicesV_1_1"/> class.
        /// </summary>
        public SiiServicesV_1_1() : 
            base()
        {
        }
    }
}
