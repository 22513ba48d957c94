/*
 * Binds a sales-document object, held as dynamic, to a grid of article lines and keeps the grid in
 * step with it. Setting _Documento first detaches the end-of-method handler from the previous
 * document, then configures the grid, attaches the handler when the new document is an obveVanTPV
 * or obveVanPED, and passes the document to the browse buttons. When the document reports an added
 * line, the handler scrolls the grid to the last row. The _Mostrar_* properties store a flag and
 * pass it to _Visible for their columns. Dispose detaches all handlers before disposing the child
 * button controls.
 */
using brinoria.objetos.UserControls;
using brinoria.botones.UserControls;
using brinoria.functions;
using brinoria.botones;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using brinoria.objetos;
using System.Collections.Generic;
using brinoria.@global;
using brinoria.interficies;
using brinoria.ewbase;
using brinoria.docventatpv;
namespace brinoria.docsven.UserControls
{
    [ToolboxBitmap(typeof(DataGridView))]
    public partial class gridArtDocVenta : Mantegrid, IObjetoDocumento, IObjetoRefresh
    {
        private Dictionary<string, ewEstiloLineaVenta> _oLineasVenta;
        private bool _dDivisa;
        private bool _bPararEnDefinicion;
        private bool _lEsUnPedido;
        private bool _lEsUnPresupuesto;
        private bool _lEsUnDeposito;
        private dynamic _oDocumento;
        private btNumerosTactiles _obtNumerosTactiles;
        private bool _bTactil;
        /// <summary>
        /// disposed makes Dispose run its teardown and base.Dispose only once, however often it is
        /// called.
        /// </summary>
        private System.ComponentModel.IContainer components; private bool disposed;

        public override bool _ReadOnly
        {
            get { return base._ReadOnly; }
            // Calls ConfiguraColumnes after every change, so the column setup is rebuilt for the
            // new read-only value.
            set
            {
                base._ReadOnly = value;
                ConfiguraColumnes();
            }
        }

        public dynamic _Documento
        {
            // Order matters: Cancelar_Eventos reads _Documento, which still returns the old
            // document here, so the handler is removed from the old one before the field is
            // replaced. A null value only detaches; the grid setup and the browse buttons keep
            // what they had.
            set
            {
                Cancelar_Eventos();
                _oDocumento = value;

                if (_oDocumento == null) return;

                ConfigurarGrid();
                // Suscripcion_Eventos calls Cancelar_Eventos on the new document first, so
                // assigning the same document twice does not attach the handler twice.
                Suscripcion_Eventos();

                if (_btBrowArticulo != null) _btBrowArticulo._Documento = _oDocumento;
                if (_btBrowTalla != null) _btBrowTalla._Documento = _oDocumento;
                if (_btBrowColor != null) _btBrowColor._Documento = _oDocumento;
                if (_btBrowVendedor != null) _btBrowVendedor._Documento = _oDocumento;
                if (_btBrowAgrupacion != null) _btBrowAgrupacion._Documento = _oDocumento;
            }
            get { return _oDocumento; }
        }

        public btNumerosTactiles _btNumerosTactiles
        {
            get { return _obtNumerosTactiles; }
            set { _obtNumerosTactiles = value; }
        }


        public bool _Tactil
        {
            get { return _bTactil; }
            // Forwards the flag only to columns already in _Grid.Columns whose type is
            // DataGridViewNumericUpDownColumn. Other column types are left unchanged.
            set
            {
                _bTactil = value;
                foreach (DataGridViewColumn _DGViewColumn in _Grid.Columns)
                {
                    // Compares the exact runtime type name, so a subclass of
                    // DataGridViewNumericUpDownColumn would not match.
                    if (_DGViewColumn.GetType().ToString() == "brinoria.objetos.UserControls.Mantegrid+DataGridViewNumericUpDownColumn")
                    {
                        ((DataGridViewNumericUpDownColumn)_DGViewColumn)._Tactil = _bTactil;
                    }
                }
            }
        }

