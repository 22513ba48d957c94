/*
 * Holds freight-charge settings for a purchase document: amounts in company and foreign currency,
 * tax type, agency, country, delivery conditions, distances, a triangular flag and a table of
 * rows. Every path that binds an instance to a document runs the same sequence: reset with
 * _DescargarDatos, capture company, number and supplier, then call _Load. A document can come as a
 * dynamically typed object or as plain company, number and supplier codes. _Clonar copies the
 * current settings onto a fresh instance bound to another document, without reloading. Several
 * global settings are read once for each instance.
 */
using System;
using System.ComponentModel;
using System.Data;
using brinoria.@global;
using brinoria.interficies;

namespace brinoria.docscompra
{
    public partial class ewPortesCompra : IPortes
    {
        /// <summary>
        /// Field initializers run before any constructor body, so these global settings are read
        /// for every instance, including one made by the parameterless constructor.
        /// </summary>
        protected internal bool _llDivisaCompras = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_divisacompra"));
        protected internal string _lcMoneda_Empresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_moneda"));
        protected internal int _lnDigitos = Convert.ToInt32(EW_GLOBAL._GetLenCampo(@global.Diccionarios.KeyDiccionarioLenCampos.wn_digitos));
        protected internal string _lcEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
        /// <summary>
        /// _DescargarDatos reads this to choose the default for early-payment inclusion.
        /// </summary>
        protected internal bool _llTorbetro = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro"));

        /// <summary>
        /// _DescargarDatos resets the company and number to blank strings of width 2 and 10, not to
        /// the empty strings set here.
        /// </summary>
        private string _cEmpresa = string.Empty;
        private string _cNumero = string.Empty;
        private bool _lIncluir_ProntoPago = true;
        private bool _lIncluir_EnFactura = true;
        private decimal _nImporte = 0.0M;
        private decimal _nImporteDivisa = 0.0M;
        private string _cTipo_Iva = string.Empty;
        /// <summary>
        /// These three-space blanks match the values _DescargarDatos restores.
        /// </summary>
        private string _cAgencia = new string(' ', 3);
        private string _cCondiciones_Entrega = new string(' ', 3);
        private string _cPais = new string(' ', 3);
        private bool _lManual = true;
        private enumerations.eTipoActualizacionDocumento _eInsertUpdate = enumerations.eTipoActualizacionDocumento.Nothing;
        public string _Mensaje_Error = string.Empty;
        private string _cLetra = "";
        private string _cCliente = "";

        public string _Tipo_Iva
        {
            get
            {
                return _cTipo_Iva;
            }
            set
            {
                _cTipo_Iva = value;
            }
        }
        public string _Agencia
        {
            get
            {
                return _cAgencia;
            }
            set
            {
                _cAgencia = value;
            }
        }
        public string _Pais
        {
            get
            {
                return _cPais;
            }
            set
            {
                _cPais = value;
            }
        }
        public string _Condiciones_Entrega
        {
            get
            {
                return _cCondiciones_Entrega;
            }
            set
            {
                _cCondiciones_Entrega = value;
            }
        }
        public object _DocCompraRef
        {
            get
            {
                return _oDocCompraRef;
            }
            set
            {
                // The reset runs first so values from a previously bound document do not survive
                // into the new one. The members are resolved at runtime, so a document without
                // _Empresa, _Numero or _Cabecera throws a binder exception. Assigning null stores
                // it and then throws on the first member access, before _Load runs.
                this._DescargarDatos();
                this._oDocCompraRef = value;
                this._cEmpresa = ((dynamic)this._oDocCompraRef)._Empresa;
                this._cNumero = ((dynamic)this._oDocCompraRef)._Numero;
                this._oProveedor = ((dynamic)this._oDocCompraRef)._Cabecera._oProveedor;
                this._Load();
            }
        }
        public string _Letra
        {
            get
            {
                return _cLetra;
            }
            set
            {
                _cLetra = value;
            }
        }
        public string _Cliente
        {
            get
            {
                return _cCliente;
            }
            set
            {
                _cCliente = value;
            }
        }
        public int _Tipo_Portes
        {
            get
            {
                return _nTipo_Portes;
            }
            set
            {
                _nTipo_Portes = value;
            }
        }
        public string _TablaPortes { get; set; }

        public bool _Manual
        {
            get
            {
                return _lManual;
            }
            set
            {
                _lManual = value;
            }
        }
        public bool _CambioCuenta
        {
            get
            {
                return _lCambioCuenta;
            }
            set
            {
                _lCambioCuenta = value;
            }
        }
        [DefaultValue(0)]
        public decimal _GastosNF
        {
            get
            {
                return _nGastosNF;
            }
            set
            {
                _nGastosNF = value;
            }
        }
        [DefaultValue(0)]
        public decimal _KmDestino
        {
            get
            {
                return _nKmDestino;
            }
            set
            {
                _nKmDestino = value;
            }
        }
        [DefaultValue(0)]
        public decimal _KmFrontera
        {
            get
            {
                return _nKmFrontera;
            }
            set
            {
                _nKmFrontera = value;
            }
        }
        public bool _Triangular
        {
            get
            {
                return _lTriangular;
            }
            set
            {
                _lTriangular = value;
            }
        }
        /// <summary>
        /// When no table is set, the getter returns a new empty table on each call, so callers
        /// never get null. Rows added to that returned table are not kept.
        /// </summary>
        public DataTable _DatatablePortes
        {
            get
            {
                if (this._dtPortes == null)
                {
                    return new DataTable();
                }

                return this._dtPortes;
            }

            set
            {
                this._dtPortes = value;
            }
        }

