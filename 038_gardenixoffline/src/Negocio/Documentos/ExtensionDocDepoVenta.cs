using System.Collections.Generic;

using brinoria.interficies;
using brinoria.ewbase;
using static brinoria.docsven.Docsven;
using brinoria.docsven;
using gardenix.offline.Negocio.Clases;
using brinoria.@global;
using DependencyInjection = brinoria.global.DependencyInjection;

namespace gardenix.offline.Negocio.Documentos
{
    /// <summary>
    /// Clase base que proviene y sobrecarga el objeto _ExtensionDocVentaBase de EW
    /// El objeto base Extenion (_Extension_Clientes) gestiona las funciones asociades a los
    /// Mantenimientos tipo Extension (tercVB.exe)
    /// El objeto Extension por documentos gestiona las funciones virtuales heredadas del objeto
    /// anterior, siendo la base Extension documentos(Generico) y múltiples IGetExtensionsDocs.._
    /// Desde documento offline en estos métodos debemos controlar principalmente los eventos de
    /// tipo AFTER
    /// </summary>
    public class ExtensionDocDepoVenta : _ExtensionDocVentaDocumentoDeposito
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

        /// <summary>
        /// Indica si tenemos que gestionar los borrados de las lineas y cabecera del documento
        /// </summary>
        protected internal bool _ControlBorrados;
        protected internal bool _ControlBorradosTablaControl; // para guardar los valores recuperados de la IDoc correspondiente

        // tipo de borrado que estamos gestionando (lineas o cabecera)
        protected internal int _TipoBorrado;

        // Ejercicio del documento actual
        private readonly string cEjercicio = string.Empty;

        // nombre de la tabla tratada en la extensiones
        private readonly string tablaExtendida = "CTRL_DEPV";
        private IBaseDA _extensionDocDepoVentaDA;

        // guarda el último valor del IDNet creado en el plugin para asociarlo a cada una de las lineas
        // del documento cada vez que accedemos al documento original
        protected internal string _DeleteNetID = string.Empty;

        /// <summary>
        /// Nos indica si hay que bloquear el documento y hacerlo solo de lectura en funcion de la configuración
        /// </summary>
        public new bool _bSoloLectura { get { return bSoloLectura; } set { bSoloLectura = value; } }


        /// <summary>
        /// Constructor del objeto ExtensionDocDepoVenta
        /// </summary>
        /// <param name="baseDA">Data Access ewDADatos</param>
        public ExtensionDocDepoVenta(IBaseDA baseDA)
        {
            cEjercicio = EW_GLOBAL._GetVariable("wc_any").ToString();
            // Deposit lines are handled by ExtensionDocDepoVentaLinea, which the base class
            // creates from this type.
            _ExtensionDocsDocumentoLineaType = typeof(ExtensionDocDepoVentaLinea);
            _offlineConfig = DependencyInjection.DependencyInjector.Instance.Retrieve<OfflineConfig>();
            _extensionDocDepoVentaDA = baseDA;
        }


        /// <summary>
        /// Inhabilitar el documento si se cumple la condición de extensión
        /// </summary>
        /// <param name="tcEmpresa">Empresa</param>
        /// <param name="tcNumero">Número</param>
        /// <param name="tcLetra">Letra</param>
        /// <returns></returns>
        public override bool _Load(string tcEmpresa, string tcNumero, string tcLetra = "")
        {
            // The letter is part of the document key, so it is passed on to every control-table
            // lookup and deletion filter.
            bool lResult = base._Load(tcEmpresa, tcNumero, tcLetra);

            if (lResult)
            {
                // Everything is decided in the After pass, once the base load has succeeded.
                if (_eBeforeAfter == TipoExecute.Before)
                {
                    return true; // nada que hacer en el BEFORE
                }

                // revisamos CTRL_DEPV y miramos si el documento tiene configuración de sólo lectura
                List<string> lIDocTrabajo = new List<string> { "70" }; // documento de trabajo (IDoc generada por el plugin)
                                                                       // de la tabla de control
                if (_offlineConfig.CondicionPrioridadDocumentos(lIDocTrabajo))
                {
                    // Looks up CTRL_DEPV with the letter as an extra key field; a document with
                    // the same number but another letter is not matched.
                    bSoloLectura = _offlineConfig.RevisarTablaControl(tablaExtendida, tcEmpresa, tcNumero, "Letra", tcLetra);
                }

                this._ControlBorradosTablaControl = false;
                if (_offlineConfig.CondicionControlDocumentos(lIDocTrabajo))
                {
                    // Deletion tracking depends on the same lookup as read-only, so it is only on
                    // for documents present in the control table.
                    this._ControlBorrados = _offlineConfig.RevisarTablaControl(tablaExtendida, tcEmpresa, tcNumero, "Letra", tcLetra);
                    this._ControlBorradosTablaControl = true;

                    // revisamos si usamos existe el valor en tabla control o usamos uno genérico creado nuevo
                    _DeleteNetID = _offlineConfig.GenerarRandomId();
                }
            }

            return lResult;
        }


