using System.Collections.Concurrent;

namespace Sage.Data.Exchange.TordeTix
{
    /// <summary>Handles the SDI presales event for submit purchase orders message.</summary>
    /// <seealso cref="P:Sage.Data.Exchange.TordeTix.VerbBase" />
    /// <seealso cref="P:Sage.Data.Exchange.TordeTix.IExchangeVerbHandler" />
    public partial class HandleSdiPresalesOrder : VerbBase
    {
        /// <summary>
        /// Starts false for each new handler instance; the flag records whether an exception has
        /// already been reported, so later failures can be kept from producing a second
        /// notification.
        /// </summary>
        private bool _excepcionYaNotificada = false;

        /// <summary>Initializes a new instance of the <see cref="HandleSdiPresalesOrder"/> class.</summary>
        public HandleSdiPresalesOrder()
        {
            // These names are unpacked from the flat message into nested objects: delivery
            // address, invoice address and order lines.
            ObjectPropertiesToUnflatten.Add("deliveryAddress");
            ObjectPropertiesToUnflatten.Add("invoiceAddress");
            ObjectPropertiesToUnflatten.Add("lines");
        }
    }
}
