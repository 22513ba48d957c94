/*
 * A COM-visible choice of how a query filters by issue date. One shared slot holds either a single
 * date as a string or an IRangoFechaExpedicionCom range. Item reads and writes the slot untyped.
 * Both typed accessors write the same slot, so setting one replaces the other, and reading the one
 * that doesn't match what was stored fails on the cast.
 */
namespace CallaBex.Verifactu.Entities.ComModel.V1_0
{
    using System;
    using System.Xml.Serialization;
    using CallaBex.Verifactu.Interfaces.Entities.ComModel.V1_0;
    using System.Runtime.InteropServices;
    [ComVisible(true)]
    [Guid("758B7E13-E42B-4298-8D8C-7CCEFFCD5EDA")]    
    [ProgId("CallaBex_Verifactu_V1_0.FechaExpedicionConsultaCom")]
    [ComSourceInterfaces(typeof(IFechaExpedicionConsultaCom))]
    [ClassInterface(ClassInterfaceType.None)]
    public class FechaExpedicionConsultaCom : IFechaExpedicionConsultaCom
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
                this._itemField = value;
            }
        }

        public string Item_FechaExpedicionFactura
        {
            // Returns null when the slot is empty, and throws InvalidCastException when the slot
            // holds a range object.
            get => (string)this._itemField;
            set
            {
                this._itemField = value;
            }
        }

        public IRangoFechaExpedicionCom Item_RangoFechaExpedicion
        {
            // Returns null when the slot is empty, and throws InvalidCastException when the slot
            // holds a single date string.
            get => (IRangoFechaExpedicionCom)this._itemField;
            set
            {
                this._itemField = value;
            }
        }        
    }
}
