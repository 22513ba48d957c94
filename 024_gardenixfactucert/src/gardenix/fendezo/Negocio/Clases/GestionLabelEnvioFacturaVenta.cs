/*
 * Chooses the status add-on model for a sales invoice and passes it to the base class's label
 * setter, and finds the status label on the document's form. Nothing happens when the document has
 * no form.
 */
using brinoria.db;
using brinoria.formul;
using brinoria.interficies;
using brinoria.objetos;
using brinoria.reports;
using gardenix.fendezo.Negocio.Clases;
using System;
using System.Linq;
using System.Windows.Forms;
using gardenix.factucert.Negocio.Clases;
using gardenix.factucert;

namespace gardenix.fendezo.Negocio.Clases
{
    public class GestionLabelEnvioFacturaVenta : GestionLabelEnvio
    {
        /// <summary>
        /// A cancelled-invoice document supplies the model from its own add-on; otherwise it comes
        /// from the linked journal entry's add-on when an entry code is set. If neither applies,
        /// null is passed on.
        /// </summary>
        public void _EstableceLabelEstado()
        {
            if (_Documento._FormDocumento != null)
            {
                dynamic modEstado = null;

                if (_Documento is obveVanFraAnulada)
                {
                    modEstado = _Documento._Addons[FACTUCERT._NombreAddOn]._ModEstado;
                }
                else if (!string.IsNullOrEmpty(_Documento._Asi.Trim()) && _Documento._oAsiento is IAsientos)
                {
                    modEstado = _Documento._oAsiento._Addons[FACTUCERT._NombreAddOn]._ModEstado;
                }

                _EstableceLabelEstado(modEstado);
            }
        }

        protected override Control _GetControlOriginal()
        {
            // Returns null when either the document or its form is missing.
            return _Documento == null ? null : (_Documento._FormDocumento == null ? null : (Control)_FindControl<lblEstadoSII>(_Documento._FormDocumento));
        }

        protected internal T _FindControl<T>(FormBase toForm)
        {
            // Only the form's direct child controls are searched, not nested containers. The first
            // match is returned, or the default of T when none exists.
            T c = default;

            if (toForm.Controls.OfType<T>().Any())
            {
                c = toForm.Controls.OfType<T>().First();
            }

            return c;
        }
    }
}
