using Newtonsoft.Json;
using sage._50;
using brinoria.db;
using brinoria.enumerations;
using brinoria.nortatro;
using brinoria.functions;
using brinoria.@global;
using brinoria.interficies;
using brinoria.netvfp;
using brinoria.objetos;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Text;
using System.Windows.Forms;
using brinoria.ewbase;

namespace brinoria.nortatro
{
    public class Modulo : IModulo
    {
        private ProcesosEnEjecucion _eTipoProceso;
        public Type UserControlConfigType;
        public Type ModuloConfigType;
        private bool _AddonObligatorio = false;
        private bool _lTryBuy;
        private DateTime? _dTryBuyFechaMin;
        private DateTime? _dTryBuyFechaMax;
        private int _nTryBuyDiasRestantes;
        protected DateTime? _dBajaFecha;

        #region Variables Config Gestion Licencias
        /// <summary>
        ///  -> BBDD.Licencia  <br/>
        ///  -> WEB.GLB_Producto.nombre
        /// </summary>
        protected string _cNombreMenu = string.Empty;

        /// <summary>
        ///  -> BBDD.Direccion_licencia <br/>
        ///  -> WEB.GLB_Producto.labelformulario
        /// </summary>
        protected string _cNombrePagina = string.Empty; // SageCloudId NombreFormulario

        /// <summary>
        ///  -> BBDD.Codigo 
        /// </summary>
        private string _cAplica = "";

        /// <summary>
        ///  -> BBDD_articulo
        /// </summary>
        private string _cCodigo = "";

        /// <summary>
        ///  -> BBDD_producto_sagelic <br/>
        ///  -> WEB.GLB_ArticuloProductosSageLic.nombre
        /// </summary>
        private string _cProductoSagelic = "";

        /// <summary>
        ///  -> BBDD_vigencia <br/>
        ///  -> WEB.Licencia.datefin
        /// </summary>
        private string _cVigenciaAddon = "";

        /// <summary>
        ///  -> BBDD.Cod_formul
        /// </summary>
        private string _cCodFormul = "";

        /// <summary>
        ///  -> BBDD.
        /// </summary>
        private string _cError = "";

        private int _nFormuls;

        /// <summary>
        ///  -> BBDD.Suscripcion = WEB.GLB_Producto.tipomodelo(SagelicTipoModelo) = 3
        /// </summary>
        private bool _lSuscripcion;

        /// <summary>
        ///  -> BBDD.Vigente
        /// </summary>
        private bool _lVigente;

        /// <summary>
        /// -> BBDD.Especialmente por venta cruzada <br/>
        /// -> WEB.GLB_Producto.especial
        /// </summary>
        private bool _lEspecial;

        /// <summary>
        ///  -> WEB.GLB_ArticuloProductosSageLic.caracteristicaadicional
        /// </summary>		
        private bool _lCaracteristicaAdicional;

        /// <summary>
        ///  -> WEB.GLB_ArticuloProductosSageLic.addonsagelicensing
        /// </summary>
        private bool _lAddonSageLicensing;

        /// <summary>
        ///  -> BBDD.Fecha_ini <br/>
        ///  -> WEB.Licencia.datestart
        /// </summary>
        private DateTime? _dFechaInicio;

        /// <summary>
        ///  -> BBDD.Fecha_fin
        /// </summary>
        private DateTime? _dFechaFin;

        /// <summary>
        ///  -> BBDD.usuarios
        /// </summary>
        private int _nUsuarios;

        /// <summary>
        ///  -> BBDD.Relacionados 
        /// </summary>
        private List<Modulo> _oAddonsRelacionados;

        /// <summary>
        ///  -> BBDD.id_usua1, id_usua2, id_usua3, id_usua4 <br/>
        ///  -> WEB.GLB_ArticuloControlUsuarios.lstmodules
        /// </summary>
        private List<string> _oFormsControlUsuarios;

        public bool _VisibleConfiguracionEmpresa = true;

        public string _UrlAyudaAddon { get; set; } = "";
        #endregion

        #region Variables propias del Addon

        public ProcesosEnEjecucion _TipoProceso
        {
            get { return this._eTipoProceso; }
            set
            {
                // OnTipoProcesoChanged fires only when the value actually changes. Assigning the
                // same value again is silent.
                Boolean lb = !(this._eTipoProceso == value);
                this._eTipoProceso = value;
                if (lb)
                {
                    this.OnTipoProcesoChanged();
                }
            }
        }
        public string _AliasDB { get; set; }
        public string _Version { get; set; }
        public string _UrlFTP { get; set; }
        public List<string> _IncompatibleModules { get; set; }
        public string _Nombre { get; set; }
        public string _Nombre2 { get; set; }
        public string _NombreConexion { get; set; }
        public int _Tipo { get; set; }
        public string _Libreria { get; set; }
        public virtual string _LibreriaModulo
        {
            get { return this._Libreria; }
            set { this._Libreria = value; }
        }
        public string _Clase { get; set; }
        public string _Error_Message { get; set; }
        public Assembly _Assembly { get; set; }
        public virtual bool _Obligatorio { get { return this._AddonObligatorio; } }

        #endregion

        public Modulo()
        {
            // DB._SQLEXEC_Before/_After are shared events. Every constructed module subscribes
            // here, and the forwarding methods route them to the overridable
            // _SQLEXEC_Before/_After hooks. Every other constructor chains to this one so the
            // subscription always happens.
            DB._SQLEXEC_Before += DB__SQLEXEC_Before;
            DB._SQLEXEC_After += DB__SQLEXEC_After;
        }

        void DB__SQLEXEC_After(ref DataTable tdtResult)
        {
            this._SQLEXEC_After(ref tdtResult);
        }

        void DB__SQLEXEC_Before(ref string tcSQL, ref bool tlOk)
        {
            this._SQLEXEC_Before(ref tcSQL, ref tlOk);
        }

        #region Constructors

        /// <summary>
        ///  Constructores para informar las carácteriticas de Gestion de Licencias
        /// </summary>		
        public Modulo(string tcAplica, string tcCodigo, string tcNombre, int tnFormuls, bool tlSuscripcion, bool tlVigente, DateTime? tdFechaIni, DateTime? tdFechaFin, string tcError, string tcProductoSagelic, bool tlEspecial, int tnUsuarios, List<string> toFormsControlUsuarios, string tcCodFormul, string tcVigencia) : this()
        {
            _cAplica = tcAplica;
            _cCodigo = tcCodigo;
            _Nombre = tcNombre;
            _cProductoSagelic = tcProductoSagelic;
            _nFormuls = tnFormuls;
            _lSuscripcion = tlSuscripcion;
            _lVigente = tlVigente;
            _lEspecial = tlEspecial;
            _dFechaInicio = tdFechaIni;
            _dFechaFin = tdFechaFin;
            _cError = tcError;
            _nUsuarios = tnUsuarios;
            _oFormsControlUsuarios = toFormsControlUsuarios;
            _cCodFormul = tcCodFormul;
            _cVigenciaAddon = tcVigencia;
            _lCaracteristicaAdicional = false;
            _lAddonSageLicensing = false;
        }

