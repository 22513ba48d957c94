/*
 * Models one received expense invoice for COM clients, linking the issuer, the invoice header, the
 * invoice data and a set of income-tax and VAT detail lines. Detail lines reach RentaIVA through
 * an assigned array or through AddIngresos into a private list. The getter prefers the array,
 * falls back to a copy of a non-empty list, and otherwise returns null. Dispose tries to dispose
 * each detail line, then drops the issuer, header and data references without disposing them.
 */
using CallaBex.Batuz.Interfaces140.Entities.ComModel.Common;
using CallaBex.Batuz.Interfaces140.Entities.ComModel.Invoice;
using System;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using System.Linq;

namespace CallaBex.Batuz.Entities.ComModel._140.Invoice
{
    [GuidAttribute("BC0B47BB-CDC0-4ABC-B91A-AE0A805A341B")]
    [ClassInterface(ClassInterfaceType.None)]
    [ProgId("CallaBex_Batuz_140_Invoice.GastoConFacturaCom")]
    [ComSourceInterfaces(typeof(IGastoConFacturaCom))]
    [ComVisible(true)]
    public class GastoConFacturaCom : IGastoConFacturaCom
    {

        public IDocumentoPersonaCom EmisorFacturaRecibida { get; set; }

        public ICabeceraFacturaGastosRecibidasCom CabeceraFactura { get; set; }

        public IDatosFacturaGastoCom DatosFactura { get; set; }

        //ListasRentaIVA
        private List<IDetalleRentaIVAGastoCom> _rentaIVAList;

        /// <summary>
        /// While set, this array hides lines added through AddIngresos; assigning null makes them
        /// visible again.
        /// </summary>
        private IDetalleRentaIVAGastoCom[] _rentaIVAField;

        public IDetalleRentaIVAGastoCom[] RentaIVA
        {
            get
            {
                if (this._rentaIVAField != null)
                {
                    return this._rentaIVAField;
                }
                else if (_rentaIVAList != null && _rentaIVAList.Count > 0)
                {
                    // ToArray yields a new array on each read, so the caller's changes don't reach
                    // the list.
                    return this._rentaIVAList.ToArray();
                }
                else
                {
                    return this._rentaIVAField;
                }
            }
            set
            {
                this._rentaIVAField = value;
            }
        }

        # region "Métodos"

        /// <summary>
        /// Método para añadir un RentaIVA a la lista.
        /// </summary>
        /// <param name="RentaIVACom"></param>
        public void AddIngresos(IDetalleRentaIVAGastoCom RentaIVACom)
        {
            // Lines are appended as given, including null and repeated ones. Failures surface as a
            // plain Exception with the original message only.
            try
            {
                // Si no existe la lista la creo.
                if (this._rentaIVAList == null)
                {
                    this._rentaIVAList = new List<IDetalleRentaIVAGastoCom>();
                }
                // Si está instanciada, añado el elemento a la lista.
                if (this._rentaIVAList != null)
                {
                    this._rentaIVAList.Add(RentaIVACom);
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Error al añadir un RentaIVA a la lista. " + ex.Message);
            }
        }

        /// <summary>
        /// The first exception from any step ends Dispose silently. The issuer, header and data
        /// objects are only released here, so their own Dispose methods are not run.
        /// </summary>
        public void Dispose()
        {
            try
            {
                if (_rentaIVAList != null)
                {
                    foreach (var item in _rentaIVAList)
                    {
                        ((IIngresoSinFacturaCom)item).Dispose();
                    }
                    _rentaIVAList.Clear();
                    _rentaIVAList = null;
                }
                if (_rentaIVAField != null)
                {
                    foreach (var item in _rentaIVAField)
                    {
                        ((IIngresoSinFacturaCom)item).Dispose();
                    }
                    _rentaIVAField = null;
                }
                if (EmisorFacturaRecibida != null)
                {
                    EmisorFacturaRecibida = null;
                }
                if (CabeceraFactura != null)
                {
                    CabeceraFactura = null;
                }
                if (DatosFactura != null)
                {
                    DatosFactura = null;
                }

            }
            catch (Exception)
            {
                // No hacer nada.
            }
        }

        #endregion
    }
}
