/*
 * Exposes company settings as typed properties over five field dictionaries: the main _lisCampos
 * set, three social-network sets (Facebook, Twitter, SOCIAL365) and the _lisCamposMODCONFI set
 * used for model filings. Every getter reads an entry's _NewVal and returns a default (empty
 * string, false, 0, null or a fixed enum value) when the key is absent, and most setters silently
 * do nothing in that case. Password properties keep the stored text encrypted and decrypt it on
 * read. The prorrata flags stamp or clear companion date fields when they change, so the order in
 * which callers set a flag and its date matters. The tariff setter validates the new code's
 * currency against _Moneda before storing it.
 */
using System;
using System.Windows.Forms;
using brinoria.db;
using brinoria.ewbase;
using brinoria.ewbase.Clases;
using brinoria.functions;
using brinoria.functions.Clases;
using brinoria.@global;
using brinoria.interficies;
using brinoria.objetos;

namespace brinoria.empresa
{
    public partial class Empresa : ewManteExtended, ISageReportsFilterProvider, IEmpresa, IMante, IGestionTipoIVA
	{
		#region PROPERTIES

        /// <summary>
        /// Maps the USUARIO entry of the Facebook set. The value is trimmed on both ends on read
        /// and before storing. Setting null throws, because Trim is called on it before the key
        /// check matters.
        /// </summary>
        public string _Facebook_Usuario
        {
            get
            {
                if (!_lisCamposSOCIALFACEBOOK.ContainsKey("USUARIO"))
                    return string.Empty;

                // Convert.ToString turns both a database null and a C# null into an empty string,
                // so an unset user reads as "".
                return Convert.ToString(_lisCamposSOCIALFACEBOOK["USUARIO"]._NewVal).Trim();
            }
            set
            {
                if (_lisCamposSOCIALFACEBOOK.ContainsKey("USUARIO"))
                    _lisCamposSOCIALFACEBOOK["USUARIO"]._NewVal = value.Trim();
            }
        }

        /// <summary>
        /// Stores the Facebook password encrypted in the PASSWORD entry and returns it decrypted.
        /// For example, setting " abc " stores the encrypted form of "abc", and reading it back
        /// returns "abc". With no PASSWORD key, the getter returns "" without calling Criptografia,
        /// and the setter does nothing.
        /// </summary>
        public string _Facebook_Password
        {
            get
            {
                string sResult = string.Empty;

                if (_lisCamposSOCIALFACEBOOK.ContainsKey("PASSWORD"))
                {
                    Criptografia cript = new Criptografia();
                    sResult = Convert.ToString(_lisCamposSOCIALFACEBOOK["PASSWORD"]._NewVal).Trim();
                    // The key literal here must match the one used by the setter below. If either
                    // one changes alone, previously stored passwords will no longer decrypt.
                    sResult = cript.DesencriptaSimetricaAES(sResult, "AES_KEY_PLACEHOLDER");
                }

                return sResult;
            }
            set
            {
                if (_lisCamposSOCIALFACEBOOK.ContainsKey("PASSWORD"))
                {
                    Criptografia cript = new Criptografia();
                    // The value is trimmed before encryption, so leading and trailing spaces in a
                    // password are never kept.
                    _lisCamposSOCIALFACEBOOK["PASSWORD"]._NewVal = cript.EncriptaSimetricaAES(value.Trim(), "AES_KEY_PLACEHOLDER", "", true);
                }
            }
        }

        /// <summary>
        /// Twitter URL in the Twitter set. It is trimmed on read and on write, and gives an empty
        /// string when the key is missing.
        /// </summary>
        public string _Twitter_URL
        {
            get
            {
                if (!_lisCamposSOCIALTWITTER.ContainsKey("URL"))
                    return string.Empty;

                return Convert.ToString(_lisCamposSOCIALTWITTER["URL"]._NewVal).Trim();
            }
            set
            {
                if (_lisCamposSOCIALTWITTER.ContainsKey("URL"))
                    _lisCamposSOCIALTWITTER["URL"]._NewVal = value.Trim();
            }
        }

        /// <summary>
        /// Twitter user name, handled the same way as the Facebook user but in the Twitter
        /// dictionary.
        /// </summary>
        public string _Twitter_Usuario
        {
            get
            {
                if (!_lisCamposSOCIALTWITTER.ContainsKey("USUARIO"))
                    return string.Empty;

                return Convert.ToString(_lisCamposSOCIALTWITTER["USUARIO"]._NewVal).Trim();
            }
            set
            {
                if (_lisCamposSOCIALTWITTER.ContainsKey("USUARIO"))
                    _lisCamposSOCIALTWITTER["USUARIO"]._NewVal = value.Trim();
            }
        }

        /// <summary>
        /// Twitter password, using the same encrypt-on-write and decrypt-on-read scheme and the
        /// same key literal as the Facebook password, but kept in the Twitter set's PASSWORD entry.
        /// </summary>
        public string _Twitter_Password
        {
            get
            {
                string sResult = string.Empty;

                if (_lisCamposSOCIALTWITTER.ContainsKey("PASSWORD"))
                {
                    Criptografia cript = new Criptografia();
                    sResult = Convert.ToString(_lisCamposSOCIALTWITTER["PASSWORD"]._NewVal).Trim();
                    sResult = cript.DesencriptaSimetricaAES(sResult, "AES_KEY_PLACEHOLDER");
                }

                return sResult;
            }
            set
            {
                if (_lisCamposSOCIALTWITTER.ContainsKey("PASSWORD"))
                {
                    Criptografia cript = new Criptografia();
                    _lisCamposSOCIALTWITTER["PASSWORD"]._NewVal = cript.EncriptaSimetricaAES(value.Trim(), "AES_KEY_PLACEHOLDER", "", true);
                }
            }
        }

