/*
 * Exposes company configuration values as typed properties for sales, purchases, invoicing,
 * electronic invoicing and bank data. The values sit in several dictionaries of field objects:
 * _lisCamposCODIGOS, _lisCamposCONTADORES, _lisCamposOTROSCFG, _lisCamposFACTUCNF,
 * _lisCamposFLAGS, _lisCamposCOMPRCNF, _lisCamposCFGFACT and _lisCamposMODCONFI. Each getter looks
 * up a fixed column key and converts that entry's _NewVal with System.Convert, returning a fixed
 * default when the key is absent. Each setter writes _NewVal only when the key exists, so values
 * read before the dictionaries are filled are defaults. Four setters (_EFactura, _SII,
 * _EFactVenta, _EFactCompra) also set flag fields, and _ModificarUnidadesCajas goes through
 * _GetOpcEmpMemory/_SetOpcEmpMemory instead of a dictionary.
 */
using System;
using System.Data.OleDb;
using System.Windows.Forms;
using brinoria.ewbase.Clases;
using brinoria.interficies;
using CallaBex.ERP.SEPA;
using brinoria.reports;
using CallaBex.Onboarding.Interfaces;
using System.Net.Http;
using Sage.O365Management;
using CallaBex.SII.Interfaces;
using Sage.XBRL;
using Sage.ConnectedServicesHub.Control.Common;
using System.Dynamic;
using System.Security;
using Formatting = Newtonsoft.Json.Formatting;

namespace brinoria.empresa
{
    /**
    *   @brief      Aquesta classe conté les propietats de la taula EMPRESA i les dades de la mateixa.
    */
    public partial class Empresa : ewManteExtended, ISageReportsFilterProvider, IEmpresa, IMante, IGestionTipoIVA
    {
        /// <summary>
        /// Reads the "IVA_PORTES" entry of _lisCamposCODIGOS and returns "" when that key is
        /// absent. Convert.ToString also turns a null _NewVal into an empty string, so a caller
        /// cannot tell a missing column from a blank one.
        /// </summary>
        public String _TipoIvaPortes
        {
            get
            {
                if (!_lisCamposCODIGOS.ContainsKey("IVA_PORTES")) { return ""; }
                // Only _NewVal is read, so a pending assignment made through the setter is seen
                // here at once.
                return Convert.ToString(_lisCamposCODIGOS["IVA_PORTES"]._NewVal);
            }
            set
            {
                // An assignment is dropped without error when the key is missing. Setting this
                // before the dictionary holds the key has no effect, and reading it back still
                // gives "".
                if (_lisCamposCODIGOS.ContainsKey("IVA_PORTES")) { _lisCamposCODIGOS["IVA_PORTES"]._NewVal = value; }
            }
        }

        /// <summary>
        /// Same pattern as _TipoIvaPortes but on key "IVA_PORTESC". The two are separate entries,
        /// so changing one never changes the other.
        /// </summary>
        public String _TipoIvaPortesCompras
        {
            get
            {
                if (!_lisCamposCODIGOS.ContainsKey("IVA_PORTESC")) { return ""; }
                return Convert.ToString(_lisCamposCODIGOS["IVA_PORTESC"]._NewVal);
            }
            set
            {
                if (_lisCamposCODIGOS.ContainsKey("IVA_PORTESC")) { _lisCamposCODIGOS["IVA_PORTESC"]._NewVal = value; }
            }
        }

        /// <summary>
        /// Convert.ToInt32 accepts numeric values or a numeric string: _NewVal "15" gives 15 and
        /// null gives 0. A non-numeric string throws FormatException, and a value beyond Int32
        /// range throws OverflowException.
        /// </summary>
        public Int32 _ContadorArticulo
        {
            get
            {
                if (!_lisCamposCONTADORES.ContainsKey("CONT_ARTI")) { return 0; }
                return Convert.ToInt32(_lisCamposCONTADORES["CONT_ARTI"]._NewVal);
            }
            set
            {
                // The setter stores the boxed Int32 as given and does no range check, so a
                // negative counter is accepted.
                if (_lisCamposCONTADORES.ContainsKey("CONT_ARTI")) { _lisCamposCONTADORES["CONT_ARTI"]._NewVal = value; }
            }
        }

        /// <summary>
        /// Decimal read from _lisCamposOTROSCFG under "REC_CAIXA". The default of 0 for a missing
        /// key is the same as a stored zero.
        /// </summary>
        public Decimal _RecargoCaja
        {
            get
            {
                if (!_lisCamposOTROSCFG.ContainsKey("REC_CAIXA")) { return 0; }
                // Convert.ToDecimal gives 0 for a null _NewVal and parses a numeric string with
                // the current culture's decimal separator.
                return Convert.ToDecimal(_lisCamposOTROSCFG["REC_CAIXA"]._NewVal);
            }
            set
            {
                if (_lisCamposOTROSCFG.ContainsKey("REC_CAIXA")) { _lisCamposOTROSCFG["REC_CAIXA"]._NewVal = value; }
            }
        }

        /// <summary>
        /// Convert.ToBoolean maps numbers as nonzero to true and zero to false (1 gives true),
        /// parses only the strings "True" and "False" in any case, gives false for null, and throws
        /// FormatException for any other string.
        /// </summary>
        public Boolean _TrabajaAgrupaciones
        {
            get
            {
                if (!_lisCamposFACTUCNF.ContainsKey("CAJAS")) { return false; }
                return Convert.ToBoolean(_lisCamposFACTUCNF["CAJAS"]._NewVal);
            }
            set
            {
                if (_lisCamposFACTUCNF.ContainsKey("CAJAS")) { _lisCamposFACTUCNF["CAJAS"]._NewVal = value; }
            }
        }

