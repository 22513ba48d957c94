/*
 * Maintenance form for a Vendedor record. It binds the entity's fields to the General,
 * Observaciones and Comisiones tabs and locks or unlocks them from the entity's state. It also
 * keeps postal code, town and province in step. The _Torbetro flag picks one of two layouts: coded
 * town and province combos bound to _PoblacERP and _ProvinERP, or free-text boxes bound to
 * _Poblacion and _Provincia. The postal-code handlers fill whichever pair is in use and do nothing
 * while a record is only being shown. A photo path is checked on disk and previewed, a
 * context-menu entry copies the current commission lines onto other vendedores picked in a
 * browser, and the form stays transparent from OnLoad until a timer started in OnShown finds it
 * visible.
 */
using System;
using System.Drawing.Imaging;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Linq;
using System.Collections.Generic;
using System.Drawing;
using brinoria.db;
using brinoria.ewbase;
using brinoria.@global;
using brinoria.objetos;
using brinoria.txtbox.UserControls;
using brinoria.formul;
using brinoria.formul.Forms;
using brinoria.functions;
using brinoria.images.Properties;
using brinoria.interficies;

namespace brinoria.cliente.Forms
{
    public partial class frmVendedor : FormMante
    {
        /// <summary>
        /// This browse button is never placed on the form. The "Copiar comisiones" menu entry
        /// clicks it from code to pick the target vendedores, with multiple selection turned on in
        /// both constructors.
        /// </summary>
        private botones.btBrowVendedor btBrowVendedor1 = new brinoria.botones.btBrowVendedor();
        /// <summary>
        /// True only while _Binding runs. txtCodPos__CodigoDiccionario_Establecido uses it to
        /// ignore dictionary events that arrive during rebinding in the _Torbetro layout.
        /// </summary>
        private bool _bBinding = false;
        /// <summary>
        /// Created in OnLoad and started in OnShown, both only outside design mode and profile
        /// editing; otherwise it stays null and is never touched.
        /// </summary>
        private System.Windows.Forms.Timer _oTimerCargaPantalla;

        public frmVendedor()
        {
            InitializeComponent();
            // The placeholder picture is scaled to the picture box, and the view button stays
            // disabled until txtFoto_TextChanged finds an existing file.
            ewImage.Image = FUNCTIONS._RedimensionarImagen(Resources.picture_no_available, ewImage.Height, ewImage.Width);
            btShowImg.Image = Resources.search_16;
            btShowImg.Enabled = false;
            _ewMante = new Vendedor();
            this._Relleno = '0';
            btBrowVendedor1._Seleccion_Multiple = true;
        }

