/*
 * A WinForms user control that lists the label formats held by an ILabelsManager in a combo box
 * and lets the user create, edit, delete and print them. Setting _TipoEtiqueta or calling _Load
 * runs _CargarDatos, which passes the type to the manager, reloads it, rebinds the combo and picks
 * an initial selection. A selection change refreshes the printer caption and raises
 * _OnLabelChanged. The print button raises _Print_Before, which can veto, then calls the
 * overridable _DoPrintClick, then raises _Print_After. _LabelsManager must be assigned before the
 * type is set or _Load is called, because _CargarDatos uses the manager without a null check.
 */
using brinoria.functions;
using brinoria.interficies;
using brinoria.objetos;
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace gardenix.services.Visual.UserControls
{
    public class Etiquetas : UserControl
    {
        /// <summary>
        /// Backing field for _TipoEtiqueta; it starts empty, so the first assignment of any
        /// non-empty type triggers a load.
        /// </summary>
        private string _cTipoEtiqueta = string.Empty;

        #region Delegados
        public delegate void OnLabelChangedHandler(ILabel toLabel);
        /// <summary>
        /// The flag is passed by ref, so every subscriber sees and can change the same variable,
        /// and the last handler to write it decides whether printing goes ahead.
        /// </summary>
        public delegate void _Print_Before_Handler(ref bool tlOk);
        public delegate void _Print_After_Handler();
        #endregion

        #region Eventos
        public event OnLabelChangedHandler _OnLabelChanged;
        public event _Print_Before_Handler _Print_Before;
        public event _Print_After_Handler _Print_After;        
        #endregion

        #region Métodos lanzaevento
        private void Lanzar_Evento_Print_Before(ref bool tlOk)
        {
            if (_Print_Before != null)
                _Print_Before(ref tlOk);
        }

        private void Lanzar_Evento_Print_After()
        {
            if (_Print_After != null)
                _Print_After();
        }
        #endregion

        #region Private attributes
        private ILabelsManager _oLabelsManager;

        private bool _lAutoLoadFirst;

        private bool _lShowPrintButton;

        #endregion

        #region Public properties        
        public ILabelsManager _LabelsManager
        {
            set
            {
                // The setter copies the current label type into the manager, so the manager starts
                // with the right type even if it is assigned after _TipoEtiqueta.
                _oLabelsManager = value;
                if (_oLabelsManager != null)
                    _oLabelsManager._TypeLabel = _TipoEtiqueta;
            }
            get
            {
                return _oLabelsManager;
            }
        }


        public string _TipoEtiqueta
        {
            set
            {
                // Assigning the same value again does nothing, and assigning a new value reloads
                // the combo at once.
                if (_cTipoEtiqueta != value)
                {
                    _cTipoEtiqueta = value;
                    _CargarDatos();
                }
            }
            get
            {
                return _cTipoEtiqueta;
            }
        }

        public bool _MostrarImpresora
        {
            // This property exposes the printer panel's visibility directly, and _GetImpresora
            // shows the placeholder text whenever the panel is hidden.
            get { return ewPanelImpresora.Visible; }
            set { ewPanelImpresora.Visible = value; }
        }

        public bool _AutoLoadFirst
        {
            set
            {
                // This setting only matters when no label is marked as default, and it makes
                // _CargarDatos select the first item instead.
                _lAutoLoadFirst = value;
            }
            get
            {
                return _lAutoLoadFirst;
            }
        }

        public bool _ShowPrintButton
        {
            set
            {
                _lShowPrintButton = value;
                // The field and the button's visibility are kept in step, and the constructor sets
                // both to false.
                btImprimir.Visible = _lShowPrintButton;
            }
            get
            {
                return _lShowPrintButton;
            }
        }

        public ILabel _EtiquetaSeleccionada
        {
            get
            {
                // When nothing is selected this returns null; otherwise SelectedValue holds the
                // ILabel object itself, because _CargarDatos binds ValueMember to the label
                // object.
                if (cmbFormatos.SelectedIndex == -1)
                    return null;
                else
                    return (ILabel)cmbFormatos.SelectedValue; ;
            }
        }
        #endregion

        #region Initialization

        public Etiquetas()
            : base()
        {
            InitializeComponent();

            btNueva.Image = brinoria.images.Properties.Resources.document_add_16x16;
            btProp.Image = brinoria.images.Properties.Resources.mant_edit_16;
            btDelete.Image = brinoria.images.Properties.Resources.document_delete_16x16;
            btImprimir.Image = brinoria.images.Properties.Resources.printer_16x16;

            // The selection handler is attached here, in the constructor, not in
            // InitializeComponent.
            cmbFormatos.SelectedIndexChanged += new EventHandler(cmbFormatos_SelectedIndexChanged);
            _ShowPrintButton = false;
        }

        #endregion

        #region Public methods

        public void _Load()
        {
            _CargarDatos();
        }

        private void _CargarDatos()
        {
            _LabelsManager._TypeLabel = _TipoEtiqueta;
            _LabelsManager._Load();

            // ValueMember and DisplayMember are set before DataSource, so the new binding uses
            // them. They replace the "_Nombre" DisplayMember set by the designer.
            cmbFormatos.ValueMember = "ValueMember";
            cmbFormatos.DisplayMember = "DisplayMember";

            // Each label is projected to an anonymous item whose display text is its _Nombre and
            // whose value is the label object.
            cmbFormatos.DataSource = _LabelsManager._Labels.Select(loLabelList => new { DisplayMember = loLabelList._Nombre, ValueMember = loLabelList }).ToList();

            // The first label with _Predeterminada true wins; with labels A (not default) and B
            // (default), B is selected.
            ILabel lotLabel = _LabelsManager._Labels.Where(loLabel => loLabel._Predeterminada == true).FirstOrDefault();

            if (lotLabel != null)
                cmbFormatos.SelectedValue = lotLabel;
            else
                if (_AutoLoadFirst && cmbFormatos.Items.Count > 0)
                    cmbFormatos.SelectedIndex = 0;

            // The caption is refreshed here as well, because rebinding does not necessarily change
            // the selected index and so may not raise the selection handler.
            lblImpresora.Text = _GetImpresora();
        }

        private string _GetImpresora()
        {
            ILabel l_oLabel;

            string l_cImpresora = "Sin impresora asignada";

            // The stored printer name is used only when the panel is visible, an item is selected
            // and that label has a non-blank _Impresora.
            if (_MostrarImpresora && cmbFormatos.SelectedIndex >= 0)
            {
                l_oLabel = cmbFormatos.SelectedValue as ILabel;

                if (l_oLabel != null && !string.IsNullOrWhiteSpace(l_oLabel._Impresora))
                    l_cImpresora = l_oLabel._Impresora;
            }

            return l_cImpresora;
        }
        #endregion

        #region Events
        private void cmbFormatos_SelectedIndexChanged(object sender, EventArgs e)
        {
            lblImpresora.Text = _GetImpresora();

            // The `as` cast hands subscribers null when nothing is selected.
            if (this._OnLabelChanged != null)
                this._OnLabelChanged(cmbFormatos.SelectedValue as ILabel);
        }
        #endregion

        #region Controles
        private void btNueva_Click(object sender, EventArgs e)
        {
            // The combo's current text is used as the name for the new label; if it is blank, the
            // user gets an error message and nothing is created.
            if (!string.IsNullOrWhiteSpace(cmbFormatos.Text))
            {
                ILabel loLabel = _LabelsManager._NewLabel(cmbFormatos.Text);

                // When the manager returns null, nothing is created, so the combo is left as it
                // is.
                if (loLabel != null)
                    _RefreshCombo(loLabel);                
            }
            else
            {
                FUNCTIONS._MessageBox("Debe seleccionar un formato de etiqueta en el desplegable",
                    "Seleccionar etiqueta",
                    MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
        }

        private void btProp_Click(object sender, EventArgs e)
        {
            if (cmbFormatos.SelectedValue is ILabel)
            {
                ILabel loLabel = (ILabel)cmbFormatos.SelectedValue;

                // The combo is reloaded only when the manager's dialog returns OK.
                if (_LabelsManager._Show(loLabel) == DialogResult.OK)
                    _RefreshCombo(loLabel);
            }
            else
            {
                FUNCTIONS._MessageBox("Debe seleccionar un formato de etiqueta en el desplegable",
                    "Seleccionar etiqueta",
                    MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
        }

        private void _RefreshCombo(ILabel loLabel)
        {
            _CargarDatos();

            if (loLabel != null)
            {
                // After the reload, the label is found again by name. FindString returns the first
                // item whose text starts with that name, and the code falls back to index 0 when
                // there is no match.
                int idx = cmbFormatos.FindString(loLabel._Nombre);
                cmbFormatos.SelectedIndex = idx >= 0 ? idx : 0;
            }
        }

        private void btDelete_Click(object sender, EventArgs e)
        {
            if (cmbFormatos.SelectedValue is ILabel)
            {
                // The default button is No, so pressing Enter on the prompt does not delete
                // anything.
                if (MessageBox.Show("¿Desea eliminar definitivamente el formato de etiqueta?", "Eliminar etiqueta", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                {
                    _LabelsManager._Delete(cmbFormatos.SelectedValue as ILabel);
                    _CargarDatos();
                }
            }
            else
            {
                MessageBox.Show("No se ha seleccionado ningún formato", "Eliminar etiqueta", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void btImprimir_Click(object sender, EventArgs e)
        {
            // The flag starts true, so printing goes ahead when no handler is attached;
            // _Print_After is raised even if a handler vetoed the print.
            bool lOk = true;
            this.Lanzar_Evento_Print_Before(ref lOk);

            if (lOk)
                this._DoPrintClick();

            this.Lanzar_Evento_Print_After();
        }

        /// <summary>
        /// This method is an empty hook that derived controls override to do the actual printing.
        /// </summary>
        public virtual void _DoPrintClick()
        { }

        #endregion

        #region Component Designer generated code

        private IContainer components = null;
        private ewcombobox cmbFormatos;
        private ewpanel ewpanel7;
        private ewpanel ewpanel8;
        private ewtablelayoutpanel ewtablelayoutpanel1;
        private ewpanel ewPanelPrint;
        private ewbutton btImprimir;
        private ewpanel ewpanel3;
        private ewbutton btDelete;
        private ewpanel ewpanel2;
        private ewbutton btNueva;
        private ewpanel ewpanel4;
        private ewbutton btProp;
        private ewpanel ewPanelImpresora;
        private ewlabel lblImpresoraTexto;
        private ewlabel lblImpresora;
        private ewtablelayoutpanel ewtablelayoutpanel2;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The layout is a three-row table: the combo in row 0, the button strip (new, delete,
        /// properties, print) in row 1, and the printer panel in row 2.
        /// </summary>
        private void InitializeComponent()
        {
            this.cmbFormatos = new ewcombobox();
            this.ewpanel7 = new ewpanel();
            this.ewpanel8 = new ewpanel();
            this.ewtablelayoutpanel1 = new ewtablelayoutpanel();
            this.ewPanelPrint = new ewpanel();
            this.btImprimir = new ewbutton();
            this.ewpanel3 = new ewpanel();
            this.btDelete = new ewbutton();
            this.ewpanel2 = new ewpanel();
            this.btNueva = new ewbutton();
            this.ewpanel4 = new ewpanel();
            this.btProp = new ewbutton();
            this.ewPanelImpresora = new ewpanel();
            this.lblImpresoraTexto = new ewlabel();
            this.lblImpresora = new ewlabel();
            this.ewtablelayoutpanel2 = new ewtablelayoutpanel();
            this.ewpanel7.SuspendLayout();
            this.ewpanel8.SuspendLayout();
            this.ewtablelayoutpanel1.SuspendLayout();
            this.ewPanelPrint.SuspendLayout();
            this.ewpanel3.SuspendLayout();
            this.ewpanel2.SuspendLayout();
            this.ewpanel4.SuspendLayout();
            this.ewPanelImpresora.SuspendLayout();
            this.ewtablelayoutpanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // cmbFormatos
            // 
            this.cmbFormatos._ErrorValidation = false;
            this.cmbFormatos._Localizacion = LocalizacionOpcion.Traducir;
            this.cmbFormatos._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            this.cmbFormatos._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            this.cmbFormatos.BackColor = System.Drawing.SystemColors.Window;
            this.cmbFormatos.DisplayMember = "_Nombre";
            this.cmbFormatos.Dock = DockStyle.Fill;
            this.cmbFormatos.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbFormatos.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.cmbFormatos.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cmbFormatos.FormattingEnabled = true;
            this.cmbFormatos.Location = new System.Drawing.Point(0, 0);
            this.cmbFormatos.Name = "cmbFormatos";
            this.cmbFormatos.Size = new System.Drawing.Size(269, 24);
            this.cmbFormatos.TabIndex = 0;
            // 
            // ewpanel7
            // 
            this.ewpanel7.Controls.Add(this.cmbFormatos);
            this.ewpanel7.Dock = DockStyle.Fill;
            this.ewpanel7.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanel7.Location = new System.Drawing.Point(3, 3);
            this.ewpanel7.Name = "ewpanel7";
            this.ewpanel7.Size = new System.Drawing.Size(269, 24);
            this.ewpanel7.TabIndex = 7;
            // 
            // ewpanel8
            // 
            this.ewpanel8.AutoSize = true;
            this.ewpanel8.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.ewpanel8.Controls.Add(this.ewtablelayoutpanel1);
            this.ewpanel8.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanel8.Location = new System.Drawing.Point(0, 30);
            this.ewpanel8.Margin = new Padding(0);
            this.ewpanel8.Name = "ewpanel8";
            this.ewpanel8.Size = new System.Drawing.Size(164, 32);
            this.ewpanel8.TabIndex = 8;
            // 
            // ewtablelayoutpanel1
            // 
            this.ewtablelayoutpanel1.ColumnCount = 4;
            this.ewtablelayoutpanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 40F));
            this.ewtablelayoutpanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 40F));
            this.ewtablelayoutpanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 40F));
            this.ewtablelayoutpanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 40F));
            this.ewtablelayoutpanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
            this.ewtablelayoutpanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
            this.ewtablelayoutpanel1.Controls.Add(this.ewPanelPrint, 3, 0);
            this.ewtablelayoutpanel1.Controls.Add(this.ewpanel3, 1, 0);
            this.ewtablelayoutpanel1.Controls.Add(this.ewpanel2, 0, 0);
            this.ewtablelayoutpanel1.Controls.Add(this.ewpanel4, 2, 0);
            this.ewtablelayoutpanel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtablelayoutpanel1.Location = new System.Drawing.Point(0, 0);
            this.ewtablelayoutpanel1.Name = "ewtablelayoutpanel1";
            this.ewtablelayoutpanel1.RowCount = 1;
            this.ewtablelayoutpanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            this.ewtablelayoutpanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.ewtablelayoutpanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.ewtablelayoutpanel1.Size = new System.Drawing.Size(161, 33);
            this.ewtablelayoutpanel1.TabIndex = 5;
            // 
            // ewPanelPrint
            // 
            this.ewPanelPrint.Controls.Add(this.btImprimir);
            this.ewPanelPrint.Dock = DockStyle.Fill;
            this.ewPanelPrint.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelPrint.Location = new System.Drawing.Point(123, 3);
            this.ewPanelPrint.Name = "ewPanelPrint";
            this.ewPanelPrint.Size = new System.Drawing.Size(35, 27);
            this.ewPanelPrint.TabIndex = 6;
            // 
            // btImprimir
            // 
            this.btImprimir._Localizacion = LocalizacionOpcion.Traducir;
            this.btImprimir._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.btImprimir._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.btImprimir._Tooltip = "Imprimir";
            this.btImprimir.Dock = DockStyle.Fill;
            this.btImprimir.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btImprimir.Location = new System.Drawing.Point(0, 0);
            this.btImprimir.Name = "btImprimir";
            this.btImprimir.Size = new System.Drawing.Size(35, 27);
            this.btImprimir.TabIndex = 0;
            this.btImprimir.UseVisualStyleBackColor = true;
            this.btImprimir.Click += new EventHandler(this.btImprimir_Click);
            // 
            // ewpanel3
            // 
            this.ewpanel3.Controls.Add(this.btDelete);
            this.ewpanel3.Dock = DockStyle.Fill;
            this.ewpanel3.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanel3.Location = new System.Drawing.Point(43, 3);
            this.ewpanel3.Name = "ewpanel3";
            this.ewpanel3.Size = new System.Drawing.Size(34, 27);
            this.ewpanel3.TabIndex = 2;
            // 
            // btDelete
            // 
            this.btDelete._Localizacion = LocalizacionOpcion.Traducir;
            this.btDelete._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.btDelete._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.btDelete._Tooltip = "Eliminar formato";
            this.btDelete.Dock = DockStyle.Fill;
            this.btDelete.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btDelete.Location = new System.Drawing.Point(0, 0);
            this.btDelete.Name = "btDelete";
            this.btDelete.Size = new System.Drawing.Size(34, 27);
            this.btDelete.TabIndex = 0;
            this.btDelete.UseVisualStyleBackColor = true;
            this.btDelete.Click += new EventHandler(this.btDelete_Click);
            // 
            // ewpanel2
            // 
            this.ewpanel2.Controls.Add(this.btNueva);
            this.ewpanel2.Dock = DockStyle.Fill;
            this.ewpanel2.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanel2.Location = new System.Drawing.Point(3, 3);
            this.ewpanel2.Name = "ewpanel2";
            this.ewpanel2.Size = new System.Drawing.Size(34, 27);
            this.ewpanel2.TabIndex = 1;
            // 
            // btNueva
            // 
            this.btNueva._Localizacion = LocalizacionOpcion.Traducir;
            this.btNueva._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.btNueva._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.btNueva._Tooltip = "Nuevo formato";
            this.btNueva.Dock = DockStyle.Fill;
            this.btNueva.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btNueva.Location = new System.Drawing.Point(0, 0);
            this.btNueva.Name = "btNueva";
            this.btNueva.Size = new System.Drawing.Size(34, 27);
            this.btNueva.TabIndex = 0;
            this.btNueva.UseVisualStyleBackColor = true;
            this.btNueva.Click += new EventHandler(this.btNueva_Click);
            // 
            // ewpanel4
            // 
            this.ewpanel4.Controls.Add(this.btProp);
            this.ewpanel4.Dock = DockStyle.Fill;
            this.ewpanel4.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanel4.Location = new System.Drawing.Point(83, 3);
            this.ewpanel4.Name = "ewpanel4";
            this.ewpanel4.Size = new System.Drawing.Size(34, 27);
            this.ewpanel4.TabIndex = 5;
            // 
            // btProp
            // 
            this.btProp._Localizacion = LocalizacionOpcion.Traducir;
            this.btProp._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.btProp._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.btProp._Tooltip = "Propiedades del formato";
            this.btProp.Dock = DockStyle.Fill;
            this.btProp.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btProp.Location = new System.Drawing.Point(0, 0);
            this.btProp.Name = "btProp";
            this.btProp.Size = new System.Drawing.Size(34, 27);
            this.btProp.TabIndex = 0;
            this.btProp.UseVisualStyleBackColor = true;
            this.btProp.Click += new EventHandler(this.btProp_Click);
            // 
            // ewPanelImpresora
            // 
            this.ewPanelImpresora.Controls.Add(this.lblImpresoraTexto);
            this.ewPanelImpresora.Controls.Add(this.lblImpresora);
            this.ewPanelImpresora.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelImpresora.Location = new System.Drawing.Point(0, 62);
            this.ewPanelImpresora.Margin = new Padding(0);
            this.ewPanelImpresora.Name = "ewPanelImpresora";
            this.ewPanelImpresora.Size = new System.Drawing.Size(254, 30);
            this.ewPanelImpresora.TabIndex = 7;
            // 
            // lblImpresoraTexto
            // 
            this.lblImpresoraTexto._Localizacion = LocalizacionOpcion.Traducir;
            this.lblImpresoraTexto.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblImpresoraTexto.Location = new System.Drawing.Point(4, 5);
            this.lblImpresoraTexto.Name = "lblImpresoraTexto";
            this.lblImpresoraTexto.Size = new System.Drawing.Size(76, 21);
            this.lblImpresoraTexto.TabIndex = 0;
            this.lblImpresoraTexto.Text = "Impresora:";
            this.lblImpresoraTexto.Visible = false;
            // 
            // lblImpresora
            // 
            this.lblImpresora._Localizacion = LocalizacionOpcion.Traducir;
            this.lblImpresora.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblImpresora.Location = new System.Drawing.Point(81, 5);
            this.lblImpresora.Name = "lblImpresora";
            this.lblImpresora.Size = new System.Drawing.Size(170, 21);
            this.lblImpresora.TabIndex = 1;
            this.lblImpresora.Text = "Sin impresora asignada";
            this.lblImpresora.Visible = false;
            // 
            // ewtablelayoutpanel2
            // 
            this.ewtablelayoutpanel2.ColumnCount = 1;
            this.ewtablelayoutpanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.ewtablelayoutpanel2.Controls.Add(this.ewPanelImpresora, 0, 2);
            this.ewtablelayoutpanel2.Controls.Add(this.ewpanel8, 0, 1);
            this.ewtablelayoutpanel2.Controls.Add(this.ewpanel7, 0, 0);
            this.ewtablelayoutpanel2.Dock = DockStyle.Fill;
            this.ewtablelayoutpanel2.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtablelayoutpanel2.Location = new System.Drawing.Point(0, 0);
            this.ewtablelayoutpanel2.Margin = new Padding(0);
            this.ewtablelayoutpanel2.Name = "ewtablelayoutpanel2";
            this.ewtablelayoutpanel2.RowCount = 3;
            this.ewtablelayoutpanel2.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            this.ewtablelayoutpanel2.RowStyles.Add(new RowStyle(SizeType.Absolute, 32F));
            this.ewtablelayoutpanel2.RowStyles.Add(new RowStyle());
            this.ewtablelayoutpanel2.Size = new System.Drawing.Size(275, 93);
            this.ewtablelayoutpanel2.TabIndex = 8;
            // 
            // Etiquetas
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.Controls.Add(this.ewtablelayoutpanel2);
            this.Name = "Etiquetas";
            this.Size = new System.Drawing.Size(275, 93);
            this.ewpanel7.ResumeLayout(false);
            this.ewpanel8.ResumeLayout(false);
            this.ewtablelayoutpanel1.ResumeLayout(false);
            this.ewPanelPrint.ResumeLayout(false);
            this.ewpanel3.ResumeLayout(false);
            this.ewpanel2.ResumeLayout(false);
            this.ewpanel4.ResumeLayout(false);
            this.ewPanelImpresora.ResumeLayout(false);
            this.ewtablelayoutpanel2.ResumeLayout(false);
            this.ewtablelayoutpanel2.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
