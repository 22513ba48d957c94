/*
 * A button that prints the document it is bound to. On click it refuses an empty document with an
 * information message; otherwise it asks the document to show its print dialog for the form index
 * from __Abrir_Formulario_En, then repaints. Painting adds a check mark once the document header
 * reports it has been printed. _Documento must be assigned before the button is clicked.
 */
using System;
using brinoria.formul;
using brinoria.functions;
using brinoria.objetos;
using System.Windows.Forms;
using brinoria.interficies;

namespace brinoria.docsven.Clases
{
    using System;
    using System.Drawing;

    public partial class btImprimirPedido : ewbutton,IObjetoDocumento,IObjetoRefresh
    {
        /// <summary>
        /// Held as dynamic, so _Documento_Vacio, _Show_Print and _Cabecera are resolved at run
        /// time, and a missing member only fails when it is reached.
        /// </summary>
        private dynamic _oDocumento;
        public dynamic _Documento
        {
            get { return _oDocumento; }
            set { _oDocumento = value; }
        }

        public btImprimirPedido()
        {
            InitializeComponent();
            // This runs after InitializeComponent, so this text and image replace the empty text
            // and doc_print image set there.
            Text = "Imprimir pedido";
            Image = brinoria.images.Properties.Resources.Form_Print_32x32;
            Click += new EventHandler(btImprimirPedido_Click);
        }

        public void btImprimirPedido_Click(object sender, EventArgs e)
        {
            // There is no null check here, so clicking before _Documento is assigned fails at this
            // call.
            if (_Documento._Documento_Vacio())
            {
                brinoria.functions.FUNCTIONS._MessageBox("El documento está vacío." + Environment.NewLine + "No se puede imprimir este documento.", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, DialogResult.OK, true, "");
                return;
            }
            //el formulario desde el que imprimes.

            int i = this.__Abrir_Formulario_En();

            _Documento._Show_Print(i);
            // Repaints so the check mark appears if printing set _Cabecera._Impreso.
            _Refresh();

        }

        protected override void OnPaint(PaintEventArgs pevent)
        {
            
            base.OnPaint(pevent);

            Graphics g = pevent.Graphics;

            // The checks run in this order so that a missing document or header skips the mark
            // instead of failing.
            if(_oDocumento!=null && _oDocumento._Cabecera != null && _oDocumento._Cabecera._Impreso)
            {
                // Places the mark 5 pixels in from the top-right corner; with width 75 and a mark
                // 16 wide, x = 75 - 16 - 5 = 54.
                g.DrawImage(brinoria.images.Properties.Resources.check, this.ClientRectangle.Width - brinoria.images.Properties.Resources.check.Width-5, this.ClientRectangle.Y+5);
            }

        }
        public void _Refresh()
        {
            this.Refresh();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();

            _TeclaRapida = brinoria.formul.TeclasRapidas.ninguna;
            
            this.ResumeLayout(false);
            this.Image = brinoria.images.Properties.Resources.doc_print;
            this.Text = "";
            this.Size = new System.Drawing.Size(75, 40);
        }
    }

}