        /// <summary>
        /// The CLOUDBCK flag lives in the SOCIAL365 set, not in _lisCampos. A missing key reads as
        /// false.
        /// </summary>
        public bool _CloudBackup
        {
            get
            {
                if (!_lisCamposSOCIAL365.ContainsKey("CLOUDBCK"))
                    return false;

                return Convert.ToBoolean(_lisCamposSOCIAL365["CLOUDBCK"]._NewVal);
            }
            set
            {
                if (_lisCamposSOCIAL365.ContainsKey("CLOUDBCK"))
                    _lisCamposSOCIAL365["CLOUDBCK"]._NewVal = value;
            }
        }

        /// <summary>
        /// Boolean entry CONTACT in the main field set. It is false when the column is not loaded,
        /// and writes are ignored in that case.
        /// </summary>
        public bool _Contact
        {
            get
            {
                if (!_lisCampos.ContainsKey("CONTACT"))
                    return false;

                return Convert.ToBoolean(_lisCampos["CONTACT"]._NewVal);
            }
            set
            {
                if (_lisCampos.ContainsKey("CONTACT"))
                    _lisCampos["CONTACT"]._NewVal = value;
            }
        }

        /// <summary>
        /// The SUPLIDOS flag also controls what _TipoIVASuplipos returns. While it is false, that
        /// property reads as empty whatever is stored.
        /// </summary>
        public bool _TrabajaSuplidos
        {
            get
            {
                if (!_lisCampos.ContainsKey("SUPLIDOS"))
                    return false;

                return Convert.ToBoolean(_lisCampos["SUPLIDOS"]._NewVal);
            }
            set
            {
                if (_lisCampos.ContainsKey("SUPLIDOS"))
                    _lisCampos["SUPLIDOS"]._NewVal = value;
            }
        }

        /// <summary>
        /// The getter hides IVASUPLIDOS unless _TrabajaSuplidos is true, but the setter stores the
        /// code regardless. For example, storing a code while SUPLIDOS is false reads back as "",
        /// and the same code appears once SUPLIDOS becomes true.
        /// </summary>
        public string _TipoIVASuplipos
        {
            get
            {
                if (!_lisCampos.ContainsKey("IVASUPLIDOS") || !_TrabajaSuplidos)
                    return string.Empty;

                return Convert.ToString(_lisCampos["IVASUPLIDOS"]._NewVal);
            }
            set
            {
                if (_lisCampos.ContainsKey("IVASUPLIDOS"))
                    _lisCampos["IVASUPLIDOS"]._NewVal = value;
            }
        }

        /// <summary>
        /// Boolean EOS entry of the main set. It defaults to false when absent.
        /// </summary>
        public bool _TrabajaEOS
        {
            get
            {
                if (!_lisCampos.ContainsKey("EOS"))
                    return false;

                return Convert.ToBoolean(_lisCampos["EOS"]._NewVal);
            }
            set
            {
                if (_lisCampos.ContainsKey("EOS"))
                    _lisCampos["EOS"]._NewVal = value;
            }
        }

        /// <summary>
        /// Boolean DASHBOARD entry of the main set. It defaults to false when absent.
        /// </summary>
        public bool _Dashboard
        {
            get
            {
                if (!_lisCampos.ContainsKey("DASHBOARD"))
                    return false;

                return Convert.ToBoolean(_lisCampos["DASHBOARD"]._NewVal);
            }
            set
            {
                if (_lisCampos.ContainsKey("DASHBOARD"))
                    _lisCampos["DASHBOARD"]._NewVal = value;
            }
        }

        /// <summary>
        /// Integer FRECUENCIA in the SOCIAL365 set. It is 0 when the key is missing.
        /// </summary>
        public int _Frecuencia
        {
            get
            {
                if (!_lisCamposSOCIAL365.ContainsKey("FRECUENCIA"))
                    return 0;

                return Convert.ToInt32(_lisCamposSOCIAL365["FRECUENCIA"]._NewVal);
            }
            set
            {
                if (_lisCamposSOCIAL365.ContainsKey("FRECUENCIA"))
                    _lisCamposSOCIAL365["FRECUENCIA"]._NewVal = value;
            }
        }

        public DateTime? _UltSinc
        {
            get
            {
                if (_lisCamposSOCIAL365.ContainsKey("ULT_SINC") && _lisCamposSOCIAL365["ULT_SINC"]._NewVal != System.DBNull.Value)
                    return Convert.ToDateTime(_lisCamposSOCIAL365["ULT_SINC"]._NewVal);

                // A missing column or a database null gives DateTime.MinValue, not null. Callers
                // must treat MinValue as "never synchronised".
                return DateTime.MinValue;
            }
            // Assigning null stores a C# null, not DBNull. The getter then passes that null to
            // Convert.ToDateTime, which yields DateTime.MinValue, so the result matches a database
            // null.
            set
            {
                if (_lisCamposSOCIAL365.ContainsKey("ULT_SINC"))
                    _lisCamposSOCIAL365["ULT_SINC"]._NewVal = value;
            }
        }

        /// <summary>
        /// Integer TERRITERP entry of the main set. It reads 0 when the column is absent.
        /// </summary>
        public int _TerritorioERP
        {
            get
            {
                if (!_lisCampos.ContainsKey("TERRITERP"))
                    return 0;

                return Convert.ToInt32(_lisCampos["TERRITERP"]._NewVal);
            }
            set
            {
                if (_lisCampos.ContainsKey("TERRITERP"))
                    _lisCampos["TERRITERP"]._NewVal = value;
            }
        }

