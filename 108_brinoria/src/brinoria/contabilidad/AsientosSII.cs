using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using brinoria.empresa;
using brinoria.functions;
using brinoria.@global;
using brinoria.interficies;

namespace brinoria.contabilidad
{
    /// <summary>
    /// Holds the SII (immediate VAT reporting) data of one tax line of a journal entry. It can be
    /// filled from a database row, another line, or invoice extra data. It tracks two reflection
    /// snapshots of its own properties: one to tell whether any data was entered, and one to tell
    /// whether the line changed since it was copied.
    /// </summary>
    public class AsientosSII : IAsientosSII
    {
        public AsientosSII(eTipoAsiento teTipoAsiento)
        {
            // This must be set before the snapshot below, because DiccionarioLinea reads the entry
            // type to decide which properties to leave out.
            _eTipoAsiento = teTipoAsiento;
            // Snapshot of every property at its initial value. HayDatosSII compares against it, so
            // "has data" means "differs from a freshly built object". For a sales-entry object, a
            // value left at its default never counts as data.
            _dicVacio = DiccionarioLinea();
        }
        #region _SIIPropiedadesAsientos
        /// <summary>
        /// SII: Indica si los datos del SII de la linea del asiento se han cargado.
        /// </summary>
        public bool _SIICargado { get => _lSIICargado; set => _lSIICargado = value; }
        private string _cSIITipo = string.Empty;
        public string _SIITipo { get => _cSIITipo; set => _cSIITipo = value; }
        /// <summary>
        /// Factura Rectificativa
        /// </summary>
        private int _nSIIRectificar = 0;
        public int _SIIRectificar { get => _nSIIRectificar; set => _nSIIRectificar = value; }
        /// <summary>
        /// Factura de la que procede en los rectificativos
        /// </summary>
        private string _cSIIFactura = string.Empty;
        public string _SIIFactura { get => _cSIIFactura; set => _cSIIFactura = value; }
        /// <summary>
        /// Fecha de la factura de la que procede en los rectificativos
        /// </summary>
        private DateTime? _dSIIFechaRecti = null;
        public DateTime? _SIIFechaRecti { get => _dSIIFechaRecti; set => _dSIIFechaRecti = value; }
        /// <summary>
        /// Fecha de operación de la factura de la que procede en los rectificativos
        /// </summary>
        private DateTime? _dSIIFechaOperRecti = null;
        public DateTime? _SIIFechaOperRecti { get => _dSIIFechaOperRecti; set => _dSIIFechaOperRecti = value; }