        public Modulo(string tcAplica, string tcCodigo, string tcNombre, int tnFormuls, bool tlSuscripcion, bool tlVigente, DateTime? tdFechaIni, DateTime? tdFechaFin, string tcError, string tcProductoSagelic, bool tlEspecial, int tnUsuarios, List<string> toFormsControlUsuarios, string tcCodFormul, string tcVigencia, bool tlCaracteristicaAdicional) : this()
        {
            _cAplica = tcAplica;
            _cCodigo = tcCodigo;
            _Nombre = tcNombre;
            _cProductoSagelic = tcProductoSagelic;
            _nFormuls = tnFormuls;
            _lSuscripcion = tlSuscripcion;
            _lVigente = tlVigente;
            _lEspecial = tlEspecial;
            _dFechaInicio = tdFechaIni;
            _dFechaFin = tdFechaFin;
            _cError = tcError;
            _nUsuarios = tnUsuarios;
            _oFormsControlUsuarios = toFormsControlUsuarios;
            _cCodFormul = tcCodFormul;
            _cVigenciaAddon = tcVigencia;
            _lCaracteristicaAdicional = tlCaracteristicaAdicional;
            _lAddonSageLicensing = false;
        }

        public Modulo(string tcAplica, string tcCodigo, string tcNombre, int tnFormuls, bool tlSuscripcion, bool tlVigente, DateTime? tdFechaIni, DateTime? tdFechaFin, string tcError, string tcProductoSagelic, bool tlEspecial, int tnUsuarios, List<string> toFormsControlUsuarios, string tcCodFormul, string tcVigencia, bool tlCaracteristicaAdicional, bool tlAddonSageLicensing) : this()
        {
            _cAplica = tcAplica;
            _cCodigo = tcCodigo;
            _Nombre = tcNombre;
            _cProductoSagelic = tcProductoSagelic;
            _nFormuls = tnFormuls;
            _lSuscripcion = tlSuscripcion;
            _lVigente = tlVigente;
            _lEspecial = tlEspecial;
            _dFechaInicio = tdFechaIni;
            _dFechaFin = tdFechaFin;
            _cError = tcError;
            _nUsuarios = tnUsuarios;
            _oFormsControlUsuarios = toFormsControlUsuarios;
            _cCodFormul = tcCodFormul;
            _cVigenciaAddon = tcVigencia;
            _lCaracteristicaAdicional = tlCaracteristicaAdicional;
            _lAddonSageLicensing = tlAddonSageLicensing;
        }

        /// <summary>
        /// Constructor implementind TryBuy
        /// </summary>
        /// <param name="tcAplica"></param>
        /// <param name="tcCodigo"></param>
        /// <param name="tcNombre"></param>
        /// <param name="tnFormuls"></param>
        /// <param name="tlSuscripcion"></param>
        /// <param name="tlVigente"></param>
        /// <param name="tdFechaIni"></param>
        /// <param name="tdFechaFin"></param>
        /// <param name="tcError"></param>
        /// <param name="tcProductoSagelic"></param>
        /// <param name="tlEspecial"></param>
        /// <param name="tnUsuarios"></param>
        /// <param name="toFormsControlUsuarios"></param>
        /// <param name="tcCodFormul"></param>
        /// <param name="tcVigencia"></param>
        /// <param name="tlCaracteristicaAdicional"></param>
        /// <param name="tlAddonSageLicensing"></param>
        /// <param name="tlTryBuy"></param>
        public Modulo(string tcAplica, string tcCodigo, string tcNombre, int tnFormuls, bool tlSuscripcion, bool tlVigente, DateTime? tdFechaIni, DateTime? tdFechaFin, string tcError, string tcProductoSagelic, bool tlEspecial, int tnUsuarios, List<string> toFormsControlUsuarios, string tcCodFormul, string tcVigencia, bool tlCaracteristicaAdicional, bool tlAddonSageLicensing, bool tlTryBuy) : this()
        {
            _cAplica = tcAplica;
            _cCodigo = tcCodigo;
            _Nombre = tcNombre;
            _cProductoSagelic = tcProductoSagelic;
            _nFormuls = tnFormuls;
            _lSuscripcion = tlSuscripcion;
            _lVigente = tlVigente;
            _lEspecial = tlEspecial;
            _dFechaInicio = tdFechaIni;
            _dFechaFin = tdFechaFin;
            _cError = tcError;
            _nUsuarios = tnUsuarios;
            _oFormsControlUsuarios = toFormsControlUsuarios;
            _cCodFormul = tcCodFormul;
            _cVigenciaAddon = tcVigencia;
            _lCaracteristicaAdicional = tlCaracteristicaAdicional;
            _lAddonSageLicensing = tlAddonSageLicensing;
            _lTryBuy = tlTryBuy;
        }

