using brinoria.objetos.UserControls;

namespace brinoria.objetos
{
    partial class MemoryManagement
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private bool disposed;

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelProcessosTimeResult = new brinoria.objetos.ewlabel();
            this.labelProcessorTime = new brinoria.objetos.ewlabel();
            this.ewbuttonGCCollect = new brinoria.objetos.ewbutton();
            this.ewcomboboxTipoObjeto = new brinoria.objetos.ewcombobox();
            this.labelInstancia = new brinoria.objetos.ewlabel();
            this.labelInstancias = new brinoria.objetos.ewlabel();
            this.ewnumericupdownInstancias = new brinoria.objetos.ewnumericupdown();
            this.ewcheckboxEjecutarGC = new brinoria.objetos.ewcheckbox();
            this.ewbuttonEjecutartest = new brinoria.objetos.ewbutton();
            this.ewcheckboxResultados = new brinoria.objetos.ewcheckbox();
            this.abortableBackgroundWorker1 = new brinoria.objetos.AbortableBackgroundWorker();
            this.abortableBackgroundWorker2 = new brinoria.objetos.AbortableBackgroundWorker();
            this.userlabelBytesMemoriaVirtualResult = new brinoria.objetos.UserControls.UserLabelResultado();
            this.ewtablelayoutpanelMemory = new brinoria.objetos.ewtablelayoutpanel();
            this.userLabelResultadoGC = new brinoria.objetos.UserControls.UserLabelResultado();
            this.userLabelMemoriaFisicaResult = new brinoria.objetos.UserControls.UserLabelResultado();
            this.abortableBackgroundWorker3 = new brinoria.objetos.AbortableBackgroundWorker();
            this.abortableBackgroundWorker4 = new brinoria.objetos.AbortableBackgroundWorker();
            this.ewcheckboxEjecutarGCStart = new brinoria.objetos.ewcheckbox();
            this.labelInstanciaActual = new brinoria.objetos.ewlabel();
            this.ewtablelayoutpanelMemory2 = new brinoria.objetos.ewtablelayoutpanel();
            this.userLabelResultado1 = new brinoria.objetos.UserControls.UserLabelResultado();
            this.userLabelResultadoVirtualMemory = new brinoria.objetos.UserControls.UserLabelResultado();
            this.userLabelResultadoAvailableMemory = new brinoria.objetos.UserControls.UserLabelResultado();
            this.ewtablelayoutpanel = new brinoria.objetos.ewtablelayoutpanel();
            this.ewpanelMemory = new brinoria.objetos.ewpanel();
            this.ewpanelOptions = new brinoria.objetos.ewpanel();
            this.ewpanelAcciones = new brinoria.objetos.ewpanel();
            this.ewbuttonGarbageCollect = new brinoria.objetos.ewbutton();
            this.ewpanelOpciones = new brinoria.objetos.ewpanel();
            this.labelTiempoTest = new brinoria.objetos.ewlabel();
            this.ewlabelTiempoTest = new brinoria.objetos.ewlabel();
            ((System.ComponentModel.ISupportInitialize)(this.ewnumericupdownInstancias)).BeginInit();
            this.ewtablelayoutpanelMemory.SuspendLayout();
            this.ewtablelayoutpanelMemory2.SuspendLayout();
            this.ewtablelayoutpanel.SuspendLayout();
            this.ewpanelMemory.SuspendLayout();
            this.ewpanelOptions.SuspendLayout();
            this.ewpanelAcciones.SuspendLayout();
            this.ewpanelOpciones.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelProcessosTimeResult
            // 
            this.labelProcessosTimeResult._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.labelProcessosTimeResult.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.labelProcessosTimeResult.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelProcessosTimeResult.Location = new System.Drawing.Point(284, 7);
            this.labelProcessosTimeResult.Name = "labelProcessosTimeResult";
            this.labelProcessosTimeResult.Size = new System.Drawing.Size(385, 15);
            this.labelProcessosTimeResult.TabIndex = 7;
            this.labelProcessosTimeResult.Text = "Hora";
            this.labelProcessosTimeResult.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelProcessorTime
            // 
            this.labelProcessorTime._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.labelProcessorTime.AutoSize = true;
            this.labelProcessorTime.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelProcessorTime.Location = new System.Drawing.Point(3, 11);
            this.labelProcessorTime.Name = "labelProcessorTime";
            this.labelProcessorTime.Size = new System.Drawing.Size(152, 15);
            this.labelProcessorTime.TabIndex = 8;
            this.labelProcessorTime.Text = "TotalProcessorTime  - Hora:";
            // 
            // ewbuttonGCCollect
            // 
            this.ewbuttonGCCollect._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewbuttonGCCollect._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewbuttonGCCollect._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewbuttonGCCollect._Tooltip = "";
            this.ewbuttonGCCollect.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ewbuttonGCCollect.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewbuttonGCCollect.Location = new System.Drawing.Point(5, 4);
            this.ewbuttonGCCollect.Name = "ewbuttonGCCollect";
            this.ewbuttonGCCollect.Size = new System.Drawing.Size(165, 32);
            this.ewbuttonGCCollect.TabIndex = 9;
            this.ewbuttonGCCollect.Text = "GC.Collect()";
            this.ewbuttonGCCollect.UseVisualStyleBackColor = true;
            this.ewbuttonGCCollect.Click += new System.EventHandler(this.ewbuttonDoCollect_Click);
            // 
            // ewcomboboxTipoObjeto
            // 
            this.ewcomboboxTipoObjeto._ErrorValidation = false;
            this.ewcomboboxTipoObjeto._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewcomboboxTipoObjeto._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            this.ewcomboboxTipoObjeto._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            this.ewcomboboxTipoObjeto.BackColor = System.Drawing.SystemColors.Window;
            this.ewcomboboxTipoObjeto.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ewcomboboxTipoObjeto.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewcomboboxTipoObjeto.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewcomboboxTipoObjeto.FormattingEnabled = true;
            this.ewcomboboxTipoObjeto.Location = new System.Drawing.Point(126, 42);
            this.ewcomboboxTipoObjeto.Name = "ewcomboboxTipoObjeto";
            this.ewcomboboxTipoObjeto.Size = new System.Drawing.Size(183, 24);
            this.ewcomboboxTipoObjeto.TabIndex = 16;
            // 
            // labelInstancia
            // 
            this.labelInstancia._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.labelInstancia.AutoSize = true;
            this.labelInstancia.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelInstancia.Location = new System.Drawing.Point(3, 47);
            this.labelInstancia.Name = "labelInstancia";
            this.labelInstancia.Size = new System.Drawing.Size(109, 15);
            this.labelInstancia.TabIndex = 17;
            this.labelInstancia.Text = "Objeto a instanciar:";
            // 
            // labelInstancias
            // 
            this.labelInstancias._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.labelInstancias.AutoSize = true;
            this.labelInstancias.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelInstancias.Location = new System.Drawing.Point(3, 74);
            this.labelInstancias.Name = "labelInstancias";
            this.labelInstancias.Size = new System.Drawing.Size(95, 15);
            this.labelInstancias.TabIndex = 18;
            this.labelInstancias.Text = "Nº de instancias:";
            // 
            // ewnumericupdownInstancias
            // 
            this.ewnumericupdownInstancias._ErrorValidation = false;
            this.ewnumericupdownInstancias._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewnumericupdownInstancias._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewnumericupdownInstancias._ReadOnly = false;
            this.ewnumericupdownInstancias._SelectOnEntry = false;
            this.ewnumericupdownInstancias._Tooltip = "";
            this.ewnumericupdownInstancias.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewnumericupdownInstancias.Location = new System.Drawing.Point(126, 70);
            this.ewnumericupdownInstancias.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.ewnumericupdownInstancias.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.ewnumericupdownInstancias.Name = "ewnumericupdownInstancias";
            this.ewnumericupdownInstancias.Size = new System.Drawing.Size(90, 24);
            this.ewnumericupdownInstancias.TabIndex = 19;
            this.ewnumericupdownInstancias.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
            // 
            // ewcheckboxEjecutarGC
            // 
            this.ewcheckboxEjecutarGC._GuardarEnSettings = false;
            this.ewcheckboxEjecutarGC._OpcionConfiguracion = "";
            this.ewcheckboxEjecutarGC._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewcheckboxEjecutarGC._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewcheckboxEjecutarGC.AutoSize = true;
            this.ewcheckboxEjecutarGC.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewcheckboxEjecutarGC.Location = new System.Drawing.Point(344, 57);
            this.ewcheckboxEjecutarGC.Name = "ewcheckboxEjecutarGC";
            this.ewcheckboxEjecutarGC.Size = new System.Drawing.Size(196, 21);
            this.ewcheckboxEjecutarGC.TabIndex = 20;
            this.ewcheckboxEjecutarGC.Text = "Ejecutar GC al finalizar el test";
            this.ewcheckboxEjecutarGC.UseVisualStyleBackColor = true;
            // 
            // ewbuttonEjecutartest
            // 
            this.ewbuttonEjecutartest._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewbuttonEjecutartest._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewbuttonEjecutartest._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewbuttonEjecutartest._Tooltip = "";
            this.ewbuttonEjecutartest.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ewbuttonEjecutartest.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewbuttonEjecutartest.Location = new System.Drawing.Point(511, 4);
            this.ewbuttonEjecutartest.Name = "ewbuttonEjecutartest";
            this.ewbuttonEjecutartest.Size = new System.Drawing.Size(159, 32);
            this.ewbuttonEjecutartest.TabIndex = 21;
            this.ewbuttonEjecutartest.Text = "Ejecutar Test";
            this.ewbuttonEjecutartest.UseVisualStyleBackColor = true;
            // 
            // ewcheckboxResultados
            // 
            this.ewcheckboxResultados._GuardarEnSettings = false;
            this.ewcheckboxResultados._OpcionConfiguracion = "";
            this.ewcheckboxResultados._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewcheckboxResultados._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewcheckboxResultados.AutoSize = true;
            this.ewcheckboxResultados.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewcheckboxResultados.Location = new System.Drawing.Point(344, 80);
            this.ewcheckboxResultados.Name = "ewcheckboxResultados";
            this.ewcheckboxResultados.Size = new System.Drawing.Size(281, 21);
            this.ewcheckboxResultados.TabIndex = 22;
            this.ewcheckboxResultados.Text = "Presentar mensaje de resultados al finalizar";
            this.ewcheckboxResultados.UseVisualStyleBackColor = true;
            // 
            // userlabelBytesMemoriaVirtualResult
            // 
            this.userlabelBytesMemoriaVirtualResult.Dock = System.Windows.Forms.DockStyle.Fill;
            this.userlabelBytesMemoriaVirtualResult.Location = new System.Drawing.Point(0, 0);
            this.userlabelBytesMemoriaVirtualResult.Margin = new System.Windows.Forms.Padding(0);
            this.userlabelBytesMemoriaVirtualResult.Name = "userlabelBytesMemoriaVirtualResult";
            this.userlabelBytesMemoriaVirtualResult.Size = new System.Drawing.Size(675, 36);
            this.userlabelBytesMemoriaVirtualResult.TabIndex = 24;
            // 
            // ewtablelayoutpanelMemory
            // 
            this.ewtablelayoutpanelMemory.ColumnCount = 1;
            this.ewtablelayoutpanelMemory.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanelMemory.Controls.Add(this.userLabelResultadoGC, 0, 2);
            this.ewtablelayoutpanelMemory.Controls.Add(this.userLabelMemoriaFisicaResult, 0, 1);
            this.ewtablelayoutpanelMemory.Controls.Add(this.userlabelBytesMemoriaVirtualResult, 0, 0);
            this.ewtablelayoutpanelMemory.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewtablelayoutpanelMemory.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtablelayoutpanelMemory.Location = new System.Drawing.Point(0, 0);
            this.ewtablelayoutpanelMemory.Margin = new System.Windows.Forms.Padding(0);
            this.ewtablelayoutpanelMemory.Name = "ewtablelayoutpanelMemory";
            this.ewtablelayoutpanelMemory.RowCount = 3;
            this.ewtablelayoutpanelMemory.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.ewtablelayoutpanelMemory.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.ewtablelayoutpanelMemory.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.ewtablelayoutpanelMemory.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.ewtablelayoutpanelMemory.Size = new System.Drawing.Size(675, 109);
            this.ewtablelayoutpanelMemory.TabIndex = 23;
            // 
            // userLabelResultadoGC
            // 
            this.userLabelResultadoGC.Dock = System.Windows.Forms.DockStyle.Fill;
            this.userLabelResultadoGC.Location = new System.Drawing.Point(0, 72);
            this.userLabelResultadoGC.Margin = new System.Windows.Forms.Padding(0);
            this.userLabelResultadoGC.Name = "userLabelResultadoGC";
            this.userLabelResultadoGC.Size = new System.Drawing.Size(675, 37);
            this.userLabelResultadoGC.TabIndex = 26;
            // 
            // userLabelMemoriaFisicaResult
            // 
            this.userLabelMemoriaFisicaResult.Dock = System.Windows.Forms.DockStyle.Fill;
            this.userLabelMemoriaFisicaResult.Location = new System.Drawing.Point(0, 36);
            this.userLabelMemoriaFisicaResult.Margin = new System.Windows.Forms.Padding(0);
            this.userLabelMemoriaFisicaResult.Name = "userLabelMemoriaFisicaResult";
            this.userLabelMemoriaFisicaResult.Size = new System.Drawing.Size(675, 36);
            this.userLabelMemoriaFisicaResult.TabIndex = 25;
            // 
            // ewcheckboxEjecutarGCStart
            // 
            this.ewcheckboxEjecutarGCStart._GuardarEnSettings = false;
            this.ewcheckboxEjecutarGCStart._OpcionConfiguracion = "";
            this.ewcheckboxEjecutarGCStart._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewcheckboxEjecutarGCStart._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewcheckboxEjecutarGCStart.AutoSize = true;
            this.ewcheckboxEjecutarGCStart.Checked = true;
            this.ewcheckboxEjecutarGCStart.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ewcheckboxEjecutarGCStart.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewcheckboxEjecutarGCStart.Location = new System.Drawing.Point(345, 35);
            this.ewcheckboxEjecutarGCStart.Name = "ewcheckboxEjecutarGCStart";
            this.ewcheckboxEjecutarGCStart.Size = new System.Drawing.Size(225, 21);
            this.ewcheckboxEjecutarGCStart.TabIndex = 24;
            this.ewcheckboxEjecutarGCStart.Text = "Ejecutar GC antes de iniciar el test";
            this.ewcheckboxEjecutarGCStart.UseVisualStyleBackColor = true;
            // 
            // labelInstanciaActual
            // 
            this.labelInstanciaActual._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.labelInstanciaActual.AutoSize = true;
            this.labelInstanciaActual.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelInstanciaActual.Location = new System.Drawing.Point(234, 77);
            this.labelInstanciaActual.Name = "labelInstanciaActual";
            this.labelInstanciaActual.Size = new System.Drawing.Size(32, 15);
            this.labelInstanciaActual.TabIndex = 25;
            this.labelInstanciaActual.Text = "(0/0)";
            // 
            // ewtablelayoutpanelMemory2
            // 
            this.ewtablelayoutpanelMemory2.ColumnCount = 1;
            this.ewtablelayoutpanelMemory2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanelMemory2.Controls.Add(this.userLabelResultado1, 0, 2);
            this.ewtablelayoutpanelMemory2.Controls.Add(this.userLabelResultadoVirtualMemory, 0, 1);
            this.ewtablelayoutpanelMemory2.Controls.Add(this.userLabelResultadoAvailableMemory, 0, 0);
            this.ewtablelayoutpanelMemory2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewtablelayoutpanelMemory2.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtablelayoutpanelMemory2.Location = new System.Drawing.Point(0, 0);
            this.ewtablelayoutpanelMemory2.Margin = new System.Windows.Forms.Padding(0);
            this.ewtablelayoutpanelMemory2.Name = "ewtablelayoutpanelMemory2";
            this.ewtablelayoutpanelMemory2.RowCount = 3;
            this.ewtablelayoutpanelMemory2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.ewtablelayoutpanelMemory2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.ewtablelayoutpanelMemory2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.ewtablelayoutpanelMemory2.Size = new System.Drawing.Size(675, 109);
            this.ewtablelayoutpanelMemory2.TabIndex = 27;
            // 
            // userLabelResultado1
            // 
            this.userLabelResultado1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.userLabelResultado1.Location = new System.Drawing.Point(0, 72);
            this.userLabelResultado1.Margin = new System.Windows.Forms.Padding(0);
            this.userLabelResultado1.Name = "userLabelResultado1";
            this.userLabelResultado1.Size = new System.Drawing.Size(675, 37);
            this.userLabelResultado1.TabIndex = 26;
            // 
            // userLabelResultadoVirtualMemory
            // 
            this.userLabelResultadoVirtualMemory.Dock = System.Windows.Forms.DockStyle.Fill;
            this.userLabelResultadoVirtualMemory.Location = new System.Drawing.Point(0, 36);
            this.userLabelResultadoVirtualMemory.Margin = new System.Windows.Forms.Padding(0);
            this.userLabelResultadoVirtualMemory.Name = "userLabelResultadoVirtualMemory";
            this.userLabelResultadoVirtualMemory.Size = new System.Drawing.Size(675, 36);
            this.userLabelResultadoVirtualMemory.TabIndex = 25;
            // 
            // userLabelResultadoAvailableMemory
            // 
            this.userLabelResultadoAvailableMemory.Dock = System.Windows.Forms.DockStyle.Fill;
            this.userLabelResultadoAvailableMemory.Location = new System.Drawing.Point(0, 0);
            this.userLabelResultadoAvailableMemory.Margin = new System.Windows.Forms.Padding(0);
            this.userLabelResultadoAvailableMemory.Name = "userLabelResultadoAvailableMemory";
            this.userLabelResultadoAvailableMemory.Size = new System.Drawing.Size(675, 36);
            this.userLabelResultadoAvailableMemory.TabIndex = 24;
            // 
            // ewtablelayoutpanel
            // 
            this.ewtablelayoutpanel.ColumnCount = 1;
            this.ewtablelayoutpanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanel.Controls.Add(this.ewpanelMemory, 0, 0);
            this.ewtablelayoutpanel.Controls.Add(this.ewpanelOptions, 0, 1);
            this.ewtablelayoutpanel.Controls.Add(this.ewpanelAcciones, 0, 3);
            this.ewtablelayoutpanel.Controls.Add(this.ewpanelOpciones, 0, 2);
            this.ewtablelayoutpanel.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtablelayoutpanel.Location = new System.Drawing.Point(1, 1);
            this.ewtablelayoutpanel.Name = "ewtablelayoutpanel";
            this.ewtablelayoutpanel.RowCount = 4;
            this.ewtablelayoutpanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.ewtablelayoutpanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.ewtablelayoutpanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 120F));
            this.ewtablelayoutpanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.ewtablelayoutpanel.Size = new System.Drawing.Size(675, 379);
            this.ewtablelayoutpanel.TabIndex = 28;
            // 
            // ewpanelMemory
            // 
            this.ewpanelMemory.Controls.Add(this.ewtablelayoutpanelMemory);
            this.ewpanelMemory.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanelMemory.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelMemory.Location = new System.Drawing.Point(0, 0);
            this.ewpanelMemory.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelMemory.Name = "ewpanelMemory";
            this.ewpanelMemory.Size = new System.Drawing.Size(675, 109);
            this.ewpanelMemory.TabIndex = 2;
            // 
            // ewpanelOptions
            // 
            this.ewpanelOptions.Controls.Add(this.ewtablelayoutpanelMemory2);
            this.ewpanelOptions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanelOptions.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelOptions.Location = new System.Drawing.Point(0, 109);
            this.ewpanelOptions.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelOptions.Name = "ewpanelOptions";
            this.ewpanelOptions.Size = new System.Drawing.Size(675, 109);
            this.ewpanelOptions.TabIndex = 1;
            // 
            // ewpanelAcciones
            // 
            this.ewpanelAcciones.Controls.Add(this.ewbuttonGarbageCollect);
            this.ewpanelAcciones.Controls.Add(this.ewbuttonGCCollect);
            this.ewpanelAcciones.Controls.Add(this.ewbuttonEjecutartest);
            this.ewpanelAcciones.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanelAcciones.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewpanelAcciones.Location = new System.Drawing.Point(0, 338);
            this.ewpanelAcciones.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelAcciones.Name = "ewpanelAcciones";
            this.ewpanelAcciones.Size = new System.Drawing.Size(675, 41);
            this.ewpanelAcciones.TabIndex = 0;
            // 
            // ewbuttonGarbageCollect
            // 
            this.ewbuttonGarbageCollect._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewbuttonGarbageCollect._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewbuttonGarbageCollect._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewbuttonGarbageCollect._Tooltip = "";
            this.ewbuttonGarbageCollect.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.ewbuttonGarbageCollect.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewbuttonGarbageCollect.Location = new System.Drawing.Point(207, 4);
            this.ewbuttonGarbageCollect.Name = "ewbuttonGarbageCollect";
            this.ewbuttonGarbageCollect.Size = new System.Drawing.Size(259, 32);
            this.ewbuttonGarbageCollect.TabIndex = 22;
            this.ewbuttonGarbageCollect.Text = "_FUNCTIONS._GarbageCollect";
            this.ewbuttonGarbageCollect.UseVisualStyleBackColor = true;
            // 
            // ewpanelOpciones
            // 
            this.ewpanelOpciones.Controls.Add(this.ewlabelTiempoTest);
            this.ewpanelOpciones.Controls.Add(this.labelTiempoTest);
            this.ewpanelOpciones.Controls.Add(this.labelProcessorTime);
            this.ewpanelOpciones.Controls.Add(this.labelInstanciaActual);
            this.ewpanelOpciones.Controls.Add(this.labelProcessosTimeResult);
            this.ewpanelOpciones.Controls.Add(this.ewcheckboxEjecutarGCStart);
            this.ewpanelOpciones.Controls.Add(this.ewcomboboxTipoObjeto);
            this.ewpanelOpciones.Controls.Add(this.ewcheckboxResultados);
            this.ewpanelOpciones.Controls.Add(this.labelInstancia);
            this.ewpanelOpciones.Controls.Add(this.ewcheckboxEjecutarGC);
            this.ewpanelOpciones.Controls.Add(this.labelInstancias);
            this.ewpanelOpciones.Controls.Add(this.ewnumericupdownInstancias);
            this.ewpanelOpciones.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanelOpciones.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelOpciones.Location = new System.Drawing.Point(0, 218);
            this.ewpanelOpciones.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelOpciones.Name = "ewpanelOpciones";
            this.ewpanelOpciones.Size = new System.Drawing.Size(675, 120);
            this.ewpanelOpciones.TabIndex = 3;
            // 
            // labelTiempoTest
            // 
            this.labelTiempoTest._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.labelTiempoTest.AutoSize = true;
            this.labelTiempoTest.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelTiempoTest.Location = new System.Drawing.Point(126, 100);
            this.labelTiempoTest.Name = "labelTiempoTest";
            this.labelTiempoTest.Size = new System.Drawing.Size(13, 13);
            this.labelTiempoTest.TabIndex = 26;
            this.labelTiempoTest.Text = "0";
            // 
            // ewlabelTiempoTest
            // 
            this.ewlabelTiempoTest._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabelTiempoTest.AutoSize = true;
            this.ewlabelTiempoTest.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewlabelTiempoTest.Location = new System.Drawing.Point(3, 99);
            this.ewlabelTiempoTest.Name = "ewlabelTiempoTest";
            this.ewlabelTiempoTest.Size = new System.Drawing.Size(120, 15);
            this.ewlabelTiempoTest.TabIndex = 27;
            this.ewlabelTiempoTest.Text = "Tiempo de ejecución:";
            // 
            // MemoryManagement
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.ewtablelayoutpanel);
            this.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "MemoryManagement";
            this.Size = new System.Drawing.Size(679, 383);
            ((System.ComponentModel.ISupportInitialize)(this.ewnumericupdownInstancias)).EndInit();
            this.ewtablelayoutpanelMemory.ResumeLayout(false);
            this.ewtablelayoutpanelMemory2.ResumeLayout(false);
            this.ewtablelayoutpanel.ResumeLayout(false);
            this.ewpanelMemory.ResumeLayout(false);
            this.ewpanelOptions.ResumeLayout(false);
            this.ewpanelAcciones.ResumeLayout(false);
            this.ewpanelOpciones.ResumeLayout(false);
            this.ewpanelOpciones.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private ewlabel labelProcessosTimeResult;
        private ewlabel labelProcessorTime;
        private ewbutton ewbuttonGCCollect;
        private ewcombobox ewcomboboxTipoObjeto;
        private ewlabel labelInstancia;
        private ewlabel labelInstancias;
        private ewnumericupdown ewnumericupdownInstancias;
        private ewcheckbox ewcheckboxEjecutarGC;
        private ewbutton ewbuttonEjecutartest;
        private ewcheckbox ewcheckboxResultados;
        private AbortableBackgroundWorker abortableBackgroundWorker1;
        private AbortableBackgroundWorker abortableBackgroundWorker2;
        private ewtablelayoutpanel ewtablelayoutpanelMemory;
        private AbortableBackgroundWorker abortableBackgroundWorker3;
        private AbortableBackgroundWorker abortableBackgroundWorker4;
        private UserLabelResultado userlabelBytesMemoriaVirtualResult;
        private UserLabelResultado userLabelMemoriaFisicaResult;
        private UserLabelResultado userLabelResultadoGC;
        private ewcheckbox ewcheckboxEjecutarGCStart;
        private ewlabel labelInstanciaActual;
        private ewtablelayoutpanel ewtablelayoutpanelMemory2;
        private UserLabelResultado userLabelResultado1;
        private UserLabelResultado userLabelResultadoVirtualMemory;
        private UserLabelResultado userLabelResultadoAvailableMemory;
        private ewtablelayoutpanel ewtablelayoutpanel;
        private ewpanel ewpanelMemory;
        private ewpanel ewpanelAcciones;
        private ewpanel ewpanelOptions;
        private ewpanel ewpanelOpciones;
        private ewbutton ewbuttonGarbageCollect;
        private ewlabel labelTiempoTest;
        private ewlabel ewlabelTiempoTest;
    }
}
