using CallaBex.S50.SageNetwork.DataAccess;
using CallaBex.S50.SageNetwork.Interficies;
using Sage.DorneNo.Connector.OnPremise.BizRules.SyncClasses;
using brinoria.cliente;
using brinoria.docsven;
using brinoria.functions;
using brinoria.@global;
using System;
using System.Collections.Generic;
using static CallaBex.S50.SageNetwork.Negocio.SageNetworkSincroMethodManager;
using brinoria.formul;
using System.Windows.Forms;
using brinoria.clientes;

namespace CallaBex.S50.SageNetwork.Negocio {
    /// <summary>
    /// Clase que sera accesible para facilitar la spropiedades oDatosDTO para los formularios.
    /// </summary>
    public class SageNetworkDocumentoVentaBaseBU : System.IDisposable, CallaBex.S50.SageNetwork.Interficies.ISageNetworkDocumentoVentaBaseBU {

        #region Variables/Properies
        public string _Empresa {
            set { empresa = value; }
            get { return empresa; }
        }
        public string _Numero {
            set { numero = value; }
            get { return numero; }
        }
        public string _Letra {
            set { letra = value; }
            get { return letra; }
        }

        public string _ErpKey {
            get {
                if (oDatosSincSageNetwork != null) {
                    return oDatosSincSageNetwork._ErpKey;
                }
                return string.Empty;
            }
        }
        public string _CompErpKey {
            get {
                if (oDatosSincSageNetwork != null) {
                    return oDatosSincSageNetwork._CompErpKey;
                }
                return string.Empty;
            }
        }
        /// <summary>
        /// A rate of 1 is the default when nothing is loaded, so converting with it leaves amounts
        /// unchanged.
        /// </summary>
        public decimal _CurrenRate {
            get {
                if (oDatosSincSageNetwork != null) {
                    return oDatosSincSageNetwork._CurrenRate;
                }
                return 1;
            }
        }
        public decimal _Outstand {
            get {
                if (oDatosSincSageNetwork != null) {
                    return oDatosSincSageNetwork._Outstand;
                }
                return 0;
            }
        }
        public decimal _OutstanDiv {
            get {
                if (oDatosSincSageNetwork != null) {
                    return oDatosSincSageNetwork._OutstanDiv;
                }
                return 0;
            }
        }
        
        public bool _LinkForm {
            get { return linkForm; }
            set { linkForm = value; }
        }
        public TipoEstadoSincronizacion? _EstadoSinc {
            get {
                TipoEstadoSincronizacion? lenValorRetorno = null;
                if (oDatosSincSageNetwork != null) {
                    if (oDatosSincSageNetwork._EstadoSinc.HasValue) {
                        lenValorRetorno = oDatosSincSageNetwork._EstadoSinc.Value;
                    }
                }
                return lenValorRetorno;
            }
        }

        public DateTime? _FechaSinc {
            get {
                if (oDatosSincSageNetwork != null) {
                    return oDatosSincSageNetwork._FechaSinc;
                }
                return null;
            }
        }

        /// <summary>
        /// With no data loaded this returns false rather than null, unlike _FechaSinc and
        /// _EstadoSinc.
        /// </summary>
        public bool? _Deleted {
            get {
                if (oDatosSincSageNetwork != null) {
                    return oDatosSincSageNetwork._Deleted;
                }
                return false;
            }
        }
        public string _NetworkId {
            get {
                if (oDatosSincSageNetwork != null) {
                    return oDatosSincSageNetwork._NetworkId;
                }
                return string.Empty;
            }
        }
        #endregion
        public string _MensajeError { set; get; } = string.Empty;

        /// <summary>
        /// These settings are read once, when the instance is created; a change to the global
        /// values afterwards does not reach an instance that already exists.
        /// </summary>
        protected bool _llSer_Fact = Convert.ToBoolean(brinoria.@global.EW_GLOBAL._GetVariable("wl_serfact"));
        protected bool _lPeso = Convert.ToBoolean(brinoria.@global.EW_GLOBAL._GetVariable("wl_peso"));
        protected bool _lCajas = Convert.ToBoolean(brinoria.@global.EW_GLOBAL._GetVariable("wl_cajas"));
        protected string _cAny = Convert.ToString(brinoria.@global.EW_GLOBAL._GetVariable("wc_any"));
        protected string _cMoneda = Convert.ToString(brinoria.@global.EW_GLOBAL._GetVariable("wc_moneda"));
        protected string _cEmpresa = Convert.ToString(brinoria.@global.EW_GLOBAL._GetVariable("wc_empresa"));