        private string _cSIIEjercicio = string.Empty;
        public string _SIIEjercicio { get => _cSIIEjercicio; set => _cSIIEjercicio = value; }
        /// <summary>
        /// Base imponible de la factura rectificada (segun el tipo de rectificación) 
        /// SII si el asiento es rectificativo estos importes he de ponerlos sin signo menos para el calculo
        /// siioribas numeric(17,6) simioriiva numeric(17,6) siiorirec numeric(17,6)
        /// </summary>
        private decimal _nSIIBase = 0.000000M;
        public decimal _SIIBase { get => _nSIIBase; set => _nSIIBase = value; }
        /// <summary>
        /// IVA de la factura rectificada (segun el tipo de rectificación)
        /// </summary>
        private decimal _nSIIIVA = 0.000000M;
        public decimal _SIIIVA { get => _nSIIIVA; set => _nSIIIVA = value; }
        /// <summary>
        /// Recargo  de la factura rectificada (segun el tipo de rectificación)
        /// </summary>
        private decimal _nSIIRecargo = 0.000000M;
        public decimal _SIIRecargo { get => _nSIIRecargo; set => _nSIIRecargo = value; }
        /// <summary>
        /// Motivo de la rectificación (segun el tipo de rectificación)
        /// </summary>
        private string _cSIIMotivo = string.Empty;
        public string _SIIMotivo { get => _cSIIMotivo; set => _cSIIMotivo = value; }
        private int _nSIIEstado = 0;
        public int _SIIEstado { get => _nSIIEstado; set => _nSIIEstado = value; }
        /// <summary>
        /// Factura emitida por tercero
        /// </summary>
        private bool _lSIITercero = false;
        public bool _SIITercero { get => _lSIITercero; set => _lSIITercero = value; }
        /// <summary>
        /// Tipo de identificacion del tercero del emisor
        /// </summary>
        private int _nTBTercero = 0;
        public int _TBTercero { get => _nTBTercero; set => _nTBTercero = value; }
        /// <summary>
        /// Factura desde numero
        /// </summary>
        private string _cSIINumIni = string.Empty;
        public string _SIINumIni { get => _cSIINumIni; set => _cSIINumIni = value; }
        /// <summary>
        /// Factura hasta numero
        /// </summary>
        private string _cSIINumFin = string.Empty;
        public string _SIINumFin { get => _cSIINumFin; set => _cSIINumFin = value; }
        /// <summary>
        /// Operación sujeta a modalidad o regimen especial de Tributación
        /// </summary>
        private bool _lSIITransfer = false;
        public bool _SIITransfer { get => _lSIITransfer; set => _lSIITransfer = value; }
        /// <summary>
        /// Descripción de la operación
        /// </summary>
        private string _cSIIDescOpe = string.Empty;
        public string _SIIDescOpe { get => _cSIIDescOpe; set => _cSIIDescOpe = value; }
        /// <summary>
        /// R5 razón social de la entidad del asiento a rectificar, no aplica a asientos simplificadas que su origen es la factura rectificada nunca la simplificada.
        /// </summary>
        private string _cFEOriRazCo = string.Empty;
        public string _FEOriRazCo { get => _cFEOriRazCo; set => _cFEOriRazCo = value; }
        /// <summary>
        /// R5 razón social de la factura rectificada o del asiento si no es rectificadora
        /// </summary>
        private string _cFEOriRazDe = string.Empty;
        public string _FEOriRazDe { get => _cFEOriRazDe; set => _cFEOriRazDe = value; }
        /// <summary>
        /// tipo de la factura del asiento, recibida en la empresa aplica a facturas recibidas unicamente.
        /// <para>En funcion de las constantes de tipo de factura.</para>
        /// </summary>
        private string _cFEOriTipDe = string.Empty;
        public string _FEOriTipDe { get => _cFEOriTipDe; set => _cFEOriTipDe = value; }
        /// <summary>
        /// activa el campo m de la tabla libroivaregitem
        /// </summary>
        private bool _lFEUltFra = false;
        public bool _FEUltFra { get => _lFEUltFra; set => _lFEUltFra = value; }
        /// <summary>
        /// Factura sin identificar a una persona determinada
        /// </summary>
        private bool _lSIIF1NoId = false;
        public bool _SIIF1NoId { get => _lSIIF1NoId; set => _lSIIF1NoId = value; }
        /// <summary>
        /// Clave F5, simplificadas
        /// </summary>
        private bool _lSIIF2 = false;
        public bool _SIIF2 { get => _lSIIF2; set => _lSIIF2 = value; }
        /// <summary>
        /// Simplificadas sin identificar
        /// </summary>
        private bool _lSIIF2Id = false;
        public bool _SIIF2Id { get => _lSIIF2Id; set => _lSIIF2Id = value; }
        /// <summary>
        /// Factura de gastos por cuenta de terceros
        /// </summary>
        private bool _lSIIGas = false;
        public bool _SIIGas { get => _lSIIGas; set => _lSIIGas = value; }
        /// <summary>
        /// Agencias de viajes
        /// </summary>
        private bool _lSIIPrevio = false;
        public bool _SIIPrevio { get => _lSIIPrevio; set => _lSIIPrevio = value; }
        /// <summary>
        /// NIF del empresario o profesional que expide la factura mediante la que se liquida el IVA devengado por la compra en nombre propio pero por cuenta ajena(solo se informará a los asientos de G4)
        /// </summary>
        private string _cSIINifSuc = string.Empty;
        public string _SIINifSuc { get => _cSIINifSuc; set => _cSIINifSuc = value; }
        /// <summary>
        /// Razón social del empresario o profesional que expide la factura mediante la que se liquida el IVA devengado por la compra en nombre propio pero por cuenta ajena(solo se informará a los asientos de G4)
        /// </summary>
        private string _cSIIRazSuc = string.Empty;
        public string _SIIRazSuc { get => _cSIIRazSuc; set => _cSIIRazSuc = value; }
        /// <summary>
        /// Operación exenta a que inversión del sujeto pasivo. Claves S2 o S3
        /// <para>S2 Sujeto pasivo inversion, como mercancia, para venta futura</para>
        /// <para>S3 Sujeto pasivo inversion, como inmovilizado</para>
        /// </summary>
        private string _cSIIExenta = string.Empty;
        public string _SIIExenta { get => _cSIIExenta; set => _cSIIExenta = value; }
        /// <summary>
        /// Liquidación del recargo de las DUA
        /// </summary>
        private string _cSIIDuaLC = string.Empty;
        public string _SIIDuaLC { get => _cSIIDuaLC; set => _cSIIDuaLC = value; }
        /// <summary>
        /// DUA en capatulos OP
        /// </summary>
        private string _cSIIDuaOri = string.Empty;
        public string _SIIDuaOri { get => _cSIIDuaOri; set => _cSIIDuaOri = value; }
        /// <summary>
        /// Numeros de las DUAs
        /// </summary>
        private string _cSIINumDER = string.Empty;
        public string _SIINumDER { get => _cSIINumDER; set => _cSIINumDER = value; }
        /// <summary>
        /// Forma de pago seleccionado
        /// </summary>
        private int _nSII25Pago = 0;
        public int _SII25Pago { get => _nSII25Pago; set => _nSII25Pago = value; }
        /// <summary>
        /// Tipo del bien
        /// </summary>
        private int _nSII25TBien = 0;
        public int _SII25TBien { get => _nSII25TBien; set => _nSII25TBien = value; }
        /// <summary>
        /// Tipo de documento
        /// </summary>
        private int _nSII25TDoc = 0;
        public int _SII25TDoc { get => _nSII25TDoc; set => _nSII25TDoc = value; }
        /// <summary>
        /// Fecha en que se protestan los efectos, relleno por el usuario
        /// </summary>
        private string _cSII25Prot = string.Empty;
        public string _SII25Prot { get => _cSII25Prot; set => _cSII25Prot = value; }
        /// <summary>
        /// Nota al cobro
        /// </summary>
        private string _cSII25Nota = string.Empty;
        public string _SII25Nota { get => _cSII25Nota; set => _cSII25Nota = value; }
        /// <summary>
        /// REAGP cuando es true RECM se forzara a true tambien.
        /// <para>Este dato se relaciona con el dato de EN CRITERIO DE CAJA que se encuentra en actualizaciones/iva</para>
        /// <para>Se cargará cuando asignemos una operacion y marquemos el check a positivo en la asignacion y servira de cargar la casilla en el asiento en pantalla en el que esta este check activo.</para>
        /// <para>Este check es valido para todo tipo de asiento ya que al inicio de la creación de los asientos se lanza la función que aporta el valor del recargo.</para>
        /// </summary>
        private bool _lSIIRECM = false;
        public bool _SIIRECM { get => _lSIIRECM; set => _lSIIRECM = value; }
        /// <summary>
        /// Justificación de la clave R04
        /// </summary>
        private string _cSII412Jus = string.Empty;
        public string _SII412Jus { get => _cSII412Jus; set => _cSII412Jus = value; }
        /// <summary>
        /// Fecha de operación cuando se establece R04
        /// </summary>
        private DateTime? _dSII412Fec = null;
        public DateTime? _SII412Fec { get => _dSII412Fec; set => _dSII412Fec = value; }
        /// <summary>
        /// Justificación de la clave R01
        /// </summary>
        private string _cSII424Jus = string.Empty;
        public string _SII424Jus { get => _cSII424Jus; set => _cSII424Jus = value; }
        /// <summary>
        /// Fecha de operación de la clave R01
        /// </summary>
        private DateTime? _dSII424Fec = null;
        public DateTime? _SII424Fec { get => _dSII424Fec; set => _dSII424Fec = value; }
        /// <summary>
        /// Fecha emisión liquidación contrapartida recargo de las DUA en capatulos en c cuando se informa de DUA.
        /// </summary>
        private DateTime? _dSIIDuaFRe = null;
        public DateTime? _SIIDuaFRe { get => _dSIIDuaFRe; set => _dSIIDuaFRe = value; }
        /// <summary>
        /// Nº recepción de la declaración asociada a la liquidación complementaria de la contrapartida recargo de las DUA en capatulos en c
        /// </summary>
        private string _cSIIDua599 = string.Empty;
        public string _SIIDua599 { get => _cSIIDua599; set => _cSIIDua599 = value; }
        /// <summary>
        /// Liquidación complementaria el importe de las partidas liquidadas provenientes de exenciones o facturas rectificativas que comportan su no reconocimiento.
        /// </summary>
        private string _cSIIDuaCLC = string.Empty;
        public string _SIIDuaCLC { get => _cSIIDuaCLC; set => _cSIIDuaCLC = value; }
        /// <summary>
        /// Factura inicio periodo en criterio de cobro
        /// </summary>
        private string _cSIIDevengoFraIni = string.Empty;
        public string _SIIDevengoFraIni { get => _cSIIDevengoFraIni; set => _cSIIDevengoFraIni = value; }
        /// <summary>
        /// Fecha inicio periodo en criterio de cobro
        /// </summary>
        private DateTime? _dSIIDevengoFechaIni = null;
        public DateTime? _SIIDevengoFechaIni { get => _dSIIDevengoFechaIni; set => _dSIIDevengoFechaIni = value; }
        /// <summary>
        /// Fecha de la operación en criterio de cobro
        /// </summary>
        private DateTime? _dSIIDevengoFechaOper = null;
        public DateTime? _SIIDevengoFechaOper { get => _dSIIDevengoFechaOper; set => _dSIIDevengoFechaOper = value; }
        /// <summary>
        /// Ejercicio periodo en criterio de cobro
        /// </summary>
        private string _cSIIDevengoEjerIni = string.Empty;
        public string _SIIDevengoEjerIni { get => _cSIIDevengoEjerIni; set => _cSIIDevengoEjerIni = value; }
        /// <summary>
        /// Base imponible en criterio de cobro
        /// </summary>
        private decimal _nSIIDevengoBase = 0.000000M;
        public decimal _SIIDevengoBase { get => _nSIIDevengoBase; set => _nSIIDevengoBase = value; }
        /// <summary>
        /// Porcentaje IVA en criterio de cobro
        /// </summary>
        private decimal _nSIIDevengoTPCIva = 0.000000M;
        public decimal _SIIDevengoTPCIva { get => _nSIIDevengoTPCIva; set => _nSIIDevengoTPCIva = value; }
        /// <summary>
        /// Cuota IVA en criterio de cobro
        /// </summary>
        private decimal _nSIIDevengoCuota = 0.000000M;
        public decimal _SIIDevengoCuota { get => _nSIIDevengoCuota; set => _nSIIDevengoCuota = value; }

