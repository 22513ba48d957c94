/*
 * Opens the CobroFideliza charging form for one line of the current sales document when the button
 * is clicked. A _Click_Before subscriber can cancel by setting the ref flag to false, and
 * _Click_After then receives that flag. The line comes from _DocLinea if one was assigned,
 * otherwise from the row selected in _GridArt. Callers must set _Documento, and _GridArt unless
 * they assign a line first.
 */
using brinoria.docsven.UserControls;
using gardenix.fideliza.Negocio.Clases;
using brinoria.functions;
using brinoria.interficies;
using brinoria.objetos;
using System;
using brinoria.objetos.UserControls;
using System.Windows.Forms;

namespace gardenix.fideliza.Visual.Objetos
{
    public class btCobroFideliza : ewbutton, IObjetoDocumento
    {
        public delegate void _Click_Before_Handler(ref bool tlOk);

        public delegate void _Click_After_Handler(bool tlOk);

        public event _Click_Before_Handler _Click_Before;

        public event _Click_After_Handler _Click_After;

        /// <summary>
        /// Holds a one-shot line that the next click uses and then clears.
        /// </summary>
        private dynamic _oDocLinea;

        private dynamic _oDocumento;

        private gridArtDocVenta _oGridArt;

        public dynamic _DocLinea
        {
            get { return _oDocLinea; }
            set { _oDocLinea = value; }
        }

        public dynamic _Documento
        {
            get { return _oDocumento; }
            set { _oDocumento = value; }
        }

        public gridArtDocVenta _GridArt
        {
            get { return _oGridArt; }
            set { _oGridArt = value; }
        }

        public btCobroFideliza()
        {
            InitializeComponent();
        }

        public void btCobroFideliza_Click(object sender, EventArgs e)
        {
            // Starts true, so the form opens when nobody handles _Click_Before.
            bool tlOk = true;
            if (_Click_Before != null)
            {
                _Click_Before(ref tlOk);
            }
            if (tlOk)
            {
                CobroFideliza loObjeto = new CobroFideliza();

                // A null _ofideliza after construction is treated as a failed connection.
                if (loObjeto._ofideliza == null)
                {
                    FUNCTIONS._MessageBox("No se ha podido establecer la conexión.", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.OK, true, "");
                }
                else
                {
                    // No line is attached when the document is missing or empty.
                    if ((_Documento != null) && (!_Documento._Documento_Vacio()))
                    {
                        dynamic loObjetoDoc = null;

                        if (_oDocLinea != null)
                        {
                            loObjetoDoc = _oDocLinea;
                            // Cleared so that later clicks fall back to the grid selection.
                            _oDocLinea = null;
                        }
                        else
                        {
                            // Grid row index is used as the position in _Lineas, so current row 2
                            // picks _Lineas[2].
                            loObjetoDoc = _oDocumento._Lineas[((Mantegrid)this._oGridArt)._Grid.CurrentRow.Index];
                        }

                        loObjeto._DocLinea = loObjetoDoc;
                    }
                }

                loObjeto._Show();
            }
            // Raised even when the action was cancelled, in which case tlOk is false.
            if (_Click_After != null)
            {
                _Click_After(tlOk);
            }
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.Text = "Cobro tarjetas fideliza";
            this.Click += new EventHandler(this.btCobroFideliza_Click);
            this.ResumeLayout(false);
        }

    }
}
