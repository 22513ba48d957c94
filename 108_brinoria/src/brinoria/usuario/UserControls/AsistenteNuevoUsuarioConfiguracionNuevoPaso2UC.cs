/*
 * A wizard page that edits the personal data and address of a new user held in the NuevoUsuarioBU
 * assigned to _Negocio. _Negocio must be set before _Load runs, since _Load reads its code for the
 * title, binds every field to one of its properties, and locks name and surname when the account
 * is linked. The postal code control's events write town and province into _Negocio and then
 * re-read the bound text boxes, so the business object stays the value both sides agree on.
 * _IsValid passes validation of the personal data to the business object.
 */
using System;
using System.Windows.Forms;
using brinoria.cliente;
using brinoria.interficies;
using brinoria.objetos;
using brinoria.usuario.Forms;
using brinoria.usuario.Clases;
using brinoria.txtbox.UserControls;
using brinoria.txtbox;
using brinoria.usuario.interficies;
using brinoria.formul.UserControls;

namespace brinoria.usuario.UserControls
{
    public partial class AsistenteNuevoUsuarioConfiguracionNuevoPaso2UC : PaginaManteBase, ITabMante, INuevoUsuarioUC
    {
        #region Propiedades

        public NuevoUsuarioBU _Negocio { get; set; }
        public string _Error_Message { get; set; }


        #endregion

        #region Metodos

        public AsistenteNuevoUsuarioConfiguracionNuevoPaso2UC()
        {
            // The handlers below can only be attached after InitializeComponent, because txtCodPos
            // is created there.
            InitializeComponent();

            // Suscripción de eventos de los componentes de 
            // codigo postal
            txtCodPos._Browser_Click_After += new ewtxtcodlabel.Delegar_Browser_After(txtCodPos__Browser_Click_After);
            txtCodPos._Codigo_Cambiado += new ewtxtcodlabel.Delegar_Codigo_Cambiado(txtCodPos__Codigo_Cambiado);
            txtCodPos._CodigoDiccionario_Establecido += new ewtxtcodlabel.Delegar_CodigoDiccionario_Establecido(txtCodPos__CodigoDiccionario_Establecido);
        }
        public void _Load()
        {
            // Sets the title from the business object's code, then binds fields.
            lblTitulo.Text = $"Configuración de usuario {_Negocio.Codigo}";
            Binding();
            // Bloquear controles mientras se realice la vinculación.
            BloquearControles(_Negocio.EstaVinculadaLaCuenta());
        }
        /// <summary>
        /// Returns exactly the result of the business object's personal-data check; this page adds
        /// no checks of its own.
        /// </summary>
        public bool _IsValid(Action<string> callback)
        {
            if (!_Negocio.EsValidoParaDatosPersonales(callback))
                return false;
            return true;
        }
        /// <summary>
        /// Each block adds its binding on the first call and only re-reads it on later calls.
        /// Adding a second binding for the same property would throw, so calling _Load again
        /// refreshes the controls instead of failing. Each control has one binding, so index 0 is
        /// that binding.
        /// </summary>
        public void Binding()
        {
            if (txtNombre.DataBindings["Text"] != null)
                txtNombre.DataBindings[0].ReadValue();
            else
                txtNombre.DataBindings.Add("Text", _Negocio, "NombrePersona", true);

            if (txtApellidos.DataBindings["Text"] != null)
                txtApellidos.DataBindings[0].ReadValue();
            else
                txtApellidos.DataBindings.Add("Text", _Negocio, "Apellidos", true);

            if (txtTelefono.DataBindings["Text"] != null)
                txtTelefono.DataBindings[0].ReadValue();
            else
                txtTelefono.DataBindings.Add("Text", _Negocio, "Telefono", true);

            if (txtSelFichero.DataBindings["_FileName"] != null)
                txtSelFichero.DataBindings[0].ReadValue();
            else
                txtSelFichero.DataBindings.Add("_FileName", _Negocio, "Foto", true);

            if (cmbTipoUsuario1.DataBindings["_Rol"] != null)
                cmbTipoUsuario1.DataBindings[0].ReadValue();
            else
                cmbTipoUsuario1.DataBindings.Add("_Rol", _Negocio, "Rol", true);

            if (txtDireccion.DataBindings["Text"] != null)
                txtDireccion.DataBindings[0].ReadValue();
            else
                txtDireccion.DataBindings.Add("Text", _Negocio, "Direccion", true);

            if (txtCodPos.DataBindings["_Codigo"] != null)
                txtCodPos.DataBindings[0].ReadValue();
            else
                txtCodPos.DataBindings.Add("_Codigo", _Negocio, "CodPostal", true);

            if (txtPoblacion.DataBindings["Text"] != null)
                txtPoblacion.DataBindings[0].ReadValue();
            else
                txtPoblacion.DataBindings.Add("Text", _Negocio, "Poblacion", true);

            if (txtProvincia.DataBindings["Text"] != null)
                txtProvincia.DataBindings[0].ReadValue();
            else
                txtProvincia.DataBindings.Add("Text", _Negocio, "Provincia", true);

            if (txtPais.DataBindings["_Codigo"] != null)
                txtPais.DataBindings[0].ReadValue();
            else
                txtPais.DataBindings.Add("_Codigo", _Negocio, "Pais", true);
            

        }
        /// <summary>
        /// Unlike BloquearControles, this also disables the two boxes and fills either one that is
        /// empty from _Negocio.Nombre or _Negocio.Apellidos.
        /// </summary>
        public void ControlesCuentaVinculada(bool lbVinculada)
        {
            //Bloquea los controles en caso de Vinculacion. Para poderlos mostrar
            txtNombre.ReadOnly = lbVinculada;
            txtApellidos.ReadOnly = lbVinculada;

            txtNombre.Enabled = !lbVinculada;
            txtApellidos.Enabled = !lbVinculada;

            if (string.IsNullOrEmpty(txtNombre.Text))
                txtNombre.Text = _Negocio.Nombre;
            if (string.IsNullOrEmpty(txtApellidos.Text))
                txtApellidos.Text = _Negocio.Apellidos;
        }
        /// <summary>
        /// Only name and surname are affected; the address fields stay editable whatever readOnly
        /// is.
        /// </summary>
        public void BloquearControles(bool readOnly)
        {
            // Bloqueo de nombre y apellido en caso de contar con una cuenta vinculada.
            txtNombre.ReadOnly = readOnly;
            txtApellidos.ReadOnly = readOnly;
        }

