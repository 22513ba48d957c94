using brinoria.interficies;
using brinoria.ewbase;
using static brinoria.docscompra.DocsCompra;
using brinoria.docscompra;
using System.Collections.Generic;
using gardenix.offline.Negocio.Clases;
using brinoria.@global;
using DependencyInjection = brinoria.global.DependencyInjection;

namespace gardenix.offline.Negocio.Documentos
{
    /// <summary>
    /// Implementación para los Pedidos de compra de los métodos de la 
    /// interface IGetExtensionsDocsCompra
    /// </summary>
    public class ExtensionDocPedCompra : _ExtensionDocCompraDocumentoPedido
    {
        /// <summary>
        /// Nos indica si hay que bloquear el documento y hacerlo solo de lectura en funcion de la configuración
        /// </summary>
        private bool bSoloLectura;
        /// <summary>
        /// Taken from the dependency injector in the constructor; every method assumes it is not
        /// null.
        /// </summary>
        private OfflineConfig _offlineConfig;

        private IBaseDA _extensionDocPedCompra;

        /// <summary>
        /// Indica si tenemos que gestionar los borrados de las lineas y cabecera del documento
        /// </summary>
        protected internal bool _ControlBorrados;
        /// <summary>
        /// True only when the document-control condition held at load; it decides whether _Delete
        /// clears the control records.
        /// </summary>
        protected internal bool _ControlBorradosTablaControl; // para guardar los valores recuperados de la IDoc correspondiente
        // Ejercicio del documento actual
        private readonly string cEjercicio = string.Empty;

        // nombre de la tabla tratada en la extensiones
        private string tablaExtendida = "CTRL_PEDC";

        // tipo de borrado que estamos gestionando (lineas o cabecera)
        protected internal int _TipoBorrado;

        // guarda el último valor del IDNet creado en el plugin para asociarlo a cada una de las lineas del documento
        // cada vez que accedemos al documento original
        protected internal string _DeleteNetID = string.Empty;

        /// <summary>
        /// Nos indica si hay que bloquear el documento y hacerlo solo de lectura en funcion de la configuración
        /// </summary>
        public new bool _bSoloLectura { get { return bSoloLectura; } set { bSoloLectura = value; } }

        /// <summary>
        /// Constructor del objeto ExtensionDocPedCompra
        /// </summary>
        /// <param name="baseDA">Data Access ewDADatos</param>
        public ExtensionDocPedCompra(IBaseDA baseDA)
        {
            // The exercise is read once, so the queued deletions and control filters use the
            // exercise that was current when the object was built.
            cEjercicio = EW_GLOBAL._GetVariable("wc_any").ToString();
            _extensionDocPedCompra = baseDA;
            _offlineConfig = DependencyInjection.DependencyInjector.Instance.Retrieve<OfflineConfig>();
        }


        /// <summary>
        /// Inhabilitar el documento si se cumple la condición de extensión
        /// </summary>
        /// <param name="tcEmpresa">Empresa</param>
        /// <param name="tcNumero">Número</param>
        /// <param name="tcProveedor">Ìndice</param>
        /// <returns></returns>
        public override bool _Load(string tcEmpresa, string tcNumero, string tcProveedor = "")
        {
            bool lResult = base._Load(tcEmpresa, tcNumero, tcProveedor);

            if (lResult)
            {
                // Everything is decided in the After pass, once the base load has succeeded.
                if (_eBeforeAfter == TipoExecute.Before)
                {
                    return true; // nada que hacer en el BEFORE
                }

                // revisamos CTRL_PEDC y miramos si el documento tiene configuración de sólo lectura
                List<string> lIDocTrabajo = new List<string> { "58" }; // documento de trabajo (IDoc generada por el plugin)
                                                                       // de la tabla de control
                if (_offlineConfig.CondicionPrioridadDocumentos(lIDocTrabajo))
                {
                    // The read-only flag is only assigned when the priority condition holds;
                    // otherwise it keeps its last value until _Abandonar_Documento resets it.
                    bSoloLectura = _offlineConfig.RevisarTablaControl(tablaExtendida, tcEmpresa, tcNumero);
                }

                this._ControlBorradosTablaControl = false;
                if (_offlineConfig.CondicionControlDocumentos(lIDocTrabajo))
                {
                    // Deletion tracking is turned on by the same control-table lookup as
                    // read-only, so it is only active for documents found in CTRL_PEDC.
                    this._ControlBorrados = _offlineConfig.RevisarTablaControl(tablaExtendida, tcEmpresa, tcNumero);
                    this._ControlBorradosTablaControl = true;

                    // revisamos si usamos existe el valor en tabla control o usamos uno genérico creado nuevo
                    _DeleteNetID = _offlineConfig.GenerarRandomId();
                }
            }

            return lResult;
        }


