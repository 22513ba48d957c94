/*
 * Refuses payment forecasts whose invoice belongs to a certifiable series while certified
 * invoicing is active. _New reads the series from the invoice, and if it is neither a
 * non-certified nor a third-party-certified series it sets a flag, stores an error message and
 * returns false. _Load clears that flag when the record has no code. _Save, while the flag is set,
 * shows or stores the same message, leaves the record undefined, puts focus back on the invoice
 * number and returns false instead of saving.
 */
#region Referencias
using System;

using brinoria.cliente;
using brinoria.docsven.UserControls;
using brinoria.ewbase;
using brinoria.formul;
using brinoria.functions;
using brinoria.interficies;
#endregion

namespace gardenix.factucert.Negocio.Mantes
{
    public class ManteExtPrevisionCobro : _ExtensionMante
    {
        /// <summary>
        /// Set by _New on a rejected series and read by _Save, so the refusal also blocks a save
        /// that follows the rejected creation.
        /// </summary>
        private bool _lNewSerieCertificable;

        public ManteExtPrevisionCobro()
        {
        }

        public ManteExtPrevisionCobro(IMante toMantePrincipal) : this() { this._Mante = toMantePrincipal; }

        public override bool _New(string tcCodigo = "")
        {
            if (this._Mante is PrevisionCobro && FACTUCERT._FactuCertConfig._Activar)
            {
                PrevisionCobro _prevCobro = (PrevisionCobro)this._Mante;
                if (!String.IsNullOrWhiteSpace(_prevCobro._Factura))
                {
                    // The series is the invoice's first two characters, e.g. invoice "AB0001"
                    // gives series "AB".
                    string lsSerie = _prevCobro._Factura.Substring(0, 2);
                    if (!FACTUCERT.SerieNoCertificada(lsSerie) && !FACTUCERT.SerieCertificadaTerceros(lsSerie))

                    {
                        this._lNewSerieCertificable = true;
                        base._Mante._Error_Message = "Tiene activado la Facturación Certificada. No se puede crear una previsión de una serie certificable.";
                        return false;
                    }
                }
            }
            return base._New(tcCodigo);
        }

        public override bool _Load()
        {
            // A load with a blank code resets the flag, so a stale rejection does not block a
            // later save.
            if (String.IsNullOrWhiteSpace(_Mante._Codigo))
                this._lNewSerieCertificable = false;
            return base._Load();
        }

        public override bool _Save()
        {
            if (this._lNewSerieCertificable)
            {
                string lsMensaje = "Tiene activado la Facturación Certificada. No se puede crear una previsión de una serie certificable.";
                if (this._Mante is PrevisionCobro && FACTUCERT._FactuCertConfig._Activar)
                {
                    PrevisionCobro _prevCobro = (PrevisionCobro)_Mante;
                    if (_prevCobro._LinkForm)
                    {
                        FUNCTIONS._MessageBox(lsMensaje, "Mantenimiento de previsiones de cobro", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                    }
                    else
                    {
                        base._Error_Message = lsMensaje;
                    }
                    // Clearing the code and setting the state to NoDefinido leaves no record in
                    // progress.
                    _prevCobro._Codigo = "";
                    _prevCobro._Estado = ewMante._EstadosMantenimiento.NoDefinido;
                    if (_prevCobro._FormMante != null)
                    {
                        FormBase _form = _prevCobro._FormMante;
                        System.Windows.Forms.Control _control = _form._FindControl("txtFactura");
                        if (_control != null && _control.CanFocus)
                            ((txtFacturaDoc)_control)._Pasar_Foco_Numero();
                    }
                }
                // Reset so the refusal applies only once.
                this._lNewSerieCertificable = false;
                return false;
            }
            return base._Save();
        }
    }
}
