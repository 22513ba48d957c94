/*
 * Renumbers the order numbers of the company's supported-tax register records for the session's
 * ejercicio. When the ejercicio is split and a previous one exists, the previous ejercicio's
 * records are renumbered in the same run. _Process checks preconditions, backs up each ejercicio,
 * and then hands control to RenumeradorIvaSoportado, which works inside one database transaction.
 * The renumerador loads the records, splits them into NORMAL, COMUNITARIO and ESPECIAL groups
 * (ESPECIAL split again per serie), and numbers each group with its own ContadorOrden. Each
 * counter is chosen by GestorDeContadoresDeOrden from the option flags, starts from a stored value
 * and writes back the last number it handed out. Company, ejercicio and split-year settings are
 * read from EW_GLOBAL variables when each object is constructed.
 */
using brinoria.contabilidad;
using brinoria.contabilidad.DataAccess;
using brinoria.@global;
using brinoria.@global.DependencyInjection;
using brinoria.listados.Clases;
using brinoria.txtbox.UserControls;
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using brinoria.interficies;
using brinoria.formul;
using brinoria.functions;
using brinoria.ewbase;

namespace brinoria.listados.Procesos
{
    /// <summary>
    /// Process entry point. Callers set the two option properties before calling _Process, because
    /// the nested renumerador copies them when it is created.
    /// </summary>
    public class RenumeracionIva : Clases.Procesos
    {
        /// <summary>
        /// When true, numbering continues after the previous ejercicio's last order instead of the
        /// stored counter of the current one. ComprobacionesPrevias requires it whenever the
        /// ejercicio is split.
        /// </summary>
        public bool SeguirOrdenEjercicioAnterior { get; set; }
        /// <summary>
        /// Passed to the data query that loads the records, so it decides which records come back
        /// to be renumbered.
        /// </summary>
        public bool RenumerarIvaComunitario { get; set; }

        /// <summary>
        /// These globals are read once, when the instance is built, so later changes to the session
        /// variables do not affect a running process.
        /// </summary>
        readonly DateTime _periodoIni = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodoini"));
        readonly DateTime _periodoFin = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodofin"));
        readonly string _ejercicioInvocacion = EW_GLOBAL._GetVariable("wc_any").ToString();
        readonly string _codigoEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
        readonly bool _ejercicioPartido = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_parti"));
        readonly string _nombreImpuesto = Convert.ToString(EW_GLOBAL._GetVariable("wc_iva"));

        /// <summary>
        /// Filled either from the dependency container or by the caller through the second
        /// constructor.
        /// </summary>
        IRenumeracionIvaDA _RenumeracionIvaDA = null;

        public RenumeracionIva() : base()
        {
            _ProcessSuccessful_Message = "Renumeración ejecutada con éxito.";
            _RenumeracionIvaDA = DependencyInjector.Instance.Retrieve<IRenumeracionIvaDA>();
        }

        /// <summary>
        /// Lets a caller supply its own data access instead of resolving it from
        /// DependencyInjector.
        /// </summary>
        public RenumeracionIva(IRenumeracionIvaDA accesoDatos) : base()
        {
            _RenumeracionIvaDA = accesoDatos;
            _ProcessSuccessful_Message = "Renumeración ejecutada con éxito.";
        }

        #region IMPLEMENTACIÓN INTERFAZ Iproceso
        /// <summary>
        /// Locks the filter controls. The company box is set to the session company and disabled,
        /// and the ejercicio and date ranges are disabled, because the process takes those values
        /// from the globals rather than from the filters.
        /// </summary>
        public override void _SetDefaultValues(Dictionary<string, object> toControlsFiltros = null, Dictionary<string, object> toControlsOpciones = null)
        {
            if (toControlsFiltros.ContainsKey("txtEmpresa"))
            {
                var loEmpresa = ((txtEmpresa)toControlsFiltros["txtEmpresa"]);
                loEmpresa._Codigo = _codigoEmpresa;
                loEmpresa.Enabled = false;
            }
            if (toControlsFiltros.ContainsKey("txtEjercicioDesdeHasta")) ((txtEjercicioDesdeHasta)toControlsFiltros["txtEjercicioDesdeHasta"]).Enabled = false;
            if (toControlsFiltros.ContainsKey("txtFechaDesdeHasta")) ((txtFechaDesdeHasta)toControlsFiltros["txtFechaDesdeHasta"]).Enabled = false;
        }

        /// <summary>
        /// Checks run first and have no side effects; on failure they leave _Error_Message set and
        /// nothing is touched. Renumbering starts only when every backup succeeded, so a failed
        /// backup returns false before any record changes.
        /// </summary>
        public override bool _Process()
        {
            bool Resultado = true;
            if(!ComprobacionesPrevias())
            {
                return false;
            }
            if (!RealizarCopiaDeSeguridad())
            {
                Resultado = false;
            }
            if (Resultado && !EjecutarRenumeracion())
            {
                Resultado = false;
            }
            return Resultado;
        }
        #endregion

        /// <summary>
        /// Ejercicios whose data is backed up before renumbering, as returned by the data layer for
        /// the split flag and the invocation ejercicio.
        /// </summary>
        private IEnumerable<string> GetEjercicios()
        {
            return _RenumeracionIvaDA.GetEjercicios(_ejercicioPartido, _ejercicioInvocacion);
        }

        private bool EjecutarRenumeracion()
        {
            // Runs the whole renumbering. Errors are handled and rolled back inside Execute, so
            // this method reports success only when Execute committed the changes.
            RenumeradorIvaSoportado loRenumerador = new RenumeradorIvaSoportado(_RenumeracionIvaDA, SeguirOrdenEjercicioAnterior, RenumerarIvaComunitario);
            loRenumerador.Execute();
            return loRenumerador.Ejecutado;
        }

