/*
 * Shows a loyalty-card form that can register a new customer and card, activate a card, or show an
 * existing card's points and data. Both constructors set up _oTarjetasFideliza, which every
 * handler reads and the postal-code handlers write to. When the form is shown it fills the sex
 * combo, locks fields if _SoloActivar is set, loads the card's document if there is one, and
 * copies the model into the controls. Leaving the code box looks up the card's points: if the card
 * is found it fills and locks the form, and if not it opens the fields for a new registration.
 * Alta sends a separately built card to the service and saves it on success, while Activar
 * activates the typed code and closes with OK.
 */
using Diccionarios = brinoria.@global.Diccionarios;
using System;
using System.Windows.Forms;
using brinoria.cliente;
using brinoria.ewbase;
using brinoria.functions;
using gardenix.fideliza.Negocio.Clases;
using brinoria.@global;

namespace gardenix.fideliza.Visual.Forms
{
    public partial class frmTarjetasFideliza : brinoria.formul.Forms.FormSalir
    {

        /// <summary>
        /// Card model that the form is built from. Its _ofideliza supplies the service object and
        /// the subscription flag, and its _Documento is copied onto newly registered cards.
        /// </summary>
        public TarjetasFideliza _oTarjetasFideliza;

        /// <summary>
        /// Read only in the Shown handler, so it must be set before the form is shown. When true,
        /// every entry field is locked and Alta is disabled, but Activar stays usable.
        /// </summary>
        public Boolean _SoloActivar = false;


        /// <summary>
        /// Starts from a new, empty card model. It must be assigned before Cargar_Valores, which
        /// reads _oTarjetasFideliza._ofideliza.
        /// </summary>
        public frmTarjetasFideliza()
        {
            this.InitializeComponent();
            this._oTarjetasFideliza = new TarjetasFideliza();
            this.Cargar_Valores();
        }

        /// <summary>
        /// Uses the card passed in. InitializeComponent has to run first because Cargar_Valores
        /// subscribes to txtCodPos events and writes lblAviso.
        /// </summary>
        public frmTarjetasFideliza(TarjetasFideliza toTarjetasFideliza)
        {
            this.InitializeComponent();
            this._oTarjetasFideliza = toTarjetasFideliza;
            this.Cargar_Valores();
        }



        /// <summary>
        /// Sets read-only mode when the subscription is cancelled, names the screen, wires the two
        /// postal-code events that are not wired in the designer, and builds the points notice.
        /// </summary>
        private void Cargar_Valores()
        {
            //Si la suscripción está anulada pasamos a sólo lectura.
            if (this._oTarjetasFideliza._ofideliza._BajaSuscripcion)
                this._ReadOnly = true;

            //Nombre de pantalla
            base._Pantalla = "TARJETASFID";

            this.txtCodPos._Codigo_Cambiado += this.txtCodPos__Codigo_Cambiado;
            this.txtCodPos._CodigoDiccionario_Establecido += this.txtCodPos__CodigoDiccionario_Establecido;

            // The amount uses the global "total" mask. The word is singular only when _Valor_Punto
            // equals exactly 1: 1 gives " punto ", while 2 or 0.5 give " puntos ". The system name
            // is appended in upper case.
            ewMascara _mascara_puntos = new ewMascara(EW_GLOBAL._GetMascara(Diccionarios.KeyDiccionarioMascara.wc_total));
            this.lblAviso.Text = "Por cada 1 € = " + this._oTarjetasFideliza._Valor_Punto.ToString(_mascara_puntos._Mascara_Net) +
                ((this._oTarjetasFideliza._Valor_Punto == 1) ? " punto " : " puntos ") + this._oTarjetasFideliza._ofideliza._FidelizaWS._NombreSistema.ToUpper();
        }

        /// <summary>
        /// Runs when the postal-code control sets its dictionary values. Each chained assignment
        /// writes the same dictionary value to both the control and the model, so they stay in
        /// step. The keys "codigo", "poblacion" and "provincia" must be present in the dictionary.
        /// </summary>
        private void txtCodPos__CodigoDiccionario_Establecido()
        {
            this._oTarjetasFideliza._CodPost = this.txtCodPos._Codigo = this.txtCodPos._CodigosDiccionario["codigo"].ToString();
            this._oTarjetasFideliza._Poblacion = this.ewtxtPoblacion.Text = this.txtCodPos._CodigosDiccionario["poblacion"].ToString();
            this._oTarjetasFideliza._Provincia = this.ewtxtProvincia.Text = this.txtCodPos._CodigosDiccionario["provincia"].ToString();
        }

