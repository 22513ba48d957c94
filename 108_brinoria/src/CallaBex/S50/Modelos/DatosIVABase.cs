using System;
using System.Data;
using brinoria.contabilidad;
using brinoria.functions;
using brinoria.global;
using CallaBex.S50.Modelos.Clases;
using CallaBex.S50.Modelos.Interficies;

namespace CallaBex.S50.Modelos
{
    /// <summary>
    /// Clase que manipula los datos de un movimiento de IVA
    /// </summary>
    public class DatosIVABase : LibroFilaBase, IDatosIVA
    {
        /// <summary>
        /// Written from its callers in 024 (CallaBex/S50/Modelos/_240/LibroRecibidas.cs): the operation
        /// codes of a received-invoice row (_Operacion, the eOperacionesAsientos code of its VAT line)
        /// the book tells apart: an interior operation has none, an import is a DUA record and both
        /// REAGYP operations carry the agricultural compensation code.
        /// </summary>
        public static class Operacion
        {
            public static class OperacionIVA
            {
                public const int OperacionInterior = 0;
                public const int Importacion = (int)eOperacionesAsientos.DUA;
                public const int CompensacionREAGYP = (int)eOperacionesAsientos.CompensacionesAgricola;
                public const int BienesInversionREAGYP = (int)eOperacionesAsientos.CompensacionesAgricola;
            }
        }

        #region Campos globales
        /// <summary>
        /// Read once per instance from the global variables when the object is created. Neither
        /// value is used anywhere in this class.
        /// </summary>
        private bool llFactSer = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_Factser"));
        private bool llSerFact = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_Serfact"));
        private int _nSIIEstado;
        private int _nSIITipEnv;
        private string _cEmpresa = string.Empty;
        private string _cTipoIVA = string.Empty;
        private decimal _nPorcenIVA = (decimal)0.0;
        private decimal _nPorcenRec = (decimal)0.0;
        private bool _lComunitario;
        private bool _lSIITransf;
        private bool _lSIINoFact;
        private string _cSIINumIni = string.Empty;
        private string _cSIINumFin = string.Empty;
        private bool _lSIIRetArr;
        private int _nSIITeSig;
        private bool _lSIIHist;
        private bool _lSIIHistMayus;
        private int _nSIIHistEstado;
        private int _nSIIHistTipEnv;
        private bool _lSII1FNoid;
        private string _cTipoRegIVA = string.Empty;
        private bool _lCritcaja;
        /// <summary>
        /// Starts at 1 and is never changed in this class, so _NumeroDocumentos always returns 1
        /// here.
        /// </summary>
        private int _nDocs = 1;
        private InformacionModelos _eOrigen;
        private int _nComunitarioCliente;
        private int _nComunitarioProveedor;
        private bool _lEsIvaExento;
        private bool _lIvaServ;
        private bool _lIvaSujetoCero;
        private bool _lIvaTipoDeducible;
        private int _nOperacion;
        private string _cSIINumder = string.Empty;
        private int _nTipo;
        private string _cTipoDoc = string.Empty;
        private string _cCuentaPartinve = string.Empty;
        private string _cReferenciaPartinve = string.Empty;
        private string _cLetraPais = string.Empty;
        private string _cPeriodo = string.Empty;
        private int _nSIIOriCan;
        private string _cSIIOriTip = string.Empty;
        private string _cSIIOriFra = string.Empty;
        private System.Nullable<DateTime> _dSIIOriFec;
        private System.Nullable<DateTime> _dSIIOriFOp;
        private string _cSIIOriMot = string.Empty;
        private string _cSIIOriEje = string.Empty;
        private decimal _nSIIOriBas;
        private decimal _nSIIOriIVA;
        private decimal _nSIIOriRec;
        private bool _lSIIF2;
        private bool _lSIIF2Id;
        private string _cSIINifSuc = string.Empty;
        private string _cSIIRazSuc = string.Empty;
        private int _nIVATipo;
        private int _nIVATipoComunitari;
        private bool _lSIITercero;
        private bool _lSIIGas;
        private int _nTBTercero;
        private bool _lModified;
        private bool _lEsEOS;
        private int _nTipoGrupoEOS;
        /// <summary>
        /// Defaults to true. The constructor replaces it with the row value, and a missing column
        /// gives false.
        /// </summary>
        private bool _lDeducibleEOS = true;
        private string _cCuentaEOS = string.Empty;
        private string _cClaveIdBiePartinve = string.Empty;
        #region Libro SII Devengos
        private string _cSIIDevengoFraIni = "";
        private string _cSIIDevengoEjerIni = "";
        private System.Nullable<DateTime> _dSIIDevengoFechaIni;
        private System.Nullable<DateTime> _dSIIDevengoFechaOper;
        private decimal _nSIIDevengoBase;
        private decimal _nSIIDevengoTPCIva;
        private decimal _nSIIDevengoCuota = 0;
        private decimal _nSIIDevengoRecargo = 0;
        #endregion
        private bool _lSIIPrevio;
        private int _nSII25Pago;
        private int _nSII25TBien;
        private int _nSII25TDoc;
        private string _cSII25Prot = "";
        private string _cSII25Nota = "";
        private string _cSIIExenta = "";
        private bool _lSIIRECM;
        private bool _lProAplicar;
        private bool _lProNoDeduc;
        private bool _lProNoDeduc2;
        private bool _lIgicImpli;
        private string _cSIIIVA303417 = "";

        private string _cSIIDUAOri = "";
        private System.Nullable<DateTime> _dSIIDUAFre;
        private string _cSIIDUA599 = "";
        private string _cSIIDUACLC = "";
        private string _cSIIDUALC = "";
        private string _cSII412Jus = "";
        private System.Nullable<DateTime> _dSII412Fec;
        private System.Nullable<DateTime> _dFechaAdquisicionBien;
        private int _nIdentificacionEntregaBienSujetaOExenta;
        private bool _lRecargoCliPro;
        private decimal _nSIICuotaAIEM = 0;
        private decimal _nSIICuotaCAC = 0;
        private string _cSIICAC = "";
        private bool _bSIIExenCAC;
        private bool _bSIIRegSusCAC;
        private bool _bBien_Inv;
        private bool _lSIIEnCaDep;

        private decimal _nPor_Real = (decimal)0.0;
        protected internal string _cGuid_Hist = string.Empty;
        protected LibroBase _oLibro;
        #endregion Campos globales
        #region Propiedades publicas

        /// <summary>
        /// Devuelve el origen de la factura.
        /// </summary>
        public InformacionModelos _Origen
        {
            get { return this._eOrigen; }
        }

        /// <summary>
        /// Devuelve la empresa
        /// </summary>
        public string _Empresa
        {
            get { return this._cEmpresa; }
        }

        /// <summary>
        /// Devuelve el estado de la factura para el SII.
        /// </summary>
        public Int32 _SIIEstado
        {
            get { return this._nSIIEstado; }
        }

        /// <summary>
        /// Devuelve el tipo de envio de la factura para el SII.
        /// </summary>
        public Int32 _SIITipEnv
        {
            get { return this._nSIITipEnv; }
        }

        /// <summary>
        /// Retorna el tipo de iva
        /// </summary>
        public string _TipoIVA
        {
            get { return this._cTipoIVA; }
        }

        /// <summary>
        /// Devuelve el porcentaje de iva.
        /// </summary>
        public decimal _PorcenIVA
        {
            get { return this._nPorcenIVA; }
            set { this._nPorcenIVA = value; }
        }

        /// <summary>
        /// Devuelve el porcentaje de recargo.
        /// </summary>
        public decimal _PorcenRec
        {
            get { return this._nPorcenRec; }
        }

        /// <summary>
        /// Devuelve true o false si es comunitario o no
        /// </summary>
        public bool _Comunitario
        {
            get { return this._lComunitario; }
        }

        /// <summary>
        /// Si es SII, si es verdadero estamos delante de una transferencia.
        /// </summary>
        public bool _SIITransf
        {
            get { return this._lSIITransf; }
        }

        /// <summary>
        /// Si es SII, si es verdadero como que no esta marcada la factura para enviar al SII.
        /// </summary>
        public bool _SIINoFact
        {
            get { return this._lSIINoFact; }
        }