		/// <summary>
		/// Propiedad que indicará si la empresa Aplica prorrata.
		/// </summary>
		public bool _Prorrata_Aplicar
		{
			get
			{
				if (!_lisCampos.ContainsKey("PRTAPLICAR"))
					return false;

				return Convert.ToBoolean(_lisCampos["PRTAPLICAR"]._NewVal);
			}
			// Writes only when the flag actually changes. Switching it on stamps PRTFECHA with
			// today, and switching it off clears PRTFECHA to null. Re-setting the same value
			// leaves PRTFECHA untouched. PRTFECHA is indexed without a key check, so it must be
			// loaded whenever PRTAPLICAR is. Callers that want a specific start date must set this
			// flag first and _Prorrata_Fini afterwards, or the stamp overwrites their date.
			set
			{
				if (_lisCampos.ContainsKey("PRTAPLICAR") && Convert.ToBoolean(_lisCampos["PRTAPLICAR"]._NewVal) != value)
				{
					_lisCampos["PRTAPLICAR"]._NewVal = value;
					if (value)
					{
						_lisCampos["PRTFECHA"]._NewVal = DateTime.Today;
					}
					else
					{
						_lisCampos["PRTFECHA"]._NewVal = null;
					}
				}
			}
		}

		/// <summary>
		/// Propiedad que indicará La fecha inicio de cálculo prorrata.
		/// </summary>
		public DateTime? _Prorrata_Fini
		{
			// Normalises three empty forms to null: a database null, a C# null and
			// DateTime.MinValue. This value is read through _Campo, unlike the setter, which reads
			// _lisCampos directly.
			get
			{
				if (_lisCampos.ContainsKey("PRTFECHA"))
				{
					object oFecha = _Campo("PRTFECHA");
					if (oFecha != System.DBNull.Value && oFecha != null)
					{
						if (System.DateTime.Compare(Convert.ToDateTime(oFecha), DateTime.MinValue) == 0)
						{
							return null;
						}
						else
						{
							return Convert.ToDateTime(oFecha);
						}
					}
					return null;
				}
				return null;
			}
			set
			{
				if (_lisCampos.ContainsKey("PRTFECHA"))
				{
					object oFecha = _lisCampos["PRTFECHA"]._NewVal;
                    // Writes only when the date changes. Null over a stored date: the second
                    // clause compares null to a date, which is true, so null is written. A date
                    // over DBNull or null: the first clause is true. Null over null or DBNull:
                    // both clauses are false and nothing is written. Equal dates: nothing is
                    // written.
                    if ((value != null && (oFecha == System.DBNull.Value || oFecha == null)) 
                        || (
                        (oFecha != System.DBNull.Value && oFecha != null)
                        && (value != Convert.ToDateTime(oFecha))
                        )
                        )
                    {   
                        _lisCampos["PRTFECHA"]._NewVal = value;
                    }
                }
			}
		}

		/// <summary>
		/// Propiedad que indicará si la empresa ha causado baja en prorrata.
		/// </summary>
		public bool _Prorrata_Baja
		{
			get
			{
				if (!_lisCampos.ContainsKey("PRTBAJA"))
					return false;

				return Convert.ToBoolean(_lisCampos["PRTBAJA"]._NewVal);
			}
			// Mirrors _Prorrata_Aplicar for PRTBAJA. A real change to true stamps PRTFECHADS with
			// today, and a change to false clears it. PRTFECHADS must exist whenever PRTBAJA does.
			// Set this flag before _Prorrata_Ffin when a specific end date is wanted.
			set
			{
				if (_lisCampos.ContainsKey("PRTBAJA") && Convert.ToBoolean(_lisCampos["PRTBAJA"]._NewVal) != value)
				{
					_lisCampos["PRTBAJA"]._NewVal = value;
					if (value)
					{
						_lisCampos["PRTFECHADS"]._NewVal = DateTime.Today;
					}
					else
					{
						_lisCampos["PRTFECHADS"]._NewVal = null;
					}
				}
			}
		}

        /// <summary>
        /// Propiedad que indicará La fecha fin de cálculo prorrata.
        /// </summary>
        public DateTime? _Prorrata_Ffin
        {
            // End date, read the same way as the start date. DBNull, null and MinValue all come
            // back as null.
            get
            {
                if (_lisCampos.ContainsKey("PRTFECHADS"))
                {
                    object oFecha = _Campo("PRTFECHADS");
                    if (oFecha != System.DBNull.Value && oFecha != null)
                    {
                        if (System.DateTime.Compare(Convert.ToDateTime(oFecha), DateTime.MinValue) == 0)
                        {
                            return null;
                        }
                        else
                        {
                            return Convert.ToDateTime(oFecha);
                        }
                    }
                    return null;
                }
                return null;
            }
            set
            {
                if (_lisCampos.ContainsKey("PRTFECHADS"))
                {
                    object oFecha = _lisCampos["PRTFECHADS"]._NewVal;
                    // The same change-only test as the start-date setter, applied to PRTFECHADS.
                    // Clearing an empty date writes nothing.
                    if ((value != null && (oFecha == System.DBNull.Value || oFecha == null))
                        || (
                        (oFecha != System.DBNull.Value && oFecha != null)
                        && (value != Convert.ToDateTime(oFecha))
                        )
                        )
                    {
                        _lisCampos["PRTFECHADS"]._NewVal = value;
                    }
                }
            }
        }

