
/*
 * Holds the portes settings of one sales document behind public properties that wrap private
 * fields. Field initializers read global variables each time an instance is created, before any
 * constructor body runs. The constructors and the _DocumentoRef setter bind the instance to a
 * document: they copy its company, number, letter and client, pick the portes table with
 * obtenerTablaPortes, and then call _Load.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using brinoria.interficies;
using brinoria.enumerations;
using brinoria.@global;
using brinoria;
using Diccionarios = brinoria.@global.Diccionarios;

namespace brinoria.docsven
{
    public partial class ewPortesVenta : IPortes
    {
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
        public int _Tipo_Portes 
        { 
            get
            {
                return _nTipo_Portes;
            }
            // Setting the value to 2 also forces _lIncluir_EnFactura to true. Other values leave
            // that flag as it was, so switching from 2 back to 1 keeps it true.
            set
            {
                _nTipo_Portes = value;
                if (_nTipo_Portes == 2)
                    _lIncluir_EnFactura = true;
            }
        }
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
        public object _DocumentoRef 
        {
            get
            {
                return _oDocVentaRef;
            }
            // _DescargarDatos runs before the reference is replaced. Assigning null returns right
            // after clearing the reference, so _Load is skipped and the key fields are not touched
            // here.
            set
            {
                _DescargarDatos();
                _oDocVentaRef = value;
                if(_oDocVentaRef == null)
                    return;
                // The key fields and the table name must be set before _Load runs, which is why
                // _Load is called last.
                _cEmpresa = _oDocVentaRef._Empresa;
                _cNumero = _oDocVentaRef._Numero;
                _cLetra = _oDocVentaRef._Letra;
                _cCliente = _oDocVentaRef._Cabecera._Cliente;
                _TablaPortes = obtenerTablaPortes(_oDocVentaRef);
                _Load();
            }
        }
        public string _Proveedor
        {
            get
            {
                return _cProveedor;
            }
            set
            {
                _cProveedor = value;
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
        /// <summary>
        /// DefaultValue is only metadata for designers and serializers and does not initialize the
        /// field.
        /// </summary>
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
        [DefaultValue(0)]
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
        /// Each instance reads these settings once, when it is created. Convert returns false, 0 or
        /// an empty string for a null variable, but throws if the stored text cannot be converted.
        /// </summary>
        protected internal bool _llDivisaVentas =Convert.ToBoolean( EW_GLOBAL._GetVariable("wl_divisaventa"));
        protected internal bool _llPortes_Automaticos =Convert.ToBoolean( EW_GLOBAL._GetVariable("wl_cliport"));
        protected internal string _lcMoneda_Empresa =Convert.ToString( EW_GLOBAL._GetVariable("wc_moneda"));
        protected internal int _lnDigitos =Convert.ToInt32( EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_digitos));
        protected internal string _lcEmpresa =Convert.ToString( EW_GLOBAL._GetVariable("wc_empresa"));
        protected internal bool _llTorbetro =Convert.ToBoolean( EW_GLOBAL._GetVariable("wl_torbetro"));
        protected internal bool _ll_FactSer =Convert.ToBoolean( EW_GLOBAL._GetVariable("wl_Factser"));
        protected internal bool _ll_SerFact =Convert.ToBoolean( EW_GLOBAL._GetVariable("wl_Serfact"));
        private string _cEmpresa = string.Empty;
        private string _cNumero = string.Empty;
        private string _cLetra = string.Empty;
        /// <summary>
        /// These are the default table name and number column used when no document has set them.
        /// </summary>
        private string _cTablaPortes = "portes";
        private string _cTablaCampoNumero = "albaran";
        private string _cCliente = string.Empty;
        private bool _lIncluir_ProntoPago = true;
        private bool _lIncluir_EnFactura = true;
        /// <summary>
        /// This is a public field, not a property, and it starts out empty.
        /// </summary>
        public string _Mensaje_Error = string.Empty;
        
        private decimal _nImporte = 0.0M;
        private decimal _nImporteDivisa = 0.0M;
        private string _cTipo_Iva = string.Empty;
        /// <summary>
        /// Agencia and Condiciones_Entrega start as three blanks rather than as empty strings.
        /// </summary>
        private string _cAgencia = new string(' ', 3);
        /// <summary>
        /// The initializer sets the field directly and bypasses the _Tipo_Portes setter, so the
        /// rule that type 2 forces inclusion in the invoice never runs here.
        /// </summary>
        private int _nTipo_Portes = 1;
        private string _cCondiciones_Entrega = new string(' ', 3);
        private eTipoActualizacionDocumento _eInsertUpdate = eTipoActualizacionDocumento.Nothing;
        private string _cProveedor = "";
        private string _cPais = "";

        /// <summary>
        /// This constructor follows the same steps as the _DocumentoRef setter but has no null
        /// check, so the document must not be null, since its members are read directly.
        /// </summary>
        public ewPortesVenta(object toDocVenta)
        {
            _DescargarDatos();
            _oDocVentaRef = toDocVenta;
            _cEmpresa = _oDocVentaRef._Empresa;
            _cNumero = _oDocVentaRef._Numero;
            _cLetra = _oDocVentaRef._Letra;
            _cCliente = _oDocVentaRef._Cabecera._Cliente;
            _TablaPortes = obtenerTablaPortes(_oDocVentaRef);
            _Load();
        }

        /// <summary>
        /// Passes eTipoDocumento.AlbaranVenta as the document type when none is given.
        /// </summary>
        public ewPortesVenta(string tcEmpresa, string tcNumero, string tcLetra)
        {
            Constructor(tcEmpresa, tcNumero, tcLetra, eTipoDocumento.AlbaranVenta);
        }

        public ewPortesVenta(string tcEmpresa, string tcNumero, string tcLetra, eTipoDocumento teTipoDocumento)
        {
            Constructor(tcEmpresa, tcNumero, tcLetra, teTipoDocumento);
        }

        /// <summary>
        /// Sets only the table name. No document is bound, so company, number, letter and client
        /// stay empty until _DocumentoRef is assigned.
        /// </summary>
        public ewPortesVenta()
        {
            _TablaPortes = "portes";
        }
    }
}
