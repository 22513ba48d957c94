using brinoria.interficies;
using brinoria.objetos;
using brinoria.objetos.UserControls;
using System.Drawing;
using System.Windows.Forms;

namespace brinoria.formul.UserControls
{
    partial class PanelGuardarExpresiones
    {
        private System.ComponentModel.IContainer components;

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
            this.components = new System.ComponentModel.Container();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.ewpanelBuscarGuardar = new brinoria.objetos.ewpanel();
            this.ewtablelayoutpanel1 = new brinoria.objetos.ewtablelayoutpanel();
            this.ewPanelTitulo1 = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewlabel1 = new brinoria.objetos.ewlabel();
            this.ewpanel1 = new brinoria.objetos.ewpanel();
            this.ewtablelayoutpanel2 = new brinoria.objetos.ewtablelayoutpanel();
            this.btBuscarLimpiar = new brinoria.objetos.ewbutton();
            this.btBuscarGuardar = new brinoria.objetos.ewbutton();
            this.btBuscarBorrar = new brinoria.objetos.ewbutton();
            this.ewpanel3 = new brinoria.objetos.ewpanel();
            this.ewtxtBuscarGuardar = new brinoria.objetos.ewtextbox();
            this.ewpanel2 = new brinoria.objetos.ewpanel();
            this.ewlistboxBuscar = new brinoria.objetos.ewlistbox();
            this.ewpanel4 = new brinoria.objetos.ewpanel();
            this.ewcbDefecto = new brinoria.objetos.ewcheckbox();
            this.ewcbPublico = new brinoria.objetos.ewcheckbox();
            this.ewcbBuscarFiltrar = new brinoria.objetos.ewcheckbox();
            this.ewPanelInfo = new brinoria.objetos.ewpanel();
            this.ewLabelInfo = new brinoria.objetos.ewlabel();
            this.ewpanelBuscarGuardar.SuspendLayout();
            this.ewtablelayoutpanel1.SuspendLayout();
            this.ewPanelTitulo1.SuspendLayout();
            this.ewpanel1.SuspendLayout();
            this.ewtablelayoutpanel2.SuspendLayout();
            this.ewpanel3.SuspendLayout();
            this.ewpanel2.SuspendLayout();
            this.ewpanel4.SuspendLayout();
            this.ewPanelInfo.SuspendLayout();
            this.SuspendLayout();
            // 
            // ewpanelBuscarGuardar
            // 
            this.ewpanelBuscarGuardar.Controls.Add(this.ewtablelayoutpanel1);
            this.ewpanelBuscarGuardar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanelBuscarGuardar.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewpanelBuscarGuardar.Location = new System.Drawing.Point(0, 0);
            this.ewpanelBuscarGuardar.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelBuscarGuardar.Name = "ewpanelBuscarGuardar";
            this.ewpanelBuscarGuardar.Size = new System.Drawing.Size(223, 439);
            this.ewpanelBuscarGuardar.TabIndex = 22;
            // 
            // ewtablelayoutpanel1
            // 
            this.ewtablelayoutpanel1.ColumnCount = 1;
            this.ewtablelayoutpanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanel1.Controls.Add(this.ewPanelTitulo1, 0, 4);
            this.ewtablelayoutpanel1.Controls.Add(this.ewlabel1, 0, 0);
            this.ewtablelayoutpanel1.Controls.Add(this.ewpanel1, 0, 1);
            this.ewtablelayoutpanel1.Controls.Add(this.ewpanel2, 0, 2);
            this.ewtablelayoutpanel1.Controls.Add(this.ewpanel4, 0, 5);
            this.ewtablelayoutpanel1.Controls.Add(this.ewPanelInfo, 0, 3);
            this.ewtablelayoutpanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewtablelayoutpanel1.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewtablelayoutpanel1.Location = new System.Drawing.Point(0, 0);
            this.ewtablelayoutpanel1.Margin = new System.Windows.Forms.Padding(0);
            this.ewtablelayoutpanel1.Name = "ewtablelayoutpanel1";
            this.ewtablelayoutpanel1.RowCount = 7;
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 36F));
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 90F));
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.ewtablelayoutpanel1.Size = new System.Drawing.Size(223, 439);
            this.ewtablelayoutpanel1.TabIndex = 13;
            // 
            // ewPanelTitulo1
            // 
            this.ewPanelTitulo1._Panel.AllowDrop = true;
            this.ewPanelTitulo1._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTitulo1._Panel.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewPanelTitulo1._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTitulo1._Panel.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTitulo1._Panel.Name = "_Panel";
            this.ewPanelTitulo1._Panel.Size = new System.Drawing.Size(223, 30);
            this.ewPanelTitulo1._Panel.TabIndex = 1;
            this.ewPanelTitulo1._Titulo = "Opciones";
            this.ewPanelTitulo1.AllowDrop = true;
            this.ewPanelTitulo1.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTitulo1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTitulo1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTitulo1.Location = new System.Drawing.Point(0, 299);
            this.ewPanelTitulo1.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTitulo1.Name = "ewPanelTitulo1";
            this.ewPanelTitulo1.Size = new System.Drawing.Size(223, 30);
            this.ewPanelTitulo1.TabIndex = 4;
            // 
            // ewlabel1
            // 
            this.ewlabel1._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel1.AutoSize = true;
            this.ewlabel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewlabel1.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewlabel1.Location = new System.Drawing.Point(0, 0);
            this.ewlabel1.Margin = new System.Windows.Forms.Padding(0);
            this.ewlabel1.Name = "ewlabel1";
            this.ewlabel1.Size = new System.Drawing.Size(223, 36);
            this.ewlabel1.TabIndex = 10;
            this.ewlabel1.Text = "Guardar / Cargar expresiones";
            this.ewlabel1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ewpanel1
            // 
            this.ewpanel1.Controls.Add(this.ewtablelayoutpanel2);
            this.ewpanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanel1.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewpanel1.Location = new System.Drawing.Point(0, 36);
            this.ewpanel1.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanel1.Name = "ewpanel1";
            this.ewpanel1.Size = new System.Drawing.Size(223, 24);
            this.ewpanel1.TabIndex = 11;
            // 
            // ewtablelayoutpanel2
            // 
            this.ewtablelayoutpanel2.ColumnCount = 4;
            this.ewtablelayoutpanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.ewtablelayoutpanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.ewtablelayoutpanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.ewtablelayoutpanel2.Controls.Add(this.btBuscarLimpiar, 3, 0);
            this.ewtablelayoutpanel2.Controls.Add(this.btBuscarGuardar, 1, 0);
            this.ewtablelayoutpanel2.Controls.Add(this.btBuscarBorrar, 2, 0);
            this.ewtablelayoutpanel2.Controls.Add(this.ewpanel3, 0, 0);
            this.ewtablelayoutpanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewtablelayoutpanel2.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewtablelayoutpanel2.Location = new System.Drawing.Point(0, 0);
            this.ewtablelayoutpanel2.Margin = new System.Windows.Forms.Padding(0);
            this.ewtablelayoutpanel2.Name = "ewtablelayoutpanel2";
            this.ewtablelayoutpanel2.RowCount = 1;
            this.ewtablelayoutpanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanel2.Size = new System.Drawing.Size(223, 24);
            this.ewtablelayoutpanel2.TabIndex = 12;
            // 
            // btBuscarLimpiar
            // 
            this.btBuscarLimpiar._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.btBuscarLimpiar._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.btBuscarLimpiar._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.btBuscarLimpiar._Tooltip = "Limpiar campos de la búsqueda";
            this.btBuscarLimpiar.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btBuscarLimpiar.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btBuscarLimpiar.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.btBuscarLimpiar.Location = new System.Drawing.Point(199, 0);
            this.btBuscarLimpiar.Margin = new System.Windows.Forms.Padding(0);
            this.btBuscarLimpiar.Name = "btBuscarLimpiar";
            this.btBuscarLimpiar.Size = new System.Drawing.Size(24, 24);
            this.btBuscarLimpiar.TabIndex = 11;
            this.btBuscarLimpiar.UseVisualStyleBackColor = true;
            this.btBuscarLimpiar.Click += new System.EventHandler(this.btBuscarLimpiar_Click);
            // 
            // btBuscarGuardar
            // 
            this.btBuscarGuardar._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.btBuscarGuardar._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.btBuscarGuardar._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.btBuscarGuardar._Tooltip = "Guardar el registro";
            this.btBuscarGuardar.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btBuscarGuardar.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.btBuscarGuardar.Location = new System.Drawing.Point(139, 0);
            this.btBuscarGuardar.Margin = new System.Windows.Forms.Padding(0);
            this.btBuscarGuardar.Name = "btBuscarGuardar";
            this.btBuscarGuardar.Size = new System.Drawing.Size(24, 24);
            this.btBuscarGuardar.TabIndex = 1;
            this.btBuscarGuardar.UseVisualStyleBackColor = true;
            this.btBuscarGuardar.Click += new System.EventHandler(this.btBuscarGuardar_Click);
            // 
            // btBuscarBorrar
            // 
            this.btBuscarBorrar._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.btBuscarBorrar._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.btBuscarBorrar._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.btBuscarBorrar._Tooltip = "Borrar el registro";
            this.btBuscarBorrar.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btBuscarBorrar.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.btBuscarBorrar.Location = new System.Drawing.Point(169, 0);
            this.btBuscarBorrar.Margin = new System.Windows.Forms.Padding(0);
            this.btBuscarBorrar.Name = "btBuscarBorrar";
            this.btBuscarBorrar.Size = new System.Drawing.Size(24, 24);
            this.btBuscarBorrar.TabIndex = 2;
            this.btBuscarBorrar.UseVisualStyleBackColor = true;
            this.btBuscarBorrar.Click += new System.EventHandler(this.btBuscarBorrar_Click);
            // 
            // ewpanel3
            // 
            this.ewpanel3.Controls.Add(this.ewtxtBuscarGuardar);
            this.ewpanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanel3.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewpanel3.Location = new System.Drawing.Point(0, 0);
            this.ewpanel3.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanel3.Name = "ewpanel3";
            this.ewpanel3.Size = new System.Drawing.Size(133, 24);
            this.ewpanel3.TabIndex = 12;
            // 
            // ewtxtBuscarGuardar
            // 
            this.ewtxtBuscarGuardar._CanChangeStyle = false;
            this.ewtxtBuscarGuardar._DescripcionError = "";
            this.ewtxtBuscarGuardar._EditMode = false;
            this.ewtxtBuscarGuardar._ErrorValidation = false;
            this.ewtxtBuscarGuardar._NoMostrarTecladoTactil = false;
            this.ewtxtBuscarGuardar._PasswordChar = '\0';
            this.ewtxtBuscarGuardar._PermitirConfigUser = true;
            this.ewtxtBuscarGuardar._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.ewtxtBuscarGuardar._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(255, 181, 0);
            this.ewtxtBuscarGuardar._SoloNumeros = false;
            this.ewtxtBuscarGuardar._Tactil_Teclat_Numeric = false;
            this.ewtxtBuscarGuardar._Tooltip = "";
            this.ewtxtBuscarGuardar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewtxtBuscarGuardar.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewtxtBuscarGuardar.Location = new System.Drawing.Point(0, 0);
            this.ewtxtBuscarGuardar.Margin = new System.Windows.Forms.Padding(0);
            this.ewtxtBuscarGuardar.MaxLength = 50;
            this.ewtxtBuscarGuardar.Name = "ewtxtBuscarGuardar";
            this.ewtxtBuscarGuardar.Size = new System.Drawing.Size(133, 22);
            this.ewtxtBuscarGuardar.TabIndex = 0;
            // 
            // ewpanel2
            // 
            this.ewpanel2.AutoSize = true;
            this.ewpanel2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanel2.Controls.Add(this.ewlistboxBuscar);
            this.ewpanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanel2.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewpanel2.Location = new System.Drawing.Point(0, 60);
            this.ewpanel2.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanel2.Name = "ewpanel2";
            this.ewpanel2.Padding = new System.Windows.Forms.Padding(0, 10, 0, 0);
            this.ewpanel2.Size = new System.Drawing.Size(223, 173);
            this.ewpanel2.TabIndex = 12;
            // 
            // ewlistboxBuscar
            // 
            this.ewlistboxBuscar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewlistboxBuscar.FormattingEnabled = true;
            this.ewlistboxBuscar.ItemHeight = 16;
            this.ewlistboxBuscar.Location = new System.Drawing.Point(0, 10);
            this.ewlistboxBuscar.Name = "ewlistboxBuscar";
            this.ewlistboxBuscar.Size = new System.Drawing.Size(223, 163);
            this.ewlistboxBuscar.TabIndex = 3;
            this.ewlistboxBuscar.SelectedIndexChanged += new System.EventHandler(this.ewlistboxBuscar_SelectedIndexChanged);
            this.ewlistboxBuscar.MouseMove += new System.Windows.Forms.MouseEventHandler(this.ewlistbox_MouseMove);
            // 
            // ewpanel4
            // 
            this.ewpanel4.Controls.Add(this.ewcbDefecto);
            this.ewpanel4.Controls.Add(this.ewcbPublico);
            this.ewpanel4.Controls.Add(this.ewcbBuscarFiltrar);
            this.ewpanel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanel4.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewpanel4.Location = new System.Drawing.Point(0, 329);
            this.ewpanel4.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanel4.Name = "ewpanel4";
            this.ewpanel4.Size = new System.Drawing.Size(223, 90);
            this.ewpanel4.TabIndex = 13;
            // 
            // ewcbDefecto
            // 
            this.ewcbDefecto._DescripcionError = "";
            this.ewcbDefecto._EditMode = false;
            this.ewcbDefecto._GuardarEnSettings = false;
            this.ewcbDefecto._OpcionConfiguracion = "";
            this.ewcbDefecto._PermitirConfigUser = true;
            this.ewcbDefecto._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.ewcbDefecto._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.ewcbDefecto.AutoSize = true;
            this.ewcbDefecto.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewcbDefecto.Location = new System.Drawing.Point(16, 57);
            this.ewcbDefecto.Margin = new System.Windows.Forms.Padding(0);
            this.ewcbDefecto.Name = "ewcbDefecto";
            this.ewcbDefecto.Size = new System.Drawing.Size(273, 20);
            this.ewcbDefecto.TabIndex = 14;
            this.ewcbDefecto.Text = "Establecer como configuración por defecto";
            this.ewcbDefecto.UseVisualStyleBackColor = true;
            // 
            // ewcbPublico
            // 
            this.ewcbPublico._DescripcionError = "";
            this.ewcbPublico._EditMode = false;
            this.ewcbPublico._GuardarEnSettings = false;
            this.ewcbPublico._OpcionConfiguracion = "";
            this.ewcbPublico._PermitirConfigUser = true;
            this.ewcbPublico._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.ewcbPublico._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.ewcbPublico.AutoSize = true;
            this.ewcbPublico.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewcbPublico.Location = new System.Drawing.Point(16, 34);
            this.ewcbPublico.Margin = new System.Windows.Forms.Padding(0);
            this.ewcbPublico.Name = "ewcbPublico";
            this.ewcbPublico.Size = new System.Drawing.Size(213, 20);
            this.ewcbPublico.TabIndex = 13;
            this.ewcbPublico.Text = "Publicar para todos los usuarios";
            this.ewcbPublico.UseVisualStyleBackColor = true;
            this.ewcbPublico.CheckedChanged += new System.EventHandler(this.ewcbPublico_CheckedChanged);
            // 
            // ewcbBuscarFiltrar
            // 
            this.ewcbBuscarFiltrar._DescripcionError = "";
            this.ewcbBuscarFiltrar._EditMode = false;
            this.ewcbBuscarFiltrar._GuardarEnSettings = false;
            this.ewcbBuscarFiltrar._OpcionConfiguracion = "";
            this.ewcbBuscarFiltrar._PermitirConfigUser = true;
            this.ewcbBuscarFiltrar._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.ewcbBuscarFiltrar._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.ewcbBuscarFiltrar.AutoSize = true;
            this.ewcbBuscarFiltrar.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewcbBuscarFiltrar.Location = new System.Drawing.Point(16, 11);
            this.ewcbBuscarFiltrar.Margin = new System.Windows.Forms.Padding(0);
            this.ewcbBuscarFiltrar.Name = "ewcbBuscarFiltrar";
            this.ewcbBuscarFiltrar.Size = new System.Drawing.Size(114, 20);
            this.ewcbBuscarFiltrar.TabIndex = 12;
            this.ewcbBuscarFiltrar.Text = "Filtrar registros";
            this.ewcbBuscarFiltrar.UseVisualStyleBackColor = true;
            this.ewcbBuscarFiltrar.CheckedChanged += new System.EventHandler(this.ewcbBuscarFiltrar_CheckedChanged);
            // 
            // ewPanelInfo
            // 
            this.ewPanelInfo.AutoSize = true;
            this.ewPanelInfo.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewPanelInfo.Controls.Add(this.ewLabelInfo);
            this.ewPanelInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelInfo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelInfo.Location = new System.Drawing.Point(0, 233);
            this.ewPanelInfo.Margin = new System.Windows.Forms.Padding(0, 0, 0, 10);
            this.ewPanelInfo.Name = "ewPanelInfo";
            this.ewPanelInfo.Size = new System.Drawing.Size(223, 56);
            this.ewPanelInfo.TabIndex = 14;
            this.ewPanelInfo.Visible = false;
            // 
            // ewLabelInfo
            // 
            this.ewLabelInfo._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewLabelInfo.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.ewLabelInfo.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewLabelInfo.ForeColor = System.Drawing.Color.DarkOrange;
            this.ewLabelInfo.Location = new System.Drawing.Point(0, 15);
            this.ewLabelInfo.Margin = new System.Windows.Forms.Padding(0);
            this.ewLabelInfo.Name = "ewLabelInfo";
            this.ewLabelInfo.Size = new System.Drawing.Size(223, 41);
            this.ewLabelInfo.TabIndex = 11;
            this.ewLabelInfo.Text = "Recuerde editar el report para añadir las nuevas columnas";
            this.ewLabelInfo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // PanelGuardarExpresiones
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ewpanelBuscarGuardar);
            this.Name = "PanelGuardarExpresiones";
            this.Size = new System.Drawing.Size(223, 439);
            this.Load += new System.EventHandler(this.PanelGuardarExpresiones_Load);
            this.ewpanelBuscarGuardar.ResumeLayout(false);
            this.ewtablelayoutpanel1.ResumeLayout(false);
            this.ewtablelayoutpanel1.PerformLayout();
            this.ewPanelTitulo1.ResumeLayout(false);
            this.ewpanel1.ResumeLayout(false);
            this.ewtablelayoutpanel2.ResumeLayout(false);
            this.ewpanel3.ResumeLayout(false);
            this.ewpanel3.PerformLayout();
            this.ewpanel2.ResumeLayout(false);
            this.ewpanel4.ResumeLayout(false);
            this.ewpanel4.PerformLayout();
            this.ewPanelInfo.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private brinoria.objetos.ewpanel ewpanelBuscarGuardar;
        private brinoria.objetos.ewcheckbox ewcbBuscarFiltrar;
        private brinoria.objetos.ewbutton btBuscarLimpiar;
        private brinoria.objetos.ewlabel ewlabel1;
        private brinoria.objetos.ewlistbox ewlistboxBuscar;
        private brinoria.objetos.ewbutton btBuscarBorrar;
        private brinoria.objetos.ewbutton btBuscarGuardar;
        private brinoria.objetos.ewtextbox ewtxtBuscarGuardar;
        private brinoria.objetos.ewtablelayoutpanel ewtablelayoutpanel1;
        private brinoria.objetos.ewpanel ewpanel1;
        private brinoria.objetos.ewtablelayoutpanel ewtablelayoutpanel2;
        private brinoria.objetos.ewpanel ewpanel3;
        private brinoria.objetos.ewpanel ewpanel2;
        private System.Windows.Forms.ToolTip toolTip1;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTitulo1;
        private brinoria.objetos.ewpanel ewpanel4;
        private brinoria.objetos.ewcheckbox ewcbPublico;
        private brinoria.objetos.ewcheckbox ewcbDefecto;
        private brinoria.objetos.ewpanel ewPanelInfo;
        private brinoria.objetos.ewlabel ewLabelInfo;
    }
}