        /// <summary>
        /// The two type checks are independent. A document of any other type has no handler
        /// removed.
        /// </summary>
        private void Cancelar_Eventos()
        {
            if (_Documento is obveVanTPV)
            {
                ((obveVanTPV)_Documento)._Event_Metode_Finalitzat -= new Docsven.obveVan<brinoria.docventatpv.obveVanCabTPV, brinoria.docventatpv.obveVanLinTPV, brinoria.docventatpv.obveVanPieTPV>._Event_Metode_Finalitzat_Handler(_Events_DocVen__Event_Metode_Finalitzat);
            }
            if (_Documento is obveVanPED)
            {
                ((obveVanPED)_Documento)._Event_Metode_Finalitzat -= new Docsven.obveVan<obveVanCabPED, obveVanLinPED, obveVanPiePED>._Event_Metode_Finalitzat_Handler(_Events_DocVen__Event_Metode_Finalitzat);
            }
        }

        private void _Events_DocVen__Event_Metode_Finalitzat(MetodoFinalizado teMetodo, ewCampo toewCampo)
        {
            // Only MetodoFinalizado._AddLinea is acted on. Every other finished method is ignored.
            switch (teMetodo)
            {
                case MetodoFinalizado._AddLinea:
                    // FirstDisplayedCell is null when the grid shows no cells, and then nothing is
                    // scrolled.
                    if (_Grid.FirstDisplayedCell != null)
                    {
                        // Leaves the view alone while the current cell holds an uncommitted edit,
                        // so the new line does not move the grid under the user's typing.
                        if (_Grid.IsCurrentCellInEditMode && _Grid.IsCurrentCellDirty)
                            return;

                        // Scrolls so the last row comes into view at the column chosen by
                        // _ProperaColumnaVisible. With 10 rows this targets Rows[9].
                        _Grid.FirstDisplayedCell = _Grid.Rows[_Grid.Rows.Count - 1].Cells[_ProperaColumnaVisible().Index];
                    }
                    break;
            }
        }
        public int _Alto_Filas
        {
            get { return _nAlto_Filas; }
            // RowTemplate.Height in WinForms applies to rows created afterwards. Rows already in
            // the grid keep their height.
            set
            {
                _nAlto_Filas = value;
                _Grid.RowTemplate.Height = _nAlto_Filas;
            }
        }
        /// <summary>
        /// Determina si las columnas se redimensionaran al cambiarse el tamaño del grid
        /// </summary>
        [DefaultValue(true), Description("Indica si las columnas se redimensionarán al cambiar el tamaño del grid.")]
        public bool _AutoResizeColumns
        {
            set { _bAutoResizeColumns = value; }
            get { return _bAutoResizeColumns; }
        }

        public bool _Mostrar_Precios
        {
            // The stored flag and the Precio column follow the requested value. In profile edition
            // (EW_GLOBAL._EdicionPerfiles) value is forced to false before the VAT and currency
            // columns are set. The currency columns also need a multicurrency document. Example:
            // value true, no profile edition, document not multicurrency: Precio and PrecioIVA are
            // shown, PrecioDivisa and PrecioDivisaIVA are hidden, and
            // ConfigurarColumnasDivisa("Precio") runs.
            set
            {
                _bMostrar_Precios = value;

                _Visible(NomColsArtDocVenta.Precio, value);
                if (EW_GLOBAL._EdicionPerfiles) value = false;
                _Visible(NomColsArtDocVenta.PrecioIVA, value);
                _Visible(NomColsArtDocVenta.PrecioDivisa, value && _GridMultidivisa);
                _Visible(NomColsArtDocVenta.PrecioDivisaIVA, value && _GridMultidivisa);

                if (value)
                    ConfigurarColumnasDivisa("Precio");
            }
            get { return _bMostrar_Precios; }
        }

