/*
 * Builds an annual report whose rows and columns are taken from ANUALES definitions, with rows of
 * type "T" and columns of type "C", for the statement chosen in the balance filter, and saves
 * manual cell values into ECPNMANU. _DataTable drives the load. In official mode it reads
 * deposited amounts from DC_ECPNB and pivots them per row in RevisarImportesBalanceOficial.
 * Otherwise, or when that yields nothing, it queries ledger entries of account groups 1 and 5 for
 * the current year and up to two previous years and passes them to CargarDatosAnuales.
 * CalcularFormulaColumnas turns those account tables into per-column values, while edit hooks, the
 * "guardar" button and option handlers tie editing, saving and the title to the draft/official
 * choice.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using brinoria.contabilidad.Clases;
using brinoria.db;
using brinoria.empresa;
using brinoria.functions;
using brinoria.@global;
using brinoria.listados.Clases;
using brinoria.objetos;
using System.Globalization;
using System.Diagnostics.CodeAnalysis;

namespace brinoria.contabilidad
{
    /// <summary>
    /// Report class built on the annual balance base. The fields below carry state between calls:
    /// _DataTable sets the options and the statement header that saving and editing read later, and
    /// the cell-enter and value-changed events share the saved cell value and a re-entry flag.
    /// </summary>
    public class BalanceEcpnb : BalanceBaseAnuales
    {
        /// <summary>
        /// Read once when the object is built, from the global wc_any variable; it is not read
        /// again if that variable changes later.
        /// </summary>
        private string _cAnyActual = Convert.ToString(EW_GLOBAL._GetVariable("wc_any"));
        /// <summary>
        /// Value the edited cell held when the user entered it. _EditColumnsCellEnter sets it, and
        /// _EditColumnsCellValueChanged writes it back when an edit is refused.
        /// </summary>
        private decimal ldValorActualCelda = 0;
        /// <summary>
        /// Re-entry flag. It is set just before the code writes a refused cell back, so the change
        /// event raised by that write is skipped once and the flag is cleared again.
        /// </summary>
        private bool lbValorCambiado = false;
        /// <summary>
        /// Filled from the lNoincluirepigrafes option in _DataTable. When true, rows whose COL
        /// columns are all zero or empty are dropped, and _EditableColumns offers no column for
        /// editing.
        /// </summary>
        private bool lNoimprimirlineas = false;
        /// <summary>
        /// Header of the selected statement (NOMBRE, CODIGO, TIPO) read from ECPN in _DataTable.
        /// GuardarValorManualECPN takes CODIGO and TIPO from its first row as part of the key and
        /// saves nothing while the table is empty.
        /// </summary>
        private DataTable ldtEcpn = new DataTable();
        /// <summary>
        /// Listing title without the draft suffix. _Valid fills it on its first call, so later
        /// calls rebuild the title from this value and the suffix is never added twice.
        /// </summary>
        private string _cTituloListado = "";

        /// <summary>
        /// _Pb picks the ANUALES entries used as report rows and _PbColumna the ones used as
        /// columns. The official query filters on both, and they are passed to CargarDatosAnuales,
        /// CargarColumnasListado, AddReportFilter and the balance filter loader.
        /// </summary>
        public BalanceEcpnb()
        {
            _Imprimir_CambiarFecha = true;
            _Imprimir_CambiarNumPagina = true;
            _Pb = "T";
            _PbColumna = "C";
        }

        /// <summary>
        /// The getter rebuilds the result from the current state on every read, so whatever the
        /// setter passed to the base is not what this getter returns.
        /// </summary>
        public override Dictionary<string, string> _EditableColumns
        {
            get
            {
                //Si no hay que imprimir la columna 'COL' no tiene sentido que se pueda editar esta columna, por 
                //lo que se retorna un Dictionary vacio de EditableColumns
                if (lNoimprimirlineas || EW_GLOBAL._Empresa._EsConsolidada)
                    return new Dictionary<string, string>();

                // Keys of _ListDescripcionColumnas have the form "COL" plus a number. Only a key
                // whose number matches its position (the first key must be COL1, the second COL2,
                // and so on) and whose column definition in _dtColumnas has a non-blank
                // DESCRIPCION becomes editable.
                Dictionary<string, string> _dicEditableColumns = new Dictionary<string, string>();
                int i = 0;

                foreach (KeyValuePair<string, string> item in _ListDescripcionColumnas)
                {
                    // Example: with keys COL1, COL2, COL3 and a blank DESCRIPCION in _dtColumnas
                    // row 1, COL1 and COL3 are returned. A key such as COL5 at position 2 is
                    // skipped because 2 + 1 is not 5. Positions beyond the rows of _dtColumnas are
                    // skipped as well.
                    if (_dtColumnas.Rows.Count > i && (i + 1) == Convert.ToInt32(item.Key.Substring(3)) && !string.IsNullOrWhiteSpace(Convert.ToString(_dtColumnas.Rows[i]["DESCRIPCION"]).Trim()))
                    {
                        _dicEditableColumns.Add(item.Key, item.Value);
                    }
                    i++;
                }

                return _dicEditableColumns;
            }
            // The value goes to the base property. The getter above does not read it back.
            set
            {
                base._EditableColumns = value;
            }
        }

        /// <summary>
        /// Refuses edits on rows that are not manual entry. Whether an edit is allowed depends only
        /// on the row: any cell of a row listed in _lstFilasManuales keeps the typed value. On any
        /// other row the user sees a message and the value saved on cell enter is put back.
        /// </summary>
        public override void _EditColumnsCellValueChanged(object sender, ref brinoria.listados.Clases.EditColumnEventArgs editColum)
        {
            //Si es la celda que se acaba de cambiar salimos de la funcion
            if (lbValorCambiado)
            {
                // This event was raised by the restore further down, so the flag is cleared and
                // that value is kept as it is.
                lbValorCambiado = false;
                return;
            }

            // Holds the cell's column tag, for example "COL3". Only tags longer than three
            // characters, which carry a number after "COL", are checked, so other columns are
            // never refused here.
            string lPosicionEnLaQueNoQuieroQueCambie = editColum._CampoColumna;
            //Cojo la posicion 'COL#' a la que llamo la 'tag'
            if (lPosicionEnLaQueNoQuieroQueCambie.Length > 3)
            {
                //Obtengo el numero de columna seleccionada (columna a la que se preten modificar el texto)
                int columnaSeleccionada = Convert.ToInt32(lPosicionEnLaQueNoQuieroQueCambie.Substring(3));
                bool lValido = true;

                // _lstFilasManuales holds grid row indexes, so the check uses the edited row's
                // index directly.
                if (_lstFilasManuales.Contains(editColum._RowIndex))
                    lValido = true;
                else
                    lValido = false;

                if (!lValido)
                {
                    // The message is shown before the value is restored, and the restore writes
                    // the decimal captured by _EditColumnsCellEnter.
                    FUNCTIONS._MessageBox("La celda no es de entrada manual", "Celda no editable", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    // The flag must be set before the assignment below, because writing the cell
                    // raises this same event again. Without the flag, that second call would
                    // refuse the restored value too and show the message twice.
                    lbValorCambiado = true;
                    ((gridViewList)sender).Rows[editColum._RowIndex].Cells[editColum._ColumnIndex].Value = ldValorActualCelda;
                }
            }
        }

        /// <summary>
        /// Saves the value the cell held before editing, so a refused change can be undone in
        /// _EditColumnsCellValueChanged.
        /// </summary>
        public override void _EditColumnsCellEnter(object sender, ref EditColumnEventArgs editColum)
        {
            if (editColum._OriginalValue != null)
            {
                ldValorActualCelda = Convert.ToDecimal(editColum._OriginalValue);
            }
            else
            {
                // An empty cell is remembered as 0, so a refused edit on it writes 0 back.
                ldValorActualCelda = 0;
            }
        }

        /// <summary>
        /// Consolidated companies get no buttons, so they cannot save. Other companies get one
        /// button whose key, "guardar", is the one _NavigateChecks reacts to.
        /// </summary>
        public override Dictionary<string, string> _NavigateButtonsCheck
        {
            get
            {
                if (EW_GLOBAL._Empresa._EsConsolidada)
                    return new Dictionary<string, string>();
                else
                    return new Dictionary<string, string>() { { "guardar", "Guardar" } };
            }
        }

        /// <summary>
        /// On "guardar", writes the amounts of every checked row to ECPNMANU through
        /// GuardarValorManualECPN, one call per saved cell. The base handler runs afterwards for
        /// every key.
        /// </summary>
        public override void _NavigateChecks(string tcKeyNavigate, DataRow[] trRowList)
        {


            int liPosicionCuenta = 0;

            // trRowList only needs to be non-empty. The rows saved are the ones with CheckSelec
            // set in _ResultadoOriginal.
            if (tcKeyNavigate == "guardar" && trRowList.Length > 0)
            {
                // idx is the position in _ResultadoOriginal. The same position is used to read the
                // row key from _dtAnuales, so both tables must list the report rows in the same
                // order.
                int idx = 0;
                foreach (DataRow row in _ResultadoOriginal.Rows)
                {

                    // A null CheckSelec counts as not checked.
                    if (row["CheckSelec"] != DBNull.Value && Convert.ToBoolean(row["CheckSelec"]))
                    {
                        // Rows whose FC is "M" are fully manual, so every COL column of the row is
                        // saved, whatever _lstColsManuales holds.
                        if (Convert.ToString(row["FC"]).Trim() == "M")
                        {
                            foreach (DataColumn col in _ResultadoOriginal.Columns)
                            {
                                if (col.ColumnName.Contains("COL"))
                                {
                                    // The number after "COL" is turned into a zero-based index
                                    // into _dtColumnas. For example, "COL3" gives 2 and reads the
                                    // CLAU of the third column definition.
                                    liPosicionCuenta = Convert.ToInt32(col.ColumnName.Substring(3)) - 1;

                                    // The column key comes from _dtColumnas and the row key from
                                    // _dtAnuales. Together they identify the cell in ECPNMANU.
                                    string lcColuma = Convert.ToString(_dtColumnas.Rows[liPosicionCuenta]["CLAU"]).Trim();
                                    string lcFila = Convert.ToString(_dtAnuales.Rows[idx]["CLAU"]).Trim();
                                    decimal ldValor = 0;
                                    // An empty cell is saved as 0, which makes
                                    // GuardarValorManualECPN delete an existing entry rather than
                                    // store a zero.
                                    if (_ResultadoOriginal.Rows[idx][col.ColumnName] != DBNull.Value)
                                    {
                                        ldValor = Convert.ToDecimal(_ResultadoOriginal.Rows[idx][col.ColumnName]);
                                    }

                                    GuardarValorManualECPN(lcFila, lcColuma, ldValor);
                                }
                            }
                        }
                        else
                        {
                            // On other rows, only the columns listed in _lstColsManuales are
                            // saved.
                            foreach (DataColumn col in _ResultadoOriginal.Columns)
                            {
                                if (col.ColumnName.Contains("COL"))
                                {
                                    liPosicionCuenta = Convert.ToInt32(col.ColumnName.Substring(3)) - 1;

                                    // _lstColsManuales holds zero-based column indexes, the same
                                    // numbering as liPosicionCuenta. For example, index 0 matches
                                    // COL1.
                                    if (_lstColsManuales.Contains(liPosicionCuenta))
                                    {
                                        string lcColuma = Convert.ToString(_dtColumnas.Rows[liPosicionCuenta]["CLAU"]).Trim();

                                        string lcFila = Convert.ToString(_dtAnuales.Rows[idx]["CLAU"]).Trim();
                                        decimal ldValor = default(decimal);
                                        if (_ResultadoOriginal.Rows[idx][col.ColumnName] != DBNull.Value)
                                        {
                                            ldValor = Convert.ToDecimal(_ResultadoOriginal.Rows[idx][col.ColumnName]);
                                        }

                                        GuardarValorManualECPN(lcFila, lcColuma, ldValor);
                                    }
                                }
                            }

                        }
                    }

                    idx++;
                }
            }

            // The base handler runs for every key, including "guardar" after all values have been
            // written.
            base._NavigateChecks(tcKeyNavigate, trRowList);
        }

        /// <summary>
        /// Draft mode (nBorradorOficial 0) uses the first report layout. Any other value uses the
        /// second, which matches the extra codigodc column listed in _ReportColumns for official
        /// mode.
        /// </summary>
        public override string _ReportFile
        {
            get
            {
                if (nBorradorOficial == 0)
                {
                    return "balanceecpnb.opc1.report";
                }
                else
                {
                    return "balanceecpnb.opc2.report";
                }
            }
        }

        /// <summary>
        /// Keeps one ECPNMANU entry per company, statement code, row, column and type, and only for
        /// nonzero values. The existing value is looked up first; a zero deletes it, a nonzero
        /// updates it, and with no existing entry only a nonzero value is inserted.
        /// </summary>
        private void GuardarValorManualECPN(string tcFila, string tcColumna, decimal ldValor)
        {
            // Invariant culture gives the SQL a dot as decimal separator whatever the user's
            // locale. For example, 1234.5 becomes "1234.5" and not "1234,5", which the SQL text
            // would read differently.
            string lcValor = Convert.ToString(ldValor, CultureInfo.InvariantCulture).Trim();

            // Without the statement header loaded by _DataTable there is no CODIGO or TIPO for the
            // key, so nothing is saved.
            if (ldtEcpn.Rows.Count > 0)
            {
                string lcCodigo = Convert.ToString(ldtEcpn.Rows[0]["CODIGO"]);
                string lcTipo = Convert.ToString(ldtEcpn.Rows[0]["TIPO"]);

                DataTable ldt = new DataTable();
                DB.SQLExec("SELECT VALOR FROM " + DB.SQLDatabase("GESTION", "ECPNMANU") +
                    " WHERE empresa = " + DB.SQLString(_cEmpresa) +
                    " AND fitxer = " + DB.SQLString(lcCodigo) +
                    " AND fila = " + DB.SQLString(tcFila) +
                    " AND columna = " + DB.SQLString(tcColumna) +
                    " AND tipo = " + DB.SQLString(lcTipo), ref ldt);

                // A row found means the cell already has a stored value.
                if (ldt != null && ldt.Rows.Count > 0)
                {
                    // A zero removes the stored entry, so an absent entry and a zero value mean
                    // the same.
                    if (ldValor == 0)
                    {
                        DB.SQLExec("DELETE FROM " + DB.SQLDatabase("GESTION", "ECPNMANU") +
                            " WHERE empresa = " + DB.SQLString(_cEmpresa) +
                            " AND fitxer = " + DB.SQLString(lcCodigo) +
                            " AND fila = " + DB.SQLString(tcFila) +
                            " AND columna = " + DB.SQLString(tcColumna) +
                            " AND tipo = " + DB.SQLString(lcTipo));

                    }
                    else
                    {

                        DB.SQLExec("UPDATE " + DB.SQLDatabase("GESTION", "ECPNMANU") +
                            " SET VALOR = " + lcValor +
                            " WHERE empresa = " + DB.SQLString(_cEmpresa) +
                            " AND fitxer = " + DB.SQLString(lcCodigo) +
                            " AND fila = " + DB.SQLString(tcFila) +
                            " AND columna = " + DB.SQLString(tcColumna) +
                            " AND tipo = " + DB.SQLString(lcTipo));
                    }
                }
                else
                {
                    // A zero for a cell with no stored entry needs no action, which keeps zeros
                    // out of the table.
                    if (ldValor != 0)
                    {
                        DB.SQLExec("INSERT INTO " + DB.SQLDatabase("GESTION", "ECPNMANU") +
                            " (empresa, fitxer, fila, columna, valor, tipo) " +
                            " VALUES" +
                            "(" + DB.SQLString(_cEmpresa) +
                            ", " + DB.SQLString(lcCodigo) +
                            ", " + DB.SQLString(tcFila) +
                            ", " + DB.SQLString(tcColumna) +
                            ", " + lcValor +
                            ", " + DB.SQLString(lcTipo) + ")");
                    }
                }
            }
        }

        /// <summary>
        /// Loads and returns the report data. It clears all the year tables, reads the options,
        /// loads the statement header, then takes official deposited figures or, when they give no
        /// rows, ledger data. Each row gets a total and a movement flag, rows are optionally
        /// filtered, and column names are transformed last.
        /// </summary>
        [ExcludeFromCodeCoverage]
        public override DataTable _DataTable()
        {
            // Every table is replaced on each run, so nothing from an earlier run of the report
            // can leak into this one. This matters when the previous-year loaders find no earlier
            // year and leave their tables untouched.
            _dtAnuales = new DataTable();
            _dtDades = new DataTable();
            _dtCuentas = new DataTable();
            _dtApertura = new DataTable();
            _dtCierre = new DataTable();
            _dtPerGan = new DataTable();
            _dtFormulas = new DataTable();
            _dtCuentasAnt = new DataTable();
            _dtCuentasAnt2 = new DataTable();
            _dtAperturaAnt = new DataTable();
            _dtAperturaAnt2 = new DataTable();
            _dtCierreAnt = new DataTable();
            _dtCierreAnt2 = new DataTable();
            _dtPerGanAnt = new DataTable();
            _dtPerGanAnt2 = new DataTable();
            _dtDesglose = new DataTable();
            // Code of the statement to print. It filters both the ECPN header and the official
            // query.
            cFiltroBalance = _Opcion_String("ctxtFiltroBalance", "");

            // 0 is draft and 1 is official. The same value chooses the report file, the report
            // columns and the title suffix in _Valid.
            nBorradorOficial = _Opcion_Entero("nBorradorOficialco", 0);

            lNoimprimirlineas = _Opcion_Logico("lNoincluirepigrafes");

            // Loads the ECPN header of type "T" for the chosen code into ldtEcpn, which later
            // saves depend on.
            DB.SQLExec("SELECT NOMBRE, CODIGO, TIPO FROM " + DB.SQLDatabase("GESTION", "ECPN") +
            " WHERE TIPO = " + DB.SQLString("T") +
                " AND CODIGO = " + DB.SQLString(cFiltroBalance), ref ldtEcpn);

            // Official mode reads the amounts stored per row (codfila) and column (codcolum) in
            // DC_ECPNB, joined to the company's statement and to the ANUALES row and column
            // definitions. They are ordered by row position so that repeated rows of one row key
            // come together.
            if (nBorradorOficial == 1)
            {
                DB.SQLExec(" SELECT a.codigo, d.definicio, '' AS notas, a.importe as saldo, 0 AS anterior, d.clau, d.pare, a.codigodc, a.CODIGOIS, a.CODFILA as codigodis, a.CODCOLUM as columna, " +
                           "  d.fet, d.fc, d.descripcion, d.ap, d.posicion, '' AS memoria, 0 as color, d.definicio as definicion " +
                           " FROM " + DB.SQLDatabase("GESTION", "DC_ECPNB") + " a " +
                           " INNER JOIN " + DB.SQLDatabase("GESTION", "DC_EMPRE") + " b ON a.codigo = b.codigo " +
                           " INNER JOIN " + DB.SQLDatabase("GESTION", "ECPN") + " c ON b.t_informe = c.t_informe AND b.fit_ecpnb = c.codigo " +
                           " INNER JOIN " + DB.SQLDatabase("GESTION", "ANUALES") + " d ON c.codigo = d.fitxer AND a.codfila = d.clau AND c.tipo = d.pb AND d.pb = " + DB.SQLString(_Pb) +
                           " INNER JOIN " + DB.SQLDatabase("GESTION", "ANUALES") + " e ON c.codigo = e.fitxer AND a.codcolum = e.clau AND e.pb = " + DB.SQLString(_PbColumna) +
                           " WHERE " + EW_GLOBAL._Consolida("a.codigo") +
                           " AND c.codigo = " + DB.SQLString(cFiltroBalance) +
                           " ORDER BY d.posicion ", ref _dtDades);

                // Pivots the one-amount-per-record rows into one line per row key with COL values,
                // or clears the table when every amount is zero.
                RevisarImportesBalanceOficial();

                // Runs on the pivoted table, after RevisarImportesBalanceOficial has replaced
                // _dtDades.
                IndentDescription();
            }

            // Runs in draft mode, and also in official mode when nothing is deposited or every
            // deposited amount is zero. In that case the report is computed from ledger entries
            // for the current year and the two previous years.
            if (_dtDades.Rows.Count == 0)
            {
                ObtenerDatosEjercicioActual();
                ObtenerDatosEjercicioAnterior();
                ObtenerDatosEjercicioDosAnterior();
                CargarDatosAnuales(_Pb, cFiltroBalance);
            }

            // The columns are added only when missing, since the official and ledger paths build
            // _dtDades with different schemas.
            if (!_dtDades.Columns.Contains("total"))
                _dtDades.Columns.Add("total", typeof(decimal));

            if (!_dtDades.Columns.Contains("tienemovimiento"))
                _dtDades.Columns.Add("tienemovimiento", typeof(bool));

            // Each row's total is the sum of its COL columns, with empty cells counted as 0. The
            // row has movement when any one of them is nonzero.
            foreach (DataRow row in _dtDades.Rows)
            {
                bool tieneMovimiento = false;

                decimal totalFila = 0;
                foreach (DataColumn col in _dtDades.Columns)
                {
                    // Only column names longer than three characters that start with "COL" in
                    // capitals count, so "total" and "color" are left out.
                    if (col.ColumnName.Length > 3 && col.ColumnName.Substring(0, 3) == "COL")
                    {
                        decimal valor = 0;
                        if (row[col.ColumnName] != DBNull.Value)
                        {
                            valor = Convert.ToDecimal(row[col.ColumnName]);
                        }

                        totalFila += valor;
                        // Example: COL1 = 100, COL2 = -100 and COL3 empty give total 0 but
                        // tienemovimiento true. Such a row survives the filter below even though
                        // its total is zero.
                        if (valor != 0)
                            tieneMovimiento = true;
                    }
                }

                row["total"] = totalFila;
                row["tienemovimiento"] = tieneMovimiento;
            }

            // Drops rows with no nonzero COL value when the option is set.
            if (lNoimprimirlineas)
                _dtDades = _dtDades.AsEnumerable().Where(a => a.Field<bool>("tienemovimiento")).__CopyToDataTable();

            // Runs on the final table, after the filter, together with the column name
            // transformation, so both see only the rows that will be shown.
            AddReportFilter(_Pb, cFiltroBalance);

            TransformarNombresColumnas();

            return _dtDades;
        }

        /// <summary>
        /// The official query returns one record per row and column pair, each with its amount in
        /// saldo. If every saldo is zero, the table is emptied so _DataTable falls back to ledger
        /// data. Otherwise the records are folded into one Estructura_ECPNB line per codigodis, and
        /// the column definitions are reloaded for the new layout.
        /// </summary>
        internal override void RevisarImportesBalanceOficial()
        {
            bool lnCeroUltimaColumna = true;

            // A single nonzero saldo is enough to keep the official data.
            foreach (DataRow dr in _dtDades.Rows)
            {
                if (dr.Field<decimal>("saldo") != 0)
                    lnCeroUltimaColumna = false;
            }

            if (lnCeroUltimaColumna)
            {
                _dtDades.Rows.Clear();
                return;
            }

            int cont = 0;

            List<string> listaLabelsBalance = new List<string>();
            List<Estructura_ECPNB> lineasBalance = new List<Estructura_ECPNB>();

            // The first record of a row key creates its line. Later records of the same key fill
            // that line's columns in a fixed order.
            foreach (DataRow dr in _dtDades.Rows)
            {
                Estructura_ECPNB linea = new Estructura_ECPNB(dr, false);
                // Row keys are compared as strings, and the list of keys keeps the same order as
                // the lines, so the index found here also points into lineasBalance.
                int indice = listaLabelsBalance.IndexOf(Convert.ToString(dr["codigodis"]));
                if (indice < 0)
                {
                    lineasBalance.Add(linea);
                    listaLabelsBalance.Add(Convert.ToString(dr["codigodis"]));
                    // cont is shared across all row keys and restarts at 1 only when a new key
                    // appears. The filling order below therefore holds only when the records of
                    // one key come one after another, as the ordering by position arranges.
                    cont = 1;
                }
                else
                {
                    // Filling order for the second and later records of one key: the 2nd goes to
                    // COL3, the 3rd to COL4, the 4th to COL2, then the 5th to the 12th go to COL5
                    // through COL12. For example, records A, A, A give one line with COL3 and COL4
                    // taken from the second and third. Records beyond the twelfth match no case
                    // and are ignored.
                    switch (cont)
                    {
                        case 1: lineasBalance[indice].COL3 = Convert.ToDecimal(dr["saldo"]); break;
                        case 2: lineasBalance[indice].COL4 = Convert.ToDecimal(dr["saldo"]); break;
                        case 3: lineasBalance[indice].COL2 = Convert.ToDecimal(dr["saldo"]); break;
                        case 4: lineasBalance[indice].COL5 = Convert.ToDecimal(dr["saldo"]); break;
                        case 5: lineasBalance[indice].COL6 = Convert.ToDecimal(dr["saldo"]); break;
                        case 6: lineasBalance[indice].COL7 = Convert.ToDecimal(dr["saldo"]); break;
                        case 7: lineasBalance[indice].COL8 = Convert.ToDecimal(dr["saldo"]); break;
                        case 8: lineasBalance[indice].COL9 = Convert.ToDecimal(dr["saldo"]); break;
                        case 9: lineasBalance[indice].COL10 = Convert.ToDecimal(dr["saldo"]); break;
                        case 10: lineasBalance[indice].COL11 = Convert.ToDecimal(dr["saldo"]); break;
                        case 11: lineasBalance[indice].COL12 = Convert.ToDecimal(dr["saldo"]); break;
                    }

                    cont++;
                }
            }

            // The old records are cleared and the table is replaced by one built from the pivoted
            // lines, so its columns now follow Estructura_ECPNB.
            _dtDades.Rows.Clear();

            _dtDades = lineasBalance.__CopyToDataTable();
            _dtDades.Columns.Add(new DataColumn("ajuste", typeof(bool))); //Para diferenciar lineas del informe
            _dtDades.Columns.Add(new DataColumn("soloajuste", typeof(bool))); //Para las lineas que solo tienen ajuste

            // The filter value is read again and the column definitions are reloaded from the "C"
            // entries, for the new table layout.
            cFiltroBalance = _Opcion_String("ctxtFiltroBalance", "");
            CargarColumnasListado(_PbColumna, cFiltroBalance);
        }

        /// <summary>
        /// Computes VALORACT for every column definition of the current row,
        /// _dtAnuales.Rows[_nIndice]. tcFormula lists the account prefixes of the row, and each
        /// column's DESCRIPCION lists the accounts it takes. An account counts only when it appears
        /// in both lists, and its balance is added according to its sign markers. VALORANT is
        /// always left at 0.
        /// </summary>
        protected override void CalcularFormulaColumnas(string tcFormula)
        {
            decimal ldValorTemp = 0;
            string lcDescripcion = "";
            bool llaperturapositiva = false;
            bool llcierrepositivo = false;
            bool llpergannegativo = false;
            int lnApartado = 1;
            // Line breaks and all spaces are removed before splitting. For example, "129,
            // -121\r\n" becomes the tokens "129" and "-121", which can then match column tokens
            // exactly as written.
            tcFormula = tcFormula.Replace("\n", "").Replace("\r", "").Replace(" ", "").Trim();
            string[] parametros = tcFormula.Split(',');

            if (parametros.Length == 0)
            {
                foreach (DataRow rowColumnas in _dtColumnas.Rows)
                {
                    rowColumnas["VALORACT"] = 0;
                    rowColumnas["VALORANT"] = 0;
                }
            }
            else
            {
                int col = 0;
                // col counts the column definitions from 0 and is the index passed to
                // CalcularManualColumnas.
                foreach (DataRow rowColumnas in _dtColumnas.Rows)
                {
                    rowColumnas["VALORACT"] = 0;
                    rowColumnas["VALORANT"] = 0;

                    ldValorTemp = 0;
                    // AP of the current row picks the year: 1 uses the current year tables, 2 the
                    // previous year and 3 the one before. Any other value leaves the three tables
                    // empty, so the column gets 0.
                    lnApartado = Convert.ToInt32(_dtAnuales.Rows[_nIndice].Field<string>("AP").Trim());
                    // CONDICION is a bit mask. Bit 1 adds the opening balance, bit 2 the closing
                    // balance and bit 4 the period balance. For example, CONDICION 5 adds the
                    // opening and the period balances but not the closing one, and 0 adds nothing.
                    llaperturapositiva = (_dtAnuales.Rows[_nIndice].Field<int>("CONDICION") & 0x00000001) != 0;
                    llcierrepositivo = (_dtAnuales.Rows[_nIndice].Field<int>("CONDICION") & 0x00000002) != 0;
                    llpergannegativo = (_dtAnuales.Rows[_nIndice].Field<int>("CONDICION") & 0x00000004) != 0;

                    // Columns with FC "C" or blank are computed from accounts. "M" columns are
                    // recomputed as manual values. Any other FC adds nothing.
                    switch (rowColumnas.Field<string>("FC").Trim())
                    {
                        case "C":
                        case "":
                            // DESCRIPCION is cleaned the same way as the formula, so its tokens
                            // keep their sign markers and can be compared with the formula tokens.
                            lcDescripcion = rowColumnas.Field<string>("DESCRIPCION").Replace("\n", "").Replace("\r", "").Replace(" ", "").Trim();
                            string[] paramsCuenta = lcDescripcion.Split(','); //Puede retornar varias cuentas en la columna 'DESCRIPCION' por lo que hay que separarlas

                            // A column with no accounts contributes 0.
                            if (string.IsNullOrWhiteSpace(lcDescripcion))
                            {
                                ldValorTemp = 0;
                                break;
                            }

                            foreach (string lcParametro in paramsCuenta)
                            {
                                // The match is on the exact token text, so "-129" in a column
                                // matches only "-129" in the formula and not "129".
                                if (parametros.Contains(lcParametro))
                                {
                                    DataTable ldtCalcularSaldoCuenta = new DataTable();
                                    DataTable ldtCalcularSaldoCuentaApertura = new DataTable();
                                    DataTable ldtCalcularSaldoCuentaCierre = new DataTable();

                                    // Sign markers are stripped to get the account prefix. For
                                    // example, "(-129)" gives "129" and lnLong 3.
                                    string lcCuenta = lcParametro.Replace("-", "").Replace("(", "").Replace(")", "").Trim();
                                    int lnLong = lcCuenta.Length;
                                    switch (lnApartado)
                                    {
                                        case 1:
                                            // Each table keeps the accounts whose code starts with
                                            // the prefix and groups them by that prefix. The
                                            // result therefore has at most one row, whose saldo is
                                            // the sum over all matching accounts, for example 1290
                                            // and 1291 together for prefix "129".
                                            ldtCalcularSaldoCuenta = _dtCuentas.AsEnumerable().Where(a => a.Field<string>("cuenta").Substring(0, lnLong) == lcCuenta.Substring(0, lnLong))
                                                                                              .GroupBy(a => new { cuenta = a.Field<string>("cuenta").Substring(0, lnLong) })
                                                                                              .Select(g => new
                                                                                              {
                                                                                                  cuenta = g.Key.cuenta,
                                                                                                  debe = g.Sum(x => x.Field<decimal>("debe")),
                                                                                                  haber = g.Sum(x => x.Field<decimal>("haber")),
                                                                                                  saldo = g.Sum(x => x.Field<decimal>("saldo")),
                                                                                              }).OrderBy(c => c.cuenta).__CopyToDataTable();
                                            ldtCalcularSaldoCuentaApertura = _dtApertura.AsEnumerable().Where(a => a.Field<string>("cuenta").Substring(0, lnLong) == lcCuenta.Substring(0, lnLong))
                                                                                                           .GroupBy(a => new { cuenta = a.Field<string>("cuenta").Substring(0, lnLong) })
                                                                                                           .Select(g => new
                                                                                                           {
                                                                                                               cuenta = g.Key.cuenta,
                                                                                                               saldo = g.Sum(x => x.Field<decimal>("saldo")),
                                                                                                           }).OrderBy(c => c.cuenta).__CopyToDataTable();
                                            ldtCalcularSaldoCuentaCierre = _dtCierre.AsEnumerable().Where(a => a.Field<string>("cuenta").Substring(0, lnLong) == lcCuenta.Substring(0, lnLong))
                                                                                                        .GroupBy(a => new { cuenta = a.Field<string>("cuenta").Substring(0, lnLong) })
                                                                                                        .Select(g => new
                                                                                                        {
                                                                                                            cuenta = g.Key.cuenta,
                                                                                                            saldo = g.Sum(x => x.Field<decimal>("saldo")),
                                                                                                        }).OrderBy(c => c.cuenta).__CopyToDataTable();
                                            break;
                                        case 2:
                                            ldtCalcularSaldoCuenta = _dtCuentasAnt.AsEnumerable().Where(a => a.Field<string>("cuenta").Substring(0, lnLong) == lcCuenta.Substring(0, lnLong))
                                                                                                  .GroupBy(a => new { cuenta = a.Field<string>("cuenta").Substring(0, lnLong) })
                                                                                                  .Select(g => new
                                                                                                  {
                                                                                                      cuenta = g.Key.cuenta,
                                                                                                      debe = g.Sum(x => x.Field<decimal>("debe")),
                                                                                                      haber = g.Sum(x => x.Field<decimal>("haber")),
                                                                                                      saldo = g.Sum(x => x.Field<decimal>("saldo")),
                                                                                                  }).OrderBy(c => c.cuenta).__CopyToDataTable();
                                            ldtCalcularSaldoCuentaApertura = _dtAperturaAnt.AsEnumerable().Where(a => a.Field<string>("cuenta").Substring(0, lnLong) == lcCuenta.Substring(0, lnLong))
                                                                                                          .GroupBy(a => new { cuenta = a.Field<string>("cuenta").Substring(0, lnLong) })
                                                                                                          .Select(g => new
                                                                                                          {
                                                                                                              cuenta = g.Key.cuenta,
                                                                                                              saldo = g.Sum(x => x.Field<decimal>("saldo")),
                                                                                                          }).OrderBy(c => c.cuenta).__CopyToDataTable();
                                            ldtCalcularSaldoCuentaCierre = _dtCierreAnt.AsEnumerable().Where(a => a.Field<string>("cuenta").Substring(0, lnLong) == lcCuenta.Substring(0, lnLong))
                                                                                                       .GroupBy(a => new { cuenta = a.Field<string>("cuenta").Substring(0, lnLong) })
                                                                                                       .Select(g => new
                                                                                                       {
                                                                                                           cuenta = g.Key.cuenta,
                                                                                                           saldo = g.Sum(x => x.Field<decimal>("saldo")),
                                                                                                       }).OrderBy(c => c.cuenta).__CopyToDataTable();
                                            break;
                                        case 3:
                                            ldtCalcularSaldoCuenta = _dtCuentasAnt2.AsEnumerable().Where(a => a.Field<string>("cuenta").Substring(0, lnLong) == lcCuenta.Substring(0, lnLong))
                                                                                                  .GroupBy(a => new { cuenta = a.Field<string>("cuenta").Substring(0, lnLong) })
                                                                                                  .Select(g => new
                                                                                                  {
                                                                                                      cuenta = g.Key.cuenta,
                                                                                                      debe = g.Sum(x => x.Field<decimal>("debe")),
                                                                                                      haber = g.Sum(x => x.Field<decimal>("haber")),
                                                                                                      saldo = g.Sum(x => x.Field<decimal>("saldo")),
                                                                                                  }).OrderBy(c => c.cuenta).__CopyToDataTable();
                                            ldtCalcularSaldoCuentaApertura = _dtAperturaAnt2.AsEnumerable().Where(a => a.Field<string>("cuenta").Substring(0, lnLong) == lcCuenta.Substring(0, lnLong))
                                                                                                            .GroupBy(a => new { cuenta = a.Field<string>("cuenta").Substring(0, lnLong) })
                                                                                                            .Select(g => new
                                                                                                            {
                                                                                                                cuenta = g.Key.cuenta,
                                                                                                                saldo = g.Sum(x => x.Field<decimal>("saldo")),
                                                                                                            }).OrderBy(c => c.cuenta).__CopyToDataTable();
                                            ldtCalcularSaldoCuentaCierre = _dtCierreAnt2.AsEnumerable().Where(a => a.Field<string>("cuenta").Substring(0, lnLong) == lcCuenta.Substring(0, lnLong))
                                                                                                        .GroupBy(a => new { cuenta = a.Field<string>("cuenta").Substring(0, lnLong) })
                                                                                                        .Select(g => new
                                                                                                        {
                                                                                                            cuenta = g.Key.cuenta,
                                                                                                            saldo = g.Sum(x => x.Field<decimal>("saldo")),
                                                                                                        }).OrderBy(c => c.cuenta).__CopyToDataTable();
                                            break;
                                    }


                                    // When no table has the prefix, the token adds nothing.
                                    if (ldtCalcularSaldoCuenta.Rows.Count > 0 || ldtCalcularSaldoCuentaApertura.Rows.Count > 0 || ldtCalcularSaldoCuentaCierre.Rows.Count > 0)
                                    {
                                        decimal ldSaldoCuentaActual = 0;
                                        // Only the balances whose condition bit is set are added.
                                        // A table with no matching row adds 0.
                                        if (llaperturapositiva)
                                            ldSaldoCuentaActual += ldtCalcularSaldoCuentaApertura.Rows.Count > 0 ? Convert.ToDecimal(ldtCalcularSaldoCuentaApertura.Rows[0]["saldo"]) : 0;
                                        if (llcierrepositivo)
                                            ldSaldoCuentaActual += ldtCalcularSaldoCuentaCierre.Rows.Count > 0 ? Convert.ToDecimal(ldtCalcularSaldoCuentaCierre.Rows[0]["saldo"]) : 0;
                                        if (llpergannegativo)
                                            ldSaldoCuentaActual += ldtCalcularSaldoCuenta.Rows.Count > 0 ? Convert.ToDecimal(ldtCalcularSaldoCuenta.Rows[0]["saldo"]) : 0;

                                        //Si la cuenta es con '-' la tengo que restar al total
                                        if (lcParametro.Trim().Substring(0, 1) == "-")
                                        {
                                            // For example, "-129" with a balance of 300 subtracts
                                            // 300.
                                            ldValorTemp += ldSaldoCuentaActual * -1;
                                        }
                                        else if (lcParametro.Trim().Substring(0, 1) == "(" && lcParametro.Trim().Substring(lcParametro.Trim().Length - 1, 1) == ")")
                                        {
                                            //Controlo si es positivo (no cuento cantidades negativas)
                                            decimal ldNumeroMostrar = 0;
                                            // A parenthesised token adds its balance only when the
                                            // result is positive, after negating it for "(-". For
                                            // example, "(-129)" with a balance of -300 adds 300,
                                            // while the same token with a balance of 200 gives
                                            // -200 and adds nothing.
                                            if (lcParametro.Trim().Substring(1, 1) == "-")
                                            {
                                                ldNumeroMostrar = ldSaldoCuentaActual * -1;
                                            }
                                            else
                                            {
                                                ldNumeroMostrar = ldSaldoCuentaActual;
                                            }

                                            if (ldNumeroMostrar > 0)
                                            {
                                                ldValorTemp += ldNumeroMostrar;
                                            }
                                        }
                                        else
                                        {
                                            // A plain token adds its balance as it is.
                                            ldValorTemp += ldSaldoCuentaActual;
                                        }
                                    }
                                }
                            }
                            break;
                        // For manual columns ldValorTemp stays 0, so the addition after the switch
                        // leaves unchanged whatever value the manual calculation produced.
                        case "M":
                            //Se recalcula el valor (por si se ha modificado en manual)
                            CalcularManualColumnas(col);

                            break;
                    }

                    // VALORACT was reset to 0 at the start of the loop, so for account columns it
                    // ends up equal to the sum built above.
                    rowColumnas["VALORACT"] = Convert.ToDecimal(rowColumnas["VALORACT"]) + ldValorTemp;
                    rowColumnas["VALORANT"] = 0;
                    col++;
                }
            }

        }

        /// <summary>
        /// Loads the current year into three per-account tables: movements of the period in
        /// _dtCuentas, opening entries in _dtApertura and closing entries in _dtCierre. It also
        /// builds a one-row profit and loss total in _dtPerGan. All three share the same account
        /// and level filters and are then regrouped in memory to compute a signed balance per
        /// account.
        /// </summary>
        private void ObtenerDatosEjercicioActual()
        {
            string lcQuery = string.Empty;
            string lcQueryAux1 = string.Empty;
            string lcQueryAux2 = string.Empty;

            // Accounts join their level-4 group, and through it the optional INVENTAR record that
            // supplies acpas. When no INVENTAR record exists, acpas is a single space, which the
            // balance sign rule below treats like any value other than "A".
            lcQuery = "SELECT ASIENTOS.cuenta, " +
                        "MAX(CUENTAS.nombre) AS nombre, " +
                        "MAX(COALESCE(INVENTAR.acpas,' ')) as acpas, " +
                        "SUM(ASIENTOS.debe) as tdebe, " +
                        "SUM(ASIENTOS.haber) as thaber, " +
                        "SUM(ASIENTOS.debe-ASIENTOS.haber) as pergan " +
                        " FROM " + DB.SQLDatabase("GESTION", "ASIENTOS") +
                        " INNER JOIN " + DB.SQLDatabase("GESTION", "CUENTAS") + " ON ASIENTOS.cuenta = CUENTAS.codigo " +
                        " INNER JOIN " + DB.SQLDatabase("GESTION", "NIVEL4") + String.Format(" ON LEFT(ASIENTOS.cuenta, {0}) = NIVEL4.codigo ", numDigitosNivel4) +
                        " LEFT JOIN " + DB.SQLDatabase("GESTION", "INVENTAR") + " ON NIVEL4.CTASITUA=INVENTAR.CODIGO " +
                        " WHERE " + EW_GLOBAL._Consolida("ASIENTOS.Empresa");

            // The user's account and level filters are added to the shared base before it is
            // copied, so the period, opening and closing queries all respect them.
            lcQuery += _Filtro_String(_Filtros, Listados._Tipo_Filtro_String.Cuenta, "ASIENTOS", "cuenta");
            lcQuery += _Filtro_String(_Filtros, Listados._Tipo_Filtro_String.Nivel1, "", String.Format("LEFT(ASIENTOS.CUENTA, {0})", numDigitosNivel1));
            lcQuery += _Filtro_String(_Filtros, Listados._Tipo_Filtro_String.Nivel2, "", String.Format("LEFT(ASIENTOS.CUENTA, {0})", numDigitosNivel2));
            lcQuery += _Filtro_String(_Filtros, Listados._Tipo_Filtro_String.Nivel3, "", String.Format("LEFT(ASIENTOS.CUENTA, {0})", numDigitosNivel3));
            lcQuery += _Filtro_String(_Filtros, Listados._Tipo_Filtro_String.Nivel4, "", String.Format("LEFT(ASIENTOS.CUENTA, {0})", numDigitosNivel4));
            lcQuery += _Filtro_String(_Filtros, Listados._Tipo_Filtro_String.NivelVariable, "", String.Format("LEFT(ASIENTOS.CUENTA, {0})", numDigitosNivelVariable));

            // The copies are taken before any date or entry type condition, so the opening and
            // closing queries have no date filter and are limited only by entry type.
            lcQueryAux1 = lcQuery;
            lcQueryAux2 = lcQuery;

            lcQuery += " AND ( ";
            // Only the period query gets the date filter from the user's filters, inside the
            // brackets of its entry type condition.
            lcQuery += " ((" + AsientoTipo.BalancesAnuales(true, false, false) + ") " + _Filtro_Fecha(_Filtros, Listados._Tipo_Filtro_Fecha.Fecha, "asientos", "fecha") + ") ";
            lcQuery += " ) ";
            lcQueryAux1 += " AND ( ";
            lcQueryAux1 += AsientoTipo.BalancesAnuales(false, true, false); //Asientos de apertura
            lcQueryAux1 += " ) ";
            lcQueryAux2 += " AND ( ";
            lcQueryAux2 += AsientoTipo.BalancesAnuales(false, false, true); // Asientos de cierre
            lcQueryAux2 += " ) ";

            // Only the equity groups 1 and 5 are read. The OR is kept inside the same bracket, so
            // it also brings in entries of type 2 posted to the profit and loss account held in
            // wc_perdi, within the same date and account filters.
            lcQuery += " AND ((LEFT(ASIENTOS.CUENTA, 1) = '1' OR LEFT(ASIENTOS.CUENTA, 1) = '5') ";
            //En la tabla ASIENTOS para guardar los asientos de P y G en el ejercicio se actualiza la cuenta asignada a EW_PERDI
            lcQuery += " OR ( ASIENTOS.TIPO = 2 AND ASIENTOS.CUENTA = " + DB.SQLString(EW_GLOBAL._GetVariable("wc_perdi")) + " )) ";
            // The opening and closing queries keep to groups 1 and 5 only, without the extra
            // profit and loss account entries that the period query takes.
            lcQueryAux1 += " AND (LEFT(ASIENTOS.CUENTA, 1) = '1' OR LEFT(ASIENTOS.CUENTA, 1) = '5') ";
            lcQueryAux2 += " AND (LEFT(ASIENTOS.CUENTA, 1) = '1' OR LEFT(ASIENTOS.CUENTA, 1) = '5') ";

            // Grouping by account in SQL means each account comes back as one row, so the
            // in-memory grouping below keeps one row per group.
            lcQuery += " GROUP BY ASIENTOS.cuenta ";
            lcQueryAux1 += " GROUP BY ASIENTOS.cuenta ";
            lcQueryAux2 += " GROUP BY ASIENTOS.cuenta ";

            // The three queries fill the tables that CalcularFormulaColumnas reads for AP 1.
            DB.SQLExec(lcQuery, ref _dtCuentas);
            DB.SQLExec(lcQueryAux1, ref _dtApertura);
            DB.SQLExec(lcQueryAux2, ref _dtCierre);

            // Adds debe minus haber over every account that does not start with 6, 7, 8 or 9 into
            // one row, labelled with the wc_perdi account code. This runs on the raw rows, before
            // the zero filter below.
            _dtPerGan = (from rf in _dtCuentas.AsEnumerable()
                         where Convert.ToString(rf.Field<string>("CUENTA")).Substring(0, 1) != "6" &&
                          Convert.ToString(rf.Field<string>("CUENTA")).Substring(0, 1) != "7" &&
                          Convert.ToString(rf.Field<string>("CUENTA")).Substring(0, 1) != "8" &&
                          Convert.ToString(rf.Field<string>("CUENTA")).Substring(0, 1) != "9"
                         group rf by 1 into g
                         select new
                         {
                             concepto = Convert.ToString(EW_GLOBAL._GetVariable("wc_perdi")),
                             importe = g.Sum(x => x.Field<decimal>("pergan")),
                         }).__CopyToDataTable();

            // Drops accounts whose debe minus haber is zero. The rest get a signed balance: debe
            // minus haber when acpas is "A" or the account starts with 6, otherwise haber minus
            // debe. For example, debe 100 and haber 250 give -150 for an "A" account and 150 for
            // any other. The result is ordered by account.
            _dtCuentas = (from rf in _dtCuentas.AsEnumerable()
                          group rf by new { cuenta = rf.Field<string>("cuenta") } into g
                          where g.Sum(x => x.Field<decimal>("pergan")) != 0
                          let cuenta = g.Key.cuenta
                          let nombre = g.Max(x => x.Field<string>("nombre"))
                          let tdebe = g.Sum(x => x.Field<decimal>("tdebe"))
                          let thaber = g.Sum(x => x.Field<decimal>("thaber"))
                          let saldo = g.Sum(x => x.Field<string>("acpas") == "A" || x.Field<string>("cuenta").Substring(0, 1) == "6" ? x.Field<decimal>("tdebe") - x.Field<decimal>("thaber") : x.Field<decimal>("thaber") - x.Field<decimal>("tdebe"))
                          orderby cuenta
                          select new
                          {
                              // The output columns are cuenta, nombre, debe, haber and saldo. The
                              // prefix lookups in CalcularFormulaColumnas read cuenta and saldo.
                              cuenta,
                              nombre,
                              debe = tdebe,
                              haber = thaber,
                              saldo,
                          }).__CopyToDataTable();

            // Opening entries get the same zero filter and sign rule, so opening and period
            // balances can be added together.
            _dtApertura = (from rf in _dtApertura.AsEnumerable()
                           group rf by new { cuenta = rf.Field<string>("cuenta") } into g
                           where g.Sum(x => x.Field<decimal>("pergan")) != 0
                           let cuenta = g.Key.cuenta
                           let nombre = g.Max(x => x.Field<string>("nombre"))
                           let tdebe = g.Sum(x => x.Field<decimal>("tdebe"))
                           let thaber = g.Sum(x => x.Field<decimal>("thaber"))
                           let saldo = g.Sum(x => x.Field<string>("acpas") == "A" || x.Field<string>("cuenta").Substring(0, 1) == "6" ? x.Field<decimal>("tdebe") - x.Field<decimal>("thaber") : x.Field<decimal>("thaber") - x.Field<decimal>("tdebe"))
                           orderby cuenta
                           select new
                           {
                               cuenta,
                               nombre,
                               debe = tdebe,
                               haber = thaber,
                               saldo,
                           }).__CopyToDataTable();

            // Closing entries are treated the same way as the opening entries.
            _dtCierre = (from rf in _dtCierre.AsEnumerable()
                         group rf by new { cuenta = rf.Field<string>("cuenta") } into g
                         where g.Sum(x => x.Field<decimal>("pergan")) != 0
                         let cuenta = g.Key.cuenta
                         let nombre = g.Max(x => x.Field<string>("nombre"))
                         let tdebe = g.Sum(x => x.Field<decimal>("tdebe"))
                         let thaber = g.Sum(x => x.Field<decimal>("thaber"))
                         let saldo = g.Sum(x => x.Field<string>("acpas") == "A" || x.Field<string>("cuenta").Substring(0, 1) == "6" ? x.Field<decimal>("tdebe") - x.Field<decimal>("thaber") : x.Field<decimal>("thaber") - x.Field<decimal>("tdebe"))
                         orderby cuenta
                         select new
                         {
                             cuenta,
                             nombre,
                             debe = tdebe,
                             haber = thaber,
                             saldo,
                         }).__CopyToDataTable();
        }

        /// <summary>
        /// Loads the year before the current one from the GESTION-1 database into the "Ant" tables,
        /// which CalcularFormulaColumnas uses for AP 2. If the current year has no previous year
        /// recorded, those tables are left as _DataTable reset them.
        /// </summary>
        private void ObtenerDatosEjercicioAnterior()
        {
            DataTable ldtEjercicio1 = new DataTable();

            string lcEjercicioAnterior = string.Empty;
            string lcQuery = string.Empty;
            string lcQueryAux1 = string.Empty;
            string lcQueryAux2 = string.Empty;

            _lAnterior = false;

            // The EJERCICI record of the current year gives the code of its previous year in
            // anterior.
            DB.SQLExec("SELECT [any] AS ejer, anterior FROM " + DB.SQLDatabase("COMUNES", "EJERCICI") + " WHERE [any] = " + DB.SQLString(EW_GLOBAL._GetVariable("wc_any")), ref ldtEjercicio1);
            if (ldtEjercicio1.Rows.Count > 0)
            {
                lcEjercicioAnterior = Convert.ToString(ldtEjercicio1.Rows[0]["anterior"]).Trim();
            }

            // A blank or missing anterior means there is no previous year, so _lAnterior stays
            // false.
            if (!string.IsNullOrWhiteSpace(lcEjercicioAnterior))
            {
                _lAnterior = true;

                // The query matches the current year one, but reads the GESTION-1 database and
                // does not add the profit and loss account entries.
                lcQuery = "SELECT ASIENTOS.cuenta, " +
                          "MAX(CUENTAS.nombre) AS nombre, " +
                          "MAX(COALESCE(INVENTAR.acpas,' ')) as acpas, " +
                          "SUM(ASIENTOS.debe) as tdebe, " +
                          "SUM(ASIENTOS.haber) as thaber, " +
                          "SUM(ASIENTOS.debe-ASIENTOS.haber) as pergan " +
                          " FROM " + DB.SQLDatabase("GESTION-1", "ASIENTOS") +
                          " INNER JOIN " + DB.SQLDatabase("GESTION-1", "CUENTAS") + " ON ASIENTOS.cuenta = CUENTAS.codigo " +
                          " INNER JOIN " + DB.SQLDatabase("GESTION-1", "NIVEL4") + String.Format(" ON LEFT(ASIENTOS.cuenta, {0}) = NIVEL4.codigo ", numDigitosNivel4) +
                          " LEFT JOIN " + DB.SQLDatabase("GESTION-1", "INVENTAR") + " ON NIVEL4.CTASITUA=INVENTAR.CODIGO " +
                          " WHERE " + EW_GLOBAL._Consolida("ASIENTOS.Empresa");
                lcQuery += _Filtro_String(_Filtros, Listados._Tipo_Filtro_String.Cuenta, "ASIENTOS", "cuenta");
                lcQuery += _Filtro_String(_Filtros, Listados._Tipo_Filtro_String.Nivel1, "", String.Format("LEFT(ASIENTOS.CUENTA, {0})", numDigitosNivel1));
                lcQuery += _Filtro_String(_Filtros, Listados._Tipo_Filtro_String.Nivel2, "", String.Format("LEFT(ASIENTOS.CUENTA, {0})", numDigitosNivel2));
                lcQuery += _Filtro_String(_Filtros, Listados._Tipo_Filtro_String.Nivel3, "", String.Format("LEFT(ASIENTOS.CUENTA, {0})", numDigitosNivel3));
                lcQuery += _Filtro_String(_Filtros, Listados._Tipo_Filtro_String.Nivel4, "", String.Format("LEFT(ASIENTOS.CUENTA, {0})", numDigitosNivel4));
                lcQuery += _Filtro_String(_Filtros, Listados._Tipo_Filtro_String.NivelVariable, "", String.Format("LEFT(ASIENTOS.CUENTA, {0})", numDigitosNivelVariable));

                lcQueryAux1 = lcQuery;
                lcQueryAux2 = lcQuery;

                lcQuery += " AND ( ";
                // The period query uses the date filter for one year back, not the user's date
                // filter.
                lcQuery += " ((" + AsientoTipo.BalancesAnuales(true, false, false) + ") " + FechaEjercicioAnterior("asientos", "fecha", 1) + ") ";
                lcQuery += " ) ";
                lcQueryAux1 += " AND ( ";
                lcQueryAux1 += AsientoTipo.BalancesAnuales(false, true, false); //Asientos de apertura
                lcQueryAux1 += " ) ";
                lcQueryAux2 += " AND ( ";
                lcQueryAux2 += AsientoTipo.BalancesAnuales(false, false, true); // Asientos de cierre
                lcQueryAux2 += " ) ";

                // All three queries are limited to groups 1 and 5, so the sum of groups other than
                // 6 to 9 below covers only those groups.
                lcQuery += " AND (LEFT(ASIENTOS.CUENTA, 1) = '1'  OR LEFT(ASIENTOS.CUENTA, 1) = '5')";
                lcQueryAux1 += " AND (LEFT(ASIENTOS.CUENTA, 1) = '1'  OR LEFT(ASIENTOS.CUENTA, 1) = '5')";
                lcQueryAux2 += " AND (LEFT(ASIENTOS.CUENTA, 1) = '1'  OR LEFT(ASIENTOS.CUENTA, 1) = '5')";

                lcQuery += " GROUP BY ASIENTOS.cuenta ";
                lcQueryAux1 += " GROUP BY ASIENTOS.cuenta ";
                lcQueryAux2 += " GROUP BY ASIENTOS.cuenta ";

                DB.SQLExec(lcQuery, ref _dtCuentasAnt);
                DB.SQLExec(lcQueryAux1, ref _dtAperturaAnt);
                DB.SQLExec(lcQueryAux2, ref _dtCierreAnt);

                //GET PÉRDIDA Y GANANCIA
                _dtPerGanAnt = (from rf in _dtCuentasAnt.AsEnumerable()
                                where Convert.ToString(rf.Field<string>("CUENTA")).Substring(0, 1) != "6" &&
                                      Convert.ToString(rf.Field<string>("CUENTA")).Substring(0, 1) != "7" &&
                                      Convert.ToString(rf.Field<string>("CUENTA")).Substring(0, 1) != "8" &&
                                      Convert.ToString(rf.Field<string>("CUENTA")).Substring(0, 1) != "9"
                                group rf by 1 into g
                                select new
                                {
                                    // Like _dtPerGan, this is a single row labelled with the
                                    // wc_perdi code and built from the raw rows of the period
                                    // query.
                                    concepto = Convert.ToString(EW_GLOBAL._GetVariable("wc_perdi")),
                                    importe = g.Sum(x => x.Field<decimal>("pergan")),
                                }).__CopyToDataTable();

                //GET CUENTAS
                _dtCuentasAnt = (from rf in _dtCuentasAnt.AsEnumerable()
                                 group rf by new { cuenta = rf.Field<string>("cuenta") } into g
                                 where g.Sum(x => x.Field<decimal>("pergan")) != 0
                                 let cuenta = g.Key.cuenta
                                 let nombre = g.Max(x => x.Field<string>("nombre"))
                                 let tdebe = g.Sum(x => x.Field<decimal>("tdebe"))
                                 let thaber = g.Sum(x => x.Field<decimal>("thaber"))
                                 let saldo = g.Sum(x => x.Field<string>("acpas") == "A" || x.Field<string>("cuenta").Substring(0, 1) == "6" ? x.Field<decimal>("tdebe") - x.Field<decimal>("thaber") : x.Field<decimal>("thaber") - x.Field<decimal>("tdebe"))
                                 orderby cuenta
                                 select new
                                 {
                                     // The same zero filter and sign rule as for the current year
                                     // give per-account balances that can be compared across
                                     // years.
                                     cuenta,
                                     nombre,
                                     debe = tdebe,
                                     haber = thaber,
                                     saldo = saldo
                                 }).__CopyToDataTable();
                // Opening entries of the previous year, reshaped like the period table.
                _dtAperturaAnt = (from rf in _dtAperturaAnt.AsEnumerable()
                                  group rf by new { cuenta = rf.Field<string>("cuenta") } into g
                                  where g.Sum(x => x.Field<decimal>("pergan")) != 0
                                  let cuenta = g.Key.cuenta
                                  let nombre = g.Max(x => x.Field<string>("nombre"))
                                  let tdebe = g.Sum(x => x.Field<decimal>("tdebe"))
                                  let thaber = g.Sum(x => x.Field<decimal>("thaber"))
                                  let saldo = g.Sum(x => x.Field<string>("acpas") == "A" || x.Field<string>("cuenta").Substring(0, 1) == "6" ? x.Field<decimal>("tdebe") - x.Field<decimal>("thaber") : x.Field<decimal>("thaber") - x.Field<decimal>("tdebe"))
                                  orderby cuenta
                                  select new
                                  {
                                      cuenta,
                                      nombre,
                                      debe = tdebe,
                                      haber = thaber,
                                      saldo = saldo
                                  }).__CopyToDataTable();

                // Closing entries of the previous year, reshaped the same way.
                _dtCierreAnt = (from rf in _dtCierreAnt.AsEnumerable()
                                group rf by new { cuenta = rf.Field<string>("cuenta") } into g
                                where g.Sum(x => x.Field<decimal>("pergan")) != 0
                                let cuenta = g.Key.cuenta
                                let nombre = g.Max(x => x.Field<string>("nombre"))
                                let tdebe = g.Sum(x => x.Field<decimal>("tdebe"))
                                let thaber = g.Sum(x => x.Field<decimal>("thaber"))
                                let saldo = g.Sum(x => x.Field<string>("acpas") == "A" || x.Field<string>("cuenta").Substring(0, 1) == "6" ? x.Field<decimal>("tdebe") - x.Field<decimal>("thaber") : x.Field<decimal>("thaber") - x.Field<decimal>("tdebe"))
                                orderby cuenta
                                select new
                                {
                                    cuenta,
                                    nombre,
                                    debe = tdebe,
                                    haber = thaber,
                                    saldo = saldo
                                }).__CopyToDataTable();
            }
        }

        /// <summary>
        /// Loads the year two steps back from the GESTION-2 database into the "Ant2" tables used
        /// for AP 3. It follows the anterior link twice, and if either step is blank the tables
        /// stay as _DataTable reset them.
        /// </summary>
        private void ObtenerDatosEjercicioDosAnterior()
        {
            DataTable ldtEjercicio1 = new DataTable();

            string lcEjercicioAnterior = string.Empty;
            string lcQuery = string.Empty;
            string lcQueryAux1 = string.Empty;
            string lcQueryAux2 = string.Empty;

            // This method sets _lAnterior again. It ends true only when a year two back exists,
            // whatever ObtenerDatosEjercicioAnterior found.
            _lAnterior = false;

            DB.SQLExec("SELECT [any] AS ejer, anterior FROM " + DB.SQLDatabase("COMUNES", "EJERCICI") + " WHERE [any] = " + DB.SQLString(EW_GLOBAL._GetVariable("wc_any")), ref ldtEjercicio1);
            if (ldtEjercicio1.Rows.Count > 0)
            {
                lcEjercicioAnterior = Convert.ToString(ldtEjercicio1.Rows[0]["anterior"]).Trim();
            }
            if (!string.IsNullOrWhiteSpace(lcEjercicioAnterior))
            {
                // Second step of the chain: the previous year's record gives the code of the year
                // before it.
                DB.SQLExec("SELECT [any] AS ejer, anterior FROM " + DB.SQLDatabase("COMUNES", "EJERCICI") + " WHERE [any] = " + DB.SQLString(lcEjercicioAnterior), ref ldtEjercicio1);
                lcEjercicioAnterior = string.Empty;
                if (ldtEjercicio1.Rows.Count > 0)
                {
                    lcEjercicioAnterior = Convert.ToString(ldtEjercicio1.Rows[0]["anterior"]).Trim();
                }


                if (!string.IsNullOrWhiteSpace(lcEjercicioAnterior))
                {
                    // The queries below repeat the previous year ones against GESTION-2.
                    _lAnterior = true;

                    lcQuery = "SELECT ASIENTOS.cuenta, " +
                              "MAX(CUENTAS.nombre) AS nombre, " +
                              "MAX(COALESCE(INVENTAR.acpas,' ')) as acpas, " +
                              "SUM(ASIENTOS.debe) as tdebe, " +
                              "SUM(ASIENTOS.haber) as thaber, " +
                              "SUM(ASIENTOS.debe-ASIENTOS.haber) as pergan " +
                              " FROM " + DB.SQLDatabase("GESTION-2", "ASIENTOS") +
                              " INNER JOIN " + DB.SQLDatabase("GESTION-2", "CUENTAS") + " ON ASIENTOS.cuenta = CUENTAS.codigo " +
                              " INNER JOIN " + DB.SQLDatabase("GESTION-2", "NIVEL4") + String.Format(" ON LEFT(ASIENTOS.cuenta, {0}) = NIVEL4.codigo ", numDigitosNivel4) +
                              " LEFT JOIN " + DB.SQLDatabase("GESTION-2", "INVENTAR") + " ON NIVEL4.CTASITUA=INVENTAR.CODIGO " +
                              " WHERE " + EW_GLOBAL._Consolida("ASIENTOS.Empresa");
                    lcQuery += _Filtro_String(_Filtros, Listados._Tipo_Filtro_String.Cuenta, "ASIENTOS", "cuenta");
                    lcQuery += _Filtro_String(_Filtros, Listados._Tipo_Filtro_String.Nivel1, "", String.Format("LEFT(ASIENTOS.CUENTA, {0})", numDigitosNivel1));
                    lcQuery += _Filtro_String(_Filtros, Listados._Tipo_Filtro_String.Nivel2, "", String.Format("LEFT(ASIENTOS.CUENTA, {0})", numDigitosNivel2));
                    lcQuery += _Filtro_String(_Filtros, Listados._Tipo_Filtro_String.Nivel3, "", String.Format("LEFT(ASIENTOS.CUENTA, {0})", numDigitosNivel3));
                    lcQuery += _Filtro_String(_Filtros, Listados._Tipo_Filtro_String.Nivel4, "", String.Format("LEFT(ASIENTOS.CUENTA, {0})", numDigitosNivel4));
                    lcQuery += _Filtro_String(_Filtros, Listados._Tipo_Filtro_String.NivelVariable, "", String.Format("LEFT(ASIENTOS.CUENTA, {0})", numDigitosNivelVariable));
                    lcQueryAux1 = lcQuery;
                    lcQueryAux2 = lcQuery;

                    lcQuery += " AND ( ";
                    // The date filter is shifted two years back.
                    lcQuery += " ((" + AsientoTipo.BalancesAnuales(true, false, false) + ") " + FechaEjercicioAnterior("asientos", "fecha", 2) + ") ";
                    lcQuery += " ) ";
                    lcQueryAux1 += " AND ( ";
                    lcQueryAux1 += AsientoTipo.BalancesAnuales(false, true, false); //Asientos de apertura
                    lcQueryAux1 += " ) ";
                    lcQueryAux2 += " AND ( ";
                    lcQueryAux2 += AsientoTipo.BalancesAnuales(false, false, true); // Asientos de cierre
                    lcQueryAux2 += " ) ";

                    lcQuery += " AND (LEFT(ASIENTOS.CUENTA, 1) = '1'  OR LEFT(ASIENTOS.CUENTA, 1) = '5')";
                    lcQueryAux1 += " AND (LEFT(ASIENTOS.CUENTA, 1) = '1'  OR LEFT(ASIENTOS.CUENTA, 1) = '5')";
                    lcQueryAux2 += " AND (LEFT(ASIENTOS.CUENTA, 1) = '1'  OR LEFT(ASIENTOS.CUENTA, 1) = '5')";

                    lcQuery += " GROUP BY ASIENTOS.cuenta ";
                    lcQueryAux1 += " GROUP BY ASIENTOS.cuenta ";
                    lcQueryAux2 += " GROUP BY ASIENTOS.cuenta ";

                    DB.SQLExec(lcQuery, ref _dtCuentasAnt2);
                    DB.SQLExec(lcQueryAux1, ref _dtAperturaAnt2);
                    DB.SQLExec(lcQueryAux2, ref _dtCierreAnt2);

                    //GET PÉRDIDA Y GANANCIA
                    _dtPerGanAnt2 = (from rf in _dtCuentasAnt2.AsEnumerable()
                                     where Convert.ToString(rf.Field<string>("CUENTA")).Substring(0, 1) != "6" &&
                                           Convert.ToString(rf.Field<string>("CUENTA")).Substring(0, 1) != "7" &&
                                           Convert.ToString(rf.Field<string>("CUENTA")).Substring(0, 1) != "8" &&
                                           Convert.ToString(rf.Field<string>("CUENTA")).Substring(0, 1) != "9"
                                     group rf by 1 into g
                                     select new
                                     {
                                         concepto = Convert.ToString(EW_GLOBAL._GetVariable("wc_perdi")),
                                         importe = g.Sum(x => x.Field<decimal>("pergan")),
                                     }).__CopyToDataTable();

                    //GET CUENTAS
                    _dtCuentasAnt2 = (from rf in _dtCuentasAnt2.AsEnumerable()
                                      group rf by new { cuenta = rf.Field<string>("cuenta") } into g
                                      where g.Sum(x => x.Field<decimal>("pergan")) != 0
                                      let cuenta = g.Key.cuenta
                                      let nombre = g.Max(x => x.Field<string>("nombre"))
                                      let tdebe = g.Sum(x => x.Field<decimal>("tdebe"))
                                      let thaber = g.Sum(x => x.Field<decimal>("thaber"))
                                      let saldo = g.Sum(x => x.Field<string>("acpas") == "A" || x.Field<string>("cuenta").Substring(0, 1) == "6" ? x.Field<decimal>("tdebe") - x.Field<decimal>("thaber") : x.Field<decimal>("thaber") - x.Field<decimal>("tdebe"))
                                      orderby cuenta
                                      select new
                                      {
                                          cuenta,
                                          nombre,
                                          debe = tdebe,
                                          haber = thaber,
                                          saldo = saldo
                                      }).__CopyToDataTable();

                    _dtAperturaAnt2 = (from rf in _dtAperturaAnt2.AsEnumerable()
                                       group rf by new { cuenta = rf.Field<string>("cuenta") } into g
                                       where g.Sum(x => x.Field<decimal>("pergan")) != 0
                                       let cuenta = g.Key.cuenta
                                       let nombre = g.Max(x => x.Field<string>("nombre"))
                                       let tdebe = g.Sum(x => x.Field<decimal>("tdebe"))
                                       let thaber = g.Sum(x => x.Field<decimal>("thaber"))
                                       let saldo = g.Sum(x => x.Field<string>("acpas") == "A" || x.Field<string>("cuenta").Substring(0, 1) == "6" ? x.Field<decimal>("tdebe") - x.Field<decimal>("thaber") : x.Field<decimal>("thaber") - x.Field<decimal>("tdebe"))
                                       orderby cuenta
                                       select new
                                       {
                                           cuenta,
                                           nombre,
                                           debe = tdebe,
                                           haber = thaber,
                                           saldo = saldo
                                       }).__CopyToDataTable();

                    _dtCierreAnt2 = (from rf in _dtCierreAnt2.AsEnumerable()
                                     group rf by new { cuenta = rf.Field<string>("cuenta") } into g
                                     where g.Sum(x => x.Field<decimal>("pergan")) != 0
                                     let cuenta = g.Key.cuenta
                                     let nombre = g.Max(x => x.Field<string>("nombre"))
                                     let tdebe = g.Sum(x => x.Field<decimal>("tdebe"))
                                     let thaber = g.Sum(x => x.Field<decimal>("thaber"))
                                     let saldo = g.Sum(x => x.Field<string>("acpas") == "A" || x.Field<string>("cuenta").Substring(0, 1) == "6" ? x.Field<decimal>("tdebe") - x.Field<decimal>("thaber") : x.Field<decimal>("thaber") - x.Field<decimal>("tdebe"))
                                     orderby cuenta
                                     select new
                                     {
                                         cuenta,
                                         nombre,
                                         debe = tdebe,
                                         haber = thaber,
                                         saldo = saldo
                                     }).__CopyToDataTable();
                }
            }
        }

        /// <summary>
        /// Gives the amount mask to every result column that is a report column of
        /// _ListDescripcionColumnas. Nothing is done, and the base is not called, while there are
        /// no results yet.
        /// </summary>
        public override void _SetColumnMasks()
        {
            if (_Resultados == null)
                return;

            foreach (DataColumn dc in _Resultados.Columns)
            {
                if (_ListDescripcionColumnas.ContainsKey(dc.ColumnName))
                    dc.ExtendedProperties.Add("Mascara", _Mascara_Importe);
            }

            base._SetColumnMasks();
        }

        /// <summary>
        /// Fixed order of report columns: definition, the deposit code (official mode only), notes,
        /// then the report columns in table order, then the row total added in _DataTable.
        /// </summary>
        public override List<string> _ReportColumns
        {
            get
            {
                List<string> _lstReport = new List<string>();

                _lstReport.Add("definicio");

                if (nBorradorOficial == 1)
                    _lstReport.Add("codigodc");

                _lstReport.Add("notas");

                foreach (DataColumn dc in _dtDades.Columns)
                {
                    if (_ListDescripcionColumnas.ContainsKey(dc.ColumnName))
                        _lstReport.Add(dc.ColumnName);
                }

                _lstReport.Add("total");

                return _lstReport;
            }
        }

        /// <summary>
        /// Captions are fixed for the text columns, and each report column takes its description
        /// from _ListDescripcionColumnas. The base receives only this dictionary, not tldTranslate.
        /// </summary>
        public override void _SetColumnCaptions(Dictionary<string, string> tldTranslate = null)
        {
            Dictionary<string, string> _dic = new Dictionary<string, string>();

            _dic.Add("definicio", "Definición");

            _dic.Add("codigodc", "Código depósito");

            _dic.Add("notas", "Notas memoria");

            foreach (DataColumn dc in _dtDades.Columns)
            {
                if (_ListDescripcionColumnas.ContainsKey(dc.ColumnName))
                    _dic.Add(dc.ColumnName, _ListDescripcionColumnas[dc.ColumnName]);
            }

            base._SetColumnCaptions(_dic);
        }

        /// <summary>
        /// Only the definition column gets a width, 400. Other widths are left to the base.
        /// </summary>
        public override void _SetColumnWidth(Dictionary<string, int> tldTranslate = null)
        {
            Dictionary<string, int> _dic = new Dictionary<string, int>();

            _dic.Add("definicio", 400);

            base._SetColumnWidth(_dic);
        }

        /// <summary>
        /// After the base defaults, every account and level range filter is limited to codes
        /// starting with 1 or 5, matching the groups the ledger queries read. The method also
        /// watches the draft/official combo box and loads the balance filter for row type _Pb.
        /// </summary>
        public override void _SetDefaultValues(Dictionary<string, object> toControlsFiltros = null, Dictionary<string, object> toControlsOpciones = null)
        {
            base._SetDefaultValues(toControlsFiltros, toControlsOpciones);

            if (toControlsFiltros.ContainsKey("txtNivel1DesdeHasta"))
            {
                brinoria.txtbox.UserControls.txtNivel1DesdeHasta oFiltro = (brinoria.txtbox.UserControls.txtNivel1DesdeHasta)(toControlsFiltros["txtNivel1DesdeHasta"]);
                // The same condition is set on both ends of the range, so neither lookup offers
                // accounts the report ignores.
                oFiltro._oFiltroDesde._Browser_Condicion = "codigo LIKE '1%' OR codigo LIKE '5%'";
                oFiltro._oFiltroHasta._Browser_Condicion = "codigo LIKE '1%' OR codigo LIKE '5%'";
            }

            if (toControlsFiltros.ContainsKey("txtNivel2DesdeHasta"))
            {
                brinoria.txtbox.UserControls.txtNivel2DesdeHasta oFiltro = (brinoria.txtbox.UserControls.txtNivel2DesdeHasta)(toControlsFiltros["txtNivel2DesdeHasta"]);
                oFiltro._oFiltroDesde._Browser_Condicion = "codigo LIKE '1%' OR codigo LIKE '5%'";
                oFiltro._oFiltroHasta._Browser_Condicion = "codigo LIKE '1%' OR codigo LIKE '5%'";
            }

            if (toControlsFiltros.ContainsKey("txtNivel3DesdeHasta"))
            {
                brinoria.txtbox.UserControls.txtNivel3DesdeHasta oFiltro = (brinoria.txtbox.UserControls.txtNivel3DesdeHasta)(toControlsFiltros["txtNivel3DesdeHasta"]);
                oFiltro._oFiltroDesde._Browser_Condicion = "codigo LIKE '1%' OR codigo LIKE '5%'";
                oFiltro._oFiltroHasta._Browser_Condicion = "codigo LIKE '1%' OR codigo LIKE '5%'";
            }

            if (toControlsFiltros.ContainsKey("txtNivel4DesdeHasta"))
            {
                brinoria.txtbox.UserControls.txtNivel4DesdeHasta oFiltro = (brinoria.txtbox.UserControls.txtNivel4DesdeHasta)(toControlsFiltros["txtNivel4DesdeHasta"]);
                oFiltro._oFiltroDesde._Browser_Condicion = "codigo LIKE '1%' OR codigo LIKE '5%'";
                oFiltro._oFiltroHasta._Browser_Condicion = "codigo LIKE '1%' OR codigo LIKE '5%'";
            }

            if (toControlsFiltros.ContainsKey("txtNivelVariableDesdeHasta"))
            {
                brinoria.txtbox.UserControls.txtNivelVariableDesdeHasta oFiltro = (brinoria.txtbox.UserControls.txtNivelVariableDesdeHasta)(toControlsFiltros["txtNivelVariableDesdeHasta"]);
                oFiltro._oFiltroDesde._Browser_Condicion = "codigo LIKE '1%' OR codigo LIKE '5%'";
                oFiltro._oFiltroHasta._Browser_Condicion = "codigo LIKE '1%' OR codigo LIKE '5%'";

                // The variable-level lookup also uses a custom table, which is cut down to codes
                // starting with 1 or 5.
                DataRow[] rows = oFiltro._oFiltroDesde._Browser_Datatable_Personalizado.Select("codigo LIKE '1%' OR codigo LIKE '5%'");
                // The table is replaced only when some rows match, since CopyToDataTable throws on
                // an empty row set. With no match the full table stays.
                if (rows.Length > 0)
                {
                    // Each end of the range gets its own copy, so the two lookups do not share one
                    // table.
                    oFiltro._oFiltroDesde._Browser_Datatable_Personalizado = rows.CopyToDataTable();
                    oFiltro._oFiltroHasta._Browser_Datatable_Personalizado = rows.CopyToDataTable();
                }
            }

            if (toControlsFiltros.ContainsKey("txtCuentaDesdeHasta"))
            {
                brinoria.txtbox.UserControls.txtCuentaDesdeHasta oFiltro = (brinoria.txtbox.UserControls.txtCuentaDesdeHasta)(toControlsFiltros["txtCuentaDesdeHasta"]);
                oFiltro._oFiltroDesde._Browser_Condicion = "codigo LIKE '1%' OR codigo LIKE '5%'";
                oFiltro._oFiltroHasta._Browser_Condicion = "codigo LIKE '1%' OR codigo LIKE '5%'";
            }

            // Attaching the handler here makes the epigraph checkbox follow the draft/official
            // choice from the first change on.
            if (toControlsOpciones.ContainsKey("cmbBorradorOficialco"))
            {
                ((ewcombobox)toControlsOpciones["cmbBorradorOficialco"]).SelectedIndexChanged += new EventHandler(TipoBalance_SelectedIndexChanged);
            }

            // Loads the statement codes of row type _Pb into the balance filter, whose value
            // _DataTable reads as ctxtFiltroBalance.
            if (toControlsOpciones.ContainsKey("txtFiltroBalance"))
            {
                ((brinoria.txtbox.UserControls.txtFiltroBalance)(toControlsOpciones["txtFiltroBalance"]))._CargarDatos(_Pb, 0, "");
            }
        }

        /// <summary>
        /// Draft (index 0) shows the epigraph checkbox and official (index 1) hides it. Both
        /// uncheck it, so a hidden option cannot stay on in official mode.
        /// </summary>
        private void TipoBalance_SelectedIndexChanged(object sender, EventArgs e)
        {
            int _nValorSeleccionado = ((ewcombobox)sender).SelectedIndex;

            switch (_nValorSeleccionado)
            {
                case 0:
                    //BORRADOR                    
                    _ModificarControlOpciones("chNoincluirepigrafes", "Visible", true);
                    _ModificarControlOpciones("chNoincluirepigrafes", "Checked", false);
                    break;

                case 1:
                    //OFICIAL
                    _ModificarControlOpciones("chNoincluirepigrafes", "Visible", false);
                    _ModificarControlOpciones("chNoincluirepigrafes", "Checked", false);
                    break;
            }
        }

        /// <summary>
        /// Runs before the report is built. It takes the variable-level digit count from the filter
        /// control, rereads the draft/official option and sets the title with or without the draft
        /// suffix. It always returns true.
        /// </summary>
        public override bool _Valid()
        {
            //recuperamos el valor de niveld que tiene en balances
            if (diccionarioControlesFiltros.ContainsKey("txtNivelVariableDesdeHasta"))
            {
                brinoria.txtbox.UserControls.txtNivelVariableDesdeHasta oFiltro = (brinoria.txtbox.UserControls.txtNivelVariableDesdeHasta)(diccionarioControlesFiltros["txtNivelVariableDesdeHasta"]);
                // The digit count comes from the filter's own length, so the LEFT(cuenta, n)
                // conditions in the ledger queries cut account codes the same way the filter does.
                numDigitosNivelVariable = oFiltro._oFiltroDesde._Len;
            }

            // The original title is cached only once. For example, a title "ECPN" becomes "ECPN
            // (BORRADOR)" in draft mode and goes back to "ECPN" in official mode, instead of
            // collecting suffixes over repeated runs.
            if (string.IsNullOrWhiteSpace(_cTituloListado))
                _cTituloListado = Convert.ToString(_PropiedadesListado["NOMBRE"]).Trim();

            nBorradorOficial = _Opcion_Entero("nBorradorOficialco", 0);

            // The option is read again here because _DataTable runs later, and the title has to
            // match the mode chosen now.
            if (nBorradorOficial == 0)
                _PropiedadesListado["NOMBRE"] = _cTituloListado + " (BORRADOR)";
            else
                _PropiedadesListado["NOMBRE"] = _cTituloListado;

            // No filter combination is refused.
            return true;
        }
    }
}