        /// <summary>
        /// Edits the given entity instead of a new one. Unlike the parameterless constructor, it
        /// does not disable btShowImg here.
        /// </summary>
        public frmVendedor(Vendedor toVendedor)
        {
            InitializeComponent();
            ewImage.Image = FUNCTIONS._RedimensionarImagen(Resources.picture_no_available, ewImage.Height, ewImage.Width);
            btShowImg.Image = Resources.search_16;
            _ewMante = toVendedor;
            this._Relleno = '0';
            btBrowVendedor1._Seleccion_Multiple = true;
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // This is the same condition OnLoad uses to create the timer, and Load always comes
            // before Shown, so the timer exists here. base.OnShown raises Shown, so
            // frmVendedor_Shown has already run by this point.
            if (!DesignMode && !EW_GLOBAL._EdicionPerfiles)
            {
                _oTimerCargaPantalla.Enabled = true;
                // A 1 ms interval makes the first tick arrive as soon as the message loop is free
                // after the form is shown.
                _oTimerCargaPantalla.Interval = 1;
                _oTimerCargaPantalla.Tick += new EventHandler(timerCargaPantalla_Tick);
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            // base.OnLoad raises Load, so frmVendedor_Load has already set the layout's
            // visibilities before these lines run.
            base.OnLoad(e);
            if (_Torbetro)
            {
                cmbPoblacion._Tipo_Visual = ewtxtcodlabel._Tipos_Visuales.Combo;
                cmbProvincia._Tipo_Visual = ewtxtcodlabel._Tipos_Visuales.Combo;
                this.ewtextboxCodigo._SoloNumeros = true;
            }
            if (this._ewMante != null)
            {
                Vendedor.Comisiones loComisiones = ((Vendedor)_ewMante)._Comisiones;
                // The grid is attached only once, so an entity passed to the constructor that
                // already has a grid keeps it.
                if (loComisiones._Grid == null)
                {
                    loComisiones._Grid = mtgComisiones;
                }
            }
            // configuración del timer que controla la aparición de la pantalla
            if (!this.DesignMode && !EW_GLOBAL._EdicionPerfiles)
            {
                // The form starts invisible; timerCargaPantalla_Tick makes it opaque once it is
                // visible.
                this.Opacity = 0;
                this._oTimerCargaPantalla = new System.Windows.Forms.Timer();
                this._oTimerCargaPantalla.Enabled = false;
            }
        }

        /// <summary>
        /// Guarda el _DelegaERP por defecto con el valor de wc_delegacion, si esa variable está definida.
        /// </summary>
        protected override void _Nuevo()
        {
            base._Nuevo();
            // When the variable is set, its value is trimmed, so " 02 " becomes "02"; when it is
            // missing, _DelegaERP is set to an empty string.
            string wsDelega = EW_GLOBAL._GetVariable("wc_delegacion") != null ? EW_GLOBAL._GetVariable("wc_delegacion").ToString().Trim() : "";
            ((Vendedor)_ewMante)._DelegaERP = wsDelega;
        }

        protected override void _PrepararImagenesOpciones()
        {
            // The keys are the tab page names from the designer, so renaming a tab page needs the
            // matching key changed here.
            _ImagenesOpciones.Add("tpGeneral", brinoria.images.Properties.Resources.general);
            _ImagenesOpciones.Add("tpComisiones", brinoria.images.Properties.Resources.Comisiones_32x32);
            _ImagenesOpciones.Add("tpPagina2", brinoria.images.Properties.Resources.observa_24x24);
            _ImagenesOpciones.Add("tpModulos", brinoria.images.Properties.Resources.add_ons);
            base._PrepararImagenesOpciones();
        }

        protected override void _Binding()
        {
            _bBinding = true;
            base._Binding();
            // Each control's bindings are cleared first so _Binding can run again for another
            // record, because WinForms throws when a second binding targets the same control
            // property.
            txtFoto.DataBindings.Clear();
            txtFoto.DataBindings.Add("Text", _ewMante, "_Foto");
            txtComision.DataBindings.Clear();
            txtComision.DataBindings.Add("Text", _ewMante, "_ComisionTPC");
            txtDireccion.DataBindings.Clear();
            txtDireccion.DataBindings.Add("Text", _ewMante, "_Direccion");

            txtCodPos.DataBindings.Clear();
            txtCodPos.DataBindings.Add("_Codigo", _ewMante, "_CPostal");

            // With _Torbetro, town and province are bound as codes on the combos. Otherwise they are
            // bound as free text, with lengths taken from the field definitions.
            if (_Torbetro)
            {
                // In this layout the code box, made numeric-only in OnLoad, takes at most 9
                // characters.
                ewtextboxCodigo.MaxLength = 9;
                cmbPoblacion.DataBindings.Clear();
                cmbPoblacion.DataBindings.Add("_Codigo", _ewMante, "_PoblacERP");
                cmbProvincia.DataBindings.Clear();
                cmbProvincia.DataBindings.Add("_Codigo", _ewMante, "_ProvinERP");
            }
            else
            {
                txtPoblacion.DataBindings.Clear();
                txtPoblacion.DataBindings.Add("Text", _ewMante, "_Poblacion");
                // In the free-text layout, maximum lengths come from the entity's field sizes
                // rather than from the designer.
                txtPoblacion.MaxLength = _ewMante._GetMaxLength("_POBLACION");
                txtProvincia.DataBindings.Clear();
                txtProvincia.DataBindings.Add("Text", _ewMante, "_Provincia");
                txtProvincia.MaxLength = _ewMante._GetMaxLength("_PROVINCIA");
            }
            txtTelefono.DataBindings.Clear();
            txtTelefono.DataBindings.Add("Text", _ewMante, "_Telefono");
            txtTelefono.MaxLength = _ewMante._GetMaxLength("_TELEFON");
            txtMovil.DataBindings.Clear();
            txtMovil.DataBindings.Add("Text", _ewMante, "_Movil");
            txtMovil.MaxLength = _ewMante._GetMaxLength("_MOBIL");
            txtFAX.DataBindings.Clear();
            txtFAX.DataBindings.Add("Text", _ewMante, "_Fax");
            txtFAX.MaxLength = _ewMante._GetMaxLength("_FAX");
            txtDNI.DataBindings.Clear();
            txtDNI.DataBindings.Add("Text", _ewMante, "_DNI");
            txtDNI.MaxLength = _ewMante._GetMaxLength("_DNI");
            txtPaises.DataBindings.Clear();
            txtPaises.DataBindings.Add("_Codigo", _ewMante, "_Pais");

            txtEmpresa.DataBindings.Clear();
            txtEmpresa.DataBindings.Add("Text", _ewMante, "_Empresa");
            txtEmpresa.MaxLength = _ewMante._GetMaxLength("_EMPRESA");
            txtMatricula.DataBindings.Clear();
            txtMatricula.DataBindings.Add("Text", _ewMante, "_Matricula");
            txtEmail.DataBindings.Clear();
            txtEmail.DataBindings.Add("Text", _ewMante, "_Email");
            txtObservaciones.DataBindings.Clear();
            txtObservaciones.DataBindings.Add("Text", _ewMante, "_Observa");
            ckRepercusion.DataBindings.Clear();
            ckRepercusion.DataBindings.Add("Checked", _ewMante, "_ComDto");
            ckVentas0.DataBindings.Clear();
            ckVentas0.DataBindings.Add("Checked", _ewMante, "_MenosComi");

            txtClavePedidoOnline.DataBindings.Clear();
            txtClavePedidoOnline.DataBindings.Add("Text", _ewMante, "_ClavePOL");
            txtClavePedidoOnline.MaxLength = _ewMante._GetMaxLength("_CLAVEPOL");
            // _bBinding is cleared only after the add-ons tab has been bound as well.
            bindingSelectedTabAddons();
            _bBinding = false;
        }

        protected override void _BloquearControles()
        {
            base._BloquearControles();
            bool lbBloquear = false;
            // Only MostrandoRegistro locks the controls. Any state not listed, such as
            // EsperandoCodigo, leaves lbBloquear false.
            switch (_ewMante._Estado)
            {
                case ewMante._EstadosMantenimiento.MostrandoRegistro:
                    lbBloquear = true;
                    break;
                case ewMante._EstadosMantenimiento.EditandoRegistro:
                case ewMante._EstadosMantenimiento.EntrandoNuevo:
                    lbBloquear = false;
                    break;
            }

            this.txtFoto.ReadOnly = lbBloquear;
            // The percentage box is made both disabled and read-only.
            this.txtComision.Enabled = !lbBloquear;
            this.txtComision.ReadOnly = lbBloquear;
            this.txtDireccion.ReadOnly = lbBloquear;
            this.txtCodPos._ReadOnly = lbBloquear;
            this.txtPoblacion.ReadOnly = lbBloquear;
            this.txtProvincia.ReadOnly = lbBloquear;
            this.cmbPoblacion._ReadOnly = lbBloquear;
            this.cmbProvincia._ReadOnly = lbBloquear;
            this.txtTelefono.ReadOnly = lbBloquear;
            this.txtMovil.ReadOnly = lbBloquear;
            this.txtFAX.ReadOnly = lbBloquear;
            this.txtDNI.ReadOnly = lbBloquear;
            this.txtPaises._ReadOnly = lbBloquear;
            this.txtEmpresa.ReadOnly = lbBloquear;
            this.txtMatricula.ReadOnly = lbBloquear;
            this.txtEmail.ReadOnly = lbBloquear;
            this.txtClavePedidoOnline.ReadOnly = lbBloquear;
            this.txtObservaciones.ReadOnly = lbBloquear;
            this.ckRepercusion.Enabled = !lbBloquear;
            this.ckVentas0.Enabled = !lbBloquear;

            // This overrides what txtFoto_TextChanged chose, so while a record is only being shown
            // the view button is off even when the photo file exists.
            this.btShowImg.Enabled = !lbBloquear;
            this.btFileOpen.Enabled = !lbBloquear;

            mtgComisiones._ReadOnly = lbBloquear;
            bloquearControlesTabControlAddons(lbBloquear);
            // The entry is found by the Name given in _PrepararMenu, so copying commissions is
            // offered only while editing or entering a new record.
            _MenuContext_OpcProc.Items["copiarcomisiones"].Enabled = !lbBloquear;
        }

        /// <summary>
        /// Keeps ticking while the form is not yet visible. Form clamps Opacity to 1.0, so 100
        /// makes it fully opaque.
        /// </summary>
        private void timerCargaPantalla_Tick(object sender, EventArgs e)
        {
            // muestra la pantalla ya realizada la inicialización
            if (this.Visible)
            {
                ((System.Windows.Forms.Timer)sender).Enabled = false;
                this.Opacity = 100;
            }
        }

        private void loComisiones__Error_Validar_Comision(string tcErrorMessage)
        {
            // Reports a commission validation message in an error box with only an OK button.
            _MessageBox(tcErrorMessage, "Validar comisión", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
        }

        private string Filtro_para_Imagenes()
        {
            StringBuilder lcFiltroCompleto = new StringBuilder();
            StringBuilder lcFiltroIndividual;
            string lcSeparadorBasic = "";
            string FILTER_ALL_IMAGES = "Todo tipo de imagenes";
            ImageCodecInfo[] lOImageCodecInfo = ImageCodecInfo.GetImageEncoders();
            Dictionary<string, string> lOFiltros = new Dictionary<string, string>();

            foreach (ImageCodecInfo licc in lOImageCodecInfo)
            {
                lcFiltroCompleto.Append(lcSeparadorBasic);
                lcFiltroCompleto.Append(licc.FilenameExtension);
                lcSeparadorBasic = ";";
                // The key repeats the description and the extension, so two encoders with the same
                // pair would make Add throw.
                lOFiltros.Add(String.Format("{0} Archivos: ({1})", licc.FormatDescription, licc.FilenameExtension), licc.FilenameExtension);
            }

            lcFiltroIndividual = new StringBuilder();
            if (lcFiltroCompleto.Length > 0)
            {
                lcFiltroIndividual.AppendFormat("{0}|{1}", FILTER_ALL_IMAGES, lcFiltroCompleto.ToString());
            }

            foreach (KeyValuePair<string, string> item in lOFiltros)
            {
                lcFiltroIndividual.AppendFormat("|{0}|{1}", item.Key, item.Value);
            }
            return lcFiltroIndividual.ToString();
        }

        private void btFileOpen_Click(object sender, EventArgs e)
        {
            // The filter is rebuilt on each click. Writing txtFoto.Text below fires
            // txtFoto_TextChanged, which checks the file and updates the preview.
            openFileDialog.Filter = Filtro_para_Imagenes();
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                txtFoto.Text = openFileDialog.FileName;
            }
        }

        private void ewShowImage_Click(object sender, EventArgs e)
        {
            frmArtFoto loArtFoto = new frmArtFoto();
            // Shows whatever path is currently in the box in a modal viewer.
            loArtFoto._ShowImage(txtFoto.Text);
            loArtFoto._ShowDialog();
        }

        /// <summary>
        /// Runs on every edit of the box and also when binding writes the stored path into it. A
        /// stored path whose file is missing is therefore replaced by an empty string on the
        /// entity.
        /// </summary>
        private void txtFoto_TextChanged(object sender, EventArgs e)
        {
            string lcFotoPath = txtFoto.Text;
            // A null or empty path counts as missing without touching the disk.
            bool lbFotoExiste = !string.IsNullOrEmpty(lcFotoPath) ? File.Exists(lcFotoPath) : false;
            if (lbFotoExiste)
            {
                ((Vendedor)_ewMante)._Foto = lcFotoPath;
                btShowImg.Enabled = true;
                // An existing file is loaded and scaled to the picture box's height and width.
                ewImage.Image = FUNCTIONS._RedimensionarImagen(Image.FromFile(lcFotoPath), ewImage.Height, ewImage.Width);
            }
            else
            {
                ((Vendedor)_ewMante)._Foto = string.Empty;
                btShowImg.Enabled = false;
                ewImage.Image = FUNCTIONS._RedimensionarImagen(Resources.picture_no_available, ewImage.Height, ewImage.Width);
            }
        }

        private void frmVendedor_Load(object sender, EventArgs e)
        {//Estas propiedades se asignan a los controles en tiempo de ejecución, que es donde se sabe con certeza en qué tipo de producto se ejecuta la pantalla

            // The text boxes and the combos for town and province are never visible at the same
            // time. Only one pair is shown, depending on _Torbetro.
            this.txtPoblacion.Visible = this.txtProvincia.Visible = !_Torbetro;

            // Only the label is hidden here; frmVendedor_Shown also hides the text box when
            // wl_sage50 is set.
            lblClavePedidoOnline.Visible = false;

            this.cmbPoblacion.Visible = this.cmbProvincia.Visible = _Torbetro;

            this.cmbPoblacion._Mostrar_Mante = this.cmbProvincia._Mostrar_Mante = false;
        }

        /// <summary>
        /// Example: the code "08019" stores "08019" in _PoblacERP and "08" in both _ProvinERP and
        /// the province combo. A code of one or two characters leaves the province as it is, and an
        /// empty code or a shown record changes nothing.
        /// </summary>
        private void cmbPoblacion__Codigo_Cambiado()
        {
            Vendedor loVendedor = (Vendedor)_ewMante;

            if (!string.IsNullOrEmpty(cmbPoblacion._Codigo) && _ewMante._Estado != ewMante._EstadosMantenimiento.MostrandoRegistro)
            {
                loVendedor._PoblacERP = cmbPoblacion._Codigo;
                if (cmbPoblacion._Codigo.Length > 2)
                {
                    loVendedor._ProvinERP = cmbPoblacion._Codigo.Substring(0, 2);
                    cmbProvincia._Codigo = loVendedor._ProvinERP;
                }
            }
        }

        private void txtCodPos__Browser_Click_After(bool tlAceptar)
        {
            // While a record is only being shown, a browser selection writes nothing.
            if (_ewMante._Estado == ewMante._EstadosMantenimiento.MostrandoRegistro)
            {
                return;
            }

            if (tlAceptar)
            {
                // On accept, the selected row's CODIGO replaces the code. The Visible checks tell
                // the layouts apart, because frmVendedor_Load shows the text boxes only without
                // _Torbetro. A cancelled browser changes nothing.
                this.txtCodPos._Codigo = this.txtCodPos._CodigosDiccionario["CODIGO"].ToString();

                if (this.txtPoblacion.Visible)
                {
                    this.txtPoblacion.Text = this.txtCodPos._CodigosDiccionario["POBLACION"].ToString();
                    // The town is written to both the box and the entity's POBLACION field; the
                    // province is handled the same way below.
                    this._ewMante._Campo("POBLACION", this.txtPoblacion.Text);
                }

                if (this.txtProvincia.Visible)
                {
                    this.txtProvincia.Text = this.txtCodPos._CodigosDiccionario["PROVINCIA"].ToString();
                    this._ewMante._Campo("PROVINCIA", this.txtProvincia.Text);
                }
            }
        }

        private void txtCodPos__Codigo_Cambiado()
        {
            if (_ewMante._Estado == ewMante._EstadosMantenimiento.MostrandoRegistro)
            {
                return;
            }

            //soluciona el problema de que no actualiza los decodes en aquellos cliente que utilicen tab order
            CPostal loCPostal = new CPostal(txtCodPos._Codigo, "00000");
            // Nothing changes when no postal code record matches the code.
            loCPostal._Load();
            if (loCPostal._Existe_Registro())
            {
                if (_Torbetro)
                {
                    // In the _Torbetro layout, the town combo takes the postal code record's coded
                    // town.
                    cmbPoblacion._Codigo = loCPostal._PoblacERP;
                }
                else
                {
                    ((Vendedor)_ewMante)._Poblacion = loCPostal._Poblacion;
                    ((Vendedor)_ewMante)._Provincia = loCPostal._Provincia;
                    // The entity is written first, then ReadValue pulls the new values into the
                    // bound boxes.
                    ActualizarControlVisualConValorDeNegocio(txtPoblacion);
                    ActualizarControlVisualConValorDeNegocio(txtProvincia);
                }
            }
        }

        /// <summary>
        /// Refreshes only the control's first binding from its data source. A control with no
        /// bindings, such as the town and province boxes in the _Torbetro layout, is left alone.
        /// </summary>
        private void ActualizarControlVisualConValorDeNegocio(Control toControl)
        {
            if (toControl.DataBindings.Count > 0)
            {
                toControl.DataBindings[0].ReadValue();
            }
        }

        /// <summary>
        /// Reached from the "Copiar comisiones" menu entry. The browse button's click lets the user
        /// pick target vendedores, and after a Yes each target's commission lines are replaced by
        /// the current ones.
        /// </summary>
        private void btBrowVendedor1_Click(object sender, EventArgs e)
        {
            btBrowVendedor1.PerformClick();
            if (btBrowVendedor1._Codigo_List != null)
            {
                Vendedor loVendedorDestino;
                Dictionary<string, object> loVendedoresSelec = btBrowVendedor1._Codigo_List;
                if (loVendedoresSelec.Count > 0)
                {
                    string wMSGTexto = String.Format("Este proceso borrará las comisiones especiales de los {0} vendedores seleccionados y", Environment.NewLine);
                    wMSGTexto += " copiará las del vendedor actual.";
                    wMSGTexto += String.Format("{0}{0}", Environment.NewLine);
                    wMSGTexto += " ¿ Desea continuar con el proceso de copiar comisiones especiales ?";

                    // The default button and the fallback result are both No, so pressing Enter
                    // does not start the copy.
                    DialogResult loRes = _MessageBox(wMSGTexto, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2, DialogResult.No);
                    if (loRes == DialogResult.Yes)
                    {
                        // FORZAR GRABAR COMISIONES POR SI SE HAN HECHO MODIFICACIONES
                        ((Vendedor)_ewMante)._Comisiones._Save();
                        // The current vendedor's lines are reloaded after each target, because the
                        // inner loop rewrote their _Vendedor to the target's code.
                        foreach (string wcVendedor in loVendedoresSelec.Keys)
                        {
                            loVendedorDestino = new Vendedor(wcVendedor);
                            // Each target's lines are deleted before copying, so the target ends
                            // up with exactly the current lines.
                            loVendedorDestino._Comisiones._Delete();
                            foreach (Vendedor.Comisiones.Comision wComision in ((Vendedor)_ewMante)._Comisiones._Items)
                            {
                                wComision._Vendedor = wcVendedor;
                                loVendedorDestino._Comisiones._SaveItem(wComision);
                            }
                            ((Vendedor)_ewMante)._Comisiones._Load();
                        }
                    }
                    // The selection is emptied whether the user answered Yes or No, so the next
                    // copy starts from a fresh pick.
                    btBrowVendedor1._Codigo_List.Clear();
                }
            }
        }

        private void txtCodPos__CodigoDiccionario_Establecido()
        {
            if (_ewMante._Estado == ewMante._EstadosMantenimiento.MostrandoRegistro)
            {
                return;
            }

            if (_Torbetro)
            {
                // Dictionary events that arrive while _Binding runs are ignored, so rebinding does
                // not overwrite the coded town and province.
                if (_bBinding)
                {
                    return;
                }

                Vendedor loVendedor = (Vendedor)_ewMante;

                string wcPoblacion = this.txtCodPos._CodigosDiccionario["POBLACION"].ToString();
                // The lookup gives the CODIGO of the municipality named as the postal code's town,
                // and that code is stored; the combo text takes the town only when one is found.
                string wcNombrePob = DB.SQLValor("MUNICIPIOS", "NOMBRE", wcPoblacion, "CODIGO", "COMUNES").ToString();
                loVendedor._PoblacERP = wcNombrePob;
                if (!String.IsNullOrWhiteSpace(loVendedor._PoblacERP))
                {
                    cmbPoblacion.Text = wcPoblacion;
                }

                string wcProvincia = this.txtCodPos._CodigosDiccionario["PROVINCIA"].ToString();
                // Same lookup for the province: the CODIGO of the PROVINCIAS row whose NOMBRE
                // equals the postal code's province is stored in _ProvinERP. The combo text is set
                // only when a code is found.
                string wcNombreProv = DB.SQLValor("PROVINCIAS", "NOMBRE", wcProvincia, "CODIGO", "COMUNES").ToString();
                loVendedor._ProvinERP = wcNombreProv;
                if (!String.IsNullOrWhiteSpace(loVendedor._ProvinERP))
                {
                    cmbProvincia.Text = wcProvincia;
                }
            }
            else
            {
                //Nos aseguramos de que Poblacion y Provincia rellenan primero el _Campo del mante para que funcionen los decodes
                ((Vendedor)_ewMante)._Poblacion = this.txtCodPos._CodigosDiccionario["POBLACION"].ToString().TrimEnd();
                ((Vendedor)_ewMante)._Provincia = this.txtCodPos._CodigosDiccionario["PROVINCIA"].ToString().TrimEnd();
                //y luego actualizamos la vista.
                ActualizarControlVisualConValorDeNegocio(txtPoblacion);
                ActualizarControlVisualConValorDeNegocio(txtProvincia);
            }
        }

        private void frmVendedor_Shown(object sender, EventArgs e)
        {
            // Convert.ToBoolean turns a missing (null) variable into false, which leaves the box
            // visible.
            if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_sage50")))
            {
                lblClavePedidoOnline.Visible = false;
                txtClavePedidoOnline.Visible = false;
            }

            // _BloquearControles writes the same _ReadOnly flags from the entity's state, so a
            // later call there can unlock the combos again.
            if (_Torbetro)
            {
                // With _Torbetro, the combos become read-only once the form is shown, so town and
                // province then change only through the postal code.
                cmbPoblacion._ReadOnly = cmbProvincia._ReadOnly = true;
            }
        }

        protected override void _PrepararMenu(ewcontextmenustrip toMenuStrip)
        {
            base._PrepararMenu(toMenuStrip);
            // The new item is found again by its Name in _BloquearControles, and it stays disabled
            // until that method enables it.
            toMenuStrip.Items.Add("Copiar comisiones");
            toMenuStrip.Items[toMenuStrip.Items.Count - 1].Name = "copiarcomisiones";
            toMenuStrip.Items[toMenuStrip.Items.Count - 1].Click += new EventHandler(btBrowVendedor1_Click);
            toMenuStrip.Items[toMenuStrip.Items.Count - 1].Enabled = false;
        }

        private void ewtextboxCodigo_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            ewtextbox loTextBox = (ewtextbox)sender;

            if (string.IsNullOrWhiteSpace(loTextBox.Text))
            { //en el caso del que el código es blanco el formulario mascara de ewtcCodigoNombre cargará el primer registro
                return;
            }

            // Users without full access may open existing codes only; an unknown code is treated
            // as an attempt to create a new vendedor.
            if (_NivelAcceso != _TiposAccesosPantalla.Completo)
            {
                Vendedor oVendedor = new Vendedor() { _Codigo = loTextBox.Text };
                if (!oVendedor._Existe_Registro())
                {
                    _MessageBox("Acceso de sólo lectura en la pantalla de vendedores. Imposible crear vendedores nuevos.", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.None);
                    loTextBox.Text = "";
                    _ewMante._Estado = ewMante._EstadosMantenimiento.EsperandoCodigo;
                    // Cancelling validation keeps focus in the emptied code box, and the state
                    // goes back to EsperandoCodigo.
                    e.Cancel = true;
                }
            }
        }
    }
}
