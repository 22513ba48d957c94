/*
 * Defines the formula listing: its report columns and captions, number masks for quantity and
 * amount columns, and the query that produces its rows. _DataTable reads each formula header with
 * its article and detail lines, filtered by brand, family, subfamily and article. It groups the
 * rows by article and sums importe. It then rearranges the text so the formula name appears only
 * on the bold rows and, for those with an amount, in the componente column.
 */
using System.Linq;
using System.Collections.Generic;
using brinoria.db;
using System.Data;
using brinoria.@global;
using brinoria.listados.Clases;
using System;

namespace gardenix.trazabilidad.Negocio.Listados
{
    public class Formulas : brinoria.listados.Clases.Listados
    {
        public override List<string> _ReportColumns
        {
            get
            {
                // A new list is built on each call, so a caller can change it without affecting
                // later calls.
                return new List<string>(new string[] { "articulo",
                                                       "componente",
                                                     "tipo",
                                                     "cantidad",
                                                     "ultimocoste",
                                                     "importe"
                });
            }
        }

        public override void _SetColumnCaptions(Dictionary<string, string> tldTranslate = null)
        {
            Dictionary<string, string> _dtl = new Dictionary<string, string>
            {
                {"articulo","Artículo fórmula"},
                {"componente","Componente"},
                {"tipo","Tipo"},
                {"cantidad","Cantidad"},
                {"ultimocoste","Último coste"},
                {"importe","Importe"}
            };

            base._SetColumnCaptions(_dtl);

        }

        public override void _SetColumnMasks()
        {
            // Masks are attached to the result table's columns, so there is nothing to do before a
            // result exists.
            if (this._Resultados == null)
            {
                return;
            }

            // Recorremos todas las columnas
            foreach (DataColumn _Col in this._Resultados.Columns)
            {
          
                switch (_Col.ColumnName.ToString().ToLower().Trim())
                {
                    case "cantidad": _Col.ExtendedProperties.Add("Mascara", _Mascara_Unidades); break;
                    case "cost_ult1": _Col.ExtendedProperties.Add("Mascara", _Mascara_Importe); break;
                    case "importe": _Col.ExtendedProperties.Add("Mascara", _Mascara_Importe); break;
                }

            }
            base._SetColumnMasks();

        }

        public override string _ReportFile
        {
            get
            {
                return "list_formulas.report";
            }

        }

        public override DataTable _DataTable()
        {

            DataTable dt = new DataTable();

            // Filtros
            string WHERE = string.Empty;
            WHERE += this._Filtro_String(this._Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.Marca, "ARTICULO", "marca");
            WHERE += this._Filtro_String(this._Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.Familia, "ARTICULO", "familia");
            WHERE += this._Filtro_String(this._Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.Subfamilia, "ARTICULO", "subfamilia");
            WHERE += this._Filtro_String(this._Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.Articulo, "ARTICULO", "codigo");



            // The INNER JOIN on ARTICULO lets the article filters apply and drops headers without
            // a matching article; the LEFT JOIN on D_FORMUL keeps formulas that have no lines,
            // with null component fields. Ordering by article and then LINIA keeps each formula's
            // lines together and in line order.
            if (DB.SQLExec("SELECT C_FORMUL.EMPRESA, RTRIM(LTRIM(C_FORMUL.articulo))+' '+RTRIM(LTRIM(C_FORMUL.nombre)) as articulo, " + Environment.NewLine +
                           "       RTRIM(LTRIM(D_FORMUL.articulo))+' '+RTRIM(LTRIM(D_FORMUL.nombre)) as componente, " + Environment.NewLine +
                           "       (CASE D_FORMUL.TIPO WHEN '*' THEN 'Unidades' ELSE 'Porcentaje' END) AS tipo, " + Environment.NewLine +
                           "       D_FORMUL.CANTIDAD as cantidad, D_FORMUL.LINIA, D_FORMUL.COST_ULT1 as ultimocoste, D_FORMUL.importe " + Environment.NewLine +
                           "FROM " + DB.SQLDatabase("LOTES", "C_FORMUL") + " C_FORMUL " + Environment.NewLine +

                           "INNER JOIN " + DB.SQLDatabase("GESTION", "ARTICULO") + " ARTICULO ON ARTICULO.CODIGO = C_FORMUL.ARTICULO " + Environment.NewLine +

                           "LEFT JOIN " + DB.SQLDatabase("LOTES", "D_FORMUL") + " D_FORMUL " + Environment.NewLine +
                           "      ON C_FORMUL.EMPRESA = D_FORMUL.EMPRESA AND C_FORMUL.ARTICULO = D_FORMUL.FORMULA " + Environment.NewLine +

                           "WHERE " + EW_GLOBAL._Consolida("C_FORMUL.Empresa") +
                                                                    " " + WHERE + " " + Environment.NewLine +
                           "ORDER BY C_FORMUL.ARTICULO, D_FORMUL.LINIA ", out dt) && dt.Rows.Count > 0)
            {

                // Groups by article and sums "importe", adding bold rows for the group headers and totals.
                dt = dt.__Agrupar("articulo", "articulo", new List<string> { "importe" });

                // Field<bool?> makes a null bold value count as not bold.
                var rowsBolds = dt.AsEnumerable().Cast<DataRow>().Where(r => r.Field<bool?>("bold").Equals(true)).ToList();



                // Detail rows lose the article text so the formula name is shown only on the bold
                // rows.
                dt.AsEnumerable().Cast<DataRow>().Except(rowsBolds).ToList().ForEach(l => l.SetField("articulo", ""));

                // Only bold rows with a non-null importe are reworked; other bold rows keep their
                // article text.
                rowsBolds.Where(l => l.Field<decimal?>("importe") != null).ToList().ForEach(l =>
                {

                    // Splitting on '-': "X-Y" gives two parts and componente becomes "X"; text
                    // with no hyphen, or with two or more hyphens, is copied whole.
                    var _AntesAguion = Convert.ToString(l["articulo"]).Split('-');

                    // Solo tiene de resultado anterior al guion, el Artículo
                    if (_AntesAguion.Count() == 2)
                    {
                        l["componente"] = _AntesAguion[0];
                    }
                    // 1 indica el código del artículo, 2 es la descripción
                    else
                    {
                        l["componente"] = l["articulo"];
                    }

                    // Clearing articulo leaves the text only in the componente column for these
                    // rows.
                    l["articulo"] = "";

                });

            }

            // When the query fails or returns no rows, the table from SQLExec is returned without
            // grouping.
            return dt;

        }

    }
}
