/*
 * Imports accounting data from files into the company's books: an accounts plan, journal entry
 * lines and entry notes. Each reading method clears the error text on the injected
 * IFuenteOrigenDatos, loads one list through it, copies back any error and validates what was
 * loaded. _Importar then runs a fixed sequence of steps over those lists, using an optional
 * BackgroundWorker for cancellation and progress text. Company settings are read once from global
 * variables in the constructor. Two shared dictionaries carry per-entry VAT base totals and
 * per-account sign decisions between the withholding methods at the end of the file.
 */
using Newtonsoft.Json;
using gardenix.imexasi.Negocio.Enums;
using gardenix.imexasi.Negocio.Interficies;
using brinoria.formul.Classes;
using brinoria.global;
using Diccionarios = brinoria.@global.Diccionarios;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlTypes;
using System.Linq;
using System.Windows.Forms;

namespace gardenix.imexasi.Negocio.Clases
{    
#pragma warning disable 1591, 0108

    public partial class ImportacionXDiario : brinoria.interficies.IMethodFind, brinoria.interficies.IEventos
    {
        #region Variables de Clase
        string _cMensaje_Error;

        Validaciones _oValidacion;

        /// <summary>
        /// True only when a worker was passed to _Importar and it has a cancellation pending; with
        /// no worker the process can never be cancelled this way.
        /// </summary>
        protected internal bool _CancelarProceso
        {
            get
            {
                if (this._oWorker != null && this._oWorker.CancellationPending == true)
                {
                    return true;
                }
                return false;
            }
        }

        public Validaciones _Validacion
        { 
            get {
                // Created on first access and given this instance, so validations work on the same
                // lists this object holds.
                if (this._oValidacion == null)
                {
                    this._oValidacion = new Validaciones(this);
                }
                return this._oValidacion;
            }        
        }

        //Listado de resultados 
        public List<IncidenciaImportacion> _Incidencias
        {
            get
            {
                // The backing list is already created where it is declared, so this fallback only
                // matters if the field is later set to null.
                if (this._lstIncidencias == null)
                {
                    this._lstIncidencias = new List<IncidenciaImportacion>();
                }
                return this._lstIncidencias;
            }
        }

        // Listado de planes y cuentas
        List<ILineaCuenta> _lstCuentas;
        public List<ILineaCuenta> _Cuentas
        {
            get
            {
                if (this._lstCuentas == null)
                {
                    this._lstCuentas = new List<ILineaCuenta>();
                }
                return this._lstCuentas;
            }
            set
            {
                if (this._lstCuentas == null)
                {
                    this._lstCuentas = new List<ILineaCuenta>();
                }
                // The value is stored as given; a null assignment is replaced by a new empty list
                // on the next read, so readers never get null.
                this._lstCuentas = value;
            }
        }

        // listado de Apuntes de asientos
        List<ILineaAsiento> _lstAsientos;
        public List<ILineaAsiento> _Asientos
        {
            get
            {
                if (this._lstAsientos == null)
                {
                    this._lstAsientos = new List<ILineaAsiento>();
                }
                return this._lstAsientos;
            }
            set
            {
                if (this._lstAsientos == null)
                {
                    this._lstAsientos = new List<ILineaAsiento>();
                }
                // As with _Cuentas, a null assigned here turns into an empty list on the next get.
                this._lstAsientos = value;
            }
        }

        // Comentarios asientos
        List<ILineaAsientoObservaciones> _lstAsientosObservaciones;
        public List<ILineaAsientoObservaciones> _AsientosObservaciones
        {
            get
            {
                if (this._lstAsientosObservaciones == null)
                {
                    this._lstAsientosObservaciones = new List<ILineaAsientoObservaciones>();
                }
                return this._lstAsientosObservaciones;
            }
            set
            {
                if (this._lstAsientosObservaciones == null)
                {
                    this._lstAsientosObservaciones = new List<ILineaAsientoObservaciones>();
                }
                // Same rule as the other lists: a stored null becomes an empty list when read.
                this._lstAsientosObservaciones = value;
            }
        }

        // Fuente de datos
        IFuenteOrigenDatos _oFuenteOrigenDatos;