		/// <summary>
		/// Propiedad que indicará el tipo de regimen de prorrata que se aplica en la empresa:
		/// 1.Prorrata General
		/// 2.Prorrata Especial
		/// </summary>
		public int _Prorrata_Tipo
		{
			get
			{
				// A missing PRTTIPO column reads as the numeric value of
				// ProrrataTipoRegimen.General, so callers never see 0 from that case.
				if (!_lisCampos.ContainsKey("PRTTIPO"))
					return ((int)ProrrataTipoRegimen.General);

				return Convert.ToInt32(_lisCampos["PRTTIPO"]._NewVal);
			}
			set
			{
                // The stored value is compared as a decimal and written only when it differs.
                // Assigning the current type again leaves _NewVal untouched.
                if (_lisCampos.ContainsKey("PRTTIPO") && (value != Convert.ToDecimal(_lisCampos["PRTTIPO"]._NewVal)))
                {
                    _lisCampos["PRTTIPO"]._NewVal = value;
                }
			}
		}

        /// <summary>
        /// Tariff code. Setting a code is checked against the company currency before it is
        /// accepted.
        /// </summary>
        public string _TarifaCF
        {
            // The getter indexes TARIFACF without checking the key, so it relies on that column
            // being loaded.
            get { return _lisCampos["TARIFACF"]._NewVal.ToString(); }
            set
            {
                if (_lisCampos.ContainsKey("TARIFACF"))
                {
                    // A blank or whitespace value skips the currency check and is stored as given,
                    // which clears the tariff.
                    if (!string.IsNullOrWhiteSpace(value))
                    {
                        if (value != _lisCampos["TARIFACF"]._NewVal.ToString())
                        {
                            string sValorOldTarifa = _lisCampos["TARIFACF"]._NewVal.ToString();
                            // Asks DB.SQLValor for the MONEDA value tied to the new code in
                            // TARIFAS. The currency must equal _Moneda for the code to be kept.
                            string sValornew = DB.SQLValor("TARIFAS", "CODIGO", value, "MONEDA", "GESTION").ToString();
                            if (sValornew != _Moneda)
                            {
                                _Error_Message = "Solo puede indicar tarifas con la misma moneda que la de la empresa. (" + _Moneda + ")";
                                // On a currency mismatch, the message is left in _Error_Message
                                // and the old code is restored into value. The assignment below
                                // then rewrites the previous tariff. For example, a company in EUR
                                // given a USD tariff keeps its old code.
                                value = sValorOldTarifa;
                            }
                        }
                    }

                    _lisCampos["TARIFACF"]._NewVal = value;

                    // When the global wl_ConceptosFacturables is true, the stored code is also
                    // copied into _TarifaPret. This includes the restored old code after a
                    // rejected change.
                    if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_ConceptosFacturables")))
                        _TarifaPret = value;
                }
            }

        }

		/// <summary>
		/// Propiedad que indicará el tipo de regimen de prorrata que se aplica en la empresa:
		/// 1.Prorrata General
		/// 2.Prorrata Especial
		/// </summary>
		public ProrrataTipoRegimen _Prorrata_TipoRegimen
		{
			// Converts the stored integer into the enum through its numeric string. Enum.Parse
			// accepts a number with no named member and returns it as an unnamed enum value rather
			// than failing. The setter goes through _Prorrata_Tipo, so its change-only write
			// applies here too.
			get
			{
				return (ProrrataTipoRegimen)Enum.Parse(typeof(ProrrataTipoRegimen), Convert.ToString(this._Prorrata_Tipo));
			}
			set
			{

				_Prorrata_Tipo = Convert.ToInt32(value);
			}
		}

		/// <summary>
		/// Propiedad que el porcentaje que aplicaremos en caso de usar regimen de prorrata general
		/// </summary>
		public decimal _Prorrata_Prc
		{
			// Prorrata percentage in the main set. It reads 0.00 when the column is absent and is
			// written only when the decimal value changes.
			get
			{
				if (!_lisCampos.ContainsKey("PRTPRC"))
					return 0.00m;

				return Convert.ToDecimal(_lisCampos["PRTPRC"]._NewVal);
			}
			set
			{
				if (_lisCampos.ContainsKey("PRTPRC") && value != Convert.ToDecimal(_lisCampos["PRTPRC"]._NewVal))
				{
					_lisCampos["PRTPRC"]._NewVal = value;
				}
			}
		}

		/// <summary>
		/// Ruta en la que se generaran los ficheros de modelo
		/// </summary>
		public string _RutaGeneracionModelos
		{
			// Starts the MODCONFI-backed text fields. Unlike the social ones, the getters trim
			// only trailing spaces and the setters store the value exactly as given. Leading
			// spaces survive, and trailing ones are kept in the field but hidden on read.
			get
			{
				if (!_lisCamposMODCONFI.ContainsKey("RUTA"))
					return string.Empty;

				return Convert.ToString(_lisCamposMODCONFI["RUTA"]._NewVal).TrimEnd();
			}
			set
			{
				if (_lisCamposMODCONFI.ContainsKey("RUTA"))
				{
					_lisCamposMODCONFI["RUTA"]._NewVal = value;
				}
			}
		}

		/// <summary>
		/// C.I.F./N.I.F. TITULAR COMUNIDAD
		/// </summary>
		public string _CifTC
		{
			// NIF entry of the MODCONFI set. It returns "" when the key is missing, and writes are
			// ignored in that case.
			get
			{
				if (!_lisCamposMODCONFI.ContainsKey("NIF"))
					return string.Empty;

				return Convert.ToString(_lisCamposMODCONFI["NIF"]._NewVal).TrimEnd();
			}
			set
			{
				if (_lisCamposMODCONFI.ContainsKey("NIF"))
				{
					_lisCamposMODCONFI["NIF"]._NewVal = value;
				}
			}
		}

