/*
 * Builds the SQL WHERE fragments for the stock queries from the filter criteria kept in this
 * instance's fields, groups stock result tables with weighted average prices, and tracks whether
 * the criteria changed since the last snapshot. Each _PropertiesWhere variant first turns its
 * table aliases into the form " X.", then adds a company clause from EW_GLOBAL._Consolida in most
 * variants. It then either splices in _Condicion_Configurada or calls _PropertiesFiltro, which
 * uses _SplitLista to build IN lists. _HiHaCanvis compares the live criteria fields against the
 * copies that UpdateCanvis last stored in the matching properties.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlTypes;
using System.Linq;
using System.Text.RegularExpressions;
using brinoria.db;
using brinoria.@global;
using brinoria.interficies;
namespace velnetor
{
    public partial class Stock : IStock
    {
        #region Metodes

		/// <summary>
		/// Permet l'agrupació de la taula de resultat seleccionant els camps on ha d'agrupar.
		/// </summary>
		/// <param name="tdtDades">Taula a processar.</param>
		/// <param name="tlDetallAlamcen">Indica si es vol detall per Almacen.</param>
		/// <param name="tlDetallArticulo">Indica si es vol detall per Article.</param>
		/// <param name="tlDetallTalla">Indica si es vol detall per Talla.</param>
		/// <param name="tlDetallColor">Indica si es vol detall per Color</param>
		/// <param name="tcCampSuma">Camp a sumaritzar</param>
		private DataTable Agrupar(DataTable tdtDades, string tcCampSuma, bool tlDetallAlamcen, bool tlDetallArticulo, bool tlDetallTalla, bool tlDetallColor, bool tlColumnaTOTAL = false)
        {
            // The columns are added in a fixed order, optional key columns first and then the six
            // decimal columns, so the output schema depends only on the flags. A null or empty
            // input still returns this empty table with the full schema.
            DataTable tdtDest = new DataTable();

            // When requested, GRUPTOTAL is a constant grand-total label. The loop below never
            // assigns it, so every row gets the value through this default.
            if (tlColumnaTOTAL)
            {
                DataColumn loCol = tdtDest.Columns.Add("GRUPTOTAL", typeof(string));
                loCol.DefaultValue = "TOTAL";
            }
            if (tlDetallAlamcen)
            {
                // New rows start with a blank of _pwn_Almacen characters. For detailed columns the
                // loop overwrites that blank with the group key.
                tdtDest.Columns.Add("ALMACEN", typeof(string)).DefaultValue = new string(' ', _pwn_Almacen);
            }
            if (tlDetallArticulo)
            {
                tdtDest.Columns.Add("ARTICULO", typeof(string)).DefaultValue = new string(' ', _pwn_Articulo);
            }
            if (tlDetallTalla)
            {
                tdtDest.Columns.Add("TALLA", typeof(string)).DefaultValue = new string(' ', _pwn_Talla);
            }
            if (tlDetallColor)
            {
                tdtDest.Columns.Add("COLOR", typeof(string)).DefaultValue = new string(' ', _pwn_Color);
            }
            // The numeric columns default to 0, so a freshly created row already has valid
            // decimals before the averages are written.
            tdtDest.Columns.Add("TOTAL", typeof(decimal)).DefaultValue = 0;
            tdtDest.Columns.Add("PMCOMPRA", typeof(decimal)).DefaultValue = 0;
            tdtDest.Columns.Add("PMSTOCK", typeof(decimal)).DefaultValue = 0;
            tdtDest.Columns.Add("COST_ULT", typeof(decimal)).DefaultValue = 0;
            tdtDest.Columns.Add("PMCOMPRAUNI", typeof(decimal)).DefaultValue = 0;
            tdtDest.Columns.Add("PMSTOCKUNI", typeof(decimal)).DefaultValue = 0;

            // An empty input stops here with a table that has columns but no rows, so callers
            // never receive null.
            if (Equals(tdtDades, null)) return tdtDest;
            if (tdtDades.Rows.Count == 0) return tdtDest;

            // A dimension without detail takes the constant key "TOTAL", so every row collapses
            // along it. For example, with only warehouse detail there is one group per warehouse.
            // Sorting before grouping matters because LINQ grouping yields groups in the order
            // their first element appears, which makes the output rows come out ordered by key.
            // The input must contain every column read below as non-null decimals. Field<decimal>
            // throws on DBNull, and the tcCampSuma column is unboxed straight to decimal.
            var query = from row in tdtDades.AsEnumerable()
                        let alamcen = tlDetallAlamcen ? row.Field<string>("ALMACEN") : "TOTAL"
                        let articulo = tlDetallArticulo ? row.Field<string>("ARTICULO") : "TOTAL"
                        let talla = tlDetallTalla ? row.Field<string>("TALLA") : "TOTAL"
                        let color = tlDetallColor ? row.Field<string>("COLOR") : "TOTAL"
                        let gruptotal = "TOTAL"
                        orderby gruptotal, alamcen, articulo, talla, color
                        group row by new
                        {
                            gruptotal = gruptotal,
                            almacen = alamcen,
                            articulo = articulo,
                            talla = talla,
                            color = color
                        } into grouping
                        select new
                        {
                            // Each price is computed in two forms: the first row's value, kept as
                            // a fallback, and the sum of price times units, used for a
                            // unit-weighted average. The unit sums (pmstou, pmcomu, cost_ultu) are
                            // both the divisors and the values stored in the *UNI columns.
                            grouping.Key.gruptotal,
                            grouping.Key.almacen,
                            grouping.Key.articulo,
                            grouping.Key.talla,
                            grouping.Key.color,
                            pmsto = grouping.First().Field<decimal>("PMSTOCK"),
                            pmcom = grouping.First().Field<decimal>("PMCOMPRA"),
                            pmstot = grouping.Sum(r => r.Field<decimal>("PMSTOCK") * r.Field<decimal>("PMSTOCKUNI")),
                            pmcomt = grouping.Sum(r => r.Field<decimal>("PMCOMPRA") * r.Field<decimal>("UPACOMPRA")),
                            cost_ult = grouping.First().Field<decimal>("COST_ULT"),
                            cost_ultt = grouping.Sum(r => r.Field<decimal>("COST_ULT") * r.Field<decimal>("UPACOST_ULT")),
                            total = grouping.Sum(r => (decimal)r[tcCampSuma]),

                            pmstou = grouping.Sum(r => r.Field<decimal>("PMSTOCKUNI")),
                            pmcomu = grouping.Sum(r => r.Field<decimal>("UPACOMPRA")),
                            cost_ultu = grouping.Sum(r => r.Field<decimal>("UPACOST_ULT")),
                        };
            // Each query result becomes one output row. Only the key columns that exist in the
            // schema are written, which avoids writing to columns that were never added.
            foreach (var row in query)
            {
                DataRow lDr = tdtDest.NewRow();
                if (tlDetallAlamcen) lDr["ALMACEN"] = row.almacen;
                if (tlDetallArticulo) lDr["ARTICULO"] = row.articulo;
                if (tlDetallTalla) lDr["TALLA"] = row.talla;
                if (tlDetallColor) lDr["COLOR"] = row.color;
                lDr["TOTAL"] = row.total;

                // Only the stock and purchase unit totals are stored. The last-cost unit total
                // serves only as the divisor for COST_ULT.
                lDr["PMSTOCKUNI"] = row.pmstou;
                lDr["PMCOMPRAUNI"] = row.pmcomu;

                // Weighted average stock price. For example, rows with PMSTOCK 10 on 2 units and
                // 20 on 3 units give (20 + 60) / 5 = 16. If the units sum to zero the division
                // would fail, so the first row's price is used instead.
                if (row.pmstou != 0)
                {
                    lDr["PMSTOCK"] = row.pmstot / row.pmstou;
                }
                else
                {
                    lDr["PMSTOCK"] = row.pmsto;
                }

                // Same weighting for the purchase price, using UPACOMPRA as the units. On zero
                // units the first row's PMCOMPRA is kept.
                if (row.pmcomu != 0)
                {
                    lDr["PMCOMPRA"] = row.pmcomt / row.pmcomu;
                }
                else
                {
                    lDr["PMCOMPRA"] = row.pmcom;
                }

                // Same weighting for the last cost, using UPACOST_ULT as the units. On zero units
                // the first row's COST_ULT is kept.
                if (row.cost_ultu != 0)
                {
                    lDr["COST_ULT"] = row.cost_ultt / row.cost_ultu;
                }
                else
                {
                    lDr["COST_ULT"] = row.cost_ult;
                }

                tdtDest.Rows.Add(lDr);
            }

            return tdtDest;
        }

        /// <summary>
        /// Retorna el Where configurat segons los propietats de l'entitat.
        /// </summary>
        /// <param name="tcAliasCap">Alies per la taula de CAP</param>
        /// <param name="tcAliasLin">Alies per la taula de LIN</param>
        /// <param name="tcAlliasArticulo">Alies per la taula d'Articulo</param>
        /// <param name="tlConsultarStock">Consultar Stock</param>
        /// <param name="tcColAlmacen">El camp d'Almacén</param>
        /// <param name="tbFiltroEmpresa">Indica si es vol aplicar el filtre d'empresa</param>
        private string _PropertiesWhere(string tcAliasCap = "S", string tcAliasLin = "S", string tcAlliasArticulo = "A", bool tlConsultarStock = true, bool tlConsultarDocumentosStock = false, string tcColAlmacen = "ALMACEN", bool tbFiltroEmpresa = true, bool soloarticulosstock = true)
        {
            // The WHERE text starts as a single space, so an empty company clause still leaves a
            // whitespace-only string, which the check below detects.
            string lcWhere = " ";

            // Each alias is normalised to a leading space plus a trailing dot. For example, "S" or
            // " S. " becomes " S.", so "EMPRESA" can be appended directly. A null or empty alias
            // is left as it is, which leaves the column names unqualified.
            if (!string.IsNullOrWhiteSpace(tcAliasCap))
            {
                tcAliasCap = tcAliasCap.Trim();
                if (tcAliasCap.Substring(tcAliasCap.Length - 1, 1) != ".")
                {
                    tcAliasCap += ".";
                }
                tcAliasCap = " " + tcAliasCap;
            }
            if (!string.IsNullOrWhiteSpace(tcAliasLin))
            {
                tcAliasLin = tcAliasLin.Trim();
                if (tcAliasLin.Substring(tcAliasLin.Length - 1, 1) != ".")
                {
                    tcAliasLin += ".";
                }
                tcAliasLin = " " + tcAliasLin;
            }
            if (!string.IsNullOrWhiteSpace(tcAlliasArticulo))
            {
                tcAlliasArticulo = tcAlliasArticulo.Trim();
                if (tcAlliasArticulo.Substring(tcAlliasArticulo.Length - 1, 1) != ".")
                {
                    tcAlliasArticulo += ".";
                }
                tcAlliasArticulo = " " + tcAlliasArticulo;
            }

            // The company restriction comes from EW_GLOBAL._Consolida applied to the header
            // alias's EMPRESA column, using the stock-query flags.
            lcWhere += EW_GLOBAL._Consolida(tcAliasCap + "EMPRESA", tlConsultarStock, tlConsultarDocumentosStock, "");
            if (!tbFiltroEmpresa)
            {
                // Without the company filter, rows whose header has no company also pass, because
                // the clause is wrapped in parentheses together with an IS NULL alternative.
                lcWhere = string.Format("({0} OR {1}EMPRESA IS NULL )", lcWhere, tcAliasCap);
            }
            else if (string.IsNullOrWhiteSpace(lcWhere))
            {
                // " 1=1 " gives the later clauses, which all begin with " And ", a left operand
                // when there is no company clause.
                lcWhere = " 1=1 ";
            }

            // A configured condition replaces every property-based filter and the date limit. Its
            // alias_cabezera., alias_detalle. and alias_articulo. placeholders are rewritten to
            // the normalised aliases.
            if (!string.IsNullOrWhiteSpace(_Condicion_Configurada))
            {
                string lcCadena = _Condicion_Configurada;
                lcCadena = lcCadena.Replace("alias_cabezera.", tcAliasCap);
                lcCadena = lcCadena.Replace("alias_detalle.", tcAliasLin);
                lcCadena = lcCadena.Replace("alias_articulo.", tcAlliasArticulo);

                // When the warehouse column has a different name, references to ".ALMACEN" are
                // renamed case-insensitively. This happens only if the condition contains no FROM,
                // which leaves conditions holding a subquery untouched.
                if (tcColAlmacen != "ALMACEN" && !lcCadena.ToUpper().Contains("FROM"))
                {
                    lcCadena = Regex.Replace(lcCadena, ".ALMACEN", "." + tcColAlmacen, RegexOptions.IgnoreCase);
                }
                // The configured text is appended as it is, with no connector added, so it must
                // bring its own leading And.
                lcWhere += lcCadena;
            }
            else
            {
                // Without a configured condition, the range and list criteria are added by
                // _PropertiesFiltro. The date limit is then added, but only for calculation types
                // other than Stocks2 and only when a date is set.
                lcWhere = _PropertiesFiltro(tcAliasCap, tcAliasLin, tcAlliasArticulo, tcColAlmacen, lcWhere);

                if (_TipoCalculo != TipoCalculo.Stocks2 && _Fecha != null)
                {
                    lcWhere += " And " + tcAliasCap + "FECHA <= " + DB.SQLString(_Fecha, 0, ' ', false);
                }
            }

            // Restricts the results to articles whose STOCK column equals the literal DB.SQLString
            // produces for false. This applies whether or not a configured condition was used.
            if (soloarticulosstock)
            {
                lcWhere += " And " + tcAlliasArticulo + "STOCK = " + DB.SQLString(false, 0, ' ', false);

                if (!_lTieneModelos )//si no hay modelos no estan sombreados los articulos base y podemos aplicar el filtro de no sean modelo
                    lcWhere += " And " + tcAlliasArticulo + "MODELO = '' ";
            }
            return lcWhere;
        }

        /// <summary>
        /// Plasma en el Where las propiedades de Filtro que recibe.
        /// </summary>
        /// <param name="tcAliasCap">Alies per la taula de CAP</param>
        /// <param name="tcAliasLin">Alies per la taula de LIN</param>
        /// <param name="tcAlliasArticulo">Alies per la taula d'Articulo</param>
        /// <param name="tcColAlmacen">El camp d'Almacén</param>
        /// <param name="lcWhere">Cadena a concatenar el Where</param>
        private string _PropertiesFiltro(string tcAliasCap, string tcAliasLin, string tcAlliasArticulo, string tcColAlmacen, string lcWhere)
        {
            // Guarantees a left operand for the first " And " when the caller passes an empty or
            // whitespace-only WHERE.
            if (string.IsNullOrWhiteSpace(lcWhere))
            {
                lcWhere = " 1=1 ";
            }

            // An explicit warehouse list takes priority over the min/max range. The range is added
            // when at least one bound is non-blank. Both bounds are then written, each padded to
            // _pwn_Almacen by DB.SQLString.
            if (_Almacen_Lista.Count == 0)
            {
                if (!(string.IsNullOrWhiteSpace(_Almacen_Min) & string.IsNullOrWhiteSpace(_Almacen_Max)))
                {
                    lcWhere += " And " + tcAliasCap + tcColAlmacen + ">=" + DB.SQLString(_Almacen_Min, _pwn_Almacen, ' ', false)
                        + " And " + tcAliasCap + tcColAlmacen + "<=" + DB.SQLString(_Almacen_Max, _pwn_Almacen, ' ', false);
                }
            }
            else
            {
                lcWhere += " And " + tcAliasCap + tcColAlmacen + " IN (" + _SplitLista(_Almacen_Lista) + ") ";
            }
            // Detail lines with a blank article code are always excluded, whatever the other
            // criteria are.
            lcWhere += " And " + tcAliasLin + "ARTICULO<>''";

            // Article filter: a list becomes an IN clause. Otherwise, equal bounds become a single
            // equality test and different bounds become an inclusive range.
            if (_Articulo_Lista.Count == 0)
            {
                if (!string.IsNullOrWhiteSpace(_Articulo_Min) || !string.IsNullOrWhiteSpace(_Articulo_Max))
                {
                    if (_Articulo_Min.Equals(_Articulo_Max))
                    {
                        lcWhere += " And " + tcAliasLin + "ARTICULO = " + DB.SQLString(_Articulo_Min, _pwn_Articulo, ' ', false);
                    }
                    else
                    {
                        lcWhere += " And " + tcAliasLin + "ARTICULO>=" + DB.SQLString(_Articulo_Min, _pwn_Articulo, ' ', false)
                            + " And " + tcAliasLin + "ARTICULO<=" + DB.SQLString(_Articulo_Max, _pwn_Articulo, ' ', false);
                    }
                }
            }
            else
            {
                lcWhere += " And " + tcAliasLin + "ARTICULO IN (" + _SplitLista(_Articulo_Lista) + ") ";
            }
            // Size and colour have no list form. Equal bounds give an equality test, otherwise an
            // inclusive range. They apply to the detail alias, while family, subfamily and brand
            // below apply to the article alias.
            if (!(string.IsNullOrWhiteSpace(_Talla_Min) & string.IsNullOrWhiteSpace(_Talla_Max)))
            {
                if (_Talla_Min.Equals(_Talla_Max))
                {
                    lcWhere += " And " + tcAliasLin + "TALLA = " + DB.SQLString(_Talla_Min, _pwn_Talla, ' ', false);
                }
                else
                {
                    lcWhere += " And " + tcAliasLin + "TALLA >= " + DB.SQLString(_Talla_Min, _pwn_Talla, ' ', false)
                        + " And " + tcAliasLin + "TALLA <= " + DB.SQLString(_Talla_Max, _pwn_Talla, ' ', false);
                }
            }
            if (!(string.IsNullOrWhiteSpace(_Color_Min) & string.IsNullOrWhiteSpace(_Color_Max)))
            {
                if (_Color_Min.Equals(_Color_Max))
                {
                    lcWhere += " And " + tcAliasLin + "COLOR = " + DB.SQLString(_Color_Min, _pwn_Color, ' ', false);
                }
                else
                {
                    lcWhere += " And " + tcAliasLin + "COLOR >= " + DB.SQLString(_Color_Min, _pwn_Color, ' ', false)
                        + " And " + tcAliasLin + "COLOR <= " + DB.SQLString(_Color_Max, _pwn_Color, ' ', false);
                }
            }
            // Family, subfamily and brand follow the same rule as the warehouse: a list wins over
            // the range, and the range has no equality shortcut.
            if (_Familia_Lista.Count == 0)
            {
                if (!(string.IsNullOrWhiteSpace(_Familia_Min) & string.IsNullOrWhiteSpace(_Familia_Max)))
                {
                    lcWhere += " And " + tcAlliasArticulo + "FAMILIA>=" + DB.SQLString(_Familia_Min, _pwn_Familias, ' ', false)
                    + " And " + tcAlliasArticulo + "FAMILIA<=" + DB.SQLString(_Familia_Max, _pwn_Familias, ' ', false);
                }
            }
            else
            {
                lcWhere += " And " + tcAlliasArticulo + "FAMILIA IN (" + _SplitLista(_Familia_Lista) + ") ";
            }
            if (_Subfamilia_Lista.Count == 0)
            {
                if (!(string.IsNullOrWhiteSpace(_Subfamilia_Min) & string.IsNullOrWhiteSpace(_Subfamilia_Max)))
                {
                    lcWhere += " And " + tcAlliasArticulo + "SUBFAMILIA>=" + DB.SQLString(_Subfamilia_Min, _pwn_SubFamilia, ' ', false)
                    + " And " + tcAlliasArticulo + "SUBFAMILIA<=" + DB.SQLString(_Subfamilia_Max, _pwn_SubFamilia, ' ', false);
                }
            }
            else
            {
                lcWhere += " And " + tcAlliasArticulo + "SUBFAMILIA IN (" + _SplitLista(_Subfamilia_Lista) + ") ";
            }
            if (_Marca_Lista.Count == 0)
            {
                if (!(string.IsNullOrWhiteSpace(_Marca_Min) & string.IsNullOrWhiteSpace(_Marca_Max)))
                {
                    lcWhere += " And " + tcAlliasArticulo + "MARCA>=" + DB.SQLString(_Marca_Min, _pwn_Marcas, ' ', false)
                    + " And " + tcAlliasArticulo + "MARCA<=" + DB.SQLString(_Marca_Max, _pwn_Marcas, ' ', false);
                }
            }
            else
            {
                lcWhere += " And " + tcAlliasArticulo + "MARCA IN (" + _SplitLista(_Marca_Lista) + ") ";
            }

            return lcWhere;
        }

        /// <summary>
        /// Concatena los valores de una lista separados por comas
        /// </summary>
        /// <param name="toLista">Lista a concatenar</param>
        private string _SplitLista(List<string> toLista)
        {
            // Returns an empty string for an empty list. The callers here only call it when the
            // list has at least one item.
            string lcResultado = string.Empty;
            string lcComa = string.Empty;
            foreach (string lcItem in toLista)
            {
                // Each item is quoted and its single quotes are doubled, and a null item becomes
                // an empty literal. For example, ["O'K", null] gives 'O''K',''.
                lcResultado += lcComa + "'" + (lcItem ?? string.Empty).Replace("'", "''") + "'";
                lcComa = ",";
            }
            return lcResultado;
        }

        /// <summary>
        /// Retorna el Where configurat segons los propietats de l'entitat.
        /// </summary>
        /// <param name="tcAliasCap">Alies per la taula de CAP</param>
        /// <param name="tcAliasLin">Alies per la taula de LIN</param>
        /// <param name="tcAlliasArticulo">Alies per la taula d'Articulo</param>
        /// <param name="tlConsultarStock">Consultar Stock</param>
        /// <param name="tcColAlmacen">El camp d'Almacén</param>
        /// <param name="tbFiltroEmpresa">Indica si es vol aplicar el filtre d'empresa</param>
        private string _PropertiesWhereLotes(string tcAliasCap = "S", string tcAliasLin = "S", string tcAlliasArticulo = "A", bool tlConsultarStock = true, bool tlConsultarDocumentosStock = false, string tcColAlmacen = "ALMACEN", bool tbFiltroEmpresa = true)
        {
            // This is the lot variant of _PropertiesWhere. It has no " 1=1 " fallback after the
            // company clause, no warehouse column renaming and no date limit.
            string lcWhere = " ";

            if (!string.IsNullOrWhiteSpace(tcAliasCap))
            {
                tcAliasCap = tcAliasCap.Trim();
                if (tcAliasCap.Substring(tcAliasCap.Length - 1, 1) != ".")
                {
                    tcAliasCap += ".";
                }
                tcAliasCap = " " + tcAliasCap;
            }
            if (!string.IsNullOrWhiteSpace(tcAliasLin))
            {
                tcAliasLin = tcAliasLin.Trim();
                if (tcAliasLin.Substring(tcAliasLin.Length - 1, 1) != ".")
                {
                    tcAliasLin += ".";
                }
                tcAliasLin = " " + tcAliasLin;
            }
            if (!string.IsNullOrWhiteSpace(tcAlliasArticulo))
            {
                tcAlliasArticulo = tcAlliasArticulo.Trim();
                if (tcAlliasArticulo.Substring(tcAlliasArticulo.Length - 1, 1) != ".")
                {
                    tcAlliasArticulo += ".";
                }
                tcAlliasArticulo = " " + tcAlliasArticulo;
            }

            // Same company clause and optional IS NULL widening as in _PropertiesWhere.
            lcWhere += EW_GLOBAL._Consolida(tcAliasCap + "EMPRESA", tlConsultarStock, tlConsultarDocumentosStock, "");
            if (!tbFiltroEmpresa)
            {
                lcWhere = string.Format("({0} OR {1}EMPRESA IS NULL )", lcWhere, tcAliasCap);
            }

            // A configured condition is appended with its placeholders replaced but without the
            // ALMACEN renaming. In that case the STOCK/MODELO restriction below is not added
            // either.
            if (!string.IsNullOrWhiteSpace(_Condicion_Configurada))
            {
                string lcCadena = _Condicion_Configurada;
                lcCadena = lcCadena.Replace("alias_cabezera.", tcAliasCap);
                lcCadena = lcCadena.Replace("alias_detalle.", tcAliasLin);
                lcCadena = lcCadena.Replace("alias_articulo.", tcAlliasArticulo);
                lcWhere += lcCadena;
            }
            else
            {
                // On the property path, _PropertiesFiltro supplies " 1=1 " if the company clause
                // was empty. The stock flag and an empty MODELO are then always required.
                lcWhere = _PropertiesFiltro(tcAliasCap, tcAliasLin, tcAlliasArticulo, tcColAlmacen, lcWhere);
                lcWhere += " And " + tcAlliasArticulo + "STOCK = " + DB.SQLString(false, 0, ' ', false) + " And " + tcAlliasArticulo + "MODELO = ''";
            }

            return lcWhere;
        }

        /// <summary>
        /// Retorna el Where configurat segons los propietats de l'entitat.
        /// </summary>
        /// <param name="tcAliasCap">Alies per la taula de CAP</param>
        /// <param name="tcAliasLin">Alies per la taula de LIN</param>
        /// <param name="tcAlliasArticulo">Alies per la taula d'Articulo</param>
        /// <param name="tlConsultarStock">Consultar Stock</param>
        /// <param name="tcColAlmacen">El camp d'Almacén</param>
        private string _PropertiesWhereSeries(string tcAliasCap = "C", string tcAliasLin = "C", string tcAlliasArticulo = "A", bool tlConsultarStock = true, bool tlConsultarDocumentosStock = false, string tcColAlmacen = "ALMACEN")
        {
            // The series variant applies no company clause and ignores _Condicion_Configurada. It
            // always uses the property filters.
            string lcWhere = " ";

            if (!string.IsNullOrWhiteSpace(tcAliasCap))
            {
                tcAliasCap = tcAliasCap.Trim();
                if (tcAliasCap.Substring(tcAliasCap.Length - 1, 1) != ".")
                {
                    tcAliasCap += ".";
                }
                tcAliasCap = " " + tcAliasCap;
            }
            if (!string.IsNullOrWhiteSpace(tcAliasLin))
            {
                tcAliasLin = tcAliasLin.Trim();
                if (tcAliasLin.Substring(tcAliasLin.Length - 1, 1) != ".")
                {
                    tcAliasLin += ".";
                }
                tcAliasLin = " " + tcAliasLin;
            }
            if (!string.IsNullOrWhiteSpace(tcAlliasArticulo))
            {
                tcAlliasArticulo = tcAlliasArticulo.Trim();
                if (tcAlliasArticulo.Substring(tcAlliasArticulo.Length - 1, 1) != ".")
                {
                    tcAlliasArticulo += ".";
                }
                tcAlliasArticulo = " " + tcAlliasArticulo;
            }

            // The initial " " is whitespace, so _PropertiesFiltro replaces it with " 1=1 " before
            // adding its clauses.
            lcWhere = _PropertiesFiltro(tcAliasCap, tcAliasLin, tcAlliasArticulo, tcColAlmacen, lcWhere);
            lcWhere += " And " + tcAlliasArticulo + "STOCK = " + DB.SQLString(false, 0, ' ', false) + " And " + tcAlliasArticulo + "MODELO = ''";
            return lcWhere;
        }

        /// <summary>
        /// Retorna el Where configurat per a la càrrega de stocks de modelos
        /// </summary>
        /// <param name="tcAliasCap">Alies per la taula de CAP</param>
        /// <param name="tcAliasLin">Alies per la taula de LIN</param>
        /// <param name="tcAlliasArticulo">Alies per la taula d'Articulo</param>
        /// <param name="tlConsultarStock">Consultar Stock</param>
        /// <param name="tcColAlmacen">El camp d'Almacén</param>
        private string _PropertiesWhereModelos(string tcAliasCap = "C", string tcAliasLin = "C", string tcAlliasArticulo = "A", bool tlConsultarStock = true, bool tlConsultarDocumentosStock = false, string tcColAlmacen = "ALMACEN")
        {
            // The model variant mirrors the series one but selects articles that have a non-empty
            // MODELO.
            string lcWhere = " ";

            if (!string.IsNullOrWhiteSpace(tcAliasCap))
            {
                tcAliasCap = tcAliasCap.Trim();
                if (tcAliasCap.Substring(tcAliasCap.Length - 1, 1) != ".")
                {
                    tcAliasCap += ".";
                }
                tcAliasCap = " " + tcAliasCap;
            }
            if (!string.IsNullOrWhiteSpace(tcAliasLin))
            {
                tcAliasLin = tcAliasLin.Trim();
                if (tcAliasLin.Substring(tcAliasLin.Length - 1, 1) != ".")
                {
                    tcAliasLin += ".";
                }
                tcAliasLin = " " + tcAliasLin;
            }
            if (!string.IsNullOrWhiteSpace(tcAlliasArticulo))
            {
                tcAlliasArticulo = tcAlliasArticulo.Trim();
                if (tcAlliasArticulo.Substring(tcAlliasArticulo.Length - 1, 1) != ".")
                {
                    tcAlliasArticulo += ".";
                }
                tcAlliasArticulo = " " + tcAlliasArticulo;
            }

            // A company clause is added only together with a configured condition. It is built on
            // the detail alias's STOCKEMP column, not on EMPRESA.
            if (!string.IsNullOrWhiteSpace(_Condicion_Configurada))
            {
                string lcCadena = _Condicion_Configurada;
                lcCadena = lcCadena.Replace("alias_cabezera.", tcAliasCap);
                lcCadena = lcCadena.Replace("alias_detalle.", tcAliasLin);
                lcCadena = lcCadena.Replace("alias_articulo.", tcAlliasArticulo);
                // The company clause is appended before the configured text, so the configured
                // condition must start with its own connector.
                lcWhere += EW_GLOBAL._Consolida(tcAliasLin + "STOCKEMP", tlConsultarStock, tlConsultarDocumentosStock, "");
                lcWhere += lcCadena;
            }
            else
            {
                lcWhere = _PropertiesFiltro(tcAliasCap, tcAliasLin, tcAlliasArticulo, tcColAlmacen, lcWhere);
            }

            // Unlike the other variants, this one requires MODELO <> '', which keeps only model
            // articles. It applies on both branches.
            lcWhere += " And " + tcAlliasArticulo + "STOCK = " + DB.SQLString(false, 0, ' ', false) + " And " + tcAlliasArticulo + "MODELO <> '' ";
            return lcWhere;
        }

        private string _PropertiesWhereMontajes(string tcAliasCap = "S", string tcAliasLin = "S", string tcAlliasArticulo = "A", bool tlConsultarStock = true, bool tlConsultarDocumentosStock = false, string tcColAlmacen = "ALMACEN")
        {
            // The assembly variant never calls _PropertiesFiltro, so the warehouse, article, size,
            // colour, family, subfamily and brand criteria are not applied here. It uses only the
            // company clause, any configured condition and the article restriction.
            string lcWhere = " ";

            if (!string.IsNullOrWhiteSpace(tcAliasCap))
            {
                tcAliasCap = tcAliasCap.Trim();
                if (tcAliasCap.Substring(tcAliasCap.Length - 1, 1) != ".")
                {
                    tcAliasCap += ".";
                }
                tcAliasCap = " " + tcAliasCap;
            }
            if (!string.IsNullOrWhiteSpace(tcAliasLin))
            {
                tcAliasLin = tcAliasLin.Trim();
                if (tcAliasLin.Substring(tcAliasLin.Length - 1, 1) != ".")
                {
                    tcAliasLin += ".";
                }
                tcAliasLin = " " + tcAliasLin;
            }
            if (!string.IsNullOrWhiteSpace(tcAlliasArticulo))
            {
                tcAlliasArticulo = tcAlliasArticulo.Trim();
                if (tcAlliasArticulo.Substring(tcAlliasArticulo.Length - 1, 1) != ".")
                {
                    tcAlliasArticulo += ".";
                }
                tcAlliasArticulo = " " + tcAlliasArticulo;
            }

            // The company clause uses the header alias's STOCKEMP column, and it is added whether
            // or not a condition is configured.
            lcWhere += EW_GLOBAL._Consolida(tcAliasCap + "STOCKEMP", tlConsultarStock, tlConsultarDocumentosStock, "");
            if (!string.IsNullOrWhiteSpace(_Condicion_Configurada))
            {
                string lcCadena = _Condicion_Configurada;
                lcCadena = lcCadena.Replace("alias_cabezera.", tcAliasCap);
                lcCadena = lcCadena.Replace("alias_detalle.", tcAliasLin);
                lcCadena = lcCadena.Replace("alias_articulo.", tcAlliasArticulo);
                lcWhere += lcCadena;
            }

            // Always restricted to non-model articles whose STOCK column matches the false
            // literal.
            lcWhere += " And " + tcAlliasArticulo + "STOCK = " + DB.SQLString(false, 0, ' ', false) + " And " + tcAlliasArticulo + "MODELO = '' ";
            return lcWhere;
        }

        /// <summary>
        /// Comprova si han canviat els criteris.
        /// </summary>
        public bool _HiHaCanvis()
        {
            // Returns false only when every criterion equals its snapshot. The lists are compared
            // with ==, which compares references, so a list changed in place since the snapshot
            // still counts as unchanged. A null current list also counts as unchanged.
            if (_Almacen_Lista == null || _Almacen_Lista == Almacen_Lista)
            {
                if (_Almacen_Min == Almacen_Min && _Almacen_Max == Almacen_Max)
                {
                    if (_Articulo_Lista == null || _Articulo_Lista == Articulo_Lista)
                    {
                        if (_Articulo_Min == Articulo_Min && _Articulo_Max == Articulo_Max &&
                            _Color_Min == Color_Min && _Color_Max == Color_Max &&
                            _Talla_Min == Talla_Min && _Talla_Max == Talla_Max)
                        {
                            if (_Familia_Lista == null || _Familia_Lista == Familia_Lista)
                            {
                                if (_Familia_Min == Familia_Min && _Familia_Max == Familia_Max)
                                {

                                    if (_Subfamilia_Lista == null || _Subfamilia_Lista == Subfamilia_Lista)
                                    {
                                        if (_Subfamilia_Min == Subfamilia_Min && _Subfamilia_Max == Subfamilia_Max)
                                        {
                                            if (_Marca_Lista == null || _Marca_Lista == Marca_Lista)
                                            {
                                                if (_Marca_Min == Marca_Min && _Marca_Max == Marca_Max)
                                                {
                                                    // This is the only path that reports no change. It
                                                    // is reached only when every nested comparison
                                                    // holds.
                                                    return false;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // Any single mismatch, in lists or bounds, falls through to here and reports a change.
            return true;
        }

        /// <summary>
        /// Stores the current criteria as the snapshot that _HiHaCanvis compares against. Once this
        /// is called, _HiHaCanvis returns false until a criterion field changes. The lists are
        /// stored by reference, not copied.
        /// </summary>
        private void UpdateCanvis()
        {
            Almacen_Lista = _Almacen_Lista;
            Almacen_Min = _Almacen_Min;
            Almacen_Max = _Almacen_Max;

            Articulo_Lista = _Articulo_Lista;
            Articulo_Min = _Articulo_Min;
            Articulo_Max = _Articulo_Max;

            Color_Min = _Color_Min;
            Color_Max = _Color_Max;

            Talla_Min = _Talla_Min;
            Talla_Max = _Talla_Max;

            Familia_Lista = _Familia_Lista;
            Familia_Min = _Familia_Min;
            Familia_Max = _Familia_Max;

            Subfamilia_Lista = _Subfamilia_Lista;
            Subfamilia_Min = _Subfamilia_Min;
            Subfamilia_Max = _Subfamilia_Max;

            Marca_Lista = _Marca_Lista;
            Marca_Min = _Marca_Min;
            Marca_Max = _Marca_Max;
        }

        /// <summary>
        /// Retorna el stock en DataTable dels magatzems.
        /// </summary>
        public virtual void _GetStock()
        {
            // Delegates to _RefrescarStock with true. Because the method is virtual, derived
            // classes can replace this entry point.
            _RefrescarStock(true);
        }

        #endregion Metodes
    }
}
