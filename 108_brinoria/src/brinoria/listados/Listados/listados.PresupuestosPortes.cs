/*
 * Lists sales quotes with their freight charges. It inherits from PresupuestosVenta. _DataTable
 * turns the "nTodosCanceladosTr" option into cancelled or transferred flags in _Opciones, then
 * calls the base query. _PresupuestosPortes then collapses the detail rows to one row per document
 * and freight setup. It converts freight to or from VAT-inclusive to match _AplicarIVAIncluido,
 * adds totals that include freight, and appends a total row. The currency configuration decides
 * whether the portesDiv column is shown and which currency columns are totalled.
 */
using brinoria.@global;
using brinoria.interficies;
using brinoria.listados.Clases;
using brinoria.functions;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;


namespace brinoria.listados.Listados
{
    public class PresupuestosPortes : PresupuestosVenta
    {

        #region  _ReportColumns

        public override List<string> _ReportColumns
        {
            get
            {
                // The entity definitions are rebuilt on every read: cliente maps to CLIENTES,
                // serie and documento to C_PRESUV, and codigo_agencia to AGENCIA.
                _dicDefEntidades = new Dictionary<string, IDefEntidad>();
                _dicDefEntidades.Add("cliente", new DefEntidad { _DB = "GESTION", _Tabla = "CLIENTES", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
                _dicDefEntidades.Add("serie", new DefEntidad() { _DB = "GESTION", _Tabla = "C_PRESUV", _Campo = "LETRA", _Relacion = "", _Empresa = true });
                _dicDefEntidades.Add("documento", new DefEntidad() { _DB = "GESTION", _Tabla = "C_PRESUV", _Campo = "NUMERO", _Relacion = "serie", _Empresa = true });
                _dicDefEntidades.Add("codigo_agencia", new DefEntidad { _DB = "GESTION", _Tabla = "AGENCIA", _Campo = "CODIGO", _Relacion = "", _Empresa = false });

                // portesDiv is dropped only when one currency is selected and it equals wc_moneda.
                List<string> ldtfd = new List<string> { "cliente", "nombre_cliente", "serie", "documento", "divisa", "importe", "divisa_importe", "portes", "portesDiv", "total", "divisa_total", "tipo_porte", "codigo_agencia", "nombre_agencia" };
                if (!_DivisaConfig._DivisaTodas && _DivisaConfig._DivisaCodigo == Convert.ToString(brinoria.@global.EW_GLOBAL._GetVariable("wc_moneda")).Trim())
                    ldtfd.Remove("portesDiv");

                return ldtfd;
            }
        }

        #endregion _ReportColumns

        /// <summary>
        /// The tldTranslate argument is ignored and a fresh dictionary is sent instead. The
        /// portesDiv caption joins "@", the translated "Portes" and the selected currency symbol.
        /// </summary>
        public override void _SetColumnCaptions(Dictionary<string, string> tldTranslate = null)
        {
            Dictionary<string, string> tldTranslates = new Dictionary<string, string>();

            tldTranslates.Add("tipo_porte", "Tipo");
            tldTranslates.Add("codigo_agencia", "Código");
            tldTranslates.Add("nombre_agencia", "Agencia");
            tldTranslates.Add("portesDiv", "@" + Translate._This._Get("Portes") + " (" + _DivisaConfig.ObtenerSimboloDivisa() + ")");

            base._SetColumnCaptions(tldTranslates);
        }
        public override string _ReportFile { get { return "presupuestosportes.opc1.report"; } }

        public override DataTable _DataTable()
        {
            DataTable _dtid = new DataTable();

            // 1 sets lCancelados true, 2 sets lTraspasados true, and 3 sets lTraspasados false.
            // Any other value, such as 0, adds no flag. The flags are added before base._DataTable
            // runs, so they are already in _Opciones when it runs.
            int nTodosCanceladosTr = _Opcion_Entero("nTodosCanceladosTr");
            switch (nTodosCanceladosTr)
            {
                case 1: //Cancelados
                    _Opciones.Add("lCancelados", true);
                    break;
                case 2: //Traspasados
                    _Opciones.Add("lTraspasados", true);
                    break;
                case 3: //No traspasados
                    _Opciones.Add("lTraspasados", false);
                    break;
            }

            _dtid = base._DataTable();

            // lIncluirpresupuesto set keeps rows whose freight is zero; unset drops them.
            bool lIncluirpresupuesto = _Opcion_Logico("lIncluirpresupuesto");

            return _PresupuestosPortes(_dtid, lIncluirpresupuesto);
        }

        /// <summary>
        /// Expects the base table to have columns letra, portes, portesDiv, iva_portes, tipo_porte,
        /// ivainc_portes and inc_fra_portes. Field&lt;T&gt; throws if their stored types are not
        /// the decimal, int or string used below.
        /// </summary>
        private DataTable _PresupuestosPortes(DataTable tdtVentasDetalle, bool tlAlbPortCero = false)
        {
            DataTable _dtid = new DataTable();
            Boolean llIvaInc= _AplicarIVAIncluido;
            /*
             * Elimina los registros de portes a 0
             */
            if (!tlAlbPortCero)
                tdtVentasDetalle = new DataView(tdtVentasDetalle) { RowFilter = "portes > 0" }.ToTable();

            /* Elimina los registros repetidos */
            tdtVentasDetalle = tdtVentasDetalle.DefaultView.ToTable(true);

            // The grouping key holds the document and all its freight fields, so detail lines of
            // one document become a single row with importe and divisa_importe summed. Freight is
            // rewritten to the basis chosen by _AplicarIVAIncluido. Example: IVA not included,
            // ivainc_portes 1, portes 121, iva_portes 21 gives 121 × 100 / 121 = 100. Example: IVA
            // included, ivainc_portes 0, portes 100, iva_portes 21 gives 100 × 121 / 100 = 121.
            // letra is renamed serie, and tipo_porte becomes text.
            DataView loDataView = tdtVentasDetalle.AsEnumerable()
                .GroupBy(item => new {
                    cliente = item.Field<string>("cliente"),
                    nombre_cliente = item.Field<string>("nombre_cliente"),
                    letra = item.Field<string>("letra"),
                    documento = item.Field<string>("documento"),
                    divisa = item.Field<string>("divisa"),
                    portes = item.Field<decimal>("portes"),
                    portesDiv = item.Field<decimal>("portesDiv"),
                    tipo_portes =  item.Field<int>("tipo_porte").ToString(),
                    codigo_agencia = item.Field<string>("codigo_agencia"),
                    nombre_agencia = item.Field<string>("nombre_agencia"),
                    iva_portes = item.Field<decimal>("iva_portes"),
                    ivainc_portes = item.Field<int>("ivainc_portes"),
                    inc_fra_portes = item.Field<int>("inc_fra_portes")
                })
                .Select(g => new
                {
                    cliente = g.Key.cliente,
                    nombre_cliente = g.Key.nombre_cliente,
                    serie = g.Key.letra,
                    documento = g.Key.documento,
                    divisa = g.Key.divisa,
                    importe = g.Sum(y => DataRowExtensions.Field<decimal>(y, "importe")),
                    divisa_importe = g.Sum(y => DataRowExtensions.Field<decimal>(y, "divisa_importe")),
                    portes = !llIvaInc ? g.Key.ivainc_portes == 1 ? g.Key.portes * 100 / (g.Key.iva_portes + 100) : g.Key.portes: g.Key.ivainc_portes == 1 ? g.Key.portes : g.Key.portes * (g.Key.iva_portes + 100) / 100,
                    portesDiv = !llIvaInc ? g.Key.ivainc_portes == 1 ? g.Key.portesDiv * 100 / (g.Key.iva_portes + 100) : g.Key.portesDiv: g.Key.ivainc_portes == 1 ? g.Key.portesDiv : g.Key.portesDiv * (g.Key.iva_portes + 100) / 100,
                    tipo_porte = g.Key.tipo_portes,
                    codigo_agencia = g.Key.codigo_agencia,
                    nombre_agencia = g.Key.nombre_agencia,
                    inc_fra_portes = g.Key.inc_fra_portes
                }).__CopyToDataTable().DefaultView;

            // Sorts by customer, then series, then document number before the totals are added.
            loDataView.Sort = "cliente, serie, documento";
            _dtid = loDataView.ToTable();

            // After the select, portesDiv sits at position 8. Inserting total at 8 and then
            // divisa_total at 9 leaves the order portes, total, divisa_total, portesDiv.
            _dtid.Columns.Add("total", Type.GetType("System.Decimal")).SetOrdinal(8);
            _dtid.Columns.Add("divisa_total", Type.GetType("System.Decimal")).SetOrdinal(9);

            // tipo_porte "1" becomes DEBIDOS, "2" becomes PAGADOS, and anything else becomes SIN
            // PORTES. A blank agency name becomes SIN AGENCIA. Freight is added to the total only
            // when inc_fra_portes is 1. Example: importe 500 and portes 100 give total 600 when it
            // is 1, and 500 otherwise.
            foreach (DataRow r in _dtid.Rows)
            {
                r["tipo_porte"] = r["tipo_porte"].ToString() == "1" ? "DEBIDOS" : r["tipo_porte"].ToString() == "2" ? "PAGADOS" : "SIN PORTES";
                r["nombre_agencia"] =r["nombre_agencia"].ToString().Trim() =="" ? "SIN AGENCIA" : r["nombre_agencia"];
                r["total"] = Convert.ToDecimal(r["importe"]) + (Convert.ToDecimal(r["inc_fra_portes"])==1 ? Convert.ToDecimal(r["portes"]) :0); 
                r["divisa_total"] = Convert.ToDecimal(r["divisa_importe"]) + (Convert.ToDecimal(r["inc_fra_portes"]) == 1 ? Convert.ToDecimal(r["portesDiv"]) : 0);
            }

            /* Totaliza la importe, portes y importeTotal*/
            List<string> tlfCamposTotalizar = new List<string> { "importe", "portes", "total" };
            // The currency columns are totalled only when a specific currency other than wc_moneda
            // is selected and not all currencies are.
            if (_DivisaConfig._DivisaEspecifica && !_DivisaConfig._DivisaTodas && _DivisaConfig._DivisaCodigo != Convert.ToString(brinoria.@global.EW_GLOBAL._GetVariable("wc_moneda")).Trim())
            { 
                tlfCamposTotalizar.Add("divisa_importe");
                tlfCamposTotalizar.Add("portesDiv");
                tlfCamposTotalizar.Add("divisa_total");
            }

            // Appends the TOTAL FINAL row summing the chosen columns.
            _dtid = _dtid.__Totalizar(tlfCamposTotalizar, 1, "TOTAL FINAL", brinoria.listados.Clases.Listados._Operacion_Calculo.Suma);

            return _dtid;
        }

        /// <summary>
        /// Returns early when there are no results. Otherwise portes uses the standard amount mask
        /// and portesDiv uses the selected currency's mask.
        /// </summary>
        public override void _SetColumnMasks()
        {
            if (_Resultados == null)
            {
                return;
            }
            foreach (DataColumn lcColumn in _Resultados.Columns)
            {
                switch (lcColumn.ColumnName.ToString().Trim())
                {
                    case "portes":
                        lcColumn.ExtendedProperties.Add("Mascara", _Mascara_Importe);
                        break;
                    case "portesDiv":
                        lcColumn.ExtendedProperties.Add("Mascara", _DivisaConfig._DivisaMascaraImporte);
                        break;
                }
            }
            base._SetColumnMasks();
        }
        /// <summary>
        /// The getter builds a new one-button dictionary on every read, so a value passed to the
        /// setter is not returned here.
        /// </summary>
        public override Dictionary<string, string> _NavigateButtons
        {
            get
            {
                return new Dictionary<string, string>
                {
                    {"Presuven", "&Ver documento"}
                };
            }
            set
            {
                base._NavigateButtons = value;
            }
        }
        /// <summary>
        /// Reads the company at call time, then opens the quote screen when both the company and
        /// the document number are non-blank.
        /// </summary>
        public override void _Navigate(string tcKeyNavigate, DataRow trRow)
        {
            if (trRow == null)
            {
                return;
            }

            string lcEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));

            switch (tcKeyNavigate)
            {
                case "Presuven":
                    string documento = Convert.ToString(trRow["documento"]);
                    string serie = Convert.ToString(trRow["serie"]);
                    if (!string.IsNullOrWhiteSpace(lcEmpresa) && !string.IsNullOrWhiteSpace(documento))
                    {
                        _Navegar(Clases.Listados.Pantalla.Presupuestos, new List<string>() { lcEmpresa, documento, serie });
                    }
                    break;
            }
        }
    }
}
