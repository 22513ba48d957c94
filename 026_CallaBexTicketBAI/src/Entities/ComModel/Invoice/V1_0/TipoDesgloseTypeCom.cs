/*
 * Holds one value in a single object slot shared by three properties. The untyped Item and the two
 * typed properties read and write the same field, so setting any of them replaces what the others
 * held. The typed properties expect an IDesgloseFacturaTypeCom_V1_0 or an
 * IDesgloseTipoOperacionTypeCom_V1_0 value.
 */
using System;
using CallaBex.TicketBAI.Interfaces.Entities.ComModel.Invoice.V1_0;
using System.Runtime.InteropServices;

namespace CallaBex.TicketBAI.Entities.ComModel.Invoice.V1_0
{
    [ComVisible(true)]
    [Guid("9EA57754-ADC1-4F95-B815-206D75C6CF75")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces(typeof(ITipoDesgloseTypeCom_V1_0))]
    [ProgId("CallaBex_TicketBAI_Invoice_V1_0.TipoDesgloseTypeCom")]
    public class TipoDesgloseTypeCom : ITipoDesgloseTypeCom_V1_0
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

        public IDesgloseFacturaTypeCom_V1_0 Item_DesgloseFacturaType
        {
            get
            {
                // The getter casts the stored value. If the slot holds the other kind of value, it
                // throws InvalidCastException; if the slot is null, it returns null.
                return (IDesgloseFacturaTypeCom_V1_0)this._itemField;
            }
            set
            {
                this._itemField = value;
            }
        }

        public IDesgloseTipoOperacionTypeCom_V1_0 Item_DesgloseTipoOperacionType
        {
            get
            {
                return (IDesgloseTipoOperacionTypeCom_V1_0)this._itemField;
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
                    // Compares exact runtime types, so only these two concrete classes are
                    // disposed. Any other object, including a subclass, is just dropped.
                    if (this._itemField.GetType() == typeof(DesgloseFacturaTypeCom))
                    {
                        ((DesgloseFacturaTypeCom)this._itemField).Dispose();
                    }
                    else if (this._itemField.GetType() == typeof(DesgloseTipoOperacionTypeCom))
                    {
                        ((DesgloseTipoOperacionTypeCom)this._itemField).Dispose();
                    }
                    this._itemField = null;
                }
            }
            catch (Exception ex)
            { }
        }

    }
}
