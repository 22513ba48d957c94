/*
 * Holds the header of a received expense invoice, meaning its series, numbers, dates, invoice type
 * and rectification data. The invoices it rectifies or replaces can arrive in two ways: as a whole
 * array through the property setter, or one at a time through AddFacturasRectificadasSustituidas.
 * The getter merges the two sources and prefers the array. Dispose drops both sources and the
 * rectification reference.
 */
using AutoMapper;
using CallaBex.Batuz.Interfaces.Entities;
using CallaBex.Batuz.Interfaces240.Entities.ComModel.Common;
using CallaBex.Batuz.Interfaces240.Entities.ComModel.Invoice;
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace CallaBex.Batuz.Entities.ComModel._240.Invoice
{
    /// <summary>
    /// ClassInterfaceType.None exposes only the declared interface to COM clients. The Guid and
    /// ProgId are the identity COM uses to create the class, so changing them breaks existing
    /// registrations.
    /// </summary>
    [ComVisible(true)]
    [Guid("15D568BD-7896-42F9-AB55-7E8AFAA96340")]
    [ProgId("CallaBex_Batuz_240_Invoice.CabeceraFacturaGastosRecibidasCom")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces(typeof(ICabeceraFacturaGastosRecibidasCom))]
    public class CabeceraFacturaGastosRecibidasCom : ICabeceraFacturaGastosRecibidasCom
    {
        /// <summary>
        /// Filled only by AddFacturasRectificadasSustituidas. The getter reads it only while the
        /// array field is null.
        /// </summary>
        private List<IIDFacturaCom> _facturasRectificadasSustituidasList;

        private IIDFacturaCom[] _facturasRectificadasSustituidasField;

        /// <summary>
        /// Serie de la factura recibida
        /// </summary>
        public string SerieFactura { get; set; }

        /// <summary>
        /// Numero de la factura recibida
        /// </summary>
        public string NumFactura { get; set; }

        /// <summary>
        /// Número final de la factura recibida
        /// </summary>
        public string NumFacturaFin { get; set; }

        /// <summary>
        /// The dates are kept as plain strings, and nothing in this class parses or checks their
        /// format.
        /// </summary>
        public string FechaExpedicionFactura { get; set; }

        public string FechaOperacion { get; set; }

        public string FechaRecepcion { get; set; }

        public ClaveTipoFacturaGastosEnum TipoFactura { get; set; }

        public IFacturaRectificativaImporteCom FacturaRectificativa { get; set; }

        public IIDFacturaCom[] FacturasRectificadasSustituidas
        {
            get
            {
                // Si hay un array lo priorizamos frente al List y va en el caso de COM
                if (this._facturasRectificadasSustituidasField != null)
                {
                    // A non-null array wins even when it is empty, so assigning a zero-length
                    // array hides every item added through the Add method.
                    return _facturasRectificadasSustituidasField;
                }

                // Puede haber un list porque es ADO.NET
                if (this._facturasRectificadasSustituidasList != null && this._facturasRectificadasSustituidasList.Count > 0)
                {
                    // ToArray builds a new array on every read. Changing its slots does not change
                    // the list, but the elements are the same objects.
                    return this._facturasRectificadasSustituidasList.ToArray();
                }

                // This line is reached only when the array is null and the list is null or empty,
                // so the result here is always null.
                return this._facturasRectificadasSustituidasField;
            }
            set
            {
                // Assigning null does not clear the list. It only lets the getter fall back to the
                // items added one at a time.
                this._facturasRectificadasSustituidasField = value;
            }
        }

        /// <summary>
        /// The list is created on the first call, and null arguments are stored as given. Any
        /// exception is rethrown as a plain Exception that carries only the original message text.
        /// </summary>
        public void AddFacturasRectificadasSustituidas(IIDFacturaCom facturaRectificadaSustituidaCom)
        {
            try
            {
                if (this._facturasRectificadasSustituidasList == null)
                {
                    this._facturasRectificadasSustituidasList = new List<IIDFacturaCom>();
                }

                if (this._facturasRectificadasSustituidasList != null)
                {
                    this._facturasRectificadasSustituidasList.Add(facturaRectificadaSustituidaCom);
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Error al añadir un factura rectificativa a la lista. " + ex.Message);
            }
        }

        /// <summary>
        /// Only drops references: FacturaRectificativa and the listed invoices are not disposed.
        /// Exceptions are swallowed.
        /// </summary>
        public void Dispose()
        {
            try
            {
                if (this._facturasRectificadasSustituidasList != null)
                {
                    this._facturasRectificadasSustituidasList.Clear();
                    this._facturasRectificadasSustituidasList = null;
                }

                if (this._facturasRectificadasSustituidasField != null)
                {
                    this._facturasRectificadasSustituidasField = null;
                }

                if (this.FacturaRectificativa != null)
                {
                    this.FacturaRectificativa = null;
                }
            }
            catch (Exception ex)
            { }
        }
    }
}
