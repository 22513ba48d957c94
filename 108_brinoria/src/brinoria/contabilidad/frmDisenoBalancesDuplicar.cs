/*
 * Copies an existing balance design under a new code. On load the origin code control receives
 * _Codigo, and the destination box gets its length limit, its width and a character filter;
 * leaving that box zero-pads it to the origin code length. Accepting runs
 * _Comprobar_txtGuiaDestino first, then uses _Pb to choose the design class, loads the origin
 * design and duplicates it to the destination code. A failed check sets DialogResult to None, and
 * FormClosing turns that into a cancelled close so the user can correct the input.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using brinoria.objetos;
using brinoria.txtbox;
using brinoria.txtbox.UserControls;
using brinoria.functions;
using brinoria.interficies;
using brinoria.contabilidad.UserControls;
using System.Windows.Forms.Design;

namespace brinoria.contabilidad
{
    /// <summary>
    /// Formulario para duplicar un diseño de balances
    /// </summary>
    public partial class frmDisenoBalancesDuplicar : brinoria.formul.Forms.FormDialog
    {
        #region Declaraciones

        /// <summary>
        /// Backing field for _Pb; its letter chooses which design class both the validation and the
        /// duplication build.
        /// </summary>
        private string _cPB = "";

        #endregion

        #region Propiedades

        /// <summary>
        /// Obtiene o establece el tipo de informe.
        /// </summary>
        [DefaultValue(0)]
        public int _Tipo_Informe
        { get; set; }

        /// <summary>
        /// Obtiene el valor del campo en tabla
        /// </summary>
        [DefaultValue("")]
        public string _Pb
        {
            get { return this._cPB; }
            set
            {
                // The origin control is only reloaded when the value actually changes, so
                // assigning the same letter twice does no reload.
                if (this._cPB != value)
                {
                    this._cPB = value;
                    this.txtDisenoOrigen.RecargarPropiedades(value);
                }
            }
        }

        /// <summary>
        /// Obtiene o establece el código de diseño de balances
        /// </summary>
        [System.ComponentModel.Description("Código de diseño de balances")]
        [DefaultValue("")]
        public string _Codigo { get; set; } = String.Empty;

        #endregion

        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        public frmDisenoBalancesDuplicar()
        {
            InitializeComponent();
        }
        #endregion

        /// <summary>
        /// Width for the destination box in pixels: the width of the widest plausible text, a run
        /// of 'M' characters as long as the allowed code. With a _Len of 4, "MMMM" is measured in
        /// the box font. If MaxLength is 0, it falls back to 20.
        /// </summary>
        protected virtual int _Ancho_TextBox()
        {
            if (this.txtDisenoDestino.MaxLength == 0)
            {
                return 20;
            }
            // MaxLength is overwritten with the origin control's length before measuring, so the
            // width follows that length rather than the value set in Load.
            this.txtDisenoDestino.MaxLength = txtDisenoOrigen._Len;
            char cCaracter = 'M';
            int nAncho = TextRenderer.MeasureText((string.Empty).PadRight(this.txtDisenoDestino.MaxLength, cCaracter), this.txtDisenoDestino.Font).Width;
            return nAncho;
        }

        #region Eventos

        /// <summary>
        /// Evento botón aceptar
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btDocAceptar1_Click(object sender, EventArgs e)
        {
            // Datos obligatorios de rellenar en la cabecera
            if (!this._Comprobar_txtGuiaDestino())
            {
                // None keeps the dialog open, because FormClosing cancels any close while
                // DialogResult is None.
                this.DialogResult = DialogResult.None;
                return;
            }

            // Creamos un diseño del tipo de balance de este form.
            IDisenoBalances diseno;
            // The design is built with the destination code, but its _Codigo is then pointed at
            // the origin so that _Load reads the source design before Duplicar writes the copy.
            switch (_Pb)
            {
                case "B":
                    diseno = new DisenoBalancesCuentasAnuales(this.txtDisenoDestino.Text.Trim());
                    break;
                case "P":
                    diseno = new DisenoBalancesPyGAnuales(this.txtDisenoDestino.Text.Trim()); ;
                    break;
                case "N":
                    diseno = new DisenoBalancesECPNA(this.txtDisenoDestino.Text.Trim()); ;
                    break;
                case "T":
                    diseno = new DisenoBalancesECPNB(this.txtDisenoDestino.Text.Trim()); ;
                    break;
                case "F":
                    diseno = new DisenoBalancesEFE(this.txtDisenoDestino.Text.Trim()); ;
                    break;
                default:
                    diseno = new DisenoBalances(this.txtDisenoDestino.Text.Trim()); ;
                    break;

            }
            diseno._Codigo = this.txtDisenoOrigen._Codigo;
            // Load must come before Duplicar, or there would be nothing from the origin to copy.
            diseno._Load();
            diseno.Duplicar(this.txtDisenoDestino.Text);

            string message = "Se ha creado diseño del balance con el código " + this.txtDisenoDestino.Text + ".";

            // The follow-up question is only asked when the global variable WL_LISTASPREVM reads
            // false.
            if (!Convert.ToBoolean(brinoria.global.EW_GLOBAL._GetVariable("WL_LISTASPREVM", false)))
            {
                // Preguntar si se desea ir a la edición del diseño que se ha creado.
                message += Environment.NewLine + "¿Desea ver el diseño del balance duplicado? ";
                // The user's answer becomes the dialog result, so answering No closes the dialog
                // with No.
                this.DialogResult = FUNCTIONS._MessageBox(message, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, System.Windows.Forms.DialogResult.Yes, true, "");

                if (this.DialogResult == System.Windows.Forms.DialogResult.Yes)
                {
                    // El form que creó este form deberá de abrir el form de diseño de balance y enviarle el codigo.
                    this.DialogResult = System.Windows.Forms.DialogResult.OK;
                    // On Yes, the caller can read the new code from _Codigo once the dialog
                    // returns OK.
                    this._Codigo = this.txtDisenoDestino.Text;
                }
            }
        }

        private void txtDisenoDestino_Leave(object sender, EventArgs e)
        {
            // Formateo del código de diseño destino.
            if (!string.IsNullOrWhiteSpace(this.txtDisenoDestino.Text) && this.txtDisenoDestino.Text.Trim().Length < this.txtDisenoOrigen._Len)
            {
                // Zero-pads short codes to the origin length, for example "7" with a _Len of 3
                // becomes "007"; empty or whitespace text is left alone.
                this.txtDisenoDestino.Text = this.txtDisenoDestino.Text.Trim().PadLeft(this.txtDisenoOrigen._Len, '0');
            }
        }

        /// <summary>
        /// Evento Load
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void frmDuplicarDisenoBalancesAnuales_Load(object sender, EventArgs e)
        {
            // asignamos el código del diseño origen del balance al control de la guía origen
            this.txtDisenoOrigen._Codigo = this._Codigo;
            // The filter is attached here, after the designer setup, so it only runs on text
            // changes made once the form is loading.
            this.txtDisenoDestino.TextChanged += TxtDisenoDestino_TextChanged;
            this.txtDisenoDestino.Focus();
            // Limits the destination to the length of the origin code, or to 2 characters when the
            // origin code is empty.
            this.txtDisenoDestino.MaxLength = this.txtDisenoOrigen._Codigo.Length != 0 ? this.txtDisenoOrigen._Codigo.Length : 2;
            this.txtDisenoDestino.Width = this._Ancho_TextBox();
        }

        /// <summary>
        /// Evento TextChanged
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TxtDisenoDestino_TextChanged(object sender, EventArgs e)
        {
            string strValue = this.txtDisenoDestino.Text;
            int selectionStart = this.txtDisenoDestino.SelectionStart;

            string strPattern = @"^[a-zA-Z0-9]*$";
            // The pattern must match the whole text, so a single character outside A-Z, a-z or 0-9
            // makes the match fail. For example "AB-1" fails and the field is emptied instead of
            // having only "-" removed.
            System.Text.RegularExpressions.Match matchResult = System.Text.RegularExpressions.Regex.Match(strValue, strPattern);
            string strMatchValue = "";
            if (matchResult.Success)
            {
                strMatchValue = matchResult.Value;
            }
            strValue = strMatchValue;

            // Quitar comillas simples ' Y Dobles ''
            strValue = strValue.Replace("'", "");
            strValue = strValue.Replace("\"", "");

            // Corchetes
            strValue = strValue.Replace("[", "");
            strValue = strValue.Replace("]", "");

            // Comodín de % . * _ +
            strValue = strValue.Replace("%", "");
            strValue = strValue.Replace("_", "");
            strValue = strValue.Replace(".", "");
            strValue = strValue.Replace("+", "");

            // No se puede hacer la asignación si no son iguales ssino entra en bulce.
            if (this.txtDisenoDestino.Text != strValue)
            {
                this.txtDisenoDestino.Text = strValue;
                // Moves the caret one place left of where the typing happened when that position
                // still fits in the new text; otherwise it goes to the end.
                if (selectionStart > 0 && selectionStart <= this.txtDisenoDestino.Text.Length)
                {
                    this.txtDisenoDestino.SelectionStart = selectionStart - 1;
                }
                else
                {
                    this.txtDisenoDestino.SelectionStart = this.txtDisenoDestino.Text.Length;
                }
                // The hint is shown on the destination box for 2000 milliseconds.
                ToolTip myToolTip = new ToolTip();
                myToolTip.Show("El campo código no puede contener ninguno de los siguientes caracteres:" + Environment.NewLine + "' \" [ ] % _", this.txtDisenoDestino, 2000);
            }
        }

        /// <summary>
        /// comprobar código guía
        /// </summary>
        /// <returns></returns>
        private bool _Comprobar_txtGuiaDestino()
        {
            // Comprobar que el diseño origen existe.
            if (string.IsNullOrWhiteSpace(txtDisenoOrigen._Codigo))
            {
                // Without an origin code there is nothing to copy, so validation stops here.
                FUNCTIONS._MessageBox("El código del diseño origen no existe. Para poder duplicar una diseño debe existir el diseño origen.", "Duplicar diseño", MessageBoxButtons.OK, MessageBoxIcon.Warning, null);
                return false;
            }

            // Crear un objeto temporal para trabajar con él.
            IDisenoBalances diseno;
            // A design of the same kind as the one being duplicated is built only to propose a
            // code and to check whether the destination code already exists.
            switch (_Pb)
            {
                case "B":
                    diseno = new DisenoBalancesCuentasAnuales();
                    break;
                case "P":
                    diseno = new DisenoBalancesPyGAnuales(); ;
                    break;
                case "N":
                    diseno = new DisenoBalancesECPNA(); ;
                    break;
                case "T":
                    diseno = new DisenoBalancesECPNB(); ;
                    break;
                case "F":
                    diseno = new DisenoBalancesEFE(); ;
                    break;
                default:
                    diseno = new DisenoBalances(); ;
                    break;

            }

            if (string.IsNullOrWhiteSpace(this.txtDisenoDestino.Text) == true)
            {
                // When the destination is empty, the design object proposes a code, and the user
                // must accept it for validation to go on.
                string codigoPropuesto = diseno._ObtenerNumero();

                // Preguntar si se quiere usar el código propuesto
                DialogResult respuesta = FUNCTIONS._MessageBox("No se ha entrado el código de diseño a duplicar, el código propuesto es el siguiente: " + codigoPropuesto + " ¿Desea continuar?"
                                , "Duplicar diseño", MessageBoxButtons.YesNo, MessageBoxIcon.Question, null);

                if (respuesta != DialogResult.Yes)
                    return false;

                // Writing the proposed code into the box also runs the TextChanged filter on it.
                this.txtDisenoDestino.Text = codigoPropuesto;
                diseno._Codigo = codigoPropuesto;
            }
            else
            {
                // Applies the same zero-padding as the Leave handler, in case Accept is pressed
                // without the box losing focus first.
                if (this.txtDisenoDestino.Text.Trim().Length < this.txtDisenoOrigen._Len)
                {
                    this.txtDisenoDestino.Text = this.txtDisenoDestino.Text.Trim().PadLeft(this.txtDisenoOrigen._Len, '0');
                }
                diseno._Codigo = this.txtDisenoDestino.Text;
            }

            // An existing destination code blocks the copy; the box is cleared and focused so a
            // new code can be typed.
            if (diseno._Existe_Registro())
            {
                FUNCTIONS._MessageBox("El código de diseño ya existe. No se puede iniciar el proceso de copiado.", "Duplicar diseño", MessageBoxButtons.OK, MessageBoxIcon.Warning, null);
                this.txtDisenoDestino.Text = "";
                this.txtDisenoDestino.Focus();
                return false;
            }

            // Focus moves to Accept only on success; every failing path returns false and leaves
            // DialogResult to the caller to set to None.
            this.btDocAceptar1.Focus();
            return true;
        }

        private void frmDuplicarDisenoBalancesAnuales_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Pairs with the Accept handler: a None result cancels the close, while any other
            // result lets the dialog close.
            if (this.DialogResult == DialogResult.None)
            {
                e.Cancel = true;
            }

        }

        private void txtDisenoOrigen__Codigo_Cambiado()
        {
            // The label follows _Tipo_Informe rather than the new origin code: 1, 2 and 3 show the
            // description of the Normal, Abreviado and PYME enum values, and any other value
            // clears it.
            switch (_Tipo_Informe)
            {
                case 1:
                    lblPlantillaTipo.Text = FUNCTIONS._GetEnumDescription(DisenoBalances.TipoInforme.Normal);
                    return;
                case 2:
                    lblPlantillaTipo.Text = FUNCTIONS._GetEnumDescription(DisenoBalances.TipoInforme.Abreviado);
                    return;
                case 3:
                    lblPlantillaTipo.Text = FUNCTIONS._GetEnumDescription(DisenoBalances.TipoInforme.PYME);
                    return;
                default:
                    lblPlantillaTipo.Text = "";
                    return;
            }
        }
        #endregion
    }
}