        /// <summary>
        /// Not backed by a field dictionary: both accessors delegate to _GetOpcEmpMemory and
        /// _SetOpcEmpMemory under the key "wl_modunicaja". The missing-key defaults used by the
        /// other properties do not apply here, and behaviour depends entirely on those two methods.
        /// </summary>
        public bool _ModificarUnidadesCajas
        {
            get
            {
                return _GetOpcEmpMemory("wl_modunicaja");
            }
            set
            {
                _SetOpcEmpMemory("wl_modunicaja", value);
            }
        }

        /// <summary>
        /// Decimal from the "PORTES" entry of _lisCamposFACTUCNF, returning 0 when the key is
        /// absent. This dictionary also backs _TrabajaAgrupaciones and many other entries below.
        /// </summary>
        public Decimal _Portes
        {
            get
            {
                if (!_lisCamposFACTUCNF.ContainsKey("PORTES")) { return 0; }
                return Convert.ToDecimal(_lisCamposFACTUCNF["PORTES"]._NewVal);
            }
            set
            {
                if (_lisCamposFACTUCNF.ContainsKey("PORTES")) { _lisCamposFACTUCNF["PORTES"]._NewVal = value; }
            }
        }

        /// <summary>
        /// Reads "V_CERRADO". _AlbaranesCerradosCompras reads the separate "C_CERRADO" entry, and
        /// the two are set independently.
        /// </summary>
        public Boolean _AlbaranesCerradosVentas
        {
            get
            {
                if (!_lisCamposFACTUCNF.ContainsKey("V_CERRADO")) { return false; }
                return Convert.ToBoolean(_lisCamposFACTUCNF["V_CERRADO"]._NewVal);
            }
            set
            {
                if (_lisCamposFACTUCNF.ContainsKey("V_CERRADO")) { _lisCamposFACTUCNF["V_CERRADO"]._NewVal = value; }
            }
        }

        public Boolean _AlbaranesCerradosCompras
        {
            get
            {
                if (!_lisCamposFACTUCNF.ContainsKey("C_CERRADO")) { return false; }
                return Convert.ToBoolean(_lisCamposFACTUCNF["C_CERRADO"]._NewVal);
            }
            set
            {
                if (_lisCamposFACTUCNF.ContainsKey("C_CERRADO")) { _lisCamposFACTUCNF["C_CERRADO"]._NewVal = value; }
            }
        }

        /// <summary>
        /// Begins the entries taken from _lisCamposFLAGS ("GEN_PEDICO", "PRECIOS", "LIMITE",
        /// "PED_SERV"). Each maps to one Boolean and is false when its key is missing.
        /// </summary>
        public Boolean _GeneradorPropuestas
        {
            get
            {
                if (!_lisCamposFLAGS.ContainsKey("GEN_PEDICO")) { return false; }
                return Convert.ToBoolean(_lisCamposFLAGS["GEN_PEDICO"]._NewVal);
            }
            set
            {
                if (_lisCamposFLAGS.ContainsKey("GEN_PEDICO")) { _lisCamposFLAGS["GEN_PEDICO"]._NewVal = value; }
            }
        }

        public Boolean _NoConfirmPreciosUnidades
        {
            get
            {
                if (!_lisCamposFLAGS.ContainsKey("PRECIOS")) { return false; }
                return Convert.ToBoolean(_lisCamposFLAGS["PRECIOS"]._NewVal);
            }
            set
            {
                if (_lisCamposFLAGS.ContainsKey("PRECIOS")) { _lisCamposFLAGS["PRECIOS"]._NewVal = value; }
            }
        }

        /// <summary>
        /// The getter only reports the stored flag. Nothing in this property applies or enforces
        /// it.
        /// </summary>
        public Boolean _BloquearLimiteCredito
        {
            get
            {
                if (!_lisCamposFLAGS.ContainsKey("LIMITE")) { return false; }
                return Convert.ToBoolean(_lisCamposFLAGS["LIMITE"]._NewVal);
            }
            set
            {
                if (_lisCamposFLAGS.ContainsKey("LIMITE")) { _lisCamposFLAGS["LIMITE"]._NewVal = value; }
            }
        }

        public Boolean _NoPedidosLimiteCredito
        {
            get
            {
                if (!_lisCamposFLAGS.ContainsKey("PED_SERV")) { return false; }
                return Convert.ToBoolean(_lisCamposFLAGS["PED_SERV"]._NewVal);
            }
            set
            {
                if (_lisCamposFLAGS.ContainsKey("PED_SERV")) { _lisCamposFLAGS["PED_SERV"]._NewVal = value; }
            }
        }

        /// <summary>
        /// Int32 read from "VALBDTOS", defaulting to 0 when absent. Compare
        /// _ColumnasDescuentoCompras, which defaults to 2 for its own key.
        /// </summary>
        public Int32 _ColumnasDescuento
        {
            get
            {
                if (!_lisCamposFACTUCNF.ContainsKey("VALBDTOS")) { return 0; }
                return Convert.ToInt32(_lisCamposFACTUCNF["VALBDTOS"]._NewVal);
            }
            set
            {
                if (_lisCamposFACTUCNF.ContainsKey("VALBDTOS")) { _lisCamposFACTUCNF["VALBDTOS"]._NewVal = value; }
            }
        }

