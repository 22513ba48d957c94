/*
 * Collects a code, name, family and tax type for a new article and turns the document lines handed
 * in through _Lineas into that article's escandallo. Four string properties back two-way bindings
 * that Crear_Bindings attaches to the controls when the form is first shown, so the Accept handler
 * reads the typed values from the backing fields rather than from the controls. On Accept, empty
 * fields or an empty line list stop the process; otherwise, if no article with that code exists,
 * the article is saved first and then one escandallo entry per line is saved. The caller must fill
 * _Lineas before the user presses Accept.
 */
using brinoria.articulo;
using static brinoria.docsven.Docsven;
using brinoria.@global;
using brinoria.@global.Diccionarios;
using brinoria.objetos;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Diccionarios = brinoria.@global.Diccionarios;

namespace brinoria.formul.Forms
{
    /// <summary> frm Crear Escandallo </summary>
    public partial class frmCrearEscandallo : FormSatelite, INotifyPropertyChanged
    {
        /// <summary>
        /// All four start as empty strings, so a field the user never touches fails the
        /// IsNullOrWhiteSpace check on Accept.
        /// </summary>
        private string _cCodigoArticulo = "", _cNombreArticulo = "", _cCodigoFamilia = "", _cCodigoTipoIva = "";
        private List<IDocVentaLin> _lisLineas = new List<IDocVentaLin>();
        private Articulo _oArticulo;

        public string _CodigoArticulo
        {
            get { return _cCodigoArticulo; }
            set
            {
                // PropertyChanged is raised only when the value actually differs, so assigning the
                // same string again notifies no subscriber.
                if (_cCodigoArticulo != value)
                {
                    _cCodigoArticulo = value;
                    NotifyPropertyChanged("_CodigoArticulo");
                }
            }
        }

        public string _NombreArticulo
        {
            get { return _cNombreArticulo; }
            set
            {
                if (_cNombreArticulo != value)
                {
                    _cNombreArticulo = value;
                    NotifyPropertyChanged("_NombreArticulo");
                }
            }
        }

        public string _CodigoFamilia
        {
            get { return _cCodigoFamilia; }
            set
            {
                if (_cCodigoFamilia != value)
                {
                    _cCodigoFamilia = value;
                    NotifyPropertyChanged("_CodigoFamilia");
                }
            }
        }

        public string _CodigoTipoIva
        {
            get { return _cCodigoTipoIva; }
            set
            {
                if (_cCodigoTipoIva != value)
                {
                    _cCodigoTipoIva = value;
                    NotifyPropertyChanged("_CodigoTipoIva");
                }
            }
        }

        /// <summary>
        /// The list is kept by reference as given; a null assignment is tolerated because Accept
        /// checks for null before iterating.
        /// </summary>
        public List<IDocVentaLin> _Lineas
        {
            get { return _lisLineas; }
            set { _lisLineas = value; }
        }

        /// <summary> Constructor por defecto </summary>
        public frmCrearEscandallo()
        {
            InitializeComponent();
            // Must run after InitializeComponent because it moves designer-created buttons and
            // sets lengths on designer-created text boxes.
            Preparar_Formulario();
        }

        /// <summary> Preparar formulario </summary>
        private void Preparar_Formulario()
        {
            this.Text = "Creación del artículo con escandallo";
            _Pantalla = "CREARTESC";

            // Crear panel para los botones y añadirlo al panel principal
            ewFlowLayoutPanel oPanelBotones = new ewFlowLayoutPanel();
            oPanelBotones.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            oPanelBotones.AutoSize = true;
            oPanelBotones.FlowDirection = FlowDirection.RightToLeft;
            oPanelBotones.Dock = DockStyle.Right;
            oPanelBotones.Padding = new Padding(0, 10, 0, 0);
            oPanelBotones.Margin = new Padding(0, 0, 0, 0);
            oPanelBotones.Controls.Add(btSalir1);
            oPanelBotones.Controls.Add(btDocCancelar1);
            oPanelBotones.Controls.Add(btDocAceptar1);
            _oFlowPpal.Controls.Add(oPanelBotones);

            this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.AutoSize = true;

            MaximizeBox = false;
            MinimizeBox = false;
            FormBorderStyle = FormBorderStyle.FixedSingle;

            _MenuOpcionesBoton = false;

            // Lengths come from the global field-length lookup so the typed code and name cannot
            // exceed what those article fields allow.
            int iwn_articulo = EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_articulo);
            int iwn_nombrearticulo = EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_nombrearticulo);

