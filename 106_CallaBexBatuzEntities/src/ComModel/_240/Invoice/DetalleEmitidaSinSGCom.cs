/*
 * Holds the full detail of one issued invoice for COM clients. It keeps recipients, two enum
 * values each paired with a bool Specified flag, and references to CabeceraFactura, DatosFactura,
 * TipoDesglose and OtraInformacionTrascendenciaTributaria. Recipients arrive either as a whole
 * array through Destinatarios or one at a time through AddDestinatarios. The getter prefers the
 * assigned array, then a copy of the added list, and otherwise returns null.
 * FacturasEmitidas_SinSGCom collects these objects and calls Dispose on each. That Dispose call
 * disposes the recipients but only drops the four nested references.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Remoting = CallaBex.Batuz.Interfaces240.Entities.ComModel.Invoice;
using System.Runtime.InteropServices;
using CallaBex.Batuz.Interfaces;
using CallaBex.Batuz.Interfaces140;

namespace CallaBex.Batuz.Entities.ComModel._240.Invoice
{
    [ComVisibleAttribute(true)]
    [GuidAttribute("8205CAA5-8917-46DC-99B6-D1191EFDBA1B")]
    [ProgId("CallaBex_Batuz_240_Invoice.DetalleEmitidaSinSGCom")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces(typeof(Interfaces240.Entities.ComModel.Invoice.IDetalleEmitidaSinSGCom))]
    public class DetalleEmitidaSinSGCom : Remoting.IDetalleEmitidaSinSGCom
    {
        #region Campos Privados
        /// <summary>
        /// Built lazily by AddDestinatarios and read only while _destinatariosField is null.
        /// </summary>
        List<Interfaces240.Entities.ComModel.Invoice.IDocumentoPersonaCodigoPostalCom> _destinatariosList;
        /// <summary>
        /// Assigned by the Destinatarios setter; when non-null it hides the list.
        /// </summary>
        Interfaces240.Entities.ComModel.Invoice.IDocumentoPersonaCodigoPostalCom[] _destinatariosField;

        #endregion

        #region Propiedades Publicas

        /// <summary>
        /// Example: after AddDestinatarios(a) and AddDestinatarios(b), Destinatarios returns a new
        /// array [a, b]. If the setter is then given [c], reads return [c] until null is assigned
        /// again.
        /// </summary>
        public Interfaces240.Entities.ComModel.Invoice.IDocumentoPersonaCodigoPostalCom[] Destinatarios
        {
            get
            {
                if (this._destinatariosField != null)
                    return this._destinatariosField;

                // An empty list gives null, not an empty array, and ToArray gives a copy.
                if (this._destinatariosList != null && this._destinatariosList.Count > 0)
                    return this._destinatariosList.ToArray();
                else
                    return this._destinatariosField;
            }
            set
            {
                this._destinatariosField = value;
            }
        }

        /// <summary>
        /// Independent of VariosDestinatariosSpecified; this class never sets one from the other.
        /// </summary>
        public Interfaces.Entities.SiNoEnum VariosDestinatarios
        {
            get;
            set;
        }

        #region "Remoting"
        /// <summary>
        /// A plain bool the caller must set alongside VariosDestinatarios.
        /// </summary>
        public bool VariosDestinatariosSpecified
        {
            get;
            set;
        }
        #endregion

        /// <summary>
        /// Uses EmitidaPorTercerosEnum, a different enum from the SiNoEnum fields.
        /// </summary>
        public Interfaces.Entities.EmitidaPorTercerosEnum EmitidaPorTercerosODestinatario
        {
            get;
            set;
        }

        #region "Remoting"
        /// <summary>
        /// Likewise left for the caller to keep in step with EmitidaPorTercerosODestinatario.
        /// </summary>
        public bool EmitidaPorTercerosODestinatarioSpecified
        {
            get;
            set;
        }
        #endregion

        /// <summary>
        /// Held by reference only; Dispose clears it without calling Dispose on it.
        /// </summary>
        public Interfaces240.Entities.ComModel.Invoice.ICabeceraFacturaCom CabeceraFactura
        {
            get;
            set;
        }

        public Interfaces240.Entities.ComModel.Invoice.IDatosFacturaEmitidaCom DatosFactura
        {
            get;
            set;
        }

        public Interfaces240.Entities.ComModel.Invoice.ITipoDesgloseCom TipoDesglose
        {
            get;
            set;
        }

        public Interfaces240.Entities.ComModel.Common.IOtraInformacionTrascendenciaTributariaCom OtraInformacionTrascendenciaTributaria
        {
            get;
            set;
        }
        #endregion

        #region Metodos Publicos
        /// <summary>
        /// No null or duplicate check. A null entry makes the Dispose loop throw, and the empty
        /// catch then swallows the exception.
        /// </summary>
        public void AddDestinatarios(Interfaces240.Entities.ComModel.Invoice.IDocumentoPersonaCodigoPostalCom DestinatarioCom)
        {
            try
            {
                if (_destinatariosList == null)
                    _destinatariosList = new List<Interfaces240.Entities.ComModel.Invoice.IDocumentoPersonaCodigoPostalCom>();

                if (_destinatariosList != null)
                    _destinatariosList.Add(DestinatarioCom);
            }
            catch (Exception ex)
            {
                // Wraps the failure in a plain Exception carrying only the inner message.
                throw new Exception("Error al añadir un destinatario a la lista. " + ex.Message);
            }
        }

        /// <summary>
        /// The order matters for what gets cleared: the list, the array, then the four nested
        /// references. An exception at any step is swallowed and leaves the later references set.
        /// </summary>
        public void Dispose()
        {
            try
            {
                if (_destinatariosList != null)
                {
                    // Each recipient is disposed before the list is cleared.
                    foreach (var _destinatarios in _destinatariosList)
                    {
                        _destinatarios.Dispose();
                    }
                    _destinatariosList.Clear();
                    _destinatariosList = null;
                }
                // Entries of an assigned array are disposed too, even though the caller supplied
                // the array.
                if (_destinatariosField != null)
                {
                    foreach (var _destinatarios in _destinatariosField)
                    {
                        _destinatarios.Dispose();
                    }
                    _destinatariosField = null;
                }
                // These four references are dropped without disposing the objects they point to.
                if (this.CabeceraFactura != null)
                    this.CabeceraFactura = null;
                if (this.DatosFactura != null)
                    this.DatosFactura = null;
                if (this.TipoDesglose != null)
                    this.TipoDesglose = null;
                if (this.OtraInformacionTrascendenciaTributaria != null)
                    this.OtraInformacionTrascendenciaTributaria = null;
            }
            catch (Exception)
            {
            }
        }
        #endregion
    }
}