        // Configuración importacion
        IImportacionConfig _oConfiguracionImportacion;
        public IImportacionConfig ConfiguracionImportacion
        {
            get
            {
                if (this._oConfiguracionImportacion == null)
                {
                    // With no configuration assigned, a default ImportacionConfig is created on
                    // first access.
                    this._oConfiguracionImportacion = new ImportacionConfig();
                }
                return this._oConfiguracionImportacion;
            }
            set
            {
                if (this._oConfiguracionImportacion == null)
                {
                    this._oConfiguracionImportacion = new ImportacionConfig();
                }
                this._oConfiguracionImportacion = value;
            }
        }
        #region Rutas de ficheros
        string _cRutaFicheroAsientos;
        string _cRutaFicheroCuentas;
        string _cRutaFicheroObservaciones;
        #endregion /Rutas de ficheros

        #region Configuración de importación
        Dictionary<int,string> _dicImpAsientos;
        List<ILineaCuenta> _lstImpCuentas;

        bool _llSerFact;
        string _lcLetraFactura;
        string _lcEmpresa;
        string _lcMoneda;
        int _nLongFactCompra;
        bool _lAnalitica;
        bool _llSecuRepAutoPorcen;
        bool _lTodacuen;
        bool _lUnicoNivelAnalitico;
        bool _llDivisaConta;
        bool _llEjercicioPartido;
        bool _llNumasiref;
        protected bool _lRecc;
        #endregion /Configuración de importación

        public string _Mensaje_Error
        {
            get
            {
                return this._cMensaje_Error;
            }
            set
            {
                this._cMensaje_Error = value;
            }
        }

        // Variables para mantener la barra de progreso
        protected internal event _Mostrar_Progreso _Mostrar_Progreso_Async;
        BackgroundWorker _oWorker;
        int _TotalSteps;
        int _StepActual;
        string _cTextStep = "";
        string _cTextStepDetalle = "";
        public string _TextStep
        {
            get
            {
                return this._cTextStep;
            }
            set
            {
                // Null or empty text is ignored, so the progress display keeps its previous step
                // text.
                if (string.IsNullOrEmpty(value) == false)
                {
                    // The main step text is stored and the bar refreshed first, then the same text
                    // is copied into the detail line, which refreshes the detail display in turn.
                    this._cTextStep = value;
                    this.ActualizarBarraProgreso();
                    this._TextStepDetalle = value;
                }                
            }
        }
        public string _TextStepDetalle
        {
            get
            {
                return this._cTextStepDetalle;
            }
            set
            {
                // Empty detail text is ignored, leaving the last detail shown.
                if (string.IsNullOrEmpty(value) == false)
                {
                    this._cTextStepDetalle = value;
                    this.ActualizarProgresoDetalle();
                }
            }
        }

        //Control Tratamiento Tipo de IVA Moneda Extranjera
        TratamientoTipoIVA _oTratamientoTipoIVA;

        //Control Tratamiento Tipo de Retenciones
        TratamientoTipoRetencion _oTratamientoTipoRetencion;

        List<string> lstPlanes = new List<string>();

        List<IGestionTipoRetencion> _lstRetenciones; //Se cargan previos a la importación
        // Grupos de cuentas
        List<string> lstGrupo67 = new List<string>(){"6","7"};

        bool _lSaveIVA;
        List<brinoria.interficies.IAsientosLinea> lstLinIVA;

        Dictionary<string, DataRow> _dictTiposIvaNoSujetos = new Dictionary<string, DataRow>();

        string _cNumeroFacturaExterna = "";

               
        /// <summary>
        /// Entry number mapped to the summed VAT base of that entry, rebuilt on each run of
        /// ImportarCuentasRetenciones.
        /// </summary>
        Dictionary<int, decimal> dictRetencionesBasesIVAAsiento = new Dictionary<int, decimal>();
        /// <summary>
        /// Withholding account mapped to the sign chosen for it; it is not cleared between runs, so
        /// the first decision for an account stays for the life of this instance.
        /// </summary>
        Dictionary<string, bool> dictTipoCuentasRetenciones = new Dictionary<string, bool>();


