/*
 * Binds the purchase document's lines to the grid and decides which columns are visible from the
 * document type and user settings. Nothing happens until a document is assigned. Every column is
 * mapped to a line property, the type flags are set, and price, amount and discount display is
 * turned off for users with option "0041".
 */
using log4net;
using brinoria.docsven;
using brinoria.interficies;
using brinoria.objetos;
using brinoria.objetos.UserControls;
using CallaBex.ERP.SEPA;
using System;
using System.Linq;
using System.Windows.Forms;
using brinoria.docscompra.Clases;

namespace brinoria.docscompra.UserControls
{
    public partial class gridArtDocCompra : Mantegrid, IObjetoDocumento, IObjetoRefresh
    {
        #region propiedades

        private void ConfigurarGrid()
        {
            if (!(_oDocumento == null))
            {

                _Grid.DataSource = _oDocumento._Lineas;
                foreach (DataGridViewColumn oColumna in _Grid.Columns)
                {
                    // A column named "Precio" binds to the line property "_Precio".
                    oColumna.DataPropertyName = "_" + oColumna.Name;
                }

                // False for delivery notes and invoices, so served-quantity columns show only on
                // other purchase documents.
                _lNoEsAlbaran = _oDocumento._TipoDocumento != eTipoDocumento.AlbaranCompra && _oDocumento._TipoDocumento != eTipoDocumento.FacturaCompra;

                _lAlbaranCompra = (_oDocumento._TipoDocumento == eTipoDocumento.AlbaranCompra);


                _Grid.Columns[NomColsArtDocCompra.Servidas.ToString()].Visible = _lNoEsAlbaran && _bMostrar_Servidas;

                // The existence check guards the indexer, which throws for an absent column.
                if (_Grid.Columns.Contains("cajaserv")) { _Grid.Columns[NomColsArtDocCompra.Cajaserv.ToString()].Visible = _lNoEsAlbaran && _lMostrar_Cajaserv; }

                if (_Grid.Columns.Contains(NomColsArtDocCompra.AlbaranVenta.ToString()))
                {
                    _Grid.Columns[NomColsArtDocCompra.AlbaranVenta.ToString()].Visible = _lAlbaranCompra;
                }
                //Opción de no mostrar columnas de precios, importes y descuentos.
                if (_Documento._oUsuario._Opcesp("0041"))
                {
                    _Mostrar_Precios = false;
                    _Mostrar_Importes = false;
                    _Mostrar_Dto1 =_Mostrar_Dto2=_Mostrar_Dto3 =_Mostrar_Dto4 =_Mostrar_Dto5 =_Mostrar_Dto6 = false;
                }


            }
        }

        #endregion




    }
}