        private decimal _nSIIDevengoRecargo = 0.000000M;
        public decimal _SIIDevengoRecargo { get => _nSIIDevengoRecargo; set => _nSIIDevengoRecargo = value; }
        /// <summary>
        /// Periodo de tiempo en el que sera aplicarle el iva o register, mes en que se aplica, respecto a la fecha original de la factura
        /// </summary>
        private string _cSIIPeriod = string.Empty;
        public string _SIIPeriod { get => _cSIIPeriod; set => _cSIIPeriod = value; }
        /// <summary>
        /// Fecha en que se emitió la factura modificada por el concepto vencida
        /// </summary>
        private string _cSIIFraMod = string.Empty;
        public string _SIIFraMod { get => _cSIIFraMod; set => _cSIIFraMod = value; }
        /// <summary>
        /// Casilla E2 Conceptos: No sujeta art 7 y art 14
        /// </summary>
        private int _nSIICausaExencion = 0;
        public int _SIICausaExencion { get => _nSIICausaExencion; set => _nSIICausaExencion = value; }
        /// <summary>
        /// Exenta por art 21 canarias
        /// </summary>
        private int _nSIICausaExencionCanarias = 0;
        public int _SIICausaExencionCanarias { get => _nSIICausaExencionCanarias; set => _nSIICausaExencionCanarias = value; }
        /// <summary>
        /// Casilla E2: No sujeta
        /// </summary>
        private int _nSIICausaNoSujeta = 0;
        public int _SIICausaNoSujeta { get => _nSIICausaNoSujeta; set => _nSIICausaNoSujeta = value; }
        /// <summary>
        /// Relacionado con operaciones no sujetas: Region
        /// </summary>
        private int _nSIIDOIOpe = 0;
        public int _SIIDOIOpe { get => _nSIIDOIOpe; set => _nSIIDOIOpe = value; }
        /// <summary>
        /// Relacionado con operaciones no sujetas: destino pais region vacion
        /// </summary>
        private int _nSIIDOIDec = 0;
        public int _SIIDOIDec { get => _nSIIDOIDec; set => _nSIIDOIDec = value; }
        /// <summary>
        /// Relacionado con operaciones no sujetas: destino pais region relleno
        /// </summary>
        private int _nSIIDOIPla = 0;
        public int _SIIDOIPla { get => _nSIIDOIPla; set => _nSIIDOIPla = value; }
        /// <summary>
        /// Relacionado con operaciones no sujetas: destino pais region relleno
        /// </summary>
        private string _cSIIDOIDes = string.Empty;
        public string _SIIDOIDes { get => _cSIIDOIDes; set => _cSIIDOIDes = value; }
        /// <summary>
        /// Relacionado con operaciones no sujetas: destino pais region relleno
        /// </summary>
        private string _cSIIDOIDoc = string.Empty;
        public string _SIIDOIDoc { get => _cSIIDOIDoc; set => _cSIIDOIDoc = value; }
        /// <summary>
        /// Datos adicionales para las facturas de exportadores
        /// </summary>
        private int _nSIITipEnv = 0;
        public int _SIITipEnv { get => _nSIITipEnv; set => _nSIITipEnv = value; }
        /// <summary>
        /// Datos adicionales para las facturas de exportadores - zona relleno descripción autorización
        /// </summary>
        private string _cSIIAutoriz = string.Empty;
        public string _SIIAutoriz { get => _cSIIAutoriz; set => _cSIIAutoriz = value; }
        /// <summary>
        /// Para entregas a terceros desde paises excentos
        /// </summary>
        private BindingList<IExencionesSII> _oSIIDesgloseExenciones = null;
        public BindingList<IExencionesSII> _SIIDesgloseExenciones
        {
            // Created on first read, so this property never returns null. DictionariesEqual
            // depends on that when it casts and compares the two lists.
            get
            {
                if (_oSIIDesgloseExenciones == null)
                {
                    _oSIIDesgloseExenciones = new BindingList<IExencionesSII>();
                }
                return _oSIIDesgloseExenciones;
            }
            set { _oSIIDesgloseExenciones = value; }
        }


        /// <summary>
        /// True si entre las propiedades de SII se ha escrito algún dato
        /// </summary>
        public bool _EsSII
        {
            // Excluded from DiccionarioLinea. Reading it there through reflection would call
            // HayDatosSII, which calls DiccionarioLinea again and recurses without end.
            get
            {
                return HayDatosSII();
            }
        }
        /// <summary>
        /// Indica si los datos de la factura rectificada de ese asiento van cargador en la tabla de rectificaciones de IVA o directamente de los importes del asiento, en el caso de ser sustitutivas de la factura DIRECTA en vez de EXTERNA
        /// </summary>
        public TipoFacturaRectificativaDatos _SIIRectificativaDatos { get => _eSIIRectificativaDatos; set => _eSIIRectificativaDatos = value; }
        /// <summary>
        /// Cuota del AIEM en importe que le pertenece a esa linea de IVA
        /// </summary>
        public decimal _SIICuotaAIEM { get => _nSIICuotaAIEM; set => _nSIICuotaAIEM = value; }
        /// <summary>
        /// Código componente CAC: "1", "2", "3", "4", "5"
        /// </summary>
        public string _SIICAC { get => _cSIICAC; set => _cSIICAC = value; }
        /// <summary>
        /// Importe del componente CAC que le pertenece a esa linea de IVA
        /// </summary>
        public decimal _SIICuotaCAC { get => _nSIICuotaCAC; set => _nSIICuotaCAC = value; }
        /// <summary>
        /// CAC exento: true | false
        /// </summary>
        public bool _SIIExenCAC { get => _bSIIExenCAC; set => _bSIIExenCAC = value; }
        /// <summary>
        /// RegSuspCAC tipo CAC: true | false
        /// </summary>
        public bool _SIIRegSusCAC { get => _bSIIRegSusCAC; set => _bSIIRegSusCAC = value; }