        /// <summary>
        /// Checks stop at the first failure, and each failure sets _Error_Message. For example, a
        /// split ejercicio with SeguirOrdenEjercicioAnterior false passes the first three checks
        /// and is rejected by the last one. A split ejercicio with the option true skips both inner
        /// checks, because each of them requires a non-split ejercicio.
        /// </summary>
        private bool ComprobacionesPrevias()
        {
            if (!Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_normal")))
            {
                _Error_Message = "Operación no válida para empresas consolidadas.";
                return false;
            }
            if (TodosLosPeriodosLiquidados())
            {
                _Error_Message = "Todos los periodos del " + _nombreImpuesto + " soportado ya estan liquidados" + Environment.NewLine +
                        "Por tanto no se podrá hacer una renumeración del " + _nombreImpuesto + " soportado" + Environment.NewLine + Environment.NewLine +
                        "Para hacer una renumeración debe desliquidar el período " + Environment.NewLine + "que desea renumerar y volver a aplicar el proceso.";
                return false;
            }
            if (SeguirOrdenEjercicioAnterior)
            {
                // Without a split ejercicio, continuing the numbering needs an ejercicio before
                // the invocation one to continue from.
                if(!ExisteEjercicioAnterior(_ejercicioInvocacion) && !_ejercicioPartido)
                {
                    _Error_Message = "No hay ejercicio anterior a " + _ejercicioInvocacion + ", no se puede seguir la numeración.";
                    return false;
                }
                // Continuing the numbering is refused on a non-split ejercicio as soon as any
                // single period is liquidated, which is stricter than the all-liquidated check
                // above.
                if (!_ejercicioPartido && AlgunPeriodoLiquidado())
                {
                    _Error_Message = "No se puede seguir la numeración ya que existen períodos liquidados.";
                    return false;
                }
            }
            // A split ejercicio can only be renumbered by continuing from the previous ejercicio's
            // order.
            if (_ejercicioPartido && !SeguirOrdenEjercicioAnterior)
            {
                _Error_Message = "Al trabajar con ejercicio partido es necesario tener activada la opción de " +
                                "'" + "Renumerar a partir del último orden del ejercicio anterior" + "'" + " del proceso de renumeración de " + _nombreImpuesto + " soportado.";
                return false;
            }

            return true;
        }

        private bool TodosLosPeriodosLiquidados()
        {
            return _RenumeracionIvaDA.TodosLosPeriodosLiquidados();
        }

        private bool AlgunPeriodoLiquidado()
        {
            return _RenumeracionIvaDA.AlgunPeriodoLiquidado();
        }

        private bool ExisteEjercicioAnterior(string tcEjercicio)
        {
            return _RenumeracionIvaDA.ExisteEjercicioAnterior(tcEjercicio);
        }

        /// <summary>
        /// Backs up the ejercicios in ascending string order and stops at the first failure. The
        /// message box appears only when the failed backup left a non-blank _Error_Message.
        /// </summary>
        private bool RealizarCopiaDeSeguridad()
        {
            foreach (var ejer in GetEjercicios().OrderBy(ejer => ejer))
            {
                if(! RealizarCopiaDeSeguridad_Execute(ejer))
                {
                    if (!string.IsNullOrWhiteSpace(_Error_Message)) FUNCTIONS._MessageBox("No se ha podido realizar la copia de seguridad.");
                    return false;
                }
            }
            return true;
        }
        private bool RealizarCopiaDeSeguridad_Execute(string tcEjercicio)
        {
            // The backup name joins a fixed prefix, the common database name, the company and the
            // ejercicio with underscores, and ends with a trailing underscore.
            string lcNombreWDB = "RenumeracionIva_" + _RenumeracionIvaDA.ObtenerDbComunes + "_" + _codigoEmpresa + "_" + tcEjercicio + "_";
            return _RenumeracionIvaDA.RealizarCopiaDeSeguridad(lcNombreWDB, _codigoEmpresa, tcEjercicio);
        }
       
        /// <summary>
        /// Performs the renumbering inside one transaction. Ejecutado tells the caller whether that
        /// transaction was committed.
        /// </summary>
        private class RenumeradorIvaSoportado
        {
            /// <summary>
            /// Record groups by TipoRegistro. A group stays null when no loaded record has that
            /// type, and Execute skips null groups.
            /// </summary>
            private RegistrosIvaRenumerables Normales;
            private RegistrosIvaRenumerables Comunitarios;
            private RegistrosIvaRenumerables Especiales;
            private IGestorDeContadoresDeOrden CalculadorDeOrden;

            private readonly string EmpresaActual = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
            private readonly string EjercicioActual = Convert.ToString(EW_GLOBAL._GetVariable("wc_any"));
            private readonly bool EjercicioPartido = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_parti"));
            private readonly DateTime _periodoIni = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodoini"));
            private readonly bool RenumerarIVAcomunitario;
            private readonly bool SeguirOrdenAnterior;
            private IRenumeracionIvaDA AccesoDatos;

            /// <summary>
            /// Ejercicio currently being worked on. It stays empty until ObtenerGestorDeContadores
            /// or ObtenerDatos sets it.
            /// </summary>
            private string _ejercicioDeTrabajo = string.Empty;

            /// <summary>
            /// Set to true only in the commit branch of Execute.
            /// </summary>
            public bool Ejecutado { get; private set; }
            
            private RenumeradorIvaSoportado()
            {
            }

            public RenumeradorIvaSoportado(IRenumeracionIvaDA dataAccess, bool tlSeguirNumeracion, bool tlRenumerarIvaComunitario) : this() 
            {
                AccesoDatos = dataAccess;
                SeguirOrdenAnterior = tlSeguirNumeracion;
                RenumerarIVAcomunitario = tlRenumerarIvaComunitario;
            }


            /// <summary>
            /// Execute calls this before ObtenerDatos, while the working ejercicio is still empty,
            /// so the counters are built for EjercicioActual and not for the previous ejercicio
            /// that ObtenerDatos also loads.
            /// </summary>
            private IGestorDeContadoresDeOrden ObtenerGestorDeContadores()
            {
                if (string.IsNullOrWhiteSpace(_ejercicioDeTrabajo)) _ejercicioDeTrabajo = EjercicioActual;
                return new GestorDeContadoresDeOrden(AccesoDatos, _ejercicioDeTrabajo, EmpresaActual) { SeguirOrdenEjercicioAnterior = SeguirOrdenAnterior };
            }

            /// <summary>
            /// Comprueba si se procesa el ejercicio de invocación.
            /// </summary>
            private bool ProcesandoEjercicioDeInvocacion()
            {
                // True when the working ejercicio equals the session ejercicio. ObtenerDatos uses
                // this to flag the previous ejercicio's rows for displacement.
                return EjercicioActual.CompareTo(_ejercicioDeTrabajo) == 0;
            }

            /// <summary>
            /// With a split ejercicio and an existing previous one, the list is previous then
            /// current. This order leaves _ejercicioDeTrabajo on the current ejercicio after
            /// ObtenerDatos has looped over it.
            /// </summary>
            private IEnumerable<string> GetEjercicios()
            {
                if (EjercicioPartido && AccesoDatos.ExisteEjercicioAnterior(EjercicioActual))
                {
                    // tenemos los ejercicios en orden de operación ASCENDENTE
                    string ejercicioAnterior = AccesoDatos.GetEjercicioAnterior(EjercicioActual);
                    return new List<string> { ejercicioAnterior, EjercicioActual };
                }
                return new List<string> { EjercicioActual }; 
            }

            /// <summary>
            /// Runs the steps in a fixed order: begin the transaction, build the counters, load the
            /// data, then renumber normal, comunitario and each especial serie. Any exception is
            /// logged through Registrar_Error and the whole transaction is rolled back. The
            /// exception is not rethrown, so callers must read Ejecutado.
            /// </summary>
            public void Execute()
            {
                bool Exito = true;
                try
                {
                    AccesoDatos.SQLBegin();
                    CalculadorDeOrden = ObtenerGestorDeContadores();
                    ObtenerDatos();

                    Normales?.Renumerar(CalculadorDeOrden.ObtenerContadorNormal());
                    Comunitarios?.Renumerar(CalculadorDeOrden.ObtenerContadorComunitario());

                    if (Especiales != null)
                    {
                        // Each distinct SerieSopor gets its own counter, so especial records are
                        // numbered independently per serie.
                        Especiales.Select(loEle => loEle.SerieSopor).Distinct().ToList().ForEach(s =>
                        {
                            RenumerarSerie(s);
                        });
                    }
                    // Returning here still runs the finally block, which commits because Exito is
                    // still true.
                    return;
                }
                catch (Exception ex)
                {
                    Exito = false;
                    AccesoDatos.Registrar_Error(ex);
                    return;
                }
                finally
                {
                    if (Exito)
                    {
                        AccesoDatos.SQLCommit();
                        Ejecutado = true;
                    }
                    else
                    {
                        AccesoDatos.SQLRollback();
                    }
                }
            }

            /// <summary>
            /// Copies the serie's records into a fresh collection. Renumerar drains its own queue,
            /// so Especiales stays intact and later series can still find their records in it.
            /// </summary>
            private void RenumerarSerie(string tcSerie)
            {
                List<IRegistroIvaRenumerable> listilla = Especiales.Where(loEle => loEle.SerieSopor == tcSerie).ToList();
                if (listilla.Any())
                {
                    new RegistrosIvaRenumerables(listilla).Renumerar(CalculadorDeOrden.ObtenerContadorEspecial(tcSerie));
                }
            }

            private bool ExisteEjercicioAnterior()
            {
                return Periodos.Instancia.ExisteEjercicioAnteriorAl(EjercicioActual);
            }
            /// <summary>
            /// True when every row of the IVA periods table has liquidado false; an empty table
            /// also gives true.
            /// </summary>
            private bool NingunPeriodoLiquidado()
            {
                return CONTABILIDAD._PeriodosIVA(true).AsEnumerable().Cast<DataRow>().All(loRow => loRow.Field<bool>("liquidado") == false);
            }

            /// <summary>
            /// Loads each ejercicio in turn and merges the rows into one collection before
            /// splitting it by TipoRegistro. Only the exact values NORMAL, COMUNITARIO and ESPECIAL
            /// are kept, and rows with any other type are dropped. If no ejercicio returns rows, an
            /// exception reaches Execute, which rolls back and leaves Ejecutado false.
            /// </summary>
            private void ObtenerDatos()
            {
                DataTable tabla = new DataTable();
                RegistrosIvaRenumerables Registros = null;

                foreach (var ejer in GetEjercicios())
                {
                    _ejercicioDeTrabajo = ejer;
                    // True for the previous ejercicio of a split year, false for the session
                    // ejercicio.
                    bool Desplazamiento = (!ProcesandoEjercicioDeInvocacion());
                    tabla = AccesoDatos.ObtenerRegistrosRenumerables(_ejercicioDeTrabajo, EmpresaActual, RenumerarIVAcomunitario, Desplazamiento, _periodoIni);
                    if (tabla.Rows.Count > 0)
                    {
                        RegistrosIvaRenumerables resultado = new RegistrosIvaRenumerables(tabla);
                        if (Registros == null)
                        {
                            // The first non-empty ejercicio starts the merged collection, and
                            // later ones are appended to it. Order does not matter here because
                            // Calcular sorts the records again.
                            Registros = new RegistrosIvaRenumerables(resultado.ToList());
                        }
                        else
                        {
                            Registros.AddRange(resultado.ToList());
                        }
                    }
                }

                if (Registros.Any())
                {
                    var registrosNormales = Registros.Where(loEle => loEle.TipoRegistro == "NORMAL").ToList();
                    if (registrosNormales.Any()) Normales = new RegistrosIvaRenumerables(registrosNormales);

                    var registrosComunitarios = Registros.Where(loEle => loEle.TipoRegistro == "COMUNITARIO").ToList();
                    if (registrosComunitarios.Any()) Comunitarios = new RegistrosIvaRenumerables(registrosComunitarios);

                    var registrosEspeciales = Registros.Where(loEle => loEle.TipoRegistro == "ESPECIAL").ToList();
                    if (registrosEspeciales.Any()) Especiales = new RegistrosIvaRenumerables(registrosEspeciales);

                    return;
                }
                throw new DataException();
            }
        }

        /// <summary>
        /// Picks the ContadorOrden subclass for each record group from
        /// SeguirOrdenEjercicioAnterior, the split-year flag and whether a previous ejercicio
        /// exists.
        /// </summary>
        private class GestorDeContadoresDeOrden : IGestorDeContadoresDeOrden
        {
            public string Ejercicio { get; set; }
            public string Empresa { get; set; }
            public bool SeguirOrdenEjercicioAnterior { get; set; }

            /// <summary>
            /// Read from globals at construction, independently of the Ejercicio and Empresa passed
            /// to the public constructor.
            /// </summary>
            private readonly bool TrabajoConEjercicioPartido = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_parti"));
            private readonly string EmpresaActual = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
            private readonly string EjercicioActual = Convert.ToString(EW_GLOBAL._GetVariable("wc_any"));
            IRenumeracionIvaDA AccesoDatos = null;

            /// <summary>
            /// Defaults to the session ejercicio and company.
            /// </summary>
            private GestorDeContadoresDeOrden()
            {
                Ejercicio = EjercicioActual;
                Empresa = EmpresaActual;
            }

            public GestorDeContadoresDeOrden(IRenumeracionIvaDA accesoDatos, string tcEjercicio, string tcEmpresa) 
            {
                AccesoDatos = accesoDatos;
                Ejercicio = tcEjercicio;
                Empresa = tcEmpresa;
            }

            /// <summary>
            /// Continuing from the previous ejercicio needs both the option and an existing
            /// previous ejercicio, and split years take the partido variant. In every other case
            /// the counter starts from the stored value of this ejercicio.
            /// </summary>
            public IContadorOrden ObtenerContadorNormal()
            {
                if (SeguirOrdenEjercicioAnterior && ExisteEjercicioAnterior(Ejercicio))
                {
                    if (TrabajoConEjercicioPartido)
                    {
                        return new ContadorOrdenNormalAnteriorEjercicioPartido(AccesoDatos, Ejercicio, Empresa);
                    }
                    return new ContadorOrdenNormalAnterior(AccesoDatos, Ejercicio, Empresa);
                }

                return new ContadorOrdenNormal(AccesoDatos, Ejercicio, Empresa);
            }

            /// <summary>
            /// Unlike the normal and especial choices, an enabled option always selects an Anterior
            /// variant, even when no previous ejercicio exists. Only the partido variant checks for
            /// a previous ejercicio.
            /// </summary>
            public IContadorOrden ObtenerContadorComunitario()
            {
                if (SeguirOrdenEjercicioAnterior)
                {
                    if (TrabajoConEjercicioPartido && ExisteEjercicioAnterior(Ejercicio))
                    {
                        return new ContadorOrdenComunitarioAnteriorEjercicioPartido(AccesoDatos, Ejercicio, Empresa);
                    }
                    return new ContadorOrdenComunitarioAnterior(AccesoDatos, Ejercicio, Empresa);
                }
                return new ContadorOrdenComunitario(AccesoDatos, Ejercicio, Empresa);
            }

            /// <summary>
            /// Same choice as ObtenerContadorNormal, but the counter is scoped to the given serie.
            /// </summary>
            public IContadorOrden ObtenerContadorEspecial(string tcSerieIvaSopor)
            {
                if (SeguirOrdenEjercicioAnterior && ExisteEjercicioAnterior(Ejercicio))
                {
                    if (TrabajoConEjercicioPartido)
                    {
                        return new ContadorOrdenEspecialAnteriorEjercicioPartido(AccesoDatos, Ejercicio, Empresa, tcSerieIvaSopor);
                    }
                    return new ContadorOrdenEspecialAnterior(AccesoDatos, Ejercicio, Empresa, tcSerieIvaSopor);
                }

                return new ContadorOrdenEspecial(AccesoDatos, Ejercicio, Empresa, tcSerieIvaSopor);
            }

            private bool ExisteEjercicioAnterior(string tcEjercicio)
            {
                return AccesoDatos.ExisteEjercicioAnterior(tcEjercicio);
            }
        }

        /// <summary>
        /// Queue of records numbered together with one counter. Renumerar empties the queue, so
        /// after it runs, enumerating the instance yields nothing.
        /// </summary>
        private class RegistrosIvaRenumerables : IEnumerable<IRegistroIvaRenumerable>
        {
            /// <summary>
            /// Por defecto el proceso ejecutará en multithread. 
            /// Poner a False para que lo haga linealmente.
            /// </summary>
            public bool Multithread { get; set; } = true;

            /// <summary>
            /// Default false, so a non-split ejercicio uses the single concatenated query unless a
            /// caller sets this.
            /// </summary>
            public bool QuerysIndividuales { get; set; }
			/// <summary>
			/// Counter set by Renumerar and used by Calcular and SetNewOrden.
			/// </summary>
			private IContadorOrden _contador;
            private readonly bool EjercicioPartido = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_parti"));

            private IRegistroIvaRenumerableDA DataAccess = DependencyInjector.Instance.Retrieve<IRegistroIvaRenumerableDA>();

            /// <summary>
            /// Enumerating a ConcurrentQueue works on a snapshot, so enumerating it while records
            /// are dequeued does not throw.
            /// </summary>
            private ConcurrentQueue<IRegistroIvaRenumerable> Registros = new ConcurrentQueue<IRegistroIvaRenumerable>();

            /// <summary>
            /// Wraps each row of the table as a RegistroIvaRenumerable, in row order.
            /// </summary>
            public RegistrosIvaRenumerables(DataTable tdtDatos)
            {
                tdtDatos.AsEnumerable().ToList().ForEach(row =>
                {
                    Registros.Enqueue(new RegistroIvaRenumerable(row));
                });
            }

            public RegistrosIvaRenumerables(List<IRegistroIvaRenumerable> tlisRegistros)
            {
                tlisRegistros.ForEach(item =>
                {
                    Registros.Enqueue(item);
                });
            }

            /// <summary>
            /// Appends to the end of the queue; Calcular sorts the records anyway.
            /// </summary>
            public void AddRange(List<IRegistroIvaRenumerable> tlisRegistros)
            {
                tlisRegistros.ForEach(item =>
                {
                    Registros.Enqueue(item);
                });
            }

            /// <summary>
            /// The order of steps is required: NewOrden is assigned first, then the updates run,
            /// then the counter's last number is stored. For example, a counter loaded at 57 with
            /// three distinct invoices assigns 58, 59 and 60, and ActualizarTabla stores 60.
            /// </summary>
            public void Renumerar(IContadorOrden toContador)
            {
                _contador = toContador;
                Calcular();
                _EjecutarOperaciones();
                _contador.ActualizarTabla();
            }

            private StringBuilder log = new StringBuilder();
            /// <summary>
            /// Chooses one of three execution paths and logs the timing. The queue is empty
            /// afterwards on every path that runs.
            /// </summary>
            public void _EjecutarOperaciones()
            {
                string[] ejercicios;
                log.AppendLine($"Iniciando proceso Multithread: {Multithread} Querys individuales {QuerysIndividuales}");
                Stopwatch stopWatch = new Stopwatch();
                stopWatch.Start();

                // An empty queue returns at once, without running any query or writing the trace.
                if (Registros.TryPeek(out var firstReg))
                {
					// Cogemos el primero para ejecutar las instrucciones y usar los datos para Log.
					ejercicios = new string[] { firstReg.Ejercicio };
                    log.AppendLine($"Lista de {firstReg.TipoRegistro} {firstReg.SerieSopor} con {Registros.Count} operaciones en thread {Thread.CurrentThread.ManagedThreadId} ");
                }
                else
                {
                    return;
                }

                // On a split ejercicio each record runs its own updates, tagged with its own
                // ejercicio. The concatenated path below passes only the first record's ejercicio.
                if (EjercicioPartido)
                {
                    while (Registros.TryDequeue(out IRegistroIvaRenumerable loOperacion))
                    {
                        loOperacion._Execute();
                    }
                }
                else if (QuerysIndividuales)
                {
                    while (Registros.TryDequeue(out IRegistroIvaRenumerable loOperacion))
                    {
                        if (Multithread) new Task(() => loOperacion._Execute());
                        else loOperacion._Execute();
                    }
                }
                else
                {
                    // Joins every record's queries into one string and runs them in one
                    // ExecuteUpdate, tagged only with the first record's ejercicio.
                    StringBuilder sbQuerySql = new StringBuilder();
                    while (Registros.TryDequeue(out IRegistroIvaRenumerable loOperacion))
                    {
                        sbQuerySql.Append(loOperacion._GetQuery());
                    }
                    if (Multithread)
                    {
                        // The task is started and waited on at once, so the caller still blocks
                        // until the update finishes.
                        var t = new Task(() => EjecutarInstruccionesConcatenadas(sbQuerySql.ToString(), ejercicios));
                        t.Start();
                        t.Wait();
                    }
                    else
                    {
                        EjecutarInstruccionesConcatenadas(sbQuerySql.ToString(), ejercicios);
                    }
                }

                stopWatch.Stop();
                log.AppendLine($"Ejecución finalizada {stopWatch.Elapsed.TotalMilliseconds} ms ");
                // The collected log is written to the trace only when a debugger is attached.
                Trace.WriteLineIf(Debugger.IsAttached, log.ToString());
            }

            private void EjecutarInstruccionesConcatenadas(string tcQuery, string[] taEjecicios)
            {
                log.AppendLine($"Ejecutando en thread {Thread.CurrentThread.ManagedThreadId} ... ");
                DataAccess.ExecuteUpdate(tcQuery, taEjecicios);
            }

            /// <summary>
            /// Ordenamos la lista de registros y asignamos a cada registro un indice de orden. 
            /// </summary>
            private string _ultimoRegistro = string.Empty;
            /// <summary>
            /// Does nothing on an empty queue and refuses to run without a counter. _ultimoRegistro
            /// is reset on every call, so one group's last key cannot carry over into another
            /// group.
            /// </summary>
            private void Calcular()
            {
                if (!Registros.Any()) return;
                if (_contador == null) throw new NotSupportedException("Contador NULL");

                _ultimoRegistro = string.Empty;
                // Sort keys are posting date, account, invoice number and ejercicio. LINQ's
                // OrderBy is stable, so full ties keep their queue order.
                Registros.OrderBy(e => e.Fecha_Asi)
                         .ThenBy(e => e.Cuenta)
                         .ThenBy(e => e.NumFra)
                         .ThenBy(e => e.Ejercicio)
                         .ToList()
                         .ForEach(registro =>
                         {
                             SetNewOrden(registro);
                         });
            }

            /// <summary>
            /// A record whose key matches the one just numbered gets the same number; otherwise the
            /// counter advances. For example, from 57, records keyed A, A, B get 58, 58, 59. Only
            /// adjacent records are compared, so two rows of one invoice separated by another
            /// record after sorting get different numbers.
            /// </summary>
            private void SetNewOrden(IRegistroIvaRenumerable toRegistro)
            {
                string loRegistro = toRegistro.ToString();

                // Comprobar si es el mismo o diferente registro
                if (_ultimoRegistro.CompareTo(loRegistro) == 0)
                {
                    toRegistro.SetNewOrden(_contador.NumeroActual());
                }
                else
                {
                    toRegistro.SetNewOrden(_contador.SumaNumero());
                    _ultimoRegistro = loRegistro;
                }
            }
            IEnumerator IEnumerable.GetEnumerator()
            {
                return GetEnumerator();
            }

            public IEnumerator<IRegistroIvaRenumerable> GetEnumerator()
            {
                return Registros.GetEnumerator();
            }
        }

        /// <summary>
        /// One loaded row plus its newly assigned order. It can update the database directly or
        /// return the SQL needed to do so.
        /// </summary>
        private class RegistroIvaRenumerable : IRegistroIvaRenumerable
        {
            /// <summary>
            /// Passed unchanged to the fracee and ivareper query builders.
            /// </summary>
            const int LONGITUD_FRA_VENTA = 10;

            public string TipoRegistro { get; private set; }
            public int OldOrden { get; private set; }
            public int NewOrden { get; private set; }
            public string Empresa { get; private set; }
            public string Cuenta { get; private set; }
            public DateTime Fecha { get; private set; }
            public DateTime Fecha_Asi { get; private set; }
            public string SerieSopor { get; private set; }
            public string Tipo_Iva { get; private set; }
            public string NumFra { get; private set; }
            public string Asi { get; private set; }
            public string AsiReper { get; private set; }
            public string Ejercicio { get; private set; }

            private IRegistroIvaRenumerableDA DataAccess = DependencyInjector.Instance.Retrieve<IRegistroIvaRenumerableDA>();

            private RegistroIvaRenumerable()
            {
            }

            /// <summary>
            /// A null row throws. Text columns are trimmed at the end, and NewOrden starts at -1 to
            /// mark that no number has been assigned yet.
            /// </summary>
            public RegistroIvaRenumerable(DataRow toRow)
            {
                if (toRow == null) throw new NotSupportedException();

                TipoRegistro = Convert.ToString(toRow["TIPOREG"]).TrimEnd();
                OldOrden = Convert.ToInt32(toRow["OldOrden"]);
                NewOrden = -1;
                Empresa = Convert.ToString(toRow["EMPRESA"]).TrimEnd();
                Cuenta = Convert.ToString(toRow["CUENTA"]).TrimEnd();
                Fecha = Convert.ToDateTime(toRow["FECHA"]);
                Fecha_Asi = Convert.ToDateTime(toRow["FECHA_ASI"]);
                SerieSopor = Convert.ToString(toRow["SERIESOPOR"]).TrimEnd();
                Tipo_Iva = Convert.ToString(toRow["TIPO_IVA"]).TrimEnd();
                NumFra = Convert.ToString(toRow["NUMFRA"]).TrimEnd();
                Asi = Convert.ToString(toRow["ASI"]).TrimEnd();
                AsiReper = Convert.ToString(toRow["ASIREPER"]).TrimEnd();
                Ejercicio = Convert.ToString(toRow["EJERCICIO"]).TrimEnd();
            }

            public void SetNewOrden(int tnNewOrder)
            {
                NewOrden = tnNewOrder;
            }

            /// <summary>
            /// Returns false when no number was assigned, and returns true without touching the
            /// database when the order is unchanged. Otherwise it returns the result of the iva
            /// sopor update.
            /// </summary>
            public bool _Execute()
            {
                if (NewOrden < 0) return false;
                if (OldOrden.CompareTo(NewOrden) == 0) return true;

                // Comunitario records also update the fracee and ivareper tables. The results of
                // those two updates are not checked, so the return value reflects only the first
                // update.
                if (ExecuteUpdateTablaIvaSopor())
                {
                    if (EsComunitario())
                    {
                        ExecuteUpdateTablaFracee();
                        ExecuteUpdateTablaIvareper();
                    }
                    return true;
                }
                return false;
            }

            /// <summary>
            /// Joins the three queries with spaces; for non-comunitario records the last two are
            /// empty strings. None of _Execute's early returns apply here, so the query is built
            /// even when the order is unchanged.
            /// </summary>
            public string _GetQuery()
            {
                string sql = string.Empty;
                sql += _GetQueryIvaSopor();
                sql += " ";
                sql += _GetQueryFracee();
                sql += " ";
                sql += _GetQueryIvaReper();
                return sql;
            }

            /// <summary>
            /// This key, ejercicio, company, account and invoice number, is what SetNewOrden
            /// compares to decide whether a record shares the previous number.
            /// </summary>
            public override string ToString()
            {
                return Ejercicio + " " + Empresa + " " + Cuenta + " " + NumFra;
            }

            private bool EsComunitario()
            {
                return TipoRegistro.CompareTo("COMUNITARIO") == 0;
            }

            /// <summary>
            /// Single-ejercicio array passed with each individual update.
            /// </summary>
            private string[] GetArrayEjercicios()
            {
                return new string[] { Ejercicio };
            }

            private bool ExecuteUpdateTablaIvaSopor()
            {
                if (DataAccess.ExecuteUpdate(_GetQueryIvaSopor(), GetArrayEjercicios())) return true;
                return false;
            }

            private bool ExecuteUpdateTablaFracee()
            {
                if (DataAccess.ExecuteUpdate(_GetQueryFracee(), GetArrayEjercicios())) return true;
                return false;
            }

            private bool ExecuteUpdateTablaIvareper()
            {
                if (DataAccess.ExecuteUpdate(_GetQueryIvaReper(), GetArrayEjercicios())) return true;
                return false;
            }

            /// <summary>
            /// The iva sopor update is addressed by the entry's Asi value; fracee and ivareper use
            /// the fields passed below.
            /// </summary>
            private string _GetQueryIvaSopor()
            {
                return DataAccess.GetQueryIvaSopor(NewOrden, Asi);
            }

            private string _GetQueryFracee()
            {
                string sql = string.Empty;
                if (EsComunitario())
                {
                    sql = DataAccess.GetQueryFracee(NewOrden, LONGITUD_FRA_VENTA, Empresa, NumFra, Cuenta);
                }
                return sql;
            }

            private string _GetQueryIvaReper()
            {
                string sql = string.Empty;
                if (EsComunitario())
                {
                    sql = DataAccess.GetQueryIvaReper(NewOrden, LONGITUD_FRA_VENTA, AsiReper);
                }
                return sql;
            }
        }

        /// <summary>
        /// Holds the running order number. Each subclass seeds it through Load in its constructor
        /// and persists the final value in ActualizarTabla.
        /// </summary>
        private abstract class ContadorOrden : IContadorOrden
        {
            private readonly string _ejercicio;
            private readonly string _empresa;
            /// <summary>
            /// Stays -1 until a subclass constructor replaces it with the result of Load.
            /// </summary>
            protected int _contador = -1;
            protected IRenumeracionIvaDA AccesoDatos;
            private ContadorOrden()
            {
            }

            public ContadorOrden(IRenumeracionIvaDA accesoDatos, string tcEjercicio, string tcEmpresa)
            {
                AccesoDatos = accesoDatos;
                _ejercicio = tcEjercicio;
                _empresa = tcEmpresa;
            }

            /// <summary>
            /// Seeds the counter directly, without calling Load.
            /// </summary>
            public ContadorOrden(IRenumeracionIvaDA accesoDatos, string tcEjercicio, string tcEmpresa, int tnContadorInicial)
            {
                AccesoDatos = accesoDatos;
                _ejercicio = tcEjercicio;
                _empresa = tcEmpresa;
                _contador = tnContadorInicial;
            }

            /// <summary>
            /// Pre-increments, so the first number handed out is the loaded value plus one.
            /// </summary>
            public int SumaNumero()
            {
                _contador++;
                return _contador;
            }

            public int NumeroActual()
            {
                return _contador;
            }

            public string GetEmpresa()
            {
                return _empresa;
            }

            public string GetEjercicio()
            {
                return _ejercicio;
            }

            public string GetEjercicioAnterior()
            {
                return AccesoDatos.GetEjercicioAnterior(_ejercicio);
            }

            /// <summary>
            /// January 1 of the ejercicio read as a year number. Convert.ToInt32 throws a
            /// FormatException when the ejercicio is not numeric.
            /// </summary>
            public DateTime InicioEjercicioNatural()
            {
                return new DateTime(Convert.ToInt32(_ejercicio), 1, 1);
            }


            // a implementar por la clase que herede
            public abstract void ActualizarTabla();

            public abstract int Load();
        }

        #region Normales
        /// <summary>
        /// Starts from the stored normal counter of this ejercicio and company, and writes the last
        /// used number back to it.
        /// </summary>
        private class ContadorOrdenNormal : ContadorOrden
        {
            public ContadorOrdenNormal(IRenumeracionIvaDA accesoDatos, string tcEjercicio, string tcEmpresa) : base(accesoDatos, tcEjercicio, tcEmpresa)
            {
                _contador = Load();
            }
            public override void ActualizarTabla()
            {
                AccesoDatos.ActualizarContadorNormal(NumeroActual(), GetEmpresa(), GetEjercicio());
            }

            public override int Load()
            {
                return AccesoDatos.LoadContadorOrdenNormal(GetEjercicio(), GetEmpresa());
            }
        }

        /// <summary>
        /// Starts from the previous ejercicio's normal order in a split year, with the displacement
        /// flag passed to the query. It writes back to this ejercicio's normal counter.
        /// </summary>
        private class ContadorOrdenNormalAnteriorEjercicioPartido : ContadorOrden
        {
            /// <summary>
            /// True when the year of the period start differs from the session ejercicio. C# runs
            /// field initializers before any constructor body, so Load already sees this value.
            /// </summary>
            bool DesplazamientoInverso = !(Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodoini")).Year == Convert.ToInt32(EW_GLOBAL._GetVariable("wc_any")));
            public ContadorOrdenNormalAnteriorEjercicioPartido(IRenumeracionIvaDA accesoDatos, string tcEjercicio, string tcEmpresa) : base(accesoDatos, tcEjercicio, tcEmpresa)
            {
                _contador = Load();
            }

            public override void ActualizarTabla()
            {
                AccesoDatos.ActualizarContadorNormal(NumeroActual(), GetEmpresa(), GetEjercicio());
            }

            public override int Load()
            {
                return AccesoDatos.LoadContadorOrdenNormalAnteriorEjercicioPartido(DesplazamientoInverso, GetEjercicio(), GetEmpresa());
            }
        }

        /// <summary>
        /// Starts from the previous ejercicio's normal order without a split year, and writes back
        /// to this ejercicio's normal counter.
        /// </summary>
        private class ContadorOrdenNormalAnterior : ContadorOrden
        {
            public ContadorOrdenNormalAnterior(IRenumeracionIvaDA accesoDatos, string tcEjercicio, string tcEmpresa) : base(accesoDatos, tcEjercicio, tcEmpresa)
            {
                _contador = Load();
            }

            public override void ActualizarTabla()
            {
                AccesoDatos.ActualizarContadorNormal(NumeroActual(), GetEmpresa(), GetEjercicio());
            }

            public override int Load()
            {
                return AccesoDatos.LoadContadorOrdenNormalAnterior(GetEjercicio(), GetEmpresa());
            }
        }
        #endregion

        #region Comunitarios
        /// <summary>
        /// Comunitario counterpart of ContadorOrdenNormal, reading and writing the comunitario
        /// counter.
        /// </summary>
        private class ContadorOrdenComunitario : ContadorOrden
        {
            public ContadorOrdenComunitario(IRenumeracionIvaDA accesoDatos, string tcEjercicio, string tcEmpresa) : base(accesoDatos, tcEjercicio, tcEmpresa)
            {
                _contador = Load();
            }
            public override void ActualizarTabla()
            {
                AccesoDatos.ActualizarContadorComunitario(NumeroActual(), GetEmpresa(), GetEjercicio());
            }

            public override int Load()
            {
                return AccesoDatos.LoadContadorOrdenComunitario(GetEjercicio(), GetEmpresa());
            }
        }

        /// <summary>
        /// Split-year comunitario counter seeded from the previous ejercicio. The displacement flag
        /// is computed the same way as in the normal split-year counter.
        /// </summary>
        private class ContadorOrdenComunitarioAnteriorEjercicioPartido : ContadorOrden
        {
            bool DesplazamientoInverso = !(Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodoini")).Year == Convert.ToInt32(EW_GLOBAL._GetVariable("wc_any")));
            public ContadorOrdenComunitarioAnteriorEjercicioPartido(IRenumeracionIvaDA accesoDatos, string tcEjercicio, string tcEmpresa) : base(accesoDatos, tcEjercicio, tcEmpresa)
            {
                _contador = Load();
            }

            public override void ActualizarTabla()
            {
                AccesoDatos.ActualizarContadorComunitario(NumeroActual(), GetEmpresa(), GetEjercicio());
            }

            public override int Load()
            {
                return AccesoDatos.LoadContadorOrdenComunitarioAnteriorEjercicioPartido(DesplazamientoInverso, GetEjercicio(), GetEmpresa());
            }
        }

        /// <summary>
        /// Comunitario counter seeded from the previous ejercicio's order.
        /// GestorDeContadoresDeOrden also chooses it when no previous ejercicio exists.
        /// </summary>
        private class ContadorOrdenComunitarioAnterior : ContadorOrden
        {
            public ContadorOrdenComunitarioAnterior(IRenumeracionIvaDA accesoDatos, string tcEjercicio, string tcEmpresa) : base(accesoDatos, tcEjercicio, tcEmpresa)
            {
                _contador = Load();
            }

            public override void ActualizarTabla()
            {
                AccesoDatos.ActualizarContadorComunitario(NumeroActual(), GetEmpresa(), GetEjercicio());
            }

            public override int Load()
            {
                return AccesoDatos.LoadContadorOrdenComunitarioAnterior(GetEjercicio(), GetEmpresa());
            }
        }

        #endregion

        #region Especiales
        /// <summary>
        /// Per-serie counter seeded from the stored especial counter of this ejercicio, company and
        /// serie.
        /// </summary>
        private class ContadorOrdenEspecial : ContadorOrden
        {
            private readonly string _serie;
            public ContadorOrdenEspecial(IRenumeracionIvaDA accesoDatos, string tcEjercicio, string tcEmpresa, string tcSerie) : base(accesoDatos, tcEjercicio, tcEmpresa)
            {
                // _serie must be assigned before Load, because Load passes it to the query.
                _serie = tcSerie;
                _contador = Load();
            }

            public override void ActualizarTabla()
            {
                AccesoDatos.ActualizarContadorEspecial(NumeroActual(), GetEmpresa(), _serie, GetEjercicio());
            }

            public override int Load()
            {
                return AccesoDatos.LoadContadorOrdenEspecial(GetEjercicio(), GetEmpresa(), _serie);
            }
        }

        /// <summary>
        /// Per-serie split-year counter seeded from the previous ejercicio, with the same
        /// displacement flag as the other partido counters.
        /// </summary>
        private class ContadorOrdenEspecialAnteriorEjercicioPartido : ContadorOrden
        {
            private readonly string _serie;
            bool DesplazamientoInverso = !(Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodoini")).Year == Convert.ToInt32(EW_GLOBAL._GetVariable("wc_any")));
            public ContadorOrdenEspecialAnteriorEjercicioPartido(IRenumeracionIvaDA accesoDatos, string tcEjercicio, string tcEmpresa, string tcSerie) : base(accesoDatos, tcEjercicio, tcEmpresa)
            {
                // Assigned before Load for the same reason as in ContadorOrdenEspecial.
                _serie = tcSerie;
                _contador = Load();
            }

            public override void ActualizarTabla()
            {
                AccesoDatos.ActualizarContadorEspecial(NumeroActual(), GetEmpresa(), _serie, GetEjercicio());
            }

            public override int Load()
            {
                return AccesoDatos.LoadContadorOrdenEspecialAnteriorEjercicioPartido(DesplazamientoInverso, GetEjercicio(), GetEmpresa(), _serie);
            }
        }

        /// <summary>
        /// Per-serie counter seeded from the previous ejercicio without a split year.
        /// </summary>
        private class ContadorOrdenEspecialAnterior : ContadorOrden
        {
            private readonly string _serie;
            public ContadorOrdenEspecialAnterior(IRenumeracionIvaDA accesoDatos, string tcEjercicio, string tcEmpresa, string tcSerie) : base(accesoDatos, tcEjercicio, tcEmpresa)
            {
                // Load reads _serie, so it is set first.
                _serie = tcSerie;
                _contador = Load();
            }

            public override void ActualizarTabla()
            {
                AccesoDatos.ActualizarContadorEspecial(NumeroActual(), GetEmpresa(), _serie, GetEjercicio());
            }

            public override int Load()
            {
                return AccesoDatos.LoadContadorOrdenEspecialAnterior(GetEjercicio(), GetEmpresa(), _serie);
            }
        }
        #endregion

        #region Interfaces
        /// <summary>
        /// Counter contract: SumaNumero advances and returns the number, NumeroActual repeats the
        /// last one, and ActualizarTabla persists it.
        /// </summary>
        private interface IContadorOrden
        {
            int SumaNumero();
            int NumeroActual();
            string GetEmpresa();
            string GetEjercicio();

            void ActualizarTabla();
            int Load();
        }

        /// <summary>
        /// Factory for the three counter kinds. SeguirOrdenEjercicioAnterior must be set before the
        /// Obtener methods are called, because each of them reads it.
        /// </summary>
        private interface IGestorDeContadoresDeOrden
        {
            bool SeguirOrdenEjercicioAnterior { get; set; }
            IContadorOrden ObtenerContadorNormal();
            IContadorOrden ObtenerContadorComunitario();
            IContadorOrden ObtenerContadorEspecial(string tcSerieIvaSopor);
        }



        /// <summary>
        /// Fields used to sort, group and split records by type and serie, plus the setter Calcular
        /// uses to assign the new order.
        /// </summary>
        private interface IRegistroIvaRenumerable : IOperacion, IQueryOperacion
        {
            string Ejercicio { get; }
            string TipoRegistro { get; }
            DateTime Fecha_Asi { get; }
            string Cuenta { get; }
            string NumFra { get; }
            string SerieSopor { get; }
            void SetNewOrden(int tnNewOrder);
        }
        #endregion


    }
}
