/*
 * A button that opens an external financing portal in the default browser, passing the current
 * company and user contact data encrypted in the query string. The click runs its gates in order:
 * special-access permission, then a contact name and email on the user record, then a Yes/No
 * confirmation that lists the data to be sent. Only after all three pass is the license code
 * hashed into a key. The company and contact fields are then serialized to JSON, AES-encrypted,
 * and placed into the URL template.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;
using brinoria.@global;
using brinoria.empresa;
using brinoria.functions;
using brinoria.functions.Clases;
using System.Web.Script.Serialization;
using System.Web;
using brinoria.formul;
using brinoria.usuario;
using brinoria.objetos;


namespace brinoria.docsven
{
    public partial class btLoanBook : ewbutton
    {
        /// <summary>
        /// Template whose [a] placeholder receives the hashed license code and whose [b]
        /// placeholder receives the encrypted JSON.
        /// </summary>
        private string Url = "https://www.loanbookpymes.es/portal-pymes/loginSage?ID=[a]&q=[b]";

        public btLoanBook()
        {
            //
            // The InitializeComponent() call is required for Windows Forms designer support.
            //
            InitializeComponent();
        }

        #region " _diseño"
        protected override void OnPaint(System.Windows.Forms.PaintEventArgs pe)
        {
            base.OnPaint(pe);
        }
        #endregion

        private void btLoanBook_Click(object sender, EventArgs e)
        {
            // Constante con la clave de encriptación
            string lc = "<LOANBOOK_AES_PASSPHRASE>";

            // Superusers skip the special-option check; any other user needs option "5002" enabled
            // or the click ends with a warning.
            if (!Usuario._This._IsSuperUser && !Usuario._This._Opcesp("5002"))
            {
                brinoria.functions.FUNCTIONS._MessageBox("Para acceder a la financiación debe tener activado el acceso especial de 'Solicitar financiamiento por Loanbook'.", "Solicita financiamiento",
                                                        MessageBoxButtons.OK, MessageBoxIcon.Exclamation, null);
                return;
            }

            string lcKey = "";
            // Trimmed name plus trimmed surname with one space between them; the surname and the
            // space are omitted when the surname is null or empty.
            string lcContacto = brinoria.usuario.Usuario._This._NombrePersona.Trim() + 
                              (!string.IsNullOrEmpty(brinoria.usuario.Usuario._This._ApellidosPersona) ? " " + brinoria.usuario.Usuario._This._ApellidosPersona.Trim() : "");
            string lcEmailPersona = Usuario._This._Mail;
            string lcTele = Usuario._This._TelefonoPersona;

            // Only name and email are required; the phone may be empty and is then left out of the
            // prompt.
            if (string.IsNullOrEmpty(lcContacto) || string.IsNullOrEmpty(lcEmailPersona))
            {
                brinoria.functions.FUNCTIONS._MessageBox("Para acceder a la financiación deben estar informados la persona de contacto y correo en la ficha del usuario.", "Solicita financiamiento", 
                                                        MessageBoxButtons.OK, MessageBoxIcon.Exclamation, null);
                return;                
            }

            string lcEmpresa = _EmpresaActual._Nombre2 + ", " + _EmpresaActual._Cif;
            
            // Empty email or phone parts are left out of the contact text so the prompt shows no
            // stray commas.
            if (!_DeseaContinuar(lcEmpresa, lcContacto + (string.IsNullOrWhiteSpace(lcEmailPersona) ? "" :  ", " + lcEmailPersona) + (string.IsNullOrWhiteSpace(lcTele) ? "" :  ", " + lcTele)))
            {
                return;
            }

            lcKey = brinoria.functions.FUNCTIONS._Codigo_Licencia();
            
            // Hacemos el hash y nos quedamos con los 32 primeros caracteres que son los que utilizamos.
            lcKey = Criptografia.GenerateSHA256String(lcKey);

            LoanbookJson lo_laJson = new LoanbookJson();
            lo_laJson.empresa = _EmpresaActual._Nombre2;
            lo_laJson.cif = _EmpresaActual._Cif;
            lo_laJson.contacto = lcContacto;
            lo_laJson.email =  lcEmailPersona;
            lo_laJson.teléfono = lcTele;
            

            // Hacemos el json con los datos de empresa y contacto y lo encriptamos
            string lcEmp = (new JavaScriptSerializer()).Serialize(lo_laJson);

            Criptografia lo_class = new Criptografia();
            lcEmp = lo_class.EncriptaSimetricaAES(lcEmp, lc, lcKey.Substring(0,32), false);            

            // Process.Start with a URL hands it to the shell, which opens it in the user's default
            // browser.
            Process.Start(Url.Replace("[a]", lcKey).Replace("[b]", lcEmp));
        }

        /// <summary>
        /// Exists only to fix the shape and property names of the JSON payload; every field
        /// defaults to an empty string rather than null.
        /// </summary>
        private class LoanbookJson
        {
            public string empresa = "";
            public string cif = "";
            public string contacto = "";  
            public string email = "";    
            public string teléfono = "";    
        }        

        /// <summary>
        /// Reads the global current company on every access instead of caching it, so it always
        /// reflects whichever company is active at click time.
        /// </summary>
        private Empresa _EmpresaActual
        {
            get { return EW_GLOBAL._Empresa; }
        }

        /// <summary>
        /// Returns true only when the user answers Yes; the second button is the default, so
        /// pressing Enter declines.
        /// </summary>
        private bool _DeseaContinuar(string tcEmpresa, string tcContacto)
        {
            if (brinoria.functions.FUNCTIONS._MessageBox(string.Format(@"Al ejecutar esta opción va a enviar información de la empresa actual ({0}) y de contacto ({1}) a la entidad LoanBook Capital S.L. para evaluar/contratar sus servicios." +
                                                                    Environment.NewLine + Environment.NewLine + "Para completar esta contratación deberá seguir las indicaciones que LoanBook facilite." + Environment.NewLine +
                                                                    Environment.NewLine +
                                                                    "LoanBook es una entidad ajena a Sage; Sage no es parte en el contrato que regula la prestación de sus servicios financieros ni ofrece ninguna garantía " + 
                                                                    "ni asume ninguna responsabilidad en cuanto a tales servicios." + Environment.NewLine + Environment.NewLine + 
                                                                    "Los mismos datos se enviarán a Sage para su seguimiento comercial." + Environment.NewLine + Environment.NewLine +
                                                                    "¿Desea continuar?", tcEmpresa, tcContacto), this.Text,
                                                        MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2, (FormBase)null) == DialogResult.Yes)
            {
                return true;
            }
            else
            {
                return false;
            }
        }            
    }
}
