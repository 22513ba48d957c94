/*
 * A toolbar button that prints the purchase document held in _Documento. The document is typed as
 * object and reached through dynamic, so its members are resolved only at run time. A click
 * refuses an empty document with a message. Otherwise it passes the form number from
 * __Abrir_Formulario_En to the document's _Show_Print and then repaints. Painting adds a check
 * image when the document's header reports _Impreso, so that repaint shows the seal right after
 * printing.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using brinoria.interficies;
using brinoria.objetos;
using brinoria.functions;
using brinoria.images.Properties;

namespace brinoria.docscompra
{
    public class btImprimirDocCompra : global::brinoria.objetos.ewbutton, IObjetoDocumento, IObjetoRefresh
    {
        private object _oDocumento;
        public object _Documento
        {
            get { return _oDocumento; }
            set { _oDocumento = value; }
        }

        public btImprimirDocCompra()
        {
            Text = "Imprimir documento";
            Image = global::brinoria.images.Properties.Resources.Form_Print_32x32;
            Click += new System.EventHandler(this.btImprimirDocCompra_Click);
        }

        // The Print button
        public void btImprimirDocCompra_Click(object sender, EventArgs e)
        {
            // _Documento must be set before a click, because a dynamic call on a null reference
            // fails at run time.
            if (((dynamic)_Documento)._Documento_Vacio())
            {
                FUNCTIONS._MessageBox("El documento está vacío."  + System.Environment.NewLine +
                                                     "No se puede imprimir este documento.",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Asterisk,
                        MessageBoxDefaultButton.Button1,
                        DialogResult.OK);

                return;
            }
            // The print preview is told which form to open in, as chosen by __Abrir_Formulario_En.
            int _nFormulario = this.__Abrir_Formulario_En();
            ((dynamic)_Documento)._Show_Print(_nFormulario);
            this._Refresh();
        }

        // Seal if the form was printed
        protected override void OnPaint(PaintEventArgs pevent)
        {
            base.OnPaint(pevent);
            var _Graphics = pevent.Graphics;

            // The && chain short-circuits, so an unset document or header only skips the seal. The
            // image sits 5 pixels in from the right and top edges: a 120-pixel-wide button with a
            // 16-pixel image places it at x 99.
            if (((dynamic)_oDocumento) != null && ((dynamic)_oDocumento)._Cabecera != null && ((dynamic)_oDocumento)._Cabecera._Impreso)
                _Graphics.DrawImage(global::brinoria.images.Properties.Resources.check, 
                    this.ClientRectangle.Width - global::brinoria.images.Properties.Resources.check.Width - 5,
                    this.ClientRectangle.Y + 5);
        }

        /// <summary>
        /// Other code reaches this IObjetoRefresh member to force the same repaint, which re-reads
        /// _Impreso.
        /// </summary>
        public void _Refresh()
        {
            this.Refresh();
        }
    }
}
