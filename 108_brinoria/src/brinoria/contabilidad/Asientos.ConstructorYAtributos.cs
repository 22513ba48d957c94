/*
 * Builds and exposes the state of one accounting journal entry (an Asientos instance): the
 * constructors copy company-wide settings from EW_GLOBAL into private fields, create empty
 * collections, and then hand over to Inicializar_Constructor. The rest of the file is property
 * accessors. Most wrap a field directly. Totals, movement type and reconciliation state are
 * recomputed through helper methods on every read. Several helper objects (navigation, SII data,
 * EOS and cadastral lists, line patterns, exchange-difference accounts) are created lazily on
 * first read and kept for the life of the instance. _Operacion is the one setter that validates
 * and can refuse a value.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;
using Classes = brinoria.ewbase.Clases;
using brinoria.empresa;
using brinoria.@global;
using brinoria.usuario;
using brinoria.ewbase;
using brinoria.interficies;
using System.ComponentModel.DataAnnotations.Schema;
using Diccionarios = brinoria.@global.Diccionarios;

namespace brinoria.contabilidad
{
    /// <summary>
    /// Esta clase controla toda la lógica de los asientos contables y se encarga de guardar los datos en las 
    /// tablas en las que estján guardados.
    /// </summary>
    public partial class Asientos : IAsientos,
                            IDivisaOperable,
                            IGestionDocumental,
                            IAddons,
                            IDisposable
    {
        #region Constructores
        #region Constructor rápido
        /// <summary>
        /// Delegates to the main constructor with the Defecto origin, so both ways of constructing
        /// give the same initial state.
        /// </summary>
        public Asientos()
            : this(eTipoOrigenAsiento.Defecto)
        {
        }

        #endregion

        #region Constructor
        public Asientos(eTipoOrigenAsiento teOrigenAsiento = eTipoOrigenAsiento.Defecto)
        {
            // Private fields are filled before _Addons and Inicializar_Constructor, so company
            // settings and empty collections are already in place when the origin-specific setup
            // runs.
            InicializarVariablesPrivadas();
            _Addons = new Dictionary<string, object>();
            Inicializar_Constructor(teOrigenAsiento);
        }
        #endregion

        private void InicializarVariablesPrivadas()
        {
            _cEmpresa = String.Empty;
            // The entry date starts from the global "wd_fechaultimoasiento" variable, with
            // DateTime.Today passed as the second argument of the lookup.
            _dFecha = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_fechaultimoasiento", DateTime.Today));
            _cFactura = String.Empty;
            _cProveedor = String.Empty;
            _ewCampoCambio = new ewCampo();
            _cGuid = "";
            _cTipo = "0";
            _oProv = new brinoria.docscompra.Proveedor();
            _cReferencia = String.Empty;
            _cArchivo = String.Empty;
            _cLibro = String.Empty;
            _cReportId = String.Empty;
            _cMensaje_Error = String.Empty;
            // Holds a reference to the shared current-user instance rather than creating a new
            // user object.
            _oUsuario = brinoria.usuario.Usuario._This;

            // Lines are keyed by an int in this dictionary, separate from the _Lineas collection
            // read by the properties below.
            _ldicLineas = new Dictionary<int, AsientosLinea>();
            _lConversion = true;
            _lPropuestaAutomatica = EW_GLOBAL._Empresa._CuadreIvaRetencionAutomatico;
            _eTipoFechaRegistro = EW_GLOBAL._Empresa._TipoFechaRegistro;
            _lcEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
            _lcMonedaEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_moneda"));
            // Convert.ToInt32 turns a null variable into 0 but throws FormatException on
            // non-numeric text, so a missing year yields 0 rather than an error.
            _lnAny = Convert.ToInt32(EW_GLOBAL._GetVariable("wc_any"));
            _nLongFactCompra = Convert.ToInt32(EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_factcompra));
            llFactSer = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_Factser"));
            llSerFact = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_Serfact"));
            llDivisaConta = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_divisaconta"));
            llDivisaCompra = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_divisacompra"));
            llDivisaVenta = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_divisaventa"));
            _nDigitos = Convert.ToInt32(EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_digitos));
            _llNumasiref = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_numasiref"));
            _cCuentaPortesVenta = Convert.ToString(EW_GLOBAL._GetVariable("wc_portesven"));
            _cCuentaPortesCompra = Convert.ToString(EW_GLOBAL._GetVariable("wc_portescom"));
            _cCuentaRecFinan = Convert.ToString(EW_GLOBAL._GetVariable("wc_recfinan"));
            _cCuentaDtosCompra = Convert.ToString(EW_GLOBAL._GetVariable("wc_cdtos"));
            _cCuentaDtosVenta = Convert.ToString(EW_GLOBAL._GetVariable("wc_vdtos"));
            _lTodacuen = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_todacuen"));
            _lstIncidBloq = new BindingList<string>();
            _lstIncidNoBloq = new BindingList<string>();
            _lstIncidBloqAdvert = new BindingList<string>();
            _cCif = string.Empty;
            _cNombre = string.Empty;
            _cCuentaTransitario = string.Empty;
            _cFacturaTransitario = string.Empty;
            // Starts at -1 rather than 0, and _AsientoTransitario exposes it read-only.
            _nAsientoTransitario = -1;
            _cFormAcceso = string.Empty;
            _loEnUso = new brinoria.ewbase.Clases.EnUso();
            _lcKeyCopy = Convert.ToString(EW_GLOBAL._GetVariable("wc_keycopy"));
            _cKeyCopy = string.Empty;

            _cDatabaseDocumento = string.Empty;

            _loPlanesAnaliticos = new Dictionary<string, List<string>>();
            _loCuentasAsiento = new Dictionary<string, Cuenta>();
            _loEsCliente = new Dictionary<string, bool>();
            _loEsProveedor = new Dictionary<string, bool>();
            _loEsAcreedor = new Dictionary<string, bool>();
            _loEsTrabajador = new Dictionary<string, bool>();
            _loDefinicionPA = new Dictionary<string, string>();

            _ListaCamposLineaAsientos = new List<string>();
            _ewCampoDivisa = new ewCampo();
            _loDivisa = new Divisa();
            _loTipoCuenta = new Dictionary<string, eTipoCuenta>();
            // Reads the same "wc_any" variable as _lnAny, kept here as a string for text use.
            _lcAny = Convert.ToString(EW_GLOBAL._GetVariable("wc_any"));
            _TiposIvaAsiento = new Dictionary<string, Dictionary<string, object>>();
            _cGuidFactura = string.Empty;
        }
        #endregion

        #region Atributos

        #region Atributos del asiento
        // Atributos de asientos
        public BindingList<IAsientosDatosEOS> _LineasEOS(eTipoCuenta teTipoCuenta)
        {
            return LineasEOS(teTipoCuenta);
        }

        /// <summary>
        /// The four totals are not stored. Each read calls the matching Totalizar method again, so
        /// they always reflect the current lines.
        /// </summary>
        public decimal _TotalDebe { get => Totalizar_Debe(); }
        public decimal _TotalHaber { get => Totalizar_Haber(); }
        public decimal _TotalDebeDiv { get => Totalizar_DebeDiv(); }
        public decimal _TotalHaberDiv { get => Totalizar_HaberDiv(); }
        public bool _Recc { get { return _lRecc; } set { _lRecc = value; } }
        public int _Operacion
        {
            get { return _nOperacion; }
            set
            {
                string lcError;
                // Validation runs only when the value actually changes, so reassigning the current
                // operation never shows a message. On failure the user sees the error text, the
                // old value is kept and no exception reaches the caller.
                if (_nOperacion != value && !_ValidacionTipoOperacion(value, out lcError))
                {
                    _MessageBox(lcError, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2, DialogResult.No);
                    return;
                }

                _nOperacion = value;
            }
        }

        public string _CuentaTransitario { get { return _cCuentaTransitario; } }
        public string _FacturaTransitario { get { return _cFacturaTransitario; } }
        public bool _EsTransitarioDUA { get { return _lEsTransitarioDua; } }
        public int _AsientoTransitario { get { return _nAsientoTransitario; } }
        /// <summary>
        /// Created on first read if absent. Assigning null makes the next read create a fresh
        /// ewBonotera.
        /// </summary>
        public ewBonotera _Navegacion 
        { 
            get 
            {
                if (_oNavegacion == null)
                    _oNavegacion = new ewBonotera();
                return _oNavegacion;
            } 
            set { _oNavegacion = value; } 
        }

        public IAsientosDatosIvaExento _DatosIvaExento
        {
            get
            {
                if (_oDatosIvaExento == null)
                {
                    var collection = this._Lineas.Where(lin => lin._EsIvaExento && lin._DatosIvaExento != null && !string.IsNullOrWhiteSpace(lin._DatosIvaExento._Cuenta));
                    if (collection != null && collection.Count() > 0)
                    {
                        _oDatosIvaExento = collection.First()._DatosIvaExento;
                    }
                    else if (this._Lineas.Count > 0)
                    {
                        _oDatosIvaExento = ((AsientosLinea)this._Lineas[0])._DatosIvaExento;
                    }
                    else
                        _oDatosIvaExento = new AsientosDatosIvaExento(this);
                }

                return _oDatosIvaExento;
            }
            set
            {
                if (_oDatosIvaExento == null)
                {
                    var collection = this._Lineas.Where(lin => _EsCliente(lin._Cuenta) || _EsProveedor(lin._Cuenta) || _EsTrabajador(lin._Cuenta));
                    if (collection != null && collection.Count() > 0)
                        _oDatosIvaExento = new AsientosDatosIvaExento((AsientosLinea)collection.First());
                    else if (this._Lineas.Count > 0)
                        _oDatosIvaExento = ((AsientosLinea)this._Lineas[0])._DatosIvaExento;
                    else
                        _oDatosIvaExento = new AsientosDatosIvaExento(this);
                }

                _oDatosIvaExento = value;
            }
        }

        /// <summary>
        /// Never returns null. A null assigned through the setter is replaced by an empty
        /// BindingList on the next read.
        /// </summary>
        public BindingList<IAsientosDatosReferenciaCatastral> _DatosReferenciaCatastral
        {
            get
            {
                if (_oDatosReferenciaCatastral == null)
                {
                    _oDatosReferenciaCatastral = new BindingList<IAsientosDatosReferenciaCatastral>();
                }
                return _oDatosReferenciaCatastral;
            }
            set { _oDatosReferenciaCatastral = value; }
        }

        /// <summary>
        /// Same lazy rule as the cadastral list: a null field becomes a new empty BindingList when
        /// read.
        /// </summary>
        public BindingList<IAsientosDatosEOS> _DatosEOS
        {
            get
            {
                if (_oDatosEOS == null)
                {
                    _oDatosEOS = new BindingList<IAsientosDatosEOS>();
                }
                return _oDatosEOS;
            }
            set { _oDatosEOS = value; }
        }

        /// <summary>
        /// Computed by GetTipoMovimientoAsiento on every read, not cached.
        /// </summary>
        public eTipoMovimientoAsiento _TipoMovimientoAsiento { get { return GetTipoMovimientoAsiento(); } }
        /// <summary>
        /// The three incidence lists are the instances created in InicializarVariablesPrivadas.
        /// Callers add to and clear these same objects, because there is no setter to replace them.
        /// </summary>
        public BindingList<string> _IncidenciasBloqueantes { get { return _lstIncidBloq; }}
        public BindingList<string> _IncidenciasNoBloqueantes { get { return _lstIncidNoBloq; } }
        public BindingList<string> _IncidenciasBloqueantesAdvert { get { return _lstIncidBloqAdvert; } }
        public bool _lbIncidenciasBloqueantesAdvert
        {
            get { return lbIncidBloqAdvert; }
            set { lbIncidBloqAdvert = value; }
        }

        public string _Cif
        {
            get
            {
                return _cCif;
            }
            set
            {
                _cCif = value;
            }
        }

        public string _Nombre
        {
            get
            {
                return _cNombre;
            }
            set
            {
                _cNombre = value;
            }
        }

        /// <summary>
        /// DefaultValue is only metadata for designers and serializers. The actual starting value
        /// true is set in InicializarVariablesPrivadas.
        /// </summary>
        [DefaultValue(true)]
        public bool _Conversion
        {
            get { return _lConversion; }
            set { _lConversion = value; }
        }

        public bool _PropuestaAutomatica { get => _lPropuestaAutomatica; set => _lPropuestaAutomatica = value; }

        public int _Tipo_mov
        {
            get => _nTipo_mov;

            set => _nTipo_mov = value;
        }

        public brinoria.interficies.IAsientosSII _DatosSII 
        {
            get
            {
                // Built with the _eTipoAsiento value current at the first read. Changing the entry
                // type afterwards does not rebuild the cached SII object.
                if (_oDatosSII == null)
                    _oDatosSII = new AsientosSII(_eTipoAsiento);
                return _oDatosSII;
            }
            set
            {
                if (_oDatosSII == null)
                    _oDatosSII = new AsientosSII(_eTipoAsiento);
                _oDatosSII = value;
            }
        }

        /// <summary>
        /// Evaluated through GetAsientoConciliado on each read, with no stored flag.
        /// </summary>
        public bool _Conciliado { get { return GetAsientoConciliado(); } }
        public bool _Expenses 
        {
            get { return _lExpenses; } 
            set 
            {
                // Only a real change sets _lSoloLecturaDisabled, and nothing in these accessors
                // sets it back to false. For example, toggling false to true and back leaves it
                // true, while assigning the current value leaves it untouched.
                if (_lExpenses != value)
                    _lSoloLecturaDisabled = true;
                _lExpenses = value; 
            } 
        }
        public string _ReportId { get { return _cReportId; } set { _cReportId = value; } }

        /// <summary>
        /// _DataBase, _Tabla and _Keys identify where the entry is stored: database "GESTION",
        /// table "ASIENTOS", with rows keyed by company and GUID.
        /// </summary>
        public string _DataBase { get { return "GESTION"; } }
        public string _Tabla { get { return "ASIENTOS"; } }
        public bool _GestEjercicio { get { return true; } }
        /// <summary>
        /// Maps each key column name to the property that supplies its value, so EMPRESA comes from
        /// _Empresa and GUID from _Guid.
        /// </summary>
        public Dictionary<string, string> _Keys
        {
            get
            {
                // A new dictionary is returned on every read, so a caller changing it does not
                // affect later reads.
                return new Dictionary<string, string>() { { "EMPRESA", "_Empresa" }, { "GUID", "_Guid" } };
            }
        }
        #endregion

        #region Atributos Comnes a IAssientos y IInformeMR
        /// <summary>
        /// Created on first use and then reused by every caller in this instance.
        /// </summary>
        protected internal PatronesLineaAsientosController _oPatrones
        {
            get
            {
                if (_loPatrones == null)
                {
                    _loPatrones = new PatronesLineaAsientosController();
                }
                return _loPatrones;
            }
        }

        /// <summary>
        /// Lista de las diferencias de cambio que hay parametrizadas 
        /// </summary>
        private List<string> _ListaCuentasDiferenciasCambio
        {
            get
            {
                // Filled once per instance by ListaCuentasDiferenciasCambio. Exchange-difference
                // accounts configured after the first read are not seen by this object.
                if (_oListaCuentasDiferenciasCambio == null)
                {
                    _oListaCuentasDiferenciasCambio = ListaCuentasDiferenciasCambio();
                }
                return _oListaCuentasDiferenciasCambio;
            }
        }
        #endregion

        #region Atributos privados

        /// <summary>
        /// A get-only property, so the dictionary created in the constructor cannot be replaced,
        /// though its entries can be added or removed freely.
        /// </summary>
        public Dictionary<string, object> _Addons { get; }

        #endregion

        #endregion
    }
}