        /// <summary>
        /// Constructor implementind TryBuy with Date Range
        /// </summary>
        /// <param name="tcAplica"></param>
        /// <param name="tcCodigo"></param>
        /// <param name="tcNombre"></param>
        /// <param name="tnFormuls"></param>
        /// <param name="tlSuscripcion"></param>
        /// <param name="tlVigente"></param>
        /// <param name="tdFechaIni"></param>
        /// <param name="tdFechaFin"></param>
        /// <param name="tcError"></param>
        /// <param name="tcProductoSagelic"></param>
        /// <param name="tlEspecial"></param>
        /// <param name="tnUsuarios"></param>
        /// <param name="toFormsControlUsuarios"></param>
        /// <param name="tcCodFormul"></param>
        /// <param name="tcVigencia"></param>
        /// <param name="tlCaracteristicaAdicional"></param>
        /// <param name="tlAddonSageLicensing"></param>
        /// <param name="tlTryBuy"></param>
        /// <param name="tdTryBuyFechaMin"></param>
        /// <param name="tdTryBuyFechaMax"></param>
        public Modulo(string tcAplica, string tcCodigo, string tcNombre, int tnFormuls, bool tlSuscripcion, 
                        bool tlVigente, DateTime? tdFechaIni, DateTime? tdFechaFin, string tcError, 
                        string tcProductoSagelic, bool tlEspecial, int tnUsuarios, List<string> toFormsControlUsuarios, 
                        string tcCodFormul, string tcVigencia, bool tlCaracteristicaAdicional, bool tlAddonSageLicensing, 
                        bool tlTryBuy, DateTime? tdTryBuyFechaMin, DateTime? tdTryBuyFechaMax) : this()
        {
            _cAplica = tcAplica;
            _cCodigo = tcCodigo;
            _Nombre = tcNombre;
            _cProductoSagelic = tcProductoSagelic;
            _nFormuls = tnFormuls;
            _lSuscripcion = tlSuscripcion;
            _lVigente = tlVigente;
            _lEspecial = tlEspecial;
            _dFechaInicio = tdFechaIni;
            _dFechaFin = tdFechaFin;
            _cError = tcError;
            _nUsuarios = tnUsuarios;
            _oFormsControlUsuarios = toFormsControlUsuarios;
            _cCodFormul = tcCodFormul;
            _cVigenciaAddon = tcVigencia;
            _lCaracteristicaAdicional = tlCaracteristicaAdicional;
            _lAddonSageLicensing = tlAddonSageLicensing;
            _lTryBuy = tlTryBuy;
            _dTryBuyFechaMin = tdTryBuyFechaMin;
            _dTryBuyFechaMax = tdTryBuyFechaMax;

            // The trial countdown is only computed when both limits are known, and it uses the
            // database server's date, not the local clock. Example: server date 10th, FechaMax
            // 15th gives 5 days left. After FechaMax the value is -1. Before FechaMin it stays at
            // 0.
            if (tdTryBuyFechaMin.HasValue && tdTryBuyFechaMax.HasValue)
            {
                DateTime today = DB.SQLGetDateTime().Date;
                if (today >= tdTryBuyFechaMin && today <= tdTryBuyFechaMax)
                {
                    _nTryBuyDiasRestantes = Convert.ToInt32((Convert.ToDateTime(tdTryBuyFechaMax) - today).TotalDays);
                }
                else if (today > tdTryBuyFechaMax)
                {
                    _nTryBuyDiasRestantes = -1;
                }
            }
        }
        #endregion

        public ConnectedController _ConnectedController { get { return FUNCTIONS._ConnectedController(); } }

        #region Variables para TryBuy

        /// <summary>
        /// es Try & Buy
        /// </summary>
        public bool _TryBuy { get { return _lTryBuy; } }
        /// <summary>
        /// Fecha Inicio TryBuy
        /// </summary>
        public DateTime? _TryBuyFechaMin { get { return _dTryBuyFechaMin; } }
        /// <summary>
        /// Fecha Fin TryBuy
        /// </summary>
        public DateTime? _TryBuyFechaMax { get { return _dTryBuyFechaMax; } }
        /// <summary>
        /// Dias Restantes si estamos en periodo TryBuy
        /// </summary>
        public int _TryBuyDiasRestantes { get { return _nTryBuyDiasRestantes; } }

        /// <summary>
        /// Fecha de Baja FEC44841935
        /// </summary>
        public DateTime? _BajaFecha
        {
            get { return _dBajaFecha; }
        }
        #endregion

        #region Propiedades Config Gestion Licencias - Lectura
        /// <summary>
        ///  BBDD.Licencia  
        /// </summary>
        public virtual string Firma { get; set; }
        
        //  WEB.GLB_Producto.nombre
        public string _NombreMenu { get { return this._cNombreMenu; } }


        //  Getter 
        //  BBDD (Direccion_Lic)
        //  WEB (GLB_Producto.labelformuilario) String.Empty || NULL
        //  WEB (GLB_Producto.nombre)
        public string _NombrePagina { get { return  ( !String.IsNullOrWhiteSpace(this._cNombrePagina) ) ? this._cNombrePagina : this._Nombre2; } }


        /// <summary>
        /// BBDD.Codigo ?
        /// </summary>
        public string _Aplica { get { return this._cAplica; } }

        // -> BBDD_articulo
        public string _Codigo { get { return this._cCodigo; } }

        /// <summary>
        ///  BBDD_producto_sagelic <br/>
        ///  WEB.GLB_ArticuloProductosSageLic.nombre
        /// </summary>		
        public string _ProductoSagelic { get { return this._cProductoSagelic; } }
        
        /// <summary>
        ///  BBDD.Formuls <br/>
        ///  WEB.  
        /// </summary>		
        public int _Formuls { get { return this._nFormuls; } }
        
        /// <summary>
        ///  BBDD.Suscripcion = WEB.GLB_Producto.tipomodelo(SagelicTipoModelo) = 3
        /// </summary>		
        public bool _Suscripcion { get { return this._lSuscripcion; } }
        
        /// <summary>
        ///  BBDD.Vigente <br/>
        ///  WEB.
        /// </summary>		
        public bool _Vigente { get { return this._lVigente; } }

        /// <summary>
        ///  BBDD.Vigencia <br/>
        ///  WEB.
        /// </summary>		
        public string _VigenciaAddon { get { return this._cVigenciaAddon; } }
        
        /// <summary>
        ///  BBDD.Cod_formul.
        /// </summary>		
        public string _CodFormul { get { return this._cCodFormul; } }

        /// <summary>
        ///  BBDD.Especialmente por venta cruzada <br/>
        ///  WEB.GLB_Producto.especial
        /// </summary>		
        public bool _Especial { get { return this._lEspecial; } }

        /// <summary>
        ///  WEB.GLB_ArticuloProductosSageLic.caracteristicaadicional
        /// </summary>		
        public bool _CaracteristicaAdicional { get { return this._lCaracteristicaAdicional; } }

        /// <summary>
        ///  WEB.GLB_ArticuloProductosSageLic.addonsagelicensing
        /// </summary>		
        public bool _AddonSageLicensing { get { return this._lAddonSageLicensing; } }

        /// <summary>
        ///  -> BBDD.Fecha_ini <br/>
        ///  -> WEB.Licencia.datestart
        /// </summary>		
        public DateTime? _FechaInicio { get { return this._dFechaInicio; } }
        
        /// <summary>
        ///  BBDD.Fecha_fin
        /// </summary>		
        public DateTime? _FechaFin { get { return this._dFechaFin; } }

        /// <summary>
        ///  BBDD.
        /// </summary>		
        public string _Error { get { return this._cError; } }

        /// <summary>
        ///  BBDD.Usuarios
        /// </summary>		
        public int _Usuarios { get { return this._nUsuarios; } }
        
        /// <summary>
        ///  BBDD.Relacionados  
        /// </summary>		
        public List<Modulo> _AddonsRelacionados { get { return this._oAddonsRelacionados; } set { this._oAddonsRelacionados = value; } }
        
