/*
 * A toolbar button that prints the sales document assigned through _Documento and shows whether
 * that document has already been printed. A click refuses empty documents, asks the document to
 * show its print dialog in the window returned by __Abrir_Formulario_En, and then repaints the
 * button. On repaint, OnPaint draws a check image when the header's _Impreso flag is set. The
 * document must be assigned before a click, because every call on it is bound at runtime.
 */
using System;
using System.Windows.Forms;
using System.Drawing;


using brinoria.formul;
using brinoria.objetos;
using brinoria.@global;
using brinoria.interficies;
using brinoria.functions;

namespace brinoria.docsven
{
    public class btImprimirDocVenta : ewbutton, IObjetoDocumento, IObjetoRefresh
    {
        /// <summary>
        /// Held as dynamic, so _Documento_Vacio, _Show_Print and _Cabecera are resolved only when
        /// reached; an object lacking one of them fails at that call, not at compile time.
        /// </summary>
        dynamic oDocumento = null;


        public object _Documento
        {
            get { return oDocumento; }
            set { oDocumento = value; }
        }


        public btImprimirDocVenta()
        {
            this.Text = "Imprimir documento";
            this.Image = brinoria.images.Properties.Resources.doc_print;
            this.Click += new EventHandler(btImprimirDocVenta_Click);
        }

        public void btImprimirDocVenta_Click(object sender, EventArgs e)
        {
            // Empty documents stop here with an information message, so _Show_Print never runs for
            // them.
            if (oDocumento._Documento_Vacio())
            {
                brinoria.functions.FUNCTIONS._MessageBox("El documento está vacío." + Environment.NewLine + "No se puede imprimir este documento.",
                    MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, DialogResult.OK, true, "");
                return;
            }

            int liHandle = this.__Abrir_Formulario_En();
            oDocumento._Show_Print(liHandle);
            // Repainting after printing lets OnPaint read the _Impreso flag, which the print step
            // may have changed.
            this._Refresh();

        }

        protected override void OnPaint(PaintEventArgs pevent)
        {
            base.OnPaint(pevent);

            Graphics g = pevent.Graphics;

            // Every level is null-checked because painting can happen before any document or
            // header exists.
            if (oDocumento != null && oDocumento._Cabecera != null && oDocumento._Cabecera._Impreso)
            {
                // Places the check image 5 pixels in from the top-right corner: a 120-pixel client
                // width and a 16-pixel image give x = 99.
                g.DrawImage(brinoria.images.Properties.Resources.check, this.ClientRectangle.Width - brinoria.images.Properties.Resources.check.Width - 5, this.ClientRectangle.Y + 5);
            }

        }


        #region IObjetoRefresh
        public void _Refresh()
        {
            this.Refresh();

        }
        #endregion

    }
}
