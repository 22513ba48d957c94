/*
 * Builds and posts the stock regularization closing entries. For each account whose level-3 group
 * is flagged CtaVaria, it loads the summed debit minus credit balance. When a caller has changed
 * an item's final amount, it posts two entries against the account's variation account: one
 * cancels the loaded balance and one sets the new one. Items loads lazily from the database;
 * _Generar checks the date, then creates and saves the entries one by one; FinalizarGeneracion
 * either shows them or deletes every saved entry on failure, and then reloads the balances. Each
 * saved entry is wrapped in AsientoCierreGenerado, whose NavegarAsientoOp opens it only while the
 * current year variable still matches, and AsientoTipo builds SQL fragments over the TIPO column.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Linq;
using brinoria.db;
using brinoria.functions;
using brinoria.@global;

namespace brinoria.contabilidad.Clases
{
    /// <summary>
    /// _lineasRegularizacion is the cache shared by Items, CargarDatos and Inicializar.
    /// _oAsientosGenerados collects the entries saved in the current run, for display or rollback.
    /// </summary>
    public class AsientoCierreRegularizacionExistencias : AsientoCierre
    {
        #region Variables

        /// <summary>
        /// Fallback variation account, read once per instance from the wc_varia global. The load
        /// query substitutes it for any account whose own VARIA column is an empty string.
        /// </summary>
        private readonly string _cuentaVariacionEstandar = Convert.ToString(EW_GLOBAL._GetVariable("wc_varia"));

        // Fecha del asiento. Por defecto, es la fecha fin del ejercicio seleccionado.
        private DateTime _dFechaAsiento = ewbase.Periodos.Instancia.GetPeriodo(Convert.ToString(EW_GLOBAL._GetVariable("wc_any"))).PeriodoFin;

        // Lista con el listado de datos.
        protected internal List<SaldoCuentaExistencias> _lineasRegularizacion;

        // Referencia del asiento.
        private interficies.IAsientos _oAsiento;

        #endregion Variables

        /// <summary>
        /// Returns the lines the entries would contain, without saving anything: for each item
        /// whose amounts differ, its initial-balance lines followed by its final-balance lines, in
        /// one flat list. An invalid date yields an empty list. _MostrarMensajes is set back to
        /// true afterwards, not to its earlier value. Unlike _GenerarAsiento, this keeps the
        /// account name in each line's _Definicion.
        /// </summary>
        public override List<interficies.IAsientosLinea> _ObtenerLineasVirtuales()
        {
            List<interficies.IAsientosLinea> _lineasVirtuales = new List<interficies.IAsientosLinea>();
            _MostrarMensajes = false;
            if (SePuedeGenerar())
            {
                foreach (var l in Items.Where(i => i.HayDiferenciaImporte()).ToList())
                {
                    var _lineasSaldoInicial = l.GetLineasSaldoInicial();
                    _lineasVirtuales.AddRange(_lineasSaldoInicial);
                    var _lineasSaldoFinal = l.GetLineasSaldoFinal();
                    _lineasVirtuales.AddRange(_lineasSaldoFinal);
                }
            }
            _MostrarMensajes = true;
            return _lineasVirtuales;
        }

        /// <summary>
        /// Company code, read from the wc_empresa global on each access; the load query restricts
        /// the joined entries to it.
        /// </summary>
        public string _Empresa
        {
            get
            {
                return Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
            }
        }

        public override DateTime _FechaAsiento
        {
            get
            {
                return _dFechaAsiento;
            }

            set
            {
                // Only the date part is kept, so a value of 31/12 at 18:30 is stored as 31/12 at
                // 00:00 before the fiscal-year and closed-month checks use it.
                DateTime fecha = new DateTime(value.Year, value.Month, value.Day);
                _dFechaAsiento = fecha;
            }
        }

        /// <summary>
        /// Colección con las líneas que componen el listado.
        /// </summary>
        public IEnumerable<SaldoCuentaExistencias> Items
        {
            get
            {
                // A failed or empty load leaves the cache null, so every later access runs the
                // query again and returns a new empty list until rows are found.
                if (_lineasRegularizacion == null)
                    CargarDatos();
                return _lineasRegularizacion ?? new List<SaldoCuentaExistencias>();
            }
            private set
            {
                _lineasRegularizacion = value.ToList();
            }
        }

        /// <summary>
        /// Selected row; VerRevision uses its Cuenta to pre-fill the review listing.
        /// </summary>
        public SaldoCuentaExistencias CurrentItem { get; set; }

        /// <summary>
        /// Referencia del asiento que inicialmente se genera en el proceso.
        /// </summary>
        private interficies.IAsientos _IAsiento
        {
            get
            {
                // Created on first read. ObtenerNuevoAsiento replaces it with a new instance for
                // every entry, so it refers only to the latest entry built.
                if (_oAsiento == null)
                    _oAsiento = new Asientos();
                return _oAsiento;
            }
            set
            {
                _oAsiento = value;
            }
        }

        /// <summary>
        /// Indica si no se quiere presentar la posibilidad de ver los resultados.
        /// </summary>
        public bool NoAsumirPresentarResultados { get; set; }

        #region Constructors

        /// <summary>
        /// Constructor de la clase.
        /// </summary>
        public AsientoCierreRegularizacionExistencias()
        {
            // _GenerarAsiento copies this concept into the _Definicion of every posted line,
            // replacing the account name.
            _ConceptoAsiento = "REGULARIZACIÓN DE EXISTENCIAS";
        }

        #endregion Constructors

        #region Public methods

        /// <summary>
        /// Clears the cached balances, the current entry and the generated list. The next Items
        /// access then reloads from the database, and earlier entries are no longer shown or rolled
        /// back.
        /// </summary>
        public void Inicializar()
        {
            _oAsiento = null;
            _lineasRegularizacion = null;
            _oAsientosGenerados = new List<interficies.IAsientoCierreGenerado>();
        }

        /// <summary>
        /// Método para generar los asientos correspondientes.
        /// </summary>
        /// <returns>Devuelve el resultado de la operación.</returns>
        public override bool _Generar(bool tlVerAsiento)
        {
            // The generated list is emptied first, so a later failure deletes only entries posted
            // in this run.
            _oAsientosGenerados.Clear();
            _MensajeError = string.Empty;
            if (!SePuedeGenerar())
                return false;

            bool ejecucionCorrecta = true;

            int nStep = 1;
            string message;

            // Only items whose final amount was changed after loading take part. Right after a
            // load, both amounts come from the same SQL sum, so nothing differs and the method
            // returns true without posting or reloading.
            var lDiferenciaImporte = Items.Where(i => i.HayDiferenciaImporte()).ToList();
            if (lDiferenciaImporte.Count > 0)
            {
                // The gauge has two steps per account, one per entry; with 3 accounts it runs from
                // 1 to 6.
                _ProcessBar.InitGauge(0, lDiferenciaImporte.Count * 2, "Generando asiento de regularización de existencias");
                foreach (SaldoCuentaExistencias c in lDiferenciaImporte)
                {
                    message = string.Format("Generando asiento de regularización de existencias ({0})", c.Cuenta);
                    _ProcessBar.UpdateGauge(nStep++, message);
                    // The && short-circuits, so once an entry fails no further entry is created,
                    // and the break then leaves the loop.
                    ejecucionCorrecta = ejecucionCorrecta && CrearNuevoAsiento(c.GetLineasSaldoInicial(), string.Format("Cuenta {0} saldo inicial", c.Cuenta));
                    _ProcessBar.UpdateGauge(nStep++, message);
                    ejecucionCorrecta = ejecucionCorrecta && CrearNuevoAsiento(c.GetLineasSaldoFinal(), string.Format("Cuenta {0} saldo final", c.Cuenta));

                    if (!ejecucionCorrecta)
                        break;
                }

                // Reached only when at least one account differs.
                FinalizarGeneracion(tlVerAsiento, ejecucionCorrecta);
            }
            return ejecucionCorrecta;
        }

        public void VerRevision()
        {
            // Opens the REV_AS listing; when an item is selected, its account is preset as the
            // value of the account-range filter.
            botones.Clases.btListados oRevision = new botones.Clases.btListados();
            oRevision._NombreListado = "REV_AS";

            if (CurrentItem != null)
                oRevision._SetDefaultValues("txtCuentaDesdeHasta", CurrentItem.Cuenta);

            oRevision.PerformClick();
        }

        /// <summary>
        /// Método para la validación de datos obligatorios.
        /// </summary>
        /// <returns>Devuelve el resultado de la validación.</returns>
        public override bool _Validar()
        {
            // Validation consists only of the date checks, so it also resets _MensajeError and
            // _ControlErrors.
            return SePuedeGenerar();
        }
        #endregion Public methods

        #region Private methods

        /// <summary>
        /// Checks that _FechaAsiento belongs to the fiscal year and is not in a closed month. Each
        /// failure sets _MensajeError and records it in _ControlErrors under _FechaAsiento. Both
        /// are cleared first, so errors from an earlier call never remain.
        /// </summary>
        private bool SePuedeGenerar()
        {
            _MensajeError = "";
            _ControlErrors.Clear();

            if (!FUNCTIONS._Fecha_Ejercicio(_FechaAsiento, true, false))
            {
                _MensajeError = "La fecha " + _FechaAsiento.ToShortDateString() + " no pertenece al ejercicio.";
                _ControlErrors.Add("_FechaAsiento", _MensajeError);
                return false;
            }

            // Verificar que la fecha introducida no pertenezca a un mes cerrado.
            if (FUNCTIONS._Comprovar_Mes_Cerrado(_FechaAsiento))
            {
                _MensajeError = "La fecha " + _FechaAsiento.ToShortDateString() + " pertenece a un mes que está cerrado.";
                _ControlErrors.Add("_FechaAsiento", _MensajeError);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Método para carga del listado de líneas que conforman el listado.
        /// </summary>
        private void CargarDatos()
        {
            DataTable tlRecords = new DataTable();

            // Level-3 groups flagged CtaVaria = 1 select the accounts by their first three
            // characters. The LEFT JOIN keeps accounts with no movements, and Coalesce turns their
            // sum into 0. IMPORTE and IMPORTE2 use the same expression, so each item starts with
            // equal amounts. There is no date or entry-type condition: for an account with rows
            // debe 1000 and haber 300, both amounts are 700.
            var tsSQL = "SELECT "
            + $"cuentas.codigo as CUENTA "
            + $",MAX(cuentas.nombre) as NOMBRE"
            + $", MAX(CASE WHEN (cuentas.VARIA = '') THEN {DB.SQLString(_cuentaVariacionEstandar, 0, ' ', false)} ELSE cuentas.VARIA END) as VARIA"
            + $", Coalesce(Sum(ASIENTOS.debe-ASIENTOS.haber),0) as IMPORTE"
            + $", Coalesce(Sum(ASIENTOS.debe-ASIENTOS.haber),0) as IMPORTE2 " +
                "FROM " +
            $"{DB.SQLDatabase("GESTION", "NIVEL3")} " +
            $"INNER JOIN {DB.SQLDatabase("GESTION", "CUENTAS")} CUENTAS ON Nivel3.codigo = LEFT(Cuentas.codigo, 3) " +
            $"LEFT JOIN {DB.SQLDatabase("GESTION", "ASIENTOS")} ASIENTOS ON Nivel3.codigo = LEFT(ASIENTOS.cuenta, 3) and ASIENTOS.CUENTA = CUENTAS.CODIGO AND ASIENTOS.EMPRESA = {DB.SQLString(_Empresa, 0, ' ', false)} " +
            $"WHERE Nivel3.CtaVaria = 1 GROUP BY cuentas.codigo ";

            // Only a query that returns rows replaces the cache. On an error or an empty result,
            // the previous list stays in place and _MensajeError says why.
            if (DB.SQLExec(tsSQL, ref tlRecords))
            {
                if (tlRecords.Rows.Count > 0)
                {
                    _lineasRegularizacion = new List<SaldoCuentaExistencias>();
                    tlRecords.AsEnumerable().ToList().ForEach(r =>
                    {
                        _lineasRegularizacion.Add(new SaldoCuentaExistencias(r));
                    });
                }
                else
                {
                    _MensajeError = "No se han encontrado datos de regularización de existencias.";
                }
            }
            else
            {
                _MensajeError = "Se ha producido un error durante la recuparacion de datos de la BBDD.";
            }
        }

        /// <summary>
        /// Método que genera y prepara el nuevo asiento para poder generarlo
        /// </summary>
        /// <returns>Devuelve el nuevo asiento.</returns>
        private interficies.IAsientos ObtenerNuevoAsiento()
        {
            // A new IAsientos instance is created for every entry; _New prepares it before the
            // lines of the entry are added.
            _IAsiento = new Asientos();
            _IAsiento._New(eTipoOrigenAsiento.Defecto);
            _IAsiento._Fecha = _FechaAsiento;
            // Entries posted here get tipo 5, one of the values that AsientoTipo includes in its
            // tlNormal group.
            _IAsiento._Tipo = "5";
            _IAsiento._Tipo_mov = 0;
            return _IAsiento;
        }

        /// <summary>
        /// Método para grabar el asiento generado y añadirlo a la colección con los asientos generados.
        /// </summary>
        /// <param name="loAsiento">Asiento para grabar.</param>
        /// <param name="descripcionOperacion">Descripción de la operación que ha generado el asiento.</param>
        /// <returns>Devuelve el resultado de la operación.</returns>
        private bool GrabarAsiento(interficies.IAsientos loAsiento, string descripcionOperacion)
        {
            // Starts as false, so a null entry or one with no lines returns false with the generic
            // message.
            bool ejecucionCorrecta = false;

            if (loAsiento != null && loAsiento._Lineas.Count > 0)
            {
                ejecucionCorrecta = loAsiento._Save();
                // When a save fails with a message, the message moves to _MensajeError and is
                // cleared on the entry.
                if (!ejecucionCorrecta && !string.IsNullOrWhiteSpace(loAsiento._Mensaje_Error))
                {
                    _MensajeError = loAsiento._Mensaje_Error;
                    loAsiento._Mensaje_Error = "";
                }
                else
                {
                    // Saved entries are wrapped and collected here; FinalizarGeneracion later
                    // shows, unloads or deletes them from this list.
                    var loAsientoCierreGenerado = new AsientoCierreGenerado(loAsiento) { Categoria = "Regularización existencias", Descripcion = "Asiento de regularización de existencias" };
                    _oAsientosGenerados.Add(loAsientoCierreGenerado);
                }
            }
            else
            {
                _MensajeError = "No se ha podido generar el asiento o está vacio.";
            }
            return ejecucionCorrecta;
        }

        /// <summary>
        /// A null or empty line set counts as success with nothing saved. This is the path for an
        /// account whose loaded balance is 0, because GetLineasSaldoInicial returns no lines for
        /// it.
        /// </summary>
        private bool CrearNuevoAsiento(IEnumerable<interficies.IAsientosLinea> lineas, string descripcionOperacion)
        {
            bool ejecucionCorrecta = true;
            if (lineas != null && lineas.Count() > 0)
            {
                interficies.IAsientos loAsiento = _GenerarAsiento(lineas);
                ejecucionCorrecta = GrabarAsiento(loAsiento, descripcionOperacion);
            }
            return ejecucionCorrecta;
        }

        /// <summary>
        /// Builds a new entry and adds the given lines to it, after overwriting each line's
        /// _Definicion with _ConceptoAsiento; the line objects themselves are changed, not copies.
        /// </summary>
        private interficies.IAsientos _GenerarAsiento(IEnumerable<interficies.IAsientosLinea> lineas)
        {
            interficies.IAsientos loAsiento = ObtenerNuevoAsiento();
            foreach (var linea in lineas)
            {
                linea._Definicion = _ConceptoAsiento;
                loAsiento._AddLinea(linea);
            }
            return loAsiento;
        }

        /// <summary>
        /// On success, messages appear only while _MostrarMensajes is true, and _DescargarDatos
        /// runs on every saved entry. On failure, every entry saved in this run is deleted. In both
        /// cases the balances are reloaded, so after a success each item holds the new balance in
        /// both amounts and no longer differs.
        /// </summary>
        private void FinalizarGeneracion(bool tlVerAsiento, bool ejecucionCorrecta)
        {
            if (ejecucionCorrecta)
            {
                if (_MostrarMensajes)
                {
                    if (tlVerAsiento)
                        PresentarResultados();
                    else
                        FUNCTIONS._MessageBox("El proceso ha finalizado correctamente.");
                }

                // Descargar los datos creados para evitar fallos en los asientos de gestión de cuentas bancarias.
                _oAsientosGenerados.ForEach(a => { a.Asiento._DescargarDatos(); });
            }
            else //Si se produce algún error, habrá que borrar los asientos creados previamente.
            {
                OperacionFallidaBorrarAsientos();
            }
            CargarDatos();
        }

        private void PresentarResultados()
        {
            // With more than one entry, a selection form lists them and opens each chosen entry
            // until the user cancels or selects nothing. Exactly one entry opens directly through
            // its Navegar. With none, nothing is shown.
            if (_oAsientosGenerados.Count > 1)
            {
                // Crear un DataTable para mostrar en el formulario de seleccionar.
                DataTable _tlAsientosGenerados = new DataTable();
                DataColumn _column = _tlAsientosGenerados.Columns.Add("NUMERO");
                _column.Caption = "Número";

                _column = _tlAsientosGenerados.Columns.Add("DESCRIPCION");
                _column.Caption = "Descripción";

                _column = _tlAsientosGenerados.Columns.Add("ASI");
                // ASI carries the key used to open the entry, but it is marked as not visible in
                // the grid.
                _column.ExtendedProperties.Add("NoVisible", true);

                foreach (AsientoCierreGenerado r in _oAsientosGenerados)
                {
                    DataRow tlRow = _tlAsientosGenerados.NewRow();
                    tlRow["NUMERO"] = r.Numero;
                    tlRow["ASI"] = r.Asi;
                    tlRow["DESCRIPCION"] = r.Descripcion;
                    _tlAsientosGenerados.Rows.Add(tlRow);
                }

                brinoria.formul.Forms.Seleccionar oForm = new brinoria.formul.Forms.Seleccionar();
                oForm._Titulo = "Seleccione el asiento que desea ver";
                oForm._Boto_Aceptar = true;
                oForm._Width = 580;
                oForm._Height = 300;
                oForm._Texto_Aceptar = "&Ver asiento";
                oForm._Texto_Cancelar = "&Salir";
                oForm._Solo_lectura = true;
                oForm._Redimensionable = false;
                oForm._DataTable = _tlAsientosGenerados;

                while (DialogResult.OK == oForm.ShowDialog() && oForm._DataRowSelect != null)
                {
                    // The entry is reopened from its ASI key rather than taken from the generated
                    // list.
                    Asientos asiento = new Asientos(Convert.ToString(oForm._DataRowSelect["ASI"]), eTipoOrigenAsiento.Defecto);
                    asiento._Show();
                }
            }
            else if (_oAsientosGenerados.Count == 1)
            {
                _oAsientosGenerados.First().Navegar._Execute();
            }
        }

        private void OperacionFallidaBorrarAsientos()
        {
            // Deletes only entries that reached the generated list, that is, those saved before
            // the failure.
            _oAsientosGenerados.ForEach(a => { a.Asiento._Delete(); });
        }

        private void AnyadirLineaRegularizacion(DataRow r)
        {
            _lineasRegularizacion.Add(new SaldoCuentaExistencias(r));
        }
        #endregion Private methods

        #region Underclasses
        /// <summary>
        /// One account's loaded balance (ImporteInicial) and its target balance (ImporteFinal), the
        /// only amount that can be set from outside. Both are debe minus haber, so a positive value
        /// is a debit balance and a negative one a credit balance.
        /// </summary>
        public class SaldoCuentaExistencias
        {
            public string Cuenta { get; private set; }

            public string CuentaVariacion { get; private set; }

            public string Nombre { get; private set; }

            public decimal ImporteInicial { get; private set; }

            public decimal ImporteFinal { get; set; }

            private SaldoCuentaExistencias()
            {
            }

            /// <summary>
            /// Reads the columns of the CargarDatos query by name; both amounts come from the same
            /// sum.
            /// </summary>
            public SaldoCuentaExistencias(DataRow row) : this()
            {
                this.Cuenta = Convert.ToString(row["CUENTA"]);
                this.Nombre = Convert.ToString(row["NOMBRE"]);
                this.CuentaVariacion = Convert.ToString(row["VARIA"]);
                this.ImporteInicial = Convert.ToDecimal(row["IMPORTE"]);
                this.ImporteFinal = Convert.ToDecimal(row["IMPORTE2"]);
            }

            public bool HayDiferenciaImporte()
            {
                // decimal.Equals compares values, so 700 and 700.00 count as equal.
                return !ImporteInicial.Equals(ImporteFinal);
            }

            /// <summary>
            /// Cancels the loaded balance against the variation account, and a zero balance returns
            /// no lines. For ImporteInicial 1200, the account gets Haber 1200 and the variation
            /// account Debe 1200. For -1200 the sides swap, with Debe on the account and Haber on
            /// the variation account. Either way, the account's balance reaches 0.
            /// </summary>
            public IEnumerable<interficies.IAsientosLinea> GetLineasSaldoInicial()
            {
                decimal lSaldo = Math.Abs(ImporteInicial);
                if (lSaldo.Equals(0M))
                {/// No procede incluir este tipo de asientos.
                    return new List<interficies.IAsientosLinea>();
                }

                interficies.IAsientosLinea oLineaSaldoInicialPrincipal = new AsientosLinea()
                {
                    _Cuenta = this.Cuenta,
                    _Definicion = this.Nombre
                };

                interficies.IAsientosLinea oLineaSaldoInicialVaria = new AsientosLinea()
                {
                    _Cuenta = this.CuentaVariacion,
                    _Definicion = this.Nombre
                };

                if (this.SaldoInicialNegativo())
                {
                    oLineaSaldoInicialPrincipal._Debe = lSaldo;
                    oLineaSaldoInicialVaria._Haber = lSaldo;
                }
                else
                {
                    oLineaSaldoInicialPrincipal._Haber = lSaldo;
                    oLineaSaldoInicialVaria._Debe = lSaldo;
                }

                var lineasSaldoInicial = new List<interficies.IAsientosLinea>() { oLineaSaldoInicialPrincipal, oLineaSaldoInicialVaria };
                return lineasSaldoInicial;
            }

            /// <summary>
            /// Posts the target balance with the amount |ImporteFinal|. Across the four branches,
            /// the sides depend only on the sign of ImporteFinal. For 900, the account gets Debe
            /// 900 and the variation account Haber 900; for -900, the account gets Haber. A final
            /// amount of 0 still yields both lines, each with 0. With 1200 loaded and 900 final,
            /// the two entries leave the account at 900 and the variation account at a net Debe of
            /// 300.
            /// </summary>
            public IEnumerable<interficies.IAsientosLinea> GetLineasSaldoFinal()
            {
                decimal lSaldo = Math.Abs(ImporteFinal);

                interficies.IAsientosLinea oLineaSaldoFinalPrincipal = new AsientosLinea()
                {
                    _Cuenta = this.Cuenta,
                    _Definicion = this.Nombre
                };

                interficies.IAsientosLinea oLineaSaldoFinalVaria = new AsientosLinea()
                {
                    _Cuenta = this.CuentaVariacion,
                    _Definicion = this.Nombre
                };

                if (this.SaldoInicialNegativo() && this.SaldoFinalNegativo())
                {
                    oLineaSaldoFinalVaria._Debe = lSaldo;
                    oLineaSaldoFinalPrincipal._Haber = lSaldo;
                }
                else if (this.SaldoInicialNegativo() && !this.SaldoFinalNegativo())
                {
                    oLineaSaldoFinalVaria._Haber = lSaldo;
                    oLineaSaldoFinalPrincipal._Debe = lSaldo;
                }
                else if (!this.SaldoInicialNegativo() && this.SaldoFinalNegativo())
                {
                    oLineaSaldoFinalVaria._Debe = lSaldo;
                    oLineaSaldoFinalPrincipal._Haber = lSaldo;
                }
                else
                {
                    oLineaSaldoFinalVaria._Haber = lSaldo;
                    oLineaSaldoFinalPrincipal._Debe = lSaldo;
                }

                // The variation-account line comes first here, the reverse of the order used for
                // the initial-balance lines.
                var lineasSaldoFinal = new List<interficies.IAsientosLinea>() { oLineaSaldoFinalVaria, oLineaSaldoFinalPrincipal };
                return lineasSaldoFinal;
            }

            private bool SaldoInicialNegativo()
            {
                // Zero is not negative, so a zero balance takes the non-negative branches.
                return this.ImporteInicial.CompareTo(0M) < 0;
            }

            private bool SaldoFinalNegativo()
            {
                return this.ImporteFinal.CompareTo(0M) < 0;
            }
        }
        #endregion Underclasses
    }

    /// <summary>
    /// Record of one saved entry. Its number and first-line key are read once at construction, the
    /// year defaults to the wc_any global at creation time, and Navegar opens the entry.
    /// </summary>
    public class AsientoCierreGenerado : interficies.IAsientoCierreGenerado
    {
        private string _cEjercicio = Convert.ToString(EW_GLOBAL._GetVariable("wc_any")); //EJERCICIOS
        private string _cAsi; //varchar
        private interficies.IAsientos _oAsiento; // Referencia del asiento del que se obtenen los datos.
        private int _nNumero;

        #region Propiedades

        /// <summary>
        /// Ejercicio al que pertenece.
        /// </summary>
        public string Ejercicio
        {
            get
            {
                return _cEjercicio;
            }
            set
            {
                _cEjercicio = value;
            }
        }

        /// <summary>
        /// Clave al que pertenece.
        /// </summary>
        public string Asi
        {
            get
            {
                return _cAsi;
            }
        }

        /// <summary>
        /// Número al que pertenece.
        /// </summary>
        public int Numero
        {
            get
            {
                return _nNumero;
            }
            set
            {
                _nNumero = value;
            }
        }

        public interficies.IAsientos Asiento
        {
            get
            {
                return _oAsiento;
            }
        }

        public bool Visible { get; set; } = true;

        public string Categoria { get; set; }

        public string Descripcion { get; set; }

        public interficies.IOperacionAsientoCierre Navegar { get; set; }

        #endregion Propiedades

        #region Constructors

        public AsientoCierreGenerado(interficies.IAsientos asiento, string ejercicio = "")
        {
            _oAsiento = asiento;
            _nNumero = _oAsiento._Numero;
            // The cast requires the concrete Asientos type; any other IAsientos implementation
            // throws InvalidCastException here.
            _cAsi = ((Asientos)_oAsiento)._Asi_Primera_Linea();


            // A non-blank ejercicio argument replaces the default year before Navegar is built, so
            // navigation uses the passed year. Setting Ejercicio afterwards does not update
            // Navegar.
            if (!string.IsNullOrWhiteSpace(ejercicio))
                this.Ejercicio = ejercicio;

            this.Navegar = new NavegarAsientoOp(this.Ejercicio, this.Asi);
        }

        #endregion Constructors

    }


    /// <summary>
    /// Clase para implementar la lógica para visualizar el asiento de cierre / apertura / etc...
    /// </summary>
    public class NavegarAsientoOp : interficies.IOperacionAsientoCierre
    {
        private string _asi = string.Empty;// Columna CLAVE de la tabla Asientos
        private string _ejercicio = string.Empty;

        #region Constructors

        public NavegarAsientoOp(string ejercicio, string asi)
        {
            this._ejercicio = ejercicio;
            this._asi = asi;
        }

        #endregion Constructors

        /// <summary>
        /// Método que se encarga de ejecutar la lógica necesaria para visualizar en detalle el asiento seleccionado, abriendo el formulario correspondiente.
        /// </summary>
        public void _Execute()
        {
            // Does nothing when the key is blank. The entry opens only if the wc_any global
            // currently equals the stored year; otherwise a message names that year.
            if (!string.IsNullOrWhiteSpace(_asi))
            {
                if (Convert.ToString(EW_GLOBAL._GetVariable("wc_any")).Equals(_ejercicio))
                {
                    Asientos asiento = new Asientos(_asi, eTipoOrigenAsiento.Defecto);
                    asiento._Show();
                }
                else
                {
                    FUNCTIONS._MessageBox("El asiento pertenece al ejercicio " + _ejercicio + ", no se puede visualizar.");
                }
            }
        }
    }

    /// <summary>
    /// Builds SQL condition fragments over the entry TIPO column from boolean flags.
    /// </summary>
    public static class AsientoTipo
    {
        /// <summary>
        /// Joins the chosen groups with OR, prefixed by tcAlias: tlNormal gives 0, 5, 6, 7 and 8;
        /// tlApertura gives 1 and 4; tlCierre gives 2 and 3. With no flag set, the result is an
        /// empty string. The fragment has no parentheses, and AND binds tighter than OR, so a
        /// caller that combines it with AND has to wrap it. Balances(false, true, true, "B") gives
        /// B.TIPO = 1 OR B.TIPO = 4 OR B.TIPO = 2 OR B.TIPO = 3.
        /// </summary>
        public static string Balances(bool tlNormal, bool tlApertura = false, bool tlCierre = false, string tcAlias = "A")
        {
            string result = string.Empty;
            if (tlNormal)
            {
                result += $" {tcAlias}.TIPO = 0 OR {tcAlias}.TIPO = 5 OR {tcAlias}.TIPO = 6 OR {tcAlias}.TIPO = 7 OR {tcAlias}.TIPO = 8 ";
            }

            if (tlApertura)
            {
                // The OR separator is added only when an earlier group is already present, so the
                // fragment never starts with OR.
                result += (!string.IsNullOrWhiteSpace(result) ? " OR " : "") + $" {tcAlias}.TIPO = 1 OR {tcAlias}.TIPO = 4 ";
            }

            if (tlCierre)
            {
                result += (!string.IsNullOrWhiteSpace(result) ? " OR " : "") + $" {tcAlias}.TIPO = 2 OR {tcAlias}.TIPO = 3 ";
            }

            return result;
        }

        /// <summary>
        /// Each excluded group is appended with a leading AND, so the result can only follow an
        /// existing condition; with both flags false it is empty. Libros(true, true) gives AND
        /// A.TIPO != 1 AND A.TIPO != 4 AND A.TIPO != 2 AND A.TIPO != 3.
        /// </summary>
        public static string Libros(bool tlExcluirApertura, bool tlExcluirCierre, string tcAlias = "A")
        {
            string lcResult = string.Empty;

            if (tlExcluirApertura)
            {
                lcResult = $"{lcResult} AND {tcAlias}.TIPO != 1 AND {tcAlias}.TIPO != 4 ";
            }

            if (tlExcluirCierre)
            {
                lcResult = $"{lcResult} AND {tcAlias}.TIPO != 2 AND {tcAlias}.TIPO != 3";
            }

            return lcResult;
        }

        /// <summary>
        /// Para valores de ASIENTOS
        /// </summary>
        /// <param name="tlNormal"></param>
        /// <param name="tlApertura"></param>
        /// <param name="tlCierre"></param>
        /// <returns></returns>
        public static string BalancesAnuales(bool tlNormal, bool tlApertura = false, bool tlCierre = false)
        {
            string result = string.Empty;
            if (tlNormal) 
                result += " ASIENTOS.TIPO = 0 OR ASIENTOS.TIPO = 5 OR ASIENTOS.TIPO = 6 OR ASIENTOS.TIPO = 7 OR ASIENTOS.TIPO = 8 ";

            if (tlApertura) 
                result += (!string.IsNullOrWhiteSpace(result) ? " OR " : "") + " ASIENTOS.TIPO = 1 OR ASIENTOS.TIPO = 4 ";

            if (tlCierre) 
                result += (!string.IsNullOrWhiteSpace(result) ? " OR " : "") + " ASIENTOS.TIPO = 2 OR ASIENTOS.TIPO = 3 ";

            return result;
        }

        /// <summary>
        /// Para ESTADÍSTICA CUENTA
        /// </summary>
        /// <param name="tlNormal"></param>
        /// <param name="tlApertura"></param>
        /// <param name="tlCierre"></param>
        /// <returns></returns>
        public static string EstadisticaCuenta(bool tlNormal, bool tlApertura = false, bool tlCierre = false)
        {
            string result = string.Empty;
            if (tlNormal) 
                result += " TIPO = 0 OR TIPO = 5 OR TIPO = 6 OR TIPO = 7 OR TIPO = 8 ";

            if (tlApertura) 
                result += (!string.IsNullOrWhiteSpace(result) ? " OR " : "") + " TIPO = 1 OR TIPO = 4 ";

            if (tlCierre) 
                result += (!string.IsNullOrWhiteSpace(result) ? " OR " : "") + " TIPO = 2 OR TIPO = 3 ";

            return result;
        }

        /// <summary>
        /// Para valores de ASIENTOS
        /// </summary>
        /// <param name="tlNormal"></param>
        /// <param name="tlApertura"></param>
        /// <param name="tlCierre"></param>
        /// <returns></returns>
        public static string ExtractoCuenta(bool tlNormal, bool tlApertura = false, bool tlCierre = false)
        {
            string result = string.Empty;
            if (tlNormal) 
                result += " ASIENTOS.TIPO = 0 OR ASIENTOS.TIPO = 5 OR ASIENTOS.TIPO = 6 OR ASIENTOS.TIPO = 7 OR ASIENTOS.TIPO = 8 ";

            if (tlApertura) 
                result += (!string.IsNullOrWhiteSpace(result) ? " OR " : "") + " ASIENTOS.TIPO = 1 OR ASIENTOS.TIPO = 4 ";

            if (tlCierre) 
                result += (!string.IsNullOrWhiteSpace(result) ? " OR " : "") + " ASIENTOS.TIPO = 2 OR ASIENTOS.TIPO = 3 ";

            return result;
        }
    }

    /// <summary>
    /// Has no state and no behavior beyond an empty constructor.
    /// </summary>
    public class CodigoTransaccion
    {
        public CodigoTransaccion()
        {
        }
    }
}