        /// <summary>
        ///  BBDD.id_usua1, id_usua2, id_usua3, id_usua4 <br/>
        ///  WEB.GLB_ArticuloControlUsuarios.lstmodules
        /// </summary>		
        public List<string> _FormsControlUsuarios { get { return this._oFormsControlUsuarios; } }
        #endregion

        #region Métodos Propios del Addon
        public virtual void _SalirAplicacion()
        {
        }
        /// <summary>
        /// The deactivation date is recorded only on the first call. Later calls keep the original
        /// date and still return true. The date is stored as local time.
        /// </summary>
        public virtual bool _Baja(string tcArticuloSage)
        {
            if (!_dBajaFecha.HasValue)
            {
                _dBajaFecha = DateTime.Now;
                ActualizarBajaFechaTablaVariable();
            }
            return true;
        }
        /// <summary>
        /// Modulo que puede definir flags a añadir al fichero sage.ini en la sección [SYSTEM] . <br></br>
        /// Las flags toman el formato de un diccionario del campo en el fichero y el valor que se le asignará: 
        /// sage50xxx = OTRO_VALOR. (El valor puede ser cadena vacía, pero debe estar asignado a "")
        /// </summary>
        /// <returns></returns>
        public virtual List<IOpcFlag> _OpcFlags()
        {
            // Null means the module adds no flags to the [SYSTEM] section.
            return null;
        }
        #endregion

        #region Funciones que interceptan Variables

        public virtual object _Extension(string tcKey)
        {
            object lroRetorno = null;
            // The key is lower-cased and trimmed, so "Empresa " matches. A null key throws. Each
            // call creates a new instance of ModuloConfigType.
            tcKey = tcKey.ToLower().Trim();
            if (tcKey == "empresa" && ModuloConfigType != null)
            {
                lroRetorno = Activator.CreateInstance(ModuloConfigType);
            }
            return lroRetorno;
        }

        //Hidra
        public virtual IStockExtension _ExtensionStock()
        {
            return null;
        }

        public virtual object _Extension(string tcKey, IMante _mantePrincipal)
        {
            object lroRetorno = null;
            // The same "empresa" rule as the single-argument overload applies. The main
            // maintenance object is not used here.
            tcKey = tcKey.ToLower().Trim();
            if (tcKey == "empresa" && ModuloConfigType != null)
            {
                lroRetorno = Activator.CreateInstance(ModuloConfigType);
            }
            return lroRetorno;
        }

        public virtual object _ExtensionDocumentoBase(string tcKey, IDocumentoBase _documentobase)
        {
            object lroRetorno = null;

            return lroRetorno;
        }

        public virtual object _ExtensionManteTRel(string tcKey)
        {
            object lroRetorno = null;

            return lroRetorno;
        }

        public virtual object _ExtensionManteTRel(string tcKey, IManteTRel _manteTRelPrincipal)
        {
            object lroRetorno = null;

            return lroRetorno;
        }

        public virtual object _ExtensionManteTRel(string tcKey, IManteTRel _manteTRelPrincipal, int _ordenAddon)
        {
            object lroRetorno = null;

            return lroRetorno;
        }

        /// <summary>
        /// Función que debe ejecutarse cada vez que se abra o antes de abrir un formulario, 
        /// ya sea desde el addon, como desde el propio Sage, por ejemplo, una licencia caducada.
        /// Debe devolver TRUE de forma predeterminada hasta que se realice una nueva implementación de la función.
        /// </summary>
        /// <param name="tcNombreFormulario">Nombre del formulario a validar.</param>
        /// <param name="tipoNavegacion">Forma en la cuál se ha llamado a este método.</param>
        /// <returns>Si true, abirá el formulario. Si false, no.</returns>
        public virtual Tuple<bool, string> _ValidateOpenForm(string tcNombreFormulario, TiposNavegacionPantalla tipoNavegacion)
        {
            // The default allows every form to open with no message. Overrides return false plus a
            // reason to block it.
            return new Tuple<bool, string>(true, string.Empty);
        }

        [Obsolete("Método obsoleto en Marzo de 2021, ahora se debe llamar a _BindForm(string tcNombreForm, IFormBase toForm)", true)]
        public virtual void _BindForm(string tcNombreForm, brinoria.formul.FormBase toForm)
        {
            _BindForm(tcNombreForm, (IFormBase)toForm);
        }

        public virtual void _BindForm(string tcNombreForm, IFormBase toForm)
        {
            // The IFormBase is cast to FormBase, so only forms derived from FormBase can be bound.
            BindForm(tcNombreForm, (brinoria.formul.FormBase)toForm);
        }

        /// <summary>
        /// Por razones no esclarecidas dicha función seguía llamándose después de marcar de obsoleta la función.
        /// No se ha implementado en ningún addon desde hace años, pero debido al comportamiento anómalo por parte
        /// de .NET, se deja el intercepto, pero sin implementación. También se deja de forma privada, quien comparta
        /// dicha función ya no tiene necesidad de hacerlo, y a posteriori se eliminarán los métodos.
        /// </summary>
        /// <param name="tcNombreForm"></param>
        /// <param name="toForm"></param>
        private void BindForm(string tcNombreForm, brinoria.formul.FormBase toForm)
        {
            // "formmante" is resolved to the form's actual screen name before comparing, so a
            // generic maintenance form showing the company screen is handled too.
            tcNombreForm = tcNombreForm.ToLower().Trim();
            if (tcNombreForm == "formmante")
            {
                tcNombreForm = toForm._Pantalla;
            }
            if (tcNombreForm == "frmempresa")
            {
                try
                {
                    // The configuration tab is only built when the form has the modules tab
                    // control, a UserControlConfigType is set, and the company's _Addons contains
                    // this module's _Nombre. The casts assume the form is a frmEmpresa. Any
                    // exception is logged, not rethrown, so the company form still opens.
                    ewtabcontrol loTabControl = (ewtabcontrol)toForm._FindControl("ewtabcontrolModulos");
                    if (loTabControl != null && UserControlConfigType != null)
                    {
                        UserControlConfig loConfig = (UserControlConfig)Activator.CreateInstance(UserControlConfigType);
                        ConfigModulo loConfigModulo;
                        loConfig._FormMante = toForm;
                        IMante oMante = ((brinoria.empresa.Forms.frmEmpresa)toForm)._Empresa;
                        if (oMante._Addons.ContainsKey(_Nombre))
                        {
                            loConfigModulo = (ConfigModulo)oMante._Addons[_Nombre];
                            // The user control and the ConfigModulo are linked in both directions
                            // before _Init and _Load, so both see each other while loading.
                            loConfigModulo.usercontrolTabManteBase = loConfig;
                            loConfigModulo.usercontrolTabManteBase.ExtensionMante = loConfigModulo;
                            loConfigModulo._Init();
                            loConfigModulo._Load();
                            // When _VisibleConfiguracionEmpresa is false the config is still
                            // initialised and loaded, just not shown as a tab.
                            if (this._VisibleConfiguracionEmpresa)
                            {
                                ewTabPage tabTemp = new ewTabPage();
                                tabTemp.Text = _Nombre2.Trim(); //BN5
                                tabTemp.Name = _Nombre.Trim();
                                tabTemp.Font = new Font("Arial", 8F);
                                tabTemp.Controls.Add(loConfig);
                                tabTemp.AutoScroll = true;
                                loTabControl.TabPages.Add(tabTemp);
                            }
                        }
                    }
                }
                catch (Exception exc)
                {
                    DB.Registrar_Error(exc);
                }
            }            
        }