        /// <summary>
        /// No bounds are applied: a stored negative or very large number is returned as is, within
        /// Int32 range.
        /// </summary>
        public Int32 _DiasEntrega
        {
            get
            {
                if (!_lisCamposFACTUCNF.ContainsKey("DIAS_ENTRE")) { return 0; }
                return Convert.ToInt32(_lisCamposFACTUCNF["DIAS_ENTRE"]._NewVal);
            }
            set
            {
                if (_lisCamposFACTUCNF.ContainsKey("DIAS_ENTRE")) { _lisCamposFACTUCNF["DIAS_ENTRE"]._NewVal = value; }
            }
        }

        /// <summary>
        /// "C_ALBAVEN" and "C_ALBACOM" (next property) are read and written separately, and both
        /// give 0 when their keys are missing.
        /// </summary>
        public Int32 _CopiasAlbaran
        {
            get
            {
                if (!_lisCamposFACTUCNF.ContainsKey("C_ALBAVEN")) { return 0; }
                return Convert.ToInt32(_lisCamposFACTUCNF["C_ALBAVEN"]._NewVal);
            }
            set
            {
                if (_lisCamposFACTUCNF.ContainsKey("C_ALBAVEN")) { _lisCamposFACTUCNF["C_ALBAVEN"]._NewVal = value; }
            }
        }

        public Int32 _CopiasAlbaranCompras
        {
            get
            {
                if (!_lisCamposFACTUCNF.ContainsKey("C_ALBACOM")) { return 0; }
                return Convert.ToInt32(_lisCamposFACTUCNF["C_ALBACOM"]._NewVal);
            }
            set
            {
                if (_lisCamposFACTUCNF.ContainsKey("C_ALBACOM")) { _lisCamposFACTUCNF["C_ALBACOM"]._NewVal = value; }
            }
        }

        /// <summary>
        /// The only property here over _lisCamposCOMPRCNF. It returns string.Empty when "NUMSERIE"
        /// is absent, which for strings is the same value as the "" used above.
        /// </summary>
        public String _NumeroSerie
        {
            get
            {
                if (!_lisCamposCOMPRCNF.ContainsKey("NUMSERIE")) { return string.Empty; }
                return Convert.ToString(_lisCamposCOMPRCNF["NUMSERIE"]._NewVal);
            }
            set
            {
                if (_lisCamposCOMPRCNF.ContainsKey("NUMSERIE")) { _lisCamposCOMPRCNF["NUMSERIE"]._NewVal = value; }
            }
        }

        /// <summary>
        /// Shares _lisCamposCONTADORES with _ContadorArticulo but reads the "MODELO" key as text.
        /// </summary>
        public String _Modelo
        {
            get
            {
                if (!_lisCamposCONTADORES.ContainsKey("MODELO")) { return string.Empty; }
                return Convert.ToString(_lisCamposCONTADORES["MODELO"]._NewVal);
            }
            set
            {
                if (_lisCamposCONTADORES.ContainsKey("MODELO")) { _lisCamposCONTADORES["MODELO"]._NewVal = value; }
            }
        }

        public String _VendedorDefecto
        {
            get
            {
                if (!_lisCamposCODIGOS.ContainsKey("VENDEDOR")) { return string.Empty; }
                return Convert.ToString(_lisCamposCODIGOS["VENDEDOR"]._NewVal);
            }
            set
            {
                if (_lisCamposCODIGOS.ContainsKey("VENDEDOR")) { _lisCamposCODIGOS["VENDEDOR"]._NewVal = value; }
            }
        }

        /// <summary>
        /// String from "TARIFAPRET" in _lisCamposFACTUCNF, returned exactly as stored, without
        /// trimming.
        /// </summary>
        public String _TarifaPret
        {
            get
            {
                if (!_lisCamposFACTUCNF.ContainsKey("TARIFAPRET")) { return string.Empty; }
                return Convert.ToString(_lisCamposFACTUCNF["TARIFAPRET"]._NewVal);
            }
            set
            {
                if (_lisCamposFACTUCNF.ContainsKey("TARIFAPRET")) { _lisCamposFACTUCNF["TARIFAPRET"]._NewVal = value; }
            }
        }

        /// <summary>
        /// First of four related keys in _lisCamposFACTUCNF: "V_IVA_DOL", "C_IVA_DOL", "C_CTA_DOL"
        /// and "V_CTA_DOL". Each is a separate string entry with its own property, and none trims
        /// its value.
        /// </summary>
        public String _TipoIvaArticulosSinCodificar
        {
            get
            {
                if (!_lisCamposFACTUCNF.ContainsKey("V_IVA_DOL")) { return string.Empty; }
                return Convert.ToString(_lisCamposFACTUCNF["V_IVA_DOL"]._NewVal);
            }
            set
            {
                if (_lisCamposFACTUCNF.ContainsKey("V_IVA_DOL")) { _lisCamposFACTUCNF["V_IVA_DOL"]._NewVal = value; }
            }
        }

