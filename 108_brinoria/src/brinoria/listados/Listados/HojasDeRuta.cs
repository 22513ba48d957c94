/*
 * Produces the route-sheet listing. One SQL query reads ENVIOETI rows together with their delivery
 * note, currency and agency. __Agrupar then groups the rows by agency with summed footers, and
 * InformeMaquillado rewrites the grouping's own header and total rows into labelled lines.
 * Captions, report columns and masks all follow the currency choice held in _DivisaConfig: unless
 * only the company currency is selected, a divisa_importe column is added, and with all currencies
 * a divisa column is added as well. Navigation opens the Envioetis screen keyed by company and the
 * row's reparto value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using brinoria.objetos;
using brinoria.@global;
using System.Data;
using brinoria.docsven;
using brinoria.interficies;
using brinoria.ewbase;
using brinoria.db;
using brinoria.listados.Clases;
using static brinoria.listados.Listados.ImpresionMasivaDocumentos;

namespace brinoria.listados.Listados
{
    public class HojasDeRuta : Clases.Listados
    {
        /// <summary>
        /// Placed between SQL fragments only to make the generated query text readable; a newline
        /// is plain whitespace to the SQL parser.
        /// </summary>
        private static string nlnea = Environment.NewLine;

        public HojasDeRuta()
        {
            _Pantalla = BD.Pantalla.HOJASRUTA.ToString();
        }

        #region Personalizaciones

        /// <summary>
        /// The incoming dictionary is replaced, so any captions a caller passes are discarded and
        /// only this fixed set reaches the base.
        /// </summary>
        public override void _SetColumnCaptions(Dictionary<string, string> tldTranslate = null)
        {
            string baseString = "Base Albarán";
            tldTranslate = new Dictionary<string, string>
            {
                {"reparto","Reparto"},
                {"serie","Serie"},
                {"albaran","Albarán"},
                {"f_albaran","Fecha Albarán"},
                {"codigo","Código"},
                {"cliente","Cliente"},
                {"poblacion","Población"},
                {"f_recogida","Fecha Recogida"},
                {"f_acabado","Fecha Acabado"},
                {"bultos","Bultos"},
                {"osep","Peso"},
                {"coste","Coste Servicio"},
                {"importe",baseString}
            };

            // divisa_importe gets a caption only when the selection is not the company currency
            // alone, the same condition _ReportColumns uses to add that column.
            if (!divisaEmpresaEnSeleccion())
            {
                // Si no se ha hecho seleccion de Divisa Empresa, en todas las listados, se muestra
                // si es la divisa del albarán o la propia de la empresa. También si se hace
                // consulta con todas las divisas.
                if (_DivisaConfig._DivisaTodas)
                {
                    // With all currencies no single symbol fits, so the caption says (Divisa) and
                    // a divisa column is captioned; _ReportColumns adds that column under the same
                    // condition.
                    baseString = baseString + " (Divisa)";
                    tldTranslate.Add("divisa", "Divisa");
                }
                else
                    baseString = baseString + " (" + new Divisa(_DivisaConfig._DivisaCodigo)._ObtenerSimboloDivisa() + ")";

                // importe keeps the plain "Base Albarán" text because the dictionary already holds
                // the original string; only divisa_importe receives the extended caption.
                tldTranslate.Add("divisa_importe", baseString);
            }

            base._SetColumnCaptions(tldTranslate);
        }

        /// <summary>
        /// Runs the query, groups the result by agency and, when rows exist, passes it through
        /// InformeMaquillado; an empty result is returned unchanged.
        /// </summary>
        public override DataTable _DataTable()
        {
            string lcSelect = string.Empty;

            DataTable dtbConsulta = new DataTable();

            // Single grouping level on agencia with footer label "Agencia"; InformeMaquillado
            // later recognises its header and total rows.
            List<string> columnasAgrupar = new List<string>();
            List<string> columnasPie = new List<string>();


            columnasAgrupar.Add("agencia");
            columnasPie.Add("Agencia");

            // Quantities and amounts are COALESCEd to 0 so the sums have no nulls. The LEFT JOINs
            // keep ENVIOETI rows that have no matching delivery note, currency or agency. The
            // ORDER BY starts with agencia so each agency's rows are contiguous for grouping.
            lcSelect = " SELECT e.agencia as agencia,e.contador as reparto, e.letra as serie, e.numero as albaran, c.fecha as f_albaran, e.codigocli as codigo, e.cliente as cliente, " + nlnea
                + " e.poblacion as poblacion, e.recogida as f_recogida, e.acabado as f_acabado, COALESCE(e.bultos,0) as bultos, COALESCE(e.peso,0) as osep, COALESCE(e.coste,0) as coste, "
                + Divisa._ObtenerSqlDivisa("m", "divisa") + ", " + nlnea
                + " COALESCE(c.importe,0) as importe, COALESCE(c.impdivisa,0) as divisa_importe, " + nlnea
                + " a.nombre as nombre_agencia " + nlnea
                + " FROM " + DB.SQLDatabase("GESTION", BD.Tablas.ENVIOETI.ToString()) + " e " + nlnea
                + " LEFT JOIN " + DB.SQLDatabase("GESTION", BD.Tablas.C_ALBVEN.ToString()) + " c " + nlnea
                + "    ON c.Empresa = e.Empresa " + nlnea
                + "    AND c.Numero = e.Numero " + nlnea
                + "    AND c.Letra = e.Letra " + nlnea
                + " LEFT JOIN " + DB.SQLDatabase("GESTION", BD.Tablas.MONEDA.ToString()) + " m ON c.divisa = m.codigo " + nlnea
                + " LEFT JOIN " + DB.SQLDatabase("GESTION", BD.Tablas.AGENCIA.ToString()) + " a ON e.agencia = a.codigo " + nlnea
                + " WHERE " + EW_GLOBAL._Consolida("e.empresa", false, false, "") + nlnea
                + _DivisaConfig.ObtenerFiltroDivisa(BD.Campos.DIVISA.ToString(), "c") + nlnea
                + _Filtro_String(_Filtros, _Tipo_Filtro_String.Agencia, "e", "agencia", _Operador_Condicional.And, false) + nlnea
                + _Filtro_Fecha(_Filtros, _Tipo_Filtro_Fecha.Fecha, "e", BD.Campos.FECHA.ToString(), _Operador_Condicional.And)
                + " ORDER BY e.agencia, e.contador, e.numero ";

            // Fills dtbConsulta through the ref parameter.
            DB.SQLExec(lcSelect, ref dtbConsulta);


            if (dtbConsulta.Rows.Count > 0)
            {
                // divisa_importe is summed only when one specific currency is chosen and it equals
                // the company currency wc_moneda; every other case totals bultos, osep, coste and
                // importe only.
                if (_DivisaConfig._DivisaEspecifica && !_DivisaConfig._DivisaTodas)
                {
                    if (_DivisaConfig._DivisaCodigo == Convert.ToString(EW_GLOBAL._GetVariable(BD.VariablesDocumentos.wc_moneda.ToString())).Trim())
                        dtbConsulta = ExtensionesListados.__Agrupar(dtbConsulta, columnasAgrupar, columnasPie, new List<string>() { "bultos", "osep", "coste", "importe", "divisa_importe" }, true, "codigo", false);
                    else
                        dtbConsulta = ExtensionesListados.__Agrupar(dtbConsulta, columnasAgrupar, columnasPie, new List<string>() { "bultos", "osep", "coste", "importe" }, true, "codigo", false);
                }
                else
                    dtbConsulta = ExtensionesListados.__Agrupar(dtbConsulta, columnasAgrupar, columnasPie, new List<string>() { "bultos", "osep", "coste", "importe" }, true, "codigo", false);
            }

            if (dtbConsulta.Rows.Count > 0)
                return InformeMaquillado(dtbConsulta);
            else
                return dtbConsulta;
        }

        public override string _ReportFile
        {
            get
            {
                return "list_hojas_ruta.report";
            }
        }

        public override List<string> _ReportColumns
        {
            get
            {
                // Rebuilt on every read. It links report columns to their source table and field:
                // serie and albaran are tied to reparto through _Relacion, while codigo and
                // codtitulo point at the client and agency tables with _Empresa false.
                _dicDefEntidades = new Dictionary<string, IDefEntidad>();
                _dicDefEntidades.Add("reparto", new DefEntidad { _DB = BD.AliasDB.GESTION.ToString(), _Tabla = BD.Tablas.ENVIOETI.ToString(), _Campo = BD.Campos.CONTADOR.ToString(), _Relacion = "", _Empresa = true });
                _dicDefEntidades.Add("serie", new DefEntidad { _DB = BD.AliasDB.GESTION.ToString(), _Tabla = BD.Tablas.ENVIOETI.ToString(), _Campo = BD.Campos.LETRA.ToString(), _Relacion = "reparto", _Empresa = true });
                _dicDefEntidades.Add("albaran", new DefEntidad 
                {
                    _lisEntidades = new List<IDefEntidad> 
                    { 
                        new DefEntidad 
                        { 
                            _DB = BD.AliasDB.GESTION.ToString(), 
                            _Tabla = BD.Tablas.ENVIOETI.ToString(), 
                            _Campo = BD.Campos.NUMERO.ToString(), 
                            _Relacion = "reparto", 
                            _Empresa = true 
                        } 
                    }
                });
                _dicDefEntidades.Add("codigo", new DefEntidad { _DB = BD.AliasDB.GESTION.ToString(), _Tabla = BD.Tablas.CLIENTES.ToString(), _Campo = BD.Campos.CODIGO.ToString(), _Relacion = "", _Empresa = false });
                _dicDefEntidades.Add("codtitulo", new DefEntidad { _DB = BD.AliasDB.GESTION.ToString(), _Tabla = BD.Tablas.AGENCIA.ToString(), _Campo = BD.Campos.CODIGO.ToString(), _Relacion = "", _Empresa = false });

                List<string> lilResult = new List<string>() { "reparto", "serie", "albaran", "f_albaran", "codigo", "cliente", "poblacion",  "f_recogida", 
                                                                "f_acabado", "bultos", "osep", "coste"};
                lilResult.Add("importe");

                // Mirrors _SetColumnCaptions. With all currencies both divisa_importe and divisa
                // are added, because that case also makes divisaEmpresaEnSeleccion false.
                if (!divisaEmpresaEnSeleccion())
                    lilResult.Add("divisa_importe");

                if (_DivisaConfig._DivisaTodas)
                    lilResult.Add("divisa");

                return lilResult;
            }
        }

        public override void _SetColumnMasks()
        {
            // Masks are attached only when there are rows. ExtendedProperties.Add throws on a key
            // that is already present, so this can run only once per results table.
            if (_Resultados.Rows.Count > 0)
            {
                if (_Resultados.Columns.Contains("importe"))
                    _Resultados.Columns["importe"].ExtendedProperties.Add("Mascara", _Mascara_Importe);
                if (_Resultados.Columns.Contains("divisa_importe"))
                    _Resultados.Columns["divisa_importe"].ExtendedProperties.Add("Mascara", _DivisaConfig._DivisaMascaraImporte);
                if (_Resultados.Columns.Contains("osep"))
                    _Resultados.Columns["osep"].ExtendedProperties.Add("Mascara", _Mascara_Peso);

                base._SetColumnMasks();
            }
        }

        public override Dictionary<string, string> _NavigateButtons
        {
            get
            {
                // A new dictionary is built on each read, so a value passed to the setter is
                // stored by the base but never returned here.
                return new Dictionary<string, string>()
                {
                    {"Envioetis","Ver envío"}
                };
            }
            set
            {
                base._NavigateButtons = value;
            }
        }

        public override void _Navigate(string tcKeyNavigate, DataRow trRow)
        {
            // Nothing is opened when no row is given.
            if (trRow == null)
                return;

            switch (tcKeyNavigate)
            {
                case "Envioetis":
                    // A blank reparto skips navigation, as on the empty spacer rows
                    // InformeMaquillado inserts, where DBNull converts to an empty string.
                    string lcReparto = Convert.ToString(trRow["reparto"]);
                    if (!string.IsNullOrWhiteSpace(lcReparto))
                    {
                        Pantalla lePantallaId = Pantalla.Envioetis;
                        // Keys go in this order: current company code, then reparto.
                        List<string> lilClaves = new List<string>();
                        lilClaves.Add(EW_GLOBAL._Empresa._Codigo);
                        lilClaves.Add(lcReparto);
                        _Navegar(lePantallaId, lilClaves);
                    }
                    break;
            }
        }

        /// <summary>
        /// Walks the grouped rows once, keeping their order, and relabels the rows the grouping
        /// added. A header (blank column 0, column 5 containing " - ") becomes "AGENCIA:" plus the
        /// code. An agency footer starting "TOTAL " becomes "TOTAL AGENCIA: code" and is followed
        /// by an empty spacer row. A "TOTAL FINAL" row becomes "TOTAL GENERAL:". Changed arrays are
        /// assigned back through ItemArray, because ItemArray returns a copy.
        /// </summary>
        private DataTable InformeMaquillado(DataTable consultAgrupada)
        {
            List<DataRow> rowsToAdd = new List<DataRow>();

            // last requests a spacer row after the current one; addPie holds a header's values
            // until the next row supplies the rest of its label.
            bool last = false;
            object[] addPie = null;

            foreach (DataRow row in consultAgrupada.Rows)
            {
                if (addPie != null)
                {
                    // Completes the previous header. The value three places from the end of this
                    // row is appended after "code - ", and the array is written back into that
                    // header, which is the last row queued. A table that ends on a header leaves
                    // it as "code - ".
                    addPie[6] = (string)addPie[6] + row.ItemArray[(row.ItemArray.Length - 3)].ToString().Trim();
                    rowsToAdd.Last().ItemArray = addPie;
                    addPie = null;
                }

                // Only a blank first column together with text in column 5 marks a grouping row;
                // ordinary data rows pass through untouched.
                if (string.IsNullOrWhiteSpace(row.ItemArray[0].ToString()) && !string.IsNullOrWhiteSpace(row.ItemArray[5].ToString()))
                {
                    addPie = row.ItemArray;
                    int i = addPie[5].ToString().IndexOf(" - ");
                    if (i >= 0) 
                    {
                        // The first six characters are read only when the text is long enough, so
                        // a short label cannot make Substring throw.
                        string s = ("TOTAL ".Length > addPie[5].ToString().Length ? "" : addPie[5].ToString().Substring(0, "TOTAL ".Length));
                        if (s.Equals("TOTAL "))
                        {
                            // For "TOTAL 01 - A", i is 8 and Substring(6, 2) gives "01", so column
                            // 6 becomes "TOTAL AGENCIA: 01".
                            addPie[6] = "TOTAL AGENCIA: " + (addPie[5].ToString().Substring("TOTAL ".Length, (i - "TOTAL ".Length)));
                            addPie[5] = "";
                            row.ItemArray = addPie;
                            last = true;
                            addPie = null;
                        }
                        else
                        {
                            // For "01 - A", i is 2 and column 6 becomes "01 - "; addPie stays set
                            // so the next row completes the label.
                            addPie[6] = addPie[5].ToString().Substring(0, i).Trim() + " - ";
                            addPie[5] = "AGENCIA:";
                            row.ItemArray = addPie;

                        }
                    }
                    else 
                    {
                        // Without " - ", only the grand total is relabelled; any other such row is
                        // left as it was.
                        if (addPie[5].ToString().Trim().Equals("TOTAL FINAL"))
                        { 
                            addPie[6] = "TOTAL GENERAL:";
                            addPie[5] = "";
                            row.ItemArray = addPie;
                        }
                        addPie = null;
                    }
                }

                rowsToAdd.Add(row);

                if (last)
                {
                    last = false;
                    // NewRow creates a detached row with the table's columns; it is only queued
                    // here and becomes part of the result through CopyToDataTable.
                    rowsToAdd.Add(consultAgrupada.NewRow());
                }
            }

            // CopyToDataTable throws on an empty sequence, hence the explicit empty table.
            if (rowsToAdd.Count() > 0)
                return rowsToAdd.CopyToDataTable<DataRow>();
            else
                return new DataTable();
        }

        /// <summary>
        /// True only when the selected code equals the trimmed company currency variable wc_moneda
        /// and the all-currencies option is off; captions and columns use its negation to decide on
        /// divisa_importe.
        /// </summary>
        private bool divisaEmpresaEnSeleccion()
        {
            return (_DivisaConfig._DivisaCodigo == Convert.ToString(EW_GLOBAL._GetVariable(BD.VariablesDocumentos.wc_moneda.ToString())).Trim() && !_DivisaConfig._DivisaTodas);
        }

        #endregion
    }
}
