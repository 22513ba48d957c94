/*
 * Turns the rows of _dtAnuales, linked by CLAU and PARE, into display rows in _dtDades, all driven
 * by the shared cursor _nIndice. NuevoHermano walks one level of siblings and calls
 * tratamientoDatos on each row, which builds the output row. When _PbColumna is set,
 * tratamientoColumnas adds one group of fields per row of _dtColumnas. CalcularManualColumnas
 * refreshes the VALORACT and VALORANT cells of _dtColumnas from ECPNMANU, for the current year
 * and, when _lAnterior is set, for the year before. The column pass copies those cells into the
 * row.
 */
using brinoria.db;
using brinoria.ewbase.Clases;
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Xml.XPath;

namespace brinoria.contabilidad
{
    #region Clase Principal
    public partial class DepositoCuentas : ewManteExtended
    {
        /// <summary>
        /// Handles the row at _nIndice but never moves the cursor. lcClau and lcPare are always
        /// set, so the caller can walk the tree even when no output row is made. The amounts stay 0
        /// unless a formula fills them.
        /// </summary>
        private void tratamientoDatos(out decimal lnActual, out decimal lnAnterior, out string lcClau, out string lcPare)
        {
            string xsDefinicio = string.Empty;

            lnActual = 0;
            lnAnterior = 0;
            lcClau = _dtAnuales.Rows[_nIndice].Field<string>("CLAU");
            lcPare = _dtAnuales.Rows[_nIndice].Field<string>("PARE");

            // Rows with a blank DEFINICIO give no output row at all.
            if (!string.IsNullOrWhiteSpace(_dtAnuales.Rows[_nIndice].Field<string>("DEFINICIO")))
            {
                if (_dtAnuales.Rows[_nIndice].Field<bool>("FET"))
                {
                    xsDefinicio = _dtAnuales.Rows[_nIndice].Field<string>("DEFINICIO");
                }
                // In "C" mode, AP takes the place of DEFINICIO even when FET is true. When FET is
                // false outside "C" mode, "ap" is left empty.
                if (_PbColumna == "C")
                {
                    xsDefinicio = _dtAnuales.Rows[_nIndice].Field<string>("AP");
                }

                // Only formula rows ("C") get computed amounts. Manual or plain rows keep 0 in
                // actual and anterior.
                if (!string.IsNullOrWhiteSpace(_dtAnuales.Rows[_nIndice].Field<string>("FC")) && _dtAnuales.Rows[_nIndice].Field<string>("FC") == "C")
                {
                    CalcularFormula(_dtAnuales.Rows[_nIndice].Field<string>("DESCRIPCION"), _dtAnuales.Rows[_nIndice].Field<int>("CONDICION"), ref lnActual, ref lnAnterior);
                }

                DataRow newRow = _dtDades.NewRow();
                newRow["empresa"] = _lcEmpresa;
                newRow["clau"] = _dtAnuales.Rows[_nIndice].Field<string>("CLAU");
                newRow["ap"] = xsDefinicio;
                newRow["fet"] = _dtAnuales.Rows[_nIndice].Field<bool>("FET");
                newRow["definicio"] = _dtAnuales.Rows[_nIndice].Field<string>("DEFINICIO");
                newRow["actual"] = lnActual;
                newRow["anterior"] = lnAnterior;
                newRow["notas"] = _dtAnuales.Rows[_nIndice].Field<string>("NOTAS");
                newRow["codigodc"] = _dtAnuales.Rows[_nIndice].Field<string>("CODIGODC");
                newRow["codigois"] = _dtAnuales.Rows[_nIndice].Field<string>("CODIGOIS");
                newRow["pare"] = _dtAnuales.Rows[_nIndice].Field<string>("PARE");
                newRow["fc"] = _dtAnuales.Rows[_nIndice].Field<string>("FC");
                newRow["coloractual"] = _dtAnuales.Rows[_nIndice].Field<bool>("COLORACTUAL");
                newRow["coloranterior"] = _dtAnuales.Rows[_nIndice].Field<bool>("COLORANTERIOR");
                newRow["imprimible"] = _dtAnuales.Rows[_nIndice].Field<int>("GF");

                // The per-column fields are filled before the row is added, so the row goes into
                // _dtDades already complete.
                if (!string.IsNullOrWhiteSpace(_PbColumna))
                {
                    tratamientoColumnas(newRow);
                }
                _dtDades.Rows.Add(newRow);
            }
        }


