/*
 * Holds the header of a received expense invoice for COM clients: series, number and end number,
 * dates as unchecked strings, invoice type and an optional rectifying-amount object. Related
 * invoice IDs reach FacturasRectificadasSustituidas in one of two ways, by assigning an array or
 * by calling AddIngresos once per item. The getter resolves the two by preferring the assigned
 * array. Dispose tries to dispose every collected ID and then drops all references.
 */
using CallaBex.Batuz.Interfaces140.Entities.ComModel.Common;
using CallaBex.Batuz.Interfaces140.Entities.ComModel.Invoice;
using System;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using System.Linq;
using CallaBex.Batuz.Interfaces.Entities;

namespace CallaBex.Batuz.Entities.ComModel._140.Invoice
{
    /// <summary>
    /// The fixed GUID and ProgId let COM clients create the class by name. ClassInterfaceType.None
    /// means clients reach its members only through ICabeceraFacturaGastosRecibidasCom.
    /// </summary>
    [GuidAttribute("97B342C8-6943-4A9B-8837-F49FFF75F770")]
    [ClassInterface(ClassInterfaceType.None)]
    [ProgId("CallaBex_Batuz_140_Invoice.CabeceraFacturaGastosRecibidasCom")]
    [ComSourceInterfaces(typeof(ICabeceraFacturaGastosRecibidasCom))]
    [ComVisible(true)]
    public class CabeceraFacturaGastosRecibidasCom : ICabeceraFacturaGastosRecibidasCom
    {

        public string SerieFactura { get; set; }

        public string NumFactura { get; set; }
        public string NumFacturaFin { get; set; }

        public string FechaExpedicionFactura { get; set; }

        public string FechaOperacion { get; set; }

        public string FechaRecepcion { get; set; }

        public ClaveTipoFacturaGastosEnum TipoFactura { get; set; }

        public IFacturaRectificativaImporteCom FacturaRectificativa { get; set; }

        //ListasFacturasRectificadasSustituidas
        private List<IIDFacturaCom> _racturasRectificadasSustituidasList;

        /// <summary>
        /// This field holds the array set through the property. While it is non-null, it hides
        /// anything added with AddIngresos.
        /// </summary>
        private IIDFacturaCom[] _facturasRectificadasSustituidasField;
        public IIDFacturaCom[] FacturasRectificadasSustituidas
        {
            // Example: two AddIngresos calls and no assignment give a two-element array. Assigning
            // a one-element array afterwards returns that array instead, until the property is set
            // back to null. With neither source filled, the result is null, not an empty array.
            get
            {
                if (this._facturasRectificadasSustituidasField != null)
                {
                    return this._facturasRectificadasSustituidasField;
                }
                else if (_racturasRectificadasSustituidasList != null && _racturasRectificadasSustituidasList.Count > 0)
                {
                    // ToArray builds a new copy on each read, so editing the returned array leaves
                    // the list unchanged.
                    return this._racturasRectificadasSustituidasList.ToArray();
                }
                else
                {
                    return this._facturasRectificadasSustituidasField;
                }
            }
            set
            {
                this._facturasRectificadasSustituidasField = value;
            }
        }

        # region "Métodos"

        /// <summary>
        /// Método para añadir un FacturasRectificadasSustituidas a la lista.
        /// </summary>
        /// <param name="FacturasRectificadasSustituidasCom"></param>
        public void AddIngresos(IIDFacturaCom FacturasRectificadasSustituidasCom)
        {
            // Appends to the private list and creates it on first use; null and duplicate items
            // are kept. A failure is rethrown as a plain Exception that carries only the original
            // message.
            try
            {
                // Si no existe la lista la creo.
                if (this._racturasRectificadasSustituidasList == null)
                {
                    this._racturasRectificadasSustituidasList = new List<IIDFacturaCom>();
                }
                // Si está instanciada, añado el elemento a la lista.
                if (this._racturasRectificadasSustituidasList != null)
                {
                    this._racturasRectificadasSustituidasList.Add(FacturasRectificadasSustituidasCom);
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Error al añadir un FacturasRectificadasSustituidas a la lista. " + ex.Message);
            }
        }

        /// <summary>
        /// Disposes list items, then array items, then clears FacturaRectificativa without
        /// disposing it. Any exception ends the remaining steps and is swallowed. Scalar properties
        /// keep their values.
        /// </summary>
        public void Dispose()
        {
            try
            {
                if (_racturasRectificadasSustituidasList != null)
                {
                    foreach (var item in _racturasRectificadasSustituidasList)
                    {
                        ((IIngresoSinFacturaCom)item).Dispose();
                    }
                    _racturasRectificadasSustituidasList.Clear();
                    _racturasRectificadasSustituidasList = null;
                }
                if (_facturasRectificadasSustituidasField != null)
                {
                    foreach (var item in _facturasRectificadasSustituidasField)
                    {
                        ((IIngresoSinFacturaCom)item).Dispose();
                    }
                    _facturasRectificadasSustituidasField = null;
                }
                if (FacturaRectificativa != null)
                {
                    FacturaRectificativa = null;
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
