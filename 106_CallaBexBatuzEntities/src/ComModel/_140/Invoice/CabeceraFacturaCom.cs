/*
 * Holds an invoice header for COM clients: series, number, issue date and end number as strings,
 * three yes/no values each paired with a Specified flag, a corrective-invoice object, and a
 * collection of invoice identifiers. The collection can be filled by assigning an array to
 * FacturasRectificadasSustituidas or by calling AddFacturasRectificadasSustituidas once per item.
 * Reading the property prefers the assigned array over the added list. Dispose releases both
 * stores and drops the FacturaRectificativa reference.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using CallaBex.Batuz.Interfaces140.Entities.ComModel;
using CallaBex.Batuz.Interfaces140.Entities.ComModel.Invoice;
using CallaBex.Batuz.Interfaces140.Entities.ComModel.Common;
using CallaBex.Batuz.Interfaces.Entities;

namespace CallaBex.Batuz.Entities.ComModel._140.Invoice
{
    /// <summary>
    /// ClassInterfaceType.None suppresses an automatic class interface, so COM callers reach
    /// members only through ICabeceraFacturaCom; the ProgId and Guid form the COM registration
    /// identity, so changing either breaks clients already bound to them.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [ProgId("CallaBex_Batuz_140_Invoice.CabeceraFacturaCom")]
    [Guid("F168E88D-089C-49F2-8063-EE877BDEC513")]
    [ComSourceInterfaces(typeof(ICabeceraFacturaCom))]
    [ComVisible(true)]
    public class CabeceraFacturaCom : ICabeceraFacturaCom
    {
        /// <summary>
        /// Filled only by AddFacturasRectificadasSustituidas; it is created on the first add and is
        /// read only when no array has been assigned.
        /// </summary>
        private List<IIDFacturaCom> _facturasRectificadasSustituidasList;
        /// <summary>
        /// Array assigned through the property setter; while it is non-null it hides whatever the
        /// list holds.
        /// </summary>
        private IIDFacturaCom[] _facturasRectificadasSustituidasField;

        public string SerieFactura { get; set; }
        public string NumFactura { get; set; }
        public string FechaExpedicionFactura { get; set; }
        public SiNoEnum FacturaSimplificada { get; set; }
        /// <summary>
        /// Companion flag for FacturaSimplificada; nothing here derives it from the enum, so the
        /// two must be assigned together.
        /// </summary>
        public bool FacturaSimplificadaSpecified { get; set; }
        public SiNoEnum FacturaEmitidaSustitucionSimplificada { get; set; }
        public bool FacturaEmitidaSustitucionSimplificadaSpecified { get; set; }
        public SiNoEnum AsientoResumen { get; set; }
        public bool AsientoResumenSpecified { get; set; }
        public string NumFacturaFin { get; set; }
        public IFacturaRectificativaImporteCom FacturaRectificativa { get; set; }
        public IIDFacturaCom[] FacturasRectificadasSustituidas
        {
            get
            {
                // Example: after two Add calls the getter returns a two-element array, but once
                // any array is assigned, even an empty one, that array is returned instead;
                // assigning null brings the list back into view.
                if (_facturasRectificadasSustituidasField != null) { return _facturasRectificadasSustituidasField; }

                // ToArray builds a new copy on every read, so editing the returned array does not
                // change the list; an empty or never-created list yields null rather than an empty
                // array.
                if (_facturasRectificadasSustituidasList != null && _facturasRectificadasSustituidasList.Count > 0) { return _facturasRectificadasSustituidasList.ToArray(); }
                else { return null; }
            }
            set { _facturasRectificadasSustituidasField = value; }
        }

        public void AddFacturasRectificadasSustituidas(IIDFacturaCom facturaRectificadaSustituidaCom)
        {
            // Any failure is rethrown as a plain Exception whose message is the Spanish prefix
            // followed by the inner message; the original exception type is not carried along.
            try
            {
                if (_facturasRectificadasSustituidasList == null) { _facturasRectificadasSustituidasList = new List<IIDFacturaCom>(); }
                // A null argument is not rejected and is stored like any other item.
                if (_facturasRectificadasSustituidasList != null) { _facturasRectificadasSustituidasList.Add(facturaRectificadaSustituidaCom); }
            }
            catch (Exception ex)
            {
                throw new Exception("Error al añadir factrura rectificativa a la lista. " + ex.Message);
            }
        }

        public void Dispose()
        {
            if (_facturasRectificadasSustituidasList != null)
            {
                // Only items that implement IDocumentoPersonaCodigoPostalCom are disposed; the
                // list is then cleared.
                foreach (IDocumentoPersonaCodigoPostalCom persona in _facturasRectificadasSustituidasList.OfType<IDocumentoPersonaCodigoPostalCom>()) { persona.Dispose(); }
                _facturasRectificadasSustituidasList.Clear();
                _facturasRectificadasSustituidasList = null;
            }

            if (_facturasRectificadasSustituidasField != null)
            {
                // Uses the same type filter as the list branch; the array's contents are left as
                // they are and only the field reference is dropped.
                foreach (IDocumentoPersonaCodigoPostalCom persona in _facturasRectificadasSustituidasField.OfType<IDocumentoPersonaCodigoPostalCom>()) { persona.Dispose(); }
                _facturasRectificadasSustituidasField = null;
            }
            // This only clears the reference; the referenced object's own cleanup is not invoked
            // here.
            if (FacturaRectificativa != null) { FacturaRectificativa = null; }
        }
    }
}