		/// <summary>
		/// APELLIDOS/RAZON O DENOMINACION TITULAR COMUNIDAD
		/// </summary>
		public string _ApellidosTC
		{
			// The APELLIDO entry is read with TrimEnd and written unchanged.
			get
			{
				if (!_lisCamposMODCONFI.ContainsKey("APELLIDO"))
					return string.Empty;

				return Convert.ToString(_lisCamposMODCONFI["APELLIDO"]._NewVal).TrimEnd();
			}
			set
			{
				if (_lisCamposMODCONFI.ContainsKey("APELLIDO"))
				{
					_lisCamposMODCONFI["APELLIDO"]._NewVal = value;
				}
			}
		}

		/// <summary>
		/// NOMBRE TITULAR COMUNIDAD
		/// </summary>
		public string _NombreTC
		{
			get
			{
				if (!_lisCamposMODCONFI.ContainsKey("NOMBRE"))
					return string.Empty;

				return Convert.ToString(_lisCamposMODCONFI["NOMBRE"]._NewVal).TrimEnd();
			}
			set
			{
				if (_lisCamposMODCONFI.ContainsKey("NOMBRE"))
				{
					_lisCamposMODCONFI["NOMBRE"]._NewVal = value;
				}
			}
		}

		/// <summary>
		/// TELEFONO TITULAR COMUNIDAD
		/// </summary>
		public string _TelefonoTC
		{
			// The phone number is kept as text, so no digit or format check happens on write.
			get
			{
				if (!_lisCamposMODCONFI.ContainsKey("TELEFONO"))
					return string.Empty;

				return Convert.ToString(_lisCamposMODCONFI["TELEFONO"]._NewVal).TrimEnd();
			}
			set
			{
				if (_lisCamposMODCONFI.ContainsKey("TELEFONO"))
				{
					_lisCamposMODCONFI["TELEFONO"]._NewVal = value;
				}
			}
		}

		/// <summary>
		/// FAX TITULAR COMUNIDAD
		/// </summary>
		public string _FaxTC
		{
			get
			{
				if (!_lisCamposMODCONFI.ContainsKey("FAX"))
					return string.Empty;

				return Convert.ToString(_lisCamposMODCONFI["FAX"]._NewVal).TrimEnd();
			}
			set
			{
				if (_lisCamposMODCONFI.ContainsKey("FAX"))
				{
					_lisCamposMODCONFI["FAX"]._NewVal = value;
				}
			}
		}

		/// <summary>
		/// CONSULTA O CONCERTACIÓN CON PLAN SECTORIAL: SIGLAS DE LA VÍA PÚBLICA
		/// </summary>
		public string _SiglaTC
		{
			// SIGLA, NUMERO, NOMVIA, ESCALERA, PISO and PUERTA below follow the same missing-key
			// and TrimEnd rules as the fields above.
			get
			{
				if (!_lisCamposMODCONFI.ContainsKey("SIGLA"))
					return string.Empty;

				return Convert.ToString(_lisCamposMODCONFI["SIGLA"]._NewVal).TrimEnd();
			}
			set
			{
				if (_lisCamposMODCONFI.ContainsKey("SIGLA"))
				{
					_lisCamposMODCONFI["SIGLA"]._NewVal = value;
				}
			}
		}

		/// <summary>
		/// CONSULTA O CONCERTACIÓN CON PLAN SECTORIAL: NÚMERO DE LA CALLE
		/// </summary>
		public string _NumeroTC
		{
			get
			{
				if (!_lisCamposMODCONFI.ContainsKey("NUMERO"))
					return string.Empty;

				return Convert.ToString(_lisCamposMODCONFI["NUMERO"]._NewVal).TrimEnd();
			}
			set
			{
				if (_lisCamposMODCONFI.ContainsKey("NUMERO"))
				{
					_lisCamposMODCONFI["NUMERO"]._NewVal = value;
				}
			}
		}

		/// <summary>
		/// CONSULTA O CONCERTACIÓN CON PLAN SECTORIAL: NOMBRE DE LA CALLE
		/// </summary>
		public string _NombreViaTC
		{
			get
			{
				if (!_lisCamposMODCONFI.ContainsKey("NOMVIA"))
					return string.Empty;

				return Convert.ToString(_lisCamposMODCONFI["NOMVIA"]._NewVal).TrimEnd();
			}
			set
			{
				if (_lisCamposMODCONFI.ContainsKey("NOMVIA"))
				{
					_lisCamposMODCONFI["NOMVIA"]._NewVal = value;
				}
			}
		}

		/// <summary>
		/// CONSULTA O CONCERTACIÓN CON PLAN SECTORIAL: ESCALERA
		/// </summary>
		public string _EscaleraTC
		{
			get
			{
				if (!_lisCamposMODCONFI.ContainsKey("ESCALERA"))
					return string.Empty;

				return Convert.ToString(_lisCamposMODCONFI["ESCALERA"]._NewVal).TrimEnd();
			}
			set
			{
				if (_lisCamposMODCONFI.ContainsKey("ESCALERA"))
				{
					_lisCamposMODCONFI["ESCALERA"]._NewVal = value;
				}
			}
		}

		/// <summary>
		/// CONSULTA O CONCERTACIÓN CON PLAN SECTORIAL: PISO
		/// </summary>
		public string _PisoTC
		{
			get
			{
				if (!_lisCamposMODCONFI.ContainsKey("PISO"))
					return string.Empty;

				return Convert.ToString(_lisCamposMODCONFI["PISO"]._NewVal).TrimEnd();
			}
			set
			{
				if (_lisCamposMODCONFI.ContainsKey("PISO"))
				{
					_lisCamposMODCONFI["PISO"]._NewVal = value;
				}
			}
		}

