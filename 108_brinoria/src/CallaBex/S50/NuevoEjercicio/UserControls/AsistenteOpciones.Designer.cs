namespace CallaBex.S50.NuevoEjercicio.UserControls
{
    partial class AsistenteOpciones
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.ewLabelTitulo = new brinoria.objetos.ewlabel();
            this.ewlblTitulo = new brinoria.objetos.ewlabel();
            this.dataGridViewImageColumn1 = new System.Windows.Forms.DataGridViewImageColumn();
            this.ewchkCalcularStock = new brinoria.objetos.ewcheckbox();
            this.ewchkAsientoProv = new brinoria.objetos.ewcheckbox();
            this.ewlabel2 = new brinoria.objetos.ewlabel();
            this.ewtxtGrupo = new brinoria.objetos.ewtextbox();
            this.ewgrid1 = new brinoria.objetos.ewgrid();
            this.modulo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.opcion = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ewPanelTitulo1 = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewPanelTitulo2 = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewFlowPanelOpciones = new brinoria.objetos.ewFlowLayoutPanel();
            this.ewPanelCopiaSeg = new brinoria.objetos.ewpanel();
            this.ewchkCopiaSeg = new brinoria.objetos.ewcheckbox();
            this.ewPanelCopiaRuta = new brinoria.objetos.ewpanel();
            this.txtSelDirectorio1 = new brinoria.txtbox.UserControls.txtSelDirectorio();
            this.ewlabel1 = new brinoria.objetos.ewlabel();
            this.ewPanelAsientoProv = new brinoria.objetos.ewpanel();
            this.ewPanelCalcularStock = new brinoria.objetos.ewpanel();
            this.ewchkIncluirLotes0 = new brinoria.objetos.ewcheckbox();
            this.ewchkIncluirStock0 = new brinoria.objetos.ewcheckbox();
            this.ewPanelOfertas = new brinoria.objetos.ewpanel();
            this.ewchkOfertas = new brinoria.objetos.ewcheckbox();
            this.ewPanelHistorico = new brinoria.objetos.ewpanel();
            this.ewchkHistorico = new brinoria.objetos.ewcheckbox();
            this.ewlblSubTitulo = new brinoria.objetos.ewlabel();
            this.ewPanelTraspasarPlantillas = new brinoria.objetos.ewpanel();
            this.ewchkTraspasarPlanificacionesPlantillas = new brinoria.objetos.ewcheckbox();
            ((System.ComponentModel.ISupportInitialize)(this.ewgrid1)).BeginInit();
            this.ewPanelTitulo1._Panel.SuspendLayout();
            this.ewPanelTitulo1.SuspendLayout();
            this.ewPanelTitulo2._Panel.SuspendLayout();
            this.ewPanelTitulo2.SuspendLayout();
            this.ewFlowPanelOpciones.SuspendLayout();
            this.ewPanelCopiaSeg.SuspendLayout();
            this.ewPanelCopiaRuta.SuspendLayout();
            this.ewPanelAsientoProv.SuspendLayout();
            this.ewPanelCalcularStock.SuspendLayout();
            this.ewPanelOfertas.SuspendLayout();
            this.ewPanelHistorico.SuspendLayout();
            this.ewPanelTraspasarPlantillas.SuspendLayout();
            this.SuspendLayout();
            // 
            // ewLabelTitulo
            // 
            this.ewLabelTitulo._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewLabelTitulo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewLabelTitulo.Location = new System.Drawing.Point(0, 0);
            this.ewLabelTitulo.Name = "ewLabelTitulo";
            this.ewLabelTitulo.Size = new System.Drawing.Size(100, 23);
            this.ewLabelTitulo.TabIndex = 0;
            // 
            // ewlblTitulo
            // 
            this.ewlblTitulo._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblTitulo.AutoSize = true;
            this.ewlblTitulo.Font = new System.Drawing.Font("Segoe UI", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewlblTitulo.Location = new System.Drawing.Point(15, 10);
            this.ewlblTitulo.Name = "ewlblTitulo";
            this.ewlblTitulo.Size = new System.Drawing.Size(585, 32);
            this.ewlblTitulo.TabIndex = 0;
            this.ewlblTitulo.Text = "Opciones para nuevo ejercicio/para traspaso de datos";
            // 
            // dataGridViewImageColumn1
            // 
            this.dataGridViewImageColumn1.DataPropertyName = "datos";
            this.dataGridViewImageColumn1.HeaderText = "Datos";
            this.dataGridViewImageColumn1.Name = "dataGridViewImageColumn1";
            this.dataGridViewImageColumn1.Width = 182;
            // 
            // ewchkCalcularStock
            // 
            this.ewchkCalcularStock._DescripcionError = "";
            this.ewchkCalcularStock._DescripcionOpcional = null;
            this.ewchkCalcularStock._EditMode = false;
            this.ewchkCalcularStock._EsOpcionalConfigUser = false;
            this.ewchkCalcularStock._GuardarEnSettings = false;
            this.ewchkCalcularStock._OpcionConfiguracion = "";
            this.ewchkCalcularStock._PermitirConfigUser = true;
            this.ewchkCalcularStock._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.ewchkCalcularStock._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.ewchkCalcularStock._UsuarioPermiteConfigUser = false;
            this.ewchkCalcularStock.AutoSize = true;
            this.ewchkCalcularStock.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewchkCalcularStock.Location = new System.Drawing.Point(8, 5);
            this.ewchkCalcularStock.Name = "ewchkCalcularStock";
            this.ewchkCalcularStock.Size = new System.Drawing.Size(252, 21);
            this.ewchkCalcularStock.TabIndex = 22;
            this.ewchkCalcularStock.Text = "Calcular stock inicial en nuevo ejercicio";
            this.ewchkCalcularStock.UseVisualStyleBackColor = true;
            // 
            // ewchkAsientoProv
            // 
            this.ewchkAsientoProv._DescripcionError = "";
            this.ewchkAsientoProv._DescripcionOpcional = null;
            this.ewchkAsientoProv._EditMode = false;
            this.ewchkAsientoProv._EsOpcionalConfigUser = false;
            this.ewchkAsientoProv._GuardarEnSettings = false;
            this.ewchkAsientoProv._OpcionConfiguracion = "";
            this.ewchkAsientoProv._PermitirConfigUser = true;
            this.ewchkAsientoProv._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.ewchkAsientoProv._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.ewchkAsientoProv._UsuarioPermiteConfigUser = false;
            this.ewchkAsientoProv.AutoSize = true;
            this.ewchkAsientoProv.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewchkAsientoProv.Location = new System.Drawing.Point(8, 5);
            this.ewchkAsientoProv.Name = "ewchkAsientoProv";
            this.ewchkAsientoProv.Size = new System.Drawing.Size(355, 21);
            this.ewchkAsientoProv.TabIndex = 19;
            this.ewchkAsientoProv.Text = "Crear asiento de apertura provisional en nuevo ejercicio";
            this.ewchkAsientoProv.UseVisualStyleBackColor = true;
            // 
            // ewlabel2
            // 
            this.ewlabel2._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel2.AutoSize = true;
            this.ewlabel2.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel2.Location = new System.Drawing.Point(14, 36);
            this.ewlabel2.Name = "ewlabel2";
            this.ewlabel2.Size = new System.Drawing.Size(84, 17);
            this.ewlabel2.TabIndex = 15;
            this.ewlabel2.Text = "Grupo Actual";
            // 
            // ewtxtGrupo
            // 
            this.ewtxtGrupo._CanChangeStyle = false;
            this.ewtxtGrupo._DescripcionError = "";
            this.ewtxtGrupo._DescripcionOpcional = null;
            this.ewtxtGrupo._EditMode = false;
            this.ewtxtGrupo._ErrorValidation = false;
            this.ewtxtGrupo._EsOpcionalConfigUser = false;
            this.ewtxtGrupo._NoMostrarTecladoTactil = false;
            this.ewtxtGrupo._PasswordChar = '\0';
            this.ewtxtGrupo._PermitirConfigUser = true;
            this.ewtxtGrupo._PropiedadesDeEstilos._AplicaEstiloBordesFoco = false;
            this.ewtxtGrupo._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
            this.ewtxtGrupo._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.ewtxtGrupo._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(255, 181, 0);
            this.ewtxtGrupo._SoloNumeros = false;
            this.ewtxtGrupo._Tactil_Teclat_Numeric = false;
            this.ewtxtGrupo._Tooltip = "";
            this.ewtxtGrupo._UsuarioPermiteConfigUser = false;
            this.ewtxtGrupo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtxtGrupo.Location = new System.Drawing.Point(104, 36);
            this.ewtxtGrupo.Name = "ewtxtGrupo";
            this.ewtxtGrupo.ReadOnly = true;
            this.ewtxtGrupo.Size = new System.Drawing.Size(458, 24);
            this.ewtxtGrupo.TabIndex = 24;
            this.ewtxtGrupo.TabStop = false;
            // 
            // ewgrid1
            // 
            this.ewgrid1._BackgroundColor = System.Drawing.SystemColors.Window;
            this.ewgrid1._DescripcionError = "No es posible guardar configuraciones por usuario en los grids.";
            this.ewgrid1._DescripcionOpcional = null;
            this.ewgrid1._EditMode = false;
            this.ewgrid1._EsOpcionalConfigUser = false;
            this.ewgrid1._PermitirConfigUser = false;
            this.ewgrid1._UsuarioPermiteConfigUser = false;
            this.ewgrid1.AllowUserToAddRows = false;
            this.ewgrid1.AllowUserToDeleteRows = false;
            this.ewgrid1.AllowUserToResizeRows = false;
            this.ewgrid1.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.ewgrid1.BackgroundColor = System.Drawing.SystemColors.Window;
            this.ewgrid1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.ewgrid1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.modulo,
            this.opcion});
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.ewgrid1.DefaultCellStyle = dataGridViewCellStyle1;
            this.ewgrid1.EnableHeadersVisualStyles = false;
            this.ewgrid1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewgrid1.Location = new System.Drawing.Point(20, 73);
            this.ewgrid1.Name = "ewgrid1";
            this.ewgrid1.RowHeadersVisible = false;
            this.ewgrid1.Size = new System.Drawing.Size(542, 102);
            this.ewgrid1.TabIndex = 25;
            // 
            // modulo
            // 
            this.modulo.DataPropertyName = "codigo";
            this.modulo.FillWeight = 45.06015F;
            this.modulo.HeaderText = "Empresa";
            this.modulo.Name = "modulo";
            // 
            // opcion
            // 
            this.opcion.DataPropertyName = "nombre";
            this.opcion.FillWeight = 180.9514F;
            this.opcion.HeaderText = "Nombre";
            this.opcion.Name = "opcion";
            // 
            // ewPanelTitulo1
            // 
            // 
            // ewPanelTitulo1._Panel
            // 
            this.ewPanelTitulo1._Panel.Controls.Add(this.ewgrid1);
            this.ewPanelTitulo1._Panel.Controls.Add(this.ewtxtGrupo);
            this.ewPanelTitulo1._Panel.Controls.Add(this.ewlabel2);
            this.ewPanelTitulo1._Panel.Location = new System.Drawing.Point(7, 28);
            this.ewPanelTitulo1._Panel.Name = "_Panel";
            this.ewPanelTitulo1._Panel.Size = new System.Drawing.Size(685, 180);
            this.ewPanelTitulo1._Panel.TabIndex = 1;
            this.ewPanelTitulo1._Titulo = "Grupo y empresas del grupo";
            this.ewPanelTitulo1.AllowDrop = true;
            this.ewPanelTitulo1.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTitulo1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTitulo1.Location = new System.Drawing.Point(21, 101);
            this.ewPanelTitulo1.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTitulo1.Name = "ewPanelTitulo1";
            this.ewPanelTitulo1.Size = new System.Drawing.Size(725, 233);
            this.ewPanelTitulo1.TabIndex = 26;
            // 
            // ewPanelTitulo2
            // 
            // 
            // ewPanelTitulo2._Panel
            // 
            this.ewPanelTitulo2._Panel.Controls.Add(this.ewFlowPanelOpciones);
            this.ewPanelTitulo2._Panel.Location = new System.Drawing.Point(7, 33);
            this.ewPanelTitulo2._Panel.Name = "_Panel";
            this.ewPanelTitulo2._Panel.Size = new System.Drawing.Size(715, 270);
            this.ewPanelTitulo2._Panel.TabIndex = 1;
            this.ewPanelTitulo2._Titulo = "Opciones adicionales";
            this.ewPanelTitulo2.AllowDrop = true;
            this.ewPanelTitulo2.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTitulo2.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTitulo2.Location = new System.Drawing.Point(21, 336);
            this.ewPanelTitulo2.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTitulo2.Name = "ewPanelTitulo2";
            this.ewPanelTitulo2.Size = new System.Drawing.Size(725, 327);
            this.ewPanelTitulo2.TabIndex = 27;
            // 
            // ewFlowPanelOpciones
            // 
            this.ewFlowPanelOpciones.Controls.Add(this.ewPanelCopiaSeg);
            this.ewFlowPanelOpciones.Controls.Add(this.ewPanelCopiaRuta);
            this.ewFlowPanelOpciones.Controls.Add(this.ewPanelAsientoProv);
            this.ewFlowPanelOpciones.Controls.Add(this.ewPanelCalcularStock);
            this.ewFlowPanelOpciones.Controls.Add(this.ewPanelOfertas);
            this.ewFlowPanelOpciones.Controls.Add(this.ewPanelHistorico);
            this.ewFlowPanelOpciones.Controls.Add(this.ewPanelTraspasarPlantillas);
            this.ewFlowPanelOpciones.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.ewFlowPanelOpciones.Location = new System.Drawing.Point(17, 35);
            this.ewFlowPanelOpciones.Margin = new System.Windows.Forms.Padding(0);
            this.ewFlowPanelOpciones.Name = "ewFlowPanelOpciones";
            this.ewFlowPanelOpciones.Size = new System.Drawing.Size(689, 228);
            this.ewFlowPanelOpciones.TabIndex = 56;
            // 
            // ewPanelCopiaSeg
            // 
            this.ewPanelCopiaSeg.Controls.Add(this.ewchkCopiaSeg);
            this.ewPanelCopiaSeg.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewPanelCopiaSeg.Location = new System.Drawing.Point(0, 1);
            this.ewPanelCopiaSeg.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
            this.ewPanelCopiaSeg.Name = "ewPanelCopiaSeg";
            this.ewPanelCopiaSeg.Size = new System.Drawing.Size(689, 31);
            this.ewPanelCopiaSeg.TabIndex = 0;
            // 
            // ewchkCopiaSeg
            // 
            this.ewchkCopiaSeg._DescripcionError = "";
            this.ewchkCopiaSeg._DescripcionOpcional = null;
            this.ewchkCopiaSeg._EditMode = false;
            this.ewchkCopiaSeg._EsOpcionalConfigUser = false;
            this.ewchkCopiaSeg._GuardarEnSettings = false;
            this.ewchkCopiaSeg._OpcionConfiguracion = "";
            this.ewchkCopiaSeg._PermitirConfigUser = true;
            this.ewchkCopiaSeg._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.ewchkCopiaSeg._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.ewchkCopiaSeg._UsuarioPermiteConfigUser = false;
            this.ewchkCopiaSeg.AutoSize = true;
            this.ewchkCopiaSeg.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewchkCopiaSeg.Location = new System.Drawing.Point(8, 5);
            this.ewchkCopiaSeg.Name = "ewchkCopiaSeg";
            this.ewchkCopiaSeg.Size = new System.Drawing.Size(268, 21);
            this.ewchkCopiaSeg.TabIndex = 23;
            this.ewchkCopiaSeg.Text = "Realizar copia de seguridad de los datos";
            this.ewchkCopiaSeg.UseVisualStyleBackColor = true;
            this.ewchkCopiaSeg.Click += new System.EventHandler(this.ewchkCopiaSeg_Click);
            // 
            // ewPanelCopiaRuta
            // 
            this.ewPanelCopiaRuta.Controls.Add(this.txtSelDirectorio1);
            this.ewPanelCopiaRuta.Controls.Add(this.ewlabel1);
            this.ewPanelCopiaRuta.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewPanelCopiaRuta.Location = new System.Drawing.Point(0, 34);
            this.ewPanelCopiaRuta.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
            this.ewPanelCopiaRuta.Name = "ewPanelCopiaRuta";
            this.ewPanelCopiaRuta.Size = new System.Drawing.Size(689, 33);
            this.ewPanelCopiaRuta.TabIndex = 29;
            // 
            // txtSelDirectorio1
            // 
            this.txtSelDirectorio1.AutoSize = true;
            this.txtSelDirectorio1.Enabled = false;
            this.txtSelDirectorio1.Location = new System.Drawing.Point(208, 0);
            this.txtSelDirectorio1.Margin = new System.Windows.Forms.Padding(0);
            this.txtSelDirectorio1.Name = "txtSelDirectorio1";
            this.txtSelDirectorio1.Padding = new System.Windows.Forms.Padding(2);
            this.txtSelDirectorio1.Size = new System.Drawing.Size(484, 30);
            this.txtSelDirectorio1.TabIndex = 32;
            // 
            // ewlabel1
            // 
            this.ewlabel1._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel1.AutoSize = true;
            this.ewlabel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel1.Location = new System.Drawing.Point(24, 5);
            this.ewlabel1.Name = "ewlabel1";
            this.ewlabel1.Size = new System.Drawing.Size(186, 17);
            this.ewlabel1.TabIndex = 26;
            this.ewlabel1.Text = "Ruta para copia de seguridad:";
            // 
            // ewPanelAsientoProv
            // 
            this.ewPanelAsientoProv.Controls.Add(this.ewchkAsientoProv);
            this.ewPanelAsientoProv.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewPanelAsientoProv.Location = new System.Drawing.Point(0, 69);
            this.ewPanelAsientoProv.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
            this.ewPanelAsientoProv.Name = "ewPanelAsientoProv";
            this.ewPanelAsientoProv.Size = new System.Drawing.Size(689, 29);
            this.ewPanelAsientoProv.TabIndex = 1;
            // 
            // ewPanelCalcularStock
            // 
            this.ewPanelCalcularStock.Controls.Add(this.ewchkIncluirLotes0);
            this.ewPanelCalcularStock.Controls.Add(this.ewchkIncluirStock0);
            this.ewPanelCalcularStock.Controls.Add(this.ewchkCalcularStock);
            this.ewPanelCalcularStock.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewPanelCalcularStock.Location = new System.Drawing.Point(0, 100);
            this.ewPanelCalcularStock.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
            this.ewPanelCalcularStock.Name = "ewPanelCalcularStock";
            this.ewPanelCalcularStock.Size = new System.Drawing.Size(689, 29);
            this.ewPanelCalcularStock.TabIndex = 2;
            // 
            // ewchkIncluirLotes0
            // 
            this.ewchkIncluirLotes0._DescripcionError = "";
            this.ewchkIncluirLotes0._DescripcionOpcional = null;
            this.ewchkIncluirLotes0._EditMode = false;
            this.ewchkIncluirLotes0._EsOpcionalConfigUser = false;
            this.ewchkIncluirLotes0._GuardarEnSettings = false;
            this.ewchkIncluirLotes0._OpcionConfiguracion = "";
            this.ewchkIncluirLotes0._PermitirConfigUser = true;
            this.ewchkIncluirLotes0._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.ewchkIncluirLotes0._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.ewchkIncluirLotes0._UsuarioPermiteConfigUser = false;
            this.ewchkIncluirLotes0.AutoSize = true;
            this.ewchkIncluirLotes0.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewchkIncluirLotes0.Location = new System.Drawing.Point(483, 5);
            this.ewchkIncluirLotes0.Name = "ewchkIncluirLotes0";
            this.ewchkIncluirLotes0.Size = new System.Drawing.Size(182, 21);
            this.ewchkIncluirLotes0.TabIndex = 24;
            this.ewchkIncluirLotes0.Text = "Incluir artículos con lotes 0";
            this.ewchkIncluirLotes0.UseVisualStyleBackColor = true;
            // 
            // ewchkIncluirStock0
            // 
            this.ewchkIncluirStock0._DescripcionError = "";
            this.ewchkIncluirStock0._DescripcionOpcional = null;
            this.ewchkIncluirStock0._EditMode = false;
            this.ewchkIncluirStock0._EsOpcionalConfigUser = false;
            this.ewchkIncluirStock0._GuardarEnSettings = false;
            this.ewchkIncluirStock0._OpcionConfiguracion = "";
            this.ewchkIncluirStock0._PermitirConfigUser = true;
            this.ewchkIncluirStock0._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.ewchkIncluirStock0._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.ewchkIncluirStock0._UsuarioPermiteConfigUser = false;
            this.ewchkIncluirStock0.AutoSize = true;
            this.ewchkIncluirStock0.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewchkIncluirStock0.Location = new System.Drawing.Point(293, 5);
            this.ewchkIncluirStock0.Name = "ewchkIncluirStock0";
            this.ewchkIncluirStock0.Size = new System.Drawing.Size(184, 21);
            this.ewchkIncluirStock0.TabIndex = 23;
            this.ewchkIncluirStock0.Text = "Incluir artículos con stock 0";
            this.ewchkIncluirStock0.UseVisualStyleBackColor = true;
            // 
            // ewPanelOfertas
            // 
            this.ewPanelOfertas.Controls.Add(this.ewchkOfertas);
            this.ewPanelOfertas.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewPanelOfertas.Location = new System.Drawing.Point(0, 131);
            this.ewPanelOfertas.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
            this.ewPanelOfertas.Name = "ewPanelOfertas";
            this.ewPanelOfertas.Size = new System.Drawing.Size(689, 29);
            this.ewPanelOfertas.TabIndex = 5;
            // 
            // ewchkOfertas
            // 
            this.ewchkOfertas._DescripcionError = "";
            this.ewchkOfertas._DescripcionOpcional = null;
            this.ewchkOfertas._EditMode = false;
            this.ewchkOfertas._EsOpcionalConfigUser = false;
            this.ewchkOfertas._GuardarEnSettings = false;
            this.ewchkOfertas._OpcionConfiguracion = "";
            this.ewchkOfertas._PermitirConfigUser = true;
            this.ewchkOfertas._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.ewchkOfertas._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.ewchkOfertas._UsuarioPermiteConfigUser = false;
            this.ewchkOfertas.AutoSize = true;
            this.ewchkOfertas.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewchkOfertas.Location = new System.Drawing.Point(8, 5);
            this.ewchkOfertas.Name = "ewchkOfertas";
            this.ewchkOfertas.Size = new System.Drawing.Size(549, 21);
            this.ewchkOfertas.TabIndex = 27;
            this.ewchkOfertas.Text = "Extender ofertas de artículos y clientes que vencen en el ejercicio actual al nuevo ejercicio";
            this.ewchkOfertas.UseVisualStyleBackColor = true;
            // 
            // ewPanelHistorico
            // 
            this.ewPanelHistorico.Controls.Add(this.ewchkHistorico);
            this.ewPanelHistorico.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewPanelHistorico.Location = new System.Drawing.Point(0, 162);
            this.ewPanelHistorico.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
            this.ewPanelHistorico.Name = "ewPanelHistorico";
            this.ewPanelHistorico.Size = new System.Drawing.Size(689, 29);
            this.ewPanelHistorico.TabIndex = 4;
            // 
            // ewchkHistorico
            // 
            this.ewchkHistorico._DescripcionError = "";
            this.ewchkHistorico._DescripcionOpcional = null;
            this.ewchkHistorico._EditMode = false;
            this.ewchkHistorico._EsOpcionalConfigUser = false;
            this.ewchkHistorico._GuardarEnSettings = false;
            this.ewchkHistorico._OpcionConfiguracion = "";
            this.ewchkHistorico._PermitirConfigUser = true;
            this.ewchkHistorico._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.ewchkHistorico._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.ewchkHistorico._UsuarioPermiteConfigUser = false;
            this.ewchkHistorico.AutoSize = true;
            this.ewchkHistorico.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewchkHistorico.Location = new System.Drawing.Point(8, 5);
            this.ewchkHistorico.Name = "ewchkHistorico";
            this.ewchkHistorico.Size = new System.Drawing.Size(273, 21);
            this.ewchkHistorico.TabIndex = 28;
            this.ewchkHistorico.Text = "Traspasar histórico de ofertas/descuentos";
            this.ewchkHistorico.UseVisualStyleBackColor = true;
            // 
            // ewlblSubTitulo
            // 
            this.ewlblSubTitulo._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblSubTitulo.AutoSize = true;
            this.ewlblSubTitulo.Font = new System.Drawing.Font("Segoe UI", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewlblSubTitulo.Location = new System.Drawing.Point(23, 49);
            this.ewlblSubTitulo.Name = "ewlblSubTitulo";
            this.ewlblSubTitulo.Size = new System.Drawing.Size(678, 25);
            this.ewlblSubTitulo.TabIndex = 28;
            this.ewlblSubTitulo.Text = "Crear nuevo ejercicio XXXX / Traspasar datos de ejercicio XXXX a ejercicio ZZZZ";
            // 
            // ewPanelTraspasarPlantillas
            // 
            this.ewPanelTraspasarPlantillas.Controls.Add(this.ewchkTraspasarPlanificacionesPlantillas);
            this.ewPanelTraspasarPlantillas.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewPanelTraspasarPlantillas.Location = new System.Drawing.Point(0, 193);
            this.ewPanelTraspasarPlantillas.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
            this.ewPanelTraspasarPlantillas.Name = "ewPanelTraspasarPlantillas";
            this.ewPanelTraspasarPlantillas.Size = new System.Drawing.Size(689, 29);
            this.ewPanelTraspasarPlantillas.TabIndex = 29;
            // 
            // ewchkTraspasarPlanificacionesPlantillas
            // 
            this.ewchkTraspasarPlanificacionesPlantillas._DescripcionError = "";
            this.ewchkTraspasarPlanificacionesPlantillas._DescripcionOpcional = null;
            this.ewchkTraspasarPlanificacionesPlantillas._EditMode = false;
            this.ewchkTraspasarPlanificacionesPlantillas._EsOpcionalConfigUser = false;
            this.ewchkTraspasarPlanificacionesPlantillas._GuardarEnSettings = false;
            this.ewchkTraspasarPlanificacionesPlantillas._OpcionConfiguracion = "";
            this.ewchkTraspasarPlanificacionesPlantillas._PermitirConfigUser = true;
            this.ewchkTraspasarPlanificacionesPlantillas._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.ewchkTraspasarPlanificacionesPlantillas._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.ewchkTraspasarPlanificacionesPlantillas._UsuarioPermiteConfigUser = false;
            this.ewchkTraspasarPlanificacionesPlantillas.AutoSize = true;
            this.ewchkTraspasarPlanificacionesPlantillas.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewchkTraspasarPlanificacionesPlantillas.Location = new System.Drawing.Point(8, 5);
            this.ewchkTraspasarPlanificacionesPlantillas.Name = "ewchkTraspasarPlanificacionesPlantillas";
            this.ewchkTraspasarPlanificacionesPlantillas.Size = new System.Drawing.Size(556, 21);
            this.ewchkTraspasarPlanificacionesPlantillas.TabIndex = 28;
            this.ewchkTraspasarPlanificacionesPlantillas.Text = "Extender planificaciones de plantillas de documentos de venta del ejercicio actual, al nuevo ejercicio";
            this.ewchkTraspasarPlanificacionesPlantillas.UseVisualStyleBackColor = true;
            // 
            // AsistenteOpciones
            // 
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.ewlblSubTitulo);
            this.Controls.Add(this.ewPanelTitulo2);
            this.Controls.Add(this.ewPanelTitulo1);
            this.Controls.Add(this.ewlblTitulo);
            this.Name = "AsistenteOpciones";
            this.Size = new System.Drawing.Size(773, 663);
            this.Enter += new System.EventHandler(this.AsistenteOpciones_Enter);
            this.Leave += new System.EventHandler(this.AsistenteOpciones_Leave);
            ((System.ComponentModel.ISupportInitialize)(this.ewgrid1)).EndInit();
            this.ewPanelTitulo1._Panel.ResumeLayout(false);
            this.ewPanelTitulo1._Panel.PerformLayout();
            this.ewPanelTitulo1.ResumeLayout(false);
            this.ewPanelTitulo2._Panel.ResumeLayout(false);
            this.ewPanelTitulo2.ResumeLayout(false);
            this.ewFlowPanelOpciones.ResumeLayout(false);
            this.ewPanelCopiaSeg.ResumeLayout(false);
            this.ewPanelCopiaSeg.PerformLayout();
            this.ewPanelCopiaRuta.ResumeLayout(false);
            this.ewPanelCopiaRuta.PerformLayout();
            this.ewPanelAsientoProv.ResumeLayout(false);
            this.ewPanelAsientoProv.PerformLayout();
            this.ewPanelCalcularStock.ResumeLayout(false);
            this.ewPanelCalcularStock.PerformLayout();
            this.ewPanelOfertas.ResumeLayout(false);
            this.ewPanelOfertas.PerformLayout();
            this.ewPanelHistorico.ResumeLayout(false);
            this.ewPanelHistorico.PerformLayout();
            this.ewPanelTraspasarPlantillas.ResumeLayout(false);
            this.ewPanelTraspasarPlantillas.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private brinoria.objetos.ewlabel ewLabelTitulo;
        private brinoria.objetos.ewlabel ewlblTitulo;
        private System.Windows.Forms.DataGridViewImageColumn dataGridViewImageColumn1;
        private brinoria.objetos.ewcheckbox ewchkCalcularStock;
        private brinoria.objetos.ewcheckbox ewchkAsientoProv;
        private brinoria.objetos.ewlabel ewlabel2;
        private brinoria.objetos.ewtextbox ewtxtGrupo;
        private brinoria.objetos.ewgrid ewgrid1;
        private System.Windows.Forms.DataGridViewTextBoxColumn modulo;
        private System.Windows.Forms.DataGridViewTextBoxColumn opcion;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTitulo1;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTitulo2;
        private brinoria.objetos.ewcheckbox ewchkCopiaSeg;
        private brinoria.objetos.ewlabel ewlblSubTitulo;
        private brinoria.objetos.ewcheckbox ewchkHistorico;
        private brinoria.objetos.ewFlowLayoutPanel ewFlowPanelOpciones;
        private brinoria.objetos.ewpanel ewPanelCopiaSeg;
        private brinoria.objetos.ewpanel ewPanelAsientoProv;
        private brinoria.objetos.ewpanel ewPanelCalcularStock;
        private brinoria.objetos.ewpanel ewPanelOfertas;
        private brinoria.objetos.ewpanel ewPanelHistorico;
        private brinoria.objetos.ewcheckbox ewchkOfertas;
        private brinoria.objetos.ewpanel ewPanelCopiaRuta;
        private brinoria.txtbox.UserControls.txtSelDirectorio txtSelDirectorio1;
        private brinoria.objetos.ewlabel ewlabel1;
        private brinoria.objetos.ewcheckbox ewchkIncluirStock0;
        private brinoria.objetos.ewcheckbox ewchkIncluirLotes0;
        private brinoria.objetos.ewpanel ewPanelTraspasarPlantillas;
        private brinoria.objetos.ewcheckbox ewchkTraspasarPlanificacionesPlantillas;
    }
}