        /// <summary>
        /// Si es SII, devuelve la factura de inicio
        /// </summary>
        public string _SIINumIni
        {
            get { return this._cSIINumIni; }
        }

        /// <summary>
        /// Si es SII, devuelve la factura de final
        /// </summary>
        public string _SIINumFin
        {
            get { return this._cSIINumFin; }
        }

        /// <summary>
        /// Retorna si se trata de un retenido o arrendado (Ventas).
        /// </summary>
        public bool _SIIRetArr
        {
            get { return this._lSIIRetArr; }
        }

        /// <summary>
        /// Si es SII, Identificacion
        /// </summary>
        public int _SIITeSig
        {
            get { return this._nSIITeSig; }
        }

        /// <summary>
        /// Si es SII, Historico.
        /// </summary>
        public bool _SIIHist
        {
            get { return this._lSIIHist; }
        }

        /// <summary>
        /// Si es SII, Historico en mayúsculas.
        /// </summary>
        public bool _SIIHistMayus
        {
            get { return this._lSIIHistMayus; }
        }

        /// <summary>
        /// Si es SII, Historico, estado.
        /// </summary>
        public int _SIIHistEstado
        {
            get { return this._nSIIHistEstado; }
        }

        /// <summary>
        /// Si es SII, Historico tipo de envio.
        /// </summary>
        public int _SIIHistTipEnv
        {
            get { return this._nSIIHistTipEnv; }
        }

        /// <summary>
        /// Si es SII, si es verdadero es que el tercero no tiene NIF.
        /// </summary>
        public bool _SII1FNoid
        {
            get { return this._lSII1FNoid; }
            set { this._lSII1FNoid = value; }
        }

        /// <summary>
        /// Retorna si es una factura de criterio de caja.
        /// </summary>
        public bool _Critcaja
        {
            get { return this._lCritcaja; }
        }

        /// <summary>
        /// Si es SII, obtiene la clave de tipo
        /// </summary>
        public string _SIIOriTip
        {
            get { return this._cSIIOriTip; }
        }

        /// <summary>
        /// Si es SII, obtiene el CAN
        /// </summary>
        public int _SIIOriCan
        {
            get { return this._nSIIOriCan; }
        }

        /// <summary>
        /// Si es SII, obtiene el nro. de factura origen de la rectificada.
        /// </summary>
        public string _SIIOriFra
        {
            get { return this._cSIIOriFra; }
            set { _cSIIOriFra = value; }
        }

        /// <summary>
        /// Si es SII, obtiene la fecha de expedicion de la factura origen de la rectificada
        /// </summary>
        public System.Nullable<DateTime> _SIIOriFec
        {
            get { return this._dSIIOriFec; }
        }

        /// <summary>
        /// Si es SII, obtiene la fecha de operacion de la factura origen de la rectificada
        /// </summary>
        public System.Nullable<DateTime> _SIIOriFOp
        {
            get { return this._dSIIOriFOp; }
            set { this._dSIIOriFOp = value; }
        }

        /// <summary>
        /// Si es SII, Obtiene la base
        /// </summary>
        public decimal _SIIOriBas
        {
            get { return this._nSIIOriBas; }
        }

        /// <summary>
        /// Si es SII, obtiene el IVA
        /// </summary>
        public decimal _SIIOriIVA
        {
            get { return this._nSIIOriIVA; }
        }

        /// <summary>
        /// Si es SII, obtiene el recargo
        /// </summary>
        public decimal _SIIOriRec
        {
            get { return this._nSIIOriRec; }
        }

        /// <summary>
        /// Si es SII, Obtiene el codigo del motivo
        /// </summary>
        public string _SIIOriMot
        {
            get { return this._cSIIOriMot; }
        }

        /// <summary>
        /// Si es SII, obtiene el ejercicio
        /// </summary>
        public string _SIIOriEje
        {
            get { return this._cSIIOriEje; }
        }

        /// <summary>
        /// Si es SII, devuelve si es una factura Simplificada o no
        /// </summary>
        public bool _SIIF2
        {
            get { return this._lSIIF2; }
        }

        /// <summary>
        /// Si es SII, devuelve si es una factura simplificada o no
        /// </summary>
        public bool _SIIF2Id
        {
            get { return this._lSIIF2Id; }
            set { this._lSIIF2Id = value; }
        }

        /// <summary>
        /// Retorna la fecha de registro.
        /// </summary>
        public System.Nullable<DateTime> _SIIFRegis
        {
            get { return this._FechaRegistro; }
        }

        /// <summary>
        /// Retorna el Nif de la subsucursal.
        /// </summary>
        public string _SIINifSuc
        {
            get { return this._cSIINifSuc; }
        }

        /// <summary>
        /// Retorna razón social de la subsucursal.
        /// </summary>
        public string _SIIRazSuc
        {
            get { return this._cSIIRazSuc; }
        }

        /// <summary>
        /// Retorna true si es de un tercero.
        /// </summary>
        public bool _SIITercero
        {
            get { return this._lSIITercero; }
        }

        /// <summary>
        /// Retorna el código de tercero.
        /// </summary>
        public int _TBTercero
        {
            get { return this._nTBTercero; }
        }

        /// <summary>
        /// Retorna verdadero si es un gasto.
        /// </summary>
        public bool _SIIGas
        {
            get { return this._lSIIGas; }
        }

        /// <summary>
        /// Devuelve el cliente comunitario o no
        /// </summary>
        public int _ComunitarioCliente
        {
            get { return this._nComunitarioCliente; }
        }

        /// <summary>
        /// Devuelve el proveedor comunitario o no
        /// </summary>
        public int _ComunitarioProveedor
        {
            get { return this._nComunitarioProveedor; }
        }

        /// <summary>
        /// Indica si el tipo de iva es exento.
        /// </summary>
        public bool _EsIvaExento
        {
            get { return this._lEsIvaExento; }
        }

        /// <summary>
        /// Devuelve el registro de IVA local o comunitario
        /// </summary>
        public string _TipoRegIVA
        {
            // Returns the "tipodoc" value, not the unused _cTipoRegIVA field.
            get { return this._cTipoDoc; }
        }

        /// <summary>
        /// Devuelve el número de documentos de la factura
        /// </summary>
        public int _NumeroDocumentos
        {
            get { return this._nDocs; }
        }

        /// <summary>
        /// Indica si el movimiento en el Iva que es servicios
        /// </summary>
        public bool _IVAServ
        {
            get { return this._lIvaServ; }
        }

        /// <summary>
        /// Indica si el movimiento de IVA es sujeto sin cuota
        /// </summary>
        public bool _IVASujetoCero
        {
            get { return this._lIvaSujetoCero; }
        }

        /// <summary>
        /// Devuelve si el tipo en el Iva es o no deducible.
        /// </summary>
        public bool _IVATipoDeducible
        {
            get { return this._lIvaTipoDeducible; }
        }

        /// <summary>
        /// Devuelve la operación de la factura.
        /// </summary>
        public int _Operacion
        {
            get { return this._nOperacion; }
        }

        /// <summary>
        /// Devuelve la factura asociada a la inicial
        /// </summary>
        public string _SIINumder
        {
            get { return this._cSIINumder; }
        }

        /// <summary>
        /// Devuelve el tipo de la factura.
        /// </summary>
        public int _Tipo
        {
            get { return this._nTipo; }
        }

        /// <summary>
        /// Devuelve la cuenta de la partida de inventario.
        /// </summary>
        public string _CuentaPartinve
        {
            get { return this._cCuentaPartinve; }
        }

        /// <summary>
        /// Devuelve la referencia de la partida de inventario.
        /// </summary>
        public string _ReferenciaPartinve
        {
            get { return this._cReferenciaPartinve; }
        }

        /// <summary>
        /// Devuelve la letra del país 
        /// </summary>
        public string _LetraPais
        {
            get { return this._cLetraPais; }
        }

        /// <summary>
        /// Período de la factura.
        /// </summary>
        public string _PeriodoFactura
        {
            get { return this._cPeriodo; }
            set { this._cPeriodo = value; }
        }

        /// <summary>
        /// Devuelve el tipo
        /// </summary>
        public int _IVATipo
        {
            get { return this._nIVATipo; }
        }

