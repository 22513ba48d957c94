/*
 * Holds one serial-number row attached to a document line and persists it through a strategy
 * object chosen from that line's runtime type. Setting _LineaDocumento runs
 * DeterminarModoFuncionamiento, which returns the operating mode and also replaces _oInstacia. For
 * that reason the line must be assigned before _Codigo, _Save, _Delete or _Load call into the
 * strategy. _Load reads stored rows through the strategy, builds one instance per serial and pads
 * the list with blank rows up to the line's unit count. Editing _Codigo runs validation events and
 * the strategy's check; _Save then compares the old and new code to insert, delete or modify, and
 * stores list positions.
 */
using Microsoft.VisualBasic.FileIO;
using brinoria.articulo;
using brinoria.db;
using brinoria.docventatpv;
using brinoria.ewbase;
using brinoria.functions;
using brinoria.interficies;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace brinoria.serie
{
    /// <summary>
    /// Each instance stands for a single serial unit: _Unidades only ever holds 1 or -1, and a
    /// document line with N units is represented by N of these rows.
    /// </summary>
    public class LinVenDetSeries : ILinVenDetalle<LinVenDetSeries>, IComparable<LinVenDetSeries>, ICloneable
    {
        /// <summary>
        /// Indica el modo de funcionamiento de las series
        /// </summary>
        public eTipoFuncionamiento _oModoOperacion = eTipoFuncionamiento.DocumentoVenta;
        /// <summary>
        /// Indica la línea del documento que está tratando.
        /// </summary>
        protected IDocumentLinea _oLineaDocumento;
        /// <summary>
        /// Objeto que contiene las propiedades propias de cada linea de serie o documento al que se adjunta.
        /// </summary>
        private Dictionary<string, object> _dicParametrosExtra = null;
        // Objeto abstracto que indica el objeto de funcionamiento según la naturaleza  del documento
        protected ILinVenDetOperable _oInstacia = null;

        /// <summary>
        /// Almacena el valor de la garantía en un documento, va pasando a las filas a medida que se crean series.
        /// </summary>
        private DateTime? _dGarantiaDefecto = null;

        /// <summary>
        /// Propiedad que permite obtener y establecer la línea activa
        /// </summary>
        public IDocumentLinea _LineaDocumento
        {
            get
            {
                return _oLineaDocumento;
            }
            set
            {
                _oLineaDocumento = value;
                // Assigning the line always re-runs the type dispatch, so the mode and _oInstacia
                // follow the line's current type; the constructors and Clone also go through this
                // setter.
                _oModoOperacion = DeterminarModoFuncionamiento();
            }
        }

        /// <summary>
        /// Propiedad que permite añadir diccionarios
        /// </summary>
        internal Dictionary<string, object> _ParametrosExtra
        {
            get
            {
                // Created lazily so that Clone's ToDictionary and _Procesos_Adicionales always
                // receive a dictionary; after assigning null, the next read creates a new empty
                // one.
                if(_dicParametrosExtra == null) { _dicParametrosExtra = new Dictionary<string, object>(); }
                return _dicParametrosExtra;
            }
            set { _dicParametrosExtra = value; }
        }

        /// <summary>
        /// Determina el modo de funcionamiento de las series dependiendo del tipo documento actual
        /// </summary>
        /// <returns></returns>
        public virtual eTipoFuncionamiento DeterminarModoFuncionamiento()
        {
            // Fallback mode; the final else branch assigns the same value, so an unrecognised line
            // type ends as a normal sale.
            eTipoFuncionamiento lnModoOperacion = eTipoFuncionamiento.DocumentoVenta;

            // Fabrication lines are classified by their flags. If both _EsProduccion and
            // _EsTransformacion are true, the transformation block runs second and its mode and
            // strategy win. If neither flag is set, the mode stays DocumentoVenta and _oInstacia
            // keeps whatever it held before.
            if (_oLineaDocumento is IDocLineaFabricacion)
            {
                if (((IDocLineaFabricacion)_oLineaDocumento)._EsProduccion)
                {
                    if (((IDocLineaFabricacion)_oLineaDocumento)._EsCabecera)
                    {
                        lnModoOperacion = eTipoFuncionamiento.ProduccionCabecera;
                        _oInstacia = new SerieDocProduccionCabecera();
                    }
                    else
                    {
                        lnModoOperacion = eTipoFuncionamiento.ProduccionLineas;
                        _oInstacia = new SerieDocProduccion();
                    }
                }
                if (((IDocLineaFabricacion)_oLineaDocumento)._EsTransformacion)
                {
                    if (((IDocLineaFabricacion)_oLineaDocumento)._EsCabecera)
                    {
                        lnModoOperacion = eTipoFuncionamiento.TransformacionCabecera;
                        _oInstacia = new SerieDocTransformacionCabecera();
                    }
                    else
                    {
                        lnModoOperacion = eTipoFuncionamiento.TransformacionLineas;
                        _oInstacia = new SerieDocTransformacion();
                    }
                }
            }

            // El documento es un Stock Inicial
            else if (_oLineaDocumento is velnetor.StockINI.ArticuloStockINI)
            {
                lnModoOperacion = eTipoFuncionamiento.StockInicial;
                _oInstacia = new SerieDocStockInicial();
            }

            // El documento es un Inventario de Stock
            else if (_oLineaDocumento is velnetor.StockInventario.ArticuloStockInventario)
            {
                lnModoOperacion = eTipoFuncionamiento.InventarioStock;
                _oInstacia = new SerieDocStockInventario();
            }

            // El documento es un Regularización de Stock
            else if (_oLineaDocumento is velnetor.StockAlbRegulari.ArticuloStockAlbRegulari)
            {
                lnModoOperacion = eTipoFuncionamiento.RegularizacionStock;
                _oInstacia = new SerieDocStockRegulari();
            }

            // El documento es un Traspaso de Stock
            else if (_oLineaDocumento is velnetor.StockAlbTraspaso.ArticuloStockAlbTraspaso || _oLineaDocumento is velnetor.AlbaranTraspaso.AlbaranTraspasoDetalle.Linia)
            {
                lnModoOperacion = eTipoFuncionamiento.TraspasoStock;
                _oInstacia = new SerieDocStockTraspaso();
            }

            // El documento es un Depósito de Compra
            else if (_oLineaDocumento is brinoria.docscompra.ewDocCompraLinDEPOSITO)
            {
                lnModoOperacion = eTipoFuncionamiento.DepositoCompra;
                _oInstacia = new SerieDocCompraDeposito();
            }

            // El documento es un Pedido de Compra
            else if (_oLineaDocumento is brinoria.docscompra.ewDocCompraLinPROPUESTA || _oLineaDocumento is brinoria.docscompra.ewDocCompraLinPEDIDO)
            {
                // This test comes before the generic purchase-line test below, so proposals and
                // orders get the no-serial strategy even if they would also match that broader
                // type.
                lnModoOperacion = eTipoFuncionamiento.ComprasSinSerie;
                _oInstacia = new SerieDocCompraSinSerie();
            }

            // El documento es de Compra ( que no pertenece a ninguno de los detectados anteriormente )
            else if (_oLineaDocumento is brinoria.docscompra.DocsCompra.ewDocCompraLin)
            {
                lnModoOperacion = eTipoFuncionamiento.DocumentoCompra;
                _oInstacia = new SerieDocCompra();
            }

            // El documento es un Depósito de Venta
            else if (_oLineaDocumento is brinoria.docsven.obveVanLinDEPOSITO)
            {
                lnModoOperacion = eTipoFuncionamiento.DepositoVenta;
                // This is the only strategy that receives the document line in its constructor;
                // the others get the line later as a method argument.
                _oInstacia = new SerieDocVentaDeposito(_oLineaDocumento);
            }

            // El documento es un Pedido de Venta
            else if (_oLineaDocumento is brinoria.docsven.obveVanLinPRESUP || _oLineaDocumento is brinoria.docsven.obveVanLinPED)
            {
                // Sales quotes and orders are checked before the final else, so they use the
                // no-serial strategy rather than the normal sale one.
                lnModoOperacion = eTipoFuncionamiento.VentasSinSerie;
                _oInstacia = new SerieDocVentaSinSerie();
            }

            // El documento es de Venta (normal)
            else
            {
                lnModoOperacion = eTipoFuncionamiento.DocumentoVenta;
                _oInstacia = new SerieDocVenta();
            }

            return lnModoOperacion;
        }

        /// <summary>
        /// Código de serie obtenida
        /// </summary>
        protected ewCampo _cCodigoSerie = new ewCampo();
        public string _Codigo
        {
            get { return (string)_cCodigoSerie._NewVal; }
            set
            {
                // Trimming runs before the emptiness test, so a code made only of spaces is
                // handled as clearing the serial.
                if (value != null)
                    value = value.Trim();
                
                string Texto = "";
                bool cancel = false;

                // Clearing path: handlers of the emptying event receive the current code and may
                // cancel and supply a message; the strategy's _ComprobarValor is not consulted
                // here.
                if (string.IsNullOrEmpty(value))
                {
                    Raise_Evento_ValidacionVaciadoSerie_Before(this, Convert.ToString(_cCodigoSerie._NewVal), ref Texto, ref cancel);

                    if (!cancel)
                    {
                        EstablecerValorParaCodigo(value);
                    }
                    else
                    {
                        FUNCTIONS._MessageBox(Texto, MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.OK, true, "");
                    }
                }
                else
                {
                    // Handlers can rewrite the code by reference, because the helper copies
                    // e._Serie back into value; the rewritten value is what gets checked and
                    // stored.
                    Raise_Evento_Validacion_Codigo_Before(this, ref value, ref Texto, ref cancel);
                    if (!cancel)
                    {
                        // A negative unit count on the document line marks a return, and the
                        // strategy's check receives that flag.
                        bool lbDevolucion = Convert.ToInt32(_oLineaDocumento._Unidades) < 0;
                        // && binds tighter than ||, so re-entering the code already held in
                        // _OldVal is accepted without calling _ComprobarValor. For example, a
                        // loaded row holding A1 can be changed to B2 and then back to A1 with no
                        // check on the way back.
                        if (_cCodigoSerie._OldVal != null && _cCodigoSerie._OldVal.Equals(value) ||
                            _oInstacia._ComprobarValor(this, value, lbDevolucion, _oLineaDocumento, ref Texto))
                        {
                            EstablecerValorParaCodigo(value);
                        }
                        else
                        {
                            // On rejection the previous code stays in place, and Texto carries the
                            // message filled in by the strategy's check.
                            FUNCTIONS._MessageBox(Texto, MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.OK, true, "");
                        }
                    }
                    else
                    {
                        FUNCTIONS._MessageBox(Texto, MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.OK, true, "");
                    }
                }
            }
        }

        /// <summary>
        /// Shared by both accepted paths of the _Codigo setter, including clearing, so the stored
        /// value and the notification always happen together.
        /// </summary>
        private void EstablecerValorParaCodigo(string valor)
        {
            // _Update is called only when _Changed reports false, so several edits between saves
            // go through _Update just once. _Save later reads _OldVal to decide between insert,
            // delete and modify.
            if (!_cCodigoSerie._Changed())
            {
                _cCodigoSerie._Update();
            }
            _cCodigoSerie._NewVal = valor;
            // The notification fires after the new value is stored, so handlers already see it
            // through _Codigo.
            Raise_Evento_CodigoEstablecido(this, valor);
        }

        /// <summary>
        /// Unidades del documento
        /// </summary>
        protected decimal _nUnidades = 1;
        public decimal _Unidades
        {
            get
            {
                return _nUnidades;
            }
            set
            {
                // Only 1 or -1 is stored. Any other value, such as 0, 2 or -3, is ignored, and the
                // field keeps the last accepted value, which starts at 1.
                if (Math.Abs(value) == 1)
                {
                    _nUnidades = value;
                }
                return;
            }
        }

        public decimal _Peso
        {
            get;
            set;
        }

        public string _Talla
        {
            get;
            set;
        }

        public string _Color
        {
            get;
            set;
        }

        public string _Ubicacion
        {
            get;
            set;
        }

        public bool _DocEntrada
        {
            get;
            set;
        }

        protected ewCampo _cPosicionLista = new ewCampo();
        public int _Posicion
        {
            get
            {
                // The position is kept as a string inside an ewCampo and converted back to an int
                // on every read.
                return Convert.ToInt32(_cPosicionLista._NewVal);
            }
            set
            {
                // Unlike the code setter, this always calls _Update before storing the new value,
                // and it stores the number as text.
                _cPosicionLista._Update();
                _cPosicionLista._NewVal = value.ToString();
            }
        }
                
        public decimal _UniAsig
        {
            get;
            set;
        }

        public decimal _PesAsig
        {
            get;
            set;
        }
        public bool? _Abono
        {
            get;
            set;
        }

        public bool _Existe
        {
            get;
            set;
        }

        public bool _Baja
        {
            get;
            set;
        }

        public bool _RegistroAlmacenado
        {
            get;
            set;
        }

        public DateTime? _Garantia
        {
            get;
            set;
        }

        public bool _EstaEnDeposito
        {
            get;
            set;
        }
        public decimal _CosteParaAltaNueva
        {
            get;
            set;
        }

        /// <summary>
        /// Starts with a blank code, and assigning a TPV line through the property picks the
        /// strategy for this default instance.
        /// </summary>
        public LinVenDetSeries()
        {
            _oModoOperacion = eTipoFuncionamiento.DocumentoVenta;
            _cCodigoSerie._NewVal = "";
            _LineaDocumento = new obveVanLinTPV();
        }

        /// <summary>
        /// Old and new values are set equal, so a row loaded from storage begins with no pending
        /// change and _Save skips the code branch for it.
        /// </summary>
        internal LinVenDetSeries(IDocumentLinea toDocLin, string tcNumeroSerie, int tnPosicion)
        {
            _LineaDocumento = toDocLin;
            _cCodigoSerie._NewVal = tcNumeroSerie;
            _cCodigoSerie._OldVal = tcNumeroSerie;
            _cPosicionLista._NewVal = Convert.ToString(tnPosicion);
            _cPosicionLista._OldVal = Convert.ToString(tnPosicion);
        }

        /// <summary>
        /// Used for padding rows: the code is left untouched and only the position is fixed as both
        /// old and new value.
        /// </summary>
        private LinVenDetSeries(IDocumentLinea toDocLin, int tnPosicion)
        {
            _LineaDocumento = toDocLin;
            _cPosicionLista._NewVal = Convert.ToString(tnPosicion);
            _cPosicionLista._OldVal = Convert.ToString(tnPosicion);
        }

        #region InterfazIComparable

        /// <summary>
        /// An instance without a code compares as greater than a coded one and equal to another
        /// blank one, so blank rows sort after coded ones.
        /// </summary>
        int IComparable<LinVenDetSeries>.CompareTo(LinVenDetSeries other)
        {
            // Si la serie no tiene código he de comportarme de forma diferente
            if (string.IsNullOrEmpty(_Codigo))
            {
                // A blank code sorts after any coded one and equal to another blank. For example,
                // blank against A returns 1 and A against blank returns -1. The argument must not
                // be null, because its _Codigo is read directly.
                return string.IsNullOrEmpty(other._Codigo) ? 0 : 1;
            }
            if (string.IsNullOrEmpty(other._Codigo))
            {
                return -1;
            }

            // Two coded rows are ordered by string.Compare, which uses the current culture.
            return string.Compare(_Codigo, other._Codigo);
        }

        #endregion InterfazIComparable

        /// <summary>
        /// Este procedimiento es la artilegia para realizar peticiones a los datos independientemente 
        /// del contexto del documento.
        /// </summary>
        /// <param name="toLineaDoc"></param>
        /// <param name="tlAutomatico"></param>
        /// <param name="tlPedido"></param>
        /// <param name="tlAbono"></param>
        /// <returns></returns>
        public BindingList<LinVenDetSeries> _Load(IDocumentLinea toLineaDoc, bool tlAutomatico = false, bool tlPedido = false, bool? tlAbono = null)
        {
            // The returned list is new on each call; this instance serves only as the entry point,
            // and its own line and strategy are replaced by toLineaDoc.
            DataTable loTabla = new DataTable();
            BindingList<LinVenDetSeries> list = new BindingList<LinVenDetSeries>();

            list.Clear();

            // The line is assigned first so that _oInstacia matches toLineaDoc before the query
            // runs.
            _LineaDocumento = toLineaDoc;

            if (_oInstacia._ConsultarDatos(toLineaDoc, ref loTabla) == true && loTabla.Rows.Count > 0)
            {
                int lnNumero = 0;
                string lcSerie = string.Empty;

                foreach (DataRow oDataRow in loTabla.Rows)
                {
                    lcSerie = Convert.ToString(oDataRow["SERIE"]).Trim();

                    // If NUMERO is not a whole number, the strategy is asked to reset that
                    // serial's position, and on success the whole load restarts, discarding the
                    // rows built so far. If the reset fails, TryParse has left lnNumero at 0 and
                    // the row is added with position 0.
                    if (!int.TryParse(oDataRow["NUMERO"].ToString().Trim(), out lnNumero))
                    {
                        if (_oInstacia._ActualizarPosicionTabla(lcSerie, "", _oLineaDocumento))
                        {
                            return _Load(toLineaDoc, tlAutomatico, tlPedido, tlAbono);
                        }
                    }

                    LinVenDetSeries loLine = new LinVenDetSeries(_oLineaDocumento, lcSerie, lnNumero);

                    // BAJA, EXISTE, GARANTIA, COSTE and DEPOSITO are optional columns, because
                    // each strategy's query may return a different set.
                    if (loTabla.Columns.Contains("BAJA"))
                    {
                        loLine._Baja = Convert.ToBoolean(oDataRow["BAJA"]);
                    }

                    if (loTabla.Columns.Contains("EXISTE"))
                    {
                        loLine._Existe = Convert.ToBoolean(oDataRow["EXISTE"]);
                    }

                    if (loTabla.Columns.Contains("GARANTIA") && oDataRow["GARANTIA"] != null && oDataRow["GARANTIA"] != DBNull.Value)
                    {
                        loLine._Garantia = Convert.ToDateTime(oDataRow["GARANTIA"]);
                    }

                    if (loTabla.Columns.Contains("COSTE"))
                    {
                        loLine._CosteParaAltaNueva = Convert.ToDecimal(oDataRow["COSTE"]);
                    }

                    if (loTabla.Columns.Contains("DEPOSITO"))
                    {
                        // DEPOSITO is read only when the column is not text, so a string-typed
                        // column leaves _EstaEnDeposito false.
                        if (oDataRow.Table.Columns["DEPOSITO"].DataType.Equals(typeof(string)) == false)
                        {
                            loLine._EstaEnDeposito = Convert.ToBoolean(oDataRow["DEPOSITO"]);
                        }
                    }
                    // Marks the row as coming from storage, unlike the padding rows added later.
                    loLine._RegistroAlmacenado = true;

                    list.Add(loLine);
                }
            }

            // The target row count is the absolute unit count, so a return line of -3 units needs
            // 3 rows.
            int lnUnidadesDocumento = Math.Abs(Convert.ToInt32(_oLineaDocumento._Unidades));
            int lnDifUnidades = 0;
            if (_oLineaDocumento is ILineaTraspasable)
            {
                // For order-type lines the target is the units not yet served, further limited by
                // a nonzero pending transfer. For example, 10 units with 4 served and 3 to
                // transfer gives 10 - 4 = 6, then 3 < 6 so 3 rows; with 0 to transfer the target
                // stays 6.
                if (_oModoOperacion == eTipoFuncionamiento.VentasSinSerie || _oModoOperacion == eTipoFuncionamiento.ComprasSinSerie)
                {
                    lnDifUnidades = Math.Abs(Convert.ToInt32(((ILineaTraspasable)_oLineaDocumento)._Traspasar_Unidades));
                    lnUnidadesDocumento = lnUnidadesDocumento - Math.Abs(Convert.ToInt32(((ILineaTraspasable)_oLineaDocumento)._Servidas));
                    if (lnDifUnidades < lnUnidadesDocumento && lnDifUnidades != 0)
                    {
                        lnUnidadesDocumento = lnDifUnidades;
                    }
                    if (_oModoOperacion == eTipoFuncionamiento.ComprasSinSerie && list.Count > 0)
                    {
                        // In purchase-order mode this instance takes the warranty of the first
                        // stored row.
                        this._Garantia = list.FirstOrDefault()._Garantia;
                    }
                }
            }

            // Rows are only added, never removed, so if storage returns more serials than the
            // target, all of them are kept. For example, 2 loaded rows and a target of 5 add blank
            // rows at positions 3, 4 and 5.
            if (lnUnidadesDocumento != list.Count)
            {
                // Si el control de vendibles y los datos de vendibles no concuerdan, los ajusto
                for (int lnI = list.Count; lnI < lnUnidadesDocumento; lnI++)
                {
                    LinVenDetSeries loLine = new LinVenDetSeries(_oLineaDocumento, lnI + 1);

                    // The default warranty is computed once per instance and then shared by every
                    // padding row.
                    loLine._Garantia = ObtenerGarantiaDefecto();

                    list.Add(loLine);
                }
            }

            return list;
        }

        /// <summary>
        /// Computes the line date plus the article's warranty days. For example, a line date plus
        /// 30 days gives the date 30 days later. The result is cached in _dGarantiaDefecto and is
        /// not reset when the line changes.
        /// </summary>
        protected DateTime ObtenerGarantiaDefecto()
        {
            if (_dGarantiaDefecto == null)
            {
                // The Articulo is disposed by the using block once its warranty days have been
                // read.
                using (Articulo loArticulo = new Articulo(_oLineaDocumento._Articulo))
                {
                    _dGarantiaDefecto = Convert.ToDateTime(_oLineaDocumento._Fecha).AddDays(loArticulo._Garantia);
                }
            }
            return _dGarantiaDefecto.Value;
        }

        /// <summary>
        /// Picks the operation from the code field: empty old to value inserts, value to empty
        /// deletes, value to value modifies, and no code change only stores the position. Each
        /// strategy call receives a clone, so the strategy cannot alter this instance through it.
        /// </summary>
        public virtual bool _Save()
        {
            bool lbCorrecto = false;
            bool lbDevolucion = Convert.ToInt32(_oLineaDocumento._Unidades) < 0;
            if (_cCodigoSerie._Changed())
            {
                // An empty old code means the serial has not been stored yet, so the call is an
                // insert.
                if (string.IsNullOrEmpty((string)_cCodigoSerie._OldVal))
                {
                    // Añado la serie
                    lbCorrecto = _oInstacia._Save_NullToValue(_Codigo, _oLineaDocumento, (LinVenDetSeries)Clone());
                    if(lbCorrecto)
                    {
                        _cCodigoSerie._Update();
                    }
                    // Positions are saved after the insert, and a failed insert also makes the
                    // combined result false.
                    if (_cPosicionLista._Changed())
                    {
                        // Positions are stored padded left to five characters; the result combines
                        // the insert with the position update.
                        lbCorrecto = lbCorrecto && _oInstacia._ActualizarPosicionTabla((string)_cCodigoSerie._NewVal, _cPosicionLista._NewVal.ToString().TrimEnd().PadLeft(5), _oLineaDocumento);
                    }
                }
                else
                {
                    // Obtengo la serie a modificar / eliminar
                    new Serie((string)_cCodigoSerie._OldVal, _oLineaDocumento);

                    // An empty new code deletes the old serial; the position is not updated in
                    // this path.
                    if (string.IsNullOrEmpty((string)_cCodigoSerie._NewVal))
                    {
                        // Elimino la serie
                        lbCorrecto = _oInstacia._Save_ValueToNull((string)_cCodigoSerie._OldVal, _oLineaDocumento, (LinVenDetSeries)Clone());
                        if(lbCorrecto)
                        {
                            _cCodigoSerie._Update();
                        }
                    }
                    else
                    {
                        // Modifico la serie
                        lbCorrecto = _oInstacia._Save_ValueToValue(_cCodigoSerie, _oLineaDocumento, (LinVenDetSeries)Clone());
                        // The position is written only after a successful modification, and only
                        // if it changed.
                        if (lbCorrecto)
                        {
                            _cCodigoSerie._Update();
                            if (_cPosicionLista._Changed())
                            {
                                lbCorrecto = lbCorrecto && _oInstacia._ActualizarPosicionTabla((string)_cCodigoSerie._NewVal, _cPosicionLista._NewVal.ToString().TrimEnd().PadLeft(5), _oLineaDocumento);
                            }
                        }
                    }
                }
            }
            else
            {
                // With no pending code change, only a changed position causes a write; otherwise
                // the save counts as successful without touching storage.
                if (_cPosicionLista._Changed())
                {
                    lbCorrecto = _oInstacia._ActualizarPosicionTabla((string)_cCodigoSerie._NewVal, _cPosicionLista._NewVal.ToString().TrimEnd().PadLeft(5), _oLineaDocumento);
                }
                else
                {
                    lbCorrecto = true;
                }
            }

            // Additional processing runs whatever the save result, and receives _ParametrosExtra,
            // which is created empty if it was never set.
            if (_oInstacia is ILinVenDetOpAdicionales)
            {
                ((ILinVenDetOpAdicionales)_oInstacia)._Procesos_Adicionales(this, _ParametrosExtra);
            }

            return lbCorrecto;
        }

        public virtual bool _Delete()
        {
            // A row counts as a return if it is flagged as a credit or if the document line has
            // negative units.
            bool lbDevolucion = (_Abono ?? false) || Convert.ToInt32(_oLineaDocumento._Unidades) < 0;

            // Any unsaved edit is discarded first, so the deletion targets the code that is
            // actually stored.
            if (_cCodigoSerie._Changed())
            {
                _cCodigoSerie._NewVal = _cCodigoSerie._OldVal;
            }

            // A row with no stored code has nothing to delete and reports success without calling
            // the strategy.
            if (string.IsNullOrEmpty(_Codigo)) return true;

            return _oInstacia._Delete(_cCodigoSerie._NewVal.ToString(), _oLineaDocumento, lbDevolucion, this);
        }

        public virtual bool _Show(object toPadre)
        {            
            // Returns false when no strategy has been chosen yet.
            return (_oInstacia != null) ? _oInstacia._Show(toPadre, _oLineaDocumento) : false;
        }

        public virtual bool _Show(object toPadre, bool tlReadOnly)
        {
            return (_oInstacia != null) ? _oInstacia._Show(toPadre, tlReadOnly, _oLineaDocumento) : false;
        }

        public void _Refrescar_Stocks()
        {
        }

        public void _Obtener_Asignadas()
        {
        }

        public bool _ObtenerListaPermitidos(ref List<string> tlisSeriesPermitidas)
        {
            // The strategy fills the caller's list through the ref parameter; the result is false
            // when there is no strategy.
            return (_oInstacia != null) ? _oInstacia._ObtenerSeriesPermitidas(ref tlisSeriesPermitidas) : false;
        }

        /// <summary>
        /// Este método comprueba la venta de serie con movimientos POSTERIORES al detalle que se va a modificar, de modo
        /// que impido realizar devoluciones en activo, a menos que se desmonten previamente..
        /// </summary>
        /// <param name="origen">Lista de series en forma de colección genérica de código de serie</param>
        /// <param name="fecha">Fecha de referencia para la comprobación de la integridad referencial</param>
        /// <returns>Devuelve un listado de strings que indica las series con problemas</returns>
        public static List<string> DeterminarSiTienenMovimientosPosteriores(IEnumerable<LinVenDetSeries> origen, DateTime fecha)
        {
            // Returns the serials whose stored purchase record shows a sale, deposit or removal on
            // or after fecha. A null source, or one with no non-blank code, returns an empty list
            // without querying.
            List<string> loResultados = new List<string>();
            if (origen == null || origen.Where(s => !string.IsNullOrWhiteSpace(s._Codigo)).Count() == 0)
            {
                return loResultados;
            }

            string lcFrom = "";
            List<string> loListaSerie = new List<string>();
            DataTable loDataTable = new DataTable();
            foreach (LinVenDetSeries serie in origen)
            {
                // Blank codes are still added as empty values when at least one other code is
                // present. Trailing spaces are trimmed and each quoted code is wrapped in
                // parentheses to form one VALUES row.
                loListaSerie.Add("(" + DB.SQLString((serie._Codigo ?? string.Empty).TrimEnd(), 0, ' ', false) + ")");
            }
            // Always true at this point, since the early return guarantees at least one element.
            if (loListaSerie.Any())
            {
                lcFrom = "  Select SeriesPresentes.SERIE FROM ( VALUES ";
                lcFrom += " " + string.Join(", ", loListaSerie) + " ";
                lcFrom += ") AS SeriesPresentes(SERIE) ";
            }
            // The comparisons use >=, so a movement dated exactly on fecha also counts as later.
            if (DB.SQLExec($"SELECT COMPRAS.SERIE FROM {DB.SQLDatabase("COMUNES", "COMPRAS")} COMPRAS INNER JOIN ( {lcFrom} ) AS DATOS ON COMPRAS.SERIE = DATOS.SERIE " +
                           $" WHERE 1=1 AND (" +
                           $"         (COMPRAS.FEC_VENTA IS NOT NULL AND COMPRAS.FEC_VENTA >= {DB.SQLString(fecha, 0, ' ', false)}) OR {Environment.NewLine}" +
                           $"         (COMPRAS.FEC_DEPO  IS NOT NULL AND COMPRAS.FEC_DEPO  >= {DB.SQLString(fecha, 0, ' ', false)}) OR {Environment.NewLine}" +
                           $"         (COMPRAS.FBAJA     IS NOT NULL AND COMPRAS.FBAJA     >= {DB.SQLString(fecha, 0, ' ', false)}) {Environment.NewLine}) "
                           , out loDataTable) && loDataTable.Rows.Count > 0)
            {
                foreach (System.Data.DataRow oDataRow in loDataTable.Rows)
                {
                    // Duplicates are not removed: a serial matching several purchase rows, or
                    // listed twice in the source, appears once per joined row.
                    loResultados.Add(Convert.ToString(oDataRow["SERIE"]).TrimEnd());
                }
            }

            return loResultados;
        }

        #region InterfazICloneable

        /// <summary>
        /// Builds a new instance through the default constructor. Assigning _LineaDocumento then
        /// shares the same line object and creates a fresh strategy for it. The code field is
        /// copied with _Clonar, while _ParametrosExtra is copied entry by entry with the values
        /// themselves shared. _DocEntrada and _CosteParaAltaNueva are not copied, and _Posicion
        /// goes through its setter.
        /// </summary>
        public object Clone()
        {
            return new LinVenDetSeries()
            {
                _Abono = this._Abono,
                _Baja = this._Baja,
                _cCodigoSerie = this._cCodigoSerie._Clonar(),
                _Color = this._Color,
                _Existe = this._Existe,
                _Garantia = this._Garantia,
                _LineaDocumento = this._LineaDocumento,
                _ParametrosExtra = _ParametrosExtra.ToDictionary(entry => entry.Key, entry => entry.Value),
                _PesAsig = this._PesAsig,
                _Peso = this._Peso,
                _Posicion = this._Posicion,
                _RegistroAlmacenado = this._RegistroAlmacenado,
                _Talla = this._Talla,
                _Ubicacion = this._Ubicacion,
                _UniAsig = this._UniAsig,
                _Unidades = this._Unidades,
                _EstaEnDeposito  = this._EstaEnDeposito
            };
        }

        #endregion InterfazICloneable

        #region eventos

        internal delegate void _Validacion_Codigo_Handler(object sender, ValidationEventArgs e);
        internal delegate void _Validacion_ValidacionVaciadoSerie_Handler(object sender, ValidationEventArgs e);

        /// <summary>
        /// Raised from the _Codigo setter before a non-empty code is accepted; handlers can replace
        /// the code, set a message or cancel.
        /// </summary>
        internal event _Validacion_Codigo_Handler _Evento_Validacion_Codigo_Before;
        /// <summary>
        /// Raised before a code is cleared; handlers can cancel, in which case the message is shown
        /// and the code is kept.
        /// </summary>
        internal event _Validacion_ValidacionVaciadoSerie_Handler _Evento_ValidacionVaciadoSerie_Before;

        /// <summary>
        /// With no handler, message and cancel stay as passed in. With handlers, they all share one
        /// args object, so the last one to write a field decides the result.
        /// </summary>
        private void Raise_Evento_ValidacionVaciadoSerie_Before(object sender, string serie, ref string tcMensaje, ref bool tlCancelar)
        {
            if (_Evento_ValidacionVaciadoSerie_Before != null)
            {
                brinoria.serie.ValidationEventArgs e = new ValidationEventArgs(serie, tcMensaje, tlCancelar);

                _Evento_ValidacionVaciadoSerie_Before?.Invoke(sender, e);

                tcMensaje = e._Mensaje;
                tlCancelar = e._Cancel;
            }
        }

        /// <summary>
        /// In addition to message and cancel, this copies _Serie back, which is how handlers
        /// replace the code being validated.
        /// </summary>
        private void Raise_Evento_Validacion_Codigo_Before(object sender, ref string tcValor, ref string tcMensaje, ref bool tlCancelar)
        {
            if(_Evento_Validacion_Codigo_Before != null)
            {
                brinoria.serie.ValidationEventArgs e = new ValidationEventArgs(tcValor, tcMensaje, tlCancelar);

                _Evento_Validacion_Codigo_Before?.Invoke(sender, e);

                tcValor = e._Serie;
                tcMensaje = e._Mensaje;
                tlCancelar = e._Cancel;
            } 
        }

        internal delegate void CodigoEstablecido_Handler(object sender, CodigoEstablecidoEventArgs e);

        internal event CodigoEstablecido_Handler _Evento_CodigoEstablecido;

        /// <summary>
        /// Called from EstablecerValorParaCodigo after the code is stored; the args carry this
        /// instance and the new code.
        /// </summary>
        private void Raise_Evento_CodigoEstablecido(object sender, string tcValor)
        {
            if (_Evento_CodigoEstablecido != null)
            {
                CodigoEstablecidoEventArgs e = new CodigoEstablecidoEventArgs(this, tcValor);

                _Evento_CodigoEstablecido?.Invoke(sender, e);

                tcValor = e._Serie;
                sender = e._LineaDeSerie;
            }
        }

        /// <summary>
        /// Members after Services take the following implicit values: ProduccionLineas = 11,
        /// ProduccionCabecera = 12, TransformacionLineas = 13, TransformacionCabecera = 14.
        /// DeterminarModoFuncionamiento never assigns Services.
        /// </summary>
        public enum eTipoFuncionamiento
        {
            DocumentoVenta = 0,
            DepositoVenta = 1,
            TraspasoStock = 2,
            RegularizacionStock = 3,
            InventarioStock = 4,
            StockInicial = 5,
            DocumentoCompra = 6,
            DepositoCompra = 7,
            ComprasSinSerie = 8,
            VentasSinSerie = 9,
            Services = 10,
            ProduccionLineas,
            ProduccionCabecera,
            TransformacionLineas,
            TransformacionCabecera
        }

        #endregion

    } // Final de la clase

    /// <summary>
    /// Carries the code, message and cancel flag in both directions between the raising methods and
    /// the handlers.
    /// </summary>
    internal class ValidationEventArgs : EventArgs
    {
        public string _Serie { get; set; } = "";
        public string _Mensaje { get; set; } = "";
        public bool _Cancel { get; set; }

        public ValidationEventArgs(string tcSerie, string tcMensaje, bool tlCancelar)
        {
            _Serie = tcSerie;
            _Mensaje = tcMensaje;
            _Cancel = tlCancelar;
        }
    }

    /// <summary>
    /// Exposes the series row and its newly stored code to handlers of the code-established event.
    /// </summary>
    internal class CodigoEstablecidoEventArgs : EventArgs
    {
        public LinVenDetSeries _LineaDeSerie { get; set; }
        public string _Serie { get; set; } = "";

        public CodigoEstablecidoEventArgs(LinVenDetSeries toLinVenDetSeries, string tcSerie)
        {
            _LineaDeSerie = toLinVenDetSeries;
            _Serie = tcSerie;
        }
    }

    public static class LinVenDetSeriesExt
    {
        /// <summary>
        /// Returns the highest existing position plus one, so gaps are not reused; for example,
        /// positions 1, 2 and 5 give 6, and an empty list gives 1.
        /// </summary>
        public static int __ObtenerNuevaPosicion(this LinVenDet<LinVenDetSeries> toParent)
        {
            if (toParent._lisCodigos.Count > 0)
            {
                return toParent._lisCodigos.Max(loEle => loEle._Posicion) + 1;
            }
            return 1;   // La primera posición de una serie es 1
        }
    }
}
