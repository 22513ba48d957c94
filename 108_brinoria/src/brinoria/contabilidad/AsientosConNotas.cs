/*
 * Builds an accounting listing of journal entries that carry notes, in one of two layouts picked
 * by the "lMostrardetalleasie" option. The summary layout has one row per note record and entry.
 * The detail layout has every line of each qualifying entry. The same option drives _DataTable,
 * _ReportColumns, _SetColumnWidth, _ReportFile and _NavigateButtons, so these overrides must stay
 * in step with the columns the chosen query returns. In detail mode the rows are queried, note
 * data is copied down to lines without a note, the account filter is applied in memory, and the
 * rows are sorted and grouped by note with totals. _Navigate opens the entry or the account
 * statement from a selected row.
 */
using System;
using System.Collections.Generic;
using System.Data;
using brinoria.listados.Clases;

namespace brinoria.contabilidad
{
    public class AsientosConNotas : Listados
    {
        /// <summary>
        /// Configured length of an account code, read once when the object is built; _Navigate uses
        /// it so that only full-length accounts open a statement.
        /// </summary>
        private int _lnLenCuenta = Convert.ToInt32(@global.EW_GLOBAL._GetLenCampo(@global.Diccionarios.KeyDiccionarioLenCampos.wn_digitos));
        public AsientosConNotas() : base() { _Pantalla = "LNOTAS"; }

        public override DataTable _DataTable()
        {
            DataTable ldt = new DataTable();
            // The option defaults to false, so the summary layout is used unless detail is
            // explicitly enabled.
            if (_Opcion_Logico("lMostrardetalleasie", false))
            {
                ldt = _ConDetalleAsiento();
            }
            else
            {
                ldt = _SinDetalleAsiento();
            }
            return ldt;
        }

        public override System.Collections.Generic.List<string> _ReportColumns
        {
            get
            {
                // The getter rebuilds _dicDefEntidades on every read as a side effect, tying the
                // "numero" column to GESTION.ASIENTOS.NUMERO with company scope.
                _dicDefEntidades = new System.Collections.Generic.Dictionary<string, interficies.IDefEntidad>
                {
                    {
                        "numero", new DefEntidad
                        {
                            _DB = "GESTION",
                            _Tabla = "ASIENTOS",
                            _Campo = "NUMERO",
                            _Relacion = "",
                            _Empresa = true
                        }
                    }
                };
                // Each list must match the fields selected by the query for the same layout;
                // summary rows carry no account or amount columns.
                if (_Opcion_Logico("lMostrardetalleasie", false))
                {
                    return new System.Collections.Generic.List<string> {
                    "numero", "fecha",
                    "cuenta", "definicion",
                    "divisa",
                    "debe", "haber",
                    "divisa_debe", "divisa_haber",
                    "observa"
                };
                }
                else
                {
                    return new System.Collections.Generic.List<string> {
                    "numero", "fecha", "observa"
                };
                }
            }
        }

        public override void _SetColumnCaptions(System.Collections.Generic.Dictionary<string, string> tldTranslate = null)
        {
            // Any dictionary passed in is replaced, so only these three captions reach the base
            // class.
            tldTranslate = new System.Collections.Generic.Dictionary<string, string> {
            { "numero", "Asiento" },
            { "observa", "Observaciones de la nota" }
            };
            tldTranslate.Add("definicion", "Concepto");
            base._SetColumnCaptions(tldTranslate);
        }

        public override void _SetColumnWidth(System.Collections.Generic.Dictionary<string, int> tldTranslate = null)
        {
            // The incoming argument is not used; widths are set only for columns of the active
            // layout, for example 1500 for the long note text in summary mode.
            System.Collections.Generic.Dictionary<string, int> tldTranslateSCW =
                new System.Collections.Generic.Dictionary<string, int>();
            if (_Opcion_Logico("lMostrardetalleasie", false))
            {
                tldTranslateSCW.Add("numero", 80);
                tldTranslateSCW.Add("definicion", 300);
            }
            else
            {
                tldTranslateSCW.Add("observa", 1500);
            }
            base._SetColumnWidth(tldTranslateSCW);
        }

