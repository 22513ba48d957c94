/*
 * Produces an annual statement listing whose rows come from a stored balance design and whose
 * cells are either read from saved official data or computed from the year's accounting entries.
 * _DataTable resets the shared tables, reads the options, loads the ECPN header into ldtEcpn and,
 * for the official type, tries the saved data; when nothing is found it loads the current and
 * previous year account totals and calls CargarDatosAnuales. CalcularFormulaColumnas fills the
 * column values for the annual row at _nIndice from account-prefix formulas. The flag
 * llDatosDisenyo, set in _DataTable, then decides the report file, masks, report columns and
 * whether the save button appears. Cell edits go through CellEnter, which remembers the old value,
 * and CellValueChanged, which may refuse the change and restore it; the save button writes checked
 * cells to ECPNMANU one by one through GuardarValorManualECPN.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.Globalization;
using brinoria.@global;
using brinoria.db;
using brinoria.contabilidad;
using brinoria.contabilidad.Clases;
using brinoria.functions;
using brinoria.empresa;
using brinoria.objetos;
using brinoria.txtbox.UserControls;
using brinoria.listados;
using brinoria.listados.Clases;

namespace brinoria.contabilidad
{
    /// <summary>
    /// Much of the shared state used here, such as _dtAnuales, _dtColumnas, _dtDades,
    /// _ResultadoOriginal, the manual row and column lists and the digit counts per level, is not
    /// declared in this class; this class fills some of those tables and reads the others.
    /// </summary>
    public class BalanceEfe : BalanceBaseAnuales
    {
        /// <summary>
        /// Read once when the object is built. _SetColumnCaptions uses it as the current-year
        /// caption and subtracts one for the previous year, so a value of 10 gives "Ejercicio 10"
        /// and "Ejercicio 9". A value that is not an integer makes Convert.ToInt32 throw there.
        /// </summary>
        String _cAnyActual = Convert.ToString(EW_GLOBAL._GetVariable("wc_any"));

        /// <summary>
        /// Set from the option lSolocolumnasylinea in _DataTable and _Valid. When true, _DataTable
        /// keeps only rows whose imprimible field is 0 and removes the COLn columns whose
        /// definition row has GF equal to 1, and a draft uses the second report file.
        /// </summary>
        bool lSolocolumnasylinea;
        /// <summary>
        /// Cell value captured by _EditColumnsCellEnter before editing, with DBNull stored as 0;
        /// _EditColumnsCellValueChanged writes it back when it refuses an edit.
        /// </summary>
        decimal ldValorActualCelda;
        /// <summary>
        /// Re-entry guard: it is set just before the refused value is written back into the grid,
        /// so the change event raised by that write is consumed and the flag cleared instead of the
        /// value being checked again.
        /// </summary>
        bool lbValorCambiado;
        /// <summary>
        /// True when _DataTable had to compute the values from the design and the entries instead
        /// of finding saved official data. It enables the save button, selects the third rather
        /// than the fourth official report file, and makes masks and report columns use the COLn
        /// columns instead of actual and anterior.
        /// </summary>
        bool llDatosDisenyo;

        /// <summary>
        /// Rows of ECPN with TIPO "F" and CODIGO equal to the selected balance filter, reloaded on
        /// each _DataTable call. GuardarValorManualECPN takes CODIGO and TIPO from its first row
        /// and writes nothing while it is empty.
        /// </summary>
        DataTable ldtEcpn = new DataTable();
        /// <summary>
        /// Keeps the listing name as it was before the first _Valid call, so the " (BORRADOR)"
        /// suffix is added to the plain name each time rather than piling up over repeated
        /// validations.
        /// </summary>
        String _cTituloListado = "";

        public BalanceEfe()
        {
            _Imprimir_CambiarFecha = true;
            _Imprimir_CambiarNumPagina = true;

            // _Pb filters the design rows (the pb field of ANUALES) and is passed to
            // CargarDatosAnuales, AddReportFilter and the balance filter control; _PbColumna is
            // used as the pb value when looking up BALOBSV remarks in _Navigate.
            _Pb = "F";
            _PbColumna = "L";

        }

        #region Analisis Resultados
        /// <summary>
        /// Devuelve el diccionario de análisis condicionales de una listado en crudo.
        /// El que encuentra el primer resultado
        /// La Clave del diccionario es la condición (C#)
        /// En cada caso hay otro dicionario con los formatos de lo que hay que aplicar "forecolor", "BackColor", etc.
        /// </summary>
        override public Dictionary<string, Dictionary<string, object>> AnalisisResultados
        {
            // Built anew on every read with a single rule: rows whose soloajuste column is true
            // get a white background and a fixed foreground colour.
            get
            {
                return new Dictionary<string, Dictionary<string, object>>
                {
                    {
                        "[soloajuste] = true", //checked
                        new Dictionary<string, object> { {"backcolor", Color.White }, {"forecolor",  Color.FromArgb(255, 158, 237)} }
                    },
                };
            }
            // The value is handed to the base, but the getter above does not read it back.
            set
            {
                base.AnalisisResultados = value;
            }
        }

        #endregion


        #region Manual Definition Columns
        /// <summary>
        /// The incoming list is ignored; soloajuste, which drives the colour rule and is added to
        /// the design report columns, is always the column passed to the base as not visible.
        /// </summary>
        override public void _SetVisibilityColumns(List<string> toListColumsNoVisibles = null)
        {
            List<string> toColumnas = new List<string> { "soloajuste" };
            base._SetVisibilityColumns(toColumnas);
        }
        #endregion

        #region Edit Case Columns

        override public Dictionary<string, string> _EditableColumns
        {
            set
            {
                base._EditableColumns = value;
            }
            get
            {
                // For a consolidated company no column can be edited; otherwise every column with
                // a description in _ListDescripcionColumnas, the same set that gets the amount
                // mask and a caption, is offered for editing.
                if (EW_GLOBAL._Empresa._EsConsolidada)
                {
                    return new Dictionary<string, string>();
                }
                else
                {
                    return this._ListDescripcionColumnas;
                }

            }
        }

        /// <summary>
        /// Decides after the fact whether an edited cell may keep its new value. Column names of
        /// the form COLn map to row n-1 of _dtColumnas, and the grid row index is used directly as
        /// the row of _dtAnuales, so both tables must follow grid order. When lbError ends false a
        /// warning is shown and the value saved by _EditColumnsCellEnter is written back; when it
        /// ends true the edit stays.
        /// </summary>
        override public void _EditColumnsCellValueChanged(object sender, ref brinoria.listados.Clases.EditColumnEventArgs editColum)
        {
            //Antscanvi
            if (lbValorCambiado)
            {
                // This call was raised by the restore further down, so it is swallowed and the
                // guard reset for the next real edit.
                lbValorCambiado = false;
                return;
            }
 
            string lcColumna = editColum._CampoColumna;
            // Names of three characters or fewer are left alone; longer ones must be a number
            // after the third character, as COL12 gives index 11, or Convert.ToInt32 throws.
            if (lcColumna.Length > 3)
            {
                int lnNColumna = Convert.ToInt32(lcColumna.Substring(3)) - 1;
                bool lbError = true;             
                
                // && binds tighter than ||, so this reads as (row in _lstFilasManuales and column
                // FC "C") or column FC "M". A column with FC "M" therefore enters here for any
                // row, while a "C" column does so only for rows listed as manual.
                if (_lstFilasManuales.Contains(editColum._RowIndex) && Convert.ToString(_dtColumnas.Rows[lnNColumna]["FC"]).Trim() == "C" || Convert.ToString(_dtColumnas.Rows[lnNColumna]["FC"]).Trim() == "M")
                {
                    // Inside that case the edit is kept only when all three tests fail: the row's
                    // trimmed FC matches neither compared value and the column's AP is "1".
                    // Example: column FC "M", AP "1", row FC "C" gives lbError true and the new
                    // value stays; with AP "0" the same edit is refused.
                    if ((Convert.ToString(_dtAnuales.Rows[editColum._RowIndex]["FC"]).Trim() == " " || Convert.ToString(_dtAnuales.Rows[editColum._RowIndex]["FC"]).Trim() == "F"
                        || Convert.ToString(_dtColumnas.Rows[lnNColumna]["AP"]).Trim() != "1"))
                    {
                        lbError = false;
                    }
                    else
                    {
                        lbError = true;
                    }
                }
                else
                {
                    // Cells outside both cases are refused.
                    lbError = false;
                }

                if (!lbError)
                {
                    // The guard is raised before the grid write because that write fires this
                    // handler again; without it the restored value would be validated as a new
                    // edit and could show the warning a second time.
                    FUNCTIONS._MessageBox("La celda no es de entrada manual", "Celda no editable", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                    //Erase Value
                    lbValorCambiado = true;//Antscanvi
                    ((gridViewList)sender).Rows[editColum._RowIndex].Cells[editColum._ColumnIndex].Value = ldValorActualCelda;
                    
                }
            }
        }

        /// <summary>
        /// Remembers the entered cell's value as a decimal so a refused edit can be undone; an
        /// empty cell is remembered as 0. A non-numeric original value would make Convert.ToDecimal
        /// throw.
        /// </summary>
        override public void _EditColumnsCellEnter(object sender, ref brinoria.listados.Clases.EditColumnEventArgs editColum)
        {
            if (editColum._OriginalValue != DBNull.Value)
            {
                ldValorActualCelda = Convert.ToDecimal(editColum._OriginalValue);
            }
            else
            {
                ldValorActualCelda = 0;
            }
        }
        #endregion

        #region Navigate Checks (With Checkboxes)

        override public Dictionary<string, string> _NavigateButtonsCheck
        {
            get
            {
                // The Guardar button is offered only for a non-consolidated company and only when
                // the values were computed from the design, which is when the grid holds the
                // described COLn columns.
                if (EW_GLOBAL._Empresa._EsConsolidada || !llDatosDisenyo)
                {
                    return new Dictionary<string, string>();
                }
                else
                {
                    return new Dictionary<string, string>()
                    {
                        {"guardar", "Guardar" },
                        
                    };
                }
               
            }
        }

        //Diccionario de datos::tcKeyNavigate=> la clave del diccionario de botones trRowList=> las filas seleccionadas
        override public void _NavigateChecks(string tcKeyNavigate, DataRow[] trRowList)
        {
            // Handles the Guardar button. trRowList only has to be non-empty; the rows saved are
            // those of _ResultadoOriginal whose CheckSelec is true, and lnIRow pairs each with the
            // row of _dtAnuales at the same position, whose CLAU becomes the fila key. For every
            // saved cell the definition row's CLAU in _dtColumnas becomes the columna key; the
            // local variable names are the other way round, but the argument order still sends the
            // row key to fila and the column key to columna.
            int nNColumna = 0;
            if (tcKeyNavigate == "guardar")
            {
                if (trRowList.Length > 0)
                {
                    //Recorremos las filas
                    int lnIRow = 0;
                    foreach (DataRow lddt in _ResultadoOriginal.Rows)
                    {
                        //ANTSCANVI
                        if (lddt["CheckSelec"] != DBNull.Value && Convert.ToBoolean(lddt["CheckSelec"]))
                        {
                            // A row with FC "M" saves every COLn column, whatever the column type;
                            // any other checked row saves only the columns whose index is in
                            // _lstColsManuales.
                            if (Convert.ToString(lddt["FC"]).Trim() == "M")
                            {
                                foreach (DataColumn dc in _ResultadoOriginal.Columns)
                                {
                                    if (dc.ColumnName.Contains("COL"))
                                    {
                                        nNColumna = Convert.ToInt32(dc.ColumnName.Substring(3)) - 1;
                                        string lcFila = Convert.ToString(_dtColumnas.Rows[nNColumna]["CLAU"]).Trim();
                                        string lcColumna = Convert.ToString(_dtAnuales.Rows[lnIRow]["CLAU"]).Trim();
                                        // An empty cell is saved as 0, which
                                        // GuardarValorManualECPN turns into deleting the stored
                                        // value.
                                        decimal ldValor = 0;
                                        if (_ResultadoOriginal.Rows[lnIRow][dc.ColumnName] != DBNull.Value)
                                        {
                                            ldValor = Convert.ToDecimal(_ResultadoOriginal.Rows[lnIRow][dc.ColumnName]);
                                        }
                                        this.GuardarValorManualECPN(lcColumna, lcFila, ldValor);
                                    }
                                }
                            }
                            else
                            {
                                //Miramos las columnas
                                foreach (DataColumn dc in _ResultadoOriginal.Columns)
                                {
                                    if (dc.ColumnName.Contains("COL"))
                                    {
                                        nNColumna = Convert.ToInt32(dc.ColumnName.Substring(3)) - 1;
                                        if (_lstColsManuales.Contains(nNColumna))
                                        {
                                            string lcFila = Convert.ToString(_dtColumnas.Rows[nNColumna]["CLAU"]).Trim();
                                            string lcColumna = Convert.ToString(_dtAnuales.Rows[lnIRow]["CLAU"]).Trim();
                                            decimal ldValor = 0;
                                            if (_ResultadoOriginal.Rows[lnIRow][dc.ColumnName] != DBNull.Value)
                                            {
                                                ldValor = Convert.ToDecimal(_ResultadoOriginal.Rows[lnIRow][dc.ColumnName]);
                                            }
                                            this.GuardarValorManualECPN(lcColumna, lcFila, ldValor);                                        
                                        }
                                    }                        
                                }                   
                            }
                        }
                        // Incremented for every row, checked or not, so it stays equal to the
                        // position in _ResultadoOriginal; the base handler runs afterwards for
                        // every key.
                        lnIRow++;
                    }
                }
            }

            //al final base
            base._NavigateChecks(tcKeyNavigate, trRowList);
        }

        #endregion

        #region Navigate (With or not Checkboxes, over cells)     
        /// <summary>
        /// Handles the VerAvisos button for one row. The hidden _ids50 value is the index into
        /// _ResultadoOriginal, whose clau is looked up in BALOBSV together with the balance filter
        /// and _PbColumna; only the first match is shown.
        /// </summary>
        override public void _Navigate(string tcKeyNavigate, DataRow trRowList)
        {

            //Text fill
            if (tcKeyNavigate == "VerAvisos")
            {
                int ids50 = Convert.ToInt32(trRowList["_ids50"]);
                string lcClave = Convert.ToString(_ResultadoOriginal.Rows[ids50]["clau"]).Trim();
                DataTable ldt = new DataTable();
                DB.SQLExec("SELECT aviso, observa FROM " + DB.SQLDatabase("GESTION", "BALOBSV") + " WHERE fichero = " + DB.SQLString(cFiltroBalance) + " AND pb = " + DB.SQLString(_PbColumna) + " AND clavefil = " + DB.SQLString(lcClave), ref ldt);

                // A failed or empty query shows an information message instead of the dialog.
                if (ldt != null && ldt.Rows.Count > 0)
                {
                    frmDisenoBalancesObservaciones lform = new frmDisenoBalancesObservaciones(Convert.ToString(ldt.Rows[0]["aviso"]).Trim(), Convert.ToString(ldt.Rows[0]["observa"]).ToString());
                    lform._ShowDialog();
                }
                else
                {
                    FUNCTIONS._MessageBox("Esta fila no contiene avisos/observaciones", "Avisos/observaciones", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
        }

        /// <summary>
        /// The only cell-level button; its key must match the test in _Navigate.
        /// </summary>
        override public Dictionary<string, string> _NavigateButtons { set => base._NavigateButtons = value; get { return new Dictionary<string, string> { { "VerAvisos", "Ver avisos y observaciones" } }; } }

        #endregion

        #region _ReportColumns
        /// <summary>
        /// Chooses among four report files. Draft (nBorradorOficial 0) uses the first or, with only
        /// printable columns and lines, the second; any other value counts as official and uses the
        /// third when the values were computed from the design or the fourth when saved official
        /// data were found.
        /// </summary>
        public override string _ReportFile
        {
            get
            {
                if(nBorradorOficial == 0)
                {
                    //borrador - pdfviewer
                    if (!lSolocolumnasylinea)
                    {
                        return "balanceefe.opc1.report";
                    }
                    else
                    {
                        return "balanceefe.opc2.report";
                    }
                }
                else
                {
                    if (llDatosDisenyo)
                    {
                        //oficial - endpoint
                        return "balanceefe.opc3.report";
                    }
                    else
                    {
                        //oficial - pdfviewer
                        return "balanceefe.opc4.report";
                    }
                }
            }
        }
        #endregion

        #region Calcul valor columnas
        /// <summary>
        /// Fills VALORACT and VALORANT of every column definition in _dtColumnas for the annual row
        /// at _nIndice. The formula is a comma-separated list of account prefixes, each optionally
        /// led by a minus or wrapped in parentheses; for each prefix it sums debits and credits
        /// from _dtCuentas and the pergan balance from _dtApertura, picks which of these to add
        /// from the AP flags and CONDICION bits of row and column, then applies the term's sign
        /// rule.
        /// </summary>
        protected override void CalcularFormulaColumnas(string tcFormula)
        {
            decimal lnImporteActual = 0;
            decimal lnImporteAnterior = 0;
            bool lbCalculo = false;
            bool lbAnualAP = false;
            bool lbColumnaAP = false;
            bool lbAcumulado = false;
            bool lbAParImporteActual = false;
            bool lbCParImporteActual = false;
            bool lbAParImporteAnterior = false;
            bool lbCParImporteAnterior = false;
            bool lbPalParImporteActual = false;
            bool lbPalParImporteAnterior = false;

            //Eliminamos los saltos de linea y la separacion entre guion y formula y los espacios sobrantes en los extremos
            tcFormula = tcFormula.Replace("\n", "").Replace("\r", "").Replace(" ", "").Trim();
            // Line breaks and all spaces are already gone, so "430, -(57)" splits into the terms
            // "430" and "-(57)".
            string[] lcArrayFormulaColumna = tcFormula.Split(',');

            if (lcArrayFormulaColumna.Length == 0)
            {
                foreach (DataRow ldtrFilaColumna in _dtColumnas.Rows)
                {
                    ldtrFilaColumna["VALORACT"] = 0;
                    ldtrFilaColumna["VALORANT"] = 0;
                }
            }
            else
            {
                // Position of the current ldtrFilaColumna in _dtColumnas, advanced at the end of
                // each pass so the Field reads below refer to the same definition row.
                int numColxFila = 0;

                foreach (DataRow ldtrFilaColumna in _dtColumnas.Rows)
                {
                    ldtrFilaColumna["VALORACT"] = 0.00M;
                    ldtrFilaColumna["VALORANT"] = 0.00M;
                    lnImporteActual = 0;
                    lnImporteAnterior = 0;

                    // AP "1" on the annual row or on the column, and bit 8 of the annual row's
                    // CONDICION, decide whether the column is computed at all.
                    lbAnualAP = _dtAnuales.Rows[_nIndice].Field<string>("AP").Trim() == "1";
                    lbColumnaAP = _dtColumnas.Rows[numColxFila].Field<string>("AP").Trim() == "1";
                    lbAcumulado = (_dtAnuales.Rows[_nIndice].Field<int>("CONDICION") & 8) != 0;

                    //acumulado depende ap columana
                    if (!lbAnualAP && !lbColumnaAP) //solo cta de estado
                    {
                        // Truth table for lbCalculo: neither AP set computes; only the column's AP
                        // set never computes; only the row's AP set computes unless bit 8 is set;
                        // both set computes. Example: row AP "1" with CONDICION 9 (bits 8 and 1)
                        // and column AP "0" gives no calculation and zero values.
                        lbCalculo = true;
                    }
                    else if (!lbAnualAP & lbColumnaAP) //solo columa ap=1
                    {
                        lbCalculo = false;
                    }
                    else if (lbAnualAP && !lbColumnaAP) //anual=1 y columne ap=0
                    {
                        if (lbAcumulado)
                        {
                            lbCalculo = false;
                        }
                        else
                        {
                            lbCalculo = true;
                        }
                    }
                    else if (lbAnualAP & lbColumnaAP) 
                    {
                        lbCalculo = true;
                    }

                    // Only FC "C" and "M" columns produce amounts here; any other FC keeps the
                    // zeros written at the start of the pass.
                    switch (_dtColumnas.Rows[numColxFila].Field<string>("FC").Trim())
                    {
                        case "C":                       
                            if (lbCalculo && !string.IsNullOrWhiteSpace(tcFormula))
                            {
                                // Bits 1, 2 and 4 of CONDICION are read from the annual row and
                                // from the column; the branches below use them to decide whether
                                // the apertura balance, the debit total or the credit total enters
                                // the term.
                                lbAParImporteActual = (_dtAnuales.Rows[_nIndice].Field<int>("CONDICION") & 1) != 0;
                                lbCParImporteActual = (_dtColumnas.Rows[numColxFila].Field<int>("CONDICION") & 1) != 0;
                                lbAParImporteAnterior = (_dtAnuales.Rows[_nIndice].Field<int>("CONDICION") & 2) != 0;
                                lbCParImporteAnterior = (_dtColumnas.Rows[numColxFila].Field<int>("CONDICION") & 2) != 0;
                                lbPalParImporteActual = (_dtAnuales.Rows[_nIndice].Field<int>("CONDICION") & 4) != 0;
                                lbPalParImporteAnterior = (_dtColumnas.Rows[numColxFila].Field<int>("CONDICION") & 4) != 0;

                                foreach (string lcForm in lcArrayFormulaColumna)
                                {
                                    decimal lnImporte;

                                    lnImporte = 0;
                                    // The prefix is the term without sign or parentheses, e.g.
                                    // "-(57)" gives "57" with lnLong 2. An empty term, as a
                                    // trailing comma leaves, gives lnLong 0 and matches every
                                    // account.
                                    string lcCuenta = lcForm.Replace("-", "").Replace("(", "").Replace(")", "").Trim();
                                    int lnLong = lcCuenta.Length;

                                    //Obtener imporetessss
                                    DataTable lndtSaldos = new DataTable();
                                    DataTable lndtImportes = new DataTable();

                                    // Groups the current-year accounts by their first lnLong
                                    // characters and keeps only the group equal to the prefix, so
                                    // the result has at most one row holding the debit and credit
                                    // totals for that prefix. Every account code must have at
                                    // least lnLong characters, or Substring throws.
                                    lndtSaldos = (from a in _dtCuentas.AsEnumerable()
                                                  where a.Field<string>("cuenta").Substring(0, lnLong) == lcCuenta.Substring(0, lnLong)
                                                  group a by new { cuenta = a.Field<string>("cuenta").Substring(0, lnLong) } into g
                                                  select new { cuenta = g.Key.cuenta, sumadebe = g.Sum(x => x.Field<decimal>("tdebe")), sumahaber = g.Sum(x => x.Field<decimal>("thaber")) }
                                                    into c
                                                  orderby c.cuenta ascending
                                                  select c).__CopyToDataTable();

                                    // Same prefix total for the apertura table, summing its signed
                                    // pergan column into saldo.
                                    lndtImportes = (from a in _dtApertura.AsEnumerable()
                                                    where a.Field<string>("cuenta").Substring(0, lnLong) == lcCuenta.Substring(0, lnLong)
                                                    group a by new { cuenta = a.Field<string>("cuenta").Substring(0, lnLong) } into g
                                                    select new { cuenta = g.Key.cuenta, saldo = g.Sum(x => x.Field<decimal>("pergan")) }
                                                    into c
                                                    orderby c.cuenta ascending
                                                    select c).__CopyToDataTable();

                                    // A prefix with no account in either table contributes nothing
                                    // to the column.
                                    if (lndtSaldos.Rows.Count > 0 || lndtImportes.Rows.Count > 0)//sldos importes
                                    {
                                        // Neither AP set: only the column's bits count, with bit 1
                                        // adding the apertura balance, bit 2 the debit total and
                                        // bit 4 the credit total. Example: column CONDICION 3,
                                        // debit total 800 and apertura 200 give 1000.
                                        if (!lbAnualAP && !lbColumnaAP)
                                        {
                                            if (lbCParImporteActual)
                                            {
                                                lnImporte += lndtImportes.Rows.Count > 0 ? Convert.ToDecimal(lndtImportes.Rows[0]["saldo"]) : 0;
                                            }

                                            if (lbCParImporteAnterior)
                                            {
                                                lnImporte += lndtSaldos.Rows.Count > 0 ? Convert.ToDecimal(lndtSaldos.Rows[0]["sumadebe"]) : 0;
                                            }

                                            if (lbPalParImporteAnterior)
                                            {
                                                lnImporte += lndtSaldos.Rows.Count > 0 ? Convert.ToDecimal(lndtSaldos.Rows[0]["sumahaber"]) : 0;
                                            }
                                        }
                                        else if (lbAnualAP && !lbColumnaAP)
                                        {
                                            // Row AP set and column AP not: the same column-bit
                                            // rules as above, applied when bit 8 of the row is
                                            // clear.
                                            if (!lbAcumulado)
                                            {
                                                if (lbCParImporteActual)
                                                {
                                                    lnImporte += lndtImportes.Rows.Count > 0 ? Convert.ToDecimal(lndtImportes.Rows[0]["saldo"]) : 0;
                                                }

                                                if (lbCParImporteAnterior)
                                                {
                                                    lnImporte += lndtSaldos.Rows.Count > 0 ? Convert.ToDecimal(lndtSaldos.Rows[0]["sumadebe"]) : 0;
                                                }

                                                if (lbPalParImporteAnterior)
                                                {
                                                    lnImporte += lndtSaldos.Rows.Count > 0 ? Convert.ToDecimal(lndtSaldos.Rows[0]["sumahaber"]) : 0;
                                                }
                                            }
                                        }
                                        else if (lbAnualAP & lbColumnaAP)
                                        {
                                            // Both AP set: each amount is added only when the row
                                            // bit is set and the column bit matches it, so row
                                            // CONDICION 1 with column CONDICION 3 adds just the
                                            // apertura balance. For the credit total the row's and
                                            // the column's bit 4 must both be set.
                                            if (lbAParImporteActual && lbAParImporteActual == lbCParImporteActual)
                                            {
                                                lnImporte += lndtImportes.Rows.Count > 0 ? Convert.ToDecimal(lndtImportes.Rows[0]["saldo"]) : 0;
                                            }

                                            if (lbAParImporteAnterior && lbAParImporteAnterior == lbCParImporteAnterior)
                                            {
                                                lnImporte += lndtSaldos.Rows.Count > 0 ? Convert.ToDecimal(lndtSaldos.Rows[0]["sumadebe"]) : 0;
                                            }

                                            if (lbPalParImporteActual && lbPalParImporteActual == lbPalParImporteAnterior)
                                            {
                                                lnImporte += lndtSaldos.Rows.Count > 0 ? Convert.ToDecimal(lndtSaldos.Rows[0]["sumahaber"]) : 0;
                                            }
                                        }


                                        //sumar imporetes segun el caso
                                        switch (lcForm.Trim().Substring(0, 1)) 
                                        {
                                            // A leading minus negates the term: "-430" with an
                                            // amount of 1000 adds -1000.
                                            case "-":
                                                lnImporteActual += lnImporte * -1;
                                                break;
                                            // A parenthesised term adds only a positive result
                                            // after applying its inner sign. Example: "(-57)" with
                                            // -300 adds 300 but with 200 adds nothing, and "(57)"
                                            // with 200 adds 200. A term starting with "(" but not
                                            // ending with ")" is added unchanged.
                                            case "(":
                                                if (lcForm.Trim().Substring(lcForm.Trim().Length - 1, 1) == ")")
                                                {
                                                    decimal valor = 0;
                                                    if (lcForm.Trim().Substring(1, 1) == "-")
                                                    {
                                                        valor = lnImporte * -1;
                                                    }
                                                    else
                                                    {
                                                        valor = lnImporte;
                                                    }

                                                    //Solo devuelve valor si importe es superior a cero
                                                    if (valor > 0) { lnImporteActual += valor; };
                                                }
                                                else { lnImporteActual += lnImporte; }
                                                break;
                                            default:
                                                lnImporteActual += lnImporte;
                                                break;
                                        }
                                    }
                                }
                            }

                            else
                            {
                                // Columns that are not computed, or an empty formula, contribute
                                // zero.
                                lnImporteActual = 0;
                                lnImporteAnterior = 0;
                            }
                            break;
                        case "M":
                            // Manual columns are handled by CalcularManualColumnas for this column
                            // index; lnImporteActual stays 0 for them.
                            CalcularManualColumnas(numColxFila);
                            break;
                    }

                    // Adding to the current cell instead of assigning keeps whatever value the
                    // switch above left in VALORACT and VALORANT, such as one a manual column may
                    // receive.
                    ldtrFilaColumna["VALORACT"] = Convert.ToDecimal(ldtrFilaColumna["VALORACT"]) + lnImporteActual;
                    ldtrFilaColumna["VALORANT"] = Convert.ToDecimal(ldtrFilaColumna["VALORANT"]) + lnImporteAnterior;

                    numColxFila++;
                }
            }

        }
        #endregion
        /// <summary>
        /// Stores one manual cell in ECPNMANU keyed by company, ECPN code, fila, columna and ECPN
        /// type, keeping only non-zero values: an existing row is deleted when the value is 0 and
        /// updated otherwise, and a new row is inserted only for a non-zero value. Nothing is
        /// written when no ECPN header was loaded.
        /// </summary>
        private void GuardarValorManualECPN(string tcFila, string tcColumna, decimal ldValor)
        {
            // Formatted with the invariant culture so the SQL literal always uses a dot, e.g.
            // 1234.5 rather than 1234,5 under a comma-decimal culture; it goes into the statements
            // unquoted.
            string lcValorDec = Convert.ToString(ldValor, System.Globalization.CultureInfo.InvariantCulture).Trim();

            if (ldtEcpn.Rows.Count > 0)
            {
                string lcFitxer = Convert.ToString(ldtEcpn.Rows[0]["CODIGO"]);
                string lcTipo = Convert.ToString(ldtEcpn.Rows[0]["TIPO"]);

                DataTable ldtValorActualmanu = new DataTable();

                DB.SQLExec("SELECT VALOR FROM " + DB.SQLDatabase("GESTION", "ECPNMANU") + " WHERE empresa = " + DB.SQLString(_cEmpresa) + " AND fitxer = " + DB.SQLString(lcFitxer)
                                                + " AND fila = " + DB.SQLString(tcFila) + " AND columna = " + DB.SQLString(tcColumna) + " AND tipo = " + DB.SQLString(lcTipo), ref ldtValorActualmanu);

                if (ldtValorActualmanu != null && ldtValorActualmanu.Rows.Count > 0)
                {
                    if (ldValor == 0)
                    {
                        DB.SQLExec("DELETE FROM " + DB.SQLDatabase("GESTION", "ECPNMANU") + " WHERE empresa = " + DB.SQLString(_cEmpresa) + " AND fitxer = " + DB.SQLString(lcFitxer)
                                                        + " AND fila = " + DB.SQLString(tcFila) + " AND columna = " + DB.SQLString(tcColumna) + " AND tipo = " + DB.SQLString(lcTipo));
                    }
                    else
                    {
                        DB.SQLExec("UPDATE " + DB.SQLDatabase("GESTION", "ECPNMANU") + " SET VALOR = " + lcValorDec + " WHERE empresa = " + DB.SQLString(_cEmpresa) + " AND fitxer = " + DB.SQLString(lcFitxer)
                                                        + " AND fila = " + DB.SQLString(tcFila) + " AND columna = " + DB.SQLString(tcColumna) + " AND tipo = " + DB.SQLString(lcTipo));
                    }
                }
                else
                {
                    if (ldValor != 0)
                    {
                        DB.SQLExec("INSERT INTO " + DB.SQLDatabase("GESTION", "ECPNMANU") + " (empresa, fitxer, fila, columna, valor, tipo) "
                                                + " VALUES(" + DB.SQLString(_cEmpresa) + ", " + DB.SQLString(lcFitxer) + ", " + DB.SQLString(tcFila) + ", " + DB.SQLString(tcColumna) + ", " + lcValorDec + ", " + DB.SQLString(lcTipo) + ")");
                    }
                }
            }
        }
        
        /// <summary>
        /// Builds the listing data. The order matters: tables are reset and options read first, the
        /// official path may fill _dtDades, and only when it is still empty are the account totals
        /// loaded and the design rows built; then the report filter and column names are applied
        /// and, optionally, non-printable rows and hidden columns removed.
        /// </summary>
        override public DataTable _DataTable()
        {
            #region Declaracion de variables y datos previos

            //Si los datos se han obtenido en el diseño, tenemos que volver a obtener las dimensiones
            _dtAnuales = new DataTable();
            _dtDades = new DataTable();
            _dtCuentas = new DataTable();
            _dtApertura = new DataTable();
            _dtPerGan = new DataTable();
            _dtFormulas = new DataTable();
            _dtCuentasAnt = new DataTable();
            _dtPerGanAnt = new DataTable();
            _dtDesglose = new DataTable();

            // The balance filter selects the ECPN design code; nBorradorOficial 0 is draft and 1
            // official.
            cFiltroBalance = this._Opcion_String("ctxtFiltroBalance", "");
            nBorradorOficial = this._Opcion_Entero("nBorradorOficialco", 0);
            lSolocolumnasylinea = this._Opcion_Logico("lSolocolumnasylinea", false);

            //Tipo de columna F (fija)
            //Texto columna-informacion
            llDatosDisenyo = false;
            // llDatosDisenyo is cleared first so a value from an earlier run does not carry over;
            // ldtEcpn becomes the design header used when saving manual cells.
            DB.SQLExec("SELECT NOMBRE, CODIGO, TIPO FROM " + DB.SQLDatabase("GESTION", "ECPN") + " WHERE TIPO = " + DB.SQLString("F") + " AND CODIGO = " + DB.SQLString(cFiltroBalance), ref ldtEcpn);
            #endregion
            // For an official listing the saved rows are read in design position order, with
            // definition, notes, current and previous amounts, keys and deposit code, limited to
            // the companies chosen by EW_GLOBAL._Consolida and to this design and pb; the amounts
            // are then reviewed and the descriptions indented.
            if (nBorradorOficial == 1)
            {
                //Miramos si tiene datos guardados
                DB.SQLExec(" SELECT d.definicio, a.memoria AS notas, a.ejercicio AS actual, a.ejercicioa AS anterior, d.clau, d.pare, a.codigodc " +
                            "FROM " + DB.SQLDatabase("GESTION", "DC_EFE") + " a " +
                            " INNER JOIN " + DB.SQLDatabase("GESTION", "DC_EMPRE") + " b ON a.codigo = b.codigo" +
                            " INNER JOIN " + DB.SQLDatabase("GESTION", "ECPN") + " c ON b.t_informe = c.t_informe AND b.fit_efe = c.codigo" +
                            " INNER JOIN " + DB.SQLDatabase("GESTION", "ANUALES") + " d ON c.codigo = d.fitxer AND a.codigodis = d.clau AND c.tipo = d.pb " +
                            " AND d.pb = " + DB.SQLString(_Pb) +
                            " WHERE " + EW_GLOBAL._Consolida("a.codigo") +
                            " AND c.codigo = " + DB.SQLString(cFiltroBalance) +
                            " ORDER BY d.posicion ", ref _dtDades);
                this.RevisarImportesBalanceOficial();
                this.IndentDescription();
            }

            //Miramos si no hay datos
            if (_dtDades.Rows.Count == 0)
            {
                // Reached for every draft, since _dtDades was just reset, and for an official
                // listing with nothing saved. The account totals of both years are loaded before
                // the design rows are built; CalcularFormulaColumnas reads _dtCuentas and
                // _dtApertura.
                llDatosDisenyo = true;
                ObtenerDatosEjercicioActual();
                ObtenerDatosEjercicioAnterior();
                CargarDatosAnuales(_Pb, cFiltroBalance);
            }

            // Applied on both paths.
            AddReportFilter(_Pb, cFiltroBalance);
            TransformarNombresColumnas();

            //Quitar filas y columnas no imprimibles
           
            if (lSolocolumnasylinea)
            {
                //Solo deje las imprimibles
                _dtDades = (from a in _dtDades.AsEnumerable()
                            where a.Field<int>("imprimible") == 0
                            select a).__CopyToDataTable();

                // COLn names are 1-based and follow the order of _dtColumnas, so this counter
                // names the column belonging to each definition row; a definition with GF 1 has
                // its column dropped when present, e.g. the third definition with GF 1 removes
                // COL3.
                int lcColumna = 1;
                foreach(DataRow row in _dtColumnas.Rows)
                {
                    if (Convert.ToInt32(row["GF"]) == 1) //Buscamos las ocultas
                    {
                        if (_dtDades.Columns.Contains("COL" + lcColumna.ToString()))
                        {
                            _dtDades.Columns.Remove(_dtDades.Columns["COL" + lcColumna.ToString()]);
                        }
                    }
                    lcColumna++;
                }                
            }

            return _dtDades;
        }
        /// <summary>
        /// Loads the current year's totals per account. Both queries share the joins, the company
        /// filter and the account and level filters; the first then adds one group of entry types
        /// plus the date filter and fills _dtCuentas, the second adds another group without a date
        /// limit and fills _dtApertura. Only accounts starting with 1 to 7 are read, and the inner
        /// join on NIVEL4 leaves out entries whose first numDigitosNivel4 digits have no NIVEL4
        /// row.
        /// </summary>
        private void ObtenerDatosEjercicioActual()
        {
            #region Completar datos
            String lcQuery1 = string.Empty;
            String lcQuery2 = string.Empty;

            // acpas comes from INVENTAR through the account's NIVEL4 row and is a blank when there
            // is no match; it decides the sign of pergan below.
            lcQuery1 = "SELECT ASIENTOS.cuenta, MAX(CUENTAS.nombre) AS nombre, MAX(COALESCE(INVENTAR.acpas,' ')) as acpas, " +
                " SUM(ASIENTOS.debe) as tdebe, SUM(ASIENTOS.haber) as thaber, " +
                "SUM(ASIENTOS.debe-ASIENTOS.haber) as pergan " +
                "FROM " + DB.SQLDatabase("GESTION", "ASIENTOS") +
                " INNER JOIN " + DB.SQLDatabase("GESTION", "CUENTAS") + " ON ASIENTOS.cuenta = CUENTAS.codigo " +
                " INNER JOIN " + DB.SQLDatabase("GESTION", "NIVEL4") + string.Format(" ON LEFT(ASIENTOS.cuenta, {0}) = NIVEL4.codigo ", numDigitosNivel4) +
                " LEFT JOIN " + DB.SQLDatabase("GESTION", "INVENTAR") + " ON NIVEL4.CTASITUA=INVENTAR.CODIGO " +
                " WHERE " + EW_GLOBAL._Consolida("ASIENTOS.Empresa", false, false, "");

            lcQuery1 += _Filtro_String(_Filtros, Listados._Tipo_Filtro_String.Cuenta, "ASIENTOS", "cuenta", Listados._Operador_Condicional.And, false);
            lcQuery1 += _Filtro_String(_Filtros, Listados._Tipo_Filtro_String.Nivel1, "", string.Format("LEFT(ASIENTOS.CUENTA, {0})", numDigitosNivel1), Listados._Operador_Condicional.And, false);
            lcQuery1 += _Filtro_String(_Filtros, Listados._Tipo_Filtro_String.Nivel2, "", string.Format("LEFT(ASIENTOS.CUENTA, {0})", numDigitosNivel2), Listados._Operador_Condicional.And, false);
            lcQuery1 += _Filtro_String(_Filtros, Listados._Tipo_Filtro_String.Nivel3, "", string.Format("LEFT(ASIENTOS.CUENTA, {0})", numDigitosNivel3), Listados._Operador_Condicional.And, false);
            lcQuery1 += _Filtro_String(_Filtros, Listados._Tipo_Filtro_String.Nivel4, "", string.Format("LEFT(ASIENTOS.CUENTA, {0})", numDigitosNivel4), Listados._Operador_Condicional.And, false);
            lcQuery1 += _Filtro_String(_Filtros, Listados._Tipo_Filtro_String.NivelVariable, "", string.Format("LEFT(ASIENTOS.CUENTA, {0})", numDigitosNivelVariable), Listados._Operador_Condicional.And, false);

            // Copied here so both queries share everything built so far and differ only in the
            // clauses that follow.
            lcQuery2 = lcQuery1;


            lcQuery1 += " AND ( ";
            lcQuery1 += " ((" + AsientoTipo.BalancesAnuales(true, false, false) + ") ";
            lcQuery1 += _Filtro_Fecha(_Filtros, Listados._Tipo_Filtro_Fecha.Fecha, "asientos", "fecha", Listados._Operador_Condicional.And);
            lcQuery1 += ") ";
            lcQuery1 += " ) ";

            lcQuery2 += " AND ( ";
            lcQuery2 += AsientoTipo.BalancesAnuales(false, true, false);
            lcQuery2 += " ) ";

            //Ventas y costes			
            lcQuery1 += " AND (LEFT(ASIENTOS.CUENTA, 1) = '1' OR LEFT(ASIENTOS.CUENTA, 1) = '2' OR LEFT(ASIENTOS.CUENTA, 1) = '3' OR LEFT(ASIENTOS.CUENTA, 1) = '4' " +
                                " OR LEFT(ASIENTOS.CUENTA, 1) = '5' OR LEFT(ASIENTOS.CUENTA, 1) = '6' OR LEFT(ASIENTOS.CUENTA, 1) = '7')";
            lcQuery2 += " AND (LEFT(ASIENTOS.CUENTA, 1) = '1' OR LEFT(ASIENTOS.CUENTA, 1) = '2' OR LEFT(ASIENTOS.CUENTA, 1) = '3' OR LEFT(ASIENTOS.CUENTA, 1) = '4' " +
                                " OR LEFT(ASIENTOS.CUENTA, 1) = '5' OR LEFT(ASIENTOS.CUENTA, 1) = '6' OR LEFT(ASIENTOS.CUENTA, 1) = '7')";

            //cuenta
            lcQuery1 += " GROUP BY ASIENTOS.cuenta ";
            lcQuery2 += " GROUP BY ASIENTOS.cuenta ";

            #endregion

            DB.SQLExec(lcQuery1, ref _dtCuentas);
            DB.SQLExec(lcQuery2, ref _dtApertura);

            // One-row summary of raw debit minus credit over accounts not starting with 6 to 9,
            // which with the 1 to 7 limit of the queries means accounts starting with 1 to 5,
            // labelled with the account held in wc_perdi.
            _dtPerGan = (from a in _dtCuentas.AsEnumerable()
                         where a.Field<string>("CUENTA").ToString().Substring(0, 1) != "6" && a.Field<string>("CUENTA").ToString().Substring(0, 1) != "7" && a.Field<string>("CUENTA").ToString().Substring(0, 1) != "8" && a.Field<string>("CUENTA").ToString().Substring(0, 1) != "9"
                         group a by new { id = 1 } into g
                         select new { cuenta = Convert.ToString(EW_GLOBAL._GetVariable("wc_perdi")), pergan = g.Sum(x => x.Field<decimal>("pergan")) }).__CopyToDataTable();

            // Regroups by account, drops accounts whose raw debit minus credit adds up to 0 and
            // recomputes pergan with a sign: debit minus credit when acpas is "A" or the account
            // starts with 6, credit minus debit otherwise. Example: debit 500, credit 100 gives
            // 400 for a 6 account and -400 for a 4 account with blank acpas. An account with equal
            // debits and credits is dropped even if it moved.
            _dtCuentas = (from a in _dtCuentas.AsEnumerable()
                          group a by new { cuenta = a.Field<String>("cuenta") } into g
                          where g.Sum(x => x.Field<decimal>("pergan")) != 0
                          select new { cuenta = g.Key.cuenta, nombre = g.Max(x => x.Field<string>("nombre")), tdebe = g.Sum(x => x.Field<decimal>("tdebe")), thaber = g.Sum(x => x.Field<decimal>("thaber")), pergan = g.Sum(x => ((x.Field<string>("acpas") == "A" || x.Field<string>("cuenta").Substring(0, 1) == "6") ? x.Field<decimal>("tdebe") - x.Field<decimal>("thaber") : x.Field<decimal>("thaber") - x.Field<decimal>("tdebe"))) }
                         into c
                          orderby c.cuenta ascending
                          select c).__CopyToDataTable();

            // Same reshaping for the apertura totals, whose signed pergan the formula calculation
            // sums as saldo.
            _dtApertura = (from a in _dtApertura.AsEnumerable()
                           group a by new { cuenta = a.Field<String>("cuenta") } into g
                           where g.Sum(x => x.Field<decimal>("pergan")) != 0
                           select new { cuenta = g.Key.cuenta, nombre = g.Max(x => x.Field<string>("nombre")), tdebe = g.Sum(x => x.Field<decimal>("tdebe")), thaber = g.Sum(x => x.Field<decimal>("thaber")), pergan = g.Sum(x => ((x.Field<string>("acpas") == "A" || x.Field<string>("cuenta").Substring(0, 1) == "6") ? x.Field<decimal>("tdebe") - x.Field<decimal>("thaber") : x.Field<decimal>("thaber") - x.Field<decimal>("tdebe"))) }
                         into c
                           orderby c.cuenta ascending
                           select c).__CopyToDataTable();
        }
        /// <summary>
        /// Loads the previous year's totals when the current year has a previous one recorded in
        /// EJERCICI. Without one, _lAnterior stays false and _dtCuentasAnt and _dtPerGanAnt stay as
        /// the empty tables _DataTable created.
        /// </summary>
        private void ObtenerDatosEjercicioAnterior()
        {
            DataTable ldtEjercicioAnterior = new DataTable();
            String lcAnterior = string.Empty;
            String lcQuery1 = string.Empty;

            _lAnterior = false;

            //Miramos si hay un ejercicio anterior
            DB.SQLExec("SELECT [any] AS ejer, anterior FROM " + DB.SQLDatabase("COMUNES", "EJERCICI") + " WHERE [any] = " + DB.SQLString(EW_GLOBAL._GetVariable("wc_any")), ref ldtEjercicioAnterior);

            if (ldtEjercicioAnterior.Rows.Count > 0)
            {
                lcAnterior = Convert.ToString(ldtEjercicioAnterior.Rows[0]["anterior"]).Trim();
            }

            if (!String.IsNullOrWhiteSpace(lcAnterior))
            {
                _lAnterior = true;
                #region Datos de query1

                // Same query as the current year against the GESTION-1 database, with the
                // previous-year date range from FechaEjercicioAnterior; no apertura query is run
                // for that year.
                lcQuery1 = "SELECT ASIENTOS.cuenta, MAX(CUENTAS.nombre) AS nombre, MAX(COALESCE(INVENTAR.acpas,' ')) as acpas, " +
                    " SUM(ASIENTOS.debe) as tdebe, SUM(ASIENTOS.haber) as thaber, " +
                    "SUM(ASIENTOS.debe-ASIENTOS.haber) as pergan " +
                    "FROM " + DB.SQLDatabase("GESTION-1", "ASIENTOS") +
                    " INNER JOIN " + DB.SQLDatabase("GESTION-1", "CUENTAS") + " ON ASIENTOS.cuenta = CUENTAS.codigo " +
                    " INNER JOIN " + DB.SQLDatabase("GESTION-1", "NIVEL4") + string.Format(" ON LEFT(ASIENTOS.cuenta, {0}) = NIVEL4.codigo ", numDigitosNivel4) +
                    " LEFT JOIN " + DB.SQLDatabase("GESTION-1", "INVENTAR") + " ON NIVEL4.CTASITUA=INVENTAR.CODIGO " +
                    " WHERE " + EW_GLOBAL._Consolida("ASIENTOS.Empresa", false, false, "");

                lcQuery1 += _Filtro_String(_Filtros, Listados._Tipo_Filtro_String.Cuenta, "ASIENTOS", "cuenta", Listados._Operador_Condicional.And, false);
                lcQuery1 += _Filtro_String(_Filtros, Listados._Tipo_Filtro_String.Nivel1, "", string.Format("LEFT(ASIENTOS.CUENTA, {0})", numDigitosNivel1), Listados._Operador_Condicional.And, false);
                lcQuery1 += _Filtro_String(_Filtros, Listados._Tipo_Filtro_String.Nivel2, "", string.Format("LEFT(ASIENTOS.CUENTA, {0})", numDigitosNivel2), Listados._Operador_Condicional.And, false);
                lcQuery1 += _Filtro_String(_Filtros, Listados._Tipo_Filtro_String.Nivel3, "", string.Format("LEFT(ASIENTOS.CUENTA, {0})", numDigitosNivel3), Listados._Operador_Condicional.And, false);
                lcQuery1 += _Filtro_String(_Filtros, Listados._Tipo_Filtro_String.Nivel4, "", string.Format("LEFT(ASIENTOS.CUENTA, {0})", numDigitosNivel4), Listados._Operador_Condicional.And, false);
                lcQuery1 += _Filtro_String(_Filtros, Listados._Tipo_Filtro_String.NivelVariable, "", string.Format("LEFT(ASIENTOS.CUENTA, {0})", numDigitosNivelVariable), Listados._Operador_Condicional.And, false);

                lcQuery1 += " AND ( ";
                lcQuery1 += " ((" + AsientoTipo.BalancesAnuales(true, false, false) + ") ";
                lcQuery1 += FechaEjercicioAnterior("asientos", "fecha", 1, Listados._Operador_Condicional.And);
                lcQuery1 += ") ";
                lcQuery1 += " ) ";

                //Ventas y costes			
                lcQuery1 += " AND (LEFT(ASIENTOS.CUENTA, 1) = '1' OR LEFT(ASIENTOS.CUENTA, 1) = '2' OR LEFT(ASIENTOS.CUENTA, 1) = '3' OR LEFT(ASIENTOS.CUENTA, 1) = '4' " +
                                    " OR LEFT(ASIENTOS.CUENTA, 1) = '5' OR LEFT(ASIENTOS.CUENTA, 1) = '6' OR LEFT(ASIENTOS.CUENTA, 1) = '7')";
                lcQuery1 += " GROUP BY ASIENTOS.cuenta ";

                #endregion

                DB.SQLExec(lcQuery1, ref _dtCuentasAnt);

                _dtPerGanAnt = (from a in _dtCuentasAnt.AsEnumerable()
                             where a.Field<string>("CUENTA").ToString().Substring(0, 1) != "6" && a.Field<string>("CUENTA").ToString().Substring(0, 1) != "7" && a.Field<string>("CUENTA").ToString().Substring(0, 1) != "8" && a.Field<string>("CUENTA").ToString().Substring(0, 1) != "9"
                             group a by new { id = 1 } into g
                             select new { cuenta = Convert.ToString(EW_GLOBAL._GetVariable("wc_perdi")), pergan = g.Sum(x => x.Field<decimal>("pergan")) }).__CopyToDataTable();

                // Same reshaping as the current year, but the result keeps only cuenta, nombre and
                // the signed pergan.
                _dtCuentasAnt = (from a in _dtCuentasAnt.AsEnumerable()
                              group a by new { cuenta = a.Field<String>("cuenta") } into g
                              where g.Sum(x => x.Field<decimal>("pergan")) != 0
                              select new { cuenta = g.Key.cuenta, nombre = g.Max(x => x.Field<string>("nombre")), pergan = g.Sum(x => ((x.Field<string>("acpas") == "A" || x.Field<string>("cuenta").Substring(0, 1) == "6") ? x.Field<decimal>("tdebe") - x.Field<decimal>("thaber") : x.Field<decimal>("thaber") - x.Field<decimal>("tdebe"))) }
                              into c
                              orderby c.cuenta ascending
                              select c).__CopyToDataTable();
            }
        }

        /// <summary>
        /// Adds the amount mask before the base runs. With computed data the masked columns are the
        /// described COLn columns; with saved official data they are actual and anterior.
        /// ExtendedProperties.Add rejects a key already present, so each column must reach this
        /// without a Mascara entry.
        /// </summary>
        public override void _SetColumnMasks()
        {
            if (_Resultados != null)
            {
                foreach (DataColumn dc in _Resultados.Columns)
                {
                    if (llDatosDisenyo)
                    {
                        if (_ListDescripcionColumnas.ContainsKey(dc.ColumnName))
                        {
                            dc.ExtendedProperties.Add("Mascara", _Mascara_Importe);
                        }
                    }
                    else
                    {
                        string lcColumna = dc.ColumnName.ToString().Trim();

                        if (lcColumna == "actual" || lcColumna == "anterior")
                        {
                            dc.ExtendedProperties.Add("Mascara", _Mascara_Importe);
                        }
                    }
                   
                }
                base._SetColumnMasks();
            }
        }
        /// <summary>
        /// Column order for the report: definicio, codigodc for official listings only, notas, then
        /// either every described column still in _dtDades in table order plus soloajuste, or
        /// actual and anterior. Columns removed by the GF filter in _DataTable are therefore not
        /// listed.
        /// </summary>
        public override List<string> _ReportColumns
        {
            get
            {
                List<string> _ReportColumns = new List<string>();

                _ReportColumns.Add("definicio"); //1ª columne

                if (nBorradorOficial == 1)
                {
                    _ReportColumns.Add("codigodc");
                }

                _ReportColumns.Add("notas");
                if (llDatosDisenyo)
                {
                    foreach (DataColumn dc in _dtDades.Columns)
                    {
                        if (_ListDescripcionColumnas.ContainsKey(dc.ColumnName))
                        {
                            _ReportColumns.Add(dc.ColumnName);
                        }
                    }
                    _ReportColumns.Add("soloajuste");
                }
                else
                {
                    _ReportColumns.Add("actual");
                    _ReportColumns.Add("anterior");
                }
                return _ReportColumns;
            }
        }

        /// <summary>
        /// Captions for both layouts are given together: described COLn columns take their
        /// description text, and actual and anterior are labelled with the current year and the one
        /// before.
        /// </summary>
        override public void _SetColumnCaptions(Dictionary<string, string> tldTranslate = null)
        {
            Dictionary<string, string> ldTranslate = new Dictionary<string, string>();

            ldTranslate.Add("definicio", "Definición");
            ldTranslate.Add("codigodc", "Código depósito");
            ldTranslate.Add("notas", "Notas memoria");
            foreach (DataColumn dc in _dtDades.Columns)
            {
                if (_ListDescripcionColumnas.ContainsKey(dc.ColumnName))
                {
                    ldTranslate.Add(dc.ColumnName, _ListDescripcionColumnas[dc.ColumnName]);
                }
            }
            ldTranslate.Add("actual", "Ejercicio " + _cAnyActual);
            ldTranslate.Add("anterior", "Ejercicio " + Convert.ToString(Convert.ToInt32(_cAnyActual) - 1));

            base._SetColumnCaptions(ldTranslate);
        }

        /// <summary>
        /// Only definicio gets a fixed width; the base sizes the rest.
        /// </summary>
        public override void _SetColumnWidth(Dictionary<string, int> tldTranslate = null)
        {
            Dictionary<string, int> ldTranslate = new Dictionary<string, int>();

            ldTranslate.Add("definicio", 400);

            base._SetColumnWidth(ldTranslate);
        }
        #region personalizar filtros de cuenta y nivel
        /// <summary>
        /// Runs the base first, then limits the code browsers of the level and account filters to
        /// codes starting with 1 to 7, the same range the queries read. Both dictionaries must be
        /// supplied, as they are read without a null check.
        /// </summary>
        public override void _SetDefaultValues(Dictionary<string, object> toControlsFiltros = null, Dictionary<string, object> toControlsOpciones = null)
        {
            base._SetDefaultValues(toControlsFiltros, toControlsOpciones);

            //para que no aparescampos duplicados
            string where = "codigo LIKE '1%' OR codigo LIKE '2%' OR codigo LIKE '3%' OR codigo LIKE '4%' OR codigo LIKE '5%' OR codigo LIKE '6%' OR codigo LIKE '7%'";

            if (toControlsFiltros.ContainsKey("txtNivel1DesdeHasta"))
            {
                txtNivel1DesdeHasta lControlNivel1 = (txtNivel1DesdeHasta)toControlsFiltros["txtNivel1DesdeHasta"];
                lControlNivel1._oFiltroDesde._Browser_Condicion = where;
                lControlNivel1._oFiltroHasta._Browser_Condicion = where;
            }

            if (toControlsFiltros.ContainsKey("txtNivel2DesdeHasta"))
            {
                txtNivel2DesdeHasta lControlNivel2 = (txtNivel2DesdeHasta)toControlsFiltros["txtNivel2DesdeHasta"];
                lControlNivel2._oFiltroDesde._Browser_Condicion = where;
                lControlNivel2._oFiltroHasta._Browser_Condicion = where;
            }

            if (toControlsFiltros.ContainsKey("txtNivel3DesdeHasta"))
            {
                txtNivel3DesdeHasta lControlNivel3 = (txtNivel3DesdeHasta)toControlsFiltros["txtNivel3DesdeHasta"];
                lControlNivel3._oFiltroDesde._Browser_Condicion = where;
                lControlNivel3._oFiltroHasta._Browser_Condicion = where;
            }

            if (toControlsFiltros.ContainsKey("txtNivel4DesdeHasta"))
            {
                txtNivel4DesdeHasta lControlNivel4 = (txtNivel4DesdeHasta)toControlsFiltros["txtNivel4DesdeHasta"];
                lControlNivel4._oFiltroDesde._Browser_Condicion = where;
                lControlNivel4._oFiltroHasta._Browser_Condicion = where;
            }

            if (toControlsFiltros.ContainsKey("txtNivelVariableDesdeHasta"))
            {
                txtNivelVariableDesdeHasta lControlNivelvariable = (txtNivelVariableDesdeHasta)toControlsFiltros["txtNivelVariableDesdeHasta"];
                lControlNivelvariable._oFiltroDesde._Browser_Condicion = where;
                lControlNivelvariable._oFiltroHasta._Browser_Condicion = where;
                
                // The variable-level filter also narrows its own browser table; when no row
                // matches, the table is left as it was, because CopyToDataTable cannot build a
                // table from an empty sequence.
                DataRow[] results = lControlNivelvariable._oFiltroDesde._Browser_Datatable_Personalizado.Select(where);

                if (results.Length>0)
                {
                    lControlNivelvariable._oFiltroDesde._Browser_Datatable_Personalizado = results.CopyToDataTable();
                    lControlNivelvariable._oFiltroHasta._Browser_Datatable_Personalizado = results.CopyToDataTable();
                }         
            }

            //para que no aparescan campos duplicados (DESDE HASTA coge el valor del desde)
            if (toControlsFiltros.ContainsKey("txtCuentaDesdeHasta"))
            {
                txtCuentaDesdeHasta lControlCtaDH = (txtCuentaDesdeHasta)toControlsFiltros["txtCuentaDesdeHasta"];
                lControlCtaDH._oFiltroDesde._Browser_Condicion = where;
                lControlCtaDH._oFiltroHasta._Browser_Condicion = where;
            }

            // Changing the statement type shows or hides the printable-only checkbox.
            if (toControlsOpciones.ContainsKey("cmbBorradorOficialco"))
            {
                ((ewcombobox)toControlsOpciones["cmbBorradorOficialco"]).SelectedIndexChanged += TipoBalance_SelectedIndexChanged;
            }

            // Loads the design list for this pb into the balance filter control.
            if (toControlsOpciones.ContainsKey("txtFiltroBalance"))
            {
                ((txtFiltroBalance)toControlsOpciones["txtFiltroBalance"])._CargarDatos(_Pb);
            }
        }

        /// <summary>
        /// Keeps the options consistent: index 0 (draft) shows the printable-only checkbox
        /// unchecked, index 1 (official) hides and unchecks it, matching the combination _Valid
        /// refuses. Other indexes change nothing.
        /// </summary>
        private void TipoBalance_SelectedIndexChanged(object sender, EventArgs e)
        {
            //borrador - oficial - oficial solo columnas y líneas de balance imprimibles
            switch (((ewcombobox)sender).SelectedIndex)
            {
                case 0:
                    _ModificarControlOpciones("chSolocolumnasylinea", "Visible", true);
                    _ModificarControlOpciones("chSolocolumnasylinea", "Checked", false);
                    break;
                case 1:
                    _ModificarControlOpciones("chSolocolumnasylinea", "Visible", false);
                    _ModificarControlOpciones("chSolocolumnasylinea", "Checked", false);
                    break;
                default:
                    break;
            }
        }

        #endregion

        /// <summary>
        /// Validates options before the listing runs. It takes the digit count of the variable
        /// level from its filter control for the LEFT expressions of the queries, rereads the type
        /// and printable-only options, and marks the title as draft when needed.
        /// </summary>
        public override Boolean _Valid()
        {
            if (diccionarioControlesFiltros.ContainsKey("txtNivelVariableDesdeHasta"))
            {
                txtNivelVariableDesdeHasta lControlnivelvariable = (txtNivelVariableDesdeHasta)diccionarioControlesFiltros["txtNivelVariableDesdeHasta"];
                numDigitosNivelVariable = lControlnivelvariable._oFiltroDesde._Len;
            }

            nBorradorOficial = this._Opcion_Entero("nBorradorOficialco", 0);
            lSolocolumnasylinea = this._Opcion_Logico("lSolocolumnasylinea", false);

            // The first call caches the name from the listing properties; later calls reuse it, so
            // a draft title reads "X (BORRADOR)" once and an official one returns to plain "X".
            if (string.IsNullOrWhiteSpace(_cTituloListado))
            {
                _cTituloListado = Convert.ToString(_PropiedadesListado["NOMBRE"]).Trim();
            }
            
            _PropiedadesListado["NOMBRE"] = nBorradorOficial == 0 ? _cTituloListado + " (BORRADOR)" : _cTituloListado;
            
            // An official listing with only printable columns and lines is refused with an error
            // message, a case the combo handler also avoids by hiding the checkbox.
            if (nBorradorOficial == 1 && lSolocolumnasylinea)
            {
                _Error_Message = "La opción Tipo Estado 'Oficial' es incompatible con la opción 'Sólo columnas y líneas imprimibles'";
                return false;
            }

            return true;
        }
    }
}
