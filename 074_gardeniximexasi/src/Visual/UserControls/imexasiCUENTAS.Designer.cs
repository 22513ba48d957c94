using brinoria.objetos;
using brinoria.objetos.UserControls;
using System.Drawing;
using System.Windows.Forms;

namespace gardenix.imexasi.Visual.UserControls
{
    partial class imexasiCUENTAS
    {
        /// <summary>
        /// Variable del diseñador necesaria.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Limpiar los recursos que se estén usando.
        /// </summary>
        /// <param name="disposing">true si los recursos administrados se deben desechar; false en caso contrario.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código generado por el Diseñador de componentes

        /// <summary>
        /// Método necesario para admitir el Diseñador. No se puede modificar
        /// el contenido de este método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            this.ewTabGeneral = new ewtabcontrol();
            this.ewTabGeneralIvaIrpf = new System.Windows.Forms.TabPage();
            this.ewtablelayoutpanel3 = new ewtablelayoutpanel();
            this.ewpanel4 = new ewpanel();
            this.ewcbRecargo = new ewcheckbox();
            this.ewFlowLayoutPanel8 = new ewFlowLayoutPanel();
            this.ewlTipoIva = new ewlabel();
            this.ewcTipoIva = new ewcombobox();
            this.ewradiobuttonGroup1 = new ewradiobuttonGroup();
            this.ewRadNacional = new ewradiobutton();
            this.ewRadNoNacional = new ewradiobutton();
            this.ewlabelNacional = new ewlabel();
            this.ewPanelTituloIVAIRPF = new ewPanelTitulo();
            this.ewTabGeneral.SuspendLayout();
            this.ewTabGeneralIvaIrpf.SuspendLayout();
            this.ewtablelayoutpanel3.SuspendLayout();
            this.ewpanel4.SuspendLayout();
            this.ewFlowLayoutPanel8.SuspendLayout();
            this.ewradiobuttonGroup1.SuspendLayout();
            this.ewPanelTituloIVAIRPF.SuspendLayout();
            this.SuspendLayout();
            // 
            // ewTabGeneral
            // 
            this.ewTabGeneral._NavegacionTeclasEspeciales = false;
            this.ewTabGeneral._PropiedadesDeEstilos._ColorUnderlineEntering = Color.FromArgb(88, 192, 163);
            this.ewTabGeneral._PropiedadesDeEstilos._ColorUnderlineSelected = Color.FromArgb(0, 130, 0);
            this.ewTabGeneral.Controls.Add(this.ewTabGeneralIvaIrpf);
            this.ewTabGeneral.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewTabGeneral.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewTabGeneral.Location = new System.Drawing.Point(0, 0);
            this.ewTabGeneral.Name = "ewTabGeneral";
            this.ewTabGeneral.SelectedIndex = 0;
            this.ewTabGeneral.Size = new System.Drawing.Size(896, 514);
            this.ewTabGeneral.TabIndex = 11;
            this.ewTabGeneral.TabStop = false;
            // 
            // ewTabGeneralIvaIrpf
            // 
            this.ewTabGeneralIvaIrpf.BackColor = System.Drawing.SystemColors.Control;
            this.ewTabGeneralIvaIrpf.Controls.Add(this.ewtablelayoutpanel3);
            this.ewTabGeneralIvaIrpf.Location = new System.Drawing.Point(4, 25);
            this.ewTabGeneralIvaIrpf.Name = "ewTabGeneralIvaIrpf";
            this.ewTabGeneralIvaIrpf.Padding = new System.Windows.Forms.Padding(3);
            this.ewTabGeneralIvaIrpf.Size = new System.Drawing.Size(888, 485);
            this.ewTabGeneralIvaIrpf.TabIndex = 4;
            this.ewTabGeneralIvaIrpf.Text = "IVA / IRPF";
            // 
            // ewtablelayoutpanel3
            // 
            this.ewtablelayoutpanel3.ColumnCount = 1;
            this.ewtablelayoutpanel3.ColumnStyles.Add(new ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanel3.Controls.Add(this.ewpanel4, 0, 1);
            this.ewtablelayoutpanel3.Controls.Add(this.ewPanelTituloIVAIRPF, 0, 0);
            this.ewtablelayoutpanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewtablelayoutpanel3.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewtablelayoutpanel3.Location = new System.Drawing.Point(3, 3);
            this.ewtablelayoutpanel3.Name = "ewtablelayoutpanel3";
            this.ewtablelayoutpanel3.RowCount = 2;
            this.ewtablelayoutpanel3.RowStyles.Add(new RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.ewtablelayoutpanel3.RowStyles.Add(new RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanel3.Size = new System.Drawing.Size(882, 479);
            this.ewtablelayoutpanel3.TabIndex = 12;
            // 
            // ewpanel4
            // 
            this.ewpanel4.Controls.Add(this.ewFlowLayoutPanel8);
            this.ewpanel4.Controls.Add(this.ewradiobuttonGroup1);
            this.ewpanel4.Controls.Add(this.ewlabelNacional);
            this.ewpanel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanel4.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanel4.Location = new System.Drawing.Point(0, 28);
            this.ewpanel4.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanel4.Name = "ewpanel4";
            this.ewpanel4.Size = new System.Drawing.Size(882, 451);
            this.ewpanel4.TabIndex = 11;
            // 
            // ewcbRecargo
            // 
            this.ewcbRecargo._GuardarEnSettings = false;
            this.ewcbRecargo._OpcionConfiguracion = "";
            this.ewcbRecargo._PropiedadesDeEstilos._ColorUnderlineEntering = Color.FromArgb(88, 192, 163);
            this.ewcbRecargo._PropiedadesDeEstilos._ColorUnderlineSelected = Color.FromArgb(0, 130, 0);
            this.ewcbRecargo.AutoSize = true;
            this.ewcbRecargo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewcbRecargo.Location = new System.Drawing.Point(513, 7);
            this.ewcbRecargo.Margin = new System.Windows.Forms.Padding(3, 7, 3, 3);
            this.ewcbRecargo.Name = "ewcbRecargo";
            this.ewcbRecargo.Size = new System.Drawing.Size(170, 21);
            this.ewcbRecargo.TabIndex = 9;
            this.ewcbRecargo.Text = "Recargo de equivalencia";
            this.ewcbRecargo.UseVisualStyleBackColor = true;
            this.ewcbRecargo.CheckedChanged += new System.EventHandler(this.EwcbRecargo_CheckedChanged);
            // 
            // ewFlowLayoutPanel8
            // 
            this.ewFlowLayoutPanel8.Controls.Add(this.ewlTipoIva);
            this.ewFlowLayoutPanel8.Controls.Add(this.ewcTipoIva);
            this.ewFlowLayoutPanel8.Controls.Add(this.ewcbRecargo);
            this.ewFlowLayoutPanel8.Location = new System.Drawing.Point(24, 16);
            this.ewFlowLayoutPanel8.Name = "ewFlowLayoutPanel8";
            this.ewFlowLayoutPanel8.Size = new System.Drawing.Size(762, 37);
            this.ewFlowLayoutPanel8.TabIndex = 10;
            // 
            // ewlTipoIva
            // 
            this.ewlTipoIva.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlTipoIva.Location = new System.Drawing.Point(3, 7);
            this.ewlTipoIva.Margin = new System.Windows.Forms.Padding(3, 7, 3, 0);
            this.ewlTipoIva.MinimumSize = new System.Drawing.Size(96, 17);
            this.ewlTipoIva.Name = "ewlTipoIva";
            this.ewlTipoIva.Size = new System.Drawing.Size(96, 17);
            this.ewlTipoIva.TabIndex = 7;
            this.ewlTipoIva.Text = "Clave de IRPF:";
            this.ewlTipoIva.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ewcTipoIva
            // 
            this.ewcTipoIva._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            this.ewcTipoIva._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            this.ewcTipoIva.BackColor = System.Drawing.SystemColors.Window;
            this.ewcTipoIva.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ewcTipoIva.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewcTipoIva.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewcTipoIva.FormattingEnabled = true;
            this.ewcTipoIva.Location = new System.Drawing.Point(105, 3);
            this.ewcTipoIva.Name = "ewcTipoIva";
            this.ewcTipoIva.Size = new System.Drawing.Size(402, 24);
            this.ewcTipoIva.TabIndex = 8;
            this.ewcTipoIva.SelectedIndexChanged += new System.EventHandler(this.EwcTipoIva_SelectedIndexChanged);
            // 
            // ewradioButtonGroup1
            // 
            this.ewradiobuttonGroup1._SelectedItemIndex = -1;
            this.ewradiobuttonGroup1._Tooltip = "";
            this.ewradiobuttonGroup1.Controls.Add(this.ewRadNacional);
            this.ewradiobuttonGroup1.Controls.Add(this.ewRadNoNacional);
            this.ewradiobuttonGroup1.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewradiobuttonGroup1.Location = new System.Drawing.Point(93, 74);
            this.ewradiobuttonGroup1.Name = "ewradiobuttonGroup1";
            this.ewradiobuttonGroup1.Size = new System.Drawing.Size(137, 26);
            this.ewradiobuttonGroup1.TabIndex = 3;
            this.ewradiobuttonGroup1.Visible = false;
            // 
            // ewRadNacional
            // 
            this.ewRadNacional._PropiedadesDeEstilos._ColorUnderlineEntering = Color.FromArgb(88, 192, 163);
            this.ewRadNacional._PropiedadesDeEstilos._ColorUnderlineSelected = Color.FromArgb(0, 130, 0);
            this.ewRadNacional.AutoSize = true;
            this.ewRadNacional.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewRadNacional.Location = new System.Drawing.Point(3, 3);
            this.ewRadNacional.Name = "ewRadNacional";
            this.ewRadNacional.Size = new System.Drawing.Size(38, 20);
            this.ewRadNacional.TabIndex = 0;
            this.ewRadNacional.TabStop = true;
            this.ewRadNacional.Text = "Si";
            this.ewRadNacional.UseVisualStyleBackColor = true;
            this.ewRadNacional.Visible = false;
            // 
            // ewRadNoNacional
            // 
            this.ewRadNoNacional._PropiedadesDeEstilos._ColorUnderlineEntering = Color.FromArgb(88, 192, 163);
            this.ewRadNoNacional._PropiedadesDeEstilos._ColorUnderlineSelected = Color.FromArgb(0, 130, 0);
            this.ewRadNoNacional.AutoSize = true;
            this.ewRadNoNacional.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewRadNoNacional.Location = new System.Drawing.Point(70, 3);
            this.ewRadNoNacional.Name = "ewRadNoNacional";
            this.ewRadNoNacional.Size = new System.Drawing.Size(42, 20);
            this.ewRadNoNacional.TabIndex = 0;
            this.ewRadNoNacional.TabStop = true;
            this.ewRadNoNacional.Text = "No";
            this.ewRadNoNacional.UseVisualStyleBackColor = true;
            // 
            // ewlabelNacional
            // 
            this.ewlabelNacional.AutoSize = true;
            this.ewlabelNacional.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelNacional.Location = new System.Drawing.Point(27, 79);
            this.ewlabelNacional.Name = "ewlabelNacional";
            this.ewlabelNacional.Size = new System.Drawing.Size(62, 17);
            this.ewlabelNacional.TabIndex = 2;
            this.ewlabelNacional.Text = "Nacional:";
            this.ewlabelNacional.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.ewlabelNacional.Visible = false;
            // 
            // ewPanelTituloIVAIRPF
            // 
            this.ewPanelTituloIVAIRPF._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloIVAIRPF._Panel.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.ewPanelTituloIVAIRPF._Panel.Name = "_Panel";
            this.ewPanelTituloIVAIRPF._Panel.Size = new System.Drawing.Size(199, 65535);
            this.ewPanelTituloIVAIRPF._Panel.TabIndex = 1;
            this.ewPanelTituloIVAIRPF._Titulo = "";
            this.ewPanelTituloIVAIRPF.AllowDrop = true;
            this.ewPanelTituloIVAIRPF.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloIVAIRPF.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTituloIVAIRPF.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelTituloIVAIRPF.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloIVAIRPF.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloIVAIRPF.Name = "ewPanelTituloIVAIRPF";
            this.ewPanelTituloIVAIRPF.Size = new System.Drawing.Size(882, 28);
            this.ewPanelTituloIVAIRPF.TabIndex = 0;
            // 
            // imexasiCUENTAS
            // 
            this.Controls.Add(this.ewTabGeneral);
            this.Name = "imexasiCUENTAS";
            this.Size = new System.Drawing.Size(896, 514);
            this.ewTabGeneral.ResumeLayout(false);
            this.ewTabGeneralIvaIrpf.ResumeLayout(false);
            this.ewtablelayoutpanel3.ResumeLayout(false);
            this.ewpanel4.ResumeLayout(false);
            this.ewpanel4.PerformLayout();
            this.ewFlowLayoutPanel8.ResumeLayout(false);
            this.ewFlowLayoutPanel8.PerformLayout();
            this.ewradiobuttonGroup1.ResumeLayout(false);
            this.ewradiobuttonGroup1.PerformLayout();
            this.ewPanelTituloIVAIRPF.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

    }
}