            txtCodigoArt.MaxLength = iwn_articulo;
            txtNombreArt.MaxLength = iwn_nombrearticulo;
        }

        /// <summary> OnShown. Crear bindings </summary>
        /// <param name="e"></param>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // Bindings are created only after the base OnShown has run, not in the constructor.
            Crear_Bindings();
        }

        /// <summary>
        /// On the first call each control gets a binding with formatting enabled, which updates the
        /// property on validation by default. If a binding for that control property already
        /// exists, ReadValue pushes the current property value back into the control instead of
        /// adding a duplicate binding. The else branches read DataBindings[0], which is the binding
        /// added here only while it is the control's first binding.
        /// </summary>
        private void Crear_Bindings()
        {
            if (txtCodigoArt.DataBindings["Text"] is null)
            {
                txtCodigoArt.DataBindings.Add("Text",
                    this,
                    "_CodigoArticulo",
                    true);
            }
            else
            {
                txtCodigoArt.DataBindings[0].ReadValue();
            }

            if (txtNombreArt.DataBindings["Text"] is null)
            {
                txtNombreArt.DataBindings.Add("Text",
                    this,
                    "_NombreArticulo",
                    true);
            }
            else
            {
                txtNombreArt.DataBindings[0].ReadValue();
            }

            if (txtFamilia1.DataBindings["_CODIGO"] is null)
            {
                txtFamilia1.DataBindings.Add("_CODIGO",
                    this,
                    "_CodigoFamilia",
                    true);
            }
            else
            {
                txtFamilia1.DataBindings[0].ReadValue();
            }

            if (txtTipoIva1.DataBindings["_CODIGO"] is null)
            {
                txtTipoIva1.DataBindings.Add("_CODIGO",
                    this,
                    "_CodigoTipoIva",
                    true);
            }
            else
            {
                txtTipoIva1.DataBindings[0].ReadValue();
            }
        }

        /// <summary>  INotifyPropertyChanged implementation </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>  called to notify that a property was changed </summary>
        /// <param name="tcNombrePropiedad"> The name of the proprierty changed </param>
        private void NotifyPropertyChanged(string tcNombrePropiedad)
        {
            // if there are any objects subscribing to this event notify them that the property has changed
            if (!(this.PropertyChanged is null))
            {
                // Bound controls subscribe here; this is how a property set in code reaches
                // txtCodigoArt, txtNombreArt, txtFamilia1 and txtTipoIva1.
                this.PropertyChanged(this, new PropertyChangedEventArgs(tcNombrePropiedad));
            }
        }

        /// <summary> Evento Click del botón "Aceptar" </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btDocAceptar1_Click(object sender, EventArgs e)
        {
            bool fbok = false;

            // Any one of the four values blank or whitespace ends the click here with nothing
            // created, and the form's DialogResult is taken from the message box call.
            if (string.IsNullOrWhiteSpace(_cCodigoArticulo)
                || string.IsNullOrWhiteSpace(_cCodigoFamilia)
                || string.IsNullOrWhiteSpace(_cCodigoTipoIva)
                || string.IsNullOrWhiteSpace(_cNombreArticulo))
            {
                this.DialogResult = _MessageBox("Todos los campos deben estar informados para realizar esta operación.",
                    MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1, DialogResult.None);
                return;
            }

            // A null or empty line list also stops here, before any article is created.
            if (this._lisLineas is null || this._lisLineas.Count < 1)
            {
                this.DialogResult = _MessageBox("No hay lineas válidas para actuar como escandallo.",
                    MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1, DialogResult.None);
                fbok = false;
                return;
            }

            // Only the code is supplied to the constructor; the two other arguments are empty
            // strings, and _Existe_Registro decides whether the code is already in use.
            _oArticulo = new Articulo(_cCodigoArticulo, string.Empty, string.Empty);

            if (!_oArticulo._Existe_Registro())
            {
                _oArticulo._Nombre = _cNombreArticulo;
                _oArticulo._Tipo_Iva = _cCodigoTipoIva;
                _oArticulo._Familia = _cCodigoFamilia;

                // The article is saved before its escandallo list is built under the same code.
                _oArticulo._Save();

                // The list is loaded for the new code, and each document line adds one component
                // copying article, definition, price and units; three lines, for example, give
                // three components. The whole list is saved once after the loop.
                Articulo.Escandallos _oListaEscandallos = new Articulo.Escandallos(_cCodigoArticulo);
                _oListaEscandallos._Load();

                foreach (IDocVentaLin oLinea in _lisLineas)
                {
                    Articulo.Escandallos.Escandallo _oEscandallo = _oListaEscandallos._NewItem();
                    _oEscandallo._Componente = oLinea._Articulo;
                    _oEscandallo._Nombre = oLinea._Definicion;
                    _oEscandallo._Pvp = oLinea._Precio;
                    _oEscandallo._Unidades = oLinea._Unidades;
                }

                _oListaEscandallos._Save();
                fbok = true;
            }
            else
            {
                // An existing article stops the process without saving anything, and DialogResult
                // is left untouched by this branch.
                _MessageBox("El artículo con escandallo propuesto ya existe.",
                    MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1, DialogResult.None);
                fbok = false;
                return;
            }

            if (!fbok)
            {
                this.DialogResult = DialogResult.None;
                return;
            }

            // The confirmation shows the trimmed article code, and the form's DialogResult comes
            // from this call, which is given DialogResult.OK as its last argument.
            this.DialogResult = _MessageBox("Se ha generado el artículo " + _oArticulo._Codigo.Trim(),
                 MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, DialogResult.OK);

            // The form is closed only if it is not already disposed.
            if (!this.IsDisposed) { this.Close(); }
        }

        private void btDocCancelar1_Click(object sender, EventArgs e)
        {
            // Cancel closes the form without saving any of the entered values.
            this.Close();
        }
    }
}