        public virtual void ConfigUserFormLoad(IFormBase toForm, Dictionary<string, object> toValoresDefecto)
        {
        }

        public virtual void ConfigUserFormSave(IFormBase toForm, Dictionary<string, object> toValoresDefecto)
        {
        }

        public virtual List<string> ConfigUserOptionsDisabled(IFormBase toForm)
        {
            return null;
        }

        /// <summary>
        /// Añadir al browser el contro IBrowserPropiedadesExtendidas. 
        /// El control puede añadirse en cualquier parte del browser mediante el método AñadirPropiedadExtendida.
        /// </summary>
        /// <param name="browsertabla"></param>
        /// <returns></returns>
        public virtual IBrowserPropiedadesExtendidas _BindBrowser(string browsertabla)
        {
            return null;
        }

        public virtual IBrowserColumnsExtender _BrowserColumnsExtender(string browsertabla, string sql)
        {
            return null;
        }

        /// <summary>
        /// Función para instalar el modulo
        /// </summary>
        /// <returns></returns>
        public virtual bool _Load()
        {
            // Loading re-reads the deactivation date from the database, replacing any value held
            // in memory (null when none is stored).
            ConsultarBajaFechaTablaVariable();
            return true;
        }

        /// <summary>
        /// Función para desinstalar el modulo, se ejecuta cada vez que entre en una empresa o no.
        /// </summary>
        /// <returns></returns>
        public virtual bool _Unload()
        {
            return true;
        }

        /// <summary>
        /// Función para desinstalar el modulo, se desejecuta cada vez que entra en una empresa.
        /// </summary>
        /// <returns></returns>		
        public virtual bool _Unload(TipoExecute tcExecute)
        {
            return true;
        }

        public virtual bool _Update()
        {
            return true;
        }

        public virtual string _VFP_Open_Form(string tcForm, object[] toParams = null)
        {
            return NETVFP._Abrir_Formulario_VFP(tcForm, toParams);
        }

        public virtual string _VFP_Open_Maintenance(string tcForm, string tcCode)
        {
            return NETVFP._Abrir_Mante_VFP(tcForm, tcCode);
        }

        public virtual string _VFP_Run_Function(string tcFunction, object[] toParams = null, bool tlArray = false)
        {
            return NETVFP._Ejecutar_Funcion_VFP(tcFunction, toParams, tlArray);
        }

        public virtual void _SQLEXEC_Before(ref string tcSQL, ref bool tlOk)
        {
        }

        public virtual void _SQLEXEC_After(ref DataTable tdtResult)
        {
        }

        /// <summary>
        /// cambiar la carpeta de applicacio del addon y recargar el archivo .config después de cambiar de empresa
        /// </summary>
        /// <param name="tcEmpresaAnt"></param>
        /// <param name="tcEmpresaActual"></param>
        public virtual void _CambioEmpresa(string tcEmpresaAnt, string tcEmpresaActual)
        {
        }

        /// <summary>
        /// cambiar la carpeta de applicacio del addon y recargar el archivo .config después de cambiar de empresa
        /// solo se ejecuta cuando tcExecute = TipoExecute.Empresa.
        /// </summary>
        /// <param name="tcExecute">No se ejecuta la primera vez al cargar sage, solo cuando se cambia de empresa</param>
        /// <param name="tcEmpresaAnt"></param>
        /// <param name="tcEmpresaActual"></param>
        public virtual void _CambioEmpresa(TipoExecute tcExecute, string tcEmpresaAnt, string tcEmpresaActual)
        {
        }

        public virtual void _CambioUsuario(string tcUsuarioAnt, string tcUsuarioActual)
        {
        }
        public virtual void _CambioUsuario(TipoExecute tcExecute, string tcUsuarioAnt, string tcUsuarioActual)
        {
        }

        public virtual void _CambioEjercicio(string tcEjerAnt, string tcEjerActual)
        {
        }
        public virtual void _CambioEjercicio(TipoExecute tcExecute, string tcEjerAnt, string tcEjerActual)
        {
        }
        public virtual void _CambioGrupo(string tcGrupoAnt, string tcGrupoActual)
        {
        }
        public virtual void _CambioGrupo(TipoExecute tcExecute, string tcGrupoAnt, string tcGrupoActual)
        {
        }
        /// <summary>
        /// Función donde se ejecuta un delete para borrar, si cambio la tabla el codigo o los campos del certificado que trae el addon
        /// </summary>
        /// <param name="tcExecute"></param>
        /// <returns></returns>
        public virtual bool _Desinstalar(TipoExecute tcExecute)
        {
            return true;
        }
        /// <summary>
        /// Función donde se ejecuta un delete para borrar, si cambio la tabla el codigo o los campos del certificado que trae el addon
        /// </summary>
        /// <param name="tcExecute"></param>
        /// <returns></returns>
        public virtual bool _Instalar(TipoExecute tcExecute)
        {
            return true;
        }

        public virtual bool _CopiaSeguridad(int tnCopiaRestauracion, string tcRutaLocalCopia)
        {
            return true;
        }

        public virtual bool _Apertura(string tcEjerAnt, string tcEjerActual)
        {
            return true;
        }

        public virtual void _AperturaExecution(TipoExecute tcExecute)
        {
        }

        public virtual bool _AperturaValidar(eModoApertura toModoApertura, string tcEjerAnt, string tcEjerActual)
        {
            return true;
        }
        public virtual void _ShowOnDesktopLoad(object toSender)
        {
        }

        protected virtual void OnTipoProcesoChanged()
        {
        }

        public virtual bool _UpdateRelease()
        {
            return true;
        }
        #endregion

        #region Métodos de Intercección que no es obligado implementar o dependen del sistema operativo.
        public string _Exportar()
        {
            return String.Empty;
        }

        public void _Importar(string tcConfiguracion)
        {
        }

        public virtual void _Asistente()
        {
        }

