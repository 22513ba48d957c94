/*
 * Holds the header data of one invoice as a COM-visible object. It keeps series, number, end
 * number and issue date as strings, three SiNoEnum values that each have a separate bool Specified
 * flag, a FacturaRectificativa object, and a collection of IIDFacturaCom entries. COM clients can
 * fill that collection in two ways: by assigning a whole array to FacturasRectificadasSustituidas,
 * or by calling AddFacturasRectificadasSustituidas once per item. The property getter settles
 * which of the two is returned. Dispose drops the list, the array and FacturaRectificativa.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Remoting = CallaBex.Batuz.Interfaces240.Entities.ComModel.Invoice;
using System.Runtime.InteropServices;
using CallaBex.Batuz.Interfaces240.Entities.ComModel.Common;
using CallaBex.Batuz.Interfaces;
using CallaBex.Batuz.Interfaces140;

namespace CallaBex.Batuz.Entities.ComModel._240.Invoice
{
    /// <summary>
    /// COM registration: the ProgId lets COM clients create the class by name.
    /// ClassInterfaceType.None means no class interface is generated, so clients reach members only
    /// through the implemented ICabeceraFacturaCom interface.
    /// </summary>
    [ComVisibleAttribute(true)]
    [GuidAttribute("E81F7B50-209D-4E72-80E0-B9CBAED14313")]
    [ProgId("CallaBex_Batuz_240_Invoice.CabeceraFacturaCom")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces(typeof(Interfaces240.Entities.ComModel.Invoice.ICabeceraFacturaCom))]
    public class CabeceraFacturaCom : Remoting.ICabeceraFacturaCom
    {
        #region Variables
        /// <summary>
        /// Filled only by AddFacturasRectificadasSustituidas and created on the first add. The
        /// getter reads it only while _facturasRectificadasSustituidasField is null.
        /// </summary>
        List<IIDFacturaCom> _facturasRectificadasSustituidasList;
        /// <summary>
        /// Set only through the property setter. While it is non-null it takes precedence over
        /// everything added to the list.
        /// </summary>
        private IIDFacturaCom[] _facturasRectificadasSustituidasField;
        #endregion

        #region Propiedades Publicas
        public string SerieFactura
        {
            get;
            set;
        }

        public string NumFactura
        {
            get;
            set;
        }

        /// <summary>
        /// Kept as text; this class does no parsing or date format check.
        /// </summary>
        public string FechaExpedicionFactura
        {
            get;
            set;
        }

        public CallaBex.Batuz.Interfaces.Entities.SiNoEnum FacturaSimplificada
        {
            get;
            set;
        }

        #region "Remoting"
        /// <summary>
        /// Nothing in this class links this flag to FacturaSimplificada. Setting the enum leaves
        /// the flag false, so callers must set both.
        /// </summary>
        public bool FacturaSimplificadaSpecified
        {
            get;
            set;
        }
        #endregion

        /// <summary>
        /// Factura Simplificada del art. 7.2 del RD 1619/2012
        /// </summary>
        public CallaBex.Batuz.Interfaces.Entities.SiNoEnum FacturaEmitidaSustitucionSimplificada
        {
            get;
            set;
        }

        #region "Remoting"
        /// <summary>
        /// Like the other Specified flags, this is independent of its enum and must be set by the
        /// caller.
        /// </summary>
        public bool FacturaEmitidaSustitucionSimplificadaSpecified
        {
            get;
            set;
        }
        #endregion

        public CallaBex.Batuz.Interfaces.Entities.SiNoEnum AsientoResumen
        {
            get;
            set;
        }

        #region "Remoting"
        public bool AsientoResumenSpecified
        {
            get;
            set;
        }
        #endregion

        public string NumFacturaFin
        {
            get;
            set;
        }

        public IFacturaRectificativaImporteCom FacturaRectificativa
        {
            get;
            set;
        }

        /// <summary>
        /// Resolution order: the assigned array, then a copy of the added list, otherwise null.
        /// Example: two Add calls and no assignment make the getter return a new two-element array
        /// on each read. If the setter is then given a one-element array, that array is returned
        /// and the two added items are hidden.
        /// </summary>
        public IIDFacturaCom[] FacturasRectificadasSustituidas
        {
            get
            {
                if (this._facturasRectificadasSustituidasField != null)
                    return this._facturasRectificadasSustituidasField;

                // ToArray copies the list, so edits to the returned array do not reach it. An
                // empty list falls through to the final return, which gives null rather than an
                // empty array.
                if (this._facturasRectificadasSustituidasList != null && this._facturasRectificadasSustituidasList.Count > 0)
                    return this._facturasRectificadasSustituidasList.ToArray();
                else
                    return this._facturasRectificadasSustituidasField;
            }
            // Assigning null makes the items added through the list visible again.
            set
            {
                this._facturasRectificadasSustituidasField = value;
            }
        }
        #endregion

        #region Métodos Públicos

        /// <summary>
        /// Appends with no duplicate or null check; a null argument is stored as a null element.
        /// </summary>
        public void AddFacturasRectificadasSustituidas(Interfaces240.Entities.ComModel.Common.IIDFacturaCom facturaRectificadaSustituidaCom)
        {
            try
            {
                if (_facturasRectificadasSustituidasList == null)
                    _facturasRectificadasSustituidasList = new List<Interfaces240.Entities.ComModel.Common.IIDFacturaCom>();

                if (_facturasRectificadasSustituidasList != null)
                    _facturasRectificadasSustituidasList.Add(facturaRectificadaSustituidaCom);
            }
            catch (Exception ex)
            {
                // Rewraps the failure as a plain Exception that carries only the message text. The
                // original exception type and stack trace are not kept as an inner exception.
                throw new Exception("Error al añadir factrura rectificativa a la lista. " + ex.Message);
            }
        }

        /// <summary>
        /// Only clears references; the entries and FacturaRectificativa are not disposed.
        /// Afterwards the getter returns null until new data is assigned or added.
        /// </summary>
        public void Dispose()
        {
            if (_facturasRectificadasSustituidasList != null)
            {
                _facturasRectificadasSustituidasList.Clear();
                _facturasRectificadasSustituidasList = null;
            }
            if (_facturasRectificadasSustituidasField != null)
            {
                _facturasRectificadasSustituidasField = null;
            }
            if (FacturaRectificativa != null)
                FacturaRectificativa = null;
        }
        #endregion
    }
}
