/*
 * Carries income invoice data for COM clients: operation date, description, total, withholding and
 * cost base as strings, plus a collection of income keys. Keys can be assigned as an array through
 * Claves or appended one at a time with AddClave. The getter returns the assigned array first,
 * otherwise a copy of the appended list, otherwise null. Dispose empties both stores and discards
 * any exception raised while doing so.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using CallaBex.Batuz.Interfaces140.Entities.ComModel.Invoice;
using CallaBex.Batuz.Interfaces140.Entities.ComModel.Common;
using CallaBex.Batuz.Interfaces.Entities;

namespace CallaBex.Batuz.Entities.ComModel._140.Invoice
{
    [ClassInterface(ClassInterfaceType.None)]
    [ProgId("CallaBex_Batuz_140_Invoice.DatosFacturaIngresoCom")]
    [Guid("1215EC20-5C7C-4C37-B325-E736FB883FC5")]
    [ComSourceInterfaces(typeof(IDatosFacturaIngresoCom))]
    [ComVisible(true)]
    public class DatosFacturaIngresoCom : IDatosFacturaIngresoCom
    {
        private List<IIDClaveIngresoCom> _clavesList;
        private IIDClaveIngresoCom[] _clavesField;

        public string FechaOperacion { get; set; }
        public string DescripcionFactura { get; set; }
        /// <summary>
        /// Amounts are held as strings, so this class does no numeric parsing or formatting.
        /// </summary>
        public string ImporteTotalFactura { get; set; }
        public string RetencionSoportada { get; set; }
        public string BaseImponibleACoste { get; set; }
        
        public IIDClaveIngresoCom[] Claves
        {
            get
            {
                // An assigned array wins even when the list also has entries; setting Claves to
                // null makes the list visible again.
                if (_clavesField != null) { return _clavesField; }

                // Each read copies the list, so two reads return distinct arrays holding the same
                // items.
                if (_clavesList != null && _clavesList.Count > 0) { return _clavesList.ToArray(); }
                else { return null; }
            }
            set { _clavesField = value; }
        }

        public void AddClave(IIDClaveIngresoCom ClaveCom)
        {
            try
            {
                // The list is created on the first call, and again on the first call after Dispose
                // has set it back to null.
                if (_clavesList == null) { _clavesList = new List<IIDClaveIngresoCom>(); }
                if (_clavesList != null) { _clavesList.Add(ClaveCom); }
            }
            catch (Exception ex)
            {
                // The original exception is replaced by a plain Exception that keeps only its
                // message after the Spanish prefix.
                throw new Exception("Error al añadir clave a la lista. " + ex.Message);
            }
        }

        public void Dispose()
        {
            // Everything below runs inside a catch that discards exceptions, so a failure part way
            // through leaves the later fields as they were and the caller is not told.
            try
            {
                if (_clavesList != null)
                {
                    foreach (IDocumentoPersonaCodigoPostalCom ClaveCom in _clavesList) { ClaveCom.Dispose(); }
                    _clavesList.Clear();
                    _clavesList = null;
                }

                if (_clavesField != null)
                {
                    foreach (IDocumentoPersonaCodigoPostalCom ClaveCom in _clavesField) { ClaveCom.Dispose(); }
                    _clavesField = null;
                }
            }
            catch (Exception ex){ }
        }
    }
}