        public bool _Mostrar_Importes
        {
            // Same pattern as _Mostrar_Precios. Importe follows the request, while ImporteIVA and
            // the currency columns are hidden in profile edition.
            // ConfigurarColumnasDivisa("Importe") runs only when value is still true after that
            // override.
            set
            {
                _bMostrar_Importes = value;

                _Visible(NomColsArtDocVenta.Importe,  value);

                if (EW_GLOBAL._EdicionPerfiles) value = false;
                _Visible(NomColsArtDocVenta.ImporteDivisa, value && _GridMultidivisa);
                _Visible(NomColsArtDocVenta.ImporteIVA, value);
                _Visible(NomColsArtDocVenta.ImporteDivisaIVA, value && _GridMultidivisa);

                if (value)
                    ConfigurarColumnasDivisa("Importe");
            }
            get { return _bMostrar_Importes; }
        }
        public bool _Mostrar_PuntoVerde
        {
            set
            {
                _bMostrar_PuntoVerde = value;
                _Visible(NomColsArtDocVenta.PuntoVerde, value);
            }
            get { return _bMostrar_PuntoVerde; }
        }
        /// <summary>
        /// Each discount property stores its flag and toggles exactly one column, with no
        /// profile-edition override.
        /// </summary>
        public bool _Mostrar_Dto1
        {
            set
            {
                _bMostrar_Dto1 = value;
                _Visible(NomColsArtDocVenta.Dto1, value);
            }
            get { return _bMostrar_Dto1; }
        }
        public bool _Mostrar_Dto2
        {
            set
            {
                _bMostrar_Dto2 = value;
                _Visible(NomColsArtDocVenta.Dto2, value);
            }
            get { return _bMostrar_Dto2; }
        }
        public bool _Mostrar_Dto3
        {
            set
            {
                _bMostrar_Dto3 = value;
                _Visible(NomColsArtDocVenta.Dto3, value);
            }
            get { return _bMostrar_Dto3; }
        }
        public bool _Mostrar_Dto4
        {
            set
            {
                _bMostrar_Dto4 = value;
                _Visible(NomColsArtDocVenta.Dto4, value);
            }
            get { return _bMostrar_Dto4; }
        }
        public bool _Mostrar_Dto5
        {
            set
            {
                _bMostrar_Dto5 = value;
                _Visible(NomColsArtDocVenta.Dto5, value);
            }
            get { return _bMostrar_Dto5; }
        }
        public bool _Mostrar_Dto6
        {
            set
            {
                _bMostrar_Dto6 = value;
                _Visible(NomColsArtDocVenta.Dto6, value);
            }
            get { return _bMostrar_Dto6; }
        }

        public bool _Mostrar_Servidas
        {
            set
            {
                _bMostrar_Servidas = value;
                _Visible(NomColsArtDocVenta.Servidas, value);
            }
            get { return _bMostrar_Servidas; }
        }

        public bool _Mostrar_Cajaser
        {
            // Stores the value in _lMostrar_Cajaserv and toggles the Cajaserv column.
            set
            {
                _lMostrar_Cajaserv = value;
                _Visible(NomColsArtDocVenta.Cajaserv, value);
            }
            get { return _lMostrar_Cajaserv; }
        }

        public event _RowPrePaintColors_Handler _RowPrePaintColors;
        /// <summary>
        /// False when no document is set. Otherwise _Multidivisa is resolved at run time through
        /// dynamic, so a document without that member throws a RuntimeBinderException here.
        /// </summary>
        private bool _GridMultidivisa => _Documento!=null && ((dynamic)_Documento)._Multidivisa;

        #region Aplicar colores grid
        [Category("Varios_Apariencia")]
        [DefaultValue(true)]
        [Description("Aplicar estilos visuales al control.")]
        [DisplayName("Aplicar estilos")]
        public bool _AplicarEstilos
        {
            get { return _lAplicarEstilos; }
            // Forwards the value to the inner _Grid, so the two flags stay equal.
            set
            {
                _lAplicarEstilos = value;
                _Grid._AplicarEstilos = _lAplicarEstilos;
            }
        }

        #endregion
        /// <summary>
        /// Each child control is disposed through FUNCTIONS._DisposeControl and then set to null.
        /// The null checks in the _Documento setter then skip it instead of touching a disposed
        /// control.
        /// </summary>
        private void DisposeControls()
        {
            FUNCTIONS._DisposeControl(_obtNumerosTactiles);
            _obtNumerosTactiles = null;

            FUNCTIONS._DisposeControl(_btBrowArticulo);
            _btBrowArticulo = null;
            FUNCTIONS._DisposeControl(_btBrowTalla);
            _btBrowTalla = null;
            FUNCTIONS._DisposeControl(_btBrowColor);
            _btBrowColor = null;
            FUNCTIONS._DisposeControl(_btBrowVendedor);
            _btBrowVendedor = null;
            FUNCTIONS._DisposeControl(_btBrowAgrupacion);
            _btBrowAgrupacion = null;

            FUNCTIONS._DisposeControl(_btManteArticulo);
            _btManteArticulo = null;
            FUNCTIONS._DisposeControl(_btManteTalla);
            _btManteTalla = null;
            FUNCTIONS._DisposeControl(_btManteColor);
            _btManteColor = null;
            FUNCTIONS._DisposeControl(_btManteVendedor);
            _btManteVendedor = null;
            FUNCTIONS._DisposeControl(_btManteAgrupacion);
            _btManteAgrupacion = null;
            FUNCTIONS._DisposeControl(_btManteSeriesLotes);
            _btManteSeriesLotes = null;
        }


