/*
 * Holds a breakdown that is either an invoice breakdown or an operation breakdown, kept in one
 * untyped field. Three properties give access to that field: one untyped and two typed. Dispose
 * checks which concrete class is stored and disposes it.
 */
using AutoMapper;
using CallaBex.Batuz.Interfaces240.Entities.ComModel.Invoice;
using System;
using System.Runtime.InteropServices;

namespace CallaBex.Batuz.Entities.ComModel._240.Invoice
{
    [ComVisible(true)]
    [Guid("B7CB728B-9D5E-4A56-93D4-C9162280C496")]
    [ProgId("CallaBex_Batuz_240_Invoice.TipoDesgloseCom")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces(typeof(ITipoDesgloseCom))]
    public class TipoDesgloseCom : ITipoDesgloseCom
    {
        /// <summary>
        /// Shared by all three properties, so writing any one of them replaces what the other two
        /// return.
        /// </summary>
        private object _itemField;

        public object Item
        {
            get { return this._itemField; }
            set { this._itemField = value; }
        }

        public IDesgloseFacturaCom Item_DesgloseFactura
        {
            // A direct cast: reading this while an operation breakdown is stored throws
            // InvalidCastException. A null field reads as null.
            get { return (IDesgloseFacturaCom)this._itemField; }
            set { this._itemField = value; }
        }

        public IDesgloseOperacionCom Item_DesgloseTipoOperacion
        {
            // Throws InvalidCastException when the stored object does not implement
            // IDesgloseOperacionCom.
            get { return (IDesgloseOperacionCom)this._itemField; }
            set { this._itemField = value; }
        }

        public void Dispose()
        {
            try
            {
                if (this._itemField != null)
                {
                    // The check uses the exact runtime type, so a subclass or any other
                    // implementation of either interface is not disposed, only dropped.
                    if (this._itemField.GetType() == typeof(DesgloseFacturaCom))
                    {
                        ((DesgloseFacturaCom)this._itemField).Dispose();
                    }
                    else if (this._itemField.GetType() == typeof(DesgloseOperacionCom))
                    {
                        ((DesgloseOperacionCom)this._itemField).Dispose();
                    }

                    this._itemField = null;
                }
            }
            catch (Exception ex)
            { }
        }
    }
}
