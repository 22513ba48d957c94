namespace CallaBex.S50.Comunicados.Visual.UserControls
{
    partial class ConfiguracionPlantillaComunicado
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
            this.ewpanel1 = new brinoria.objetos.ewpanel();
            this.ewpanel7 = new brinoria.objetos.ewpanel();
            this.ewbtMaximizar = new brinoria.objetos.ewbutton();
            this.btExpresion = new btGeneradorExpresionesComunicados();
            this.ewbtSimular = new brinoria.objetos.ewbutton();
            this.ewtabcontrol1 = new brinoria.objetos.ewtabcontrol();
            this.ewTabDefinicion = new System.Windows.Forms.TabPage();
            this.ewpanel4 = new brinoria.objetos.ewpanel();
            this.ewtablelayoutpanelPages2 = new brinoria.objetos.ewtablelayoutpanelPages();
            this.ewPanelTituloCuerpo = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ckEditor = new brinoria.objetos.CKEditorHMTL();
            this.ewTabExpresiones = new System.Windows.Forms.TabPage();
            this.ewpanel3 = new brinoria.objetos.ewpanel();
            this.ewtablelayoutpanel1 = new brinoria.objetos.ewtablelayoutpanelPages();
            this.ewPanelTitulo1 = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewPanelListado = new brinoria.objetos.ewpanel();
            this.ewCkPresentarFiltros = new brinoria.objetos.ewcheckbox();
            this.ewNombreListado = new brinoria.objetos.ewlabel();
            this.ewBtFiltros = new brinoria.objetos.ewbutton();
            this.ewlabel1 = new brinoria.objetos.ewlabel();
            this.ewPanelTitulo2 = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewpanel6 = new brinoria.objetos.ewpanel();
            this.ewManteGridExpresiones = new brinoria.objetos.UserControls.Mantegrid();
            this.ewToolTip = new brinoria.objetos.ewToolTip();
            this.ewpanel1.SuspendLayout();
            this.ewpanel7.SuspendLayout();
            this.ewtabcontrol1.SuspendLayout();
            this.ewTabDefinicion.SuspendLayout();
            this.ewpanel4.SuspendLayout();
            this.ewtablelayoutpanelPages2.SuspendLayout();
            this.ewPanelTituloCuerpo.SuspendLayout();
            this.ewTabExpresiones.SuspendLayout();
            this.ewpanel3.SuspendLayout();
            this.ewtablelayoutpanel1.SuspendLayout();
            this.ewPanelTitulo1.SuspendLayout();
            this.ewPanelListado.SuspendLayout();
            this.ewPanelTitulo2.SuspendLayout();
            this.ewpanel6.SuspendLayout();
            this.SuspendLayout();
            // 
            // ewpanel1
            // 
            this.ewpanel1.Controls.Add(this.ewpanel7);
            this.ewpanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanel1.Location = new System.Drawing.Point(0, 0);
            this.ewpanel1.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanel1.Name = "ewpanel1";
            this.ewpanel1.Size = new System.Drawing.Size(745, 391);
            this.ewpanel1.TabIndex = 0;
            // 
            // ewpanel7
            // 
            this.ewpanel7.Controls.Add(this.ewbtMaximizar);
            this.ewpanel7.Controls.Add(this.btExpresion);
            this.ewpanel7.Controls.Add(this.ewbtSimular);
            this.ewpanel7.Controls.Add(this.ewtabcontrol1);
            this.ewpanel7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanel7.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanel7.Location = new System.Drawing.Point(0, 0);
            this.ewpanel7.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanel7.Name = "ewpanel7";
            this.ewpanel7.Padding = new System.Windows.Forms.Padding(0, 10, 0, 0);
            this.ewpanel7.Size = new System.Drawing.Size(745, 391);
            this.ewpanel7.TabIndex = 0;
            // 
            // ewbtMaximizar
            // 
            this.ewbtMaximizar._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewbtMaximizar._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.ewbtMaximizar._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.ewbtMaximizar._Tooltip = "";
            this.ewbtMaximizar.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.ewbtMaximizar.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.ewbtMaximizar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ewbtMaximizar.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewbtMaximizar.Location = new System.Drawing.Point(502, 6);
            this.ewbtMaximizar.Name = "ewbtMaximizar";
            this.ewbtMaximizar.Size = new System.Drawing.Size(24, 24);
            this.ewbtMaximizar.TabIndex = 1;
            this.ewbtMaximizar.UseVisualStyleBackColor = true;
            this.ewbtMaximizar.Click += new System.EventHandler(this.ewbtMaximizar_Click);
            // 
            // btExpresion
            // 
            this.btExpresion._DefinicionEntidades = null;
            this.btExpresion._IncluirCamposAdicionales = false;
            this.btExpresion._Tooltip = "Generar expresión";
            this.btExpresion.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btExpresion.Location = new System.Drawing.Point(559, 5);
            this.btExpresion.Margin = new System.Windows.Forms.Padding(0);
            this.btExpresion.Name = "btExpresion";
            this.btExpresion.Size = new System.Drawing.Size(181, 25);
            this.btExpresion.TabIndex = 0;
            // 
            // ewbtSimular
            // 
            this.ewbtSimular._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewbtSimular._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.ewbtSimular._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.ewbtSimular._Tooltip = "";
            this.ewbtSimular.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.ewbtSimular.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.ewbtSimular.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ewbtSimular.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewbtSimular.Location = new System.Drawing.Point(532, 6);
            this.ewbtSimular.Name = "ewbtSimular";
            this.ewbtSimular.Size = new System.Drawing.Size(24, 24);
            this.ewbtSimular.TabIndex = 1;
            this.ewbtSimular.UseVisualStyleBackColor = true;
            this.ewbtSimular.Click += new System.EventHandler(this.ewbtSimular_Click);
            // 
            // ewtabcontrol1
            // 
            this.ewtabcontrol1._NavegacionTeclasEspeciales = false;
            this.ewtabcontrol1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.ewtabcontrol1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.ewtabcontrol1.Controls.Add(this.ewTabDefinicion);
            this.ewtabcontrol1.Controls.Add(this.ewTabExpresiones);
            this.ewtabcontrol1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewtabcontrol1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtabcontrol1.Location = new System.Drawing.Point(0, 10);
            this.ewtabcontrol1.Margin = new System.Windows.Forms.Padding(0, 10, 0, 0);
            this.ewtabcontrol1.Name = "ewtabcontrol1";
            this.ewtabcontrol1.SelectedIndex = 0;
            this.ewtabcontrol1.Size = new System.Drawing.Size(745, 381);
            this.ewtabcontrol1.TabIndex = 0;
            // 
            // ewTabDefinicion
            // 
            this.ewTabDefinicion.BackColor = System.Drawing.SystemColors.Control;
            this.ewTabDefinicion.Controls.Add(this.ewpanel4);
            this.ewTabDefinicion.Location = new System.Drawing.Point(4, 25);
            this.ewTabDefinicion.Name = "ewTabDefinicion";
            this.ewTabDefinicion.Size = new System.Drawing.Size(737, 352);
            this.ewTabDefinicion.TabIndex = 2;
            this.ewTabDefinicion.Text = "Cuerpo";
            // 
            // ewpanel4
            // 
            this.ewpanel4.Controls.Add(this.ewtablelayoutpanelPages2);
            this.ewpanel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanel4.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanel4.Location = new System.Drawing.Point(0, 0);
            this.ewpanel4.Name = "ewpanel4";
            this.ewpanel4.Size = new System.Drawing.Size(737, 352);
            this.ewpanel4.TabIndex = 0;
            // 
            // ewtablelayoutpanelPages2
            // 
            this.ewtablelayoutpanelPages2.ColumnCount = 1;
            this.ewtablelayoutpanelPages2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanelPages2.Controls.Add(this.ewPanelTituloCuerpo, 0, 0);
            this.ewtablelayoutpanelPages2.Controls.Add(this.ckEditor, 0, 1);
            this.ewtablelayoutpanelPages2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewtablelayoutpanelPages2.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtablelayoutpanelPages2.Location = new System.Drawing.Point(0, 0);
            this.ewtablelayoutpanelPages2.Name = "ewtablelayoutpanelPages2";
            this.ewtablelayoutpanelPages2.RowCount = 2;
            this.ewtablelayoutpanelPages2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.ewtablelayoutpanelPages2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanelPages2.Size = new System.Drawing.Size(737, 352);
            this.ewtablelayoutpanelPages2.TabIndex = 1;
            // 
            // ewPanelTituloCuerpo
            // 
            this.ewPanelTituloCuerpo._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloCuerpo._Panel.Name = "_Panel";
            this.ewPanelTituloCuerpo._Panel.Size = new System.Drawing.Size(200, 2239);
            this.ewPanelTituloCuerpo._Panel.TabIndex = 1;
            this.ewPanelTituloCuerpo._Titulo = "Cuerpo";
            this.ewPanelTituloCuerpo.AllowDrop = true;
            this.ewPanelTituloCuerpo.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloCuerpo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTituloCuerpo.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloCuerpo.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloCuerpo.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloCuerpo.Name = "ewPanelTituloCuerpo";
            this.ewPanelTituloCuerpo.Size = new System.Drawing.Size(737, 26);
            this.ewPanelTituloCuerpo.TabIndex = 14;
            this.ewPanelTituloCuerpo.TabStop = false;
            // 
            // ckEditor
            // 
            this.ckEditor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ckEditor.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ckEditor.Location = new System.Drawing.Point(0, 26);
            this.ckEditor.Margin = new System.Windows.Forms.Padding(0);
            this.ckEditor.Name = "ckEditor";
            this.ckEditor.Size = new System.Drawing.Size(737, 326);
            this.ckEditor.TabIndex = 0;
            // 
            // ewTabExpresiones
            // 
            this.ewTabExpresiones.BackColor = System.Drawing.SystemColors.Control;
            this.ewTabExpresiones.Controls.Add(this.ewpanel3);
            this.ewTabExpresiones.Location = new System.Drawing.Point(4, 25);
            this.ewTabExpresiones.Margin = new System.Windows.Forms.Padding(0);
            this.ewTabExpresiones.Name = "ewTabExpresiones";
            this.ewTabExpresiones.Size = new System.Drawing.Size(737, 352);
            this.ewTabExpresiones.TabIndex = 1;
            this.ewTabExpresiones.Text = "Expresiones";
            // 
            // ewpanel3
            // 
            this.ewpanel3.Controls.Add(this.ewtablelayoutpanel1);
            this.ewpanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanel3.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanel3.Location = new System.Drawing.Point(0, 0);
            this.ewpanel3.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanel3.Name = "ewpanel3";
            this.ewpanel3.Size = new System.Drawing.Size(737, 352);
            this.ewpanel3.TabIndex = 4;
            // 
            // ewtablelayoutpanel1
            // 
            this.ewtablelayoutpanel1.ColumnCount = 1;
            this.ewtablelayoutpanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanel1.Controls.Add(this.ewPanelTitulo1, 0, 0);
            this.ewtablelayoutpanel1.Controls.Add(this.ewPanelListado, 0, 1);
            this.ewtablelayoutpanel1.Controls.Add(this.ewPanelTitulo2, 0, 2);
            this.ewtablelayoutpanel1.Controls.Add(this.ewpanel6, 0, 3);
            this.ewtablelayoutpanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewtablelayoutpanel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtablelayoutpanel1.Location = new System.Drawing.Point(0, 0);
            this.ewtablelayoutpanel1.Name = "ewtablelayoutpanel1";
            this.ewtablelayoutpanel1.RowCount = 4;
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.ewtablelayoutpanel1.Size = new System.Drawing.Size(737, 352);
            this.ewtablelayoutpanel1.TabIndex = 1;
            // 
            // ewPanelTitulo1
            // 
            this.ewPanelTitulo1._Panel.AllowDrop = true;
            this.ewPanelTitulo1._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTitulo1._Panel.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTitulo1._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTitulo1._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelTitulo1._Panel.Name = "_Panel";
            this.ewPanelTitulo1._Panel.Size = new System.Drawing.Size(737, 26);
            this.ewPanelTitulo1._Panel.TabIndex = 1;
            this.ewPanelTitulo1._Titulo = "Listado";
            this.ewPanelTitulo1.AllowDrop = true;
            this.ewPanelTitulo1.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTitulo1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTitulo1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTitulo1.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTitulo1.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTitulo1.Name = "ewPanelTitulo1";
            this.ewPanelTitulo1.Size = new System.Drawing.Size(737, 26);
            this.ewPanelTitulo1.TabIndex = 2;
            this.ewPanelTitulo1.TabStop = false;
            // 
            // ewPanelListado
            // 
            this.ewPanelListado.Controls.Add(this.ewCkPresentarFiltros);
            this.ewPanelListado.Controls.Add(this.ewNombreListado);
            this.ewPanelListado.Controls.Add(this.ewBtFiltros);
            this.ewPanelListado.Controls.Add(this.ewlabel1);
            this.ewPanelListado.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelListado.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelListado.Location = new System.Drawing.Point(0, 26);
            this.ewPanelListado.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelListado.Name = "ewPanelListado";
            this.ewPanelListado.Size = new System.Drawing.Size(737, 30);
            this.ewPanelListado.TabIndex = 3;
            // 
            // ewCkPresentarFiltros
            // 
            this.ewCkPresentarFiltros._DescripcionError = "";
            this.ewCkPresentarFiltros._DescripcionOpcional = null;
            this.ewCkPresentarFiltros._EditMode = false;
            this.ewCkPresentarFiltros._EsOpcionalConfigUser = false;
            this.ewCkPresentarFiltros._GuardarEnSettings = false;
            this.ewCkPresentarFiltros._OpcionConfiguracion = "";
            this.ewCkPresentarFiltros._PermitirConfigUser = true;
            this.ewCkPresentarFiltros._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.ewCkPresentarFiltros._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.ewCkPresentarFiltros._UsuarioPermiteConfigUser = false;
            this.ewCkPresentarFiltros.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.ewCkPresentarFiltros.AutoSize = true;
            this.ewCkPresentarFiltros.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewCkPresentarFiltros.Location = new System.Drawing.Point(354, 7);
            this.ewCkPresentarFiltros.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.ewCkPresentarFiltros.Name = "ewCkPresentarFiltros";
            this.ewCkPresentarFiltros.Size = new System.Drawing.Size(291, 21);
            this.ewCkPresentarFiltros.TabIndex = 5;
            this.ewCkPresentarFiltros.Text = "Presentar filtros del listado en el comunicado";
            this.ewCkPresentarFiltros.UseVisualStyleBackColor = true;
            // 
            // ewNombreListado
            // 
            this.ewNombreListado._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewNombreListado.AutoSize = true;
            this.ewNombreListado.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewNombreListado.Location = new System.Drawing.Point(117, 7);
            this.ewNombreListado.Name = "ewNombreListado";
            this.ewNombreListado.Size = new System.Drawing.Size(0, 17);
            this.ewNombreListado.TabIndex = 4;
            // 
            // ewBtFiltros
            // 
            this.ewBtFiltros._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewBtFiltros._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.ewBtFiltros._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.ewBtFiltros._Tooltip = "";
            this.ewBtFiltros.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.ewBtFiltros.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewBtFiltros.Location = new System.Drawing.Point(644, 1);
            this.ewBtFiltros.Margin = new System.Windows.Forms.Padding(0);
            this.ewBtFiltros.Name = "ewBtFiltros";
            this.ewBtFiltros.Size = new System.Drawing.Size(84, 28);
            this.ewBtFiltros.TabIndex = 2;
            this.ewBtFiltros.Text = "Filtros";
            this.ewBtFiltros.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.ewBtFiltros.UseVisualStyleBackColor = true;
            this.ewBtFiltros.Click += new System.EventHandler(this.ewBtFiltros_Click);
            // 
            // ewlabel1
            // 
            this.ewlabel1._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel1.AutoSize = true;
            this.ewlabel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel1.Location = new System.Drawing.Point(10, 7);
            this.ewlabel1.Name = "ewlabel1";
            this.ewlabel1.Size = new System.Drawing.Size(103, 17);
            this.ewlabel1.TabIndex = 3;
            this.ewlabel1.Text = "Nombre listado:";
            // 
            // ewPanelTitulo2
            // 
            this.ewPanelTitulo2._Panel.AllowDrop = true;
            this.ewPanelTitulo2._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTitulo2._Panel.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTitulo2._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTitulo2._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelTitulo2._Panel.Name = "_Panel";
            this.ewPanelTitulo2._Panel.Size = new System.Drawing.Size(737, 26);
            this.ewPanelTitulo2._Panel.TabIndex = 1;
            this.ewPanelTitulo2._Titulo = "Expresiones";
            this.ewPanelTitulo2.AllowDrop = true;
            this.ewPanelTitulo2.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTitulo2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTitulo2.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTitulo2.Location = new System.Drawing.Point(0, 56);
            this.ewPanelTitulo2.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTitulo2.Name = "ewPanelTitulo2";
            this.ewPanelTitulo2.Size = new System.Drawing.Size(737, 26);
            this.ewPanelTitulo2.TabIndex = 0;
            this.ewPanelTitulo2.TabStop = false;
            // 
            // ewpanel6
            // 
            this.ewpanel6.Controls.Add(this.ewManteGridExpresiones);
            this.ewpanel6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanel6.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanel6.Location = new System.Drawing.Point(0, 82);
            this.ewpanel6.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanel6.Name = "ewpanel6";
            this.ewpanel6.Padding = new System.Windows.Forms.Padding(10);
            this.ewpanel6.Size = new System.Drawing.Size(737, 270);
            this.ewpanel6.TabIndex = 1;
            // 
            // ewManteGridExpresiones
            // 
            this.ewManteGridExpresiones._Anadir_Location = new System.Drawing.Point(0, 0);
            this.ewManteGridExpresiones._Anadir_Text = "Añadir";
            this.ewManteGridExpresiones._Anadir_Tooltip = "";
            this.ewManteGridExpresiones._Borrar_Location = new System.Drawing.Point(82, 221);
            this.ewManteGridExpresiones._Borrar_Text = "Borrar";
            this.ewManteGridExpresiones._Borrar_Tooltip = "";
            this.ewManteGridExpresiones._CurrentCel = null;
            this.ewManteGridExpresiones._Insertar_Text = "Insertar";
            this.ewManteGridExpresiones._Insertar_Tooltip = "";
            this.ewManteGridExpresiones._InsertarConIntro = true;
            this.ewManteGridExpresiones._ManteTRel = null;
            this.ewManteGridExpresiones._MostrarBrowMante = false;
            this.ewManteGridExpresiones._PrintTitle = null;
            this.ewManteGridExpresiones._ReadOnly = false;
            this.ewManteGridExpresiones._RecuadroVisible = true;
            this.ewManteGridExpresiones._Tactil = false;
            this.ewManteGridExpresiones._Texto_Borrar_Registro = "";
            this.ewManteGridExpresiones.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewManteGridExpresiones.Location = new System.Drawing.Point(10, 10);
            this.ewManteGridExpresiones.Name = "ewManteGridExpresiones";
            this.ewManteGridExpresiones.Size = new System.Drawing.Size(717, 250);
            this.ewManteGridExpresiones.TabIndex = 0;
            this.ewManteGridExpresiones._Row_Delete_Before += new brinoria.objetos.UserControls.Mantegrid._Row_Delete_Before_Handler(this.ewManteGridExpresiones__Row_Delete_Before);
            this.ewManteGridExpresiones._Row_New_Before += new brinoria.objetos.UserControls.Mantegrid._Row_New_Before_Handler(this.ewManteGridExpresiones__Row_New_Before);
            this.ewManteGridExpresiones._Row_New_After += new brinoria.objetos.UserControls.Mantegrid._Row_New_After_Handler(this.ewManteGridExpresiones__Row_New_After);
            this.ewManteGridExpresiones._CellClick += new brinoria.objetos.UserControls.Mantegrid._CellClick_Handler(this.ewManteGridExpresiones__CellClick);
            // 
            // ConfiguracionPlantillaComunicado
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.ewpanel1);
            this.Name = "ConfiguracionPlantillaComunicado";
            this.Size = new System.Drawing.Size(745, 391);
            this.ewpanel1.ResumeLayout(false);
            this.ewpanel7.ResumeLayout(false);
            this.ewtabcontrol1.ResumeLayout(false);
            this.ewTabDefinicion.ResumeLayout(false);
            this.ewpanel4.ResumeLayout(false);
            this.ewtablelayoutpanelPages2.ResumeLayout(false);
            this.ewPanelTituloCuerpo.ResumeLayout(false);
            this.ewTabExpresiones.ResumeLayout(false);
            this.ewpanel3.ResumeLayout(false);
            this.ewtablelayoutpanel1.ResumeLayout(false);
            this.ewPanelTitulo1.ResumeLayout(false);
            this.ewPanelListado.ResumeLayout(false);
            this.ewPanelListado.PerformLayout();
            this.ewPanelTitulo2.ResumeLayout(false);
            this.ewpanel6.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private brinoria.objetos.ewpanel ewpanel1;
        private brinoria.objetos.ewtabcontrol ewtabcontrol1;
        private System.Windows.Forms.TabPage ewTabExpresiones;
        private btGeneradorExpresionesComunicados btExpresion;
        private brinoria.objetos.ewpanel ewpanel3;
        private System.Windows.Forms.TabPage ewTabDefinicion;
        private brinoria.objetos.ewpanel ewpanel4;
        private brinoria.objetos.CKEditorHMTL ckEditor;
        private brinoria.objetos.ewbutton ewbtSimular;
        private brinoria.objetos.ewbutton ewbtMaximizar;
        private brinoria.objetos.ewtablelayoutpanelPages ewtablelayoutpanel1;
        private brinoria.objetos.ewpanel ewPanelListado;
        private brinoria.objetos.ewlabel ewNombreListado;
        private brinoria.objetos.ewbutton ewBtFiltros;
        private brinoria.objetos.ewlabel ewlabel1;
        private brinoria.objetos.ewpanel ewpanel6;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTitulo1;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTitulo2;
        private brinoria.objetos.UserControls.Mantegrid ewManteGridExpresiones;
        private brinoria.objetos.ewpanel ewpanel7;
        private brinoria.objetos.ewtablelayoutpanelPages ewtablelayoutpanelPages2;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloCuerpo;
        private brinoria.objetos.ewToolTip ewToolTip;
        private brinoria.objetos.ewcheckbox ewCkPresentarFiltros;
    }
}
