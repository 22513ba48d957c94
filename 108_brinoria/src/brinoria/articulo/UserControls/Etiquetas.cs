/*
 * A WinForms user control that lists the label formats of one type in a drop-down, lets the user
 * create, edit or delete them, and offers a print button whose work is left to subclasses. _Load
 * calls _CargarDatos, which rebuilds the combo from a Clases.Etiquetas loader filtered by
 * _TipoEtiqueta and selects the default format, or the first one when _AutoLoadFirst is set.
 * Creating, editing and deleting each reload the list afterwards so the combo matches what the
 * loader returns. Printing raises _Print_Before, which may cancel, then _DoPrintClick, then
 * _Print_After in every case. Set _TipoEtiqueta, _MostrarImpresora and _AutoLoadFirst before
 * calling _Load.
 */
using brinoria.articulo.Clases;
using brinoria.functions;
using brinoria.interficies;
using brinoria.objetos;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Etiqueta = brinoria.articulo.Clases.Etiquetas.Etiqueta;

namespace brinoria.articulo.UserControls
{
    public class Etiquetas : UserControl
    {
        private System.ComponentModel.IContainer components;
        private ewtablelayoutpanel ewtablelayoutpanel1;
        private ewpanel ewpanel5;
        private ewlabel lblImpresora;
        private ewlabel lblImpresoraTexto;
        private ewpanel ewpanel3;
        private ewbutton btProp;
        private ewpanel ewpanel2;
        private ewbutton btNueva;
        private ewpanel ewpanel1;
        private ewcombobox cmbFormatos;
        private ewpanel ewpanel4;
        private ewbutton btDelete;
        private ewpanel ewPanelPrint;
        private ewbutton btImprimir;
        private ewlabel lblPlantilla;

        //Evento que se lanza antes de ejecutar el evento Print
        public event _Print_Before_Handler _Print_Before;
        /// <summary>
        /// Handlers receive tlOk as true and may set it to false to skip _DoPrintClick; because it
        /// is passed by reference, each subscriber sees the value left by the previous one.
        /// </summary>
        public delegate void _Print_Before_Handler(ref bool tlOk);

        private void Lanzar_Evento_Print_Before( ref bool tlOk )
        {
        if ( this._Print_Before != null )
            this._Print_Before( ref tlOk );
        }

        //Evento que se lanza despues de ejecutar el evento Print
        public event _Print_After_Handler _Print_After;
        public delegate void _Print_After_Handler();

        private void Lanzar_Evento_Print_After()
        {
        if ( this._Print_After != null )
            this._Print_After();
        }

        /// <summary>
        /// Passed to the loader in _CargarDatos and copied onto every format created through
        /// btNueva.
        /// </summary>
        private string _cTipoEtiqueta = string.Empty;
        public string _TipoEtiqueta
        {
            get
            {
                return _cTipoEtiqueta;
            }
            set
            {
                _cTipoEtiqueta = value;
            }
        }


        private bool _bMostrarImpresora;
        public bool _MostrarImpresora
        {
            get
            {
                return _bMostrarImpresora;
            }
            set
            {
                _bMostrarImpresora = value;
            }
        }

        private bool _lAutoLoadFirst;
        public bool _AutoLoadFirst
        {
            get
            {
                return _lAutoLoadFirst;
            }
            set
            {
                _lAutoLoadFirst = value;
            }
        }

        /// <summary>
        /// Set when a default format is found and not cleared afterwards; while true it blocks the
        /// first-item autoselect in _CargarDatos.
        /// </summary>
        private bool _lPredetLoaded;

        private bool _lShowPrintButton;
        public bool _ShowPrintButton
        {
            get
            {
                return _lShowPrintButton;
            }
            set
            {
                _lShowPrintButton = value;
                // Touches btImprimir, so it can only be set after InitializeComponent has created
                // the button.
                btImprimir.Visible = _lShowPrintButton;
            }
        }

