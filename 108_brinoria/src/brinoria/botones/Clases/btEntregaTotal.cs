/*
 * Handles a click that delivers all material for the attached document, first checking that the
 * document exists and its header is marked reserved. It then refreshes the form's "btEntrega"
 * button.
 */
using System;
using System.Windows.Forms;
using brinoria.objetos;
using brinoria.interficies;

namespace brinoria.botones.Clases
{
    public class btEntregaTotal : ewbutton, IObjetoDocumento
    {
        private docsven.UserControls.gridArtDocVenta _oGridArt;
        private object _oDocumento;

        public docsven.UserControls.gridArtDocVenta _GridArt
        {
            get { return _oGridArt; }
            set { _oGridArt = value; }
        }

        /// <summary>
        /// Stored as an object but exposed as dynamic, so calls such as _Cabecera and
        /// _Actualizar_Entrega_Material are resolved only at runtime.
        /// </summary>
        public dynamic _Documento
        {
            get { return _oDocumento; }
            set { _oDocumento = value; }
        }

        public btEntregaTotal()
        {
            Text = "Entregar Todos";
            Click += btEntregaTotal_Click;
        }

        public void btEntregaTotal_Click(object sender, EventArgs e)
        {
            if (_Documento == null) return;
            // An unreserved document gets a warning and nothing is delivered.
            if (!_Documento._Cabecera._Reservar)
            {
                _Documento._MessageBox("No se puede entregar material, si el documento no está reservado.", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, DialogResult.OK);
                return;
            }
            // The delivery update runs only while the grid has a current row inside its range.
            if (_GridArt != null && _GridArt._Grid.CurrentRow != null 
                && _GridArt._Grid.CurrentRow.Index >= 0 && _GridArt._Grid.CurrentRow.Index < _GridArt._Grid.Rows.Count)
            {
                _Documento._Actualizar_Entrega_Material();
            }

            // The recursive search runs even when no update happened, and only the first match is
            // refreshed.
            Control[] oControl = FindForm().Controls.Find("btEntrega", true);
            if (oControl.Length > 0)
                ((btEntrega)oControl[0])._Refresh();
        }
    }
}
