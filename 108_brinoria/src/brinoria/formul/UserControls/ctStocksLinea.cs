/*
 * Shows a compact, single-row version of the ctStocks stock panel. The constructor decides whether
 * the control is shown. It is shown when profile editing is on or the WL_EXIS variable converts to
 * true; in that case it tags the panels and lays them out, and otherwise it hides itself. The
 * layout method hides the box columns, slides the panels left to close the gaps, and places the
 * weight panel. It then sizes the control from the visible tagged panels, so it must only run
 * after the constructor has set the initialization flag.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using brinoria.@global;

namespace brinoria.formul.UserControls
{
    public class ctStocksLinea : ctStocks
    {
        /// <summary>
        /// Stays false until the constructor has tagged the panels, so any earlier call to the
        /// layout override returns without changing anything.
        /// </summary>
        private bool _IsInitialized;
        private System.ComponentModel.IContainer components;

        public ctStocksLinea()
        {
            InitializeComponent();
            if (!this.DesignMode)
            {
                // Cargamos la visibilidad de los paneles
                if (EW_GLOBAL._EdicionPerfiles || Convert.ToBoolean(EW_GLOBAL._GetVariable("WL_EXIS")))
                {
                    // The "panelStocks" tag marks the panels whose widths add up to the control's
                    // width in _Ocultar_Mover_Controles; untagged panels are ignored there.
                    panelAlmacen.Tag = "panelStocks";
                    panelModelos.Tag = "panelStocks";
                    panelPedido.Tag = "panelStocks";
                    panelStockVirtual.Tag = "panelStocks";
                    panelStockPeso.Tag = "panelStocks";
                    panelAsignar.Tag = "panelStocks";
                    panelReservadas.Tag = "panelStocks";
                    panelServir.Tag = "panelStocks";
                    panelRecibir.Tag = "panelStocks";
                    panelStockArticulo.Tag = "panelStocks";
                    // Must be set before the layout call below, or that call returns immediately.
                    _IsInitialized = true;
                    _Ocultar_Mover_Controles();
                    Visible = true;
                }
                else
                    // En caso de modo usuario y que el parametro de visibilidad este a 0
                    Visible = false;
            }
        }

        protected internal override void _Ocultar_Mover_Controles()
        {
            // Layout only happens at run time in an executable, and only after the constructor has
            // finished tagging.
            if (DesignMode || !EW_GLOBAL._EsEjecutable || !_IsInitialized)
                return;

            //primero vemos que datos hay que ocultar. Segun variables globales o parametros
            if (_lColor || !_lCajas || !_lStockCaja)
            {
                // hay que ocultar las cajas, unidades y stock virtual
                if (txtStockCajas.Visible)
                {
                    // Stock articulo        
                    txtStockCajas.Visible = false;
                    // Right-aligns the units box against its label, puts the panel one pixel after
                    // panelAlmacen, and shrinks the panel by the hidden box's width plus one; with
                    // the label 90 wide, the units box starts at the label's Left plus 89.
                    txtStockUnidades.Left = lblStockArticulo.Left + lblStockArticulo.Width - 1;
                    panelStockArticulo.Left = panelAlmacen.Left + panelAlmacen.Width - 1;
                    panelStockArticulo.Width -= txtStockCajas.Width + 1;
                    txtStockUnidades.Width = txtStockUnidades.Parent.Width - lblStockArticulo.Width - 1;
                }
                // Each block only runs while its box is still visible, so a later call does not
                // shrink the panel a second time.
                if (txtRecibirCajas.Visible)
                {
                    // Recibir
                    txtRecibirCajas.Visible = false;
                    // Each panel's Left comes from the panel already moved before it, so the
                    // Stock, Recibir, Servir order must stay the same.
                    panelRecibir.Left = panelStockArticulo.Left + panelStockArticulo.Width - 1;
                    txtRecibirUnidades.Left = lblPendienteRecibir.Left + lblPendienteRecibir.Width - 1;
                    panelRecibir.Width -= txtRecibirCajas.Width + 1;
                    txtRecibirUnidades.Width = panelRecibir.Width - lblPendienteRecibir.Width - 1;
                }
                if (txtServirCajas.Visible)
                {
                    // Servir
                    txtServirCajas.Visible = false;
                    panelServir.Left = panelRecibir.Left + panelRecibir.Width - 1;
                    txtServirUnidades.Left = lblPendienteServir.Left + lblPendienteServir.Width - 1;
                    panelServir.Width -= txtServirCajas.Width + 1;
                    txtServirUnidades.Width = panelServir.Width - lblPendienteServir.Width - 1;
                }
            }
            // Stock por peso
            if (!_lPeso)
                panelStockPeso.Visible = false;
            else
            {
                // colocamos el panels de stock por peso
                panelStockPeso.Top = panelStockArticulo.Top;
                // Puts the weight panel on the stock row, just after panelServir.
                panelStockPeso.Left = panelServir.Left + panelServir.Width - 1;
            }
            // calculamos el ancho total
            var _lWidth = 0;
            // Every visible tagged panel adds its full width, whatever row it sits on.
            foreach (var oControl in Controls)

                // Solo sumamos los que sean panel y esten visibles
                if (oControl is Panel && ((Panel) (oControl)).Visible &&
                    ((Panel) (oControl)).Tag != null && ((Panel) (oControl)).Tag.ToString() == "panelStocks")
                    _lWidth += ((Panel) (oControl)).Width;
            Width = _lWidth;
            // obtenemos el alto			
            var _lHeight = panelStockArticulo.Height;
            // The height comes from a single panel, which is 25 in the designer, so panels placed
            // at Top 26 or 52 fall outside the control's bounds.
            Height = _lHeight;
        }

        //UserControl overrides dispose to clean up the component list.

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        //NOTE: The following procedure is required by the Windows Form Designer
        //It can be modified using the Windows Form Designer  
        //Do not modify it using the code editor.

        private void InitializeComponent()
        {
            panelAlmacen.SuspendLayout();
            panelStockArticulo.SuspendLayout();
            panelRecibir.SuspendLayout();
            panelServir.SuspendLayout();
            panelReservadas.SuspendLayout();
            panelAsignar.SuspendLayout();
            panelStockPeso.SuspendLayout();
            panelStockVirtual.SuspendLayout();
            panelPedido.SuspendLayout();
            panelModelos.SuspendLayout();
            SuspendLayout();
            // 
            // panelAlmacen
            // 
            panelAlmacen.Size = new System.Drawing.Size(190, 25);
            // 
            // lblAlmacen
            // 
            lblAlmacen.Dock = DockStyle.None;
            lblAlmacen.Size = new System.Drawing.Size(60, 23);
            lblAlmacen.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panelStockArticulo
            // 
            panelStockArticulo.Location = new System.Drawing.Point(154, 0);
            panelStockArticulo.Size = new System.Drawing.Size(232, 25);
            // 
            // txtStockUnidades
            // 
            txtStockUnidades.Location = new System.Drawing.Point(141, 0);
            // 
            // txtStockCajas
            // 
            txtStockCajas.Location = new System.Drawing.Point(93, 0);
            // 
            // lblStockArticulo
            // 
            lblStockArticulo.Dock = DockStyle.None;
            lblStockArticulo.Size = new System.Drawing.Size(90, 23);
            lblStockArticulo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panelRecibir
            // 
            panelRecibir.Location = new System.Drawing.Point(388, 0);
            panelRecibir.Size = new System.Drawing.Size(243, 25);
            // 
            // txtRecibirUnidades
            // 
            txtRecibirUnidades.Location = new System.Drawing.Point(153, 0);
            // 
            // txtRecibirCajas
            // 
            txtRecibirCajas.Location = new System.Drawing.Point(105, 0);
            // 
            // lblPendienteRecibir
            // 
            lblPendienteRecibir.Dock = DockStyle.None;
            lblPendienteRecibir.Size = new System.Drawing.Size(103, 23);
            lblPendienteRecibir.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panelServir
            // 
            panelServir.Location = new System.Drawing.Point(633, 0);
            panelServir.Size = new System.Drawing.Size(238, 25);
            // 
            // txtServirUnidades
            // 
            txtServirUnidades.Location = new System.Drawing.Point(148, 0);
            // 
            // txtServirCajas
            // 
            txtServirCajas.Location = new System.Drawing.Point(100, 0);
            // 
            // lblPendienteServir
            // 
            lblPendienteServir.Dock = DockStyle.None;
            lblPendienteServir.Size = new System.Drawing.Size(99, 23);
            lblPendienteServir.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panelReservadas
            // 
            panelReservadas.Location = new System.Drawing.Point(0, 52);
            panelReservadas.Size = new System.Drawing.Size(173, 25);
            // 
            // lblReservadas
            // 
            lblReservadas.Dock = DockStyle.None;
            lblReservadas.Size = new System.Drawing.Size(76, 23);
            lblReservadas.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtReservadasUnidades
            // 
            txtReservadasUnidades.Location = new System.Drawing.Point(78, 0);
            // 
            // panelAsignar
            // 
            panelAsignar.Location = new System.Drawing.Point(388, 26);
            panelAsignar.Size = new System.Drawing.Size(210, 25);
            // 
            // lblPendienteAsignar
            // 
            lblPendienteAsignar.Dock = DockStyle.None;
            lblPendienteAsignar.Size = new System.Drawing.Size(112, 23);
            lblPendienteAsignar.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtPendieteAsignar
            // 
            txtPendieteAsignar.Location = new System.Drawing.Point(114, 0);
            // 
            // panelStockPeso
            // 
            panelStockPeso.Location = new System.Drawing.Point(0, 26);
            panelStockPeso.Size = new System.Drawing.Size(163, 25);
            // 
            // lblStockPeso
            // 
            lblStockPeso.Dock = DockStyle.None;
            lblStockPeso.Size = new System.Drawing.Size(74, 23);
            lblStockPeso.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtStockPeso
            // 
            txtStockPeso.Location = new System.Drawing.Point(74, 0);
            // 
            // panelStockVirtual
            // 
            panelStockVirtual.Location = new System.Drawing.Point(175, 52);
            panelStockVirtual.Size = new System.Drawing.Size(182, 25);
            // 
            // lblStockVirtual
            // 
            lblStockVirtual.Dock = DockStyle.None;
            lblStockVirtual.Size = new System.Drawing.Size(84, 23);
            lblStockVirtual.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtStockVirtual
            // 
            txtStockVirtual.Location = new System.Drawing.Point(86, 0);
            // 
            // panelPedido
            // 
            panelPedido.Location = new System.Drawing.Point(600, 26);
            panelPedido.Size = new System.Drawing.Size(160, 25);
            // 
            // txtPedido
            // 
            txtPedido.Location = new System.Drawing.Point(81, 0);
            // 
            // txtLineaPedido
            // 
            txtLineaPedido.Location = new System.Drawing.Point(53, 0);
            // 
            // lblPedido
            // 
            lblPedido.Dock = DockStyle.None;
            lblPedido.Size = new System.Drawing.Size(52, 23);
            lblPedido.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panelModelos
            // 
            panelModelos.Location = new System.Drawing.Point(180, 26);
            panelModelos.Size = new System.Drawing.Size(205, 25);
            // 
            // lblModelos
            // 
            lblModelos.Dock = DockStyle.None;
            lblModelos.Size = new System.Drawing.Size(107, 23);
            lblModelos.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtModelos
            // 
            txtModelos.Location = new System.Drawing.Point(109, 0);
            // 
            // txtAlmacen1
            // 
            txtAlmacen1.Location = new System.Drawing.Point(61, -1);
            // 
            // ctStocksLinea
            // 
            Name = "ctStocksLinea";
            Size = new System.Drawing.Size(874, 78);
            panelAlmacen.ResumeLayout(false);
            panelStockArticulo.ResumeLayout(false);
            panelStockArticulo.PerformLayout();
            panelRecibir.ResumeLayout(false);
            panelRecibir.PerformLayout();
            panelServir.ResumeLayout(false);
            panelServir.PerformLayout();
            panelReservadas.ResumeLayout(false);
            panelReservadas.PerformLayout();
            panelAsignar.ResumeLayout(false);
            panelAsignar.PerformLayout();
            panelStockPeso.ResumeLayout(false);
            panelStockPeso.PerformLayout();
            panelStockVirtual.ResumeLayout(false);
            panelStockVirtual.PerformLayout();
            panelPedido.ResumeLayout(false);
            panelPedido.PerformLayout();
            panelModelos.ResumeLayout(false);
            panelModelos.PerformLayout();
            ResumeLayout(false);
        }
    }
}