        #region Eventos

        private void LinkLabelAyuda_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Shows a help page in a modal dialog; the dialog's title and address are fixed here.
            var ayudaUsuario = new frmAyudaUnificacion
            {
                Titulo = "Configura tu Cuenta Sage",
                URL = "https://ayuda.example/comunicados/producto/cuenta-paso4.html"
            };

            ayudaUsuario._ShowDialog();
        }


        #region ControlPostalEventos

        private void txtCodPos__Codigo_Cambiado()
        {
            // A hidden postal code control never overwrites town and province.
            if (!txtCodPos.Visible)
                return;

            // The lookup result replaces town and province in the business object even when they
            // were typed by hand.
            CPostal codPostal = new CPostal(txtCodPos._Codigo, "00000");

            _Negocio.Poblacion = codPostal._Poblacion;
            _Negocio.Provincia = codPostal._Provincia;
            // The values are written to _Negocio first and then pulled back into the text boxes
            // through their bindings.
            ActualizarControlVisualConValorDeNegocio(txtPoblacion);
            ActualizarControlVisualConValorDeNegocio(txtProvincia);
        }

        private void txtCodPos__Browser_Click_After(bool tlAceptar)
        {
            // When the browser is cancelled nothing changes. The keys are the upper-case names
            // listed in _Browser_Clave in the designer.
            if (tlAceptar)
            {
                //si es aceptar, actualizamos los valores a pantalla
                txtCodPos._Codigo = txtCodPos._CodigosDiccionario["CODIGO"].ToString();
                txtPoblacion.Text = txtCodPos._CodigosDiccionario["POBLACION"].ToString();
                txtProvincia.Text = txtCodPos._CodigosDiccionario["PROVINCIA"].ToString();
                // Both the text boxes and _Negocio are written here, because the text box writes
                // alone may not reach the business object before validation.
                _Negocio.Poblacion = txtCodPos._CodigosDiccionario["POBLACION"].ToString();
                _Negocio.Provincia = txtCodPos._CodigosDiccionario["PROVINCIA"].ToString();
            }
        }

        private void txtCodPos__CodigoDiccionario_Establecido()
        {
            // Each key is applied only if the dictionary has it, so a partial result leaves the
            // other fields as they were. The code is compared after trimming, so "08001 " and
            // "08001" count as equal and cause no write.
            if (txtCodPos._CodigosDiccionario.ContainsKey("CODIGO"))
                if (_Negocio.CodPostal.Trim() != txtCodPos._CodigosDiccionario["CODIGO"].ToString().Trim())
                    _Negocio.CodPostal = txtCodPos._CodigosDiccionario["CODIGO"].ToString();

            if (txtCodPos._CodigosDiccionario.ContainsKey("POBLACION"))
            {
                _Negocio.Poblacion = txtCodPos._CodigosDiccionario["POBLACION"].ToString();
                ActualizarControlVisualConValorDeNegocio(txtPoblacion);
            }
            if (txtCodPos._CodigosDiccionario.ContainsKey("PROVINCIA"))
            {
                _Negocio.Provincia = txtCodPos._CodigosDiccionario["PROVINCIA"].ToString();
                ActualizarControlVisualConValorDeNegocio(txtProvincia);
            }
        }

        /// <summary>
        /// Only the first binding is re-read; a control without bindings is left unchanged.
        /// </summary>
        private void ActualizarControlVisualConValorDeNegocio(Control toControl)
        {
            if (toControl.DataBindings.Count > 0)
                toControl.DataBindings[0].ReadValue();
        }

        #endregion
        #endregion
        #endregion
    }
}