        public override string _ReportFile
        {
            get
            {
                string reportSuffix;
                if (!_Opcion_Logico("lMostrardetalleasie", false))
                {
                    reportSuffix = "opc_sindetalle";
                }
                else
                {
                    reportSuffix = "opc_detalle";
                }
                // For example, with detail off this yields
                // "list_asientos_con_notas.opc_sindetalle.report".
                return $"list_asientos_con_notas.{reportSuffix}.report";
            }
        }

        public override System.Collections.Generic.Dictionary<string, string> _NavigateButtons
        {
            get
            {
                // The keys "Cuenta" and "Asiento" are the values _Navigate switches on, so
                // renaming one means renaming the matching case.
                if (_Opcion_Logico("lMostrardetalleasie", false))
                {
                    return new System.Collections.Generic.Dictionary<string, string> { { "Cuenta", "Ver extracto de la cuenta" } };
                }
                else
                {
                    return new System.Collections.Generic.Dictionary<string, string> { { "Asiento", "Ver asiento" } };
                }
            }

            set
            {
                base._NavigateButtons = value;
            }
        }

        public override void _Navigate(string tcKeyNavigate, DataRow trRow)
        {
            // A missing row does nothing, and an unknown key matches no case and is ignored.
            if (trRow == null) { return; }
            switch (tcKeyNavigate)
            {
                case "Asiento":
                    string lcNumero = Convert.ToString(trRow["numero"]);
                    // The row's own company is used when the column exists and is non-blank;
                    // otherwise it falls back to the global current company.
                    string lcEmpresa = trRow.Table.Columns.Contains("empresa") && !string.IsNullOrWhiteSpace(Convert.ToString(trRow["empresa"]))
                        ? Convert.ToString(trRow["empresa"])
                        : Convert.ToString(@global.EW_GLOBAL._GetVariable("wc_empresa"));
                    // Rows with a blank number, such as group heading rows, do not navigate.
                    if (!string.IsNullOrWhiteSpace(lcNumero))
                    {
                        _Navegar(Listados.Pantalla.Asientos,
                            new System.Collections.Generic.List<string> { lcEmpresa, lcNumero },
                            null);
                    }
                    break;
                case "Cuenta":
                    // With an 8-digit account length, "43000001" opens the statement, while a
                    // blank value or a heading text of another length does not.
                    string lcCuenta = Convert.ToString(trRow["cuenta"]).TrimEnd();
                    if (!string.IsNullOrWhiteSpace(lcCuenta) && _lnLenCuenta == lcCuenta.Length)
                    {
                        NavigateExtracto(lcCuenta);
                    }
                    break;
            }
        }

        private void NavigateExtracto(string tcCuenta)
        {
            // Sets up a listing button for "ESTRAC" with a dialog and direct navigation, preloads
            // the account range control with the single account, then clicks the button in code.
            botones.Clases.btListados lxBtListados = new botones.Clases.btListados();
            lxBtListados._NombreListado = "ESTRAC";
            lxBtListados._ShowDialog = true;
            lxBtListados._NavegacionDirecta = true;

            Dictionary<string, object> ltdParamaters = new Dictionary<string, object>();
            txtbox.UserControls.txtCuentaDesdeHasta lxTxtPicture = new brinoria.txtbox.UserControls.txtCuentaDesdeHasta();
            lxTxtPicture._SetValorUnico(tcCuenta);
            ltdParamaters.Add("txtCuentaDesdeHasta", lxTxtPicture);
            lxBtListados._DefaultValues = ltdParamaters;
            lxBtListados.PerformClick();
        }

