using CallaBex.S50.Fabricacion.Negocio.Documentos;
using brinoria.objetos;
using brinoria.objetos.UserControls;
using System;

namespace CallaBex.S50.Fabricacion.Visual.Forms
{
    /// <summary>
    /// Clase base para los formularios de albaran de transformación
    /// que ofrece funcionalidad para el tratamiento
    /// de albaranes de transformación
    /// </summary>
    public partial class frmAlbaranTransformacion : brinoria.formul.FormBaseDocumento
    {

        /// <summary>
        /// refresca algunos botones y estampillas
        /// dependiendo del estado del documento.
        /// </summary>
        protected override void _Refrescar_Observaciones()
        {
                bool loObserva = false;
                // RTF text carries control words and formatting even when the visible text is
                // empty, so a plain whitespace check would mark an empty formatted note as having
                // notes.
                if (_oDocumento._Observa.Contains(@"\rtf"))
                {
                    // The control only parses the RTF to measure its visible text and is disposed
                    // right after, because it holds a window handle.
                    using (System.Windows.Forms.RichTextBox loRtf = new System.Windows.Forms.RichTextBox())
                    {
                        loRtf.Rtf = _oDocumento._Observa;
                        // TextLength counts the visible characters only, so an RTF document with
                        // nothing typed in it reads as having no notes.
                        if (loRtf.TextLength > 0)
                        {
                            loObserva = true;
                        }
                    }
                }
                else
                {
                    if (!string.IsNullOrWhiteSpace(_oDocumento._Observa))
                    {
                        loObserva = true;
                    }
                }
                // doc_observa_2 marks a document with notes and doc_observa_1 one without.
                btObserva.Image = loObserva ? brinoria.images.Properties.Resources.doc_observa_2 : brinoria.images.Properties.Resources.doc_observa_1;

            // Runs on every notes refresh, so the open/finish button and the stamps follow the
            // document's state whenever the form refreshes.
            refrescarAbrirCerrar();
        }
        
        /// <summary>
        /// Refresca el estado de los botones Abrir/Cerrar
        /// así como las posibles estampillas de acabado o traspasado.
        /// </summary>
        private void refrescarAbrirCerrar()
        {
            // The button offers the opposite of the current state: a finished document shows the
            // unlock icon and "Abrir", an open one shows the lock icon and "Acabar".
            btAbrirCerrar.Image=albaranTransformacion._Acabado?brinoria.images.Properties.Resources._32_produccion_unlock:brinoria.images.Properties.Resources._32_produccion_lock;
            btAbrirCerrar.Text=albaranTransformacion._Acabado?"Abrir":"Acabar";
            btAbrirCerrar._Tooltip=albaranTransformacion._Acabado?"Abrir el albarán de transformación":"Dar por acabado el albarán de transformación";
            // Each stamp may not exist on every form, so it is only shown or hidden when it is
            // there.
            if (null!=_loSelloAcabada)
            {
                _loSelloAcabada.Visible=albaranTransformacion._Acabado;
            }
            if(null!=_loSelloTraspasado)
            {
                _loSelloTraspasado.Visible=albaranTransformacion._Traspasado;
            }
        }
    }
}
