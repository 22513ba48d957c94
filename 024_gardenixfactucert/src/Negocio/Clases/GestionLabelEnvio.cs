/*
 * Replaces a control supplied by a subclass with a status label of the same size, position and
 * anchor, then shows a status on that label. _EstableceLabelEstado checks the configuration gate,
 * does the swap once, and only then writes the status, clearing it when no document is set.
 */
using System.Windows.Forms;
using CallaBex.S50.Modelos.Clases;
using gardenix.factucert.Visual.UserControls;
using brinoria.global;

namespace gardenix.factucert.Negocio.Clases
{
    public abstract class GestionLabelEnvio
    {
        private Control _oControlOriginal = null;
        private ewLblEstado_140_240 _oLabeLEstado = null;

        protected abstract Control _GetControlOriginal();

        /// <summary>
        /// Becomes true only after a successful swap. While it is false, each call retries the swap
        /// and no status is written.
        /// </summary>
        private bool _Visible { get; set; }     
        protected ewLblEstado_140_240 _LabeLEstado
        {
            get
            {
                if (this._oLabeLEstado == null)
                {
                    this._oLabeLEstado = new ewLblEstado_140_240();
                }

                return this._oLabeLEstado;
            }
        }



        /// <summary>
        /// Asks the subclass for the control on first read and caches it. A null result is not
        /// cached, so it is requested again next time.
        /// </summary>
        private Control _ControlOriginal
        {
            get
            {
                if (this._oControlOriginal == null)
                {
                    this._oControlOriginal = this._GetControlOriginal();
                }

                return this._oControlOriginal;
            } 
        }

        public dynamic _Documento { get; set; }

        public void _EstableceLabelEstado(EstadoAEATModelos? toEstado)
        {
            var loPermitir = _MostrarLabelEstado();

            if (!loPermitir)
            {
                return;
            }

            this._CambiaControl();

            if (_Documento == null)
            {
                toEstado = null;
            }

            if (_Visible)
            {
                _LabeLEstado._Estado = toEstado;
            }
        }

        protected void _CambiaControl()
        {
            if (!_Visible)
            {
                this._Visible = _CambiarLabel(this._ControlOriginal, this._LabeLEstado);
            }
        }

        protected static bool _MostrarLabelEstado()
        {
            // All four conditions must hold: the configuration is present, it is enabled, the
            // territory is 3, and the wl_sii variable is false.
            return FACTUCERT._FactuCertConfig != null
                && FACTUCERT._FactuCertConfig._Activar
                && FACTUCERT._FactuCertConfig._Territorio == 3
                && !System.Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_sii"));
        }

        protected static bool _CambiarLabel(Control toControl, ewLblEstado_140_240 toLabeLEstado)
        {
            if (toControl != null)
            {
                // Adding the label to the original's parent makes the copied Location use the same
                // coordinates, and BringToFront keeps the label above the hidden control.
                toControl.Parent.Controls.Add(toLabeLEstado);
                toLabeLEstado.Size = toControl.Size;
                toLabeLEstado.Location = toControl.Location;
                toLabeLEstado.Anchor = toControl.Anchor;

                toControl.Visible = false;
                toLabeLEstado.Visible = true;

                toLabeLEstado.BringToFront();

                return true;
            }
            return false;
        }
    }

}
