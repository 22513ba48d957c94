/*
 * Builds a sales-commission report from invoiced sales delivery notes. The SQL in _DataTable sums
 * amounts, profit and commission per salesperson, client, invoice and currency. The result is
 * regrouped by salesperson with totals, and rows are optionally tagged for page breaks. The
 * page-break flag is only set inside _DataTable, so _ReportColumns and _ReportFile see it as false
 * until that method has run. Captions and masks decorate the result columns. _Navigate opens
 * either the TPV ticket or the sales invoice behind a row.
 */
using brinoria.functions;
using brinoria.usuario;
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using brinoria.@global;
using brinoria.db;
using brinoria.interficies;
using System.Linq;
using brinoria.ewbase;
using System.ComponentModel.DataAnnotations;
using static brinoria.listados.Clases.Listados;
using System.Xml.Linq;

namespace brinoria.listados.Listados {
    public class VentasComision : brinoria.listados.Clases.Listados {

        #region Atributos

        /// <summary>
        /// Page-break option, read from "lSaltodepagina" in _DataTable. It switches the extra
        /// column in _ReportColumns and the paginated layout in _ReportFile.
        /// </summary>
        private bool saltoPagina;
        /// <summary>
        /// Set from the user's special option "0015". When true, the profit and commission columns
        /// are hidden and the zero-commission checkbox is made invisible.
        /// </summary>
        private bool _bNoVerBeneficio;
        private bool _lTorbetro = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro"));
        /// <summary>
        /// Company currency code. _SetColumnCaptions compares it with the selected currency to
        /// decide whether captions get a currency suffix.
        /// </summary>
        private string _cMonedaEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_moneda"));
        /// <summary>
        /// When true, the cost expression multiplies by the line weight where it is non-zero,
        /// falling back to units otherwise.
        /// </summary>
        private bool _lPeso = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_peso"));

        /// <summary>
        /// Listado de entidades que se hara un salte de pagina.
        /// </summary>
        private List<string> listaSaltoPagina = new List<string>()
        {
            "GroupSageReports"
        };
        #endregion

        #region Constructor

        public VentasComision() {
            this._bNoVerBeneficio = Usuario._This._Opcesp("0015");
        }
        #endregion

        #region Métodos

