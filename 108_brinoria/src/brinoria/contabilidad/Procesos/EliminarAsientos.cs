/*
 * Deletes accounting entries, either from an identifier list set by the caller or from a query
 * over ASIENTOS filtered by account, date and entry number, which the user confirms in a selection
 * form. _Process gathers the identifiers and hands them to _RemoveAsientos. _RemoveAsientos
 * deletes each entry, reports progress to the observers and stores one result per entry in the
 * shared result list. OnProcessEnd then reads that list to show the failures or set the success
 * message. _CancelExecution carries a cancelled selection from _Process to OnProcessEnd so that no
 * end message is produced.
 */
using brinoria.db;
using brinoria.@global;
using brinoria.listados.Clases;
using brinoria.ewbase.Clases;
using brinoria.txtbox.UserControls;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using brinoria.formul.Forms;
using brinoria.ewbase;

namespace brinoria.contabilidad.Procesos
{
    /// <summary>
    /// Result of an entry-creation operation, carrying the affected account and, optionally, the
    /// created entry.
    /// </summary>
    public class ResultadoOperacionCreacionAsientos : ResultadoOperacion
    {
        public string Cuenta;
        public Asientos Asiento;

        /// <summary>
        /// Chains to the three-argument constructor, which already sets Cuenta, and then attaches
        /// the entry.
        /// </summary>
        public ResultadoOperacionCreacionAsientos(bool tlResultado, string tcMensaje, string tcCuenta, Asientos loAsiento)
            : this(tlResultado, tcMensaje, tcCuenta)
        {
            this.Cuenta = tcCuenta;
            this.Asiento = loAsiento;
        }

        public ResultadoOperacionCreacionAsientos(bool tlResultado, string tcMensaje, string tcCuenta)
            : base(tlResultado, tcMensaje)
        {
            this.Cuenta = tcCuenta;
        }
    }

    public class EliminarAsientos : brinoria.listados.Clases.Procesos
    {
        private List<ResultadoOperacionEliminacionAsientos> _oDicResultados = new List<ResultadoOperacionEliminacionAsientos>();
        /// <summary>
        /// When set, _Process deletes exactly these identifiers and skips the query and the
        /// selection dialog.
        /// </summary>
        private List<string> _oListAsis;
        public List<string> _Asis
        {
            get
            {
                return _oListAsis;
            }

            set
            {
                _oListAsis = value;
            }
        }

        /// <summary>
        /// Exposes the live result list, which _RemoveAsientos clears at the start of each run.
        /// </summary>
        public List<ResultadoOperacionEliminacionAsientos> _ResultadoOperacion
        {
            get
            {
                return _oDicResultados;
            }
        }

        /// <summary>
        /// Recomputed on each access by filtering the result list for failures.
        /// </summary>
        private int _NumeroErrores
        {
            get
            {
                return _ObtenerResultados(false).Count;
            }
        }

        private int _NumeroRegistrosEliminados
        {
            get
            {
                return _ObtenerResultados(true).Count;
            }

        }

        /// <summary>
        /// Sets both ends of the date filter to today, so by default only today's entries are
        /// matched.
        /// </summary>
        public override void _SetDefaultValues(Dictionary<string, object> toControlsFiltros = null, Dictionary<string, object> toControlsOpciones = null)
        {
            if (toControlsFiltros.ContainsKey("txtFechaDesdeHasta"))
            {
                txtFechaDesdeHasta loControl = (txtFechaDesdeHasta)toControlsFiltros["txtFechaDesdeHasta"];
                loControl._Desde = loControl._Hasta = DateTime.Now.ToShortDateString();
            }

            _CerrarForm = false;
        }


        private bool _CancelExecution;

