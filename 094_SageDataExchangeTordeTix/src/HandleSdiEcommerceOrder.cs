using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Sage.Data.Exchange.SQL;
using System.Data.SqlClient;

namespace Sage.Data.Exchange.TordeTix
{
    public partial class HandleSdiEcommerceOrder : VerbBase
    {
        /// <summary>
        /// Starts false for each new instance, so the first error this handler meets can still be
        /// reported.
        /// </summary>
        private bool _excepcionYaNotificada = false;

        public HandleSdiEcommerceOrder() : base()
        {
            // Only the properties named here are expanded from their flattened form before the
            // order is processed; any other nested part of the order stays flattened.
            ObjectPropertiesToUnflatten.Add("deliveryAddress");
            ObjectPropertiesToUnflatten.Add("invoiceAddress");
            ObjectPropertiesToUnflatten.Add("customer");
            ObjectPropertiesToUnflatten.Add("lines");
        }
    }
}