        /// <summary>
        /// Método para controlar los borrados del movimiento
        /// </summary>
        /// <returns>Nos devuelve true si realiza la acción correctamente</returns>
        public override bool _Delete()
        {
            _TipoBorrado = 2;

            bool lResult = base._Delete();

            if (_eBeforeAfter == TipoExecute.Before)
            {
                // nada que hacer
                return true;
            }

            if (_ControlBorrados)
            {
                // Number padded to 10 characters on the left and letter padded to 2 on the right,
                // matching the stored fixed-width key.
                string cWhere = " Where empresa = " + _extensionDocDepoVentaDA.SQLString(((obveVanDEPOSITO)_Documento)._Empresa) +
                               " and numero = " + _extensionDocDepoVentaDA.SQLString(((obveVanDEPOSITO)_Documento)._Numero, 10, ' ', true) +
                                " and letra = " + _extensionDocDepoVentaDA.SQLString(((obveVanDEPOSITO)_Documento)._Letra, 2, ' ', false);

                // registramos el borrado de la cabecera
                _offlineConfig.InsertDeleteNet("C_ALBDEP",
                    "GESTION",
                    "C_ALBDEP",
                    _TipoBorrado, cEjercicio, cWhere);
            }

            // reseteamos la variable para las próximas lineas
            _TipoBorrado = 0;

            // The Letra filter matters here: leaving it out would remove control records for every
            // letter with the same number.
            if (_ControlBorradosTablaControl)
            {
                List<OfflineConfig.CamposFiltro> lCamposFiltro = new List<OfflineConfig.CamposFiltro>
                {
                    new OfflineConfig.CamposFiltro{campo = "Empresa", valor = ((obveVanDEPOSITO)_Documento)._Empresa },
                    new OfflineConfig.CamposFiltro{campo = "Ejercicio", valor = cEjercicio },
                    new OfflineConfig.CamposFiltro{campo = "Numero", valor = ((obveVanDEPOSITO)_Documento)._Numero },
                    new OfflineConfig.CamposFiltro{campo = "Letra", valor = ((obveVanDEPOSITO)_Documento)._Letra }
                };
                _offlineConfig.DeleteTablaControlManten(tablaExtendida, lCamposFiltro);
            }

            return lResult;
        }


        /// <summary>
        ///  Método para controlar los borrados de las lineas del documento
        /// </summary>
        /// <param name="toLineaDocumento">Parámetro principal con la línea del documento</param>
        /// <returns></returns>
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
                string cTable = "C_ALBDEP";
                // Same padding as the header filter, plus the line number, so one entry identifies
                // exactly one deposit line.
                string cWhere = " Where empresa = " + _extensionDocDepoVentaDA.SQLString(toLineaDocumento._Empresa) +
                    " and numero = " + _extensionDocDepoVentaDA.SQLString(toLineaDocumento._Numero, 10, ' ', true) +
                    " and letra = " + _extensionDocDepoVentaDA.SQLString(toLineaDocumento._Letra, 2, ' ', false) +
                    " and linia = " + _extensionDocDepoVentaDA.SQLString(toLineaDocumento._Linea);

                // Line entries share the _DeleteNetID created at load, grouping every line deleted
                // in this session under one ID.
                _offlineConfig.InsertDeleteNet(_DeleteNetID,
                   cTable,
                   "GESTION",
                   "D_ALBDEP",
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
            // Read-only only takes effect in the After pass; unlike purchase orders, this flag is
            // never cleared when the document is left.
            return _eBeforeAfter == TipoExecute.After && bSoloLectura;
        }
    }
}
