/*
 * Runs a small dialog that asks for a new customer code, checks it and hands it back. It works in
 * one of two modes, chosen once from the global variable wl_torbetro. In the default mode the
 * typed code is expanded at its dot to the field length, rejected if a customer already holds it,
 * and checked by _Es_Cliente. In the other mode an ERP prefix is added and zero-filled, and the
 * dialog may prefill a read-only next code when shown. Enter in the text box moves to the accept
 * button, whose handler either generates a code or copies the typed code into _Codigo or
 * _CodigoERP for the caller.
 */
using System;
using System.Windows.Forms;


namespace brinoria.formul.Forms
{
    public partial class frmCodCli : brinoria.formul.Forms.FormSatelite
    {
        /// <summary>
        /// Result for the default mode; the accept handler clears it on every press and fills it
        /// only when a code is accepted or generated.
        /// </summary>
        public string _Codigo = "";
        /// <summary>
        /// Result for the ERP mode, filled from the text box or from a generated customer.
        /// </summary>
        public string _CodigoERP = "";
        /// <summary>
        /// Read once when the form is built; every handler branches on it, so the mode cannot
        /// change while the dialog is open.
        /// </summary>
        private bool _Torbetro = Convert.ToBoolean(brinoria.global.EW_GLOBAL._GetVariable("wl_torbetro"));

        public frmCodCli()
        {
            InitializeComponent();
            _Pantalla = "PETCLI";
            _MostrarGestionAccesos = false;

            // In ERP mode the field length comes from the customer's _Torbetro_Long, and the
            // Cliente object is only used to read it.
            if (_Torbetro)
            {
                cliente.Cliente _Cliente = new cliente.Cliente();
                txtCliente.MaxLength = _Cliente._Torbetro_Long;
                _Cliente = null;
            }
            else
            {
                txtCliente.MaxLength = global.EW_GLOBAL._GetLenCampo(brinoria.global.Diccionarios.KeyDiccionarioLenCampos.wn_digitos);
                // The designer also subscribes this handler, so in the default mode it is attached
                // twice and runs twice per validation.
                txtCliente.Validated += new EventHandler(txtCliente_Validated);
            }

            // None means no result yet; the accept handler resets it to None whenever the dialog
            // must stay open.
            this.DialogResult = DialogResult.None;
        }
        
        private void txtCliente_Validated(object sender, EventArgs e)
        {
            string strCodigo = txtCliente.Text.Trim();
            // One less than the trimmed length, that is, the count of characters other than a
            // single dot.
            int intCodLongitud = strCodigo.Length - 1;
            int intCodMaxLongitud = txtCliente.MaxLength;
            cliente.Cliente cCli;

            if (string.IsNullOrWhiteSpace(strCodigo))
            {
                return;
            }

            if (!_Torbetro)
            {
                // Incorporar el código a la longitud de visualización
                if (intCodLongitud <= intCodMaxLongitud)
                {
                    // Each dot becomes enough zeros to reach MaxLength when one dot is typed: with
                    // MaxLength 8 and "43.5", intCodLongitud is 3, so 5 zeros give "43000005".
                    // Without a dot the text is unchanged.
                    txtCliente.Text = strCodigo.Replace(".", new String('0', intCodMaxLongitud - intCodLongitud));
                    strCodigo = txtCliente.Text.Trim();
                }

                //Comprobar existencia de código
                cCli = new cliente.Cliente(strCodigo);
                // A code already held by a customer is rejected and the box cleared, so a later
                // accept takes the empty-box path.
                if (cCli._Existe_Registro())
                {
                    _MessageBox("El código de cliente " + cCli._Codigo + " ya está ocupado.", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.OK);
                    txtCliente.Text = "";
                    return;
                }

                // The box takes the code as Cliente normalised it, and that is the value
                // _Es_Cliente then checks.
                txtCliente.Text = strCodigo = cCli._Codigo;

                if (functions.FUNCTIONS._Es_Cliente(strCodigo) == false)
                {
                    _MessageBox("El código " + strCodigo + " no es un código de cliente correcto.", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.OK);
                    txtCliente.Text = "";
                    return;
                }
            }
            else
            {
                // Read-only means the code was generated in frmCodCli_Shown, so it is neither
                // prefixed nor checked again.
                if (!txtCliente.ReadOnly)
                {
                    var newCodCliente = strCodigo;
                    cCli = new cliente.Cliente();
                    string strPrefijo = cCli._Obtener_PrefijoClienteErp();
                    if (!strCodigo.StartsWith(strPrefijo))
                    {
                        var torbetro_long = cCli._Torbetro_Long;                    
                        // Input that already starts with the prefix is used as typed; only input
                        // without it must leave room for the prefix.
                        if (torbetro_long < strPrefijo.Length + strCodigo.Length)
                        {
                            _MessageBox(string.Format("El código introducido es demasiado largo al asignarle el prefijo {0}. El código deberia empezar por {0} o tener una longitud máxima de {1} dígitos ", strPrefijo, torbetro_long - strPrefijo.Length), MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.OK);
                            // Unlike the other failures the text is kept, so the user can shorten
                            // it.
                            return;

                        }
                        // The code is zero-filled between the prefix and the typed digits. With
                        // torbetro_long 10, prefix "CL" and input "123", 5 zeros are added, giving
                        // "CL00000123". That is then padded right to 15 characters.
                        var quedaPorCompletar = torbetro_long - (strPrefijo.Length + strCodigo.Length);
                        newCodCliente = strPrefijo + new string('0', quedaPorCompletar) + strCodigo;
                        newCodCliente = newCodCliente.PadLeft(torbetro_long, ' ').PadRight(15, ' ');
                    }
                    
                    // A non-empty equivalent means the ERP code already maps to a customer, so the
                    // code is taken.
                    strCodigo = cCli._Codigo_Equivalente_EW(newCodCliente);
                    if (!string.IsNullOrWhiteSpace(strCodigo))
                    {
                        _MessageBox("El código de cliente " + newCodCliente + " ya está ocupado.", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.OK);
                        txtCliente.Text = "";
                        return;
                    }
                    
                    txtCliente.Text = newCodCliente;
                }
            }
        }

        
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {

            // Enter in the code box is intercepted. Moving focus to the accept button raises
            // Validated first, so the checks run before accepting.
            if ((txtCliente.ContainsFocus) && (keyData == Keys.Enter))
            {
                // An empty box on a touch form is accepted at once, which generates a new code; on
                // other forms Enter falls through to the base handling.
                if (string.IsNullOrEmpty(txtCliente.Text))
                {
                    //Aceptar si no hay código
                    if (_TipoFormulario == _TiposFormulario.Tactil)
                    {
                        btDocAceptar1.Focus();
                        btDocAceptar1.PerformClick();
                        return true;
                    }
                }
                else
                {
                    btDocAceptar1.Focus();        //Ir al botón aceptar
                    return true;
                }
            }

            return base.ProcessCmdKey(ref msg, keyData);
        }

