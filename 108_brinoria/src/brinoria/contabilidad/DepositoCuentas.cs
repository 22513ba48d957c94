/*
 * Exposes one deposit record as typed properties over field collections inherited from
 * ewManteExtended. Most properties read and write a named column through _Campo and convert the
 * raw object to a string, a boolean or a date-only DateTime. Report type and state skip _Campo:
 * they write the _NewVal of an entry in _lisCampos and then call _Exportar_Null. Registry data
 * (registro, tomo, folio, hoja, IRUS) is written both to the main record and to
 * _lisCamposMODCONFI, so both collections change on the same set. The third-party account block
 * reads and writes _lisCamposMODCONFI, and its Canarias twin reads and writes
 * _lisCamposMODCANARIAS under the same keys.
 */
using System;
using System.Collections.Generic;
using brinoria.ewbase.Clases;
using brinoria.ewbase;
using System.ComponentModel;
using log4net;
using log4net.Repository.Hierarchy;
using System.Data.SqlClient;
using Sage.XBRL;
using System.ComponentModel.DataAnnotations;
using System.Web;


namespace brinoria.contabilidad
{
    public partial class DepositoCuentas : ewManteExtended
    {
        internal int _nIndice;
        internal bool _lAnterior;
        public bool _IsSaving;
        public bool _IsCancel;
        private DepositoCuentasA1 _oDepositoCuentasA1;
        private DepositoCuentasA1D _oDepositoCuentasA1D;
        private DepositoCuentasA2 _oDepositoCuentasA2;
        private DepositoCuentasA3 _oDepositoCuentasA3;
        private DepositoCuentasA4 _oDepositoCuentasA4;
        private DepositoCuentasA5 _oDepositoCuentasA5;
        private DepositoCuentasA6 _oDepositoCuentasA6;
        private DepositoCuentasA7 _oDepositoCuentasA7;
        private DepositoCuentasPF25 _oDepositoCuentasPF25;
        /// <summary>
        /// This field and _oDepositoCuentasPF25 are two separate instances of the same type, as are
        /// the PFInd and PFIndDe pairs below, so each pair can hold different data at once.
        /// </summary>
        private DepositoCuentasPF25 _oDepositoCuentasPF25Voto;
        private DepositoCuentasPFInd _oDepositoCuentasPFInd;
        private DepositoCuentasPFInd _oDepositoCuentasPFIndVoto;
        private DepositoCuentasPFAS _oDepositoCuentasPFAS;
        private DepositoCuentasPFIndDe _oDepositoCuentasPFIndDe;
        private DepositoCuentasPFIndDe _oDepositoCuentasPFIndDeVoto;
        private DepositoCuentas_Administradores __DepositoCuentas_Administradores;
        /// <summary>
        /// BindingList raises ListChanged on add, remove and item replacement, so any control bound
        /// to these lists updates without extra notification code.
        /// </summary>
        protected internal BindingList<DepositoCuentas_BS> _DepositoCuentasSituacion;
        private DepositoCuentas_COVID ___DepositoCuentas_COVID;
        private DepositoCuentas_DB __DepositoCuentas_DBI;
        private DepositoCuentas_DBII __DepositoCuentas_DBII;
        protected internal BindingList<DepositoCuentas_ECPNA> _DepositoCuentasECPNA;
        protected internal BindingList<DepositoCuentas_ECPNB> _DepositoCuentasECPNB;
        protected internal BindingList<DepositoCuentas_EFE> _DepositoCuentasEFE;
        private DepositoCuentas_InsP __DepositoCuentas_InsP;
        protected internal BindingList<DepositoCuentas_InstD> _DepositoCuentas_InstD;
        protected internal int lnLinea;
        public List<string> _DepositoCuentas_Delete_InstD;
        protected internal BindingList<DepositoCuentas_PYG> _DepositoCuentasPerdidasGanancias;
        private DepositoCuentas_ServTerceros __DepositoCuentas_ServTerceros;
        private CCXBRL datosXBRL;

        #region Datos generales
        /// <summary>
        /// Unlike the column-backed properties, this override reads and writes the _cNombre member
        /// directly rather than going through _Campo.
        /// </summary>
        public override String _Nombre { get { return _cNombre; } set { _cNombre = value; } }
        /// <summary>
        /// DefaultValue is metadata only and does not set the value, so this auto-property starts
        /// false because that is the bool default. It is the only property here that is not backed
        /// by a field collection, so its value lives only on this object.
        /// </summary>
        [DefaultValue(false)]
        public Boolean _MostrarImpuestoSociedades { get; set; }

