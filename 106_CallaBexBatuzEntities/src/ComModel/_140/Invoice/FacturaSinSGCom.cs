/*
 * Models an invoice for COM clients: recipients, a several-recipients value, an
 * issued-by-third-party indicator, and references to header, invoice-data and breakdown objects.
 * Recipients come in through the Destinatarios setter as an array or through AddDestinatarios one
 * at a time. The getter returns the assigned array if present, else a copy of the added list, else
 * null. Dispose disposes the recipients in both stores, then unlinks the header, data and
 * breakdown objects without disposing them, all inside a catch that discards errors.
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
    [ClassInterface(ClassInterfaceType.None)]
    [ProgId("CallaBex_Batuz_140_Invoice.FacturaSinSGCom")]
    [Guid("971DA7BA-F29F-465D-AAF4-1F5CA9EF00B0")]
    [ComSourceInterfaces(typeof(IFacturaSinSGCom))]
    [ComVisible(true)]
    public class FacturaSinSGCom : IFacturaSinSGCom
    {
        /// <summary>
        /// Filled only by AddDestinatarios and read only when no array has been assigned.
        /// </summary>
        private List<IDocumentoPersonaCodigoPostalCom> _destinatariosList;
        private IDocumentoPersonaCodigoPostalCom[] _destinatariosField;
        
        public IDocumentoPersonaCodigoPostalCom[] Destinatarios
        {
            get
            {
                // Example: AddDestinatarios(a) then AddDestinatarios(b) makes the getter return
                // {a, b}; assigning new[] { c } afterwards makes it return {c}, while a and b stay
                // in the list and are still handled by Dispose.
                if (_destinatariosField != null) { return _destinatariosField; }

                // The list is copied on every read, and an empty list gives null rather than an
                // empty array.
                if (_destinatariosList != null && _destinatariosList.Count > 0) { return _destinatariosList.ToArray(); }
                else { return null; }
            }
            set { _destinatariosField = value; }
        }
        public SiNoEnum VariosDestinatarios { get; set; }
        /// <summary>
        /// Companion flag for VariosDestinatarios; nothing here sets it from the enum, so callers
        /// assign both.
        /// </summary>
        public bool VariosDestinatariosSpecified { get; set; }

        public EmitidaPorTercerosEnum EmitidaPorTercerosODestinatario { get; set; }
        /// <summary>
        /// Companion flag for EmitidaPorTercerosODestinatario, likewise set independently of the
        /// enum value.
        /// </summary>
        public bool EmitidaPorTercerosODestinatarioSpecified { get; set; }

        public ICabeceraFacturaCom CabeceraFactura { get; set; }
        public IDatosFacturaIngresoCom DatosFactura { get; set; }

        public ITipoDesgloseCom TipoDesglose { get; set; }

        public void AddDestinatarios(IDocumentoPersonaCodigoPostalCom DestinatarioCom)
        {
            try
            {
                // The list is created lazily and is null again after Dispose, so the next add
                // starts a fresh one.
                if (_destinatariosList == null) { _destinatariosList = new List<IDocumentoPersonaCodigoPostalCom>(); }
                if (_destinatariosList != null) { _destinatariosList.Add(DestinatarioCom); }
            }
            catch (Exception ex)
            {
                // The rethrown exception keeps only the inner message, placed after the Spanish
                // prefix.
                throw new Exception("Error al añadir un destinatario a la lista. " + ex.Message);
            }
        }

        public void Dispose()
        {
            try
            {
                // Both stores are walked because either or both may hold recipients, depending on
                // whether the setter, AddDestinatarios or both were used.
                if (_destinatariosList != null)
                {
                    foreach (IDocumentoPersonaCodigoPostalCom DestinatarioCom in _destinatariosList) { DestinatarioCom.Dispose(); }
                    _destinatariosList.Clear();
                    _destinatariosList = null;
                }

                if (_destinatariosField != null)
                {
                    foreach (IDocumentoPersonaCodigoPostalCom DestinatarioCom in _destinatariosField) { DestinatarioCom.Dispose(); }
                    _destinatariosField = null;
                }

                // These three references are only unlinked; their own Dispose methods are not
                // called from here.
                if (CabeceraFactura != null) { CabeceraFactura = null; }
                if (DatosFactura != null) { DatosFactura = null; }
                if (TipoDesglose != null) { TipoDesglose = null; }
            }
            catch (Exception ex){}
        }
    }
}
