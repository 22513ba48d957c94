/*
 * A text box whose Text is bound to the `_SIIFraMod` member of a document's `_Cabecera`, trimming
 * its text and pushing it to the bound source after validation. `_Documento` must be set before
 * `_Refresh` does anything; `_Refresh` then rebinds and takes the read-only state from the hosting
 * form. The document and form are dynamic, so their member names are resolved only at run time.
 */
namespace brinoria.docsven.UserControls
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;

    using brinoria.interficies;
    using brinoria.objetos;

    public class txtNumFraExpedicion : ewtextbox, IObjetoDocumento, IObjetoRefresh
    {
        private dynamic _oDocumento;
        private IContainer components;

        [Category("Varios_Apariencia"), DefaultValue(true), Description("Aplicar estilos visuales al control."), DisplayName("Aplicar estilos")]
        public bool _AplicarEstilos
        {
            get { return _lAplicarEstilos; }
            set
            {
                _lAplicarEstilos = value;
                // The flag is also passed to the inherited style properties, so the styling
                // follows it.
                _PropiedadesDeEstilos._AplicarEstilos = _lAplicarEstilos;
            }
        }
        private bool _lAplicarEstilos = true;

        public string _Numero
        {
            get { return Text; }
            set { Text = value; }
        }

        public object _Documento
        {
            get { return _oDocumento; }
            set { _oDocumento = value; }
        }

        public bool _ReadOnly
        {
            get { return base.ReadOnly; }
            set { base.ReadOnly = value; }
        }

        public Font _Font
        {
            get { return base.Font; }
            set { base.Font = value; }
        }

        public txtNumFraExpedicion()
        {
            this.InitializeComponent();
            this.MaxLength = 60;

            if (!base.DesignMode)
            {
                this.Validated += new EventHandler(this.TxtNumFraExpedicion_Validated);
            }
        }

        private void TxtNumFraExpedicion_Validated(object sender, EventArgs e)
        {
            // Trimming comes before WriteValue, so the bound source gets the trimmed text rather
            // than the raw input.
            this.Text = this.Text.Trim();
            Binding oBinding = this.DataBindings["Text"];
            if (oBinding != null)
            {
                oBinding.WriteValue();
            }
        }

        public void _Refresh()
        {
            if (_oDocumento != null)
            {
                // Clearing first avoids a duplicate Text binding, which Add would reject, when
                // `_Refresh` runs again.
                this.DataBindings.Clear();
                this.DataBindings.Add("Text", _oDocumento._Cabecera, "_SIIFraMod", true);

                dynamic o = FindForm();
                if (o != null)
                {
                    // The cast needs a bool result; a form lacking this member fails at run time.
                    this._ReadOnly = ((bool)o._Controles_En_Formulario_De_Solo_Lectura());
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

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // txtNumFraExpedicion
            // 
            this._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.Size = new System.Drawing.Size(185, 24);
            this.ResumeLayout(false);
        }
    }
}