        /// <summary>
        /// Devuelve el tipo comunitario
        /// </summary>
        public int _IVATipoComunitari
        {
            get { return this._nIVATipoComunitari; }
        }

        public bool _Modified
        {
            get { return _lModified; }
            set { _lModified = value; }
        }

        public string _Guid_Hist
        {
            // The identifier is created lazily on first read as an upper-case GUID and is fixed
            // from then on. _Clonar does not copy it, so a clone gets its own identifier.
            get { if (string.IsNullOrWhiteSpace(this._cGuid_Hist)) { this._cGuid_Hist = Guid.NewGuid().ToString().ToUpper(); } return this._cGuid_Hist; }
        }

        public bool _EsEOS
        {
            get { return this._lEsEOS; }
            set { _lEsEOS = value; }
        }

        /// <summary>
        /// Indica si el grupo EOS es deducible.
        /// </summary>
        public bool _DeducibleEOS
        {
            get { return this._lDeducibleEOS; }
            set { this._lDeducibleEOS = value; }
        }

        /// <summary>
        /// Indica el tipo de grupo EOS.
        /// </summary>
        public int _TipoGrupoEOS
        {
            get { return this._nTipoGrupoEOS; }
            set { this._nTipoGrupoEOS = value; }
        }

        /// <summary>
        /// Indica la cuenta de grupo EOS.
        /// </summary>
        public string _CuentaEOS
        {
            get { return this._cCuentaEOS; }
            set { this._cCuentaEOS = value; }
        }
        /// <summary>
        /// Indica la clave de identificación del bien
        /// </summary>
        public string _ClaveIdBiePartinve
        {
            get { return this._cClaveIdBiePartinve; }
        }

        #region Devengos SII T5.0
        public string _SIIDevengoFraIni
        {
            get { return _cSIIDevengoFraIni.Trim(); }
        }
        public string _SIIDevengoEjerIni
        {
            get { return _cSIIDevengoEjerIni.Trim(); }
        }
        public System.Nullable<DateTime> _SIIDevengoFechaIni
        {
            get { return _dSIIDevengoFechaIni; }
        }
        public System.Nullable<DateTime> _SIIDevengoFechaOper
        {
            get { return _dSIIDevengoFechaOper; } 
        }
        public decimal _SIIDevengoBase
        {
            get { return this._nSIIDevengoBase; }
        }
        public decimal _SIIDevengoTPCIva
        {
            get { return this._nSIIDevengoTPCIva; }
        }
        public decimal _SIIDevengoCuota
        {
            get { return this._nSIIDevengoCuota; }
        }
        public decimal _SIIDevengoRecargo
        {
            get { return this._nSIIDevengoRecargo; }
        }
        #endregion Devengos SII T5.0
        /// <summary>
        /// Marca la factura como Previo.
        /// </summary>
        public bool _SIIPrevio
        {
            get { return this._lSIIPrevio; }
            set { this._lSIIPrevio = value; }
        }

        /// <summary>
        /// Devuelve el tipo de pago para la factura.
        /// </summary>
        public int _SII25Pago
        {
            get { return this._nSII25Pago; }
        }

        /// <summary>
        /// Devuelve el tipo de bien para la factura SII
        /// </summary>
        public int _SII25TBien
        {
            get { return this._nSII25TBien; }
        }

        /// <summary>
        /// Devuelve el tipo de documento
        /// </summary>
        public int _SII25TDoc
        {
            get { return this._nSII25TDoc; }
        }

        /// <summary>
        /// Devuelve el numero de protocolo
        /// </summary>
        public string _SII25Prot
        {
            get { return this._cSII25Prot.Trim(); }
        }

        /// <summary>
        /// Devuelve el numero de nota
        /// </summary>
        public string _SII25Nota
        {
            get { return this._cSII25Nota.Trim(); }
        }

        /// <summary>
        /// Devuelve la causa de factura exenta para LNV del SII.
        /// </summary>
        public string _SIIExenta
        {
            get { return this._cSIIExenta.Trim(); }
        }

        /// <summary>
        /// Indica si la factura es de recargo Equivalencia
        /// </summary>
        public bool _SIIRECM
        {
            get { return this._lSIIRECM; }
        }

        /// <summary>
        /// Indica si se aplica la prorrata.
        /// </summary>
        public bool _ProrrataAplicar
        {
            get { return this._lProAplicar; }
        }

		/// <summary>
        /// Indica si la prorrata es no deducible.
        /// </summary>
        public bool _ProrrataNoDeducible
        {
            get { return this._lProNoDeduc; }
        }

        /// <summary>
        /// Devuelve la cuota de AIEM
        /// </summary>
        public decimal _SIICuotaAIEM
        {
            get { return this._nSIICuotaAIEM; }
        }

        /// <summary>
        /// Devuelve la causa de inversión del sujeto pasivo para LNV del SII.
        /// </summary>
        public string _SIICAC
        {
            get { return this._cSIICAC.Trim(); }
        }

        /// <summary>
        /// Devuelve la cuota CAC
        /// </summary>
        public decimal _SIICuotaCAC
        {
            get { return this._nSIICuotaCAC; }
        }

        public bool _SIIExenCAC
        {
            get { return this._bSIIExenCAC; }
        }

        public bool _SIIRegSusCAC
        {
            get { return this._bSIIRegSusCAC; }
        }

        /// <summary>
        /// Indica si se trata de un IVA de bien de inversión.
        /// </summary>
        public bool _Bien_Inv
        {
            get { return this._bBien_Inv; }
        }

		/// <summary>
        /// Indica el segundo valor de prorrata no deducible.
        /// </summary>
        public bool _ProrrataNoDeducible2
        {
            get { return this._lProNoDeduc2; }
        }

        /// <summary>
        /// Indica si el IGIC es implícito.
        /// </summary>
        public bool _IGIC_Implicito
        {
            get { return this._lIgicImpli; }
        }


        /// <summary>
        /// Devuelve el tipo de operacion 303/417 del SII
        /// </summary>
        public string _SII_IVA303_417
        {
            get { return this._cSIIIVA303417.Trim(); }
            set { _cSIIIVA303417 = value;}
        }

        /// <summary>
        /// Número de documento único administrativo (DUA)
        /// </summary>
        public string _SIIDUAOri
        {
            get { return this._cSIIDUAOri.Trim(); }
        }

        /// <summary>
        /// Fecha de presentación de la DUA
        /// </summary>
        public System.Nullable<DateTime> _SIIDUAFre
        {
            get { return this._dSIIDUAFre; }
        }

        /// <summary>
        /// Número de documento único administrativo (DUA)
        /// </summary>
        public string _SIIDUA599
        {
            get { return this._cSIIDUA599.Trim(); }
        }

        /// <summary>
        /// Número de Referencia del mensaje con el que se comunicó los datos
        /// de la DUA mediante SII en caso de haberlo comunicado a la AEAT.
        /// </summary>
        public string _SIIDUACLC
        {
            get { return this._cSIIDUACLC.Trim(); }
        }

        /// <summary>
        /// Número de la Adm./aduana que despachó la DUA.
        /// </summary>
        public string _SIIDUALC
        {
            get { return this._cSIIDUALC.Trim(); }
        }

        /// <summary>
        /// Contiene el texto descriptivo de la causa, límite y justificación de la inversión del sujeto pasivo para la operación facturada.
        /// </summary>
        public string _SII412Jus
        {
            get { return this._cSII412Jus.Trim(); }
        }

        /// <summary>
        /// Fecha de la inversión del sujeto pasivo para LNV.
        /// </summary>
        public System.Nullable<DateTime> _SII412Fec
        {
            get { return this._dSII412Fec; }
        }

        /// <summary>
        /// Fecha de adquisición del bien
        /// </summary>
        public System.Nullable <DateTime> _FechaAdquisicionBien
        {
            get { return this._dFechaAdquisicionBien; }
        }

        public int _IdentificacionEntregaBienSujetaOExenta
        {
            get { return this._nIdentificacionEntregaBienSujetaOExenta; }
        }

        /// <summary>
        /// Indica si se aplica el recargo en la cliente/proveedor.
        /// </summary>
        public bool _RecargoCliPro
        {
            get { return this._lRecargoCliPro; }
        }


