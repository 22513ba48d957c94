/*
 * Three toolbar buttons, each setting its caption and wiring its own Click handler in the
 * constructor. The regularization and transfer buttons raise _Click_Before with a ref flag, open a
 * velnetor stock form through _Show, and then raise _Click_After only if the flag is still true.
 * The transfer and cancel-line buttons also hold a document object typed as dynamic, so its
 * members are looked up at run time. The cancel-line button works with a sales-document grid and
 * cancels the document line that matches the grid's current row.
 */
using System;
using System.Windows.Forms;
using System.Resources;

using sage;
using brinoria;
using brinoria.objetos;

namespace brinoria.botones.Clases
{
    #region clase btAlbRegulari

    internal class btAlbRegulari : ewbutton
    {
        #region Variables

        #region Eventos
        public event _Click_Before_Handler _Click_Before;
        /// <summary>
        /// Subscribers can set tlOk to false; in these handlers that only stops _Click_After from
        /// firing.
        /// </summary>
        public delegate void _Click_Before_Handler(ref Boolean tlOk);

        public event _Click_After_Handler _Click_After;
        public delegate void _Click_After_Handler(Boolean tlOk);
        #endregion


        #endregion
        #region Inicios
        public btAlbRegulari()
        {
            this.Text = "Albarán de regularización";
            this.Click += new EventHandler(this.btAlbRegulari_Click);

        }
        #endregion

        #region EventosObjeto

        public void btAlbRegulari_Click(System.Object sender, System.EventArgs e)
        {
            // tlOk starts true, so _Click_After fires when no _Click_Before subscriber changes it.
            Boolean tlOk = true;
            if (this._Click_Before != null)
            {
                this._Click_Before(ref tlOk);
            }


            var loSer = new velnetor.StockAlbRegulari();
            loSer._Show();

            if ((tlOk && this._Click_After != null))
            {
                this._Click_After(tlOk);
            }


        }
        #endregion

    }
    #endregion

}

namespace brinoria.botones.Clases
{
    public class btAlbTraspaso : ewbutton, brinoria.interficies.IObjetoDocumento
    {
        #region Variables


        private Object _oDocumento;
        public dynamic _Documento
        {
            get
            {
                return this._oDocumento;
            }
            set
            {
                this._oDocumento = value;
            }
        }

        #region Eventos
        public event _Click_Before_Handler _Click_Before;
        public delegate void _Click_Before_Handler(ref Boolean tlOk);

        public event _Click_After_Handler _Click_After;
        public delegate void _Click_After_Handler(Boolean tlOk);
        #endregion


        #endregion
        #region Inicios
        public btAlbTraspaso()
        {
            this.Text = "Albarán de Traspaso";
            this.Click += new EventHandler(this.btAlbTraspaso_Click);
            // This turns on the inherited terminal-security control that the Click handler checks
            // through _PermitirEnTerminalIndependiente.
            _ControlTerminalSeguridad = true;

        }
        #endregion

        #region EventosObjeto

        public void btAlbTraspaso_Click(System.Object sender, System.EventArgs e)
        {
            Boolean tlOk = true;

            // If the inherited check refuses the current document, the handler returns before any
            // event is raised or form is opened.
            if (!_PermitirEnTerminalIndependiente(this._Documento))
                return;
            if (this._Click_Before != null)
            {
                this._Click_Before(ref tlOk);
            }


            var loSer = new velnetor.StockAlbTraspaso();
            loSer._Show();

            if ((tlOk && this._Click_After != null))
            {
                this._Click_After(tlOk);
            }


        }
        #endregion

    }
}

namespace brinoria.botones.Clases
{
    public class btAnularLinea : ewbutton, brinoria.interficies.IObjetoDocumento
    {
        #region Variables

        private Object _oDocumento;
        public dynamic _Documento
        {
            get
            {
                return this._oDocumento;
            }
            set
            {
                this._oDocumento = value;
            }
        }

        /// <summary>
        /// This is the grid whose current row picks the line to cancel; while it is null, clicking
        /// does nothing.
        /// </summary>
        public brinoria.docsven.UserControls.gridArtDocVenta _GridArt;
        #endregion
        #region Inicios
        public btAnularLinea()
        {
            this.Text = "Anular línea";
            this.Click += new EventHandler(this.btAnularLinea_Click);
        }
        #endregion
        #region Propiedades
        #endregion
        #region Metodos

        #endregion

        #region eventos
        public void btAnularLinea_Click(System.Object sender, System.EventArgs e)
        {
            if (_Documento == null)
                return;

            // Validation is delegated to the document's own button set; if it fails, nothing is
            // cancelled.
            if (!_Documento._Botones._Validar_Documento())
                return;

            if ((this._GridArt != null && this._GridArt._Grid.CurrentRow != null))
            {
                // The row index is used directly as a position in _Documento._Lineas, so grid rows
                // and document lines must be in the same order. For example, current row 2 maps to
                // _Lineas[2].
                if ((this._GridArt._Grid.CurrentRow.Index >= 0 && this._GridArt._Grid.CurrentRow.Index 
                    < this._GridArt._Grid.Rows.Count))
                {
                    // Lines with zero units are refused with an informational message rather than
                    // cancelled.
                    if (_Documento._Lineas[this._GridArt._Grid.CurrentRow.Index]._Unidades == 0)
                    {
                        _Documento._MessageBox("No se puede anular una línea en la que no se ha indicado las unidades.",
                            MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, DialogResult.OK);
                        return;
                    }

                    // The line object itself, not its index, is passed to the document's cancel
                    // routine.
                    _Documento._Anular_Linea(this._Documento._Lineas[this._GridArt._Grid.CurrentRow.Index]);
                }
            }
        }

        #endregion
    }
}