        // control de la fecha de registro de la empresa
        brinoria.empresa.Empresa.TipoFechaRegistro _eTipoFechaRegistro;

        /// <summary>
        /// Esta lista contiene las incidencias que se han generado en la importación.
        /// </summary>
        protected internal List<IncidenciaImportacion> _lstIncidencias = new List<IncidenciaImportacion>();

        protected internal string _cGuidOp = string.Empty;

        DetalleImportacion _oDetalle;

        List<DataRow> _oRowImportacionesAnteriores;

        ProcessBar _oProcessBar;

        public event EventHandler<brinoria.ewbase.Clases.EventoArgs> _OnBefore;

        public event EventHandler<brinoria.ewbase.Clases.EventoArgs> _OnAfter;
        #endregion

        /// <summary>
        /// Only the data source is injected; every other setting comes from global variables at
        /// construction, so later changes to those globals do not reach an existing instance.
        /// </summary>
        public ImportacionXDiario(IFuenteOrigenDatos toFuenteOrigenDatos)
        {
           
            this._cMensaje_Error = string.Empty;            
            this._cRutaFicheroAsientos = string.Empty;
            this._cRutaFicheroCuentas = string.Empty;
            this._cRutaFicheroObservaciones = string.Empty;

            this._dicImpAsientos = new Dictionary<int, string>();
            this._lstImpCuentas = new List<ILineaCuenta>();

            // Convert.ToBoolean and Convert.ToString turn a null variable into false or an empty
            // string.
            this._llSerFact = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_Serfact"));
            this._lcLetraFactura = Convert.ToString(EW_GLOBAL._GetVariable("wc_letra"));
            
            // Unlike the lines around it, this calls ToString on the result directly, so the
            // company variable must be set before an instance is created.
            this._lcEmpresa = (EW_GLOBAL._GetVariable("wc_empresa")).ToString();
            this._lcMoneda = Convert.ToString(EW_GLOBAL._GetVariable("wc_moneda"));

            this._nLongFactCompra = Convert.ToInt32(EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_factcompra));

            this._lAnalitica = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_secundar"));
            this._llSecuRepAutoPorcen = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_distsec")); // se utiliza en las subcuentas de centro de costes
            this._lTodacuen = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_todacuen"));
            this._lUnicoNivelAnalitico = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_secunico"));
            this._llDivisaConta = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_divisaconta"));
            this._llEjercicioPartido = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_parti"));
            this._llNumasiref = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_numasiref")); 
            this._lRecc = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_recc"));

            this._eTipoFechaRegistro = EW_GLOBAL._Empresa._TipoFechaRegistro;

            this._oFuenteOrigenDatos = toFuenteOrigenDatos;
        }        

        public void _Empty()
        {
        }

        public object _Find(object toObject)
        {
            // devolvemos los asientos de la importación 
            if (toObject is String && Convert.ToString(toObject) == "_Asientos")
            {
                // Each entry line becomes an anonymous row whose Factura joins the trimmed series
                // padded right to 2 with the trimmed number padded left to 8; for series "A" and
                // number "123" that gives "A" plus one space plus five spaces plus "123". Longer
                // values are not cut.
                return this._Asientos.Select(l => new { Factura = l._SerieFactura.Trim().PadRight(2, ' ') + l._Factura.Trim().PadLeft(8, ' '), FacturaExterna = l._FacturaExterna, Documento = l._Documento, Fecha = l._Fecha, FechaEx = l._FechaEx, Asiento = l._Asiento, Validacion = l._Validacion.ToString().ToLower().Trim() }).ToList();
            }
            // Any request other than the string "_Asientos" returns null.
            return null;
        }
        /// <summary>
        /// Realizamos el proceso de lectura del fichero de cuentas
        /// </summary>
        public bool _LeerFicheroCuentas(string tcRutaFichero)
        {
            // A failed path check returns false without touching the stored path or the current
            // list.
            if (this.ValidacionesLeerFichero(tcRutaFichero) == false)
            {
                return false;
            }

            this._cRutaFicheroCuentas = tcRutaFichero;
            // The source's error text is cleared first so a message left by an earlier load is not
            // taken as a failure of this one.
            this._oFuenteOrigenDatos._Mensaje_Error = string.Empty;
            // The returned list replaces any earlier accounts, even if it is null; the _Cuentas
            // getter then yields an empty list.
            this._lstCuentas = this._oFuenteOrigenDatos._LoadFicheroCuentas(tcRutaFichero);

            if (string.IsNullOrWhiteSpace(this._oFuenteOrigenDatos._Mensaje_Error) == false)
            {
                this._Mensaje_Error = this._oFuenteOrigenDatos._Mensaje_Error;
                return false;
            }

            // Realizamos las validaciones
            if(this._lstCuentas != null && this._lstCuentas.Count > 0)
            {
                // Validation runs only when something was loaded, and its outcome does not change
                // the return value.
                this._Validacion._ValidarCuentas();
            }

            return true;
        }