        public bool _SIIEnCaDep
        {
            get { return this._lSIIEnCaDep; }
            set { this._lSIIEnCaDep = value; }
        }

        #region Reconocimientos de Ingresos

        /// <summary>
        /// Devuelve el porcentaje real
        /// </summary>
        public decimal _Por_Real
        {
            get { return _nPor_Real; }
            set { _nPor_Real = value; }
        }

        #endregion Reconocimientos de Ingresos

        #endregion Propiedades publicas

        #region Constructors & Destructor

        /// <summary>
        /// Constructor de la clase.
        /// </summary>
        public DatosIVABase()
        {
        }

        /// <summary>
        /// Builds the entry from one database row. Columns missing from the row leave their
        /// defaults: 0, false, an empty string or null. Each column is looked up first with a "_"
        /// prefix.
        /// </summary>
        public DatosIVABase(LibroBase toLibro, InformacionModelos teOrigen, DataRow tdrRegistro)
        {
            // Returning early leaves an empty entry with _oLibro null. Any later call that reaches
            // CausaOperacionNoSujeta on such an instance would throw.
            if (tdrRegistro == null || toLibro == null)
            {
                return;
            }

            this._oLibro = toLibro;
            this._eOrigen = teOrigen;
            this._cEmpresa = ConvertToString(tdrRegistro, "empresa");
            this._Ejercicio = ConvertToInt32(tdrRegistro, "ejercicio");
            this._cTipoIVA = ConvertToString(tdrRegistro, "tipo_iva");
            this._nPorcenIVA = ConvertToDecimal(tdrRegistro, "porcen_iva");
            this._nPorcenRec = ConvertToDecimal(tdrRegistro, "porcen_rec");
            this._lComunitario = ConvertToBoolean(tdrRegistro, "comunitario");
            this._nComunitarioCliente = ConvertToInt32(tdrRegistro, "comunitario_c");
            this._nComunitarioProveedor = ConvertToInt32(tdrRegistro, "comunitario_pro");
            this._lEsIvaExento = ConvertToBoolean(tdrRegistro, "ivaexen");
            this._lIvaServ = ConvertToBoolean(tdrRegistro, "iva_serv");
            this._lIvaSujetoCero = ConvertToBoolean(tdrRegistro, "iva_cero");
            this._lIvaTipoDeducible = ConvertToBoolean(tdrRegistro, "iva_dedu");
            this._lIgicImpli = ConvertToBoolean(tdrRegistro, "igic_impli");
            this._lRecargoCliPro = ConvertToBoolean(tdrRegistro, "recargo_clipro");

            this._nOperacion = ConvertToInt32(tdrRegistro, "operacion");
            this._nTipo = ConvertToInt32(tdrRegistro, "tipo");
            this._cTipoDoc = ConvertToString(tdrRegistro, "tipodoc");
            this._Asiento = ConvertToInt32(tdrRegistro, "asiento");
            this._Factura = ConvertToString(tdrRegistro, "factura");
            this._FechaExpedicion = ConvertToDateTimeNull(tdrRegistro, "fecha");
            this._FechaOperacion = ConvertToDateTimeNull(tdrRegistro, "fechaoper");
            this._FechaAsiento = ConvertToDateTimeNull(tdrRegistro, "fecha_asi");
            this._FechaCreacion = ConvertToDateTimeNull(tdrRegistro, "created");
            this._FechaEnvio = ConvertToDateTimeNull(tdrRegistro, "fecha_envio");

            this._PeriodoFactura = ConvertToString(tdrRegistro, "siiperiod");
            this._Codigo = ConvertToString(tdrRegistro, "cuenta");

            NombreRazonSocial(tdrRegistro, toLibro);
            this._Base = ConvertToDecimal(tdrRegistro, "bimpo");
            this._IVA = ConvertToDecimal(tdrRegistro, "iva");
            this._Recargo = ConvertToDecimal(tdrRegistro, "recargo");
            this._IdentificacionFactura = ConvertToString(tdrRegistro, "guid_id");
            int nIdFiscal = ConvertToInt32(tdrRegistro, "idfiscal"); //TipoIdentificacionFiscal
            // An "idfiscal" value the enum does not define, including a missing column that reads
            // as 0 when 0 is undefined, is loaded as NIF. That in turn enables NIF normalisation
            // in RevisarInformacion.
            if (Enum.IsDefined(typeof(TipoIdentificacionFiscal), nIdFiscal)) { this._TipoIdentificacion = (TipoIdentificacionFiscal)nIdFiscal; }
            else { this._TipoIdentificacion = TipoIdentificacionFiscal.NIF; }

            // The operation number is also used as the insurance-entry operation type. Undefined
            // values map to Op0.
            if (Enum.IsDefined(typeof(TipoOperacionAsientosSeguros), this._nOperacion)) { this._TipoOperacionAsientoSeguros = (TipoOperacionAsientosSeguros)this._nOperacion; }
            else { this._TipoOperacionAsientoSeguros = TipoOperacionAsientosSeguros.Op0; }

            this._cLetraPais = ConvertToString(tdrRegistro, "letra_pais");
            this._Contado = ConvertToBoolean(tdrRegistro, "contado");

            // The tax ID is padded or cut to the book's NIF width and then trimmed.
            // RevisarInformacion may reformat it again at the end of the constructor.
            this._NIF = toLibro._FormatoString(ConvertToString(tdrRegistro, "cif"), toLibro._nAnchoNif, false).Trim();
            this._DireccionOperador = ConvertToString(tdrRegistro, "direccion");
            // When base, VAT and surcharge all sum to zero but the row has a nonzero "importe",
            // that stored amount is kept. Otherwise the amount is the sum of the three. For
            // example, with base 100, VAT 21 and surcharge 5.2, the amount is 126.2.
            if ((this._Base + this._IVA + this._Recargo) == (decimal)0.0 && ConvertToDecimal(tdrRegistro, "importe") != (decimal)0.0)
            {
                this._Importe = ConvertToDecimal(tdrRegistro, "importe");
            }
            else
            {
                this._Importe = this._Base + this._IVA + this._Recargo;
            }
            this._Incidencia = ConvertToString(tdrRegistro, "incidencia");
            string tcModClave = ConvertToString(tdrRegistro, "modclave");
            if (!string.IsNullOrWhiteSpace(tcModClave))
            {
                // A non-empty "modclave" that is not numeric throws here. A numeric value that the
                // TipoCompraClave enum does not define falls back to CompraBienesCorrientes.
                int nModClave = Convert.ToInt32(tcModClave);
                if (Enum.IsDefined(typeof(TipoCompraClave), nModClave)) { this._ModClave = (TipoCompraClave)nModClave; }
                else { this._ModClave = TipoCompraClave.CompraBienesCorrientes; }
            }
            else { this._ModClave = TipoCompraClave.CompraBienesCorrientes; }

            this._Orden = ConvertToInt32(tdrRegistro, "orden");
            this._IVADeducible = ConvertToDecimal(tdrRegistro, "ivadeduc");
            this._IVANoDeducible = ConvertToDecimal(tdrRegistro, "ivanodeduc");

            this._lProAplicar = ConvertToBoolean(tdrRegistro, "proaplicar");
            this._lProNoDeduc = ConvertToBoolean(tdrRegistro, "pronodeduc");
            this._lProNoDeduc2 = ConvertToBoolean(tdrRegistro, "pronodeduc2");
            this._cCuentaPartinve = ConvertToString(tdrRegistro, "cuenta_partinve");
            this._cReferenciaPartinve = ConvertToString(tdrRegistro, "referencia_partinve");
            this._FechaPartidaInventario = ConvertToDateTimeNull(tdrRegistro, "fecha_partinve");
            this._IdentificacionBien = ConvertToString(tdrRegistro, "idbien");
            this._FechaInicio = ConvertToDateTimeNull(tdrRegistro, "fecha_inicio");
            this._ProrrataAnualDefinitiva = ConvertToDecimal(tdrRegistro, "porcen_pro");
            this._RegularizacionAnualDeduccion = ConvertToDecimal(tdrRegistro, "reganuded");
            this._ProrrataAnoInicio = ConvertToDecimal(tdrRegistro, "porcen_pro_ini");
            this._IdentificacionEntrega = ConvertToString(tdrRegistro, "identrega");
            this._FechaEntregaBien = ConvertToDateTimeNull(tdrRegistro, "entrega");
            this._RegularizacionDeduccionEfectuada = ConvertToDecimal(tdrRegistro, "regdedefe");

			#region Inversion del sujeto pasivo
            this._DescripcionBien = ConvertToString(tdrRegistro, "siidoides");
            this._OtrasFacturasDocumentacion = ConvertToString(tdrRegistro, "siidoidoc");

            this._ReferenciaCatastral = ConvertToString(tdrRegistro, "refcatastral");

            this._lSIIRetArr = ConvertToBoolean(tdrRegistro, "siiretarr");

            this._nIVATipo = ConvertToInt32(tdrRegistro, "iva_tipo");
            this._nIVATipoComunitari = ConvertToInt32(tdrRegistro, "ivatipocomunitari");

            this._lEsEOS = ConvertToBoolean(tdrRegistro, "eseos");
            this._nTipoGrupoEOS = ConvertToInt32(tdrRegistro, "tipogrupoeos");
            this._lDeducibleEOS = ConvertToBoolean(tdrRegistro, "deducibleeos");
            this._cCuentaEOS = ConvertToString(tdrRegistro, "cuentaeos");

            this._cClaveIdBiePartinve = ConvertToString(tdrRegistro, "claveidbie_partinve");
			this._nPor_Real = ConvertToDecimal(tdrRegistro, "por_real");

            // Order matters here. The SII data read the exempt flag, the VAT percentage, the
            // community-client value and the operation number loaded above, to derive the
            // non-subject cause.
            this.DatosSII(toLibro, teOrigen, tdrRegistro);
            this.DatosRECC(toLibro, teOrigen, tdrRegistro);

            // The book may overwrite any value loaded above with its own assignments, because this
            // call runs after every direct read from the row.
            toLibro._AsignarValores(this, tdrRegistro);

            // An entry starts selected only when its AEAT state is 0 or Rechazada. This must run
            // after _AsignarValores, which may set that state.
            this._Seleccion = ((int)this._EstadoAEAT == 0 || this._EstadoAEAT == EstadoAEATModelos.Rechazada);

            // Controlo los datos para evitar errores al generar.
            this.RevisarInformacion();
            #endregion Inversion del sujeto pasivo

        }