        public String _TipoIvaArticulosSinCodificarCompras
        {
            get
            {
                if (!_lisCamposFACTUCNF.ContainsKey("C_IVA_DOL")) { return string.Empty; }
                return Convert.ToString(_lisCamposFACTUCNF["C_IVA_DOL"]._NewVal);
            }
            set
            {
                if (_lisCamposFACTUCNF.ContainsKey("C_IVA_DOL")) { _lisCamposFACTUCNF["C_IVA_DOL"]._NewVal = value; }
            }
        }

        public String _CuentaArticuloSinCodificarCompras
        {
            get
            {
                if (!_lisCamposFACTUCNF.ContainsKey("C_CTA_DOL")) { return string.Empty; }
                return Convert.ToString(_lisCamposFACTUCNF["C_CTA_DOL"]._NewVal);
            }
            set
            {
                if (_lisCamposFACTUCNF.ContainsKey("C_CTA_DOL")) { _lisCamposFACTUCNF["C_CTA_DOL"]._NewVal = value; }
            }
        }

        public String _CuentaArticuloSinCodificarVentas
        {
            get
            {
                if (!_lisCamposFACTUCNF.ContainsKey("V_CTA_DOL")) { return string.Empty; }
                return Convert.ToString(_lisCamposFACTUCNF["V_CTA_DOL"]._NewVal);
            }
            set
            {
                if (_lisCamposFACTUCNF.ContainsKey("V_CTA_DOL")) { _lisCamposFACTUCNF["V_CTA_DOL"]._NewVal = value; }
            }
        }

        /// <summary>
        /// Default differs from the other numeric getters: a missing "CALBDTOS" key gives 2, not 0.
        /// A stored null still converts to 0, so a present but empty column and an absent one give
        /// different results.
        /// </summary>
        public Int32 _ColumnasDescuentoCompras
        {
            get
            {
                if (!_lisCamposFACTUCNF.ContainsKey("CALBDTOS")) { return 2; }
                return Convert.ToInt32(_lisCamposFACTUCNF["CALBDTOS"]._NewVal);
            }
            set
            {
                if (_lisCamposFACTUCNF.ContainsKey("CALBDTOS")) { _lisCamposFACTUCNF["CALBDTOS"]._NewVal = value; }
            }
        }

        /// <summary>
        /// Begins the many entries of _lisCamposCFGFACT. All follow the same lookup pattern, and
        /// each property has its own key.
        /// </summary>
        public String _TextoCab
        {
            get
            {
                if (!_lisCamposCFGFACT.ContainsKey("MENSAJE")) { return string.Empty; }
                return Convert.ToString(_lisCamposCFGFACT["MENSAJE"]._NewVal);
            }
            set
            {
                if (_lisCamposCFGFACT.ContainsKey("MENSAJE")) { _lisCamposCFGFACT["MENSAJE"]._NewVal = value; }
            }
        }

        /// <summary>
        /// Int32 from "COPIASFRA", 0 when absent. The value is passed through unchecked, so a
        /// negative stored number is returned as is.
        /// </summary>
        public Int32 _CopiasFRA
        {
            get
            {
                if (!_lisCamposCFGFACT.ContainsKey("COPIASFRA")) { return 0; }
                return Convert.ToInt32(_lisCamposCFGFACT["COPIASFRA"]._NewVal);
            }
            set
            {
                if (_lisCamposCFGFACT.ContainsKey("COPIASFRA")) { _lisCamposCFGFACT["COPIASFRA"]._NewVal = value; }
            }
        }

        public Boolean _RepetirFactura
        {
            get
            {
                if (!_lisCamposCFGFACT.ContainsKey("REPFACT")) { return false; }
                return Convert.ToBoolean(_lisCamposCFGFACT["REPFACT"]._NewVal);
            }
            set
            {
                if (_lisCamposCFGFACT.ContainsKey("REPFACT")) { _lisCamposCFGFACT["REPFACT"]._NewVal = value; }
            }
        }

        /// <summary>
        /// "CONTAVE", "CONTACO" and "CONTACUO" are three separate Boolean entries. Setting one
        /// never changes the others.
        /// </summary>
        public Boolean _Contave
        {
            get
            {
                if (!_lisCamposCFGFACT.ContainsKey("CONTAVE")) { return false; }
                return Convert.ToBoolean(_lisCamposCFGFACT["CONTAVE"]._NewVal);
            }
            set
            {
                if (_lisCamposCFGFACT.ContainsKey("CONTAVE")) { _lisCamposCFGFACT["CONTAVE"]._NewVal = value; }
            }
        }

        public Boolean _Contaco
        {
            get
            {
                if (!_lisCamposCFGFACT.ContainsKey("CONTACO")) { return false; }
                return Convert.ToBoolean(_lisCamposCFGFACT["CONTACO"]._NewVal);
            }
            set
            {
                if (_lisCamposCFGFACT.ContainsKey("CONTACO")) { _lisCamposCFGFACT["CONTACO"]._NewVal = value; }
            }
        }

        public Boolean _Contacuo
        {
            get
            {
                if (!_lisCamposCFGFACT.ContainsKey("CONTACUO")) { return false; }
                return Convert.ToBoolean(_lisCamposCFGFACT["CONTACUO"]._NewVal);
            }
            set
            {
                if (_lisCamposCFGFACT.ContainsKey("CONTACUO")) { _lisCamposCFGFACT["CONTACUO"]._NewVal = value; }
            }
        }