        /// <summary>
        /// Reads values from _dtColumnas after the calculation step has refreshed them. The first
        /// column goes to COL1, COLANT1, CODCOL1 and so on, numbered from 1 in the order of
        /// _dtColumnas.
        /// </summary>
        private void tratamientoColumnas(DataRow newRow)
        {
            // Any other FC value, or an "L"/"C" mode that does not match, leaves _dtColumnas as
            // the last row left it.
            switch (_dtAnuales.Rows[_nIndice].Field<string>("FC"))
            {
                case "C":
                    if (_PbColumna == "L")
                    {
                        CalcularFormulaColumnasEFE(_dtAnuales.Rows[_nIndice].Field<string>("DESCRIPCION"));
                    }
                    if (_PbColumna == "C")
                    {
                        CalcularFormulaColumnasECPNB(_dtAnuales.Rows[_nIndice].Field<string>("DESCRIPCION"));
                    }
                    break;
                case "M":
                    CalcularManualColumnas();
                    break;
            }
            int iCol = 1;
            foreach (DataRow dr in _dtColumnas.Rows)
            {
                // Manual columns are read again here for each row, so a column marked "M" takes
                // this row's stored value and not an earlier row's.
                if (Convert.ToString(dr["FC"]).Trim() == "M")
                {
                    CalcularManualColumnas();
                }
                string campoCol = "COL" + iCol.ToString();
                newRow[campoCol] = dr["VALORACT"];

                string campoColA = "COLANT" + iCol.ToString();
                newRow[campoColA] = dr["VALORANT"];

                string campoColClau = "CODCOL" + iCol.ToString();
                newRow[campoColClau] = dr["CLAU"];

                if (_PbColumna == "C")
                {
                    // Single quotes are doubled so that a key holding a quote cannot break the
                    // DataTable.Select filter. For example, a key A'1 becomes 'A''1'.
                    DataRow[] foundISval = _dtAnualesIS.Select("CLAU = '" + newRow["CLAU"]?.ToString().Replace("'", "''") + "' AND COLUMNA = '" + dr["CLAU"]?.ToString().Replace("'", "''") + "'");
                    // When there are several matches, only the first one's codigois is used. With
                    // no match, ISCOLn is not set.
                    if (foundISval.Any())
                    {
                        string campoColIS = "ISCOL" + iCol.ToString();
                        newRow[campoColIS] = foundISval[0]["codigois"];
                    }
                }
                //Campo para el color de la celda
                string campoColColor = "COLOR" + iCol.ToString();
                newRow[campoColColor] = false;
                iCol++;
            }
            //indicar si es fila del EFE donde está el resultado del ejercicio para hacer ajustes
            if (_PbColumna == "L")
            {
                // Bit 0x8 of CONDICION marks the row. For example, CONDICION 12 gives 12 & 8 = 8,
                // so the flag is true; CONDICION 5 gives 0, so it is false.
                newRow["soloajuste"] = ((_dtAnuales.Rows[_nIndice].Field<int>("CONDICION") & 0x8) != 0);
            }
        }
        /// <summary>
        /// 999 is the default, which means start at column 0 and go through all of them. Any other
        /// value handles just that one column index.
        /// </summary>
        private void CalcularManualColumnas(int tnCol = 999)
        {
            bool lcUnaColumna = false;
            DataTable dtDocIniCon = new DataTable();
            lcUnaColumna = (tnCol != 999) ? true : false;
            tnCol = (tnCol == 999 ? 0 : tnCol);
            // Finds the report definition whose TIPO matches the mode: "F" for "L" and "T" for
            // "C". Only the first row returned gives the CODIGO and TIPO used below.
            string sSQL = "SELECT NOMBRE, CODIGO, TIPO FROM " + DB.SQLDatabase("GESTION", "ECPN")
               + " WHERE REGBASE50 = 1  AND T_INFORME = " + DB.SQLString(_Tipo_Informe);
            switch (_PbColumna)
            {
                case "L":
                    sSQL += " AND TIPO = " + DB.SQLString("F");
                    break;
                case "C":
                    sSQL += " AND TIPO = " + DB.SQLString("T");
                    break;
            }
            DB.SQLExec(sSQL, ref dtDocIniCon);
            // When no definition is found, nothing is written, and VALORACT and VALORANT keep
            // whatever earlier rows left in them.
            if (dtDocIniCon != null && dtDocIniCon.Rows.Count > 0)
            {
                string pcCodeBalan = Convert.ToString(dtDocIniCon.Rows[0]["CODIGO"]);
                string pcFila = Convert.ToString(_dtAnuales.Rows[_nIndice]["CLAU"]).Trim();
                string pcTipBalan = Convert.ToString(dtDocIniCon.Rows[0]["TIPO"]);

                // A tnCol equal to or above the column count skips the loop.
                for (int i = tnCol; i < _dtColumnas.Rows.Count; i++)
                {
                    // A cell counts as manual when either its row or its column is marked "M".
                    // Other cells are not touched here.
                    if (Convert.ToString(_dtAnuales.Rows[_nIndice]["FC"]).Trim() == "M" || Convert.ToString(_dtColumnas.Rows[i]["FC"]).Trim() == "M")
                    {
                        DataTable dtRes = new DataTable();
                        string pcCol = Convert.ToString(_dtColumnas.Rows[i]["CLAU"]).Trim();
                        sSQL = "SELECT VALOR FROM " + DB.SQLDatabase("GESTION", "ECPNMANU")
                       + " WHERE empresa = " + DB.SQLString(_lcEmpresa) + " AND fitxer = " + DB.SQLString(pcCodeBalan)
                       + " AND fila = " + DB.SQLString(pcFila) + " AND columna = " + DB.SQLString(pcCol) + " AND tipo = " + DB.SQLString(pcTipBalan);
                        DB.SQLExec(sSQL, ref dtRes);
                        if (dtRes != null && dtRes.Rows.Count > 0)
                        {
                            // A missing stored value becomes 0, so a stale value from an earlier
                            // row does not carry over.
                            _dtColumnas.Rows[i]["VALORACT"] = dtRes.Rows[0]["VALOR"];
                        }
                        else
                        {
                            _dtColumnas.Rows[i]["VALORACT"] = 0;
                        }
                        if (_lAnterior)
                        {
                            DataTable dtResAnt = new DataTable();
                            string pcColAnt = Convert.ToString(_dtColumnas.Rows[i]["CLAU"]).Trim();
                            // The same lookup runs against the "GESTION-1" database to fill the
                            // previous-period value.
                            sSQL = "SELECT VALOR FROM " + DB.SQLDatabase("GESTION-1", "ECPNMANU")
                           + " WHERE empresa = " + DB.SQLString(_lcEmpresa) + " AND fitxer = " + DB.SQLString(pcCodeBalan)
                           + " AND fila = " + DB.SQLString(pcFila) + " AND columna = " + DB.SQLString(pcColAnt) + " AND tipo = " + DB.SQLString(pcTipBalan);
                            DB.SQLExec(sSQL, ref dtResAnt);
                            if (dtResAnt != null && dtResAnt.Rows.Count > 0)
                            {
                                _dtColumnas.Rows[i]["VALORANT"] = dtResAnt.Rows[0]["VALOR"];
                            }
                            else
                            {
                                _dtColumnas.Rows[i]["VALORANT"] = 0;
                            }

                        }

                        //si la fila es manual guardarla en la variable de filas con campos editables
                        if (Convert.ToString(_dtAnuales.Rows[_nIndice]["FC"]).Trim() == "M" && !_lstFilasManuales.Contains(_nIndice))
                        {
                            _lstFilasManuales.Add(_nIndice);
                        }
                        if (Convert.ToString(_dtColumnas.Rows[i]["FC"]).Trim() == "M" && !_lstColsManuales.Contains(i))
                        {
                            _lstColsManuales.Add(i);
                        }
                    }
                    // In single-column mode this exits after the first pass, whether or not that
                    // column was manual. For example, tnCol 2 checks only column 2.
                    if (lcUnaColumna)
                    {
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Processes rows from _nIndice on for as long as they share the first row's PARE. It stops
        /// at the end of the table or at the first row whose parent differs.
        /// </summary>
        private void NuevoHermano()
        {
            bool lBreak = false;
            decimal lnActual, lnAnterior;
            string lcClau, lcPare, lcHermano;

            while (!lBreak && _nIndice < _dtAnuales.Rows.Count)
            {
                tratamientoDatos(out lnActual, out lnAnterior, out lcClau, out lcPare);
                // The cursor moves on before the look-ahead, so the checks below look at the next
                // row.
                _nIndice++;

                if (_nIndice < _dtAnuales.Rows.Count)
                {
                    lcHermano = _dtAnuales.Rows[_nIndice].Field<string>("PARE");

                    // The next row is a child of the one just processed, so NuevoHijo is called
                    // with _nIndice already on that row.
                    if (lcClau == lcHermano)
                    {
                        NuevoHijo();
                    }

                    // The bound is checked again because NuevoHijo can move _nIndice, even up to
                    // the end of the table.
                    if (_nIndice < _dtAnuales.Rows.Count && lcPare != _dtAnuales.Rows[_nIndice].Field<string>("PARE"))
                    {
                        // A null PARE and an empty one compare as different strings. This check
                        // keeps two blank parents counted as the same top level, so the loop does
                        // not stop between them.
                        if (!string.IsNullOrWhiteSpace(lcPare) || !string.IsNullOrWhiteSpace(_dtAnuales.Rows[_nIndice].Field<string>("PARE")))
                        {
                            lBreak = true;
                        }
                    }
                }
            }
        }

    }
    #endregion
}
