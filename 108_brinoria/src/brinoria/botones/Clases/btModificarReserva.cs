/*
 * Runs a reservation change on the bound document when clicked. The click checks, in order, that a
 * document is set, that its type is AlbaranVenta, that its header is reserved and that its _Arqueo
 * is nonzero. Each failed check after the first shows a message and stops. Only when all pass and
 * the article grid has a current row is _Modificar_Reserva called. Outside code must set
 * _Documento and _GridArt first.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using brinoria;
using brinoria.docsven;
using brinoria.docsven.UserControls;

namespace brinoria.botones.Clases
{
    public class btModificarReserva : brinoria.objetos.ewbutton, brinoria.interficies.IObjetoDocumento
    {
        private gridArtDocVenta _oGridArt;
        public gridArtDocVenta _GridArt { get { return _oGridArt; } set { _oGridArt = value; } }

        private object _oDocumento;
        /// <summary>
        /// Dynamic, so members such as _Cabecera resolve only at run time, and a missing one throws
        /// on click.
        /// </summary>
        public dynamic _Documento { get { return _oDocumento; } set { _oDocumento = value; } }

        public btModificarReserva()
        {
            this.Text = "Modificar reserva";
            this.Click += new EventHandler(btModificarReserva_Click);
        }

        public void btModificarReserva_Click(object sender, EventArgs e)
        {
            // Without a document the click does nothing and shows no message.
            if(_Documento==null)
                return;
            if(_Documento._TipoDocumento!=eTipoDocumento.AlbaranVenta)
            {
                _Documento._MessageBox("Opción solo disponible para albaranes.", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, DialogResult.OK);
                return;
            }
            if(!_Documento._Cabecera._Reservar)
            {
                _Documento._MessageBox("El documento no está reservado.", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, DialogResult.OK);
                return;
            }
            // Any nonzero _Arqueo passes, including negative values.
            if(_Documento._Cabecera._Arqueo==0)
            {
                _Documento._MessageBox("El documento no está arqueado.", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, DialogResult.OK);
                return;
            }

            // Without a grid or a selected row the click ends silently; the row is checked but not
            // passed on.
            if(_GridArt!=null && _GridArt._Grid.CurrentRow!=null && _GridArt._Grid.CurrentRow.Index>=0 && _GridArt._Grid.CurrentRow.Index<_GridArt._Grid.Rows.Count)
            {
                _Documento._Modificar_Reserva();
            }
        }
    }
}
