/*
 * Gets the pending-to-serve sales order amount for a budget circle through the pending-orders
 * listing, grouped by article and without VAT, reading importepte from the listing's last row.
 * With tlAnteriores the listing simply starts much earlier instead of being run twice.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace brinoria.objetos
{
    public class CirculoBudgetPedidos : CirculoBase
    {
        private System.ComponentModel.IContainer components = null;

        public CirculoBudgetPedidos() : base()
        {
            InitializeComponent();
            _Titulo = "Pedidos de venta";
        }

        public override decimal _Obtener_Resultado(System.DateTime tdFechaini, System.DateTime tdFechafin, bool tlAnteriores = false)
        {
            decimal _nValor = 0.0M;
            brinoria.listados.Listados.PedidosPendientesServir PedPdte = new brinoria.listados.Listados.PedidosPendientesServir();
            if (tlAnteriores)
            {
                // Moving the start back 100 years lets one listing call take in every earlier
                // order as well as the requested range.
                PedPdte._Filtros.Add("FechaDesde", tdFechaini.AddYears(-100));
            }
            else
            {
                PedPdte._Filtros.Add("FechaDesde", tdFechaini);
            }
            PedPdte._Filtros.Add("FechaHasta", tdFechafin);
            PedPdte._Opciones.Add("lAgrupadoporarticul", true);
            PedPdte._Opciones.Add("nPedidoEntrega", 0);
            PedPdte._AplicarIVAIncluido = false;
            PedPdte.EnWidget = true;
            System.Data.DataTable _dt = PedPdte._DataTable();
            if (_dt != null)
            {
                if (_dt.Rows.Count > 1)
                {
                    // As in the invoice circle, fewer than two rows or a null table leave the
                    // result at 0.
                    _nValor = Convert.ToDecimal(_dt.Rows[_dt.Rows.Count - 1]["importepte"]);
                }
            }

            // Nos aseguramos de liberar los datatables
            brinoria.functions.FUNCTIONS._DisposeDatatable(_dt);
            PedPdte = null;

            return _nValor;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
    }
}