        public virtual void _Menu(ToolStripMenuItem toMenu)
        {
        }

        /// <summary>
        /// Función que se ejecuta en los listados del sistema y en los documentos.
        /// </summary>
        /// <param name="tcClass">Nombre de la clase</param>
        /// <param name="oTipoObjeto">Tipo del objeto que recibirá el método.</param>
        /// <param name="tcPantalla">Nombre de Pantalla</param>
        /// <returns></returns>
        public virtual object _GetListaPrevia(string tcClass, Type oTipoObjeto, string tcPantalla)
        {
            return null;
        }

        /// <summary>
        /// Devolver información relacionada con los contadores del modulo de la aplicación.
        /// </summary>
        /// <returns></returns>
        public virtual List<IAperturaContador> _AperturaContadores()
        {
            return null;
        }
        /// <summary>
        /// Con esta función es posible asignar campos a la tabla del contador, es posible añadir los campos Capacitos.
        /// </summary>
        /// <param name="contadores">Lista de Contadores que recibe el campo</param>
        public virtual void _AperturaContadoresConfig(List<IAperturaContadorConfig> contadores)
        {
        }
        /// <summary>
        /// Con esta función es posible cambiar los parámetros de los listados de documentos de venta.
        /// </summary>
        /// <param name="loParams"></param>
        /// <returns></returns>
        public virtual IAperturaDocSeleccionarParams _AperturaDocSeleccionar(IAperturaDocSeleccionarParams loParams)
        {
            return null;
        }
        /// <summary>
        /// Modificar campos de los ficheros de contador de Documentos.
        /// </summary>
        /// <param name="teTipoEjecucion"></param>
        /// <param name="teTipoContador"></param>
        /// <param name="teOperacion"></param>
        /// <param name="tcEmpresa"></param>
        /// <param name="tcSerie"></param>
        /// <param name="tcContador"></param>
        /// <returns></returns>
        public virtual bool _Contador(TipoExecute teTipoEjecucion,
                                    eTipoContadorDocumentos teTipoContador,
                                    eTipoOperacion teOperacion,
                                    string tcEmpresa, string tcSerie,
                                    ref string tcContador)
        {
            return true;
        }

        /// <summary>
        /// Función para añadir filtros a los listados FormListados, listado de documentos Formchoicebrowser 
        /// y 
        /// </summary>
        /// <param name="tcNombreListado"></param>
        /// <returns></returns>
        public virtual IFiltrosOpcionesListados _BindFormListado(string tcNombreListado)
        {
            return null;
        }

        public virtual IFiltrosOpcionesProcesos _BindFormProceso(string tcNombreProceso)
        {
            return null;
        }

        public virtual List<IButtonBarraHerram> _BindFormBarraHerram(string tcPantalla)
        {
            // Returns an empty list rather than null, so callers can enumerate it directly.
            return new List<IButtonBarraHerram>();
        }

        /// <summary>
        /// Función que consulta la nueva URL de descarga de la licencia, esta función se llama cada vez 
        /// que se actualiza la web SageCloudId.
        /// </summary>
        /// <returns></returns>
        public virtual IAccesAddonUrl _GetNewVersion()
        {
            return null;
        }

        /// <summary>
        /// Añadir filtro en el browser
        /// </summary>
        /// <param name="browserpropiedadesextendidas"></param>
        public virtual void _BindBrowserPropiedadesExtendidas(IBrowserPropiedadesExtendidas browserpropiedadesextendidas)
        {
        }

        /// <summary>
        /// Igual que vfp le añade los datos en el formualrio de documentos
        /// </summary>
        /// <param name="listasPreviasDocumento"></param>
        public virtual void _BindListasPreviasDocumentos(IListasPreviasDocumento listasPreviasDocumento)
        {
        }

        public virtual void _BindUpdateStocks(IUpdateStocks stocks)
        {
        }

        public virtual IExtensionTiposModelo _ExtensionTiposModelo(ITiposModelo tiposModelo)
        {
            return null;
        }

        public virtual bool _InstalarDesktop(int idDesktop, string nombreDesktop)
        {
            return true;
        }
        public virtual bool _UpdateDesktop(int idDesktop, string nombreDesktop)
        {
            return true;
        }

        public virtual TipoAccionTarjetaAddon _EstadoTarjetaAddon()
        {
            return TipoAccionTarjetaAddon.Ninguna;
        }

        #region Funciones de Extracción de FIcheros (Añadido Feb2024 para Amazon y OpenAI)
        /// <summary>
        /// Extrae un fichero de un addon compilado a una carpeta.
        /// </summary>
        /// <param name="tcFileDll">Fichero dll del Addon. Si es null, se entiende que es la dll actual.</param>
        /// <param name="tcRutaFile">Ruta del fichero dentro de la dll, acepta patrones. ie. AWS.NET.AmazingS3.ResourceFiles.AWSBitmap *AWSBitmap*</param>
        /// <param name="tcFolderLib">Carpeta destino a la que se entrega la el fichero generado.</param>
        /// <param name="tcNombreFile">Nombre del fichero con extensión (Opcional)</param>
        /// <param name="tcRutaDestino">Ruta directa destino del fichero generado, si se indica, se deja de lado la tcFolderLib. Se requiere la extensión final [ruta&gt;\nombre_fichero&lt;.extensión] </param>
        /// <returns></returns>
        public bool _ExtractFile(string tcFileDll, string tcRutaFile, string tcFolderLib = "", string tcNombreFile = "", string tcRutaDestino = "")
        {
            // Null or blank tcFileDll means the resources come from this module's own _Assembly.
            // Otherwise the named dll is loaded. If neither yields an assembly, _Error_Message is
            // set and the method returns false.
            Assembly loAssemblyDest = null;
            if (String.IsNullOrWhiteSpace(tcFileDll))
            {
                loAssemblyDest = this._Assembly;
            }
            else
            {
                loAssemblyDest = FUNCTIONS._LoadAssembly(tcFileDll);
            }
            if (loAssemblyDest == null)
            {
                this._Error_Message = "No se ha podido cargar la librería.";
                return false;
            }
            string[] resourcesNames = new string[0];
            // Resource names are matched case-insensitively. tcNombreFile must occur after
            // position 0 (IndexOf > 0), so a name that starts with the file name is not matched.
            // tcRutaFile may occur anywhere. If both are blank, no resource is selected and the
            // method fails with "No existe ningún fichero."
            if (!String.IsNullOrWhiteSpace(tcNombreFile) && String.IsNullOrWhiteSpace(tcRutaFile))
            {
                resourcesNames = (from x in loAssemblyDest.GetManifestResourceNames()
                                  where x.ToLower().IndexOf(tcNombreFile.ToLower()) > 0
                                  select x)
                                .ToArray();
            }
            else if (!String.IsNullOrWhiteSpace(tcNombreFile) && !String.IsNullOrWhiteSpace(tcRutaFile))
            {
                resourcesNames = (from x in loAssemblyDest.GetManifestResourceNames()
                                  where x.ToLower().Contains(tcRutaFile.ToLower()) &&
                                      x.ToLower().IndexOf(tcNombreFile.ToLower()) > 0
                                  select x)
                                .ToArray();
            }
            else if (!String.IsNullOrWhiteSpace(tcRutaFile))
            {
                resourcesNames = (from x in loAssemblyDest.GetManifestResourceNames()
                                  where x.ToLower().Contains(tcRutaFile.ToLower())
                                  select x)
                                .ToArray();
            }
            if (resourcesNames == null || !resourcesNames.Any())
            {
                this._Error_Message = "No existe ningún fichero.";
                return false;
            }
            // The destination folders are worked out once and reused for every matching resource.
            List<string> folderNames = this.GetFolders(tcFolderLib, tcRutaDestino);
            foreach (string resource in resourcesNames)
            {
                // Each resource is first written to the temp folder under its short name, then
                // copied. When the extraction fails, the copy is skipped. The method still returns
                // true once at least one resource name matched, whatever the outcome of the
                // individual extractions and copies.
                string file = this.GetNameFile(resource);
                if (!String.IsNullOrWhiteSpace(file))
                {
                    string lcRutaTemp = Path.Combine(Path.GetTempPath(), file);
                    bool lbExtractFile = this.ExtractFile(loAssemblyDest, resource, lcRutaTemp);
                    bool lbCopyToFolder = lbExtractFile && this.CopyFileFolders(lcRutaTemp, file, folderNames);
                }
            }
            return true;
        }
        #endregion

