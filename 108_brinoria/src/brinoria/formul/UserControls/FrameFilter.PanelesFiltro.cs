    #region Codigo generado por el Diseñador de componentes

    // Nota: el Diseñador de componentes requiere el siguiente procedimiento
    // Puede modificarse utilizando el Diseñador de componentes.
    // No lo modifique con el editor de código.
    using Microsoft.VisualBasic.PowerPacks;
    using brinoria.objetos;
    namespace brinoria.formul.UserControls
    {
     
     partial class FrameFilter 
     {
    /// <summary>
    /// Container for designer-created components. Dispose releases it only on an explicit dispose,
    /// and only when it is not null.
    /// </summary>
    private System.ComponentModel.IContainer components;

    /// <summary>
    /// Releases the components container first and then lets the base control dispose its children
    /// and its window handle.
    /// </summary>
    [System.Diagnostics.DebuggerNonUserCode()]
    protected override void Dispose(bool disposing)
    {
      // When disposing is false, the call does not come from an explicit Dispose, so the managed
      // components are left alone.
      if (disposing && components != null)
      {
        components.Dispose();
      }

      base.Dispose(disposing);
    }

    /// <summary>
    /// Tears down a shape container. The shapes are first copied to a separate list so the Shapes
    /// collection can be cleared and disposed before each shape is disposed from the copy. The
    /// container itself is disposed last. A null container is skipped entirely, and a null Shapes
    /// collection skips only the shape step.
    /// </summary>
    void _DisposeShapeContainer(ShapeContainer toShapeContainer)
    {
      if (toShapeContainer is not null)
      {
        if (toShapeContainer.Shapes is not null)
        {
          var lShapes = new System.Collections.Generic.List<Shape>();
          foreach (Shape shape in toShapeContainer.Shapes)
          {
            lShapes.Add(shape);
          }

          toShapeContainer.Shapes.Clear();
          toShapeContainer.Shapes.Dispose();
          foreach (Shape shape in lShapes)
          {
            shape.Dispose();
          }
        }

        toShapeContainer.Dispose();
      }
    }

    /// <summary>
    /// Creates every child control and suspends layout on the containers while positions, styles
    /// and handlers are set, then resumes it. Nearly every panel starts hidden; the type-specific
    /// setup in _SetTipo shows the one needed.
    /// </summary>
    private void InitializeComponent()
    {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(brinoria.formul.UserControls.FrameFilter));
            this.panelFoco = new Microsoft.VisualBasic.PowerPacks.RectangleShape();
            this.ewcomboboxAndOr = new brinoria.formul.UserControls.ewcomboboxconditions();
            this.ewPanelTexto = new brinoria.objetos.ewpanel();
            this.ewtablelayoutTexto = new brinoria.objetos.ewtablelayoutpanel();
            this.ewbuttonBorrarText = new brinoria.objetos.ewbutton();
            this.ewtextboxString = new brinoria.objetos.ewtextbox();
            this.ewcheckBoxIntermedia = new brinoria.objetos.ewcheckbox();
            this.ewcheckboxTitulo = new brinoria.objetos.ewcheckbox();
            this.ewPanelFiltro = new brinoria.objetos.ewpanel();
            this.ewtablelayoutFiltro = new brinoria.objetos.ewtablelayoutpanel();
            this.ewtextboxFiltro = new brinoria.objetos.ewtextbox();
            this.ewbuttonFiltro = new brinoria.objetos.ewbutton();
            this.ewlabelFiltroSel = new brinoria.objetos.ewlabel();
            this.ewcomboboxFiltro = new brinoria.txtbox.UserControls.ewtxtcodlabel();
            this.ewPanelBool = new brinoria.objetos.ewpanel();
            this.ewradiobuttonTodos = new brinoria.objetos.ewradiobutton();
            this.ewradiobuttonNo = new brinoria.objetos.ewradiobutton();
            this.ewradiobuttonSi = new brinoria.objetos.ewradiobutton();
            this.ewPanelFecha = new brinoria.objetos.ewpanel();
            this.ewdate2 = new brinoria.objetos.ewdate();
            this.ewdate1 = new brinoria.objetos.ewdate();
            this.ewlabel4 = new brinoria.objetos.ewlabel();
            this.ewlabel3 = new brinoria.objetos.ewlabel();
            this.ewtextboxAny = new brinoria.objetos.ewtextbox();
            this.ewtextboxMes = new brinoria.objetos.ewtextbox();
            this.ewtextboxDia = new brinoria.objetos.ewtextbox();
            this.ewbuttonBorrarFecha = new brinoria.objetos.ewbutton();
            this.ewPanelNumero = new brinoria.objetos.ewpanel();
            this.ewtextboxNumeroHasta = new brinoria.objetos.ewtextbox();
            this.ewbuttonBorrarNumero = new brinoria.objetos.ewbutton();
            this.ewtextboxNumero = new brinoria.objetos.ewtextbox();
            this.ewcheckedlistboxValues = new brinoria.objetos.ewcheckedlistbox();
            this.ewcomboboxCondicion = new brinoria.formul.UserControls.ewcomboboxconditions();
            this.ewlabelTitulo = new brinoria.objetos.ewlabel();
            this.ewbuttonMantenerConfiguracion = new brinoria.objetos.ewbutton();
            this.ewPanelTexto.SuspendLayout();
            this.ewtablelayoutTexto.SuspendLayout();
            this.ewPanelFiltro.SuspendLayout();
            this.ewtablelayoutFiltro.SuspendLayout();
            this.ewPanelBool.SuspendLayout();
            this.ewPanelFecha.SuspendLayout();
            this.ewPanelNumero.SuspendLayout();
            this.ewbuttonMantenerConfiguracion.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelFoco
            // 
            this.panelFoco.BorderStyle = System.Drawing.Drawing2D.DashStyle.Dot;
            this.panelFoco.BorderWidth = 2;
            this.panelFoco.Location = new System.Drawing.Point(17, 223);
            this.panelFoco.Name = "panelFoco";
            this.panelFoco.Size = new System.Drawing.Size(116, 15);
            this.panelFoco.Visible = false;
            // 
            // ewcomboboxAndOr
            // 
            this.ewcomboboxAndOr._ErrorValidation = false;
            this.ewcomboboxAndOr._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewcomboboxAndOr._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            this.ewcomboboxAndOr._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            this.ewcomboboxAndOr.BackColor = System.Drawing.SystemColors.Window;
            this.ewcomboboxAndOr.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.ewcomboboxAndOr.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ewcomboboxAndOr.DropDownWidth = 180;
            this.ewcomboboxAndOr.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewcomboboxAndOr.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewcomboboxAndOr.FormattingEnabled = true;
            this.ewcomboboxAndOr.Location = new System.Drawing.Point(5, 28);
            this.ewcomboboxAndOr.Name = "ewcomboboxAndOr";
            this.ewcomboboxAndOr.Size = new System.Drawing.Size(34, 25);
            this.ewcomboboxAndOr.TabIndex = 1;
            this.ewcomboboxAndOr.SelectedIndexChanged += new System.EventHandler(this.ewcomboboxAndOr_SelectedIndexChanged);
            // 
            // ewPanelTexto
            // 
            this.ewPanelTexto.Controls.Add(this.ewtablelayoutTexto);
            this.ewPanelTexto.Font = new System.Drawing.Font("Arial", 8.25F);
            this.ewPanelTexto.Location = new System.Drawing.Point(7, 166);
            this.ewPanelTexto.Name = "ewPanelTexto";
            this.ewPanelTexto.Size = new System.Drawing.Size(184, 55);
            this.ewPanelTexto.TabIndex = 5;
            this.ewPanelTexto.Visible = false;
            this.ewPanelTexto.Enter += new System.EventHandler(this.ewPanelTexto_Enter);
            this.ewPanelTexto.Resize += new System.EventHandler(this.ewPanelTexto_Resize);
            // 
            // ewtablelayoutTexto
            // 
            this.ewtablelayoutTexto.ColumnCount = 2;
            this.ewtablelayoutTexto.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutTexto.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.ewtablelayoutTexto.Controls.Add(this.ewbuttonBorrarText, 1, 0);
            this.ewtablelayoutTexto.Controls.Add(this.ewtextboxString, 0, 0);
            this.ewtablelayoutTexto.Controls.Add(this.ewcheckBoxIntermedia, 0, 1);
            this.ewtablelayoutTexto.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewtablelayoutTexto.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewtablelayoutTexto.Location = new System.Drawing.Point(0, 0);
            this.ewtablelayoutTexto.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.ewtablelayoutTexto.Name = "ewtablelayoutTexto";
            this.ewtablelayoutTexto.RowCount = 2;
            this.ewtablelayoutTexto.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutTexto.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.ewtablelayoutTexto.Size = new System.Drawing.Size(184, 55);
            this.ewtablelayoutTexto.TabIndex = 0;
            // 
            // ewbuttonBorrarText
            // 
            this.ewbuttonBorrarText._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewbuttonBorrarText._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewbuttonBorrarText._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewbuttonBorrarText._Tooltip = "";
            this.ewbuttonBorrarText.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewbuttonBorrarText.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewbuttonBorrarText.Location = new System.Drawing.Point(122, 3);
            this.ewbuttonBorrarText.Name = "ewbuttonBorrarText";
            this.ewbuttonBorrarText.Size = new System.Drawing.Size(59, 23);
            this.ewbuttonBorrarText.TabIndex = 18;
            this.ewbuttonBorrarText.Text = "Borrar";
            this.ewbuttonBorrarText.UseVisualStyleBackColor = true;
            this.ewbuttonBorrarText.Visible = false;
            this.ewbuttonBorrarText.Click += new System.EventHandler(this.ewbuttonBorrarText_Click);
            // 
            // ewtextboxString
            // 
            this.ewtextboxString._CanChangeStyle = false;
            this.ewtextboxString._ErrorValidation = false;
            this.ewtextboxString._NoMostrarTecladoTactil = false;
            this.ewtextboxString._PasswordChar = '\0';
            this.ewtextboxString._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtextboxString._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtextboxString._SoloNumeros = false;
            this.ewtextboxString._Tactil_Teclat_Numeric = false;
            this.ewtextboxString._Tooltip = "";
            this.ewtextboxString.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewtextboxString.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtextboxString.Location = new System.Drawing.Point(3, 3);
            this.ewtextboxString.Name = "ewtextboxString";
            this.ewtextboxString.Size = new System.Drawing.Size(113, 24);
            this.ewtextboxString.TabIndex = 11;
            this.ewtextboxString.TextChanged += new System.EventHandler(this.ewtextboxString_TextChanged);
            this.ewtextboxString.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.ewtextboxString_PreviewKeyDown);
            // 
            // ewcheckBoxIntermedia
            // 
            this.ewcheckBoxIntermedia._GuardarEnSettings = false;
            this.ewcheckBoxIntermedia._OpcionConfiguracion = "wl_interm";
            this.ewcheckBoxIntermedia._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewcheckBoxIntermedia._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewcheckBoxIntermedia.AutoEllipsis = true;
            this.ewtablelayoutTexto.SetColumnSpan(this.ewcheckBoxIntermedia, 2);
            this.ewcheckBoxIntermedia.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewcheckBoxIntermedia.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewcheckBoxIntermedia.Location = new System.Drawing.Point(3, 32);
            this.ewcheckBoxIntermedia.Name = "ewcheckBoxIntermedia";
            this.ewcheckBoxIntermedia.Size = new System.Drawing.Size(178, 20);
            this.ewcheckBoxIntermedia.TabIndex = 12;
            this.ewcheckBoxIntermedia.TabStop = false;
            this.ewcheckBoxIntermedia.Text = "Búsqueda &intermedia";
            this.ewcheckBoxIntermedia.UseVisualStyleBackColor = true;
            this.ewcheckBoxIntermedia.Visible = false;
            this.ewcheckBoxIntermedia.CheckedChanged += new System.EventHandler(this.ewcheckBoxIntermedia_CheckedChanged);
            // 
            // ewcheckboxTitulo
            // 
            this.ewcheckboxTitulo._GuardarEnSettings = false;
            this.ewcheckboxTitulo._OpcionConfiguracion = "";
            this.ewcheckboxTitulo._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewcheckboxTitulo._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewcheckboxTitulo.AutoSize = true;
            this.ewcheckboxTitulo.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.ewcheckboxTitulo.Location = new System.Drawing.Point(5, 3);
            this.ewcheckboxTitulo.Name = "ewcheckboxTitulo";
            this.ewcheckboxTitulo.Size = new System.Drawing.Size(103, 19);
            this.ewcheckboxTitulo.TabIndex = 0;
            this.ewcheckboxTitulo.Text = "Titulo del filtro";
            this.ewcheckboxTitulo.CheckedChanged += new System.EventHandler(this.ewcheckboxTitulo_CheckedChanged);
            // 
            // ewbuttonMantenerConfiguracion
            //
            this.ewbuttonMantenerConfiguracion._PropiedadesDeEstilos._AplicarEstilos = false;
            this.ewbuttonMantenerConfiguracion._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewbuttonMantenerConfiguracion._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewbuttonMantenerConfiguracion.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ewbuttonMantenerConfiguracion.FlatAppearance.BorderSize = 0;
            this.ewbuttonMantenerConfiguracion.FlatAppearance.BorderColor = this.ewbuttonMantenerConfiguracion.BackColor;
            this.ewbuttonMantenerConfiguracion.ForeColor = System.Drawing.SystemColors.Control;
            this.ewbuttonMantenerConfiguracion.BackColor = System.Drawing.Color.Transparent;
            this.ewbuttonMantenerConfiguracion.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this.ewbuttonMantenerConfiguracion.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewbuttonMantenerConfiguracion.Image = global::brinoria.images.Properties.Resources.chincheta_transparente;
            this.ewbuttonMantenerConfiguracion.Location = new System.Drawing.Point(110, 0);
            this.ewbuttonMantenerConfiguracion.Name = "ewbuttonMantenerConfiguracion";
            this.ewbuttonMantenerConfiguracion.Size = new System.Drawing.Size(22, 22);
            this.ewbuttonMantenerConfiguracion.TabIndex = 0;
            this.ewbuttonMantenerConfiguracion.TabStop = false;
            this.ewbuttonMantenerConfiguracion._Tooltip = "Pulsa este icono si quieres mantener la configuración de este filtro y que se apli" +
    "que automáticamente en próximas consultas";
            this.ewbuttonMantenerConfiguracion.UseVisualStyleBackColor = false;
            this.ewbuttonMantenerConfiguracion.Click += new System.EventHandler(this.ewbuttonMantenerConfiguracion_Click);
            this.ewbuttonMantenerConfiguracion.Visible = false;
            // 
            // ewPanelFiltro
            // 
            this.ewPanelFiltro.Controls.Add(this.ewtablelayoutFiltro);
            this.ewPanelFiltro.Font = new System.Drawing.Font("Arial", 8.25F);
            this.ewPanelFiltro.Location = new System.Drawing.Point(7, 231);
            this.ewPanelFiltro.Name = "ewPanelFiltro";
            this.ewPanelFiltro.Size = new System.Drawing.Size(184, 74);
            this.ewPanelFiltro.TabIndex = 6;
            this.ewPanelFiltro.Visible = false;
            this.ewPanelFiltro.Enter += new System.EventHandler(this.ewPanelComboBox_Enter);
            this.ewPanelFiltro.Resize += new System.EventHandler(this.ewPanelComboBox_Resize);
            // 
            // ewtablelayoutFiltro
            // 
            this.ewtablelayoutFiltro.ColumnCount = 2;
            this.ewtablelayoutFiltro.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutFiltro.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.ewtablelayoutFiltro.Controls.Add(this.ewtextboxFiltro, 0, 2);
            this.ewtablelayoutFiltro.Controls.Add(this.ewbuttonFiltro, 1, 1);
            this.ewtablelayoutFiltro.Controls.Add(this.ewlabelFiltroSel, 0, 1);
            this.ewtablelayoutFiltro.Controls.Add(this.ewcomboboxFiltro, 0, 0);
            this.ewtablelayoutFiltro.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewtablelayoutFiltro.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewtablelayoutFiltro.Location = new System.Drawing.Point(0, 0);
            this.ewtablelayoutFiltro.Name = "ewtablelayoutFiltro";
            this.ewtablelayoutFiltro.RowCount = 3;
            this.ewtablelayoutFiltro.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.ewtablelayoutFiltro.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.ewtablelayoutFiltro.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.ewtablelayoutFiltro.Size = new System.Drawing.Size(184, 74);
            this.ewtablelayoutFiltro.TabIndex = 0;
            // 
            // ewtextboxFiltro
            // 
            this.ewtextboxFiltro._CanChangeStyle = false;
            this.ewtextboxFiltro._ErrorValidation = false;
            this.ewtextboxFiltro._NoMostrarTecladoTactil = false;
            this.ewtextboxFiltro._PasswordChar = '\0';
            this.ewtextboxFiltro._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtextboxFiltro._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtextboxFiltro._SoloNumeros = false;
            this.ewtextboxFiltro._Tactil_Teclat_Numeric = false;
            this.ewtextboxFiltro._Tooltip = "";
            this.ewtextboxFiltro.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewtextboxFiltro.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtextboxFiltro.Location = new System.Drawing.Point(3, 48);
            this.ewtextboxFiltro.Name = "ewtextboxFiltro";
            this.ewtextboxFiltro.ReadOnly = true;
            this.ewtextboxFiltro.Size = new System.Drawing.Size(113, 24);
            this.ewtextboxFiltro.TabIndex = 19;
            this.ewtextboxFiltro.Visible = false;
            // 
            // ewbuttonFiltro
            // 
            this.ewbuttonFiltro._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewbuttonFiltro._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewbuttonFiltro._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewbuttonFiltro._Tooltip = "";
            this.ewbuttonFiltro.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewbuttonFiltro.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewbuttonFiltro.Location = new System.Drawing.Point(122, 32);
            this.ewbuttonFiltro.Name = "ewbuttonFiltro";
            this.ewtablelayoutFiltro.SetRowSpan(this.ewbuttonFiltro, 2);
            this.ewbuttonFiltro.Size = new System.Drawing.Size(59, 40);
            this.ewbuttonFiltro.TabIndex = 20;
            this.ewbuttonFiltro.Text = "Borrar";
            this.ewbuttonFiltro.UseVisualStyleBackColor = true;
            this.ewbuttonFiltro.Visible = false;
            this.ewbuttonFiltro.Click += new System.EventHandler(this.ewbuttonFiltro_Click);
            // 
            // ewlabelFiltroSel
            // 
            this.ewlabelFiltroSel._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabelFiltroSel.AutoEllipsis = true;
            this.ewlabelFiltroSel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.ewlabelFiltroSel.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelFiltroSel.Location = new System.Drawing.Point(3, 29);
            this.ewlabelFiltroSel.Name = "ewlabelFiltroSel";
            this.ewlabelFiltroSel.Size = new System.Drawing.Size(113, 16);
            this.ewlabelFiltroSel.TabIndex = 21;
            this.ewlabelFiltroSel.Text = "Código seleccionado";
            this.ewlabelFiltroSel.Visible = false;
            // 
            // ewcomboboxFiltro
            // 
            this.ewcomboboxFiltro._Alto_Despleg_Combo = 106;
            this.ewcomboboxFiltro._Ancho_Despleg_Combo = 197;
            this.ewcomboboxFiltro._AnchoCombo = 0;
            this.ewcomboboxFiltro._Autoload_Mante_FirstValue = false;
            this.ewcomboboxFiltro._CaracterAncho = ' ';
            this.ewcomboboxFiltro._Consultar_Usuario_Seleccion_Multiple = true;
            this.ewcomboboxFiltro._CrearManteSiCodigoNoExiste = true;
            this.ewcomboboxFiltro._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewcomboboxFiltro._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("ewcomboboxFiltro._ListaTodosCodigos")));
            this.ewcomboboxFiltro._MensajeNoSePuedeCrear = "El código no es válido.";
            this.ewcomboboxFiltro._Mostrar_Mante = false;
            this.ewcomboboxFiltro._Mostrar_Mensaje = true;
            this.ewcomboboxFiltro._PermitirFiltradoAutomaticoTextoParcial = true;
            this.ewcomboboxFiltro._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Combo;
            this.ewcomboboxFiltro._Valor_Vacio = true;
            this.ewtablelayoutFiltro.SetColumnSpan(this.ewcomboboxFiltro, 2);
            this.ewcomboboxFiltro.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewcomboboxFiltro.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewcomboboxFiltro.Location = new System.Drawing.Point(2, 2);
            this.ewcomboboxFiltro.Margin = new System.Windows.Forms.Padding(2);
            this.ewcomboboxFiltro.Name = "ewcomboboxFiltro";
            this.ewcomboboxFiltro.Size = new System.Drawing.Size(180, 25);
            this.ewcomboboxFiltro.TabIndex = 16;
            this.ewcomboboxFiltro._Codigo_Cambiado += new brinoria.txtbox.UserControls.ewtxtcodlabel.Delegar_Codigo_Cambiado(this.ewcomboboxFiltro__Codigo_Cambiado);
            this.ewcomboboxFiltro.Load += new System.EventHandler(this.ewcomboboxFiltro_Load);
            // 
            // ewPanelBool
            // 
            this.ewPanelBool.Controls.Add(this.ewradiobuttonTodos);
            this.ewPanelBool.Controls.Add(this.ewradiobuttonNo);
            this.ewPanelBool.Controls.Add(this.ewradiobuttonSi);
            this.ewPanelBool.Font = new System.Drawing.Font("Arial", 8.25F);
            this.ewPanelBool.Location = new System.Drawing.Point(7, 95);
            this.ewPanelBool.Name = "ewPanelBool";
            this.ewPanelBool.Size = new System.Drawing.Size(184, 28);
            this.ewPanelBool.TabIndex = 3;
            this.ewPanelBool.Visible = false;
            this.ewPanelBool.Resize += new System.EventHandler(this.ewPanelBool_Resize);
            // 
            // ewradiobuttonTodos
            // 
            this.ewradiobuttonTodos._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewradiobuttonTodos._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewradiobuttonTodos.AutoSize = true;
            this.ewradiobuttonTodos.Checked = true;
            this.ewradiobuttonTodos.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewradiobuttonTodos.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewradiobuttonTodos.Location = new System.Drawing.Point(111, 3);
            this.ewradiobuttonTodos.Name = "ewradiobuttonTodos";
            this.ewradiobuttonTodos.Size = new System.Drawing.Size(62, 21);
            this.ewradiobuttonTodos.TabIndex = 13;
            this.ewradiobuttonTodos.TabStop = true;
            this.ewradiobuttonTodos.Text = "Todos";
            this.ewradiobuttonTodos.UseVisualStyleBackColor = true;
            this.ewradiobuttonTodos.CheckedChanged += new System.EventHandler(this.ewradiobuttonTodos_CheckedChanged);
            // 
            // ewradiobuttonNo
            // 
            this.ewradiobuttonNo._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewradiobuttonNo._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewradiobuttonNo.AutoSize = true;
            this.ewradiobuttonNo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewradiobuttonNo.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewradiobuttonNo.Location = new System.Drawing.Point(55, 3);
            this.ewradiobuttonNo.Name = "ewradiobuttonNo";
            this.ewradiobuttonNo.Size = new System.Drawing.Size(44, 21);
            this.ewradiobuttonNo.TabIndex = 12;
            this.ewradiobuttonNo.Text = "No";
            this.ewradiobuttonNo.UseVisualStyleBackColor = true;
            this.ewradiobuttonNo.CheckedChanged += new System.EventHandler(this.ewradiobuttonNo_CheckedChanged);
            // 
            // ewradiobuttonSi
            // 
            this.ewradiobuttonSi._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewradiobuttonSi._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewradiobuttonSi.AutoSize = true;
            this.ewradiobuttonSi.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewradiobuttonSi.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewradiobuttonSi.Location = new System.Drawing.Point(7, 3);
            this.ewradiobuttonSi.Name = "ewradiobuttonSi";
            this.ewradiobuttonSi.Size = new System.Drawing.Size(36, 21);
            this.ewradiobuttonSi.TabIndex = 11;
            this.ewradiobuttonSi.Text = "Sí";
            this.ewradiobuttonSi.UseVisualStyleBackColor = true;
            this.ewradiobuttonSi.CheckedChanged += new System.EventHandler(this.ewradiobuttonSi_CheckedChanged);
            // 
            // ewPanelFecha
            // 
            this.ewPanelFecha.Controls.Add(this.ewdate2);
            this.ewPanelFecha.Controls.Add(this.ewdate1);
            this.ewPanelFecha.Controls.Add(this.ewlabel4);
            this.ewPanelFecha.Controls.Add(this.ewlabel3);
            this.ewPanelFecha.Controls.Add(this.ewtextboxAny);
            this.ewPanelFecha.Controls.Add(this.ewtextboxMes);
            this.ewPanelFecha.Controls.Add(this.ewtextboxDia);
            this.ewPanelFecha.Controls.Add(this.ewbuttonBorrarFecha);
            this.ewPanelFecha.Font = new System.Drawing.Font("Arial", 8.25F);
            this.ewPanelFecha.Location = new System.Drawing.Point(7, 130);
            this.ewPanelFecha.Name = "ewPanelFecha";
            this.ewPanelFecha.Size = new System.Drawing.Size(184, 29);
            this.ewPanelFecha.TabIndex = 4;
            this.ewPanelFecha.Visible = false;
            this.ewPanelFecha.Resize += new System.EventHandler(this.ewPanelFecha_Resize);
            // 
            // ewdate2
            // 
            this.ewdate2._ErrorValidation = false;
            this.ewdate2._FechaFinIntervalo = new System.DateTime(((long)(0)));
            this.ewdate2._FechaIniIntervalo = new System.DateTime(((long)(0)));
            this.ewdate2._Intervalo_Ejercicio = false;
            this.ewdate2.CalendarFont = new System.Drawing.Font("Arial", 9.5F);
            this.ewdate2.CustomFormat = "dd\'/\'MM\'/\'yyyy";
            this.ewdate2.DropDownAlign = System.Windows.Forms.LeftRightAlignment.Right;
            this.ewdate2.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewdate2.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ewdate2.Location = new System.Drawing.Point(109, 3);
            this.ewdate2.Name = "ewdate2";
            this.ewdate2.Size = new System.Drawing.Size(102, 22);
            this.ewdate2.TabIndex = 18;
            this.ewdate2.Visible = false;
            this.ewdate2.ValueChanged += new System.EventHandler(this.ewdate2_ValueChanged);
            // 
            // ewdate1
            // 
            this.ewdate1._ErrorValidation = false;
            this.ewdate1._FechaFinIntervalo = new System.DateTime(((long)(0)));
            this.ewdate1._FechaIniIntervalo = new System.DateTime(((long)(0)));
            this.ewdate1._Intervalo_Ejercicio = false;
            this.ewdate1.CalendarFont = new System.Drawing.Font("Arial", 9.5F);
            this.ewdate1.CustomFormat = "dd\'/\'MM\'/\'yyyy";
            this.ewdate1.DropDownAlign = System.Windows.Forms.LeftRightAlignment.Right;
            this.ewdate1.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewdate1.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ewdate1.Location = new System.Drawing.Point(3, 3);
            this.ewdate1.Name = "ewdate1";
            this.ewdate1.Size = new System.Drawing.Size(102, 22);
            this.ewdate1.TabIndex = 13;
            this.ewdate1.Visible = false;
            this.ewdate1.ValueChanged += new System.EventHandler(this.ewdate1_ValueChanged);
            // 
            // ewlabel4
            // 
            this.ewlabel4._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel4.AutoSize = true;
            this.ewlabel4.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewlabel4.Location = new System.Drawing.Point(62, 6);
            this.ewlabel4.Name = "ewlabel4";
            this.ewlabel4.Size = new System.Drawing.Size(12, 16);
            this.ewlabel4.TabIndex = 12;
            this.ewlabel4.Text = "/";
            // 
            // ewlabel3
            // 
            this.ewlabel3._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel3.AutoSize = true;
            this.ewlabel3.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewlabel3.Location = new System.Drawing.Point(26, 6);
            this.ewlabel3.Name = "ewlabel3";
            this.ewlabel3.Size = new System.Drawing.Size(12, 16);
            this.ewlabel3.TabIndex = 11;
            this.ewlabel3.Text = "/";
            // 
            // ewtextboxAny
            // 
            this.ewtextboxAny._CanChangeStyle = false;
            this.ewtextboxAny._ErrorValidation = false;
            this.ewtextboxAny._NoMostrarTecladoTactil = false;
            this.ewtextboxAny._PasswordChar = '\0';
            this.ewtextboxAny._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtextboxAny._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtextboxAny._SoloNumeros = true;
            this.ewtextboxAny._Tactil_Teclat_Numeric = true;
            this.ewtextboxAny._Tooltip = "";
            this.ewtextboxAny.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtextboxAny.Location = new System.Drawing.Point(75, 3);
            this.ewtextboxAny.MaxLength = 4;
            this.ewtextboxAny.Name = "ewtextboxAny";
            this.ewtextboxAny.Size = new System.Drawing.Size(35, 24);
            this.ewtextboxAny.TabIndex = 9;
            this.ewtextboxAny.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ewtextboxAny.TextChanged += new System.EventHandler(this.ewtextboxAny_TextChanged);
            this.ewtextboxAny.Enter += new System.EventHandler(this.ewtextboxAny_Enter);
            this.ewtextboxAny.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ewtextboxAny_KeyPress);
            // 
            // ewtextboxMes
            // 
            this.ewtextboxMes._CanChangeStyle = false;
            this.ewtextboxMes._ErrorValidation = false;
            this.ewtextboxMes._NoMostrarTecladoTactil = false;
            this.ewtextboxMes._PasswordChar = '\0';
            this.ewtextboxMes._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtextboxMes._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtextboxMes._SoloNumeros = true;
            this.ewtextboxMes._Tactil_Teclat_Numeric = true;
            this.ewtextboxMes._Tooltip = "";
            this.ewtextboxMes.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtextboxMes.Location = new System.Drawing.Point(39, 3);
            this.ewtextboxMes.MaxLength = 2;
            this.ewtextboxMes.Name = "ewtextboxMes";
            this.ewtextboxMes.Size = new System.Drawing.Size(22, 24);
            this.ewtextboxMes.TabIndex = 8;
            this.ewtextboxMes.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ewtextboxMes.TextChanged += new System.EventHandler(this.ewtextboxMes_TextChanged);
            this.ewtextboxMes.Enter += new System.EventHandler(this.ewtextboxMes_Enter);
            this.ewtextboxMes.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ewtextboxMes_KeyPress);
            // 
            // ewtextboxDia
            // 
            this.ewtextboxDia._CanChangeStyle = false;
            this.ewtextboxDia._ErrorValidation = false;
            this.ewtextboxDia._NoMostrarTecladoTactil = false;
            this.ewtextboxDia._PasswordChar = '\0';
            this.ewtextboxDia._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtextboxDia._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtextboxDia._SoloNumeros = true;
            this.ewtextboxDia._Tactil_Teclat_Numeric = true;
            this.ewtextboxDia._Tooltip = "";
            this.ewtextboxDia.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtextboxDia.Location = new System.Drawing.Point(3, 3);
            this.ewtextboxDia.MaxLength = 2;
            this.ewtextboxDia.Name = "ewtextboxDia";
            this.ewtextboxDia.Size = new System.Drawing.Size(22, 24);
            this.ewtextboxDia.TabIndex = 7;
            this.ewtextboxDia.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ewtextboxDia.TextChanged += new System.EventHandler(this.ewtextboxDia_TextChanged);
            this.ewtextboxDia.Enter += new System.EventHandler(this.ewtextboxDia_Enter);
            this.ewtextboxDia.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ewtextboxDia_KeyPress);
            // 
            // ewbuttonBorrarFecha
            // 
            this.ewbuttonBorrarFecha._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewbuttonBorrarFecha._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewbuttonBorrarFecha._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewbuttonBorrarFecha._Tooltip = "";
            this.ewbuttonBorrarFecha.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewbuttonBorrarFecha.Location = new System.Drawing.Point(213, 2);
            this.ewbuttonBorrarFecha.Name = "ewbuttonBorrarFecha";
            this.ewbuttonBorrarFecha.Size = new System.Drawing.Size(59, 26);
            this.ewbuttonBorrarFecha.TabIndex = 17;
            this.ewbuttonBorrarFecha.Text = "Borrar";
            this.ewbuttonBorrarFecha.UseVisualStyleBackColor = true;
            this.ewbuttonBorrarFecha.Visible = false;
            this.ewbuttonBorrarFecha.Click += new System.EventHandler(this.ewbuttonBorrarFecha_Click);
            // 
            // ewPanelNumero
            // 
            this.ewPanelNumero.Controls.Add(this.ewtextboxNumeroHasta);
            this.ewPanelNumero.Controls.Add(this.ewbuttonBorrarNumero);
            this.ewPanelNumero.Controls.Add(this.ewtextboxNumero);
            this.ewPanelNumero.Font = new System.Drawing.Font("Arial", 8.25F);
            this.ewPanelNumero.Location = new System.Drawing.Point(7, 59);
            this.ewPanelNumero.Name = "ewPanelNumero";
            this.ewPanelNumero.Size = new System.Drawing.Size(184, 30);
            this.ewPanelNumero.TabIndex = 2;
            this.ewPanelNumero.Visible = false;
            this.ewPanelNumero.Enter += new System.EventHandler(this.ewPanelNumero_Enter);
            this.ewPanelNumero.Resize += new System.EventHandler(this.ewPanelNumero_Resize);
            // 
            // ewtextboxNumeroHasta
            // 
            this.ewtextboxNumeroHasta._CanChangeStyle = false;
            this.ewtextboxNumeroHasta._ErrorValidation = false;
            this.ewtextboxNumeroHasta._NoMostrarTecladoTactil = false;
            this.ewtextboxNumeroHasta._PasswordChar = '\0';
            this.ewtextboxNumeroHasta._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtextboxNumeroHasta._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtextboxNumeroHasta._SoloNumeros = true;
            this.ewtextboxNumeroHasta._Tactil_Teclat_Numeric = true;
            this.ewtextboxNumeroHasta._Tooltip = "";
            this.ewtextboxNumeroHasta.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtextboxNumeroHasta.Location = new System.Drawing.Point(74, 3);
            this.ewtextboxNumeroHasta.Name = "ewtextboxNumeroHasta";
            this.ewtextboxNumeroHasta.Size = new System.Drawing.Size(36, 24);
            this.ewtextboxNumeroHasta.TabIndex = 17;
            this.ewtextboxNumeroHasta.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ewtextboxNumeroHasta.Visible = false;
            this.ewtextboxNumeroHasta.TextChanged += new System.EventHandler(this.ewtextboxNumero_TextChanged);
            this.ewtextboxNumeroHasta.Enter += new System.EventHandler(this.ewtextboxNumeroHasta_Enter);
            this.ewtextboxNumeroHasta.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ewtextboxNumero_KeyPress);
            // 
            // ewbuttonBorrarNumero
            // 
            this.ewbuttonBorrarNumero._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewbuttonBorrarNumero._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewbuttonBorrarNumero._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewbuttonBorrarNumero._Tooltip = "";
            this.ewbuttonBorrarNumero.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewbuttonBorrarNumero.Location = new System.Drawing.Point(123, 2);
            this.ewbuttonBorrarNumero.Name = "ewbuttonBorrarNumero";
            this.ewbuttonBorrarNumero.Size = new System.Drawing.Size(59, 26);
            this.ewbuttonBorrarNumero.TabIndex = 16;
            this.ewbuttonBorrarNumero.Text = "Borrar";
            this.ewbuttonBorrarNumero.UseVisualStyleBackColor = true;
            this.ewbuttonBorrarNumero.Visible = false;
            this.ewbuttonBorrarNumero.Click += new System.EventHandler(this.ewbuttonBorrarNumero_Click);
            // 
            // ewtextboxNumero
            // 
            this.ewtextboxNumero._CanChangeStyle = false;
            this.ewtextboxNumero._ErrorValidation = false;
            this.ewtextboxNumero._NoMostrarTecladoTactil = false;
            this.ewtextboxNumero._PasswordChar = '\0';
            this.ewtextboxNumero._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtextboxNumero._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtextboxNumero._SoloNumeros = true;
            this.ewtextboxNumero._Tactil_Teclat_Numeric = true;
            this.ewtextboxNumero._Tooltip = "";
            this.ewtextboxNumero.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtextboxNumero.Location = new System.Drawing.Point(3, 3);
            this.ewtextboxNumero.Name = "ewtextboxNumero";
            this.ewtextboxNumero.Size = new System.Drawing.Size(36, 24);
            this.ewtextboxNumero.TabIndex = 12;
            this.ewtextboxNumero.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ewtextboxNumero.TextChanged += new System.EventHandler(this.ewtextboxNumero_TextChanged);
            this.ewtextboxNumero.Enter += new System.EventHandler(this.ewtextboxNumero_Enter);
            this.ewtextboxNumero.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ewtextboxNumero_KeyPress);
            // 
            // ewcheckedlistboxValues
            // 
            this.ewcheckedlistboxValues.BackColor = System.Drawing.SystemColors.Control;
            this.ewcheckedlistboxValues.CheckOnClick = true;
            this.ewcheckedlistboxValues.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewcheckedlistboxValues.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewcheckedlistboxValues.FormattingEnabled = true;
            this.ewcheckedlistboxValues.Location = new System.Drawing.Point(7, 312);
            this.ewcheckedlistboxValues.Name = "ewcheckedlistboxValues";
            this.ewcheckedlistboxValues.Size = new System.Drawing.Size(184, 118);
            this.ewcheckedlistboxValues.TabIndex = 7;
            this.ewcheckedlistboxValues.Visible = false;
            this.ewcheckedlistboxValues.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.EwcheckedlistboxValues_ItemCheck);
            // 
            // ewcomboboxCondicion
            // 
            this.ewcomboboxCondicion._ErrorValidation = false;
            this.ewcomboboxCondicion._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewcomboboxCondicion._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            this.ewcomboboxCondicion._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            this.ewcomboboxCondicion.BackColor = System.Drawing.SystemColors.Window;
            this.ewcomboboxCondicion.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.ewcomboboxCondicion.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ewcomboboxCondicion.DropDownWidth = 180;
            this.ewcomboboxCondicion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewcomboboxCondicion.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewcomboboxCondicion.FormattingEnabled = true;
            this.ewcomboboxCondicion.Location = new System.Drawing.Point(46, 28);
            this.ewcomboboxCondicion.Name = "ewcomboboxCondicion";
            this.ewcomboboxCondicion.Size = new System.Drawing.Size(41, 25);
            this.ewcomboboxCondicion.TabIndex = 2;
            this.ewcomboboxCondicion.SelectedIndexChanged += new System.EventHandler(this.ewcomboboxCondicion_SelectedIndexChanged);
            // 
            // ewlabelTitulo
            // 
            this.ewlabelTitulo._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabelTitulo.AutoEllipsis = true;
            this.ewlabelTitulo.AutoSize = true;
            this.ewlabelTitulo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelTitulo.Location = new System.Drawing.Point(5, 3);
            this.ewlabelTitulo.Name = "ewlabelTitulo";
            this.ewlabelTitulo.Size = new System.Drawing.Size(131, 17);
            this.ewlabelTitulo.TabIndex = 22;
            this.ewlabelTitulo.Text = "Código seleccionado";
            this.ewlabelTitulo.Visible = false;
            // 
            // FrameFilter
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.ewlabelTitulo);
            this.Controls.Add(this.ewcomboboxCondicion);
            this.Controls.Add(this.ewcomboboxAndOr);
            this.Controls.Add(this.ewcheckedlistboxValues);
            this.Controls.Add(this.ewPanelTexto);
            this.Controls.Add(this.ewcheckboxTitulo);
            this.Controls.Add(this.ewPanelFiltro);
            this.Controls.Add(this.ewPanelBool);
            this.Controls.Add(this.ewPanelFecha);
            this.Controls.Add(this.ewPanelNumero);
            this.Controls.Add(this.ewbuttonMantenerConfiguracion);
            this.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.Name = "FrameFilter";
            this.Size = new System.Drawing.Size(196, 438);
            this.Load += new System.EventHandler(this.FrameFilter_Load);
            this.Enter += new System.EventHandler(this.FrameFilter_Enter);
            this.Leave += new System.EventHandler(this.FrameFilter_Leave);
            this.Resize += new System.EventHandler(this.FrameFilter_Resize);
            this.ewPanelTexto.ResumeLayout(false);
            this.ewtablelayoutTexto.ResumeLayout(false);
            this.ewtablelayoutTexto.PerformLayout();
            this.ewPanelFiltro.ResumeLayout(false);
            this.ewtablelayoutFiltro.ResumeLayout(false);
            this.ewtablelayoutFiltro.PerformLayout();
            this.ewPanelBool.ResumeLayout(false);
            this.ewPanelBool.PerformLayout();
            this.ewPanelFecha.ResumeLayout(false);
            this.ewPanelFecha.PerformLayout();
            this.ewPanelNumero.ResumeLayout(false);
            this.ewPanelNumero.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
    }

    #endregion
        private ewtextbox ewtextboxDia;
        private ewpanel ewPanelFecha;
        private ewtextbox ewtextboxAny;
        private ewtextbox ewtextboxMes;
        private ewlabel ewlabel4;
        private ewlabel ewlabel3;
        private ewpanel ewPanelTexto;
        private ewcheckbox ewcheckBoxIntermedia;
        private ewtextbox ewtextboxString;
        private ewpanel ewPanelNumero;
        private ewtextbox ewtextboxNumero;
        private ewpanel ewPanelBool;
        private ewradiobutton ewradiobuttonSi;
        private ewradiobutton ewradiobuttonNo;
        private ewradiobutton ewradiobuttonTodos;
        private ewdate ewdate1;
        private ewbutton ewbuttonBorrarNumero;
        private ewbutton ewbuttonBorrarFecha;
        private ewpanel ewPanelFiltro;
        private brinoria.txtbox.UserControls.ewtxtcodlabel ewcomboboxFiltro;
        private ewlabel ewlabelFiltroSel;
        private ewbutton ewbuttonFiltro;
        private ewtextbox ewtextboxFiltro;
        private RectangleShape panelFoco;
        private ewtablelayoutpanel ewtablelayoutTexto;
        private ewbutton ewbuttonBorrarText;
        private ewtablelayoutpanel ewtablelayoutFiltro;
        private ewcheckedlistbox ewcheckedlistboxValues;
        private ewcomboboxconditions ewcomboboxAndOr;
        private ewcomboboxconditions ewcomboboxCondicion;
        private ewtextbox ewtextboxNumeroHasta;
        private ewdate ewdate2;
        private ewlabel ewlabelTitulo;
        private ewbutton ewbuttonMantenerConfiguracion;
    }
}
