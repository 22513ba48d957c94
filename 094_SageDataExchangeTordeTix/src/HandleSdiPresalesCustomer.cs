using Newtonsoft.Json.Linq;
using Sage.Data.Exchange.Engine;
using Sage.Data.Exchange.Model;

namespace Sage.Data.Exchange.TordeTix
{
    public partial class HandleSdiPresalesCustomer : VerbBase
    {
        /// <summary>
        /// Registers nested list properties that this verb must rebuild from their flattened
        /// incoming form.
        /// </summary>
        public HandleSdiPresalesCustomer()
        {
            // Property names are matched as given, so they must equal the incoming keys exactly.
            ObjectPropertiesToUnflatten.Add("addresses");
            ObjectPropertiesToUnflatten.Add("contacts");
        }
    }
}
