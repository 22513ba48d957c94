/*
 * Button whose click opens frmPreufast, either prefilled or empty. It reads the document through
 * the dynamic _Documento and the selected row of _GridArt, so callers set both beforehand. When
 * either is null or no row is selected, the dialog opens with no arguments.
 */
using static brinoria.docsven.Docsven;
using brinoria.docsven.UserControls;
using brinoria.interficies;
using brinoria.objetos;
using brinoria.tpv.Forms;
using System;

namespace brinoria.botones.Clases
{
    public class btBusquedaRapidaPrecios : ewbutton, IObjetoDocumento
    {
        #region Variables

        private object _oDocumento;

        #endregion Variables

        #region Propiedades

        public object _Documento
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

        public gridArtDocVenta _GridArt;

        #endregion Propiedades

        #region Constructor
        public btBusquedaRapidaPrecios()
        {
            this.Text = "Búsqueda rápida de precios";
            this.Click +=new EventHandler(btBusquedaRapidaPrecios_Click);
        }
        #endregion

        #region Eventos

        public void btBusquedaRapidaPrecios_Click(object sender, EventArgs e)
        {
            // Prefilled opening needs a document, a grid and a current row whose index falls
            // inside the grid's row count.
            if ((dynamic)_Documento != null && _GridArt != null && _GridArt._Grid.CurrentRow != null && _GridArt._Grid.CurrentRow.Index >= 0 && _GridArt._Grid.CurrentRow.Index < _GridArt._Grid.Rows.Count)
            {
                // The grid row index is used directly as the position in _Lineas, so grid rows
                // must follow the order of the document's lines.
                IDocVentaLin laLinea = ((dynamic)_Documento)._Lineas[_GridArt._Grid.CurrentRow.Index];
                new frmPreufast(((dynamic)_Documento)._Cabecera._Cliente, laLinea._Articulo, laLinea._Talla, laLinea._Color)._ShowDialog();
            }
            else new frmPreufast()._ShowDialog();
        }

        #endregion
    }
}
