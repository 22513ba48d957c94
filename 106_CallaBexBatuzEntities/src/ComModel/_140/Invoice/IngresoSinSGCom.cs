/*
 * Represents one income entry tied to an invoice object plus a collection of income detail lines,
 * exposed to COM. Lines are assigned as an array through Renta or appended with AddRenta, and the
 * getter prefers the array, then a copy of the list. Dispose clears and drops both stores and
 * unlinks Factura, without disposing the lines or the invoice, inside a catch that discards
 * errors.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using CallaBex.Batuz.Interfaces140.Entities.ComModel.Invoice;
using CallaBex.Batuz.Interfaces140.Entities.ComModel.Common;

namespace CallaBex.Batuz.Entities.ComModel._140.Invoice
{
    [ClassInterface(ClassInterfaceType.None)]
    [ProgId("CallaBex_Batuz_140_Invoice.IngresoSinSGCom")]
    [Guid("0BE33AA1-E17A-4072-BEB7-2FB5717E46C4")]
    [ComSourceInterfaces(typeof(IIngresoSinSGCom))]
    [ComVisible(true)]
    public class IngresoSinSGCom : IIngresoSinSGCom
    {
        private List<IDetalleRentaIngresosCom> _rentaList;
        private IDetalleRentaIngresosCom[] _rentaField;

        public IFacturaSinSGCom Factura { get; set; }

        public IDetalleRentaIngresosCom[] Renta
        {
            get
            {
                // A non-null assigned array is returned even when the list also holds items.
                if (_rentaField != null)
                {
                    return _rentaField;
                }
                else if (_rentaList != null && _rentaList.Count > 0)
                {
                    // The list is copied on each read, so callers get a fresh array each time.
                    return _rentaList.ToArray();
                }
                // Reaching this line means _rentaField is null, so an empty or missing list yields
                // null, the same result as the sibling getters give.
                return _rentaField;
            }
            set { _rentaField = value; }
        }

        public void AddRenta(IDetalleRentaIngresosCom RentaCom)
        {
            try
            {
                // The list is created lazily and becomes null again after Dispose, so a later add
                // starts a new one.
                if (_rentaList == null) { _rentaList = new List<IDetalleRentaIngresosCom>(); }
                if (_rentaList != null) { _rentaList.Add(RentaCom); }
            }
            catch (Exception ex)
            {
                // Failures are rethrown as a plain Exception whose message is the Spanish prefix
                // plus the inner message.
                throw new Exception("Error al añadir un detalle emitida a la lista. " + ex.Message);
            }
        }

        public void Dispose()
        {
            try
            {
                if (_rentaList != null)
                {
                    _rentaList.Clear();
                    _rentaList = null;
                }

                if (_rentaField != null) { _rentaField = null; }

                // Factura is only unlinked; its own Dispose is not called here.
                if (Factura != null) { Factura = null; }
            }
            catch (Exception ex){}
        }
    }
}
