/*
 * Builds the chart-of-accounts entries that a diary import needs, and maps each account in the
 * imported entries to an equivalent local account. Account prefixes are read from global variables
 * and used to tag each new account with a VAT type and an IRPF key. New account numbers are found
 * by advancing from a cached or maximum existing code until a free one turns up. Each generated
 * account goes into _lstCuentasTipo, which _ImportarCuentas hands to _oImportacionXDiario, and
 * each equivalence found is cached, saved and written onto the import's account and entry lines.
 * Derived classes supply type-code checks and existing-type queries through the virtual methods.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using gardenix.imexasi.Negocio.Enums;
using gardenix.imexasi.Negocio.Interficies;
using brinoria.contabilidad;
using brinoria.db;
using brinoria.functions;
using brinoria.ewbase;
using brinoria.@global;
using brinoria.@global.Diccionarios;

namespace gardenix.imexasi.Negocio.Clases
{
    public class TratamientoTipoBase
    {
        #region Variables Privadas
        /// <summary>
        /// Created on first use by MaxCodigoCuentas and disposed by the finalizer.
        /// </summary>
        private Cuenta _oCuenta;
        /// <summary>
        /// Full account length, used to pad a bare prefix when no account with that prefix exists
        /// yet.
        /// </summary>
        private int _nDigitos = Convert.ToInt32(EW_GLOBAL._GetLenCampo(KeyDiccionarioLenCampos.wn_digitos));
        /// <summary>
        /// Maps each prefix to the last account number issued for it, so later requests continue
        /// from there instead of querying the maximum again.
        /// </summary>
        private Dictionary<string, string> _dictConsultarCuentas = new Dictionary<string, string>();
        #endregion

        #region Variables Protegidas
        /// <summary>
        /// Not set by the constructor; it must be assigned before _ImportarCuentas,
        /// _CuentaEquivalente or a failed account search uses it.
        /// </summary>
        protected internal ImportacionXDiario _oImportacionXDiario;
        protected internal EquivalenciaCuentas _oEquivalenciaCuentas;
        /// <summary>
        /// The full variable values are kept here; the truncated prefixes used for matching live in
        /// the _cDigitos fields, filled by _DigitosCuentasEstandard.
        /// </summary>
        protected internal string _cIvaRep = Convert.ToString(EW_GLOBAL._GetVariable($"{KeyDiccionario.wc_IvaRep}"));
        protected internal string _cIvaSop = Convert.ToString(EW_GLOBAL._GetVariable($"{KeyDiccionario.wc_IvaSop}"));
        protected internal string _cIvaRecSop = Convert.ToString(EW_GLOBAL._GetVariable($"{KeyDiccionario.wc_recsop}"));
        protected internal string _cIvaRecRep = Convert.ToString(EW_GLOBAL._GetVariable($"{KeyDiccionario.wc_recrep}"));
        protected internal string _cIvaPendSop = Convert.ToString(EW_GLOBAL._GetVariable($"{KeyDiccionario.wc_pendedsop}"));
        protected internal string _cIvaRecPendSop = Convert.ToString(EW_GLOBAL._GetVariable($"{KeyDiccionario.wc_recsopcdev}"));
        protected internal string _cIvaPendRep = Convert.ToString(EW_GLOBAL._GetVariable($"{KeyDiccionario.wc_pendevrep}"));
        protected internal string _cIvaRecPendRep = Convert.ToString(EW_GLOBAL._GetVariable($"{KeyDiccionario.wc_recrepcdev}"));
        protected internal string _cIvaSop_ProrrataNodeduc = Convert.ToString(EW_GLOBAL._GetVariable($"{KeyDiccionario.wc_prtivsopnd}"));
        protected internal string _cIvaPendSop_ProrrataNodeduc = Convert.ToString(EW_GLOBAL._GetVariable($"{KeyDiccionario.wc_prtivsndpd}"));
        protected internal string _cDigitosIvaRep = string.Empty;
        protected internal string _cDigitosIvaSop = string.Empty;
        protected internal string _cDigitosIvaRecSop = string.Empty;
        protected internal string _cDigitosIvaRecRep = string.Empty;
        protected internal string _cDigitosIvaPendSop = string.Empty;
        protected internal string _cDigitosIvaRecPendSop = string.Empty;
        protected internal string _cDigitosIvaPendRep = string.Empty;
        protected internal string _cDigitosIvaRecPendRep = string.Empty;
        protected internal string _cDigitosIvaSop_ProrrataNodeduc = string.Empty;
        protected internal string _cDigitosIvaPendSop_ProrrataNodeduc = string.Empty;
        protected internal string _cRetRep = Convert.ToString(EW_GLOBAL._GetVariable($"{KeyDiccionario.wc_retreper}"));
        protected internal string _cRetSop = Convert.ToString(EW_GLOBAL._GetVariable($"{KeyDiccionario.wc_retsopor}"));
        protected internal string _cDigitosRetRep = string.Empty;
        protected internal string _cDigitosRetSop = string.Empty;
        /// <summary>
        /// Starting point for _TipoObtenerSiguienteCodigo, which overwrites it with every code it
        /// returns.
        /// </summary>
        protected internal string _cSiguienteCodigo = "00";
        /// <summary>
        /// Accounts created during the process, later passed to _ImportarCuentas.
        /// </summary>
        protected internal List<ILineaCuenta> _lstCuentasTipo = new List<ILineaCuenta>();
        /// <summary>
        /// Maps a lookup key to its account; only the first value stored for a key is kept.
        /// </summary>
        protected internal Dictionary<string, string> _dictTipoBusquedaCuentas = new Dictionary<string, string>();
        #endregion

        #region Constructor-destructor
        public TratamientoTipoBase() => _oEquivalenciaCuentas = new EquivalenciaCuentas();

        ~TratamientoTipoBase()
        {
            if (_oCuenta != null)
            {
                _oCuenta.Dispose();
                _oCuenta = null;
            }

            if (_oEquivalenciaCuentas != null)
                _oEquivalenciaCuentas = null;
        }
        #endregion

        #region Funciones internas
        /// <summary>
        /// Resets the per-run state, then reloads the prefixes before the derived class queries
        /// existing types, so that query already sees current prefixes.
        /// </summary>
        protected internal void _IniciarProceso()
        {
            this._lstCuentasTipo.Clear();
            this._dictTipoBusquedaCuentas.Clear();
            this._DigitosCuentasEstandard();
            this._ConsultarTiposExistentes();
        }

        protected internal void _ClearDiccionarioCuentas()
        {
            if (this._dictTipoBusquedaCuentas.Count > 0)
                this._dictTipoBusquedaCuentas.Clear();
        }


        /// <summary>
        /// Negative values and zero give "0"; otherwise up to five decimals are kept and trailing
        /// zeros dropped, so 21.50 gives "21.5", with the decimal separator of the current culture.
        /// </summary>
        protected internal string _Porcentaje(decimal tnPorcen)
        {
            string lcPorcen = string.Empty;
            if (tnPorcen > decimal.Zero)
                lcPorcen = tnPorcen.ToString("0.#####");
            else
                lcPorcen = "0";

            return lcPorcen;
        }


        /// <summary>
        /// Reads a variable, with tcValorDigitos as default, and keeps its first tnDigitos
        /// characters; a shorter value is returned whole, and tnDigitos of zero or less gives an
        /// empty string. With only two arguments, C# picks the overload below, so this one is
        /// reached only when tnDigitos is passed.
        /// </summary>
        protected internal string _VariableDigitos(string tcVariable, string tcValorDigitos = "", int tnDigitos = 3)
        {
            string lcValorVariable = string.Empty;

            if (tnDigitos > 0)
            {
                lcValorVariable = Convert.ToString(EW_GLOBAL._GetVariable(tcVariable, tcValorDigitos)).Trim();
                if (lcValorVariable.Count() >= tnDigitos)
                    lcValorVariable = lcValorVariable.Substring(0, tnDigitos);
            }

            return lcValorVariable;
        }


        /// <summary>
        /// Returns the next free account for the prefix tcDigitos, or an empty string when the
        /// prefix is blank or no free number was found; tcCuenta is overwritten by the search and
        /// is not itself returned on success.
        /// </summary>
        protected internal string _ObtenerCuentaDigitos(string tcCuenta, string tcDigitos)
        {
            bool lbCuenta = false;
            string lcNumCuenta = tcCuenta;

            if (!string.IsNullOrWhiteSpace(tcDigitos))
                lbCuenta = this.ObtenerSiguienteCuenta(ref lcNumCuenta, tcDigitos);

            if (!lbCuenta)
                lcNumCuenta = string.Empty;

            return lcNumCuenta;
        }


        /// <summary>
        /// Advances from the last code handed out and stops only when ExisteTipoCodigo returns true
        /// for the candidate; that code is remembered so the next call resumes after it.
        /// </summary>
        protected internal string _TipoObtenerSiguienteCodigo()
        {
            string lcCodigo = this._cSiguienteCodigo;
            bool lbExiste;

            do
            {
                lcCodigo = FUNCTIONS._SumarCarRecursivo(lcCodigo);
                lbExiste = this.ExisteTipoCodigo(lcCodigo);
            } while (!lbExiste);

            if (lbExiste)
                this._cSiguienteCodigo = lcCodigo;

            return lcCodigo;
        }

        /// <summary>
        /// A duplicate key is ignored, so the account is neither replaced nor added a second time
        /// to _lstCuentasTipo.
        /// </summary>
        protected internal void _TipoAsignarCuenta(string tcClave, string tcCuenta)
        {
            if (!this._dictTipoBusquedaCuentas.ContainsKey(tcClave))
            {
                this._dictTipoBusquedaCuentas.Add(tcClave, tcCuenta);
                this._AddCuentasTipo(tcCuenta);
            }
        }

        /// <summary>
        /// A missing key gives an empty string rather than an exception.
        /// </summary>
        protected internal string _ValorCuentaDiccionarioBusqueda(string tcKey)
        {
            if (this._dictTipoBusquedaCuentas.ContainsKey(tcKey))
                return this._dictTipoBusquedaCuentas[tcKey];
            else
                return "";
        }



        /// <summary>
        /// Same as the other overload with a fixed length of three characters and no check on the
        /// length.
        /// </summary>
        protected internal string _VariableDigitos(string tcVariable, string tcValorDigitos = "")
        {
            string lcValorVariable = string.Empty;
            lcValorVariable = Convert.ToString(EW_GLOBAL._GetVariable(tcVariable, tcValorDigitos)).Trim();
            if (lcValorVariable.Count() >= 3)
                lcValorVariable = lcValorVariable.Substring(0, 3);

            return lcValorVariable;
        }


        /// <summary>
        /// With nothing to import it returns true without touching _oImportacionXDiario.
        /// </summary>
        protected internal bool _ImportarCuentas()
        {
            bool lbReturn = true;
            if (this._lstCuentasTipo.Count > 0)
                lbReturn = this._oImportacionXDiario._ImportarCuentas(this._lstCuentasTipo);

            return lbReturn;
        }


        /// <summary>
        /// Resolves the equivalent for an entry account: an import equivalence wins; otherwise,
        /// only when the account does not start with the prefix or is a VAT surcharge account, the
        /// export equivalence is used, or a new account is generated. Example: with prefix "472",
        /// account "47200001" not flagged as surcharge gets no equivalent and no line is changed.
        /// </summary>
        protected internal void _CuentaEquivalente(string tcCuentaAsiento, string tcCuenta, string tcDigitosCuenta, int tnTipo = 2, bool tlCuentaIvaRecargo = false)
        {
            string lcCuentaEquivalente = string.Empty;

            if (this._oEquivalenciaCuentas._dictCuentasEquivalentesImportacion.ContainsKey(tcCuentaAsiento))
                lcCuentaEquivalente = this._oEquivalenciaCuentas._dictCuentasEquivalentesImportacion[tcCuentaAsiento];
            else if (!tcCuentaAsiento.StartsWith(tcDigitosCuenta) | tlCuentaIvaRecargo)
            { 
                //Si no existe en las cuentas equivalentes de la Importación pero sí en la tabla de las Exportaciones
                if (this._oEquivalenciaCuentas._dictCuentasEquivalentesExportacion.ContainsKey(tcCuentaAsiento))
                    lcCuentaEquivalente = this._oEquivalenciaCuentas._dictCuentasEquivalentesExportacion[tcCuentaAsiento];
                else
                    lcCuentaEquivalente = this._ObtenerCuentaDigitos(tcCuenta, tcDigitosCuenta);

                // A new equivalence is cached, so the next lookup for the same account takes the
                // first branch, and saved with the operation's guid and tnTipo.
                if (!string.IsNullOrWhiteSpace(lcCuentaEquivalente))
                {
                    this._oEquivalenciaCuentas._dictCuentasEquivalentesImportacion.Add(tcCuentaAsiento, lcCuentaEquivalente);
                    this._oEquivalenciaCuentas._Save(tcCuentaAsiento, lcCuentaEquivalente, this._oImportacionXDiario._cGuidOp, tnTipo, 1);
                }
            }
            this._RevisarCuentaEquivalente(tcCuentaAsiento, lcCuentaEquivalente);
        }


        /// <summary>
        /// Writes the equivalence onto every account line and entry line whose code matches; a
        /// blank equivalence changes nothing. The lines must be LineaCuenta and LineaAsiento
        /// instances, since the casts throw otherwise.
        /// </summary>
        protected internal void _RevisarCuentaEquivalente(string tcCuentaAsiento, string tcCuentaEquivalente)
        {
            if (!string.IsNullOrWhiteSpace(tcCuentaEquivalente))
            {
                if (this._oImportacionXDiario._Cuentas.Count > 0)
                    this._oImportacionXDiario._Cuentas.AsEnumerable().Where(cuen => cuen._Codigo == tcCuentaAsiento).ToList()
                        .ForEach(cuen => ((LineaCuenta)cuen)._oDatosCuenta._CtaEquivalente = tcCuentaEquivalente);

                this._oImportacionXDiario._Asientos.AsEnumerable().Where(asi => asi._Cuenta == tcCuentaAsiento).ToList()
                    .ForEach(asi => ((LineaAsiento)asi)._oDatosAsiento._CtaEquivalente = tcCuentaEquivalente);
            }
        }

        #endregion

        #region Funciones Virtuales
        protected virtual bool ExisteTipoCodigo(string tcCodigo)
        {
            bool lbExiste = false;

            return lbExiste;
        }

        /// <summary>
        /// VAT prefixes default to "477" or "472" and are cut to three characters; the pending ones
        /// have no default, and the withholding prefixes keep four characters. These values drive
        /// TipoIVACuenta and ClaveIRPFCuenta.
        /// </summary>
        protected virtual void _DigitosCuentasEstandard()
        {
            this._cDigitosIvaRep = this._VariableDigitos(KeyDiccionario.wc_IvaRep.ToString(), "477");
            this._cDigitosIvaSop = this._VariableDigitos(KeyDiccionario.wc_IvaSop.ToString(), "472");
            this._cDigitosIvaRecSop = this._VariableDigitos(KeyDiccionario.wc_recsop.ToString(), "472");
            this._cDigitosIvaRecRep = this._VariableDigitos(KeyDiccionario.wc_recrep.ToString(), "477");

            this._cDigitosIvaPendSop = this._VariableDigitos(KeyDiccionario.wc_pendedsop.ToString(), "");
            this._cDigitosIvaRecPendSop = this._VariableDigitos(KeyDiccionario.wc_recsopcdev.ToString(), "");
            this._cDigitosIvaPendRep = this._VariableDigitos(KeyDiccionario.wc_pendevrep.ToString(), "");
            this._cDigitosIvaRecPendRep = this._VariableDigitos(KeyDiccionario.wc_recrepcdev.ToString(), "");
            this._cDigitosIvaSop_ProrrataNodeduc = this._VariableDigitos(KeyDiccionario.wc_prtivsopnd.ToString(), "472");
            this._cDigitosIvaPendSop_ProrrataNodeduc = this._VariableDigitos(KeyDiccionario.wc_prtivsndpd.ToString(), "");
            this._cDigitosRetRep = this._VariableDigitos(KeyDiccionario.wc_retreper.ToString(), "", 4);
            this._cDigitosRetSop = this._VariableDigitos(KeyDiccionario.wc_retsopor.ToString(), "", 4);
        }


        protected virtual void _ConsultarTiposExistentes()
        {
            //Implementación del método en Class derivada
        }


        /// <summary>
        /// The base version only reloads the prefixes, so changed variables take effect.
        /// </summary>
        protected internal virtual void _RevisarCuentasEquivalentes() => this._DigitosCuentasEstandard();
        #endregion

        #region Funciones Privadas
        /// <summary>
        /// Starts from the cached last number for the prefix or from the current maximum, then
        /// advances; each taken candidate counts as one try, and after five taken numbers it gives
        /// up and records an error incident. On success the number is cached for the prefix and
        /// added to _lstCuentasTipo.
        /// </summary>
        private bool ObtenerSiguienteCuenta(ref string tcCuenta, string tcDigitosCuenta)
        {
            bool lbCuenta = false;
            int lnVeces = 0;

            if (this._dictConsultarCuentas.ContainsKey(tcDigitosCuenta))
                tcCuenta = Convert.ToString(this._dictConsultarCuentas[tcDigitosCuenta]);
            else
                this.MaxCodigoCuentas(ref tcCuenta, tcDigitosCuenta);

            do
            {
                tcCuenta = FUNCTIONS._SumarCarRecursivo(tcCuenta);
                if (this.ExisteCuenta(tcCuenta))
                    lnVeces++;
                else
                    lbCuenta = true;

            } while (!lbCuenta && lnVeces < 5);

            if (lbCuenta)
            {
                if (this._dictConsultarCuentas.ContainsKey(tcDigitosCuenta))
                    this._dictConsultarCuentas[tcDigitosCuenta] = tcCuenta;
                else
                    this._dictConsultarCuentas.Add(tcDigitosCuenta, tcCuenta);

                this._AddCuentasTipo(tcCuenta);
            }
            else
                this._oImportacionXDiario._lstIncidencias.Add(new IncidenciaImportacion("No se ha podido obtener el siguiente número de cuenta", TipoValidacion.Error));

            return lbCuenta;
        }


        /// <summary>
        /// A number counts as taken if it is in CUENTAS or appears in ISV_EQUIV, with T_IMPEXP = 2,
        /// as either CTA_EQUI or CUENTA, so it cannot collide with a number already reserved as an
        /// equivalence.
        /// </summary>
        private bool ExisteCuenta(string tcCuenta)
        {
            //Primero en toda la tabla de Cuentas
            if (!string.IsNullOrWhiteSpace(DB.SQLValor("CUENTAS", "CODIGO", tcCuenta, "CODIGO", "GESTION").ToString()))
                return true;
            else if (!string.IsNullOrWhiteSpace(Convert.ToString(DB.SQLValor("ISV_EQUIV", "T_IMPEXP = 2 AND CTA_EQUI", tcCuenta, "CTA_EQUI", "IMEXASI"))) || !string.IsNullOrWhiteSpace(Convert.ToString(DB.SQLValor("ISV_EQUIV", "T_IMPEXP = 2 AND CUENTA", tcCuenta, "CUENTA", "IMEXASI"))))
                return true;

            return false;
        }


        /// <summary>
        /// The IVA type and IRPF key are derived from the code, so the prefixes must be loaded
        /// before the first account is added.
        /// </summary>
        private void _AddCuentasTipo(string tcCuenta)
        {
            this._lstCuentasTipo.Add(new LineaCuenta()
            {
                _Codigo = tcCuenta,
                _TipoIVA = this.TipoIVACuenta(tcCuenta),
                _ClaveIRPF = this.ClaveIRPFCuenta(tcCuenta),
                _oDatosCuenta = new DatosCuenta()
                {
                    _FicheroCuentas = false
                }
            });
        }


        /// <summary>
        /// Needs at least three characters, or Substring throws. Example: "47700005" gives "477",
        /// which matches the default repercutida prefix, so the result is "G"; repercutida is
        /// tested first, so a prefix in both lists gives "G". An empty prefix never matches a
        /// three-character substring.
        /// </summary>
        private string TipoIVACuenta(string tcCuenta)
        {
            string lcTipoIVA = string.Empty;
            string lcDigitosCuenta = tcCuenta.Substring(0, 3);

            if (this.EsDigitosCuentaRepercutida(lcDigitosCuenta))
                lcTipoIVA = "G";
            else if (this.EsDigitosCuentaSoportada(lcDigitosCuenta))
                lcTipoIVA = "O";

            return lcTipoIVA;
        }


        private bool EsDigitosCuentaRepercutida(string tcDigitosCuenta) 
            => new List<string>() { this._cDigitosIvaRep, this._cDigitosIvaRecRep, this._cDigitosIvaPendRep, this._cDigitosIvaRecPendRep }.Contains(tcDigitosCuenta);


        private bool EsDigitosCuentaSoportada(string tcDigitosCuenta) 
            => new List<string>() { this._cDigitosIvaSop, this._cDigitosIvaRecSop, this._cDigitosIvaPendSop, 
                                    this._cDigitosIvaRecPendSop, this._cDigitosIvaSop_ProrrataNodeduc, this._cDigitosIvaPendSop_ProrrataNodeduc }.Contains(tcDigitosCuenta);


        /// <summary>
        /// Needs at least four characters; "1" marks an account whose first four digits equal
        /// either withholding prefix.
        /// </summary>
        private string ClaveIRPFCuenta(string tcCuenta)
        {
            string lcClaveIRPF = string.Empty;
            string lcDigitosCuenta = tcCuenta.Substring(0, 4);

            if (this._cDigitosRetRep == lcDigitosCuenta || this._cDigitosRetSop == lcDigitosCuenta)
                lcClaveIRPF = "1";

            return lcClaveIRPF;
        }


        /// <summary>
        /// When no account has the prefix, the prefix is padded with zeros, so "472" with eight
        /// digits becomes "47200000" and the caller's increment starts after it. It always returns
        /// true.
        /// </summary>
        private bool MaxCodigoCuentas(ref string tcCuenta, string tcDigitosCuenta)
        {
            if (this._oCuenta == null)
                this._oCuenta = new Cuenta();

            tcCuenta = this._oCuenta._MaxCodigo(tcDigitosCuenta);
            if (string.IsNullOrWhiteSpace(tcCuenta))
                tcCuenta = tcDigitosCuenta.PadRight(this._nDigitos, '0');


            return true;
        }
        #endregion
    }
}