        public Boolean _Adifactve
        {
            get
            {
                if (!_lisCamposCFGFACT.ContainsKey("ADI_FACTVE")) { return false; }
                return Convert.ToBoolean(_lisCamposCFGFACT["ADI_FACTVE"]._NewVal);
            }
            set
            {
                if (_lisCamposCFGFACT.ContainsKey("ADI_FACTVE")) { _lisCamposCFGFACT["ADI_FACTVE"]._NewVal = value; }
            }
        }

        /// <summary>
        /// Int32 read from "RECIBOS", default 0 when absent.
        /// </summary>
        public Int32 _Recibos
        {
            get
            {
                if (!_lisCamposCFGFACT.ContainsKey("RECIBOS")) { return 0; }
                return Convert.ToInt32(_lisCamposCFGFACT["RECIBOS"]._NewVal);
            }
            set
            {
                if (_lisCamposCFGFACT.ContainsKey("RECIBOS")) { _lisCamposCFGFACT["RECIBOS"]._NewVal = value; }
            }
        }

        /// <summary>
        /// "FACTAGRUP" here and "FACTAGRUP2" in _FacAgrupar are distinct keys, so the two
        /// properties can hold different values.
        /// </summary>
        public Boolean _FacturaAgrupada
        {
            get
            {
                if (!_lisCamposCFGFACT.ContainsKey("FACTAGRUP")) { return false; }
                return Convert.ToBoolean(_lisCamposCFGFACT["FACTAGRUP"]._NewVal);
            }
            set
            {
                if (_lisCamposCFGFACT.ContainsKey("FACTAGRUP")) { _lisCamposCFGFACT["FACTAGRUP"]._NewVal = value; }
            }
        }

        public Boolean _ImprimirFactura
        {
            get
            {
                if (!_lisCamposCFGFACT.ContainsKey("IMPFACT")) { return false; }
                return Convert.ToBoolean(_lisCamposCFGFACT["IMPFACT"]._NewVal);
            }
            set
            {
                if (_lisCamposCFGFACT.ContainsKey("IMPFACT")) { _lisCamposCFGFACT["IMPFACT"]._NewVal = value; }
            }
        }

        /// <summary>
        /// "IMPFACT2" is independent of "IMPFACT" read by _ImprimirFactura.
        /// </summary>
        public Boolean _ImprimirFactura2
        {
            get
            {
                if (!_lisCamposCFGFACT.ContainsKey("IMPFACT2")) { return false; }
                return Convert.ToBoolean(_lisCamposCFGFACT["IMPFACT2"]._NewVal);
            }
            set
            {
                if (_lisCamposCFGFACT.ContainsKey("IMPFACT2")) { _lisCamposCFGFACT["IMPFACT2"]._NewVal = value; }
            }
        }

        /// <summary>
        /// Reads key "PRESCAB1". The property name and the key differ, so searches for the column
        /// must use the key string.
        /// </summary>
        public Boolean _ImprimirAlbaran
        {
            get
            {
                if (!_lisCamposCFGFACT.ContainsKey("PRESCAB1")) { return false; }
                return Convert.ToBoolean(_lisCamposCFGFACT["PRESCAB1"]._NewVal);
            }
            set
            {
                if (_lisCamposCFGFACT.ContainsKey("PRESCAB1")) { _lisCamposCFGFACT["PRESCAB1"]._NewVal = value; }
            }
        }

        public Boolean _PresentacionAlbaran
        {
            get
            {
                if (!_lisCamposCFGFACT.ContainsKey("PRESALB2")) { return false; }
                return Convert.ToBoolean(_lisCamposCFGFACT["PRESALB2"]._NewVal);
            }
            set
            {
                if (_lisCamposCFGFACT.ContainsKey("PRESALB2")) { _lisCamposCFGFACT["PRESALB2"]._NewVal = value; }
            }
        }

        public Boolean _AgruparFamilia
        {
            get
            {
                if (!_lisCamposCFGFACT.ContainsKey("AGRUFAM")) { return false; }
                return Convert.ToBoolean(_lisCamposCFGFACT["AGRUFAM"]._NewVal);
            }
            set
            {
                if (_lisCamposCFGFACT.ContainsKey("AGRUFAM")) { _lisCamposCFGFACT["AGRUFAM"]._NewVal = value; }
            }
        }

        /// <summary>
        /// Key "IMPCAB2". The keys ending in "2" here and below ("PRESALB2", "AGRUOBRA2",
        /// "FACTALB2", "FACTAGRUP2", "PRESPREV2", "AGRUPSER2") are separate columns from any
        /// similarly named key without the suffix.
        /// </summary>
        public Boolean _ImprimirCabeceraAlbaran
        {
            get
            {
                if (!_lisCamposCFGFACT.ContainsKey("IMPCAB2")) { return false; }
                return Convert.ToBoolean(_lisCamposCFGFACT["IMPCAB2"]._NewVal);
            }
            set
            {
                if (_lisCamposCFGFACT.ContainsKey("IMPCAB2")) { _lisCamposCFGFACT["IMPCAB2"]._NewVal = value; }
            }
        }

        public Boolean _ContaCobro
        {
            get
            {
                if (!_lisCamposCFGFACT.ContainsKey("CONTACOB")) { return false; }
                return Convert.ToBoolean(_lisCamposCFGFACT["CONTACOB"]._NewVal);
            }
            set
            {
                if (_lisCamposCFGFACT.ContainsKey("CONTACOB")) { _lisCamposCFGFACT["CONTACOB"]._NewVal = value; }
            }
        }

