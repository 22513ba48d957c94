/*
 * A tab page of the deposit-of-accounts maintenance that shows the company's registry, address and
 * activity data, linked to the DepositoCuentas object held in _ewMante. The constructor that takes
 * a mante wires the IRUS events, stores the mante and form, then fills the legal-form combo, locks
 * the CNAE 2009 maintenance button, sets the company code and creates the Empresa used for IRUS
 * checks. _BloquearControles sets read-only state and, for any year other than "2024", hides the
 * CNAE 2025 row and moves the rows below it up. _Binding links the deposit fields and chooses
 * between the general (TC) and Canarias address properties according to _Oposito._Canarias. F5 and
 * btnFiscales_Click open the company maintenance at the tab that matches the deposit.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using brinoria.ewbase;
using brinoria.formul;
using brinoria.functions;
using brinoria.global;
using brinoria.interficies;
using brinoria.objetos;
using brinoria.objetos.UserControls;
using System.Text.RegularExpressions;
using brinoria.empresa;

namespace brinoria.contabilidad.UserControls
{
    public partial class DepositoCuentasEmpresaDatosGenerales : brinoria.formul.UserControls.PaginaManteBase, ITabMante
    {
        #region Variables locales

        /// <summary>
        /// Set only in constructorVarios and used only for the IRUS check-digit calculation. The
        /// Validated handler that uses it is wired only by the same constructor, so that handler
        /// never runs while this field is unset.
        /// </summary>
        private Empresa _oEmpresa;

        #endregion

        #region Propiedades

        /// <summary>
        /// Casts the shared mante. A null mante gives null here, and a mante of another type throws
        /// InvalidCastException.
        /// </summary>
        public DepositoCuentas _oDeposito
        {
            get { return (DepositoCuentas)_ewMante; }
        }

        #endregion

        #region Constructores

        /// <summary>
        /// Used when the control is built without a mante: no events are wired and _ewMante, _oForm
        /// and _oEmpresa stay unset.
        /// </summary>
        public DepositoCuentasEmpresaDatosGenerales()
        {
            InitializeComponent();
        }

        public DepositoCuentasEmpresaDatosGenerales(ewMante toDepositoCuentas, FormBase loForm = null)
        {
            InitializeComponent();

        if (!DesignMode)
            {
                // Events are wired before _ewMante is assigned. constructorVarios runs last,
                // because it fills the controls that later bindings rely on.
                eventosControles();
                _ewMante = toDepositoCuentas;
                _oForm = loForm;

                constructorVarios();
            }
        }

        #endregion

        #region Temp

        protected override void eventosControles()
        {
            base.eventosControles();
            // Enter saves the value the field held when focus arrived, and Validated checks
            // against that value to decide whether to accept or restore the edit.
            txtIRUS.Validated += TxtIRUS_Validated; 
            txtIRUS.Enter += TxtIRUS_Enter;
        }

        /// <summary>
        /// The checks run as an else-if chain and apply only when the text is not blank and differs
        /// from the Tag snapshot, so a value that was left unchanged is never questioned. The order
        /// is digits only, then length 13, then check digits. For example, "12A" is rejected
        /// outright, and "123" reaches only the length prompt, so a length the user accepts never
        /// reaches the check-digit test.
        /// </summary>
        private void TxtIRUS_Validated(object sender, EventArgs e)
        {
            if (!string.IsNullOrWhiteSpace(txtIRUS.Text) && txtIRUS.Text != (string)txtIRUS.Tag && !Regex.IsMatch(txtIRUS.Text, @"^\d*$"))
            {
                // Letters are refused without a choice: the text and the deposit's _IRUS both go
                // back to the snapshot.
                FUNCTIONS._MessageBox("El campo 'IRUS' sólo admite números y no letras.", "Validaciones de IRUS", MessageBoxButtons.OK, MessageBoxIcon.Error);

                txtIRUS.Text = (string)txtIRUS.Tag;
                // The mante property is reset as well as the text, so the deposit does not keep
                // the rejected value.
                _oDeposito._IRUS = (string)txtIRUS.Tag;
            }
            else if (!string.IsNullOrWhiteSpace(txtIRUS.Text) && txtIRUS.Text != (string)txtIRUS.Tag && txtIRUS.TextLength != 13)
            {
                // The default button is No, so pressing Enter reverts the value. Answering Yes
                // moves the snapshot to the new text, so validating again without re-entering the
                // field does not ask a second time.
                if (FUNCTIONS._MessageBox("Se ha introducido un IRUS incorrecto." + Environment.NewLine + Environment.NewLine + "Debe tener una longitud de 13 dígitos." + Environment.NewLine + Environment.NewLine + "¿Desea mantenerlo?",
                    "Validaciones de IRUS", MessageBoxButtons.YesNo, MessageBoxIcon.Error, defaultButton: MessageBoxDefaultButton.Button2) == DialogResult.No)
                {
                    txtIRUS.Text = (string)txtIRUS.Tag;
                    _oDeposito._IRUS = (string)txtIRUS.Tag;
                } else
                    txtIRUS.Tag = txtIRUS.Text;
            }
            else if (!string.IsNullOrWhiteSpace(txtIRUS.Text) && txtIRUS.Text != (string)txtIRUS.Tag && !_oEmpresa.calcularCodigoControlIRUS(txtIRUS.Text, out string lcIRUSCalc))
            {
                // lcIRUSCalc is filled by calcularCodigoControlIRUS, and the message offers it as
                // the corrected value. The Yes and No handling is the same as for the length
                // prompt.
                if (FUNCTIONS._MessageBox("Los dígitos de control informados son incorrectos." + Environment.NewLine + "El IRUS correcto sería: " + lcIRUSCalc + Environment.NewLine + Environment.NewLine + "¿Desea mantenerlo?",
                    "Validaciones de IRUS", MessageBoxButtons.YesNo, MessageBoxIcon.Error, defaultButton: MessageBoxDefaultButton.Button2) == DialogResult.No)
                { 
                    txtIRUS.Text = (string)txtIRUS.Tag;
                    _oDeposito._IRUS = (string)txtIRUS.Tag;
                } else
                    txtIRUS.Tag = txtIRUS.Text;
            }
        }

        private void TxtIRUS_Enter(object sender, EventArgs e)
        {
            txtIRUS.Tag = txtIRUS.Text;
        }

        #endregion

        #region Métodos públicos

        public override void _BloquearControles(bool llReadOnlyPaginas)
        {
            #region datos depósito
            // Only the deposit data fields follow the page's read-only flag. The address and
            // contact boxes keep the read-only state they get from the designer.
            txtRegistro.ReadOnly = llReadOnlyPaginas;
            txtTomo.ReadOnly = llReadOnlyPaginas;
            txtFolio.ReadOnly = llReadOnlyPaginas;
            txtHoja.ReadOnly = llReadOnlyPaginas;

            txtLEI.ReadOnly = llReadOnlyPaginas;
            txtIRUS.ReadOnly = llReadOnlyPaginas;

            // The company lookup stays read-only whatever the flag is, because its code comes from
            // the global "wc_empresa".
            txtEmpresa1._ReadOnly = true; // No se permite editar el campo en el formulario.
            #endregion

            // For any year other than "2024", the CNAE 2025 row is hidden. The CNAE 2009 row moves
            // from Top 67 up to 40, the legal-form row moves from 99 up to 70, and the label is
            // renamed. The early return then skips the CNAE 2025 browser setup below.
            if (EW_GLOBAL._GetVariable("wc_any").ToString() != "2024")
            {
                #region CNAE 2025
                lblCNAE2025.Visible = false;
                txtCNAE2025.Visible = false;
                #endregion

                #region CNAE 2009/Actividad
                lblCNAE2009.Top = 40;
                lblCNAE2009.Text = "CNAE/Actv.:";

                txtCNAE2009.Top = 40;

                lblFormaJuridica.Top = 70;
                cmbFormaJuridica.Top = 70;
                txtFormaJuridicaOtra.Top = 70;
                #endregion

                return;
            }

            #region CNAE 2025
            txtCNAE2025._ReadOnly = llReadOnlyPaginas;
            txtCNAE2025._Mostrar_Mante = false;
            // Limits the browser list to CNAE rows of type 2025. Opening the maintenance from the
            // lookup is disabled.
            txtCNAE2025._Browser_Condicion = " TIPOCNAE = '2025' ";
            txtCNAE2025._btBrowser._Tooltip = "Consultar CNAE 2025/Actividad (Pulse F4 o tecla \"+\" para mostrar el cuadro de dialogo para buscar entre los registros)";
            txtCNAE2025._Browser_Titulo = "Listado de CNAE 2025/Actividad";
            #endregion
        }

        public override void _Binding()
        {
            #region Datos depósito
            ReBindearControlPropiedadMante(txtRegistro, _ewMante, "Text", "_Registro");
            ReBindearControlPropiedadMante(txtTomo, _ewMante, "Text", "_Tomo");
            ReBindearControlPropiedadMante(txtFolio, _ewMante, "Text", "_Folio");
            bindearControlPropiedadMante(txtHoja, _ewMante, "Text", "_Hoja");

            bindearControlPropiedadMante(txtLEI, _ewMante, "Text", "_LEI");
            bindearControlPropiedadMante(txtIRUS, _ewMante, "Text", "_IRUS");
            #endregion

            // The same controls are linked to different mante properties: the general (TC) set, or
            // the Canarias set when the deposit is for Canarias.
            if (!_oDeposito._Canarias)
                bindingModConfi();
            else
                bindingModCCan();
        }

        #endregion

        #region Métodos privados

        /// <summary>
        /// Shows or hides only the email box and its label. panelEmail, which contains the box,
        /// keeps its own visibility.
        /// </summary>
        public void ToggleControlEmail(bool tbVisible) 
        {
            if (tbVisible)
            {
                txtEmail1.Visible = true;
                lblEmail.Visible = true;
            }
            else {
                txtEmail1.Visible = false;
                lblEmail.Visible = false;
            }
        }

        private void bindingModConfi()
        {
            #region Datos generales

            // CIF, surname and name use the same TC properties in both modes. Only the address,
            // phone, fax and email properties differ between this method and bindingModCCan.
            bindearControlPropiedadMante(txtCIF, _ewMante, "Text", "_CifTC");
            bindearControlPropiedadMante(txtApellido, _ewMante, "Text", "_ApellidosTC");
            bindearControlPropiedadMante(txtNombre, _ewMante, "Text", "_NombreTC");
            ReBindearControlPropiedadMante(txtSigla, _ewMante, "Text", "_SiglaTC");
            ReBindearControlPropiedadMante(txtNumero, _ewMante, "Text", "_NumeroTC");
            ReBindearControlPropiedadMante(txtEscalera, _ewMante, "Text", "_EscaleraTC");
            ReBindearControlPropiedadMante(txtPiso, _ewMante, "Text", "_PisoTC");
            ReBindearControlPropiedadMante(txtPuerta, _ewMante, "Text", "_PuertaTC");
            ReBindearControlPropiedadMante(txtDireccion, _ewMante, "Text", "_NombreViaTC");
            ReBindearControlPropiedadMante(txtProvincia, _ewMante, "Text", "_ProvinciaTC");
            ReBindearControlPropiedadMante(txtMunicipio, _ewMante, "Text", "_MunicipioTC");
            ReBindearControlPropiedadMante(txtCodPost, _ewMante, "Text", "_CodigoPostalTC");
            ReBindearControlPropiedadMante(txtTelefono, _ewMante, "Text", "_TelefonoTC");
            ReBindearControlPropiedadMante(txtFax, _ewMante, "Text", "_FaxTC");
            // The email control is linked through its _Web property, not Text.
            ReBindearControlPropiedadMante(txtEmail1, _ewMante, "_Web", "_EmailTC");

            ReBindearControlPropiedadMante(txtCNAE2009, _ewMante, "_Codigo", "_CNAE");
            ReBindearControlPropiedadMante(txtCNAE2025, _ewMante, "_Codigo", "_CNAE2");
            #endregion
            // The combo is linked by SelectedValue, so the property receives the TipoFjuridica
            // member from the pairs that _PreparaFormaJuridica loaded.
            ReBindearControlPropiedadMante(cmbFormaJuridica, _ewMante, "SelectedValue", "_TipoFjuridica");
            ReBindearControlPropiedadMante(txtFormaJuridicaOtra, _ewMante, "Text", "_FjuridicaOtros");
        }

        private void bindingModCCan()
        {
            #region Datos generales

            // Mirror of bindingModConfi, with the address and contact fields taken from the
            // *Canarias properties. CNAE and legal form are shared.
            bindearControlPropiedadMante(txtCIF, _ewMante, "Text", "_CifTC");
            bindearControlPropiedadMante(txtApellido, _ewMante, "Text", "_ApellidosTC");
            bindearControlPropiedadMante(txtNombre, _ewMante, "Text", "_NombreTC");
            ReBindearControlPropiedadMante(txtSigla, _ewMante, "Text", "_SiglaCanarias");
            ReBindearControlPropiedadMante(txtNumero, _ewMante, "Text", "_NumeroCanarias");
            ReBindearControlPropiedadMante(txtEscalera, _ewMante, "Text", "_EscaleraCanarias");
            ReBindearControlPropiedadMante(txtPiso, _ewMante, "Text", "_PisoCanarias");
            ReBindearControlPropiedadMante(txtPuerta, _ewMante, "Text", "_PuertaCanarias");
            ReBindearControlPropiedadMante(txtDireccion, _ewMante, "Text", "_NombreViaCanarias");
            ReBindearControlPropiedadMante(txtProvincia, _ewMante, "Text", "_ProvinciaCanarias");
            ReBindearControlPropiedadMante(txtMunicipio, _ewMante, "Text", "_MunicipioCanarias");
            ReBindearControlPropiedadMante(txtCodPost, _ewMante, "Text", "_CodigoPostalCanarias");
            ReBindearControlPropiedadMante(txtTelefono, _ewMante, "Text", "_TelefonoCanarias");
            ReBindearControlPropiedadMante(txtFax, _ewMante, "Text", "_FaxCanarias");
            ReBindearControlPropiedadMante(txtEmail1, _ewMante, "_Web", "_EmailCanarias");

            ReBindearControlPropiedadMante(txtCNAE2009, _ewMante, "_Codigo", "_CNAE");
            ReBindearControlPropiedadMante(txtCNAE2025, _ewMante, "_Codigo", "_CNAE2");
            #endregion
            ReBindearControlPropiedadMante(cmbFormaJuridica, _ewMante, "SelectedValue", "_TipoFjuridica");
            ReBindearControlPropiedadMante(txtFormaJuridicaOtra, _ewMante, "Text", "_FjuridicaOtros");
        }

        private void constructorVarios()
        {
            // Fills the legal-form combo here, so the SelectedValue link set up in _Binding has
            // values to match against.
            _PreparaFormaJuridica();

            #region Seteo CNAEs (2009 - 2025)

            #region CNAE 2009/Actividad
            txtCNAE2009._btMante.Enabled = false; // De momento, desactivado.
            #endregion

            #endregion
            // The company shown is always the current global "wc_empresa", trimmed. It is not
            // taken from the deposit.
            txtEmpresa1._Codigo = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa")).Trim();
            txtEmpresa1._Mostrar_Mante = true;

            _oEmpresa = new Empresa();
        }

        private void _PreparaFormaJuridica()
        {
            // Each enum member is keyed by its description. Two members with the same description
            // would make Add throw an ArgumentException.
            var formasJ = new Dictionary<string, DepositoCuentas.TipoFjuridica>();

            foreach (DepositoCuentas.TipoFjuridica item in Enum.GetValues(typeof(DepositoCuentas.TipoFjuridica)))
            {
                formasJ.Add(item.__GetDescription(), item);
            }


            // The list holds KeyValuePair items, so "Key" shows the description and "Value" gives
            // the enum member.
            cmbFormaJuridica.DisplayMember = "Key";
            cmbFormaJuridica.ValueMember = "Value";
            cmbFormaJuridica.DataSource = formasJ.ToList();
        }


        /// <summary>
        /// Lanza el Mante de Empresa situado en la pestaña que corresponda al depósito actual (datos fiscales generales o modelos fiscales de Canarias).
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnFiscales_Click(object sender, EventArgs e)
        {
            Empresa _oE = new Empresa();
            _oE._Codigo = Convert.ToString(Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa")).Trim());

            // The branch matches the one in ProcessCmdKey: general fiscal deposit subpage, or the
            // Canarias models subpage under accounting.
            if (!_oDeposito._Canarias)
            {
                _oE._TabSeleccionado = "tpGeneral";
                _oE._SubPaginaSeleccion = "tabGeneralDepositoFiscal";
            }
            else
            {
                _oE._TabSeleccionado = "tpContabilidad";
                _oE._SubPaginaSeleccion = "tabContabilidadModelosCanarias";
            }

            _oE._Load();
            _oE._Show();
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // keyData includes modifier flags, so only a plain F5 matches. After opening the
            // company maintenance, the key is still passed to the base, so it is not consumed
            // here.
            if (keyData == Keys.F5)
            {
                Empresa _oE = new Empresa();
                _oE._Codigo = Convert.ToString(Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa")).Trim());

                if (!_oDeposito._Canarias)
                {
                    _oE._TabSeleccionado = "tpGeneral";
                    _oE._SubPaginaSeleccion = "tabGeneralDepositoFiscal";
                }
                else
                {
                    _oE._TabSeleccionado = "tpContabilidad";
                    _oE._SubPaginaSeleccion = "tabContabilidadModelosCanarias";
                }

                _oE._Load();
                _oE._Show();
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// Shared TextChanged handler for txtRegistro, txtTomo and txtFolio, wired in the designer.
        /// </summary>
        private void textBox1_TextChanged(object sender, EventArgs e)
        {
            ewtextbox tt = (ewtextbox)sender;
            if (System.Text.RegularExpressions.Regex.IsMatch(tt.Text, "  ^ [0-9]"))
            {
                tt.Text = "";
            }
        }

        /// <summary>
        /// Shared by the same three boxes. It drops any typed character that is neither a digit nor
        /// a control key, so Backspace still works. Together with MaxLength, this limits typed
        /// input to 5 digits for the registry code and 6 for the volume and folio.
        /// </summary>
        private void textBox1_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar))
            {
                e.Handled = true;
            }
        }
        #endregion
    }
}
