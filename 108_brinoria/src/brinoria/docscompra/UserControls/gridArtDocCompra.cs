/*
 * Article-line grid for purchase documents, built on Mantegrid and tied to a dynamic document
 * object. Assigning a non-null document configures the grid, subscribes its events and hands the
 * same document to each browse button present. Read-only, touch mode and row height changes are
 * pushed down to the columns or the row template. Price and amount columns show only when
 * requested and the document's user option "0041" is not set; their currency twins also need a
 * multicurrency document.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Design;
using brinoria.@global;

namespace brinoria.docscompra.UserControls
{
    [ToolboxBitmap(typeof(DataGridView))]
    public partial class gridArtDocCompra : brinoria.objetos.UserControls.Mantegrid, brinoria.interficies.IObjetoDocumento, brinoria.interficies.IObjetoRefresh
    {
        public event _RowPrePaintColors_Handler _RowPrePaintColors = null;

        private Dictionary<string, brinoria.objetos.ewEstiloLineaVenta> _oLineasCompra;

        private bool _lDivisa = false;

        private bool _bPararEnDefinicion = false;

        private bool _lNoEsAlbaran;

        private bool _lAlbaranCompra = false;

        /// <summary>
        /// False without a document; otherwise the document's _Multidivisa is cast to bool, so it
        /// must hold a bool.
        /// </summary>
        private bool _GridMultidivisa => _oDocumento != null 
            && (bool)_oDocumento._Multidivisa;


        public override bool _ReadOnly
        {
            get
            {
                return base._ReadOnly;
            }
            set
            {
                // The base value is stored first so that ConfiguraColumnes sees the new read-only
                // state.
                base._ReadOnly = value;
                ConfiguraColumnes();
            }
        }

        private dynamic _oDocumento;

        public dynamic _Documento
        {
            get { return _oDocumento; }
            set 
            { 
                _oDocumento = value;
                // A null document is stored but skips configuration, event subscription and
                // propagation to the buttons.
                if (_oDocumento == null) return;
                ConfigurarGrid();
                Suscripcion_Eventos();
                if (_btBrowArticulo != null) _btBrowArticulo._Documento = _oDocumento;
                if (_btBrowTalla != null) _btBrowTalla._Documento = _oDocumento;
                if (_btBrowColor != null) _btBrowColor._Documento = _oDocumento;
                if (_btBrowCliente != null) _btBrowCliente._Documento = _oDocumento;
            }
        }

        private brinoria.botones.UserControls.btNumerosTactiles _obtNumerosTactiles;

        public brinoria.botones.UserControls.btNumerosTactiles _btNumerosTactiles
        {
            get { return _obtNumerosTactiles; }
            set { _obtNumerosTactiles = value; }
        }

        private bool _bTactil;
        
        public bool _Tactil
        {
            get { return _bTactil; }
            set 
            { 
                _bTactil = value;

                // Columns are matched by exact runtime type name, so only the nested numeric
                // up-down column type receives the touch flag.
                foreach (var _objeto in _Grid.Columns)
                {
                    if( _objeto.GetType().ToString() == "brinoria.objetos.UserControls.Mantegrid+DataGridViewNumericUpDownColumn")
                    {
                        ((brinoria.objetos.UserControls.Mantegrid.DataGridViewNumericUpDownColumn)_objeto)._Tactil = _bTactil;
                    }
                }

            }
        }

        private System.ComponentModel.IContainer components;

        private bool disposed;

        public int _Alto_Filas
        {
            get { return _nAlto_Filas; }
            set
            {
                _nAlto_Filas = value;
                // The row template only shapes rows created afterwards; existing rows keep their
                // height.
                _Grid.RowTemplate.Height = _nAlto_Filas;
            }
        }

        /// <summary>
        /// Indica si las columnas se redimensionarán al cambiar el tamaño del grid.
        /// </summary>
        [DefaultValue(true), Description("Indica si las columnas se redimensionarán al cambiar el tamaño del grid.")]
        public bool _AutoResizeColumns
        {
            get { return _bAutoResizeColumns; }
            set { _bAutoResizeColumns = value; }
        }

        public bool _Mostrar_Precios
        {
            get { return _bMostrar_Precios; }
            set
            {
                // With value true and the user option set, the flag becomes false; with no
                // document, the flag follows value alone.
                _bMostrar_Precios = value && (_Documento != null ? !_Documento._oUsuario._Opcesp("0041") : true);
                _Visible(NomColsArtDocCompra.Precio, _bMostrar_Precios);
                // The currency price column needs both visible prices and a multicurrency
                // document.
                _Visible(NomColsArtDocCompra.PrecioDivisa, _bMostrar_Precios && _GridMultidivisa);
                if (_bMostrar_Precios)
                {
                    ConfigurarColumnasDivisa("Precio");
                }
            }
        }

        public bool _Mostrar_Importes
        {
            get { return _bMostrar_Importes; }
            set
            {
                _bMostrar_Importes = value && (_Documento != null ? !_Documento._oUsuario._Opcesp("0041") : true);
                _Visible(NomColsArtDocCompra.Importe, _bMostrar_Importes);
                // In profile editing mode value becomes false, which skips
                // ConfigurarColumnasDivisa but leaves the stored flag and column visibility
                // unchanged.
                if (EW_GLOBAL._EdicionPerfiles)
                    value = false;
                _Visible(NomColsArtDocCompra.ImporteDivisa, _bMostrar_Importes && _GridMultidivisa);
                // This tests the possibly reset value, not _bMostrar_Importes, so configuration
                // can run even when the user option hid amounts.
                if (value)
                {
                    ConfigurarColumnasDivisa("Importe");
                }
            }
        }

    }
}