        public Boolean _AgruparFacturacionObra
        {
            get
            {
                if (!_lisCamposCFGFACT.ContainsKey("AGRUOBRA2")) { return false; }
                return Convert.ToBoolean(_lisCamposCFGFACT["AGRUOBRA2"]._NewVal);
            }
            set
            {
                if (_lisCamposCFGFACT.ContainsKey("AGRUOBRA2")) { _lisCamposCFGFACT["AGRUOBRA2"]._NewVal = value; }
            }
        }

        public Boolean _UnaFacturaAlb
        {
            get
            {
                if (!_lisCamposCFGFACT.ContainsKey("FACTALB2")) { return false; }
                return Convert.ToBoolean(_lisCamposCFGFACT["FACTALB2"]._NewVal);
            }
            set
            {
                if (_lisCamposCFGFACT.ContainsKey("FACTALB2")) { _lisCamposCFGFACT["FACTALB2"]._NewVal = value; }
            }
        }

        public Boolean _FacAgrupar
        {
            get
            {
                if (!_lisCamposCFGFACT.ContainsKey("FACTAGRUP2")) { return false; }
                return Convert.ToBoolean(_lisCamposCFGFACT["FACTAGRUP2"]._NewVal);
            }
            set
            {
                if (_lisCamposCFGFACT.ContainsKey("FACTAGRUP2")) { _lisCamposCFGFACT["FACTAGRUP2"]._NewVal = value; }
            }
        }

        public Boolean _PresentarPrevisiones
        {
            get
            {
                if (!_lisCamposCFGFACT.ContainsKey("PRESPREV2")) { return false; }
                return Convert.ToBoolean(_lisCamposCFGFACT["PRESPREV2"]._NewVal);
            }
            set
            {
                if (_lisCamposCFGFACT.ContainsKey("PRESPREV2")) { _lisCamposCFGFACT["PRESPREV2"]._NewVal = value; }
            }
        }

        public Boolean _AgruparSeriesAlbaranes
        {
            get
            {
                if (!_lisCamposCFGFACT.ContainsKey("AGRUPSER2")) { return false; }
                return Convert.ToBoolean(_lisCamposCFGFACT["AGRUPSER2"]._NewVal);
            }
            set
            {
                if (_lisCamposCFGFACT.ContainsKey("AGRUPSER2")) { _lisCamposCFGFACT["AGRUPSER2"]._NewVal = value; }
            }
        }

        /// <summary>
        /// Boolean read from "EF_XSIG". Unlike _EFactura, its setter raises no flag.
        /// </summary>
        public Boolean _EXsig
        {
            get
            {
                if (!_lisCamposCFGFACT.ContainsKey("EF_XSIG")) { return false; }
                return Convert.ToBoolean(_lisCamposCFGFACT["EF_XSIG"]._NewVal);
            }
            set
            {
                if (_lisCamposCFGFACT.ContainsKey("EF_XSIG")) { _lisCamposCFGFACT["EF_XSIG"]._NewVal = value; }
            }
        }

        /// <summary>
        /// The setter also recomputes _lInstalarVisorFacturaE whenever the key exists.
        /// </summary>
        public Boolean _EFactura
        {
            get
            {
                if (!_lisCamposCFGFACT.ContainsKey("EF_ENABL")) { return false; }
                return Convert.ToBoolean(_lisCamposCFGFACT["EF_ENABL"]._NewVal);
            }
            set
            {
                if (_lisCamposCFGFACT.ContainsKey("EF_ENABL"))
                {
                    // The flag becomes true only when switching from false to true. Stored false
                    // and new true gives true && (false != true), which is true. Stored true and
                    // new true gives false, and new false always gives false. Because the flag is
                    // reassigned on every set, assigning true twice in a row clears it on the
                    // second call. This line must stay before the store on the next line; after
                    // it, the comparison would always be false.
                    _lInstalarVisorFacturaE = value && Convert.ToBoolean(_lisCamposCFGFACT["EF_ENABL"]._NewVal) != value;
                    // When the key is missing, neither the value nor _lInstalarVisorFacturaE is
                    // touched.
                    _lisCamposCFGFACT["EF_ENABL"]._NewVal = value;
                }
            }
        }

        /// <summary>
        /// The getter trims surrounding whitespace but the setter stores the value untrimmed. For
        /// example, storing "abc " reads back as "abc" while _NewVal keeps the trailing space.
        /// </summary>
        public String _NomCertFacturae
        {
            get
            {
                if (!_lisCamposCFGFACT.ContainsKey("EF_CERT")) { return string.Empty; }
                return (Convert.ToString(_lisCamposCFGFACT["EF_CERT"]._NewVal)).Trim();
            }
            set
            {
                if (_lisCamposCFGFACT.ContainsKey("EF_CERT")) { _lisCamposCFGFACT["EF_CERT"]._NewVal = value; }
            }
        }

        /// <summary>
        /// Same trim-on-read behaviour as _NomCertFacturae, on key "EF_EMIS".
        /// </summary>
        public String _NomEmisFacturae
        {
            get
            {
                if (!_lisCamposCFGFACT.ContainsKey("EF_EMIS")) { return string.Empty; }
                return (Convert.ToString(_lisCamposCFGFACT["EF_EMIS"]._NewVal)).Trim();
            }
            set
            {
                if (_lisCamposCFGFACT.ContainsKey("EF_EMIS")) { _lisCamposCFGFACT["EF_EMIS"]._NewVal = value; }
            }
        }

