/*
 * Loads a purchase document header from a DataRow into tracked field holders and commits changes
 * to some of them on save. For each tracked field, `_Load` assigns the row's value to both
 * `_NewVal` and `_OldVal`, so the two start equal. Supplier, operator and currency are also kept
 * as objects alongside their codes. Identity and timestamps are created lazily on first read
 * unless `_Load` has already filled them from the row. `_Load` reads the supplier and the obra
 * flag through `_oDocumentoRef`, so that reference must be set before loading.
 */
using brinoria.cliente;
using brinoria.ewbase;
using brinoria.interficies;
using Sage.ConnectedServicesHub.Control.WinForm;
using CallaBex.ERP.SEPA;
using Sage.Zip;
using System;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Security.Policy;
using System.Xml.Serialization;
using static brinoria.@global.EW_GLOBAL;
namespace brinoria.docscompra
{
    public partial class DocsCompra
    {
        public partial class ewDocCompraCab : IDocCompraCab, ISageReportsFilterProvider, INotifyPropertyChanged, IGetPropiedades
        {
            /// <summary>
            /// Setting the flag also calls `_Mostrar_Sellos` with the `TraspEjer` seal type and the
            /// same value, so the seal shown follows the flag on every assignment, including during
            /// `_Load`.
            /// </summary>
            public bool _TraspasadoEjercicio
            {
                get { return this._lTraspasadoEjercicio; }
                set
                {
                    this._lTraspasadoEjercicio = value;
                    this._Mostrar_Sellos(@global._TipoSello.TraspEjer, value);
                }
            }

            /// <summary>
            /// When the backing string is null, empty or whitespace, a new uppercase GUID is
            /// generated and stored. Later reads then return that same value instead of creating
            /// another.
            /// </summary>
            public string _Guid_Id
            {
                get
                {
                    if (string.IsNullOrWhiteSpace(_cGuid_Id))
                    {
                        _cGuid_Id = Guid.NewGuid().ToString().ToUpper();
                    }
                    return _cGuid_Id;
                }
            }

            /// <summary>
            /// Read-only; if nothing has been assigned, the first read stores the current local
            /// time and every later read returns that same moment. `_Load` sets the backing field
            /// from the `createdcab` column.
            /// </summary>
            public DateTime _Created
            {
                get
                {
                    if (!this._dCreated.HasValue)
                    {
                        this._dCreated = DateTime.Now;
                    }
                    return Convert.ToDateTime(this._dCreated);
                }
            }
            /// <summary>
            /// Works like `_Created`, lazily stamping the current time on first read, but it can
            /// also be overwritten through the setter.
            /// </summary>
            public DateTime _Modified
            {
                get
                {
                    if (!this._dModified.HasValue)
                    {
                        this._dModified = DateTime.Now;
                    }
                    return Convert.ToDateTime(this._dModified);
                }
                set
                {
                    this._dModified = value;
                }
            }
           
            public bool _ActualizarCambioFecha
            {
                get
                {
                    return this._lActualizarCambioFecha;
                }
                set
                {
                    this._lActualizarCambioFecha = value;
                }
            }

            public string _Referencia
            {
                get
                {
                    return _cReferencia;
                }
                set
                {
                    _cReferencia = value;
                }
            }
            #region "registros y campos locales (privados)"
            protected internal ewCampo _ewCampoAlmacen = new ewCampo();
            protected internal ewCampo _ewCampoOperario = new ewCampo();
            protected internal Operario _oOper = new Operario();
            protected internal ewCampo _ewCampoFormaPago = new ewCampo();
            protected internal ewCampo _ewCampoDivisa = new ewCampo();
            protected internal Divisa _loDivisa = new Divisa();
            protected internal ewCampo _ewCampoCambio = new ewCampo();
            protected internal decimal _nImpDivisa = 0.0m;
            protected internal string _cObra = string.Empty;
            protected internal string _cObservacio = string.Empty;
            protected internal ewCampo _ewCampoStockCoef = new ewCampo();
            protected internal ewCampo _ewCampoProveedor = new ewCampo();
            protected internal Proveedor _oProv = new Proveedor();
            protected internal string _cFactura = string.Empty;
            protected internal string _cEncargado = string.Empty;
            /// <summary>
            /// Starts empty so the first read of `_Guid_Id` generates an identifier unless `_Load`
            /// has stored one.
            /// </summary>
            protected internal string _cGuid_Id = "";
            private bool _lActualizarCambioFecha = true;
            protected string _cReferencia = "";
            #endregion
            private string _cMensaje_Info_Cambio = string.Empty;
           
            public ewDocCompraCab()
            {
            }

           

            /// <summary>
            /// Keeps the owning document; `_Load` later compares its supplier and checks its
            /// `_llObra` flag.
            /// </summary>
            public ewDocCompraCab(object toDocCompra)
            {
                this._oDocumentoRef = toDocCompra;
            }

