using System.Windows.Forms;

namespace brinoria.empresa.UserControls
{
    partial class EmpresaPaginaContabilidadProrrata
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.ewpanelContabilidadGeneral = new brinoria.objetos.ewpanel();
            this.ewTableLayoutContabilidad = new brinoria.objetos.ewtablelayoutpanel();
            this.ewPanelTituloContaProrrata = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewpanelOpciones = new brinoria.objetos.ewpanel();
            this.ewchProrrataBaja = new brinoria.objetos.ewcheckbox();
            this.ewlabel1 = new brinoria.objetos.ewlabel();
            this.ewdateFechaBajaProrrata = new brinoria.objetos.ewdate();
            this.ewbtnHistorico = new brinoria.objetos.ewbutton();
            this.ewchProrrataAplicar = new brinoria.objetos.ewcheckbox();
            this.ewlblFechaIni = new brinoria.objetos.ewlabel();
            this.ewdateFechaIniApliProrrata = new brinoria.objetos.ewdate();
            this.ewlblTipoRegimen = new brinoria.objetos.ewlabel();
            this.ewcomboTipoRegimen = new brinoria.objetos.ewcombobox();
            this.ewlblPorcen = new brinoria.objetos.ewlabel();
            this.ewnumProrrataPrc = new brinoria.objetos.ewnumericupdown();
            this.ewpanelContabilidadGeneral.SuspendLayout();
            this.ewTableLayoutContabilidad.SuspendLayout();
            this.ewPanelTituloContaProrrata.SuspendLayout();
            this.ewpanelOpciones.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewnumProrrataPrc)).BeginInit();
            this.SuspendLayout();
            // 
            // ewpanelContabilidadGeneral
            // 
            this.ewpanelContabilidadGeneral.Controls.Add(this.ewTableLayoutContabilidad);
            this.ewpanelContabilidadGeneral.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanelContabilidadGeneral.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelContabilidadGeneral.Location = new System.Drawing.Point(3, 3);
            this.ewpanelContabilidadGeneral.Name = "ewpanelContabilidadGeneral";
            this.ewpanelContabilidadGeneral.Size = new System.Drawing.Size(889, 443);
            this.ewpanelContabilidadGeneral.TabIndex = 0;
            // 
            // ewTableLayoutContabilidad
            // 
            this.ewTableLayoutContabilidad.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewTableLayoutContabilidad.ColumnCount = 1;
            this.ewTableLayoutContabilidad.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewTableLayoutContabilidad.Controls.Add(this.ewPanelTituloContaProrrata, 0, 2);
            this.ewTableLayoutContabilidad.Controls.Add(this.ewpanelOpciones, 0, 3);
            this.ewTableLayoutContabilidad.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewTableLayoutContabilidad.Location = new System.Drawing.Point(19, 0);
            this.ewTableLayoutContabilidad.Name = "ewTableLayoutContabilidad";
            this.ewTableLayoutContabilidad.RowCount = 6;
            this.ewTableLayoutContabilidad.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.ewTableLayoutContabilidad.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.ewTableLayoutContabilidad.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.ewTableLayoutContabilidad.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.ewTableLayoutContabilidad.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.ewTableLayoutContabilidad.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.ewTableLayoutContabilidad.Size = new System.Drawing.Size(849, 434);
            this.ewTableLayoutContabilidad.TabIndex = 37;
            // 
            // ewPanelTituloContaProrrata
            // 
            this.ewPanelTituloContaProrrata._Panel.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelTituloContaProrrata._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloContaProrrata._Panel.Name = "_Panel";
            this.ewPanelTituloContaProrrata._Panel.Size = new System.Drawing.Size(844, 9);
            this.ewPanelTituloContaProrrata._Panel.TabIndex = 1;
            this.ewPanelTituloContaProrrata._Titulo = "Regla de prorrata";
            this.ewPanelTituloContaProrrata.AllowDrop = true;
            this.ewPanelTituloContaProrrata.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewPanelTituloContaProrrata.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloContaProrrata.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloContaProrrata.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloContaProrrata.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloContaProrrata.Name = "ewPanelTituloContaProrrata";
            this.ewPanelTituloContaProrrata.Size = new System.Drawing.Size(849, 26);
            this.ewPanelTituloContaProrrata.TabIndex = 1;
            // 
            // ewpanelOpciones
            // 
            this.ewpanelOpciones.Controls.Add(this.ewchProrrataBaja);
            this.ewpanelOpciones.Controls.Add(this.ewlabel1);
            this.ewpanelOpciones.Controls.Add(this.ewdateFechaBajaProrrata);
            this.ewpanelOpciones.Controls.Add(this.ewbtnHistorico);
            this.ewpanelOpciones.Controls.Add(this.ewchProrrataAplicar);
            this.ewpanelOpciones.Controls.Add(this.ewlblFechaIni);
            this.ewpanelOpciones.Controls.Add(this.ewdateFechaIniApliProrrata);
            this.ewpanelOpciones.Controls.Add(this.ewlblTipoRegimen);
            this.ewpanelOpciones.Controls.Add(this.ewcomboTipoRegimen);
            this.ewpanelOpciones.Controls.Add(this.ewlblPorcen);
            this.ewpanelOpciones.Controls.Add(this.ewnumProrrataPrc);
            this.ewpanelOpciones.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelOpciones.Location = new System.Drawing.Point(3, 29);
            this.ewpanelOpciones.Name = "ewpanelOpciones";
            this.ewpanelOpciones.Size = new System.Drawing.Size(834, 137);
            this.ewpanelOpciones.TabIndex = 11;
            // 
            // ewchProrrataBaja
            // 
            this.ewchProrrataBaja._GuardarEnSettings = false;
            this.ewchProrrataBaja._OpcionConfiguracion = "";
            this.ewchProrrataBaja._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewchProrrataBaja._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewchProrrataBaja.AutoSize = true;
            this.ewchProrrataBaja.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewchProrrataBaja.Location = new System.Drawing.Point(23, 41);
            this.ewchProrrataBaja.Name = "ewchProrrataBaja";
            this.ewchProrrataBaja.Size = new System.Drawing.Size(157, 21);
            this.ewchProrrataBaja.TabIndex = 2;
            this.ewchProrrataBaja.Text = "Baja regla de prorrata";
            this.ewchProrrataBaja.UseVisualStyleBackColor = true;
            // 
            // ewlabel1
            // 
            this.ewlabel1.AutoSize = true;
            this.ewlabel1.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewlabel1.Location = new System.Drawing.Point(273, 43);
            this.ewlabel1.Name = "ewlabel1";
            this.ewlabel1.Size = new System.Drawing.Size(92, 17);
            this.ewlabel1.TabIndex = 68;
            this.ewlabel1.Text = "Fecha de baja:";
            // 
            // ewdateFechaBajaProrrata
            // 
            this.ewdateFechaBajaProrrata._ErrorValidation = false;
            this.ewdateFechaBajaProrrata._FechaFinIntervalo = new System.DateTime(((long)(0)));
            this.ewdateFechaBajaProrrata._FechaIniIntervalo = new System.DateTime(((long)(0)));
            this.ewdateFechaBajaProrrata._Intervalo_Ejercicio = false;
            this.ewdateFechaBajaProrrata.CustomFormat = "dd\'/\'MM\'/\'yyyy";
            this.ewdateFechaBajaProrrata.Font = new System.Drawing.Font("Segoe UI", 9.349998F);
            this.ewdateFechaBajaProrrata.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ewdateFechaBajaProrrata.Location = new System.Drawing.Point(425, 39);
            this.ewdateFechaBajaProrrata.Name = "ewdateFechaBajaProrrata";
            this.ewdateFechaBajaProrrata.Size = new System.Drawing.Size(120, 24);
            this.ewdateFechaBajaProrrata.TabIndex = 3;
            // 
            // ewbtnHistorico
            // 
            this.ewbtnHistorico._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewbtnHistorico._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewbtnHistorico._Tooltip = "Histórico de cambios de configuración de prorrata.";
            this.ewbtnHistorico.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewbtnHistorico.Location = new System.Drawing.Point(276, 104);
            this.ewbtnHistorico.Name = "ewbtnHistorico";
            this.ewbtnHistorico.Size = new System.Drawing.Size(157, 27);
            this.ewbtnHistorico.TabIndex = 6;
            this.ewbtnHistorico.Text = "Histórico cambios";
            this.ewbtnHistorico.UseVisualStyleBackColor = true;
            // 
            // ewchProrrataAplicar
            // 
            this.ewchProrrataAplicar._GuardarEnSettings = false;
            this.ewchProrrataAplicar._OpcionConfiguracion = "";
            this.ewchProrrataAplicar._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewchProrrataAplicar._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewchProrrataAplicar.AutoSize = true;
            this.ewchProrrataAplicar.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewchProrrataAplicar.Location = new System.Drawing.Point(23, 10);
            this.ewchProrrataAplicar.Name = "ewchProrrataAplicar";
            this.ewchProrrataAplicar.Size = new System.Drawing.Size(173, 21);
            this.ewchProrrataAplicar.TabIndex = 0;
            this.ewchProrrataAplicar.Text = "Aplicar regla de prorrata";
            this.ewchProrrataAplicar.UseVisualStyleBackColor = true;
            // 
            // ewlblFechaIni
            // 
            this.ewlblFechaIni.AutoSize = true;
            this.ewlblFechaIni.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewlblFechaIni.Location = new System.Drawing.Point(273, 12);
            this.ewlblFechaIni.Name = "ewlblFechaIni";
            this.ewlblFechaIni.Size = new System.Drawing.Size(140, 17);
            this.ewlblFechaIni.TabIndex = 63;
            this.ewlblFechaIni.Text = "Fecha inicio aplicación:";
            // 
            // ewdateFechaIniApliProrrata
            // 
            this.ewdateFechaIniApliProrrata._ErrorValidation = false;
            this.ewdateFechaIniApliProrrata._FechaFinIntervalo = new System.DateTime(((long)(0)));
            this.ewdateFechaIniApliProrrata._FechaIniIntervalo = new System.DateTime(((long)(0)));
            this.ewdateFechaIniApliProrrata._Intervalo_Ejercicio = false;
            this.ewdateFechaIniApliProrrata.CustomFormat = "dd\'/\'MM\'/\'yyyy";
            this.ewdateFechaIniApliProrrata.Font = new System.Drawing.Font("Segoe UI", 9.349998F);
            this.ewdateFechaIniApliProrrata.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ewdateFechaIniApliProrrata.Location = new System.Drawing.Point(425, 8);
            this.ewdateFechaIniApliProrrata.Name = "ewdateFechaIniApliProrrata";
            this.ewdateFechaIniApliProrrata.Size = new System.Drawing.Size(120, 24);
            this.ewdateFechaIniApliProrrata.TabIndex = 1;
            // 
            // ewlblTipoRegimen
            // 
            this.ewlblTipoRegimen.AutoSize = true;
            this.ewlblTipoRegimen.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewlblTipoRegimen.Location = new System.Drawing.Point(21, 75);
            this.ewlblTipoRegimen.Name = "ewlblTipoRegimen";
            this.ewlblTipoRegimen.Size = new System.Drawing.Size(108, 17);
            this.ewlblTipoRegimen.TabIndex = 65;
            this.ewlblTipoRegimen.Text = "Tipo de régimen:";
            // 
            // ewcomboTipoRegimen
            // 
            this.ewcomboTipoRegimen._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            this.ewcomboTipoRegimen._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            this.ewcomboTipoRegimen.BackColor = System.Drawing.SystemColors.Window;
            this.ewcomboTipoRegimen.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ewcomboTipoRegimen.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewcomboTipoRegimen.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewcomboTipoRegimen.FormattingEnabled = true;
            this.ewcomboTipoRegimen.Location = new System.Drawing.Point(172, 71);
            this.ewcomboTipoRegimen.Name = "ewcomboTipoRegimen";
            this.ewcomboTipoRegimen.Size = new System.Drawing.Size(162, 24);
            this.ewcomboTipoRegimen.TabIndex = 4;
            // 
            // ewlblPorcen
            // 
            this.ewlblPorcen.AutoSize = true;
            this.ewlblPorcen.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewlblPorcen.Location = new System.Drawing.Point(21, 108);
            this.ewlblPorcen.Name = "ewlblPorcen";
            this.ewlblPorcen.Size = new System.Drawing.Size(74, 17);
            this.ewlblPorcen.TabIndex = 61;
            this.ewlblPorcen.Text = "% Prorrata:";
            // 
            // ewnumProrrataPrc
            // 
            this.ewnumProrrataPrc._ErrorValidation = false;
            this.ewnumProrrataPrc._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewnumProrrataPrc._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewnumProrrataPrc._ReadOnly = false;
            this.ewnumProrrataPrc._SelectOnEntry = false;
            this.ewnumProrrataPrc._Tooltip = "";
            this.ewnumProrrataPrc.DecimalPlaces = 4;
            this.ewnumProrrataPrc.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewnumProrrataPrc.Location = new System.Drawing.Point(172, 105);
            this.ewnumProrrataPrc.Maximum = new decimal(new int[] {
            999999,
            0,
            0,
            262144});
            this.ewnumProrrataPrc.Name = "ewnumProrrataPrc";
            this.ewnumProrrataPrc.Size = new System.Drawing.Size(88, 25);
            this.ewnumProrrataPrc.TabIndex = 4;
            this.ewnumProrrataPrc.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ewnumProrrataPrc.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // EmpresaPaginaContabilidadProrrata
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.ewpanelContabilidadGeneral);
            this.MinimumSize = new System.Drawing.Size(758, 445);
            this.Name = "EmpresaPaginaContabilidadProrrata";
            this.Padding = new System.Windows.Forms.Padding(3);
            this.Size = new System.Drawing.Size(895, 449);
            this.ewpanelContabilidadGeneral.ResumeLayout(false);
            this.ewTableLayoutContabilidad.ResumeLayout(false);
            this.ewPanelTituloContaProrrata.ResumeLayout(false);
            this.ewpanelOpciones.ResumeLayout(false);
            this.ewpanelOpciones.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewnumProrrataPrc)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        private brinoria.objetos.ewpanel ewpanelContabilidadGeneral;
        private brinoria.objetos.ewtablelayoutpanel ewTableLayoutContabilidad;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloContaProrrata;
        private brinoria.objetos.ewpanel ewpanelOpciones;
        private brinoria.objetos.ewcheckbox ewchProrrataAplicar;
        private brinoria.objetos.ewlabel ewlblPorcen;
        private brinoria.objetos.ewnumericupdown ewnumProrrataPrc;
        private brinoria.objetos.ewlabel ewlblFechaIni;
        private brinoria.objetos.ewdate ewdateFechaIniApliProrrata;
        private brinoria.objetos.ewcombobox ewcomboTipoRegimen;
        private brinoria.objetos.ewlabel ewlblTipoRegimen;
        private brinoria.objetos.ewbutton ewbtnHistorico;
        private brinoria.objetos.ewlabel ewlabel1;
        private brinoria.objetos.ewdate ewdateFechaBajaProrrata;
        private brinoria.objetos.ewcheckbox ewchProrrataBaja;
    }
}