        private DataTable _SinDetalleAsiento()
        {
            var ldt = new DataTable();
            // Summary query: the inner join to asimem keeps only entry lines that have a note
            // record, and the left join to notasmem leaves the note name null when the code is
            // missing from the catalogue.
            string lcCadSql = "SELECT am.nota, a.empresa, a.numero, a.fecha, am.observa, nm.nombre AS nombre_nota " +
                " FROM " + db.DB.SQLDatabase("asientos") + " a " +
                " INNER JOIN " + db.DB.SQLDatabase("asimem") + " am ON a.asi = am.asi " +
                " LEFT JOIN " + db.DB.SQLDatabase("notasmem") + " nm ON am.nota = nm.codigo " +
                " WHERE " + @global.EW_GLOBAL._Consolida("a.Empresa") + " ";
            lcCadSql += _Filtro_String(_Filtros, Listados._Tipo_Filtro_String.Asiento, "a", "numero");
            lcCadSql += _Filtro_Fecha(_Filtros, Listados._Tipo_Filtro_Fecha.Fecha, "a", "fecha");
            lcCadSql += _Filtro_String(_Filtros, Listados._Tipo_Filtro_String.NotaAsiento, "nm", "codigo");
            lcCadSql += _DivisaConfig.ObtenerFiltroDivisa("divisa", "a");
            // asientos holds one row per entry line, so the account filter goes in a subquery; an
            // entry qualifies when any of its lines matches the account.
            lcCadSql += " AND a.numero IN " +
                "(SELECT numero " +
                " FROM " + db.DB.SQLDatabase("asientos") + " WHERE " +
                @global.EW_GLOBAL._Consolida("a.Empresa") + " ";
            lcCadSql += _Filtro_String(_Filtros, Listados._Tipo_Filtro_String.Cuenta, "", "cuenta");
            lcCadSql += ")";
            // Sorting by note first places rows of the same note next to each other for the
            // grouping step.
            lcCadSql += " ORDER BY am.nota ASC, a.empresa ASC, a.numero ASC ";
            db.DB.SQLExec(lcCadSql, ref ldt);
            if (ldt.Rows.Count > 0)
            {
                // Grouping runs only when there are rows; on an empty table the loop below never
                // executes, so the "titulo" column it reads is never needed.
                ldt = ldt.__Agrupar("nota", "nombre_nota", "", false);
            }

            /* Hay que insertar título por agrupación de nota*/
            foreach (DataRow ldr in ldt.Rows)
            {
                if (!string.IsNullOrWhiteSpace(Convert.ToString(ldr["titulo"])))
                {
                    // Group heading rows show their title as "Tipo: <title>" in the note text
                    // column.
                    ldr["observa"] = "Tipo: " + ldr["titulo"].ToString();
                }
            }
            return ldt;
        }

