/*
 * Duplicates a data guide stored as a plinter_c record under a new code. On load the origin code
 * passed in through _Codigo goes into the origin lookup box, and the destination box is sized and
 * limited to the code length. While typing, the destination text is filtered to letters and
 * digits; on leaving it, the text is zero-padded. Accept first runs _Comprobar_txtGuiaDestino,
 * then clones and saves the origin under the new code. The dialog stays open (DialogResult None,
 * closing cancelled) until the user confirms opening the new guide, which sets _Codigo to the new
 * code.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using brinoria.objetos;
using brinoria.functions;
using brinoria.formul.Forms;
using brinoria.ewbase;
using gardenix.idatos.Negocio.Mantes;

namespace gardenix.elvotec.Visual.Forms
{
    public partial class frmDuplicarGuia : FormDialog
    {
        #region Variables

        /// <summary>
        /// Holds the origin code set by the caller before showing; after a confirmed duplicate,
        /// btDocAceptar1_Click overwrites it with the new guide's code.
        /// </summary>
        private string _cCodigo = string.Empty;
        private string _cCodigoNuevo = string.Empty;

        #endregion

        #region Propiedades
        /// <summary>
        /// Devuelve o establece el codigo de la guía de datos'
        /// </summary>
        [Description("Código de guía")]
        [DefaultValue("")]
        public string _Codigo
        {
            get
            {  return _cCodigo; }
            set
            {  _cCodigo = value; }
        }

        /// <summary>
        /// Devuelve el codigo de la guía de datos'
        /// </summary>
        public string _CodigoNuevo
        {
            get
            { return _cCodigoNuevo; }
            set
            { _cCodigoNuevo = value; }
        }
        #endregion

        #region Control de eventos
        public frmDuplicarGuia()
        {
            this.InitializeComponent();
        }
        private void frmDuplicarGuia_Load(object sender, EventArgs e)
        {
            // The origin code must be set first because the destination MaxLength below is derived
            // from its length.
            this.txtGuiaOrigen._Codigo = this._Codigo;            
            this.txtGuiaDestino.TextChanged += new EventHandler(this.txtGuiaDestino_TextChanged);
            this.txtGuiaDestino.Focus();
            // An origin code "0000000042" gives MaxLength 10; an empty origin falls back to 10.
            // _Ancho_TextBox then resets MaxLength to the origin control's _Len.
            this.txtGuiaDestino.MaxLength = this.txtGuiaOrigen._Codigo.Length > 0 ? this.txtGuiaOrigen._Codigo.Length : 10;
            this.txtGuiaDestino.Width = this._Ancho_TextBox();
        }
        /// <summary>
        /// Keeps only ASCII letters and digits and puts the caret back where the user was typing.
        /// Assigning Text re-raises this event, but the second pass finds nothing to strip, so the
        /// update ends there.
        /// </summary>
        private void txtGuiaDestino_TextChanged(object sender, EventArgs e)
        {
            string resultado = this.txtGuiaDestino.Text;
            int numero = this.txtGuiaDestino.SelectionStart;

            string patron1 = @"[^a-zA-Z0-9]";
            string cadena = Regex.Replace(resultado, patron1, "");
            
            resultado = cadena;
            resultado = resultado.Replace("'", "");
            resultado = resultado.Replace("\"", "");
            resultado = resultado.Replace("[", "");
            resultado = resultado.Replace("]", "");
            resultado = resultado.Replace("%", "");
            resultado = resultado.Replace("_", "");
            resultado = resultado.Replace(".", "");
            resultado = resultado.Replace("+", "");

            if (this.txtGuiaDestino.Text != resultado)
                {
                    this.txtGuiaDestino.Text = resultado;

                    // The caret steps back one place per edit. For example, "AB-C" with the caret
                    // at 4 becomes "ABC" with the caret at 3. A caret beyond the new text goes to
                    // the end.
                    if (numero > 0 && numero <= this.txtGuiaDestino.Text.Length)
                        this.txtGuiaDestino.SelectionStart = numero - 1;
                    else
                        this.txtGuiaDestino.SelectionStart = this.txtGuiaDestino.Text.Length;

                    ToolTip tp = new ToolTip();
                    tp.Show("El campo código no pueden contener ninguno de los siguientes caracteres:"
                        + System.Environment.NewLine + "' \" [ ] % _", this.txtGuiaDestino, 2000);
                }
        }
        /// <summary>
        /// If validation fails, DialogResult None makes frmDuplicarGuia_FormClosing cancel the
        /// close. On success, the origin is loaded by code and its data is cloned into a new entity
        /// with the destination code.
        /// </summary>
        private void btDocAceptar1_Click(object sender, EventArgs e)
        {
            if (this._Comprobar_txtGuiaDestino() == false)
            {
                this.DialogResult = DialogResult.None;
                return;
            }

            var oEntidadOrigen = new plinter_c(this.txtGuiaOrigen._Codigo);
            var oEntidadNueva = new plinter_c()
            {
                _Codigo = this.txtGuiaDestino.Text
            };
            // _Muestra is cleared only on the in-memory origin object before cloning; the origin
            // is not saved here.
            oEntidadOrigen._Muestra = string.Empty;
            oEntidadNueva._Clonar(oEntidadOrigen);
            oEntidadNueva._Save();

            // The guide is already saved at this point. Answering No leaves DialogResult None, so
            // the dialog stays open. Answering Yes closes it with OK and _Codigo set to the new
            // code.
            if (this._MessageBox("Se ha creado la guía " + oEntidadNueva._Codigo + Environment.NewLine + "¿Desea ver la guía generador?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, DialogResult.Yes) == DialogResult.Yes)
            {
                this.DialogResult = DialogResult.OK;
                _Codigo = oEntidadNueva._Codigo;
            }
            else
            { this.DialogResult = DialogResult.None; }
            
        }

        /// <summary>
        /// Pads with leading zeros to the origin's _Len: "42" with _Len 10 becomes "0000000042".
        /// Empty or whitespace-only text is left unchanged.
        /// </summary>
        private void txtGuiaDestino_Leave(object sender, EventArgs e)
        {

            if (!string.IsNullOrWhiteSpace(this.txtGuiaDestino.Text) && this.txtGuiaDestino.Text.Trim().Length < this.txtGuiaOrigen._Len)
            {
                this.txtGuiaDestino.Text = this.txtGuiaDestino.Text.Trim().PadLeft(this.txtGuiaOrigen._Len, '0');
            }

        }
        /// <summary>
        /// Cancels every close attempt while DialogResult is None. This is how a failed validation
        /// or a No answer keeps the dialog open.
        /// </summary>
        private void frmDuplicarGuia_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (this.DialogResult == System.Windows.Forms.DialogResult.None)
                e.Cancel = true;
        }
        #endregion

        #region Métodos públicos
        /// <summary>
        /// Returns true only when an origin code is present and the destination code is free. When
        /// the destination is empty, it offers a number from plinter_c._ObtenerNumeroStatic and
        /// checks that number for existence. When a code has been typed, it pads it, rejects the
        /// reserved word and checks existence. Each rejection clears the destination and focuses it
        /// again.
        /// </summary>
        public bool _Comprobar_txtGuiaDestino()
        {                        
            //mantener los 0's delante
            if (string.IsNullOrWhiteSpace(this.txtGuiaOrigen._Codigo))
            {
                FUNCTIONS._MessageBox("El código de la guía origen no existe. Para poder duplicar una guía debe existir la guía origen.",
                                      "Duplicar guías", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            
            if (string.IsNullOrWhiteSpace(this.txtGuiaDestino.Text))
            {
                string cCodigo = plinter_c._ObtenerNumeroStatic();

                if (FUNCTIONS._MessageBox("No se ha entrado el código de guía a duplicar, el código propuesto es el siguiente: " + cCodigo + " ¿Desea continuar?"
                                          , "Duplicar guías", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    this.txtGuiaDestino.Text = cCodigo;

                    plinter_c oGuia = new plinter_c(this.txtGuiaDestino.Text.Trim());
                    if (oGuia._Existe_Registro() == true)
                    {
                        FUNCTIONS._MessageBox("El código de guía ya existe. No se puede iniciar el proceso de copiado.",
                                              "Duplicar guías", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        this.txtGuiaDestino.Text = "";
                        this.txtGuiaDestino.Focus();
                        return false;
                    }
                    this.btDocAceptar1.Focus();
                }
                else
                {
                    return false;                    
                }
            }
            else //entrado código
            {
                // Repeats the Leave padding, so the code checked and saved is the padded form even
                // if Leave did not fire.
                if (this.txtGuiaDestino.Text.Trim().Length < this.txtGuiaOrigen._Len)
                {
                    this.txtGuiaDestino.Text = this.txtGuiaDestino.Text.Trim().PadLeft(this.txtGuiaOrigen._Len,'0');
                }

                // The comparison is case-sensitive and only matches "BASE" or "base" exactly as
                // written.
                if (this.txtGuiaDestino.Text.Contains("BASE") || this.txtGuiaDestino.Text.Contains("base"))
                {
                    FUNCTIONS._MessageBox("El código no es válido, está utilizando la cadena reservada 'BASE'.",
                                              "Duplicar guías", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        this.txtGuiaDestino.Text = "";
                        this.txtGuiaDestino.Focus();
                        return false;
                }

                // The existence lookup uses the trimmed, padded code, the same value the accept
                // handler assigns to the new entity.
                plinter_c polinter = new plinter_c(this.txtGuiaDestino.Text.Trim());
                                
                if (polinter._Existe_Registro() == true)
                {
                    FUNCTIONS._MessageBox("El código de guía ya existe. No se puede iniciar el proceso de copiado.",
                                          "Duplicar guías", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    this.txtGuiaDestino.Text = "";
                    this.txtGuiaDestino.Focus();
                    return false;
                }
                this.btDocAceptar1.Focus();
            }
            return true;            
        }
        #endregion

        #region Métodos protegidos
        /// <summary>
        /// Devuelve el Ancho del TextBox del código o de la descripción
        /// </summary>
        protected virtual int _Ancho_TextBox()
        {
            // Returned unchanged when MaxLength is 0.
            int ancho = 20;

            if (this.txtGuiaDestino.MaxLength == 0)
            {
                return ancho;
            }

            this.txtGuiaDestino.MaxLength = this.txtGuiaOrigen._Len;
            Char charCaracter = 'M';

            // Measures _Len copies of 'M', a wide glyph, in the box's own font. With _Len 10 this
            // is the pixel width of "MMMMMMMMMM", so any code up to that length fits.
            return System.Windows.Forms.TextRenderer.MeasureText(string.Empty.PadRight(this.txtGuiaDestino.MaxLength, charCaracter), this.txtGuiaDestino.Font).Width;
        }
        #endregion

    }
}