        /// <summary>
        /// Carga los datos del SII
        /// </summary>
        /// <param name="toLibro">Libro donde están los movimientos de IVA</param>
        /// <param name="teOrigen">Origen de los movimientos</param>
        /// <param name="tdrRegistro">Datos del movimiento de IVA</param>
        protected void DatosSII(LibroBase toLibro, InformacionModelos teOrigen, DataRow tdrRegistro)
        {

            this._nSIIEstado = ConvertToInt32(tdrRegistro, "siiestado");
            this._nSIITipEnv = ConvertToInt32(tdrRegistro, "siitipenv");
            this._NumeroFacturaExpedicion = ConvertToString(tdrRegistro, "siiframod");

            this._cSIINumder = ConvertToString(tdrRegistro, "siinumder");
            this._Autorizacion = ConvertToString(tdrRegistro, "siiautoriz");

            this._CausaOperacionSujeta = ConvertToInt32(tdrRegistro, "siicasuex");
            this._CausaOperacionSujetaCanarias = ConvertToInt32(tdrRegistro, "siicaseca");
            this._cSIIExenta = ConvertToString(tdrRegistro, "siiexenta");

            this._lSIIHist = ConvertToBoolean(tdrRegistro, "siihist");
            this._lSIIHistMayus = ConvertToBoolean(tdrRegistro, "siihistmayus");
            this._nSIIHistEstado = ConvertToInt32(tdrRegistro, "siihistestado");
            this._nSIIHistTipEnv = ConvertToInt32(tdrRegistro, "siihisttipenv");
            this._lSII1FNoid = ConvertToBoolean(tdrRegistro, "siif1noid");

            CausaOperacionNoSujeta(tdrRegistro);

            this._cSIINumIni = ConvertToString(tdrRegistro, "siinumini");
            this._cSIINumFin = ConvertToString(tdrRegistro, "siinumfin");
            this._lSIITransf = ConvertToBoolean(tdrRegistro, "siitransf");
            this._lSIINoFact = ConvertToBoolean(tdrRegistro, "siinofact");
            this._nSIITeSig = ConvertToInt32(tdrRegistro, "siitesig");

            this._cSIIOriTip = ConvertToString(tdrRegistro, "siioritip");
            this._cSIIOriMot = ConvertToString(tdrRegistro, "siiorimot");
            this._cSIIOriEje = ConvertToString(tdrRegistro, "siiorieje");
            this._nSIIOriCan = ConvertToInt32(tdrRegistro, "siiorican");
            this._cSIIOriFra = ConvertToString(tdrRegistro, "siiorifra");
            this._nSIIOriBas = ConvertToDecimal(tdrRegistro, "siioribas");
            this._nSIIOriIVA = ConvertToDecimal(tdrRegistro, "siioriiva");
            this._nSIIOriRec = ConvertToDecimal(tdrRegistro, "siiorirec");
            this._dSIIOriFec = ConvertToDateTimeNull(tdrRegistro, "siiorifec");
            this._dSIIOriFOp = ConvertToDateTimeNull(tdrRegistro, "siiorifop");

            this._cSIIDevengoFraIni = ConvertToString(tdrRegistro, "siidevfra");
            this._cSIIDevengoEjerIni = ConvertToString(tdrRegistro, "siideveje");
            this._dSIIDevengoFechaIni = ConvertToDateTimeNull(tdrRegistro, "siidevfec");
            this._dSIIDevengoFechaOper = ConvertToDateTimeNull(tdrRegistro, "siidevfop");
            this._nSIIDevengoBase = ConvertToDecimal(tdrRegistro, "siidevbas");
            this._nSIIDevengoCuota = ConvertToDecimal(tdrRegistro, "siidevcuo");
            this._nSIIDevengoRecargo = ConvertToDecimal(tdrRegistro, "siidevrec");
            this._nSIIDevengoTPCIva = ConvertToDecimal(tdrRegistro, "siidevtpc");

            this._lSIIPrevio = ConvertToBoolean(tdrRegistro, "siiprevio");
            this._nSII25Pago = ConvertToInt32(tdrRegistro, "sii25pago");
            this._nSII25TBien = ConvertToInt32(tdrRegistro, "sii25tbien");
            this._nSII25TDoc = ConvertToInt32(tdrRegistro, "sii25tdoc");
            this._cSII25Prot = ConvertToString(tdrRegistro, "sii25prot");
            this._cSII25Nota = ConvertToString(tdrRegistro, "sii25nota");

            this._dSIIDUAFre = ConvertToDateTimeNull(tdrRegistro, "siiduafre");
            this._cSIIDUAOri = ConvertToString(tdrRegistro, "siiduaori");
            this._cSIIDUA599 = ConvertToString(tdrRegistro, "siidua599");
            this._cSIIDUACLC = ConvertToString(tdrRegistro, "siiduaclc");
            this._cSIIDUALC = ConvertToString(tdrRegistro, "siidualc");
            this._cSII412Jus = ConvertToString(tdrRegistro, "sii412jus");
            this._dSII412Fec = ConvertToDateTimeNull(tdrRegistro, "sii412fec");

            this._dFechaAdquisicionBien = ConvertToDateTimeNull(tdrRegistro, "adquisicion");

            this._nIdentificacionEntregaBienSujetaOExenta = ConvertToInt32(tdrRegistro, "sujexenta");

            // "siiretarr" was already read in the constructor. It is read again here, giving the
            // same value.
            this._lSIIRetArr = ConvertToBoolean(tdrRegistro, "siiretarr");

            _lSIIF2 = ConvertToBoolean(tdrRegistro, "siif2");
            _lSIIF2Id = ConvertToBoolean(tdrRegistro, "siif2id");
            // A width of 0 is passed to _FormatoString for the branch name and branch NIF. The
            // result is then trimmed.
            this._cSIIRazSuc = toLibro._FormatoString(ConvertToString(tdrRegistro, "siirazsuc"), 0, false).Trim();
            this._cSIINifSuc = toLibro._FormatoString(ConvertToString(tdrRegistro, "siinifsuc"), 0, false).Trim();

            this._FechaRegistro = ConvertToDateTimeNull(tdrRegistro, "siifregis");
            this._MotivoRegistro = ConvertToString(tdrRegistro, "siidregis");
            this._PlazoOperacion = ConvertToInt32(tdrRegistro, "siidoipla");
            this._ClaveDeclarado = ConvertToInt32(tdrRegistro, "siidoidec");
            this._TipoOperacionIntra = ConvertToInt32(tdrRegistro, "siidoiope");
            this._DescripcionOperacion = ConvertToString(tdrRegistro, "siidescope");
            this._lSIITercero = ConvertToBoolean(tdrRegistro, "siitercero");
            this._nTBTercero = ConvertToInt32(tdrRegistro, "tbtercero");
            this._lSIIGas = ConvertToBoolean(tdrRegistro, "siigas");
            this._lSIIRECM = ConvertToBoolean(tdrRegistro, "siirecm");

            this._nSIICuotaAIEM = ConvertToDecimal(tdrRegistro, "siicuotaaiem");
            this._cSIICAC = ConvertToString(tdrRegistro, "siicac");
            this._nSIICuotaCAC = ConvertToDecimal(tdrRegistro, "siicuotacac");

            this._bSIIExenCAC = ConvertToBoolean(tdrRegistro, "siiexencac");
            this._bSIIRegSusCAC = ConvertToBoolean(tdrRegistro, "siiregsuscac");

            this._bBien_Inv = ConvertToBoolean(tdrRegistro, "bien_inv");

            int rec = ConvertToInt32(tdrRegistro, "siirectdat");
            // Stores the description of the enum value, not its number. A "siirectdat" value the
            // enum does not define is stored as the NoRectificativa description.
            if (Enum.IsDefined(typeof(TipoFacturaRectificativaDatos), rec)) { this._TipoFacturaRectificativaDatos = FUNCTIONS._GetEnumDescription((TipoFacturaRectificativaDatos)rec); }
            else { this._TipoFacturaRectificativaDatos = FUNCTIONS._GetEnumDescription(TipoFacturaRectificativaDatos.NoRectificativa); }
            this._lSIIEnCaDep = ConvertToBoolean(tdrRegistro, "siiencadep");
        }