        private DataTable _ConDetalleAsiento()
        {
            var ldt = new DataTable();
            // Detail query: notes are left joined so lines without a note come back with '' rather
            // than null, which the copy-down loop tests for; the inner join to moneda drops lines
            // whose currency code is not in that table.
            string lcCadSql = "SELECT COALESCE(am.nota, '') as nota, a.empresa, a.numero, a.cuenta, a.definicion, a.fecha, " +
                "COALESCE(am.observa,'') as observa,  COALESCE(nm.nombre,'') AS nombre_nota, " +
                "a.debe, a.haber, a.debediv AS divisa_debe, a.haberdiv AS divisa_haber, " + ewbase.Divisa._ObtenerSqlDivisa("m", "divisa") +
                " FROM " + db.DB.SQLDatabase("asientos") + " a " +
                " INNER JOIN " + db.DB.SQLDatabase("moneda") + " m ON a.divisa = m.codigo " +
                " LEFT JOIN " + db.DB.SQLDatabase("asimem") + " am ON a.asi = am.asi " +
                " LEFT JOIN " + db.DB.SQLDatabase("notasmem") + " nm ON am.nota = nm.codigo " +
                " WHERE " + @global.EW_GLOBAL._Consolida("a.Empresa") + " ";

            lcCadSql += _DivisaConfig.ObtenerFiltroDivisa("divisa", "a");
            // The subquery filters entries by number, date and note through their note-bearing
            // lines and is tied to the same company. Account is left out here because whole
            // entries must be kept; it is applied in memory further down.
            lcCadSql += " AND a.numero IN " +
                "(SELECT numero " +
                " FROM " + db.DB.SQLDatabase("asientos") + " AS at " +
                " INNER JOIN " + db.DB.SQLDatabase("asimem") + " AS amt ON at.ASI = amt.ASI " +
                       " INNER JOIN " + db.DB.SQLDatabase("notasmem") + " nmt ON amt.nota = nmt.codigo " +
                " WHERE " + @global.EW_GLOBAL._Consolida("at.Empresa") + " AND at.empresa = a.empresa ";
            lcCadSql += _Filtro_String(_Filtros, Listados._Tipo_Filtro_String.Asiento, "at", "numero");
            lcCadSql += _Filtro_Fecha(_Filtros, Listados._Tipo_Filtro_Fecha.Fecha, "at", "fecha");
            lcCadSql += _Filtro_String(_Filtros, Listados._Tipo_Filtro_String.NotaAsiento, "nmt", "codigo");
            lcCadSql += " )";
            // Within each entry, nota DESC puts lines that have a note before lines with an empty
            // note, which the loop below depends on.
            lcCadSql += " ORDER BY a.empresa, a.numero, am.nota DESC, a.linea DESC ";
            db.DB.SQLExec(lcCadSql, ref ldt);

            // These values carry over from row to row and are not reset per entry.
            string nota = string.Empty, nombre_nota = string.Empty, observa= string.Empty;
            foreach (DataRow ldr in ldt.Rows)
            {
                if (!string.IsNullOrWhiteSpace(Convert.ToString(ldr["nota"])))
                {
                    nota = Convert.ToString(ldr["nota"]);
                    nombre_nota = Convert.ToString(ldr["nombre_nota"]);
                    observa = Convert.ToString(ldr["observa"]);
                }
                else {
                    ldr["nota"] = nota.TrimEnd();
                    ldr["nombre_nota"] = nombre_nota.TrimEnd();
                    ldr["observa"] = observa.TrimEnd();
                }
            }

            //filtrado de cuenta ya que se sale de la select sql
            string filtro = _Filtro_String(_Filtros, Listados._Tipo_Filtro_String.Cuenta, "", "cuenta");
            // The SQL fragment loses its first five characters so the rest can be used as a
            // DataTable.Select expression; five or fewer characters means no account filter.
            if (filtro.Length > 5) {
                filtro = filtro.Substring(5);
                // Rows whose account matches are collected, and their entry numbers are joined
                // into an expression such as "numero = 12 OR numero = 15".
                DataRow[] drA = ldt.Select(filtro);
                if (drA.Length > 0)
                {
                    DataTable dtA =drA.CopyToDataTable();
                    string numeros = string.Empty;
                    int iR = 1;
                    foreach (DataRow ldr in dtA.Rows)
                    {
                        if (iR > 1)
                        {
                            numeros += " OR ";
                        }
                        numeros += "numero = " + ldr["numero"].ToString();
                        iR++;
                    }
                    // vuelvo a filtrar con los numeros
                    drA = ldt.Select(numeros);
                    // Reselecting by number brings back every line of the matched entries, not
                    // just the matching lines; if nothing matches, the table is emptied.
                    if (drA.Length > 0)
                    {
                        ldt = drA.CopyToDataTable();
                    }
                    else { ldt.Rows.Clear(); }
                }
                else { ldt.Rows.Clear(); }
            }
            
            if (ldt.Rows.Count > 0)
            {
                //ordenar
                ldt.DefaultView.Sort = " nota ASC, empresa ASC, numero ASC ";
                ldt = ldt.DefaultView.ToTable();
                // When all currencies are listed, only debe and haber are totalled, because adding
                // divisa amounts across mixed currencies would add unlike units.
                if (_DivisaConfig._DivisaTodas)
                {
                    ldt = ldt.__Agrupar(new System.Collections.Generic.List<string>() { "nota" },
                    new System.Collections.Generic.List<string>() { "nombre_nota" },
                    new System.Collections.Generic.List<string>() { "debe", "haber" },
                    true, "titulo", false);
                }
                else
                {
                    ldt = ldt.__Agrupar(new System.Collections.Generic.List<string>() { "nota" },
                    new System.Collections.Generic.List<string>() { "nombre_nota" },
                    new System.Collections.Generic.List<string>() { "debe", "haber", "divisa_debe", "divisa_haber" },
                    true, "titulo", false);
                }
                /* Hay que insertar título por agrupación de nota*/
                foreach (DataRow ldr in ldt.Rows)
                {
                    if (!string.IsNullOrWhiteSpace(Convert.ToString(ldr["titulo"])))
                    {
                        // Titles beginning with "TOTAL" are copied as they are, while other titles
                        // get a "Tipo: " prefix. For example, "Visitas" becomes "Tipo: Visitas".
                        // The length check keeps Substring from failing on titles shorter than
                        // five characters.
                        if (Convert.ToString(ldr["titulo"]).Trim().Length >= 5 && Convert.ToString(ldr["titulo"]).Trim().Substring(0, 5) == "TOTAL")
                        {
                            ldr["definicion"] = ldr["titulo"].ToString().TrimEnd();
                        }
                        else { ldr["definicion"] = "Tipo: " + ldr["titulo"].ToString().TrimEnd(); }
                    }
                }
            }

            return ldt;
        }
    }
}