        /// <summary>
        /// Returns null when nothing is selected, for example before _Load or when the list is
        /// empty.
        /// </summary>
        public Etiqueta _EtiquetaSeleccionada
        {
            get
            {
                if ( cmbFormatos.SelectedIndex != -1 )
                    return ( Etiqueta ) cmbFormatos.Items[cmbFormatos.SelectedIndex];
                else
                    return null;
            }
        }

        /// <summary>
        /// Compares against the formats already in the combo, so call it after _Load. Matching on
        /// _Nombre ignores case: "precio" selects "Precio". A blank name or no match leaves the
        /// current selection unchanged, and the first match wins.
        /// </summary>
        public void _AsignarEtiqueta( string tcEtiqueta )
        {
        if ( string.IsNullOrWhiteSpace( tcEtiqueta ) ) return;

        tcEtiqueta = tcEtiqueta.ToLower();

        int countItems = cmbFormatos.Items.Count;

        for ( int i = 0; i < countItems; i++ )
        {
            if ( (( Etiqueta ) cmbFormatos.Items[i])._Nombre.ToLower() == tcEtiqueta )
            {
                cmbFormatos.SelectedIndex = i;
                return;
            }
        }
        }

        public Etiquetas()
        {
            InitializeComponent();

            btNueva.Image = brinoria.images.Properties.Resources.document_add_16x16;
            btProp.Image = brinoria.images.Properties.Resources.mant_edit_16;
            btDelete.Image = brinoria.images.Properties.Resources.document_delete_16x16;
            btImprimir.Image = brinoria.images.Properties.Resources.printer_16x16;

            // The print button starts hidden; a host or subclass has to set _ShowPrintButton to
            // true to show it.
            _ShowPrintButton = false;
            if ( !this.DesignMode )
            {
                lblImpresora.Visible = true;
                lblImpresoraTexto.Visible = true;
            }
        }

        public void _Load()
        {
            _CargarDatos();
            if ( _MostrarImpresora == true )
            {
                lblImpresora.Visible = true;
                lblImpresoraTexto.Visible = true;
            }
        }

        void _CargarDatos()
        {
        cmbFormatos.Items.Clear();

        Clases.Etiquetas eti = new Clases.Etiquetas();
        eti._TipoEtiqueta = _TipoEtiqueta;
        eti._Load();
        foreach ( Etiqueta et in eti._Etiquetas )
        {
            cmbFormatos.Items.Add( et );
            if ( et._Predeterminada == true )
            {
                // Each default format found overwrites the selection, so if two are marked default
                // the later one in load order stays selected.
                cmbFormatos.SelectedIndex = cmbFormatos.Items.Count - 1;
                _lPredetLoaded = true;
            }
        }

        //Autoseleccion del primero
        if ( _lAutoLoadFirst == true && !_lPredetLoaded && cmbFormatos.Items.Count > 0 )
            cmbFormatos.SelectedIndex = 0;

        // Shows the selected format's printer, or "Sin impresora asignada" when nothing is
        // selected or the format has no printer assigned.
        if (this._MostrarImpresora) {
            if (this.cmbFormatos.SelectedIndex != -1) {
                Etiqueta selectedItem = (Etiqueta)this.cmbFormatos.Items[this.cmbFormatos.SelectedIndex];
                this.lblImpresora.Text = string.IsNullOrWhiteSpace(selectedItem._Impresora) ? "Sin impresora asignada" : selectedItem._Impresora;
            }
            else
                this.lblImpresora.Text = "Sin impresora asignada";
        }
        }

        private void btNueva_Click( object sender, EventArgs e )
        {
            Etiqueta et = new Etiqueta();
            et._TipoEtiqueta = _TipoEtiqueta;
            // The combo is a DropDownList, so Text is the selected format's _Nombre and is empty
            // when nothing is selected. The new format starts from that format's report:
            // "Estandar" gives "Estandar.report".
            if ( !string.IsNullOrWhiteSpace( cmbFormatos.Text ) )
            {
            et._ReportBase = cmbFormatos.Text + ".report";
            // The list is reloaded only when the dialog is not cancelled, so it picks up the newly
            // saved format.
            if ( DialogResult.Cancel != et._Show() )
            {
                _CargarDatos();
            }
            }
            else
            {
            FUNCTIONS._MessageBox( "Debe seleccionar un formato de etiqueta en el desplegable", "Seleccionar etiqueta", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1 );
            }
        }

