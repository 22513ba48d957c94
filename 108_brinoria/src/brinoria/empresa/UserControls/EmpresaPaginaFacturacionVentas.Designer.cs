// Written from its callers: the designer part of EmpresaPaginaFacturacionVentas, holding the
// controls of the sales invoicing settings that the Empresa class holds (the left-out
// EmpresaPaginaDocumentosVentas.2.cs and frmEmpresaFactuCert's ewcheckboxContave/ewcheckboxAdiFactVe),
// laid out as in its twin EmpresaPaginaFacturacionCompras.
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using brinoria.objetos;
using brinoria.objetos.UserControls;

namespace brinoria.empresa.UserControls
{
    partial class EmpresaPaginaFacturacionVentas
    {
        private IContainer components;
        private ewToolTip ewToolTipCfg;
        private ewpanel ewpanelFacturacionVentas;
        private ewPanelTitulo ewPanelTituloFactVentasVarios;
        private ewcheckbox chVencimPorOperacion;
        private ewcheckbox ewcheckboxAvisosSIIC;
        private ewcheckbox ewcheckboxContave;
        private ewcheckbox ewcheckboxAdiFactVe;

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
            this.ewpanelFacturacionVentas = new ewpanel();
            this.ewPanelTituloFactVentasVarios = new ewPanelTitulo();
            this.chVencimPorOperacion = new ewcheckbox();
            this.ewcheckboxAvisosSIIC = new ewcheckbox();
            this.ewcheckboxContave = new ewcheckbox();
            this.ewcheckboxAdiFactVe = new ewcheckbox();
            this.ewToolTipCfg = new ewToolTip();
            this.ewpanelFacturacionVentas.SuspendLayout();
            this.SuspendLayout();
            // 
            // ewpanelFacturacionVentas
            // 
            this.ewpanelFacturacionVentas.Controls.Add(this.ewPanelTituloFactVentasVarios);
            this.ewpanelFacturacionVentas.Controls.Add(this.chVencimPorOperacion);
            this.ewpanelFacturacionVentas.Controls.Add(this.ewcheckboxAvisosSIIC);
            this.ewpanelFacturacionVentas.Controls.Add(this.ewcheckboxContave);
            this.ewpanelFacturacionVentas.Controls.Add(this.ewcheckboxAdiFactVe);
            this.ewpanelFacturacionVentas.Dock = DockStyle.Fill;
            this.ewpanelFacturacionVentas.Font = new Font("Segoe UI", 9.5F);
            this.ewpanelFacturacionVentas.Location = new Point(3, 3);
            this.ewpanelFacturacionVentas.Name = "ewpanelFacturacionVentas";
            this.ewpanelFacturacionVentas.Size = new Size(540, 151);
            this.ewpanelFacturacionVentas.TabIndex = 0;
            // 
            // ewPanelTituloFactVentasVarios
            // 
            this.ewPanelTituloFactVentasVarios._Titulo = "Varios";
            this.ewPanelTituloFactVentasVarios.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.ewPanelTituloFactVentasVarios.Location = new Point(19, 0);
            this.ewPanelTituloFactVentasVarios.Margin = new Padding(0);
            this.ewPanelTituloFactVentasVarios.Name = "ewPanelTituloFactVentasVarios";
            this.ewPanelTituloFactVentasVarios.Size = new Size(501, 26);
            this.ewPanelTituloFactVentasVarios.TabIndex = 10;
            this.ewPanelTituloFactVentasVarios.TabStop = false;
            // 
            // chVencimPorOperacion
            // 
            this.chVencimPorOperacion.AutoSize = true;
            this.chVencimPorOperacion.Location = new Point(30, 34);
            this.chVencimPorOperacion.Name = "chVencimPorOperacion";
            this.chVencimPorOperacion.Size = new Size(250, 21);
            this.chVencimPorOperacion.TabIndex = 15;
            this.chVencimPorOperacion.Text = "Vencimientos por fecha de operación";
            this.chVencimPorOperacion.UseVisualStyleBackColor = true;
            // 
            // ewcheckboxAvisosSIIC
            // 
            this.ewcheckboxAvisosSIIC.AutoSize = true;
            this.ewcheckboxAvisosSIIC.Location = new Point(30, 64);
            this.ewcheckboxAvisosSIIC.Name = "ewcheckboxAvisosSIIC";
            this.ewcheckboxAvisosSIIC.Size = new Size(227, 21);
            this.ewcheckboxAvisosSIIC.TabIndex = 16;
            this.ewcheckboxAvisosSIIC.Text = "Avisos de periodos de facturación";
            this.ewcheckboxAvisosSIIC.UseVisualStyleBackColor = true;
            // 
            // ewcheckboxContave
            // 
            this.ewcheckboxContave.AutoSize = true;
            this.ewcheckboxContave.Location = new Point(30, 91);
            this.ewcheckboxContave.Name = "ewcheckboxContave";
            this.ewcheckboxContave.Size = new Size(324, 21);
            this.ewcheckboxContave.TabIndex = 17;
            this.ewcheckboxContave.Text = "Contabilizar automáticamente al facturar albaranes";
            this.ewcheckboxContave.UseVisualStyleBackColor = true;
            // 
            // ewcheckboxAdiFactVe
            // 
            this.ewcheckboxAdiFactVe.AutoSize = true;
            this.ewcheckboxAdiFactVe.Location = new Point(30, 118);
            this.ewcheckboxAdiFactVe.Name = "ewcheckboxAdiFactVe";
            this.ewcheckboxAdiFactVe.Size = new Size(324, 21);
            this.ewcheckboxAdiFactVe.TabIndex = 18;
            this.ewcheckboxAdiFactVe.Text = "Datos adicionales al facturar albaranes";
            this.ewcheckboxAdiFactVe.UseVisualStyleBackColor = true;
            // 
            // EmpresaPaginaFacturacionVentas
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.Controls.Add(this.ewpanelFacturacionVentas);
            this.Name = "EmpresaPaginaFacturacionVentas";
            this.Padding = new Padding(3);
            this.Size = new Size(546, 157);
            this.ewpanelFacturacionVentas.ResumeLayout(false);
            this.ewpanelFacturacionVentas.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
