/*
 * Extends a purchase deposit document so that, after loading, offline control checks decide
 * whether it is read-only and whether its deletions are recorded, and then queues header and line
 * deletions as delete instructions. The After phase of _Load sets _bSoloLectura, _ControlBorrados,
 * _ControlBorradosTablaControl and a fresh _DeleteNetID, and _Delete and _Delete_Linea act on
 * those fields. The line extension type registered in the constructor reads the same fields
 * through its parent. In the Before phase _Delete and _Delete_Linea only run the base logic and
 * return true.
 */
using brinoria.docscompra;
using static brinoria.docscompra.DocsCompra;
using brinoria.ewbase;
using brinoria.@global;
using brinoria.@global.DependencyInjection;
using brinoria.interficies;
using System.Collections.Generic;
using gardenix.offline.Negocio.Clases;

namespace gardenix.offline.Negocio.Documentos
{
    public class ExtensionDocDepoCompra : _ExtensionDocCompraDocumentoDeposito
    {
        /// <summary>
        /// Set on load when document priority applies and the control table reports this document;
        /// _Validar_Solo_Lectura reads it.
        /// </summary>
        private bool bSoloLectura;
        public bool _bSoloLectura 
        {
            get {
                return bSoloLectura; 
            }
            set
            {
                bSoloLectura = value;
            }
        }

        // DATAACCESS
        private IBaseDA _extensionDocDepoCompra;


        private readonly string cEjercicio = string.Empty;
        /// <summary>
        /// Control table checked on load and cleaned up after a delete.
        /// </summary>
        private readonly string tablaExtendida="CTRL_DEPC";


        /// <summary>
        /// When true, header and line deletions here and batch or serial removals in
        /// ExtensionDocDepoCompraLinea are queued as delete instructions.
        /// </summary>
        protected internal bool _ControlBorrados = false;
        /// <summary>
        /// True whenever document control applied on load, even if the control table did not report
        /// the document; it triggers removal of control-table rows after a delete.
        /// </summary>
        protected internal bool _ControlBorradosTablaControl = false;

        /// <summary>
        /// Random id generated on load that groups the delete instructions of this document and its
        /// lines.
        /// </summary>
        protected internal string _DeleteNetID = string.Empty;
        /// <summary>
        /// Deletion type passed with each instruction; _Delete sets it to 2 and resets it to 0 at
        /// the end of its After phase.
        /// </summary>
        protected internal int _TipoBorrado;

        //DEPENDENCIES
        protected OfflineConfig _offlineConfig = DependencyInjector.Instance.Retrieve<OfflineConfig>();

        public ExtensionDocDepoCompra(IBaseDA baseDA) : base()
        {
            this.cEjercicio = EW_GLOBAL._GetVariable("wc_any").ToString();
            this._extensionDocDepoCompra = baseDA;
            // Registers the line extension type, whose instances cast _Parent back to this class
            // to read the fields above.
            this._ExtensionDocsDocumentoLineaType = typeof(ExtensionDocDepoCompraLinea);


        }

        public override bool _Load(string tcEmpresa, string tcNumero, string tcProveedor = "")
        {
            bool bResultado = base._Load(tcEmpresa, tcNumero, tcProveedor);
            if (bResultado)
            {
                // In the Before phase the base result is returned without any control checks.
                if (this._eBeforeAfter == TipoExecute.Before)
                {
                    return true;
                }
                // The single document type code both condition checks are asked about.
                List<string> lisTipoDoc = new List<string>() { "161" };

                if (_offlineConfig.CondicionPrioridadDocumentos(lisTipoDoc))
                {
                    bSoloLectura = _offlineConfig.RevisarTablaControl(tablaExtendida, tcEmpresa, tcNumero, "", "");
                }
                // Reset before the check so a reload where control no longer applies stops
                // deleting control-table rows.
                this._ControlBorradosTablaControl = false;

                if (_offlineConfig.CondicionControlDocumentos(lisTipoDoc))
                {
                    this._ControlBorrados = _offlineConfig.RevisarTablaControl(tablaExtendida, tcEmpresa, tcNumero, "", "");
                    this._ControlBorradosTablaControl = true;
                    // A new id per load, so deletes after each load are grouped separately.
                    this._DeleteNetID = _offlineConfig.GenerarRandomId();
                }

                

            }
            return bResultado;
        }

        public override bool _Delete()
        {
            // Set before the base delete so it is already 2 while the base deletion runs.
            this._TipoBorrado = 2;
            bool bResultado = base._Delete();

            if (this._eBeforeAfter == TipoExecute.Before)
            {
                return true;
            }

            if (this._ControlBorrados)
            {
                string cWhere = string.Empty;

                // Header key is company and document number; the embedded line break and spaces
                // only add whitespace.
                cWhere = $" Where empresa = {this._extensionDocDepoCompra.SQLString(((ewDocCompraDEPOSITO)_Documento)._Empresa)}\r\n" +
                               $"                               and numero = {this._extensionDocDepoCompra.SQLString(((ewDocCompraDEPOSITO)_Documento)._Numero, 10, ' ', true)}";

                // Uses the overload without delete id or order number.
                this._offlineConfig.InsertDeleteNet("C_DEPCOM", "GESTION", "C_DEPCOM", this._TipoBorrado, this.cEjercicio, cWhere);
            }
            // Back to 0, so a later _Delete_Linea outside a document delete passes type 0.
            _TipoBorrado = 0;
            if (this._ControlBorradosTablaControl) 
            {
                // Control-table rows are removed by company, fiscal year and number.
                List<OfflineConfig.CamposFiltro> lisCampos = new List<OfflineConfig.CamposFiltro>() {
                    new OfflineConfig.CamposFiltro(){ campo="Empresa",valor = ((ewDocCompraDEPOSITO)_Documento)._Empresa } ,
                    new OfflineConfig.CamposFiltro(){ campo="Ejercicio",valor = cEjercicio },
                    new OfflineConfig.CamposFiltro(){ campo="Numero",valor = ((ewDocCompraDEPOSITO)_Documento)._Numero } };

                

                 _offlineConfig.DeleteTablaControlManten(tablaExtendida, lisCampos);
            }
            

            return bResultado;
        }

        /// <summary>
        /// Queues the delete of one line, keyed by company, number and line, under _DeleteNetID
        /// with the current _TipoBorrado.
        /// </summary>
        public override bool _Delete_Linea(IDocumentLinea toLineaDocumento)
        {

            bool bResultado = base._Delete_Linea(toLineaDocumento);

            if (this._eBeforeAfter == TipoExecute.Before)
            {
                return true;
            }

            if (this._ControlBorrados)
            {
                string cTable = "C_DEPCOM";
                string cWhere = " Where empresa = " + this._extensionDocDepoCompra.SQLString(toLineaDocumento._Empresa) + " and numero = " + _extensionDocDepoCompra.SQLString(toLineaDocumento._Numero, 10, ' ', true) + " and linia = " + _extensionDocDepoCompra.SQLString(toLineaDocumento._Linea) + "";

                this._offlineConfig.InsertDeleteNet(this._DeleteNetID, cTable, "GESTION", "D_DEPCOM", this._TipoBorrado, cEjercicio, cWhere);
            }

            return bResultado;
        }

        public override bool _Validar_Solo_Lectura()
        {
            // Read-only is reported only in the After phase; a Before-phase call returns false.
            if (this._eBeforeAfter == TipoExecute.After && _bSoloLectura)
                return true;
            else
                return false;
        }
    }
}
