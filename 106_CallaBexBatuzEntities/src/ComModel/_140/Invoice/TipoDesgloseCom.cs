/*
 * Holds one breakdown item for COM clients, either an IDesgloseFacturaCom or an
 * IDesgloseOperacionCom, stored in a single object field. Item exposes it untyped, while
 * Item_DesgloseFactura and Item_DesgloseTipoOperacion read the same field cast to one interface
 * and write it back. Dispose checks the stored object's exact class and disposes it before
 * dropping it.
 */
using System;

namespace CallaBex.Batuz.Entities.ComModel._140.Invoice
{
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.Guid("8AF3E902-CBB6-4015-991D-08BB538106D6")]
    [System.Runtime.InteropServices.ProgId("CallaBex_Batuz_140_Invoice.TipoDesgloseCom")]
    [System.Runtime.InteropServices.ComSourceInterfaces(typeof(CallaBex.Batuz.Interfaces140.Entities.ComModel.Invoice.ITipoDesgloseCom))]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class TipoDesgloseCom : Interfaces140.Entities.ComModel.Invoice.ITipoDesgloseCom
    {
        /// <summary>
        /// Shared by all three properties, so the last setter called decides what it holds.
        /// </summary>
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

        public Interfaces140.Entities.ComModel.Invoice.IDesgloseFacturaCom Item_DesgloseFactura
        {
            get
            {
                // A direct cast: null returns null, and an object of the other kind throws
                // InvalidCastException. The same holds for Item_DesgloseTipoOperacion below.
                return (Interfaces140.Entities.ComModel.Invoice.IDesgloseFacturaCom)this._itemField;
            }
            set
            {
                this._itemField = value;
            }
        }

        public Interfaces140.Entities.ComModel.Invoice.IDesgloseOperacionCom Item_DesgloseTipoOperacion
        {
            get
            {
                return (Interfaces140.Entities.ComModel.Invoice.IDesgloseOperacionCom)this._itemField;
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
                    // This is an exact type match, so a subclass or any other implementation of
                    // the two interfaces is not disposed, only dropped below.
                    if (this._itemField.GetType() == typeof(Entities.ComModel._140.Invoice.DesgloseFacturaCom))
                    {
                        ((Entities.ComModel._140.Invoice.DesgloseFacturaCom)this._itemField).Dispose();
                    }
                    else if (this._itemField.GetType() == typeof(Entities.ComModel._140.Invoice.DesgloseOperacionCom))
                    {
                        ((Entities.ComModel._140.Invoice.DesgloseOperacionCom)this._itemField).Dispose();
                    }

                    // Cleared whatever the stored type was.
                    this._itemField = null;
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