        /// <summary>
        /// Looks up the typed code through CPostal. The controls and the model change only when
        /// both population and province come back non-blank. An unknown code therefore keeps
        /// whatever was shown before, and it does not update _CodPost either.
        /// </summary>
        private void txtCodPos__Codigo_Cambiado()
        {
            CPostal codigosPostales = new CPostal(this.txtCodPos._Codigo);

                String _Poblacion = codigosPostales._Poblacion;
                String _Provincia = codigosPostales._Provincia;
                if (!string.IsNullOrWhiteSpace(_Poblacion) && !string.IsNullOrWhiteSpace(_Provincia))
                {
                    this.ewtxtPoblacion.Text = _Poblacion;
                    this.ewtxtProvincia.Text = _Provincia;
                    this._oTarjetasFideliza._Poblacion = _Poblacion;
                    this._oTarjetasFideliza._Provincia = _Provincia;
                    this._oTarjetasFideliza._CodPost = this.txtCodPos._Codigo;
                }
        }

        /// <summary>
        /// Activates the typed card code, then sets DialogResult to OK, which closes the form when
        /// it is shown modally.
        /// </summary>
        private void cmdActivar_Click(object sender, EventArgs e)
        {
            if (String.IsNullOrWhiteSpace(this.ewtxtCodigo.Text))
            {
                brinoria.functions.FUNCTIONS._MessageBox("Debe informar un código de tarjeta de fidelización.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                this.ewtxtCodigo.Focus();
                return;
            }

            // Both conditions must hold to block activation: a card with 0 points shown, or one
            // whose model is not active, goes on to activation. spPuntos is filled only by
            // ewtxtCodigo_Leave.
            if (this.spPuntos.Value != 0 && this._oTarjetasFideliza._Activa)
            {
                brinoria.functions.FUNCTIONS._MessageBox("La tarjeta de fidelización ya está activada.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                this.ewtxtCodigo.Focus();
                return;
            }

            this._oTarjetasFideliza._ActivarTarjetaFideliza(this.ewtxtCodigo.Text);
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Checks the code, NIF, name and code length in that order, focusing the first failing
        /// field. Then it builds a new TarjetasFideliza from the controls rather than editing
        /// _oTarjetasFideliza.
        /// </summary>
        private void cmdAlta_Click(object sender, EventArgs e)
        {
            int _Codigo_Tienda = this._oTarjetasFideliza._ofideliza._FidelizaWS._CodTienda;
            if (String.IsNullOrWhiteSpace(this.ewtxtCodigo.Text))
            {
                brinoria.functions.FUNCTIONS._MessageBox("Debe informar un código de tarjeta de fidelización.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                this.ewtxtCodigo.Focus();
                return;
            }

            // The box is trimmed before the length check so surrounding spaces do not count toward
            // the configured length.
            this.ewtxtCodigo.Text = this.ewtxtCodigo.Text.Trim();
            if (String.IsNullOrWhiteSpace(this.ewtxtCif.Text))
            {
                brinoria.functions.FUNCTIONS._MessageBox("Debe informar un NIF para el cliente.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                this.ewtxtCif.Focus();
                return;
            }

            if (String.IsNullOrWhiteSpace(this.ewtxtNombre.Text))
            {
                brinoria.functions.FUNCTIONS._MessageBox("Debe informar un nombre de cliente.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                this.ewtxtNombre.Focus();
                return;
            }

            // A configured length of 0 turns the check off. With a length of 13, the code "12345"
            // is rejected and the message shows 13.
            if (this._oTarjetasFideliza._ofideliza._FidelizaWS._LongitudTarjetasPuntos != 0 && this.ewtxtCodigo.Text.Length != this._oTarjetasFideliza._ofideliza._FidelizaWS._LongitudTarjetasPuntos)
            {
                brinoria.functions.FUNCTIONS._MessageBox("La longitud del código de tarjeta no es correcto. " + Environment.NewLine +
                    " La longitud se ha establecido en " + this._oTarjetasFideliza._ofideliza._FidelizaWS._LongitudTarjetasPuntos + " caracteres.",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                this.ewtxtCodigo.Focus();
                return;
            }

            var _TarjetaFideliza = new TarjetasFideliza();

            _TarjetaFideliza._Nombre = this.ewtxtNombre.Text;
            _TarjetaFideliza._Apellido1 = this.ewtxtApellido1.Text;
            _TarjetaFideliza._Apellido2 = this.ewtxtApellido2.Text;
            _TarjetaFideliza._Cif = this.ewtxtCif.Text;
            _TarjetaFideliza._Email = this.ewtxtEmail._Web;
            _TarjetaFideliza._Telefono = this.ewtxtTelefono.Text;
            _TarjetaFideliza._Movil = this.ewtxtMovil.Text;
            _TarjetaFideliza._Direccion = this.ewtxtDireccion.Text;
            _TarjetaFideliza._CodPost = this.txtCodPos._Codigo;
            _TarjetaFideliza._Poblacion = this.ewtxtPoblacion.Text;

            // The province sent to the service is the first two characters of the postal code:
            // "08001" gives "08", and a code shorter than two characters after trimming gives "".
            _TarjetaFideliza._Provincia = this.txtCodPos._Codigo.Trim().Length >= 2 ? this.txtCodPos._Codigo.Substring(0, 2) : "";

            // _DescripcionCodigo is read while _Concepto is "LETRA", and _Concepto is then set
            // back to "NOMBRE". The order matters: reading after the reset would return the other
            // form.
            this.txtPaises._Concepto = "LETRA";
            _TarjetaFideliza._Pais = this.txtPaises._DescripcionCodigo;
            this.txtPaises._Concepto = "NOMBRE";

            _TarjetaFideliza._Codigo = this.ewtxtCodigo.Text.Trim();
            _TarjetaFideliza._Empresa = Convert.ToString(this.ewtxtEmpresa.Text);
            _TarjetaFideliza._Fax = this.ewtxtFax.Text;
            _TarjetaFideliza._Fecha_Nacimiento = this.ewFecha.Value;
            // Only "H" and "M" map to themselves. The empty item, or any other text, is sent as a
            // space.
            switch (this.ewcmbSexo.Text)
            {
                case "H":
                    _TarjetaFideliza._Sexo = 'H';
                    break;
                case "M":
                    _TarjetaFideliza._Sexo = 'M';
                    break;
                default:
                    _TarjetaFideliza._Sexo = ' ';
                    break;
            }
            // The up-down maximum of 999999999 fits in an Int32, so the conversion cannot
            // overflow.
            _TarjetaFideliza._Hijos = Convert.ToInt32(this.spHijos.Value);

            // A separate TarjetasFideliza is built from the form and sent to the service. Only when
            // the service reports success is it saved for _oTarjetasFideliza's document, with the
            // province and country as the form shows them. On failure the fields are kept so the
            // entry can be corrected.
            if (this._oTarjetasFideliza._ofideliza._FidelizaWS._AltaClienteTarjeta(_Codigo_Tienda, _TarjetaFideliza, _TarjetaFideliza._Codigo, 0, this._oTarjetasFideliza._TPrincipal))
            {
                _TarjetaFideliza._Documento = this._oTarjetasFideliza._Documento;
                _TarjetaFideliza._Provincia = this.ewtxtProvincia.Text;
                _TarjetaFideliza._Pais = this.txtPaises._Codigo;
                _TarjetaFideliza._Save();
                brinoria.functions.FUNCTIONS._MessageBox("Se ha creado el cliente y su tarjeta asociada correctamente.", MessageBoxButtons.OK, MessageBoxIcon.Information);
                //Limpiamos campos.
                this.ewtxtNombre.Text = "";
                // On success, clears every entry control, resets the birth date to today and
                // returns focus to the code so another card can be entered. cmdAlta and the
                // enabled states are left as they are.
                this.ewtxtApellido1.Text = "";
                this.ewtxtApellido2.Text = "";
                this.ewtxtCif.Text = "";
                this.ewtxtEmail._Web = "";
                this.ewtxtTelefono.Text = "";
                this.ewtxtMovil.Text = "";
                this.ewtxtDireccion.Text = "";
                this.txtCodPos._Codigo = "";
                this.ewtxtPoblacion.Text = "";
                this.ewtxtProvincia.Text = "";
                this.txtPaises._Codigo = "";
                this.ewtxtCodigo.Text = "";
                this.ewtxtEmpresa.Text = "";
                this.ewtxtFax.Text = "";
                this.ewFecha.Value = DateTime.Today;
                this.ewcmbSexo.Text = "";
                this.spHijos.Value = 0;

                this.ewtxtCodigo.Focus();
            }

        }

        /// <summary>
        /// The combo items and the _SoloActivar lock are applied before any data is assigned, so
        /// the DropDownList already has the items that _AsignarDatosControles selects by text.
        /// </summary>
        private void frmTarjetasFideliza_Shown(object sender, EventArgs e)
        {
            //Una vez se ha cargado el formulario.
            _Preparar_Formulario();
            // Without a document the model keeps the values it had from the constructor.
            if (_oTarjetasFideliza._Documento != null)
                _oTarjetasFideliza._Load();
            _AsignarDatosControles();

        }

        /// <summary>
        /// Copies every model field into its control. It runs on Shown and again after a found card
        /// is loaded in ewtxtCodigo_Leave. The province box is disabled here because its value
        /// comes only from the postal-code lookups.
        /// </summary>
        private void _AsignarDatosControles()
        {
            //Aqui no se puede editar la provincia, se coge de la selección de codigos postales.
            this.ewtxtProvincia.Enabled = false;

            this.ewtxtNombre.Text = this._oTarjetasFideliza._Nombre;
            this.ewtxtApellido1.Text = this._oTarjetasFideliza._Apellido1;
            this.ewtxtApellido2.Text = this._oTarjetasFideliza._Apellido2;
            this.ewtxtCif.Text = this._oTarjetasFideliza._Cif;
            this.ewtxtEmail._Web = this._oTarjetasFideliza._Email;
            this.ewtxtTelefono.Text = this._oTarjetasFideliza._Telefono;
            this.ewtxtMovil.Text = this._oTarjetasFideliza._Movil;
            this.ewtxtDireccion.Text = this._oTarjetasFideliza._Direccion;
            this.txtCodPos._Codigo = this._oTarjetasFideliza._CodPost;
            this.ewtxtPoblacion.Text = this._oTarjetasFideliza._Poblacion;
            this.ewtxtProvincia.Text = this._oTarjetasFideliza._Provincia;
            this.txtPaises._Codigo = this._oTarjetasFideliza._Pais;
            this.ewtxtFax.Text = this._oTarjetasFideliza._Fax;
            this.spHijos.Value = this._oTarjetasFideliza._Hijos;
            // The sex char becomes a one-character string, so 'H' or 'M' selects the matching
            // combo item.
            this.ewcmbSexo.Text = this._oTarjetasFideliza._Sexo.ToString();
            this.ewtxtEmpresa.Text = this._oTarjetasFideliza._Empresa;
            this.ewFecha.Text = Convert.ToString(_oTarjetasFideliza._Fecha_Nacimiento);



            // When the model already has a code, it is shown and its points are queried. If the
            // query returns false, Activar is disabled. The points value itself is not shown here.
            if (!String.IsNullOrEmpty(this._oTarjetasFideliza._Codigo))
            {
                this.ewtxtCodigo.Text = this._oTarjetasFideliza._Codigo;
                Int32 _Puntos = 0;
                if (!this._oTarjetasFideliza._PuntosTarjetaFideliza(this.ewtxtCodigo.Text, ref _Puntos))
                    this.cmdActivar.Enabled = false;
            }

        }

        /// <summary>
        /// Adds the combo items each time it is called, so it should run once; the Shown handler is
        /// its only caller.
        /// </summary>
        private void _Preparar_Formulario()
        {
            //Rellenamos el combo de sexo con sus posibles valores.
            this.ewcmbSexo.Items.Add("");
            this.ewcmbSexo.Items.Add("H");
            this.ewcmbSexo.Items.Add("M");

            // spPuntos is already read-only from the designer, and the province is disabled in
            // _AsignarDatosControles, so neither is listed here.
            if (_SoloActivar)
            {
                this.ewtxtNombre.ReadOnly = true;
                this.ewtxtApellido1.ReadOnly = true;
                this.ewtxtApellido2.ReadOnly = true;
                this.ewtxtCif.ReadOnly = true;
                this.ewtxtEmail._ReadOnly = true;
                this.ewtxtTelefono.ReadOnly = true;
                this.ewtxtMovil.ReadOnly = true;
                this.ewtxtDireccion.ReadOnly = true;
                this.txtCodPos._ReadOnly = true;
                this.ewtxtPoblacion.ReadOnly = true;
                this.txtPaises._ReadOnly = true;
                this.ewtxtCodigo.ReadOnly = true;
                this.ewtxtEmpresa.ReadOnly = true;
                this.ewtxtFax.ReadOnly = true;
                this.spHijos.ReadOnly = true;
                this.ewFecha.Enabled = false;
                this.ewcmbSexo.Enabled = false;
                this.cmdAlta.Enabled = false;
            }
        }

        /// <summary>
        /// Acts only when the postal-code browser is accepted. It fills the three controls from the
        /// browser's dictionary, then copies them into the model.
        /// </summary>
        private void txtCodPos__Browser_Click_After(bool tlAceptar)
        {
            if (tlAceptar)
            {
                this.txtCodPos._Codigo = this.txtCodPos._CodigosDiccionario["codigo"].ToString();
                this.ewtxtPoblacion.Text = this.txtCodPos._CodigosDiccionario["poblacion"].ToString();
                this.ewtxtProvincia.Text = this.txtCodPos._CodigosDiccionario["provincia"].ToString();

                this._oTarjetasFideliza._Poblacion = this.ewtxtPoblacion.Text;
                this._oTarjetasFideliza._Provincia = this.ewtxtProvincia.Text;
                this._oTarjetasFideliza._CodPost = this.txtCodPos._Codigo;

            }
        }

        private void ewtxtCodigo_Leave(object sender, EventArgs e)
        {
            Int32 _Puntos = 0;
            // Points are reset first, so an empty box, a code that is too long or a failed lookup
            // never leaves an earlier card's points showing.
            this.spPuntos.Value = 0;
            if (!String.IsNullOrWhiteSpace(this.ewtxtCodigo.Text))
            {
                // A code longer than 20 characters is cleared without any lookup.
                if (ewtxtCodigo.Text.Length > 20)
                {
                    FUNCTIONS._MessageBox("La longitud máxima es de 20 caracteres.", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    this.ewtxtCodigo.Text = "";
                    return;
                }
                // Returns whether the card exists and sets _Puntos by reference. For an existing
                // card it loads the card data, refreshes the controls and warns if the card is
                // inactive. It then disables both buttons and every field, including the code box
                // itself.
                if (this._oTarjetasFideliza._PuntosTarjetaFideliza(this.ewtxtCodigo.Text, ref _Puntos))
                {
                    this._oTarjetasFideliza._CargarDatosTarjeta(this.ewtxtCodigo.Text);
                    this._AsignarDatosControles();
                    if (!this._oTarjetasFideliza._Activa)
                        FUNCTIONS._MessageBox("Tarjeta desactivada, debe activarla desde la web de fidelización", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    this.spPuntos.Value = _Puntos;
                    this.cmdActivar.Enabled = false;
                    this.cmdAlta.Enabled = false;
                    this.spPuntos.Enabled = false;
                    this.ewtxtNombre.Enabled = false;
                    this.ewtxtApellido1.Enabled = false;
                    this.ewtxtApellido2.Enabled = false;
                    this.ewtxtCif.Enabled = false;
                    this.ewtxtEmail.Enabled = false;
                    this.ewtxtEmail._ForzarEnviarActivado = true;
                    this.ewtxtTelefono.Enabled = false;
                    this.ewtxtMovil.Enabled = false;
                    this.ewtxtDireccion.Enabled = false;
                    this.txtCodPos._ReadOnly = true;
                    this.ewtxtPoblacion.Enabled = false;
                    this.ewtxtProvincia.Enabled = false;
                    this.txtPaises._ReadOnly = true;
                    this.ewtxtCodigo.Enabled = false;
                    this.ewtxtEmpresa.Enabled = false;
                    this.ewtxtFax.Enabled = false;
                    this.ewFecha.Enabled = false;
                    this.ewcmbSexo.Enabled = false;
                    this.spHijos.Enabled = false;
                }
                else
                {
                    // For an unknown code the entry fields are enabled for a new registration.
                    // Activar stays disabled, the province stays disabled, and cmdAlta keeps
                    // whatever state it already had.
                    this.cmdActivar.Enabled = false;
                    this.spPuntos.Enabled = false;
                    this.ewtxtNombre.Enabled = true;
                    this.ewtxtApellido1.Enabled = true;
                    this.ewtxtApellido2.Enabled = true;
                    this.ewtxtCif.Enabled = true;
                    this.ewtxtEmail.Enabled = true;
                    this.ewtxtTelefono.Enabled = true;
                    this.ewtxtMovil.Enabled = true;
                    this.ewtxtDireccion.Enabled = true;
                    this.txtCodPos._ReadOnly = false;
                    this.ewtxtPoblacion.Enabled = true;
                    this.ewtxtProvincia.Enabled = false;
                    this.txtPaises._ReadOnly = false;
                    this.ewtxtCodigo.Enabled = true;
                    this.ewtxtEmpresa.Enabled = true;
                    this.ewtxtFax.Enabled = true;
                    this.ewFecha.Enabled = true;
                    this.ewcmbSexo.Enabled = true;
                    this.spHijos.Enabled = true;
                }
            }
        }
    }
}
