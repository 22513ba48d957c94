/*
 * Holds a breakdown made of a Sujeta object and a NoSujeta collection, exposed to COM. NoSujeta
 * has two stores: an array assigned through the property takes priority. Otherwise the items
 * passed to AddNoSujeta are returned as a fresh array, or null when there are none. Dispose
 * disposes the Sujeta object and drops both collection stores.
 */
using System;
using System.Collections.Generic;
using CallaBex.TicketBAI.Interfaces.Entities.ComModel.Invoice.V1_0;
using System.Runtime.InteropServices;

namespace CallaBex.TicketBAI.Entities.ComModel.Invoice.V1_0
{
    [ComVisible(true)]
    [Guid("38D10011-496D-428E-9AA2-F9AD4CD41B39")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces(typeof(IDesgloseFacturaTypeCom_V1_0))]
    [ProgId("CallaBex_TicketBAI_Invoice_V1_0.DesgloseFacturaTypeCom")]
    public class DesgloseFacturaTypeCom : IDesgloseFacturaTypeCom_V1_0
    {
        private List<IDetalleNoSujetaCom_V1_0> _noSujetaList;
        private IDetalleNoSujetaCom_V1_0[] _noSujetaField;

        public ISujetaTypeCom_V1_0 Sujeta { get; set; }
        /// <summary>
        /// Returns the assigned array if there is one. Otherwise it returns a new copy of the added
        /// items, or null when none were added.
        /// </summary>
        public IDetalleNoSujetaCom_V1_0[] NoSujeta
        {
            get
            {
                if (this._noSujetaField != null)
                    return this._noSujetaField;
                if (this._noSujetaList != null && this._noSujetaList.Count > 0)
                    return this._noSujetaList.ToArray();
                else
                    return this._noSujetaField;
            }
            set
            {
                this._noSujetaField = value;
            }
        }

        /// <summary>
        /// Creates the list on first use and appends the item as given. Failures are rethrown as a
        /// plain Exception that carries only the original message text.
        /// </summary>
        public void AddNoSujeta(IDetalleNoSujetaCom_V1_0 detalleNoSujetaCom)
        {
            try
            {
                if (this._noSujetaList == null)
                    this._noSujetaList = new List<IDetalleNoSujetaCom_V1_0>();
                if (this._noSujetaList != null)
                    this._noSujetaList.Add(detalleNoSujetaCom);
            }
            catch (Exception ex)
            {
                throw new System.Exception("Error al añadir un detalle de no sujeta a la lista. " + ex.Message);
            }
        }

        public void Dispose()
        {
            try
            {
                if (this._noSujetaList != null)
                {
                    this._noSujetaList.Clear();
                    this._noSujetaList = null;
                }
                if (this._noSujetaField != null)
                {
                    this._noSujetaField = null;
                }
                // Unlike the list items, Sujeta is disposed through its interface before the
                // property is cleared. An exception there is swallowed by the catch below.
                if (this.Sujeta != null)
                {
                    this.Sujeta.Dispose();
                    this.Sujeta = null;
                }
            }
            catch (Exception ex)
            { }
        }

    }
}
