/*
 * Binds a new-user form to a NuevoUsuarioBU business object: name, surname, phone, photo, role,
 * street address, postal code, town, province and country. The constructor wires the postal-code
 * control's events, and the caller must set _Negocio, either through the second constructor or the
 * property, before calling _Load. _Load titles the form, binds each control, marks the business
 * object and locks the name fields when the account is linked. Postal-code events write town and
 * province into _Negocio first and then re-read the bindings, so the text boxes follow the
 * business object. _IsValid defers entirely to _Negocio.
 */
using brinoria.objetos;
using brinoria.usuario.Clases;
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using brinoria.usuario.interficies;
using brinoria.txtbox.UserControls;
using brinoria.objetos.UserControls;
using brinoria.cliente;

namespace brinoria.usuario.UserControls
{
    #region AsistenteNuevoUsuarioConfiguracionAltaUC
    public partial class AsistenteNuevoUsuarioConfiguracionAltaUC : UserControl, INuevoUsuarioUC
    {
        #region CONSTRUCTORES
        /// <summary>
        /// Backing store for _ErrorProvider; it stays null until a caller assigns it.
        /// </summary>
        ewErrorProvider _oErrorProvider = null;


        public AsistenteNuevoUsuarioConfiguracionAltaUC()
        {
            this.InitializeComponent();

            // Subscribed after InitializeComponent because txtCodPos only exists once the designer
            // code has run; the three handlers cover browser selection, a changed code and a
            // filled lookup dictionary.
            this.txtCodPos._Browser_Click_After += new ewtxtcodlabel.Delegar_Browser_After(txtCodPos__Browser_Click_After);
            this.txtCodPos._Codigo_Cambiado += new ewtxtcodlabel.Delegar_Codigo_Cambiado(txtCodPos__Codigo_Cambiado);
            this.txtCodPos._CodigoDiccionario_Establecido += new ewtxtcodlabel.Delegar_CodigoDiccionario_Establecido(txtCodPos__CodigoDiccionario_Establecido);
        }

        /// <summary>
        /// Chains to the parameterless constructor so controls and handlers exist before the
        /// business object is stored.
        /// </summary>
        public AsistenteNuevoUsuarioConfiguracionAltaUC(NuevoUsuarioBU negocio) : this()
        {
            this._Negocio = negocio;
        }
        #endregion

        #region METODOS
        /// <summary>
        /// The result is true exactly when EsValidoParaAltaConfiguracion returns true; the callback
        /// is handed through unchanged.
        /// </summary>
        public bool _IsValid(Action<string> callback)
        {
            bool lbok = true;

            if (_Negocio.EsValidoParaAltaConfiguracion(callback) == false)
            {
                lbok = false;
            }

            return lbok;
        }

        public void _Load()
        {
            // A null or empty Codigo leaves just the fixed prefix as the title.
            this.lblTitulo.Text = "Configuración de usuario " + _Negocio.Codigo;

            // Binding must come before ControlesCuentaVinculada, because that method fills the
            // name boxes only when they are still empty after binding has read _Negocio.
            Binding();

            VisibilidadControles();

            this.BloquearControles(_Negocio.EstaVinculadaLaCuenta());

            ControlesCuentaVinculada(_Negocio.EstaVinculadaLaCuenta());
        }

        private void TxtPwd_Leave(object sender, EventArgs e)
        {
            if (sender == null)
                return;

            this.CheckCampos();
        }

        private void TxtPwd_Enter(object sender, EventArgs e)
        {
            if (sender == null)
                return;

            this.CheckCampos();
        }

        private void TxtPwd_TextChanged(object sender, EventArgs e)
        {
            if (sender == null)
                return;

            this.CheckCampos();
        }

        private bool CheckCampos()
        {
            bool lbOk = true;

            Dictionary<string, Control> lDatosSettingUc = new Dictionary<string, Control>();

            return lbOk;
        }

