/*
 * Points to the operation a payment relates to, held either as a with-invoice or a without-invoice
 * record. ConFactura, SinFactura and Item share one backing field, so assigning one replaces the
 * other. The typed getters cast the stored object to the requested interface. Dispose only clears
 * the field.
 */
using AutoMapper;
using CallaBex.Batuz.Interfaces140.Entities.ComModel.Common;
using CallaBex.Batuz.Interfaces140.Entities.ComModel.Invoice;
using System;
using System.Runtime.InteropServices;

namespace CallaBex.Batuz.Entities.ComModel._140.Invoice
{
    [ComVisible(true)]
    [Guid("362FC1AE-D7A0-4420-9241-E15109040433")]
    [ProgId("CallaBex_Batuz_140_Invoice.OperacionOriginalPagoCom")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces(typeof(IOperacionOriginalPagoCom))]
    public class OperacionOriginalPagoCom : IOperacionOriginalPagoCom
    {
        #region OperacionOriginalPagoCom
        private object _itemField;
        public object Item
        {
            get
            {
                return _itemField;
            }
            set
            {
                _itemField = value;
            }
        }

        public IPagoConFacturaCom ConFactura
        {
            get
            {
                // If SinFactura was set last, this cast throws InvalidCastException unless the
                // stored object also implements IPagoConFacturaCom. A null field reads as null.
                return (IPagoConFacturaCom)_itemField;
            }
            set
            {
                _itemField = value;
            }
        }

        public IPagoSinFacturaCom SinFactura
        {
            get
            {
                // The same cast rule applies in reverse, against IPagoSinFacturaCom.
                return (IPagoSinFacturaCom)_itemField;
            }
            set
            {
                _itemField = value;
            }
        }
        #endregion

        #region IDisposable Members
        public void Dispose()
        {
            try
            {
                if (_itemField != null)
                {
                    _itemField = null;
                }
            }
            catch (Exception)
            {
            }
        }
        #endregion
    }
}
