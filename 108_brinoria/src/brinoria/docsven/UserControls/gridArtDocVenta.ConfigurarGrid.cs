/*
 * Binds the grid to the document's lines, maps each column to the line property named by prefixing
 * an underscore, and shows or hides columns by document type and display flags.
 */
using brinoria.interficies;
using brinoria.objetos.UserControls;
using System;
using System.Windows.Forms;

namespace brinoria.docsven.UserControls
{
    public partial class gridArtDocVenta : Mantegrid, IObjetoDocumento, IObjetoRefresh
    {
        void ConfigurarGrid()
        {
            // With no document there are no lines to bind, so nothing is configured.
            if( _oDocumento == null )
                return;

            _Grid.DataSource = _oDocumento._Lineas;
            // For example, column Servidas reads property _Servidas.
            foreach( DataGridViewColumn col in _Grid.Columns )
                col.DataPropertyName = "_" + col.Name;

            _lEsUnPedido = ( _oDocumento._TipoDocumento == eTipoDocumento.PedidoVenta );
            _lEsUnPresupuesto = ( _oDocumento._TipoDocumento == eTipoDocumento.PresupuestoVenta );
            _lEsUnDeposito = ( _oDocumento._TipoDocumento == eTipoDocumento.DepositoVenta );

            // Served quantities show only for orders, quotes and deposits, and only when the flag
            // is set.
            _Grid.Columns[ nameof(NomColsArtDocVenta.Servidas) ].Visible = ( ( _lEsUnPedido || _lEsUnPresupuesto || _lEsUnDeposito ) && _bMostrar_Servidas );
            if( _Grid.Columns.Contains( "cajaserv" ) )
                _Grid.Columns[ nameof( NomColsArtDocVenta.Cajaserv ) ].Visible = ( ( _lEsUnPedido || _lEsUnPresupuesto || _lEsUnDeposito ) && _lMostrar_Cajaserv );

            // Other document types hide the points and seller columns, when the grid has them.
            if( ( _oDocumento._TipoDocumento != eTipoDocumento.AlbaranVenta ) && ( _oDocumento._TipoDocumento != eTipoDocumento.Ticket ) )
            {
                if( _Grid.Columns.Contains( nameof( NomColsArtDocVenta.Puntos ) ) )
                    _Grid.Columns[ nameof( NomColsArtDocVenta.Puntos ) ].Visible = false;
                if( _Grid.Columns.Contains( nameof( NomColsArtDocVenta.Vendedor ) ) )
                    _Grid.Columns[ nameof( NomColsArtDocVenta.Vendedor ) ].Visible = false;
            }
        }
    }
}