        private void btProp_Click( object sender, EventArgs e )
        {
        if ( cmbFormatos.SelectedIndex == -1 )
        {
            FUNCTIONS._MessageBox("Debe seleccionar un formato de etiqueta en el desplegable", "Seleccionar etiqueta", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
        }
        else
        {
            // The position is saved because _CargarDatos clears and refills the combo; it is
            // restored afterwards, so the same format stays selected as long as the load order is
            // the same.
            int i = cmbFormatos.SelectedIndex;
            Etiqueta et = ( Etiqueta ) cmbFormatos.Items[cmbFormatos.SelectedIndex];
            if ( DialogResult.Cancel != et._Show() )
            {
            _CargarDatos();
            cmbFormatos.SelectedIndex = i;
            }
        }
        }

        private void cmbFormatos_SelectedIndexChanged(object sender, EventArgs e) {
            if (this._MostrarImpresora) {
                if (this.cmbFormatos.SelectedIndex != -1) {
                    Etiqueta selectedItem = (Etiqueta)this.cmbFormatos.Items[this.cmbFormatos.SelectedIndex];
                    this.lblImpresora.Text = string.IsNullOrWhiteSpace(selectedItem._Impresora) ? "Sin impresora asignada" : selectedItem._Impresora;
                }
                else
                    this.lblImpresora.Text = "Sin impresora asignada";
            }
        }

        private void btDelete_Click( object sender, EventArgs e )
        {
        if ( cmbFormatos.SelectedIndex != -1 )
        {
            // Button2 makes No the default, so pressing Enter does not delete.
            if ( MessageBox.Show( "¿Desea eliminar definitivamente el formato de etiqueta?", "Eliminar etiqueta", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2 ) == DialogResult.Yes )
            {
            Etiqueta et = ( Etiqueta ) cmbFormatos.Items[cmbFormatos.SelectedIndex];
            et._Delete();
            _CargarDatos();
            }
        }
        else
            MessageBox.Show( "No se ha seleccionado ningún formato", "Eliminar etiqueta", MessageBoxButtons.OK, MessageBoxIcon.Exclamation );
        }

        private void btImprimir_Click( object sender, EventArgs e )
        {
            //Antes
            bool lSeguir = true;
            // lSeguir starts as true, so with no subscribers the print goes ahead.
            this.Lanzar_Evento_Print_Before( ref lSeguir );

            if ( lSeguir )
            {
                _DoPrintClick();
            }

            //Después
            this.Lanzar_Evento_Print_After();
        }

        /// <summary>
        /// Does nothing here; subclasses override it to do the actual printing once _Print_Before
        /// allows it.
        /// </summary>
        public virtual void _DoPrintClick()
        {
        }

        protected override void Dispose( bool disposing )
        {
            if ( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// Lays out a six-column table: the template combo sits in a 280 px column and four 40 px
        /// columns hold the new, edit, delete and print buttons. A second row spanning all six
        /// columns holds the printer labels, which start hidden.
        /// </summary>
        private void InitializeComponent()
        {
            this.ewpanel5 = new ewpanel();
            this.lblImpresoraTexto = new ewlabel();
            this.lblImpresora = new ewlabel();
            this.ewtablelayoutpanel1 = new ewtablelayoutpanel();
            this.ewPanelPrint = new ewpanel();
            this.btImprimir = new ewbutton();
            this.ewpanel3 = new ewpanel();
            this.btDelete = new ewbutton();
            this.ewpanel2 = new ewpanel();
            this.btNueva = new ewbutton();
            this.ewpanel1 = new ewpanel();
            this.lblPlantilla = new ewlabel();
            this.cmbFormatos = new ewcombobox();
            this.ewpanel4 = new ewpanel();
            this.btProp = new ewbutton();
            this.ewpanel5.SuspendLayout();
            this.ewtablelayoutpanel1.SuspendLayout();
            this.ewPanelPrint.SuspendLayout();
            this.ewpanel3.SuspendLayout();
            this.ewpanel2.SuspendLayout();
            this.ewpanel1.SuspendLayout();
            this.ewpanel4.SuspendLayout();
            this.SuspendLayout();
            // 
            // ewpanel5
            // 
            this.ewtablelayoutpanel1.SetColumnSpan(this.ewpanel5, 6);
            this.ewpanel5.Controls.Add(this.lblImpresoraTexto);
            this.ewpanel5.Controls.Add(this.lblImpresora);
            this.ewpanel5.Dock = DockStyle.Top;
            this.ewpanel5.Font = new Font("Segoe UI", 9.5F);
            this.ewpanel5.Location = new Point(3, 33);
            this.ewpanel5.Name = "ewpanel5";
            this.ewpanel5.Size = new Size(439, 24);
            this.ewpanel5.TabIndex = 4;
            // 
            // lblImpresoraTexto
            // 
            this.lblImpresoraTexto._Localizacion = LocalizacionOpcion.Bottom;
            this.lblImpresoraTexto.Font = new Font("Segoe UI", 9.5F);
            this.lblImpresoraTexto.Location = new Point(0, 0);
            this.lblImpresoraTexto.Name = "lblImpresoraTexto";
            this.lblImpresoraTexto.Size = new Size(76, 21);
            this.lblImpresoraTexto.TabIndex = 0;
            this.lblImpresoraTexto.Text = "Impresora:";
            this.lblImpresoraTexto.Visible = false;
            // 
            // lblImpresora
            // 
            this.lblImpresora._Localizacion = LocalizacionOpcion.Bottom;
            this.lblImpresora.Font = new Font("Segoe UI", 9.5F);
            this.lblImpresora.Location = new Point(79, 0);
            this.lblImpresora.Name = "lblImpresora";
            this.lblImpresora.Size = new Size(355, 21);
            this.lblImpresora.TabIndex = 1;
            this.lblImpresora.Text = "Sin impresora asignada";
            this.lblImpresora.Visible = false;
            // 
            // ewtablelayoutpanel1
            // 
            this.ewtablelayoutpanel1.ColumnCount = 6;
            this.ewtablelayoutpanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 280F));
            this.ewtablelayoutpanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 40F));
            this.ewtablelayoutpanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 40F));
            this.ewtablelayoutpanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 40F));
            this.ewtablelayoutpanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 40F));
            this.ewtablelayoutpanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.ewtablelayoutpanel1.Controls.Add(this.ewpanel5, 0, 1);
            this.ewtablelayoutpanel1.Controls.Add(this.ewPanelPrint, 4, 0);
            this.ewtablelayoutpanel1.Controls.Add(this.ewpanel3, 2, 0);
            this.ewtablelayoutpanel1.Controls.Add(this.ewpanel2, 1, 0);
            this.ewtablelayoutpanel1.Controls.Add(this.ewpanel1, 0, 0);
            this.ewtablelayoutpanel1.Controls.Add(this.ewpanel4, 3, 0);
            this.ewtablelayoutpanel1.Dock = DockStyle.Top;
            this.ewtablelayoutpanel1.Font = new Font("Segoe UI", 9.5F);
            this.ewtablelayoutpanel1.Location = new Point(0, 0);
            this.ewtablelayoutpanel1.Name = "ewtablelayoutpanel1";
            this.ewtablelayoutpanel1.RowCount = 2;
            this.ewtablelayoutpanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            this.ewtablelayoutpanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            this.ewtablelayoutpanel1.Size = new Size(445, 58);
            this.ewtablelayoutpanel1.TabIndex = 5;
            // 
            // ewPanelPrint
            // 
            this.ewPanelPrint.Controls.Add(this.btImprimir);
            this.ewPanelPrint.Dock = DockStyle.Fill;
            this.ewPanelPrint.Font = new Font("Segoe UI", 9.5F);
            this.ewPanelPrint.Location = new Point(403, 3);
            this.ewPanelPrint.Name = "ewPanelPrint";
            this.ewPanelPrint.Size = new Size(34, 24);
            this.ewPanelPrint.TabIndex = 6;
            // 
            // btImprimir
            // 
            this.btImprimir._Localizacion = LocalizacionOpcion.Bottom;
            this.btImprimir._PropiedadesDeEstilos._ColorUnderlineEntering = Color.FromArgb(88, 192, 163);
            this.btImprimir._PropiedadesDeEstilos._ColorUnderlineSelected = Color.FromArgb(0, 130, 0);
            this.btImprimir._Tooltip = "Imprimir";
            this.btImprimir.Dock = DockStyle.Fill;
            this.btImprimir.Font = new Font("Segoe UI", 9.5F);
            this.btImprimir.Location = new Point(0, 0);
            this.btImprimir.Name = "btImprimir";
            this.btImprimir.Size = new Size(34, 24);
            this.btImprimir.TabIndex = 0;
            this.btImprimir.UseVisualStyleBackColor = true;
            this.btImprimir.Click += new EventHandler(this.btImprimir_Click);
            // 
            // ewpanel3
            // 
            this.ewpanel3.Controls.Add(this.btDelete);
            this.ewpanel3.Dock = DockStyle.Fill;
            this.ewpanel3.Font = new Font("Segoe UI", 9.5F);
            this.ewpanel3.Location = new Point(323, 3);
            this.ewpanel3.Name = "ewpanel3";
            this.ewpanel3.Size = new Size(34, 24);
            this.ewpanel3.TabIndex = 2;
            // 
            // btDelete
            // 
            this.btDelete._Localizacion = LocalizacionOpcion.Bottom;
            this.btDelete._PropiedadesDeEstilos._ColorUnderlineEntering = Color.FromArgb(88, 192, 163);
            this.btDelete._PropiedadesDeEstilos._ColorUnderlineSelected = Color.FromArgb(0, 130, 0);
            this.btDelete._Tooltip = "Eliminar formato";
            this.btDelete.Dock = DockStyle.Fill;
            this.btDelete.Font = new Font("Segoe UI", 9.5F);
            this.btDelete.Location = new Point(0, 0);
            this.btDelete.Name = "btDelete";
            this.btDelete.Size = new Size(34, 24);
            this.btDelete.TabIndex = 0;
            this.btDelete.UseVisualStyleBackColor = true;
            this.btDelete.Click += new EventHandler(this.btDelete_Click);
            // 
            // ewpanel2
            // 
            this.ewpanel2.Controls.Add(this.btNueva);
            this.ewpanel2.Dock = DockStyle.Fill;
            this.ewpanel2.Font = new Font("Segoe UI", 9.5F);
            this.ewpanel2.Location = new Point(283, 3);
            this.ewpanel2.Name = "ewpanel2";
            this.ewpanel2.Size = new Size(34, 24);
            this.ewpanel2.TabIndex = 1;
            // 
            // btNueva
            // 
            this.btNueva._Localizacion = LocalizacionOpcion.Bottom;
            this.btNueva._PropiedadesDeEstilos._ColorUnderlineEntering = Color.FromArgb(88, 192, 163);
            this.btNueva._PropiedadesDeEstilos._ColorUnderlineSelected = Color.FromArgb(0, 130, 0);
            this.btNueva._Tooltip = "Nuevo formato";
            this.btNueva.Dock = DockStyle.Fill;
            this.btNueva.Font = new Font("Segoe UI", 9.5F);
            this.btNueva.Location = new Point(0, 0);
            this.btNueva.Name = "btNueva";
            this.btNueva.Size = new Size(34, 24);
            this.btNueva.TabIndex = 0;
            this.btNueva.UseVisualStyleBackColor = true;
            this.btNueva.Click += new EventHandler(this.btNueva_Click);
            // 
            // ewpanel1
            // 
            this.ewpanel1.Controls.Add(this.lblPlantilla);
            this.ewpanel1.Controls.Add(this.cmbFormatos);
            this.ewpanel1.Font = new Font("Segoe UI", 9.5F);
            this.ewpanel1.Location = new Point(3, 3);
            this.ewpanel1.Name = "ewpanel1";
            this.ewpanel1.Size = new Size(274, 24);
            this.ewpanel1.TabIndex = 0;
            // 
            // lblPlantilla
            // 
            this.lblPlantilla._Localizacion = LocalizacionOpcion.Bottom;
            this.lblPlantilla.Font = new Font("Segoe UI", 9.5F);
            this.lblPlantilla.Location = new Point(0, 2);
            this.lblPlantilla.Name = "lblPlantilla";
            this.lblPlantilla.Size = new Size(76, 21);
            this.lblPlantilla.TabIndex = 2;
            this.lblPlantilla.Text = "Plantilla:";
            // 
            // cmbFormatos
            // 
            this.cmbFormatos._DescripcionError = "";
            this.cmbFormatos._DescripcionOpcional = null;
            this.cmbFormatos._EditMode = false;
            this.cmbFormatos._ErrorValidation = false;
            this.cmbFormatos._EsOpcionalConfigUser = false;
            this.cmbFormatos._Localizacion = LocalizacionOpcion.Bottom;
            this.cmbFormatos._PermitirConfigUser = true;
            this.cmbFormatos._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = SystemColors.Window;
            this.cmbFormatos._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = SystemColors.ControlText;
            this.cmbFormatos._UsuarioPermiteConfigUser = false;
            this.cmbFormatos.BackColor = SystemColors.Window;
            this.cmbFormatos.DisplayMember = "_Nombre";
            this.cmbFormatos.Dock = DockStyle.Right;
            this.cmbFormatos.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbFormatos.Font = new Font("Segoe UI", 9.5F);
            this.cmbFormatos.ForeColor = SystemColors.ControlText;
            this.cmbFormatos.FormattingEnabled = true;
            this.cmbFormatos.Location = new Point(80, 0);
            this.cmbFormatos.Name = "cmbFormatos";
            this.cmbFormatos.Size = new Size(194, 24);
            this.cmbFormatos.TabIndex = 0;
            this.cmbFormatos.SelectedIndexChanged += new EventHandler(this.cmbFormatos_SelectedIndexChanged);
            // 
            // ewpanel4
            // 
            this.ewpanel4.Controls.Add(this.btProp);
            this.ewpanel4.Dock = DockStyle.Fill;
            this.ewpanel4.Font = new Font("Segoe UI", 9.5F);
            this.ewpanel4.Location = new Point(363, 3);
            this.ewpanel4.Name = "ewpanel4";
            this.ewpanel4.Size = new Size(34, 24);
            this.ewpanel4.TabIndex = 5;
            // 
            // btProp
            // 
            this.btProp._Localizacion = LocalizacionOpcion.Bottom;
            this.btProp._PropiedadesDeEstilos._ColorUnderlineEntering = Color.FromArgb(88, 192, 163);
            this.btProp._PropiedadesDeEstilos._ColorUnderlineSelected = Color.FromArgb(0, 130, 0);
            this.btProp._Tooltip = "Propiedades del formato";
            this.btProp.Dock = DockStyle.Fill;
            this.btProp.Font = new Font("Segoe UI", 9.5F);
            this.btProp.Location = new Point(0, 0);
            this.btProp.Name = "btProp";
            this.btProp.Size = new Size(34, 24);
            this.btProp.TabIndex = 0;
            this.btProp.UseVisualStyleBackColor = true;
            this.btProp.Click += new EventHandler(this.btProp_Click);
            // 
            // Etiquetas
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.Controls.Add(this.ewtablelayoutpanel1);
            this.Name = "Etiquetas";
            this.Size = new Size(445, 61);
            this.ewpanel5.ResumeLayout(false);
            this.ewtablelayoutpanel1.ResumeLayout(false);
            this.ewPanelPrint.ResumeLayout(false);
            this.ewpanel3.ResumeLayout(false);
            this.ewpanel2.ResumeLayout(false);
            this.ewpanel1.ResumeLayout(false);
            this.ewpanel4.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
