/*
 * Exposes company settings as typed properties over three field dictionaries. Most properties use
 * _lisCamposMODCONFI, _RutaLibros uses _lisCamposCONTACNF, and the rest use _lisCamposMODCANARIAS;
 * each entry is found by a fixed column key and holds its pending value in _NewVal. Every direct
 * getter checks that its key is present and returns false, 0 or String.Empty when it is not, and
 * every setter writes its own key only when it is present, dropping the value silently otherwise.
 * Many string getters strip trailing blanks while setters store what they receive, so each
 * property stays inert until its dictionary holds the key.
 */
using static brinoria.contabilidad.DepositoCuentas;
using brinoria.ewbase;
using brinoria.ewbase.Attributes;
using brinoria.ewbase.Clases;
using brinoria.nortatro.Validations;
using brinoria.interficies;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace brinoria.empresa
{
    public partial class Empresa : ewManteExtended, ISageReportsFilterProvider, IEmpresa, IGestionTipoIVA
    {

        #region Campos MODCONFI

        /// <summary>
        /// Backed by the RETEN347 entry of _lisCamposMODCONFI. A missing key reads as false, which
        /// a caller cannot tell apart from a stored false, so code that must know whether the
        /// setting exists has to check the dictionary itself.
        /// </summary>
        public bool _IncluirClientesYProveedoresConRetencion
        {
            get
            {
                if (!_lisCamposMODCONFI.ContainsKey("RETEN347"))
                {
                    return false;
                }
                else
                {
                    // Convert.ToBoolean maps a stored bool directly and a nonzero number to true.
                    // When _NewVal holds text, only "True" or "False" convert (any case,
                    // surrounding blanks allowed); text such as "1" or "S" makes this getter throw
                    // FormatException instead of falling back to false.
                    return Convert.ToBoolean(_lisCamposMODCONFI["RETEN347"]._NewVal);
                }
            }
            // When RETEN347 is absent the assignment is discarded without any error, so reading
            // the property straight after setting it true still gives false.
            set
            {
                if (_lisCamposMODCONFI.ContainsKey("RETEN347"))
                    _lisCamposMODCONFI["RETEN347"]._NewVal = value;
            }
        }
        /// <summary>
        /// Flag kept in the TERCERAS entry of _lisCamposMODCONFI, read and written with the same
        /// presence check and Convert.ToBoolean rules as _IncluirClientesYProveedoresConRetencion.
        /// </summary>
        public bool _OperacionesTercerasPersonas
        {
            get
            {
                if (!_lisCamposMODCONFI.ContainsKey("TERCERAS"))
                {
                    return false;
                }
                else
                {
                    return Convert.ToBoolean(_lisCamposMODCONFI["TERCERAS"]._NewVal);
                }
            }
            // Writes the bool as given; nothing here forces or clears other settings when this
            // flag changes.
            set
            {
                if (_lisCamposMODCONFI.ContainsKey("TERCERAS"))
                    _lisCamposMODCONFI["TERCERAS"]._NewVal = value;
            }
        }
        /// <summary>
        /// Flag kept in the M_NOMBRE2 entry of _lisCamposMODCONFI; a missing entry reads as false
        /// and writes to it are ignored.
        /// </summary>
        public bool _UtilizarRazonComercial
        {
            get
            {
                if (!_lisCamposMODCONFI.ContainsKey("M_NOMBRE2"))
                {
                    return false;
                }
                else
                {
                    return Convert.ToBoolean(_lisCamposMODCONFI["M_NOMBRE2"]._NewVal);
                }
            }
            set
            {
                if (_lisCamposMODCONFI.ContainsKey("M_NOMBRE2"))
                    _lisCamposMODCONFI["M_NOMBRE2"]._NewVal = value;
            }
        }
        /// <summary>
        /// Reads the EMAIL entry of _lisCamposMODCONFI. _EmailCanarias reads an entry with the same
        /// key from _lisCamposMODCANARIAS; the two live in different dictionaries and hold
        /// independent values, so changing one never changes the other.
        /// </summary>
        public string _EmailTC
        {
            get
            {
                if (!_lisCamposMODCONFI.ContainsKey("EMAIL"))
                {
                    return String.Empty;
                }
                else
                {
                    // TrimEnd removes trailing whitespace only: a stored "abc   " is returned as
                    // "abc", while leading blanks stay.
                    return Convert.ToString(_lisCamposMODCONFI["EMAIL"]._NewVal).TrimEnd();
                }
            }
            // The setter stores the value untrimmed, so trailing blanks written here are still in
            // the dictionary even though the getter hides them.
            set
            {
                if (_lisCamposMODCONFI.ContainsKey("EMAIL"))
                {
                    _lisCamposMODCONFI["EMAIL"]._NewVal = value;
                }

            }
        }
        /// <summary>
        /// Shares the FJURIDIC entry with _Tipo_Fjuridica and has the same getter; only the setter
        /// differs, because assigning through this property can also clear _FjuridicaOtros.
        /// </summary>
        public int _Tipo_FjuridicaEx
        {
            get
            {
                if (!_lisCamposMODCONFI.ContainsKey("FJURIDIC"))
                { return 0; }
                else
                {
                    // Convert.ToInt32 needs the stored value to be a number or integer text; text
                    // that is not an integer throws FormatException, and a missing key yields 0
                    // through the branch above.
                    return Convert.ToInt32(_lisCamposMODCONFI["FJURIDIC"]._NewVal);
                }
            }
            set
            {
                if (_lisCamposMODCONFI.ContainsKey("FJURIDIC"))
                {
                    _lisCamposMODCONFI["FJURIDIC"]._NewVal = value;
                }
                // The test reads the value back through the getter after the write, so it sees
                // what the dictionary now holds. If FJURIDIC is absent the write is skipped, the
                // getter returns 0, and the clearing below still runs.
                if (_Tipo_FjuridicaEx != 3)
                {
                    // Example: assigning 3 leaves the FJURIOTR text as it was; assigning 1 or 0
                    // sends "" through the _FjuridicaOtros setter, which stores an empty string
                    // when FJURIOTR exists. Code 3 is therefore the only value under which that
                    // companion text survives.
                    _FjuridicaOtros = "";
                }
            }
        }
        /// <summary>
        /// Plain accessor over the same FJURIDIC entry with no side effect: setting it leaves the
        /// FJURIOTR text untouched even when the new code is not 3. Use _Tipo_FjuridicaEx when that
        /// text must be cleared along with the code.
        /// </summary>
        public int _Tipo_Fjuridica
        {
            get
            {
                if (!_lisCamposMODCONFI.ContainsKey("FJURIDIC"))
                { return 0; }
                else
                {
                    return Convert.ToInt32(_lisCamposMODCONFI["FJURIDIC"]._NewVal);
                }
            }
            set
            {
                if (_lisCamposMODCONFI.ContainsKey("FJURIDIC"))
                { _lisCamposMODCONFI["FJURIDIC"]._NewVal = value; }
            }
        }

        /// <summary>
        /// Enum view of the FJURIDIC code. Both accessors go through _Tipo_Fjuridica, so they share
        /// its missing-key default of 0 and never clear _FjuridicaOtros.
        /// </summary>
        public TipoFjuridica _TipoFjuridica
        {
            // The integer is turned into its decimal text and parsed back with Enum.Parse, which
            // accepts numeric strings even when no named member has that value. A stored 7
            // therefore yields (TipoFjuridica)7 rather than an exception, and a missing key yields
            // (TipoFjuridica)0.
            get { return (TipoFjuridica)Enum.Parse(typeof(TipoFjuridica), Convert.ToString(_Tipo_Fjuridica)); }
            // Convert.ToInt32 on an enum value returns its underlying number, which is what the
            // FJURIDIC entry stores.
            set { _Tipo_Fjuridica = Convert.ToInt32(value); }
        }

        /// <summary>
        /// FieldName ties the property to the FJURIOTR column for attribute-driven code.
        /// DefaultValue(" ") from System.ComponentModel is only metadata and does not set anything,
        /// so the getter still returns String.Empty when the key is missing.
        /// </summary>
        [FieldName("FJURIOTR")]
        [DefaultValue(" ")]
        [FJuridicaOtros]
        public string _FjuridicaOtros
        {
            get
            {
                if (!_lisCamposMODCONFI.ContainsKey("FJURIOTR"))
                {
                    return String.Empty;
                }
                else
                {
                    // The getter does not trim, so blanks in a value put into the dictionary
                    // without going through this setter reach callers unchanged.
                    return Convert.ToString(_lisCamposMODCONFI["FJURIOTR"]._NewVal);

                }
            }
            set
            {
                if (_lisCamposMODCONFI.ContainsKey("FJURIOTR"))
                {
                    // Trim removes blanks from both ends: "  X  " is stored as "X". The value must
                    // not be null, since Trim is called on it before storing.
                    _lisCamposMODCONFI["FJURIOTR"]._NewVal = value.Trim();

                }
            }
        }


        //CNAE 
        public string _CNAE
        {
            // Reads the CNAE entry of _lisCamposMODCONFI without trimming, so any padding in the
            // stored text is returned as it is.
            get
            {
                if (!_lisCamposMODCONFI.ContainsKey("CNAE"))
                {
                    return String.Empty;
                }
                else
                {
                    return Convert.ToString(_lisCamposMODCONFI["CNAE"]._NewVal);

                }
            }
            // Stores the value as given; no format or length check is applied to the CNAE text
            // here.
            set
            {
                if (_lisCamposMODCONFI.ContainsKey("CNAE"))
                {
                    _lisCamposMODCONFI["CNAE"]._NewVal = value;
                }
            }
        }

        /// <summary>
        /// Text kept in the OBJSOCIA entry of _lisCamposMODCONFI; the setter caps what it stores at
        /// 250 characters.
        /// </summary>
        public string _Objsocia
        {
            get
            {
                if (!_lisCamposMODCONFI.ContainsKey("OBJSOCIA"))
                {
                    return String.Empty;
                }
                else
                {
                    return Convert.ToString(_lisCamposMODCONFI["OBJSOCIA"]._NewVal);

                }
            }
            set
            {
                if (_lisCamposMODCONFI.ContainsKey("OBJSOCIA"))
                {
                    // A 300-character value is stored as its first 250 characters, with the last
                    // 50 dropped and no notice given; a value of exactly 250 is stored whole. A
                    // null value throws here, because Length is read before any write.
                    if (value.Length > 250)
                    {
                        _lisCamposMODCONFI["OBJSOCIA"]._NewVal = value.Substring(0, 250);
                    }
                    else
                    {
                        _lisCamposMODCONFI["OBJSOCIA"]._NewVal = value;
                    }

                }
            }
        }

        /// <summary>
        /// Reads the C_EMAIL entry of _lisCamposMODCONFI, trimmed at the end.
        /// _EmailContactoCanarias reads an entry with the same key from _lisCamposMODCANARIAS, and
        /// the two values are kept separately.
        /// </summary>
        public string _C_emailTC
        {
            get
            {
                if (!_lisCamposMODCONFI.ContainsKey("C_EMAIL"))
                {
                    return String.Empty;
                }
                else
                {
                    return Convert.ToString(_lisCamposMODCONFI["C_EMAIL"]._NewVal).TrimEnd();
                }
            }
            set
            {
                if (_lisCamposMODCONFI.ContainsKey("C_EMAIL"))
                {
                    _lisCamposMODCONFI["C_EMAIL"]._NewVal = value;
                }

            }
        }
        #endregion

        #region Campos MODCANARIAS
        /// <summary>
        /// Like every property from here through _MotivoNoObligada, this one reads and writes
        /// _lisCamposMODCONFI even though it sits in this region. Only the properties from
        /// _TelefonoCanarias onward use _lisCamposMODCANARIAS.
        /// </summary>
        public string _CodigoAdministracion
        {
            get
            {
                if (!_lisCamposMODCONFI.ContainsKey("CODADMIN"))
                {
                    return String.Empty;
                }
                else
                {
                    // Returned untrimmed; CODADMIN text comes back exactly as stored.
                    return Convert.ToString(_lisCamposMODCONFI["CODADMIN"]._NewVal);

                }
            }
            set
            {
                if (_lisCamposMODCONFI.ContainsKey("CODADMIN"))
                {
                    _lisCamposMODCONFI["CODADMIN"]._NewVal = value;
                }
            }
        }
        /// <summary>
        /// TOMO, LIBRO, SECCION, FOLIO and HOJA are read without TrimEnd, unlike the address fields
        /// further down, so any padding stored with them reaches callers and should be trimmed
        /// before comparing.
        /// </summary>
        public string _NumeroTomoRegistro
        {
            get
            {
                if (!_lisCamposMODCONFI.ContainsKey("TOMO"))
                {
                    return String.Empty;
                }
                else
                {
                    return Convert.ToString(_lisCamposMODCONFI["TOMO"]._NewVal);

                }
            }
            set
            {
                if (_lisCamposMODCONFI.ContainsKey("TOMO"))
                {
                    _lisCamposMODCONFI["TOMO"]._NewVal = value;
                }
            }
        }
        /// <summary>
        /// Text from the LIBRO entry; a missing key reads as String.Empty and writes to it are
        /// ignored.
        /// </summary>
        public string _NumeroLibroRegistro
        {
            get
            {
                if (!_lisCamposMODCONFI.ContainsKey("LIBRO"))
                {
                    return String.Empty;
                }
                else
                {
                    return Convert.ToString(_lisCamposMODCONFI["LIBRO"]._NewVal);

                }
            }
            set
            {
                if (_lisCamposMODCONFI.ContainsKey("LIBRO"))
                {
                    _lisCamposMODCONFI["LIBRO"]._NewVal = value;
                }
            }
        }
        /// <summary>
        /// Text from the SECCION entry, with the same presence checks as the neighbouring registry
        /// fields.
        /// </summary>
        public string _NumeroSeccionRegistro
        {
            get
            {
                if (!_lisCamposMODCONFI.ContainsKey("SECCION"))
                {
                    return String.Empty;
                }
                else
                {
                    return Convert.ToString(_lisCamposMODCONFI["SECCION"]._NewVal);

                }
            }
            set
            {
                if (_lisCamposMODCONFI.ContainsKey("SECCION"))
                {
                    _lisCamposMODCONFI["SECCION"]._NewVal = value;
                }
            }
        }
        /// <summary>
        /// Text from the FOLIO entry. It is held as a string, so numeric order is not guaranteed
        /// when values are compared.
        /// </summary>
        public string _NumeroFolioRegistro
        {
            get
            {
                if (!_lisCamposMODCONFI.ContainsKey("FOLIO"))
                {
                    return String.Empty;
                }
                else
                {
                    return Convert.ToString(_lisCamposMODCONFI["FOLIO"]._NewVal);

                }
            }
            set
            {
                if (_lisCamposMODCONFI.ContainsKey("FOLIO"))
                {
                    _lisCamposMODCONFI["FOLIO"]._NewVal = value;
                }
            }
        }
        /// <summary>
        /// Text from the HOJA entry, returned and stored without trimming.
        /// </summary>
        public string _NumeroHojaRegistro
        {
            get
            {
                if (!_lisCamposMODCONFI.ContainsKey("HOJA"))
                {
                    return String.Empty;
                }
                else
                {
                    return Convert.ToString(_lisCamposMODCONFI["HOJA"]._NewVal);

                }
            }
            set
            {
                if (_lisCamposMODCONFI.ContainsKey("HOJA"))
                {
                    _lisCamposMODCONFI["HOJA"]._NewVal = value;
                }
            }
        }
        /// <summary>
        /// Text from the OTROS entry of _lisCamposMODCONFI; this key belongs to that dictionary,
        /// not to _lisCamposMODCANARIAS.
        /// </summary>
        public string _OtrosRegistro
        {
            get
            {
                if (!_lisCamposMODCONFI.ContainsKey("OTROS"))
                {
                    return String.Empty;
                }
                else
                {
                    return Convert.ToString(_lisCamposMODCONFI["OTROS"]._NewVal);

                }
            }
            set
            {
                if (_lisCamposMODCONFI.ContainsKey("OTROS"))
                {
                    _lisCamposMODCONFI["OTROS"]._NewVal = value;
                }
            }
        }
        /// <summary>
        /// REG_PUB and REG_MER are separate entries; setting one does not change the other.
        /// </summary>
        public string _TipoRegistroPublico
        {
            get
            {
                if (!_lisCamposMODCONFI.ContainsKey("REG_PUB"))
                {
                    return String.Empty;
                }
                else
                {
                    return Convert.ToString(_lisCamposMODCONFI["REG_PUB"]._NewVal);

                }
            }
            set
            {
                if (_lisCamposMODCONFI.ContainsKey("REG_PUB"))
                {
                    _lisCamposMODCONFI["REG_PUB"]._NewVal = value;
                }
            }
        }
        public string _RegistroMercantil
        {
            get
            {
                if (!_lisCamposMODCONFI.ContainsKey("REG_MER"))
                {
                    return String.Empty;
                }
                else
                {
                    return Convert.ToString(_lisCamposMODCONFI["REG_MER"]._NewVal);

                }
            }
            set
            {
                if (_lisCamposMODCONFI.ContainsKey("REG_MER"))
                {
                    _lisCamposMODCONFI["REG_MER"]._NewVal = value;
                }
            }
        }
        /// <summary>
        /// Text from the MODCERTI entry, stored and returned as is with no trimming in either
        /// direction.
        /// </summary>
        public string _ModCertiTC
        {
            get
            {
                if (!_lisCamposMODCONFI.ContainsKey("MODCERTI"))
                {
                    return String.Empty;
                }
                else
                {
                    return Convert.ToString(_lisCamposMODCONFI["MODCERTI"]._NewVal);

                }
            }
            set
            {
                if (_lisCamposMODCONFI.ContainsKey("MODCERTI"))
                {
                    _lisCamposMODCONFI["MODCERTI"]._NewVal = value;
                }
            }
        }

        /// <summary>
        /// Reads the IRUS entry; unlike the registry fields above, this getter strips trailing
        /// blanks.
        /// </summary>
        public string _IRUS
        {
            get
            {
                if (!_lisCamposMODCONFI.ContainsKey("IRUS"))
                {
                    return String.Empty;
                }
                else
                {
                    return Convert.ToString(_lisCamposMODCONFI["IRUS"]._NewVal).TrimEnd();
                }
            }
            set
            {
                if (_lisCamposMODCONFI.ContainsKey("IRUS"))
                {
                    _lisCamposMODCONFI["IRUS"]._NewVal = value;
                }
            }
        }
        /// <summary>
        /// Flag from the NOBLIGADA entry of _lisCamposMODCONFI, with the same Convert.ToBoolean
        /// rules as the other flags; it is independent of the MOTIVONO text below.
        /// </summary>
        public bool _NoObligada
        {
            get
            {
                if (!_lisCamposMODCONFI.ContainsKey("NOBLIGADA"))
                {
                    return false;
                }
                else
                {
                    return Convert.ToBoolean(_lisCamposMODCONFI["NOBLIGADA"]._NewVal);
                }
            }
            set
            {
                if (_lisCamposMODCONFI.ContainsKey("NOBLIGADA"))
                {
                    _lisCamposMODCONFI["NOBLIGADA"]._NewVal = value;
                }
            }
        }

        /// <summary>
        /// Memo Motivo.No.Frente Administraciones Públicas
        /// </summary>
        public string _MotivoNoObligada
        {
            // Returned untrimmed. Nothing here empties the text when _NoObligada is false, so
            // stale text can remain stored alongside a false flag.
            get
            {
                if (!_lisCamposMODCONFI.ContainsKey("MOTIVONO"))
                {
                    return String.Empty;
                }
                else
                {
                    return Convert.ToString(_lisCamposMODCONFI["MOTIVONO"]._NewVal);
                }
            }
            set
            {
                if (_lisCamposMODCONFI.ContainsKey("MOTIVONO"))
                {
                    _lisCamposMODCONFI["MOTIVONO"]._NewVal = value;
                }
            }
        }

        /// <summary>
        /// RUTA_LIBR, en la tabla CONTACNF 
        /// </summary>
        public string _RutaLibros
        {
            // The only property here that reads _lisCamposCONTACNF, so it stays empty until that
            // dictionary, not the MODCONFI one, holds RUTA_LIBR.
            get
            {
                if (!_lisCamposCONTACNF.ContainsKey("RUTA_LIBR"))
                {
                    return String.Empty;
                }
                else
                {
                    return Convert.ToString(_lisCamposCONTACNF["RUTA_LIBR"]._NewVal);
                }
            }
            // Stores the text as given; it is not checked as an existing or well-formed path.
            set
            {
                if (_lisCamposCONTACNF.ContainsKey("RUTA_LIBR"))
                {
                    _lisCamposCONTACNF["RUTA_LIBR"]._NewVal = value;
                }
            }
        }
        /// <summary>
        /// From here on, properties read _lisCamposMODCANARIAS. Every string getter in this group
        /// strips trailing blanks, and only _InscritoCanarias and _ExoneradoCanarias return bools.
        /// </summary>
        public string _TelefonoCanarias
        {
            get
            {
                if (!_lisCamposMODCANARIAS.ContainsKey("TELEFONO"))
                {
                    return String.Empty;
                }
                else
                {
                    // A stored "123   " is returned as "123"; the dictionary keeps the padded
                    // form.
                    return Convert.ToString(_lisCamposMODCANARIAS["TELEFONO"]._NewVal).TrimEnd();
                }
            }
            set
            {
                if (_lisCamposMODCANARIAS.ContainsKey("TELEFONO"))
                {
                    _lisCamposMODCANARIAS["TELEFONO"]._NewVal = value;
                }
            }
        }

        /// <summary>
        /// Text from the FAX entry, trimmed at the end on read and stored untouched on write.
        /// </summary>
        public string _FaxCanarias
        {
            get
            {
                if (!_lisCamposMODCANARIAS.ContainsKey("FAX"))
                {
                    return String.Empty;
                }
                else
                {
                    return Convert.ToString(_lisCamposMODCANARIAS["FAX"]._NewVal).TrimEnd();
                }
            }
            set
            {
                if (_lisCamposMODCANARIAS.ContainsKey("FAX"))
                {
                    _lisCamposMODCANARIAS["FAX"]._NewVal = value;
                }
            }
        }
        /// <summary>
        /// Text from the SIGLA entry of _lisCamposMODCANARIAS. It is distinct from R_SIGLA, which
        /// backs _SiglaRepresentanteCanarias.
        /// </summary>
        public string _SiglaCanarias
        {
            get
            {
                if (!_lisCamposMODCANARIAS.ContainsKey("SIGLA"))
                {
                    return String.Empty;
                }
                else
                {
                    return Convert.ToString(_lisCamposMODCANARIAS["SIGLA"]._NewVal).TrimEnd();
                }
            }
            set
            {
                if (_lisCamposMODCANARIAS.ContainsKey("SIGLA"))
                {
                    _lisCamposMODCANARIAS["SIGLA"]._NewVal = value;
                }
            }
        }
        /// <summary>
        /// Text from the NUMERO entry. It is held as a string, so values like "12B" are kept as
        /// they are.
        /// </summary>
        public string _NumeroCanarias
        {
            get
            {
                if (!_lisCamposMODCANARIAS.ContainsKey("NUMERO"))
                {
                    return String.Empty;
                }
                else
                {
                    return Convert.ToString(_lisCamposMODCANARIAS["NUMERO"]._NewVal).TrimEnd();
                }
            }
            set
            {
                if (_lisCamposMODCANARIAS.ContainsKey("NUMERO"))
                {
                    _lisCamposMODCANARIAS["NUMERO"]._NewVal = value;
                }
            }
        }

        /// <summary>
        /// NOMVIA holds the company's own street text; the C_-prefixed C_NOMVIA below backs the
        /// contact version separately.
        /// </summary>
        public string _NombreViaCanarias
        {
            get
            {
                if (!_lisCamposMODCANARIAS.ContainsKey("NOMVIA"))
                {
                    return String.Empty;
                }
                else
                {
                    return Convert.ToString(_lisCamposMODCANARIAS["NOMVIA"]._NewVal).TrimEnd();
                }
            }
            set
            {
                if (_lisCamposMODCANARIAS.ContainsKey("NOMVIA"))
                {
                    _lisCamposMODCANARIAS["NOMVIA"]._NewVal = value;
                }
            }
        }
        /// <summary>
        /// Text from the ESCALERA entry, with the same trim-on-read, store-as-given behaviour as
        /// the other address parts.
        /// </summary>
        public string _EscaleraCanarias
        {
            get
            {
                if (!_lisCamposMODCANARIAS.ContainsKey("ESCALERA"))
                {
                    return String.Empty;
                }
                else
                {
                    return Convert.ToString(_lisCamposMODCANARIAS["ESCALERA"]._NewVal).TrimEnd();
                }
            }
            set
            {
                if (_lisCamposMODCANARIAS.ContainsKey("ESCALERA"))
                {
                    _lisCamposMODCANARIAS["ESCALERA"]._NewVal = value;
                }
            }
        }
        /// <summary>
        /// Text from the PISO entry; an empty string is returned both when the key is missing and
        /// when the stored value is blank.
        /// </summary>
        public string _PisoCanarias
        {
            get
            {
                if (!_lisCamposMODCANARIAS.ContainsKey("PISO"))
                {
                    return String.Empty;
                }
                else
                {
                    return Convert.ToString(_lisCamposMODCANARIAS["PISO"]._NewVal).TrimEnd();
                }
            }
            set
            {
                if (_lisCamposMODCANARIAS.ContainsKey("PISO"))
                {
                    _lisCamposMODCANARIAS["PISO"]._NewVal = value;
                }
            }
        }
        /// <summary>
        /// Text from the PUERTA entry, handled like the other address parts.
        /// </summary>
        public string _PuertaCanarias
        {
            get
            {
                if (!_lisCamposMODCANARIAS.ContainsKey("PUERTA"))
                {
                    return String.Empty;
                }
                else
                {
                    return Convert.ToString(_lisCamposMODCANARIAS["PUERTA"]._NewVal).TrimEnd();
                }
            }
            set
            {
                if (_lisCamposMODCANARIAS.ContainsKey("PUERTA"))
                {
                    _lisCamposMODCANARIAS["PUERTA"]._NewVal = value;
                }
            }
        }
        /// <summary>
        /// Reads CPOSTAL, while _CodigoMunicipioCanarias reads the separate CPOSTALM entry; writing
        /// one leaves the other as it was.
        /// </summary>
        public string _CodigoPostalCanarias
        {
            get
            {
                if (!_lisCamposMODCANARIAS.ContainsKey("CPOSTAL"))
                {
                    return String.Empty;
                }
                else
                {
                    return Convert.ToString(_lisCamposMODCANARIAS["CPOSTAL"]._NewVal).TrimEnd();
                }
            }
            set
            {
                if (_lisCamposMODCANARIAS.ContainsKey("CPOSTAL"))
                {
                    _lisCamposMODCANARIAS["CPOSTAL"]._NewVal = value;
                }
            }
        }
        /// <summary>
        /// Backed by CPOSTALM, not by a key named after the property, so searches for the column
        /// should use CPOSTALM.
        /// </summary>
        public string _CodigoMunicipioCanarias
        {
            get
            {
                if (!_lisCamposMODCANARIAS.ContainsKey("CPOSTALM"))
                {
                    return String.Empty;
                }
                else
                {
                    return Convert.ToString(_lisCamposMODCANARIAS["CPOSTALM"]._NewVal).TrimEnd();
                }
            }
            set
            {
                if (_lisCamposMODCANARIAS.ContainsKey("CPOSTALM"))
                {
                    _lisCamposMODCANARIAS["CPOSTALM"]._NewVal = value;
                }
            }
        }
        /// <summary>
        /// Text from the MUNICIPIO entry; nothing here keeps it consistent with CPOSTALM.
        /// </summary>
        public string _MunicipioCanarias
        {
            get
            {
                if (!_lisCamposMODCANARIAS.ContainsKey("MUNICIPIO"))
                {
                    return String.Empty;
                }
                else
                {
                    return Convert.ToString(_lisCamposMODCANARIAS["MUNICIPIO"]._NewVal).TrimEnd();
                }
            }
            set
            {
                if (_lisCamposMODCANARIAS.ContainsKey("MUNICIPIO"))
                {
                    _lisCamposMODCANARIAS["MUNICIPIO"]._NewVal = value;
                }
            }
        }
        /// <summary>
        /// Text from the PROVINCIA entry, trimmed at the end when read.
        /// </summary>
        public string _ProvinciaCanarias
        {
            get
            {
                if (!_lisCamposMODCANARIAS.ContainsKey("PROVINCIA"))
                {
                    return String.Empty;
                }
                else
                {
                    return Convert.ToString(_lisCamposMODCANARIAS["PROVINCIA"]._NewVal).TrimEnd();
                }
            }
            set
            {
                if (_lisCamposMODCANARIAS.ContainsKey("PROVINCIA"))
                {
                    _lisCamposMODCANARIAS["PROVINCIA"]._NewVal = value;
                }
            }
        }
        /// <summary>
        /// The C_-prefixed keys from here through C_FAX, together with C_EMAIL, back the
        /// *ContactoCanarias properties in the same dictionary as the company's own fields.
        /// </summary>
        public string _CifContactoCanarias
        {
            get
            {
                if (!_lisCamposMODCANARIAS.ContainsKey("C_NIF"))
                {
                    return String.Empty;
                }
                else
                {
                    return Convert.ToString(_lisCamposMODCANARIAS["C_NIF"]._NewVal).TrimEnd();
                }
            }
            // Stores the identifier text as given; no format or check-digit validation is done
            // here.
            set
            {
                if (_lisCamposMODCANARIAS.ContainsKey("C_NIF"))
                {
                    _lisCamposMODCANARIAS["C_NIF"]._NewVal = value;
                }
            }
        }
        /// <summary>
        /// Text from the C_APELLIDO entry; it is stored separately from C_NOMBRE, and nothing here
        /// joins the two.
        /// </summary>
        public string _ApellidosContactoCanarias
        {
            get
            {
                if (!_lisCamposMODCANARIAS.ContainsKey("C_APELLIDO"))
                {
                    return String.Empty;
                }
                else
                {
                    return Convert.ToString(_lisCamposMODCANARIAS["C_APELLIDO"]._NewVal).TrimEnd();
                }
            }
            set
            {
                if (_lisCamposMODCANARIAS.ContainsKey("C_APELLIDO"))
                {
                    _lisCamposMODCANARIAS["C_APELLIDO"]._NewVal = value;
                }
            }
        }
        /// <summary>
        /// Text from the C_NOMBRE entry, trimmed at the end on read.
        /// </summary>
        public string _NombreContactoCanarias
        {
            get
            {
                if (!_lisCamposMODCANARIAS.ContainsKey("C_NOMBRE"))
                {
                    return String.Empty;
                }
                else
                {
                    return Convert.ToString(_lisCamposMODCANARIAS["C_NOMBRE"]._NewVal).TrimEnd();
                }
            }
            set
            {
                if (_lisCamposMODCANARIAS.ContainsKey("C_NOMBRE"))
                {
                    _lisCamposMODCANARIAS["C_NOMBRE"]._NewVal = value;
                }
            }
        }
        /// <summary>
        /// Contact street text in C_NOMVIA, independent of the company's NOMVIA.
        /// </summary>
        public string _NombreViaContactoCanarias
        {
            get
            {
                if (!_lisCamposMODCANARIAS.ContainsKey("C_NOMVIA"))
                {
                    return String.Empty;
                }
                else
                {
                    return Convert.ToString(_lisCamposMODCANARIAS["C_NOMVIA"]._NewVal).TrimEnd();
                }
            }
            set
            {
                if (_lisCamposMODCANARIAS.ContainsKey("C_NOMVIA"))
                {
                    _lisCamposMODCANARIAS["C_NOMVIA"]._NewVal = value;
                }
            }
        }
        /// <summary>
        /// Reads C_CPOSTAL; the contact municipality code sits in the separate C_CPOSTALM entry
        /// below.
        /// </summary>
        public string _CodigoPostalContactoCanarias
        {
            get
            {
                if (!_lisCamposMODCANARIAS.ContainsKey("C_CPOSTAL"))
                {
                    return String.Empty;
                }
                else
                {
                    return Convert.ToString(_lisCamposMODCANARIAS["C_CPOSTAL"]._NewVal).TrimEnd();
                }
            }
            set
            {
                if (_lisCamposMODCANARIAS.ContainsKey("C_CPOSTAL"))
                {
                    _lisCamposMODCANARIAS["C_CPOSTAL"]._NewVal = value;
                }
            }
        }
        /// <summary>
        /// Backed by C_CPOSTALM, which pairs with C_CPOSTAL as CPOSTALM pairs with CPOSTAL for the
        /// company address.
        /// </summary>
        public string _CodigoMunicipioContactoCanarias
        {
            get
            {
                if (!_lisCamposMODCANARIAS.ContainsKey("C_CPOSTALM"))
                {
                    return String.Empty;
                }
                else
                {
                    return Convert.ToString(_lisCamposMODCANARIAS["C_CPOSTALM"]._NewVal).TrimEnd();
                }
            }
            set
            {
                if (_lisCamposMODCANARIAS.ContainsKey("C_CPOSTALM"))
                {
                    _lisCamposMODCANARIAS["C_CPOSTALM"]._NewVal = value;
                }
            }
        }
        /// <summary>
        /// Reads the abbreviated key C_MUNICI, not C_MUNICIPIO.
        /// </summary>
        public string _MunicipioContactoCanarias
        {
            get
            {
                if (!_lisCamposMODCANARIAS.ContainsKey("C_MUNICI"))
                {
                    return String.Empty;
                }
                else
                {
                    return Convert.ToString(_lisCamposMODCANARIAS["C_MUNICI"]._NewVal).TrimEnd();
                }
            }
            set
            {
                if (_lisCamposMODCANARIAS.ContainsKey("C_MUNICI"))
                {
                    _lisCamposMODCANARIAS["C_MUNICI"]._NewVal = value;
                }
            }
        }
        /// <summary>
        /// Reads the abbreviated key C_PROVIN, not C_PROVINCIA.
        /// </summary>
        public string _ProvinciaContactoCanarias
        {
            get
            {
                if (!_lisCamposMODCANARIAS.ContainsKey("C_PROVIN"))
                {
                    return String.Empty;
                }
                else
                {
                    return Convert.ToString(_lisCamposMODCANARIAS["C_PROVIN"]._NewVal).TrimEnd();
                }
            }
            set
            {
                if (_lisCamposMODCANARIAS.ContainsKey("C_PROVIN"))
                {
                    _lisCamposMODCANARIAS["C_PROVIN"]._NewVal = value;
                }
            }
        }
        /// <summary>
        /// Text from the C_TELEFONO entry, separate from the company's TELEFONO.
        /// </summary>
        public string _TelefonoContactoCanarias
        {
            get
            {
                if (!_lisCamposMODCANARIAS.ContainsKey("C_TELEFONO"))
                {
                    return String.Empty;
                }
                else
                {
                    return Convert.ToString(_lisCamposMODCANARIAS["C_TELEFONO"]._NewVal).TrimEnd();
                }
            }
            set
            {
                if (_lisCamposMODCANARIAS.ContainsKey("C_TELEFONO"))
                {
                    _lisCamposMODCANARIAS["C_TELEFONO"]._NewVal = value;
                }
            }
        }
        /// <summary>
        /// Text from the C_FAX entry, separate from the company's FAX.
        /// </summary>
        public string _FaxContactoCanarias
        {
            get
            {
                if (!_lisCamposMODCANARIAS.ContainsKey("C_FAX"))
                {
                    return String.Empty;
                }
                else
                {
                    return Convert.ToString(_lisCamposMODCANARIAS["C_FAX"]._NewVal).TrimEnd();
                }
            }
            set
            {
                if (_lisCamposMODCANARIAS.ContainsKey("C_FAX"))
                {
                    _lisCamposMODCANARIAS["C_FAX"]._NewVal = value;
                }
            }
        }
        /// <summary>
        /// CTABANCO, CTASUCUR, CTADIGCON and CTACUENTA are four independent entries; these setters
        /// never split or join them, so callers must keep them consistent.
        /// </summary>
        public string _CtaBancoCanarias
        {
            get
            {
                if (!_lisCamposMODCANARIAS.ContainsKey("CTABANCO"))
                {
                    return String.Empty;
                }
                else
                {
                    return Convert.ToString(_lisCamposMODCANARIAS["CTABANCO"]._NewVal).TrimEnd();
                }
            }
            set
            {
                if (_lisCamposMODCANARIAS.ContainsKey("CTABANCO"))
                {
                    _lisCamposMODCANARIAS["CTABANCO"]._NewVal = value;
                }
            }
        }
        /// <summary>
        /// Text from the CTACUENTA entry, trimmed at the end on read.
        /// </summary>
        public string _CtaCuentaCanarias
        {
            get
            {
                if (!_lisCamposMODCANARIAS.ContainsKey("CTACUENTA"))
                {
                    return String.Empty;
                }
                else
                {
                    return Convert.ToString(_lisCamposMODCANARIAS["CTACUENTA"]._NewVal).TrimEnd();
                }
            }
            set
            {
                if (_lisCamposMODCANARIAS.ContainsKey("CTACUENTA"))
                {
                    _lisCamposMODCANARIAS["CTACUENTA"]._NewVal = value;
                }
            }
        }
        /// <summary>
        /// Text from the CTASUCUR entry, stored without any length or digit check.
        /// </summary>
        public string _CtaSucurCanarias
        {
            get
            {
                if (!_lisCamposMODCANARIAS.ContainsKey("CTASUCUR"))
                {
                    return String.Empty;
                }
                else
                {
                    return Convert.ToString(_lisCamposMODCANARIAS["CTASUCUR"]._NewVal).TrimEnd();
                }
            }
            set
            {
                if (_lisCamposMODCANARIAS.ContainsKey("CTASUCUR"))
                {
                    _lisCamposMODCANARIAS["CTASUCUR"]._NewVal = value;
                }
            }
        }
        /// <summary>
        /// Stored without checking it against the other account parts; a wrong value is kept as
        /// written.
        /// </summary>
        public string _DigConCanarias
        {
            get
            {
                if (!_lisCamposMODCANARIAS.ContainsKey("CTADIGCON"))
                {
                    return String.Empty;
                }
                else
                {
                    return Convert.ToString(_lisCamposMODCANARIAS["CTADIGCON"]._NewVal).TrimEnd();
                }
            }
            set
            {
                if (_lisCamposMODCANARIAS.ContainsKey("CTADIGCON"))
                {
                    _lisCamposMODCANARIAS["CTADIGCON"]._NewVal = value;
                }
            }
        }
        /// <summary>
        /// IBAN and CUENTAIBAN are separate entries; writing _IbanCanarias does not update
        /// _CuentaIbanCanarias, and the reverse is also true.
        /// </summary>
        public string _IbanCanarias
        {
            get
            {
                if (!_lisCamposMODCANARIAS.ContainsKey("IBAN"))
                {
                    return String.Empty;
                }
                else
                {
                    return Convert.ToString(_lisCamposMODCANARIAS["IBAN"]._NewVal).TrimEnd();
                }
            }
            set
            {
                if (_lisCamposMODCANARIAS.ContainsKey("IBAN"))
                {
                    _lisCamposMODCANARIAS["IBAN"]._NewVal = value;
                }
            }
        }
        /// <summary>
        /// Text from the TIPOCTA entry. It is returned as a trimmed string and is not mapped to any
        /// enum here.
        /// </summary>
        public string _TipoCtaCanarias
        {
            get
            {
                if (!_lisCamposMODCANARIAS.ContainsKey("TIPOCTA"))
                {
                    return String.Empty;
                }
                else
                {
                    return Convert.ToString(_lisCamposMODCANARIAS["TIPOCTA"]._NewVal).TrimEnd();
                }
            }
            set
            {
                if (_lisCamposMODCANARIAS.ContainsKey("TIPOCTA"))
                {
                    _lisCamposMODCANARIAS["TIPOCTA"]._NewVal = value;
                }
            }
        }

        /// <summary>
        /// Text from the CUENTAIBAN entry, independent of the IBAN entry and of the CTA* parts.
        /// </summary>
        public string _CuentaIbanCanarias
        {
            get
            {
                if (!_lisCamposMODCANARIAS.ContainsKey("CUENTAIBAN"))
                {
                    return String.Empty;
                }
                else
                {
                    return Convert.ToString(_lisCamposMODCANARIAS["CUENTAIBAN"]._NewVal).TrimEnd();
                }
            }
            set
            {
                if (_lisCamposMODCANARIAS.ContainsKey("CUENTAIBAN"))
                {
                    _lisCamposMODCANARIAS["CUENTAIBAN"]._NewVal = value;
                }
            }
        }

        /// <summary>
        /// Text from the SWIFT entry, stored as given without any format check.
        /// </summary>
        public string _SwiftCanarias
        {
            get
            {
                if (!_lisCamposMODCANARIAS.ContainsKey("SWIFT"))
                {
                    return String.Empty;
                }
                else
                {
                    return Convert.ToString(_lisCamposMODCANARIAS["SWIFT"]._NewVal).TrimEnd();
                }
            }
            set
            {
                if (_lisCamposMODCANARIAS.ContainsKey("SWIFT"))
                {
                    _lisCamposMODCANARIAS["SWIFT"]._NewVal = value;
                }
            }
        }

        /// <summary>
        /// INSCRITO and EXONERADO are independent flags; nothing in these accessors stops both from
        /// being true at once.
        /// </summary>
        public bool _InscritoCanarias
        {
            get
            {
                if (!_lisCamposMODCANARIAS.ContainsKey("INSCRITO"))
                {
                    return false;
                }
                else
                {
                    // Uses the same Convert.ToBoolean rules as the MODCONFI flags, so a stored "1"
                    // as text throws rather than reading as true.
                    return Convert.ToBoolean(_lisCamposMODCANARIAS["INSCRITO"]._NewVal);
                }
            }
            set
            {
                if (_lisCamposMODCANARIAS.ContainsKey("INSCRITO"))
                {
                    _lisCamposMODCANARIAS["INSCRITO"]._NewVal = value;
                }
            }
        }
        /// <summary>
        /// Flag from the EXONERADO entry; a missing key reads as false.
        /// </summary>
        public bool _ExoneradoCanarias
        {
            get
            {
                if (!_lisCamposMODCANARIAS.ContainsKey("EXONERADO"))
                {
                    return false;
                }
                else
                {
                    return Convert.ToBoolean(_lisCamposMODCANARIAS["EXONERADO"]._NewVal);
                }
            }
            set
            {
                if (_lisCamposMODCANARIAS.ContainsKey("EXONERADO"))
                {
                    _lisCamposMODCANARIAS["EXONERADO"]._NewVal = value;
                }
            }
        }

        /// <summary>
        /// The EMAIL entry of _lisCamposMODCANARIAS; it is not kept in step with _EmailTC, which
        /// reads EMAIL from _lisCamposMODCONFI.
        /// </summary>
        public string _EmailCanarias
        {
            get
            {
                if (!_lisCamposMODCANARIAS.ContainsKey("EMAIL"))
                {
                    return String.Empty;
                }
                else
                {
                    return Convert.ToString(_lisCamposMODCANARIAS["EMAIL"]._NewVal).TrimEnd();
                }
            }
            set
            {
                if (_lisCamposMODCANARIAS.ContainsKey("EMAIL"))
                {
                    _lisCamposMODCANARIAS["EMAIL"]._NewVal = value;
                }
            }
        }
        /// <summary>
        /// The C_EMAIL entry of _lisCamposMODCANARIAS; it is not kept in step with _C_emailTC in
        /// _lisCamposMODCONFI.
        /// </summary>
        public string _EmailContactoCanarias
        {
            get
            {
                if (!_lisCamposMODCANARIAS.ContainsKey("C_EMAIL"))
                {
                    return String.Empty;
                }
                else
                {
                    return Convert.ToString(_lisCamposMODCANARIAS["C_EMAIL"]._NewVal).TrimEnd();
                }
            }
            set
            {
                if (_lisCamposMODCANARIAS.ContainsKey("C_EMAIL"))
                {
                    _lisCamposMODCANARIAS["C_EMAIL"]._NewVal = value;
                }
            }
        }
        /// <summary>
        /// The R_-prefixed keys from here to the end back the *RepresentanteCanarias properties, in
        /// parallel with the C_ contact keys.
        /// </summary>
        public string _CifRepresentanteCanarias
        {
            get
            {
                if (!_lisCamposMODCANARIAS.ContainsKey("R_NIF"))
                {
                    return String.Empty;
                }
                else
                {
                    return Convert.ToString(_lisCamposMODCANARIAS["R_NIF"]._NewVal).TrimEnd();
                }
            }
            set
            {
                if (_lisCamposMODCANARIAS.ContainsKey("R_NIF"))
                {
                    _lisCamposMODCANARIAS["R_NIF"]._NewVal = value;
                }
            }
        }
        /// <summary>
        /// Text from the R_APELLIDO entry, kept apart from R_NOMBRE.
        /// </summary>
        public string _ApellidosRepresentanteCanarias
        {
            get
            {
                if (!_lisCamposMODCANARIAS.ContainsKey("R_APELLIDO"))
                {
                    return String.Empty;
                }
                else
                {
                    return Convert.ToString(_lisCamposMODCANARIAS["R_APELLIDO"]._NewVal).TrimEnd();
                }
            }
            set
            {
                if (_lisCamposMODCANARIAS.ContainsKey("R_APELLIDO"))
                {
                    _lisCamposMODCANARIAS["R_APELLIDO"]._NewVal = value;
                }
            }
        }
        /// <summary>
        /// Text from the R_NOMBRE entry, trimmed at the end on read.
        /// </summary>
        public string _NombreRepresentanteCanarias
        {
            get
            {
                if (!_lisCamposMODCANARIAS.ContainsKey("R_NOMBRE"))
                {
                    return String.Empty;
                }
                else
                {
                    return Convert.ToString(_lisCamposMODCANARIAS["R_NOMBRE"]._NewVal).TrimEnd();
                }
            }
            set
            {
                if (_lisCamposMODCANARIAS.ContainsKey("R_NOMBRE"))
                {
                    _lisCamposMODCANARIAS["R_NOMBRE"]._NewVal = value;
                }
            }
        }
        /// <summary>
        /// Reads R_SIGLA, separate from the company's SIGLA entry.
        /// </summary>
        public string _SiglaRepresentanteCanarias
        {
            get
            {
                if (!_lisCamposMODCANARIAS.ContainsKey("R_SIGLA"))
                {
                    return String.Empty;
                }
                else
                {
                    return Convert.ToString(_lisCamposMODCANARIAS["R_SIGLA"]._NewVal).TrimEnd();
                }
            }
            set
            {
                if (_lisCamposMODCANARIAS.ContainsKey("R_SIGLA"))
                {
                    _lisCamposMODCANARIAS["R_SIGLA"]._NewVal = value;
                }
            }
        }
        #endregion

    }
}