        public bool _LeerFicheroAsientos(string tcRutaFichero)
        {
            // A before-event handler can veto the read, in which case nothing is loaded.
            if (Evento_OnBefore_General("LeerFicheroAsientos", null) == false)
            {
                return false;
            }

            if (this.ValidacionesLeerFichero(tcRutaFichero) == false)
            {
                return false;
            }

            // The path is stored before loading, so it changes even when the load then reports an
            // error.
            this._cRutaFicheroAsientos = tcRutaFichero;
            this._oFuenteOrigenDatos._Mensaje_Error = string.Empty ;
            this._lstAsientos = this._oFuenteOrigenDatos._LoadFicheroAsientos(tcRutaFichero);

            if (string.IsNullOrWhiteSpace(this._oFuenteOrigenDatos._Mensaje_Error) == false)
            {
                this._Mensaje_Error = this._oFuenteOrigenDatos._Mensaje_Error;
                return false;
            }

            // Realizamos las validaciones
            if (this._lstAsientos != null && this._lstAsientos.Count > 0)
            {
                this._Validacion._ValidarAsientos();
            }

            // An after-event veto returns false although the new lines are already loaded and
            // validated.
            if (Evento_OnAfter_General("LeerFicheroAsientos", null) == false)
            {
                return false;
            }

            return true;
        }

        public bool _LeerFicheroAsientosObservaciones(string tcRutaFichero)
        {
            if (this.ValidacionesLeerFichero(tcRutaFichero) == false)
            {
                return false;
            }

            this._cRutaFicheroObservaciones = tcRutaFichero;
            this._oFuenteOrigenDatos._Mensaje_Error = string.Empty;
            // Notes are stored without the validation pass that accounts and entry lines get.
            this._lstAsientosObservaciones = this._oFuenteOrigenDatos._LoadFicheroAsientosObservaciones(tcRutaFichero);

            if (string.IsNullOrWhiteSpace(this._oFuenteOrigenDatos._Mensaje_Error) == false)
            {
                this._Mensaje_Error = this._oFuenteOrigenDatos._Mensaje_Error;
                return false;
            }
            return true;
        }

        /// <summary>
        /// Importación de los ficheros a la contabilidad
        /// </summary>
        /// <returns></returns>
        public bool _Importar(BackgroundWorker toWorker = null)
        {
            // Stored so _CancelarProceso and the progress updates can reach the worker during
            // later steps.
            this._oWorker = toWorker;
            // One base step, one for accounts if any, one for entry lines if any, plus two fixed
            // steps; with both lists filled that is 5, with both empty it is 3. The getters never
            // return null, so only the counts decide.
            this._TotalSteps   = 1 
                                 + ((this._Cuentas == null || this._Cuentas.Count <= 0)? 0: 1) 
                                 + ((this._Asientos == null || this._Asientos.Count <= 0) ? 0: 1) 
                                 + (2);
            this._StepActual = 0;

            this.EscribirLog("Inicio importación", TipoValidacion.Ok);

            // Ejecutamos las modificaciones iniciales
            this.InicializarImportacion();
            // Revisamos los mapeados para homologaciones 
            this.RevisarCuentasEquivalentes();
            //Actualizamos todas las cuentas a Naturalezas correctas en base a los registros que tiene cada asiento.
            CuentasAsientos();  
            // Realizamos la importación del plan contable
            if (_ImportarCuentas() == true)
            {
                //Importar Tratamiento Tipos de IVA Validos solo para plan en Moneda Extranjera
                this.ImportarTiposIVA();
                // recoger tipos de retenciones
                this.ImportarTiposRetencion();
            }          
            // recoger tipos de retenciones
            _lstRetenciones = this._oTratamientoTipoRetencion._TiposRetenciones();

            //Importar CuentasRetenciones a subcuentas generadas con naturaleza correcta para añadir las que faltan.
            this.ImportarCuentasRetenciones();   
            //Consultar Tipos de IVA No Sujetos para evitar modificar el tipo de IVA
            ConsultarTiposIvaNoSujetos();
            // Importamos el asientos
            this.ImportarAsientosYObserva();

            this.EscribirLog("La importación ha terminado", TipoValidacion.Ok);

            this.SaveResults();
            this.EscribirLog("Logs guardados", TipoValidacion.Ok);

            // The method ends with true whatever the individual steps produced; their results are
            // logged rather than returned.
            IMEXASI._GrabarOpcFlagsIMPEXP(true);
            
            return true;
        }