        /// <summary>
        /// Returns true when no deletion failed; returns false without deleting anything when the
        /// user cancels the selection dialog.
        /// </summary>
        public override bool _Process()
        {
            string lcFiltro, lcDopFiltros;
            string lcFrom = "";
            DataTable loDt = new DataTable();
            List<string> loList = new List<string>();

            _CancelExecution = false;

            if (_oListAsis == null)
            {
                // Account filter on the CUENTA column with alias "a"; empty when no account was
                // given.
                lcFiltro = _Filtro_String(_Filtros, Listados._Tipo_Filtro_String.Cuenta, "a", "CUENTA", Listados._Operador_Condicional.And, false);
                if (!string.IsNullOrEmpty(lcFiltro))
                {
                    // The subquery finds entry numbers with a row matching the account, and the
                    // join keeps every row of those entries, not only the matching ones.
                    lcFrom = string.Format(" INNER JOIN (SELECT NUMERO, EMPRESA FROM {0} a WHERE {1} {2} ) c ON c.NUMERO = a.NUMERO AND c.EMPRESA = a.EMPRESA",
                             DB.SQLDatabase("GESTION", "ASIENTOS"),
                             EW_GLOBAL._Consolida("a.EMPRESA"),
                             lcFiltro);

                }

                lcDopFiltros = _Filtro_Fecha(_Filtros, Listados._Tipo_Filtro_Fecha.Fecha, "a", "FECHA", Listados._Operador_Condicional.And);
                // An AsientoUnico filter that is present but empty forces the query to return no
                // rows, so nothing is offered or deleted.
                if (_Filtros.ContainsKey("AsientoUnico") && string.IsNullOrEmpty(_Filtros["AsientoUnico"].ToString()))
                {
                    lcDopFiltros += " AND 1 = 0 ";
                }
                else
                {
                    lcDopFiltros += _Filtro_Decimal(_Filtros, Listados._Tipo_Filtro_Decimal.Asiento, "a", "NUMERO", Listados._Operador_Condicional.And);
                }

                // Every row starts with SEL true. DEBE/HABER take the base amounts when the row
                // currency equals wc_moneda and the currency amounts otherwise. Newest created
                // rows come first.
                DB.SQLExec(string.Format("SELECT {0} as SEL, a.NUMERO, {1} as DEBE, {2} as HABER, " +
                                         "ASI, a.FECHA, d.NOMBRE as NOMBRE_DIVISA ",
                                          DB.SQLTrue(),
                                          DB.SQLIif(string.Format(@"a.DIVISA = {0}", DB.SQLString(EW_GLOBAL._GetVariable("wc_moneda"))), "a.DEBE", "a.DEBEDIV"),
                                          DB.SQLIif(string.Format(@"a.DIVISA = {0}", DB.SQLString(EW_GLOBAL._GetVariable("wc_moneda"))), "a.HABER", "a.HABERDIV")) +
                                          string.Format(@" FROM {0} a {1} " +
                                          @"LEFT JOIN {2} d ON a.DIVISA = d.CODIGO " +
                                          @"WHERE {3} {4} ",
                                          DB.SQLDatabase("GESTION", "ASIENTOS"),
                                          lcFrom,
                                          DB.SQLDatabase("GESTION", "MONEDA"),
                                          EW_GLOBAL._Consolida("a.EMPRESA"),
                                          lcDopFiltros) +
                                          " ORDER BY a.CREATED desc ",
                                          ref loDt, 0, false);
                // Scheduled runs skip the dialog and delete every row the query returned.
                if (!_EjecucionTareaProgramada && !_ShowAsientos(ref loDt))
                {
                    _CancelExecution = true;
                    return false;
                }

                // Several rows can share a NUMERO; among the selected rows, each number keeps the
                // ASI of its first row, so each entry is deleted once.
                loList = loDt.AsEnumerable().Where(loRow => Convert.ToBoolean(loRow["SEL"])).GroupBy(loRow => new { NUMERO = Convert.ToString(loRow["NUMERO"]) }).Select(g => Convert.ToString(g.First()["ASI"])).ToList();
            }
            else
            {
                loList = _oListAsis;
            }

            _RemoveAsientos(loList);
            return _NumeroErrores == 0;
        }

        /// <summary>
        /// The form receives the table by reference and is expected to update SEL from the user's
        /// choice; only OK continues the process.
        /// </summary>
        private bool _ShowAsientos(ref DataTable toDt)
        {
            frmSeleccionAsientosEliminar loForm = new frmSeleccionAsientosEliminar(ref toDt);

            loForm._ShowDialog();

            return loForm.DialogResult == DialogResult.OK;
        }

        /// <summary>
        /// Failures or successes, sorted by entry number for display.
        /// </summary>
        private List<ResultadoOperacionEliminacionAsientos> _ObtenerResultados(bool tlResultado)
        {
            List<ResultadoOperacionEliminacionAsientos> loListResultado = _oDicResultados.Where(loResult => loResult.Resultado == tlResultado).OrderBy(loResult => loResult.Numero).ToList();

            return loListResultado;
        }

        private bool _RemoveAsientos(List<string> toListAsi)
        {
            Asientos loAsiento;
            int lnProgres = 0;
            string lcError;
            int lnI = 0;
            // Spreads progress over 0–99. With 4 entries the step is 24.75, and the values
            // reported before each deletion are 0, 25, 50 and 74, since Convert.ToInt32 rounds
            // half to even.
            decimal porcentajePaso = toListAsi.Count > 0 ? 99.0m / toListAsi.Count : 0;

            // Inicia el control de progreso
            _oDicResultados.Clear();

            _lisObservadores.ForEach(loEle => loEle.OnStart());

            foreach (string lcAsiento in toListAsi)
            {
                //Actualizar el progreso
                lnProgres = Convert.ToInt32(lnI++ * porcentajePaso); 

                // Each identifier is loaded as an Asientos object, which supplies the display
                // number and performs the deletion.
                loAsiento = new Asientos(lcAsiento);

                _lisObservadores.ForEach(loEle => loEle.OnNext(new ProgresoProceso(this, "", lnProgres, string.Format("Eliminando asiento {0}", loAsiento._Numero))));

                if (!loAsiento._Delete(true))
                {
                    lcError = loAsiento._Mensaje_Error;

                    // Removes the first 31 characters, which are the 30-character prefix and the
                    // character after it, then trims, so only the specific reason is kept.
                    if (lcError.StartsWith("No se puede borrar el asiento."))
                    {
                        lcError = lcError.Remove(0, 31).Trim();
                    }

                    // Each identifier gets exactly one result, success or failure, and the counts
                    // and messages are built from these results.
                    _oDicResultados.Add(new ResultadoOperacionEliminacionAsientos(false, lcError, lcAsiento, loAsiento._Numero));
                }
                else
                {
                    _oDicResultados.Add(new ResultadoOperacionEliminacionAsientos(true, "", lcAsiento, loAsiento._Numero));
                }
            }

            _lisObservadores.ForEach(loEle => loEle.OnCompleted());

            return _oDicResultados.Count == 0;
        }

