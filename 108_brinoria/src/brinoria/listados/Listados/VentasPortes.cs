/*
 * Turns the detail sales rows from VentasDetalle into a shipping-charges report with one row per
 * delivery note. _DataTable sets the "SinEjercicio" option and fetches the base detail table. It
 * then reads two inclusion options and passes the rows to _VentasPortes. That method filters the
 * rows, collapses lines into documents, adjusts portes for VAT, labels the charge type and agency,
 * computes totals and requests a grand total. The column, caption and mask members shape that
 * output, and _Navigate opens the delivery note of the selected row.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using brinoria.listados.Clases;

namespace brinoria.listados.Listados
{
    public class VentasPortes : VentasDetalle
    {
        /// <summary>
        /// Rebuilds _dicDefEntidades on every read, so reading the column list also resets the
        /// entity links. documento is linked through serie.
        /// </summary>
        public override List<string> _ReportColumns
        {
            get
            {
                _dicDefEntidades = new Dictionary<string, interficies.IDefEntidad>();
                _dicDefEntidades.Add("serie", new Clases.DefEntidad { _DB = "GESTION", _Tabla = "C_ALBVEN", _Campo = "LETRA", _Relacion = "", _Empresa = true });
                _dicDefEntidades.Add("documento", new Clases.DefEntidad { _DB = "GESTION", _Tabla = "C_ALBVEN", _Campo = "NUMERO", _Relacion = "serie", _Empresa = true });
                _dicDefEntidades.Add("cliente", new Clases.DefEntidad { _DB = "GESTION", _Tabla = "CLIENTES", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
                _dicDefEntidades.Add("nombre_agencia", new Clases.DefEntidad { _DB = "GESTION", _Tabla = "AGENCIA", _Campo = "NOMBRE", _Relacion = "", _Empresa = false });

                List<string> lcListadoColumnas = new List<string> { "cliente", "nombre_cliente", "serie", "documento", "divisa", "importe", "divisa_importe", "portes", "portesDiv", "total", "divisa_total", "tipo_porte", "nombre_agencia" };

                // portesDiv is dropped only when a single currency is selected and its code equals
                // the base currency in "wc_moneda". With all currencies selected, or with a
                // different currency, the column stays.
                if (!_DivisaConfig._DivisaTodas)
                {
                    if (_DivisaConfig._DivisaCodigo == Convert.ToString(global.EW_GLOBAL._GetVariable("wc_moneda")).Trim())
                    {
                        lcListadoColumnas.Remove("portesDiv");
                    }
                }

                return lcListadoColumnas;
            }
        }
        /// <summary>
        /// Only the options dictionary is used: when it holds the "chIncluiralbaranesfacturados"
        /// checkbox, that box starts ticked.
        /// </summary>
        public override void _SetDefaultValues(Dictionary<string, object> toControlsFiltros = null, Dictionary<string, object> toControlsOpciones = null)
        {
            if (toControlsOpciones.ContainsKey("chIncluiralbaranesfacturados"))
            {
                ((objetos.ewcheckbox)toControlsOpciones["chIncluiralbaranesfacturados"]).Checked = true;
            }
        }
        /// <summary>
        /// Passes its own captions for tipo_porte, nombre_agencia and portesDiv to the base. The
        /// portesDiv caption is the translated "Portes" text followed by the selected currency
        /// symbol in brackets.
        /// </summary>
        public override void _SetColumnCaptions(Dictionary<string, string> tldTranslate = null)
        {
            Dictionary<string, string> Translate = new Dictionary<string, string>
            {
                { "tipo_porte",    "Tipo" },
                { "nombre_agencia","Agencia" },
                {"portesDiv" , "@" + functions.Translate._This._Get("Portes", "") + " (" + _DivisaConfig.ObtenerSimboloDivisa() + ")"}
            };
            base._SetColumnCaptions(Translate);
        }
        public override string _ReportFile
        {
            get
            {
                return "ventasportes.opc1.report";
            }
        }
        public override DataTable _DataTable()
        {
            // Set before base._DataTable() so the base query runs with this option present.
            this._Opciones.Add("SinEjercicio", true);

            DataTable loTable = new DataTable();
            loTable = base._DataTable();

            // Both flags stay false when their option is absent. In that case _VentasPortes drops
            // invoiced notes and notes without charges.
            object loAux = null;
            bool lAlbPendFac = false;
            _Opciones.TryGetValue("lIncluiralbaranesfa", out loAux);
            bool lAlbPortCero = false;
            if (loAux != null)
            {
                lAlbPendFac = Convert.ToBoolean(loAux);
                loAux = null;
            }
            _Opciones.TryGetValue("lIncluiralbaranesco", out loAux);
            if (loAux != null)
            {
                lAlbPortCero = Convert.ToBoolean(loAux);
                loAux = null;
            }

            // A null or empty base result is returned unchanged, with no grouping or grand total.
            if ((loTable != null) && (loTable.Rows.Count > 0))
                loTable = _VentasPortes(loTable, lAlbPendFac, lAlbPortCero);

            return loTable;
        }

        /// <summary>
        /// Works on the detail table passed in and builds a new, sorted, totalled table with one
        /// row per document. llIvaInc decides whether portes is shown with or without VAT.
        /// </summary>
        DataTable _VentasPortes(DataTable tdtVentasDetalle, Boolean tlAlbPendFac = false, Boolean tlAlbPortCero = false)
        {
            DataTable ldtAuxiliar = new DataTable();
            Boolean llIvaInc = _AplicarIVAIncluido;

            if (!tlAlbPendFac)
            {
                // Keeps only rows whose factura is an empty string, that is delivery notes not yet
                // invoiced.
                tdtVentasDetalle = new DataView(tdtVentasDetalle, "factura = ''", null, DataViewRowState.CurrentRows).ToTable();
            }
            if (!tlAlbPortCero)
            {
                // Keeps only rows with a positive charge, which also removes negative portes.
                tdtVentasDetalle = new DataView(tdtVentasDetalle, "portes > 0", null, DataViewRowState.CurrentRows).ToTable();
            }

            // Removes rows that are identical in every column, so a repeated detail line is
            // counted once in the sums below.
            tdtVentasDetalle = tdtVentasDetalle.DefaultView.ToTable(true);
            // Groups by the document keys plus all charge fields, and importe and divisa_importe
            // are summed over the lines. portes is converted between VAT-included and VAT-excluded
            // forms. With iva_portes 21, a stored 121 marked VAT-included becomes 121*100/121 =
            // 100 when the report excludes VAT. A stored 100 not VAT-included becomes 100*121/100
            // = 121 when the report includes VAT. Otherwise it is unchanged. tipo_porte becomes a
            // string here so that it can hold the labels assigned later.
            DataView vista = tdtVentasDetalle.AsEnumerable()
                .GroupBy(item => new { cliente = item.Field<string>("cliente"), nombre_cliente = item.Field<string>("nombre_cliente"), empresa = item.Field<string>("empresa"), serie = item.Field<string>("serie"), documento = item.Field<string>("documento"), divisa = item.Field<string>("divisa"), portes = item.Field<decimal>("portes")
                        , portesDiv = item.Field<decimal>("portesDiv"), tipo_portes = item.Field<int>("tipo_porte").ToString(), nombre_agencia = item.Field<string>("nombre_agencia"), iva_portes = item.Field<decimal>("iva_portes"),  ivainc_portes = item.Field<int>("ivainc_portes"), inc_fra_portes = item.Field<int>("inc_fra_portes") })
                .Select(g => new
                {
                    cliente = g.Key.cliente,
                    nombre_cliente = g.Key.nombre_cliente,
                    empresa = g.Key.empresa,
                    serie = g.Key.serie,
                    documento = g.Key.documento,
                    divisa = g.Key.divisa,
                    importe = g.Sum(y => y.Field<decimal>("importe")),
                    divisa_importe = g.Sum(y => y.Field<decimal>("divisa_importe")),
                    portes = (!llIvaInc && g.Key.ivainc_portes == 1) ? g.Key.portes * 100 / (g.Key.iva_portes + 100) : ((llIvaInc && g.Key.ivainc_portes != 1) ? g.Key.portes * (g.Key.iva_portes + 100) / 100 : g.Key.portes),
                    portesDiv = (!llIvaInc && g.Key.ivainc_portes == 1) ? g.Key.portesDiv * 100 / (g.Key.iva_portes + 100) : ((llIvaInc && g.Key.ivainc_portes != 1) ? g.Key.portesDiv * (g.Key.iva_portes + 100) / 100 : g.Key.portesDiv),
                    tipo_porte = g.Key.tipo_portes,
                    nombre_agencia = g.Key.nombre_agencia,
                    inc_fra_portes = g.Key.inc_fra_portes
                }).__CopyToDataTable().DefaultView;

            // The sort yields document order within each client and company before the totals are
            // added.
            vista.Sort = "cliente, empresa, serie, documento";
            ldtAuxiliar = vista.ToTable();
            // total and divisa_total are placed at positions 8 and 9 and filled in the loop below.
            ldtAuxiliar.Columns.Add("total", Type.GetType("System.Decimal")).SetOrdinal(8);
            ldtAuxiliar.Columns.Add("divisa_total", Type.GetType("System.Decimal")).SetOrdinal(9);

            foreach (DataRow ldrDetalle in ldtAuxiliar.Rows)
            {
                // Code "1" becomes DEBIDOS and "2" becomes PAGADOS. Any other code becomes SIN
                // PORTES.
                switch (ldrDetalle["tipo_porte"].ToString())
                {
                    case "1": ldrDetalle["tipo_porte"] = "DEBIDOS"; break;
                    case "2": ldrDetalle["tipo_porte"] = "PAGADOS"; break;
                    default: ldrDetalle["tipo_porte"] = "SIN PORTES"; break;
                }
                if (ldrDetalle["nombre_agencia"].ToString().Trim() == "") { ldrDetalle["nombre_agencia"] = "SIN AGENCIA"; }
                // Charges count towards the total only when inc_fra_portes is 1. For example,
                // importe 500 and portes 100 give 600, or 500 when the flag is 0.
                ldrDetalle["total"] = Convert.ToDecimal(ldrDetalle["importe"]) + (Convert.ToDecimal(ldrDetalle["inc_fra_portes"]) == 1 ? Convert.ToDecimal(ldrDetalle["portes"]) : 0);
                ldrDetalle["divisa_total"] = Convert.ToDecimal(ldrDetalle["divisa_importe"]) + (Convert.ToDecimal(ldrDetalle["inc_fra_portes"]) == 1 ? Convert.ToDecimal(ldrDetalle["portesDiv"]) : 0);
            }

            List<string> lcCalculos = new List<string> { "importe", "portes", "total" };
            // Currency-converted columns are summed only for one specific currency that differs
            // from the base currency.
            if (_DivisaConfig._DivisaEspecifica && !_DivisaConfig._DivisaTodas && _DivisaConfig._DivisaCodigo != Convert.ToString(global.EW_GLOBAL._GetVariable("wc_moneda")).Trim())
            {
                lcCalculos.Add("divisa_importe");
                lcCalculos.Add("portesDiv");
                lcCalculos.Add("divisa_total");
            }

            // Requests sums of the chosen columns from __Totalizar, labelled "TOTAL FINAL".
            ldtAuxiliar = ldtAuxiliar.__Totalizar(lcCalculos, 1, "TOTAL FINAL", Clases.Listados._Operacion_Calculo.Suma, "");
            return ldtAuxiliar;
        }
        /// <summary>
        /// Gives portes the company amount mask and portesDiv the mask of the selected currency.
        /// Other columns are left to the base call.
        /// </summary>
        public override void _SetColumnMasks()
        {
            if (_Resultados == null) return;
            foreach (DataColumn ldcColumna in _Resultados.Columns)
            {
                switch (ldcColumna.ColumnName.ToString().Trim())
                {
                    case "portes": ldcColumna.ExtendedProperties.Add("Mascara", _Mascara_Importe); break;
                    case "portesDiv": ldcColumna.ExtendedProperties.Add("Mascara", _DivisaConfig._DivisaMascaraImporte); break;
                }
            }
            base._SetColumnMasks();
        }
        public override Dictionary<string, string> _NavigateButtons { get { return new Dictionary<string, string> { { "Albaven", "&Ver documento" } }; } set { base._NavigateButtons = value; } }

        /// <summary>
        /// The navigation key list is ordered as company, document number, series. Navigation
        /// happens only when both the company and the document are non-blank.
        /// </summary>
        public override void _Navigate(string tcKeyNavigate, DataRow trRow)
        {
            if (trRow == null) return;

            string lcEmpresa = Convert.ToString(global.EW_GLOBAL._GetVariable("wc_empresa"));

            switch (tcKeyNavigate)
            {
                case "Albaven":
                    string lcDocumento = Convert.ToString(trRow["documento"]);
                    string lcSerie = Convert.ToString(trRow["serie"]);

                    if (!string.IsNullOrWhiteSpace(lcEmpresa) && !string.IsNullOrWhiteSpace(lcDocumento))
                        _Navegar(Clases.Listados.Pantalla.AlbaVen, new List<string> { lcEmpresa, lcDocumento, lcSerie });
                    break;
            }
        }

    }
}