        private void ImportarCuentasRetenciones()
        {
            // Cleared first so totals from an earlier run cannot mix with this one.
            this.dictRetencionesBasesIVAAsiento.Clear();
            List<ILineaAsiento> lstCuentasAsiento = this.AsientosConRetenciones();
            // Nothing is updated when no line carries a withholding key with a VAT counterpart.
            if (lstCuentasAsiento != null && lstCuentasAsiento.Count > 0)
            {
                // guardamos la informacion de los apuntes que son solo los apuntes auxiliares para generar los asientos
                List<ILineaAsiento> lstApuntes = new List<ILineaAsiento>();
                //Buscar bases de IVA en todos los apuntes agrupados por Asiento
                IEnumerable<LineaAsiento> lstAsientosCuentas = this._Asientos.OrderBy(cuentasAsiento => cuentasAsiento._ContraPartidaIVA).AsEnumerable()
                                                                                    .Where(cuentasAsiento => !string.IsNullOrWhiteSpace(cuentasAsiento._ContraPartidaIVA) && cuentasAsiento._TipoIVA != "0" && !string.IsNullOrWhiteSpace(cuentasAsiento._TipoIVA))
                                                                                    .GroupBy(cuentasAsiento => new { cuentasAsiento._Asiento })
                                                                                    .Select(agrucuentaAsiento => new LineaAsiento() { _Asiento = agrucuentaAsiento.Key._Asiento
                                                                                                                                        , _BaseImporte = agrucuentaAsiento.Sum(sum => sum._BaseImporte)
                                                                                    });

                // Count() and ToList() each run the query over _Asientos again, since it is a
                // deferred sequence.
                if (lstAsientosCuentas != null && lstAsientosCuentas.Count() > 0)
                {
                    // Agregamos los controles de retención
                    lstApuntes.AddRange(lstAsientosCuentas.ToList());

                    // Guardamos el importe base con el que se realizan los calculos de retenciones.
                    this.dictRetencionesBasesIVAAsiento = lstApuntes.AsEnumerable()
                                                                          .ToDictionary(cue => Convert.ToInt32(cue._Asiento), cue => Convert.ToDecimal(cue._BaseImporte));

                    // actualizamos las cuentas con contra partidas para cambiar las Naturalezas si es necesario
                    lstCuentasAsiento.AsEnumerable().Where(ret => !string.IsNullOrWhiteSpace(ret._Cuenta)).ToList().ForEach(ret =>
                    {
                        // Only withholding rows with a non-blank account are passed on, and only
                        // when at least one entry had a VAT base total.
                        this.ActualizarInformacionCuentasRetencion(ret);
                    });
                }
                lstAsientosCuentas = null;
            }
        }

