/*
 * Sales invoice number box for accounting entries, built on the series-plus-number control
 * txtFacturaDoc. In series mode (_lSerfact, true when not running as the executable or when the
 * global "wl_serfact" flag is set), it listens to the inner series code control and blanks the
 * number when the series letter changes. Pressing Enter on an empty number checks the format with
 * CONTABILIDAD, fills in the next number from the sales counter and sets _ContadorAutomatico.
 * Leaving the number box rejects a number already registered for the company.
 * _RegistroAutorepercutido turns series mode off, and nothing in this class turns it back on.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using brinoria.db;
using brinoria.functions;
using brinoria.txtbox.UserControls;
using brinoria.docsven.UserControls;
using brinoria.@global;

namespace brinoria.contabilidad
{


    #region " Clase de TxtNumFactVentaAsiento "


    public class txtNumfactVentaAsiento : txtFacturaDoc
    {
        private bool _lSerfact = false;
        /// <summary>
        /// True after Enter generated a number and false after Enter on a number that was already
        /// there; other keys leave it unchanged.
        /// </summary>
        public bool _ContadorAutomatico;
        public bool _ValidarCambioSerie;
        private IContainer components;

        public delegate void _SumaNumeroBeforeHandler(object sender, System.Windows.Forms.KeyPressEventArgs e);
        public event _SumaNumeroBeforeHandler _SumaNumeroBefore;

        /// <summary>
        /// Company code read when the control is constructed and used for every existence check and
        /// number request.
        /// </summary>
        private string _lcEmpresa = Convert.ToString(brinoria.@global.EW_GLOBAL._GetVariable("wc_empresa"));
        private string lcSerieOld = string.Empty;

        public bool _ValidarFacturaExistente = true;


        public txtNumfactVentaAsiento()
        {
            this._ContadorAutomatico = false;
            this._lSerfact = !EW_GLOBAL._EsEjecutable || Convert.ToBoolean(global::brinoria.@global.EW_GLOBAL._GetVariable("wl_serfact"));

            // Subscribed before InitializeComponent, so the inner number box from the base class
            // must already exist at this point.
            this.txtFacturaDocNum.KeyPress += new KeyPressEventHandler(this.txtFacturaDocNum_KeyPress);

            this.InitializeComponent();

            if (!this.DesignMode)
            {
                if (this._lSerfact)
                {
                    ewtxtcodlabel lcontrolSerie = this.BuscarControlSerie();

                    if (lcontrolSerie != null)
                    {
                        lcontrolSerie._Codigo_Cambiado_Before += new ewtxtcodlabel.Delegar_Codigo_Cambiado_Before(this.Serie__Codigo_Cambiado_Before);
                        lcontrolSerie._Codigo_Cambiado += new ewtxtcodlabel.Delegar_Codigo_Cambiado(this.Serie__Codigo_Cambiado);
                    }
                }
            }
        }

        /// <summary>
        /// Searches child controls at any depth for one named "cmbFacturaDocSerie" and returns it
        /// only if it is an ewtxtcodlabel, otherwise null.
        /// </summary>
        private ewtxtcodlabel BuscarControlSerie()
        {
            Control[] lcControl = this.Controls.Find("cmbFacturaDocSerie", true);
            if (lcControl != null && lcControl[0] is ewtxtcodlabel)
            {
                return (ewtxtcodlabel)lcControl[0];
            }

            return null;
        }

        private void Serie__Codigo_Cambiado_Before(ref bool tlOk)
        {
            // Remembers the letter before the change so Serie__Codigo_Cambiado can tell whether it
            // really changed.
            this.lcSerieOld = this._Letra;
        }

        private void Serie__Codigo_Cambiado()
        {
            // When the letter differs from the one remembered before the change and the control is
            // editable, a non-empty number is blanked so Enter can request a new one for the new
            // series; read-only controls keep their number.
            if (this._lSerfact && !this._ReadOnly && lcSerieOld != this._Letra)
            {
                if (!string.IsNullOrEmpty(this._Numero))
                {
                    this._Numero = string.Empty;
                }
            }
        }

        protected override void Evento_txtFacturaDocNum_Leave(object sender, EventArgs e)
        {
            base.Evento_txtFacturaDocNum_Leave(sender, e);

            // Blank numbers are not checked, so the user can leave the box empty.
            if (string.IsNullOrWhiteSpace(_Numero))
                return;

            if (this._ValidarFacturaExistente && CONTABILIDAD._Existe_Factura_Venta(this._lcEmpresa, this._Factura, ""))
            {
                FUNCTIONS._MessageBox("El número de factura de venta introducido '" + this._Factura + "' ya existe, introduzca otro número.", MessageBoxButtons.OK,
                    MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, DialogResult.None, true, "");

                // The number is reset to ten spaces rather than to an empty string.
                this._Factura = new string(' ', 10);
                return;
            }
        }

        public void txtFacturaDocNum_KeyPress(object sender, KeyPressEventArgs e)
        {
            bool llFacturaVacia = false;



            // When _SumaNumeroBefore has subscribers, a number they leave non-blank stops here.
            // The exception is a number of "R" when _llSerFact is false, which goes on to be
            // expanded.
            if (_SumaNumeroBefore != null)
            {
                _SumaNumeroBefore(sender, e);

                if (_llSerFact || this._Numero.Trim() != "R")
                {
                    if (!string.IsNullOrWhiteSpace(this._Numero))
                    {
                        return;
                    }
                }
            }

            if (e.KeyChar != '\r') return;

            if (this._lSerfact)
            {
                // In series mode the invoice counts as empty when there is a letter but no number,
                // for example letter "A" with a blank number; without series, a blank number or
                // "R" counts as empty.
                llFacturaVacia = (!string.IsNullOrWhiteSpace(this._Letra) && string.IsNullOrWhiteSpace(this._Numero));
            }
            else
            {
                llFacturaVacia = (string.IsNullOrWhiteSpace(this._Numero)
                    || (!string.IsNullOrWhiteSpace(this._Numero) && this._Numero.Trim() == "R"));
            }

            if (llFacturaVacia)
            {
                // The format check runs before any number is requested; if it fails, the reason in
                // CONTABILIDAD._Error_Message is shown and nothing changes.
                if (!CONTABILIDAD._ComprobarFormatoFacturaVenta(this._lcEmpresa, this._Letra, this._Numero, true, this._lSerfact))
                {
                    FUNCTIONS._MessageBox(CONTABILIDAD._Error_Message, MessageBoxButtons.OK,
                        MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, DialogResult.OK, true, "");
                    return;
                }

                //El siguiente número a partir de _Letra
                int liFactura = 0;
                // liFactura is 1 only for the "R" case and 0 otherwise. It goes to the counter
                // together with the series letter, or with an empty letter outside series mode.
                if (!_llSerFact && this._Numero.Trim() == "R")
                {
                    liFactura = 1;
                }
                string lcNumero = CONTABILIDAD._Suma_Numero_Factura_Venta(this._lcEmpresa, this._lSerfact ? this._Letra : "", liFactura);

                // Example: series "A" and a counter result of "00015" give _Factura "A00015";
                // without series, _Factura is just the counter result.
                if (_lSerfact)
                {
                    this._Factura = this._Letra + lcNumero;
                }
                else
                {
                    this._Factura = lcNumero;
                }

                this._ContadorAutomatico = true;

                return;
            }

            // Enter on a number that was not empty marks it as typed by hand.
            this._ContadorAutomatico = false;
        }

        public void _RegistroAutorepercutido()
        {
            // Acts only in series mode; the series box is hidden and the number box widened to 10
            // characters only if the series control is found.
            if (this._lSerfact)
            {
                this._lSerfact = false;

                ewtxtcodlabel lcontrolSerie = BuscarControlSerie();
                if (lcontrolSerie != null)
                {
                    lcontrolSerie.Visible = false;
                    this.txtFacturaDocNum.MaxLength = 10;
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code


        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // txtNumfactVentaAsiento
            this.AutoScaleDimensions = new System.Drawing.SizeF(7f, 16f);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "txtNumfactVentaAsiento";
            this.ResumeLayout(false);

        }

        #endregion
    }




    #endregion
}