        /// <summary>
        /// Nos indica en criterio de caja que la factura debe computar en IVA criterio de caja
        /// </summary>
        public bool _SIIEnCaDep { get => _lSIIEnCaDep; set => _lSIIEnCaDep = value; }
        #endregion _SIIPropiedadesAsientos
        #region _VARIABLES_
        /// <summary>
        /// Indica si de la línea se han cargado los datos 
        /// Se usa para verificar si se ha de guardar la entrada en BBDD
        /// </summary>
        private bool _lSIICargado = false;
        private eTipoAsiento _eTipoAsiento;
        private DataTable _dtPropiedades;
        private Dictionary<String, object> _dicVacio;
        private Dictionary<String, object> _dicLineaCopia;
        private TipoFacturaRectificativaDatos _eSIIRectificativaDatos;
        private decimal _nSIICuotaAIEM;
        private string _cSIICAC = "";
        private decimal _nSIICuotaCAC;
        private bool _bSIIExenCAC;
        private bool _bSIIRegSusCAC;
        private bool _lSIIEnCaDep;
        /// <summary>
        /// Copies every SII field from another line, including the non-interface-backed CAC, AIEM
        /// and criterio-de-caja fields. The exemption list is assigned rather than rebuilt, so both
        /// objects hold whatever list the source returns. The line is marked as loaded at the end,
        /// even if every copied value is empty.
        /// </summary>
        public void _Clonar(IAsientosSII toISII)
        {
            this._cSIITipo = toISII._SIITipo;
            this._nSIIRectificar = toISII._SIIRectificar;
            this._cSIIFactura = toISII._SIIFactura;
            this._dSIIFechaRecti = toISII._SIIFechaRecti;
            this._dSIIFechaOperRecti = toISII._SIIFechaOperRecti;
            this._cSIIEjercicio = toISII._SIIEjercicio;
            this._nSIIBase = toISII._SIIBase;
            this._nSIIIVA = toISII._SIIIVA;
            this._nSIIRecargo = toISII._SIIRecargo;
            this._cSIIMotivo = toISII._SIIMotivo;
            this._nSIIEstado = toISII._SIIEstado;
            this._lSIITercero = toISII._SIITercero;
            this._nTBTercero = toISII._TBTercero;
            this._cSIINumIni = toISII._SIINumIni;
            this._cSIINumFin = toISII._SIINumFin;
            this._lSIITransfer = toISII._SIITransfer;
            this._cSIIDescOpe = toISII._SIIDescOpe;
            this._cFEOriRazCo = toISII._FEOriRazCo;
            this._cFEOriRazDe = toISII._FEOriRazDe;
            this._cFEOriTipDe = toISII._FEOriTipDe;
            this._lFEUltFra = toISII._FEUltFra;
            this._lSIIF1NoId = toISII._SIIF1NoId;
            this._lSIIF2 = toISII._SIIF2;
            this._lSIIF2Id = toISII._SIIF2Id;
            this._lSIIGas = toISII._SIIGas;
            this._lSIIPrevio = toISII._SIIPrevio;
            this._cSIINifSuc = toISII._SIINifSuc;
            this._cSIIRazSuc = toISII._SIIRazSuc;
            this._cSIIExenta = toISII._SIIExenta;
            this._cSIIDuaLC = toISII._SIIDuaLC;
            this._cSIIDuaOri = toISII._SIIDuaOri;
            this._cSIINumDER = toISII._SIINumDER;
            this._nSII25Pago = toISII._SII25Pago;
            this._nSII25TBien = toISII._SII25TBien;
            this._nSII25TDoc = toISII._SII25TDoc;
            this._cSII25Prot = toISII._SII25Prot;
            this._cSII25Nota = toISII._SII25Nota;
            this._lSIIRECM = toISII._SIIRECM;
            this._cSII412Jus = toISII._SII412Jus;
            this._dSII412Fec = toISII._SII412Fec;
            this._cSII424Jus = toISII._SII424Jus;
            this._dSII424Fec = toISII._SII424Fec;
            this._dSIIDuaFRe = toISII._SIIDuaFRe;
            this._cSIIDua599 = toISII._SIIDua599;
            this._cSIIDuaCLC = toISII._SIIDuaCLC;
            this._cSIIDevengoFraIni = toISII._SIIDevengoFraIni;
            this._dSIIDevengoFechaIni = toISII._SIIDevengoFechaIni;
            this._dSIIDevengoFechaOper = toISII._SIIDevengoFechaOper;
            this._cSIIDevengoEjerIni = toISII._SIIDevengoEjerIni;
            this._nSIIDevengoBase = toISII._SIIDevengoBase;
            this._nSIIDevengoTPCIva = toISII._SIIDevengoTPCIva;
            this._nSIIDevengoCuota = toISII._SIIDevengoCuota;
            this._nSIIDevengoRecargo = toISII._SIIDevengoRecargo;
            // Assigned through the property, not the field, so a null source list is replaced by a
            // new empty one on the next read.
            this._SIIDesgloseExenciones = toISII._SIIDesgloseExenciones;
            this._cSIIPeriod = toISII._SIIPeriod;
            this._cSIIFraMod = toISII._SIIFraMod;
            this._nSIICausaExencion = toISII._SIICausaExencion;
            this._nSIICausaExencionCanarias = toISII._SIICausaExencionCanarias;
            this._nSIICausaNoSujeta = toISII._SIICausaNoSujeta;
            this._nSIIDOIOpe = toISII._SIIDOIOpe;
            this._nSIIDOIDec = toISII._SIIDOIDec;
            this._nSIIDOIPla = toISII._SIIDOIPla;
            this._cSIIDOIDes = toISII._SIIDOIDes;
            this._cSIIDOIDoc = toISII._SIIDOIDoc;
            this._nSIITipEnv = toISII._SIITipEnv;
            this._cSIIAutoriz = toISII._SIIAutoriz;
            this._eSIIRectificativaDatos = toISII._SIIRectificativaDatos;
            this._nSIICuotaAIEM = toISII._SIICuotaAIEM;
            this._cSIICAC = toISII._SIICAC;
            this._nSIICuotaCAC = toISII._SIICuotaCAC;
            this._bSIIExenCAC = toISII._SIIExenCAC;
            this._bSIIRegSusCAC = toISII._SIIRegSusCAC;
            this._lSIIEnCaDep = toISII._SIIEnCaDep;
            // Marking the line as loaded is what later makes it a candidate for saving.
            this._SIICargado = true;
        }
        /// <summary>
        /// Fills the line from invoice extra data, grouped by section: general, accrual, article
        /// 25, exempt, DOI, then rectification. Unlike the copy from another line, this leaves
        /// _SIICargado as it was. It also does not touch fields that the invoice data does not
        /// carry, such as _SIIEstado or _SIITransfer.
        /// </summary>
        public void _Clonar(IDatosAdicionalesFactura toDatosAdi)
        {
            this._cSIIFraMod = toDatosAdi._DatosGenerales._SIIFraMod;
            this._cSIIDescOpe = toDatosAdi._DatosGenerales._DescFac;
            this._lSIITercero = toDatosAdi._DatosGenerales._SIITercero;
            this._nTBTercero = toDatosAdi._DatosGenerales._TBTercero;
            this._lSIIGas = toDatosAdi._DatosGenerales._SIIGas;
            this._lSIIF1NoId = toDatosAdi._DatosGenerales._SIIF1NoId;
            this._lSIIRECM = toDatosAdi._DatosGenerales._SIIRECM;
            this._cSIINifSuc = toDatosAdi._DatosGenerales._SIINifSuc;
            this._cSIIRazSuc = toDatosAdi._DatosGenerales._SIIRazSuc;
            this._lSIIEnCaDep = toDatosAdi._DatosGenerales._SIIEnCaDep;
            this._cSIIDevengoFraIni = toDatosAdi._DatosDevengo._SIIDevengoFraIni;
            this._dSIIDevengoFechaIni = toDatosAdi._DatosDevengo._SIIDevengoFechaIni;
            this._dSIIDevengoFechaOper = toDatosAdi._DatosDevengo._SIIDevengoFechaOper;
            this._cSIIDevengoEjerIni = toDatosAdi._DatosDevengo._SIIDevengoEjerIni;
            this._nSIIDevengoBase = toDatosAdi._DatosDevengo._SIIDevengoBase;
            this._nSIIDevengoTPCIva = toDatosAdi._DatosDevengo._SIIDevengoTPCIva;
            this._nSIIDevengoCuota = toDatosAdi._DatosDevengo._SIIDevengoCuota;
            this._nSIIDevengoRecargo = toDatosAdi._DatosDevengo._SIIDevengoRecargo;
            this._nSII25Pago = toDatosAdi._DatosArt25._SII25Pago;
            this._nSII25TBien = toDatosAdi._DatosArt25._SII25TBien;
            this._nSII25TDoc = toDatosAdi._DatosArt25._SII25TDoc;
            this._cSII25Prot = toDatosAdi._DatosArt25._SII25Prot;
            this._cSII25Nota = toDatosAdi._DatosArt25._SII25Nota;
            this._cSIIExenta = toDatosAdi._DatosExenta._SIIExenta;
            this._SIIDesgloseExenciones = toDatosAdi._DatosExenta._SIIDesgloseExenciones;
            this._nSIICausaExencion = toDatosAdi._DatosExenta._SIICausaExencion;
            this._nSIICausaExencionCanarias = toDatosAdi._DatosExenta._SIICausaExencionCanarias;
            this._cSIINumIni = toDatosAdi._SIINumIni;
            this._cSIINumFin = toDatosAdi._SIINumFin;
            this._cSIINumDER = toDatosAdi._SIINumDER;
            this._nSIICausaNoSujeta = toDatosAdi._SIICausaNoSujeta;
            this._nSIIDOIOpe = toDatosAdi._DatosDOI._SIIDOIOpe;
            this._nSIIDOIDec = toDatosAdi._DatosDOI._SIIDOIDec;
            this._nSIIDOIPla = toDatosAdi._DatosDOI._SIIDOIPla;
            this._cSIIDOIDes = toDatosAdi._DatosDOI._SIIDOIDes;
            this._cSIIDOIDoc = toDatosAdi._DatosDOI._SIIDOIDoc;
            this._nSIICuotaAIEM = toDatosAdi._SIICuotaAIEM;
            this._cSIICAC = toDatosAdi._SIICAC;
            this._nSIICuotaCAC = toDatosAdi._SIICuotaCAC;
            this._bSIIExenCAC = toDatosAdi._SIIExenCAC;
            this._bSIIRegSusCAC = toDatosAdi._SIIRegSusCAC;
            // Rectification data goes last, through the overload below, so it overwrites only the
            // rectification fields.
            this._Clonar(toDatosAdi._DatosRectificativa);
        }