        /// <summary>
        /// Carga los datos de Reconocimientos de Ingresos
        /// </summary>
        /// <param name="toLibro">Libro donde están los movimientos de IVA</param>
        /// <param name="teOrigen">Origen de los movimientos</param>
        /// <param name="tdrRegistro">Datos del movimiento de IVA</param>
        protected void DatosRECC(LibroBase toLibro, InformacionModelos teOrigen, DataRow tdrRegistro)
        {

            //Reconocimientos de Ingresos
            this._lCritcaja = ConvertToBoolean(tdrRegistro, "critcaja");

            // The cash-basis recognition fields are read only when the row's table has both
            // "ejerciciorecc" and "mediorecc". Without them, the order value loaded by the
            // constructor is kept. With them, "Orden" is read again and overwrites that value.
            if (ExisteColumna(tdrRegistro.Table, "ejerciciorecc") && ExisteColumna(tdrRegistro.Table, "mediorecc"))
            {
                this._Orden = ConvertToInt32(tdrRegistro, "Orden");
                this._ImporteRECC = ConvertToDecimal(tdrRegistro, "ImporteRECC");
                this._FechaRECC = ConvertToDateTimeNull(tdrRegistro, "FechaRECC");
                this._EjercicioRECC = ConvertToString(tdrRegistro, "EjercicioRECC");
                this._MedioRECC = ConvertToString(tdrRegistro, "MedioRECC");
                this._CuentaODescripcionMedioRECC = ConvertToString(tdrRegistro, "CuentaODescripcionMedioRECC");
            }
            else
            {
                return;
            }

        }

        protected bool ExisteColumna(DataTable tdtDatatable, string tcColumnName)
        {
            return tdtDatatable.Columns.Contains(tcColumnName);
        }
        /// <summary>
        /// Comprueba si existe la columna; si existe con el prefijo "_" devuelve ese nombre.
        /// </summary>
        /// <param name="tdtDatatable"></param>
        /// <param name="tcColumnName"></param>
        /// <returns></returns>
        protected bool ExisteColumna(DataTable tdtDatatable, ref string tcColumnName)
        {
            // If the table has the column with a leading underscore (for example "_fecha" for
            // "fecha"), that name wins. It is written back through ref, so the caller reads the
            // underscored column instead.
            String tcColumnName2 = "_" + tcColumnName.Trim();
            if (tdtDatatable.Columns.Contains(tcColumnName2))
            {
                tcColumnName = tcColumnName2;
            }
            else
            {
                // This line has no effect on the result. The return below repeats the same check
                // on the unchanged name.
                tdtDatatable.Columns.Contains(tcColumnName);
            }
            // The lookup uses Columns.Contains, which ignores case, so "Orden" and "orden" refer
            // to the same column.
            return tdtDatatable.Columns.Contains(tcColumnName);
        }

        protected bool ConvertToBoolean(DataRow tdrDataRow, string tcColumnName)
        {
            bool toRetorno = false;

            if (ExisteColumna(tdrDataRow.Table, ref tcColumnName))
            {
                // A missing column or a DBNull value gives false. Any other value goes through
                // Convert.ToBoolean and throws if it cannot be converted.
                if (tdrDataRow[tcColumnName] != DBNull.Value) { toRetorno = Convert.ToBoolean(tdrDataRow[tcColumnName]); }
            }

            return toRetorno;
        }

        protected string ConvertToString(DataRow tdrDataRow, string tcColumnName)
        {
            string toRetorno = string.Empty;

            if (ExisteColumna(tdrDataRow.Table, ref tcColumnName))
            {
                // A DBNull value becomes an empty string, because Convert.ToString returns
                // String.Empty for DBNull. A missing column also gives an empty string, so callers
                // never receive null.
                toRetorno = Convert.ToString(tdrDataRow[tcColumnName]);
            }

            return toRetorno;
        }

        protected DateTime? ConvertToDateTimeNull(DataRow tdrDataRow, string tcColumnName)
        {
            DateTime? toRetorno = null;

            if (ExisteColumna(tdrDataRow.Table, ref tcColumnName))
            {
                // A missing column, DBNull or an empty text value all give null. Any other value
                // must be convertible to a date, or Convert.ToDateTime throws.
                if (tdrDataRow[tcColumnName] != DBNull.Value && Convert.ToString(tdrDataRow[tcColumnName])!="") { toRetorno = Convert.ToDateTime(tdrDataRow[tcColumnName]); }
            }

            return toRetorno;
        }

        protected decimal ConvertToDecimal(DataRow tdrDataRow, string tcColumnName)
        {
            decimal toRetorno = 0M;
            if (ExisteColumna(tdrDataRow.Table, ref tcColumnName))
            {
                // A missing column or DBNull gives 0. A non-numeric value throws.
                if (tdrDataRow[tcColumnName] != DBNull.Value) { toRetorno = Convert.ToDecimal(tdrDataRow[tcColumnName]); }
            }

            return toRetorno;
        }

        protected int ConvertToInt32(DataRow tdrDataRow, string tcColumnName)
        {
            int toRetorno = 0;

            if (ExisteColumna(tdrDataRow.Table, ref tcColumnName))
            {
                // A missing column or DBNull gives 0. A non-integral value is rounded by
                // Convert.ToInt32 (for example 2.5 becomes 2 and 3.5 becomes 4). A value outside
                // the Int32 range throws.
                if (tdrDataRow[tcColumnName] != DBNull.Value) { toRetorno = Convert.ToInt32(tdrDataRow[tcColumnName]); }
            }

            return toRetorno;
        }