            /// <summary>
            /// Always returns true when it completes. `Convert.ToDecimal`, `Convert.ToDateTime` and
            /// `Convert.ToBoolean` throw on `DBNull`, so null numeric, date or flag columns raise
            /// an exception instead of returning false.
            /// </summary>
            public virtual bool _Load(DataRow tdrCab)
            {
                // If the document already holds a supplier with the same code as the row, that
                // object is reused. Otherwise a new `Proveedor` carrying only the code is created.
                if (this._oDocumentoRef._oProveedor != null && this._oDocumentoRef._oProveedor._Codigo == tdrCab["proveedor"].ToString())
                {
                    this._oProv = (Proveedor)this._oDocumentoRef._oProveedor;
                    this._ewCampoProveedor._NewVal = this._ewCampoProveedor._OldVal = this._oDocumentoRef._oProveedor._Codigo;
                }
                else
                {
                    Proveedor loProveedor = new Proveedor();
                    loProveedor._Codigo = tdrCab["proveedor"].ToString();
                    this._oProv = loProveedor;
                    this._ewCampoProveedor._NewVal = this._ewCampoProveedor._OldVal = loProveedor._Codigo;
                }
                this._ewCampoAlmacen._NewVal = this._ewCampoAlmacen._OldVal = Convert.ToString(tdrCab["almacen"]);
                string str = tdrCab["operario"].ToString();
                // A blank operator code is replaced by the company's default operator only when
                // the global variable `wl_opercomp` is true; otherwise the code stays blank.
                if (string.IsNullOrWhiteSpace(str) && Convert.ToBoolean(@global.EW_GLOBAL._GetVariable("wl_opercomp")))
                {
                    str = @global.EW_GLOBAL._Empresa._CodigoOperarioDefecto;
                }
                Operario loOperario = new Operario();
                loOperario._Codigo = str;
                this._oOper = loOperario;
                this._ewCampoOperario._NewVal = this._ewCampoOperario._OldVal = loOperario._Codigo;
                this.AsignarDivisa(tdrCab["divisa"].ToString());
                this._ewCampoDivisa._NewVal = this._ewCampoDivisa._OldVal = tdrCab["divisa"].ToString();
                this._Factura = tdrCab["factura"].ToString();
                this._ewCampoFecha._NewVal = this._ewCampoFecha._OldVal = Convert.ToDateTime(tdrCab["fecha"]);
                this._ewCampoFormaPago._NewVal = this._ewCampoFormaPago._OldVal = tdrCab["fpag"].ToString();
                this._ewCampoCambio._NewVal = this._ewCampoCambio._OldVal = Convert.ToDecimal(tdrCab["cambio"]);
                // Placed after both the currency and rate fields are filled, so
                // `_EvaluarTipoCambio` receives the row's currency and rate rather than earlier
                // values.
                this._TipoCambio = Divisa._EvaluarTipoCambio(this._Divisa, this._Cambio);
                this._lComms = Convert.ToBoolean(tdrCab["comms"]);
                this._nImporte = Convert.ToDecimal(tdrCab["importecab"]);
                this._nImpDivisa = Convert.ToDecimal(tdrCab["impdivisa"]);
                this._cObra = tdrCab["obra"].ToString();
                this._cObservacio = tdrCab["observacio"].ToString();
                this._ewCampoStockCoef._NewVal = this._ewCampoStockCoef._OldVal = Convert.ToDecimal(tdrCab["stock_coef"]);
                // Assigned through the property rather than the backing field so the seal display
                // is updated too.
                this._TraspasadoEjercicio = Convert.ToBoolean(tdrCab["traspejer"]);
                this._Traspasado = Convert.ToBoolean(tdrCab["traspasado"]);
                this._cObra = tdrCab["obra"].ToString();
                // The obra object only gets the code when the owning document has `_llObra` set;
                // `_cObra` keeps the code either way.
                if (this._oDocumentoRef._llObra)
                {
                    this._oObra._Codigo = this._cObra;
                }
                this._cEncargado = tdrCab["encargado"].ToString();
                // The `impreso` column is optional; when the table lacks it, the header counts as
                // not printed.
                this._lImpreso = (tdrCab.Table.Columns.Contains("impreso")) ? Convert.ToBoolean(tdrCab["impreso"]) : false;
                // `Convert.ToString` turns `DBNull` into an empty string, and in that case
                // `_Guid_Id` generates a fresh identifier on its next read.
                this._cGuid_Id = Convert.ToString(tdrCab["guid_idcab"]);
                this._dCreated = Convert.ToDateTime(tdrCab["createdcab"]);
                this._dModified = Convert.ToDateTime(tdrCab["modifiedcab"]);
                return true;
            }

            /// <summary>
            /// Calls `_Update` on the date, warehouse, rate, stock coefficient and operator fields
            /// in that order. The supplier, currency and payment-method fields are not updated
            /// here.
            /// </summary>
            public virtual void _Save()
            {
                this._ewCampoFecha._Update();
                this._ewCampoAlmacen._Update();
                this._ewCampoCambio._Update();
                this._ewCampoStockCoef._Update();
                this._ewCampoOperario._Update();
            }


        }
    }
}