        /// <summary>
        /// Copies only the rectified-invoice fields. Everything else on the line is kept.
        /// </summary>
        public void _Clonar(IDatosRectificativa toRecti)
        {
            this._cSIITipo = toRecti._SIITipo;
            this._nSIIRectificar = toRecti._SIIRectificar;
            this._cSIIFactura = toRecti._SIIFactura;
            this._dSIIFechaRecti = toRecti._SIIFechaRecti;
            this._dSIIFechaOperRecti = toRecti._SIIFechaOperRecti;
            this._cSIIEjercicio = toRecti._SIIEjercicio;
            this._nSIIBase = toRecti._SIIBase;
            this._nSIIIVA = toRecti._SIIIVA;
            this._nSIIRecargo = toRecti._SIIRecargo;
            this._cSIIMotivo = toRecti._SIIMotivo;
            this._cFEOriRazCo = toRecti._FEOriRazCo;
            this._cFEOriRazDe = toRecti._FEOriRazDe;
            this._cFEOriTipDe = toRecti._FEOriTipDe;
            this._lFEUltFra = toRecti._FEUltFra;
        }
        /// <summary>
        /// Loads the line from a database row. Every non-date column must be present and non-null,
        /// or the Convert calls throw. Code fields use Trim. Invoice-number fields (siiorifra,
        /// siinumini, siinumfin, siinumder, siidevfra) use TrimEnd, so their leading spaces are
        /// kept.
        /// </summary>
        public void _Load(DataRow tdrIva)
        {
            this._cSIITipo = Convert.ToString(tdrIva["siioritip"]).Trim();
            this._nSIIRectificar = Convert.ToInt32(tdrIva["siiorican"]);
            this._cSIIFactura = Convert.ToString(tdrIva["siiorifra"]).TrimEnd();
            this._cSIIEjercicio = Convert.ToString(tdrIva["siiorieje"]).Trim();
            this._nSIIBase = Convert.ToDecimal(tdrIva["siioribas"]);
            this._nSIIIVA = Convert.ToDecimal(tdrIva["siioriiva"]);
            this._nSIIRecargo = Convert.ToDecimal(tdrIva["siiorirec"]);
            this._cSIIMotivo = Convert.ToString(tdrIva["siiorimot"]).Trim();
            this._nSIIEstado = Convert.ToInt16(tdrIva["siiestado"]);
            this._lSIITercero = Convert.ToBoolean(tdrIva["siitercero"]);
            this._nTBTercero = Convert.ToInt16(tdrIva["tbtercero"]);
            this._cSIINumIni = Convert.ToString(tdrIva["siinumini"]).TrimEnd();
            this._cSIINumFin = Convert.ToString(tdrIva["siinumfin"]).TrimEnd();
            this._lSIITransfer = Convert.ToBoolean(tdrIva["siitransf"]);
            this._cSIIDescOpe = Convert.ToString(tdrIva["siidescope"]).Trim();
            this._cFEOriRazCo = Convert.ToString(tdrIva["feorirazco"]).Trim();
            this._cFEOriRazDe = Convert.ToString(tdrIva["feorirazde"]).Trim();
            this._cFEOriTipDe = Convert.ToString(tdrIva["feoritipde"]).Trim();
            this._lFEUltFra = Convert.ToBoolean(tdrIva["feultfra"]);
            this._lSIIF1NoId = Convert.ToBoolean(tdrIva["siif1noid"]);
            this._lSIIF2 = Convert.ToBoolean(tdrIva["siif2"]);
            this._lSIIF2Id = Convert.ToBoolean(tdrIva["siif2id"]);
            this._lSIIGas = Convert.ToBoolean(tdrIva["siigas"]);
            this._lSIIPrevio = Convert.ToBoolean(tdrIva["siiprevio"]);
            this._cSIINifSuc = Convert.ToString(tdrIva["siinifsuc"]).Trim();
            this._cSIIRazSuc = Convert.ToString(tdrIva["siirazsuc"]).Trim();
            this._cSIIExenta = Convert.ToString(tdrIva["siiexenta"]).Trim();
            this._cSIIDuaLC = Convert.ToString(tdrIva["siidualc"]).Trim();
            this._cSIIDuaOri = Convert.ToString(tdrIva["siiduaori"]).Trim();
            this._cSIINumDER = Convert.ToString(tdrIva["siinumder"]).TrimEnd();
            this._nSII25Pago = Convert.ToInt16(tdrIva["sii25pago"]);
            this._nSII25TBien = Convert.ToInt16(tdrIva["sii25tbien"]);
            this._nSII25TDoc = Convert.ToInt16(tdrIva["sii25tdoc"]);
            this._cSII25Prot = Convert.ToString(tdrIva["sii25prot"]).Trim();
            this._cSII25Nota = Convert.ToString(tdrIva["sii25nota"]).Trim();
            this._lSIIRECM = Convert.ToBoolean(tdrIva["siirecm"]);
            this._cSII412Jus = Convert.ToString(tdrIva["sii412jus"]).Trim();
            this._cSII424Jus = Convert.ToString(tdrIva["sii424jus"]).Trim();
            this._cSIIDua599 = Convert.ToString(tdrIva["siidua599"]).Trim();
            this._cSIIDuaCLC = Convert.ToString(tdrIva["siiduaclc"]).Trim();
            this._cSIIDevengoFraIni = Convert.ToString(tdrIva["siidevfra"]).TrimEnd();
            this._cSIIDevengoEjerIni = Convert.ToString(tdrIva["siideveje"]).Trim();
            this._nSIIDevengoBase = Convert.ToDecimal(tdrIva["siidevbas"]);
            this._nSIIDevengoTPCIva = Convert.ToDecimal(tdrIva["siidevtpc"]);
            this._nSIIDevengoCuota = Convert.ToDecimal(tdrIva["siidevcuo"]);
            this._nSIIDevengoRecargo = Convert.ToDecimal(tdrIva["siidevrec"]);
            this._cSIIPeriod = Convert.ToString(tdrIva["siiperiod"]).Trim();
            this._cSIIFraMod = Convert.ToString(tdrIva["siiframod"]).Trim();
            this._nSIICausaExencion = Convert.ToInt16(tdrIva["siicasuex"]);
            this._nSIICausaExencionCanarias = Convert.ToInt16(tdrIva["siicaseca"]);
            this._nSIICausaNoSujeta = Convert.ToInt16(tdrIva["siicanosu"]);
            this._nSIIDOIOpe = Convert.ToInt16(tdrIva["siidoiope"]);
            this._nSIIDOIDec = Convert.ToInt16(tdrIva["siidoidec"]);
            this._nSIIDOIPla = Convert.ToInt16(tdrIva["siidoipla"]);
            this._cSIIDOIDes = Convert.ToString(tdrIva["siidoides"]).Trim();
            this._cSIIDOIDoc = Convert.ToString(tdrIva["siidoidoc"]).Trim();
            this._nSIITipEnv = Convert.ToInt16(tdrIva["siitipenv"]);
            this._cSIIAutoriz = Convert.ToString(tdrIva["siiautoriz"]).Trim();
            // The stored integer is cast to the enum without a range check. An unknown value is
            // kept as that number.
            this._eSIIRectificativaDatos = (TipoFacturaRectificativaDatos)Convert.ToInt32(tdrIva["siirectdat"]);
            this._nSIICuotaAIEM = Convert.ToDecimal(tdrIva["siicuotaaiem"]);
            this._cSIICAC = Convert.ToString(tdrIva["siicac"]).Trim();
            this._nSIICuotaCAC = Convert.ToDecimal(tdrIva["siicuotacac"]);
            this._bSIIExenCAC = Convert.ToBoolean(tdrIva["siiexencac"]);
            this._bSIIRegSusCAC = Convert.ToBoolean(tdrIva["siiregsuscac"]);

            // Dates are nullable in the table. A null column leaves the current value as it was,
            // so a fresh load needs _Clear first to end up with null dates.
            if (!tdrIva.IsNull("siiorifec"))
            {
                this._dSIIFechaRecti = Convert.ToDateTime(tdrIva["siiorifec"]);
            }
            if (!tdrIva.IsNull("siiorifop"))
            {
                this._dSIIFechaOperRecti = Convert.ToDateTime(tdrIva["siiorifop"]);
            }
            if (!tdrIva.IsNull("siidevfec")) this._dSIIDevengoFechaIni = Convert.ToDateTime(tdrIva["siidevfec"]);
            if (!tdrIva.IsNull("siidevfop")) this._dSIIDevengoFechaOper = Convert.ToDateTime(tdrIva["siidevfop"]);
            if (!tdrIva.IsNull("sii412fec")) this._dSII412Fec = Convert.ToDateTime(tdrIva["sii412fec"]);
            if (!tdrIva.IsNull("sii424fec")) this._dSII424Fec = Convert.ToDateTime(tdrIva["sii424fec"]);
            if (!tdrIva.IsNull("siiduafre")) this._dSIIDuaFRe = Convert.ToDateTime(tdrIva["siiduafre"]);

            // This column may be missing from older row layouts. When it is absent, the flag keeps
            // its current value instead of failing.
            if (tdrIva.Table.Columns.Contains("siiencadep"))
            {
                this._lSIIEnCaDep = Convert.ToBoolean(tdrIva["siiencadep"]);
            }

            // The line is marked as loaded before the exemption list is rebuilt. So it counts as
            // loaded even when the exemption text is empty.
            this._SIICargado = true;
            // _cSIIExenta holds the exemption breakdown serialized as a table with "causa" and
            // "base" columns. The list is rebuilt from it only when the text is non-blank.
            // Otherwise the existing list is left as is.
            if (!String.IsNullOrWhiteSpace(this._cSIIExenta))
            {
                this._SIIDesgloseExenciones.Clear();
                DataTable dtExencion = brinoria.functions.FUNCTIONS.DeserializeStringToTable(this._cSIIExenta);
                foreach (DataRow drExencion in dtExencion.Rows)
                {
                    ExencionesSII oExencion = new ExencionesSII();
                    oExencion._Causa = Convert.ToInt16(drExencion["causa"]);
                    // The base is parsed with the invariant culture, so the serialized text must
                    // use "." as the decimal separator whatever the machine's culture is. For
                    // example, "1234.50" reads as 1234.50.
                    oExencion._Base = Convert.ToDecimal(drExencion["base"], CultureInfo.InvariantCulture);
                    this._SIIDesgloseExenciones.Add(oExencion);
                }
                brinoria.functions.FUNCTIONS._DisposeDatatable(ref dtExencion);
            }
        }
        /// <summary>
        /// Vacía los datos de la propiedad
        /// </summary>
        public void _Clear()
        {
            // Resets the fields to the same defaults the field initializers use, so that after
            // clearing, HayDatosSII compares the line against the empty snapshot.
            _cSIITipo = "";
            _nSIIRectificar = 0;
            _cSIIFactura = "";
            _dSIIFechaRecti = null;
            _dSIIFechaOperRecti = null;
            _cSIIEjercicio = "";
            _nSIIBase = 0.000000M;
            _nSIIIVA = 0.000000M;
            _nSIIRecargo = 0.000000M;
            _cSIIMotivo = "";
            _nSIIEstado = 0;
            _lSIITercero = false;
            _nTBTercero = 0;
            _cSIINumIni = "";
            _cSIINumFin = "";
            _lSIITransfer = false;
            _cSIIDescOpe = "";
            _cFEOriRazCo = "";
            _cFEOriRazDe = "";
            _cFEOriTipDe = "";
            _lFEUltFra = false;
            _lSIIF1NoId = false;
            _lSIIF2 = false;
            _lSIIF2Id = false;
            _lSIIGas = false;
            _lSIIPrevio = false;
            _cSIINifSuc = "";
            _cSIIRazSuc = "";
            _cSIIExenta = "";
            _cSIIDuaLC = "";
            _cSIIDuaOri = "";
            _cSIINumDER = "";
            _nSII25Pago = 0;
            _nSII25TBien = 0;
            _nSII25TDoc = 0;
            _cSII25Prot = "";
            _cSII25Nota = "";
            _lSIIRECM = false;
            _cSII412Jus = "";
            _cSII424Jus = "";
            _cSIIDua599 = "";
            _cSIIDuaCLC = "";
            _dSII412Fec = null;
            _dSII424Fec = null;
            _dSIIDuaFRe = null;
            // Cleared so that an emptied line is no longer treated as loaded.
            this._SIICargado = false;
            _cSIIDevengoFraIni = "";
            _dSIIDevengoFechaIni = null;
            _dSIIDevengoFechaOper = null;
            _cSIIDevengoEjerIni = "";
            _nSIIDevengoBase = 0.000000M;
            _nSIIDevengoTPCIva = 0.00M;
            _nSIIDevengoCuota = 0.000000M;
            _nSIIDevengoRecargo = 0.000000M;
            _cSIIPeriod = "";
            _cSIIFraMod = "";
            _nSIICausaExencion = 0;
            _nSIICausaExencionCanarias = 0;
            _nSIICausaNoSujeta = 0;
            _nSIIDOIOpe = 0;
            _nSIIDOIDec = 0;
            _nSIIDOIPla = 0;
            _cSIIDOIDes = "";
            _cSIIDOIDoc = "";
            _nSIITipEnv = 0;
            _cSIIAutoriz = "";
            _lSIIEnCaDep = false;
            _eSIIRectificativaDatos = TipoFacturaRectificativaDatos.NoRectificativa;
            // Dropping the saved copy makes the next _InsertUpdateLinea report Update.
            _dicLineaCopia = null;
            _nSIICuotaAIEM = 0;
            _cSIICAC = "";
            _nSIICuotaCAC = 0;
            _bSIIExenCAC = false;
            _bSIIRegSusCAC = false;
            // Cleared in place rather than replaced, so any holder of the same list reference sees
            // it emptied.
            this._SIIDesgloseExenciones.Clear();
        }
        /// <summary>
        /// True only when the company has SII enabled and at least one compared property differs
        /// from the snapshot taken in the constructor. If the snapshot is missing, it answers true.
        /// </summary>
        private bool HayDatosSII()
        {
            // The global company object is cast to Empresa directly, so it must be of that type
            // here.
            Empresa oEmpresa = EW_GLOBAL._Empresa;
            if (oEmpresa._SII == false)
            {
                return false;
            }

            if (_dicVacio != null)
            {
                Dictionary<String, object> oVacio = DiccionarioLinea();
                if (DictionariesEqual(_dicVacio, oVacio) == false)
                {
                    return true;
                }
                else return false;
            }
            return true;
        }
        /// <summary>
        /// Diccionario para poder obtener los datos de linea del SII, utilizaremos este para poder
        /// calcular si hemos de actualizar la información que surja de la linea de asiento
        /// </summary>
        /// <returns></returns>
        private Dictionary<String, object> DiccionarioLinea()
        {
            //los json deben ir despues de que se actualize la base de datos, por eso los ponemos fuera.
            List<string> lstName;
            // On sales entries _SIIRECM is left out, so a change to it alone neither counts as
            // data nor marks the line for update.
            if (_eTipoAsiento == eTipoAsiento.AsientoFacturaVenta)
            {
                lstName = new List<string>
                {
                    "_SIICargado",
                    "_SIIRECM",
                    "_EsSII"
                };
            }
            else
            {
                lstName = new List<string>
                {
                    "_SIICargado",
                    "_EsSII"
                };
            }
            // Takes every public instance property whose name starts with "_". A new public
            // property named that way is picked up automatically and becomes part of change
            // detection, unless it is listed above.
            var oDic = GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance).Where(prop =>
             !string.IsNullOrWhiteSpace(prop.Name) &&
             prop.Name.Substring(0, 1) == "_" &&
             !lstName.Contains(prop.Name)).ToDictionary(prop => prop.Name, prop => prop.GetValue(this, null));
            return oDic;
        }
        /// <summary>
        /// Los asientos antiguos no contemplan la tabla SII, en consecuencia si estas propiedades tienen informacion es necesario actualizar los asientos insertando el dato correspondiente a la tabla SII
        /// </summary>
        /// <seealso cref="DiccionarioLinea"/> 
        /// <returns></returns>
        private DataRow DataRowLinea()
        {
            // Properties are read from the interface rather than the class, so the columns match
            // IAsientosSII only.
            PropertyDescriptorCollection propsX = TypeDescriptor.GetProperties(typeof(IAsientosSII)); // forzamos para poder coger los campos rectificativos
            //los json deben ir despues de que se actualize la base de datos, por eso los ponemos fuera.
            List<string> lstName;
            if (_eTipoAsiento == eTipoAsiento.AsientoFacturaVenta)
            {
                lstName = new List<string>
                {
                    "_SIICargado",
                    "_SIIRECM"
                };
            }
            else
            {
                lstName = new List<string>
                {
                    "_SIICargado"
                };
            }
            //creo el datatable de propiedades solo la primera vez
            if (_dtPropiedades == null)
            {
                _dtPropiedades = new DataTable();
                foreach (PropertyDescriptor prop in propsX)
                {
                    if (!String.IsNullOrWhiteSpace(prop.Name) &&
                        prop.Name.Substring(0, 1) == "_" &&
                        !lstName.Contains(prop.Name))
                    {
                        // Nullable properties get their underlying type as the column type,
                        // because DataTable columns cannot be Nullable<T>. A null value is stored
                        // as DBNull below.
                        _dtPropiedades.Columns.Add(prop.Name, (Nullable.GetUnderlyingType(prop.PropertyType) ?? prop.PropertyType));
                    }
                }
            }
            //ESTA FUNCION SE EJECUTA SIEMPRE CUANDO ESTAMOS INSERTANO A PELO X EJEMPLO EN UN MODULO, Y PUEDE SER QUE HAYAMOS BORRADO EL DATATABLE, YA QUE ES ESPECIFICO PARA CADA LINEA, SINO DECLARAN UN NUEVO ASIENTO, Y NUNCA BORRARIAN EL DATATABLE
            DataRow dr = _dtPropiedades.NewRow(); //forzamos utilizando toda la clase
            foreach (PropertyDescriptor prop in propsX)
            {
                if (!String.IsNullOrWhiteSpace(prop.Name) &&
                    prop.Name.Substring(0, 1) == "_" &&
                    !lstName.Contains(prop.Name))
                {
                    try
                    {
                        if (prop.Name == "_SIIDesgloseExenciones")
                        {
                            dr[prop.Name] = new BindingList<IExencionesSII>();
                            ((IAsientosSII)dr[prop.Name])._SIIDesgloseExenciones = new BindingList<IExencionesSII>(this._SIIDesgloseExenciones);
                        }
                        else
                        {
                            // Null values become DBNull, because a DataRow cannot hold null.
                            dr[prop.Name] = prop.GetValue(this) ?? DBNull.Value;
                        }
                        //ha de ir dentro del try ya que si llegara a haber una excepcion tenemos que trurnar el .ToString();
                        if (dr[prop.Name] is String)
                        {
                            // Strings are trimmed so that padded and unpadded text compare and
                            // store the same.
                            dr[prop.Name] = dr[prop.Name].ToString().Trim();
                        }
                    }
                    catch (Exception)
                    {
                        // Any value the column cannot accept is stored as DBNull instead of
                        // stopping the row.
                        dr[prop.Name] = DBNull.Value;
                    }
                }//end if substring...
            }
            return dr;
        }
        #endregion private _VARIABLES_
        #region private _FUNCIONES_
        /// <summary>
        /// Tipo de actualización de la línea: Insert, Update o Nothing
        /// </summary>
        protected internal eTipoActualizacionAsiento _eInsertUpdate = eTipoActualizacionAsiento.Nothing;