        /// <summary>
        /// Repeatable: the first call adds one binding per control with formatting enabled, and
        /// later calls only re-read the value from _Negocio. WinForms rejects a second binding to
        /// the same property, so adding again would throw. Each branch reads DataBindings[0], which
        /// relies on the binding being the control's only one.
        /// </summary>
        public void Binding()
        {
            // DatosPersonales
            #region NOMBRE
            if (this.txtNombre.DataBindings["Text"] != null)
            {
                // ReadValue pulls the current value from _Negocio into the control, refreshing it
                // after the business object changed between loads.
                this.txtNombre.DataBindings[0].ReadValue();
            }
            else
            {
                this.txtNombre.DataBindings.Add("Text", _Negocio, "NombrePersona", true);
            }
            #endregion

            #region APELLIDOS
            if (this.txtApellidos.DataBindings["Text"] != null)
            {
                this.txtApellidos.DataBindings[0].ReadValue();
            }
            else
            {
                this.txtApellidos.DataBindings.Add("Text", _Negocio, "Apellidos", true);
            }
            #endregion

            #region TELEFONO
            if (this.txtTelefono.DataBindings["Text"] != null)
            {
                this.txtTelefono.DataBindings[0].ReadValue();
            }
            else
            {
                this.txtTelefono.DataBindings.Add("Text", _Negocio, "Telefono", true);
            }
            #endregion

            #region FOTOGRAFIA
            // The photo selector binds its _FileName property rather than Text.
            if (this.txtSelFichero.DataBindings["_FileName"] != null)
            {
                // Fotografia tiene asignado el dataBinding.
                this.txtSelFichero.DataBindings[0].ReadValue();
            }
            else
            {
                this.txtSelFichero.DataBindings.Add("_FileName", _Negocio, "Foto", true);
            }
            #endregion

            #region FUNCION
            // The role combo binds _Rol; the designer's 0 is only the value shown until this
            // binding reads Rol.
            if (this.cmbTipoUsuario1.DataBindings["_Rol"] != null)
            {
                // Rol tiene asignado el dataBinding.
                this.cmbTipoUsuario1.DataBindings[0].ReadValue();
            }
            else
            {
                this.cmbTipoUsuario1.DataBindings.Add("_Rol", _Negocio, "Rol", true);
            }
            #endregion

            // Datos Direccion
            #region DIRECCION
            if (this.txtDireccion.DataBindings["Text"] != null)
            {
                // Direccion tiene asignado el dataBinding.
                this.txtDireccion.DataBindings[0].ReadValue();
            }
            else
            {
                this.txtDireccion.DataBindings.Add("Text", _Negocio, "Direccion", true);
            }
            #endregion

            #region CODIGO POSTAL
            // Binds _Codigo, the same property the postal-code handlers read when filling town and
            // province.
            if (this.txtCodPos.DataBindings["_Codigo"] != null)
            {
                // CodPostal tiene asignado el dataBinding.
                this.txtCodPos.DataBindings[0].ReadValue();
            }
            else
            {
                this.txtCodPos.DataBindings.Add("_Codigo", _Negocio, "CodPostal", true);
            }
            #endregion

            #region POBLACION
            if (this.txtPoblacion.DataBindings["Text"] != null)
            {
                // Poblacion tiene asignado el dataBinding.
                this.txtPoblacion.DataBindings[0].ReadValue();
            }
            else
            {
                this.txtPoblacion.DataBindings.Add("Text", _Negocio, "Poblacion", true);
            }
            #endregion

            #region PROVINCIA
            if (this.txtProvincia.DataBindings["Text"] != null)
            {
                // Provincia tiene asignado el dataBinding.
                this.txtProvincia.DataBindings[0].ReadValue();
            }
            else
            {
                this.txtProvincia.DataBindings.Add("Text", _Negocio, "Provincia", true);
            }
            #endregion

            #region PAIS
            if (this.txtPais.DataBindings["_Codigo"] != null)
            {
                // Pais tiene asignado el dataBinding.
                this.txtPais.DataBindings[0].ReadValue();
            }
            else
            {
                this.txtPais.DataBindings.Add("_Codigo", _Negocio, "Pais", true);
            }
            #endregion
        }
        

        /// <summary>
        /// For a linked account, name and surname become read-only and disabled. Empty boxes are
        /// then filled from Nombre and Apellidos, which are different properties from the bound
        /// NombrePersona and Apellidos.
        /// </summary>
        private void ControlesCuentaVinculada(bool lbVinculada)
        {
            txtNombre.ReadOnly = lbVinculada;
            txtApellidos.ReadOnly = lbVinculada;

            txtNombre.Enabled = !lbVinculada;
            txtApellidos.Enabled = !lbVinculada;

            // Only an empty box is filled, so a value already read through the binding wins.
            if (String.IsNullOrEmpty(txtNombre.Text))
                txtNombre.Text = _Negocio.Nombre;

            if (String.IsNullOrEmpty(txtApellidos.Text))
                txtApellidos.Text = _Negocio.Apellidos;
        }
        
        /// <summary>
        /// Sets the same ReadOnly state as ControlesCuentaVinculada but leaves Enabled untouched.
        /// </summary>
        private void BloquearControles(bool readOnly)
        {
            txtNombre.ReadOnly = readOnly;
            txtApellidos.ReadOnly = readOnly;
        }