		/// <summary>
		/// CONSULTA O CONCERTACIÓN CON PLAN SECTORIAL: PUERTA'
		/// </summary>
		public string _PuertaTC
		{
			get
			{
				if (!_lisCamposMODCONFI.ContainsKey("PUERTA"))
					return string.Empty;

				return Convert.ToString(_lisCamposMODCONFI["PUERTA"]._NewVal).TrimEnd();
			}
			set
			{
				if (_lisCamposMODCONFI.ContainsKey("PUERTA"))
				{
					_lisCamposMODCONFI["PUERTA"]._NewVal = value;
				}
			}
		}

		/// <summary>
		/// CONSULTA O CONCERTACIÓN CON PLAN SECTORIAL: CÓDIGO POSTAL DE LA CALLE
		/// </summary>
		public string _CodigoPostalTC
		{
			// The postal code is stored as text, so leading zeros are preserved.
			get
			{
				if (!_lisCamposMODCONFI.ContainsKey("CPOSTAL"))
					return string.Empty;

				return Convert.ToString(_lisCamposMODCONFI["CPOSTAL"]._NewVal).TrimEnd();
			}
			set
			{
				if (_lisCamposMODCONFI.ContainsKey("CPOSTAL"))
				{
					_lisCamposMODCONFI["CPOSTAL"]._NewVal = value;
				}
			}
		}

		/// <summary>
		/// CONSULTA O CONCERTACIÓN CON PLAN SECTORIAL: CÓDIGO DEL MUNICIPIO' 
		/// </summary>
		public string _CodigoMunicipioTC
		{
			// Reads CPOSTALM, which is a separate entry from CPOSTAL above.
			get
			{
				if (!_lisCamposMODCONFI.ContainsKey("CPOSTALM"))
					return string.Empty;

				return Convert.ToString(_lisCamposMODCONFI["CPOSTALM"]._NewVal).TrimEnd();
			}
			set
			{
				if (_lisCamposMODCONFI.ContainsKey("CPOSTALM"))
				{
					_lisCamposMODCONFI["CPOSTALM"]._NewVal = value;
				}
			}
		}

		/// <summary>
		/// CONSULTA O CONCERTACIÓN CON PLAN SECTORIAL: MUNICIPIO
		/// </summary>
		public string _MunicipioTC
		{
			get
			{
				if (!_lisCamposMODCONFI.ContainsKey("MUNICIPIO"))
					return string.Empty;

				return Convert.ToString(_lisCamposMODCONFI["MUNICIPIO"]._NewVal).TrimEnd();
			}
			set
			{
				if (_lisCamposMODCONFI.ContainsKey("MUNICIPIO"))
				{
					_lisCamposMODCONFI["MUNICIPIO"]._NewVal = value;
				}
			}
		}

		/// <summary>
		/// CONSULTA O CONCERTACIÓN CON PLAN SECTORIAL: PROVINCIA
		/// </summary>
		public string _ProvinciaTC
		{
			get
			{
				if (!_lisCamposMODCONFI.ContainsKey("PROVINCIA"))
					return string.Empty;

				return Convert.ToString(_lisCamposMODCONFI["PROVINCIA"]._NewVal).TrimEnd();
			}
			set
			{
				if (_lisCamposMODCONFI.ContainsKey("PROVINCIA"))
				{
					_lisCamposMODCONFI["PROVINCIA"]._NewVal = value;
				}
			}
		}

		/// <summary>
		/// INTERVENTOR/GESTOR/ASESOR: C.I.F.
		/// </summary>
		public string _CifContactoTC
		{
			// The C_-prefixed keys from here on hold a second set of identity and address data in
			// the same MODCONFI dictionary. They use the same missing-key and trimming rules.
			get
			{
				if (!_lisCamposMODCONFI.ContainsKey("C_NIF"))
					return string.Empty;

				return Convert.ToString(_lisCamposMODCONFI["C_NIF"]._NewVal).TrimEnd();
			}
			set
			{
				if (_lisCamposMODCONFI.ContainsKey("C_NIF"))
				{
					_lisCamposMODCONFI["C_NIF"]._NewVal = value;
				}
			}
		}


		/// <summary>
		/// INTERVENTOR/GESTOR/ASESOR: APELLIDOS/RAZON DENOMINACION
		/// </summary>
		public string _ApellidosContactoTC
		{
			get
			{
				if (!_lisCamposMODCONFI.ContainsKey("C_APELLIDO"))
					return string.Empty;

				return Convert.ToString(_lisCamposMODCONFI["C_APELLIDO"]._NewVal).TrimEnd();
			}
			set
			{
				if (_lisCamposMODCONFI.ContainsKey("C_APELLIDO"))
				{
					_lisCamposMODCONFI["C_APELLIDO"]._NewVal = value;
				}
			}
		}

		/// <summary>
		/// INTERVENTOR/GESTOR/ASESOR: NOMBRE
		/// </summary>
		public string _NombreContactoTC
		{
			get
			{
				if (!_lisCamposMODCONFI.ContainsKey("C_NOMBRE"))
					return string.Empty;

				return Convert.ToString(_lisCamposMODCONFI["C_NOMBRE"]._NewVal).TrimEnd();
			}
			set
			{
				if (_lisCamposMODCONFI.ContainsKey("C_NOMBRE"))
				{
					_lisCamposMODCONFI["C_NOMBRE"]._NewVal = value;
				}
			}
		}