        private void btDocAceptar1_Click(object sender, EventArgs e)
        {
            bool lAsignar = false;
            string strCodigo = txtCliente.Text.Trim();
            
            // Cleared first so a failed or cancelled press leaves no code from an earlier press.
            _Codigo = string.Empty;         
            
            //Asigno el código de cliente

            if (string.IsNullOrWhiteSpace(strCodigo))
            {
                cliente.Cliente cCliente = new cliente.Cliente();
                if (!_Torbetro)
                {
                    // Yes reuses a deleted code and No takes the next code. Cancel leaves lAsignar
                    // false, so both results are emptied.
                    DialogResult cDialogResult = _MessageBox("¿ Desea utilizar un código de cliente borrado ?", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, DialogResult.OK);
        
                    //Asigno un nuevo código borrado
                    if (cDialogResult == DialogResult.Yes)
                    {
                        lAsignar = cCliente._New(cliente.Cliente._Tipo_Cliente_New.Borrado, strCodigo);
                    }
                    else if (cDialogResult == DialogResult.No)
                    {
                        lAsignar = cCliente._New(cliente.Cliente._Tipo_Cliente_New.Siguiente, strCodigo);
                    }
                }
                else
                {
                    lAsignar = cCliente._New(cliente.Cliente._Tipo_Cliente_New.Siguiente, strCodigo);
                }
                
                if (lAsignar)
                {
                    _Codigo = cCliente._Codigo;
                    _CodigoERP = cCliente._ClienteERP;
                }
                else
                {
                    _Codigo = string.Empty;
                    _CodigoERP = string.Empty;
                }

                // The generated code is shown and DialogResult reset to None so the dialog stays
                // open; a second accept then checks it through the typed-code path below.
                txtCliente.Text = !_Torbetro ? _Codigo : _CodigoERP;
                this.DialogResult = DialogResult.None;
                return;
            }

                        

            //Comprobar la longitud del código del cliente
            if (txtCliente.Text.Trim().Length < txtCliente.MaxLength)
            {
                // Codes shorter than MaxLength are refused; with MaxLength 8, "4300005" gets this
                // warning.
                _MessageBox("El código indicado no tiene los " + txtCliente.MaxLength.ToString() + " dígitos de cuentas contables.", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.OK);
                this.DialogResult = DialogResult.None;
                return;
            }

            // Only the field for the current mode is set; in ERP mode _Codigo stays empty from the
            // top of the handler.
            if (_Torbetro) 
            {
                _CodigoERP = txtCliente.Text.Trim();                
            }
            else 
            {
                _Codigo = txtCliente.Text.Trim();
            }

            if (string.IsNullOrWhiteSpace(_Torbetro ? this._CodigoERP : this._Codigo))
            {
                this.DialogResult = DialogResult.None;
                return;
            }
        }
                
        private void frmCodCli_Shown(object sender, EventArgs e)
        {
            btManteClientes.Image = brinoria.images.Properties.Resources.maintenance_16;

            // In ERP mode the next code is generated up front. When it is non-empty, the box
            // becomes read-only, the maintenance button is hidden, and the box is widened by the
            // button width plus a 5-pixel gap to fill its place.
            if (_Torbetro)
            {
                cliente.Cliente cCliente = new cliente.Cliente();
                if (cCliente._New(brinoria.cliente.Cliente._Tipo_Cliente_New.Siguiente, ""))
                {
                    txtCliente.Text = cCliente._ClienteERP;
                    if (!string.IsNullOrEmpty(cCliente._ClienteERP.Trim()))
                    {
                        txtCliente.ReadOnly = true;
                        btManteClientes.Visible = false;
                        txtCliente.Width = txtCliente.Width + btManteClientes.Width + 5;
                    }
                }
            }
        }
    }
}