        #region Fichero Log Integrado (FEC43041730)
        public void Log(TipoMensaje tipoMensaje, string descripcion, string sufijo = "")
        {
            this.GuardarLog(tipoMensaje, descripcion, sufijo);
        }
        /// <summary>
        /// Existe tabla en la BBDD.
        /// </summary>
        /// <returns></returns>
        private bool ExisteTablaVariable()
        {
            string lcDB = "";
            // A module without an alias never touches the VARIABLE table.
            if (String.IsNullOrWhiteSpace(this._AliasDB))
            {
                return false;
            }
            bool lb = DB._oAliasDB.TryGetValue(this._AliasDB, out lcDB);
            if (lb)
            {
                // The alias maps to a "[DB].dbo." style prefix. For example, "[COMUNES].dbo."
                // becomes "COMUNES" for the table-existence check. The table must also have both
                // VARIABLE and ID columns.
                lcDB = lcDB.Replace("].dbo.", "").Replace("[", "").Trim().ToUpper();
                lb = DB._SQLExisteTablaBBDD(lcDB, "VARIABLE"); //Table
                lb = lb && DB.SQLExisteCampo(this._AliasDB, "VARIABLE", "VARIABLE"); // "VARIABLE"
                lb = lb && DB.SQLExisteCampo(this._AliasDB, "VARIABLE", "ID"); // "ID"
            }
            return lb;
        }
        /// <summary>
        /// Consulta en la BBDD la fecha de baja del registro.
        /// </summary>
        private void ConsultarBajaFechaTablaVariable()
        {
            string lcFechaBaja = "";

            if (this.ExisteTablaVariable())
            {
                lcFechaBaja = Convert.ToString(DB.SQLValor("VARIABLE", "VARIABLE", "BAJAFECHA", "VALOR", this._AliasDB));
            }
            // The stored text is parsed with the current culture, matching how
            // ActualizarBajaFechaTablaVariable writes it with DateTime.ToString(). Changing the
            // format on one side alone breaks the round trip.
            if (!String.IsNullOrWhiteSpace(lcFechaBaja))
            {
                this._dBajaFecha = Convert.ToDateTime(lcFechaBaja);
                return;
            }
            this._dBajaFecha = null;
        }

        private void ActualizarBajaFechaTablaVariable()
        {
            if (ExisteTablaVariable())
            {
                string lcValor, lcCampo, lcId;
                lcCampo = "BAJAFECHA";
                // The new id is MAX(id)+1, or 1 on an empty table, computed inside the same
                // statement as the insert.
                lcId = "(SELECT coalesce( MAX(id), 0) + 1 as id FROM " + DB.SQLDatabase(this._AliasDB, "VARIABLE") + ")";
                lcValor = this._dBajaFecha.ToString();
                StringBuilder lsb = new StringBuilder();
                
                try
                {
                    //Campo bien caracterizado:
                    //Variable: BAJAFECHA
                    //Valor: 15/12/2022 0:00:00
                    lsb.Append(@"IF NOT EXISTS(SELECT * FROM " + DB.SQLDatabase(this._AliasDB, "VARIABLE") + @"
                                       WHERE variable = " + DB.SQLString(lcCampo, tnlong: 0) + @")
                                           INSERT INTO " + DB.SQLDatabase(this._AliasDB, "VARIABLE") + @" 
                                               (id, variable, valor)
                                           VALUES 
                                               (" + lcId + ", " + DB.SQLString(lcCampo, tnlong: 0) + ", " + DB.SQLString(lcValor, tnlong: 0) + @");
                                        ELSE
                                            UPDATE " + DB.SQLDatabase(this._AliasDB, "VARIABLE") + @" 
                                                SET valor = " + DB.SQLString(lcValor, tnlong: 0) + @"
                                            WHERE variable = " + DB.SQLString(lcCampo, tnlong: 0) + @"; ");

                    DB.SQLExec(lsb.ToString());
                }
                catch (Exception exc)
                {
                    DB.Registrar_Error(exc);
                }
            }
        }

        #region Funciones de Extracción de Ficheros (Internas)
        private bool ExtractFile(Assembly toAssembly, string lcResource, string lcRuta)
        {
            bool lbCreado = true;
            try
            {
                // The whole resource is read into a single buffer sized by the stream length, with
                // one Read call, then written in one go, overwriting any existing file at lcRuta.
                using (Stream input = toAssembly.GetManifestResourceStream(lcResource))
                {
                    byte[] buf = new byte[input.Length];
                    input.Read(buf, 0, buf.Length);
                    File.WriteAllBytes(lcRuta, buf);
                }
            }
            catch (Exception ex)
            {
                this._Error_Message = ex.Message;
                DB.Registrar_Error(ex);
                lbCreado = false;
            }
            // Success requires both that no exception occurred and that the file now exists on
            // disk. On failure, the message is appended to whatever _Error_Message already held.
            if (lbCreado && File.Exists(lcRuta))
            {
                return true;
            }
            this._Error_Message = this._Error_Message + "No se ha podido extraer el fichero " + lcResource + ".";
            return false;
        }