        /// <summary>
        /// Runs after the base handling. A cancelled selection produces no message; otherwise
        /// failures take precedence over the success text.
        /// </summary>
        protected override void OnProcessEnd()
        {
            base.OnProcessEnd();
            if (_CancelExecution)
            {
                return;
            }
            if (_NumeroErrores > 0)
            {
                _ShowErrors();
            }
            else if (_NumeroRegistrosEliminados > 0)
            {
                // Adds the plural "s" only above one, for example "1 registro" but "3 registros".
                _ProcessSuccessful_Message = $"El proceso ha finalizado correctamente eliminando {_NumeroRegistrosEliminados} registro{(_NumeroRegistrosEliminados > 1 ? "s" : "")}";
            }
            else if (_NumeroRegistrosEliminados == 0)
            {
                // Reached when the list was empty or every selected group was dropped, so nothing
                // was attempted.
                _ProcessSuccessful_Message = "No hay registros para eliminar.";
            }
        }

        /// <summary>
        /// Always builds a text line per failure. When notices are enabled and the run is not
        /// scheduled, it also shows the failures in a grid and then clears the text.
        /// </summary>
        private void _ShowErrors()
        {
            bool lbMostrar;
            DataTable loDtAsientos = new DataTable();

            lbMostrar = !_EjecucionTareaProgramada && _MostrarAviso;
            _Error_Message = "";
            if (lbMostrar)
            {
                loDtAsientos = new DataTable();
                // ASI is carried in a hidden column so the chosen row can reopen its entry.
                loDtAsientos.Columns.Add("ASI").ExtendedProperties.Add("NoVisible", true);
                loDtAsientos.Columns.Add("NUMERO").Caption = "Asiento";
                loDtAsientos.Columns["NUMERO"].ExtendedProperties.Add("Width", "80");
                loDtAsientos.Columns.Add("DESCRIPCION").Caption = "Motivo";
            }

            foreach (ResultadoOperacionEliminacionAsientos loFinded in _ObtenerResultados(false))
            {
                if (lbMostrar)
                {
                    DataRow loRow = loDtAsientos.NewRow();

                    loRow["NUMERO"] = loFinded.Numero;
                    loRow["ASI"] = loFinded.Asi;
                    loRow["DESCRIPCION"] = loFinded.Mensaje;

                    loDtAsientos.Rows.Add(loRow);
                }
                _Error_Message += string.Format("El asiento con número {0} no se ha podido eliminar: {1}{2}",
                        loFinded.Numero,
                        loFinded.Mensaje,
                        Environment.NewLine);
            }

            if (lbMostrar)
            {
                Seleccionar loFormAsientos = new Seleccionar();

                loFormAsientos._Titulo = "No se han podido borrar los siguientes asientos:";
                loFormAsientos._Boto_Aceptar = true;
                loFormAsientos._Width = 550;
                loFormAsientos._Height = 400;
                loFormAsientos._Texto_Aceptar = "Ver asiento";
                loFormAsientos._Texto_Cancelar = "Salir";
                loFormAsientos._Solo_lectura = true;
                loFormAsientos._Redimensionable = true;
                loFormAsientos._DataTable = loDtAsientos;

                // The width is applied on Shown because the grid's columns exist only once the
                // form is displayed. The handler runs again on each reopening.
                loFormAsientos.Shown += new EventHandler((_, __) =>
                {
                    loFormAsientos._Grid.Columns["NUMERO"].Width = 100;
                });

                // Each OK with a selected row opens that entry and then shows the list again.
                // Cancel, or OK with no row selected, ends the loop.
                while (DialogResult.OK == loFormAsientos.ShowDialog() && loFormAsientos._DataRowSelect != null)
                {
                    Asientos loAsiento = new Asientos(Convert.ToString(loFormAsientos._DataRowSelect["ASI"]));
                    loAsiento._Show();
                }
                _Error_Message = "";   //  No queremos que muestre un mensaje extra, con este son suficientes.
            }
        }
    }

    /// <summary>
    /// Outcome of deleting one entry, keyed by the identifier used to load it and its display
    /// number.
    /// </summary>
    public class ResultadoOperacionEliminacionAsientos : ResultadoOperacion
    {
        public string Asi;
        public int Numero;

        public ResultadoOperacionEliminacionAsientos(bool tlResultado, string tcMensaje, string tcAsi, int tnNum)
            : base(tlResultado, tcMensaje)
        {
            this.Numero = tnNum;
            this.Asi = tcAsi;
        }
    }
}