        private void VisibilidadControles()
        {
            // In the designer _Negocio is not set, so touching it there would throw; at run time
            // every load sets CarenciaCuenta to true.
            if (!DesignMode)
            {
                _Negocio.CarenciaCuenta = true;
            }
        }
        
        /// <summary>
        /// Runs when the postal code changes. A hidden control returns at once and leaves town and
        /// province as they were.
        /// </summary>
        private void txtCodPos__Codigo_Cambiado()
        {
            if (!this.txtCodPos.Visible)
            {
                return;
            }

            // The lookup result supplies town and province for the typed code.
            CPostal oCPostal = new CPostal(this.txtCodPos._Codigo, "00000");

            this._Negocio.Poblacion = oCPostal._Poblacion;
            this._Negocio.Provincia = oCPostal._Provincia;

            // The business object is written first and the boxes are then refreshed from their
            // bindings, keeping _Negocio the single source of the shown values.
            this.ActualizarControlVisualConValorDeNegocio(this.txtPoblacion);
            this.ActualizarControlVisualConValorDeNegocio(this.txtProvincia);
        }

        /// <summary>
        /// On acceptance in the browser, the selected row's CODIGO, POBLACION and PROVINCIA go to
        /// the control, the text boxes and _Negocio; on cancel nothing changes.
        /// </summary>
        private void txtCodPos__Browser_Click_After(bool tlAceptar)
        {
            if (tlAceptar)
            {
                this.txtCodPos._Codigo = this.txtCodPos._CodigosDiccionario["CODIGO"].ToString();
                this.txtPoblacion.Text = this.txtCodPos._CodigosDiccionario["POBLACION"].ToString();
                this.txtProvincia.Text = this.txtCodPos._CodigosDiccionario["PROVINCIA"].ToString();

                this._Negocio.Poblacion = this.txtCodPos._CodigosDiccionario["POBLACION"].ToString();
                this._Negocio.Provincia = this.txtCodPos._CodigosDiccionario["PROVINCIA"].ToString();
            }
        }
        #endregion

        #region METODOS ASINCRONOS
        /// <summary>
        /// Este evento está para que BD internamente pueda realizar el filtrado 'instantáneo' como también el autocompletado.
        /// </summary>
        private void txtCodPos__CodigoDiccionario_Establecido()
        {
            // CodPostal is rewritten only when the trimmed values differ: "08001 " against "08001"
            // compares equal and is left alone, while "08001" against "08002" is replaced.
            if (this.txtCodPos._CodigosDiccionario.ContainsKey("CODIGO"))
            {
                if (this._Negocio.CodPostal.Trim() != this.txtCodPos._CodigosDiccionario["CODIGO"].ToString().Trim())
                {
                    this._Negocio.CodPostal = this.txtCodPos._CodigosDiccionario["CODIGO"].ToString();
                }
            }

            // Each key is handled on its own, so an absent POBLACION or PROVINCIA leaves that
            // field as it was.
            if (this.txtCodPos._CodigosDiccionario.ContainsKey("POBLACION"))
            {
                this._Negocio.Poblacion = this.txtCodPos._CodigosDiccionario["POBLACION"].ToString();
                this.ActualizarControlVisualConValorDeNegocio(this.txtPoblacion);
            }

            if (this.txtCodPos._CodigosDiccionario.ContainsKey("PROVINCIA"))
            {
                this._Negocio.Provincia = this.txtCodPos._CodigosDiccionario["PROVINCIA"].ToString();
                this.ActualizarControlVisualConValorDeNegocio(this.txtProvincia);
            }
        }
        #endregion


        #region UTILIDADES

        /// <summary>
        /// Only the first binding is re-read; a control with no bindings yet, for example before
        /// Binding has run, is left unchanged.
        /// </summary>
        private void ActualizarControlVisualConValorDeNegocio(Control toControl)
        {
            if (toControl.DataBindings.Count > 0)
            {
                toControl.DataBindings[0].ReadValue();
            }
        }
        #endregion

        #region PROPIEDADES
        public brinoria.objetos.ewErrorProvider _ErrorProvider
        {
            get
            {
                return _oErrorProvider;
            }

            set
            {
                _oErrorProvider = value;
            }
        }
        /// <summary>
        /// Si lo leemos estan todos los campos validados
        /// </summary>
        public string _Error_Message { get; set; }
        #endregion

        #region ATRIBUTOS
        /// <summary>
        /// Must be assigned before _Load, _IsValid or any postal-code event runs, since all of them
        /// dereference it.
        /// </summary>
        public NuevoUsuarioBU _Negocio { get; set; }

        private int lnNumDiasOld;
        #endregion
    }
    #endregion
}