		/// <summary>
		/// INTERVENTOR/GESTOR/ASESOR: NOMBRE DE LA VÍA PÚBLICA
		/// </summary>
		public string _NombreViaContactoTC
		{
			get
			{
				if (!_lisCamposMODCONFI.ContainsKey("C_NOMVIA"))
					return string.Empty;

				return Convert.ToString(_lisCamposMODCONFI["C_NOMVIA"]._NewVal).TrimEnd();
			}
			set
			{
				if (_lisCamposMODCONFI.ContainsKey("C_NOMVIA"))
				{
					_lisCamposMODCONFI["C_NOMVIA"]._NewVal = value;
				}
			}
		}

		/// <summary>
		/// INTERVENTOR/GESTOR/ASESOR: CÓDIGO POSTAL
		/// </summary>
		public string _CodigoPostalContactoTC
		{
			get
			{
				if (!_lisCamposMODCONFI.ContainsKey("C_CPOSTAL"))
					return string.Empty;

				return Convert.ToString(_lisCamposMODCONFI["C_CPOSTAL"]._NewVal).TrimEnd();
			}
			set
			{
				if (_lisCamposMODCONFI.ContainsKey("C_CPOSTAL"))
				{
					_lisCamposMODCONFI["C_CPOSTAL"]._NewVal = value;
				}
			}
		}

		/// <summary>
		/// INTERVENTOR/GESTOR/ASESOR: CÓDIGO DEL MUNICIPIO
		/// </summary>
		public string _CodigoMunicipioContactoTC
		{
			// Reads C_CPOSTALM, which is distinct from C_CPOSTAL above.
			get
			{
				if (!_lisCamposMODCONFI.ContainsKey("C_CPOSTALM"))
					return string.Empty;

				return Convert.ToString(_lisCamposMODCONFI["C_CPOSTALM"]._NewVal).TrimEnd();
			}
			set
			{
				if (_lisCamposMODCONFI.ContainsKey("C_CPOSTALM"))
				{
					_lisCamposMODCONFI["C_CPOSTALM"]._NewVal = value;
				}
			}
		}

		/// <summary>
		/// INTERVENTOR/GESTOR/ASESOR: MUNICIPIO
		/// </summary>
		public string _MunicipioContactoTC
		{
			get
			{
				if (!_lisCamposMODCONFI.ContainsKey("C_MUNICI"))
					return string.Empty;

				return Convert.ToString(_lisCamposMODCONFI["C_MUNICI"]._NewVal).TrimEnd();
			}
			set
			{
				if (_lisCamposMODCONFI.ContainsKey("C_MUNICI"))
				{
					_lisCamposMODCONFI["C_MUNICI"]._NewVal = value;
				}
			}
		}

		/// <summary>
		/// INTERVENTOR/GESTOR/ASESOR: PROVINCIA
		/// </summary>
		public string _ProvinciaContactoTC
		{
			get
			{
				if (!_lisCamposMODCONFI.ContainsKey("C_PROVIN"))
					return string.Empty;

				return Convert.ToString(_lisCamposMODCONFI["C_PROVIN"]._NewVal).TrimEnd();
			}
			set
			{
				if (_lisCamposMODCONFI.ContainsKey("C_PROVIN"))
				{
					_lisCamposMODCONFI["C_PROVIN"]._NewVal = value;
				}
			}
		}

		/// <summary>
		/// INTERVENTOR/GESTOR/ASESOR: TELEFONO
		/// </summary>
		public string _TelefonoContactoTC
		{
			get
			{
				if (!_lisCamposMODCONFI.ContainsKey("C_TELEFONO"))
					return string.Empty;

				return Convert.ToString(_lisCamposMODCONFI["C_TELEFONO"]._NewVal).TrimEnd();
			}
			set
			{
				if (_lisCamposMODCONFI.ContainsKey("C_TELEFONO"))
				{
					_lisCamposMODCONFI["C_TELEFONO"]._NewVal = value;
				}
			}
		}

		/// <summary>
		/// INTERVENTOR/GESTOR/ASESOR: FAX
		/// </summary>
		public string _FaxContactoTC
		{
			get
			{
				if (!_lisCamposMODCONFI.ContainsKey("C_FAX"))
					return string.Empty;

				return Convert.ToString(_lisCamposMODCONFI["C_FAX"]._NewVal).TrimEnd();
			}
			set
			{
				if (_lisCamposMODCONFI.ContainsKey("C_FAX"))
				{
					_lisCamposMODCONFI["C_FAX"]._NewVal = value;
				}
			}
		}

		/// <summary>
		/// MPORTE A INGRESAR: CTA DE BANCO
		/// </summary>
		public string _CtaBancoTC
		{
			// CTABANCO, CTASUCUR, CTADIGCON and CTACUENTA are four separate text entries. Nothing
			// here joins or checks them against each other.
			get
			{
				if (!_lisCamposMODCONFI.ContainsKey("CTABANCO"))
					return string.Empty;

				return Convert.ToString(_lisCamposMODCONFI["CTABANCO"]._NewVal).TrimEnd();
			}
			set
			{
				if (_lisCamposMODCONFI.ContainsKey("CTABANCO"))
				{
					_lisCamposMODCONFI["CTABANCO"]._NewVal = value;
				}
			}
		}

