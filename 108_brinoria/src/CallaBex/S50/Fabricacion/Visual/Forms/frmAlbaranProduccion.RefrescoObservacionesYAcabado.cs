/*
 * Picks the observations button icon according to whether the document's notes hold visible text.
 * It then matches the open/close button and the finished and transferred stamps to the production
 * note's state, so both refresh together.
 */
using System;
using System.Windows.Forms;
using brinoria.formul;
using brinoria.objetos;
using brinoria.objetos.UserControls;
using CallaBex.S50.Fabricacion.Negocio.Documentos;

namespace CallaBex.S50.Fabricacion.Visual.Forms
{
    public partial class frmAlbaranProduccion : FormBaseDocumento
    {
        /// <summary>
        /// Refresca el icono de observaciones según haya contenido, en texto plano o en RTF
        /// </summary>
        protected override void _Refrescar_Observaciones()
        {
            var hayObservaciones = false;
            // Notes containing the RTF marker are loaded into a throwaway RichTextBox so that only
            // rendered text counts; markup without text keeps the empty icon.
            if (_oDocumento._Observa.Contains("\\rtf"))
            {
                using (var rtbConObservaRTF = new RichTextBox { Rtf = _oDocumento._Observa })
                {
                    if (rtbConObservaRTF.TextLength > 0)
                        hayObservaciones = true;
                }
            }
            else
            {
                // Plain notes made only of whitespace count as empty.
                if (!String.IsNullOrWhiteSpace(_oDocumento._Observa))
                    hayObservaciones = true;
            }

            btObserva.Image = hayObservaciones ? brinoria.images.Properties.Resources.doc_observa_2 : brinoria.images.Properties.Resources.doc_observa_1;

            refrescarAbrirCerrar();
        }

        private void refrescarAbrirCerrar()
        {
            btAbrirCerrar.Image = albaranProduccion._Acabado ? brinoria.images.Properties.Resources._32_produccion_unlock : brinoria.images.Properties.Resources._32_produccion_lock;
            // The button offers the opposite action: a finished note shows "Abrir", an open one
            // "Acabar".
            btAbrirCerrar.Text = albaranProduccion._Acabado ? "Abrir" : "Acabar";
            btAbrirCerrar._Tooltip = albaranProduccion._Acabado ? "Abrir el albarán de producción" : "Dar por acabado el albarán de producción";

            // Either stamp may be null, so each is toggled only when present.
            if (_loSelloAcabada != null)
                _loSelloAcabada.Visible = albaranProduccion._Acabado;
            if (_loSelloTraspasado != null)
                _loSelloTraspasado.Visible = albaranProduccion._Traspasado;
        }
    }
}