        /// <summary>
        /// Int32 from "EF_PLATAFO", default 0.
        /// </summary>
        public Int32 _EFPlataforma
        {
            get
            {
                if (!_lisCamposCFGFACT.ContainsKey("EF_PLATAFO")) { return 0; }
                return Convert.ToInt32(_lisCamposCFGFACT["EF_PLATAFO"]._NewVal);
            }
            set
            {
                if (_lisCamposCFGFACT.ContainsKey("EF_PLATAFO")) { _lisCamposCFGFACT["EF_PLATAFO"]._NewVal = value; }
            }
        }

        /// <summary>
        /// The key contains a hyphen, "EF_PLATAFO-2", and is separate from "EF_PLATAFO".
        /// </summary>
        public Int32 _EFPlataforma2
        {
            get
            {
                if (!_lisCamposCFGFACT.ContainsKey("EF_PLATAFO-2")) { return 0; }
                return Convert.ToInt32(_lisCamposCFGFACT["EF_PLATAFO-2"]._NewVal);
            }
            set
            {
                if (_lisCamposCFGFACT.ContainsKey("EF_PLATAFO-2")) { _lisCamposCFGFACT["EF_PLATAFO-2"]._NewVal = value; }
            }
        }

        /// <summary>
        /// Int32 values "EF_DELEG" and "EF_CUSTOD" (next property) follow the same lookup and
        /// default to 0.
        /// </summary>
        public Int32 _EFDeleg
        {
            get
            {
                if (!_lisCamposCFGFACT.ContainsKey("EF_DELEG")) { return 0; }
                return Convert.ToInt32(_lisCamposCFGFACT["EF_DELEG"]._NewVal);
            }
            set
            {
                if (_lisCamposCFGFACT.ContainsKey("EF_DELEG")) { _lisCamposCFGFACT["EF_DELEG"]._NewVal = value; }
            }
        }

        public Int32 _EFCustod
        {
            get
            {
                if (!_lisCamposCFGFACT.ContainsKey("EF_CUSTOD")) { return 0; }
                return Convert.ToInt32(_lisCamposCFGFACT["EF_CUSTOD"]._NewVal);
            }
            set
            {
                if (_lisCamposCFGFACT.ContainsKey("EF_CUSTOD")) { _lisCamposCFGFACT["EF_CUSTOD"]._NewVal = value; }
            }
        }

        /// <summary>
        /// Returned as stored. No format check is made on read or write.
        /// </summary>
        public String _EFMail
        {
            get
            {
                if (!_lisCamposCFGFACT.ContainsKey("EF_EMAIL")) { return string.Empty; }
                return Convert.ToString(_lisCamposCFGFACT["EF_EMAIL"]._NewVal);
            }
            set
            {
                if (_lisCamposCFGFACT.ContainsKey("EF_EMAIL")) { _lisCamposCFGFACT["EF_EMAIL"]._NewVal = value; }
            }
        }

        /// <summary>
        /// Unlike most setters, this one stores only a value that differs after trimming, and it
        /// marks the change in _lAvisarEFactVenta.
        /// </summary>
        public String _EFactVenta
        {
            get
            {
                if (!_lisCamposCFGFACT.ContainsKey("EF_PATHVEN")) { return string.Empty; }
                return Convert.ToString(_lisCamposCFGFACT["EF_PATHVEN"]._NewVal);
            }
            set
            {
                // Compares trimmed forms of the current and new values. For example, a stored "ABC
                // " and a new "ABC" count as equal, so nothing is stored and no flag is raised; a
                // whitespace-only difference is never saved.
                if (_lisCamposCFGFACT.ContainsKey("EF_PATHVEN") && _lisCamposCFGFACT["EF_PATHVEN"]._NewVal.ToString().Trim() != value.Trim())
                {
                    // The new value is stored untrimmed, so "XYZ " keeps its space and the getter
                    // returns it with the space.
                    _lisCamposCFGFACT["EF_PATHVEN"]._NewVal = value;
                    // The flag is only ever set to true here, never cleared. It stays true after
                    // later assignments that change nothing.
                    _lAvisarEFactVenta = true;
                }
            }
        }

        /// <summary>
        /// Mirrors _EFactVenta on key "EF_PATHCOM", raising _lAvisarEFactCompra instead.
        /// </summary>
        public String _EFactCompra
        {
            get
            {
                if (!_lisCamposCFGFACT.ContainsKey("EF_PATHCOM")) { return string.Empty; }
                return Convert.ToString(_lisCamposCFGFACT["EF_PATHCOM"]._NewVal);
            }
            set
            {
                // Same trimmed comparison as _EFactVenta: a value equal after trimming leaves both
                // the stored text and the flag as they were.
                if (_lisCamposCFGFACT.ContainsKey("EF_PATHCOM") && _lisCamposCFGFACT["EF_PATHCOM"]._NewVal.ToString().Trim() != value.Trim())
                {
                    _lisCamposCFGFACT["EF_PATHCOM"]._NewVal = value;
                    // Like the sales flag, this is set but never reset in this property.
                    _lAvisarEFactCompra = true;
                }
            }
        }