        protected override void Dispose(bool disposing)
        {
            // Managed teardown runs only when disposing is true. The disposed flag and
            // base.Dispose are inside the guard, so a second call does nothing.
            if (!disposed)
            {
                if (disposing)
                {
                    // Detaches from the document first, so a document that outlives the grid no
                    // longer calls into it after disposal.
                    Cancelar_Eventos();
                    CancelarSuscripcionEventosMantegrid();

                    _oLineasVenta?.Clear();
                    _oLineasVenta = null;

                    // Clears the document on these four browse buttons before DisposeControls
                    // disposes them.
                    if (_btBrowArticulo != null) _btBrowArticulo._Documento = null;
                    if (_btBrowTalla != null) _btBrowTalla._Documento = null;
                    if (_btBrowColor != null) _btBrowColor._Documento = null;
                    if (_btBrowVendedor != null) _btBrowVendedor._Documento = null;

                    DisposeControls();

                    if (components != null)
                    {
                        components.Dispose();
                    }
                }
                
                disposed = true;

                base.Dispose(disposing);
            }
        }

        /// <summary>
        /// Removes this control's handlers from the row, column, resize, click, key, formatting and
        /// pre-paint events of Mantegrid, and from Enter. In this code it is called only from
        /// Dispose.
        /// </summary>
        private void CancelarSuscripcionEventosMantegrid()
        {
            this._Row_Delete_Before -= new Mantegrid._Row_Delete_Before_Handler(this.gridArtDocVenta__Row_Delete_Before);
            this._Row_Delete_After -= new Mantegrid._Row_Delete_After_Handler(this.gridArtDocVenta__Row_Delete_After);
            this._Row_New_Before -= new Mantegrid._Row_New_Before_Handler(this.gridArtDocVenta__Row_New_Before);
            this._Row_New_After -= new Mantegrid._Row_New_After_Handler(this.gridArtDocVenta__Row_New_After);
            this._RowChange -= new Mantegrid._RowChange_Handler(this.gridArtDocVenta__RowChange);
            this._BeforeColChange -= new Mantegrid._BeforeColChange_Handler(this.gridArtDocVenta__BeforeColChange);
            this._ColChange -= new Mantegrid._ColChange_Handler(this.gridArtDocVenta__ColChange);
            this._Resize -= new Mantegrid._Resize_Handler(this.gridArtDocVenta__Resize);
            this._CellClick -= new Mantegrid._CellClick_Handler(this.gridArtDocVenta__CellClick);
            this._KeyDown -= new Mantegrid._KeyDown_Handler(this.gridArtDocVenta__KeyDown);
            this._KeyPress -= new Mantegrid._KeyPress_Handler(this.gridArtDocVenta__KeyPress);
            this._CellFormatting -= new Mantegrid._CellFormatting_Handler(this.gridArtDocVenta__CellFormatting);
            this._RowPrePaint -= new Mantegrid._RowPrePaint_Handler(this.gridArtDocVenta__RowPrePaint);
            this.Enter -= new System.EventHandler(this.gridArtDocVenta_Enter);
        }

        /// <summary>
        /// Attaches the handler only to obveVanTPV or obveVanPED documents. With any other document
        /// type, added lines never trigger the scroll in _Events_DocVen__Event_Metode_Finalitzat.
        /// </summary>
        private void Suscripcion_Eventos()
        {

            Cancelar_Eventos();                    

            // The delegate type comes from the generic obveVan base built with the TPV header,
            // line and footer types. The PED branch below uses its own type arguments.
            if (_Documento is obveVanTPV)
            {
                ((obveVanTPV)_Documento)._Event_Metode_Finalitzat += new Docsven.obveVan<brinoria.docventatpv.obveVanCabTPV, brinoria.docventatpv.obveVanLinTPV, brinoria.docventatpv.obveVanPieTPV>._Event_Metode_Finalitzat_Handler(_Events_DocVen__Event_Metode_Finalitzat);
            }
            if (_Documento is obveVanPED)
            {
                ((obveVanPED)_Documento)._Event_Metode_Finalitzat += new Docsven.obveVan<obveVanCabPED, obveVanLinPED, obveVanPiePED>._Event_Metode_Finalitzat_Handler(_Events_DocVen__Event_Metode_Finalitzat);
            }
        }
    
    }
}