        private void CausaOperacionNoSujeta(DataRow tdrRegistro)
        {
            // _oLibro must already be assigned before this runs, because the model checks below
            // dereference it. The constructor sets it before calling DatosSII.
            this._CausaOperacionNoSujeta = ConvertToInt32(tdrRegistro, "siicanosu");
            //Parece ser que en el SII hay un registro con un valor 32, que ya no existe en la ultima versión documentada,
            //el valor por defecto es 1.
            if (_oLibro._ModeloFiscalLibros._Modelo == "SII" && this._CausaOperacionNoSujeta > 0 && !Enum.IsDefined(typeof(CausaOperacionNoSujetaModelos), this._CausaOperacionNoSujeta))
            {
                this._CausaOperacionNoSujeta = 2;
            }
            if (this._oLibro._ModeloFiscalLibros._Modelo == "140" || this._oLibro._ModeloFiscalLibros._Modelo == "240")
            {
                // For models "140" and "240", a cause is derived only when several conditions all
                // hold: neither a subject nor a non-subject cause was loaded, the VAT type is
                // exempt, the VAT percentage is positive, the community-client value is 2, and the
                // operation lies in the range 32 to 35 inclusive. Both cause values must already
                // be set by this point, which is why DatosSII reads "siicasuex" first.
                if (this._CausaOperacionNoSujeta == 0 && this._CausaOperacionSujeta==0
                    && this._EsIvaExento && this._PorcenIVA>0M && this._ComunitarioCliente == 2
                    && this._Operacion >= 32 && this._Operacion <= 35
                    )
                {
                    if (this._Operacion != 33)
                    {
                        //Op 32, 34 y 35, solo es para bienes
                        this._CausaOperacionNoSujeta = 4;
                    }
                    else
                    {
                        // Inside this else branch the operation is always 33, so the condition
                        // always holds and the cause is always set to 4. In practice every
                        // operation from 32 to 35 gets cause 4 once the outer conditions are met.
                        if (this._lSII1FNoid || this._Operacion == 33) { this._CausaOperacionNoSujeta = 4; }
                    }
                }
            }
        }

        /// <summary>
        /// Normalises the loaded tax ID so that later generation does not fail on a badly formatted
        /// NIF.
        /// </summary>
        private void RevisarInformacion()
        {
            string tcValor = this._NIF.Trim();
            // Only a non-blank ID of type NIF is reformatted. The result replaces _NIF only when
            // _ValidarNIF accepts it, so an invalid ID keeps the padded and trimmed value from the
            // row.
            if (this._TipoIdentificacion == TipoIdentificacionFiscal.NIF && !string.IsNullOrWhiteSpace(tcValor))
            {
                tcValor = FUNCTIONS._FormatoStringModelosNIF(tcValor);
                if (FUNCTIONS._ValidarNIF(ref tcValor, tcValor, false, true))
                {
                    this._NIF = tcValor;
                }

            }
        }

        #endregion Constructors & Destructor

        #region Métodos privados
        /// <summary>
        /// Asigna el nombre o razón social a partir de los datos del registro
        /// </summary>
        /// <param name="tdtDataRow"></param>
        /// <param name="toLibro"></param>
        /// <returns></returns>
        private void NombreRazonSocial(DataRow tdtDataRow, LibroBase toLibro)
        {
            string tcRetorno = string.Empty;
            // When the company uses its trade name, "nombre2" is tried first. A blank trade name
            // falls back to "nombre".
            if (EW_GLOBAL._Empresa._UtilizarRazonComercial)
            {
                tcRetorno = this.ConvertToString(tdtDataRow, "nombre2");
            }
            if (string.IsNullOrWhiteSpace(tcRetorno))
            {
                tcRetorno = this.ConvertToString(tdtDataRow, "nombre");
            }
            // The name is sized to the book's width for names and is not trimmed, unlike the tax
            // ID.
            this._NombreRazonSocial = toLibro._FormatoString(tcRetorno, toLibro._nAnchoNombre2, false);

        }

        private void Clonar_DatosRECC(DatosIVABase toDatosIVABase)
        {
            //Datos ReconocimientosIngresos
            this._lCritcaja = toDatosIVABase._Critcaja;
            this._Orden = toDatosIVABase._Orden;
            this._ImporteRECC = toDatosIVABase._ImporteRECC;
            this._FechaRECC = toDatosIVABase._FechaRECC;
            this._EjercicioRECC = toDatosIVABase._EjercicioRECC;
            this._MedioRECC = toDatosIVABase._MedioRECC;
            this._CuentaODescripcionMedioRECC = toDatosIVABase._CuentaODescripcionMedioRECC;

        }

        private void Clonar_DatosSII(DatosIVABase toDatosIVABase)
        {
            //Datos SII
            this._nSIIEstado = toDatosIVABase._SIIEstado;
            this._nSIITipEnv = toDatosIVABase._SIITipEnv;
            this._NumeroFacturaExpedicion = toDatosIVABase._NumeroFacturaExpedicion;
            this._cSIINumder = toDatosIVABase._SIINumder;
            this._Autorizacion = toDatosIVABase._Autorizacion;
            this._CausaOperacionSujeta = toDatosIVABase._CausaOperacionSujeta;
            this._CausaOperacionNoSujeta = toDatosIVABase._CausaOperacionNoSujeta;
            this._CausaOperacionSujetaCanarias = toDatosIVABase._CausaOperacionSujetaCanarias;
            this._cSIIExenta = toDatosIVABase._SIIExenta;

            this._lSIIHist = toDatosIVABase._SIIHist;
            this._lSIIHistMayus = toDatosIVABase._SIIHistMayus;
            this._nSIIHistEstado = toDatosIVABase._SIIHistEstado;
            this._nSIIHistTipEnv = toDatosIVABase._SIIHistTipEnv;
            this._lSII1FNoid = toDatosIVABase._SII1FNoid;
            this._cSIINumIni = toDatosIVABase._SIINumIni;
            this._cSIINumFin = toDatosIVABase._SIINumFin;
            this._lSIITransf = toDatosIVABase._SIITransf;
            this._lSIINoFact = toDatosIVABase._SIINoFact;
            this._nSIITeSig = toDatosIVABase._SIITeSig;

            this._cSIIOriTip = toDatosIVABase._SIIOriTip;
            this._cSIIOriMot = toDatosIVABase._SIIOriMot;
            this._cSIIOriEje = toDatosIVABase._SIIOriEje;
            this._nSIIOriCan = toDatosIVABase._SIIOriCan;
            this._cSIIOriFra = toDatosIVABase._SIIOriFra;
            this._nSIIOriBas = toDatosIVABase._SIIOriBas;
            this._nSIIOriIVA = toDatosIVABase._SIIOriIVA;
            this._nSIIOriRec = toDatosIVABase._SIIOriRec;
            this._dSIIOriFec = toDatosIVABase._SIIOriFec;
            this._dSIIOriFOp = toDatosIVABase._SIIOriFOp;

            // Copied through getters that trim, so any padding is lost in the clone.
            this._cSIIDevengoFraIni = toDatosIVABase._SIIDevengoFraIni;
            this._cSIIDevengoEjerIni = toDatosIVABase._SIIDevengoEjerIni;
            this._dSIIDevengoFechaIni = toDatosIVABase._SIIDevengoFechaIni;
            this._dSIIDevengoFechaOper = toDatosIVABase._SIIDevengoFechaOper;
            this._nSIIDevengoBase = toDatosIVABase._SIIDevengoBase;
            this._nSIIDevengoCuota = toDatosIVABase._SIIDevengoCuota;
            this._nSIIDevengoRecargo = toDatosIVABase._SIIDevengoRecargo;
            this._nSIIDevengoTPCIva = toDatosIVABase._SIIDevengoTPCIva;

            this._lSIIPrevio = toDatosIVABase._SIIPrevio;
            this._nSII25Pago = toDatosIVABase._SII25Pago;
            this._nSII25TBien = toDatosIVABase._SII25TBien;
            this._nSII25TDoc = toDatosIVABase._SII25TDoc;
            this._cSII25Prot = toDatosIVABase._SII25Prot;
            this._cSII25Nota = toDatosIVABase._SII25Nota;

            this._dSIIDUAFre = toDatosIVABase._SIIDUAFre;
            this._cSIIDUAOri = toDatosIVABase._SIIDUAOri;
            this._cSIIDUA599 = toDatosIVABase._SIIDUA599;
            this._cSIIDUACLC = toDatosIVABase._SIIDUACLC;
            this._cSIIDUALC = toDatosIVABase._SIIDUALC;
            this._cSII412Jus = toDatosIVABase._SII412Jus;
            this._dSII412Fec = toDatosIVABase._SII412Fec;

            this._dFechaAdquisicionBien = toDatosIVABase._FechaAdquisicionBien;

            this._nIdentificacionEntregaBienSujetaOExenta = toDatosIVABase._IdentificacionEntregaBienSujetaOExenta;
            this._lSIIRetArr = toDatosIVABase._SIIRetArr;

            this._lSIIF2 = toDatosIVABase._SIIF2;
            this._lSIIF2Id = toDatosIVABase._SIIF2Id;

            this._FechaRegistro = toDatosIVABase._FechaRegistro;
            this._MotivoRegistro = toDatosIVABase._MotivoRegistro;
            this._cSIIRazSuc = toDatosIVABase._SIIRazSuc;
            this._cSIINifSuc = toDatosIVABase._SIINifSuc;
            this._PlazoOperacion = toDatosIVABase._PlazoOperacion;
            this._ClaveDeclarado = toDatosIVABase._ClaveDeclarado;
            this._TipoOperacionIntra = toDatosIVABase._TipoOperacionIntra;
            this._DescripcionOperacion = toDatosIVABase._DescripcionOperacion;
            this._lSIITercero = toDatosIVABase._SIITercero;
            this._nTBTercero = toDatosIVABase._TBTercero;
            this._lSIIGas = toDatosIVABase._SIIGas;

            this._lSIIRECM = toDatosIVABase._SIIRECM;
            this._lSIIEnCaDep = toDatosIVABase._SIIEnCaDep;

            this._cSIIIVA303417 = toDatosIVABase._SII_IVA303_417;
        }

