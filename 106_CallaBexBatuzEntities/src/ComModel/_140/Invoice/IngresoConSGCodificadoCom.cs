/*
 * Represents one income entry with a TicketBai string and a collection of income detail lines,
 * exposed to COM. Lines are assigned as an array via Renta or appended with AddRenta; the getter
 * returns the assigned array, else a copy of the appended list, else null. Dispose clears and
 * drops both stores without disposing the lines, and it has no catch, so any exception it meets
 * propagates.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using CallaBex.Batuz.Interfaces140.Entities.ComModel.Invoice;
using CallaBex.Batuz.Interfaces140.Entities.ComModel.Common;

namespace CallaBex.Batuz.Entities.ComModel._140.Invoice
{
    [ClassInterface(ClassInterfaceType.None)]
    [ProgId("CallaBex_Batuz_140_Invoice.IngresoConSGCodificadoCom")]
    [Guid("CBDC8E0D-C809-464C-9297-283B737BBFAA")]
    [ComSourceInterfaces(typeof(IIngresoConSGCodificadoCom))]
    [ComVisible(true)]
    public class IngresoConSGCodificadoCom : IIngresoConSGCodificadoCom
    {
        private List<IDetalleRentaIngresosCom> _RentaList;
        private IDetalleRentaIngresosCom[] _RentaField;
       
        public string TicketBai { get; set; }

        public IDetalleRentaIngresosCom[] Renta
        {
            get
            {
                // An assigned array takes precedence; setting Renta to null makes the added list
                // visible again.
                if (_RentaField != null) { return _RentaField; }

                // Each read copies the list, so changes to the returned array do not reach the
                // list.
                if (_RentaList != null && _RentaList.Count > 0) { return _RentaList.ToArray(); }
                else { return null; }
            }
            set { _RentaField = value; }
        }

        public void AddRenta(IDetalleRentaIngresosCom RentaCom)
        {
            try
            {
                // Created on the first add; a null argument is stored like any other item.
                if (_RentaList == null) { _RentaList = new List<IDetalleRentaIngresosCom>(); }
                if (_RentaList != null) { _RentaList.Add(RentaCom); }
            }
            catch (Exception ex)
            {
                // The original exception is replaced by a plain Exception with the Spanish prefix
                // and the inner message.
                throw new Exception("Error al añadir un Renta a la lista. " + ex.Message);
            }
        }

        public void Dispose()
        {
            if (_RentaList != null)
            {
                _RentaList.Clear();
                _RentaList = null;
            }

            if (_RentaField != null) { _RentaField = null; }
        }
    }
}
