// Written from its callers: the designer part of EmpresaPaginaFacturacionVentas
// (EmpresaPaginaDocumentosVentas.2.cs), holding the controls that piece uses, laid out as in its
// twin EmpresaPaginaFacturacionCompras.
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
        private ewlabel ewlabelCalcularVencimientos;
        private ewcombobox cmbCalcularVencimientosFecha;
        private ewcheckbox ewcheckboxAvisosSIIC;
        private ewcheckbox ewcheckboxFialALZadarra;
        private ewcheckbox ewcheckboxContaco;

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
            this.ewlabelCalcularVencimientos = new ewlabel();
            this.cmbCalcularVencimientosFecha = new ewcombobox();
            this.ewcheckboxAvisosSIIC = new ewcheckbox();
            this.ewcheckboxFialALZadarra = new ewcheckbox();
            this.ewcheckboxContaco = new ewcheckbox();
            this.ewToolTipCfg = new ewToolTip();
            this.ewpanelFacturacionVentas.SuspendLayout();
            this.SuspendLayout();
            // 
            // ewpanelFacturacionVentas
            // 
            this.ewpanelFacturacionVentas.Controls.Add(this.ewPanelTituloFactVentasVarios);
            this.ewpanelFacturacionVentas.Controls.Add(this.ewlabelCalcularVencimientos);
            this.ewpanelFacturacionVentas.Controls.Add(this.cmbCalcularVencimientosFecha);
            this.ewpanelFacturacionVentas.Controls.Add(this.ewcheckboxAvisosSIIC);
            this.ewpanelFacturacionVentas.Controls.Add(this.ewcheckboxFialALZadarra);
            this.ewpanelFacturacionVentas.Controls.Add(this.ewcheckboxContaco);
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
            // ewlabelCalcularVencimientos
            // 
            this.ewlabelCalcularVencimientos.AutoSize = true;
            this.ewlabelCalcularVencimientos.Location = new Point(27, 34);
            this.ewlabelCalcularVencimientos.Name = "ewlabelCalcularVencimientos";
            this.ewlabelCalcularVencimientos.Size = new Size(210, 17);
            this.ewlabelCalcularVencimientos.TabIndex = 14;
            this.ewlabelCalcularVencimientos.Text = "Calcular vencimientos según fecha:";
            // 
            // cmbCalcularVencimientosFecha
            // 
            this.cmbCalcularVencimientosFecha.Location = new Point(243, 30);
            this.cmbCalcularVencimientosFecha.Name = "cmbCalcularVencimientosFecha";
            this.cmbCalcularVencimientosFecha.Size = new Size(141, 24);
            this.cmbCalcularVencimientosFecha.TabIndex = 15;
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
            // ewcheckboxFialALZadarra (bound to Empresa._FacturacioDes; its caption is not known
            // from the callers)
            // 
            this.ewcheckboxFialALZadarra.AutoSize = true;
            this.ewcheckboxFialALZadarra.Location = new Point(30, 91);
            this.ewcheckboxFialALZadarra.Name = "ewcheckboxFialALZadarra";
            this.ewcheckboxFialALZadarra.Size = new Size(227, 21);
            this.ewcheckboxFialALZadarra.TabIndex = 17;
            this.ewcheckboxFialALZadarra.UseVisualStyleBackColor = true;
            // 
            // ewcheckboxContaco
            // 
            this.ewcheckboxContaco.AutoSize = true;
            this.ewcheckboxContaco.Location = new Point(30, 118);
            this.ewcheckboxContaco.Name = "ewcheckboxContaco";
            this.ewcheckboxContaco.Size = new Size(324, 21);
            this.ewcheckboxContaco.TabIndex = 18;
            this.ewcheckboxContaco.Text = "Contabilizar automáticamente al facturar albaranes";
            this.ewcheckboxContaco.UseVisualStyleBackColor = true;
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