        /// <summary>
        /// Método para el abandono del documento
        /// </summary>
        /// <returns>Nos devuelve una respuesta booleana indicando si se ha completado la acción correctamente</returns>
        public override bool _Abandonar_Documento(bool tbNoValidarDocumento = false, bool tlSalirDocumento = false)
        {
            // Reset before leaving, so the next document opened with this instance does not
            // inherit the read-only state.
            bSoloLectura = false;
            return base._Abandonar_Documento(tbNoValidarDocumento, tlSalirDocumento);
        }


        /// <summary>
        /// Método para controlar los borrados del movimiento
        /// </summary>
        /// <returns>Nos devuelve true si realiza la acción correctamente</returns>
        public override bool _Delete()
        {
            // Deletions queued while the header is being deleted get type 2; the value goes back
            // to 0 afterwards so later line deletions use 0.
            _TipoBorrado = 2;

            bool lResult = base._Delete();

            if (_eBeforeAfter == TipoExecute.Before)
            {
                // nada que hacer
                return true;
            }

            if (_ControlBorrados)
            {
                string cTable = "C_PEDICO";
                // The number is padded to 10 characters, so the filter matches the stored key in
                // its fixed-width form.
                string cWhere = " Where empresa = " + _extensionDocPedCompra.SQLString(((ewDocCompraPEDIDO)_Documento)._Empresa) +
                    " and numero = " + _extensionDocPedCompra.SQLString(((ewDocCompraPEDIDO)_Documento)._Numero, 10, ' ', true);

                // registramos el borrado de la cabecera
                _offlineConfig.InsertDeleteNet(_DeleteNetID,
                    cTable,
                    "GESTION",
                    "C_PEDICO",
                    _TipoBorrado, cEjercicio, cWhere);
            }

            // reseteamos la variable para las próximas lineas
            _TipoBorrado = 0;

            // Runs whether or not deletion tracking is on, so the control record disappears along
            // with the document.
            if (_ControlBorradosTablaControl)
            {
                List<OfflineConfig.CamposFiltro> lCamposFiltro = new List<OfflineConfig.CamposFiltro>
                {
                    new OfflineConfig.CamposFiltro{campo = "Empresa", valor = ((ewDocCompraPEDIDO)_Documento)._Empresa },
                    new OfflineConfig.CamposFiltro{campo = "Ejercicio", valor = cEjercicio },
                    new OfflineConfig.CamposFiltro{campo = "Numero", valor = ((ewDocCompraPEDIDO)_Documento)._Numero },
                };
                _offlineConfig.DeleteTablaControlManten(tablaExtendida, lCamposFiltro);
            }

            return lResult;
        }


        /// <summary>
        /// Método para controlar los borrados de las lineas del documento
        /// </summary>
        /// <param name="toLineaDocumento">Parámetro principal con la línea del documento</param>
        /// <returns>Nos devuelve una respuesta booleana indicando si se ha completado la acción correctamente</returns>
        public override bool _Delete_Linea(IDocumentLinea toLineaDocumento)
        {
            // click aceptar en los parámetros del borrado de una línea

            bool lResult = base._Delete_Linea(toLineaDocumento);

            if (_eBeforeAfter == TipoExecute.Before)
            {
                return true;
            }

            if (_ControlBorrados)
            {
                string cWhere = " Where empresa = " + _extensionDocPedCompra.SQLString(toLineaDocumento._Empresa) +
                    " and numero = " + _extensionDocPedCompra.SQLString(toLineaDocumento._Numero, 10, ' ', true) +
                    " and linia = " + _extensionDocPedCompra.SQLString(toLineaDocumento._Linea);

                // Line deletions carry _DeleteNetID, like the header entry above.
                _offlineConfig.InsertDeleteNet(_DeleteNetID, "C_PEDICO",
                    "GESTION",
                    "D_PEDICO",
                    _TipoBorrado,
                    cEjercicio, cWhere);
            }

            return lResult;
        }


        /// <summary>
        /// Método para evitar la entrada a los documentos inhabilitados
        /// </summary>
        /// <returns>Nos indica si se ha completado la acción correctamente</returns>
        public override bool _Validar_Solo_Lectura()
        {
            // Read-only only takes effect in the After pass; the Before pass always lets editing
            // through.
            return _eBeforeAfter == TipoExecute.After && _bSoloLectura;
        }
    }
}
