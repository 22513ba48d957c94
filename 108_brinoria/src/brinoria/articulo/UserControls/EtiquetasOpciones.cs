/*
 * Holds four label-printing options (VAT included, barcode, amounts, stock-based count) as bool
 * properties bound to checkboxes. Each checkbox sits in its own panel inside a top-down flow
 * panel. The caller sets the Imprimir values and the Mostrar flags, then calls _Load to bind or
 * refresh the checkboxes and to hide the panels whose Mostrar flag is false.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using brinoria.objetos;

namespace brinoria.articulo.UserControls {
    public class EtiquetasOpciones : UserControl {

        private IContainer components;
        private ewpanel ewpanelIVAIncluido;
        private ewcheckbox ewchkImprimirIVAIncluido;
        private ewcheckbox ewchkImprimirBarras;
        private ewcheckbox ewchkImprimirImportes;
        private ewcheckbox ewchkImprimirStock;
        private ewFlowLayoutPanel ewFlowLayoutPanelOpciones;
        private ewpanel ewpanelImprimirBarras;
        private ewpanel ewpanelImprimirImportes;
        private ewpanel ewpanelImprimirStock;

        /// <summary>
        /// Each option has two properties: the Imprimir value is the data-binding source for its
        /// checkbox, and the Mostrar flag decides whether that checkbox's panel is shown.
        /// </summary>
        public bool ImprimirIVAIncluido { get; set; }
        /// <summary>
        /// The Mostrar flags default to true, so all four options show unless the caller clears a
        /// flag before calling _Load.
        /// </summary>
        public bool MostrarImprimirIVAIncluido { get; set; } = true;

        public bool ImprimirBarras { get; set; }
        public bool MostrarImprimirBarras { get; set; } = true;

        public bool ImprimirImportes { get; set; }
        public bool MostrarImprimirImportes { get; set; } = true;

        public bool ImprimirStock { get; set; }
        public bool MostrarImprimirStock { get; set; } = true;

        public EtiquetasOpciones() {
            InitializeComponent();
        }

        /// <summary>
        /// Can be called more than once. The first call adds a Checked binding with formatting
        /// enabled. Later calls find that binding and only re-read the property, so a value changed
        /// in code reaches the checkbox without adding a duplicate binding.
        /// </summary>
        public void _Load() {
            if (ewchkImprimirIVAIncluido.DataBindings["Checked"] != null) ewchkImprimirIVAIncluido.DataBindings[0].ReadValue();
            else ewchkImprimirIVAIncluido.DataBindings.Add("Checked", this, "ImprimirIVAIncluido", true);

            if (ewchkImprimirBarras.DataBindings["Checked"] != null) ewchkImprimirBarras.DataBindings[0].ReadValue();
            else ewchkImprimirBarras.DataBindings.Add("Checked", this, "ImprimirBarras", true);

            if (ewchkImprimirImportes.DataBindings["Checked"] != null) ewchkImprimirImportes.DataBindings[0].ReadValue();
            else ewchkImprimirImportes.DataBindings.Add("Checked", this, "ImprimirImportes", true);

            if (ewchkImprimirStock.DataBindings["Checked"] != null) ewchkImprimirStock.DataBindings[0].ReadValue();
            else ewchkImprimirStock.DataBindings.Add("Checked", this, "ImprimirStock", true);

            // A hidden panel is skipped by the flow layout, so the remaining options move up with
            // no gap.
            ewpanelIVAIncluido.Visible = MostrarImprimirIVAIncluido;
            ewpanelImprimirBarras.Visible = MostrarImprimirBarras;
            ewpanelImprimirImportes.Visible = MostrarImprimirImportes;
            ewpanelImprimirStock.Visible = MostrarImprimirStock;
        }

        protected override void Dispose(bool disposing) {
            if (disposing && components != null) components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.ewpanelIVAIncluido = new ewpanel();
            this.ewchkImprimirIVAIncluido = new ewcheckbox();
            this.ewchkImprimirBarras = new ewcheckbox();
            this.ewchkImprimirImportes = new ewcheckbox();
            this.ewchkImprimirStock = new ewcheckbox();
            this.ewFlowLayoutPanelOpciones = new ewFlowLayoutPanel();
            this.ewpanelImprimirBarras = new ewpanel();
            this.ewpanelImprimirImportes = new ewpanel();
            this.ewpanelImprimirStock = new ewpanel();
            this.ewpanelIVAIncluido.SuspendLayout();
            this.ewFlowLayoutPanelOpciones.SuspendLayout();
            this.ewpanelImprimirBarras.SuspendLayout();
            this.ewpanelImprimirImportes.SuspendLayout();
            this.ewpanelImprimirStock.SuspendLayout();
            this.SuspendLayout();
            // 
            // ewpanelIVAIncluido
            // 
            this.ewpanelIVAIncluido.AutoSize = true;
            this.ewpanelIVAIncluido.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.ewpanelIVAIncluido.Controls.Add(this.ewchkImprimirIVAIncluido);
            this.ewpanelIVAIncluido.Font = new Font("Segoe UI", 9.5F);
            this.ewpanelIVAIncluido.Location = new Point(0, 0);
            this.ewpanelIVAIncluido.Margin = new Padding(0);
            this.ewpanelIVAIncluido.Name = "ewpanelIVAIncluido";
            this.ewpanelIVAIncluido.Size = new Size(161, 32);
            this.ewpanelIVAIncluido.TabIndex = 0;
            // 
            // ewchkImprimirIVAIncluido
            // 
            this.ewchkImprimirIVAIncluido._GuardarEnSettings = false;
            this.ewchkImprimirIVAIncluido._OpcionConfiguracion = "";
            this.ewchkImprimirIVAIncluido.AutoSize = true;
            this.ewchkImprimirIVAIncluido.Font = new Font("Segoe UI", 9.5F);
            this.ewchkImprimirIVAIncluido.ForeColor = SystemColors.ControlText;
            this.ewchkImprimirIVAIncluido.Location = new Point(10, 8);
            this.ewchkImprimirIVAIncluido.Name = "ewchkImprimirIVAIncluido";
            this.ewchkImprimirIVAIncluido.Size = new Size(148, 21);
            this.ewchkImprimirIVAIncluido.TabIndex = 0;
            this.ewchkImprimirIVAIncluido.Text = "Imprimir IVA incluido";
            this.ewchkImprimirIVAIncluido.UseVisualStyleBackColor = true;
            // 
            // ewchkImprimirBarras
            // 
            this.ewchkImprimirBarras._GuardarEnSettings = false;
            this.ewchkImprimirBarras._OpcionConfiguracion = "";
            this.ewchkImprimirBarras.AutoSize = true;
            this.ewchkImprimirBarras.Font = new Font("Segoe UI", 9.5F);
            this.ewchkImprimirBarras.ForeColor = SystemColors.ControlText;
            this.ewchkImprimirBarras.Location = new Point(10, 8);
            this.ewchkImprimirBarras.Name = "ewchkImprimirBarras";
            this.ewchkImprimirBarras.Size = new Size(182, 21);
            this.ewchkImprimirBarras.TabIndex = 1;
            this.ewchkImprimirBarras.Text = "Imprimir código de barras";
            this.ewchkImprimirBarras.UseVisualStyleBackColor = true;
            // 
            // ewchkImprimirImportes
            // 
            this.ewchkImprimirImportes._GuardarEnSettings = false;
            this.ewchkImprimirImportes._OpcionConfiguracion = "";
            this.ewchkImprimirImportes.AutoSize = true;
            this.ewchkImprimirImportes.Font = new Font("Segoe UI", 9.5F);
            this.ewchkImprimirImportes.ForeColor = SystemColors.ControlText;
            this.ewchkImprimirImportes.Location = new Point(10, 8);
            this.ewchkImprimirImportes.Name = "ewchkImprimirImportes";
            this.ewchkImprimirImportes.Size = new Size(132, 21);
            this.ewchkImprimirImportes.TabIndex = 2;
            this.ewchkImprimirImportes.Text = "Imprimir importes";
            this.ewchkImprimirImportes.UseVisualStyleBackColor = true;
            // 
            // ewchkImprimirStock
            // 
            this.ewchkImprimirStock._GuardarEnSettings = false;
            this.ewchkImprimirStock._OpcionConfiguracion = "";
            this.ewchkImprimirStock.AutoSize = true;
            this.ewchkImprimirStock.Font = new Font("Segoe UI", 9.5F);
            this.ewchkImprimirStock.ForeColor = SystemColors.ControlText;
            this.ewchkImprimirStock.Location = new Point(10, 8);
            this.ewchkImprimirStock.Name = "ewchkImprimirStock";
            this.ewchkImprimirStock.Size = new Size(206, 21);
            this.ewchkImprimirStock.TabIndex = 3;
            this.ewchkImprimirStock.Text = "Imprimir etiquetas según stock";
            this.ewchkImprimirStock.UseVisualStyleBackColor = true;
            // 
            // ewFlowLayoutPanelOpciones
            // 
            this.ewFlowLayoutPanelOpciones.AutoSize = true;
            this.ewFlowLayoutPanelOpciones.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.ewFlowLayoutPanelOpciones.Controls.Add(this.ewpanelIVAIncluido);
            this.ewFlowLayoutPanelOpciones.Controls.Add(this.ewpanelImprimirBarras);
            this.ewFlowLayoutPanelOpciones.Controls.Add(this.ewpanelImprimirImportes);
            this.ewFlowLayoutPanelOpciones.Controls.Add(this.ewpanelImprimirStock);
            this.ewFlowLayoutPanelOpciones.Dock = DockStyle.Fill;
            this.ewFlowLayoutPanelOpciones.FlowDirection = FlowDirection.TopDown;
            this.ewFlowLayoutPanelOpciones.Location = new Point(0, 0);
            this.ewFlowLayoutPanelOpciones.Name = "ewFlowLayoutPanelOpciones";
            this.ewFlowLayoutPanelOpciones.Size = new Size(360, 128);
            this.ewFlowLayoutPanelOpciones.TabIndex = 4;
            // 
            // ewpanelImprimirBarras
            // 
            this.ewpanelImprimirBarras.AutoSize = true;
            this.ewpanelImprimirBarras.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.ewpanelImprimirBarras.Controls.Add(this.ewchkImprimirBarras);
            this.ewpanelImprimirBarras.Font = new Font("Segoe UI", 9.5F);
            this.ewpanelImprimirBarras.Location = new Point(0, 32);
            this.ewpanelImprimirBarras.Margin = new Padding(0);
            this.ewpanelImprimirBarras.Name = "ewpanelImprimirBarras";
            this.ewpanelImprimirBarras.Size = new Size(195, 32);
            this.ewpanelImprimirBarras.TabIndex = 4;
            // 
            // ewpanelImprimirImportes
            // 
            this.ewpanelImprimirImportes.AutoSize = true;
            this.ewpanelImprimirImportes.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.ewpanelImprimirImportes.Controls.Add(this.ewchkImprimirImportes);
            this.ewpanelImprimirImportes.Font = new Font("Segoe UI", 9.5F);
            this.ewpanelImprimirImportes.Location = new Point(0, 64);
            this.ewpanelImprimirImportes.Margin = new Padding(0);
            this.ewpanelImprimirImportes.Name = "ewpanelImprimirImportes";
            this.ewpanelImprimirImportes.Size = new Size(145, 32);
            this.ewpanelImprimirImportes.TabIndex = 5;
            // 
            // ewpanelImprimirStock
            // 
            this.ewpanelImprimirStock.AutoSize = true;
            this.ewpanelImprimirStock.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.ewpanelImprimirStock.Controls.Add(this.ewchkImprimirStock);
            this.ewpanelImprimirStock.Font = new Font("Segoe UI", 9.5F);
            this.ewpanelImprimirStock.Location = new Point(0, 96);
            this.ewpanelImprimirStock.Margin = new Padding(0);
            this.ewpanelImprimirStock.Name = "ewpanelImprimirStock";
            this.ewpanelImprimirStock.Size = new Size(219, 32);
            this.ewpanelImprimirStock.TabIndex = 5;
            // 
            // EtiquetasOpciones
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.Controls.Add(this.ewFlowLayoutPanelOpciones);
            this.Name = "EtiquetasOpciones";
            this.Size = new Size(360, 128);
            this.ewpanelIVAIncluido.ResumeLayout(false);
            this.ewpanelIVAIncluido.PerformLayout();
            this.ewFlowLayoutPanelOpciones.ResumeLayout(false);
            this.ewFlowLayoutPanelOpciones.PerformLayout();
            this.ewpanelImprimirBarras.ResumeLayout(false);
            this.ewpanelImprimirBarras.PerformLayout();
            this.ewpanelImprimirImportes.ResumeLayout(false);
            this.ewpanelImprimirImportes.PerformLayout();
            this.ewpanelImprimirStock.ResumeLayout(false);
            this.ewpanelImprimirStock.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