        /// <summary>
        /// String from "EF_FORMAT", stored and returned without trimming or validation.
        /// </summary>
        public String _EFFormat
        {
            get
            {
                if (!_lisCamposCFGFACT.ContainsKey("EF_FORMAT")) { return string.Empty; }
                return Convert.ToString(_lisCamposCFGFACT["EF_FORMAT"]._NewVal);
            }
            set
            {
                if (_lisCamposCFGFACT.ContainsKey("EF_FORMAT")) { _lisCamposCFGFACT["EF_FORMAT"]._NewVal = value; }
            }
        }

        /// <summary>
        /// Key "PLEFACT", same plain string pattern.
        /// </summary>
        public String _Plefact
        {
            get
            {
                if (!_lisCamposCFGFACT.ContainsKey("PLEFACT")) { return string.Empty; }
                return Convert.ToString(_lisCamposCFGFACT["PLEFACT"]._NewVal);
            }
            set
            {
                if (_lisCamposCFGFACT.ContainsKey("PLEFACT")) { _lisCamposCFGFACT["PLEFACT"]._NewVal = value; }
            }
        }

        /// <summary>
        /// Begins the entries of _lisCamposMODCONFI. "CUENTAIBAN" and "IBAN" here are separate from
        /// the keys of the same names in _lisCamposCFGFACT used at the end of the class.
        /// </summary>
        public String _TipoCta
        {
            get
            {
                if (!_lisCamposMODCONFI.ContainsKey("TIPOCTA")) { return string.Empty; }
                return Convert.ToString(_lisCamposMODCONFI["TIPOCTA"]._NewVal);
            }
            set
            {
                if (_lisCamposMODCONFI.ContainsKey("TIPOCTA")) { _lisCamposMODCONFI["TIPOCTA"]._NewVal = value; }
            }
        }

        public String _CuentaIban
        {
            get
            {
                if (!_lisCamposMODCONFI.ContainsKey("CUENTAIBAN")) { return string.Empty; }
                return Convert.ToString(_lisCamposMODCONFI["CUENTAIBAN"]._NewVal);
            }
            set
            {
                if (_lisCamposMODCONFI.ContainsKey("CUENTAIBAN")) { _lisCamposMODCONFI["CUENTAIBAN"]._NewVal = value; }
            }
        }

        /// <summary>
        /// Returns the text exactly as stored. No IBAN structure or check digits are validated
        /// here.
        /// </summary>
        public String _Iban
        {
            get
            {
                if (!_lisCamposMODCONFI.ContainsKey("IBAN")) { return string.Empty; }
                return Convert.ToString(_lisCamposMODCONFI["IBAN"]._NewVal);
            }
            set
            {
                if (_lisCamposMODCONFI.ContainsKey("IBAN")) { _lisCamposMODCONFI["IBAN"]._NewVal = value; }
            }
        }

        public String _Swift
        {
            get
            {
                if (!_lisCamposMODCONFI.ContainsKey("SWIFT")) { return string.Empty; }
                return Convert.ToString(_lisCamposMODCONFI["SWIFT"]._NewVal);
            }
            set
            {
                if (_lisCamposMODCONFI.ContainsKey("SWIFT")) { _lisCamposMODCONFI["SWIFT"]._NewVal = value; }
            }
        }

        /// <summary>
        /// The setter tracks a false-to-true change in _lInstalarVisorSII the same way _EFactura
        /// does.
        /// </summary>
        public Boolean _SII
        {
            get
            {
                if (!_lisCamposMODCONFI.ContainsKey("SII")) { return false; }
                return Convert.ToBoolean(_lisCamposMODCONFI["SII"]._NewVal);
            }
            set
            {
                if (_lisCamposMODCONFI.ContainsKey("SII"))
                {
                    // Gives true only when the stored value is false and the new value is true;
                    // any other combination gives false. Computing it before the store below is
                    // required for the comparison to see the old value.
                    _lInstalarVisorSII = value && Convert.ToBoolean(_lisCamposMODCONFI["SII"]._NewVal) != value;
                    // When "SII" is absent from _lisCamposMODCONFI, both this store and the flag
                    // update are skipped.
                    _lisCamposMODCONFI["SII"]._NewVal = value;
                }
            }
        }

        /// <summary>
        /// Reads "IBAN" from _lisCamposCFGFACT, not from _lisCamposMODCONFI as _Iban does. The two
        /// can hold different values, and setting one leaves the other unchanged.
        /// </summary>
        public String _FacturaElectronicaIban
        {
            get
            {
                if (!_lisCamposCFGFACT.ContainsKey("IBAN")) { return string.Empty; }
                return Convert.ToString(_lisCamposCFGFACT["IBAN"]._NewVal);
            }
            set
            {
                if (_lisCamposCFGFACT.ContainsKey("IBAN")) { _lisCamposCFGFACT["IBAN"]._NewVal = value; }
            }
        }

        /// <summary>
        /// Likewise reads "CUENTAIBAN" from _lisCamposCFGFACT, independent of _CuentaIban in
        /// _lisCamposMODCONFI.
        /// </summary>
        public String _FacturaElectronicaCuentaIban
        {
            get
            {
                if (!_lisCamposCFGFACT.ContainsKey("CUENTAIBAN")) { return string.Empty; }
                return Convert.ToString(_lisCamposCFGFACT["CUENTAIBAN"]._NewVal);
            }
            set
            {
                if (_lisCamposCFGFACT.ContainsKey("CUENTAIBAN")) { _lisCamposCFGFACT["CUENTAIBAN"]._NewVal = value; }
            }
        }
    }
}