        /// <summary>
        /// Assembles SELECT, WHERE, GROUP BY and ORDER BY as strings, runs them through DB.SQLExec
        /// and regroups the rows by salesperson. When the page-break option is on, it also copies
        /// salesperson codes onto header and total rows.
        /// </summary>
        public override DataTable _DataTable() {
            DataTable dtTable = new DataTable();
            string lcQuery, lcWhere, lcGroup, lcOrder;
            bool sqlComisionacero;
            int liAlbaraFactura;

            // Exercise year, used only to match the TPV header row through T.EJERCICIO.
            string lc_any = Convert.ToString(EW_GLOBAL._GetVariable("wc_any"));

            // Client column: the ERP client code when wl_torbetro is set, otherwise the internal
            // code. The same expression is reused in GROUP BY, so both clauses stay consistent.
            string lcClientesErp = (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro")) ? "cli.clienteerp" : "cli.codigo ");


            // Buscar opcion de listado "Salto de pagina"
            this.saltoPagina = this._Opcion_Logico("lSaltodepagina", false);


            // Cost per line. A line with importe >= 0 uses coste times quantity as stored. A
            // negative line always yields -|coste| * |quantity|. Example: importe -20, coste 5,
            // unidades -2 gives -1*5*2 = -10, so the profit is -20 - (-10) = -10.
            string importeBenef = string.Empty;
            if (_lPeso) {
                importeBenef = DB.SQLIif("d.importe>=0", "d.coste * " + DB.SQLIif("d.peso!=0", "d.peso", "d.unidades"),
                    DB.SQLIif("d.coste<0", "1", "-1") + " * d.coste * " + DB.SQLIif("d.peso!=0", DB.SQLAbs("d.peso"), DB.SQLAbs("d.unidades")));
            } else {
                importeBenef = DB.SQLIif("d.importe>=0", "d.coste * d.unidades",
                    DB.SQLIif("d.coste<0", "1", "-1") + " * d.coste * " + DB.SQLAbs("d.unidades"));
            }

            // Creo el select para traer todos los campos necesarios para representar el listado. Incluye todos los campos de las listas de opciones y filtros y los numericos que se sumaran
            lcQuery = "SELECT v.CODIGO, v.NOMBRE as nombre_vendedor, " + lcClientesErp + " as cliente, cli.NOMBRE as nombre_cliente, c.factura, " +
                "sum(d.importe) as base_comision, " +
                "Max(c.pronto) As pronto, " + Divisa._ObtenerSqlDivisa("m", "divisa") +
                ", sum(d.importe - (d.importe*c.pronto/100)) as base_factura, sum(d.importediv - (d.importediv*c.pronto/100)) as divisa_base_factura, " +
                "sum(d.importe - " + importeBenef + ") as beneficio_factura, sum(d.imp_com) AS comision, max(coalesce(t.tipo_doc,0)) AS tipo_doc, " +
                "max(c.numero) As numero, max(c.letra) As letra " +
                " FROM " + DB.SQLDatabase("GESTION", "C_ALBVEN") + " c " +
                DB.SQLInner(DB.SQLDatabase("GESTION", "D_ALBVEN") + " d ", "c.EMPRESA = d.EMPRESA AND c.NUMERO = d.NUMERO AND c.LETRA = d.LETRA ") +
                DB.SQLInner(DB.SQLDatabase("GESTION", "CLIENTES") + " cli ", "c.cliente = cli.codigo") +
                DB.SQLInner(DB.SQLDatabase("GESTION", "VENDEDOR") + " v ", "c.vendedor = v.codigo") +
                DB.SQLLeft(DB.SQLDatabase("TPV", "C_ALBVEN") + " t ", "c.EMPRESA = t.EMPRESA AND c.NUMERO = t.NUMERO AND c.LETRA = t.LETRA " +
                    " AND T.EJERCICIO=" + DB.SQLString(lc_any)) +
                DB.SQLLeft(DB.SQLDatabase("GESTION", "ARTICULO") + " a ", "a.codigo = d.articulo AND a.art_canon <> 1 ") +
                DB.SQLLeft(DB.SQLDatabase("GESTION", "MONEDA") + " m ", "c.divisa = m.codigo ");

            // All three clause strings start empty. lcGroup and lcOrder are overwritten further
            // down.
            lcWhere = "";
            lcGroup = lcWhere;
            lcOrder = lcWhere;
            // Option 0 filters on the delivery-note date and 1 on the invoice date FECHA_FAC. Any
            // other value applies no date filter at all.
            liAlbaraFactura = this._Opcion_Entero("nAlbaranFacturacom", 0);
            if (liAlbaraFactura == 0) {
                lcWhere += this._Filtro_Fecha(this._Filtros, _Tipo_Filtro_Fecha.Fecha, "c", "FECHA");
            } else {
                if (liAlbaraFactura == 1) {
                    lcWhere += this._Filtro_Fecha(this._Filtros, _Tipo_Filtro_Fecha.Fecha, "c", "FECHA_FAC");
                }
            }
            lcWhere += this._Filtro_String(this._Filtros, _Tipo_Filtro_String.Vendedor, "c", "VENDEDOR");
            lcWhere += this._Filtro_String(this._Filtros, _Tipo_Filtro_String.SerieDocumento, "c", "SERIE");
            lcWhere += this._Filtro_String(this._Filtros, _Tipo_Filtro_String.Cliente, "c", "CLIENTE");
            lcWhere += _DivisaConfig.ObtenerFiltroDivisa("divisa", "c");

            // Unless the zero-commission option is checked, lines with imp_com = 0 are excluded
            // before summing.
            sqlComisionacero = this._Opcion_Logico("lComisionesacero", false);
            lcWhere += !sqlComisionacero ? " AND d.imp_com <> 0" : string.Empty;

            // The currency expression is part of the grouping key. An invoice whose lines join to
            // more than one currency row therefore produces one row per currency.
            lcGroup = "GROUP BY v.CODIGO, v.NOMBRE , " + lcClientesErp + " , cli.NOMBRE , c.factura," +
                Divisa._ObtenerSqlDivisa("m", "");
            lcOrder = "  ORDER BY CODIGO, CLIENTE ";

            // Only lines already invoiced are kept, meaning factura is neither empty nor null. The
            // company condition comes from EW_GLOBAL._Consolida.
            DB.SQLExec(lcQuery +
                "WHERE " + EW_GLOBAL._Consolida("c.EMPRESA") + " AND c.factura <> '' AND not factura is null  " + lcWhere + " " + lcGroup + " " + lcOrder + " ", ref dtTable);

            DataTable dtTableListado = dtTable;
            // Columns totalled by the regrouping. divisa_base_factura is only totalled when a
            // single currency is selected, and beneficio_factura is not in the list.
            List<string> columnasCalcValores = new List<string>() { "base_comision", "base_factura", "comision" };
            if (!_DivisaConfig._DivisaTodas) {
                columnasCalcValores.Add("divisa_base_factura");
            }
            // Regroups by salesperson code and name. The loop below expects the result to have a
            // titulo1 column that is blank on detail rows and begins with "TOTAL" on total rows.
            dtTable = brinoria.listados.Clases.ExtensionesListados.__Agrupar(dtTableListado, new List<string>() { "codigo", "nombre_vendedor" }, "",
                columnasCalcValores, true, true, 1);

            #region Salto de pagina

            // Rows with a non-blank titulo1 are group headings or totals. A heading takes the
            // codigo of the row after it. A total other than "TOTAL FINAL" takes the codigo of the
            // row before it. This way each heading and subtotal carries the salesperson code the
            // paginated layout breaks on.
            if (saltoPagina) {
                foreach (DataRow drRowTable in dtTable.Rows) {
                    if (!string.IsNullOrWhiteSpace(Convert.ToString(drRowTable["titulo1"]))) {
                        string cColumnaCodigo = drRowTable["titulo1"].ToString().TrimEnd().ToUpper();
                        int indiceFilaTotales = dtTable.Rows.IndexOf(drRowTable);

                        if (!cColumnaCodigo.StartsWith("TOTAL")) {
                            if (indiceFilaTotales + 1 <= dtTable.Rows.Count) {
                                drRowTable["codigo"] = dtTable.Rows[indiceFilaTotales + 1]["codigo"];
                            }
                        }
                        else if (!cColumnaCodigo.StartsWith("TOTAL FINAL")
                            && indiceFilaTotales - 1 >= 0) {
                            drRowTable["codigo"] = dtTable.Rows[indiceFilaTotales - 1]["codigo"];
                        }
                    }
                }

                //Modificación de nombre de columna
                dtTable.Columns["codigo"].ColumnName = listaSaltoPagina[0];
            }

            #endregion


            return dtTable;
        }
        #endregion
        #region Propiedades

        /// <summary>
        /// Rebuilds the entity definitions on every read: titulo maps to VENDEDOR.CODIGO and
        /// cliente to CLIENTES.CODIGO. It then returns the visible column list in display order.
        /// </summary>
        public override List<string> _ReportColumns {
            get {
                this._dicDefEntidades = new Dictionary<string, IDefEntidad>();
                this._dicDefEntidades.Add("titulo", new brinoria.listados.Clases.DefEntidad() { _DB = "GESTION", _Tabla = "VENDEDOR", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
                this._dicDefEntidades.Add("cliente", new brinoria.listados.Clases.DefEntidad() { _DB = "GESTION", _Tabla = "CLIENTES", _Campo = "CODIGO", _Relacion = "", _Empresa = false });

                //Dependiendo de la seleccion del check true se añaden las columnas y sino no de beneficio factura y comision
                List<string> lista = new List<string>() { "titulo", "titulo1", "cliente", "nombre_cliente", "factura", "pronto" };

                // Añadir columna divisa en caso de seleccionar "Todas las divisas".
                if (_DivisaConfig._DivisaTodas) {
                    lista.Add("divisa");
                }

                // Both invoice-base columns are always listed, whatever the currency selection.
                lista.Add("base_factura");
                lista.Add("divisa_base_factura");

                // Profit and commission stay hidden for users restricted by option "0015".
                if (!this._bNoVerBeneficio) {
                    lista.Add("beneficio_factura");
                    lista.Add("comision");
                }
                #region Salto de página

                // Adds "GroupSageReports", matching the column renamed at the end of _DataTable.
                if (saltoPagina) {
                    lista.AddRange(listaSaltoPagina);
                }
                #endregion
                return lista;
            }
        }

        public override void _SetColumnCaptions(Dictionary<string, string> tldTranslate = null) {
            string divisaTitulo = string.Empty;

            // Company-currency amounts get a suffix such as " (symbol ) " when the selected
            // currency differs from the company one or when all currencies are shown.
            if (_DivisaConfig._DivisaCodigo != _cMonedaEmpresa || _DivisaConfig._DivisaTodas) {
                divisaTitulo = " (" + Divisa._ObtenerSimboloDivisa(_cMonedaEmpresa) + " ) ";
            }

            Dictionary<string, string> dicCaptions = new Dictionary<string, string>();
            dicCaptions.Add("titulo", "Código");
            dicCaptions.Add("titulo1", "Nombre vendedor");
            dicCaptions.Add("pronto", "% Pronto Pago");
            dicCaptions.Add("base_factura", "Base factura" + divisaTitulo);
            // This caption combines the translated "base_factura" text with the selected
            // currency's symbol, not the company one.
            dicCaptions.Add("divisa_base_factura","@"+ Translate._This._Get("base_factura", "Base factura") + " (" + _DivisaConfig.ObtenerSimboloDivisa() + ")");
            dicCaptions.Add("base_comision", "Base comisión" + divisaTitulo);
            dicCaptions.Add("beneficio_factura", "Beneficio factura" + divisaTitulo);
            dicCaptions.Add("comision", "Comisión" + divisaTitulo);

            // Any dictionary passed in is discarded. The base class receives only these captions.
            tldTranslate = dicCaptions;

            base._SetColumnCaptions(tldTranslate);
        }

        /// <summary>
        /// Adds display masks by column name before the base class applies the masks from the
        /// design. beneficio_factura gets none here.
        /// </summary>
        public override void _SetColumnMasks() {
            // Se recorren en un For los campos del DataTable(dtTable)
            if (this._Resultados == null)
                return;

            foreach (DataColumn drDataRow in this._Resultados.Columns) {//Con esta estructura setea la máscara a las columnas de importe

                switch (drDataRow.ColumnName.ToString().Trim()) {
                    case "base_factura":
                    case "base_comision":
                    case "comision":
                        drDataRow.ExtendedProperties.Add("Mascara", _Mascara_Importe);
                        break;

                    case "pronto":
                        drDataRow.ExtendedProperties.Add("Mascara", _Mascara_TPC);
                        break;
                    case "divisa_base_factura":
                        drDataRow.ExtendedProperties.Add("Mascara", _DivisaConfig._DivisaMascaraImporte);
                        break;

                }
            }

            // Siempre hay llamar a la clase propia ya que se encarga de aplicar, en el campo diseño de mascara, la mascara del disño.
            base._SetColumnMasks();
        }

        /// <summary>
        /// Picks the paginated layout only when the page-break option was on in the last _DataTable
        /// run.
        /// </summary>
        public override string _ReportFile {
            get {
                if (this.saltoPagina) {
                    return "list_ventas_comision_paginado.report";
                } else {
                    return "list_ventas_comision.report";
                }
            }
        }

        /// <summary>
        /// Se encarga de la asignación de los valores "default"/ predeterminados de cada campo que este en la lista de controles en el momento de Cargar el Listado por 1ª vez.
        /// </summary>
        /// <param name="toControlsFiltros"></param>
        /// <param name="toControlsOpciones"></param>
        public override void _SetDefaultValues(Dictionary<string, object> toControlsFiltros = null, Dictionary<string, object> toControlsOpciones = null) {

            // The base defaults are applied first. The article option control is then dropped, and
            // the zero-commission checkbox is hidden for restricted users.
            base._SetDefaultValues(toControlsFiltros, toControlsOpciones);

            //Valores_Controles_Opciones
            if (toControlsOpciones.ContainsKey("chIncluirarticulosCa")) {
                toControlsOpciones.Remove("chIncluirarticulosCa");
            }

            ((Control)toControlsOpciones["chComisionesacero"]).Visible = !this._bNoVerBeneficio;
        }

        /// <summary>
        /// Nevegacion al albaran del ticket en el TPV o a la Factura
        /// </summary>
        /// <param name="tcKeyNavigate"></param>
        /// <param name="trRow"></param>
        public override void _Navigate(string tcKeyNavigate, DataRow trRow) {
            // Navigation needs a row. tipo_doc, numero, letra and factura all come from the
            // _DataTable query.
            if (trRow == null) {
                return;
            }

            string tcEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));

            // Navegar hacia la factura y hacia el ticket
            if (tcKeyNavigate == "Factuven" && !(trRow["tipo_doc"] is DBNull)) {
                // tipo_doc is the TPV header's value, coalesced to 0 when there is no TPV row. A
                // value of 1 opens the ticket by company, number and letter.
                if (Convert.ToInt16(trRow["tipo_doc"]) == 1) {
                    string tcNumero = Convert.ToString(trRow["numero"]);
                    string tcLetra = Convert.ToString(trRow["letra"]);
                    if (!string.IsNullOrWhiteSpace(tcEmpresa) && !string.IsNullOrWhiteSpace(tcNumero) && !string.IsNullOrWhiteSpace(tcLetra)) {
                        _Navegar(Pantalla.Ticket, new List<string>() { tcEmpresa, tcNumero, tcLetra });
                    }
                }
                else {
                    // Otherwise the invoice number is split for the Factuven screen. When both
                    // wl_Factser and wl_Serfact are true, the first two characters are the series
                    // and the rest is trimmed and left-padded to 8. For example, "A1   123" gives
                    // series "A1" and number "     123". Otherwise the whole value is padded to
                    // 10.
                    string tcFactura = Convert.ToString(trRow["factura"]);
                    string tcSerie = string.Empty;
                    string tcNumdoc = string.Empty;
                    if (!string.IsNullOrWhiteSpace(tcEmpresa) && !string.IsNullOrWhiteSpace(tcFactura)) {
                        if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_Factser")) && Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_Serfact"))) {
                            tcSerie = tcFactura.Substring(0, 2);
                            tcNumdoc = tcFactura.Substring(2).Trim().PadLeft(8);
                        }
                        else {
                            tcNumdoc = tcFactura.Trim().PadLeft(10);
                        }
                    }
                    _Navegar(Pantalla.Factuven, new List<string>() { tcEmpresa, tcNumdoc, tcSerie });
                }
            }
        }

        /// <summary>
        /// Obtiene o establece los datos de navegaciones.
        /// </summary>
        public override Dictionary<string, string> _NavigateButtons {
            get {
                // The single key "Factuven" is the one _Navigate checks for. The getter always
                // returns this fixed dictionary, regardless of what the setter passed to the base.
                return new Dictionary<string, string> {
					{ "Factuven", "Ver documento" },
				};
            }
           set {
                base._NavigateButtons = value;
            }
        }

        #endregion

    }
}
