/*
 * Turns open supplier payment forecasts into numbered promissory notes and saves them. _Process
 * loads forecasts through _GetDatos, which builds one ContadorPagare per bank from the same rows.
 * It then groups the rows into InfoPagares entries according to _TipoAgrupacion, drawing a
 * candidate number for each entry from its bank's counter. A dialog lets the user review and
 * select entries, and each selected entry is re-checked against saved notes, saved as a PagarePago
 * and linked to its forecasts. Afterwards each bank's stored number is raised to the highest one
 * used, and OnProcessEnd prints the saved notes when printing was chosen.
 */
using brinoria.contabilidad;
using brinoria.db;
using brinoria.docscompra;
using brinoria.docscompra.Forms;
using brinoria.ewbase;
using brinoria.formul;
using brinoria.functions;
using brinoria.images;
using brinoria.interficies;
using brinoria.listados;
using brinoria.listados.Listados;
using brinoria.@global;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace brinoria.listados.Procesos
{
    public class GeneradorPagares : Clases.Procesos
    {
        /// <summary>
        /// Set from the dialog; it decides between the success message in _Process and printing in
        /// OnProcessEnd.
        /// </summary>
        private bool _bImprimir;
        /// <summary>
        /// Notes saved in the current run; they are passed to the print listing and counted for the
        /// success text.
        /// </summary>
        private List<PagarePago> _oPagaresGenerados = new List<PagarePago>();
        /// <summary>
        /// Holds the loaded entries, then the dialog's list, then only the selected entries.
        /// </summary>
        private List<InfoPagares> _oPagares;
        private Dictionary<string, ContadorPagare> _oDicContadores;

        /// <summary>
        /// Hands out note numbers for one bank: the series text followed by a seven-digit
        /// zero-padded sequence, skipping any number already saved for that company and bank.
        /// </summary>
        public class ContadorPagare
        {
            /// <summary>
            /// Last number handed out; _Next increments it before building each candidate, so the
            /// first candidate is the stored bank number plus one.
            /// </summary>
            private int _nNum;
            private string _cBanco;
            private string _cSerie;
            private string _cCodigo;
            private string _cEmpresa;
            /// <summary>
            /// Number read at construction; _UpdateContador writes nothing unless a higher number
            /// is passed, and _Reset returns _nNum to it.
            /// </summary>
            private int _nNumInicial;
            /// <summary>
            /// This list is held per instance, so each bank keeps its own saved numbers.
            /// _Reset clears it for this bank.
            /// </summary>
            private List<string> _oNumPagares;

            public string _Banco
            {
                get { return _cBanco; }
            }

            /// <summary>
            /// Loaded once on first use from PAGARE_P for this company and bank, then cached.
            /// Numbers produced by _Next are not added to it, so repeats within a run are avoided
            /// only because _nNum keeps rising.
            /// </summary>
            private List<string> _NumPagares
            {
                get
                {
                    if (_oNumPagares == null)
                    {
                        var loDt = new DataTable();
                        DB.SQLExec(string.Format("SELECT PAGARE FROM {0} WHERE EMPRESA = {1} AND BANCO = {2} ",
                            DB.SQLDatabase("GESTION", "PAGARE_P"), DB.SQLString(_cEmpresa, 0), DB.SQLString(_cBanco, 0)), ref loDt);
                        _oNumPagares = loDt.AsEnumerable().Select(loRow => Convert.ToString(loRow["PAGARE"])).ToList();
                    }
                    return _oNumPagares;
                }
            }

            /// <summary>
            /// Returns true without touching the database when tnNum is not above the starting
            /// number; otherwise it returns the result of writing tnNum to the BANCOS row with this
            /// bank code. Example: starting at 41, passing 41 writes nothing and passing 45 stores
            /// 45.
            /// </summary>
            public bool _UpdateContador(int tnNum)
            {
                return tnNum <= _nNumInicial || DB.SQLExec(string.Format("UPDATE {0} SET NUMERO = {1} WHERE CODIGO = {2} ",
                    DB.SQLDatabase("GESTION", "BANCOS"), tnNum, DB.SQLString(_cCodigo, 0)));
            }

            /// <summary>
            /// Starts from an empty string, which _ExisteContador treats as taken, so the loop
            /// always builds at least one candidate. Example: series 007 with _nNum 41 yields
            /// 0070000042; if that is already saved, _nNum moves to 43 and 0070000043 is tried.
            /// </summary>
            public string _Next()
            {
                var lcNumPagare = "";
                while (this._ExisteContador(lcNumPagare))
                {
                    lcNumPagare = string.Format("{0}{1}", _cSerie, Convert.ToString(_nNum += 1).PadLeft(7, '0'));
                }
                return lcNumPagare;
            }

            /// <summary>
            /// After this call, the next _Next starts again from the starting number plus one, and
            /// the saved-number list is reread from the database.
            /// </summary>
            public void _Reset()
            {
                _nNum = _nNumInicial;
                _oNumPagares = null;
            }

            /// <summary>
            /// Queries the database directly rather than the cached list, so numbers saved after
            /// the cache was filled are also seen. A blank number counts as existing, which makes
            /// callers replace it.
            /// </summary>
            public static bool _ExisteContador(string tcEmpresa, string tcBanco, string tcPagare)
            {
                var loDt = new DataTable();
                DB.SQLExec(string.Format("SELECT PAGARE FROM {0} WHERE EMPRESA = {1} AND BANCO = {2} AND PAGARE = {3} ",
                    DB.SQLDatabase("GESTION", "PAGARE_P"), DB.SQLString(tcEmpresa, 0), DB.SQLString(tcBanco, 0), DB.SQLString(tcPagare, 0)), ref loDt);
                return string.IsNullOrEmpty(tcPagare.Trim()) || loDt.Rows.Count > 0;
            }

            /// <summary>
            /// Cached counterpart of the static check: a blank number counts as taken; otherwise
            /// the exact text is looked up in the list loaded by _NumPagares.
            /// </summary>
            public bool _ExisteContador(string tcPagare)
            {
                return string.IsNullOrEmpty(tcPagare.Trim()) || this._NumPagares.Contains(tcPagare);
            }

            /// <summary>
            /// A blank series falls back to the trimmed bank code padded to three characters, so
            /// code 7 gives series 007. If tcNum does not parse, TryParse leaves _nNum at 0 and the
            /// starting number is 0, so the first note gets sequence 1.
            /// </summary>
            public ContadorPagare(string tcEmpresa, string tcBanco, string tcCodigo, string tcSerie, string tcNum)
            {
                _cBanco = tcBanco;
                _cEmpresa = tcEmpresa;
                _cCodigo = tcCodigo.Trim();
                _cSerie = string.IsNullOrEmpty(tcSerie.Trim()) ? _cCodigo.PadLeft(3, '0') : tcSerie;
                _nNumInicial = int.TryParse(tcNum, out _nNum) ? _nNum : 0;
            }
        }
        /// <summary>
        /// Read as an integer option. Previsiones (0) gives one note per forecast; the other values
        /// merge forecasts that share company, bank and supplier, and optionally also the exact due
        /// date or its month.
        /// </summary>
        public enum TipoAgrupacion
        {
            Previsiones,
            EmpresaBancoProveedor,
            EmpresaBancoProveedorVencimiento,
            EmpresaBancoProveedorMesVencimiento
        }

        /// <summary>
        /// Counters keyed by bank account, built by _InicializaContadores; they are not built until
        /// _GetDatos has read at least one row.
        /// </summary>
        public Dictionary<string, ContadorPagare> _Contadores
        {
            get { return _oDicContadores; }
        }

        public List<InfoPagares> _Pagares
        {
            get { return _oPagares; }
        }

        /// <summary>
        /// Reads option nPrevisionBancoypr with default 1. Values outside the enum, such as 5, fall
        /// back to EmpresaBancoProveedor.
        /// </summary>
        public TipoAgrupacion _TipoAgrupacion
        {
            get
            {
                var lnTipoAgrupacion = this._Opcion_Entero("nPrevisionBancoypr", 1);
                return !Enum.IsDefined(typeof(TipoAgrupacion), lnTipoAgrupacion) ? TipoAgrupacion.EmpresaBancoProveedor : (TipoAgrupacion)lnTipoAgrupacion;
            }
        }

        /// <summary>
        /// Points the date-range filter at variable FEmision, which _GetDatos applies to p.emision.
        /// It also preselects the second grouping entry when the combo has items and lets both
        /// supplier filters show level-3 supplier accounts.
        /// </summary>
        public override void _SetDefaultValues(Dictionary<string, object> toControlsFiltros = null, Dictionary<string, object> toControlsOpciones = null)
        {
            if (toControlsFiltros.ContainsKey("txtFechaDesdeHasta") && toControlsFiltros["txtFechaDesdeHasta"] is txtbox.UserControls.txtFechaDesdeHasta)
            {
                (toControlsFiltros["txtFechaDesdeHasta"] as txtbox.UserControls.txtFechaDesdeHasta)._VariableFiltro = "FEmision";
            }
            if (toControlsOpciones.ContainsKey("cmbPrevisionBancoypr") && toControlsOpciones["cmbPrevisionBancoypr"] is objetos.ewcombobox)
            {
                var loCmb = ((objetos.ewcombobox)toControlsOpciones["cmbPrevisionBancoypr"]);
                loCmb.SelectedIndex = loCmb.Items.Count > 0 ? 1 : 0;
            }
            if (toControlsFiltros.ContainsKey("txtProveedDesdeHasta") && toControlsFiltros["txtProveedDesdeHasta"] is txtbox.UserControls.txtProveedDesdeHasta)
            {
                var loFiltro = toControlsFiltros["txtProveedDesdeHasta"] as txtbox.UserControls.txtProveedDesdeHasta;
                ((txtbox.UserControls.txtProveed)loFiltro._oFiltroDesde)._MostrarCuentasNivel3Proveedor = true;
                ((txtbox.UserControls.txtProveed)loFiltro._oFiltroHasta)._MostrarCuentasNivel3Proveedor = true;
            }
        }

        public override bool _Process()
        {
            var lnProgres = 0;
            var lnActual = 1;
            this._CerrarForm = false;
            // Cleared so that a second run does not print or count notes from an earlier run.
            _oPagaresGenerados.Clear();
            this._oPagares = this._GetDatos();
            // _GetDatos returns null only when grouping threw; _Error_Message is then already set,
            // the dialog is skipped and the method returns false.
            if (this._oPagares != null)
            {
                var loFormGenerador = new frmGeneradorPagares(this);
                loFormGenerador._ShowDialog();
                if (loFormGenerador.DialogResult == DialogResult.OK)
                {
                    // The dialog's list replaces the loaded one and carries the user's selections.
                    this._oPagares = loFormGenerador._Pagares;
                    this._bImprimir = loFormGenerador._Imprimir;
                    this._MostrarAviso = !loFormGenerador._Imprimir;
                    // Progress step per note. Example: 4 entries give a step of 24.75, and
                    // Convert.ToInt32 rounds the progress to 25, 50, 74 and 99.
                    var lnCantPagares = this._oPagares.Count() > 0 ? (99.0m) / this._oPagares.Count() : 0;

                    this._lisObservadores.ForEach(loEle => loEle.OnStart());

                    this._oPagares = this._oPagares.Where(f => f._Seleccionado).ToList();
                    foreach (var loPagare in this._oPagares)
                    {
                        lnProgres = Convert.ToInt32(lnActual++ * lnCantPagares);
                        this._lisObservadores.ForEach(loEle => loEle.OnNext(new ProgresoProceso(this, "", lnProgres, "")));
                        // The number was assigned before the dialog and may have been changed or
                        // taken since, so it is checked against the database rather than the
                        // cache; each hit draws the next number from that bank's counter.
                        while (ContadorPagare._ExisteContador(loPagare._Empresa, loPagare._Banco, loPagare._Pagare))
                        {
                            loPagare._Pagare = this._GetContador(loPagare._Banco);
                        }

                        var loPagarePago = new PagarePago();
                        loPagarePago._Empresa = loPagare._Empresa;
                        loPagarePago._Banco = loPagare._Banco;
                        loPagarePago._Proveedor = loPagare._Proveedor;
                        loPagarePago._Importe = loPagare._Importe;
                        loPagarePago._Pagare = loPagare._Pagare;
                        loPagarePago._Fecha_Emision = loPagare._Emision;
                        loPagarePago._Fecha_Vencim = loPagare._Vencimiento;
                        loPagarePago._Previsiones = loPagare._PrevisionesToDataTable();
                        loPagarePago._Cheque = loPagare._Cheque;
                        // Marks the record as a new entry for _Save.
                        loPagarePago._Estado = ewMante._EstadosMantenimiento.EntrandoNuevo;

                        // On a save error with a message, the message is shown unless the run is a
                        // scheduled task. It is appended to the run's messages on a new line and
                        // kept on the entry, so _ActualizaContadores leaves that entry out.
                        if (!loPagarePago._Save() && !string.IsNullOrEmpty(loPagarePago._Error_Message))
                        {
                            if (!_EjecucionTareaProgramada)
                            {
                                FUNCTIONS._MessageBox(loPagarePago._Error_Message, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                            this._Error_Message += string.Format("{0}{1}", string.IsNullOrEmpty(this._Error_Message) ? "" : Environment.NewLine, loPagarePago._Error_Message);
                            loPagare._ErrorMessage = loPagarePago._Error_Message;
                        }
                        else
                        {
                            // The note's forecasts are linked, and the note is queued for printing
                            // and counting, only after it has been stored.
                            loPagarePago._EnlacePrevisionesPagare();
                            this._oPagaresGenerados.Add(loPagarePago);
                        }
                    }
                    // Runs once after all saves, so each bank's stored number jumps straight to
                    // the highest one used.
                    this._ActualizaContadores(this._oPagares);
                    this._lisObservadores.ForEach(loEle => loEle.OnCompleted());
                }
            }
            // The success text is set only when nothing failed, printing was not chosen and at
            // least one note was saved. For example, 1 note gives "Se ha generado 1 pagaré." and 3
            // notes give "Se han generado 3 pagarés."
            if (string.IsNullOrEmpty(_Error_Message) && !this._bImprimir && this._oPagaresGenerados.Count > 0)
            {
                this._ProcessSuccessful_Message = string.Format("Se ha{1} generado {0} pagaré{2}.", this._oPagaresGenerados.Count,
                    this._oPagaresGenerados.Count > 1 ? "n" : "",
                    this._oPagaresGenerados.Count > 1 ? "s" : "");
                return true;
            }
            // With no error message set, a cancelled dialog or an empty selection still returns
            // true.
            return string.IsNullOrEmpty(_Error_Message);
        }

        /// <summary>
        /// Only selected entries that saved without error and are not flagged _PagareModificado
        /// move the stored counter.
        /// </summary>
        private void _ActualizaContadores(List<InfoPagares> toInfoPagares)
        {
            int lnNumPagareActualizar;

            // Per bank, drops the first three characters of each number and takes the highest
            // remaining text. With a three-character series and seven zero-padded digits, text
            // order equals numeric order. Example: 0070000042 and 0070000045 give 0000045, which
            // parses to 45.
            var loGroupPagareGenerados = toInfoPagares.Where(loInfoPagares => !loInfoPagares._PagareModificado
                                                && string.IsNullOrEmpty(loInfoPagares._ErrorMessage)
                                                && loInfoPagares._Seleccionado)
                                                .GroupBy(loInfoPagares => new { loInfoPagares._Banco })
                                                .Select(g => new { Banco = g.Key._Banco, Contador = _oDicContadores[g.Key._Banco], Num = g.Max(f => f._Pagare.Substring(3)) });
            foreach (var loGrupo in loGroupPagareGenerados)
            {
                // Text that is not a whole number is skipped, and that bank's counter stays as it
                // was.
                if (int.TryParse(loGrupo.Num, out lnNumPagareActualizar))
                {
                    loGrupo.Contador._UpdateContador(lnNumPagareActualizar);
                }
            }
        }

        protected override void OnProcessEnd()
        {
            // Printing happens only when it was chosen in the dialog and at least one note was
            // saved; entries that failed to save are not in the list.
            if (this._bImprimir && this._oPagaresGenerados.Count > 0)
            {
                var loListado = new formul.Forms.FormListado("PAGAIMP");
                ((ImpresionMasivaPagares)loListado._Listado)._Pagares = this._oPagaresGenerados;
                loListado._ShowResult();
            }
        }

        /// <summary>
        /// Returns an empty list when no forecast matches, and counters are then not rebuilt.
        /// Returns null when grouping failed.
        /// </summary>
        public List<InfoPagares> _GetDatos()
        {
            DataTable loDt = new DataTable();
            // Selects unpaid forecasts that have a bank, no note number, no remittance, no
            // posting, and the local or a blank currency. They are filtered by supplier, payment
            // type, due date, emission date and bank code. Requiring b.codigo to be non-null drops
            // forecasts whose bank has no BANCOS row, so every row carries counter data. The
            // ordering by bank, supplier and due date sets the order in which groups draw their
            // numbers.
            DB.SQLExec(
            "SELECT p.vencim, p.emision,p.proveedor, prov.nombre as nombreproveedor, p.banco, c.nombre as nombrebanco, p.tipopag, "+
            " p.importe,p.factura,p.numereb, p.periodo, p.divisa,p.importediv,p.pendiente, p.emision, p.empresa, "+
            " b.codigo as codigobanco, b.serie as seriebanco, b.numero as numerobanco "+
            " FROM "+DB.SQLDatabase("COMUNES", "PREVIS")+" p "+
            " INNER JOIN "+CONTABILIDAD._CuentasProveedores("codigo, nombre")+" as prov ON p.proveedor = prov.codigo "+
            " INNER JOIN "+DB.SQLDatabase("GESTION", "CUENTAS")+" c ON p.banco = c.codigo "+
            " OUTER APPLY (SELECT TOP 1 * FROM "+DB.SQLDatabase("GESTION", "BANCOS")+" WHERE p.banco = cuenta ) as b "+

            " WHERE " + EW_GLOBAL._Consolida("p.empresa", false) +" "+
            " AND p.pagada != 'S' "+
            _Filtro_String(this._Filtros, Clases.Listados._Tipo_Filtro_String.Proveedor, "p", "proveedor", Clases.Listados._Operador_Condicional.And)+" "+
            _Filtro_String(this._Filtros, Clases.Listados._Tipo_Filtro_String.FPago, "p", "tipopag", Clases.Listados._Operador_Condicional.And)+" "+
            _Filtro_Fecha(this._Filtros, Clases.Listados._Tipo_Filtro_Fecha.Fecha + "1", "p", "vencim", Clases.Listados._Operador_Condicional.And)+" "+
            _Filtro_Fecha(this._Filtros, "FEmision", "p", "emision", Clases.Listados._Operador_Condicional.And)+" "+
            _Filtro_String(this._Filtros, Clases.Listados._Tipo_Filtro_String.Cuenta, "b", "codigo", Clases.Listados._Operador_Condicional.And)+" "+
            " AND RTRIM(p.num_pag) = '' AND p.remesa = 0 " +
            " AND RTRIM(p.banco) <> '' AND RTRIM(c.codigo) <> '' " +
            string.Format(" AND (p.divisa = '{0}' OR p.divisa = '') AND p.asiento = {1}", EW_GLOBAL._GetVariable("wc_moneda"), DB.SQLFalse()) +
                    " AND not " +
                    " b.codigo is null " +
            " ORDER BY p.banco, p.proveedor, prov.nombre, p.vencim ", ref loDt);
            List<InfoPagares> loListado = new List<InfoPagares>();
            if (loDt.Rows.Count > 0)
            {
                // Counters must exist before grouping, because each group draws its number while
                // it is being built.
                this._InicializaContadores(loDt);
                loListado = this._AgruparDatos(loDt);
            }
            return loListado;
        }

        private void _InicializaContadores(DataTable loDt)
        {
            // Builds one counter per distinct combination of company, bank, code, series and
            // number, keyed by bank only; ToDictionary throws if the same bank comes with two
            // different combinations, such as two companies.
            _oDicContadores = loDt.AsEnumerable().Select(loRow => new
            {
                Empresa = Convert.ToString(loRow["empresa"]),
                Banco = Convert.ToString(loRow["banco"]),
                Codigo = Convert.ToString(loRow["codigobanco"]),
                Serie = Convert.ToString(loRow["seriebanco"]),
                Numero = Convert.ToString(loRow["numerobanco"]),
            })
            .GroupBy(loRow => new { loRow.Empresa, loRow.Banco, loRow.Codigo, loRow.Serie, loRow.Numero })
            .Select(g => new ContadorPagare(g.Key.Empresa, g.Key.Banco, g.Key.Codigo, g.Key.Serie, g.Key.Numero)).ToList().ToDictionary(x => x._Banco);
        }

        /// <summary>
        /// Any exception while converting values is caught, stored in _Error_Message and turns the
        /// result into null.
        /// </summary>
        private List<InfoPagares> _AgruparDatos(DataTable toDt)
        {
            List<InfoPagares> loListado = null;
            try
            {
                switch (this._TipoAgrupacion)
                {
                    case TipoAgrupacion.EmpresaBancoProveedor:
                        // One note per company, bank and supplier. Amounts are summed, the latest
                        // due date is used (a missing one counts as DateTime.MinValue), names come
                        // from the first row, and all rows are kept as the note's forecasts.
                        // Groups appear in first-row order, so numbers follow the query's
                        // ordering.
                        loListado = toDt.AsEnumerable()
                        .GroupBy(loRow => new
                        {
                            Empresa = Convert.ToString(loRow["empresa"]),
                            Banco = Convert.ToString(loRow["banco"]),
                            Proveedor = Convert.ToString(loRow["proveedor"]),
                        })
                        .Select(g => new
                        {
                            Empresa = g.Key.Empresa,
                            Banco = g.Key.Banco,
                            Pagare = this._GetContador(g.Key.Banco),
                            Proveedor = g.Key.Proveedor,
                            NombreBanco = Convert.ToString(g.First()["nombrebanco"]),
                            NombreProveedor = Convert.ToString(g.First()["nombreproveedor"]),
                            Vencimiento = g.Max(f => !f.IsNull("vencim") ? Convert.ToDateTime(f["vencim"]) : DateTime.MinValue),
                            Importe = g.Sum(f => Convert.ToDecimal(f["importe"])),
                            Previsiones = g.ToList()
                        }).Select(x => new InfoPagares()
                        {
                            _Empresa = x.Empresa,
                            _Pagare = x.Pagare,
                            _Banco = x.Banco,
                            _Proveedor = x.Proveedor,
                            _NombreBanco = x.NombreBanco,
                            _NombreProveedor = x.NombreProveedor,
                            _Vencimiento = x.Vencimiento,
                            _Importe = x.Importe,
                            _Previsiones = x.Previsiones
                        }).ToList();
                        break;

                    case TipoAgrupacion.EmpresaBancoProveedorVencimiento:
                        // Same as the previous case, but the exact due date is part of the key, so
                        // a supplier with three due dates at one bank gets three notes.
                        loListado = toDt.AsEnumerable()
                        .GroupBy(loRow => new
                        {
                            Empresa = Convert.ToString(loRow["empresa"]),
                            Banco = Convert.ToString(loRow["banco"]),
                            Proveedor = Convert.ToString(loRow["proveedor"]),
                            Vencimiento = !loRow.IsNull("vencim") ? Convert.ToDateTime(loRow["vencim"]) : DateTime.MinValue,
                        })
                        .Select(g => new
                        {
                            Empresa = g.Key.Empresa,
                            Banco = g.Key.Banco,
                            Pagare = this._GetContador(g.Key.Banco),
                            Proveedor = g.Key.Proveedor,
                            Vencimiento = g.Key.Vencimiento,
                            NombreBanco = Convert.ToString(g.First()["nombrebanco"]),
                            NombreProveedor = Convert.ToString(g.First()["nombreproveedor"]),
                            Importe = g.Sum(f => Convert.ToDecimal(f["importe"])),
                            Previsiones = g.ToList()
                        }).Select(x => new InfoPagares()
                        {
                            _Empresa = x.Empresa,
                            _Pagare = x.Pagare,
                            _Banco = x.Banco,
                            _Proveedor = x.Proveedor,
                            _Vencimiento = x.Vencimiento,
                            _NombreBanco = x.NombreBanco,
                            _NombreProveedor = x.NombreProveedor,
                            _Importe = x.Importe,
                            _Previsiones = x.Previsiones
                        }).ToList();
                        break;
                    case TipoAgrupacion.EmpresaBancoProveedorMesVencimiento:
                        // Due dates are cut to the first of their month for grouping. Due dates on
                        // the 5th and the 20th of one month therefore merge into one note whose
                        // due date is the later of the two.
                        loListado = toDt.AsEnumerable()
                        .GroupBy(loRow => new
                        {
                            Empresa = Convert.ToString(loRow["empresa"]),
                            Banco = Convert.ToString(loRow["banco"]),
                            Proveedor = Convert.ToString(loRow["proveedor"]),
                            MesVenci = !loRow.IsNull("vencim") ? new DateTime(Convert.ToDateTime(loRow["vencim"]).Year, Convert.ToDateTime(loRow["vencim"]).Month, 1) : DateTime.MinValue,
                        })
                        .Select(g => new
                        {
                            Empresa = g.Key.Empresa,
                            Banco = g.Key.Banco,
                            Pagare = this._GetContador(g.Key.Banco),
                            Proveedor = g.Key.Proveedor,
                            NombreBanco = Convert.ToString(g.First()["nombrebanco"]),
                            NombreProveedor = Convert.ToString(g.First()["nombreproveedor"]),
                            Importe = g.Sum(f => Convert.ToDecimal(f["importe"])),
                            Vencimiento = g.Max(f => !f.IsNull("vencim") ? Convert.ToDateTime(f["vencim"]) : DateTime.MinValue),
                            Previsiones = g.ToList()
                        }).Select(x => new InfoPagares()
                        {
                            _Empresa = x.Empresa,
                            _Pagare = x.Pagare,
                            _Banco = x.Banco,
                            _Proveedor = x.Proveedor,
                            _NombreBanco = x.NombreBanco,
                            _NombreProveedor = x.NombreProveedor,
                            _Importe = x.Importe,
                            _Vencimiento = x.Vencimiento,
                            _Previsiones = x.Previsiones
                        }).ToList();
                        break;
                    default:
                        // Previsiones: one note per forecast row, each with its own number.
                        loListado = toDt.AsEnumerable().Select(loRow => new InfoPagares()
                        {
                            _Empresa = Convert.ToString(loRow["empresa"]),
                            _Pagare = this._GetContador(Convert.ToString(loRow["banco"])),
                            _Banco = Convert.ToString(loRow["banco"]),
                            _Proveedor = Convert.ToString(loRow["proveedor"]),
                            _NombreBanco = Convert.ToString(loRow["nombrebanco"]),
                            _NombreProveedor = Convert.ToString(loRow["nombreproveedor"]),
                            _Importe = Convert.ToDecimal(loRow["importe"]),
                            _Vencimiento = !loRow.IsNull("vencim") ? Convert.ToDateTime(loRow["vencim"]) : DateTime.MinValue,
                            _Previsiones = new List<DataRow>() { loRow }
                        }).ToList();
                        break;
                }
            }
            catch (Exception ex)
            {
                _Error_Message = ex.Message;
            }
            return loListado;
        }

        /// <summary>
        /// Throws KeyNotFoundException for a bank without a counter. During grouping the lookup
        /// finds its counter, because counters and groups come from the same rows.
        /// </summary>
        private string _GetContador(string tcCuenta)
        {
            return _oDicContadores[tcCuenta]._Next();
        }
    }
}
