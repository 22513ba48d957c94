/*
 * Service document form logic: it shows the form only when a document is loaded and picks the
 * observations button icon by whether the notes hold visible text. Escape either leaves the form
 * or restarts the document, a right-click on the in-use label unlocks the document, and a record
 * can be loaded from an initial parameter. The Escape path relies on the abandon checks to choose
 * between resetting the current document and creating a new one.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using gardenix.services.Negocio.Documentos;
using brinoria.db;
using brinoria.objetos;

namespace gardenix.services.Visual.Forms
{
    public partial class frmServices: brinoria.formul.FormBaseDocumento
    {
        public override void _Show()
        {
            if (!(bool)(Documento == null))
            {
                // _IsShowing is true only while the base show runs, so code reached during that
                // call can tell it is inside a show.
                _IsShowing = true;
                base._Show();
                _IsShowing = false;
            }
        }
        protected override void _Refrescar_Observaciones()
        {
            bool tbTexto = false;
            // RTF markup is not visible text, so the notes are rendered in a throwaway RichTextBox
            // and only the rendered length counts.
            if ((dynamic)_oDocumento._Observa.Contains(@"\rtf"))
            {
                using (var oRtb = new RichTextBox())
                {
                    oRtb.Rtf = (string)(_oDocumento._Observa);
                    if (oRtb.TextLength > 0) tbTexto = true;
                }
            }
            else
            {
                if ((dynamic)!string.IsNullOrWhiteSpace((string)(_oDocumento._Observa))) tbTexto = true;
            }
            btObserva.Image = (tbTexto) ? brinoria.images.Properties.Resources.doc_observa_2 : brinoria.images.Properties.Resources.doc_observa_1;
        }
        protected override void FormDocument_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)Keys.Escape)
            {
                // While a new document is being entered, Escape acts like the exit button.
                if (_EstadoDocumento == brinoria.formul.EstadosDocumento.EntrandoNuevo)
                {
                    btSalir.PerformClick();
                }
                else
                {
                    Select(true, true);
                    bool tbGrabado = false;
                    // The check sets tbGrabado through ref; when it is true, the existing document
                    // object is cleared and given the default series instead of a new document
                    // being built.
                    if (Comprobaciones_Abandonar_Documento(ref tbGrabado))
                    {
                        if (tbGrabado)
                        {
                            _oDocumento._New();
                            New();
                            txtSerie._Codigo = ((Services)_oDocumento)._LetraPorDefecto();
                            Documento._Letra = txtSerie._Codigo;
                        }
                        else
                        {
                            _Nuevo_Documento();
                            PreparaPantallaNuevoDoc();
                        }
                    }
                }
            }
        }

        private void lbEnUso_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Right) return;
            _Desbloquear_Documento();
        }
        public override bool _Init(object[] taParams)
        {
            if ((dynamic)(Documento == null)) return false;
            if((dynamic)taParams.Count() > 0) 
            {
                // The first parameter is split at character 10, so it must be at least 10
                // characters long or Substring throws; a blank first part skips loading.
                string cSerie = taParams[0].ToString().Substring(0, 10);
                string cNumero = taParams[0].ToString().Substring(10);
                if (!string.IsNullOrWhiteSpace(cSerie))
                {
                    Documento._Letra = cNumero;
                    Documento._Numero = cSerie;
                    RefrescarDatosContado();
                }
            }
            return true;
        }
    }
}
