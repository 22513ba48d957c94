/*
 * Asks for a postal code. On load, the touch keypad is tied to the code box's inner text box,
 * capped at the box's length, and the box is cleared. The code can be typed or picked from the
 * browser list. Accept stores any non-empty text and sets DialogResult to OK, while Cancel sets
 * Cancel. Callers read _CPostal after OK.
 */
using System;
using System.Windows.Forms;

namespace brinoria.tpv.Forms
{
    public partial class frmPeticionCPostal : brinoria.formul.Forms.FormSatelite
    {
        /// <summary>
        /// Stays null until Accept finds non-empty text.
        /// </summary>
        string _cSelectedCP;
        public string _CPostal
        {
            get
            {
                return _cSelectedCP;
            }
        }
        public frmPeticionCPostal()
        {
            InitializeComponent();

        }

        private void frmPeticionCPostal_Load(object sender, EventArgs e)
        {
            this.btNumerosTactiles1._MaxLenght = this.txtCodPos._Len;
            this.btNumerosTactiles1._otxtBox = this.txtCodPos._GetTextBox();
            this.txtCodPos._Validar_Codigo = false;
            this.txtCodPos._Focus();

            base._MostrarAccesoFavoritos = false;
            this.txtCodPos._GetTextBox().Text = "";
        }

        private void btDocAceptar1_Click(object sender, EventArgs e)
        {
            // Empty text keeps the dialog open and leaves the stored code unchanged.
            if (!string.IsNullOrEmpty(this.txtCodPos._GetTextBox().Text))
            {
                _cSelectedCP = this.txtCodPos._GetTextBox().Text;
                this.DialogResult = System.Windows.Forms.DialogResult.OK;
            }


        }

        private void btDocCancelar1_Click(object sender, EventArgs e)
        {
            this.DialogResult = System.Windows.Forms.DialogResult.Cancel; 
        }

        private void txtCodPos__Browser_Click_After_1(bool tlAceptar)
        {
            if (tlAceptar)
            {
                // When the browser pick is confirmed, the chosen row's "codigo" value becomes both
                // the code and the visible text.
                this.txtCodPos._Codigo = this.txtCodPos._CodigosDiccionario["codigo"].ToString();
                this.txtCodPos._GetTextBox().Text = this.txtCodPos._Codigo;
            }
        }


    }
}
