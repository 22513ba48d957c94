/*
 * Lists purchase lines from the parent detail query, newest first and without article columns.
 * When a previous exercise is found, the query covers it and the current exercise. _DataTable
 * widens the exercise range, reshapes the table and renames discounts. Captions, masks and widths
 * then work on the stored results, and the coste caption gets currency wording when another
 * currency is shown.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using log4net;
using brinoria.ewbase;

namespace brinoria.listados.Listados
{
    public class UltimosPreciosCompra : ComprasProveedorDetalle
    {
        public override DataTable _DataTable()
        {
            string lcEjercicio = "";
            // Looks up the anterior value for the current wc_any year in the COMUNES ejercici
            // table; a blank result leaves _Ejercicios as it was.
            lcEjercicio = brinoria.db.DB.SQLValor("ejercici", "[any]", Convert.ToString(brinoria.@global.EW_GLOBAL._GetVariable("wc_any")), "anterior", "COMUNES").ToString().Trim();

            if (lcEjercicio != "")
            {
                this._Ejercicios = new string[] { lcEjercicio, brinoria.db.DB.Ejercicio_EW };
            }

            DataTable ldtResul = new DataTable();
            ldtResul = base._DataTable();

            ldtResul.Columns.Remove("articulo");
            ldtResul.Columns.Remove("definicion");

            DataView dvView = ldtResul.DefaultView;
            dvView.Sort = "fecha desc, documento desc";
            // ToTable copies the rows in view order, so the returned table itself is ordered by
            // fecha and then documento, both descending.
            ldtResul = dvView.ToTable();

            // EJERCICIO and tipo_iva are dropped only when present.
            if (ldtResul.Columns.Contains("EJERCICIO"))
            {
                ldtResul.Columns.Remove("EJERCICIO");
            }

            if (ldtResul.Columns.Contains("tipo_iva"))
            {
                ldtResul.Columns.Remove("tipo_iva");
            }

            // Ascending renames free each old name just before the next column takes it, leaving
            // dto1 to dto6 consecutive.
            ldtResul.Columns["dto4"].ColumnName = "dto3";
            ldtResul.Columns["dto5"].ColumnName = "dto4";
            ldtResul.Columns["dto6"].ColumnName = "dto5";
            ldtResul.Columns["dto7"].ColumnName = "dto6";            

            return ldtResul;
        }

        public override void _SetColumnCaptions(Dictionary<string, string> tldTranslate = null)
        {            
            Dictionary<string, string> ldicTraslate = new Dictionary<string, string>();

            ldicTraslate = new Dictionary<string, string>()
            {
                { "documento", "Albarán" }
            };

            // When all currencies are chosen, or a specific one other than the company's, the
            // coste caption shows the company currency symbol.
            if (_DivisaConfig._DivisaEspecifica && _DivisaConfig._DivisaCodigo != ((Divisa)brinoria.@global.EW_GLOBAL._Moneda)._Codigo || _DivisaConfig._DivisaTodas)
            {
                ldicTraslate.Add("coste", "@ Coste (" + ((Divisa)brinoria.@global.EW_GLOBAL._Moneda)._ObtenerSimboloDivisa() + ")");
            }

            base._SetColumnCaptions(ldicTraslate);
        }

        public override void _SetColumnMasks()
        {
            if (this._Resultados == null)
                return;

            // Only coste gets the general price mask here; the base sets the other masks.
            foreach (DataColumn ldtColumn in this._Resultados.Columns)
            {
                if(ldtColumn.ColumnName.ToString().Trim() == "coste")
                {
                    ldtColumn.ExtendedProperties.Add("Mascara", this._Mascara_Precios);
                }
            }

            base._SetColumnMasks();
        }

        public override List<string> _ReportColumns
        {
            get
            {
                return new List<string>() { "documento", "fecha", "almacen", "talla", "color", "coste", "peso", "cajas", "unidades", "precio", "divisa", "divisa_precio", "dto1", "dto2","dto3", "dto4", "dto5", "dto6", "importe", "divisa_importe" };                
            }
        }

        public override void _SetColumnWidth(Dictionary<string, int> tldTranslate = null)
        {            
            if (this._Resultados == null)
                return;

            tldTranslate = new Dictionary<string, int>();
            tldTranslate.Add("documento", 70);           

            // Only documento gets a width, set directly as an extended property.
            foreach (DataColumn ldtColumn in this._Resultados.Columns)
            {
                if (tldTranslate.ContainsKey(ldtColumn.ColumnName.ToLower().Trim()))
                {
                    ldtColumn.ExtendedProperties.Add("Width", tldTranslate[ldtColumn.ColumnName.ToLower().Trim()]);
                }
            }
        }
    }
}
