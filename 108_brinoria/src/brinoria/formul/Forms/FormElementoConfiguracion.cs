/*
 * Shows a modal dialog that edits a desktop element through a PropertyGrid, with an optional
 * custom configuration control supplied by the element placed to its left. Assigning _Elemento
 * stores the widget and climbs its parents to find the hosting desktop control. It then adds any
 * custom control, resizes the form and selects the element in the grid. Grid edits are copied onto
 * that host control (position, docked size), and title fonts outside a size range are rolled back.
 * Accept asks the element to validate; Accept and Cancel both close any listing form held by the
 * custom control before closing the dialog.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using brinoria.interficies;
using brinoria.formul.Forms;
using brinoria.functions;
using System.Runtime.InteropServices;
using brinoria.@global;
using brinoria.listados.Clases;

namespace brinoria.formul.Forms
{
    public class FormElementoConfiguracion : FormDialog
    {
        /// <summary>
        /// Custom configuration control returned by _ShowConfig, or null. It is dynamic so
        /// Cerrar_FormListado can reach a _FormListado member without a static type.
        /// </summary>
        private dynamic _oFormControl;
        private Control _oWidget;
        /// <summary>
        /// Ancestor of the widget whose Name equals the widget's Name; grid edits to position and
        /// dock move or resize this control.
        /// </summary>
        private Control _oUserControlDesktop;
        private IElemento _oElemento;
        /// <summary>
        /// Set to true on any grid edit and never reset here, so a caller can read it after the
        /// dialog closes.
        /// </summary>
        public bool _ChangedProperties;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
        private System.Windows.Forms.PropertyGrid propertyGrid;
        private ewpanelDescripcionDesktop ewpanelPropiedad;
        private brinoria.objetos.ewlabel ewlabelName;
        private brinoria.objetos.ewtablelayoutpanel tablelayoutpanelPropertyGrid;
        private brinoria.objetos.ewtablelayoutpanel tablelayoutpanelPropiedad;
        private brinoria.objetos.ewtextbox ewlabelDisplayName;
        private brinoria.objetos.ewtablelayoutpanel tablelayoutpanelDescripcion;
        private brinoria.objetos.ewtextbox ewlabelDescripcion;
        private brinoria.objetos.ewlabel ewlabelDescripcionWidgdet;
        private ewpanelDescripcionDesktop ewpanelDescripcion;

        /// <summary>
        /// The setter's order matters: the widget and host are resolved, the custom control is laid
        /// out, and only then is the value selected in the grid.
        /// </summary>
        public dynamic _Elemento
        {
            get { return _oElemento; }
            set
            {
                // The value must be a Control, or this cast throws.
                _oWidget = (Control)value;
                GetUserControlDesktop(_oWidget, _oWidget.Name);

                if (value is IElementoPersonalizable)
                {
                    Control _oFormControl = ((IElementoPersonalizable)value)._ShowConfig();
                    if (_oFormControl != null)
                    {
                        this._oFormControl = _oFormControl;
                        tableLayoutPanel.Controls.Add(_oFormControl, 0, 0);

                        // With the designer sizes, a 405x629 table and a 300x500 custom control
                        // give iX = 705 and iY = 629, so the form becomes 715 by 629 + 43 + 10 =
                        // 682.
                        Size abc = propertyGrid.Size;
                        abc = tableLayoutPanel.Size;
                        int iX = abc.Width + _oFormControl.Width;
                        int iY = abc.Height > _oFormControl.Height ? abc.Height : _oFormControl.Height;

                        this.Size = new Size(iX + 10, iY + btDocAceptar1.Size.Height + 10);
                    }
                    else tableLayoutPanel.ColumnStyles.RemoveAt(0);
                    if (tableLayoutPanel.ColumnCount < 2)
                        this.Text = "Configuración del elemento";
                }
                propertyGrid.SelectedObject = value;
                _oElemento = value;
            }
        }
        /// <summary>
        /// Widget description from the string constructor; empty or whitespace hides the
        /// description panel.
        /// </summary>
        private string _cDescripcion = String.Empty;


        public FormElementoConfiguracion()
        {
            InitializeComponent();
        }

        /// <summary>
        /// This constructor selects the object directly, so _oWidget and the host control stay null
        /// until _Elemento is assigned.
        /// </summary>
        public FormElementoConfiguracion(object toSelectedObject)
        {
            InitializeComponent();

            // The setup is skipped when the designer creates the form.
            if (!this.DesignMode)
            {
                propertyGrid.SelectedObject = toSelectedObject;
                ConstructorPrivado();
            }
        }

        public FormElementoConfiguracion(string tcDescripcion)
        {
            InitializeComponent();

            if (!this.DesignMode)
            {
                _cDescripcion = tcDescripcion;
                ConstructorPrivado();
            }
        }

        private void ConstructorPrivado()
        {
            if (!this.DesignMode)
            {
                _MenuOpcionesBoton = false;
                ConfigureDescripcionPropertyGrid();
            }
        }

        private void ConfigureDescripcionPropertyGrid()
        {
            // A blank description hides its panel and collapses row 2 (84 pixels in the designer)
            // to zero, so the grid takes that space.
            if (string.IsNullOrWhiteSpace(_cDescripcion))
            {
                tablelayoutpanelDescripcion.Visible = false;
                tablelayoutpanelPropertyGrid.RowStyles[2].Height = 0.0f;
            }
            else
            {
                ewlabelDescripcion.AutoSize = true;
                // A width of 375 with height 0 lets the box grow in height only.
                ewlabelDescripcion.MaximumSize = new Size(375, 0);
                ewlabelDescripcion.Text = _cDescripcion;
                ewlabelDescripcion.Font = new Font("Microsoft Sans Serif", 9.25f);
                ewlabelDescripcionWidgdet.Font = new Font("Microsoft Sans Serif", 9.25f, FontStyle.Bold);
            }

            // The property help box starts with the same description text until a grid item is
            // selected and overwrites it.
            ewlabelDisplayName.AutoSize = true;
            ewlabelDisplayName.MaximumSize = new Size(375, 0);
            ewlabelDisplayName.Text = _cDescripcion;
            ewlabelDisplayName.Font = new Font("Microsoft Sans Serif", 9.25f);
            ewlabelName.Font = new Font("Microsoft Sans Serif", 9.25f, FontStyle.Bold);
        }

        /// <summary>
        /// Recurses up Parent until an ancestor's Name equals tcNombre. The widget needs such an
        /// ancestor, because the walk otherwise reaches a null parent.
        /// </summary>
        private void GetUserControlDesktop(Control toControl, string tcNombre)
        {
            if (toControl.Parent.Name == tcNombre)
                _oUserControlDesktop = toControl.Parent;
            else
                GetUserControlDesktop(toControl.Parent, tcNombre);
        }

        #region Eventos Botones
        private void btDocCancelar1_Click(object sender, EventArgs e)
        {
            // Cancel leaves DialogResult at None, so callers that test for OK treat it as not
            // accepted.
            this.DialogResult = System.Windows.Forms.DialogResult.None;
            Cerrar_FormListado();
            Close();
        }

        private void btDocAceptar1_Click(object sender, EventArgs e)
        {
            // Widgets without IElementoPersonalizable count as valid.
            var alValidate = true;
            var lcMensage = "";

            if (_oWidget is IElementoPersonalizable)
                alValidate = ((IElementoPersonalizable)(_oWidget))._Validate(ref lcMensage);

            if (alValidate)
            {
                this.DialogResult = System.Windows.Forms.DialogResult.OK;
                Cerrar_FormListado();
                Close();
            }
            else
            {
                // On failure the dialog stays open, and a message appears only if the validator
                // returned non-blank text.
                this.DialogResult = System.Windows.Forms.DialogResult.None;

                if (!string.IsNullOrWhiteSpace(lcMensage))
                    FUNCTIONS._MessageBox(lcMensage, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, null);
            }
        }

        /// <summary>
        /// Checks by reflection that the custom control's type has a _FormListado member before
        /// touching it dynamically, since a dynamic access to a missing member throws. It then
        /// hands the listing to the widget before that form is closed.
        /// </summary>
        private void Cerrar_FormListado()
        {
            if (_oFormControl != null)
            {
                Type loTipo = Type.GetType(_oFormControl.GetType().AssemblyQualifiedName);
                if (loTipo != null && loTipo.GetMember("_FormListado").Length > 0 && _oFormControl._FormListado != null)
                {
                    if (_oWidget is IElementoListadoConfig)
                    {
                        IListados listado = _oFormControl._FormListado._Listado;
                        ((IElementoListadoConfig)(_oWidget))._GetWidgetConfig_BeforeFormListadoDispose(listado);
                    }
                    _oFormControl._FormListado.Close();
                }
            }
        }
        #endregion

        #region Eventos PropertyGrid
        /// <summary>
        /// Dispatches on the changed item's Label, which is the displayed name, so both plain and
        /// underscored spellings are listed.
        /// </summary>
        private void propertyGrid_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
        {
            string lcMensage = string.Empty;
            var v = e.ChangedItem.Label.ToString();

            _ChangedProperties = true;

            switch (v)
            {
                case "X":
                case "Y":
                    // Moves the host control to the element's new _X and _Y.
                    _oUserControlDesktop.Location = new Point(((IElemento)_Elemento)._X, ((IElemento)_Elemento)._Y);
                    break;
                // Size edits cause no action on the host here.
                case "Alto":
                case "Ancho":
                case "_Alto":
                case "_Ancho":
                    break;
                case "Dock":
                case "_Dock":
                case "Anclaje":
                    // Only left or right docking on an IElementoDock copies the widget's size onto
                    // the host.
                    if (_oWidget is IElementoDock && (_Elemento.Dock == DockStyle.Left || _Elemento.Dock == DockStyle.Right))
                        _oUserControlDesktop.Size = _oWidget.Size;
                    break;
            case "Fuente del título":
                    if (_oWidget is IElementoTitulo)
                    {
                    var foFont = ((IElementoTitulo)_oElemento)._FuenteTitulo;

                    // The range check runs only when the element's current title font is the value
                    // the grid reported.
                    if (foFont == e.ChangedItem.Value)
                    {
                        // Sizes below 6 or above 13 are rejected; for example 14 shows the "too
                        // large" message and restores e.OldValue, while 6 and 13 are accepted.
                        if (foFont.Size < 6)
                            lcMensage = "No se puede indicar una fuente tan pequeña para configurar el título.";
                        if (foFont.Size > 13)
                            lcMensage = "No se puede indicar una fuente tan grande para configurar el título.";

                        if (!string.IsNullOrWhiteSpace(lcMensage))
                        {
                            System.Windows.Forms.MessageBox.Show(lcMensage, @"Gestión de diseño del escritorio " + Convert.ToString(EW_GLOBAL._GetVariable("wc_nameproducto")), MessageBoxButtons.OK, MessageBoxIcon.Information);
                            ((IElementoTitulo)_oElemento)._FuenteTitulo = ((Font)e.OldValue);
                        }
                    }
                }
                break;
            }
        }

        /// <summary>
        /// Enables or disables Accept and Cancel together.
        /// </summary>
        public void _Bloquear_Botones(bool tlHabilitados)
        {
            this.btDocAceptar1.Enabled = this.btDocCancelar1.Enabled = tlHabilitados;
        }

        #endregion

        #region Eventos Sender
        private void propertyGrid_SelectedGridItemChanged(object sender, SelectedGridItemChangedEventArgs e)
        {
            System.Windows.Forms.GridItem item = propertyGrid.SelectedGridItem;
            string label = item.Label;
            string itemDescription = string.Empty;


            if (item.PropertyDescriptor != null)
            {
                var attributes = item.PropertyDescriptor.Attributes;
                // If the property has no DescriptionAttribute, the collection indexer returns the
                // default one, whose Description is empty.
                if (attributes != null) 
                    itemDescription = ((System.ComponentModel.DescriptionAttribute)attributes[typeof(System.ComponentModel.DescriptionAttribute)]).Description.ToString();
            }

            ewlabelName.Text = label;
            ewlabelDisplayName.Text = itemDescription;
        }

        #endregion

        /// <summary>
        /// Disposes designer components, then lets FormDialog dispose the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Outer table: auto-sized column 0 for the custom control and column 1 for the grid stack.
        /// The stack has the grid filling row 0 plus two 84-pixel rows for property help and widget
        /// description.
        /// </summary>
        private void InitializeComponent()
        {
            this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.tablelayoutpanelPropertyGrid = new brinoria.objetos.ewtablelayoutpanel();
            this.ewpanelPropiedad = new ewpanelDescripcionDesktop();
            this.tablelayoutpanelPropiedad = new brinoria.objetos.ewtablelayoutpanel();
            this.ewlabelDisplayName = new brinoria.objetos.ewtextbox();
            this.ewlabelName = new brinoria.objetos.ewlabel();
            this.propertyGrid = new System.Windows.Forms.PropertyGrid();
            this.ewpanelDescripcion = new ewpanelDescripcionDesktop();
            this.tablelayoutpanelDescripcion = new brinoria.objetos.ewtablelayoutpanel();
            this.ewlabelDescripcion = new brinoria.objetos.ewtextbox();
            this.ewlabelDescripcionWidgdet = new brinoria.objetos.ewlabel();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.tableLayoutPanel.SuspendLayout();
            this.tablelayoutpanelPropertyGrid.SuspendLayout();
            this.ewpanelPropiedad.SuspendLayout();
            this.tablelayoutpanelPropiedad.SuspendLayout();
            this.ewpanelDescripcion.SuspendLayout();
            this.tablelayoutpanelDescripcion.SuspendLayout();
            this.SuspendLayout();
            // 
            // btDocCancelar1
            // 
            this.btDocCancelar1.Location = new System.Drawing.Point(283, 583);
            this.btDocCancelar1.Size = new System.Drawing.Size(120, 43);
            this.btDocCancelar1.Click += new System.EventHandler(this.btDocCancelar1_Click);
            // 
            // btSalir1
            // 
            this.btSalir1.Location = new System.Drawing.Point(281, 347);
            this.btSalir1.Size = new System.Drawing.Size(99, 44);
            // 
            // btDocAceptar1
            // 
            this.btDocAceptar1.Location = new System.Drawing.Point(158, 583);
            this.btDocAceptar1.Size = new System.Drawing.Size(120, 43);
            this.btDocAceptar1.Click += new System.EventHandler(this.btDocAceptar1_Click);
            // 
            // tableLayoutPanel
            // 
            this.tableLayoutPanel.ColumnCount = 2;
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel.Controls.Add(this.tablelayoutpanelPropertyGrid, 1, 0);
            this.tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            this.tableLayoutPanel.RowCount = 2;
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 48F));
            this.tableLayoutPanel.Size = new System.Drawing.Size(405, 629);
            this.tableLayoutPanel.TabIndex = 0;
            // 
            // tablelayoutpanelPropertyGrid
            // 
            this.tablelayoutpanelPropertyGrid.ColumnCount = 1;
            this.tablelayoutpanelPropertyGrid.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tablelayoutpanelPropertyGrid.Controls.Add(this.ewpanelPropiedad, 0, 1);
            this.tablelayoutpanelPropertyGrid.Controls.Add(this.propertyGrid, 0, 0);
            this.tablelayoutpanelPropertyGrid.Controls.Add(this.ewpanelDescripcion, 0, 2);
            this.tablelayoutpanelPropertyGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tablelayoutpanelPropertyGrid.Font = new System.Drawing.Font("Arial", 9.5F);
            this.tablelayoutpanelPropertyGrid.Location = new System.Drawing.Point(3, 3);
            this.tablelayoutpanelPropertyGrid.Name = "tablelayoutpanelPropertyGrid";
            this.tablelayoutpanelPropertyGrid.RowCount = 3;
            this.tablelayoutpanelPropertyGrid.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tablelayoutpanelPropertyGrid.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 84F));
            this.tablelayoutpanelPropertyGrid.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 84F));
            this.tablelayoutpanelPropertyGrid.Size = new System.Drawing.Size(399, 575);
            this.tablelayoutpanelPropertyGrid.TabIndex = 0;
            this.tablelayoutpanelPropertyGrid.SetColumnSpan(this.ewpanelPropiedad, 2);
            // 
            // ewpanelPropiedad
            // 
            this.ewpanelPropiedad.Controls.Add(this.tablelayoutpanelPropiedad);
            this.ewpanelPropiedad.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanelPropiedad.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewpanelPropiedad.Location = new System.Drawing.Point(3, 410);
            this.ewpanelPropiedad.Name = "ewpanelPropiedad";
            this.ewpanelPropiedad.Size = new System.Drawing.Size(393, 78);
            this.ewpanelPropiedad.TabIndex = 1;
            // 
            // tablelayoutpanelPropiedad
            // 
            this.tablelayoutpanelPropiedad.AutoSize = true;
            this.tablelayoutpanelPropiedad.ColumnCount = 1;
            this.tablelayoutpanelPropiedad.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tablelayoutpanelPropiedad.Controls.Add(this.ewlabelDisplayName, 0, 1);
            this.tablelayoutpanelPropiedad.Controls.Add(this.ewlabelName, 0, 0);
            this.tablelayoutpanelPropiedad.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tablelayoutpanelPropiedad.Font = new System.Drawing.Font("Arial", 9.5F);
            this.tablelayoutpanelPropiedad.Location = new System.Drawing.Point(0, 0);
            this.tablelayoutpanelPropiedad.Margin = new System.Windows.Forms.Padding(0);
            this.tablelayoutpanelPropiedad.Name = "tablelayoutpanelPropiedad";
            this.tablelayoutpanelPropiedad.Padding = new System.Windows.Forms.Padding(3);
            this.tablelayoutpanelPropiedad.RowCount = 2;
            this.tablelayoutpanelPropiedad.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 22F));
            this.tablelayoutpanelPropiedad.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tablelayoutpanelPropiedad.Size = new System.Drawing.Size(393, 78);
            this.tablelayoutpanelPropiedad.TabIndex = 1;
            // 
            // ewlabelDisplayName
            // 
            this.ewlabelDisplayName._CanChangeStyle = false;
            this.ewlabelDisplayName._NoMostrarTecladoTactil = false;
            this.ewlabelDisplayName._PasswordChar = '\0';
            this.ewlabelDisplayName._PropiedadesDeEstilos._ColorFondoBloqueado = System.Drawing.Color.White;
            this.ewlabelDisplayName._SoloNumeros = false;
            this.ewlabelDisplayName._Tactil_Teclat_Numeric = false;
            this.ewlabelDisplayName.BackColor = System.Drawing.Color.White;
            this.ewlabelDisplayName.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.ewlabelDisplayName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewlabelDisplayName.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelDisplayName.Location = new System.Drawing.Point(8, 25);
            this.ewlabelDisplayName.Margin = new System.Windows.Forms.Padding(5, 0, 0, 5);
            this.ewlabelDisplayName.Multiline = true;
            this.ewlabelDisplayName.Name = "ewlabelDisplayName";
            this.ewlabelDisplayName.ReadOnly = true;
            this.ewlabelDisplayName.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.ewlabelDisplayName.Size = new System.Drawing.Size(382, 45);
            this.ewlabelDisplayName.TabIndex = 1;
            this.ewlabelDisplayName.TabStop = false;
            this.ewlabelDisplayName.Text = "Displayname de la propiedad";
            // 
            // ewlabelName
            // 
            this.ewlabelName.BackColor = System.Drawing.Color.Transparent;
            this.ewlabelName.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewlabelName.Location = new System.Drawing.Point(3, 3);
            this.ewlabelName.Margin = new System.Windows.Forms.Padding(0);
            this.ewlabelName.Name = "ewlabelName";
            this.ewlabelName.Size = new System.Drawing.Size(374, 22);
            this.ewlabelName.TabIndex = 0;
            this.ewlabelName.Text = "Propiedad";
            // 
            // propertyGrid
            // 
            this.propertyGrid.CategoryForeColor = System.Drawing.SystemColors.InactiveCaptionText;
            this.propertyGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.propertyGrid.HelpVisible = false;
            this.propertyGrid.Location = new System.Drawing.Point(3, 3);
            this.propertyGrid.MinimumSize = new System.Drawing.Size(300, 400);
            this.propertyGrid.Name = "propertyGrid";
            this.propertyGrid.PropertySort = System.Windows.Forms.PropertySort.Categorized;
            this.propertyGrid.Size = new System.Drawing.Size(393, 401);
            this.propertyGrid.TabIndex = 0;
            this.propertyGrid.ToolbarVisible = false;
            this.propertyGrid.PropertyValueChanged += new System.Windows.Forms.PropertyValueChangedEventHandler(this.propertyGrid_PropertyValueChanged);
            this.propertyGrid.SelectedGridItemChanged += new System.Windows.Forms.SelectedGridItemChangedEventHandler(this.propertyGrid_SelectedGridItemChanged);
            // 
            // ewpanelDescripcion
            // 
            this.ewpanelDescripcion.Controls.Add(this.tablelayoutpanelDescripcion);
            this.ewpanelDescripcion.Dock = System.Windows.Forms.DockStyle.Top;
            this.ewpanelDescripcion.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewpanelDescripcion.Location = new System.Drawing.Point(3, 493);
            this.ewpanelDescripcion.Margin = new System.Windows.Forms.Padding(3, 2, 3, 3);
            this.ewpanelDescripcion.Name = "ewpanelDescripcion";
            this.ewpanelDescripcion.Size = new System.Drawing.Size(393, 78);
            this.ewpanelDescripcion.TabIndex = 2;
            // 
            // tablelayoutpanelDescripcion
            // 
            this.tablelayoutpanelDescripcion.ColumnCount = 1;
            this.tablelayoutpanelDescripcion.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tablelayoutpanelDescripcion.Controls.Add(this.ewlabelDescripcion, 0, 1);
            this.tablelayoutpanelDescripcion.Controls.Add(this.ewlabelDescripcionWidgdet, 0, 0);
            this.tablelayoutpanelDescripcion.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tablelayoutpanelDescripcion.Font = new System.Drawing.Font("Arial", 9.5F);
            this.tablelayoutpanelDescripcion.Location = new System.Drawing.Point(0, 0);
            this.tablelayoutpanelDescripcion.Name = "tablelayoutpanelDescripcion";
            this.tablelayoutpanelDescripcion.Padding = new System.Windows.Forms.Padding(3);
            this.tablelayoutpanelDescripcion.RowCount = 2;
            this.tablelayoutpanelDescripcion.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 22F));
            this.tablelayoutpanelDescripcion.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tablelayoutpanelDescripcion.Size = new System.Drawing.Size(393, 78);
            this.tablelayoutpanelDescripcion.TabIndex = 2;
            // 
            // ewlabelDescripcion
            // 
            this.ewlabelDescripcion._CanChangeStyle = false;
            this.ewlabelDescripcion._NoMostrarTecladoTactil = false;
            this.ewlabelDescripcion._PasswordChar = '\0';
            this.ewlabelDescripcion._PropiedadesDeEstilos._ColorFondoBloqueado = System.Drawing.Color.White;
            this.ewlabelDescripcion._SoloNumeros = false;
            this.ewlabelDescripcion._Tactil_Teclat_Numeric = false;
            this.ewlabelDescripcion.BackColor = System.Drawing.Color.White;
            this.ewlabelDescripcion.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.ewlabelDescripcion.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewlabelDescripcion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelDescripcion.Location = new System.Drawing.Point(8, 25);
            this.ewlabelDescripcion.Margin = new System.Windows.Forms.Padding(5, 0, 0, 5);
            this.ewlabelDescripcion.Multiline = true;
            this.ewlabelDescripcion.Name = "ewlabelDescripcion";
            this.ewlabelDescripcion.ReadOnly = true;
            this.ewlabelDescripcion.Size = new System.Drawing.Size(382, 45);
            this.ewlabelDescripcion.TabIndex = 1;
            this.ewlabelDescripcion.TabStop = false;
            this.ewlabelDescripcion.Text = "Información adicional del widget";
            // 
            // ewlabelDescripcionWidgdet
            // 
            this.ewlabelDescripcionWidgdet.BackColor = System.Drawing.Color.Transparent;
            this.ewlabelDescripcionWidgdet.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewlabelDescripcionWidgdet.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewlabelDescripcionWidgdet.Location = new System.Drawing.Point(3, 3);
            this.ewlabelDescripcionWidgdet.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.ewlabelDescripcionWidgdet.Name = "ewlabelDescripcionWidgdet";
            this.ewlabelDescripcionWidgdet.Size = new System.Drawing.Size(384, 22);
            this.ewlabelDescripcionWidgdet.TabIndex = 0;
            this.ewlabelDescripcionWidgdet.Text = "Descripción del widget";
            // 
            // FormElementoConfiguracion
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(405, 629);
            this.Controls.Add(this.tableLayoutPanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "FormElementoConfiguracion";
            this.Text = "Configuración del elemento";
            this.Controls.SetChildIndex(this.tableLayoutPanel, 0);
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.btDocCancelar1, 0);
            this.Controls.SetChildIndex(this.btDocAceptar1, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.tableLayoutPanel.ResumeLayout(false);
            this.tablelayoutpanelPropertyGrid.ResumeLayout(false);
            this.ewpanelPropiedad.ResumeLayout(false);
            this.ewpanelPropiedad.PerformLayout();
            this.tablelayoutpanelPropiedad.ResumeLayout(false);
            this.tablelayoutpanelPropiedad.PerformLayout();
            this.ewpanelDescripcion.ResumeLayout(false);
            this.tablelayoutpanelDescripcion.ResumeLayout(false);
            this.tablelayoutpanelDescripcion.PerformLayout();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Form-level import; OnPaint in the nested panel calls that class's own copy.
        /// </summary>
        [DllImport("User32.dll")]
        [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
        internal static extern IntPtr GetDCEx(IntPtr hWnd, IntPtr hRgn, int flags);

        /// <summary>
        /// Panel that draws a one-pixel gray border over its window after normal painting.
        /// </summary>
        private class ewpanelDescripcionDesktop : objetos.ewpanel
        {
            [DllImport("User32.dll")]
            [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
            internal static extern IntPtr GetDCEx(IntPtr hWnd, IntPtr hRgn, int flags);

            [DllImport("User32.dll")]
            [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
            internal static extern int ReleaseDC(IntPtr hWnd, IntPtr hDC);

            protected override void OnPaint(PaintEventArgs e)
            {
                base.OnPaint(e);
                // Despite its name, this is the window handle and is passed as hWnd.
                IntPtr hdc = this.Handle;

                //hdc shouldn’t be IntPtr.Zero. And GetDCEx will fail with invalid argument in that case.
                IntPtr clipRegion = IntPtr.Zero;

                IntPtr hdcWindow = GetDCEx(hdc, clipRegion, 0x403);
                try
                {
                using (var g = Graphics.FromHdc(hdcWindow))
                {
                    // Width - 1 and Height - 1 keep the right and bottom edges inside the window.
                    var r = new Rectangle(0, 0, this.Width - 1, this.Height - 1);
                    using (var dp = new Pen(Color.FromArgb(255, 160, 160, 160), 1))
                    {
                        //paint the rectangle
                        g.DrawRectangle(dp, r);
                    }
                }
                }
                finally
                {
                    // Releases the device context in finally, even if drawing throws.
                    ReleaseDC(hdc, hdcWindow);
                }
            }
        }
    }
}
