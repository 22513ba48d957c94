/*
 * Lets the "btDesarquear" button on an arqueo form be cancelled when any arqueo it covers may not
 * be undone. The constructor acts only on a frmArqueo. It hooks the button's click-invalidate
 * event and the form's FormClosed event. On each click, DesarquearValido asks ManteExtArqueos
 * whether each arqueo number of the current ArqueoTpv is read-only, and the click is cancelled on
 * the first hit. Closing the form calls Dispose, which detaches both handlers.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using brinoria.@global;
using brinoria.tpv;
using gardenix.offline.Negocio.Clases;
using gardenix.offline.Negocio.Mantes;
using brinoria.tpv.Forms;
using brinoria.formul;
using brinoria.functions;
using brinoria.objetos;
using brinoria.interficies;

namespace gardenix.offline.Visual.Forms
{
    /// <span class="code-SummaryComment"><summary></span>
    /// Clase utilizada para la integración de la funcionalidad de Recepción de arqueos.
    /// <span class="code-SummaryComment"></summary></span>
    public class ExtensionFrmArqueo : IDisposable
    {
        private readonly frmArqueo _oFormArqueo;
        /// <summary>
        /// Company and fiscal year are read from the globals once, when the extension is built, and
        /// are reused on every validation.
        /// </summary>
        private string cEjercicio = Convert.ToString(EW_GLOBAL._GetVariable("wc_any"));
        private string cEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
        private ewbutton ewbtDesarquear = new ewbutton(); 
        private ManteExtArqueos arqueos = new ManteExtArqueos();
        public ExtensionFrmArqueo(IFormBase _toFormBase)
        {
            // For any other form type _oFormArqueo stays null, no event is hooked and the button
            // is never validated.
            if (_toFormBase is frmArqueo)
            {
                _oFormArqueo = (frmArqueo) _toFormBase;
                SubscripcionEventosInvalidate();
            }
        }

        public void Dispose()
        {
            if (ewbtDesarquear != null)
            {
                ewbtDesarquear.OnClickInvalidate -= EwbtDesarquear_OnClickInvalidate;
                ewbtDesarquear = null;
            }
            if (_oFormArqueo != null)
            {
                _oFormArqueo.FormClosed -= _oFormArqueo_FormClosed;
            }
        }
        
        /// <span class="code-SummaryComment"><summary></span>
        /// Método que suscribe los eventos relacionados con la pantalla de arqueos.
        /// <span class="code-SummaryComment"></summary></span>
        private void SubscripcionEventosInvalidate()
        {
            // If no button of that name is found, only FormClosed is hooked and Dispose skips the
            // button branch.
            ewbtDesarquear = (ewbutton)_oFormArqueo._FindControl("btDesarquear");
            if (ewbtDesarquear != null)
            {
                ewbtDesarquear.OnClickInvalidate += EwbtDesarquear_OnClickInvalidate;
                
            }
            _oFormArqueo.FormClosed += _oFormArqueo_FormClosed;

        }

        /// <summary>
        /// Detaching on close stops the closed form from keeping this extension alive through its
        /// events.
        /// </summary>
        private void _oFormArqueo_FormClosed(object sender, FormClosedEventArgs e)
        {
            Dispose();
        }

        private void EwbtDesarquear_OnClickInvalidate(ewbutton toButton, ref bool tlCancel)
        {
            // A true tlCancel stops the button's click, so the undo runs only when validation
            // returns true.
            tlCancel = !DesarquearValido();
        }

        /// <span class="code-SummaryComment"><summary></span>
        /// Método para la validación del botón desarquear.
        /// <span class="code-SummaryComment"></summary></span>
        private bool DesarquearValido()
        {
            bool lbCorrecte = true;
            bool BloqueoPantalla = false;
            // When _ControlBorrados returns false, or the form has no arqueo, no check is made and
            // the undo is allowed.
            if (arqueos._ControlBorrados())
            {
                if (_oFormArqueo._Arqueo != null)
                {
                    ArqueoTpv loArqueo = _oFormArqueo._Arqueo;
                    // One condition dictionary is reused, and only its "numero" entry is replaced
                    // on each pass.
                    Dictionary<string, object> loCondiciones = new Dictionary<string, object> {
                                    {"empresa", cEmpresa },
                                    {"ejercicio", cEjercicio },
                                    {"numero", ""}
                                    };
                    // The loop stops at the first read-only number: with numbers A, B and C where
                    // B is read-only, C is never checked.
                    foreach (KeyValuePair<string, string> item in loArqueo._Numeros)
                    {
                        loCondiciones["numero"] = item.Key;
                        BloqueoPantalla = arqueos._Validar_Solo_Lectura(loCondiciones);
                      if (BloqueoPantalla)
                        {
                            break;
                        }
                    }

                    if (BloqueoPantalla)
                    {

                        // Exactly one message is shown, whichever number triggered the block.
                        FUNCTIONS._MessageBox("No se puede desarquear, alguno de los arqueos incluido en la consulta, se ha enviado o recibido.",
                                            MessageBoxButtons.OK, MessageBoxIcon.Information,
                                            MessageBoxDefaultButton.Button1,
                                            DialogResult.OK, true, "");
                        lbCorrecte = false;
                    }
                }
            }
            return lbCorrecte;
        }
    }

}
