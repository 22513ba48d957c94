/*
 * Duplicates an existing cost part into a new one whose number and date the user chooses. When the
 * number box is left blank, its Validating handler calls _Suma_Numero on the shared parteCoste and
 * shows the result; otherwise it takes the typed number, pads it to 10 characters and rejects it
 * if a document with that number exists. Accept loads the source part from _NumeroOrigen, calls
 * _Duplicar, then sets DialogResult to OK (filling _NumeroNuevo) or No. Cancelling, or closing
 * with a Cancel result, passes an automatically obtained number to _Resta_Numero.
 */
using CallaBex.S50.Fabricacion.Negocio.Documentos;
using brinoria.functions;
using brinoria.formul.Forms;
using brinoria.images.Properties;
using brinoria.interficies;
using brinoria.objetos;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace CallaBex.S50.Fabricacion.Visual.Forms
{
    public partial class frmDuplicarParteCoste : FormDialog
    {
        ewToolTip _oTooltip;

        [Description("Número nuevo de parte de coste")]
        [DefaultValue("")]
        public string _NumeroNuevo
        {
            get { return _numeroNuevo; }
            set { _numeroNuevo = value; }

        }

        [Description("Número origen de parte de coste")]
        [DefaultValue("")]
        public string _NumeroOrigen
        {
            get { return _numeroOrigen; }
            set { _numeroOrigen = value; }

        }

        private string _numeroNuevo = string.Empty;
        private string _numeroOrigen = string.Empty;
        /// <summary>
        /// True only while txtNumero shows a number obtained through _Suma_Numero; it decides
        /// whether _Resta_Numero is called on change or cancel.
        /// </summary>
        private bool numeroParteAutomatico = false;
        /// <summary>
        /// One instance kept for the dialog's lifetime, so the number set during validation is the
        /// one used by accept and cancel.
        /// </summary>
        private PartesCostes parteCoste = new PartesCostes();

        public frmDuplicarParteCoste()
        {
            InitializeComponent();
            _Pantalla = "DuplicarParteCoste";
        }

        private void ewPanelNumero_Load(object sender, EventArgs e)
        {
            // The Cancel click and the number validation are attached here, not in
            // InitializeComponent.
            btDocCancelar1.Click += btDocCancelar1_Click;
            txtNumero.Validating += TxtNumero_Validating;
            txtNumero.Focus();
        }

        private void btDocCancelar1_Click(object sender, EventArgs e)
        {
            CancelarProceso();
        }

        private void frmDuplicarParteCoste_FormClosing(object sender, FormClosingEventArgs e)
        {
            // CancelarProceso clears the flag after its first run, so a Cancel click followed by
            // this closing event calls _Resta_Numero only once.
            if (DialogResult == DialogResult.Cancel)
            {
                CancelarProceso();
            }
        }

        private void TxtNumero_Validating(object sender, CancelEventArgs e)
        {
            // Validation is skipped while Cancel has focus, so the user can leave with a blank or
            // duplicate number.
            if (btDocCancelar1.Focused == false)
            {
                if (string.IsNullOrWhiteSpace(txtNumero.Text))
                {
                    // Only the first blank exit calls _Suma_Numero; later blank exits reuse
                    // parteCoste._Numero. Both branches return early, skipping the padding and the
                    // existence check.
                    if (numeroParteAutomatico == false)
                    {
                        numeroParteAutomatico = true;
                        parteCoste._Suma_Numero();

                        txtNumero.Text = parteCoste._Numero;
                        return;
                    }
                    else
                    {
                        txtNumero.Text = parteCoste._Numero;
                        return;
                    }
                }
                else if (txtNumero.Text != parteCoste._Numero)
                {
                    // The typed number replaces an automatic one, so the automatic number is
                    // passed to _Resta_Numero before the flag is cleared.
                    if (numeroParteAutomatico == true && string.IsNullOrWhiteSpace(parteCoste._Numero) == false)
                    {
                        parteCoste._Resta_Numero(parteCoste._Numero);
                    }

                    numeroParteAutomatico = false;
                }

                // For example "123" becomes seven spaces followed by "123", filling the 10
                // characters allowed by MaxLength.
                if (txtNumero.Text.Length < 10)
                {
                    txtNumero.Text = txtNumero.Text.PadLeft(10);
                }

                // e.Cancel is never set, so focus can still leave after this message; the box is
                // cleared and parteCoste._Numero keeps its previous value.
                if (parteCoste._Comprobar_Existe_Documento(txtNumero.Text))
                {
                    FUNCTIONS._MessageBox(
                        "El nº de parte destino ya existe. No se puede iniciar el proceso de copiado.",
                        "Duplicar parte de coste",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Exclamation);

                    txtNumero.Text = "";
                    txtNumero.Focus();

                    return;
                }
                else
                {
                    parteCoste._Numero = txtNumero.Text;
                }
            }
        }

        private void frmDuplicarParteCoste_Shown(object sender, EventArgs e)
        {
            _oTooltip = new ewToolTip();
            pInformacion.Image = Resources.info_16;

            var tooltipTextInformacion = "Fecha para la primera línea del parte de coste, el resto de líneas se calculará" + Environment.NewLine +
                "la fecha en función a la diferencia de fechas tomando esta como referencia.";
            _oTooltip.SetToolTip(pInformacion, tooltipTextInformacion);

            txtNumero.Focus();
        }

        private void btDocAceptar1_Click(object sender, EventArgs e)
        {
            if (_ComprobarNumeroOrigen() == false)
            {
                // None keeps the dialog open after the button click.
                DialogResult = DialogResult.None;
                return;
            }

            PartesCostes parteCosteOrigen = new PartesCostes();
            parteCosteOrigen._Numero = _NumeroOrigen;
            parteCosteOrigen._Load();

            // The number passed is the text in the box; the date is the reference for the first
            // line, as the tooltip explains.
            bool duplicadoCorrecto = parteCoste._Duplicar(parteCosteOrigen, txtNumero.Text, dtFecha.Value);
            // When _Duplicar returns false, this handler leaves DialogResult unchanged.
            if (duplicadoCorrecto)
            {
                DialogResult resultMessage = _MessageBox($"Se ha creado el parte número {txtNumero.Text}" + Environment.NewLine + 
                    "¿Desea ver el parte duplicado?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, DialogResult.Yes);

                if (resultMessage == DialogResult.Yes)
                {
                    DialogResult = DialogResult.OK;
                    _NumeroNuevo = parteCoste._Numero;
                }
                else
                {
                    DialogResult = DialogResult.No;
                }
            }
        }

        /// <summary>
        /// Checks only that a source number was given, not that the part exists.
        /// </summary>
        public bool _ComprobarNumeroOrigen()
        {
            if (string.IsNullOrWhiteSpace(_NumeroOrigen))
            {
                FUNCTIONS._MessageBox("El parte de coste origen no existe. Para poder duplicar un parte debe existir el parte de coste origen.", "Duplicar parte de costes",
                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }

            return true;
        }

        private void CancelarProceso()
        {
            // Typed numbers are left alone; only a number from _Suma_Numero is passed back.
            if (numeroParteAutomatico == true)
            {
                parteCoste._Resta_Numero(txtNumero.Text);

                numeroParteAutomatico = false;

                _NumeroNuevo = string.Empty;
                txtNumero.Text = string.Empty;
            }
        }
    }
}