        protected string empresa = string.Empty;
        protected string numero = string.Empty;
        protected string letra = string.Empty;
        protected string erpKeyDoc = string.Empty;
        protected string urlNavegacionSN = "";


        #region Constructor/Destructor
        public SageNetworkDocumentoVentaBaseBU() {}
        public SageNetworkDocumentoVentaBaseBU(brinoria.docsven.eTipoDocumento tipoDocumento, string tcEmpresa, string tcNumero, string tcLetra, string tcErpKeyDoc) {
            this.tipoDocumento = tipoDocumento;
            this.empresa = tcEmpresa;
            this.numero = tcNumero;
            this.letra = tcLetra;
            this.erpKeyDoc = tcErpKeyDoc.Trim();
            this._Load(tcEmpresa, tcNumero, tcLetra, tcErpKeyDoc);
        }
        public SageNetworkDocumentoVentaBaseBU(brinoria.docsven.eTipoDocumento tipoDocumento, dynamic toDocumento) {
            this.tipoDocumento = tipoDocumento;
            this.empresa = toDocumento._Empresa;
            this.numero = toDocumento._Numero;
            this.letra = toDocumento._Letra;
            this.erpKeyDoc = toDocumento._Cabecera._Guid_Id.Trim();
            this._Load(toDocumento);
        }
        #region IDisposable Support
        // Detect dedundant calls.
        protected bool disposedValue = false;

        protected brinoria.docsven.eTipoDocumento tipoDocumento;
        protected object oDocumento;
        protected CallaBex.S50.SageNetwork.Interficies.ISageNetworkDocumentoVentaDTO oDatosSincSageNetwork;
        protected bool linkForm = false;