		/// <summary>
		/// IMPORTE A INGRESAR: CTA DE CUENTA
		/// </summary>
		public string _CtaCuentaTC
		{
			get
			{
				if (!_lisCamposMODCONFI.ContainsKey("CTACUENTA"))
					return string.Empty;

				return Convert.ToString(_lisCamposMODCONFI["CTACUENTA"]._NewVal).TrimEnd();
			}
			set
			{
				if (_lisCamposMODCONFI.ContainsKey("CTACUENTA"))
				{
					_lisCamposMODCONFI["CTACUENTA"]._NewVal = value;
				}
			}
		}

		/// <summary>
		/// IMPORTE A INGRESAR: CTA DE SUCURSAL
		/// </summary>
		public string _CtaSucurTC
		{
			get
			{
				if (!_lisCamposMODCONFI.ContainsKey("CTASUCUR"))
					return string.Empty;

				return Convert.ToString(_lisCamposMODCONFI["CTASUCUR"]._NewVal).TrimEnd();
			}
			set
			{
				if (_lisCamposMODCONFI.ContainsKey("CTASUCUR"))
				{
					_lisCamposMODCONFI["CTASUCUR"]._NewVal = value;
				}
			}
		}

		/// <summary>
		/// IMPORTE A INGRESAR: CTA DE DIGITO DE CONTROL
		/// </summary>
		public string _DigConTC
		{
			get
			{
				if (!_lisCamposMODCONFI.ContainsKey("CTADIGCON"))
					return string.Empty;

				return Convert.ToString(_lisCamposMODCONFI["CTADIGCON"]._NewVal).TrimEnd();
			}
			set
			{
				if (_lisCamposMODCONFI.ContainsKey("CTADIGCON"))
				{
					_lisCamposMODCONFI["CTADIGCON"]._NewVal = value;
				}
			}
		}

		/// <summary>
		/// CUENTA BANCARIA INTERNACIONAL (IBAN). Se ha añadido para mod rec y a ing.
		/// </summary>
		public string _IbanTC
		{
			// IBAN entry of MODCONFI, stored as free text with no format check here.
			get
			{
				if (!_lisCamposMODCONFI.ContainsKey("IBAN"))
					return string.Empty;

				return Convert.ToString(_lisCamposMODCONFI["IBAN"]._NewVal).TrimEnd();
			}
			set
			{
				if (_lisCamposMODCONFI.ContainsKey("IBAN"))
				{
					_lisCamposMODCONFI["IBAN"]._NewVal = value;
				}
			}
		}

		/// <summary>
		/// OTRAS CUENTAS. Solo mod rec. (IBAN, SWIFT...) Tipo de Cuenta
		/// </summary>
		public string _TipoCtaTC
		{
			// TIPOCTA, CUENTAIBAN and SWIFT are separate entries from IBAN above. Setting one
			// never updates the others.
			get
			{
				if (!_lisCamposMODCONFI.ContainsKey("TIPOCTA"))
					return string.Empty;

				return Convert.ToString(_lisCamposMODCONFI["TIPOCTA"]._NewVal).TrimEnd();
			}
			set
			{
				if (_lisCamposMODCONFI.ContainsKey("TIPOCTA"))
				{
					_lisCamposMODCONFI["TIPOCTA"]._NewVal = value;
				}
			}
		}

        /// <summary>
        /// OTRAS CUENTAS. Solo mod rec. (IBAN, SWIFT...) Cta bancaria.
        /// </summary>
        public string _CuentaIbanTC
        {
            get
            {
                if (!_lisCamposMODCONFI.ContainsKey("CUENTAIBAN"))
                    return string.Empty;

                return Convert.ToString(_lisCamposMODCONFI["CUENTAIBAN"]._NewVal).TrimEnd();
            }
            set
            {
                if (_lisCamposMODCONFI.ContainsKey("CUENTAIBAN"))
                {
                    _lisCamposMODCONFI["CUENTAIBAN"]._NewVal = value;
                }
            }
        }

        /// <summary>
        /// OTRAS CUENTAS. Solo mod rec. (IBAN, SWIFT...) SWIFT.
        /// </summary>
        public string _SwiftTC
        {
            get
            {
                if (!_lisCamposMODCONFI.ContainsKey("SWIFT"))
                    return string.Empty;

                return Convert.ToString(_lisCamposMODCONFI["SWIFT"]._NewVal).TrimEnd();
            }
            set
            {
                if (_lisCamposMODCONFI.ContainsKey("SWIFT"))
                {
                    _lisCamposMODCONFI["SWIFT"]._NewVal = value;
                }
            }
        }

		/// <summary>
		/// Inscrito en el REGA
		/// </summary>
		public bool _InscritoTC
		{
			// Boolean INSCRITO entry of MODCONFI. It reads false when missing.
			get
			{
				if (!_lisCamposMODCONFI.ContainsKey("INSCRITO"))
					return false;

				return Convert.ToBoolean(_lisCamposMODCONFI["INSCRITO"]._NewVal);
			}
			set
			{
				if (_lisCamposMODCONFI.ContainsKey("INSCRITO"))
				{
					_lisCamposMODCONFI["INSCRITO"]._NewVal = value;
				}
			}
		}

		/// <summary>
		/// Exonerado de RECC
		/// </summary>
		public bool _ExoneradoTC
		{
			// Boolean EXONERADO entry of MODCONFI. A missing key reads false, and writes to it are
			// ignored.
			get
			{
				if (!_lisCamposMODCONFI.ContainsKey("EXONERADO"))
					return false;

				return Convert.ToBoolean(_lisCamposMODCONFI["EXONERADO"]._NewVal);
			}
			set
			{
				if (_lisCamposMODCONFI.ContainsKey("EXONERADO"))
				{
					_lisCamposMODCONFI["EXONERADO"]._NewVal = value;
				}
			}
		}

		#endregion

	}
}
