/*
 * Builds the rows of a balance report, either from stored official figures or from per-account
 * ledger totals, and sets up the report's columns, captions, widths, masks and filter controls.
 * _DataTable first copies the option values into fields; those flags then shape the SQL that
 * ObtenerDatosEjercicioActual and ObtenerDatosEjercicioAnterior build, and OpcionCierre with
 * OpcionCierreCheck appends the shared date-and-closing clause to both. When the official variant
 * is chosen and its query returns rows, the ledger path is skipped; otherwise the two year queries
 * fill _dtCuentas and _dtCuentasAnt before CargarDatosAnuales runs. _SetDefaultValues hooks the
 * balance-type combo to TipoBalance_SelectedIndexChanged, which hides or forces the checkboxes
 * whose values _DataTable later reads.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Linq.Expressions;
using brinoria.db;
using brinoria.objetos;
using brinoria.listados;
using brinoria.txtbox.UserControls;
using brinoria.listados.Clases;
using brinoria.contabilidad.listados;
using brinoria.contabilidad.Clases;
using System.Diagnostics.CodeAnalysis;

namespace brinoria.contabilidad
{
    /// <summary>
    /// Report built on BalanceBaseAnuales whose data comes from _DataTable and whose layout comes
    /// from the column overrides below. _Pb, set to "N" in the constructor, is the balance type
    /// passed to every query, control and base call that needs it.
    /// </summary>
    public class BalanceEcpna : BalanceBaseAnuales
    {
        #region Atributos y constantes

        /// <summary>
        /// Read once, when the object is created, so captions keep that year even if the global
        /// variable changes later. It must hold integer text, because _SetColumnCaptions converts
        /// it to compute the previous year.
        /// </summary>
        private readonly String _cAnyActual = Convert.ToString(global.EW_GLOBAL._GetVariable("wc_any"));
        /// <summary>
        /// Copied from the options at the start of _DataTable and read by the SQL builders. They
        /// only reflect the user's choices after _DataTable has run, so the builders must not be
        /// called before it.
        /// </summary>
        private bool lAsientodeapertura, lCierregrupos8y9, lCierre;

        #endregion

        #region constructores

        public BalanceEcpna()
            : base()
        {
            // Let the print step change the date and page number of the output.
            _Imprimir_CambiarFecha = true;
            _Imprimir_CambiarNumPagina = true;
            _Pb = "N"; // Por defecto será balance normal o borrador
        }

        #endregion

        #region Propiedades
        /// <summary>
        /// Layout file that the base report class loads for this listing.
        /// </summary>
        public override String _ReportFile
        {
            get
            {
                return "balanceecpna.report";
            }
        }

        #endregion

        [ExcludeFromCodeCoverage]
        public override DataTable _DataTable()
        {
            // These reads must come before any query is built, because the builders and
            // OpcionCierreCheck use these fields instead of reading the option controls again.
            this.cFiltroBalance = this._Opcion_String("ctxtFiltroBalance", "");
            this.nBorradorOficial = _Opcion_Entero("nBorradorOficialco", 0);
            this.lAsientodeapertura = this._Opcion_Logico("lApertura", false);
            this.lCierregrupos8y9 = this._Opcion_Logico("lCierregrupos8y9", false);
            this.lCierre = this._Opcion_Logico("lCierre", false);

            // A value of 1 in nBorradorOficialco selects the official figures stored per company
            // instead of totals computed from the ledger entries.
            if (nBorradorOficial == 1) // Balance de borrador oficial
            {
                #region Balance Oficial Octubre 16

                // _Consolida supplies the company condition on a.codigo that follows WHERE in the
                // query below.
                string _Empresa = brinoria.@global.EW_GLOBAL._Consolida("a.codigo", false, false, "");

                // Picks the ANUALES rows of the selected balance code whose pb equals _Pb, matched
                // to the stored lines by a.codigodis = d.clau, in d.posicion order. The aliases
                // notas, actual and anterior give the columns the names _ReportColumns and
                // _SetColumnMasks expect.
                DB.SQLExec(" SELECT d.definicio, a.memoria AS notas, a.ejercicio AS actual, a.ejercicioa AS anterior, d.clau, d.pare, a.codigodc " +
                    " FROM " + DB.SQLDatabase("GESTION", "DC_ECPNA") + " a " +
                    " INNER JOIN " + DB.SQLDatabase("GESTION", "DC_EMPRE") + " b ON a.codigo = b.codigo " +
                    " INNER JOIN " + DB.SQLDatabase("GESTION", "ECPN") + " c ON b.t_informe = c.t_informe AND b.fit_ecpna = c.codigo " +
                    " INNER JOIN " + DB.SQLDatabase("GESTION", "ANUALES") + " d ON c.codigo = d.fitxer AND a.codigodis = d.clau AND c.tipo = d.pb AND d.pb = " + DB.SQLString(this._Pb) +
                    " WHERE " + _Empresa +
                    " AND c.codigo = " + DB.SQLString(this.cFiltroBalance) +
                    " ORDER BY d.posicion ", ref this._dtDades);

                // This check and the indentation run only on the official rows; the ledger path
                // leaves them to CargarDatosAnuales.
                RevisarImportesBalanceOficial();

                IndentDescription();

                #endregion

            }

            // Acts as a fallback: the ledger path runs whenever _dtDades is empty at this point,
            // including when the official branch ran but found no stored lines. The two year
            // queries must run first, because they fill _dtCuentas and _dtCuentasAnt.
            if (this._dtDades.Rows.Count == 0)
            {
                //obtenemos cuentas del ejercicio actual
                this.ObtenerDatosEjercicioActual();
                //obtenemos cuentas del ejercicio anterior (si procede)
                this.ObtenerDatosEjercicioAnterior();
                //ponemos los datos de las cuentas en sus posiciones
                this.CargarDatosAnuales(this._Pb, this.cFiltroBalance);
            }            

            // Retrocompatiblidad, ya que anteriormente existia la opcion de mostrar informe de 2 ejericios.
            // Se ha sustituido por el multiejercicio y ahora se ponen n ejercicios.
            this.AddReportFilter(_Pb, this.cFiltroBalance);

            // Drops lines with nothing to print. A row stays if actual or anterior is not zero, or
            // if desglose is true; a null desglose counts as false. A row with actual 0, anterior
            // 0 and desglose null is dropped, while one with actual 0 and anterior 5 stays.
            if (this._Opcion_Logico("lNoincluirepigrafes", false))
            {
                // The rows are read as decimal and nullable bool, so the table must contain
                // actual, anterior and desglose columns of those types.
                this._dtDades = this._dtDades.AsEnumerable()
                    .Where(a => a.Field<decimal>("actual") != 0 || a.Field<decimal>("anterior") != 0 || (a.Field<bool?>("desglose").HasValue && a.Field<bool>("desglose")))
                    .__CopyToDataTable();
            }

            return this._dtDades;
        }

        /// <summary>
        /// The column order here is the order in the output, and codigodc is only listed when
        /// nBorradorOficial is 1, so it must match _SetColumnWidth.
        /// </summary>
        public override List<string> _ReportColumns
        {
            get
            {
                List<string> columns = new List<string>();

                // The multiejercicio column appears only when more than one year is being
                // reported.
                if (this._Ejercicios.Length > 1)
                {
                    columns.Add("multiejercicio");
                }
                columns.Add("definicio");

                if (this.nBorradorOficial == 1)
                {
                    columns.Add("codigodc");
                }

                columns.Add("notas");
                columns.Add("actual");
                columns.Add("anterior");

                return columns;
            }
        }

        /// <summary>
        /// The dictionary handed to the base class is built here from fixed texts.
        /// </summary>
        public override void _SetColumnCaptions(Dictionary<string, string> tldTranslate = null)
        {
            Dictionary<string, string> dic = new Dictionary<string, string>();

            dic.Add("multiejercicio", "Ejercicio");
            dic.Add("definicio", "Definición");
            dic.Add("codigodc", "Código depósito");

            dic.Add("notas", "Notas memoria");
            dic.Add("actual", "Ejercicio " + this._cAnyActual);
            // The previous-year caption is the current year minus one, taken from _cAnyActual.
            // Text that is not an integer, including an empty string, makes Convert.ToInt32 throw.
            dic.Add("anterior", "Ejercicio " + (Convert.ToInt32(this._cAnyActual) - 1).ToString());

            base._SetColumnCaptions(dic);
        }

        /// <summary>
        /// Widths are set for each listed column except multiejercicio, and codigodc only in the
        /// official variant, matching _ReportColumns.
        /// </summary>
        public override void _SetColumnWidth(Dictionary<string, int> tldTranslate = null)
        {
            Dictionary<string, int> dic = new Dictionary<string, int>();

            dic.Add("definicio", 200);

            if (this.nBorradorOficial == 1)
            {
                dic.Add("codigodc", 60);
            }

            dic.Add("notas", 60);
            dic.Add("actual", 60);
            dic.Add("anterior", 60);

            base._SetColumnWidth(dic);
        }

        [ExcludeFromCodeCoverage]
        public override void _SetDefaultValues(Dictionary<string, object> toControlsFiltros = null,
                                               Dictionary<string, object> toControlsOpciones = null)
        {
            // Base defaults are applied first, so the settings below override them.
            base._SetDefaultValues(toControlsFiltros, toControlsOpciones);

            // Each call attaches the handler again, so running this more than once on the same
            // combo makes the handler fire once per attachment.
            if (toControlsOpciones.ContainsKey("cmbBorradorOficialco"))
            {
                ((ewcombobox) toControlsOpciones["cmbBorradorOficialco"]).SelectedIndexChanged +=
                    this.TipoBalance_SelectedIndexChanged;
            }

            // Loads the balance selector with the entries that match _Pb.
            if (toControlsOpciones.ContainsKey("txtFiltroBalance"))
            {
                ((txtFiltroBalance) toControlsOpciones["txtFiltroBalance"])._CargarDatos(this._Pb, 0, "");
            }

            // Both checkboxes start ticked, which gives the official variant's forced values by
            // default.
            if (toControlsOpciones.ContainsKey("chApertura"))
            {
                ((ewcheckbox) toControlsOpciones["chApertura"]).Checked = true;
            }

            if (toControlsOpciones.ContainsKey("chCierregrupos8y9"))
            {
                ((ewcheckbox)toControlsOpciones["chCierregrupos8y9"]).Checked = true;
            }

            if (toControlsOpciones.ContainsKey("chNoimprimirlineassi"))
            {
                ((ewcheckbox) toControlsOpciones["chNoimprimirlineassi"]).Checked = false;
            }

            // The condition matches account codes starting with 1, 8 or 9. It restricts the lookup
            // of every level and account range filter below, and it also serves as a
            // DataTable.Select expression for the variable level.
            string cuentas89 = "codigo LIKE '1%' OR codigo LIKE '8%' OR codigo LIKE '9%'";

            // Each filter control is adjusted only if it exists; the Desde and Hasta lookups get
            // the same condition so both ends of a range come from the same set.
            if (toControlsFiltros.ContainsKey("txtNivel1DesdeHasta"))
            {
                txtNivel1DesdeHasta faltaNiv1 = (txtNivel1DesdeHasta) toControlsFiltros["txtNivel1DesdeHasta"];
                faltaNiv1._oFiltroDesde._Browser_Condicion = cuentas89;
                faltaNiv1._oFiltroHasta._Browser_Condicion = cuentas89;
            }

            if (toControlsFiltros.ContainsKey("txtNivel2DesdeHasta"))
            {
                txtNivel2DesdeHasta faltaNiv2 = (txtNivel2DesdeHasta)toControlsFiltros["txtNivel2DesdeHasta"];
                faltaNiv2._oFiltroDesde._Browser_Condicion = cuentas89;
                faltaNiv2._oFiltroHasta._Browser_Condicion = cuentas89;
            }

            if (toControlsFiltros.ContainsKey("txtNivel3DesdeHasta"))
            {
                txtNivel3DesdeHasta faltaNiv3 = (txtNivel3DesdeHasta)toControlsFiltros["txtNivel3DesdeHasta"];
                faltaNiv3._oFiltroDesde._Browser_Condicion = cuentas89;
                faltaNiv3._oFiltroHasta._Browser_Condicion = cuentas89;
            }

            if (toControlsFiltros.ContainsKey("txtNivel4DesdeHasta"))
            {
                txtNivel4DesdeHasta faltaNiv4 = (txtNivel4DesdeHasta)toControlsFiltros["txtNivel4DesdeHasta"];
                faltaNiv4._oFiltroDesde._Browser_Condicion = cuentas89;
                faltaNiv4._oFiltroHasta._Browser_Condicion = cuentas89;
            }

            if (toControlsFiltros.ContainsKey("txtNivelVariableDesdeHasta"))
            {
                txtNivelVariableDesdeHasta faltaNivVar = (txtNivelVariableDesdeHasta)toControlsFiltros["txtNivelVariableDesdeHasta"];
                faltaNivVar._oFiltroDesde._Browser_Condicion = cuentas89;
                faltaNivVar._oFiltroHasta._Browser_Condicion = cuentas89;

                // Also narrows the preloaded custom table, keeping only codes that match the
                // condition. CopyToDataTable throws on an empty set, so the tables are replaced
                // only when at least one row matches. The Desde and Hasta controls each receive
                // their own copy.
                DataRow[] cuentasColumna = faltaNivVar._oFiltroDesde._Browser_Datatable_Personalizado.Select(cuentas89);
                if (cuentasColumna.Length > 0)
                {
                    faltaNivVar._oFiltroDesde._Browser_Datatable_Personalizado = cuentasColumna.CopyToDataTable();
                    faltaNivVar._oFiltroHasta._Browser_Datatable_Personalizado = cuentasColumna.CopyToDataTable();
                }
            }

            if (toControlsFiltros.ContainsKey("txtCuentaDesdeHasta"))
            {
                txtCuentaDesdeHasta faltaNiv5 = (txtCuentaDesdeHasta)toControlsFiltros["txtCuentaDesdeHasta"];
                faltaNiv5._oFiltroDesde._Browser_Condicion = cuentas89;
                faltaNiv5._oFiltroHasta._Browser_Condicion = cuentas89;
            }
        }

        /// <summary>
        /// Runs when the balance-type combo changes. Index 0 makes the four checkboxes visible
        /// again without resetting their ticks. Index 1 hides them and forces their values. Any
        /// other index changes nothing.
        /// </summary>
        private void TipoBalance_SelectedIndexChanged(object sender, EventArgs e)
        {
            ewcombobox miCombo = (ewcombobox) sender;

            switch (miCombo.SelectedIndex)
            {
                case 0: //normal
                    this._ModificarControlOpciones("chApertura", "Visible", true);
                    this._ModificarControlOpciones("chCierregrupos8y9", "Visible", true);
                    this._ModificarControlOpciones("chNoincluirepigrafes", "Visible", true);
                    this._ModificarControlOpciones("chCierre", "Visible", true);
                    break;
                // The official variant fixes the flags: opening entries and the 8/9 closing are
                // included, lCierre is on, and zero lines are kept, since chNoincluirepigrafes is
                // unticked.
                case 1: //oficial
                    this._ModificarControlOpciones("chApertura", "Visible", false);
                    this._ModificarControlOpciones("chApertura", "Checked", true);

                    this._ModificarControlOpciones("chCierregrupos8y9", "Visible", false);
                    this._ModificarControlOpciones("chCierregrupos8y9", "Checked", true);

                    this._ModificarControlOpciones("chNoincluirepigrafes", "Visible", false);
                    this._ModificarControlOpciones("chNoincluirepigrafes", "Checked", false);
                    
                    this._ModificarControlOpciones("chCierre", "Visible", false);
                    this._ModificarControlOpciones("chCierre", "Checked", true);
                    break;
            }
        }
        
        /// <summary>
        /// Does no validation; it only builds the listing name, and the return value is always
        /// true.
        /// </summary>
        public override bool _Valid()
        {
            string filtroBalance = "";

            if (this.diccionarioControlesOpciones.ContainsKey("txtFiltroBalance"))
            {
                // Reads the text of the control's seventh child, so it depends on the fixed child
                // order inside txtFiltroBalance.
                filtroBalance = (this.diccionarioControlesOpciones["txtFiltroBalance"] as txtFiltroBalance).Controls[6].Text.Trim();
            }

            // The combo's text is added in brackets, so balance code "X" with the combo showing
            // "Oficial" gives "X (Oficial)". Without the balance control the name starts with a
            // space.
            if (this.diccionarioControlesOpciones.ContainsKey("cmbBorradorOficialco"))
            {
                //le añadimos entre parentesis si esta tomando borrador, normal o Oficial.

                filtroBalance = filtroBalance + " (" + (this.diccionarioControlesOpciones["cmbBorradorOficialco"] as ewcombobox).Text + ")";    
            }

            this._PropiedadesListado["NOMBRE"] = filtroBalance;

            return true;
        }

		/// <summary>
		/// Sets the amount mask on the actual and anterior columns of the results, then lets the
		/// base class add its own masks.
		/// </summary>
		public override void _SetColumnMasks()
        {
            // With no results there is nothing to mask, and the base method is not called either.
            if (this._Resultados == null)
            {
                return;
            }

            foreach (DataColumn column in this._Resultados.Columns)
            {
                String ColumnName = column.ColumnName.ToString().Trim();

                if (ColumnName == "actual" || ColumnName == "anterior")
                {
                    // ExtendedProperties.Add requires that the key be absent, so this assumes a
                    // column has not been masked already.
                    column.ExtendedProperties.Add("Mascara", this._Mascara_Importe);
                }
            }

            base._SetColumnMasks();
        }

        /// <summary>
        /// Returns a one-row table with columns definicion, codigodc, notas, saldo and saldoa.
        /// ldtAnuales needs at least two rows, because its second row is used, and ldtAsientos
        /// needs at least one row.
        /// </summary>
        private DataTable ProcesarFormulas(DataTable ldtAsientos, DataTable ldtAsientosAnterior, DataTable ldtAnuales)
        {
            //estructura del datatable
            //definicion, codigodc, notas, saldo, saldoa

            DataTable ldtFormulas = new DataTable();
            ldtFormulas.Columns.Add("definicion", typeof(String));
            ldtFormulas.Columns.Add("codigodc", typeof(String));
            ldtFormulas.Columns.Add("notas", typeof(String));
            ldtFormulas.Columns.Add("saldo", typeof(decimal));
            ldtFormulas.Columns.Add("saldoa", typeof(decimal));

            // The previous-year amount falls back to 0 when ldtAsientosAnterior has no rows; the
            // current-year amount has no such fallback.
            ldtFormulas.Rows.Add(new object[]{
                ldtAnuales.Rows[1]["definicio"].ToString(),
                ldtAnuales.Rows[1]["codigodc"].ToString(),
                ldtAnuales.Rows[1]["notas"].ToString(),
                ldtAsientos.Rows[0]["saldo"],
                ldtAsientosAnterior.Rows.Count > 0 ? ldtAsientosAnterior.Rows[0]["saldo"] : 0
                });
            
            return ldtFormulas;
        }
        
        #region private functions

        /// <summary>
        /// Obtiene el listado de asientos negativos y otros específicos del ejercicio en curso
        /// </summary>
        [ExcludeFromCodeCoverage]
        private void ObtenerDatosEjercicioActual()
        {
            string lcFiltrosAsientos = String.Empty;
            String sql = String.Empty;

            // Totals the debits and credits of each account for the current year. The inner join
            // to NIVEL4 on the first numDigitosNivel4 characters drops accounts with no matching
            // level-4 row. acpas is taken through a LEFT JOIN, so it becomes a blank when there is
            // no INVENTAR match.
            sql = " SELECT ASIENTOS.cuenta, MAX(CUENTAS.nombre) AS nombre, "
                + " MAX(COALESCE(INVENTAR.acpas,' ')) as acpas, "
                + " SUM(ASIENTOS.debe) as tdebe, "
                + " SUM(ASIENTOS.haber) as thaber, "
                + " SUM(ASIENTOS.debe-ASIENTOS.haber) as pergan "
                + " FROM " + brinoria.db.DB.SQLDatabase("GESTION", "ASIENTOS")
                + " INNER JOIN " + brinoria.db.DB.SQLDatabase("GESTION", "CUENTAS") + " ON ASIENTOS.cuenta = CUENTAS.codigo "
                + " INNER JOIN " + brinoria.db.DB.SQLDatabase("GESTION", "NIVEL4") + String.Format(" ON LEFT(ASIENTOS.cuenta, {0}) = NIVEL4.codigo ", this.numDigitosNivel4)
                + " LEFT JOIN " + brinoria.db.DB.SQLDatabase("GESTION", "INVENTAR") + " ON NIVEL4.CTASITUA=INVENTAR.CODIGO "
                + " WHERE " + brinoria.@global.EW_GLOBAL._Consolida("ASIENTOS.Empresa", false, false, "");

            lcFiltrosAsientos = sql;

            // Each filter helper appends its own condition; Nivel1 to NivelVariable compare the
            // leading characters of the account with the configured digit count for that level.
            lcFiltrosAsientos += _Filtro_String(this._Filtros, 
                _Tipo_Filtro_String.Cuenta, "ASIENTOS", "cuenta", _Operador_Condicional.And, false);
            lcFiltrosAsientos += _Filtro_String(this._Filtros, _Tipo_Filtro_String.Nivel1, "", 
                string.Format("LEFT(ASIENTOS.CUENTA, {0})", this.numDigitosNivel1));
            lcFiltrosAsientos += _Filtro_String(this._Filtros, _Tipo_Filtro_String.Nivel2, "", 
                string.Format("LEFT(ASIENTOS.CUENTA, {0})", this.numDigitosNivel2));
            lcFiltrosAsientos += _Filtro_String(this._Filtros, _Tipo_Filtro_String.Nivel3, "", 
                string.Format("LEFT(ASIENTOS.CUENTA, {0})", this.numDigitosNivel3));
            lcFiltrosAsientos += _Filtro_String(this._Filtros, _Tipo_Filtro_String.Nivel4, "", 
                string.Format("LEFT(ASIENTOS.CUENTA, {0})", this.numDigitosNivel4));
            lcFiltrosAsientos += _Filtro_String(this._Filtros, _Tipo_Filtro_String.NivelVariable, "", 
                string.Format("LEFT(ASIENTOS.CUENTA, {0})", this.numDigitosNivelVariable));
            
            // The group opened here holds the opening-entry clause and then the date-and-closing
            // clause; the parenthesis is closed after OpcionCierre.
            lcFiltrosAsientos += " AND ( ";

            // The two flags give four cases. With both set nothing is restricted, written as
            // (1=1). With only lAsientodeapertura set, cierre89 entries and TIPO 8 are excluded.
            // With only lCierregrupos8y9 set, the entries must match the BalancesAnuales
            // condition. With neither set, both restrictions apply.
            if (this.lAsientodeapertura)
            {
                if (this.lCierregrupos8y9)
                {
                    lcFiltrosAsientos += " (1=1) ";
                }
                else
                {
                    lcFiltrosAsientos += " (ASIENTOS.cierre89 = 0 AND asientos.TIPO != 8) ";
                }
            }
            else
            {
                if (this.lCierregrupos8y9)
                {
                    lcFiltrosAsientos += " (" + AsientoTipo.BalancesAnuales(true, false, true) + ") ";
                }
                else
                {
                    lcFiltrosAsientos += " (" + AsientoTipo.BalancesAnuales(true, false, true) + ") " +
                                         "AND (ASIENTOS.cierre89 = 0 AND asientos.TIPO != 8) ";
                }
            }

            // _Operador_Condicional.None is used because OpcionCierre supplies the joining AND
            // itself. An empty result is replaced there by (1=1).
            String lcFiltroFecha = _Filtro_Fecha(this._Filtros, _Tipo_Filtro_Fecha.Fecha, 
                "asientos", "fecha", _Operador_Condicional.None);

            // Must run after the opening-entry clause and before the closing parenthesis, because
            // it appends its own AND group inside it.
            this.OpcionCierre(lcFiltroFecha, ref lcFiltrosAsientos);

            lcFiltrosAsientos += " ) ";
            lcFiltrosAsientos += " GROUP BY ASIENTOS.cuenta ";

            // Returns one row per account with columns cuenta, nombre, acpas, tdebe, thaber and
            // pergan.
            DB.SQLExec(lcFiltrosAsientos, ref _dtCuentas);

            // Regroups by account and recomputes pergan with a sign rule, replacing the SQL value.
            // Accounts starting with 8 keep debit minus credit; all others use credit minus debit.
            // With debe 100 and haber 30, an 8 account gives 70 and a 9 account gives -70. The
            // result holds only cuenta, nombre and pergan, sorted by account code.
            _dtCuentas = _dtCuentas.AsEnumerable().GroupBy(a => new { cuenta = a.Field<string>("cuenta") })
                .Select(g => new
                {
                    cuenta = g.Key.cuenta,
                    nombre = g.Max(x => x.Field<string>("nombre")),
                    pergan = g.Sum(x => x.Field<string>("cuenta").Substring(0, 1) == "8"
                        ? x.Field<decimal>("tdebe") - x.Field<decimal>("thaber")
                        : x.Field<decimal>("thaber") - x.Field<decimal>("tdebe"))
                })
                .OrderBy(c => c.cuenta)
                .__CopyToDataTable();
        }

        /// <summary>
        /// Obtiene el listado de asientos negativos y otros específicos del ejercicio anterior
        /// </summary>
        [ExcludeFromCodeCoverage]
        private void ObtenerDatosEjercicioAnterior()
        {
            DataTable dtExeAnterior = new DataTable();
            string anyoActual = string.Empty;
            // Reset first, so a missing previous year leaves the flag false and _dtCuentasAnt
            // untouched.
            this._lAnterior = false;
            String sql = String.Empty;
            //obtenemos el ejercicio anterior
            DB.SQLExec("SELECT [any] AS ejer, anterior FROM " + DB.SQLDatabase("COMUNES", "EJERCICI") + " WHERE [any] = " + DB.SQLString(brinoria.@global.EW_GLOBAL._GetVariable("wc_any")), ref dtExeAnterior);

            if (dtExeAnterior.Rows.Count > 0)
            {
                // Despite its name, anyoActual holds the EJERICI anterior column of the current
                // year's row, which is the previous year's key.
                anyoActual = Convert.ToString(dtExeAnterior.Rows[0]["anterior"]).Trim();
            }

            // A blank or missing value means there is no previous year, so no previous-year query
            // is run.
            if (!String.IsNullOrWhiteSpace(anyoActual))
            {
                this._lAnterior = true;
                // The same query as for the current year, but against the GESTION-1 tables, with
                // the same account and level filters and the same opening-entry cases.
                sql = " SELECT ASIENTOS.cuenta, MAX(CUENTAS.nombre) AS nombre, "
                    + " MAX(COALESCE(INVENTAR.acpas,' ')) as acpas, "
                    + " SUM(ASIENTOS.debe) as tdebe, SUM(ASIENTOS.haber) as thaber, SUM(ASIENTOS.debe-ASIENTOS.haber) as pergan "
                    + " FROM " + brinoria.db.DB.SQLDatabase("GESTION-1", "ASIENTOS") + " INNER JOIN "
                    + brinoria.db.DB.SQLDatabase("GESTION-1", "CUENTAS") + " ON ASIENTOS.cuenta = CUENTAS.codigo "
                    + " INNER JOIN " + brinoria.db.DB.SQLDatabase("GESTION-1", "NIVEL4") + String.Format(" ON LEFT(ASIENTOS.cuenta, {0}) = NIVEL4.codigo ", this.numDigitosNivel4)
                    + " LEFT JOIN " + brinoria.db.DB.SQLDatabase("GESTION-1", "INVENTAR") + " ON NIVEL4.CTASITUA=INVENTAR.CODIGO "
                    + " WHERE " + brinoria.@global.EW_GLOBAL._Consolida("ASIENTOS.Empresa", false, false, "");
                    

                sql += _Filtro_String(this._Filtros, _Tipo_Filtro_String.Cuenta, "ASIENTOS", "cuenta", _Operador_Condicional.And, false);
                sql += _Filtro_String(this._Filtros, _Tipo_Filtro_String.Nivel1, "", string.Format("LEFT(ASIENTOS.CUENTA, {0})", this.numDigitosNivel1));
                sql += _Filtro_String(this._Filtros, _Tipo_Filtro_String.Nivel2, "", string.Format("LEFT(ASIENTOS.CUENTA, {0})", this.numDigitosNivel2));
                sql += _Filtro_String(this._Filtros, _Tipo_Filtro_String.Nivel3, "", string.Format("LEFT(ASIENTOS.CUENTA, {0})", this.numDigitosNivel3));
                sql += _Filtro_String(this._Filtros, _Tipo_Filtro_String.Nivel4, "", string.Format("LEFT(ASIENTOS.CUENTA, {0})", this.numDigitosNivel4));
                sql += _Filtro_String(this._Filtros, _Tipo_Filtro_String.NivelVariable, "", string.Format("LEFT(ASIENTOS.CUENTA, {0})", this.numDigitosNivelVariable));
                
                sql += " AND ( ";

                if (this.lAsientodeapertura)
                {
                    if (this.lCierregrupos8y9)
                    {
                        sql += " (1=1) ";
                    }
                    else
                    {
                        sql += " (ASIENTOS.cierre89 = 0 AND asientos.TIPO != 8) ";
                    }
                }
                else
                {
                    if (this.lCierregrupos8y9)
                    {
                        sql += " (" + AsientoTipo.BalancesAnuales(true, false, true) + ") ";
                    }
                    else
                    {
                        sql += " (" + AsientoTipo.BalancesAnuales(true, false, true) + ") " +
                               "AND (ASIENTOS.cierre89 = 0 AND asientos.TIPO != 8) ";
                    }
                }
                
                // The date window comes from FechaEjercicioAnterior, with 1 as the offset
                // argument, rather than from the date filter used for the current year.
                string lcFiltroFecha = FechaEjercicioAnterior("asientos", "fecha", 1, _Operador_Condicional.None);
                
                this.OpcionCierre(lcFiltroFecha, ref sql);
                
                sql += " ) ";
                sql += " GROUP BY ASIENTOS.cuenta ";

                DB.SQLExec(sql, ref this._dtCuentasAnt);

                // Applies the same regrouping and sign rule as the current-year table, so both
                // tables have the same shape: cuenta, nombre and pergan.
                this._dtCuentasAnt = _dtCuentasAnt.AsEnumerable().GroupBy(a => new { cuenta = a.Field<string>("cuenta") })
                    .Select(g => new
                    {
                        cuenta = g.Key.cuenta,
                        nombre = g.Max(x => x.Field<string>("nombre")),
                        pergan = g.Sum(x => x.Field<string>("cuenta").Substring(0, 1) == "8"
                            ? x.Field<decimal>("tdebe") - x.Field<decimal>("thaber")
                            : x.Field<decimal>("thaber") - x.Field<decimal>("tdebe"))
                    })
                    .OrderBy(c => c.cuenta)
                    .__CopyToDataTable();
            }
        }

        /// <summary>
        /// Alternate loader that fills _dtCuentas, or _dtCuentasAnt when ejercicioAnterior is true,
        /// with a signed saldo per account. It reads the checkboxes directly rather than the flag
        /// fields. It returns false when there is no previous year, and otherwise returns the
        /// result of DB.SQLExec.
        /// </summary>
        private bool ObtenerDatosCuentasEjercicio(bool ejercicioAnterior)
        {
            // The date window starts as the global period and is then replaced by the report's
            // date filters.
            DateTime dtInicio = Convert.ToDateTime(global.EW_GLOBAL._GetVariable("wd_periodoini"));
            DateTime dtFin = Convert.ToDateTime(global.EW_GLOBAL._GetVariable("wd_periodofin"));

            // Precedence for the start is FechaDesde, then FechaUnico, then the earliest date in
            // FechaLista. An empty list leaves DateTime.MaxValue, and the end then stays at
            // MinValue, so no entry can match.
            if (_Filtros.ContainsKey("FechaDesde"))
            {
                dtInicio = Convert.ToDateTime(_Filtros["FechaDesde"]);
            }
            else if (_Filtros.ContainsKey("FechaUnico"))
            {
                dtInicio = Convert.ToDateTime(_Filtros["FechaUnico"]);
            }
            else if (_Filtros.ContainsKey("FechaLista"))
            {
                dtInicio = DateTime.MaxValue;

                foreach (string cadenafecha in (List<string>)_Filtros["FechaLista"])
                {
                    DateTime auxfecha = DateTime.Parse(cadenafecha);
                    if (auxfecha < dtInicio)
                    {
                        dtInicio = auxfecha;
                    }
                }
            }
            // The end follows the same precedence, taking the latest date in FechaLista.
            if (_Filtros.ContainsKey("FechaHasta"))
            {
                dtFin = Convert.ToDateTime(_Filtros["FechaHasta"]);
            }
            else if (_Filtros.ContainsKey("FechaUnico"))
            {
                dtFin = Convert.ToDateTime(_Filtros["FechaUnico"]);
            }
            else if (_Filtros.ContainsKey("FechaLista"))
            {
                dtFin = DateTime.MinValue;

                foreach (string cadenafecha in (List<string>)_Filtros["FechaLista"])
                {
                    DateTime auxfecha = DateTime.Parse(cadenafecha);
                    if (auxfecha > dtFin)
                    {
                        dtFin = auxfecha;
                    }
                }
            }

            this._lAnterior = false;

            // The previous-year run uses the same window moved back one year; DateTime.AddYears
            // turns a leap-day bound into the 28th.
            if (ejercicioAnterior)
            {
                this._lAnterior = true;

                string anyoActual = global.EW_GLOBAL._GetVariable("wc_any").ToString().Trim();
                string anyoAnterior = string.Empty;

                //obtenemos el ejercicio anterior
                DataTable dtExeAnterior = new DataTable();
                DB.SQLExec("SELECT anterior FROM " + DB.SQLDatabase("COMUNES", "EJERCICI") + " WHERE [any] = " + DB.SQLString(anyoActual), ref dtExeAnterior);

                if (dtExeAnterior.Rows.Count > 0)
                {
                    anyoAnterior = dtExeAnterior.Rows[0][0].ToString().Trim();
                }

                //si el anterior está en blanco es que el ejercicio actual es el primero. En ese caso no tiene sentido obtener los saldos del ejercicio anterior.
                if (String.IsNullOrWhiteSpace(anyoAnterior))
                {
                    return false;
                }


                dtInicio = dtInicio.AddYears(-1);
                dtFin = dtFin.AddYears(-1);
            }
            
            // Both runs read the GESTION tables; only the date window differs between the current
            // and previous year.
            string sql = "SELECT ASIENTOS.cuenta, MAX(CUENTAS.nombre) as nombre, ";            
            // The sign rule is done in SQL here: accounts starting with 8 give debit minus credit,
            // and all others give credit minus debit.
            sql += " SUM(CASE WHEN (LEFT(ASIENTOS.cuenta, 1)='8') THEN ASIENTOS.debe - ASIENTOS.haber ELSE ASIENTOS.haber - ASIENTOS.debe END) as saldo ";            
            sql += "FROM " + brinoria.db.DB.SQLDatabase("GESTION", "ASIENTOS");
            sql += " INNER JOIN " + brinoria.db.DB.SQLDatabase("GESTION", "CUENTAS") + " ON ASIENTOS.cuenta = CUENTAS.codigo ";
            sql += "WHERE " + brinoria.@global.EW_GLOBAL._Consolida("empresa", false, false, "");

            // An unticked 8/9 closing box excludes cierre89 entries and TIPO 8. A missing control
            // adds no restriction.
            if (this.diccionarioControlesOpciones.ContainsKey("chCierregrupos8y9") && !((brinoria.objetos.ewcheckbox)this.diccionarioControlesOpciones["chCierregrupos8y9"]).Checked)
            {
                sql += " AND (ASIENTOS.cierre89 = 0 AND ASIENTOS.TIPO != 8) ";
            }

            // An unticked opening box limits the entries to the BalancesAnuales condition.
            if (this.diccionarioControlesOpciones.ContainsKey("chApertura") && !((brinoria.objetos.ewcheckbox)this.diccionarioControlesOpciones["chApertura"]).Checked)
            {
                sql += " AND (" + AsientoTipo.BalancesAnuales(true, false, true) + ") ";
            }

            // For each level, a Unico value serves as both the lower and upper bound; otherwise
            // the Desde and Hasta values are used separately.
            string nivel1desde = this._Filtro_String("Nivel1Unico", "");

            if (string.IsNullOrWhiteSpace(nivel1desde))
            {
                nivel1desde = _Filtro_String("Nivel1Desde", "");
            }

            string nivel1hasta = _Filtro_String("Nivel1Unico", "");

            if (string.IsNullOrWhiteSpace(nivel1hasta))
            {
                nivel1hasta = _Filtro_String("Nivel1Hasta", "");
            }

            string nivel1lista = "";
            
            if (_Filtros.ContainsKey("Nivel1Lista"))
            {
                foreach (string nivel in (System.Collections.IList)_Filtros["Nivel1Lista"])
                {
                    nivel1lista += DB.SQLString(nivel) + ", ";
                }
                // Removes the final ", ". With two entries A and B the result is SQLString(A) + ",
                // " + SQLString(B). An empty list gives a length of -2 here, and Substring throws.
                nivel1lista = nivel1lista.Substring(0, nivel1lista.Length - 2);
            }

            string nivel2desde = this._Filtro_String("Nivel2Unico", "");

            if (string.IsNullOrWhiteSpace(nivel2desde))
            {
                nivel2desde = _Filtro_String("Nivel2Desde", "");
            }

            string nivel2hasta = this._Filtro_String("Nivel2Unico", "");

            if (string.IsNullOrWhiteSpace(nivel2hasta))
            {
                nivel2hasta = _Filtro_String("Nivel2Hasta", "");
            }

            string nivel2lista = "";

            if (_Filtros.ContainsKey("Nivel2Lista"))
            {
                foreach (string nivel in (System.Collections.IList)_Filtros["Nivel2Lista"])
                {
                    nivel2lista += DB.SQLString(nivel) + ", ";
                }
                nivel2lista = nivel2lista.Substring(0, nivel2lista.Length - 2);
            }

            string nivel3desde = this._Filtro_String("Nivel3Unico", "");

            if (string.IsNullOrWhiteSpace(nivel3desde))
            {
                nivel3desde = _Filtro_String("Nivel3Desde", "");
            }

            string nivel3hasta = this._Filtro_String("Nivel3Unico", "");

            if (string.IsNullOrWhiteSpace(nivel3hasta))
            {
                nivel3hasta = _Filtro_String("Nivel3Hasta", "");
            }

            string nivel3lista = "";

            if (_Filtros.ContainsKey("Nivel3Lista"))
            {
                foreach (string nivel in (System.Collections.IList)_Filtros["Nivel3Lista"])
                {
                    nivel3lista += DB.SQLString(nivel) + ", ";
                }
                nivel3lista = nivel3lista.Substring(0, nivel3lista.Length - 2);
            }

            string nivel4desde = this._Filtro_String("Nivel4Unico", "");

            if (string.IsNullOrWhiteSpace(nivel4desde))
            {
                nivel4desde = _Filtro_String("Nivel4Desde", "");
            }

            string nivel4hasta = this._Filtro_String("Nivel4Unico", "");

            if (string.IsNullOrWhiteSpace(nivel4hasta))
            {
                nivel4hasta = _Filtro_String("Nivel4Hasta", "");
            }

            string nivel4lista = "";

            if (_Filtros.ContainsKey("Nivel4Lista"))
            {
                foreach (string nivel in (System.Collections.IList)_Filtros["Nivel4Lista"])
                {
                    nivel4lista += DB.SQLString(nivel) + ", ";
                }
                nivel4lista = nivel4lista.Substring(0, nivel4lista.Length - 2);
            }

            string nivelVariabledesde = this._Filtro_String("NivelVariableUnico", "");

            if (string.IsNullOrWhiteSpace(nivelVariabledesde))
            {
                nivelVariabledesde = _Filtro_String("NivelVariableDesde", "");
            }

            string nivelVariablehasta = this._Filtro_String("NivelVariableUnico", "");

            if (string.IsNullOrWhiteSpace(nivelVariablehasta))
            {
                nivelVariablehasta = _Filtro_String("NivelVariableHasta", "");
            }

            string nivelVariablelista = "";
            long tamanyoNivelVariable = 0;

            if (_Filtros.ContainsKey("NivelVariableLista"))
            {
                foreach (string nivel in (System.Collections.IList)_Filtros["NivelVariableLista"])
                {
                    nivelVariablelista += DB.SQLString(nivel) + ", ";
                    // Overwritten on every pass, so the IN clause compares prefixes of the last
                    // entry's length. Entries of other lengths cannot match.
                    tamanyoNivelVariable = nivel.Length;
                }
                nivelVariablelista = nivelVariablelista.Substring(0, nivelVariablelista.Length - 2);
            }

            string cuentadesde = this._Filtro_String("CuentaUnico", "");

            if (string.IsNullOrWhiteSpace(cuentadesde))
            {
                cuentadesde = _Filtro_String("CuentaDesde", "");
            }

            string cuentahasta = this._Filtro_String("CuentaUnico", "");

            if (string.IsNullOrWhiteSpace(cuentahasta))
            {
                cuentahasta = _Filtro_String("CuentaHasta", "");
            }

            string cuentalista = "";

            if (_Filtros.ContainsKey("CuentaLista"))
            {
                foreach (string nivel in (System.Collections.IList)_Filtros["CuentaLista"])
                {
                    cuentalista += DB.SQLString(nivel) + ", ";
                }
                cuentalista = cuentalista.Substring(0, cuentalista.Length - 2);
            }

            // Levels 1 to 4 compare a fixed prefix of 1, 2, 3 or 4 characters of the account code,
            // so "43" as a Nivel2 bound is compared with LEFT(cuenta, 2).
            if (!string.IsNullOrWhiteSpace(nivel1desde))
            {
                sql += " AND LEFT(cuenta, 1) >= " + DB.SQLString(nivel1desde);
            }

            if (!string.IsNullOrWhiteSpace(nivel1hasta))
            {
                sql += " AND LEFT(cuenta, 1) <= " + DB.SQLString(nivel1hasta);
            }

            if (!string.IsNullOrWhiteSpace(nivel1lista))
            {
                sql += " AND LEFT(cuenta, 1) IN (" + nivel1lista + ")";
            }

            if (!string.IsNullOrWhiteSpace(nivel2desde))
            {
                sql += " AND LEFT(cuenta, 2) >= " + DB.SQLString(nivel2desde);
            }

            if (!string.IsNullOrWhiteSpace(nivel2hasta))
            {
                sql += " AND LEFT(cuenta, 2) <= " + DB.SQLString(nivel2hasta);
            }

            if (!string.IsNullOrWhiteSpace(nivel2lista))
            {
                sql += " AND LEFT(cuenta, 2) IN (" + nivel2lista + ")";
            }

            if (!string.IsNullOrWhiteSpace(nivel3desde))
            {
                sql += " AND LEFT(cuenta, 3) >= " + DB.SQLString(nivel3desde);
            }

            if (!string.IsNullOrWhiteSpace(nivel3hasta))
            {
                sql += " AND LEFT(cuenta, 3) <= " + DB.SQLString(nivel3hasta);
            }

            if (!string.IsNullOrWhiteSpace(nivel3lista))
            {
                sql += " AND LEFT(cuenta, 3) IN (" + nivel3lista + ")";
            }

            if (!string.IsNullOrWhiteSpace(nivel4desde))
            {
                sql += " AND LEFT(cuenta, 4) >= " + DB.SQLString(nivel4desde);
            }

            if (!string.IsNullOrWhiteSpace(nivel4hasta))
            {
                sql += " AND LEFT(cuenta, 4) <= " + DB.SQLString(nivel4hasta);
            }

            if (!string.IsNullOrWhiteSpace(nivel4lista))
            {
                sql += " AND LEFT(cuenta, 4) IN (" + nivel4lista + ")";
            }

            // The variable level takes its prefix length from each bound's own text: a lower bound
            // of "4300" gives LEFT(cuenta, 4) >= that value.
            if (!string.IsNullOrWhiteSpace(nivelVariabledesde))
            {
                sql += " AND LEFT(cuenta, " + nivelVariabledesde.Length + ") >= " + DB.SQLString(nivelVariabledesde);
            }

            if (!string.IsNullOrWhiteSpace(nivelVariablehasta))
            {
                sql += " AND LEFT(cuenta, " + nivelVariablehasta.Length + ") <= " + DB.SQLString(nivelVariablehasta);
            }

            if (!string.IsNullOrWhiteSpace(nivelVariablelista))
            {
                sql += " AND LEFT(cuenta, " + tamanyoNivelVariable + ") IN (" + nivelVariablelista + ")";
            }

            // Account bounds compare the whole code, not a prefix.
            if (!string.IsNullOrWhiteSpace(cuentadesde))
            {
                sql += " AND cuenta >= " + DB.SQLString(cuentadesde);
            }

            if (!string.IsNullOrWhiteSpace(cuentahasta))
            {
                sql += " AND cuenta <= " + DB.SQLString(cuentahasta);
            }

            if (!string.IsNullOrWhiteSpace(cuentalista))
            {
                sql += " AND cuenta IN (" + cuentalista + ")";
            }

            // {0} and {1} are placeholders that string.Format fills with the dates in dd/MM/yyyy
            // form when the query runs.
            sql += " AND (fecha >= '{0}' and fecha <= '{1}')";

            sql += " GROUP BY cuenta";

            // The existing table of the requested year is passed by reference and then stored back
            // in the same field, so each run replaces only its own year.
            DataTable dtSql;

            if (ejercicioAnterior)
            {
                dtSql = this._dtCuentasAnt;
            }
            else
            {
                dtSql = this._dtCuentas;
            }

            bool resultado = DB.SQLExec(string.Format(sql, dtInicio.ToString("dd/MM/yyyy"), dtFin.ToString("dd/MM/yyyy")), ref dtSql);

            if (ejercicioAnterior)
            {
                this._dtCuentasAnt = dtSql;
            }
            else
            {
                this._dtCuentas = dtSql;
            }

            return resultado;
        }

        /// <summary>
        /// Appends an AND group that combines the date condition with the closing rule from
        /// OpcionCierreCheck; an empty date condition becomes (1=1), so the group stays valid SQL.
        /// </summary>
        private void OpcionCierre(String tcFiltroFecha, ref String lcSql)
        {
            if (!String.IsNullOrWhiteSpace(tcFiltroFecha))
            {
                lcSql += " AND ( (" + tcFiltroFecha + ") " + this.OpcionCierreCheck() + " ) ";
            }
            else
            {
                lcSql += " AND ( (1=1) " + this.OpcionCierreCheck() + " ) ";
            }
        }

        /// <summary>
        /// Returns the tail placed after the date condition inside the group built by OpcionCierre.
        /// </summary>
        private string OpcionCierreCheck()
        {
            if (this.lCierre)
            {
                // With lCierre, entries that match BalancesAnuales(false, false, true) are
                // admitted even outside the date window, because they are joined with OR.
                return " OR ( " + AsientoTipo.BalancesAnuales(false, false, true) + " ) ";
            }
            
            // Without lCierre, TIPO 2 and 3 are excluded, and the date condition still applies,
            // because they are joined with AND.
            return " AND ASIENTOS.TIPO != 2 AND ASIENTOS.TIPO != 3 ";
            
        }

        #endregion
    }
}