        /// <summary>
        /// Compara la información de lo copiado de la linea con el documento
        /// </summary>
        protected internal void _InsertUpdateLinea()
        {
            // Compares the current state with the copy taken by _CopiaLinea or by the previous
            // call. With no copy, it always reports Update.
            Dictionary<String, object> diccionario = DiccionarioLinea();
            if (_dicLineaCopia != null)
            {
                //compara para ver si se realiza actualziación
                if (DictionariesEqual(_dicLineaCopia, diccionario) == false)
                {
                    _eInsertUpdate = eTipoActualizacionAsiento.Update;
                }
                else
                {
                    _eInsertUpdate = eTipoActualizacionAsiento.Nothing; //No necesita actualizar
                }
            }
            else
            {
                _eInsertUpdate = eTipoActualizacionAsiento.Update; //No existe copia necesitamos actualizar los datos
            }
            //vaciamos el diccionario para reutilizarlo
            _dicLineaCopia = null;
            _dicLineaCopia = diccionario;
        }
        /// <summary>
        /// Realiza una copia de la línea para poder comparar más adelante las propiedades; del mismo modo que durante la carga del asiento, guardamos una copia de la situación al completo
        /// </summary>
        protected internal void _CopiaLinea()
        {
            // Call this right after loading, so that _InsertUpdateLinea reports Update only for
            // later edits.
            _dicLineaCopia = DiccionarioLinea();
        }
        /// <summary>
        /// Compara los contenidos de los dos diccionarios
        /// </summary>
        /// <param name="tdicA"></param>
        /// <param name="tdicB"></param>
        /// <returns></returns>
        private bool DictionariesEqual(Dictionary<String, object> tdicA, Dictionary<String, object> tdicB)
        {
            bool lbOK = tdicA.Where(k => k.Key != "_SIIDesgloseExenciones" && k.Key != "_SIITipEnv").OrderBy(k => k.Key).SequenceEqual(tdicB.Where(k => k.Key != "_SIIDesgloseExenciones" && k.Key != "_SIITipEnv").OrderBy(k => k.Key)); //descargar el control lógico al ser una propiedad no modificable por el usuario. SII_TIPENV
            if (lbOK == true)
            {
                // Both dictionaries must contain "_SIIDesgloseExenciones", or the indexer throws.
                // DiccionarioLinea always includes it, because the property is public and starts
                // with "_".
                lbOK = ((BindingList<IExencionesSII>)tdicA["_SIIDesgloseExenciones"]).SequenceEqual((BindingList<IExencionesSII>)tdicB["_SIIDesgloseExenciones"]);
            }
            return lbOK;
        }
        #endregion private _FUNCIONES_
    }
}