        #endregion

        #region Métodos públicos

        /// <summary>
        /// Clona los datos de un objeto de la clase
        /// DatosIVABase a otro a partir de la referencia recibida.
        /// </summary>
        /// <param name="toDatosIVABase">
        /// Referencia a la instancia a partir de la cual
        /// se clonarán los campos.
        /// </param>
        public void _Clonar(DatosIVABase toDatosIVABase)
        {
            this._oLibro = toDatosIVABase._oLibro;
            this._eOrigen = toDatosIVABase._Origen;
            this._cEmpresa = toDatosIVABase._Empresa;
            this._Ejercicio = toDatosIVABase._Ejercicio;
            this._cTipoIVA = toDatosIVABase._TipoIVA;
            this._nPorcenIVA = toDatosIVABase._PorcenIVA;
            this._nPorcenRec = toDatosIVABase._PorcenRec;
            this._lComunitario = toDatosIVABase._Comunitario;
            this._nComunitarioCliente = toDatosIVABase._ComunitarioCliente;
            this._nComunitarioProveedor = toDatosIVABase._ComunitarioProveedor;
            this._lEsIvaExento = toDatosIVABase._EsIvaExento;
            this._lProAplicar = toDatosIVABase._ProrrataAplicar;
            this._lProNoDeduc = toDatosIVABase._ProrrataNoDeducible;
            this._lProNoDeduc2 = toDatosIVABase._ProrrataNoDeducible2;
            this._lIvaServ = toDatosIVABase._IVAServ;
            this._lIvaSujetoCero = toDatosIVABase._IVASujetoCero;
            this._lIvaTipoDeducible = toDatosIVABase._IVATipoDeducible;
            this._lIgicImpli = toDatosIVABase._IGIC_Implicito;

            this._nOperacion = toDatosIVABase._Operacion;
            this._nTipo = toDatosIVABase._Tipo;
            // Reads the "tipodoc" field through _TipoRegIVA, not the inherited _TipoDocumento
            // property.
            this._cTipoDoc = toDatosIVABase._TipoRegIVA;
            this._Asiento = toDatosIVABase._Asiento;
            this._Factura = toDatosIVABase._Factura;
            this._FechaExpedicion = toDatosIVABase._FechaExpedicion;
            this._FechaOperacion = toDatosIVABase._FechaOperacion;
            this._FechaAsiento = toDatosIVABase._FechaAsiento;
            this._FechaCreacion = toDatosIVABase._FechaCreacion;
            this._FechaEnvio = toDatosIVABase._FechaEnvio;

            this._Codigo = toDatosIVABase._Codigo;
            this._NombreRazonSocial = toDatosIVABase._NombreRazonSocial;
            this._Base = toDatosIVABase._Base;
            this._IVA = toDatosIVABase._IVA;
            this._Recargo = toDatosIVABase._Recargo;
            this._IdentificacionFactura = toDatosIVABase._IdentificacionFactura;
            this._TipoIdentificacion = toDatosIVABase._TipoIdentificacion;
            this._cLetraPais = toDatosIVABase._LetraPais;
            this._Contado = toDatosIVABase._Contado;

            this._NIF = toDatosIVABase._NIF;
            this._DireccionOperador = toDatosIVABase._DireccionOperador;
            this._Importe = toDatosIVABase._Importe;
            this._Incidencia = toDatosIVABase._Incidencia;
            this._ModClave = toDatosIVABase._ModClave;
            this._Orden = toDatosIVABase._Orden;
            this._IVADeducible = toDatosIVABase._IVADeducible;
            this._IVANoDeducible = toDatosIVABase._IVANoDeducible;
            this._lSIIRetArr = toDatosIVABase._SIIRetArr;
            this._nIVATipo = toDatosIVABase._IVATipo;
            this._nIVATipoComunitari = toDatosIVABase._IVATipoComunitari;
            this._lRecargoCliPro = toDatosIVABase._RecargoCliPro;

            this._cCuentaPartinve = toDatosIVABase._CuentaPartinve;
            this._cReferenciaPartinve = toDatosIVABase._ReferenciaPartinve;
            this._FechaPartidaInventario = toDatosIVABase._FechaPartidaInventario;
            this._IdentificacionBien = toDatosIVABase._IdentificacionBien;
            this._FechaInicio = toDatosIVABase._FechaInicio;
            this._ProrrataAnualDefinitiva = toDatosIVABase._ProrrataAnualDefinitiva;
            this._RegularizacionAnualDeduccion = toDatosIVABase._RegularizacionAnualDeduccion;
            this._ProrrataAnoInicio = toDatosIVABase._ProrrataAnoInicio;
            this._IdentificacionEntrega = toDatosIVABase._IdentificacionEntrega;
            this._FechaEntregaBien = toDatosIVABase._FechaEntregaBien;
            this._RegularizacionDeduccionEfectuada = toDatosIVABase._RegularizacionDeduccionEfectuada;

			#region Inversion del sujeto pasivo
            this._DescripcionBien = toDatosIVABase._DescripcionBien;
            this._OtrasFacturasDocumentacion = toDatosIVABase._OtrasFacturasDocumentacion;

            this._ReferenciaCatastral = toDatosIVABase._ReferenciaCatastral;

            this._cClaveIdBiePartinve = toDatosIVABase._ClaveIdBiePartinve;

            this._lEsEOS = toDatosIVABase._EsEOS;
            this._nTipoGrupoEOS = toDatosIVABase._TipoGrupoEOS;
            this._lDeducibleEOS = toDatosIVABase._DeducibleEOS;
            this._cCuentaEOS = toDatosIVABase._CuentaEOS;

            // Runs after the main fields, so the "siiretarr" flag and the order value are both set
            // again from the source. The order value has the same source either way.
            this.Clonar_DatosSII(toDatosIVABase);
            this.Clonar_DatosRECC(toDatosIVABase);

            this._Estado = toDatosIVABase._Estado;
            this._TipoEnvio = toDatosIVABase._TipoEnvio;
            this._EstadoAEAT = toDatosIVABase._EstadoAEAT;
            this._ProximoEnvio = toDatosIVABase._ProximoEnvio;
            this._ClaveOperacion = toDatosIVABase._ClaveOperacion;
            this._TipoOperacion = toDatosIVABase._TipoOperacion;
            // Written directly to the field, which has the same effect as going through the
            // _PeriodoFactura setter.
            this._cPeriodo = toDatosIVABase._PeriodoFactura;
            this._Seleccion = toDatosIVABase._Seleccion;

            #endregion Inversion del sujeto pasivo
        }

        #endregion Métodos publicos
    }
}