        //Consultar Lineas de asientos de compra o venta con retención
        //lo primero que hay que hacer es filtrar si hay cuentas con retenciones
        private List<ILineaAsiento> AsientosConRetenciones()
        {
            // The result is never null; it is empty when no line qualifies.
            List<ILineaAsiento> lstAsientos = new List<ILineaAsiento>();
            //el agrupado debe ser por cuenta, contrapartida y porcentaje (base)
            IEnumerable<LineaAsiento> lstAsientosCuentas = this._Asientos.OrderBy(cuentasAsiento => cuentasAsiento._ContraPartidaIVA).AsEnumerable()
                                                                                    .Where(cuentasAsiento => !string.IsNullOrWhiteSpace(cuentasAsiento._ContraPartidaIVA) && cuentasAsiento._ContraPartidaIVA != "0" && cuentasAsiento._ClaveIRPF != "0" && cuentasAsiento._ClaveIRPF != "00" && cuentasAsiento._ClaveIRPF != "")
                                                                                    .GroupBy(cuentasAsiento => new { cuentasAsiento._Asiento
                                                                                                                   , cuentasAsiento._Cuenta
                                                                                                                   , cuentasAsiento._ContraPartidaIVA
                                                                                                                   , cuentasAsiento._PorcenIVA
                                                                                    })
                                                                                    .Select(agrucuentaAsiento => new LineaAsiento() { _Asiento = agrucuentaAsiento.Key._Asiento
                                                                                                                                     , _Cuenta = agrucuentaAsiento.Key._Cuenta
                                                                                                                                     , _ContraPartidaIVA = agrucuentaAsiento.Key._ContraPartidaIVA
                                                                                                                                     , _PorcenIVA = agrucuentaAsiento.Key._PorcenIVA
                                                                                                                                     , _BaseImporte = agrucuentaAsiento.Sum(sum => sum._BaseImporte)
                                                                                    });

            if (lstAsientosCuentas != null && lstAsientosCuentas.Count() > 0)
            {
                // Agregamos los controles de retención
                lstAsientos.AddRange(lstAsientosCuentas.ToList());
            }
            // Returned rows are new LineaAsiento objects, not the original entry lines.
            lstAsientosCuentas = null;
            return lstAsientos;
        }

        // Se llama desde ImportarCuentasRetenciones para actualizar las cuentas de retención a la naturaleza correcta en base al código de retención
        private void ActualizarInformacionCuentasRetencion(ILineaAsiento toLineaCuenta)
        {
            //consultar lista de retenciones por cuenta de retención
            List<IGestionTipoRetencion> lstRetenciones = this._lstRetenciones.AsEnumerable().Where(ret => (!string.IsNullOrWhiteSpace(ret._CTA_RE_REP) && toLineaCuenta._Cuenta == ret._CTA_RE_REP) || (!string.IsNullOrWhiteSpace(ret._CTA_RE_SOP) && toLineaCuenta._Cuenta == ret._CTA_RE_SOP)).ToList(); // miramos para REP y SOP indistintamente

            // Accounts that match neither the repercussion nor the support account of any loaded
            // withholding type are left alone.
            if (lstRetenciones != null && lstRetenciones.Count > 0)
            {
                string cCtaRetencion = toLineaCuenta._Cuenta;
                int nNumAsiento = toLineaCuenta._Asiento;

                //si no existe en el diccionario añadimos la cuenta para cambiar la naturaleza
                if (!this.dictTipoCuentasRetenciones.ContainsKey(cCtaRetencion))
                {
                    // When several withholding types share the account, the first in list order
                    // supplies the code.
                    string cCodRetencion = lstRetenciones.First()._Codigo;
                    bool lPositiva = true;

                    // Entries without a VAT base total keep the default of true.
                    if (this.dictRetencionesBasesIVAAsiento.ContainsKey(nNumAsiento))
                    {
                        // Positive when the entry's VAT base total is at least the grouped base of
                        // this line; with a total of 1000 and a line base of 150 the result is
                        // true, with a line base of 1200 it is false.
                        lPositiva = this.dictRetencionesBasesIVAAsiento[nNumAsiento] >= toLineaCuenta._BaseImporte ? true : false;
                    }
                    RevisarRetencionCuenta(toLineaCuenta, cCodRetencion, lPositiva);
                    // Recorded after the call so the same account is not revised again in this
                    // instance.
                    this.dictTipoCuentasRetenciones.Add(cCtaRetencion, lPositiva);
                }
            }
        }
    }
}
