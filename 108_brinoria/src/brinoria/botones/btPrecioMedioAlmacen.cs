/*
 * A button that shows the per-warehouse average prices of the article on the selected line of a
 * sales document. The owner must set `_Documento`, which is typed dynamic, and `_GridArt` before a
 * click does anything. The grid's current row index is used directly as the index into
 * `_Documento._Lineas`.
 */
using System;
using System.Windows.Forms;

using brinoria;
using brinoria.@global;
using brinoria.interficies;
using brinoria.botones;
using brinoria.docsven;
using brinoria.docsven.Forms;
using brinoria.docsven.UserControls;
using brinoria.articulo.Forms;
using brinoria.objetos;

namespace brinoria.botones
{
public class btPrecioMedioAlmacen : ewbutton, IObjetoDocumento
// -----------------------------------------------
{
    private  Object _oDocumento                             ;
    public   dynamic _Documento                             { get { return _oDocumento                              ; } set { _oDocumento = value                              ; } }

    public  gridArtDocVenta _GridArt                        ;

    /// <summary>
    /// Read once when the button is built, so later changes to the global variable do not affect an
    /// existing button.
    /// </summary>
    bool _lTorbetro = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro"));

    public btPrecioMedioAlmacen()
    // ---------------------------------------
    {
        Text = "Ver precios medios por almacén del artículo de la línea";

        Click += new EventHandler(btPrecioMedioAlmacen_Click);        
    }

    private void btPrecioMedioAlmacen_Click(object sender, EventArgs e)
    // ------------------------------------------------------------------
    {
        // A button with no document assigned ignores clicks silently.
        if (_Documento == null)                                             { return; }

        // The index checks keep `_Lineas` from being read with a missing or negative row; if any
        // check fails, the click does nothing and shows no message.
        if (_GridArt != null 
        &&  _GridArt._Grid.CurrentRow              != null 
        &&  _GridArt._Grid.CurrentRow.Index         > -1 
        &&  _GridArt._Grid.CurrentRow.Index         < _GridArt._Grid.Rows.Count)
        {
            // A blank or whitespace-only article code shows a warning through the document and
            // returns without opening the dialog.
            if (String.IsNullOrWhiteSpace(_Documento._Lineas[_GridArt._Grid.CurrentRow.Index]._Articulo))
            {
                _Documento._MessageBox("No se ha especificado el artículo.", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, DialogResult.OK);
                return;
            }
            frmCostesAlmacenes form = new frmCostesAlmacenes();
            form._Articulo = _Documento._Lineas[_GridArt._Grid.CurrentRow.Index]._Articulo;
            form._TipoCalculo = 0;
            // The combo is shown only when the wl_torbetro global is false.
            form._MostrarCombo = !_lTorbetro;
            form._ShowDialog();
        }
        return ;
    }
}
}
