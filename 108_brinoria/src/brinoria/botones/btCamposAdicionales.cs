/*
 * Button that opens the additional-fields form for the document it is attached to. A click must
 * pass several guards: a document is set and passes its own validation, and the global company
 * setting allows additional fields. Before-event handlers can then cancel, and the after-event
 * fires once the form call returns.
 */
using brinoria.objetos;
using System;
using System.Drawing;
using System.Windows.Forms;

using brinoria.@global;
using brinoria.reports;
using brinoria.interficies;
using brinoria.formul.Forms;
using brinoria.formul.Clases;

namespace brinoria.botones
{
    public class btCamposAdicionales : ewbutton, IObjetoDocumento
    {
        /// <summary>
        /// Typed dynamic so members such as _Botones and _MessageBox are bound at runtime; a
        /// missing member fails only when it is reached.
        /// </summary>
        public dynamic _Documento { get => _oDocumento; set => _oDocumento = value; }  

        public btCamposAdicionales()
        {
            this.Image =(Image)brinoria.images.Properties.Resources.insert_line;
            this.Text= "";
            if (!DesignMode)
            {
                Click += new EventHandler(btDocCamposAdicionales_Click);
                // Hidden only when profile editing is off and the _EsAsesorContable flag is set;
                // during profile editing it stays visible.
                if (!EW_GLOBAL._EdicionPerfiles)
                {
                    if (EW_GLOBAL._EsAsesorContable)
                        Visible = false;
                }
            }
        }

        public void btDocCamposAdicionales_Click(object sender, EventArgs e)
        {
            bool lBoolOk = true;
            bool lBoolAceptar = false;

            if (_Documento == null) return;
            if (!_Documento._Botones._Validar_Documento(MessageBoxString.NoHayDocumento)) return;

            if (!Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_mcampos2")))
            {
                _Documento._MessageBox("No se admite trabajar con campos adicionales en los documentos, cambie la configuración de la empresa. ", 
                    MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, DialogResult.OK);
                return;
            }  

            // Subscribers get the flag by reference and can set it to false to stop the form
            // opening; the after-event is then skipped too.
            if (_Click_Before != null)
                _Click_Before(ref lBoolOk);

            if (lBoolOk)
            {
                new frmCamposAdicionalesDocumentos(_Documento)._ShowDialog();                
                if (_Click_After != null)
                    _Click_After(lBoolAceptar);
            }
        }

        public event _Click_Before_Handler _Click_Before;
        public delegate void _Click_Before_Handler(ref bool tlOk);        
        public event _Click_After_Handler _Click_After;
        public delegate void _Click_After_Handler(bool tlAceptar);

        public string _Text;
        private object _oDocumento;
        public object _GridArt = null;
    }
}
