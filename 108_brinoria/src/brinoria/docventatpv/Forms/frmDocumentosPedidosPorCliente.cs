/*
 * Shows a customer's orders through a base per-customer document screen, which is given an order
 * listing object at construction. When data is refreshed, the summary options are built here, the
 * listing is run, columns turned off by global settings are removed, and two text status columns
 * are added to each row. The detail view reuses the base data options but switches line output on.
 * The capture button opens a separate order listing, pre-filtered to the current customer code
 * when one is entered.
 */
using System;
using System.Data;
using System.Windows.Forms;
using brinoria.db;
using brinoria.listados.Clases;
using brinoria.docventatpv.Clases;
using brinoria.reports;

using brinoria.listados.Listados;

using brinoria.botones.Clases;
using brinoria.@global;

namespace brinoria.docventatpv.Forms
{
    public class frmDocumentosPedidosPorCliente : frmDocumentosPorCliente
    {
        private System.ComponentModel.IContainer components = null;

        #region CODIGO LISTADOS
        private static brinoria.listados.Clases.Listados GetListadosInstance()
        {
            // A new order listing is built for each form and passed to the base constructor, so
            // the base works on orders rather than another document type.
            return new Pedidos();
        }
        #endregion

        #region METODOS
        public frmDocumentosPedidosPorCliente():base(GetListadosInstance())
        {
            InitializeComponent();
            btImprimir1._Title = "Pedidos por cliente";
            btImprimir1._Report = "list_pedidos_cliente.report";
            // Screen identifier for this form.
            _Pantalla = "PEDCLI";
            //caption
            this.Text = "Pedidos por cliente";
            btListar.Text = "        &Listado de pedidos";
            _MostrarDefinicionArticulo = true;
            // Shows the transferred and cancelled filters and hides document type and
            // reservations; the radio buttons read in the options method below belong to these
            // filter groups.
            _ShowTraspasados(true);
            _ShowCancelados(true);
            _ShowTipoDoc(false);
            _ShowReservas(false);
        }

        #region LISTADO
        /// <summary>
        /// Carga las opciones del listado de acuerdo a las condiciones actuales
        /// </summary>
        /// <returns>objeto listado con las opciones cargadas</returns>
        protected override Listados _Refrescar_Datos_Cargar_Opciones_Listado(Listados toList = null)
        {

            // Base options are loaded first, and the order-specific keys are added on top of them.
            toList = base._Refrescar_Datos_Cargar_Opciones_Listado(toList);
            toList._AplicarIVAIncluido = System.Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_ListIVAInc"));

            // The summary listing is always built without lines; the detail method sets this key
            // to true.
            toList._Opciones.Add("lMostrarlineas", false);
            // With rbTrasp3 checked no lTraspasados key is added; otherwise the key holds whether
            // rbTrasp2 is checked. The cancelled filter below follows the same rule.
            if (!rbTrasp3.Checked) toList._Opciones.Add("lTraspasados", rbTrasp2.Checked);
            if (!rbCancel3.Checked) toList._Opciones.Add("lCancelados", rbCancel2.Checked);

            return toList;
        }

        protected override DataTable _Refrescar_Datos_ExecuteListado(Listados toLis)
        {
            //ejecutamos el listado
            toLis._Resultados = toLis._DataTable();
            // Column masks are applied before any columns are removed below.
            toLis._SetColumnMasks();

            //gestiones posteriores 
            DataTable loData = toLis._Resultados;

            // Optional columns are dropped only when their global flag is false and the column
            // exists, so a missing column is not an error. Both the size and colour columns depend
            // on wl_color.
            if (!System.Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_cajas")))
            {
                if (loData.Columns.Contains("cajas")) loData.Columns.Remove("cajas");
            }
            if (!System.Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_peso")))
            {
                if (loData.Columns.Contains("peso")) loData.Columns.Remove("peso");
            }
            if (!System.Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_color")))
            {
                if (loData.Columns.Contains("talla")) loData.Columns.Remove("talla");
            }
            if (!System.Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_color")))
            {
                if (loData.Columns.Contains("color")) loData.Columns.Remove("color");
            }

            if (!System.Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_obra")))
            {
                if (loData.Columns.Contains("obra")) loData.Columns.Remove("obra");
            }
            #region AJUSTES EXTRA
            loData.Columns.Add("estado_c");
            loData.Columns.Add("estado_d");

            foreach (DataRow dr in loData.Rows)
            {
                // Cancelled is written after transferred, so it wins: a row with both flags true
                // gets "Cancelado".
                dr["estado_c"] = System.Convert.ToBoolean(dr["traspasado"]) ? "Traspasado" : string.Empty;
                dr["estado_c"] = System.Convert.ToBoolean(dr["cancelado"]) ? "Cancelado" : dr["estado_c"];

                // Marks the row as fully served when tipo_iva is not blank and served units equal
                // ordered units. For example, unidades 5 and servidas 5 give "Sí", while 5 and 3
                // leave the value empty.
                if (loData.Columns.Contains("servidas") && loData.Columns.Contains("traspasado") &&
                     !string.IsNullOrWhiteSpace(System.Convert.ToString(dr["tipo_iva"])) &&
                    (System.Convert.ToDecimal(dr["unidades"]) - System.Convert.ToDecimal(dr["servidas"])) == 0)
                    dr["estado_d"] = "Sí";
            }
            #endregion
            return loData;
        }
        #endregion
        #region DETALLE
        /// <summary>
        /// Carga las opciones del listado de detalle, mostrando las líneas
        /// </summary>
        /// <returns>objeto listado con las opciones cargadas</returns>
        protected override Listados _Refrescar_Detalle_Cargar_Opciones_Listado(Listados toList)
        {
            // Calls the base's data options method, so this class's transferred and cancelled keys
            // are not added to the detail listing.
            toList = base._Refrescar_Datos_Cargar_Opciones_Listado(toList);

            toList._Opciones.Add("lMostrarlineas", true);
            return toList;
        }
        #endregion
        #endregion

        #region EVENTOS
        protected override void btCapturar_Click(object sender, EventArgs e)
        {
            btListados btListPedCli = new btListados();
            // A listing button is created in code and pointed at the order listing by name.
            btListPedCli._NombreListado = "PEDI_LIS";

            // The customer filter is added only when a customer code is entered; otherwise the
            // listing opens with no default values.
            if (!string.IsNullOrWhiteSpace(txtCliente._Codigo))
            {
                //Creamos el objeto del filtro (solo si el filtro viene lleno)
                ConfiguradorFiltroVisual FiltroIni = new ConfiguradorFiltroVisual();
                FiltroIni._Unico = txtCliente._Codigo;
                btListPedCli._DefaultValues.Add("txtClienteDesdeHasta", FiltroIni);
            }

            // Runs the listing as if the button had been clicked.
            btListPedCli.PerformClick();
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }
    }
}
