/*
 * Edits an employee record on top of the inherited maintenance form. Each constructor attaches an
 * Empleado as the business object. _Binding ties every extra field control to one of its
 * properties, and _BloquearControles copies the lock state of the name box onto those controls. A
 * photo path goes from the file dialog into ewtxtFoto, whose TextChanged handler stores it in the
 * record and refreshes the preview. Typing or browsing a postal code writes town and province into
 * the record, then pulls them back into their text boxes through their bindings.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using brinoria.functions;
using brinoria.images.Properties;

namespace brinoria.ewbase
{
    public partial class frmEmpleado : formul.Forms.FormMante
    {
        #region Contructor por defecto
        /// <summary>
        /// Starts with a new empty Empleado, shows the placeholder picture scaled to the picture
        /// box, and keeps the show-image button disabled until a photo path that points to an
        /// existing file is entered.
        /// </summary>
        public frmEmpleado()
        {
            InitializeComponent();
            this.ewImage.Image = FUNCTIONS._RedimensionarImagen(Resources.picture_no_available, ewImage.Height, ewImage.Width);
            this.btShowImg.Image = Resources.search_16;
            this.btShowImg.Enabled = false;

            this._ewMante = new Empleado();
            this._Relleno = '0';
            this._Pantalla = "EMPLEADO";
        }

        /// <summary>
        /// Edits the given Empleado. Unlike the default constructor, it does not disable btShowImg,
        /// so that button keeps its designer state until _BloquearControles or
        /// ewtxtFoto_TextChanged sets it.
        /// </summary>
        public frmEmpleado(ewbase.Empleado toEmpleado)
        {
            InitializeComponent();
            this.ewImage.Image = FUNCTIONS._RedimensionarImagen(Resources.picture_no_available, ewImage.Height, ewImage.Width);
            this.btShowImg.Image = Resources.search_16;
            this._ewMante = toEmpleado;
            this._Relleno = '0';
            this._Pantalla = "EMPLEADO";
        }
        #endregion

        #region Binding y Bloquear Controles
        /// <summary>
        /// Called on each binding pass. The first time, each control gets one formatted binding to
        /// a property of _ewMante. Later calls find that binding by property name and re-read the
        /// record value into the control, so bindings are never added twice. Reading
        /// DataBindings[0] works because this method adds only one binding per control.
        /// </summary>
        protected override void _Binding()
        {
            base._Binding();

            if (this.txtCategoriaEmpleado.DataBindings["_Codigo"] != null)
                this.txtCategoriaEmpleado.DataBindings[0].ReadValue();
            else
                this.txtCategoriaEmpleado.DataBindings.Add("_Codigo", this._ewMante, "_Categoria", true);

            if (this.ewPrecioHora.DataBindings["Value"] != null)
                this.ewPrecioHora.DataBindings[0].ReadValue();
            else
                this.ewPrecioHora.DataBindings.Add("Value", this._ewMante, "_Precio_Hora", true);

            if (this.ewPrecioKm.DataBindings["Value"] != null)
                this.ewPrecioKm.DataBindings[0].ReadValue();
            else
                this.ewPrecioKm.DataBindings.Add("Value", this._ewMante, "_Precio_Kilometro", true);

            if (this.ewtxtMovil.DataBindings["Text"] != null)
                this.ewtxtMovil.DataBindings[0].ReadValue();
            else
                this.ewtxtMovil.DataBindings.Add("Text", this._ewMante, "_Movil", true);

            if (this.ewtxtEmail.DataBindings["_Web"] != null)
                this.ewtxtEmail.DataBindings[0].ReadValue();
            else
                this.ewtxtEmail.DataBindings.Add("_Web", this._ewMante, "_Email", true);

            if (this.ewtxtFoto.DataBindings["Text"] != null)
                this.ewtxtFoto.DataBindings[0].ReadValue();
            else
                this.ewtxtFoto.DataBindings.Add("Text", this._ewMante, "_Foto", true);

            if (this.ewtxtVehiculo.DataBindings["Text"] != null)
                this.ewtxtVehiculo.DataBindings[0].ReadValue();
            else
                this.ewtxtVehiculo.DataBindings.Add("Text", this._ewMante, "_Vehiculo", true);

            if (this.ewtxtDireccion.DataBindings["Text"] != null)
                this.ewtxtDireccion.DataBindings[0].ReadValue();
            else
                this.ewtxtDireccion.DataBindings.Add("Text", this._ewMante, "_Direccion", true);

            if (this.ewtxtDNI.DataBindings["Text"] != null)
                this.ewtxtDNI.DataBindings[0].ReadValue();
            else
                this.ewtxtDNI.DataBindings.Add("Text", this._ewMante, "_DNI", true);

            if (this.txtCodPos.DataBindings["_Codigo"] != null)
                this.txtCodPos.DataBindings[0].ReadValue();
            else
                this.txtCodPos.DataBindings.Add("_Codigo", this._ewMante, "_CodPost", true);

            if (this.ewtxtPoblacion.DataBindings["Text"] != null)
                this.ewtxtPoblacion.DataBindings[0].ReadValue();
            else
                this.ewtxtPoblacion.DataBindings.Add("Text", this._ewMante, "_Poblacion", true);

            if (this.ewtxtProvincia.DataBindings["Text"] != null)
                this.ewtxtProvincia.DataBindings[0].ReadValue();
            else
                this.ewtxtProvincia.DataBindings.Add("Text", this._ewMante, "_Provincia", true);

            if (this.txtPaises.DataBindings["_Codigo"] != null)
                this.txtPaises.DataBindings[0].ReadValue();
            else
                this.txtPaises.DataBindings.Add("_Codigo", this._ewMante, "_Pais", true);
        }


        /// <summary>
        /// The base call must come first because its result, ewtextboxNombre.ReadOnly, is the lock
        /// state used for every field this form adds. The two photo buttons get the opposite value.
        /// This means btShowImg is also enabled whenever the form is unlocked, even when no valid
        /// file is set.
        /// </summary>
        protected override void _BloquearControles()
        {
            base._BloquearControles();

            bool lbBloqueado = ewtextboxNombre.ReadOnly;

            txtCategoriaEmpleado._ReadOnly = lbBloqueado;
            ewPrecioHora._ReadOnly = lbBloqueado;
            ewPrecioKm._ReadOnly = lbBloqueado;
            ewtxtMovil.ReadOnly = lbBloqueado;
            ewtxtEmail._ReadOnly = lbBloqueado;
            ewtxtFoto.ReadOnly = lbBloqueado;
            ewtxtVehiculo.ReadOnly = lbBloqueado;
            ewtxtDireccion.ReadOnly = lbBloqueado;
            ewtxtDNI.ReadOnly = lbBloqueado;
            ewtxtPoblacion.ReadOnly = lbBloqueado;
            ewtxtProvincia.ReadOnly = lbBloqueado;
            txtPaises._ReadOnly = lbBloqueado;
            txtCodPos._ReadOnly = lbBloqueado;

            btFileOpen.Enabled = !lbBloqueado;
            btShowImg.Enabled = !lbBloqueado;

            ewImage.Visible = true;

        }
        #endregion

        #region Funciones
        private string Filtro_para_Imagenes()
        {
            System.Text.StringBuilder sbExtensions = new System.Text.StringBuilder();
            string sSeparador = "";

            ImageCodecInfo[] codecs = ImageCodecInfo.GetImageEncoders();

            Dictionary<string, string> dicLines = new Dictionary<string, string> { };

            foreach (ImageCodecInfo codec in codecs)
            {
                // The separator stays empty for the first encoder so the joined pattern has no
                // leading ';'.
                sbExtensions.Append(sSeparador);
                sbExtensions.Append(codec.FilenameExtension);
                sSeparador = ";";

                // The key includes both description and extension, so Add throws only if two
                // encoders produce the same text.
                dicLines.Add(string.Format("{0} Archivos: ({1})", codec.FormatDescription, codec.FilenameExtension), codec.FilenameExtension);
            }

            System.Text.StringBuilder sbFilter = new System.Text.StringBuilder();

            if (sbExtensions.Length > 0)
                sbFilter.AppendFormat("{0}|{1}", "Todo tipo de imagenes", sbExtensions.ToString());

            foreach (KeyValuePair<string, string> kvp in dicLines)
                sbFilter.AppendFormat("|{0}|{1}", kvp.Key, kvp.Value);

            return sbFilter.ToString();
        }
        #endregion

        #region Eventos
        /// <summary>
        /// Only a confirmed dialog changes the path. Setting ewtxtFoto.Text raises
        /// ewtxtFoto_TextChanged, which stores the path and redraws the preview.
        /// </summary>
        private void btFileOpen_Click(object sender, EventArgs e)
        {
            openFileDialog.Filter = Filtro_para_Imagenes();

            if (openFileDialog.ShowDialog() == DialogResult.OK)
                ewtxtFoto.Text = openFileDialog.FileName;
        }

        /// <summary>
        /// Opens a modal viewer with whatever path is currently in ewtxtFoto.
        /// </summary>
        private void btShowImg_Click(object sender, EventArgs e)
        {
            formul.Forms.frmArtFoto frmArtFoto = new formul.Forms.frmArtFoto();

            frmArtFoto._ShowImage(this.ewtxtFoto.Text);
            frmArtFoto._ShowDialog();
        }

        /// <summary>
        /// Runs on every change, including each keystroke and rebinding. A path is accepted only
        /// when it is non-empty and the file exists. Otherwise _Foto is set to an empty string, the
        /// button is disabled and the placeholder comes back.
        /// </summary>
        private void ewtxtFoto_TextChanged(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(ewtxtFoto.Text) && System.IO.File.Exists(ewtxtFoto.Text))
            {
                (_ewMante as Empleado)._Foto = this.ewtxtFoto.Text;
                btShowImg.Enabled = true;
                this.ewImage.Image = FUNCTIONS._RedimensionarImagen(Image.FromFile(this.ewtxtFoto.Text), ewImage.Height, ewImage.Width);
            }
            else
            {
                (_ewMante as Empleado)._Foto = string.Empty;
                btShowImg.Enabled = false;
                this.ewImage.Image = FUNCTIONS._RedimensionarImagen(Resources.picture_no_available, ewImage.Height, ewImage.Width);
            }

        }


        /// <summary>
        /// Returns early while a record is only being shown or an edit was cancelled, so loading or
        /// reverting a record never overwrites its stored town and province.
        /// </summary>
        private void txtCodPos__Codigo_Cambiado()
        {
            if ((int)_ewMante._Estado == (int)ewMante._EstadosMantenimiento.MostrandoRegistro ||
                (int)_ewMante._Estado == (int)ewMante._EstadosMantenimiento.EditorCancelada)
                return;

            // Looks up the entered code with "00000" as the second constructor argument. If no
            // record exists, town and province keep their current values.
            brinoria.cliente.CPostal loCPostal = new cliente.CPostal(txtCodPos._Codigo, "00000");
            loCPostal._Load();

            if (loCPostal._Existe_Registro())
            {
                // Values go into the record first, then the two text boxes re-read their bindings
                // so the screen shows what was stored.
                _ewMante._Campo("POBLACION", loCPostal._Poblacion);
                _ewMante._Campo("PROVINCIA", loCPostal._Provincia);

                ActualizarControlVisualConValorDeNegocio(ewtxtPoblacion);
                ActualizarControlVisualConValorDeNegocio(ewtxtProvincia);
            }
        }

        /// <summary>
        /// Pulls the record value into the control through its first binding; a control with no
        /// bindings is left unchanged.
        /// </summary>
        private void ActualizarControlVisualConValorDeNegocio(Control toControl)
        {
            if (toControl.DataBindings.Count > 0)
                toControl.DataBindings[0].ReadValue();
        }


        /// <summary>
        /// On accept, the code, town and province come from the row picked in the browser. Town and
        /// province are written only if their text boxes are visible, so hidden fields keep their
        /// record values. Cancelling changes nothing.
        /// </summary>
        private void txtCodPos__Browser_Click_After(bool tlAceptar)
        {
            if (tlAceptar)
            {
                txtCodPos._Codigo = txtCodPos._CodigosDiccionario["CODIGO"].ToString();

                if (ewtxtPoblacion.Visible)
                {
                    ewtxtPoblacion.Text = txtCodPos._CodigosDiccionario["POBLACION"].ToString();
                    _ewMante._Campo("POBLACION", ewtxtPoblacion.Text);
                }

                if (ewtxtProvincia.Visible)
                {
                    ewtxtProvincia.Text = txtCodPos._CodigosDiccionario["PROVINCIA"].ToString();
                    _ewMante._Campo("PROVINCIA", ewtxtProvincia.Text);
                }
            }
        }
        #endregion
    }
}
