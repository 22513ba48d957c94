/*
 * Keeps one value, a ConFactura or a SinFactura object, in _itemField, which Item, ConFactura and
 * SinFactura all share. Setting any of them replaces the others' value, and Dispose just clears
 * the field.
 */
namespace CallaBex.Batuz.Entities.ComModel._140.Annulation
{
    using CallaBex.Batuz.Interfaces140.Entities.ComModel.Annulation;
    using CallaBex.Batuz.Interfaces140.Entities.ComModel.Common;
    using System;
    using System.Runtime.InteropServices;

    [ClassInterface(ClassInterfaceType.None), Guid("D7FEA1A8-D2AE-45FF-9229-080C24E45FDB"), ProgId("CallaBex_Batuz_140_Annulation.IDOperacionOriginalPagoCom"), ComSourceInterfaces(typeof(IIDOperacionOriginalPagoCom)), ComVisible(true)]
    public class IDOperacionOriginalPagoCom : IIDOperacionOriginalPagoCom
    {
        private object _itemField;

        public object Item
        {
            get
            {
                return this._itemField;
            }
            set
            {
                // Item takes any object, so a value of another type fails only later, in the typed
                // getters.
                this._itemField = value;
            }
        }

        public IIDPagoConFacturaCom ConFactura
        {
            get
            {
                // Throws InvalidCastException when the stored object does not implement
                // IIDPagoConFacturaCom, and yields null when the field is null; the SinFactura
                // getter follows the same rule.
                return (IIDPagoConFacturaCom)this._itemField;
            }
            set
            {
                this._itemField = value;
            }
        }

        public IPagoSinFacturaCom SinFactura
        {
            get
            {
                return (IPagoSinFacturaCom)this._itemField;
            }
            set
            {
                this._itemField = value;
            }
        }

        public void Dispose()
        {
            try
            {
                if (this._itemField != null)
                {
                    this._itemField = null;
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
