/*
 * Builds a bank reconciliation report for the current company. Proceso reads ledger entries
 * (asientos) and bank statement lines (concilia) into one table sorted by account and group.
 * _DataTable then adds bold account header rows, group subtotal rows and account total rows
 * between the detail rows. Two combo selections, held in shared fields, drive both steps:
 * nTipoAsiento picks which groups appear, and nTipoFecha picks whether the date filter applies to
 * each row's own date or to when its conciasi link row was created. _SetDefaultValues hooks the
 * combos and seeds the date range, and _Valid rejects the second date mode with any group but
 * reconciled.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using brinoria.db;
using brinoria.ewbase;
using brinoria.functions;
using System.Windows.Forms;
using brinoria.botones.Clases;
using brinoria.@global;
using brinoria.interficies;
using brinoria.listados.Clases;
using brinoria.objetos;
using brinoria.reports;
using brinoria.txtbox.UserControls;
using Diccionarios = brinoria.@global.Diccionarios;

namespace brinoria.contabilidad
{
    public class ConciliacionBancaria : Listados
    {
        /// <summary>
        /// Values equal the SelectedIndex of the cmbConciliadosPendie combo, which is stored
        /// straight into nTipoAsiento, so the combo items must stay in this order: 0 reconciled, 1
        /// pending statement lines, 2 pending entries, 3 all. nTipoFecha is also compared against
        /// conciliados, which serves as the value 0.
        /// </summary>
        protected enum tipoasientos
        {
            conciliados,
            pendientes_extracto,
            pendientes_apuntes,
            todos
        }

        /// <summary>
        /// Selected index of the cmbAsientoExtractoba combo. With 0, rows are filtered by their own
        /// fecha; with 1, rows are filtered by the created date of their conciasi link, and _Valid
        /// only allows this together with reconciled rows.
        /// </summary>
        protected int nTipoFecha;
        /// <summary>
        /// Group selection as a tipoasientos value. It comes from the saved option
        /// nConciliadosPendie, from the status combo when defaults are set, and again on every
        /// change of that combo.
        /// </summary>
        protected int nTipoAsiento;

        /// <summary>
        /// Read from the lMostrarsaldoactual option at the start of each _DataTable call; when
        /// true, every account header row also shows the account balance.
        /// </summary>
        protected Boolean lMostrarsaldo;
        /// <summary>
        /// Period bounds and company code are read from global variables once, when the instance is
        /// built, so later changes to those variables do not reach an existing instance. The bounds
        /// are formatted dd/MM/yyyy to fill an empty date range filter.
        /// </summary>
        protected string periodoInicial = string.Format("{0:dd/MM/yyyy}", EW_GLOBAL._GetVariable("wd_periodoini"));
        protected string periodoFinal = string.Format("{0:dd/MM/yyyy}", EW_GLOBAL._GetVariable("wd_periodofin"));
        protected string lcEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
        /// <summary>
        /// Number mask used to format the balance on account header rows.
        /// </summary>
        private ewMascara _oMascaraImporte = new ewMascara(Diccionarios.KeyDiccionarioMascara.wc_total);

        public override string _ReportFile
        {
            get { return "conciliacionbancaria.report"; }
        }

        /// <summary>
        /// Runs Proceso, registers the filter label, then walks the sorted rows once and inserts
        /// summary rows in place. Each row is inserted at index i and i is advanced past it, so i
        /// keeps pointing at the data row being read. Example in pending-entries mode: account A
        /// rows with debe 50 and 20 and an account B row with haber 10 give Cuenta A, both rows,
        /// Total Pendientes apuntes 70/0, Total cuenta A 70/0, Cuenta B, its row, Total Pendientes
        /// apuntes 0/10, Total cuenta B 0/10.
        /// </summary>
        public override DataTable _DataTable()
        {
            lMostrarsaldo = _Opcion_Logico("lMostrarsaldoactual", false);
            DataTable dt = Proceso();
            // The filter label depends on nTipoAsiento and nTipoFecha, which are already set at
            // this point.
            _AddFilter();

            // hemos de poner la cuenta y subtotal
            // label del tipo y el tipo de la cuenta
            //checamos el tipo a relacionar y la cuenta
            

            if (dt.Rows.Count > 0)
            {
                // The running group (tipo) and account start from the first row. Proceso sorted by
                // cuenta then orden, so all rows of one group for one account are contiguous.
                string cuenta = dt.Rows[0]["cuenta"].ToString();
                string tipo = dt.Rows[0]["tipo"].ToString();
                // Untyped extra column that flags the inserted header and total rows for bold
                // display; data rows leave it null.
                dt.Columns.Add("bold");
                int i = 0;

                //EMPEZAMOS E IMPRIMIMOS LA PRIMERA CUENTA.
                decimal totaldedebe = 0m;
                // totaldedebe and totaldehaber hold the current group's sums, and TotalCuentadebe
                // and TotalCuentahaber hold the current account's sums. Each group sum is added
                // into the account sum when the group's subtotal row is written.
                decimal totaldehaber = 0m;
                decimal totalgenerodebe = 0m;
                decimal totalgenerohaber = 0m;
                decimal TotalCuentadebe = 0m;
                decimal TotalCuentahaber = 0m;

                // One Cuenta object serves every header row; its _Codigo is switched to each
                // account before _Saldo is called.
                Cuenta oCuenta = new Cuenta();

                oCuenta._Codigo = cuenta;
                // These record whether the current account produced a Conciliado group and an
                // Extracto Conciliados group. When both match the account, the Total cuenta row is
                // left out for it.
                string CUENTA_CONDICIONAPUNTES = string.Empty;
                string CUENTA_CONDICIONAEXTRACTO = string.Empty;
                DataRow row;

                //imprimimos cuenta
                row = dt.NewRow();
                row["bold"] = true;
                row["concepto"] = "Cuenta " + cuenta.ToString() + (lMostrarsaldo ? "    Saldo = " + oCuenta._Saldo().ToString(_oMascaraImporte._Mascara_Net) : "");
                // The first account's header goes at index 0, and i becomes 1, where the first
                // data row now sits.
                dt.Rows.InsertAt(row, i++);

                string strFiltro = string.Empty;

                for (; i < dt.Rows.Count; i++)
                {
                    DataRow r = dt.Rows[i];
                    // A change of group or account closes the current group: its subtotal row is
                    // inserted before r, and r moves one place down to the new i.
                    if (tipo != r["tipo"].ToString() || cuenta != r["cuenta"].ToString())
                    {
                        // The closing group is noted in the account flags before tipo moves on to
                        // the new value.
                        if (tipo == "Conciliado")
                        {
                            CUENTA_CONDICIONAPUNTES = cuenta;
                        }
                        if (tipo == "Extracto Conciliados")
                        {
                            CUENTA_CONDICIONAEXTRACTO = cuenta;
                        }
                        row = dt.NewRow();
                        row["bold"] = true;
                        row["concepto"] = "Total " + tipo + strFiltro;
                        row["debe"] = totaldedebe;
                        row["haber"] = totaldehaber;

                        // The group is rolled into the account total, and the group sums restart
                        // at zero.
                        TotalCuentadebe += totaldedebe;
                        TotalCuentahaber += totaldehaber;
                        totaldedebe = 0m;
                        totaldehaber = 0m;

                        // Inserting at i and stepping past the new row keeps r as the current row.
                        dt.Rows.InsertAt(row, i++);
                        tipo = r["tipo"].ToString();
                    }

                    // An account change closes the old account with its total row and then opens
                    // the new account with a header row.
                    if (cuenta != r["cuenta"].ToString())
                    {
                        // In all-groups mode no account total rows are produced.
                        if (nTipoAsiento != (int)tipoasientos.todos && string.IsNullOrEmpty(strFiltro))
                        {
                            // This is skipped when the account had both reconciled entries and
                            // reconciled statement lines. The flags are cleared only when a total
                            // row is written.
                            if (!(CUENTA_CONDICIONAPUNTES == cuenta && CUENTA_CONDICIONAEXTRACTO == cuenta))
                            {
                                row = dt.NewRow();

                                row["bold"] = true;
                                row["concepto"] = "Total cuenta " + cuenta;
                                row["debe"] = TotalCuentadebe;
                                row["haber"] = TotalCuentahaber;
                                dt.Rows.InsertAt(row, i++);
                                strFiltro = string.Empty;
                                CUENTA_CONDICIONAPUNTES = string.Empty;
                                CUENTA_CONDICIONAEXTRACTO = string.Empty;
                            }
                        }

                        // Switch to the new account and restart its sums.
                        cuenta = r["cuenta"].ToString();
                        totalgenerodebe += TotalCuentadebe;
                        totalgenerohaber += TotalCuentahaber;
                        totaldedebe = 0m;
                        totaldedebe = 0m;
                        TotalCuentadebe = 0m;
                        TotalCuentahaber = 0m;

                        row = dt.NewRow();
                        row["bold"] = true;

                        oCuenta._Codigo = cuenta;
                        // Header row for the new account, with its balance when lMostrarsaldo is
                        // set.
                        row["concepto"] = "Cuenta " + cuenta.ToString() + (lMostrarsaldo ? "    Saldo = " + oCuenta._Saldo().ToString(_oMascaraImporte._Mascara_Net) : "");
                        dt.Rows.InsertAt(row, i++);

                    }

                    // Add the data row to the running group sum; null amounts count as zero.
                    totaldedebe += (r["debe"] != DBNull.Value ? Convert.ToDecimal(r["debe"]) : 0m);
                    totaldehaber += (r["haber"] != DBNull.Value ? Convert.ToDecimal(r["haber"]) : 0m);
                }



                // After the loop, the last group and the last account are still open, so they are
                // closed here the same way as inside the loop.
                if (tipo == "Conciliado")
                {
                    CUENTA_CONDICIONAPUNTES = cuenta;
                }

                if (tipo == "Extracto Conciliados")
                {
                    CUENTA_CONDICIONAEXTRACTO = cuenta;
                }

                row = dt.NewRow();
                row["bold"] = true;
                row["concepto"] = "Total " + tipo;
                row["debe"] = totaldedebe;
                row["haber"] = totaldehaber;

                TotalCuentadebe += totaldedebe;
                TotalCuentahaber += totaldehaber;

                dt.Rows.InsertAt(row, i++);

                // The same all-groups and both-groups exclusions apply here as inside the loop.
                if (nTipoAsiento != (int)tipoasientos.todos)
                {
                    if (!(CUENTA_CONDICIONAPUNTES == cuenta && CUENTA_CONDICIONAEXTRACTO == cuenta))
                    {
                        row = dt.NewRow();

                        row["bold"] = true;
                        row["concepto"] = "Total cuenta " + cuenta;
                        row["debe"] = TotalCuentadebe;
                        row["haber"] = TotalCuentahaber;
                        // At this point i equals the row count, so this total becomes the last
                        // row.
                        dt.Rows.InsertAt(row, i);
                    }
                }
            }

            // When Proceso returns no rows, the table comes back without any header or total rows.
            return dt;
        }

        /// <summary>
        /// Returns Conciliado when the row's conciliado column holds true; otherwise, including
        /// when it is null, returns Pendiente.
        /// </summary>
        private string GetEstado(DataRow row)
        {
            string resp = string.Empty;
            resp = "Pendiente";

            if (row["conciliado"] != DBNull.Value && Convert.ToBoolean(row["conciliado"]))
            {
                resp = "Conciliado";
            }

            return resp;

        }

        /// <summary>
        /// Builds the literal list for an SQL IN clause from the company's conciasi link rows whose
        /// created date is within the date filter and whose account matches the bank filter. With
        /// asientos true it lists quoted ASI values, such as '12','15'; otherwise it lists bare
        /// LINIA values, such as 7,9. The account filter is applied to asientos.cuenta or
        /// concilia.cuenta, to match the side being listed.
        /// </summary>
        private string GetSetOfItems(bool asientos = true)
        {
            StringBuilder sbitems = new StringBuilder();
            DataTable dtItems = new DataTable();
            string strItems = string.Concat(
                "SELECT conciasi.ASI, conciasi.LINIA, CONVERT(DATE, CONVERT(VARCHAR(10), conciasi.created, 103),103) as fecha ",
                "FROM ", DB.SQLDatabase("gestion", "conciasi"), " conciasi  ",
                "LEFT JOIN ", DB.SQLDatabase("gestion", "asientos"), " as Asientos ON asientos.asi  = conciasi.asi  ",
                "LEFT JOIN ", DB.SQLDatabase("gestion", "concilia"), " as concilia on concilia.linia  = conciasi.linia  ",
                "WHERE conciasi.empresa = ", DB.SQLString(this.lcEmpresa));

            if (asientos)
                strItems += _Filtro_String(_Filtros, _Tipo_Filtro_String.Banco, "asientos", "cuenta", _Operador_Condicional.And, false);
            else
                strItems += _Filtro_String(_Filtros, _Tipo_Filtro_String.Banco, "concilia", "cuenta", _Operador_Condicional.And, false);


            // The date filter is built for conciasi.created and then rewritten to compare that
            // value after a round trip to dd/mm/yyyy text and back to DATE. This drops the time of
            // day, so the comparison is by calendar day.
            string result = this._Filtro_Fecha(this._Filtros, _Tipo_Filtro_Fecha.Fecha, "conciasi", "created", _Operador_Condicional.And);
            result = result.Replace("conciasi.created", "CONVERT(DATE, CONVERT(VARCHAR(10), conciasi.created, 103),103)");

            strItems += result;
            DB.SQLExec(strItems, ref dtItems, 0, false);
            // Quotes go around ASI values only; LINIA values are written as numbers.
            foreach (DataRow row in dtItems.Rows)
            {
                if (asientos)
                    sbitems.Append("'" + row["ASI"] + "'" + ",");
                else
                    sbitems.Append(string.Concat(row["LINIA"], ","));
            }

            // Drops the trailing comma. With no rows it returns '' or 0 instead, which keeps the
            // IN clause valid SQL.
            string sitems = sbitems.ToString();
            if (!string.IsNullOrEmpty(sitems))
                sitems = sitems.Substring(0, sitems.Length - 1);
            else
            {
                if (asientos)
                    sitems = "''";
                else
                    sitems = "0";
            }


            return sitems;
        }

        /// <summary>
        /// Runs the base defaults, fills an empty from or to date with the period bounds, and
        /// subscribes the two combo handlers. nTipoAsiento is read from the status combo right
        /// away, because its handler only fires on later changes.
        /// </summary>
        public override void _SetDefaultValues(Dictionary<string, object> toControlsFiltros = null, Dictionary<string, object> toControlsOpciones = null)
        {
            base._SetDefaultValues(toControlsFiltros, toControlsOpciones);
            if (toControlsFiltros != null && toControlsFiltros.ContainsKey("txtFechaDesdeHasta"))
            {
                // Only empty ends of the date range are filled, so values that are already set are
                // kept.
                txtFechaDesdeHasta oFecha = (txtFechaDesdeHasta)toControlsFiltros["txtFechaDesdeHasta"];
                if (string.IsNullOrEmpty(oFecha._Desde))
                {
                    oFecha._Desde = periodoInicial;
                }
                if (string.IsNullOrEmpty(oFecha._Hasta))
                {
                    oFecha._Hasta = periodoFinal;
                }
            }
            if (toControlsOpciones != null && toControlsOpciones.ContainsKey("cmbAsientoExtractoba"))
            {
                ewcombobox cmbOpcionFecha = (ewcombobox)toControlsOpciones["cmbAsientoExtractoba"];
                cmbOpcionFecha.SelectedIndexChanged += loCombo0_SelectedIndexChanged;
            }
            if (toControlsOpciones != null && toControlsOpciones.ContainsKey("cmbConciliadosPendie"))
            {
                ewcombobox cmbOpciones = (ewcombobox)toControlsOpciones["cmbConciliadosPendie"];
                cmbOpciones.SelectedIndexChanged += loCombo_SelectedIndexChanged;
                // The status is read from cmbConciliadosPendie here, and the handler above keeps
                // it in step with the combo.
                nTipoAsiento = cmbOpciones.SelectedIndex;
            }
        }

        /// <summary>
        /// Keeps nTipoFecha equal to the date-mode combo's index.
        /// </summary>
        protected void loCombo0_SelectedIndexChanged(object sender, EventArgs e)
        {
            nTipoFecha = ((ComboBox)sender).SelectedIndex;
        }

        /// <summary>
        /// Reads the index from the registered status combo rather than from sender. If no such
        /// control is registered, nTipoAsiento stays unchanged.
        /// </summary>
        protected void loCombo_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (diccionarioControlesOpciones.ContainsKey("cmbConciliadosPendie"))
            {
                ewcombobox cmbOpciones = (ewcombobox)diccionarioControlesOpciones["cmbConciliadosPendie"];
                nTipoAsiento = cmbOpciones.SelectedIndex;
            }
        }


        /// <summary>
        /// Applies a saved nConciliadosPendie option on top of the base configuration and stores
        /// it, converted to int, as the group selection.
        /// </summary>
        protected override void _SetDefaultConfig(Dictionary<string, object> _Filtros, Dictionary<string, object> _Opciones)
        {
            base._SetDefaultConfig(_Filtros, _Opciones);
            if (_Opciones.ContainsKey("nConciliadosPendie"))
            {
                nTipoAsiento = Convert.ToInt32(_Opciones["nConciliadosPendie"]);
            }
        }

        #region navegacion

        /// <summary>
        /// Two navigation keys, each with its button caption; _Navigate checks these keys. The
        /// getter always builds this fixed pair, and the setter passes values to the base.
        /// </summary>
        public override Dictionary<string, string> _NavigateButtons
        {
            get { return new Dictionary<string, string> { { "VerAsiento", "Ver asiento" }, { "VerExtracto", "Ver extracto" } }; }
            set { base._NavigateButtons = value; }
        }

        /// <summary>
        /// Does nothing for a null row or for a key other than the two listed.
        /// </summary>
        public override void _Navigate(string tcKeyNavigate, DataRow trRow)
        {
            if (trRow == null) return;
            // The company is read again from globals here instead of from the field.
            var lcEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
            //asientos
            if (tcKeyNavigate == "VerAsiento")
            {
                var lcAsi = Convert.ToString(trRow["asiento"]);
                // Only ledger entry rows qualify, because only for those does the asiento column
                // hold the entry NUMERO. Statement rows hold a line number, and the inserted
                // header and total rows have an empty tipo. The company and the entry number must
                // also be non-blank.
                if (trRow["tipo"].ToString().Length > 0 && (trRow["tipo"].ToString() == "Conciliado" || trRow["tipo"].ToString() == "Pendientes apuntes") && !string.IsNullOrWhiteSpace(lcEmpresa) && !string.IsNullOrWhiteSpace(lcAsi))
                    _Navegar(Pantalla.Asientos, new List<string> { lcEmpresa, lcAsi });
            }

            //extractos
            if (tcKeyNavigate == "VerExtracto")
            {
                // Opens the listing named ESTRAC with its account range preset to this row's
                // single account, with _NavegacionDirecta set, by calling PerformClick.
                btListados voListado = new btListados();
                //configurador de filtro unico de la cuenta
                ConfiguradorFiltroVisual oCuenta = new ConfiguradorFiltroVisual();
                oCuenta._Unico = trRow["cuenta"].ToString();
                voListado._NombreListado = "ESTRAC";
                voListado._DefaultValues.Add("txtCuentaDesdeHasta", oCuenta);

                //opcion saldos todos
                ewcombobox cmbOpciones = new ewcombobox();
                cmbOpciones.Items.Add("Apertura");
                cmbOpciones.Items.Add("Cierre");
                cmbOpciones.Items.Add("Todos");
                cmbOpciones.Items.Add("Ninguno");
                cmbOpciones.SelectedIndex = 2;
                voListado._NavegacionDirecta = true;
                voListado.PerformClick();
            }
        }

        #endregion


        /// <summary>
        /// Column list for the report. Each read also resets _dicDefEntidades so that the asiento
        /// column links to GESTION.ASIENTOS.NUMERO for the company.
        /// </summary>
        public override List<string> _ReportColumns
        {
            get
            {
                List < string> lista = new List<string>();
                _dicDefEntidades = new Dictionary<string, IDefEntidad>();
                _dicDefEntidades.Add("asiento", new DefEntidad { _DB = "GESTION", _Tabla = "ASIENTOS", _Campo = "NUMERO", _Relacion = "", _Empresa = true });
                lista.Add("fecha");
                lista.Add("asiento");
                lista.Add("concepto");
                lista.Add("conciliacion");
                lista.Add("debe");
                lista.Add("haber");
                lista.Add("");
                return lista;
            }
        }


        /// <summary>
        /// The widths passed to the base always come from this fixed map; the incoming dictionary
        /// is not read.
        /// </summary>
        public override void _SetColumnWidth(Dictionary<string, Int32> tldTranslate = null)
        {
            Dictionary<string, int> ldDicWidth = new Dictionary<string, int>();
            ldDicWidth.Add("fecha", 50);
            ldDicWidth.Add("asiento", 50);
            ldDicWidth.Add("concepto", 200);
            ldDicWidth.Add("conciliacion", 200);
            ldDicWidth.Add("debe", 100);
            ldDicWidth.Add("haber", 100);

            base._SetColumnWidth(ldDicWidth);
        }


        /// <summary>
        /// Any captions passed in are replaced by this map. The asiento caption follows the rows
        /// Proceso will produce: statement-line groups hold LINIA, entry groups hold NUMERO, and
        /// mixed output gets the joint caption.
        /// </summary>
        public override void _SetColumnCaptions(Dictionary<string, string> tldTranslate = null)
        {
            tldTranslate = new Dictionary<string, string>
            {
                {"tipo","Estado"},
                {"linia","Num. registro"},
                {"conciliacion","Concepto conciliación"},
                {"conceptoconciliacionbancaria","Concepto"}
            };
            tldTranslate.Add("definicion", "Concepto");
            switch (nTipoAsiento)
            {
                case (int)tipoasientos.conciliados:
                    // With date mode 1, the reconciled output also includes reconciled statement
                    // lines, so the joint caption is used.
                    if (nTipoFecha == 1)
                        tldTranslate.Add("asiento", "@Asiento / Nº de orden");
                    else
                        tldTranslate.Add("asiento", "Asiento");
                    break;
                case (int)tipoasientos.pendientes_extracto:
                    tldTranslate.Add("asiento", "Nº de orden");
                    break;
                case (int)tipoasientos.pendientes_apuntes:
                    tldTranslate.Add("asiento", "Asiento");
                    break;
                case (int)tipoasientos.todos:
                    tldTranslate.Add("asiento", "@Asiento / Nº de orden");
                    break;
                // Covers indexes outside the enum, such as -1 when the combo has no selection.
                default:
                    tldTranslate.Add("asiento", "@Asiento / Nº de orden");
                    break;
            }
            base._SetColumnCaptions(tldTranslate);
        }

        /// <summary>
        /// Produces one flat table of detail rows for the chosen groups, each tagged with tipo and
        /// an orden key, then sorts it by cuenta and orden. The orden values are single-digit
        /// strings, so per account the order is: 1 pending statement lines, 2 pending entries, 3
        /// reconciled entries, 4 reconciled statement lines. The asiento column holds NUMERO for
        /// entry rows and LINIA for statement rows.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        protected DataTable Proceso()
        {
            DataTable resultado = new DataTable();
            resultado.Columns.Add(new DataColumn("orden", typeof(string)));
            resultado.Columns.Add(new DataColumn("tipo", typeof(string)));
            resultado.Columns.Add(new DataColumn("asiento", typeof(int)));
            resultado.Columns.Add(new DataColumn("fecha", typeof(DateTime)));
            resultado.Columns.Add(new DataColumn("cuenta", typeof(string)));
            resultado.Columns.Add(new DataColumn("concepto", typeof(string)));
            resultado.Columns.Add(new DataColumn("haber", typeof(decimal)));
            resultado.Columns.Add(new DataColumn("debe", typeof(decimal)));
            resultado.Columns.Add(new DataColumn("conciconcep", typeof(string)));
            resultado.Columns.Add(new DataColumn("conciliacion", typeof(string)));
            


            

            DataTable dt = new DataTable();
            DataTable dts = new DataTable();
            // The account and concept filters are built without a leading operator, so the query
            // adds its own and, or leaves them out when they are empty.
            string strConditCuenta = _Filtro_String(_Filtros, _Tipo_Filtro_String.Banco, "ASIENTOS", "cuenta", _Operador_Condicional.None, false);
            string strConditConce = _Filtro_String(_Filtros, _Tipo_Filtro_String.ConceptoConciliacionBancaria, "ASIENTOS", "CONCICONCEP", _Operador_Condicional.None, false);
            // Used instead of the account filter when none is set, so the entry query is then
            // restricted by the condition that FUNCTIONS._Obtener_Cuentas_Bancarias returns.
            string strFiltroCuentaObtenerCuentasBancarias = $" and {FUNCTIONS._Obtener_Cuentas_Bancarias("asientos.cuenta")} ";
            // Entry query: the company's entries joined to their reconciliation concept, with an
            // empty code and name when an entry has none.
            string consulta = string.Concat("SELECT asientos.TIPO, asientos.FECHA, asientos.NUMERO, asientos.CUENTA, asientos.DEFINICION, asientos.DEBE, asientos.HABER, asientos.REFERENCIA, asientos.PUNTEO, ISNULL(conc.CODIGO, '') as CONCICONCEP, ISNULL(conc.NOMBRE, '') as conciliacion ",
                " FROM ", DB.SQLDatabase("gestion", "asientos"), " asientos ",
                " LEFT JOIN ", DB.SQLDatabase("COMUNES", "CLASCONCIL"), " conc ON conc.CODIGO = asientos.CONCICONCEP ",
                "WHERE asientos.empresa = ", DB.SQLString(this.lcEmpresa),
                string.IsNullOrEmpty(strConditCuenta) ? strFiltroCuentaObtenerCuentasBancarias : " and " + strConditCuenta + " ",
                string.IsNullOrEmpty(strConditConce) ? "" : " and " + strConditConce + " ");

            // Date mode 0 filters entries by their own fecha; any other mode keeps only the
            // entries that GetSetOfItems lists.
            if (nTipoFecha == (int)tipoasientos.conciliados)
            {
                consulta += this._Filtro_Fecha(this._Filtros, _Tipo_Filtro_Fecha.Fecha, "ASIENTOS", "fecha", _Operador_Condicional.And);

            }
            else
            {
                string sitems = GetSetOfItems();
                consulta += " AND asientos.asi IN (" + sitems + ") ";
            }
            // Only TIPO 0 and 1 entries are read, ordered by account, TIPO descending, then date.
            consulta += " AND (TIPO='0' OR TIPO='1')  ORDER BY cuenta, TIPO DESC, FECHA ";
            
            // dts feeds both the reconciled and the pending entry groups, which are split on
            // punteo.
            DB.SQLExec(consulta, ref dts, 0, false);
            
            var saldoAnterior = dts.AsEnumerable().Where(a => a.Field<string>("tipo") != "1" && a.Field<bool>("punteo"))
                .GroupBy(a => new { cuenta = a.Field<string>("cuenta") })
                .Select(g => new { cuenta = g.Max(x => x.Field<string>("cuenta")), saldocon = g.Sum(x => x.Field<decimal>("debe") - x.Field<decimal>("haber")) });

            DataTable DT_saldoAnterior = ExtensionesListados.__CopyToDataTable(saldoAnterior);
            DataTable saldocon = ExtensionesListados.__CopyToDataTable(dts.AsEnumerable().Take(1));
            decimal saldocona = 0;
            if (DT_saldoAnterior.Rows.Count > 0)
            {
                saldocona = Convert.ToDecimal(DT_saldoAnterior.Rows[0]["saldocon"]);
            }
            decimal saldoConsulta = 0;
            if (saldocon.Rows.Count == 1)
            {
                saldoConsulta = Convert.ToDecimal(saldocon.Rows[0]["debe"]) - Convert.ToDecimal(saldocon.Rows[0]["haber"]);

                if (Convert.ToString(saldocon.Rows[0]["tipo"]) != "1" && Convert.ToBoolean(saldocon.Rows[0]["punteo"]))
                {
                    saldocona = saldocona - saldoConsulta;
                }

            }

            //asientos conciliados
            if (nTipoAsiento == (int)tipoasientos.conciliados || nTipoAsiento == (int)tipoasientos.todos)
            {
                // Reconciled entries are the dts rows whose punteo is true.
                foreach (DataRow ds in dts.Rows)
                {
                    if (Convert.ToBoolean(ds["punteo"]))
                    {
                        DataRow row = resultado.NewRow();
                        row["orden"] = "3";
                        row["tipo"] = "Conciliado";
                        row["asiento"] = Convert.ToInt32(FUNCTIONS._NVL(ds["numero"], 0));
                        row["cuenta"] = Convert.ToString(FUNCTIONS._NVL(ds["cuenta"], null));
                        row["fecha"] = Convert.ToDateTime(FUNCTIONS._NVL(ds["fecha"], null));
                        row["concepto"] = (string)FUNCTIONS._NVL(ds["definicion"], "");
                        row["conciconcep"] = (string)FUNCTIONS._NVL(ds["conciconcep"], "");
                        row["conciliacion"] = (string)FUNCTIONS._NVL(ds["conciliacion"], "");
                        row["debe"] = Convert.ToDecimal(FUNCTIONS._NVL(ds["debe"], 0));
                        row["haber"] = Convert.ToDecimal(FUNCTIONS._NVL(ds["haber"], 0));

                        resultado.Rows.Add(row);

                    }
                }

                // Reconciled statement lines are added in all-groups mode, or in reconciled mode
                // when nTipoFecha is 1. With reconciled mode and nTipoFecha 0, only entries
                // appear.
                if (nTipoFecha == 1 && nTipoAsiento == (int)tipoasientos.conciliados || nTipoAsiento == (int)tipoasientos.todos)
                {
                    // Statement line query. OUTER APPLY takes one concept (TOP 1) from the entries
                    // linked to the line through conciasi, and leaves the code and name empty when
                    // no entry is linked.
                    consulta = string.Concat("SELECT concilia.FECHA, " +
                                   "concilia.LINIA, " +
                                   "concilia.CUENTA, " +
                                   "concilia.CONCEPTO," +
                                   "concilia.DEBE, " +
                                   "concilia.HABER, " +
                                   "concilia.REFERENCIA, " +
                                   "concilia.CONCILIADO , " +
                                   "ISNULL(rel.CODIGO, '') as CONCICONCEP,  " +
                                   "ISNULL(rel.NOMBRE, '') as CONCILIACION " +
                            "FROM ", DB.SQLDatabase("gestion", "concilia"), " concilia " +
                              @"OUTER APPLY (
		                        SELECT TOP 1 conc.CODIGO, conc.NOMBRE
		                        FROM ", DB.SQLDatabase("GESTION", "CONCIASI"), @" conciasi
		                        INNER JOIN ", DB.SQLDatabase("GESTION", "ASIENTOS"), @" asientos ON conciasi.ASI = asientos.ASI
		                        INNER JOIN ", DB.SQLDatabase("COMUNES", "CLASCONCIL"), @" conc ON conc.CODIGO = asientos.CONCICONCEP
		                        WHERE conciasi.EMPRESA = concilia.EMPRESA AND conciasi.LINIA = concilia.LINIA ) rel
                            WHERE concilia.empresa = ", DB.SQLString(this.lcEmpresa));
                    // Account filter on the statement line's own account.
                    strConditCuenta = _Filtro_String(_Filtros, _Tipo_Filtro_String.Banco, "concilia", "cuenta", _Operador_Condicional.And, false);
                    consulta += strConditCuenta;

                    strConditConce = _Filtro_String(_Filtros, _Tipo_Filtro_String.ConceptoConciliacionBancaria, "ASIENTOS", "CONCICONCEP",
                       _Operador_Condicional.And, false);

                    // Inside this branch, nTipoFecha is 0 only in all-groups mode, so filtering on
                    // fecha happens only then; otherwise the lines come from GetSetOfItems(false).
                    if (nTipoFecha == (int)tipoasientos.conciliados)
                    {
                        consulta += this._Filtro_Fecha(this._Filtros, _Tipo_Filtro_Fecha.Fecha, "concilia", "fecha", _Operador_Condicional.And);
                    }
                    else
                    {
                        string sitems = GetSetOfItems(false);
                        consulta += " AND concilia.linia IN (" + sitems + ") ";
                    }

                    // Only lines already marked as reconciled.
                    consulta += "AND concilia.CONCILIADO = 1 ORDER BY concilia.cuenta, concilia.FECHA, concilia.LINIA ";

                    // A failed query adds nothing. Each line becomes an Extracto Conciliados row
                    // with orden 4 and its LINIA in asiento.
                    if (DB.SQLExec(consulta, ref dt, 0, false))
                    {
                        if (dt.Rows.Count > 0)
                        {
                            foreach (DataRow ds in dt.Rows)
                            {
                                DataRow row = resultado.NewRow();
                                row["orden"] = "4";
                                row["tipo"] = "Extracto Conciliados";
                                row["asiento"] = Convert.ToInt32(FUNCTIONS._NVL(ds["linia"], 0));
                                row["cuenta"] = (string)FUNCTIONS._NVL(ds["cuenta"], "");
                                row["fecha"] = Convert.ToDateTime(FUNCTIONS._NVL(ds["fecha"], null));
                                row["concepto"] = (string)FUNCTIONS._NVL(ds["concepto"], "");
                                row["conciconcep"] = (string)FUNCTIONS._NVL(ds["conciconcep"], "");
                                row["conciliacion"] = Convert.ToString(FUNCTIONS._NVL(ds["conciliacion"], ""));
                                row["debe"] = Convert.ToDecimal(FUNCTIONS._NVL(ds["debe"], 0));
                                row["haber"] = Convert.ToDecimal(FUNCTIONS._NVL(ds["haber"], 0));

                                resultado.Rows.Add(row);
                            }

                        }
                    }
                }
            }

            //PENDIENTES DE APUNTE
            if (nTipoAsiento == (int)tipoasientos.pendientes_apuntes || nTipoAsiento == (int)tipoasientos.todos)
            {
                // Pending entries are the dts rows whose punteo is false.
                foreach (DataRow ds in dts.Rows)
                {
                    if (!Convert.ToBoolean(ds["punteo"]))
                    {
                        DataRow row = resultado.NewRow();
                        row["orden"] = "2";
                        row["tipo"] = "Pendientes apuntes";
                        row["asiento"] = Convert.ToInt32(FUNCTIONS._NVL(ds["numero"], 0));
                        row["cuenta"] = Convert.ToString(FUNCTIONS._NVL(ds["cuenta"], null));
                        row["fecha"] = Convert.ToDateTime(FUNCTIONS._NVL(ds["fecha"], null));
                        row["concepto"] = (string)FUNCTIONS._NVL(ds["definicion"], "");
                        row["conciconcep"] = Convert.ToString(FUNCTIONS._NVL(ds["conciconcep"], ""));
                        row["conciliacion"] = Convert.ToString(FUNCTIONS._NVL(ds["conciliacion"], ""));
                        row["debe"] = Convert.ToDecimal(FUNCTIONS._NVL(ds["debe"], 0));
                        row["haber"] = Convert.ToDecimal(FUNCTIONS._NVL(ds["haber"], 0));
                        resultado.Rows.Add(row);
                    }
                }
            }



            //EXTRACTOS PENDIENTES
            if (nTipoAsiento == (int)tipoasientos.pendientes_extracto || nTipoAsiento == (int)tipoasientos.todos)
            {
                // Pending statement lines are the unreconciled concilia rows, always filtered by
                // their own fecha whatever nTipoFecha is, plus the account and concept filters.
                // The concept comes through LEFT JOINs over conciasi and asientos, so the concept
                // filter on ASIENTOS.CONCICONCEP applies to the joined entry.
                consulta = string.Concat("SELECT concilia.FECHA, concilia.LINIA, concilia.CUENTA, concilia.CONCEPTO,concilia.DEBE, concilia.HABER," +
                    " concilia.REFERENCIA, concilia.CONCILIADO, ISNULL(conc.NOMBRE, '') as conciliacion, ISNULL(conc.CODIGO, '') as CONCICONCEP ",
                    " FROM ", DB.SQLDatabase("gestion", "concilia"), " concilia ",
                    " LEFT JOIN ", DB.SQLDatabase("GESTION", "CONCIASI"), " conciasi ON conciasi.EMPRESA = concilia.EMPRESA AND conciasi.LINIA = concilia.LINIA" +
                    " LEFT JOIN ", DB.SQLDatabase("GESTION", "ASIENTOS"), " asientos ON conciasi.ASI = asientos.ASI" +
                    " LEFT JOIN ", DB.SQLDatabase("COMUNES", "CLASCONCIL"), " conc ON conc.CODIGO = asientos.CONCICONCEP" +
                    " WHERE concilia.empresa = ", DB.SQLString(this.lcEmpresa),
                    _Filtro_String(_Filtros, _Tipo_Filtro_String.Banco, "concilia", "cuenta", _Operador_Condicional.And, false),
                    _Filtro_Fecha(_Filtros, _Tipo_Filtro_Fecha.Fecha, "concilia", "fecha", _Operador_Condicional.And),
                    _Filtro_String(_Filtros, _Tipo_Filtro_String.ConceptoConciliacionBancaria, "ASIENTOS", "CONCICONCEP",
                       _Operador_Condicional.And, false),
                    "AND concilia.CONCILIADO = 0 ORDER BY concilia.cuenta, concilia.FECHA, concilia.LINIA ");

                // These rows get orden 1, so they come first within each account after sorting.
                if (DB.SQLExec(consulta, ref dt, 0, false))
                {
                    if (dt.Rows.Count > 0)
                    {
                        foreach (DataRow ds in dt.Rows)
                        {
                            DataRow row = resultado.NewRow();
                            row["orden"] = "1";
                            row["tipo"] = "Pendientes de extracto bancario";
                            row["asiento"] = Convert.ToInt32(FUNCTIONS._NVL(ds["linia"], 0));
                            row["cuenta"] = (string)FUNCTIONS._NVL(ds["cuenta"], "");
                            row["fecha"] = Convert.ToDateTime(FUNCTIONS._NVL(ds["fecha"], null));
                            row["concepto"] = (string)FUNCTIONS._NVL(ds["concepto"], "");
                            row["conciconcep"] = Convert.ToString(FUNCTIONS._NVL(ds["conciconcep"], ""));
                            row["conciliacion"] = Convert.ToString(FUNCTIONS._NVL(ds["conciliacion"], ""));
                            row["debe"] = Convert.ToDecimal(FUNCTIONS._NVL(ds["debe"], 0));
                            row["haber"] = Convert.ToDecimal(FUNCTIONS._NVL(ds["haber"], 0));

                            resultado.Rows.Add(row);
                        }
                    }
                }
            }
            // Sorting the DefaultView and calling ToTable gives a new table in sorted order. This
            // keeps each account's rows together, which the grouping walk in _DataTable relies on.
            DataView oTblView = resultado.DefaultView;
            //Aplicamos el orden deseado
            oTblView.Sort = "cuenta, orden";
            return oTblView.ToTable();
        }



        /// <summary>
        /// Rejects date mode 1 combined with any group other than reconciled, using the combo's
        /// current index rather than nTipoAsiento, and sets _Error_Message. When the combo is not
        /// registered, validation passes.
        /// </summary>
        public override bool _Valid()
        {
            if (diccionarioControlesOpciones.ContainsKey("cmbConciliadosPendie"))
            {
                ewcombobox cmbOpciones = (ewcombobox)diccionarioControlesOpciones["cmbConciliadosPendie"];
                if (nTipoFecha == 1 && cmbOpciones.SelectedIndex > 0)
                {
                    _Error_Message = "El tipo de asiento elegido es incompatible con el tipo de fecha seleccionada.";
                    return false;
                }
            }

            return true;
        }


        /// <summary>
        /// Registers the report filter label for the asiento column with the same choices as the
        /// caption in _SetColumnCaptions, so the two must stay in step when groups change.
        /// </summary>
        private void _AddFilter()
        {
            switch (nTipoAsiento)
            {
                case (int)tipoasientos.conciliados:
                    if (nTipoFecha == 1)
                        _AddFilterReport("asiento", "Asiento / Nº de orden", FilterReportBase.TypeFilter.Tendencia);
                    else
                        _AddFilterReport("asiento", "Asiento", FilterReportBase.TypeFilter.Tendencia);
                    break;
                case (int)tipoasientos.pendientes_extracto:
                    _AddFilterReport("asiento", "Nº de orden", FilterReportBase.TypeFilter.Tendencia);
                    break;
                case (int)tipoasientos.pendientes_apuntes:
                    _AddFilterReport("asiento", "Asiento", FilterReportBase.TypeFilter.Tendencia);
                    break;
                case (int)tipoasientos.todos:
                    _AddFilterReport("asiento", "Asiento / Nº de orden", FilterReportBase.TypeFilter.Tendencia);
                    break;
                default:
                    _AddFilterReport("asiento", "Asiento / Nº de orden", FilterReportBase.TypeFilter.Tendencia);
                    break;
            }
        }

    }
}