        private string GetNameFile(string tcResource)
        {
            string file = String.Empty;
            // The file name is taken as the last two dot-separated segments, e.g.
            // "Addon.ResourceFiles.AWSBitmap.png" gives "AWSBitmap.png". A name with fewer than
            // two segments gives an empty string, and _ExtractFile then skips it.
            string[] parts = tcResource.Split(new string[1] { "." }, StringSplitOptions.RemoveEmptyEntries);
            if (parts.Length >= 2)
            {
                file = parts[parts.Length - 2] + "." + parts[parts.Length - 1];
            }

            return file;
        }

        private List<string> GetFolders(string tcFolderLib, string tcRutaDestino)
        {
            List<string> lstFolders = new List<string>();
            
            // An explicit destination overrides the four library folders. The file name is still
            // combined onto it when copying.
            if (!String.IsNullOrWhiteSpace(tcRutaDestino))
            { 
                // Se ha informado ruta específica de destino, además requiere que tenga la extensión del fichero. <ruta>\nombre.ext
                lstFolders.Add(tcRutaDestino);
                return lstFolders;
            }

            // Añadimos la ruta (databasedir/librerias/) de la base de datos de comunes utilizada.
            lstFolders.Add(Path.Combine(Convert.ToString(EW_GLOBAL._GetVariable("wc_iniservidor")), "librerias", tcFolderLib));

            // Añadimos la ruta (applicationdir/librerias/) instalación general de sage.
            lstFolders.Add(Path.Combine(Convert.ToString(EW_GLOBAL._GetVariable("wc_pathinicio")), "librerias", tcFolderLib));

            lstFolders.Add(Path.Combine(VersionNumber.DirectoryFullNameVersion(Convert.ToString(EW_GLOBAL._GetVariable("wc_iniservidor")).Trim()), tcFolderLib)); // FEC44445549
            lstFolders.Add(Path.Combine(VersionNumber.DirectoryFullNameVersion(Convert.ToString(EW_GLOBAL._GetVariable("wc_pathinicio")).Trim()), tcFolderLib)); // FEC44445549


            return lstFolders;
        }

        private bool CopyFileFolders(string tcFile, string tcNameFile, List<string> lstFilesDest)
        {
            string errmsg = string.Empty;
            //devuelve ex code y mensaje, 
            foreach (string lcRutaDest in lstFilesDest)
            {
                // Each copy overwrites the target. A failure at one destination (reported only
                // through errmsg) does not stop the others, and the method returns true
                // regardless.
                FUNCTIONS._CopyFile(tcFile, Path.Combine(lcRutaDest, tcNameFile), true, out errmsg);
            }

            // Se elimina el fichero inicial de la carpeta Temporal.
            FUNCTIONS._EliminarFichero(tcFile);

            return true;
        }
        #endregion

        private void GuardarLog(TipoMensaje tipoMensaje, string descripcion, string sufijo = "")
        {
            string lcFile = string.Empty;
            string lcVersion = Convert.ToString(EW_GLOBAL._GetVariable("wc_versionbuildexe"));
            string lcUser = Convert.ToString(EW_GLOBAL._GetVariable("wc_usuario"));
            try
            {
                // lcFile is always empty at this point, so the path is recomputed on every call.
                if (String.IsNullOrWhiteSpace(lcFile))
                {
                    lcFile = ObtenerFicheroLog(sufijo);
                }
                StreamWriter sw = null;
                // Each entry is appended in ISO-8859-1 as "timestamp:type
                // version;user;description". Any failure, including creating folders, is logged
                // through DB.Registrar_Error and swallowed.
                using (sw = new StreamWriter(File.Open(lcFile, FileMode.Append), Encoding.GetEncoding("iso-8859-1"))) //iso-8859
                {
                    sw.WriteLine("{0}:{1} {2};{3};{4}", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), tipoMensaje.ToString(), lcVersion, lcUser, descripcion);
                    if (sw != null)
                    {
                        sw.Flush();
                        sw.Close();
                    }
                }
            }
            catch (Exception exception)
            {
                DB.Registrar_Error(new Exception(exception.Message));
            }
        }

        private string ObtenerFicheroLog(string sufijo = "")
        {
            string lcDirectorioLog = ((string)DB._GetVariable("wc_iniservidor")).ToString();
            string lcTerminal = Convert.ToString(EW_GLOBAL._GetVariable("wc_terminal")).Trim();
            string lcDbComunes = DB.DbComunes.Trim();

            // Falls back to the temp folder when the server directory is missing or unset.
            if (string.IsNullOrEmpty(lcDirectorioLog) || !Directory.Exists(lcDirectorioLog))
            {
                lcDirectorioLog = Path.GetTempPath();
            }

            if (!lcDirectorioLog.EndsWith("\\"))
                lcDirectorioLog = lcDirectorioLog + "\\";

            //Se crea la carpeta LOG. No necesario el try & catch, la llamada a GuardarLog protege en su interior 
            //Creación Directorio Base: LOGS
            lcDirectorioLog = lcDirectorioLog + "\\LOGS";
            if (!Directory.Exists(lcDirectorioLog))
            {
                Directory.CreateDirectory(lcDirectorioLog);
            }

            //Creación Directorio Aplicación: Sage50Addons
            lcDirectorioLog = lcDirectorioLog + "\\Sage50Addons";
            if (!Directory.Exists(lcDirectorioLog))
            {
                Directory.CreateDirectory(lcDirectorioLog);
            }

            // One file exists per module, terminal, common database and optional suffix. Example:
            // module "X", terminal "01", database "COM", suffix "_a" gives
            // "log_addons_X_01_COM_a.txt".
            lcDirectorioLog = lcDirectorioLog + "\\log_addons_" + this._Nombre + "_" + lcTerminal + "_" + lcDbComunes + sufijo + ".txt";
            return lcDirectorioLog;
        }
        #endregion Fichero Log Integrado

        #endregion

        #region Métodos simulado con VFP
        public virtual void _CambioAutomatico(ref bool lbOk)
        {
        }

        public virtual void _CambiarPropiedadesAddons(bool obOk)
        {
        }

        public virtual bool _OtrosProcesosAddons()
        {
            return true;
        }

        public virtual void _BannerWarning()
        {
        }

        public virtual void _ClearBannerWarning()
        {
        }

        public virtual void _VisibilidadBanner()
        {
        }

        public virtual void _SistemasInstalados(ref List<Modulo> lstModulos)
        {
        }

        public virtual bool EsVisible()
        {
            return true;
        }
        #endregion
    }
}