        /// <summary>
        /// Required is checked only when a DataAnnotations validator runs over the object. Because
        /// Convert.ToString turns a null column into an empty string, and Required rejects empty
        /// strings by default, an unset NOMBRE fails with this message.
        /// </summary>
        [Required(ErrorMessage = "Es obligatorio cumplimentar el nombre del depósito.")]
        public String _NombreDeposito
        {
            // Convert.ToString returns an empty string for null and DBNull, so the getter never
            // returns null.
            get { return Convert.ToString(_Campo("NOMBRE")); }
            set { _Campo("NOMBRE", value); }
        }
        #endregion Datos generales
        #region Rutas
        /// <summary>
        /// The property name ends in D2 but the column is RUTAINT, so search by column name when
        /// tracing this value.
        /// </summary>
        [DefaultValue("")]
        public String _RutaIntD2
        {
            get { return Convert.ToString(_Campo("RUTAINT")); }
            set { _Campo("RUTAINT", value); }
        }
        [DefaultValue("")]
        public String _RutaGen
        {
            get { return Convert.ToString(_Campo("RUTAGEN")); }
            set { _Campo("RUTAGEN", value); }
        }
        #endregion Rutas

        //tipo fecha
        #region Fechas y estado
        [DefaultValue(null)]
        public DateTime? _Fecha_Ini
        {
            // The setter stores the value as given, time of day and null included. Truncation to
            // the date happens only in the getter.
            set
            {
                _Campo("FECHAINI", value);
            }
            get
            {
                // The getter handles two empty forms: null when the column holds nothing, and
                // DBNull when the column came from the database as NULL. Both return null.
                Object valor = _Campo("FECHAINI");
                // Any other stored value is cast straight to DateTime, so the column must hold a
                // DateTime. A string or another type would throw InvalidCastException here.
                if (valor != System.DBNull.Value && valor != null)
                {
                    // Reading also writes back: a stored value with a 14:30 time of day is stored
                    // again at 00:00 and returned as such. After the first read, the record holds
                    // only the date part.
                    _Campo("FECHAINI", ((DateTime)valor).Date);
                    return ((DateTime)valor).Date;
                }
                else
                {
                    return null;
                }
            }
        }
        [DefaultValue(null)]
        public DateTime? _Fecha_Fin
        {
            // Same pattern as _Fecha_Ini on the FECHAFIN column: it stores the value as given and
            // keeps only the date from the first read onward.
            set
            {
                _Campo("FECHAFIN", value);
            }
            get
            {
                Object valor = _Campo("FECHAFIN");
                if (valor != System.DBNull.Value && valor != null)
                {
                    // Write-back on read, as in _Fecha_Ini, so the stored end date loses its time
                    // part when it is read.
                    _Campo("FECHAFIN", ((DateTime)valor).Date);
                    return ((DateTime)valor).Date;
                }
                else
                {
                    return null;
                }
            }
        }
        [DefaultValue(null)]
        public DateTime? _Fecha_Ini_A
        {
            // Third copy of the date pattern, on FECHAINIA. It stores the value raw and truncates
            // on read.
            set
            {
                _Campo("FECHAINIA", value);
            }
            get
            {
                Object valor = _Campo("FECHAINIA");
                if (valor != System.DBNull.Value && valor != null)
                {
                    // The write-back keeps FECHAINIA at midnight after any read, like the other
                    // dates.
                    _Campo("FECHAINIA", ((DateTime)valor).Date);
                    return ((DateTime)valor).Date;
                }
                else
                {
                    return null;
                }
            }
        }
        [DefaultValue(null)]
        public DateTime? _Fecha_Fin_A
        {
            // Fourth copy of the date pattern, on FECHAFINA.
            set
            {
                _Campo("FECHAFINA", value);
            }
            get
            {
                Object valor = _Campo("FECHAFINA");
                if (valor != System.DBNull.Value && valor != null)
                {
                    // The write-back truncates FECHAFINA to the date on read, matching the other
                    // three date properties.
                    _Campo("FECHAFINA", ((DateTime)valor).Date);
                    return ((DateTime)valor).Date;
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Wraps _Tipo_Informe as an enum. Both directions pass through the integer property, so
        /// its rules about the T_INFORME key hold here as well.
        /// </summary>
        public TipoInforme _TipoInforme
        {
            // The integer is turned into text and parsed. A number such as 2 becomes "2" and
            // parses to the member with value 2. Enum.Parse accepts numeric text even when no
            // member has that value, so an out-of-range number gives an unnamed enum value rather
            // than an error. A missing key gives 0.
            get { return (TipoInforme)Enum.Parse(typeof(TipoInforme), Convert.ToString(_Tipo_Informe)); }
            // The enum is converted to its integer value and passed to the _Tipo_Informe setter,
            // which decides whether anything is stored.
            set { _Tipo_Informe = Convert.ToInt32(value); }
        }
        public int _Tipo_Informe
        {
            set
            {

                // The write happens only when T_INFORME exists in _lisCampos. If the key is
                // absent, the assignment is silently dropped and _Exportar_Null is not called.
                if (_lisCampos.ContainsKey("T_INFORME"))
                {
                    // This writes _NewVal directly instead of calling _Campo, then calls
                    // _Exportar_Null after every stored change. Keep that call after the
                    // assignment when editing.
                    _lisCampos["T_INFORME"]._NewVal = value;
                    _Exportar_Null();
                }
            }
            get
            {
                if (_lisCampos.ContainsKey("T_INFORME"))
                {
                    // Convert.ToInt32 turns null into 0, so an entry whose _NewVal is null reads
                    // back as 0.
                    return Convert.ToInt32(_lisCampos["T_INFORME"]._NewVal);
                }
                else
                {
                    // A missing key also reads as 0, so callers cannot tell an absent column from
                    // a stored zero.
                    return 0;
                }
            }
        }
        /// <summary>
        /// Same structure as _Tipo_Informe, on the ESTADO column: the write is dropped when the key
        /// is absent, reads fall back to 0, and _Exportar_Null follows each stored change.
        /// </summary>
        public int _EstadoDeposito
        {
            set
            {
                if (_lisCampos.ContainsKey("ESTADO"))
                {
                    // As with the report type, a successful write goes straight to _NewVal and is
                    // followed by _Exportar_Null.
                    _lisCampos["ESTADO"]._NewVal = value;
                    _Exportar_Null();
                }
            }
            get
            {
                if (_lisCampos.ContainsKey("ESTADO"))
                {
                    return Convert.ToInt32(_lisCampos["ESTADO"]._NewVal);
                }
                else
                {
                    return 0;
                }
            }
        }
        [DefaultValue("")]
        public String _Huella
        {
            // Plain string column: null and DBNull read back as an empty string.
            get { return Convert.ToString(_Campo("HUELLA")); }
            set { _Campo("HUELLA", value); }
        }
        #endregion Fechas y estado
        #region Datos registrales
        [DefaultValue("")]
        public String _Registro
        {
            // Reads come only from the main record. The copy in _lisCamposMODCONFI is written but
            // not read back here.
            get { return Convert.ToString(_Campo("REGISTRO")); }
            set
            {
                _Campo("REGISTRO", value);
                // The mirrored key is CODADMIN, not REGISTRO. The indexer is used without a
                // ContainsKey check, so _lisCamposMODCONFI must already hold CODADMIN before this
                // setter runs, or the lookup fails after REGISTRO has already been written.
                _lisCamposMODCONFI["CODADMIN"]._NewVal = value;
            }
        }
        [DefaultValue("")]
        public String _Tomo
        {
            get { return Convert.ToString(_Campo("TOMO")); }
            set
            {
                _Campo("TOMO", value);
                // Mirrors into _lisCamposMODCONFI under the same key name. As with REGISTRO, TOMO
                // must already be present because the indexer is not guarded.
                _lisCamposMODCONFI["TOMO"]._NewVal = value;
            }
        }
        [DefaultValue("")]
        public String _Folio
        {
            get { return Convert.ToString(_Campo("FOLIO")); }
            set
            {
                _Campo("FOLIO", value);
                // The FOLIO mirror has the same precondition: the key must exist in
                // _lisCamposMODCONFI, and the main-record write happens before the lookup.
                _lisCamposMODCONFI["FOLIO"]._NewVal = value;
            }
        }
        [DefaultValue("")]
        public String _Hoja
        {
            get { return Convert.ToString(_Campo("HOJA")); }
            set
            {
                _Campo("HOJA", value);
                // Mirrors HOJA into _lisCamposMODCONFI with no presence check, in the same order
                // as the other registry setters.
                _lisCamposMODCONFI["HOJA"]._NewVal = value;
            }
        }
        [DefaultValue("")]
        public String _LEI
        {
            get { return Convert.ToString(_Campo("LEI")); }
            // LEI is stored only in the main record. Unlike the neighbouring registry values, it
            // is not copied to _lisCamposMODCONFI.
            set { _Campo("LEI", value); }
        }
        [DefaultValue("")]
        public String _IRUS
        {
            get { return Convert.ToString(_Campo("IRUS")); }
            set
            {
                _Campo("IRUS", value);
                // IRUS is the last registry value mirrored into _lisCamposMODCONFI. It is written
                // after the main record and needs the key to be present.
                _lisCamposMODCONFI["IRUS"]._NewVal = value;
            }
        }
        [DefaultValue(true)]
        public Boolean _Ejerant
        {
            // Convert.ToBoolean turns null into false, so an unset column reads false even though
            // DefaultValue says true. That attribute is metadata only and does not supply the
            // value.
            get { return Convert.ToBoolean(_Campo("EJERANT")); }
            set { _Campo("EJERANT", value); }
        }
        //CanaricComex
        [DefaultValue(true)]
        public Boolean _Canarias
        {
            // Same conversion as _Ejerant: the getter yields false for a null column regardless of
            // the DefaultValue(true) attribute.
            get { return Convert.ToBoolean(_Campo("CANARIAS")); }
            set { _Campo("CANARIAS", value); }
        }
        #endregion Datos registrales

        #region CuentaTercero

        /// <summary>
        /// Each property in this block follows the same pattern. The getter returns the entry's
        /// _NewVal as text with trailing spaces removed, or an empty string when the key is
        /// missing. The setter writes only when the key exists.
        /// </summary>
        public String _CifTC
        {
            get
            {
                // TrimEnd removes only trailing whitespace. A padded value such as "B123    "
                // reads as "B123", while leading spaces are kept.
                return _lisCamposMODCONFI.ContainsKey("NIF") ? Convert.ToString(_lisCamposMODCONFI["NIF"]._NewVal).TrimEnd() : String.Empty;
            }
            // The setter stores the value untrimmed and ignores the assignment when NIF is absent.
            // A value assigned with trailing spaces is kept as is but reads back trimmed.
            set { if (_lisCamposMODCONFI.ContainsKey("NIF")) { _lisCamposMODCONFI["NIF"]._NewVal = value; } }
        }
        public String _ApellidosTC
        {
            get
            {
                return _lisCamposMODCONFI.ContainsKey("APELLIDO") ? Convert.ToString(_lisCamposMODCONFI["APELLIDO"]._NewVal).TrimEnd() : String.Empty;
            }
            set { if (_lisCamposMODCONFI.ContainsKey("APELLIDO")) { _lisCamposMODCONFI["APELLIDO"]._NewVal = value; } }
        }
        public String _NombreTC
        {
            get
            {
                return _lisCamposMODCONFI.ContainsKey("NOMBRE") ? Convert.ToString(_lisCamposMODCONFI["NOMBRE"]._NewVal).TrimEnd() : String.Empty;
            }
            set { if (_lisCamposMODCONFI.ContainsKey("NOMBRE")) { _lisCamposMODCONFI["NOMBRE"]._NewVal = value; } }
        }
        public String _TelefonoTC
        {
            get
            {
                return _lisCamposMODCONFI.ContainsKey("TELEFONO") ? Convert.ToString(_lisCamposMODCONFI["TELEFONO"]._NewVal).TrimEnd() : String.Empty;
            }
            set { if (_lisCamposMODCONFI.ContainsKey("TELEFONO")) { _lisCamposMODCONFI["TELEFONO"]._NewVal = value; } }
        }
        //CanaricComex
        public String _TelefonoCanarias
        {
            // The Canarias variants use the same keys as their TC counterparts but look them up in
            // _lisCamposMODCANARIAS, so the two sets of contact data are kept apart and never
            // copied into each other here.
            get
            {
                return _lisCamposMODCANARIAS.ContainsKey("TELEFONO") ? Convert.ToString(_lisCamposMODCANARIAS["TELEFONO"]._NewVal).TrimEnd() : String.Empty;
            }
            // As in the TC block, a write to a missing key is dropped without error and the getter
            // then returns an empty string.
            set { if (_lisCamposMODCANARIAS.ContainsKey("TELEFONO")) { _lisCamposMODCANARIAS["TELEFONO"]._NewVal = value; } }
        }
        public String _FaxTC
        {
            get
            {
                return _lisCamposMODCONFI.ContainsKey("FAX") ? Convert.ToString(_lisCamposMODCONFI["FAX"]._NewVal).TrimEnd() : String.Empty;
            }
            set { if (_lisCamposMODCONFI.ContainsKey("FAX")) { _lisCamposMODCONFI["FAX"]._NewVal = value; } }
        }
        //CanaricComex
        public String _FaxCanarias
        {
            get
            {
                return _lisCamposMODCANARIAS.ContainsKey("FAX") ? Convert.ToString(_lisCamposMODCANARIAS["FAX"]._NewVal).TrimEnd() : String.Empty;
            }
            set { if (_lisCamposMODCANARIAS.ContainsKey("FAX")) { _lisCamposMODCANARIAS["FAX"]._NewVal = value; } }
        }
        public String _SiglaTC
        {
            get
            {
                return _lisCamposMODCONFI.ContainsKey("SIGLA") ? Convert.ToString(_lisCamposMODCONFI["SIGLA"]._NewVal).TrimEnd() : String.Empty;
            }
            set { if (_lisCamposMODCONFI.ContainsKey("SIGLA")) { _lisCamposMODCONFI["SIGLA"]._NewVal = value; } }
        }
        //CanaricComex
        public String _SiglaCanarias
        {
            get
            {
                return _lisCamposMODCANARIAS.ContainsKey("SIGLA") ? Convert.ToString(_lisCamposMODCANARIAS["SIGLA"]._NewVal).TrimEnd() : String.Empty;
            }
            set { if (_lisCamposMODCANARIAS.ContainsKey("SIGLA")) { _lisCamposMODCANARIAS["SIGLA"]._NewVal = value; } }
        }
        public String _NumeroTC
        {
            get
            {
                return _lisCamposMODCONFI.ContainsKey("NUMERO") ? Convert.ToString(_lisCamposMODCONFI["NUMERO"]._NewVal).TrimEnd() : String.Empty;
            }
            set { if (_lisCamposMODCONFI.ContainsKey("NUMERO")) { _lisCamposMODCONFI["NUMERO"]._NewVal = value; } }
        }
        //CanaricComex
        public String _NumeroCanarias
        {
            get 
            {
                // The getter pattern is the same as in every TC and Canarias property: empty
                // string when the key is absent, otherwise the value with its end trimmed.
                return _lisCamposMODCANARIAS.ContainsKey("NUMERO") ? Convert.ToString(_lisCamposMODCANARIAS["NUMERO"]._NewVal).TrimEnd() : String.Empty;
            }
            set { if (_lisCamposMODCANARIAS.ContainsKey("NUMERO")) { _lisCamposMODCANARIAS["NUMERO"]._NewVal = value; } }
        }
        public String _NombreViaTC
        {
            get
            {
                return _lisCamposMODCONFI.ContainsKey("NOMVIA") ? Convert.ToString(_lisCamposMODCONFI["NOMVIA"]._NewVal).TrimEnd() : String.Empty;
            }
            set { if (_lisCamposMODCONFI.ContainsKey("NOMVIA")) { _lisCamposMODCONFI["NOMVIA"]._NewVal = value; } }
        }
        //CanaricComex
        public String _NombreViaCanarias
        {
            get
            {
                // NOMVIA is looked up in the Canarias collection only. The TC street name above
                // does not change when this is set.
                return _lisCamposMODCANARIAS.ContainsKey("NOMVIA") ? Convert.ToString(_lisCamposMODCANARIAS["NOMVIA"]._NewVal).TrimEnd() : String.Empty;
            }
            set { if (_lisCamposMODCANARIAS.ContainsKey("NOMVIA")) { _lisCamposMODCANARIAS["NOMVIA"]._NewVal = value; } }
        }
        public String _EscaleraTC
        {
            get
            {
                return _lisCamposMODCONFI.ContainsKey("ESCALERA") ? Convert.ToString(_lisCamposMODCONFI["ESCALERA"]._NewVal).TrimEnd() : String.Empty;
            }
            set { if (_lisCamposMODCONFI.ContainsKey("ESCALERA")) { _lisCamposMODCONFI["ESCALERA"]._NewVal = value; } }
        }
        //CanaricComex
        public String _EscaleraCanarias
        {
            get 
            {
                return _lisCamposMODCANARIAS.ContainsKey("ESCALERA") ? Convert.ToString(_lisCamposMODCANARIAS["ESCALERA"]._NewVal).TrimEnd() : String.Empty;
            }
            set { if (_lisCamposMODCANARIAS.ContainsKey("ESCALERA")) { _lisCamposMODCANARIAS["ESCALERA"]._NewVal = value; } }
        }
        public String _PisoTC
        {
            get
            {
                return _lisCamposMODCONFI.ContainsKey("PISO") ? Convert.ToString(_lisCamposMODCONFI["PISO"]._NewVal).TrimEnd() : String.Empty;
            }
            set { if (_lisCamposMODCONFI.ContainsKey("PISO")) { _lisCamposMODCONFI["PISO"]._NewVal = value; } }
        }
        //CanaricComex
        public String _PisoCanarias
        {
            get
            {
                return _lisCamposMODCANARIAS.ContainsKey("PISO") ? Convert.ToString(_lisCamposMODCANARIAS["PISO"]._NewVal).TrimEnd() : String.Empty;
            }
            set { if (_lisCamposMODCANARIAS.ContainsKey("PISO")) { _lisCamposMODCANARIAS["PISO"]._NewVal = value; } }
        }
        public String _PuertaTC
        {
            get
            {
                return _lisCamposMODCONFI.ContainsKey("PUERTA") ? Convert.ToString(_lisCamposMODCONFI["PUERTA"]._NewVal).TrimEnd() : String.Empty;
            }
            set { if (_lisCamposMODCONFI.ContainsKey("PUERTA")) { _lisCamposMODCONFI["PUERTA"]._NewVal = value; } }
        }
        //CanaricComex
        public String _PuertaCanarias
        {
            get
            {
                return _lisCamposMODCANARIAS.ContainsKey("PUERTA") ? Convert.ToString(_lisCamposMODCANARIAS["PUERTA"]._NewVal).TrimEnd() : String.Empty;
            }
            set { if (_lisCamposMODCANARIAS.ContainsKey("PUERTA")) { _lisCamposMODCANARIAS["PUERTA"]._NewVal = value; } }
        }
        public String _CodigoPostalTC
        {
            get
            {
                // CPOSTAL holds the postal code. The municipality code is a separate key,
                // CPOSTALM, below.
                return _lisCamposMODCONFI.ContainsKey("CPOSTAL") ? Convert.ToString(_lisCamposMODCONFI["CPOSTAL"]._NewVal).TrimEnd() : String.Empty;
            }
            set { if (_lisCamposMODCONFI.ContainsKey("CPOSTAL")) { _lisCamposMODCONFI["CPOSTAL"]._NewVal = value; } }
        }
        //CanaricComex
        public String _CodigoPostalCanarias
        {
            get
            {
                return _lisCamposMODCANARIAS.ContainsKey("CPOSTAL") ? Convert.ToString(_lisCamposMODCANARIAS["CPOSTAL"]._NewVal).TrimEnd() : String.Empty;
            }
            set { if (_lisCamposMODCANARIAS.ContainsKey("CPOSTAL")) { _lisCamposMODCANARIAS["CPOSTAL"]._NewVal = value; } }
        }
        public String _CodigoMunicipioTC
        {
            get
            {
                // The municipality code uses key CPOSTALM. This block declares no Canarias
                // counterpart for it, so only _lisCamposMODCONFI carries it.
                return _lisCamposMODCONFI.ContainsKey("CPOSTALM") ? Convert.ToString(_lisCamposMODCONFI["CPOSTALM"]._NewVal).TrimEnd() : String.Empty;
            }
            set { if (_lisCamposMODCONFI.ContainsKey("CPOSTALM")) { _lisCamposMODCONFI["CPOSTALM"]._NewVal = value; } }
        }
        public String _MunicipioTC
        {
            get
            {
                return _lisCamposMODCONFI.ContainsKey("MUNICIPIO") ? Convert.ToString(_lisCamposMODCONFI["MUNICIPIO"]._NewVal).TrimEnd() : String.Empty;
            }
            set { if (_lisCamposMODCONFI.ContainsKey("MUNICIPIO")) { _lisCamposMODCONFI["MUNICIPIO"]._NewVal = value; } }
        }
        //CanaricComex
        public String _MunicipioCanarias
        {
            get
            {
                return _lisCamposMODCANARIAS.ContainsKey("MUNICIPIO") ? Convert.ToString(_lisCamposMODCANARIAS["MUNICIPIO"]._NewVal).TrimEnd() : String.Empty;
            }
            set { if (_lisCamposMODCANARIAS.ContainsKey("MUNICIPIO")) { _lisCamposMODCANARIAS["MUNICIPIO"]._NewVal = value; } }
        }
        public String _ProvinciaTC
        {
            get
            {
                return _lisCamposMODCONFI.ContainsKey("PROVINCIA") ? Convert.ToString(_lisCamposMODCONFI["PROVINCIA"]._NewVal).TrimEnd() : String.Empty;
            }
            set { if (_lisCamposMODCONFI.ContainsKey("PROVINCIA")) { _lisCamposMODCONFI["PROVINCIA"]._NewVal = value; } }
        }
        //CanaricComex
        public String _ProvinciaCanarias
        {
            get
            {
                return _lisCamposMODCANARIAS.ContainsKey("PROVINCIA") ? Convert.ToString(_lisCamposMODCANARIAS["PROVINCIA"]._NewVal).TrimEnd() : String.Empty;
            }
            set { if (_lisCamposMODCANARIAS.ContainsKey("PROVINCIA")) { _lisCamposMODCANARIAS["PROVINCIA"]._NewVal = value; } }
        }
        public String _CifContactoTC
        {
            get
            {
                // The contact properties use keys with a C_ prefix, for example C_NIF here against
                // NIF for the account holder, so holder and contact values sit side by side in the
                // same collection.
                return _lisCamposMODCONFI.ContainsKey("C_NIF") ? Convert.ToString(_lisCamposMODCONFI["C_NIF"]._NewVal).TrimEnd() : String.Empty;
            }
            set { if (_lisCamposMODCONFI.ContainsKey("C_NIF")) { _lisCamposMODCONFI["C_NIF"]._NewVal = value; } }
        }
        //CanaricComex
        public String _CifContactoCanarias
        {
            get 
            {
                return _lisCamposMODCANARIAS.ContainsKey("C_NIF") ? Convert.ToString(_lisCamposMODCANARIAS["C_NIF"]._NewVal).TrimEnd() : String.Empty;
            }
            set { if (_lisCamposMODCANARIAS.ContainsKey("C_NIF")) { _lisCamposMODCANARIAS["C_NIF"]._NewVal = value; } }
        }
        public String _ApellidosContactoTC
        {
            get
            {
                return _lisCamposMODCONFI.ContainsKey("C_APELLIDO") ? Convert.ToString(_lisCamposMODCONFI["C_APELLIDO"]._NewVal).TrimEnd() : String.Empty;
            }
            set { if (_lisCamposMODCONFI.ContainsKey("C_APELLIDO")) { _lisCamposMODCONFI["C_APELLIDO"]._NewVal = value; } }
        }
        //CanaricComex
        public String _ApellidosContactoCanarias
        {
            get
            {
                return _lisCamposMODCANARIAS.ContainsKey("C_APELLIDO") ? Convert.ToString(_lisCamposMODCANARIAS["C_APELLIDO"]._NewVal).TrimEnd() : String.Empty;
            }
            set { if (_lisCamposMODCANARIAS.ContainsKey("C_APELLIDO")) { _lisCamposMODCANARIAS["C_APELLIDO"]._NewVal = value; } }
        }
        public String _NombreContactoTC
        {
            get
            {
                return _lisCamposMODCONFI.ContainsKey("C_NOMBRE") ? Convert.ToString(_lisCamposMODCONFI["C_NOMBRE"]._NewVal).TrimEnd() : String.Empty;
            }
            set { if (_lisCamposMODCONFI.ContainsKey("C_NOMBRE")) { _lisCamposMODCONFI["C_NOMBRE"]._NewVal = value; } }
        }
        //CanaricComex
        public String _NombreContactoCanarias
        {
            get
            {
                return _lisCamposMODCANARIAS.ContainsKey("C_NOMBRE") ? Convert.ToString(_lisCamposMODCANARIAS["C_NOMBRE"]._NewVal).TrimEnd() : String.Empty;
            }
            set { if (_lisCamposMODCANARIAS.ContainsKey("C_NOMBRE")) { _lisCamposMODCANARIAS["C_NOMBRE"]._NewVal = value; } }
        }
        public String _NombreViaContactoTC
        {
            get
            {
                return _lisCamposMODCONFI.ContainsKey("C_NOMVIA") ? Convert.ToString(_lisCamposMODCONFI["C_NOMVIA"]._NewVal).TrimEnd() : String.Empty;
            }
            set { if (_lisCamposMODCONFI.ContainsKey("C_NOMVIA")) { _lisCamposMODCONFI["C_NOMVIA"]._NewVal = value; } }
        }
        //CanaricComex
        public String _NombreViaContactoCanarias
        {
            get
            {
                return _lisCamposMODCANARIAS.ContainsKey("C_NOMVIA") ? Convert.ToString(_lisCamposMODCANARIAS["C_NOMVIA"]._NewVal).TrimEnd() : String.Empty;
            }
            set { if (_lisCamposMODCANARIAS.ContainsKey("C_NOMVIA")) { _lisCamposMODCANARIAS["C_NOMVIA"]._NewVal = value; } }
        }
        public String _CodigoPostalContactoTC
        {
            get 
            {
                return _lisCamposMODCONFI.ContainsKey("C_CPOSTAL") ? Convert.ToString(_lisCamposMODCONFI["C_CPOSTAL"]._NewVal).TrimEnd() : String.Empty;
            }
            set { if (_lisCamposMODCONFI.ContainsKey("C_CPOSTAL")) { _lisCamposMODCONFI["C_CPOSTAL"]._NewVal = value; } }
        }
        //CanaricComex
        public String _CodigoPostalContactoCanarias
        {
            get 
            {
                return _lisCamposMODCANARIAS.ContainsKey("C_CPOSTAL") ? Convert.ToString(_lisCamposMODCANARIAS["C_CPOSTAL"]._NewVal).TrimEnd() : String.Empty;
            }
            set { if (_lisCamposMODCANARIAS.ContainsKey("C_CPOSTAL")) { _lisCamposMODCANARIAS["C_CPOSTAL"]._NewVal = value; } }
        }
        public String _CodigoMunicipioContactoTC
        {
            get
            {
                // The contact municipality code uses key C_CPOSTALM and, like CPOSTALM, has no
                // Canarias variant in this block.
                return _lisCamposMODCONFI.ContainsKey("C_CPOSTALM") ? Convert.ToString(_lisCamposMODCONFI["C_CPOSTALM"]._NewVal).TrimEnd() : String.Empty;
            }
            set { if (_lisCamposMODCONFI.ContainsKey("C_CPOSTALM")) { _lisCamposMODCONFI["C_CPOSTALM"]._NewVal = value; } }
        }
        public String _MunicipioContactoTC
        {
            get
            {
                // The contact municipality key is shortened to C_MUNICI, unlike the holder's
                // MUNICIPIO. Match the exact key when adding columns.
                return _lisCamposMODCONFI.ContainsKey("C_MUNICI") ? Convert.ToString(_lisCamposMODCONFI["C_MUNICI"]._NewVal).TrimEnd() : String.Empty;
            }
            set { if (_lisCamposMODCONFI.ContainsKey("C_MUNICI")) { _lisCamposMODCONFI["C_MUNICI"]._NewVal = value; } }
        }
        //CanaricComex
        public String _MunicipioContactoCanarias
        {
            get
            {
                return _lisCamposMODCANARIAS.ContainsKey("C_MUNICI") ? Convert.ToString(_lisCamposMODCANARIAS["C_MUNICI"]._NewVal).TrimEnd() : String.Empty;
            }
            set { if (_lisCamposMODCANARIAS.ContainsKey("C_MUNICI")) { _lisCamposMODCANARIAS["C_MUNICI"]._NewVal = value; } }
        }
        public String _ProvinciaContactoTC
        {
            get
            {
                // The contact province key is shortened to C_PROVIN, unlike the holder's
                // PROVINCIA.
                return _lisCamposMODCONFI.ContainsKey("C_PROVIN") ? Convert.ToString(_lisCamposMODCONFI["C_PROVIN"]._NewVal).TrimEnd() : String.Empty;
            }
            set { if (_lisCamposMODCONFI.ContainsKey("C_PROVIN")) { _lisCamposMODCONFI["C_PROVIN"]._NewVal = value; } }
        }
        //CanaricComex
        public String _ProvinciaContactoCanarias
        {
            get 
            {
                return _lisCamposMODCANARIAS.ContainsKey("C_PROVIN") ? Convert.ToString(_lisCamposMODCANARIAS["C_PROVIN"]._NewVal).TrimEnd() : String.Empty;
            }
            set { if (_lisCamposMODCANARIAS.ContainsKey("C_PROVIN")) { _lisCamposMODCANARIAS["C_PROVIN"]._NewVal = value; } }
        }
        public String _TelefonoContactoTC
        {
            get
            {
                return _lisCamposMODCONFI.ContainsKey("C_TELEFONO") ? Convert.ToString(_lisCamposMODCONFI["C_TELEFONO"]._NewVal).TrimEnd() : String.Empty;
            }
            set { if (_lisCamposMODCONFI.ContainsKey("C_TELEFONO")) { _lisCamposMODCONFI["C_TELEFONO"]._NewVal = value; } }
        }
        //CanaricComex
        public String _TelefonoContactoCanarias
        {
            get
            {
                return _lisCamposMODCANARIAS.ContainsKey("C_TELEFONO") ? Convert.ToString(_lisCamposMODCANARIAS["C_TELEFONO"]._NewVal).TrimEnd() : String.Empty;
            }
            set { if (_lisCamposMODCANARIAS.ContainsKey("C_TELEFONO")) { _lisCamposMODCANARIAS["C_TELEFONO"]._NewVal = value; } }
        }
        public String _FaxContactoTC
        {
            get
            {
                // C_FAX is the last contact key in this block and has no Canarias counterpart,
                // whereas the holder's FAX does.
                return _lisCamposMODCONFI.ContainsKey("C_FAX") ? Convert.ToString(_lisCamposMODCONFI["C_FAX"]._NewVal).TrimEnd() : String.Empty;
            }
            set { if (_lisCamposMODCONFI.ContainsKey("C_FAX")) { _lisCamposMODCONFI["C_FAX"]._NewVal = value; } }
        }
        #endregion CuentaTercero
    }
}