        #region Constructores
        /// <summary>
        /// Follows the same reset, capture and load sequence as the _DocCompraRef setter. The
        /// supplier is taken as the header's object, not as a code.
        /// </summary>
        public ewPortesCompra(dynamic toDocCompra)
        {
            this._DescargarDatos();
            this._oDocCompraRef = toDocCompra;

            this._cEmpresa = toDocCompra._Empresa;
            this._cNumero = toDocCompra._Numero;
            this._oProveedor = toDocCompra._Cabecera._oProveedor;

            this._Load();
        }

        /// <summary>
        /// Binds by keys alone and sets no document reference. The supplier is passed as a code
        /// through the _Proveedor property rather than as an object.
        /// </summary>
        public ewPortesCompra(string tcEmpresa, string tcNumero, string tcProveedor)
        {
            this._DescargarDatos();

            this._cEmpresa = tcEmpresa;
            this._cNumero = tcNumero;
            this._Proveedor = tcProveedor;

            this._Load();
        }
        /// <summary>
        /// Leaves every field at its initializer value and calls neither _DescargarDatos nor _Load.
        /// _Clonar relies on this to build a copy without loading.
        /// </summary>
        public ewPortesCompra()
        {
        }
        #endregion

        /// <summary>
        /// Identity comes from the target document: its company, its number and its header's
        /// supplier code. The settings come from this instance. The amounts are copied through
        /// their fields, and _Load is not called. _Tipo_Portes, _Manual, _CambioCuenta, _Letra,
        /// _Cliente, _TablaPortes and the rows table are not copied, so the clone keeps its
        /// initializer values for them.
        /// </summary>
        public virtual IPortes _Clonar(dynamic toDocumento)
        {
            ewPortesCompra loPortes = new ewPortesCompra();
            loPortes._Empresa = toDocumento._Empresa;
            loPortes._Numero = toDocumento._Numero;
            loPortes._Proveedor = toDocumento._Cabecera._Proveedor;
            loPortes._Iva_Incluido = this._Iva_Incluido;
            loPortes._Incluir_ProntoPago = this._Incluir_ProntoPago;
            loPortes._Incluir_EnFactura = this._Incluir_EnFactura;
            loPortes._nImporte = this._nImporte;
            loPortes._nImporteDivisa = this._nImporteDivisa;
            loPortes._Tipo_Iva = this._Tipo_Iva;
            loPortes._Agencia = this._Agencia;
            loPortes._Pais = this._Pais;
            loPortes._oDocCompraRef = toDocumento;
            loPortes._Condiciones_Entrega = _Condiciones_Entrega;
            loPortes._GastosNF = this._GastosNF;
            loPortes._KmDestino = this._KmDestino;
            loPortes._KmFrontera = this._KmFrontera;
            loPortes._Triangular = this._Triangular;

            return loPortes;
        }
        /// <summary>
        /// Clears the document keys, supplier, amounts, distances, flags and _dicLineaCopia.
        /// _Tipo_Portes, _Manual, _lCambioCuenta, _dtPortes, _cLetra, _cCliente and _TablaPortes
        /// are left as they are. It is called before binding to a document.
        /// </summary>
        public void _DescargarDatos()
        {
            this._cEmpresa = new string(' ', 2);
            this._cNumero = new string(' ', 10);
            this._oProveedor = null;
            this._lIva_Incluido = false;
            // Early-payment inclusion defaults to off when wl_torbetro is set and to on otherwise, so
            // a reset does not always restore the field initializer value of true.
            this._lIncluir_ProntoPago = !_llTorbetro;
            // Invoice inclusion always resets to true, unlike the early-payment flag just above
            // it.
            this._lIncluir_EnFactura = true;
            this._nImporte = 0.0M;
            this._nImporteDivisa = 0.0M;
            this._cTipo_Iva = string.Empty;
            this._cAgencia = new string(' ', 3);
            this._cPais = new string(' ', 3);
            this._cCondiciones_Entrega = new string(' ', 3);
            this._nGastosNF = 0.0M;
            this._nKmDestino = 0.0M;
            this._nKmFrontera = 0.0M;
            this._lTriangular = false;
            // Dropping the copy dictionary keeps line data from the previous document from being
            // reused.
            this._dicLineaCopia = null;
        }
    }
}
