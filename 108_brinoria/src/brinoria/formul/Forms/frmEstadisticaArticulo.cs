/*
 * Shows purchase, sale and stock statistics for one article over one selected year. _Cargar_Datos
 * runs several monthly comparison listings filtered by the article and that year's date range, and
 * copies each listing's column for the year into a 13-row month table. It binds that table, then
 * _Cargar_Datos_Stock reads stock totals, values them at average or last cost and computes a
 * profit from the table's TOTAL sales amount, and _Configurar_Grid formats all three grids. A copy
 * of the month table with a bold flag, plus the stock values, feeds the print button. OnShown
 * gates the first load and restores the cache mode that Init switched on.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using brinoria.txtbox.UserControls;
using brinoria.objetos;
using brinoria.articulo;
using brinoria.functions ;
using brinoria.functions.Clases ;
using brinoria.clientes;
using brinoria.db;
using brinoria.@global ;
using brinoria.interficies;
using brinoria.listados.Clases;
using brinoria.ewbase;
using brinoria.botones.Clases;
using Diccionarios = brinoria.@global.Diccionarios;

namespace brinoria.formul.Forms
{
    /// <summary>
    /// Relies on the base form for _Articulo, the article and client filter panel, ewgridDatos, and
    /// the print and exit buttons; _Cargar_Datos and OnRefrescarClick override base hooks.
    /// </summary>
    public class frmEstadisticaArticulo : brinoria.formul.Forms.FormSalirClienteArticulo
    {
        /// <summary>
        /// True only while base.OnShown runs, so any _Cargar_Datos call made during that call
        /// returns at once; OnShown then does the load itself.
        /// </summary>
        private bool saltarCargaDatos;
        /// <summary>
        /// Set at the very end of a complete _Cargar_Datos; OnShown loads only while it is still
        /// false, so a load that already finished is not repeated.
        /// </summary>
        private bool datosCargados;
        /// <summary>
        /// Cache state seen when the form was built, kept so that restablecerEstadoUsoDeCache turns
        /// caching off only if this form was the one that turned it on.
        /// </summary>
        private bool seEstabaUsandoLaCache;
        private System.ComponentModel.IContainer components;
        private brinoria.txtbox.UserControls.txtEjercicio txtEjerEstadistica;
        private brinoria.objetos.ewlabel ewlabelEjercicio;
        private brinoria.objetos.ewgrid ewgridMovimiento;
        private brinoria.objetos.ewbutton btListVentas;
        private brinoria.objetos.ewbutton btListadoCompras;
        private brinoria.objetos.ewbutton btPrecio;
        private brinoria.objetos.ewlabel ewlabel1;
        private brinoria.objetos.ewtextbox ewtbBeneficio;
        private brinoria.objetos.ewtablelayoutpanel ewtablelayoutpanel1;
        private brinoria.objetos.ewtablelayoutpanel ewtablelayoutpanel2;
        private brinoria.objetos.ewgrid ewgridValoracion;
        private brinoria.objetos.ewpanel _oPanelEjecicio;
        private brinoria.objetos.ewpanel ewPanelBeneficioTxt;
        private brinoria.objetos.ewpanel ewPanelBeneficioLabel;

        /// <summary>
        /// Price used to value stock in _Cargar_Datos_Stock; it starts at last cost, and btPrecio
        /// switches between the two values and reloads.
        /// </summary>
        private enum TipoPreu { PM_Stock, Ultimo_Coste };
        private TipoPreu _oTipoPreu = TipoPreu.Ultimo_Coste;
        /// <summary>
        /// Read once per instance from the global variables; when true, weight columns are added to
        /// the month table and stock can be computed by weight.
        /// </summary>
        public bool llPeso = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_Peso"));
        /// <summary>
        /// When true, the torbetro layout is used: no purchase columns, no production or deposit
        /// rows, its own last-cost function and its own report file.
        /// </summary>
        private bool llhera = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro"));
        /// <summary>
        /// Unit description appended to the headers of both units columns.
        /// </summary>
        private string _cDescUnidades = Convert.ToString(EW_GLOBAL._GetVariable("wc_desunidades")).Trim();
        /// <summary>
        /// Fetches the company currency symbol on first use and stores it in the backing field; if
        /// the lookup returns empty, it is asked for again on each access.
        /// </summary>
        private string _SimboloMonedaEmpresa => string.IsNullOrEmpty(_cSimboloMonedaEmpresa)
        ? (_cSimboloMonedaEmpresa = EW_GLOBAL._Moneda._ObtenerSimboloDivisa())
        : _cSimboloMonedaEmpresa;
        private string _cSimboloMonedaEmpresa = string.Empty;

        public frmEstadisticaArticulo()
        {
            InitializeComponent();
            Init();
        }
        /// <summary>
        /// Same setup as the parameterless constructor, but the article is handed to the base
        /// constructor first.
        /// </summary>
        public frmEstadisticaArticulo(Articulo toArticulo) : base(toArticulo)
        {
            InitializeComponent();
            Init();
        }

        private void Init()
        {
            // Switched on before any query runs, so the many listing and stock reads of the first
            // load can share cached results; OnShown puts the previous mode back.
            activarUsoDeCache();
            _Pantalla = "COM_VEN";
            // The year selector starts on the current year taken from the global wc_any.
            this.txtEjerEstadistica._Codigo = EW_GLOBAL._GetVariable("wc_any").ToString();
            _FiltrarArticulo = true;
            this.txtArticulo._Codigo = _Articulo;
            // Only the article filters these statistics; the client and currency filters of the
            // base panel are turned off, while changing currency stays allowed.
            _Cliente = "";
            _FiltrarCliente = false;
            _FiltrarDivisa = false;
            _PermitirCambioDivisa = true;

            // The monthly grid is display-only and is moved into column 0, row 1, of the main
            // table, filling the cell with a wider left margin.
            this.ewgridDatos.ReadOnly = true;
            ewgridDatos.RowHeadersWidth = 24;
            ewgridDatos.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            ewgridDatos.RowHeadersVisible = false;
            ewgridDatos.AllowUserToAddRows = false;
            ewtablelayoutpanel1.Controls.Add(ewgridDatos, 0, 1);
            ewgridDatos.Dock = DockStyle.Fill;
            ewgridDatos.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            ewgridDatos.Margin = new Padding(12, 3, 3, 3);
            // The profit label and box are hidden when the user has special option 0015.
            ewPanelBeneficioLabel.Visible = ewPanelBeneficioTxt.Visible = !brinoria.usuario.Usuario._This._Opcesp("0015");

            // The base filter table goes into row 0; the year panel is then moved into the base
            // horizontal filter strip, out of the cell the designer gave it.
            ewtablelayoutpanel1.Controls.Add(_oTablePpal, 0, 0);
            // Attached after the year code is set above, so that initial assignment does not go
            // through this handler; every later year change reloads everything.
            this.txtEjerEstadistica._Codigo_Cambiado += new brinoria.txtbox.UserControls.ewtxtcodlabel.Delegar_Codigo_Cambiado(txtEjerEstadistica__Codigo_Cambiado);
            // The base refresh button is hidden, but OnRefrescarClick still reloads if it is
            // invoked.
            btRefrescar.Visible = false;
            _oFiltroHorizontal.Controls.Add(_oPanelEjecicio);
            // When a currency symbol exists, the Beneficio label is moved 30 pixels left to make
            // room for the " (symbol)" text added after it.
            if (!string.IsNullOrEmpty(_SimboloMonedaEmpresa))
            {
                int pointX = ewlabel1.Location.X;
                int pointY = ewlabel1.Location.Y;
                ewlabel1.Location = new Point(pointX - 30, pointY);
                ewlabel1.Text = ewlabel1.Text + " (" + _SimboloMonedaEmpresa + ")";
            }
        }

        private void txtEjerEstadistica__Codigo_Cambiado()
        {
            _Cargar_Datos();
        }

        /// <summary>
        /// Each listing object is given the shared filters, its own options and a one-element year
        /// array, is validated, and then returns a DataTable. The values for the selected year are
        /// read from the column named after the year code, so a listing without that column leaves
        /// its month cells empty.
        /// </summary>
        protected override void _Cargar_Datos()
        {
            // Set only during base.OnShown; see OnShown.
            if (saltarCargaDatos)
            {
                return;
            }

            DataTable tTablaVentas = new DataTable();
            brinoria.listados.Listados.ComparativoMensual oListVentasMensual = new brinoria.listados.Listados.ComparativoMensual();
            DataTable tUnidadesVendidas = new DataTable();
            brinoria.listados.Listados.ComparativoMensual oListTotalMensual = new brinoria.listados.Listados.ComparativoMensual();
            DataTable tImporteVendido = new DataTable();
            brinoria.listados.Listados.ComparativoMensualCompras oListComprasMensual = new brinoria.listados.Listados.ComparativoMensualCompras();
            DataTable tTablaCantidadComprada = new DataTable();
            brinoria.listados.Listados.ComparativoMensualCompras oListCantidadCompradaMensual = new brinoria.listados.Listados.ComparativoMensualCompras();
            DataTable tImporteComprado = new DataTable();
            brinoria.listados.Listados.ComparativoMensual oListTotalMensualVentas = new brinoria.listados.Listados.ComparativoMensual();
            DataTable tTablaPesoVentas = new DataTable();
            brinoria.listados.Listados.ComparativoMensualCompras oListPesoComprasMensual = new brinoria.listados.Listados.ComparativoMensualCompras();
            DataTable tTablaPesoCompras = new DataTable();

            Dictionary<string, object> oFiltros = new Dictionary<string, object>();
            Dictionary<string, object> oOpciones = new Dictionary<string, object>();

            // The trimmed code is used below as a column name and inside the row filter, so
            // surrounding spaces would make both lookups miss.
            if (!String.IsNullOrWhiteSpace(this.txtEjerEstadistica._Codigo))
                this.txtEjerEstadistica._Codigo = this.txtEjerEstadistica._Codigo.Trim();
            // With no article selected, no ArticuloUnico filter is added and the listings are not
            // narrowed to one article.
            if (!String.IsNullOrEmpty(_Articulo)) oFiltros.Add("ArticuloUnico", _Articulo);
            string[] sEjerUnico = { txtEjerEstadistica._Codigo };
            // Looks up the chosen year in the selector's own table to get its start and end dates;
            // if no row matches, the current period from the globals is used instead.
            DataRow[] drEjercicios = txtEjerEstadistica._btBrowser._DatatablePersonalizado.Select("ano = '" + txtEjerEstadistica._Codigo.Trim() + "'");
            if (drEjercicios.Count() > 0)
            {
                oFiltros.Add("FechaDesde", drEjercicios[0].Field<DateTime>("periodoini"));
                oFiltros.Add("FechaHasta", drEjercicios[0].Field<DateTime>("periodofin"));
            }
            else
            {
                oFiltros.Add("FechaDesde", (DateTime) EW_GLOBAL._GetVariable("wd_periodoini"));
                oFiltros.Add("FechaHasta", (DateTime) EW_GLOBAL._GetVariable("wd_periodofin"));
            }

            // A new options dictionary is built for each listing, so a dictionary already handed
            // to one listing is never changed afterwards; the filters dictionary is shared by all
            // of them. Only nunidadesimporte varies: 0 feeds the units tables, 1 the amount tables
            // and 3 the weight tables.
            oOpciones = new Dictionary<string, object>();
            oOpciones.Add("ndiasemanamestrime", 2);
            oOpciones.Add("nalbaranfactura", 0);
            oOpciones.Add("nunidadesimporte", 0);

            oListVentasMensual._Filtros = oFiltros;
            oListVentasMensual._Opciones = oOpciones;
            oListVentasMensual._Ejercicios = sEjerUnico;

            _AplicarConfiguracionDivisa(oListComprasMensual);
            oListVentasMensual._Valid();
            tUnidadesVendidas = oListVentasMensual._DataTable();

            oOpciones = new Dictionary<string, object>();
            oOpciones.Add("ndiasemanamestrime", 2);
            oOpciones.Add("nalbaranfactura", 0);
            oOpciones.Add("nunidadesimporte", 1);

            oListTotalMensual._Filtros = oFiltros;
            oListTotalMensual._Opciones = oOpciones;
            oListTotalMensual._Ejercicios = sEjerUnico;

            _AplicarConfiguracionDivisa(oListTotalMensual);
            oListTotalMensual._Valid();
            oListTotalMensual._AplicarIVAIncluido = false;
            tImporteVendido = oListTotalMensual._DataTable();

            oOpciones = new Dictionary<string, object>();
            oOpciones.Add("ndiasemanamestrime", 2);
            oOpciones.Add("nalbaranfactura", 0);
            oOpciones.Add("nunidadesimporte", 0);

            oListComprasMensual._Filtros = oFiltros;
            oListComprasMensual._Opciones = oOpciones;
            oListComprasMensual._Ejercicios = sEjerUnico;

            _AplicarConfiguracionDivisa(oListComprasMensual);
            oListComprasMensual._Valid();
            tTablaCantidadComprada = oListComprasMensual._DataTable();

            oOpciones = new Dictionary<string, object>();
            oOpciones.Add("ndiasemanamestrime", 2);
            oOpciones.Add("nalbaranfactura", 0);
            oOpciones.Add("nunidadesimporte", 1);

            oListCantidadCompradaMensual._Filtros = oFiltros;
            oListCantidadCompradaMensual._Opciones = oOpciones;
            oListCantidadCompradaMensual._Ejercicios = sEjerUnico;

            _AplicarConfiguracionDivisa(oListCantidadCompradaMensual);
            oListCantidadCompradaMensual._Valid();
            tImporteComprado = oListCantidadCompradaMensual._DataTable();

            // The weight listings run only with the weight feature on; otherwise both weight
            // tables stay empty, have no year column and are skipped by the copy loops.
            if (llPeso)
            {
                oOpciones = new Dictionary<string, object>();
                oOpciones.Add("ndiasemanamestrime", 2);
                oOpciones.Add("nalbaranfactura", 0);
                oOpciones.Add("nunidadesimporte", 3);

                oListTotalMensualVentas._Filtros = oFiltros;
                oListTotalMensualVentas._Opciones = oOpciones;
                oListTotalMensualVentas._Ejercicios = sEjerUnico;
                oListTotalMensualVentas._Valid();
                _AplicarConfiguracionDivisa(oListTotalMensualVentas);
                tTablaPesoVentas = oListTotalMensualVentas._DataTable();

                oOpciones = new Dictionary<string, object>();
                oOpciones.Add("ndiasemanamestrime", 2);
                oOpciones.Add("nalbaranfactura", 0);
                oOpciones.Add("nunidadesimporte", 3);

                oListPesoComprasMensual._Filtros = oFiltros;
                oListPesoComprasMensual._Opciones = oOpciones;
                oListPesoComprasMensual._Ejercicios = sEjerUnico;

                _AplicarConfiguracionDivisa(oListPesoComprasMensual);
                oListPesoComprasMensual._Valid();
                tTablaPesoCompras = oListPesoComprasMensual._DataTable();
            }

            // Column order is mes, then purchase units, weight and amount unless torbetro, then
            // sale units, weight and amount. For example, with weight on and not torbetro: mes,
            // compras_unidades, compras_peso, compras_importe, ventas_unidades, ventas_peso,
            // ventas_importe.
            tTablaVentas.Columns.Add("mes", typeof(string));
            if (!llhera)
            {
                tTablaVentas.Columns.Add("compras_unidades", typeof(decimal));
                if (llPeso)
                {
                    tTablaVentas.Columns.Add("compras_peso", typeof(decimal));
                }
                tTablaVentas.Columns.Add("compras_importe", typeof(decimal));
            }
            tTablaVentas.Columns.Add("ventas_unidades", typeof(decimal));
            if (llPeso)
            {
                tTablaVentas.Columns.Add("ventas_peso", typeof(decimal));
            }
            tTablaVentas.Columns.Add("ventas_importe", typeof(decimal));
            // Clone copies only the schema; this second table is the one printed, with an extra
            // bold column.
            DataTable tUsarTabla = tTablaVentas.Clone();
            tUsarTabla.Columns.Add("bold", typeof(Boolean));

            // Thirteen rows: the twelve months in order, then TOTAL at index 12. Listing rows are
            // copied by position, so listing row k lands on month row k, and _Cargar_Datos_Stock
            // reads index 12 as the yearly sales amount.
            for (int i = 0; i < 13; i++)
            {
                DataRow dr = tTablaVentas.Rows.Add();
                DataRow dr2 = tUsarTabla.Rows.Add();
                switch (i)
                {
                    case 0:
                        dr["mes"] = "Enero";
                        break;
                    case 1:
                        dr["mes"] = "Febrero";
                        break;
                    case 2:
                        dr["mes"] = "Marzo";
                        break;
                    case 3:
                        dr["mes"] = "Abril";
                        break;
                    case 4:
                        dr["mes"] = "Mayo";
                        break;
                    case 5:
                        dr["mes"] = "Junio";
                        break;
                    case 6:
                        dr["mes"] = "Julio";
                        break;
                    case 7:
                        dr["mes"] = "Agosto";
                        break;
                    case 8:
                        dr["mes"] = "Septiembre";
                        break;
                    case 9:
                        dr["mes"] = "Octubre";
                        break;
                    case 10:
                        dr["mes"] = "Noviembre";
                        break;
                    case 11:
                        dr["mes"] = "Diciembre";
                        break;
                    case 12:
                        dr["mes"] = "TOTAL";
                        break;
                }

                dr2["mes"] = dr["mes"];
                // Only the TOTAL row is marked bold for the report.
                dr2["bold"] = i == 12;
            }

            // j is reset before each copy because every source starts at row 0; each value is
            // written to both the screen table and the print table with one chained assignment.
            int j = 0;
            if (!llhera)
            {
                j = 0;
                if (tTablaCantidadComprada.Columns.Contains(txtEjerEstadistica._Codigo))
                {
                    foreach (DataRow row in tTablaCantidadComprada.Rows)
                    {
                        tUsarTabla.Rows[j]["compras_unidades"] = tTablaVentas.Rows[j]["compras_unidades"] = row[txtEjerEstadistica._Codigo];
                        j++;
                    }
                }

                j = 0;
                if (tImporteComprado.Columns.Contains(txtEjerEstadistica._Codigo))
                {
                    foreach (DataRow row in tImporteComprado.Rows)
                    {
                        tUsarTabla.Rows[j]["compras_importe"] = tTablaVentas.Rows[j]["compras_importe"] = row[txtEjerEstadistica._Codigo];
                        j++;
                    }
                }

                j = 0;
                if (llPeso && tTablaPesoVentas.Columns.Contains(txtEjerEstadistica._Codigo))
                {
                    foreach (DataRow row in tTablaPesoVentas.Rows)
                    {
                        tUsarTabla.Rows[j]["ventas_peso"] = tTablaVentas.Rows[j]["ventas_peso"] = row[txtEjerEstadistica._Codigo];
                        j++;
                    }
                }
            }

            j = 0;
            if (tUnidadesVendidas.Columns.Contains(txtEjerEstadistica._Codigo))
            {
                foreach (DataRow row in tUnidadesVendidas.Rows)
                {
                    tUsarTabla.Rows[j]["ventas_unidades"] = tTablaVentas.Rows[j]["ventas_unidades"] = row[txtEjerEstadistica._Codigo];
                    j++;
                }
            }

            j = 0;
            if (tImporteVendido.Columns.Contains(txtEjerEstadistica._Codigo))
            {
                foreach (DataRow row in tImporteVendido.Rows)
                {
                    tUsarTabla.Rows[j]["ventas_importe"] = tTablaVentas.Rows[j]["ventas_importe"] = row[txtEjerEstadistica._Codigo];
                    j++;
                }
            }

            // The purchase weight column exists only when not torbetro and with weight on, so both
            // flags are checked before it is written.
            j = 0;
            if(!llhera && llPeso && tTablaPesoCompras.Columns.Contains(txtEjerEstadistica._Codigo))
            {
                foreach (DataRow row in tTablaPesoCompras.Rows)
                {
                    tUsarTabla.Rows[j]["compras_peso"] = tTablaVentas.Rows[j]["compras_peso"] = row[txtEjerEstadistica._Codigo];
                    j++;
                }
            }

            // Bound before the two calls below: _Cargar_Datos_Stock reads the TOTAL row from this
            // data source, and _Configurar_Grid needs the generated columns.
            ewgridDatos.DataSource = tTablaVentas;
            _Cargar_Datos_Stock();
            _Configurar_Grid();
            // For torbetro, or with option 0016, the purchase listing button and the price toggle
            // are hidden; the sales listing button stays visible.
            if (llhera || brinoria.usuario.Usuario._This._Opcesp("0016"))
            {
                btPrecio.Location = btListadoCompras.Location;
                btListadoCompras.Visible = false;
                btPrecio.Visible = false;
            }

            ewMascara oMascaraDesc_Unidades = new ewMascara(EW_GLOBAL._GetMascara(Diccionarios.KeyDiccionarioMascara.wc_unidades));
            ewMascara oMascaraDivisa = new ewMascara(EW_GLOBAL._GetMascara(Diccionarios.KeyDiccionarioMascara.wc_total));
            ewMascara oMascaraPeso = new ewMascara(EW_GLOBAL._GetMascara(Diccionarios.KeyDiccionarioMascara.wc_mascarapeso));

            // Text for the print header, "(code) name", or empty when no article is selected.
            string txt_Articulo = string.IsNullOrEmpty(_Articulo) 
                ? string.Empty
                : string.Format(
                    "({0}) {1}",
                    _Articulo,
                    getInstanciaArticulo(_Articulo)._Nombre); 

            // Print filters are rebuilt on every load; clearing first drops the values from the
            // previous load.
            btImprimir1._Filtros.Clear();
            btImprimir1._Filtros.Add("Articulo", txt_Articulo);
            btImprimir1._Filtros.Add("Beneficio", ewtbBeneficio.Text);

            // The report layout must match the columns that exist. The torbetro layout has no purchase
            // columns, and option 0016 hides them. Masks are added only to columns that the chosen
            // layout prints.
            if (llhera)
            {
                btImprimir1._Report = "list_estadisticas_articulos_torbetro.report";
            }
            else if (brinoria.usuario.Usuario._This._Opcesp("0016"))
            {
                btImprimir1._Report = "list_estadisticas_articulos_no_compras.report";
            }
            else
            {
                btImprimir1._Report = "list_estadisticas_articulos.report";
                tUsarTabla.Columns["compras_unidades"].ExtendedProperties.Add("Mascara", oMascaraDesc_Unidades._Mascara_Net);
                tUsarTabla.Columns["compras_importe"].ExtendedProperties.Add("Mascara", oMascaraDivisa._Mascara_Net);
                if (llPeso)
                {
                    tUsarTabla.Columns["compras_peso"].ExtendedProperties.Add("Mascara", oMascaraPeso._Mascara_Net);
                }
            }
            tUsarTabla.Columns["ventas_unidades"].ExtendedProperties.Add("Mascara", oMascaraDesc_Unidades._Mascara_Net);
            tUsarTabla.Columns["ventas_importe"].ExtendedProperties.Add("Mascara", oMascaraDivisa._Mascara_Net);
            if (llPeso)
            {
                tUsarTabla.Columns["ventas_peso"].ExtendedProperties.Add("Mascara", oMascaraPeso._Mascara_Net);
            }
            btImprimir1._DataTable = tUsarTabla;

            // Wraps the currency mask in a composite format string; the doubled braces give
            // literal braces, so a mask M becomes {0:M}.
            string TitleFormat = string.Format("{{0:{0}}}", oMascaraDivisa._Mascara_Net);

            // One print filter per stock movement row, keyed MovStock_ plus its label (for example
            // MovStock_Inicial); this needs _Cargar_Datos_Stock to have bound both grids earlier
            // in this method.
            foreach (DataRow row in ((DataTable)ewgridMovimiento.DataSource).Rows)
            {
                btImprimir1._Filtros.Add(
                    string.Format("{0}_{1}", "MovStock", row[0]),
                    string.Format(TitleFormat, Convert.ToDecimal(row[1])));
            }

            // The same for the valuation rows, keyed PrecioVal_ plus their label, for example
            // PrecioVal_Existencias.
            foreach (DataRow row in ((DataTable)ewgridValoracion.DataSource).Rows)
            {
                btImprimir1._Filtros.Add(
                    string.Format("{0}_{1}", "PrecioVal", row[0]),
                    string.Format(TitleFormat, Convert.ToDecimal(row[1])));
            }
            btImprimir1._Filtros.Add("Ejercicio", txtEjerEstadistica._Codigo);

            // The print title, preview title and report name all take the text from
            // _ObtenerText(false).
            btImprimir1._Title = btImprimir1._TitlePreview = btImprimir1._ReportName = _ObtenerText(false);
            datosCargados = true;
        }

        /// <summary>
        /// Fills the movement and valuation grids and the profit box for the article in the
        /// selected year. It makes that year active through CambioEjercicio for the stock reads and
        /// restores the previous one at the end, and it needs ewgridDatos to be already bound.
        /// </summary>
        private void _Cargar_Datos_Stock()
        {
            brinoria.functions.Clases.CambioEjercicio oCambioEjercicio = new brinoria.functions.Clases.CambioEjercicio();
            oCambioEjercicio._Cambiar(txtEjerEstadistica._Codigo.Trim());
            Articulo oArt = new Articulo(_Articulo);
            // Stock is computed by weight only when the feature is on and the article is marked as
            // having weight; otherwise it is computed in units.
            if (llPeso && oArt._Con_Peso)
            {
                oArt._Stock._TipoCalculo = velnetor.Stock.TipoCalculo.Peso;
            }
            else
            {
                oArt._Stock._TipoCalculo = velnetor.Stock.TipoCalculo.Stocks;
            }
            oArt._Stock._GetStock();
            DataTable dtFormueGridStock = new DataTable();
            dtFormueGridStock.Columns.Add("movimiento", typeof(string));
            dtFormueGridStock.Columns.Add("valor", typeof(decimal));

            // Row order is Inicial, Entradas, the two production rows (not torbetro), Salidas,
            // Depósitos (not torbetro), Regularización, Existencias; the print filter keys are
            // built from these labels.
            DataRow dr = dtFormueGridStock.Rows.Add();
            dr["movimiento"] = "Inicial";
            dr["valor"] = oArt._Stock._Total_Inicial;

            DataRow dr2 = dtFormueGridStock.Rows.Add();
            dr2["movimiento"] = "Entradas";
            dr2["valor"] = oArt._Stock._Total_Entradas;

            if (!llhera)
            {
                DataRow dr3 = dtFormueGridStock.Rows.Add();
                dr3["movimiento"] = "Pendiente de producir";
                dr3["valor"] = oArt._Stock._Total_Pendiente_Produccion;

                DataRow dr6 = dtFormueGridStock.Rows.Add();
                dr6["movimiento"] = "Prev. Comp. Producción";
                dr6["valor"] = oArt._Stock._Total_En_Produccion;
            }

            DataRow dr4 = dtFormueGridStock.Rows.Add();
            dr4["movimiento"] = "Salidas";
            dr4["valor"] = oArt._Stock._Total_Salidas;

            if (!llhera)
            {
                DataRow drDepositos = dtFormueGridStock.Rows.Add();
                drDepositos["movimiento"] = "Depósitos";
                // Deposits are shown net: purchase deposits minus sale deposits, so 10 in and 4
                // out show 6.
                drDepositos["valor"] = oArt._Stock._Total_Depositos_Compras - oArt._Stock._Total_Depositos_Ventas;
            }

            DataRow dr5 = dtFormueGridStock.Rows.Add();
            dr5["movimiento"] = "Regularización";
            dr5["valor"] = oArt._Stock._Total_Regularizaciones;

            DataRow dr7 = dtFormueGridStock.Rows.Add();
            dr7["movimiento"] = "Existencias";
            dr7["valor"] = oArt._Stock._Total_Existencias;

            ewgridMovimiento.DataSource = dtFormueGridStock;

            DataTable dtFormueGridValoracion = new DataTable();
            dtFormueGridValoracion.Columns.Add("valoracion", typeof(string));
            dtFormueGridValoracion.Columns.Add("valor", typeof(decimal));
            decimal fPrecio;
            // One unit price values every quantity: average stock cost, or last cost, which
            // torbetro computes with its own function. The currency difference returned by
            // _Coste_Ultimo is not used.
            switch (_oTipoPreu)
            {
                case TipoPreu.PM_Stock:
                    fPrecio = oArt._Coste_Medio_stock();
                    break;
                default:
                    if (!llhera)
                    {
                        fPrecio = oArt._Coste_Ultimo(out decimal fDiferenciaDivisa);
                    }
                    else
                    {
                        fPrecio = oArt._Coste_Ultimo_TORBETRO();
                    }
                    break;
            }
            // For example, 100 initial units at 2.50 are valued at 250. Entries are valued only
            // when not torbetro and stay 0 otherwise.
            decimal fUnidadesInicial = oArt._Stock._Total_Inicial * fPrecio;
            decimal fUnidadesEntrada = 0;
            if (!llhera)
            {
                fUnidadesEntrada = oArt._Stock._Total_Entradas * fPrecio;
            }
            decimal fUnidadesPendProduccion = oArt._Stock._Total_Pendiente_Produccion * fPrecio;
            decimal fUnidadesEnProduccion = oArt._Stock._Total_En_Produccion * fPrecio;

            // Sales are not valued at cost: they take the TOTAL sales amount from row 12 of the
            // month table, and stay 0 when that cell is empty, as DBNull converts to an empty
            // string.
            decimal fUnidadesSalidas = 0;
            if (!string.IsNullOrWhiteSpace(((DataTable)ewgridDatos.DataSource).Rows[12]["ventas_importe"].ToString()))
            {
                fUnidadesSalidas = Convert.ToDecimal(((DataTable)ewgridDatos.DataSource).Rows[12]["ventas_importe"]);
            }
            decimal fValorDepositos = (oArt._Stock._Total_Depositos_Compras - oArt._Stock._Total_Depositos_Ventas) * fPrecio;
            decimal fValorExistencias;
            // With weight on and a nonzero article weight, existences are read again from a second
            // article instance forced to weight calculation, and the price multiplies that total.
            if (llPeso && oArt._Peso != 0)
            {
                Articulo oArtPeso = new Articulo(_Articulo);
                oArtPeso._Stock._TipoCalculo = velnetor.Stock.TipoCalculo.Peso;
                oArtPeso._Stock._GetStock();
                fValorExistencias = oArtPeso._Stock._Total_Existencias * fPrecio;
            }
            else
            {
                fValorExistencias = oArt._Stock._Total_Existencias * fPrecio;
            }

            DataRow drValInicial = dtFormueGridValoracion.Rows.Add();
            drValInicial["valoracion"] = "Inicial";
            drValInicial["valor"] = fUnidadesInicial;

            DataRow drValEntradas = dtFormueGridValoracion.Rows.Add();
            drValEntradas["valoracion"] = "Entradas";
            drValEntradas["valor"] = fUnidadesEntrada;

            if (!llhera)
            {
                DataRow drValPendProduccion = dtFormueGridValoracion.Rows.Add();
                drValPendProduccion["valoracion"] = "Pendiente de producir";
                drValPendProduccion["valor"] = fUnidadesPendProduccion;

                DataRow drValEnProduccion = dtFormueGridValoracion.Rows.Add();
                drValEnProduccion["valoracion"] = "Prev. Comp. Producción";
                drValEnProduccion["valor"] = fUnidadesEnProduccion;
            }

            DataRow drValSalidas = dtFormueGridValoracion.Rows.Add();
            drValSalidas["valoracion"] = "Salidas";
            drValSalidas["valor"] = fUnidadesSalidas;

            if (!llhera)
            {
                DataRow drValDepositos = dtFormueGridValoracion.Rows.Add();
                drValDepositos["valoracion"] = "Depósitos";
                drValDepositos["valor"] = fValorDepositos;
            }

            DataRow drValExistencias = dtFormueGridValoracion.Rows.Add();
            drValExistencias["valoracion"] = "Existencias";
            drValExistencias["valor"] = fValorExistencias;

            ewgridValoracion.DataSource = dtFormueGridValoracion;

            ewMascara oMascaraPrecios = new ewMascara(EW_GLOBAL._GetMascara(Diccionarios.KeyDiccionarioMascara.wc_total));

            // Profit = deposits + existences + sales amount + pending production - initial -
            // entries - in production. Example: 30 + 200 + 500 + 0 - 250 - 300 - 0 = 180.
            decimal fBeneficio = (fValorDepositos +
                    fValorExistencias +
                    fUnidadesSalidas +
                    fUnidadesPendProduccion -
                    fUnidadesInicial -
                    fUnidadesEntrada -
                    fUnidadesEnProduccion);
            ewtbBeneficio.Text = fBeneficio.ToString(oMascaraPrecios._Mascara_Net);
            ewtbBeneficio.ReadOnly = true;
            // Puts back the year that was active before _Cambiar at the top of this method.
            oCambioEjercicio._Restablecer();
        }

        /// <summary>
        /// Sets the type, right alignment, mask and header of each numeric column. It checks the
        /// same llhera and llPeso conditions used when the columns were created, because indexing a
        /// column that was not created would fail here.
        /// </summary>
        private void _Configurar_Grid()
        {
            ewMascara oMascaraDesc_Unidades = new ewMascara(EW_GLOBAL._GetMascara(Diccionarios.KeyDiccionarioMascara.wc_unidades));
            ewMascara oMascaraDivisa = new ewMascara(EW_GLOBAL._GetMascara(Diccionarios.KeyDiccionarioMascara.wc_total));
            ewMascara oMascaraPeso = new ewMascara(EW_GLOBAL._GetMascara(Diccionarios.KeyDiccionarioMascara.wc_mascarapeso));
            // Skips formatting when the grid has no bound columns.
            if (ewgridDatos.Columns.Count > 0)
            {
                ewgridDatos.Columns["mes"].HeaderText = "Mes";

                if (!llhera)
                {
                    ewgridDatos.Columns["compras_unidades"].ValueType = typeof(decimal);
                    ewgridDatos.Columns["compras_unidades"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    ewgridDatos.Columns["compras_unidades"].DefaultCellStyle.Format = oMascaraDesc_Unidades._Mascara_Net;
                    ewgridDatos.Columns["compras_unidades"].HeaderText = "Compras " + _cDescUnidades;
                    ewgridDatos.Columns["compras_importe"].ValueType = typeof(decimal);
                    ewgridDatos.Columns["compras_importe"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    ewgridDatos.Columns["compras_importe"].DefaultCellStyle.Format = oMascaraDivisa._Mascara_Net;
                    ewgridDatos.Columns["compras_importe"].HeaderText = "Compras Importe (" + _SimboloMonedaEmpresa + ")";

                    if (llPeso)
                    {
                        ewgridDatos.Columns["compras_peso"].ValueType = typeof(decimal);
                        ewgridDatos.Columns["compras_peso"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                        ewgridDatos.Columns["compras_peso"].DefaultCellStyle.Format = oMascaraPeso._Mascara_Net;
                        ewgridDatos.Columns["compras_peso"].HeaderText = "Compras peso";
                    }
                }

                ewgridDatos.Columns["ventas_unidades"].ValueType = typeof(decimal);
                ewgridDatos.Columns["ventas_unidades"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                ewgridDatos.Columns["ventas_unidades"].DefaultCellStyle.Format = oMascaraDesc_Unidades._Mascara_Net;
                ewgridDatos.Columns["ventas_unidades"].HeaderText = "Ventas " + _cDescUnidades;
                ewgridDatos.Columns["ventas_importe"].ValueType = typeof(decimal);
                ewgridDatos.Columns["ventas_importe"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                ewgridDatos.Columns["ventas_importe"].DefaultCellStyle.Format = oMascaraDivisa._Mascara_Net;
                ewgridDatos.Columns["ventas_importe"].HeaderText = "Ventas Importe (" + _SimboloMonedaEmpresa + ")";
                if (llPeso)
                {
                    ewgridDatos.Columns["ventas_peso"].ValueType = typeof(decimal);
                    ewgridDatos.Columns["ventas_peso"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    ewgridDatos.Columns["ventas_peso"].DefaultCellStyle.Format = oMascaraPeso._Mascara_Net;
                    ewgridDatos.Columns["ventas_peso"].HeaderText = "Ventas peso";
                }
            }

            if (ewgridMovimiento.Columns.Count > 0)
            {
                ewgridMovimiento.Anchor = (AnchorStyles)(AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
                ewgridMovimiento.ReadOnly = true;
                ewgridMovimiento.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
                ewgridMovimiento.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
                ewgridMovimiento.AllowUserToAddRows = false;

                ewgridMovimiento.Columns["valor"].ValueType = typeof(decimal);
                ewgridMovimiento.Columns["valor"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                // Movement values are quantities, so they use the units mask; the valuation grid
                // below uses the currency mask.
                ewgridMovimiento.Columns["valor"].DefaultCellStyle.Format = oMascaraDesc_Unidades._Mascara_Net;
                ewgridMovimiento.Columns["valor"].HeaderText = "Valor";

                ewgridMovimiento.Columns["movimiento"].HeaderText = "Movimiento";
            }

            if (ewgridValoracion.Columns.Count > 0)
            {
                ewgridValoracion.Anchor = (AnchorStyles)(AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
                ewgridValoracion.ReadOnly = true;
                ewgridValoracion.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
                ewgridValoracion.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
                ewgridValoracion.AllowUserToAddRows = false;

                ewgridValoracion.Columns["valor"].ValueType = typeof(decimal);
                ewgridValoracion.Columns["valor"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                ewgridValoracion.Columns["valor"].DefaultCellStyle.Format = oMascaraDivisa._Mascara_Net;
                ewgridValoracion.Columns["valor"].HeaderText = "Valor (" + _SimboloMonedaEmpresa + ")";

                ewgridValoracion.Columns["valoracion"].HeaderText = "Valoración";
            }
            // Runs last so it can hide columns and grids that were just configured.
            _OpcionesEspeciales();
        }

        /// <summary>
        /// With option 0016, hides the valuation grid and the purchase columns, and collapses the
        /// right-hand table to one row at 100% so the movement grid fills it.
        /// </summary>
        private void _OpcionesEspeciales()
        {
            if (brinoria.usuario.Usuario._This._Opcesp("0016"))
            {
                ewgridValoracion.Visible = false;
                ewtablelayoutpanel2.RowCount = 1;
                ewtablelayoutpanel2.RowStyles[0].SizeType = SizeType.Percent;
                ewtablelayoutpanel2.RowStyles[0].Height = 100;
                if (!llhera)
                {
                    ewgridDatos.Columns["compras_unidades"].Visible = false;
                    ewgridDatos.Columns["compras_importe"].Visible = false;
                }
                if (!llhera && llPeso)
                {
                    ewgridDatos.Columns["compras_peso"].Visible = false;
                }
            }
        }

        /// <summary>
        /// Refresh runs a full reload, just like a year change.
        /// </summary>
        protected override void OnRefrescarClick()
        {
            _Cargar_Datos();
        }

        /// <summary>
        /// Opens the VEN_CA listing as a dialog, filled in with this article, the selected year's
        /// dates and an empty sales currency code. The selected year is made active while
        /// PerformClick runs and the previous one is restored afterwards.
        /// </summary>
        private void btListVentas_Click(object sender, EventArgs e)
        {
            btListados oListado = new btListados();
            oListado._NombreListado = "VEN_CA";
            oListado._ShowDialog = true;

            ConfiguradorFiltroVisual oArticulo = new ConfiguradorFiltroVisual();
            oArticulo._Unico = _Articulo;
            oListado._DefaultValues.Add("txtArticuloDesdeHasta", oArticulo);

            ConfiguradorFiltroVisual oFecha = new ConfiguradorFiltroVisual();
            DataRow[] drEjercicios = txtEjerEstadistica._btBrowser._DatatablePersonalizado.Select("ano = '" + txtEjerEstadistica._Codigo.Trim() + "'");
            if (drEjercicios.Count() > 0)
            {
                oFecha._Desde = drEjercicios[0].Field<DateTime>("periodoini").ToString(EW_GLOBAL._CustomFormatDate);
                oFecha._Hasta = drEjercicios[0].Field<DateTime>("periodofin").ToString(EW_GLOBAL._CustomFormatDate);
                oListado._DefaultValues.Add("txtFechaDesdeHasta", oFecha);
            }
            else
            {
                oFecha._Desde = Convert.ToString((DateTime)EW_GLOBAL._GetVariable("wd_periodoini"));
                oFecha._Hasta = Convert.ToString((DateTime)EW_GLOBAL._GetVariable("wd_periodofin"));
                oListado._DefaultValues.Add("txtFechaDesdeHasta", oFecha);
            }

            cmbDivisaVenta cTipos = new cmbDivisaVenta();
            cTipos._Codigo = "";
            oListado._DefaultValues.Add("cmbdivisa", cTipos);

            brinoria.functions.Clases.CambioEjercicio oCambio = new brinoria.functions.Clases.CambioEjercicio();
            oCambio._Cambiar(txtEjerEstadistica._Codigo.Trim());
            oListado._NavegacionDirecta = true;
            oListado.PerformClick();
            oCambio._Restablecer();
        }

        /// <summary>
        /// Same flow as btListVentas_Click, but for the COM_PA listing, with the purchase currency
        /// combo.
        /// </summary>
        private void btListadoCompras_Click(object sender, EventArgs e)
        {
            btListados oListado = new btListados();
            oListado._NombreListado = "COM_PA";
            oListado._ShowDialog = true;

            ConfiguradorFiltroVisual oArticulo = new ConfiguradorFiltroVisual();
            oArticulo._Unico = _Articulo;
            oListado._DefaultValues.Add("txtArticuloDesdeHasta", oArticulo);

            ConfiguradorFiltroVisual oFecha = new ConfiguradorFiltroVisual();
            DataRow[] drEjercicios = txtEjerEstadistica._btBrowser._DatatablePersonalizado.Select("ano = '" + txtEjerEstadistica._Codigo.Trim() + "'");
            if (drEjercicios.Count() > 0)
            {
                oFecha._Desde = drEjercicios[0].Field<DateTime>("periodoini").ToString(EW_GLOBAL._CustomFormatDate);
                oFecha._Hasta = drEjercicios[0].Field<DateTime>("periodofin").ToString(EW_GLOBAL._CustomFormatDate);
                oListado._DefaultValues.Add("txtFechaDesdeHasta", oFecha);
            }
            else
            {
                oFecha._Desde = Convert.ToString((DateTime)EW_GLOBAL._GetVariable("wd_periodoini"));
                oFecha._Hasta = Convert.ToString((DateTime)EW_GLOBAL._GetVariable("wd_periodofin"));
                oListado._DefaultValues.Add("txtFechaDesdeHasta", oFecha);
            }

            cmbDivisaCompra cTipos = new cmbDivisaCompra();
            cTipos._Codigo = "";
            oListado._DefaultValues.Add("cmbdivisa", cTipos);

            brinoria.functions.Clases.CambioEjercicio oCambio = new brinoria.functions.Clases.CambioEjercicio();
            oCambio._Cambiar(txtEjerEstadistica._Codigo.Trim());
            oListado._NavegacionDirecta = true;
            oListado.PerformClick();
            oCambio._Restablecer();
        }

        /// <summary>
        /// Switches the valuation price and reloads everything; the button text then names the
        /// other option, the one the next click will switch to.
        /// </summary>
        private void btPrecio_Click(object sender, EventArgs e)
        {
            switch (_oTipoPreu)
            {
                case TipoPreu.PM_Stock:
                    _oTipoPreu = TipoPreu.Ultimo_Coste;
                    btPrecio.Text = "Valorar a P.M. Stock";
                    _Cargar_Datos();
                    break;
                case TipoPreu.Ultimo_Coste:
                    _oTipoPreu = TipoPreu.PM_Stock;
                    btPrecio.Text = "Valorar a Último coste";
                    _Cargar_Datos();
                    break;
            }
        }

        /// <summary>
        /// While base.OnShown runs, saltarCargaDatos turns every _Cargar_Datos call into a no-op.
        /// After that, the currency filter is turned off and its code cleared, data is loaded once
        /// unless a full load already finished, and the cache mode set in Init is put back.
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            saltarCargaDatos = true;
            base.OnShown(e);
            saltarCargaDatos = false;
            _FiltrarDivisa = false;
            _ObtenerControlDivisa()._Codigo = "";

            if (!datosCargados)
            {
                _Cargar_Datos();
            }

            restablecerEstadoUsoDeCache();
        }

        /// <summary>
        /// Records whether caching was already active; if it was not, caching is set to last until
        /// the program closes.
        /// </summary>
        private void activarUsoDeCache()
        {
            seEstabaUsandoLaCache = DB._UsamosCache();
            if (!seEstabaUsandoLaCache)
            {
                DB._SetTimeCacheTo(DB.GlobalesDeCache.HastaCerrarPrograma);
            }
        }

        /// <summary>
        /// Turns caching off only when activarUsoDeCache turned it on; a cache that was already
        /// active is left as it was.
        /// </summary>
        private void restablecerEstadoUsoDeCache()
        {
            if (!seEstabaUsandoLaCache)
            {
                DB._SetTimeCacheTo(DB.GlobalesDeCache.SinCache);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: a two-column main table with the month grid on the left (about 62%)
        /// and, on the right, the movement grid above the valuation grid; the profit label and box
        /// sit in row 2, and the listing and price buttons lie along the bottom. Init moves some of
        /// these controls after this runs.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmEstadisticaArticulo));
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            this.txtEjerEstadistica = new brinoria.txtbox.UserControls.txtEjercicio();
            this.ewlabelEjercicio = new brinoria.objetos.ewlabel();
            this.ewgridMovimiento = new brinoria.objetos.ewgrid();
            this.btListVentas = new brinoria.objetos.ewbutton();
            this.btListadoCompras = new brinoria.objetos.ewbutton();
            this.btPrecio = new brinoria.objetos.ewbutton();
            this.ewlabel1 = new brinoria.objetos.ewlabel();
            this.ewtbBeneficio = new brinoria.objetos.ewtextbox();
            this.ewtablelayoutpanel1 = new brinoria.objetos.ewtablelayoutpanel();
            this.ewPanelBeneficioTxt = new brinoria.objetos.ewpanel();
            this.ewtablelayoutpanel2 = new brinoria.objetos.ewtablelayoutpanel();
            this.ewgridValoracion = new brinoria.objetos.ewgrid();
            this._oPanelEjecicio = new brinoria.objetos.ewpanel();
            this.ewPanelBeneficioLabel = new brinoria.objetos.ewpanel();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewgridMovimiento)).BeginInit();
            this.ewtablelayoutpanel1.SuspendLayout();
            this.ewPanelBeneficioTxt.SuspendLayout();
            this.ewtablelayoutpanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewgridValoracion)).BeginInit();
            this._oPanelEjecicio.SuspendLayout();
            this.ewPanelBeneficioLabel.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtCliente
            // 
            this.txtCliente._Browser_Usar_Extensiones = brinoria.enumerations.eUsarExtensionesBrowser.Default;
            // 
            // btCapturarArt
            // 
            this.btCapturarArt._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btCapturarArt._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btCapturarArt.Location = new System.Drawing.Point(12, 592);
            // 
            // btVerPedido
            // 
            this.btVerPedido._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btVerPedido._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btVerPedido.Image = ((System.Drawing.Image)(resources.GetObject("btVerPedido.Image")));
            this.btVerPedido.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btVerPedido.Location = new System.Drawing.Point(108, 592);
            // 
            // btImprimir1
            // 
            this.btImprimir1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btImprimir1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btImprimir1._Report = "list_estadisticas_articulos.report";
            this.btImprimir1.Image = ((System.Drawing.Image)(resources.GetObject("btImprimir1.Image")));
            this.btImprimir1.Location = new System.Drawing.Point(677, 592);
            // 
            // txtArticulo
            // 
            this.txtArticulo._Browser_Usar_Extensiones = brinoria.enumerations.eUsarExtensionesBrowser.Default;
            // 
            // btSalir1
            // 
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btSalir1.Image = ((System.Drawing.Image)(resources.GetObject("btSalir1.Image")));
            this.btSalir1.Location = new System.Drawing.Point(779, 592);
            // 
            // txtEjerEstadistica
            // 
            this.txtEjerEstadistica._Alto_Despleg_Combo = 106;
            this.txtEjerEstadistica._Ancho_Despleg_Combo = 197;
            this.txtEjerEstadistica._AnchoCombo = 0;
            this.txtEjerEstadistica._Autoload_Mante_FirstValue = false;
            this.txtEjerEstadistica._Browser_Campo_Predet = "ano";
            this.txtEjerEstadistica._Browser_Campos = "ano";
            this.txtEjerEstadistica._Browser_Clave = "ANO";
            this.txtEjerEstadistica._Browser_Database = "comunes";
            this.txtEjerEstadistica._Browser_Tabla = "ejercici";
            this.txtEjerEstadistica._Browser_Titulo = "Listado de ejercicios";
            this.txtEjerEstadistica._Browser_Titulos_Campos = "Año,Ruta";
            this.txtEjerEstadistica._CaracterAncho = ' ';
            this.txtEjerEstadistica._Clave = "ano";
            this.txtEjerEstadistica._Concepto = "ano";
            this.txtEjerEstadistica._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtEjerEstadistica._CrearManteSiCodigoNoExiste = true;
            this.txtEjerEstadistica._DescripcionError = "";
            this.txtEjerEstadistica._DescripcionOpcional = null;
            this.txtEjerEstadistica._EditMode = false;
            this.txtEjerEstadistica._EsOpcionalConfigUser = false;
            this.txtEjerEstadistica._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtEjerEstadistica._Database = "comunes";
            this.txtEjerEstadistica._Len = 4;
            this.txtEjerEstadistica._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtEjerEstadistica._ListaTodosCodigos")));
            this.txtEjerEstadistica._Nombre = "ano";
            this.txtEjerEstadistica._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtEjerEstadistica._Mostrar_Mante = false;
            this.txtEjerEstadistica._Mostrar_Mensaje = true;
            this.txtEjerEstadistica._Mensaje_No_Existe = "El código del ejercicio no existe";
            this.txtEjerEstadistica._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Combo;
            this.txtEjerEstadistica._PermitirConfigUser = true;
            this.txtEjerEstadistica._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtEjerEstadistica._Tabla = "ejercici";
            this.txtEjerEstadistica._UsuarioPermiteConfigUser = false;
            this.txtEjerEstadistica.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtEjerEstadistica.Location = new System.Drawing.Point(95, 3);
            this.txtEjerEstadistica.Margin = new System.Windows.Forms.Padding(2);
            this.txtEjerEstadistica.Name = "txtEjerEstadistica";
            this.txtEjerEstadistica.Size = new System.Drawing.Size(117, 25);
            this.txtEjerEstadistica.TabIndex = 20;
            // 
            // ewlabelEjercicio
            // 
            this.ewlabelEjercicio._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabelEjercicio.AutoSize = true;
            this.ewlabelEjercicio.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelEjercicio.Location = new System.Drawing.Point(10, 6);
            this.ewlabelEjercicio.Name = "ewlabelEjercicio";
            this.ewlabelEjercicio.Size = new System.Drawing.Size(59, 17);
            this.ewlabelEjercicio.TabIndex = 21;
            this.ewlabelEjercicio.Text = "Ejercicio:";
            // 
            // ewgridMovimiento
            // 
            this.ewgridMovimiento._BackgroundColor = System.Drawing.SystemColors.Window;
            this.ewgridMovimiento._DescripcionError = "No es posible guardar configuraciones por usuario en los grids.";
            this.ewgridMovimiento._DescripcionOpcional = null;
            this.ewgridMovimiento._EditMode = false;
            this.ewgridMovimiento._EsOpcionalConfigUser = false;
            this.ewgridMovimiento._PermitirConfigUser = false;
            this.ewgridMovimiento._UsuarioPermiteConfigUser = false;
            this.ewgridMovimiento.BackgroundColor = System.Drawing.SystemColors.Window;
            this.ewgridMovimiento.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Arial", 8.25F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.ewgridMovimiento.DefaultCellStyle = dataGridViewCellStyle1;
            this.ewgridMovimiento.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewgridMovimiento.EnableHeadersVisualStyles = false;
            this.ewgridMovimiento.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewgridMovimiento.Location = new System.Drawing.Point(3, 3);
            this.ewgridMovimiento.Margin = new System.Windows.Forms.Padding(3, 3, 12, 3);
            this.ewgridMovimiento.Name = "ewgridMovimiento";
            this.ewgridMovimiento.RowHeadersVisible = false;
            this.ewgridMovimiento.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.ewgridMovimiento.Size = new System.Drawing.Size(320, 245);
            this.ewgridMovimiento.TabIndex = 24;
            // 
            // btListVentas
            // 
            this.btListVentas._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.btListVentas._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btListVentas._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btListVentas._Tooltip = "";
            this.btListVentas.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btListVentas.Font = new System.Drawing.Font("Arial", 9.5F);
            this.btListVentas.Location = new System.Drawing.Point(12, 592);
            this.btListVentas.Name = "btListVentas";
            this.btListVentas.Size = new System.Drawing.Size(130, 40);
            this.btListVentas.TabIndex = 26;
            this.btListVentas.Text = "Listado de &Ventas";
            this.btListVentas.UseVisualStyleBackColor = true;
            this.btListVentas.Click += new System.EventHandler(this.btListVentas_Click);
            // 
            // btListadoCompras
            // 
            this.btListadoCompras._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.btListadoCompras._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btListadoCompras._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btListadoCompras._Tooltip = "";
            this.btListadoCompras.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btListadoCompras.Font = new System.Drawing.Font("Arial", 9.5F);
            this.btListadoCompras.Location = new System.Drawing.Point(146, 592);
            this.btListadoCompras.Name = "btListadoCompras";
            this.btListadoCompras.Size = new System.Drawing.Size(130, 40);
            this.btListadoCompras.TabIndex = 27;
            this.btListadoCompras.Text = "Listado de &Compras";
            this.btListadoCompras.UseVisualStyleBackColor = true;
            this.btListadoCompras.Click += new System.EventHandler(this.btListadoCompras_Click);
            // 
            // btPrecio
            // 
            this.btPrecio._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.btPrecio._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btPrecio._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btPrecio._Tooltip = "";
            this.btPrecio.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btPrecio.Font = new System.Drawing.Font("Arial", 9.5F);
            this.btPrecio.Location = new System.Drawing.Point(280, 592);
            this.btPrecio.Name = "btPrecio";
            this.btPrecio.Size = new System.Drawing.Size(200, 40);
            this.btPrecio.TabIndex = 28;
            this.btPrecio.Text = "Valorar a P.M. Stock";
            this.btPrecio.UseVisualStyleBackColor = true;
            this.btPrecio.Click += new System.EventHandler(this.btPrecio_Click);
            // 
            // ewlabel1
            // 
            this.ewlabel1._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ewlabel1.AutoSize = true;
            this.ewlabel1.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewlabel1.Location = new System.Drawing.Point(432, 9);
            this.ewlabel1.Name = "ewlabel1";
            this.ewlabel1.Size = new System.Drawing.Size(97, 22);
            this.ewlabel1.TabIndex = 36;
            this.ewlabel1.Text = "Beneficio";
            // 
            // ewtbBeneficio
            // 
            this.ewtbBeneficio._CanChangeStyle = false;
            this.ewtbBeneficio._DescripcionError = "";
            this.ewtbBeneficio._DescripcionOpcional = null;
            this.ewtbBeneficio._EditMode = false;
            this.ewtbBeneficio._ErrorValidation = false;
            this.ewtbBeneficio._EsOpcionalConfigUser = false;
            this.ewtbBeneficio._NoMostrarTecladoTactil = false;
            this.ewtbBeneficio._PasswordChar = '\0';
            this.ewtbBeneficio._PermitirConfigUser = true;
            this.ewtbBeneficio._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtbBeneficio._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
            this.ewtbBeneficio._SoloNumeros = false;
            this.ewtbBeneficio._Tactil_Teclat_Numeric = false;
            this.ewtbBeneficio._Tooltip = "";
            this.ewtbBeneficio._UsuarioPermiteConfigUser = false;
            this.ewtbBeneficio.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.ewtbBeneficio.Font = new System.Drawing.Font("Arial", 12.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewtbBeneficio.Location = new System.Drawing.Point(3, 2);
            this.ewtbBeneficio.Multiline = true;
            this.ewtbBeneficio.Name = "ewtbBeneficio";
            this.ewtbBeneficio.ReadOnly = true;
            this.ewtbBeneficio.Size = new System.Drawing.Size(317, 29);
            this.ewtbBeneficio.TabIndex = 37;
            this.ewtbBeneficio.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // ewtablelayoutpanel1
            // 
            this.ewtablelayoutpanel1.ColumnCount = 2;
            this.ewtablelayoutpanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 61.97503F));
            this.ewtablelayoutpanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 38.02497F));
            this.ewtablelayoutpanel1.Controls.Add(this.ewPanelBeneficioTxt, 1, 2);
            this.ewtablelayoutpanel1.Controls.Add(this.ewtablelayoutpanel2, 1, 1);
            this.ewtablelayoutpanel1.Controls.Add(this._oPanelEjecicio, 0, 0);
            this.ewtablelayoutpanel1.Controls.Add(this.ewPanelBeneficioLabel, 0, 2);
            this.ewtablelayoutpanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewtablelayoutpanel1.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewtablelayoutpanel1.Location = new System.Drawing.Point(0, 0);
            this.ewtablelayoutpanel1.Margin = new System.Windows.Forms.Padding(10);
            this.ewtablelayoutpanel1.Name = "ewtablelayoutpanel1";
            this.ewtablelayoutpanel1.RowCount = 4;
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.ewtablelayoutpanel1.Size = new System.Drawing.Size(881, 641);
            this.ewtablelayoutpanel1.TabIndex = 38;
            // 
            // ewPanelBeneficioTxt
            // 
            this.ewPanelBeneficioTxt.AutoSize = true;
            this.ewPanelBeneficioTxt.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewPanelBeneficioTxt.Controls.Add(this.ewtbBeneficio);
            this.ewPanelBeneficioTxt.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelBeneficioTxt.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelBeneficioTxt.Location = new System.Drawing.Point(549, 544);
            this.ewPanelBeneficioTxt.Name = "ewPanelBeneficioTxt";
            this.ewPanelBeneficioTxt.Size = new System.Drawing.Size(329, 34);
            this.ewPanelBeneficioTxt.TabIndex = 3;
            // 
            // ewtablelayoutpanel2
            // 
            this.ewtablelayoutpanel2.ColumnCount = 1;
            this.ewtablelayoutpanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.ewtablelayoutpanel2.Controls.Add(this.ewgridMovimiento, 0, 0);
            this.ewtablelayoutpanel2.Controls.Add(this.ewgridValoracion, 0, 1);
            this.ewtablelayoutpanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewtablelayoutpanel2.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewtablelayoutpanel2.Location = new System.Drawing.Point(546, 35);
            this.ewtablelayoutpanel2.Margin = new System.Windows.Forms.Padding(0);
            this.ewtablelayoutpanel2.Name = "ewtablelayoutpanel2";
            this.ewtablelayoutpanel2.RowCount = 2;
            this.ewtablelayoutpanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 49.68354F));
            this.ewtablelayoutpanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50.31646F));
            this.ewtablelayoutpanel2.Size = new System.Drawing.Size(335, 506);
            this.ewtablelayoutpanel2.TabIndex = 0;
            // 
            // ewgridValoracion
            // 
            this.ewgridValoracion._BackgroundColor = System.Drawing.SystemColors.Window;
            this.ewgridValoracion._DescripcionError = "No es posible guardar configuraciones por usuario en los grids.";
            this.ewgridValoracion._DescripcionOpcional = null;
            this.ewgridValoracion._EditMode = false;
            this.ewgridValoracion._EsOpcionalConfigUser = false;
            this.ewgridValoracion._PermitirConfigUser = false;
            this.ewgridValoracion._UsuarioPermiteConfigUser = false;
            this.ewgridValoracion.BackgroundColor = System.Drawing.SystemColors.Window;
            this.ewgridValoracion.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Arial", 8.25F);
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.ewgridValoracion.DefaultCellStyle = dataGridViewCellStyle2;
            this.ewgridValoracion.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewgridValoracion.EnableHeadersVisualStyles = false;
            this.ewgridValoracion.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewgridValoracion.Location = new System.Drawing.Point(3, 254);
            this.ewgridValoracion.Margin = new System.Windows.Forms.Padding(3, 3, 12, 3);
            this.ewgridValoracion.Name = "ewgridValoracion";
            this.ewgridValoracion.RowHeadersVisible = false;
            this.ewgridValoracion.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.ewgridValoracion.Size = new System.Drawing.Size(320, 249);
            this.ewgridValoracion.TabIndex = 25;
            // 
            // _oPanelEjecicio
            // 
            this._oPanelEjecicio.Controls.Add(this.txtEjerEstadistica);
            this._oPanelEjecicio.Controls.Add(this.ewlabelEjercicio);
            this._oPanelEjecicio.Font = new System.Drawing.Font("Arial", 9.5F);
            this._oPanelEjecicio.Location = new System.Drawing.Point(3, 3);
            this._oPanelEjecicio.Name = "_oPanelEjecicio";
            this._oPanelEjecicio.Size = new System.Drawing.Size(477, 29);
            this._oPanelEjecicio.TabIndex = 1;
            // 
            // ewPanelBeneficioLabel
            // 
            this.ewPanelBeneficioLabel.AutoSize = true;
            this.ewPanelBeneficioLabel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewPanelBeneficioLabel.Controls.Add(this.ewlabel1);
            this.ewPanelBeneficioLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelBeneficioLabel.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelBeneficioLabel.Location = new System.Drawing.Point(0, 541);
            this.ewPanelBeneficioLabel.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelBeneficioLabel.Name = "ewPanelBeneficioLabel";
            this.ewPanelBeneficioLabel.Size = new System.Drawing.Size(546, 40);
            this.ewPanelBeneficioLabel.TabIndex = 2;
            // 
            // _FiltrarArticulo
            // 
            this._FiltrarArticulo = true;
            // 
            // _FiltrarCliente
            // 
            this._FiltrarCliente = true;
            // 
            // _MostrarAccesoFavoritos
            // 
            this._MostrarAccesoFavoritos = false;
            // 
            // _MostrarCrearAccesoDirecto
            // 
            this._MostrarCrearAccesoDirecto = false;
            // 
            // _OcultarPanelFiltros
            // 
            this._OcultarPanelFiltros = false;
            // 
            // frmEstadisticaArticulo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(881, 641);
            this.Controls.Add(this.btPrecio);
            this.Controls.Add(this.btListadoCompras);
            this.Controls.Add(this.btListVentas);
            this.Controls.Add(this.ewtablelayoutpanel1);
            this.MinimumSize = new System.Drawing.Size(826, 583);
            this.Name = "frmEstadisticaArticulo";
            this.Text = "Estadísticas de artículos";
            this.Controls.SetChildIndex(this.ewtablelayoutpanel1, 0);
            this.Controls.SetChildIndex(this.btListVentas, 0);
            this.Controls.SetChildIndex(this.btListadoCompras, 0);
            this.Controls.SetChildIndex(this.btPrecio, 0);
            this.Controls.SetChildIndex(this.btImprimir1, 0);
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.btCapturarArt, 0);
            this.Controls.SetChildIndex(this.btVerPedido, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewgridMovimiento)).EndInit();
            this.ewtablelayoutpanel1.ResumeLayout(false);
            this.ewtablelayoutpanel1.PerformLayout();
            this.ewPanelBeneficioTxt.ResumeLayout(false);
            this.ewPanelBeneficioTxt.PerformLayout();
            this.ewtablelayoutpanel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ewgridValoracion)).EndInit();
            this._oPanelEjecicio.ResumeLayout(false);
            this._oPanelEjecicio.PerformLayout();
            this.ewPanelBeneficioLabel.ResumeLayout(false);
            this.ewPanelBeneficioLabel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
