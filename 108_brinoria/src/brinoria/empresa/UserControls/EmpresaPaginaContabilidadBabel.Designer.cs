namespace brinoria.empresa.UserControls
{
    partial class EmpresaPaginaContabilidadBabel
    {
        /// <summary> 
        /// Variable del diseñador requerida.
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
            ewpanelContabilidadBabel = new brinoria.objetos.ewpanel();
            ewtablelayoutpanel4 = new brinoria.objetos.ewtablelayoutpanel();
            ewPanelTituloBabelConfiguracion = new brinoria.objetos.UserControls.ewPanelTitulo();
            ewpanelConfiguracion = new brinoria.objetos.ewpanel();
            txtRutaFicherosBabel = new brinoria.txtbox.UserControls.txtSelDirectorio();
            ewlabel152 = new brinoria.objetos.ewlabel();
            txtAsuntoBabel = new brinoria.objetos.ewtextbox();
            ewlabel153 = new brinoria.objetos.ewlabel();
            txtMailBabel = new brinoria.objetos.ewtextbox();
            ewlabel151 = new brinoria.objetos.ewlabel();
            ewPanelTituloBabelExportacion = new brinoria.objetos.UserControls.ewPanelTitulo();
            ewpanelExportacion = new brinoria.objetos.ewpanel();
            cmbContaPresupuestariaExport = new brinoria.objetos.ewcombobox();
            ewlabel50 = new brinoria.objetos.ewlabel();
            cmbSoloNoTraspExp = new brinoria.objetos.ewcombobox();
            ewlabel159 = new brinoria.objetos.ewlabel();
            cmbPunteosExp = new brinoria.objetos.ewcombobox();
            ewlabel158 = new brinoria.objetos.ewlabel();
            cmbAsientosBorradosExp = new brinoria.objetos.ewcombobox();
            ewlabel157 = new brinoria.objetos.ewlabel();
            cmbAsientosExp = new brinoria.objetos.ewcombobox();
            ewlabel156 = new brinoria.objetos.ewlabel();
            cmbPanCuentasExp = new brinoria.objetos.ewcombobox();
            ewlabel155 = new brinoria.objetos.ewlabel();
            cmbTipoUsuarioExp = new brinoria.objetos.ewcombobox();
            ewlabel154 = new brinoria.objetos.ewlabel();
            ewPanelTituloBabelImportacion = new brinoria.objetos.UserControls.ewPanelTitulo();
            ewpanelImportacion = new brinoria.objetos.ewpanel();
            cmbCuentasSecundarias = new brinoria.objetos.ewcombobox();
            ewlabel65 = new brinoria.objetos.ewlabel();
            cmbContaPresupuestariaImport = new brinoria.objetos.ewcombobox();
            ewlabel64 = new brinoria.objetos.ewlabel();
            cmbDatosEmpresaImp = new brinoria.objetos.ewcombobox();
            ewlabel164 = new brinoria.objetos.ewlabel();
            cmbArbolContableImp = new brinoria.objetos.ewcombobox();
            ewlabel163 = new brinoria.objetos.ewlabel();
            cmbPunteosImp = new brinoria.objetos.ewcombobox();
            ewlabel162 = new brinoria.objetos.ewlabel();
            cmbAsientosBorradosImp = new brinoria.objetos.ewcombobox();
            ewlabel161 = new brinoria.objetos.ewlabel();
            cmbAsientosImp = new brinoria.objetos.ewcombobox();
            ewlabel160 = new brinoria.objetos.ewlabel();
            ewpanelContabilidadBabel.SuspendLayout();
            ewtablelayoutpanel4.SuspendLayout();
            ewPanelTituloBabelConfiguracion.SuspendLayout();
            ewpanelConfiguracion.SuspendLayout();
            ewPanelTituloBabelExportacion.SuspendLayout();
            ewpanelExportacion.SuspendLayout();
            ewPanelTituloBabelImportacion.SuspendLayout();
            ewpanelImportacion.SuspendLayout();
            SuspendLayout();
            // 
            // ewpanelContabilidadBabel
            // 
            ewpanelContabilidadBabel.Controls.Add(ewtablelayoutpanel4);
            ewpanelContabilidadBabel.Dock = System.Windows.Forms.DockStyle.Fill;
            ewpanelContabilidadBabel.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewpanelContabilidadBabel.Location = new System.Drawing.Point(3, 3);
            ewpanelContabilidadBabel.Name = "ewpanelContabilidadBabel";
            ewpanelContabilidadBabel.Size = new System.Drawing.Size(848, 449);
            ewpanelContabilidadBabel.TabIndex = 0;
            // 
            // ewtablelayoutpanel4
            // 
            ewtablelayoutpanel4.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            ewtablelayoutpanel4.ColumnCount = 1;
            ewtablelayoutpanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            ewtablelayoutpanel4.Controls.Add(ewPanelTituloBabelConfiguracion, 0, 0);
            ewtablelayoutpanel4.Controls.Add(ewpanelConfiguracion, 0, 1);
            ewtablelayoutpanel4.Controls.Add(ewPanelTituloBabelExportacion, 0, 2);
            ewtablelayoutpanel4.Controls.Add(ewpanelExportacion, 0, 3);
            ewtablelayoutpanel4.Controls.Add(ewPanelTituloBabelImportacion, 0, 4);
            ewtablelayoutpanel4.Controls.Add(ewpanelImportacion, 0, 5);
            ewtablelayoutpanel4.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewtablelayoutpanel4.Location = new System.Drawing.Point(19, 0);
            ewtablelayoutpanel4.Name = "ewtablelayoutpanel4";
            ewtablelayoutpanel4.RowCount = 6;
            ewtablelayoutpanel4.RowStyles.Add(new System.Windows.Forms.RowStyle());
            ewtablelayoutpanel4.RowStyles.Add(new System.Windows.Forms.RowStyle());
            ewtablelayoutpanel4.RowStyles.Add(new System.Windows.Forms.RowStyle());
            ewtablelayoutpanel4.RowStyles.Add(new System.Windows.Forms.RowStyle());
            ewtablelayoutpanel4.RowStyles.Add(new System.Windows.Forms.RowStyle());
            ewtablelayoutpanel4.RowStyles.Add(new System.Windows.Forms.RowStyle());
            ewtablelayoutpanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            ewtablelayoutpanel4.Size = new System.Drawing.Size(810, 433);
            ewtablelayoutpanel4.TabIndex = 1;
            // 
            // ewPanelTituloBabelConfiguracion
            // 
            ewPanelTituloBabelConfiguracion._Panel.AllowDrop = true;
            ewPanelTituloBabelConfiguracion._Panel.AutoSize = true;
            ewPanelTituloBabelConfiguracion._Panel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            ewPanelTituloBabelConfiguracion._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            ewPanelTituloBabelConfiguracion._Panel.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewPanelTituloBabelConfiguracion._Panel.Location = new System.Drawing.Point(0, 0);
            ewPanelTituloBabelConfiguracion._Panel.Margin = new System.Windows.Forms.Padding(0);
            ewPanelTituloBabelConfiguracion._Panel.Name = "_Panel";
            ewPanelTituloBabelConfiguracion._Panel.Padding = new System.Windows.Forms.Padding(0, 0, 0, 8);
            ewPanelTituloBabelConfiguracion._Panel.Size = new System.Drawing.Size(810, 26);
            ewPanelTituloBabelConfiguracion._Panel.TabIndex = 1;
            ewPanelTituloBabelConfiguracion._Titulo = "Configuración";
            ewPanelTituloBabelConfiguracion.AllowDrop = true;
            ewPanelTituloBabelConfiguracion.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            ewPanelTituloBabelConfiguracion.BackColor = System.Drawing.SystemColors.Control;
            ewPanelTituloBabelConfiguracion.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            ewPanelTituloBabelConfiguracion.Location = new System.Drawing.Point(0, 0);
            ewPanelTituloBabelConfiguracion.Margin = new System.Windows.Forms.Padding(0);
            ewPanelTituloBabelConfiguracion.Name = "ewPanelTituloBabelConfiguracion";
            ewPanelTituloBabelConfiguracion.Size = new System.Drawing.Size(810, 26);
            ewPanelTituloBabelConfiguracion.TabIndex = 0;
            // 
            // ewpanelConfiguracion
            // 
            ewpanelConfiguracion.Controls.Add(txtRutaFicherosBabel);
            ewpanelConfiguracion.Controls.Add(ewlabel152);
            ewpanelConfiguracion.Controls.Add(txtAsuntoBabel);
            ewpanelConfiguracion.Controls.Add(ewlabel153);
            ewpanelConfiguracion.Controls.Add(txtMailBabel);
            ewpanelConfiguracion.Controls.Add(ewlabel151);
            ewpanelConfiguracion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewpanelConfiguracion.Location = new System.Drawing.Point(3, 29);
            ewpanelConfiguracion.Name = "ewpanelConfiguracion";
            ewpanelConfiguracion.Size = new System.Drawing.Size(781, 89);
            ewpanelConfiguracion.TabIndex = 64;
            // 
            // txtRutaFicherosBabel
            // 
            txtRutaFicherosBabel._Titulo = "Ruta ficheros babel";
            txtRutaFicherosBabel.AutoSize = true;
            txtRutaFicherosBabel.Location = new System.Drawing.Point(130, 2);
            txtRutaFicherosBabel.Margin = new System.Windows.Forms.Padding(0);
            txtRutaFicherosBabel.Name = "txtRutaFicherosBabel";
            txtRutaFicherosBabel.Padding = new System.Windows.Forms.Padding(2);
            txtRutaFicherosBabel.Size = new System.Drawing.Size(612, 30);
            txtRutaFicherosBabel.TabIndex = 44;
            // 
            // ewlabel152
            // 
            ewlabel152.AutoSize = true;
            ewlabel152.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewlabel152.Location = new System.Drawing.Point(14, 63);
            ewlabel152.Name = "ewlabel152";
            ewlabel152.Size = new System.Drawing.Size(51, 17);
            ewlabel152.TabIndex = 43;
            ewlabel152.Text = "Asunto:";
            // 
            // txtAsuntoBabel
            // 
            txtAsuntoBabel._CanChangeStyle = false;
            txtAsuntoBabel._ErrorValidation = false;
            txtAsuntoBabel._NoMostrarTecladoTactil = false;
            txtAsuntoBabel._PasswordChar = '\0';
            txtAsuntoBabel._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            txtAsuntoBabel._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(255, 181, 0);
            txtAsuntoBabel._SoloNumeros = false;
            txtAsuntoBabel._Tactil_Teclat_Numeric = false;
            txtAsuntoBabel._Tooltip = "";
            txtAsuntoBabel.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            txtAsuntoBabel.Location = new System.Drawing.Point(132, 62);
            txtAsuntoBabel.MaxLength = 100;
            txtAsuntoBabel.Name = "txtAsuntoBabel";
            txtAsuntoBabel.Size = new System.Drawing.Size(607, 24);
            txtAsuntoBabel.TabIndex = 40;
            // 
            // ewlabel153
            // 
            ewlabel153.AutoSize = true;
            ewlabel153.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewlabel153.Location = new System.Drawing.Point(14, 34);
            ewlabel153.Name = "ewlabel153";
            ewlabel153.Size = new System.Drawing.Size(42, 17);
            ewlabel153.TabIndex = 42;
            ewlabel153.Text = "Email:";
            // 
            // txtMailBabel
            // 
            txtMailBabel._CanChangeStyle = false;
            txtMailBabel._ErrorValidation = false;
            txtMailBabel._NoMostrarTecladoTactil = false;
            txtMailBabel._PasswordChar = '\0';
            txtMailBabel._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            txtMailBabel._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(255, 181, 0);
            txtMailBabel._SoloNumeros = false;
            txtMailBabel._Tactil_Teclat_Numeric = false;
            txtMailBabel._Tooltip = "";
            txtMailBabel.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            txtMailBabel.Location = new System.Drawing.Point(132, 33);
            txtMailBabel.MaxLength = 40;
            txtMailBabel.Name = "txtMailBabel";
            txtMailBabel.Size = new System.Drawing.Size(607, 24);
            txtMailBabel.TabIndex = 39;
            // 
            // ewlabel151
            // 
            ewlabel151.AutoSize = true;
            ewlabel151.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewlabel151.Location = new System.Drawing.Point(14, 6);
            ewlabel151.Name = "ewlabel151";
            ewlabel151.Size = new System.Drawing.Size(106, 17);
            ewlabel151.TabIndex = 41;
            ewlabel151.Text = "Ruta de ficheros:";
            // 
            // ewPanelTituloBabelExportacion
            // 
            ewPanelTituloBabelExportacion._Panel.AllowDrop = true;
            ewPanelTituloBabelExportacion._Panel.AutoSize = true;
            ewPanelTituloBabelExportacion._Panel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            ewPanelTituloBabelExportacion._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            ewPanelTituloBabelExportacion._Panel.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewPanelTituloBabelExportacion._Panel.Location = new System.Drawing.Point(0, 0);
            ewPanelTituloBabelExportacion._Panel.Margin = new System.Windows.Forms.Padding(4);
            ewPanelTituloBabelExportacion._Panel.Name = "_Panel";
            ewPanelTituloBabelExportacion._Panel.Padding = new System.Windows.Forms.Padding(0, 0, 0, 8);
            ewPanelTituloBabelExportacion._Panel.Size = new System.Drawing.Size(810, 26);
            ewPanelTituloBabelExportacion._Panel.TabIndex = 1;
            ewPanelTituloBabelExportacion._Titulo = "Exportación";
            ewPanelTituloBabelExportacion.AllowDrop = true;
            ewPanelTituloBabelExportacion.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            ewPanelTituloBabelExportacion.BackColor = System.Drawing.SystemColors.Control;
            ewPanelTituloBabelExportacion.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            ewPanelTituloBabelExportacion.Location = new System.Drawing.Point(0, 121);
            ewPanelTituloBabelExportacion.Margin = new System.Windows.Forms.Padding(0);
            ewPanelTituloBabelExportacion.Name = "ewPanelTituloBabelExportacion";
            ewPanelTituloBabelExportacion.Size = new System.Drawing.Size(810, 26);
            ewPanelTituloBabelExportacion.TabIndex = 1;
            // 
            // ewpanelExportacion
            // 
            ewpanelExportacion.Controls.Add(cmbContaPresupuestariaExport);
            ewpanelExportacion.Controls.Add(ewlabel50);
            ewpanelExportacion.Controls.Add(cmbSoloNoTraspExp);
            ewpanelExportacion.Controls.Add(ewlabel159);
            ewpanelExportacion.Controls.Add(cmbPunteosExp);
            ewpanelExportacion.Controls.Add(ewlabel158);
            ewpanelExportacion.Controls.Add(cmbAsientosBorradosExp);
            ewpanelExportacion.Controls.Add(ewlabel157);
            ewpanelExportacion.Controls.Add(cmbAsientosExp);
            ewpanelExportacion.Controls.Add(ewlabel156);
            ewpanelExportacion.Controls.Add(cmbPanCuentasExp);
            ewpanelExportacion.Controls.Add(ewlabel155);
            ewpanelExportacion.Controls.Add(cmbTipoUsuarioExp);
            ewpanelExportacion.Controls.Add(ewlabel154);
            ewpanelExportacion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewpanelExportacion.Location = new System.Drawing.Point(3, 150);
            ewpanelExportacion.Name = "ewpanelExportacion";
            ewpanelExportacion.Size = new System.Drawing.Size(781, 113);
            ewpanelExportacion.TabIndex = 65;
            // 
            // cmbContaPresupuestariaExport
            // 
            cmbContaPresupuestariaExport._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            cmbContaPresupuestariaExport._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            cmbContaPresupuestariaExport.BackColor = System.Drawing.SystemColors.Window;
            cmbContaPresupuestariaExport.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cmbContaPresupuestariaExport.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            cmbContaPresupuestariaExport.ForeColor = System.Drawing.SystemColors.ControlText;
            cmbContaPresupuestariaExport.FormattingEnabled = true;
            cmbContaPresupuestariaExport.Items.AddRange(new object[] { "No", "Sí" });
            cmbContaPresupuestariaExport.Location = new System.Drawing.Point(206, 84);
            cmbContaPresupuestariaExport.Name = "cmbContaPresupuestariaExport";
            cmbContaPresupuestariaExport.Size = new System.Drawing.Size(136, 24);
            cmbContaPresupuestariaExport.TabIndex = 63;
            // 
            // ewlabel50
            // 
            ewlabel50.AutoSize = true;
            ewlabel50.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewlabel50.Location = new System.Drawing.Point(17, 86);
            ewlabel50.Name = "ewlabel50";
            ewlabel50.Size = new System.Drawing.Size(176, 17);
            ewlabel50.TabIndex = 64;
            ewlabel50.Text = "Contabilidad presupuestaria:";
            // 
            // cmbSoloNoTraspExp
            // 
            cmbSoloNoTraspExp._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            cmbSoloNoTraspExp._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            cmbSoloNoTraspExp.BackColor = System.Drawing.SystemColors.Window;
            cmbSoloNoTraspExp.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cmbSoloNoTraspExp.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            cmbSoloNoTraspExp.ForeColor = System.Drawing.SystemColors.ControlText;
            cmbSoloNoTraspExp.FormattingEnabled = true;
            cmbSoloNoTraspExp.Items.AddRange(new object[] { "No", "Sí" });
            cmbSoloNoTraspExp.Location = new System.Drawing.Point(603, 56);
            cmbSoloNoTraspExp.Name = "cmbSoloNoTraspExp";
            cmbSoloNoTraspExp.Size = new System.Drawing.Size(136, 24);
            cmbSoloNoTraspExp.TabIndex = 56;
            // 
            // ewlabel159
            // 
            ewlabel159.AutoSize = true;
            ewlabel159.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewlabel159.Location = new System.Drawing.Point(431, 59);
            ewlabel159.Name = "ewlabel159";
            ewlabel159.Size = new System.Drawing.Size(169, 17);
            ewlabel159.TabIndex = 62;
            ewlabel159.Text = "Sólo datos no traspasados:";
            // 
            // cmbPunteosExp
            // 
            cmbPunteosExp._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            cmbPunteosExp._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            cmbPunteosExp.BackColor = System.Drawing.SystemColors.Window;
            cmbPunteosExp.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cmbPunteosExp.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            cmbPunteosExp.ForeColor = System.Drawing.SystemColors.ControlText;
            cmbPunteosExp.FormattingEnabled = true;
            cmbPunteosExp.Items.AddRange(new object[] { "No", "Sí" });
            cmbPunteosExp.Location = new System.Drawing.Point(206, 56);
            cmbPunteosExp.Name = "cmbPunteosExp";
            cmbPunteosExp.Size = new System.Drawing.Size(136, 24);
            cmbPunteosExp.TabIndex = 55;
            // 
            // ewlabel158
            // 
            ewlabel158.AutoSize = true;
            ewlabel158.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewlabel158.Location = new System.Drawing.Point(17, 59);
            ewlabel158.Name = "ewlabel158";
            ewlabel158.Size = new System.Drawing.Size(57, 17);
            ewlabel158.TabIndex = 61;
            ewlabel158.Text = "Punteos:";
            // 
            // cmbAsientosBorradosExp
            // 
            cmbAsientosBorradosExp._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            cmbAsientosBorradosExp._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            cmbAsientosBorradosExp.BackColor = System.Drawing.SystemColors.Window;
            cmbAsientosBorradosExp.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cmbAsientosBorradosExp.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            cmbAsientosBorradosExp.ForeColor = System.Drawing.SystemColors.ControlText;
            cmbAsientosBorradosExp.FormattingEnabled = true;
            cmbAsientosBorradosExp.Items.AddRange(new object[] { "No", "Sí" });
            cmbAsientosBorradosExp.Location = new System.Drawing.Point(603, 28);
            cmbAsientosBorradosExp.Name = "cmbAsientosBorradosExp";
            cmbAsientosBorradosExp.Size = new System.Drawing.Size(136, 24);
            cmbAsientosBorradosExp.TabIndex = 53;
            // 
            // ewlabel157
            // 
            ewlabel157.AutoSize = true;
            ewlabel157.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewlabel157.Location = new System.Drawing.Point(431, 32);
            ewlabel157.Name = "ewlabel157";
            ewlabel157.Size = new System.Drawing.Size(119, 17);
            ewlabel157.TabIndex = 60;
            ewlabel157.Text = "Asientos borrados:";
            // 
            // cmbAsientosExp
            // 
            cmbAsientosExp._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            cmbAsientosExp._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            cmbAsientosExp.BackColor = System.Drawing.SystemColors.Window;
            cmbAsientosExp.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cmbAsientosExp.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            cmbAsientosExp.ForeColor = System.Drawing.SystemColors.ControlText;
            cmbAsientosExp.FormattingEnabled = true;
            cmbAsientosExp.Items.AddRange(new object[] { "No", "Sí" });
            cmbAsientosExp.Location = new System.Drawing.Point(206, 28);
            cmbAsientosExp.Name = "cmbAsientosExp";
            cmbAsientosExp.Size = new System.Drawing.Size(136, 24);
            cmbAsientosExp.TabIndex = 54;
            // 
            // ewlabel156
            // 
            ewlabel156.AutoSize = true;
            ewlabel156.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewlabel156.Location = new System.Drawing.Point(17, 32);
            ewlabel156.Name = "ewlabel156";
            ewlabel156.Size = new System.Drawing.Size(60, 17);
            ewlabel156.TabIndex = 59;
            ewlabel156.Text = "Asientos:";
            // 
            // cmbPanCuentasExp
            // 
            cmbPanCuentasExp._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            cmbPanCuentasExp._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            cmbPanCuentasExp.BackColor = System.Drawing.SystemColors.Window;
            cmbPanCuentasExp.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cmbPanCuentasExp.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            cmbPanCuentasExp.ForeColor = System.Drawing.SystemColors.ControlText;
            cmbPanCuentasExp.FormattingEnabled = true;
            cmbPanCuentasExp.Items.AddRange(new object[] { "No", "Sí" });
            cmbPanCuentasExp.Location = new System.Drawing.Point(603, 0);
            cmbPanCuentasExp.Name = "cmbPanCuentasExp";
            cmbPanCuentasExp.Size = new System.Drawing.Size(136, 24);
            cmbPanCuentasExp.TabIndex = 52;
            // 
            // ewlabel155
            // 
            ewlabel155.AutoSize = true;
            ewlabel155.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewlabel155.Location = new System.Drawing.Point(431, 3);
            ewlabel155.Name = "ewlabel155";
            ewlabel155.Size = new System.Drawing.Size(102, 17);
            ewlabel155.TabIndex = 58;
            ewlabel155.Text = "Plan de cuentas:";
            // 
            // cmbTipoUsuarioExp
            // 
            cmbTipoUsuarioExp._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            cmbTipoUsuarioExp._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            cmbTipoUsuarioExp.BackColor = System.Drawing.SystemColors.Window;
            cmbTipoUsuarioExp.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cmbTipoUsuarioExp.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            cmbTipoUsuarioExp.ForeColor = System.Drawing.SystemColors.ControlText;
            cmbTipoUsuarioExp.FormattingEnabled = true;
            cmbTipoUsuarioExp.Location = new System.Drawing.Point(206, 0);
            cmbTipoUsuarioExp.Name = "cmbTipoUsuarioExp";
            cmbTipoUsuarioExp.Size = new System.Drawing.Size(136, 24);
            cmbTipoUsuarioExp.TabIndex = 51;
            // 
            // ewlabel154
            // 
            ewlabel154.AutoSize = true;
            ewlabel154.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewlabel154.Location = new System.Drawing.Point(17, 3);
            ewlabel154.Name = "ewlabel154";
            ewlabel154.Size = new System.Drawing.Size(103, 17);
            ewlabel154.TabIndex = 57;
            ewlabel154.Text = "Tipo de usuario:";
            // 
            // ewPanelTituloBabelImportacion
            // 
            ewPanelTituloBabelImportacion._Panel.AllowDrop = true;
            ewPanelTituloBabelImportacion._Panel.AutoSize = true;
            ewPanelTituloBabelImportacion._Panel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            ewPanelTituloBabelImportacion._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            ewPanelTituloBabelImportacion._Panel.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewPanelTituloBabelImportacion._Panel.Location = new System.Drawing.Point(0, 0);
            ewPanelTituloBabelImportacion._Panel.Margin = new System.Windows.Forms.Padding(0);
            ewPanelTituloBabelImportacion._Panel.Name = "_Panel";
            ewPanelTituloBabelImportacion._Panel.Padding = new System.Windows.Forms.Padding(0, 0, 0, 8);
            ewPanelTituloBabelImportacion._Panel.Size = new System.Drawing.Size(810, 26);
            ewPanelTituloBabelImportacion._Panel.TabIndex = 1;
            ewPanelTituloBabelImportacion._Titulo = "Importación";
            ewPanelTituloBabelImportacion.AllowDrop = true;
            ewPanelTituloBabelImportacion.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            ewPanelTituloBabelImportacion.BackColor = System.Drawing.SystemColors.Control;
            ewPanelTituloBabelImportacion.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            ewPanelTituloBabelImportacion.Location = new System.Drawing.Point(0, 266);
            ewPanelTituloBabelImportacion.Margin = new System.Windows.Forms.Padding(0);
            ewPanelTituloBabelImportacion.Name = "ewPanelTituloBabelImportacion";
            ewPanelTituloBabelImportacion.Size = new System.Drawing.Size(810, 26);
            ewPanelTituloBabelImportacion.TabIndex = 2;
            // 
            // ewpanelImportacion
            // 
            ewpanelImportacion.Controls.Add(cmbCuentasSecundarias);
            ewpanelImportacion.Controls.Add(ewlabel65);
            ewpanelImportacion.Controls.Add(cmbContaPresupuestariaImport);
            ewpanelImportacion.Controls.Add(ewlabel64);
            ewpanelImportacion.Controls.Add(cmbDatosEmpresaImp);
            ewpanelImportacion.Controls.Add(ewlabel164);
            ewpanelImportacion.Controls.Add(cmbArbolContableImp);
            ewpanelImportacion.Controls.Add(ewlabel163);
            ewpanelImportacion.Controls.Add(cmbPunteosImp);
            ewpanelImportacion.Controls.Add(ewlabel162);
            ewpanelImportacion.Controls.Add(cmbAsientosBorradosImp);
            ewpanelImportacion.Controls.Add(ewlabel161);
            ewpanelImportacion.Controls.Add(cmbAsientosImp);
            ewpanelImportacion.Controls.Add(ewlabel160);
            ewpanelImportacion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewpanelImportacion.Location = new System.Drawing.Point(3, 295);
            ewpanelImportacion.Name = "ewpanelImportacion";
            ewpanelImportacion.Size = new System.Drawing.Size(781, 114);
            ewpanelImportacion.TabIndex = 66;
            // 
            // cmbCuentasSecundarias
            // 
            cmbCuentasSecundarias._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            cmbCuentasSecundarias._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            cmbCuentasSecundarias.BackColor = System.Drawing.SystemColors.Window;
            cmbCuentasSecundarias.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cmbCuentasSecundarias.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            cmbCuentasSecundarias.ForeColor = System.Drawing.SystemColors.ControlText;
            cmbCuentasSecundarias.FormattingEnabled = true;
            cmbCuentasSecundarias.Items.AddRange(new object[] { "No", "Sí" });
            cmbCuentasSecundarias.Location = new System.Drawing.Point(603, 84);
            cmbCuentasSecundarias.Name = "cmbCuentasSecundarias";
            cmbCuentasSecundarias.Size = new System.Drawing.Size(136, 24);
            cmbCuentasSecundarias.TabIndex = 75;
            cmbCuentasSecundarias.Visible = false;
            // 
            // ewlabel65
            // 
            ewlabel65.AutoSize = true;
            ewlabel65.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewlabel65.Location = new System.Drawing.Point(431, 87);
            ewlabel65.Name = "ewlabel65";
            ewlabel65.Size = new System.Drawing.Size(111, 17);
            ewlabel65.TabIndex = 76;
            ewlabel65.Text = "Niveles analíticos:";
            ewlabel65.Visible = false;
            // 
            // cmbContaPresupuestariaImport
            // 
            cmbContaPresupuestariaImport._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            cmbContaPresupuestariaImport._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            cmbContaPresupuestariaImport.BackColor = System.Drawing.SystemColors.Window;
            cmbContaPresupuestariaImport.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cmbContaPresupuestariaImport.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            cmbContaPresupuestariaImport.ForeColor = System.Drawing.SystemColors.ControlText;
            cmbContaPresupuestariaImport.FormattingEnabled = true;
            cmbContaPresupuestariaImport.Items.AddRange(new object[] { "No", "Sí" });
            cmbContaPresupuestariaImport.Location = new System.Drawing.Point(206, 56);
            cmbContaPresupuestariaImport.Name = "cmbContaPresupuestariaImport";
            cmbContaPresupuestariaImport.Size = new System.Drawing.Size(136, 24);
            cmbContaPresupuestariaImport.TabIndex = 73;
            // 
            // ewlabel64
            // 
            ewlabel64.AutoSize = true;
            ewlabel64.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewlabel64.Location = new System.Drawing.Point(17, 60);
            ewlabel64.Name = "ewlabel64";
            ewlabel64.Size = new System.Drawing.Size(176, 17);
            ewlabel64.TabIndex = 74;
            ewlabel64.Text = "Contabilidad presupuestaria:";
            // 
            // cmbDatosEmpresaImp
            // 
            cmbDatosEmpresaImp._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            cmbDatosEmpresaImp._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            cmbDatosEmpresaImp.BackColor = System.Drawing.SystemColors.Window;
            cmbDatosEmpresaImp.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cmbDatosEmpresaImp.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            cmbDatosEmpresaImp.ForeColor = System.Drawing.SystemColors.ControlText;
            cmbDatosEmpresaImp.FormattingEnabled = true;
            cmbDatosEmpresaImp.Location = new System.Drawing.Point(206, 0);
            cmbDatosEmpresaImp.Name = "cmbDatosEmpresaImp";
            cmbDatosEmpresaImp.Size = new System.Drawing.Size(136, 24);
            cmbDatosEmpresaImp.TabIndex = 63;
            // 
            // ewlabel164
            // 
            ewlabel164.AutoSize = true;
            ewlabel164.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewlabel164.Location = new System.Drawing.Point(17, 4);
            ewlabel164.Name = "ewlabel164";
            ewlabel164.Size = new System.Drawing.Size(119, 17);
            ewlabel164.TabIndex = 72;
            ewlabel164.Text = "Datos de empresa:";
            // 
            // cmbArbolContableImp
            // 
            cmbArbolContableImp._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            cmbArbolContableImp._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            cmbArbolContableImp.BackColor = System.Drawing.SystemColors.Window;
            cmbArbolContableImp.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cmbArbolContableImp.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            cmbArbolContableImp.ForeColor = System.Drawing.SystemColors.ControlText;
            cmbArbolContableImp.FormattingEnabled = true;
            cmbArbolContableImp.Items.AddRange(new object[] { "Sí", "No" });
            cmbArbolContableImp.Location = new System.Drawing.Point(603, 0);
            cmbArbolContableImp.Name = "cmbArbolContableImp";
            cmbArbolContableImp.Size = new System.Drawing.Size(136, 24);
            cmbArbolContableImp.TabIndex = 64;
            // 
            // ewlabel163
            // 
            ewlabel163.AutoSize = true;
            ewlabel163.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewlabel163.Location = new System.Drawing.Point(431, 4);
            ewlabel163.Name = "ewlabel163";
            ewlabel163.Size = new System.Drawing.Size(102, 17);
            ewlabel163.TabIndex = 71;
            ewlabel163.Text = "Plan de cuentas:";
            // 
            // cmbPunteosImp
            // 
            cmbPunteosImp._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            cmbPunteosImp._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            cmbPunteosImp.BackColor = System.Drawing.SystemColors.Window;
            cmbPunteosImp.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cmbPunteosImp.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            cmbPunteosImp.ForeColor = System.Drawing.SystemColors.ControlText;
            cmbPunteosImp.FormattingEnabled = true;
            cmbPunteosImp.Items.AddRange(new object[] { "No", "Sí" });
            cmbPunteosImp.Location = new System.Drawing.Point(206, 84);
            cmbPunteosImp.Name = "cmbPunteosImp";
            cmbPunteosImp.Size = new System.Drawing.Size(136, 24);
            cmbPunteosImp.TabIndex = 67;
            cmbPunteosImp.Visible = false;
            // 
            // ewlabel162
            // 
            ewlabel162.AutoSize = true;
            ewlabel162.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewlabel162.Location = new System.Drawing.Point(20, 87);
            ewlabel162.Name = "ewlabel162";
            ewlabel162.Size = new System.Drawing.Size(57, 17);
            ewlabel162.TabIndex = 70;
            ewlabel162.Text = "Punteos:";
            ewlabel162.Visible = false;
            // 
            // cmbAsientosBorradosImp
            // 
            cmbAsientosBorradosImp._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            cmbAsientosBorradosImp._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            cmbAsientosBorradosImp.BackColor = System.Drawing.SystemColors.Window;
            cmbAsientosBorradosImp.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cmbAsientosBorradosImp.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            cmbAsientosBorradosImp.ForeColor = System.Drawing.SystemColors.ControlText;
            cmbAsientosBorradosImp.FormattingEnabled = true;
            cmbAsientosBorradosImp.Items.AddRange(new object[] { "No", "Sí" });
            cmbAsientosBorradosImp.Location = new System.Drawing.Point(603, 28);
            cmbAsientosBorradosImp.Name = "cmbAsientosBorradosImp";
            cmbAsientosBorradosImp.Size = new System.Drawing.Size(136, 24);
            cmbAsientosBorradosImp.TabIndex = 66;
            // 
            // ewlabel161
            // 
            ewlabel161.AutoSize = true;
            ewlabel161.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewlabel161.Location = new System.Drawing.Point(431, 32);
            ewlabel161.Name = "ewlabel161";
            ewlabel161.Size = new System.Drawing.Size(119, 17);
            ewlabel161.TabIndex = 69;
            ewlabel161.Text = "Asientos borrados:";
            // 
            // cmbAsientosImp
            // 
            cmbAsientosImp._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            cmbAsientosImp._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            cmbAsientosImp.BackColor = System.Drawing.SystemColors.Window;
            cmbAsientosImp.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cmbAsientosImp.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            cmbAsientosImp.ForeColor = System.Drawing.SystemColors.ControlText;
            cmbAsientosImp.FormattingEnabled = true;
            cmbAsientosImp.Items.AddRange(new object[] { "Todos", "Solo nuevos" });
            cmbAsientosImp.Location = new System.Drawing.Point(206, 28);
            cmbAsientosImp.Name = "cmbAsientosImp";
            cmbAsientosImp.Size = new System.Drawing.Size(136, 24);
            cmbAsientosImp.TabIndex = 65;
            // 
            // ewlabel160
            // 
            ewlabel160.AutoSize = true;
            ewlabel160.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewlabel160.Location = new System.Drawing.Point(17, 32);
            ewlabel160.Name = "ewlabel160";
            ewlabel160.Size = new System.Drawing.Size(60, 17);
            ewlabel160.TabIndex = 68;
            ewlabel160.Text = "Asientos:";
            // 
            // EmpresaPaginaContabilidadBabel
            // 
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            Controls.Add(ewpanelContabilidadBabel);
            Name = "EmpresaPaginaContabilidadBabel";
            Padding = new System.Windows.Forms.Padding(3);
            Size = new System.Drawing.Size(854, 455);
            ewpanelContabilidadBabel.ResumeLayout(false);
            ewtablelayoutpanel4.ResumeLayout(false);
            ewPanelTituloBabelConfiguracion.ResumeLayout(false);
            ewPanelTituloBabelConfiguracion.PerformLayout();
            ewpanelConfiguracion.ResumeLayout(false);
            ewpanelConfiguracion.PerformLayout();
            ewPanelTituloBabelExportacion.ResumeLayout(false);
            ewPanelTituloBabelExportacion.PerformLayout();
            ewpanelExportacion.ResumeLayout(false);
            ewpanelExportacion.PerformLayout();
            ewPanelTituloBabelImportacion.ResumeLayout(false);
            ewPanelTituloBabelImportacion.PerformLayout();
            ewpanelImportacion.ResumeLayout(false);
            ewpanelImportacion.PerformLayout();
            ResumeLayout(false);
        }

        #endregion
        private objetos.ewpanel ewpanelContabilidadBabel;
        private objetos.ewtablelayoutpanel ewtablelayoutpanel4;
        private objetos.UserControls.ewPanelTitulo ewPanelTituloBabelConfiguracion;
        private objetos.UserControls.ewPanelTitulo ewPanelTituloBabelExportacion;
        private objetos.UserControls.ewPanelTitulo ewPanelTituloBabelImportacion;
        private objetos.ewpanel ewpanelConfiguracion;
        private txtbox.UserControls.txtSelDirectorio txtRutaFicherosBabel;
        private objetos.ewlabel ewlabel152;
        private objetos.ewtextbox txtAsuntoBabel;
        private objetos.ewlabel ewlabel153;
        private objetos.ewtextbox txtMailBabel;
        private objetos.ewlabel ewlabel151;
        private objetos.ewpanel ewpanelExportacion;
        private objetos.ewcombobox cmbContaPresupuestariaExport;
        private objetos.ewlabel ewlabel50;
        private objetos.ewcombobox cmbSoloNoTraspExp;
        private objetos.ewlabel ewlabel159;
        private objetos.ewcombobox cmbPunteosExp;
        private objetos.ewlabel ewlabel158;
        private objetos.ewcombobox cmbAsientosBorradosExp;
        private objetos.ewlabel ewlabel157;
        private objetos.ewcombobox cmbAsientosExp;
        private objetos.ewlabel ewlabel156;
        private objetos.ewcombobox cmbPanCuentasExp;
        private objetos.ewlabel ewlabel155;
        private objetos.ewcombobox cmbTipoUsuarioExp;
        private objetos.ewlabel ewlabel154;
        private objetos.ewpanel ewpanelImportacion;
        private objetos.ewcombobox cmbCuentasSecundarias;
        private objetos.ewlabel ewlabel65;
        private objetos.ewcombobox cmbContaPresupuestariaImport;
        private objetos.ewlabel ewlabel64;
        private objetos.ewcombobox cmbDatosEmpresaImp;
        private objetos.ewlabel ewlabel164;
        private objetos.ewcombobox cmbArbolContableImp;
        private objetos.ewlabel ewlabel163;
        private objetos.ewcombobox cmbPunteosImp;
        private objetos.ewlabel ewlabel162;
        private objetos.ewcombobox cmbAsientosBorradosImp;
        private objetos.ewlabel ewlabel161;
        private objetos.ewcombobox cmbAsientosImp;
        private objetos.ewlabel ewlabel160;
    }
}
