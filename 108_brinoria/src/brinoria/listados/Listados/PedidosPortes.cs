/*
 * Produces the order freight listing from the inherited order query. The query is widened by the
 * cancelled or transferred choice, then reduced to one row per order that carries the order's
 * summed amounts and its freight. Freight is converted to or from VAT-included as required, and a
 * total adds the freight only when it is invoiced. Freight type and agency are shown as text, and
 * a totals row is added. _ReportColumns fixes the columns and entity links, the caption and mask
 * overrides dress the freight columns, and _Navigate opens the selected order.
 */
using brinoria.functions;
using brinoria.@global;
using brinoria.interficies;
using brinoria.listados.Clases;
using brinoria.objetos;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace brinoria.listados.Listados
{
    public class PedidosPortes : Pedidos
    {
        public override List<string> _ReportColumns
        {
            get
            {
                // Each read of this getter also replaces _dicDefEntidades, linking cliente, serie,
                // documento and codigo_agencia to their tables. documento is tied to serie through
                // _Relacion.
                _dicDefEntidades = new Dictionary<string, IDefEntidad>
                {
                   { "cliente", new Clases.DefEntidad { _DB = "GESTION", _Tabla = "CLIENTES", _Campo = "CODIGO", _Relacion = "", _Empresa = false } },
                   { "serie", new Clases.DefEntidad { _DB = "GESTION", _Tabla = "C_PEDIVE", _Campo = "LETRA", _Relacion = "", _Empresa = true } },
                   { "documento", new Clases.DefEntidad { _DB = "GESTION", _Tabla = "C_PEDIVE", _Campo = "NUMERO", _Relacion = "serie", _Empresa = true } },
                   { "codigo_agencia", new Clases.DefEntidad { _DB = "GESTION", _Tabla = "AGENCIA", _Campo = "CODIGO", _Relacion = "", _Empresa = false } }
                };

                List<string> lstColumns = new List<string>() { "cliente", "nombre_cliente", "serie", "documento", "divisa", "importe", "divisa_importe",
                                        "portes", "portesDiv", "total", "divisa_total", "tipo_porte", "codigo_agencia", "nombre_agencia" };

                // When one specific currency is selected and it equals the wc_moneda global,
                // portesDiv is dropped from the report. With all currencies selected, or a
                // different currency, it stays.
                if (!_DivisaConfig._DivisaTodas && _DivisaConfig._DivisaCodigo == Convert.ToString(EW_GLOBAL._GetVariable("wc_moneda")).Trim())
                    lstColumns.Remove("portesDiv");

                return lstColumns;
            }
        }

        public override void _SetColumnCaptions(Dictionary<string, string> tldTranslate = null)
        {
            // Only these four captions are supplied; the base method handles the rest. The
            // portesDiv caption is the translated word for freight followed by the currency symbol
            // in parentheses, prefixed with @.
            var ldtCaptions = new Dictionary<string, string>()
            {
                { "tipo_porte", "Tipo" },
                { "nombre_agencia", "Agencia" },
                { "codigo_agencia", "Código"},
                { "portesDiv", "@" + Translate._This._Get("Portes", "") + " (" + _DivisaConfig.ObtenerSimboloDivisa() + ")" }
            };
            base._SetColumnCaptions(ldtCaptions);
        }

        public override string _ReportFile
        {
            get { return "pedidosportes.opc1.report"; }
        }

        public override DataTable _DataTable()
        {
            DataTable ldtPedidosPortes = new DataTable();
            // Maps the nTodosCanceladosTr choice to options, and these are added before the base
            // query runs. 1 adds lCancelados, 2 asks for transferred orders, 3 for non-transferred
            // ones, and 0 or any other value adds nothing.
            switch (_Opcion_Entero("nTodosCanceladosTr", 0))
            {
                case 1:
                    _Opciones.Add("lCancelados", true);
                    break;
                case 2:
                    _Opciones.Add("lTraspasados", true);
                    break;
                case 3:
                    _Opciones.Add("lTraspasados", false);
                    break;
                default:
                    break;
            }

            ldtPedidosPortes = base._DataTable();

            // lIncluirpedidosconp decides whether orders with zero freight stay in the listing.
            bool llAlbCero = _Opcion_Logico("lIncluirpedidosconp", false);

            return _PedidosPortes(ldtPedidosPortes, llAlbCero);
        }

        private DataTable _PedidosPortes(DataTable tdtVentasDetalle, bool tlAlbPortCero = false)
        {

            DataTable ldtFinal = new DataTable();
            // llIvaInc says whether freight must be shown VAT-included, and each order's freight
            // is converted to match. With it false, freight of 121 stored VAT-included at 21%
            // becomes 121*100/121 = 100. With it true, freight of 100 stored without VAT becomes
            // 100*121/100 = 121. Freight already in the wanted form passes unchanged, and
            // portesDiv follows the same rule.
            bool llIvaInc = _AplicarIVAIncluido;

            // Unless zero-freight orders were requested, only rows with positive freight go on; a
            // row with portes 0 is dropped here.
            if (!tlAlbPortCero)
                tdtVentasDetalle = new DataView(tdtVentasDetalle) { RowFilter = "portes > 0" }.ToTable();

            // Collapses rows that are identical in every column, so a repeated line is not summed
            // twice into importe below.
            tdtVentasDetalle = tdtVentasDetalle.DefaultView.ToTable(distinct: true);

            // Groups by every order-level field, freight included. Each order therefore yields one
            // row whose importe and divisa_importe are the sums of its lines, while freight is
            // taken once and not summed. tipo_porte becomes a string here so it can later hold
            // text.
            var ldvFinal = tdtVentasDetalle.AsEnumerable()
                .GroupBy(item => new
                {
                    cliente = item.Field<string>("cliente"),
                    nombre_cliente = item.Field<string>("nombre_cliente"),
                    serie = item.Field<string>("serie"),
                    documento = item.Field<string>("documento"),
                    divisa = item.Field<string>("divisa"),
                    portes = item.Field<decimal>("portes"),
                    portesDiv = item.Field<decimal>("portesDiv"),
                    tipo_portes = item.Field<int>("tipo_porte").ToString(),
                    codigo_agencia = item.Field<string>("codigo_agencia"),
                    nombre_agencia = item.Field<string>("nombre_agencia"),
                    iva_portes = item.Field<decimal>("iva_portes"),
                    ivainc_portes = item.Field<int>("ivainc_portes"),
                    inc_fra_portes = item.Field<int>("inc_fra_portes")
                })
                .Select(g => new
                {
                    g.Key.cliente,
                    g.Key.nombre_cliente,
                    g.Key.serie,
                    g.Key.documento,
                    g.Key.divisa,
                    importe = g.Sum(y => y.Field<decimal>("importe")),
                    divisa_importe = g.Sum(y => y.Field<decimal>("divisa_importe")),
                    portes = (!llIvaInc)
                                        ? ((g.Key.ivainc_portes == 1) ? g.Key.portes * 100 / (g.Key.iva_portes + 100) : g.Key.portes)
                                        : ((g.Key.ivainc_portes == 1) ? g.Key.portes : g.Key.portes * (g.Key.iva_portes + 100) / 100),
                    portesDiv = (!llIvaInc)
                                        ? ((g.Key.ivainc_portes == 1) ? g.Key.portesDiv * 100 / (g.Key.iva_portes + 100) : g.Key.portesDiv)
                                        : ((g.Key.ivainc_portes == 1) ? g.Key.portesDiv : g.Key.portesDiv * (g.Key.iva_portes + 100) / 100),
                    tipo_porte = g.Key.tipo_portes,
                    g.Key.codigo_agencia,
                    g.Key.nombre_agencia,
                    g.Key.inc_fra_portes
                }).__CopyToDataTable().DefaultView;

            // Sorts by client, series and document; copying from the view fixes this order in the
            // table.
            ldvFinal.Sort = "cliente, serie, documento";
            ldtFinal = ldvFinal.ToTable();

            // Inserting total at 8 and divisa_total at 9 puts both right after portes and pushes
            // portesDiv behind them.
            ldtFinal.Columns.Add("total", typeof(decimal)).SetOrdinal(8);
            ldtFinal.Columns.Add("divisa_total", typeof(decimal)).SetOrdinal(9);
            foreach (DataRow dr in ldtFinal.Rows)
            {
                // Freight type 1 becomes DEBIDOS, 2 becomes PAGADOS, and any other value,
                // including 0, becomes SIN PORTES.
                if (dr["tipo_porte"].ToString() == "1")
                    dr["tipo_porte"] = "DEBIDOS";
                else if (dr["tipo_porte"].ToString() == "2")
                    dr["tipo_porte"] = "PAGADOS";
                else
                    dr["tipo_porte"] = "SIN PORTES";


                // Blank agency names are shown as SIN AGENCIA.
                if (dr["nombre_agencia"].ToString().Trim() == "")
                    dr["nombre_agencia"] = "SIN AGENCIA";

                // Freight counts toward the total only when inc_fra_portes is 1. For example,
                // importe 500 with portes 100 gives 600, otherwise 500. divisa_total applies the
                // same rule to the currency figures.
                dr["total"] = Convert.ToDecimal(dr["importe"]) + (Convert.ToDecimal(dr["inc_fra_portes"]) == 1 ? Convert.ToDecimal(dr["portes"]) : 0.0m);
                dr["divisa_total"] = Convert.ToDecimal(dr["divisa_importe"]) + (Convert.ToDecimal(dr["inc_fra_portes"]) == 1 ? Convert.ToDecimal(dr["portesDiv"]) : 0.0m);

            }

            // importe, portes and total are always totalled. The three currency columns are added
            // only when one specific currency other than wc_moneda is selected.
            List<string> lstTotalizar = new List<string>() { "importe", "portes", "total" };

            if (_DivisaConfig._DivisaEspecifica && !_DivisaConfig._DivisaTodas && _DivisaConfig._DivisaCodigo != Convert.ToString(EW_GLOBAL._GetVariable("wc_moneda")).Trim())
            {
                lstTotalizar.Add("divisa_importe");
                lstTotalizar.Add("portesDiv");
                lstTotalizar.Add("divisa_total");
            }


            //Totalizamos los campos correspondientes.
            ldtFinal = ldtFinal.__Totalizar(lstTotalizar, 1, "TOTAL FINAL", Clases.Listados._Operacion_Calculo.Suma, "");

            return ldtFinal;
        }

        /// <summary>
        /// Gives portes the amount mask and portesDiv the selected currency's amount mask, then
        /// lets the base set the rest. When there are no results, nothing is done.
        /// </summary>
        public override void _SetColumnMasks()
        {
            if (_Resultados == null)
                return;

            //Establecer las máscaras
            foreach (DataColumn ldc in _Resultados.Columns)
            {
                switch (ldc.ColumnName.ToString().Trim())
                {
                    case "portes":
                        ldc.ExtendedProperties.Add("Mascara", _Mascara_Importe);
                        break;

                    case "portesDiv":
                        ldc.ExtendedProperties.Add("Mascara", _DivisaConfig._DivisaMascaraImporte);
                        break;
                }
            }

            base._SetColumnMasks();

        }

        public override Dictionary<string, string> _NavigateButtons
        {
            get { return new Dictionary<string, string>() { { "Pedido", "&Ver documento" } }; }
            set { base._NavigateButtons = value; }
        }

        public override void _Navigate(string tcKeyNavigate, DataRow trRow)
        {
            if (trRow == null)
                return;

            // Opens the sales order screen with company, document and series. Nothing happens when
            // the company or the document is blank.
            string empresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));

            if (tcKeyNavigate == "Pedido")
            {
                string documento = Convert.ToString(trRow["documento"]);
                string serie = Convert.ToString(trRow["serie"]);
                if (!String.IsNullOrWhiteSpace(empresa) && !String.IsNullOrWhiteSpace(documento))
                {
                    _Navegar(Pantalla.Pediven, new List<string>() { empresa, documento, serie });
                }
            }
        }
    }
}
