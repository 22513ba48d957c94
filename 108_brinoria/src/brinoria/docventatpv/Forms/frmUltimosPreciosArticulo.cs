// Written from its caller (botones/btUltimosPrecios.cs), modelled on its purchase twin
// (docscompra/Forms/frmUltimosPreciosCompra.cs) and on frmUltimasVentasCliente beside it: the
// screen of the latest sale prices of one article, to the document's customer when there is one
// (a quote to a future customer has none), over the listing VentasUltimosPreciosArticulo, with
// the total amount and a printable report.
using brinoria.articulo;
using brinoria.cliente;
using brinoria.formul.Forms;
using brinoria.@global;
using brinoria.listados.Listados;
using brinoria.objetos;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace brinoria.docventatpv.Forms
{
    public class frmUltimosPreciosArticulo : FormSalirClienteArticulo
    {
        private readonly bool _lTorbetroERP = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro"));

        public frmUltimosPreciosArticulo()
        {
            _MostrarCrearAccesoDirecto = false;
            _MostrarAccesoFavoritos = false;
            _Pantalla = "ULT_PREC";
            _FiltrarArticulo = true;
            Text = "Últimos precios de venta";
        }

        protected override void _Cargar_Datos()
        {
            base._Cargar_Datos();
            _Refrescar_Datos();
        }

        protected override void OnRefrescarClick()
        {
            _Refrescar_Datos();
        }

        /// <summary>
        /// Runs the listing for the article and, when set, the customer; without an article there
        /// is nothing to list.
        /// </summary>
        private void _Refrescar_Datos()
        {
            if (string.IsNullOrWhiteSpace(_Articulo))
                return;

            Dictionary<string, object> loFiltros = new Dictionary<string, object>();
            loFiltros.Add("ArticuloUnico", _Articulo);
            if (!string.IsNullOrWhiteSpace(_Cliente))
                loFiltros.Add("ClienteUnico", _lTorbetroERP ? new Cliente(_Cliente)._Codigo_Equivalente_ERP() : _Cliente);

            _Listado = new VentasUltimosPreciosArticulo();
            DataTable ldtDatos = _Listado._Execute(loFiltros);
            _GridDataSource = _Listado;

            ewgrid loGrid = ewgridViewListDatos;
            _ConfigurarGridDivisa(_Listado, ref loGrid);

            string lcImporte = "";
            // Rows in different currencies are not summed.
            if (!(_FiltrarDivisa && _Listado._DivisaConfig._DivisaTodas))
            {
                string lcCampo = _Listado._DivisaConfig._DivisaEspecifica && ldtDatos.Columns.Contains("divisa_importe") ? "divisa_importe" : "importe";
                if (ldtDatos.Columns.Contains(lcCampo))
                    lcImporte = ldtDatos.AsEnumerable().Select(r => r.IsNull(lcCampo) ? decimal.Zero : Convert.ToDecimal(r[lcCampo])).Sum().ToString(_Listado._DivisaConfig._DivisaMascaraImporte);
            }

            Articulo loArticulo = new Articulo(_Articulo, "", "");
            loArticulo._Load();
            Cliente loCliente = new Cliente(_Cliente);
            loCliente._Load();

            btImprimir1._Filtros.Clear();
            btImprimir1._Filtros.Add("Titulo", Text.ToUpper());
            btImprimir1._Filtros.Add("Cliente", string.IsNullOrWhiteSpace(_Cliente) ? "" : _Cliente + " - " + loCliente._Nombre);
            btImprimir1._Filtros.Add("Articulo", _Articulo + " - " + loArticulo._Nombre);
            btImprimir1._Filtros.Add("TituloCajas", "Cajas");
            btImprimir1._Filtros.Add("wc_TotalDocumento", lcImporte);
            _SetFiltrosReportDivisa();
            btImprimir1._DataTable = _SuprimirColumnas(ldtDatos.DefaultView.ToTable(), _Listado);
        }
    }
}
