/*
 * A user control that stacks a grid of periods, a Albaranes/Facturas choice, a Unidades/Importes
 * choice and three image buttons. The constructor only builds the layout. The grid is filled
 * later, when Cargar_Filtro asks the embedded ctEjercicios to run its query and bind the result.
 * Only the calculate button has a click handler.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace brinoria.graficas.Objetos
{
    public class cntFiltros : UserControl
    {
        private IContainer components;
        #region COMPONENTES
        public Label lbTitulo1;
        public Label lnTitulo2;
        public Label lbTitulo3;
        public ctEjercicios ctEjercicios1;
        public RadioButton rdbAlbaranes;
        public RadioButton rdbFacturas;
        /// <summary>
        /// Each panel is its own container, so Albaranes/Facturas and Unidades/Importes form two
        /// separate radio groups, each with its own checked default.
        /// </summary>
        private Panel panelDocumentos;
        private Panel panelTotal;
        public RadioButton rdbImportes;
        public RadioButton rdbUnidades;
        private Panel panelBotones;
        public Label lbDocumento;
        public Label lbValores;
        public Label lbCalcular;
        public Button btnCalcular;
        public Button button2;
        public Label lbVerValores;
        public Button button1;
        public Label lbGraficos;
        public Panel panel1;
        #endregion
        public cntFiltros()
        {
            InitializeComponent();
        }
        #region INICIADORES
        private void InitializeComponent()
        {
            this.lbTitulo1 = new System.Windows.Forms.Label();
            this.lnTitulo2 = new System.Windows.Forms.Label();
            this.lbTitulo3 = new System.Windows.Forms.Label();
            this.rdbAlbaranes = new System.Windows.Forms.RadioButton();
            this.rdbFacturas = new System.Windows.Forms.RadioButton();
            this.panelDocumentos = new System.Windows.Forms.Panel();
            this.lbDocumento = new System.Windows.Forms.Label();
            this.panelTotal = new System.Windows.Forms.Panel();
            this.lbValores = new System.Windows.Forms.Label();
            this.rdbImportes = new System.Windows.Forms.RadioButton();
            this.rdbUnidades = new System.Windows.Forms.RadioButton();
            this.panelBotones = new System.Windows.Forms.Panel();
            this.button2 = new System.Windows.Forms.Button();
            this.lbVerValores = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            this.lbGraficos = new System.Windows.Forms.Label();
            this.btnCalcular = new System.Windows.Forms.Button();
            this.lbCalcular = new System.Windows.Forms.Label();
            this.ctEjercicios1 = new brinoria.graficas.Objetos.ctEjercicios();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panelDocumentos.SuspendLayout();
            this.panelTotal.SuspendLayout();
            this.panelBotones.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ctEjercicios1)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // lbTitulo1
            this.lbTitulo1.AccessibleRole = System.Windows.Forms.AccessibleRole.TitleBar;
            this.lbTitulo1.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbTitulo1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lbTitulo1.Dock = System.Windows.Forms.DockStyle.Top;
            this.lbTitulo1.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbTitulo1.ForeColor = System.Drawing.SystemColors.Highlight;
            this.lbTitulo1.Location = new System.Drawing.Point(0, 0);
            this.lbTitulo1.Name = "lbTitulo1";
            this.lbTitulo1.Size = new System.Drawing.Size(274, 21);
            this.lbTitulo1.TabIndex = 0;
            this.lbTitulo1.Text = "Ejercicios";
            // lnTitulo2
            this.lnTitulo2.AccessibleRole = System.Windows.Forms.AccessibleRole.TitleBar;
            this.lnTitulo2.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lnTitulo2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lnTitulo2.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lnTitulo2.ForeColor = System.Drawing.SystemColors.Highlight;
            this.lnTitulo2.Location = new System.Drawing.Point(0, 0);
            this.lnTitulo2.Name = "lnTitulo2";
            this.lnTitulo2.Size = new System.Drawing.Size(274, 21);
            this.lnTitulo2.TabIndex = 2;
            this.lnTitulo2.Text = "titulo2";
            // lbTitulo3
            this.lbTitulo3.AccessibleRole = System.Windows.Forms.AccessibleRole.TitleBar;
            this.lbTitulo3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lbTitulo3.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbTitulo3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lbTitulo3.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbTitulo3.ForeColor = System.Drawing.SystemColors.Highlight;
            this.lbTitulo3.Location = new System.Drawing.Point(0, 282);
            this.lbTitulo3.Name = "lbTitulo3";
            this.lbTitulo3.Size = new System.Drawing.Size(274, 21);
            this.lbTitulo3.TabIndex = 3;
            this.lbTitulo3.Text = "&Opciones";
            // rdbAlbaranes
            this.rdbAlbaranes.AutoSize = true;
            this.rdbAlbaranes.Checked = true;
            this.rdbAlbaranes.Location = new System.Drawing.Point(85, 3);
            this.rdbAlbaranes.Name = "rdbAlbaranes";
            this.rdbAlbaranes.Size = new System.Drawing.Size(72, 17);
            this.rdbAlbaranes.TabIndex = 4;
            this.rdbAlbaranes.TabStop = true;
            this.rdbAlbaranes.Text = "&Albaranes";
            this.rdbAlbaranes.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.rdbAlbaranes.UseVisualStyleBackColor = true;
            // rdbFacturas
            this.rdbFacturas.AutoSize = true;
            this.rdbFacturas.Location = new System.Drawing.Point(172, 3);
            this.rdbFacturas.Name = "rdbFacturas";
            this.rdbFacturas.Size = new System.Drawing.Size(66, 17);
            this.rdbFacturas.TabIndex = 5;
            this.rdbFacturas.Text = "&Facturas";
            this.rdbFacturas.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.rdbFacturas.UseVisualStyleBackColor = true;
            // panelDocumentos
            this.panelDocumentos.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelDocumentos.Controls.Add(this.lbDocumento);
            this.panelDocumentos.Controls.Add(this.rdbFacturas);
            this.panelDocumentos.Controls.Add(this.rdbAlbaranes);
            this.panelDocumentos.Location = new System.Drawing.Point(0, 303);
            this.panelDocumentos.Name = "panelDocumentos";
            this.panelDocumentos.Size = new System.Drawing.Size(271, 27);
            this.panelDocumentos.TabIndex = 6;
            // lbDocumento
            this.lbDocumento.AutoSize = true;
            this.lbDocumento.Location = new System.Drawing.Point(3, 5);
            this.lbDocumento.Name = "lbDocumento";
            this.lbDocumento.Size = new System.Drawing.Size(67, 13);
            this.lbDocumento.TabIndex = 6;
            this.lbDocumento.Text = "Documentos";
            // panelTotal
            this.panelTotal.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelTotal.Controls.Add(this.lbValores);
            this.panelTotal.Controls.Add(this.rdbImportes);
            this.panelTotal.Controls.Add(this.rdbUnidades);
            this.panelTotal.Location = new System.Drawing.Point(0, 329);
            this.panelTotal.Name = "panelTotal";
            this.panelTotal.Size = new System.Drawing.Size(271, 27);
            this.panelTotal.TabIndex = 7;
            // lbValores
            this.lbValores.AutoSize = true;
            this.lbValores.Location = new System.Drawing.Point(3, 4);
            this.lbValores.Name = "lbValores";
            this.lbValores.Size = new System.Drawing.Size(42, 13);
            this.lbValores.TabIndex = 7;
            this.lbValores.Text = "Valores";
            // rdbImportes
            this.rdbImportes.AutoSize = true;
            this.rdbImportes.Location = new System.Drawing.Point(172, 3);
            this.rdbImportes.Name = "rdbImportes";
            this.rdbImportes.Size = new System.Drawing.Size(65, 17);
            this.rdbImportes.TabIndex = 5;
            this.rdbImportes.Text = "&Importes";
            this.rdbImportes.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.rdbImportes.UseVisualStyleBackColor = true;
            // rdbUnidades
            this.rdbUnidades.AutoSize = true;
            this.rdbUnidades.Checked = true;
            this.rdbUnidades.Location = new System.Drawing.Point(85, 3);
            this.rdbUnidades.Name = "rdbUnidades";
            this.rdbUnidades.Size = new System.Drawing.Size(70, 17);
            this.rdbUnidades.TabIndex = 4;
            this.rdbUnidades.TabStop = true;
            this.rdbUnidades.Text = "&Unidades";
            this.rdbUnidades.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.rdbUnidades.UseVisualStyleBackColor = true;
            // panelBotones
            this.panelBotones.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelBotones.Controls.Add(this.button2);
            this.panelBotones.Controls.Add(this.lbVerValores);
            this.panelBotones.Controls.Add(this.button1);
            this.panelBotones.Controls.Add(this.lbGraficos);
            this.panelBotones.Controls.Add(this.btnCalcular);
            this.panelBotones.Controls.Add(this.lbCalcular);
            this.panelBotones.Location = new System.Drawing.Point(0, 352);
            this.panelBotones.Name = "panelBotones";
            this.panelBotones.Size = new System.Drawing.Size(271, 27);
            this.panelBotones.TabIndex = 8;
            // button2
            this.button2.Image = global::brinoria.graficas.Properties.Resources.graph_data_16;
            this.button2.Location = new System.Drawing.Point(238, 2);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(26, 24);
            this.button2.TabIndex = 13;
            this.button2.UseVisualStyleBackColor = true;
            // lbVerValores
            this.lbVerValores.AutoSize = true;
            this.lbVerValores.Location = new System.Drawing.Point(172, 7);
            this.lbVerValores.Name = "lbVerValores";
            this.lbVerValores.Size = new System.Drawing.Size(61, 13);
            this.lbVerValores.TabIndex = 12;
            this.lbVerValores.Text = "&Ver Valores";
            // button1
            this.button1.Image = global::brinoria.graficas.Properties.Resources.graph_type_16;
            this.button1.Location = new System.Drawing.Point(134, 2);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(26, 24);
            this.button1.TabIndex = 11;
            this.button1.UseVisualStyleBackColor = true;
            // lbGraficos
            this.lbGraficos.AutoSize = true;
            this.lbGraficos.Location = new System.Drawing.Point(84, 7);
            this.lbGraficos.Name = "lbGraficos";
            this.lbGraficos.Size = new System.Drawing.Size(46, 13);
            this.lbGraficos.TabIndex = 10;
            this.lbGraficos.Text = "&Graficos";
            // btnCalcular
            this.btnCalcular.Image = global::brinoria.graficas.Properties.Resources.graph_calculate_16;
            this.btnCalcular.Location = new System.Drawing.Point(49, 2);
            this.btnCalcular.Name = "btnCalcular";
            this.btnCalcular.Size = new System.Drawing.Size(26, 24);
            this.btnCalcular.TabIndex = 9;
            this.btnCalcular.UseVisualStyleBackColor = true;
            this.btnCalcular.Click += new System.EventHandler(this.btnCalcular_Click);
            // lbCalcular
            this.lbCalcular.AutoSize = true;
            this.lbCalcular.Location = new System.Drawing.Point(3, 7);
            this.lbCalcular.Name = "lbCalcular";
            this.lbCalcular.Size = new System.Drawing.Size(45, 13);
            this.lbCalcular.TabIndex = 7;
            this.lbCalcular.Text = "&Calcular";
            // ctEjercicios1
            this.ctEjercicios1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ctEjercicios1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.ctEjercicios1.Location = new System.Drawing.Point(0, 24);
            this.ctEjercicios1.Name = "ctEjercicios1";
            this.ctEjercicios1.Size = new System.Drawing.Size(271, 196);
            this.ctEjercicios1.TabIndex = 1;
            // panel1
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.Controls.Add(this.lnTitulo2);
            this.panel1.Location = new System.Drawing.Point(0, 223);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(274, 56);
            this.panel1.TabIndex = 9;
            // cntFiltros
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panelBotones);
            this.Controls.Add(this.panelTotal);
            this.Controls.Add(this.panelDocumentos);
            this.Controls.Add(this.lbTitulo3);
            this.Controls.Add(this.ctEjercicios1);
            this.Controls.Add(this.lbTitulo1);
            this.Name = "cntFiltros";
            this.Size = new System.Drawing.Size(274, 382);
            this.panelDocumentos.ResumeLayout(false);
            this.panelDocumentos.PerformLayout();
            this.panelTotal.ResumeLayout(false);
            this.panelTotal.PerformLayout();
            this.panelBotones.ResumeLayout(false);
            this.panelBotones.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ctEjercicios1)).EndInit();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
        #region FUNCIONES GENERALES
        /// <summary>
        /// Reruns the period query on each call and rebinds the grid.
        /// </summary>
        public virtual void Cargar_Filtro()
        {
            ctEjercicios1.cargar_grid_datatable();
        }
        #endregion
        #region FUNCIONES BOTONES
        private void btnCalcular_Click(object sender, EventArgs e)
        {
            MessageBox.Show("Opcion de calcular");
        }
        #endregion
        #region FUNCIONES PROTECTED
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}
