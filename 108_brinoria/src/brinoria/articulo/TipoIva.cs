/*
 * Maintains the tax-rate records of the TIPO_IVA table in the GESTION database on top of the
 * ewMante maintenance base. Each public property reads or writes the pending value of one column
 * in _lisCampos. The account setters check a new account against a configured three-character
 * prefix through the data-access layer before they store it. The prefixes and the cash-accounting
 * and pro-rata switches are read from EW_GLOBAL when an instance is built, and the setters,
 * _Save_Before and the browser setup share them. _Save_Before runs staged checks, each stage only
 * after the earlier ones passed, and _Delete refuses while other tables still use the code.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using brinoria.articulo.DataAccess;
using brinoria.articulo.Forms;
using brinoria.db;
using brinoria.ewbase;
using brinoria.formul.Forms;
using brinoria.global;
using brinoria.interficies;
using CallaBex.S50.LanteLix.DataAccess;

namespace brinoria.articulo
{
    /// <summary>
    /// Clase que implementa la plantilla genérica de mantenimientos para la entidad 
    /// SP_TIPOS DE IVA.
    /// </summary>
    public class TipoIVA : ewMante, IManteAsistente, IAsistente
    {
        /// <summary>
        /// Referencia a la capa de acceso a datos
        /// </summary>
        private ITipoIvaManteDA _dataAccessTipoIva { get { return _dataAccess as ITipoIvaManteDA; } }
        /// <summary>
        /// Builds a new LanteLixTiposIvaDA on every access instead of going through _dataAccess.
        /// The expenses check in _Comprobar_Cta_Expenses therefore never uses the data-access
        /// object handed to the constructor, and nothing is kept between calls.
        /// </summary>
        [ExcludeFromCodeCoverage]
        private ILanteLixTiposIvaDA _dataAccessTiposIvaExpenses { get { return new LanteLixTiposIvaDA(); } }
        #region PROPIEDADES

        /// <summary>
        /// PropertyTemplate: IVA
        /// Este campo va indicado sin el signo de porcentaje.
        /// </summary>
        public decimal _IVA
        {
            // Returns 0 when the record has no IVA column. Otherwise it converts the pending
            // value, so a stored 21 comes back as 21m, not 0.21.
            get { if (this._lisCampos.ContainsKey("IVA")) return Convert.ToDecimal(this._lisCampos["IVA"]._NewVal); else return 0; }
            // A write is dropped silently when the column is absent. When the column exists, the
            // value goes into _NewVal and _Exportar_Null runs after it. Every setter in this class
            // follows this write-then-_Exportar_Null order, except _Tipo, _IGICImplicito and
            // _Guid.
            set { if (this._lisCampos.ContainsKey("IVA")) { this._lisCampos["IVA"]._NewVal = value; this._Exportar_Null(); } }
        }

        /// <summary>
        /// PropertyTemplate: RECARGO
        /// Este campo va indicado sin el signo de porcentaje.
        /// </summary>

        public decimal _Recargo
        {
            // Same convention on the RECARG column: 0 when the column is absent. _Save_Before
            // treats 0 as "no surcharge" and skips the surcharge-account requirements in that
            // case.
            get { if (this._lisCampos.ContainsKey("RECARG")) return Convert.ToDecimal(this._lisCampos["RECARG"]._NewVal); else return 0; }
            set { if (this._lisCampos.ContainsKey("RECARG")) { this._lisCampos["RECARG"]._NewVal = value; this._Exportar_Null(); } }
        }

        /// <summary>
        /// PropertyTemplate: Tipo
        /// 0 = IVA
        /// 1 = IGIC
        /// </summary>

        public TipoImpuesto _Tipo
        {
            get
            {
                TipoImpuesto tipoIVA;
                // Converts the stored value to text and lets Enum.TryParse read it, and TryParse
                // accepts the numeric form: a stored 1 becomes "1" and parses to IGIC. A missing
                // column, or text that does not parse such as an empty string, falls back to IVA.
                // A number with no named member still parses and is returned as that raw value.
                return ((this._lisCampos.ContainsKey("TIPO") && Enum.TryParse(Convert.ToString(this._lisCampos["TIPO"]._NewVal), out tipoIVA)) ? tipoIVA : TipoImpuesto.IVA);
            }
            // Stores the enum as its integer, so IGIC becomes 1. This is the numeric form the
            // getter parses back and the form ObtenerValoresDeTipo compares against 0, 1 and 2.
            // This setter does not call _Exportar_Null.
            set { if (this._lisCampos.ContainsKey("TIPO")) { this._lisCampos["TIPO"]._NewVal = Convert.ToInt32(value); } }
        }

        /// <summary>
        /// PropertyTemplate: IGIC Implícito
        /// Indica el tipo de IGIC es Implícito
        /// </summary>

        public bool _IGICImplicito
        {
            // True only when all three conditions hold: the IGIC_IMPLI column exists, _Tipo
            // resolves to IGIC, and the stored flag is true. A record switched to IVA reads false
            // even if the flag is still set. The && order also keeps the dictionary lookup from
            // running when the column is missing.
            get { return this._lisCampos.ContainsKey("IGIC_IMPLI") && this._Tipo == TipoImpuesto.IGIC && Convert.ToBoolean(this._lisCampos["IGIC_IMPLI"]._NewVal); }
            // Writes the flag without looking at _Tipo. A value set on an IVA record stays stored,
            // but the getter hides it until the type becomes IGIC.
            set { if (this._lisCampos.ContainsKey("IGIC_IMPLI")) this._lisCampos["IGIC_IMPLI"]._NewVal = value; }
        }

        /// <summary>
        /// PropertyTemplate: Cta_IVA_Sop
        /// </summary>
        public string _Cta_IVA_Sop
        {
            // Gives an empty string when the column is absent and _NewVal.ToString() otherwise;
            // the other account getters below follow the same rule.
            get { if (this._lisCampos.ContainsKey("CTA_IV_SOP")) return this._lisCampos["CTA_IV_SOP"]._NewVal.ToString(); else return ""; }
            set
            {
                if (this._lisCampos.ContainsKey("CTA_IV_SOP"))
                {
                    // The account must pass _ValidaCuenta against the supported-tax prefix
                    // _cIvaSop3, which is "472" with the default passed to _GetVariable. On
                    // failure that overload sets _Error_Message and the setter returns, so the
                    // previous account stays in place.
                    if (!this._ValidaCuenta(value, this._cIvaSop3, this._cNombreImpuesto + " soportado"))
                        return;

                    this._lisCampos["CTA_IV_SOP"]._NewVal = value; this._Exportar_Null();
                }
            }
        }

        /// <summary>
        /// PropertyTemplate: Cta_IVA_Rep
        /// </summary>
        public string _Cta_IVA_Rep
        {
            get { if (this._lisCampos.ContainsKey("CTA_IV_REP")) return this._lisCampos["CTA_IV_REP"]._NewVal.ToString(); else return ""; }
            set
            {
                if (this._lisCampos.ContainsKey("CTA_IV_REP"))
                {
                    // Same pattern as _Cta_IVA_Sop, but checked against the charged-tax prefix
                    // _cIvaRep3. The description joins the configured tax name with "
                    // repercutido".
                    if (!this._ValidaCuenta(value, this._cIvaRep3, this._cNombreImpuesto + " repercutido"))
                        return;

                    this._lisCampos["CTA_IV_REP"]._NewVal = value; this._Exportar_Null();
                }
            }
        }

        /// <summary>
        /// PropertyTemplate: Cta_Recargo_Sop
        /// </summary>
        public string _Cta_REC_Sop
        {
            get { if (this._lisCampos.ContainsKey("CTA_RE_SOP")) return this._lisCampos["CTA_RE_SOP"]._NewVal.ToString(); else return ""; }
            set
            {
                if (this._lisCampos.ContainsKey("CTA_RE_SOP"))
                {
                    // The surcharge accounts pass a fixed description that starts with a space and
                    // carries no tax name. The three-argument overload reuses that text as the
                    // standard description too.
                    if (!this._ValidaCuenta(value, this._cIvaRecSop3, " recargo soportado"))
                        return;

                    this._lisCampos["CTA_RE_SOP"]._NewVal = value; this._Exportar_Null();
                }
            }
        }

        /// <summary>
        /// PropertyTemplate: Cta_Recargo_Rep
        /// </summary>
        public string _Cta_REC_Rep
        {
            get { if (this._lisCampos.ContainsKey("CTA_RE_REP")) return this._lisCampos["CTA_RE_REP"]._NewVal.ToString(); else return ""; }
            set
            {
                if (this._lisCampos.ContainsKey("CTA_RE_REP"))
                {
                    if (!this._ValidaCuenta(value, this._cIvaRecRep3, " recargo repercutido"))
                        return;

                    this._lisCampos["CTA_RE_REP"]._NewVal = value; this._Exportar_Null();
                }
            }
        }

        /// <summary>
        /// PropertyTemplate: Pendevrep
        /// </summary>
        public string _Pendevrep
        {
            get { if (this._lisCampos.ContainsKey("PENDEVREP")) return this._lisCampos["PENDEVREP"]._NewVal.ToString(); else return ""; }
            set
            {
                if (this._lisCampos.ContainsKey("PENDEVREP"))
                {
                    // When no pending-accrual prefix is configured, the prefix falls back to the
                    // standard charged prefix. For example, with wc_pendevrep empty and wc_IvaRep
                    // set to "4770001", the account is checked against "477". Here the
                    // four-argument overload receives two different descriptions, one for the
                    // pending account and one for the standard one.
                    if (!this._ValidaCuenta(value, string.IsNullOrWhiteSpace(this._cIvaPendRep3) ? this._cIvaRep3 : _cIvaPendRep3, " repercutido pendiente devengo", this._cNombreImpuesto + " repercutido"))
                        return;

                    this._lisCampos["PENDEVREP"]._NewVal = value; this._Exportar_Null();
                }
            }
        }

        /// <summary>
        /// PropertyTemplate: Pendedsop
        /// </summary>
        public string _Pendedsop
        {
            get { if (this._lisCampos.ContainsKey("PENDEDSOP")) return this._lisCampos["PENDEDSOP"]._NewVal.ToString(); else return ""; }
            set
            {
                if (this._lisCampos.ContainsKey("PENDEDSOP"))
                {
                    // Same fallback on the supported side: an empty _cIvaPendSop3 makes the check
                    // use _cIvaSop3 instead.
                    if (!this._ValidaCuenta(value, string.IsNullOrWhiteSpace(this._cIvaPendSop3) ? this._cIvaSop3 : _cIvaPendSop3, " soportado pendiente devengo", this._cNombreImpuesto + " soportado"))
                        return;

                    this._lisCampos["PENDEDSOP"]._NewVal = value; this._Exportar_Null();
                }
            }
        }

        /// <summary>
        /// PropertyTemplate: Recrepcdev
        /// </summary>
        public string _Recrepcdev
        {
            get { if (this._lisCampos.ContainsKey("RECREPCDEV")) return this._lisCampos["RECREPCDEV"]._NewVal.ToString(); else return ""; }
            set
            {
                if (this._lisCampos.ContainsKey("RECREPCDEV"))
                {
                    // The surcharge pending account falls back the same way, from _cIvaRecPendRep3
                    // to _cIvaRecRep3 when the first is blank.
                    if (!this._ValidaCuenta(value, string.IsNullOrWhiteSpace(this._cIvaRecPendRep3) ? this._cIvaRecRep3 : this._cIvaRecPendRep3, "recargo repercutido pendiente devengo", "recargo repercutido"))
                        return;

                    this._lisCampos["RECREPCDEV"]._NewVal = value; this._Exportar_Null();
                }
            }
        }

        /// <summary>
        /// PropertyTemplate: Recsopcdev
        /// </summary>
        public string _Recsopcdev
        {
            get { if (this._lisCampos.ContainsKey("RECSOPCDEV")) return this._lisCampos["RECSOPCDEV"]._NewVal.ToString(); else return ""; }
            set
            {
                if (this._lisCampos.ContainsKey("RECSOPCDEV"))
                {
                    if (!this._ValidaCuenta(value, string.IsNullOrWhiteSpace(this._cIvaRecPendSop3) ? this._cIvaRecSop3 : _cIvaRecPendSop3, "recargo soportado pendiente devengo", "recargo soportado"))
                        return;

                    this._lisCampos["RECSOPCDEV"]._NewVal = value; this._Exportar_Null();
                }
            }
        }

        /// <summary>
        /// PropertyTemplate: Cta_IVA_Sop_Nodeduc
        /// </summary>
        public string _Cta_IVA_Sop_Nodeduc
        {
            get { if (this._lisCampos.ContainsKey("PRTIVSOPND")) return this._lisCampos["PRTIVSOPND"]._NewVal.ToString(); else return ""; }
            set
            {
                if (this._lisCampos.ContainsKey("PRTIVSOPND"))
                {
                    // The prefix comes from wc_prtivsopnd, whose default "472" is the same as the
                    // plain supported prefix. With default settings both accounts are therefore
                    // accepted under the same prefix, and only _Save_Before requires the two
                    // accounts to differ.
                    if (!this._ValidaCuenta(value, this._cIvaSop3_Nodeduc, this._cNombreImpuesto + " soportado no deducible", this._cNombreImpuesto + " soportado no deducible (Prorrata)"))
                        return;

                    this._lisCampos["PRTIVSOPND"]._NewVal = value; this._Exportar_Null();
                }
            }
        }

        /// <summary>
        /// PropertyTemplate: Ivasopndpdte
        /// </summary>
        public string _Pendedsop_Nodeduc
        {
            get { if (this._lisCampos.ContainsKey("PRTIVSNDPD")) return this._lisCampos["PRTIVSNDPD"]._NewVal.ToString(); else return ""; }
            set
            {
                if (this._lisCampos.ContainsKey("PRTIVSNDPD"))
                {
                    // Falls back from the pending non-deductible prefix to _cIvaSop3_Nodeduc when
                    // the first is blank, as the other pending setters do.
                    if (!this._ValidaCuenta(value, string.IsNullOrWhiteSpace(this._cIvaPendSop3_Nodeduc) ? this._cIvaSop3_Nodeduc : _cIvaPendSop3_Nodeduc, this._cNombreImpuesto + " soportado no deducible pendiente devengo", this._cNombreImpuesto + " soportado no deducible pendiente devengo (Prorrata)"))
                        return;

                    this._lisCampos["PRTIVSNDPD"]._NewVal = value; this._Exportar_Null();
                }
            }
        }

        /// <summary>
        /// Turns a failed check into _Error_Message. The data access fills a local message by
        /// reference, and on false that text becomes the record's current error. On success
        /// _Error_Message is left untouched. The property setters use this form, while _Save_Before
        /// uses the ref overloads so it can collect several messages and attach each one to a
        /// field.
        /// </summary>
        private bool _ValidaCuenta(string tcCuenta, string tcPrefijo, string tcDescripcion, string tcDescripcionStandard)
        {
            string lcErrorMessage = "";
            if (!_ValidaCuenta(tcCuenta, tcPrefijo, tcDescripcion, tcDescripcionStandard, ref lcErrorMessage))
            {
                this._Error_Message = lcErrorMessage;
                return false;
            }

            return true;
        }

        /// <summary>
        /// Used when the description shown for the account and the one for the standard account are
        /// the same text, so the one description is passed for both.
        /// </summary>
        private bool _ValidaCuenta(string tcCuenta, string tcPrefijo, string tcDescripcion)
        {
            return _ValidaCuenta(tcCuenta, tcPrefijo, tcDescripcion, tcDescripcion);
        }
        /// <summary>
        /// The ref variant leaves _Error_Message alone and hands the message back to the caller,
        /// which is what the staged checks in _Save_Before need.
        /// </summary>
        private bool _ValidaCuenta(string tcCuenta, string tcPrefijo, string tcDescripcion, ref string lcErrorMessage)
        {
            return _ValidaCuenta(tcCuenta, tcPrefijo, tcDescripcion, tcDescripcion, ref lcErrorMessage);
        }

        /// <summary>
        /// Every overload ends here. The actual rule for a valid account lives in the data-access
        /// _ValidaCuenta, which receives the candidate, the prefix, both descriptions and the
        /// message buffer.
        /// </summary>
        private bool _ValidaCuenta(string tcCuenta, string tcPrefijo, string tcDescripcion, string tcDescripcionStandard, ref string lcErrorMessage)
        {
            return _dataAccessTipoIva._ValidaCuenta(tcCuenta, tcPrefijo, tcDescripcion, tcDescripcionStandard, ref lcErrorMessage);
        }

        /// <summary>
        /// PropertyTemplate: _IVA_CEE
        /// </summary>
        public string _IVA_CEE
        {
            get { if (this._lisCampos.ContainsKey("IVA_CEE")) return this._lisCampos["IVA_CEE"]._NewVal.ToString(); else return ""; }
            set
            {
                if (this._lisCampos.ContainsKey("IVA_CEE"))
                {
                    // A non-blank value must exist as a CODIGO in TIPO_IVA in GESTION. The
                    // SQLValor result is turned into text, and an empty result counts as not
                    // found: the setter then sets _Error_Message and does not store the code.
                    if (!string.IsNullOrWhiteSpace(value))
                    {
                        string lcCodigo = _dataAccessTipoIva.SQLValor("TIPO_IVA", "CODIGO", value, "CODIGO", "GESTION").ToString();

                        if (!string.IsNullOrEmpty(lcCodigo))
                        {
                            this._lisCampos["IVA_CEE"]._NewVal = value;
                            this._Exportar_Null();
                        }
                        else
                        {
                            this._Error_Message = "El código no existe.";
                        }
                    }
                    else
                    {
                        // A blank or whitespace value skips the lookup and is stored exactly as
                        // given.
                        this._lisCampos["IVA_CEE"]._NewVal = value;
                        this._Exportar_Null();
                    }
                }
            }
        }

        /// <summary>
        /// PropertyTemplate: Deducible
        /// </summary>
        public bool _IVA_Deducible
        {
            // The boolean properties share this rule: false when the column is missing, otherwise
            // Convert.ToBoolean of the pending value.
            get { return this._lisCampos.ContainsKey("DEDUCE") && Convert.ToBoolean(this._lisCampos["DEDUCE"]._NewVal); }
            set { if (this._lisCampos.ContainsKey("DEDUCE")) { this._lisCampos["DEDUCE"]._NewVal = value; this._Exportar_Null(); } }
        }

        /// <summary>
        /// PropertyTemplate: Servicios
        /// </summary>
        public bool _IVA_Servicios
        {
            get { return this._lisCampos.ContainsKey("INMOVIL") && Convert.ToBoolean(this._lisCampos["INMOVIL"]._NewVal); }
            set { if (this._lisCampos.ContainsKey("INMOVIL")) { this._lisCampos["INMOVIL"]._NewVal = value; this._Exportar_Null(); } }
        }

        /// <summary>
        /// PropertyTemplate: Tipo_Imp
        /// </summary>
        public int _Tipo_Imp
        {
            // Narrows the stored value with Convert.ToInt16 before widening it to int. A value
            // outside -32768..32767 therefore throws OverflowException instead of returning, and a
            // missing column gives 0.
            get { if (this._lisCampos.ContainsKey("TIPO_IMP")) return Convert.ToInt16(this._lisCampos["TIPO_IMP"]._NewVal); else return 0; }
            set { if (this._lisCampos.ContainsKey("TIPO_IMP")) { this._lisCampos["TIPO_IMP"]._NewVal = value; this._Exportar_Null(); } }
        }

        /// <summary>
        /// PropertyTemplate: B_Inv
        /// </summary>
        public bool _IVA_BienesInversion
        {
            get { return this._lisCampos.ContainsKey("B_INV") && Convert.ToBoolean(this._lisCampos["B_INV"]._NewVal); }
            set { if (this._lisCampos.ContainsKey("B_INV")) { this._lisCampos["B_INV"]._NewVal = value; this._Exportar_Null(); } }
        }

        /// <summary>
        /// PropertyTemplate: IGIC_Sujeto0
        /// </summary>
        public bool _IGIC_Sujeto0
        {
            get { return this._lisCampos.ContainsKey("CERO") && Convert.ToBoolean(this._lisCampos["CERO"]._NewVal); }
            set { if (this._lisCampos.ContainsKey("CERO")) { this._lisCampos["CERO"]._NewVal = value; this._Exportar_Null(); } }
        }

        /// <summary>
        /// PropertyTemplate: IVA_Sujeto0
        /// </summary>
        public bool _IVA_Sujeto0
        {
            get
            {
                // _IVA_Sujeto0 and _IGIC_Sujeto0 share the single CERO column, so setting either
                // one changes what both return.
                return this._IGIC_Sujeto0;
            }
            set
            {
                this._IGIC_Sujeto0 = value;
            }
        }

        /// <summary>
        /// PropertyTemplate: EXENTO
        /// </summary>
        public bool _IVA_Exento
        {
            get { return this._lisCampos.ContainsKey("EXENTO") && Convert.ToBoolean(this._lisCampos["EXENTO"]._NewVal); }
            set { if (this._lisCampos.ContainsKey("EXENTO")) { this._lisCampos["EXENTO"]._NewVal = value; this._Exportar_Null(); } }
        }

        /// <summary>
        /// PropertyTemplate: AG_VIAJE
        /// </summary>
        public bool _Viajes
        {
            get { return this._lisCampos.ContainsKey("AG_VIAJE") && Convert.ToBoolean(this._lisCampos["AG_VIAJE"]._NewVal); }
            set { if (this._lisCampos.ContainsKey("AG_VIAJE")) { this._lisCampos["AG_VIAJE"]._NewVal = value; this._Exportar_Null(); } }
        }


        /// <summary>
        /// PropertyTemplate: WL_LISTASPREVM
        /// </summary>
        public bool _UtilizarAsistenteListasPrevias
        {
            // Read on every access from the global WL_LISTASPREVM setting, with false passed as
            // the default. There is no setter, so the record cannot change it.
            get { return Convert.ToBoolean(EW_GLOBAL._GetVariable("WL_LISTASPREVM", false)); }
        }

        /// <summary>
        /// PropertyTemplate: Guid
        /// </summary>
        public string _Guid
        {
            // Goes through _Campo rather than _lisCampos. Convert.ToString turns a null result
            // into an empty string.
            get { return Convert.ToString(_Campo("GUID")); }
            set { _Campo("GUID", value); }
        }

        #endregion

        /// <summary>
        /// Constructor de la Clase TipoIVA que permite establecer el
        /// nombre de la clave primaria y la base de datos.
        /// </summary>
        public TipoIVA() : this(new TipoIvaManteDA()) {    }
        /// <summary>
        /// Read from EW_GLOBAL once per instance during field initialisation, which in C# happens
        /// before the base constructor and the constructor body run. _lRecc and _lProrrata switch
        /// the cash-accounting and pro-rata checks in _Save_Before. _cNombreImpuesto is the tax
        /// name used in the setter descriptions and in _Comprobar_Ctas_Iva.
        /// </summary>
        private bool _lRecc = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_recc"));
        private bool _lProrrata = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_prorrata_aplicar"));
        private string _cNombreImpuesto = Convert.ToString(EW_GLOBAL._GetVariable("wc_iva"));
        /// <summary>
        /// Each standard account prefix keeps only its first three characters, so "4770001" becomes
        /// "477". Like the "wc_pend*" fields below, they go through _Prefijo3, which tolerates
        /// short or empty values.
        /// </summary>
        private string _cIvaRep3 = _Prefijo3(EW_GLOBAL._GetVariable("wc_IvaRep", "477"));
        private string _cIvaSop3 = _Prefijo3(EW_GLOBAL._GetVariable("wc_IvaSop", "472"));
        private string _cIvaRecSop3 = _Prefijo3(EW_GLOBAL._GetVariable("wc_recsop", "472"));
        private string _cIvaRecRep3 = _Prefijo3(EW_GLOBAL._GetVariable("wc_recrep", "477"));
        /// <summary>
        /// The four pending-accrual prefixes default to empty. Wherever they are used, an empty
        /// prefix makes the code fall back to the matching standard prefix, and the missing-prefix
        /// stage of _Save_Before does not check them.
        /// </summary>
        private string _cIvaPendSop3 = _Prefijo3(EW_GLOBAL._GetVariable("wc_pendedsop", ""));
        private string _cIvaRecPendSop3 = _Prefijo3(EW_GLOBAL._GetVariable("wc_recsopcdev", ""));
        private string _cIvaPendRep3 = _Prefijo3(EW_GLOBAL._GetVariable("wc_pendevrep", ""));
        private string _cIvaRecPendRep3 = _Prefijo3(EW_GLOBAL._GetVariable("wc_recrepcdev", ""));
        private string _cIvaSop3_Nodeduc = _Prefijo3(EW_GLOBAL._GetVariable("wc_prtivsopnd", "472"));
        private string _cIvaPendSop3_Nodeduc = _Prefijo3(EW_GLOBAL._GetVariable("wc_prtivsndpd", ""));

        /// <summary>
        /// Static because instance field initialisers cannot call instance members.
        /// Convert.ToString(object) turns null into an empty string, so a missing variable yields
        /// "". Values of three characters or fewer pass through unchanged, so "47" stays "47".
        /// </summary>
        private static string _Prefijo3(object toValor)
        {
            string lcValor = Convert.ToString(toValor);
            return lcValor.Length > 3 ? lcValor.Substring(0, 3) : lcValor;
        }

        /// <summary>
        /// Sets the year-transfer action for this maintenance to Informar; the base class acts on
        /// it.
        /// </summary>
        public override enumerations.AccionTraspasoUltimoEjercicio _TraspasoUltimoEjercicio { get; } = enumerations.AccionTraspasoUltimoEjercicio.Informar;

        /// <summary>
        /// Fixes the key column, database, table and screen name, then builds the browser. The
        /// column titles and field names are assembled from the same two switches, so they stay
        /// aligned one to one. There are 8 base columns, 4 more when wl_recc is true and 2 more
        /// when wl_prorrata_aplicar is true, so with both switches on there are 14 of each.
        /// </summary>
        public TipoIVA(ITipoIvaManteDA tipoIvaManteDA) : base(tipoIvaManteDA)
        {
            this._Clave = "Codigo";
            this._DataBase = "Gestion";
            this._Tabla = "Tipo_IVA";
            this._Pantalla = "Tipo_IVA";

            // The browser setup reads the two switches again into locals instead of using _lRecc
            // and _lProrrata; both reads use the same setting names.
            bool lRecc = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_recc"));
            bool lProrrata = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_prorrata_aplicar"));
            // When a switch is off, its interpolated section adds nothing. With wl_recc false and
            // wl_prorrata_aplicar true, the titles end with "Recargo reper. , IVA sopor. no
            // deduc., IVA sopor. no deduc. pdte. dev. ".
            this._Browser_Titulos_Campos = $"Código, Nombre, Tipo, % IVA, IVA sopor., IVA reper., Recargo sopor., Recargo reper. {(!lRecc ? "" : ", IVA Sopor. pdte. dev., IVA Reper. pdte. dev., Recargo sopor. pdte. dev., Recargo reper. pdte. dev. ")}{(!lProrrata ? "" : ", IVA sopor. no deduc., IVA sopor. no deduc. pdte. dev. ")}";
            this._Browser_Campos = $"CODIGO, NOMBRE, TIPO_IMP_STR, IVA, CTA_IV_SOP, CTA_IV_REP, CTA_RE_SOP, CTA_RE_REP {(!lRecc ? "" : ", PENDEDSOP, PENDEVREP, RECSOPCDEV, RECREPCDEV ")}{(!lProrrata ? "" : ", PRTIVSOPND, PRTIVSNDPD")}";

            string lcSql;
            // The data access builds the table for the same two switches and returns the SQL text
            // it used. That SQL is stored next to the table and the refresh flag is set, so the
            // maintenance holds both the rows and the query that produced them.
            DataTable lodtDatosBrowse = _dataAccessTipoIva.GetBrowserDataTable(lRecc, lProrrata, out lcSql);
            this._Browser_Datatable_Personalizado = lodtDatosBrowse;
            this._Browser_DataTable_Personalizado_Refrescar = true;
            this._Browser_DataTable_Personalizado_SQL = lcSql;

            // The titles use the configured tax name after trimming, so "IGIC " gives "Tipos de
            // IGIC".
            string lcTitulosMante = Convert.ToString(EW_GLOBAL._GetVariable("wc_iva"));
            lcTitulosMante = lcTitulosMante.Trim();
            this._TituloMantenimiento = string.Format("Mantenimiento de tipos de {0}", lcTitulosMante);
            this._TituloCabecera = string.Format("Tipos de {0}", lcTitulosMante);

            //Establecimientos del formulario de mantenimiento
            this._FormManteBaseType = typeof(frmTiposIVA);
        }

        // Comprobaciones antes de borrar
        //  Comprobar que no se esté utilizando en el programa antes de borrar
        public override bool _Delete()
        {
            // Deletion goes ahead only while no referencing data is found. The 30 GESTION tables
            // are checked first, and because && stops at the first false, the 5 COMUNES tables are
            // queried only when GESTION had no hits.
            bool llBorrar = true;
            //Si existe algún registro en los siguientes ficheros, no se puede borrar el Tipo de IVA

            List<string> lcNombreCampoClave = new List<string>();

            lcNombreCampoClave.Clear();
            lcNombreCampoClave.Add("D_PEDIVE");
            lcNombreCampoClave.Add("D_ALBDEP");
            lcNombreCampoClave.Add("IVAREPER");
            lcNombreCampoClave.Add("IVASOPOR");
            lcNombreCampoClave.Add("ASIDEFIN");
            lcNombreCampoClave.Add("D_ALBVEN");
            lcNombreCampoClave.Add("PROVEED");
            lcNombreCampoClave.Add("ARTICULO");
            lcNombreCampoClave.Add("D_ALBCOM");
            lcNombreCampoClave.Add("D_PEDICO");
            lcNombreCampoClave.Add("EMPRESA");
            lcNombreCampoClave.Add("CLIENTES");
            lcNombreCampoClave.Add("D_PRESUV");
            lcNombreCampoClave.Add("D_PLAPR");
            lcNombreCampoClave.Add("PORTES");
            lcNombreCampoClave.Add("PORTES_PDV");
            lcNombreCampoClave.Add("PORTES_PRV");
            lcNombreCampoClave.Add("PORTES_DPV");
            lcNombreCampoClave.Add("PORTESC");
            lcNombreCampoClave.Add("ENTRE_CL");
            lcNombreCampoClave.Add("LOTES");
            lcNombreCampoClave.Add("D_PRECOM");
            lcNombreCampoClave.Add("D_CERTIF");
            lcNombreCampoClave.Add("D_DEPCOM");
            lcNombreCampoClave.Add("MODTIPO");
            lcNombreCampoClave.Add("MOD349R");
            lcNombreCampoClave.Add("ORD_SOPT");
            lcNombreCampoClave.Add("IVRECPLUS");
            lcNombreCampoClave.Add("IVSOCPLUS");
            lcNombreCampoClave.Add("IVA_EXEN");
            // _Existen_Registros receives the database, the table list and TIPO_IVA as the column
            // name. A true result turns llBorrar false.
            llBorrar = llBorrar && !_Existen_Registros(
                "GESTION",
                lcNombreCampoClave,
                "TIPO_IVA");

            // The same list is reused for the second group. Without this Clear, the COMUNES check
            // would also receive the 30 GESTION table names.
            lcNombreCampoClave.Clear();
            lcNombreCampoClave.Add("MODELO");
            lcNombreCampoClave.Add("CONCEP");
            lcNombreCampoClave.Add("OBRA");
            lcNombreCampoClave.Add("IVACJREPER");
            lcNombreCampoClave.Add("IVACJSOPOR");
            llBorrar = llBorrar && !_Existen_Registros(
                "COMUNES",
                lcNombreCampoClave,
                "TIPO_IVA");

            if (llBorrar == true)
            {
                // Only the base delete removes the row; this override puts the usage check in
                // front of it.
                return base._Delete();
            }
            else
            {
                // The refusal message uses the trimmed tax name twice, and the method returns
                // false without calling the base.
                string lcTitulosMante = Convert.ToString(EW_GLOBAL._GetVariable("wc_iva"));
                lcTitulosMante = lcTitulosMante.Trim();
                this._Error_Message = "Este código de tipo de " + lcTitulosMante + " está siendo utilizado por el programa. No se puede borrar el código de tipo de " + lcTitulosMante + ".";
                return llBorrar;
            }
        }

        /// <summary>
        /// Narrower than _Delete: it checks only the three GESTION tables IVAREPER, IVASOPOR and
        /// IVA_EXEN. True means at least one of them has a match in its TIPO_IVA column.
        /// </summary>
        public bool HayMovimientos()
        {
            List<string> lcNombreCampoClave = new List<string>();

            lcNombreCampoClave.Add("IVAREPER");
            lcNombreCampoClave.Add("IVASOPOR");
            lcNombreCampoClave.Add("IVA_EXEN");

            return _Existen_Registros("GESTION", lcNombreCampoClave, "TIPO_IVA");
        }

        public DataTable _Control_Iva_Deducible(string tcCampoCuenta, string tcValorCuenta)
        {
            // Passes the current record's code and its deducible flag along with the caller's
            // account column and value. The result table comes straight from the data access.
            return _dataAccessTipoIva._Control_Iva_Deducible(_Codigo, _IVA_Deducible, tcCampoCuenta, tcValorCuenta);
        }

        public bool _Comprobar_Ctas_Iva(string tcIvaSop, string tcIvaRep, string tcRecSop, string tcRecRep, string tcCriIvaSop, string tcCriIvaRep, string tcCriRecSop, string tcCriRecRep, string tcProrrataIvaSop, string tcProrrataCriIvaSop, out string tcMensaje)
        {
            // Overload resolution sends this call to the public overload with a leading tax-name
            // string and no year, because C# prefers a candidate that needs no default argument.
            // That overload then adds "GESTION" and reaches the private worker. A call from
            // _Save_Before therefore reaches the data access with _cNombreImpuesto and "GESTION".
            return _Comprobar_Ctas_Iva(_cNombreImpuesto, tcIvaSop, tcIvaRep, tcRecSop, tcRecRep, tcCriIvaSop, tcCriIvaRep, tcCriRecSop, tcCriRecRep, tcProrrataIvaSop, tcProrrataCriIvaSop, out tcMensaje);
        }

        public bool _Comprobar_Ctas_Iva(string tcIvaSop, string tcIvaRep, string tcRecSop, string tcRecRep, string tcCriIvaSop, string tcCriIvaRep, string tcCriRecSop, string tcCriRecRep, string tcProrrataIvaSop, string tcProrrataCriIvaSop, out string tcMensaje, string tcEjercicio)
        {
            // Entry point for a specific year, used by _TraspasarSiguienteEjercicio. It hands
            // tcEjercicio straight to the private worker instead of the default database.
            return _Comprobar_Ctas_Iva(_cNombreImpuesto, tcIvaSop, tcIvaRep, tcRecSop, tcRecRep, tcCriIvaSop, tcCriIvaRep, tcCriRecSop, tcCriRecRep, tcProrrataIvaSop, tcProrrataCriIvaSop, out tcMensaje, tcEjercicio);
        }

        public bool _Comprobar_Ctas_Iva(string tcTipoImpuesto, string tcIvaSop, string tcIvaRep, string tcRecSop, string tcRecRep, string tcCriIvaSop, string tcCriIvaRep, string tcCriRecSop, string tcCriRecRep, string tcProrrataIvaSop, string tcProrrataCriIvaSop, out string tcMensaje)
        {
            // Forwards _cNombreImpuesto as the tax name, together with the fixed "GESTION"
            // database.
            return _Comprobar_Ctas_Iva(_cNombreImpuesto, tcIvaSop, tcIvaRep, tcRecSop, tcRecRep, tcCriIvaSop, tcCriIvaRep, tcCriRecSop, tcCriRecRep, tcProrrataIvaSop, tcProrrataCriIvaSop, out tcMensaje, "GESTION");
        }

        private bool _Comprobar_Ctas_Iva(string tcTipoImpuesto, string tcIvaSop, string tcIvaRep, string tcRecSop, string tcRecRep, string tcCriIvaSop, string tcCriIvaRep, string tcCriRecSop, string tcCriRecRep, string tcProrrataIvaSop, string tcProrrataCriIvaSop, out string tcMensaje, string tcEjercicio = "GESTION")
        {
            // Starts tcMensaje empty and lets the data access overwrite it. The data access also
            // receives the record's _Codigo and returns whether the accounts pass.
            tcMensaje = string.Empty;
            return _dataAccessTipoIva._Comprobar_Ctas_Iva(_Codigo, tcTipoImpuesto, tcIvaSop, tcIvaRep, tcRecSop, tcRecRep, tcCriIvaSop, tcCriIvaRep, tcCriRecSop, tcCriRecRep, tcProrrataIvaSop, tcProrrataCriIvaSop, out tcMensaje, tcEjercicio);
        }


        [ExcludeFromCodeCoverage]
        public bool _Comprobar_Cta_Expenses(string tcIvaSop, out string tcMensaje)
        {
            // Checks a single supported-tax account through the expenses data access, always in
            // "GESTION".
            return _Comprobar_Cta_Expenses(tcIvaSop, out tcMensaje, "GESTION");
        }

        [ExcludeFromCodeCoverage]
        private bool _Comprobar_Cta_Expenses(string tcIvaSop, out string tcMensaje, string tcEjercicio = "GESTION")
        {
            tcMensaje = string.Empty;
            return _dataAccessTiposIvaExpenses._Comprobar_Cta_Expenses(tcIvaSop, out tcMensaje, tcEjercicio);
        }

        /// <summary>
        /// Variante del método para indicar la cuenta de la prorrata a NULL.
        /// </summary>
        /// <param name="tcIvaSop"></param>
        /// <param name="tcIvaRep"></param>
        /// <param name="tcRecSop"></param>
        /// <param name="tcRecRep"></param>
        /// <param name="tcCriIvaSop"></param>
        /// <param name="tcCriIvaRep"></param>
        /// <param name="tcCriRecSop"></param>
        /// <param name="tcCriRecRep"></param>
        /// <param name="tcMensaje"></param>
        /// <returns></returns>
        public bool _Comprobar_Ctas_Iva(string tcIvaSop, string tcIvaRep, string tcRecSop, string tcRecRep, string tcCriIvaSop, string tcCriIvaRep, string tcCriRecSop, string tcCriRecRep, out string tcMensaje)
        {
            // Passes empty strings for both pro-rata accounts, then follows the same chain as the
            // ten-account overload.
            return _Comprobar_Ctas_Iva(tcIvaSop, tcIvaRep, tcRecSop, tcRecRep, tcCriIvaSop, tcCriIvaRep, tcCriRecSop, tcCriRecRep, "", "", out tcMensaje);
        }

        /// <summary>
        /// Variante del método para indicar la cuenta de la prorrata a NULL.
        /// </summary>
        /// <param name="tcIvaSop"></param>
        /// <param name="tcIvaRep"></param>
        /// <param name="tcRecSop"></param>
        /// <param name="tcRecRep"></param>
        /// <param name="tcCriIvaSop"></param>
        /// <param name="tcCriIvaRep"></param>
        /// <param name="tcCriRecSop"></param>
        /// <param name="tcCriRecRep"></param>
        /// <param name="tcMensaje"></param>
        /// <returns></returns>
        public bool _Comprobar_Ctas_Iva(string tcTipoImpuesto, string tcIvaSop, string tcIvaRep, string tcRecSop, string tcRecRep, string tcCriIvaSop, string tcCriIvaRep, string tcCriRecSop, string tcCriRecRep, out string tcMensaje)
        {
            // Eleven strings plus out selects the tax-name overload, so this call also ends in
            // "GESTION".
            return _Comprobar_Ctas_Iva(tcTipoImpuesto, tcIvaSop, tcIvaRep, tcRecSop, tcRecRep, tcCriIvaSop, tcCriIvaRep, tcCriRecSop, tcCriRecRep, "", "", out tcMensaje);
        }

        /// <summary>
        /// Método que se ejecuta cuando se quiere traspasar el mantenimiento a otros ejercicios
        /// </summary>
        /// <param name="toTipoExecute">Indica si el método se llama antes de guardar o después</param>
        /// <param name="tcEjercicio">Indica ejercicio donde se traspasar el registro</param>
        /// <param name="tbIsNew">Inidica si es nuevo o ya existe</param>
        /// <returns></returns>
        protected override bool _TraspasarSiguienteEjercicio(TipoExecute toTipoExecute, string tcEjercicio, bool tbIsNew)
        {
            // Only the Before step validates: all ten accounts of the current record are checked
            // against the target year tcEjercicio. The After step, and a Before step that passes,
            // go to the base.
            if (toTipoExecute == TipoExecute.Before && !_Comprobar_Ctas_Iva(_Cta_IVA_Sop, _Cta_IVA_Rep, _Cta_REC_Sop, _Cta_REC_Rep, _Pendedsop, _Pendevrep, _Recsopcdev, _Recrepcdev, _Cta_IVA_Sop_Nodeduc, _Pendedsop_Nodeduc, out var _lcMensaje, tcEjercicio))
            {
                // Collapses double line breaks into single ones and replaces every occurrence of
                // "actual" with "a traspasar" in the message returned by the check.
                _lcMensaje = _lcMensaje.Replace(Environment.NewLine + Environment.NewLine, Environment.NewLine);
                _lcMensaje = _lcMensaje.Replace("actual", "a traspasar");
                this._ShowMessageValidacionTrapaso("No se puede crear el Tipo de Iva en el siguiente ejercicio (" + tcEjercicio + "):" + Environment.NewLine + _lcMensaje, tcEjercicio, tbIsNew);
                // Returning false stops this step of the transfer without calling the base.
                return false;
            }
            return base._TraspasarSiguienteEjercicio(toTipoExecute, tcEjercicio, tbIsNew);
        }

        /// <summary>
        /// El método _Save_Before se ejecuta antes de guardar en MantenimientoBase.
        /// Realizamos diferentes validaciones en las cuentas, y realizamos
        /// llamadas a las funciones que validan las cuentas de IVA.
        /// </summary>
        /// <returns></returns>
        public override bool _Save_Before()
        {
            // The dictionary maps property names such as "_Cta_IVA_Sop" to their error text. Its
            // keys are later passed to _SetFocusOnProperty and _SetError_OnControl, so they must
            // match the property names exactly.
            Dictionary<string, string> llistaErrors = new Dictionary<string, string>();
            // Clears the old error marks on the form first, so marks from an earlier failed save
            // do not remain. Without a form there is nothing to clear.
            if (_FormMante != null)
                _FormMante._oErrorProvider.Clear();

            // The base checks run first and their result seeds _lbSave_Before. If the base fails,
            // the missing-prefix stage still runs, but every stage after it is skipped.
            bool _lbSave_Before = base._Save_Before();
            string _lcErrorMessage = "";

            //Verificación de las cuentas contables de IVA cuando es alta o actualización
            if (this._Estado == _EstadosMantenimiento.EntrandoNuevo || this._Estado == _EstadosMantenimiento.EditandoRegistro)
            {

                // The checks apply only while entering a new record or editing one; in any other
                // state the method returns the base result unchanged. The tax name falls back to
                // "IVA" when the setting is blank and is used in the messages below.
                string tcIGIC = Convert.ToString(EW_GLOBAL._GetVariable("wc_iva"));
                if (string.IsNullOrWhiteSpace(tcIGIC))
                {
                    tcIGIC = "IVA";
                }


                //Si falta alguna cuenta contable de IVA no se puede continuar y debe
                //configurarla. Se indicará cual o cuales faltan y donde puede revisarlas.
                if (
                    string.IsNullOrWhiteSpace(_cIvaSop3) ||
                    string.IsNullOrWhiteSpace(_cIvaRep3) ||
                    string.IsNullOrWhiteSpace(_cIvaRecRep3) ||
                    string.IsNullOrWhiteSpace(_cIvaRecSop3) ||
                    _lProrrata && string.IsNullOrEmpty(_cIvaSop3_Nodeduc)
                    )
                {
                    // Builds a comma list of the missing standard prefixes: the first entry starts
                    // with a space, and later entries get ", " in front. With _cIvaSop3 and
                    // _cIvaRecRep3 both empty and the tax named IVA, the list becomes " IVA
                    // soportado, recargo repercutido".
                    if (string.IsNullOrWhiteSpace(_cIvaSop3))
                    {
                        _lcErrorMessage = _lcErrorMessage + " " + tcIGIC + " soportado";
                    }

                    if (string.IsNullOrWhiteSpace(_cIvaRep3))
                    {
                        _lcErrorMessage += string.Format("{0} {1}", string.IsNullOrEmpty(_lcErrorMessage) ? "" : ",", tcIGIC + " repercutido");
                    }

                    if (string.IsNullOrWhiteSpace(_cIvaRecRep3))
                    {
                        _lcErrorMessage += string.Format("{0} {1}", string.IsNullOrEmpty(_lcErrorMessage) ? "" : ",", "recargo repercutido");
                    }

                    if (string.IsNullOrWhiteSpace(_cIvaRecSop3))
                    {
                        _lcErrorMessage += string.Format("{0} {1}", string.IsNullOrEmpty(_lcErrorMessage) ? "" : ",", "recargo soportado");
                    }

                    if (_lProrrata && string.IsNullOrEmpty(_cIvaSop3_Nodeduc))
                    {
                        _lcErrorMessage += string.Format("{0} {1}", string.IsNullOrEmpty(_lcErrorMessage) ? "" : ",", tcIGIC + " soportado no deducible (Prorrata)'");
                    }

                    // Replaces the last comma with " y ", so the example becomes " IVA soportado y
                    // recargo repercutido" and gets the plural sentence. A single missing prefix
                    // has no comma and gets the singular sentence.
                    if (_lcErrorMessage.Contains(","))
                    {
                        _lcErrorMessage = string.Format("{0} y {1}", _lcErrorMessage.Substring(0, _lcErrorMessage.LastIndexOf(",")), _lcErrorMessage.Substring(_lcErrorMessage.LastIndexOf(",") + 1));
                        _lcErrorMessage = string.Format("Las cuentas contables estándar {0} no estan informadas, antes de continuar debe informarlas.", _lcErrorMessage);
                    }
                    else
                    {
                        _lcErrorMessage = string.Format("La cuenta contable estándar {0} no esta informada, antes de continuar debe informarla.", _lcErrorMessage);
                    }

                    // This failure makes all later stages skip. No field marks are set, because
                    // the prefixes come from global settings rather than from the record.
                    this._Error_Message = _lcErrorMessage;
                    _lbSave_Before = false;
                }

                //Siempre y cuando no detecte errores anteriores realizará más comprobaciones
                string _lcError = "";
                if (_lbSave_Before)
                {
                    // Value rules: an IGIC record marked exempt is refused if its tax % or
                    // surcharge % is not 0, and any record with a surcharge but 0 % is refused.
                    // Each rule is also guarded by _lbSave_Before, so only the first failing rule
                    // is reported. For example, an exempt IGIC record with IVA 7 and Recargo 1
                    // reports only the % error.
                    _lcErrorMessage = "";

                    //Tipo de IVA exento no debe tener %IVA
                    if (this._Tipo == TipoImpuesto.IGIC && this._IVA_Exento)
                    {
                        if (_lbSave_Before && this._IVA != 0)
                        {
                            _lcError = "No se pueden marcar como exentos, los tipos de " + tcIGIC + " que tenga un % de  " + tcIGIC + " diferente de 0.";
                            _lcErrorMessage += _lcError;
                            _AddError(llistaErrors, "_IVA", _lcError);
                            _lbSave_Before = false;
                        }

                        //Tipo de IVA exento no debe tener % recargo
                        if (_lbSave_Before && this._Recargo != 0)
                        {
                            _lcError = "No se pueden marcar como exentos, los tipos de  " + tcIGIC + " que tenga un % de recargo diferente de 0."; ;
                            _lcErrorMessage += _lcError;
                            _AddError(llistaErrors, "_Recargo", _lcError);
                            _lbSave_Before = false;
                        }
                    }

                    //No se puede declarar %recargo si % de IVA es 0
                    if (_lbSave_Before && this._Recargo != 0 && this._IVA == 0)
                    {
                        _lcError = "No se puede especificar % recargo en un tipo de  " + tcIGIC + " que tenga 0 % de  " + tcIGIC;
                        _lcErrorMessage += _lcError;
                        _AddError(llistaErrors, "_Recargo", _lcError);
                        _lbSave_Before = false;
                    }

                    // Assigned even when no rule failed, which resets _Error_Message to an empty
                    // string before the account checks. _SetErrorControl then marks whatever the
                    // dictionary holds.
                    this._Error_Message = _lcErrorMessage;
                    _SetErrorControl(llistaErrors);

                    //Se comprueba que las cuentas de IVA no queden en blanco (no se permitirá)
                    if (_lbSave_Before)
                    {
                        // This stage collects every missing account instead of stopping at the
                        // first. Each message after the first is appended with two line breaks in
                        // front, leaving a blank line between messages, and _lbSave_Before only
                        // ever turns false.
                        if (string.IsNullOrWhiteSpace(this._Cta_IVA_Sop))
                        {
                            _lcError = "La cuenta de " + tcIGIC + " soportado no puede quedar vacía.";
                            _lcErrorMessage += string.Format("{0}{0}{1}", string.IsNullOrEmpty(_lcErrorMessage) ? "" : Environment.NewLine, _lcError);
                            _AddError(llistaErrors, "_Cta_IVA_Sop", _lcError);
                            _lbSave_Before = false;
                        }

                        if (string.IsNullOrWhiteSpace(this._Cta_IVA_Rep))
                        {
                            _lcError = "La cuenta de " + tcIGIC + " repercutido no puede quedar vacía.";
                            _lcErrorMessage += string.Format("{0}{0}{1}", string.IsNullOrEmpty(_lcErrorMessage) ? "" : Environment.NewLine, _lcError);
                            _AddError(llistaErrors, "_Cta_IVA_Rep", _lcError);
                            _lbSave_Before = false;
                        }

                        //Si se han definido recargos entonces las cuentas de recargos no pueden quedar en blanco (no se permitirá)
                        if (this._Recargo != 0)
                        {
                            // The surcharge accounts are required only when _Recargo is not 0;
                            // with 0 they may stay blank.
                            if (string.IsNullOrWhiteSpace(this._Cta_REC_Sop))
                            {
                                _lcError = "La cuenta de recargo soportado no puede quedar vacía pues ha declarado % recargo (" + this._Recargo.ToString().Trim() + ").";
                                _lcErrorMessage += string.Format("{0}{0}{1}", string.IsNullOrEmpty(_lcErrorMessage) ? "" : Environment.NewLine, _lcError);
                                _AddError(llistaErrors, "_Cta_REC_Sop", _lcError);
                                _lbSave_Before = false;
                            }

                            if (string.IsNullOrWhiteSpace(this._Cta_REC_Rep))
                            {
                                _lcError = "La cuenta de recargo repercutido no puede quedar vacía pues ha declarado % recargo (" + this._Recargo.ToString().Trim() + ").";
                                _lcErrorMessage += string.Format("{0}{0}{1}", string.IsNullOrEmpty(_lcErrorMessage) ? "" : Environment.NewLine, _lcError);
                                _AddError(llistaErrors, "_Cta_REC_Rep", _lcError);
                                _lbSave_Before = false;
                            }
                        }

                        //Si existe prorrata comprobamos que la cuenta pueda estar informada
                        if (_lProrrata)
                        {
                            // The non-deductible account is required only when pro-rata applies.
                            if (string.IsNullOrWhiteSpace(this._Cta_IVA_Sop_Nodeduc))
                            {
                                _lcError = "La cuenta de " + tcIGIC + " soportado no deducible no puede quedar vacía.";
                                _lcErrorMessage += string.Format("{0}{0}{1}", string.IsNullOrEmpty(_lcErrorMessage) ? "" : Environment.NewLine, _lcError);
                                _AddError(llistaErrors, "_Cta_IVA_Sop_Nodeduc", _lcError);
                                _lbSave_Before = false;
                            }
                        }

                        //Si se utiliza "cobros y pagos" es necesario el campo. Anteriormente era opcional y se informaba
                        //con la cuenta de soportado
                        if (_lRecc)
                        {
                            // With wl_recc set, both pending-accrual accounts are required. Their
                            // surcharge pair is also required when _Recargo is not 0, and so is
                            // the non-deductible pending account when pro-rata applies too.
                            if (string.IsNullOrWhiteSpace(this._Pendedsop))
                            {
                                _lcError = "La cuenta de soportado pendiente devengo para criterio de caja no puede estar vacía";
                                _lcErrorMessage += string.Format("{0}{0}{1}", string.IsNullOrEmpty(_lcErrorMessage) ? "" : Environment.NewLine, _lcError);
                                _AddError(llistaErrors, "_Pendedsop", _lcError);
                                _lbSave_Before = false;
                            }

                            if (string.IsNullOrWhiteSpace(this._Pendevrep))
                            {
                                _lcError = "La cuenta de repercutido pendiente devengo para criterio de caja no puede estar vacía";
                                _lcErrorMessage += string.Format("{0}{0}{1}", string.IsNullOrEmpty(_lcErrorMessage) ? "" : Environment.NewLine, _lcError);
                                _AddError(llistaErrors, "_Pendevrep", _lcError);
                                _lbSave_Before = false;

                            }

                            //Importe de recargos pendiente devengo
                            if (this._Recargo != 0)
                            {
                                //Si se han definido recargos entonces las cuentas de recargos no pueden quedar en blanco (no se permitirá)
                                if (string.IsNullOrWhiteSpace(this._Recsopcdev))
                                {
                                    _lcError = "La cuenta de recargo soportado pendiente devengo no puede quedar vacía pues ha declarado % recargo (" + this._Recargo.ToString().Trim() + ").";
                                    _lcErrorMessage += string.Format("{0}{0}{1}", string.IsNullOrEmpty(_lcErrorMessage) ? "" : Environment.NewLine, _lcError);
                                    _AddError(llistaErrors, "_Recsopcdev", _lcError);
                                    _lbSave_Before = false;
                                }

                                if (string.IsNullOrWhiteSpace(this._Recrepcdev))
                                {
                                    _lcError = "La cuenta de recargo repercutido pendiente devengo no puede quedar vacía pues ha declarado % recargo (" + this._Recargo.ToString().Trim() + ").";
                                    _lcErrorMessage += string.Format("{0}{0}{1}", string.IsNullOrEmpty(_lcErrorMessage) ? "" : Environment.NewLine, _lcError);
                                    _AddError(llistaErrors, "_Recrepcdev", _lcError);
                                    _lbSave_Before = false;
                                }
                            }

                            //Si existe prorrata comprobamos que la cuenta pueda estar informada
                            if (_lProrrata)
                            {
                                if (string.IsNullOrWhiteSpace(this._Pendedsop_Nodeduc))
                                {
                                    _lcError = "La cuenta de " + tcIGIC + " soportado no deducible pendiente devengo para criterio de caja no puede estar vacía";
                                    _lcErrorMessage += string.Format("{0}{0}{1}", string.IsNullOrEmpty(_lcErrorMessage) ? "" : Environment.NewLine, _lcError);
                                    _AddError(llistaErrors, "_Pendedsop_Nodeduc", _lcError);
                                    _lbSave_Before = false;
                                }
                            }
                        }

                        // Marks and message are set only on failure, so a passing stage leaves the
                        // emptied message from the previous stage in place.
                        if (!_lbSave_Before)
                        {
                            this._SetErrorControl(llistaErrors);
                            this._Error_Message = _lcErrorMessage;
                        }
                    }

                    //Se comprueba si las cuentas de IVA son correctas
                    if (_lbSave_Before)
                    {
                        // Runs the prefix validation again, through the ref overloads so nothing
                        // goes straight into _Error_Message. Each failure is appended and attached
                        // to its property. The surcharge accounts are validated here whatever
                        // _Recargo is. The pending accounts use the same fallback to the standard
                        // prefix as their setters.
                        _lcErrorMessage = "";
                        _lcError = "";

                        //Cuentas de IVA: Cuenta de IVA correcta.
                        if (!_ValidaCuenta(this._Cta_IVA_Sop, this._cIvaSop3, tcIGIC + " soportado", ref _lcError))
                        {
                            _lcErrorMessage += string.Format("{0}{0}{1}", string.IsNullOrEmpty(_lcErrorMessage) ? "" : Environment.NewLine, _lcError);
                            _AddError(llistaErrors, "_Cta_IVA_Sop", _lcError);
                            _lbSave_Before = false;
                        }

                        //Cuentas de IVA: Cuenta de recargo correcta.
                        if (!_ValidaCuenta(this._Cta_REC_Sop, this._cIvaRecSop3, " recargo soportado", ref _lcError))
                        {
                            _lcErrorMessage += string.Format("{0}{0}{1}", string.IsNullOrEmpty(_lcErrorMessage) ? "" : Environment.NewLine, _lcError);
                            _AddError(llistaErrors, "_Cta_REC_Sop", _lcError);
                            _lbSave_Before = false;
                        }

                        //Cuentas de IVA: Cuenta de IVA pendiente devengo correcta.
                        //Si utiliza "cobros y pagos" es necesario. Anteriormente era opcional y si no estaba informado utilizaba la cuenta
                        //de soportado.
                        if (_lRecc)
                        {
                            if (!_ValidaCuenta(this._Pendedsop, string.IsNullOrWhiteSpace(this._cIvaPendSop3) ? this._cIvaSop3 : this._cIvaPendSop3, "criterio de caja soportado pendiente devengo", ref _lcError))
                            {
                                _lcErrorMessage += string.Format("{0}{0}{1}", string.IsNullOrEmpty(_lcErrorMessage) ? "" : Environment.NewLine, _lcError);
                                _AddError(llistaErrors, "_Pendedsop", _lcError);
                                _lbSave_Before = false;
                            }
                        }

                        //Cuentas de IVA: Cuenta de recargo pendiente devengo correcta.
                        if (_lRecc)
                        {
                            if (!_ValidaCuenta(this._Recsopcdev, string.IsNullOrWhiteSpace(this._cIvaRecPendSop3) ? this._cIvaRecSop3 : this._cIvaRecPendSop3, "recargo soportado pendiente devengo", ref _lcError))
                            {
                                _lcErrorMessage += string.Format("{0}{0}{1}", string.IsNullOrEmpty(_lcErrorMessage) ? "" : Environment.NewLine, _lcError);
                                _AddError(llistaErrors, "_Recsopcdev", _lcError);
                                _lbSave_Before = false;
                            }
                        }

                        //Cuentas de IVA: Cuenta de IVA no deducible
                        //Si existe prorrata comprobamos que la cuenta pueda estar informada
                        if (_lProrrata)
                        {
                            if (!_ValidaCuenta(this._Cta_IVA_Sop_Nodeduc, _cIvaSop3_Nodeduc, tcIGIC + " soportado no deducible", ref _lcError))
                            {
                                _lcErrorMessage += string.Format("{0}{0}{1}", string.IsNullOrEmpty(_lcErrorMessage) ? "" : Environment.NewLine, _lcError);
                                _AddError(llistaErrors, "_Cta_IVA_Sop_Nodeduc", _lcError);
                                _lbSave_Before = false;
                            }

                            if (_lRecc)
                            {
                                if (!_ValidaCuenta(this._Pendedsop_Nodeduc, string.IsNullOrWhiteSpace(this._cIvaPendSop3_Nodeduc) ? this._cIvaSop3_Nodeduc : this._cIvaPendSop3_Nodeduc, "criterio de caja soportado no deducible pendiente de devengo", ref _lcError))
                                {
                                    _lcErrorMessage += string.Format("{0}{0}{1}", string.IsNullOrEmpty(_lcErrorMessage) ? "" : Environment.NewLine, _lcError);
                                    _AddError(llistaErrors, "_Pendedsop_Nodeduc", _lcError);
                                    _lbSave_Before = false;
                                }
                            }
                        }

                        //Cuentas de IVA repercutido: Cuenta de IVA repercutido correcta.
                        if (!_ValidaCuenta(this._Cta_IVA_Rep, this._cIvaRep3, tcIGIC + " repercutido", ref _lcError))
                        {
                            _lcErrorMessage += string.Format("{0}{0}{1}", string.IsNullOrEmpty(_lcErrorMessage) ? "" : Environment.NewLine, _lcError);
                            _AddError(llistaErrors, "_Cta_IVA_Rep", _lcError);
                            _lbSave_Before = false;
                        }

                        //Cuentas de IVA repercutido: Cuenta de recargo repercutido correcta.
                        if (!_ValidaCuenta(this._Cta_REC_Rep, this._cIvaRecRep3, " recargo repercutido", ref _lcError))
                        {
                            _lcErrorMessage += string.Format("{0}{0}{1}", string.IsNullOrEmpty(_lcErrorMessage) ? "" : Environment.NewLine, _lcError);
                            _AddError(llistaErrors, "_Cta_REC_Rep", _lcError);
                            _lbSave_Before = false;
                        }

                        //Cuentas de IVA repercutido: Cuenta de IVA pendiente devengo correcta.
                        if (_lRecc)
                        {
                            if (!_ValidaCuenta(this._Pendevrep, string.IsNullOrWhiteSpace(this._cIvaPendRep3) ? this._cIvaRep3 : this._cIvaPendRep3, "criterio de caja repercutido pendiente devengo", ref _lcError))
                            {
                                _lcErrorMessage += string.Format("{0}{0}{1}", string.IsNullOrEmpty(_lcErrorMessage) ? "" : Environment.NewLine, _lcError);
                                _AddError(llistaErrors, "_Pendevrep", _lcError);
                                _lbSave_Before = false;
                            }
                        }

                        //Cuentas de IVA repercutido: Cuenta de recargo pendiente devengo correcta.
                        if (_lRecc)
                        {
                            if (!_ValidaCuenta(this._Recrepcdev, string.IsNullOrWhiteSpace(this._cIvaRecPendRep3) ? this._cIvaRecRep3 : this._cIvaRecPendRep3, "recargo repercutido pendiente devengo", ref _lcError))
                            {
                                _lcErrorMessage += string.Format("{0}{0}{1}", string.IsNullOrEmpty(_lcErrorMessage) ? "" : Environment.NewLine, _lcError);
                                _AddError(llistaErrors, "_Recrepcdev", _lcError);
                                _lbSave_Before = false;
                            }
                        }

                        // As in the previous stage, marks and message are published only when
                        // something failed.
                        if (!_lbSave_Before)
                        {
                            _SetErrorControl(llistaErrors);
                            this._Error_Message = _lcErrorMessage;
                        }
                    }

                    //Comprobamos que todas las cuentas son diferentes (las obligatorias que siempre deben ser diferentes) como por ejemplo filtros en informes
                    if (_lbSave_Before)
                    {
                        //Cuentas de IVA soportado
                        if (!string.IsNullOrWhiteSpace(this._Cta_IVA_Sop) && !string.IsNullOrWhiteSpace(this._Cta_REC_Sop) && this._Cta_IVA_Sop == this._Cta_REC_Sop)
                        {
                            // Refuses equal pairs among the supported-side accounts and among the
                            // charged-side accounts. A pair is compared only when both values are
                            // non-blank, so two empty surcharge accounts never clash. The error
                            // goes on both properties: if _Cta_IVA_Sop and _Cta_REC_Sop are both
                            // "4720001", both fields get the message.
                            _lcError = "Las cuentas de " + tcIGIC + " soportado y de recargo soportado deben ser distintas (" + this._Cta_IVA_Sop + ").";
                            _lcErrorMessage += string.Format("{0}{0}{1}", string.IsNullOrEmpty(_lcErrorMessage) ? "" : Environment.NewLine, _lcError);
                            _AddError(llistaErrors, "_Cta_IVA_Sop", _lcError);
                            _AddError(llistaErrors, "_Cta_REC_Sop", _lcError);
                            _lbSave_Before = false;
                        }

                        if (!string.IsNullOrWhiteSpace(this._Cta_IVA_Sop) && !string.IsNullOrWhiteSpace(this._Pendedsop) && this._Cta_IVA_Sop == this._Pendedsop)
                        {
                            _lcError = "Las cuentas de " + tcIGIC + " soportado y de criterio de caja soportado pendiente devengo deben ser distintas (" + this._Cta_IVA_Sop + ").";
                            _lcErrorMessage += string.Format("{0}{0}{1}", string.IsNullOrEmpty(_lcErrorMessage) ? "" : Environment.NewLine, _lcError);
                            // The list overload of _AddError attaches the same text to each named
                            // property in turn.
                            _AddError(llistaErrors, new List<string>() { "_Pendedsop", "_Cta_IVA_Sop" }, _lcError);
                            _lbSave_Before = false;
                        }

                        if (!string.IsNullOrWhiteSpace(this._Cta_IVA_Sop) && !string.IsNullOrWhiteSpace(this._Recsopcdev) && this._Cta_IVA_Sop == this._Recsopcdev)
                        {
                            _lcError = "Las cuentas de " + tcIGIC + " soportado y de recargo soportado pendiente devengo deben ser distintas (" + this._Cta_IVA_Sop + ").";
                            _lcErrorMessage += string.Format("{0}{0}{1}", string.IsNullOrEmpty(_lcErrorMessage) ? "" : Environment.NewLine, _lcError);
                            _AddError(llistaErrors, new List<string>() { "_Recsopcdev", "_Cta_IVA_Sop" }, _lcError);
                            _lbSave_Before = false;
                        }

                        // Pairs that involve non-deductible accounts are compared only with
                        // pro-rata on, the same condition under which those accounts are required.
                        if (_lProrrata)
                        {
                            if (!string.IsNullOrWhiteSpace(this._Cta_IVA_Sop) && !string.IsNullOrWhiteSpace(this._Cta_IVA_Sop_Nodeduc) && this._Cta_IVA_Sop == this._Cta_IVA_Sop_Nodeduc)
                            {
                                _lcError = "Las cuentas de " + tcIGIC + " soportado y de " + tcIGIC + " soportado no deducible deben ser distintas (" + this._Cta_IVA_Sop_Nodeduc + ").";
                                _lcErrorMessage += string.Format("{0}{0}{1}", string.IsNullOrEmpty(_lcErrorMessage) ? "" : Environment.NewLine, _lcError);
                                _AddError(llistaErrors, new List<string>() { "_Cta_IVA_Sop_Nodeduc", "_Cta_IVA_Sop" }, _lcError);
                                _lbSave_Before = false;
                            }

                            if (!string.IsNullOrWhiteSpace(this._Cta_IVA_Sop) && !string.IsNullOrWhiteSpace(this._Pendedsop_Nodeduc) && this._Cta_IVA_Sop == this._Pendedsop_Nodeduc)
                            {
                                _lcError = "Las cuentas de " + tcIGIC + " soportado y de " + tcIGIC + " soportado no deducible pendiente devengo deben ser distintas (" + this._Cta_IVA_Sop + ").";
                                _lcErrorMessage += string.Format("{0}{0}{1}", string.IsNullOrEmpty(_lcErrorMessage) ? "" : Environment.NewLine, _lcError);
                                _AddError(llistaErrors, new List<string>() { "_Pendedsop_Nodeduc", "_Cta_IVA_Sop" }, _lcError);
                                _lbSave_Before = false;
                            }
                            if (!string.IsNullOrWhiteSpace(this._Cta_IVA_Sop_Nodeduc) && !string.IsNullOrWhiteSpace(this._Cta_REC_Sop) && this._Cta_IVA_Sop_Nodeduc == this._Cta_REC_Sop)
                            {
                                _lcError = "Las cuentas de " + tcIGIC + " soportado no deducible y de recargo soportado deben ser distintas (" + this._Cta_IVA_Sop_Nodeduc + ").";
                                _lcErrorMessage += string.Format("{0}{0}{1}", string.IsNullOrEmpty(_lcErrorMessage) ? "" : Environment.NewLine, _lcError);
                                _AddError(llistaErrors, new List<string>() { "_Cta_IVA_Sop_Nodeduc", "_Cta_REC_Sop" }, _lcError);
                                _lbSave_Before = false;
                            }

                            if (!string.IsNullOrWhiteSpace(this._Cta_IVA_Sop_Nodeduc) && !string.IsNullOrWhiteSpace(this._Pendedsop) && this._Cta_IVA_Sop_Nodeduc == this._Pendedsop)
                            {
                                _lcError = "Las cuentas de " + tcIGIC + " soportado no deducible y de criterio de caja soportado pendiente devengo deben ser distintas (" + this._Cta_IVA_Sop_Nodeduc + ").";
                                _lcErrorMessage += string.Format("{0}{0}{1}", string.IsNullOrEmpty(_lcErrorMessage) ? "" : Environment.NewLine, _lcError);
                                _AddError(llistaErrors, new List<string>() { "_Cta_IVA_Sop_Nodeduc", "_Pendedsop" }, _lcError);
                                _lbSave_Before = false;
                            }
                            if (!string.IsNullOrWhiteSpace(this._Cta_IVA_Sop_Nodeduc) && !string.IsNullOrWhiteSpace(this._Recsopcdev) && this._Cta_IVA_Sop_Nodeduc == this._Recsopcdev)
                            {
                                _lcError = "Las cuentas de " + tcIGIC + " soportado no deducible y de recargo soportado pendiente devengo deben ser distintas (" + this._Cta_IVA_Sop_Nodeduc + ").";
                                _lcErrorMessage += string.Format("{0}{0}{1}", string.IsNullOrEmpty(_lcErrorMessage) ? "" : Environment.NewLine, _lcError);
                                _AddError(llistaErrors, new List<string>() { "_Recsopcdev", "_Cta_IVA_Sop_Nodeduc" }, _lcError);
                                _lbSave_Before = false;
                            }
                            if (!string.IsNullOrWhiteSpace(this._Cta_IVA_Sop_Nodeduc) && !string.IsNullOrWhiteSpace(this._Pendedsop_Nodeduc) && this._Cta_IVA_Sop_Nodeduc == this._Pendedsop_Nodeduc)
                            {
                                _lcError = "Las cuentas de " + tcIGIC + " soportado no deducible  y de " + tcIGIC + " soportado no deducible pendiente devengo deben ser distintas (" + this._Cta_IVA_Sop_Nodeduc + ").";
                                _lcErrorMessage += string.Format("{0}{0}{1}", string.IsNullOrEmpty(_lcErrorMessage) ? "" : Environment.NewLine, _lcError);
                                _AddError(llistaErrors, new List<string>() { "_Pendedsop_Nodeduc", "_Cta_IVA_Sop_Nodeduc" }, _lcError);
                                _lbSave_Before = false;
                            }
                        }
                        // These pending-accrual comparisons run whatever wl_recc is; blank values
                        // are skipped by the non-blank guard.
                        if (!string.IsNullOrWhiteSpace(this._Pendedsop) && !string.IsNullOrWhiteSpace(this._Cta_REC_Sop) && this._Pendedsop == this._Cta_REC_Sop)
                        {
                            _lcError = "Las cuentas de criterio de caja soportado pendiente devengo y recargo soportado deben ser distintas (" + this._Pendedsop + ").";
                            _lcErrorMessage += string.Format("{0}{0}{1}", string.IsNullOrEmpty(_lcErrorMessage) ? "" : Environment.NewLine, _lcError);
                            _AddError(llistaErrors, new List<string>() { "_Pendedsop", "_Cta_REC_Sop" }, _lcError);
                            _lbSave_Before = false;
                        }

                        if (!string.IsNullOrWhiteSpace(this._Pendedsop) && !string.IsNullOrWhiteSpace(this._Recsopcdev) && this._Pendedsop == this._Recsopcdev)
                        {
                            _lcError = "Las cuentas de criterio de caja soportado pendiente devengo y recargo soportado pendiente devengo deben ser distintas (" + this._Pendedsop + ").";
                            _lcErrorMessage += string.Format("{0}{0}{1}", string.IsNullOrEmpty(_lcErrorMessage) ? "" : Environment.NewLine, _lcError);
                            _AddError(llistaErrors, new List<string>() { "_Recsopcdev", "_Pendedsop" }, _lcError);
                            _lbSave_Before = false;
                        }

                        if (_lProrrata)
                        {
                            if (!string.IsNullOrWhiteSpace(this._Pendedsop) && !string.IsNullOrWhiteSpace(this._Pendedsop_Nodeduc) && this._Pendedsop == this._Pendedsop_Nodeduc)
                            {
                                _lcError = "Las cuentas de criterio de caja soportado pendiente devengo y " + tcIGIC + " soportado no deducible pendiente devengo deben ser distintas (" + this._Pendedsop + ").";
                                _lcErrorMessage += string.Format("{0}{0}{1}", string.IsNullOrEmpty(_lcErrorMessage) ? "" : Environment.NewLine, _lcError);
                                _AddError(llistaErrors, new List<string>() { "_Pendedsop_Nodeduc", "_Pendedsop" }, _lcError);
                                _lbSave_Before = false;
                            }
                            if (!string.IsNullOrWhiteSpace(this._Pendedsop_Nodeduc) && !string.IsNullOrWhiteSpace(this._Cta_REC_Sop) && this._Pendedsop_Nodeduc == this._Cta_REC_Sop)
                            {
                                _lcError = "Las cuentas de recargo soportado y " + tcIGIC + " soportado no deducible pendiente devengo deben ser distintas (" + this._Pendedsop_Nodeduc + ").";
                                _lcErrorMessage += string.Format("{0}{0}{1}", string.IsNullOrEmpty(_lcErrorMessage) ? "" : Environment.NewLine, _lcError);
                                _AddError(llistaErrors, new List<string>() { "_Pendedsop_Nodeduc", "_Cta_REC_Sop" }, _lcError);
                                _lbSave_Before = false;
                            }

                            if (!string.IsNullOrWhiteSpace(this._Pendedsop_Nodeduc) && !string.IsNullOrWhiteSpace(this._Recsopcdev) && this._Pendedsop_Nodeduc == this._Recsopcdev)
                            {
                                _lcError = "Las cuentas de recargo soportado pendiente de devengo y " + tcIGIC + " soportado no deducible pendiente devengo deben ser distintas (" + this._Pendedsop_Nodeduc + ").";
                                _lcErrorMessage += string.Format("{0}{0}{1}", string.IsNullOrEmpty(_lcErrorMessage) ? "" : Environment.NewLine, _lcError);
                                _AddError(llistaErrors, new List<string>() { "_Pendedsop_Nodeduc", "_Recsopcdev" }, _lcError);
                                _lbSave_Before = false;
                            }
                        }

                        if (!string.IsNullOrWhiteSpace(this._Recsopcdev) && !string.IsNullOrWhiteSpace(this._Cta_REC_Sop) && this._Recsopcdev == this._Cta_REC_Sop)
                        {
                            _lcError = "Las cuentas de recargo soportado y criterio de caja recargo soportado pendiente devengo deben ser distintas (" + this._Cta_IVA_Sop + ").";
                            _lcErrorMessage += string.Format("{0}{0}{1}", string.IsNullOrEmpty(_lcErrorMessage) ? "" : Environment.NewLine, _lcError);
                            _AddError(llistaErrors, new List<string>() { "_Recsopcdev", "_Cta_REC_Sop" }, _lcError);
                            _lbSave_Before = false;
                        }

                        //Cuentas de IVA repercutido
                        if (!string.IsNullOrWhiteSpace(this._Cta_IVA_Rep) && !string.IsNullOrWhiteSpace(this._Cta_REC_Rep) && this._Cta_IVA_Rep == this._Cta_REC_Rep)
                        {
                            // The charged side gets the same pairwise comparisons, between the
                            // standard, surcharge and pending accounts.
                            _lcError = "Las cuentas de " + tcIGIC + " repercutido y de recargo repercutido deben ser distintas (" + this._Cta_IVA_Rep + ").";
                            _lcErrorMessage += string.Format("{0}{0}{1}", string.IsNullOrEmpty(_lcErrorMessage) ? "" : Environment.NewLine, _lcError);
                            _AddError(llistaErrors, new List<string>() { "_Cta_REC_Rep", "_Cta_IVA_Rep" }, _lcError);
                            _lbSave_Before = false;
                        }

                        if (!string.IsNullOrWhiteSpace(this._Cta_IVA_Rep) && !string.IsNullOrWhiteSpace(this._Recrepcdev) && this._Cta_IVA_Rep == this._Recrepcdev)
                        {
                            _lcError = "Las cuentas de " + tcIGIC + " repercutido y de recargo repercutido pendiente devengo deben ser distintas (" + this._Cta_IVA_Rep + ").";
                            _lcErrorMessage += string.Format("{0}{0}{1}", string.IsNullOrEmpty(_lcErrorMessage) ? "" : Environment.NewLine, _lcError);
                            _AddError(llistaErrors, new List<string>() { "_Recrepcdev", "_Cta_IVA_Rep" }, _lcError);
                            _lbSave_Before = false;
                        }

                        if (!string.IsNullOrWhiteSpace(this._Cta_IVA_Rep) && !string.IsNullOrWhiteSpace(this._Pendevrep) && this._Cta_IVA_Rep == this._Pendevrep)
                        {
                            _lcError = "Las cuentas de " + tcIGIC + " repercutido y de criterio de caja repercutido pendiente devengo deben ser distintas (" + this._Cta_IVA_Rep + ").";
                            _lcErrorMessage += string.Format("{0}{0}{1}", string.IsNullOrEmpty(_lcErrorMessage) ? "" : Environment.NewLine, _lcError);
                            _AddError(llistaErrors, new List<string>() { "_Pendevrep", "_Cta_IVA_Rep" }, _lcError);
                            _lbSave_Before = false;
                        }

                        if (!string.IsNullOrWhiteSpace(this._Pendevrep) && !string.IsNullOrWhiteSpace(this._Recrepcdev) && this._Pendevrep == this._Recrepcdev)
                        {
                            _lcError = "Las cuentas de criterio de caja repercutido pendiente devengo y recargo repercutido pendiente devengo deben ser distintas (" + this._Pendevrep + ").";
                            _lcErrorMessage += string.Format("{0}{0}{1}", string.IsNullOrEmpty(_lcErrorMessage) ? "" : Environment.NewLine, _lcError);
                            _AddError(llistaErrors, new List<string>() { "_Pendevrep", "_Recrepcdev" }, _lcError);
                            _lbSave_Before = false;
                        }

                        if (!string.IsNullOrWhiteSpace(this._Recrepcdev) && !string.IsNullOrWhiteSpace(this._Cta_REC_Rep) && this._Recrepcdev == this._Cta_REC_Rep)
                        {
                            _lcError = "Las cuentas de criterio de caja repercutido pendiente devengo y recargo repercutido deben ser distintas (" + this._Pendevrep + ").";
                            _lcErrorMessage += string.Format("{0}{0}{1}", string.IsNullOrEmpty(_lcErrorMessage) ? "" : Environment.NewLine, _lcError);
                            _AddError(llistaErrors, new List<string>() { "_Recrepcdev", "_Cta_REC_Rep" }, _lcError);
                            _lbSave_Before = false;
                        }

                        if (!string.IsNullOrWhiteSpace(this._Pendevrep) && !string.IsNullOrWhiteSpace(this._Cta_REC_Rep) && this._Pendevrep == this._Cta_REC_Rep)
                        {
                            _lcError = "Las cuentas de recargo repercutido y criterio de caja repercutido pendiente devengo deben ser distintas (" + this._Pendevrep + ").";
                            _lcErrorMessage += string.Format("{0}{0}{1}", string.IsNullOrEmpty(_lcErrorMessage) ? "" : Environment.NewLine, _lcError);
                            _AddError(llistaErrors, new List<string>() { "_Pendevrep", "_Cta_REC_Rep" }, _lcError);
                            _lbSave_Before = false;
                        }

                        // Unlike the earlier stages, this one publishes based on whether a message
                        // was collected rather than on the flag. In this stage both change
                        // together, so the effect is the same.
                        if (string.IsNullOrWhiteSpace(_lcErrorMessage) == false)
                        {
                            _SetErrorControl(llistaErrors);
                            this._Error_Message = _lcErrorMessage;
                        }
                    }

                    //Se repiten validaciones ya realizadas anteriormente
                    if (_lbSave_Before)
                    {
                        // The last stage delegates to the data access through _Comprobar_Ctas_Iva,
                        // which resolves to the GESTION chain with no year. Its message replaces
                        // _Error_Message only on failure, and no field marks are set for it.
                        _lbSave_Before = this._Comprobar_Ctas_Iva(this._Cta_IVA_Sop, this._Cta_IVA_Rep, this._Cta_REC_Sop, this._Cta_REC_Rep, this._Pendedsop,
                            this._Pendevrep, this._Recsopcdev, this._Recrepcdev, this._Cta_IVA_Sop_Nodeduc, this._Pendedsop_Nodeduc, out _lcErrorMessage);

                        if (!_lbSave_Before)
                            this._Error_Message = _lcErrorMessage;
                    }
                }
            }
            // Returns the combined result of all stages; outside the new and edit states this is
            // the base result.
            return _lbSave_Before;
        }

        private void _AddError(Dictionary<string, string> toErrores, List<string> tcListKeys, string tcError)
        {
            // Each key receives the same text, so a clash between two accounts marks both
            // controls.
            foreach (string lcKey in tcListKeys)
            {
                _AddError(toErrores, lcKey, tcError);
            }
        }

        private void _AddError(Dictionary<string, string> toErrores, string tcKey, string tcError)
        {
            // Adds a new entry or appends to an existing one. A second message for the same
            // property is joined after a full stop, and the stop is added only if the existing
            // text lacks one. "A" then "B" gives "A.B", and "A." then "B" also gives "A.B".
            if (toErrores.ContainsKey(tcKey))
            {
                if (!toErrores[tcKey].EndsWith("."))
                    toErrores[tcKey] += ".";

                toErrores[tcKey] += tcError;
            }
            else
            {
                toErrores.Add(tcKey, tcError);
            }
        }

        [ExcludeFromCodeCoverage]
        private void _SetErrorControl(Dictionary<string, string> toErrores)
        {
            // Does nothing without a form, or with a null or empty dictionary. Focus goes to the
            // property of the first entry in the dictionary's enumeration, then every entry puts
            // its error text on its control.
            if (_FormMante != null && toErrores != null)
            {
                if (toErrores.Count > 0)
                {
                    _FormMante._SetFocusOnProperty(toErrores.First().Key);
                    foreach (var lcError in toErrores)
                    {
                        _FormMante._SetError_OnControl(lcError.Key, lcError.Value);
                    }
                }
            }
        }

        public bool _EsIvaCee()
        {
            // A blank code answers false without querying. Otherwise the method reads the IVA_CEE
            // column for this code through the data access. Any non-blank value means true, and a
            // null result becomes "" through Convert.ToString and so means false.
            if (string.IsNullOrWhiteSpace(this._Codigo))
                return false;

            string lcValor;

            lcValor = Convert.ToString(_dataAccessTipoIva.SQLValor("tipo_iva", "iva_cee", this._Codigo, "codigo", "GESTION"));

            return !string.IsNullOrWhiteSpace(lcValor);
        }

        [ExcludeFromCodeCoverage]
        public static bool ContieneUnicamenteTiposParaIVA()
        {
            // All returns true for an empty sequence, so when TIPO_IVA has no rows each of these
            // three checks answers true. Otherwise every row's TIPO must equal 0, 1 or 2
            // respectively, the values of the enum members IVA, IGIC and IPSI.
            return ObtenerValoresDeTipo().All(t => t == 0);
        }

        [ExcludeFromCodeCoverage]
        public static bool ContieneUnicamenteTiposParaIGIC()
        {
            return ObtenerValoresDeTipo().All(t => t == 1);
        }

        [ExcludeFromCodeCoverage]
        public static bool ContieneUnicamenteTiposParaIPSI()
        {
            return ObtenerValoresDeTipo().All(t => t == 2);
        }

        [ExcludeFromCodeCoverage]
        private static IEnumerable<int> ObtenerValoresDeTipo()
        {
            // An iterator method, so the query runs only when the caller starts enumerating, and
            // each public check issues its own query. A failing SQLExec then throws
            // NotSupportedException from inside All. The explicit yield break for zero rows ends
            // the sequence exactly as falling through would.
            DataTable ldtIvas = new DataTable();
            if (DB.SQLExec("SELECT TIPO FROM " + DB.SQLDatabase("GESTION", "TIPO_IVA"), ref ldtIvas) == true)
            {
                if (ldtIvas.Rows.Count > 0)
                {
                    foreach (DataRow ldrRow in ldtIvas.Rows)
                    {
                        // Convert.ToInt32 of a DBNull TIPO value throws InvalidCastException.
                        yield return Convert.ToInt32(ldrRow["tipo"]);
                    }
                }
                else
                {
                    yield break;
                }
            }
            else
            {
                throw new NotSupportedException();
            }

        }

        [ExcludeFromCodeCoverage]
        public static bool _EsCuentaRecc(string tcCuenta)
        {
            //Comprobamos si la cuenta esta definida en algún tipo de IVA en la sección Criterio de caja
            string lcCuentaRepercutidoDevenga = Convert.ToString(EW_GLOBAL._GetVariable("wc_pendevrep"));
            // First compares the global pending-accrual settings. If any of them starts with
            // tcCuenta the answer is true at once; for example, tcCuenta "477" matches a
            // wc_pendevrep of "4770001". Missing settings become empty strings and never match a
            // non-empty tcCuenta. An empty tcCuenta matches every setting, because StartsWith with
            // an empty string returns true.
            string lcCuentaSoportadoDevenga = Convert.ToString(EW_GLOBAL._GetVariable("wc_pendedsop"));
            string lcCuentaRecargoRepercutidoDevenga = Convert.ToString(EW_GLOBAL._GetVariable("wc_recrepcdev"));
            string lcCuentaRecargoSoportadoDevenga = Convert.ToString(EW_GLOBAL._GetVariable("wc_recsopcdev"));

            if (lcCuentaRepercutidoDevenga.StartsWith(tcCuenta) ||
                lcCuentaSoportadoDevenga.StartsWith(tcCuenta) ||
                lcCuentaRecargoRepercutidoDevenga.StartsWith(tcCuenta) ||
                lcCuentaRecargoSoportadoDevenga.StartsWith(tcCuenta))
            {
                return true;
            }

            //Esto se hace con la base de datos pues la variable IVA es más restrictiva porque solo ve la cuenta en el primer Iva que se haya logado que utilize
            //esa cuenta dejando de lado los demas
            tcCuenta = tcCuenta.Trim();//Nos pueden llamar con valores que contengan espacios al final, hay que tratarlos antes de construir la select.
            // The value goes to DB.SQLString only after the trim. The query counts the TIPO_IVA
            // rows whose four pending-accrual columns equal it exactly, not by prefix as in the
            // settings check above.
            string lcCuenta = DB.SQLString(tcCuenta, 0, ' ');
            DataTable ldtValor = new DataTable();
            if (DB.SQLExec($"SELECT COUNT(CODIGO) AS CONTA FROM {DB.SQLDatabase("GESTION", "TIPO_IVA")} WHERE PENDEVREP = {lcCuenta} OR PENDEDSOP = {lcCuenta} OR RECSOPCDEV = {lcCuenta} OR RECREPCDEV = {lcCuenta}", ref ldtValor) == true)
            {
                // True only when the query succeeded, returned a row and the count is above zero.
                // A failing SQLExec returns false instead of throwing.
                return ldtValor.Rows.Count > 0 && Convert.ToInt32(ldtValor.Rows[0]["CONTA"]) > 0;
            }
            return false;
        }

        [ExcludeFromCodeCoverage]
        public static bool _EsIvaCee(string tcTipoIva)
        {
            // Same rule as the instance _EsIvaCee, but for any given code and through DB.SQLValor
            // directly instead of the data-access object.
            if (string.IsNullOrWhiteSpace(tcTipoIva))
                return false;

            string lcValor = Convert.ToString(DB.SQLValor("tipo_iva", "iva_cee", tcTipoIva, "codigo", "GESTION"));

            return !string.IsNullOrWhiteSpace(lcValor);
        }

        public bool _ShowAsistente(string tcNuevoCodigo = "")
        {
            // Only a trimmed setting of exactly "IVA" gives IVA. Any other value, including "IPSI"
            // or an empty setting, opens the wizard in IGIC mode.
            TipoImpuesto tipoIVA = System.Convert.ToString(EW_GLOBAL._GetVariable("wc_iva")).Trim() == "IVA" ? TipoImpuesto.IVA : TipoImpuesto.IGIC;
            frmAsistenteTiposIvas _frmAsistenteTipoIVA = new frmAsistenteTiposIvas(tcNuevoCodigo, tipoIVA, true);
            // The FormClosing handler is attached before the modal call, so it runs when the
            // wizard closes. A non-empty created code is copied into _Codigo afterwards; otherwise
            // _Codigo stays as it was. The method returns true in every case.
            _frmAsistenteTipoIVA.FormClosing += ewMante_FormClosing;
            _frmAsistenteTipoIVA._ShowDialog();
            if (!string.IsNullOrEmpty(_frmAsistenteTipoIVA._CodigoCreado))
            {
                this._Codigo = _frmAsistenteTipoIVA._CodigoCreado;
            }
            return true;
        }

        /// <summary>
        /// The numeric values are what the TIPO column holds. The _Tipo setter writes them with
        /// Convert.ToInt32, and the ContieneUnicamente checks compare against 0, 1 and 2, so both
        /// depend on this numbering.
        /// </summary>
        public enum TipoImpuesto
        {
            IVA = 0,
            IGIC = 1,
            IPSI = 2
        }
    }
}