        /// <summary>
        /// Empties the line and attachment lists and releases the sync data once only;
        /// disposedValue guards against repeated calls, including the finalizer call after an
        /// explicit Dispose.
        /// </summary>
        protected virtual void Dispose(bool disposing) {
            if (!disposedValue) {
                // Gestionar los elementos aqui
                if (oDatosSincSageNetwork != null) {
                    oDatosSincSageNetwork._Lineas?.Clear();
                    oDatosSincSageNetwork._FicherosAdjuntos?.Clear();
                    oDatosSincSageNetwork = null;
                }
                disposedValue = true;
            }
        }
        ~SageNetworkDocumentoVentaBaseBU() {
            // No cambie este código. Ponga el código de limpieza en Dispose(bool disposing) antes.
            Dispose(false);
        }
        // Este código se agrega para implementar correctamente el patrón descartable.
        public void Dispose() {
            // No cambie este código. Ponga el código de limpieza en Dispose(bool disposing) antes.
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion
        #endregion

        #region Protected Methods
        /// <summary>
        /// Opens a data-access object for the current document type and disposes it right after the
        /// lookup; the result may be null when no sync data matches.
        /// </summary>
        protected CallaBex.S50.SageNetwork.Negocio.SageNetworkDocumentoVentaDTO getDtoObject() {
            CallaBex.S50.SageNetwork.Negocio.SageNetworkDocumentoVentaDTO oReturn = null;
            using (CallaBex.S50.SageNetwork.DataAccess.SageNetworkDocumentoVentaDA da = new CallaBex.S50.SageNetwork.DataAccess.SageNetworkDocumentoVentaDA(this.tipoDocumento)) {
                oReturn = da.GetDtoObject(this.empresa, this.numero, this.letra, this.erpKeyDoc);
            }
            return oReturn;
        }

        /// <summary>
        /// Shows the message in a box only when the instance is linked to a form; otherwise it is
        /// stored in _MensajeError for the caller to read.
        /// </summary>
        protected void mensaje(string tcMensaje) {
            if(_LinkForm)
                brinoria.functions.FUNCTIONS._MessageBox(tcMensaje, "Enviar a Automatizar cobros", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            else 
                _MensajeError = tcMensaje;
        }
        /// <summary>
        /// Returns the unit label that matches the quantity Cantidad returns for the same line;
        /// both methods must test the conditions in the same order (boxes, then weight, then units)
        /// or the label and the number will disagree.
        /// </summary>
        protected string tipoCantidad(brinoria.docsven.Docsven.IDocVentaLin toLinia) {
            string lcRet = string.Empty;

            // Boxes apply only when the box setting is on and the line's price type is 1, and only
            // if the box count is non-zero; a zero box count falls through to weight or units.
            if (_lCajas && toLinia._TipoPrec == 1) {
                if (toLinia._Cajas != 0) {
                    lcRet = "CAJAS";
                }
            }

            if (string.IsNullOrWhiteSpace(lcRet)) {
                // Weight is used only when the weight setting is on and the weight is non-zero.
                // Price types 0 and 2 give plain weight, and type 3 gives weight in thousands.
                if (_lPeso) {
                    if (toLinia._TipoPrec == 0 || toLinia._TipoPrec == 2) {
                        if (toLinia._Peso != 0) {
                            lcRet = "PESO";
                        }
                    } else if (toLinia._TipoPrec == 3) {
                        if (toLinia._Peso != 0) {
                            lcRet = "PESO MILES";
                        }
                    }
                }
            }

            // Fallback for every line not resolved as boxes or weight: price type 3 counts units
            // in thousands, and any other type counts plain units.
            if (string.IsNullOrWhiteSpace(lcRet)) {
                if (toLinia._TipoPrec == 3) {
                    lcRet = "UNIDADES MILES";
                } else {
                    lcRet = "UNIDADES";
                }
            }

            return lcRet;
        }
        /// <summary>
        /// Quantity sent for a line, in the unit named by tipoCantidad. With price type 3 the value
        /// is divided by 1000 and rounded to 6 decimals, so 2500 units gives 2.5 and 1234567 units
        /// gives 1234.567.
        /// </summary>
        protected decimal Cantidad(brinoria.docsven.Docsven.IDocVentaLin toLinia) {
            string lcTipoCant = string.Empty;;

            // Mirrors the box branch of tipoCantidad; a line with price type 1 and zero boxes goes
            // on to the weight and unit checks.
            if (_lCajas && toLinia._TipoPrec == 1) {
                if (toLinia._Cajas != 0) {
                    return toLinia._Cajas;
                }
            }

            if (_lPeso) {
                if (toLinia._TipoPrec == 0 || toLinia._TipoPrec == 2) {
                    if (toLinia._Peso != 0) {
                        return toLinia._Peso;
                    }
                } else if (toLinia._TipoPrec == 3) {
                    if (toLinia._Peso != 0) {
                        // Weight in thousands: a weight of 750 gives 0.75.
                        return FUNCTIONS._Round(toLinia._Peso / 1000, 6);
                    }
                }
            }

            if (toLinia._TipoPrec == 3)
                return FUNCTIONS._Round(toLinia._Unidades / 1000, 6);
            else 
                return toLinia._Unidades;
        }
        /// <summary>
        /// The base class builds no payload and returns null; the document-specific subclasses
        /// provide the real implementation.
        /// </summary>
        protected virtual Sage.DorneNo.Connector.OnPremise.BizRules.SyncClasses.BulkSync createBulkSyncObjectNormalSend(object toDocumento,
            List<SageNetworkFicheroAdjuntar> tlstFicherosAdjuntar = null, Sage.DorneNo.Connector.OnPremise.BizRules.SyncClasses.BulkSync bulkSync = null) {
            return null;
        }
        protected virtual Sage.DorneNo.Connector.OnPremise.BizRules.SyncClasses.BulkSync createBulkSyncObjectCancellationSend() {
            return null;
        }

        protected virtual string obtenerUrlNavegacionAdaptada() {
            return string.Empty;
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Retorna una copia del objeto de DatosDTO
        /// </summary>
        /// <returns></returns>
        public CallaBex.S50.SageNetwork.Negocio.SageNetworkDocumentoVentaDTO _GetObjDatosSincSageNetwork() {
            if (oDatosSincSageNetwork == null) return null;
            return oDatosSincSageNetwork._Clonar();
        }
        /// <summary>
        /// Método que cargara la clase con los datos necesarios del documento 
        /// </summary>
        /// <param name="tcEmpresa"></param>
        /// <param name="tcNumero"></param>
        /// <param name="tcLetra"></param>
        public void _Load(string tcEmpresa, string tcNumero, string tcLetra, string tcErpKeyDoc) {
            this.empresa = tcEmpresa;
            this.numero = tcNumero;
            this.letra = tcLetra;
            // The document key is trimmed here and in the constructors, so the lookup in
            // getDtoObject always uses a trimmed key.
            this.erpKeyDoc = tcErpKeyDoc.Trim();
            this.oDocumento = null;
            this.oDatosSincSageNetwork = this.getDtoObject();
        }
        /// <summary>
        /// Loads from a live document object. Unlike the key-based overload, it fills in the
        /// customer key and the exchange rate from the document when the stored sync data lacks
        /// them.
        /// </summary>
        public void _Load(dynamic toDocumento) {
            this.empresa = toDocumento._Empresa;
            this.numero = toDocumento._Numero;
            this.letra = toDocumento._Letra;
            this.erpKeyDoc = toDocumento._Cabecera._Guid_Id.Trim();
            this.oDocumento = toDocumento;
            this.oDatosSincSageNetwork = this.getDtoObject();

            // With no stored sync data nothing can be filled in, so the properties keep their
            // defaults (rate 1, outstanding 0, empty keys).
            if (this.oDatosSincSageNetwork == null) {
                return;
            }

            if (string.IsNullOrWhiteSpace(this.oDatosSincSageNetwork._CompErpKey)) {
                string lcRetorno = string.Empty;

                // For sales invoices a non-blank final customer takes priority over the header
                // customer; every other document type always uses the header customer's key.
                if (this.tipoDocumento == eTipoDocumento.FacturaVenta) {
                    if (!string.IsNullOrWhiteSpace(toDocumento._Cabecera._CliFinal)) {
                        lcRetorno = new Cliente(toDocumento._Cabecera._CliFinal)._Guid_Id.Trim();
                    } else{
                        lcRetorno = toDocumento._Cabecera._oCliente._Guid_Id.Trim();
                    }
                } else {
                    lcRetorno = toDocumento._Cabecera._oCliente._Guid_Id.Trim();
                }

                this.oDatosSincSageNetwork._CompErpKey = lcRetorno;
            }


            // A stored rate of zero is treated as unset and replaced by the document header's
            // exchange rate.
            if(this.oDatosSincSageNetwork._CurrenRate == 0) {
                this.oDatosSincSageNetwork._CurrenRate = toDocumento._Cabecera._Cambio;
            }
        }
        /// <summary>
        /// Método que refrescara los datos almacenados (Docsven).
        /// </summary>
        public void _Refresh() {

            string lcCompErpKey = string.Empty;
            decimal lnCambio = 0;
            
            if (this.oDatosSincSageNetwork != null) {
                // Trim is called on the old key here, so a null customer key in the previous data
                // would throw before anything is reloaded.
                lcCompErpKey = this.oDatosSincSageNetwork._CompErpKey.Trim();
                lnCambio = this.oDatosSincSageNetwork._CurrenRate;
            }
            
            this.oDatosSincSageNetwork = null;
            // Without company, number or document key the sync data stays null, and the properties
            // fall back to their defaults.
            if (string.IsNullOrWhiteSpace(this.empresa) || string.IsNullOrWhiteSpace(this.numero) || string.IsNullOrWhiteSpace(erpKeyDoc)) return;
            using(SageNetworkDocumentoVentaDA da = new SageNetworkDocumentoVentaDA(this.tipoDocumento)) {
                this.oDatosSincSageNetwork = da.GetDtoObject(this.empresa, this.numero, this.letra, this.erpKeyDoc);

                if (this.oDatosSincSageNetwork == null) return;

                if (string.IsNullOrWhiteSpace(this.oDatosSincSageNetwork._CompErpKey)) this.oDatosSincSageNetwork._CompErpKey = lcCompErpKey;

                if (this.oDatosSincSageNetwork._CurrenRate == 0) this.oDatosSincSageNetwork._CurrenRate = lnCambio;
            }
        }
        /// <summary>
        /// Clears every identifier and the loaded data so the instance can be loaded again for
        /// another document; the lists are emptied before the reference is dropped, as in Dispose.
        /// </summary>
        public void _DescargarDatos() {
            this.empresa = string.Empty;
            this.numero = string.Empty;
            this.letra = string.Empty;
            this.erpKeyDoc = string.Empty;
            this.oDocumento = null;
            if (this.oDatosSincSageNetwork != null) {
                this.oDatosSincSageNetwork._Lineas?.Clear();
                this.oDatosSincSageNetwork._FicherosAdjuntos?.Clear();
                this.oDatosSincSageNetwork = null;
            }
        }
        /// <summary>
        /// The base class only clears the previous error message.
        /// </summary>
        public virtual void _VerPaginaDocumentoSageNetwork() {
            this._MensajeError = string.Empty;
        }

        /// <summary>
        /// Método encargado de generar un objeto BulkSync completo listo para enviar, incluyendo la serializacion del objeto de Docsven.
        /// Solo comprueba si esta el nodo 'Header', por lo tanto se puede enviar tanto documento en pdte como facturado, aunque lo indicado 
        /// seria llamar a este método cuando esta facturado el documento.
        /// </summary>
        /// <param name="toDocumento">Documento (Clase Docsven)</param>
        /// <param name="tlstFicherosAdjuntar"></param>
        /// <returns></returns>
        public virtual Sage.DorneNo.Connector.OnPremise.BizRules.SyncClasses.BulkSync _CreateBulkSyncObjectNormalSend(object toDocumento,
            List<SageNetworkFicheroAdjuntar> tlstFicherosAdjuntar = null, Sage.DorneNo.Connector.OnPremise.BizRules.SyncClasses.BulkSync bulkSync = null) {
            return null;
        }
        /// <summary>
        /// Método encargado de generar un  objeto BulkSync para la anulacion de documentos.
        /// </summary>
        /// <returns></returns>
        public virtual Sage.DorneNo.Connector.OnPremise.BizRules.SyncClasses.BulkSync _CreateBulkSyncObjectCancellationSend() {
            return null;
        }
        /// <summary>
        /// metodo create para llenar lista objetos de envio (para sincLog), de la siguente manera:
        /// 1.) A\Docv + tipoDoc
        /// 2.) A\sageId
        /// 3.) alert_id = numero
        /// 4. erpTable = tipoDoc
        /// \\\\\\\\\\info
        /// Si te mandan un tipo de documento lineal solo crearas un "TablaIds" en la lista.
        /// Si te mandan una lista de documentos crearas un "TablaIds" para cada documento.
        /// Si te mandan un tipo en el que se tenga documentos de tipo diferente en la lista de documentos, crearas un "TablaIds" para cada documento de su respectiva tabla y añadiendo ademas un "TablaIds", de documentos relacionados a su 
        /// respectiva tabla.
        /// </summary>
        /// <param name="toDocumento"> representara un tipo de documento final el cual llevara sus respectios documentos auxiliares.
        /// de tal manera que se usara la columna tipoDoc para considerarlo de manera diferente a un documento que no lo conforma</param>
        /// <param name="toListaIdsVariosDocumentos">representara una lista (de multiple nivel) generando un objeto Tabla
        /// ids por cada leve. ejemplo: tipoDoc[1]="A", tipoDoc[2]="B", tipoDoc[3]="A" crearia
        /// una tabla1 con los dos primeros y tabla2 con el ultimo</param>
        /// <param name="tlEsAnulacion">sirve para indicar que estamos enviado documentos 
        /// para anular, lo cual me cambia la manera de tratar un objeto</param>
        public virtual List<SageNetworkSincroMethodManager.TablaIds> _ObtenerListaIdsParaSincLog(object toDocumento,
            List<SageNetworkSincroMethodManager.TablaIds> toListaIdsVariosDocumentos = null, bool tlEsAnulacion = false) {
            // The base class returns an empty list, so nothing is logged unless a subclass
            // overrides this method.
            return new List<TablaIds>();
        }

        #endregion
    }
}
