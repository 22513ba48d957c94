/*
 * Finds the withholding (IRPF) types that imported accounts need and creates in the database the
 * ones that no existing type covers. _Importar starts the process, groups the imported entries by
 * account and percentage, and checks each imported account that has an IRPF key and a withholding
 * prefix against _lstTiposRetencion. An account with no matching type adds an entry with an empty
 * _Codigo to that list. Those empty-code entries are then saved as new types, and each one gets
 * its generated code written back. The class relies on the base class's account dictionary, so it
 * must be cleared, filled and read in that order for each account.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using brinoria.cliente;
using gardenix.imexasi.Negocio.Enums;
using gardenix.imexasi.Negocio.Interficies;
using brinoria.db;
using brinoria.ewbase;
using brinoria.functions;

namespace gardenix.imexasi.Negocio.Clases
{
    /// <summary>
    /// Works on the ImportacionXDiario given at construction and reads its _Cuentas and _Asientos
    /// collections.
    /// </summary>
    public class TratamientoTipoRetencion : TratamientoTipoBase
    {
        #region Constructor
        public TratamientoTipoRetencion(ImportacionXDiario toImportacionXDiario)
        {
            _oImportacionXDiario = toImportacionXDiario;
        }
        #endregion

        #region Declaraciones locales
        /// <summary>
        /// Holds the types read from the database plus the entries still to be created, which are
        /// the ones whose _Codigo is empty.
        /// </summary>
        private List<IGestionTipoRetencion> _lstTiposRetencion =
            new List<IGestionTipoRetencion>();
        /// <summary>
        /// One entry per distinct (_Cuenta, _PorcenIVA) pair among the qualifying entry lines,
        /// filled by CuentasRetencionesAsientos.
        /// </summary>
        private List<ILineaAsiento> _lstLineasAsientoCuentasPorcentajeRetenciones =
            new List<ILineaAsiento>();
        #endregion

        #region Métodos públicos
        /// <summary>
        /// Returns true in every case; save failures are reported only through _TextStep and
        /// _Mensaje_Error.
        /// </summary>
        public bool _Importar()
        {
            this._IniciarProceso();
            this.CuentasRetencionesAsientos();
            // _Codigo is a string, so the string overload of EsCuentaIRPF is the one called here.
            this._oImportacionXDiario._Cuentas.AsEnumerable().Where(cuen => this.ValidClaveIRPF(cuen._ClaveIRPF) && this.EsCuentaIRPF(cuen._Codigo)).ToList().ForEach(cuen =>
            {
                this.BuscarTipoRetencionCuentas(cuen);
            });
            // Creation runs only when at least one account added an entry with an empty code.
            if ((from ret in this._lstTiposRetencion.AsEnumerable() where string.IsNullOrWhiteSpace(ret._Codigo) select ret).ToList().Count > 0)
            {
                _oImportacionXDiario._TextStepDetalle = "Revisando tipos de Retención";
                CrearCuentasYTiposRetencion();
            }
            return true;
        }
        /// <summary>
        /// Reloads from the database first, so callers get the refreshed list object that the class
        /// also uses internally.
        /// </summary>
        protected internal List<IGestionTipoRetencion> _TiposRetenciones()
        {
            this._ConsultarTiposExistentes();
            return this._lstTiposRetencion;
        }
        #endregion

        #region Métodos privados
        /// <summary>
        /// Rejects a null, blank, "0" or "00" key; any other text, including " 0", counts as valid.
        /// </summary>
        private bool ValidClaveIRPF(string tcClave)
        {
            bool lbReturn = false;
            lbReturn = !string.IsNullOrWhiteSpace(tcClave) && tcClave != "0" && tcClave != "00";
            return lbReturn;
        }
        private bool EsCuentaIRPF(ILineaCuenta toLineaCuenta)
        {
            bool lbReturn = false;
            (LineaCuenta oLineaCuenta, string lcCuenta) laCuenta;
            laCuenta.oLineaCuenta = (LineaCuenta)toLineaCuenta;
            laCuenta.lcCuenta = toLineaCuenta._Codigo;
            string lcCtaEquivalente = laCuenta.oLineaCuenta._oDatosCuenta._CtaEquivalente;
            lbReturn = laCuenta.lcCuenta.StartsWith(this._cDigitosRetRep)
                    || laCuenta.lcCuenta.StartsWith(this._cDigitosRetSop)
                    || laCuenta.lcCuenta.StartsWith(this._cIvaPendRep)
                    || laCuenta.lcCuenta.StartsWith(this._cIvaPendSop);
            if (!lbReturn && !string.IsNullOrWhiteSpace(lcCtaEquivalente))
            {
                lbReturn = lcCtaEquivalente.StartsWith(this._cDigitosRetRep)
                       || lcCtaEquivalente.StartsWith(this._cDigitosRetSop)
                       || lcCtaEquivalente.StartsWith(this._cIvaPendRep)
                       || lcCtaEquivalente.StartsWith(this._cIvaPendSop);
            }
            return lbReturn;
        }
        /// <summary>
        /// True when the code starts with the withheld-repercussed prefix, the withheld-supported
        /// prefix or either pending-VAT prefix.
        /// </summary>
        private bool EsCuentaIRPF(string tcCuenta)
        {
            bool lbReturn = false;
            lbReturn = tcCuenta.StartsWith(this._cDigitosRetRep)
                    || tcCuenta.StartsWith(this._cDigitosRetSop)
                    || tcCuenta.StartsWith(this._cIvaPendRep)
                    || tcCuenta.StartsWith(this._cIvaPendSop);
            return lbReturn;
        }
        /// <summary>
        /// New types are created only when _ImportarCuentas reports true; otherwise the empty-code
        /// entries stay in the list.
        /// </summary>
        private void CrearCuentasYTiposRetencion()
        {
            var lbExisteCuentas = this._ImportarCuentas();
            if (lbExisteCuentas)
                this._lstTiposRetencion.AsEnumerable().Where(ret => string.IsNullOrWhiteSpace(ret._Codigo)).ToList().ForEach(ret =>
                {
                    this.CrearTipoRetencion(ret);
                });
        }
        /// <summary>
        /// Either branch leaves an empty list, so the stored rows replace the previous contents
        /// rather than being added to them.
        /// </summary>
        protected override void _ConsultarTiposExistentes()
        {
            DataTable ldtDatos = null;
            if (this._lstTiposRetencion.Count > 0)
                this._lstTiposRetencion.Clear();
            else
                this._lstTiposRetencion = new List<IGestionTipoRetencion>();
            string lcSQL = string.Concat("SELECT codigo, nombre, retencion, cta_re_sop, cta_re_rep, g_contri, guid ",
                    " , apliporcen ",
                    " FROM ",
                    brinoria.db.DB.SQLDatabase("GESTION", "TIPO_RET"));
            // The table name comes from DB.SQLDatabase for the GESTION database and the TIPO_RET
            // table.
            DB.SQLExec(lcSQL, ref ldtDatos, 0, false);

            if (ldtDatos != null && ldtDatos.Rows.Count > 0)
                ldtDatos.AsEnumerable().ToList().ForEach(reg =>
                {
                    this.TiposRetencionActualizarLista(reg);
                });
            // The DataTable goes through the helper even when the query returned no rows.
            FUNCTIONS._DisposeDatatable(ldtDatos);
        }
        /// <summary>
        /// Convert.ToString turns a NULL column into an empty string, so a NULL codigo would look
        /// like an entry still to be created.
        /// </summary>
        private void TiposRetencionActualizarLista(DataRow tdrIva)
        {
            this._lstTiposRetencion.Add(new GestionTipoRetencionBase()
            {
                _Codigo = Convert.ToString(tdrIva["codigo"]),
                _Nombre = Convert.ToString(tdrIva["nombre"]),
                _Retencion = Convert.ToDecimal(tdrIva["retencion"]),
                _CTA_RE_REP = Convert.ToString(tdrIva["cta_re_rep"]),
                _CTA_RE_SOP = Convert.ToString(tdrIva["cta_re_sop"]),
                _G_Contri = Convert.ToString(tdrIva["g_contri"]),
                _Guid = Convert.ToString(tdrIva["guid"]),
                _ApliPorcen = Convert.ToBoolean(tdrIva["apliporcen"])
            });
        }
        /// <summary>
        /// Returns false and saves nothing when no next code is available.
        /// </summary>
        private bool CrearTipoRetencion(IGestionTipoRetencion toIGestionTipoRetencion)
        {
            bool lbReturn = false;
            string lcCodigo = this._TipoObtenerSiguienteCodigo();
            if (!string.IsNullOrWhiteSpace(lcCodigo))
            {
                using (brinoria.contabilidad.TipoRetencion oTipoRetencion = new brinoria.contabilidad.TipoRetencion())
                {
                    oTipoRetencion._Codigo = lcCodigo;
                    decimal lnPorcen = 0;
                    oTipoRetencion._Nombre = this.DescripcionPorcentajeRetencion(toIGestionTipoRetencion, ref lnPorcen);
                    oTipoRetencion._Retencion = lnPorcen;
                    oTipoRetencion._CTA_RE_REP = toIGestionTipoRetencion._CTA_RE_REP;
                    oTipoRetencion._CTA_RE_SOP = toIGestionTipoRetencion._CTA_RE_SOP;
                    oTipoRetencion._G_Contri = toIGestionTipoRetencion._G_Contri;
                    // Every type created here is saved with percentage application switched on,
                    // whatever the source entry says.
                    oTipoRetencion._AplicarPorcentaje = true;
                    oTipoRetencion._Guid = toIGestionTipoRetencion._Guid;
                    lbReturn = oTipoRetencion._Save();
                    if (lbReturn)
                    {
                        // Writing the code back means the entry no longer counts as pending, and
                        // ExisteTipoCodigo will now find it.
                        toIGestionTipoRetencion._Codigo = lcCodigo;
                        this._oImportacionXDiario._TextStep = string.Format("Se ha creado el código de retención {0}", lcCodigo);
                    }
                    else
                        this._oImportacionXDiario._TextStep = string.Format("No se ha creado el código de retención {0}", lcCodigo);
                    // The error text is copied only when the save fails and the object has
                    // supplied a message.
                    if (!lbReturn && !string.IsNullOrWhiteSpace(oTipoRetencion._Error_Message))
                        this._oImportacionXDiario._Mensaje_Error = oTipoRetencion._Error_Message;
                }
            }
            return lbReturn;
        }
        /// <summary>
        /// Must run before DescripcionPorcentajeRetencion, which reads the list filled here.
        /// </summary>
        private void CuentasRetencionesAsientos()
        {
            this._lstLineasAsientoCuentasPorcentajeRetenciones.Clear();
            // Keeps lines with a contra-account other than blank or "0" and an IRPF key other than
            // "0", "00" or "". Example: lines for account 4751 at 15 and at 7 give two entries,
            // while two lines at 15 give one.
            IEnumerable<LineaAsiento> llstCuentasAsiento =
                (from cuentasAsiento in this._oImportacionXDiario._Asientos.AsEnumerable().OrderBy(cuentasAsiento => cuentasAsiento._ContraPartidaIVA)
                 where !string.IsNullOrWhiteSpace(cuentasAsiento._ContraPartidaIVA) && cuentasAsiento._ContraPartidaIVA != "0"
                 && cuentasAsiento._ClaveIRPF != "0" && cuentasAsiento._ClaveIRPF != "00" && cuentasAsiento._ClaveIRPF != ""
                 group cuentasAsiento by new { cuentasAsiento._Cuenta, cuentasAsiento._PorcenIVA } into agrucuentaAsiento
                 select
                     new LineaAsiento
                     {
                         _Cuenta = agrucuentaAsiento.Key._Cuenta,
                         _PorcenIVA = agrucuentaAsiento.Key._PorcenIVA
                     });
            if (llstCuentasAsiento != null && llstCuentasAsiento.Count() > 0)
                this._lstLineasAsientoCuentasPorcentajeRetenciones.AddRange(llstCuentasAsiento.ToList());
            llstCuentasAsiento = null;
        }
        /// <summary>
        /// Counts the grouped entries whose account equals the type's repercussed or supported
        /// account, skipping blank account fields.
        /// </summary>
        private string DescripcionPorcentajeRetencion(IGestionTipoRetencion toIGestionTipoRetencion, ref decimal tnPorcen)
        {
            var llstCuentas = this._lstLineasAsientoCuentasPorcentajeRetenciones.AsEnumerable()
                            .Where(ret => (!string.IsNullOrWhiteSpace(toIGestionTipoRetencion._CTA_RE_REP) && ret._Cuenta == toIGestionTipoRetencion._CTA_RE_REP)
                                || (!string.IsNullOrWhiteSpace(toIGestionTipoRetencion._CTA_RE_SOP) && ret._Cuenta == toIGestionTipoRetencion._CTA_RE_SOP)).ToList();
            // Example: a type on account 4751 with grouped entries (4751,15) and (4751,7) gets the
            // fixed variable name and percentage 0. With a single match or none, it keeps its own
            // name and _Retencion.
            var lcReturn = llstCuentas.Count() > 1 ? "IRPF PORCENTAJE VARIABLE" : toIGestionTipoRetencion._Nombre;
            tnPorcen = llstCuentas.Count() > 1 ? 0 : toIGestionTipoRetencion._Retencion;
            return lcReturn;
        }
        /// <summary>
        /// Accepts a type on the same repercussed account when its rate equals the line's
        /// _PorcenIRPF or it applies a percentage; the first match wins.
        /// </summary>
        private IGestionTipoRetencion BuscarCuenta_RetencionRepercutida(ILineaCuenta toILineaCuenta)
        {
            IGestionTipoRetencion loReturn = null;
            List<IGestionTipoRetencion> llsTiposRetenciones = new List<IGestionTipoRetencion>();
            string lcCuenta = this.BuscarCuentaEquivalente_Retencion(toILineaCuenta);
            llsTiposRetenciones = (from t in this._lstTiposRetencion.AsEnumerable()
                                   where t._CTA_RE_REP == lcCuenta && (t._Retencion == toILineaCuenta._PorcenIRPF || t._ApliPorcen)
                                   select t).ToList();
            // With no match, the account is recorded under the key "CTA_RE_REP", which is the same
            // key BuscarTipoRetencionCuentas later reads to fill the new entry.
            if (llsTiposRetenciones != null && llsTiposRetenciones.Count > 0)
                loReturn = llsTiposRetenciones.First();
            else
                this._TipoAsignarCuenta("CTA_RE_REP", lcCuenta);

            return loReturn;
        }
        /// <summary>
        /// Same as the repercussed lookup, but on the supported account, and a miss records the
        /// account under "CTA_RE_SOP".
        /// </summary>
        private IGestionTipoRetencion BuscarCuenta_RetencionSoportada(ILineaCuenta toILineaCuenta)
        {
            IGestionTipoRetencion loReturn = null;
            List<IGestionTipoRetencion> llsTiposRetenciones = new List<IGestionTipoRetencion>();
            string lcCuenta = this.BuscarCuentaEquivalente_Retencion(toILineaCuenta);
            llsTiposRetenciones = (from t in this._lstTiposRetencion.AsEnumerable()
                                   where t._CTA_RE_SOP == lcCuenta && (t._Retencion == toILineaCuenta._PorcenIRPF || t._ApliPorcen)
                                   select t).ToList();
            if (llsTiposRetenciones != null && llsTiposRetenciones.Count > 0)
                loReturn = llsTiposRetenciones.First();
            else
                this._TipoAsignarCuenta("CTA_RE_SOP", lcCuenta);
            return loReturn;
        }
        /// <summary>
        /// As written, the result is the line's own _Codigo.
        /// </summary>
        private string BuscarCuentaEquivalente_Retencion(ILineaCuenta toILineaCuenta)
        {
            string lcReturn;
            string lcCuenta = "";
            if (string.IsNullOrWhiteSpace(lcCuenta))
                lcReturn = toILineaCuenta._Codigo;
            else
                lcReturn = lcCuenta;
            return lcReturn;
        }
        /// <summary>
        /// The dictionary is cleared before the lookups so that the account values read at the end
        /// come only from this line.
        /// </summary>
        private void BuscarTipoRetencionCuentas(ILineaCuenta toILineaCuenta)
        {
            IGestionTipoRetencion loIGestionTipoRetencion = null;
            bool lbSoportada = false;
            bool lbRepercutida = false;
            string lcCuenta = this.BuscarCuentaEquivalente_Retencion(toILineaCuenta);
            this._ClearDiccionarioCuentas();
            // The repercussed prefix is tried first; the supported lookup runs only when that
            // found nothing.
            lbRepercutida = lcCuenta.StartsWith(this._cDigitosRetRep);
            if (lbRepercutida)
                loIGestionTipoRetencion = this.BuscarCuenta_RetencionRepercutida(toILineaCuenta);
            // An account matching only a pending-VAT prefix sets neither flag, so it adds nothing.
            lbSoportada = loIGestionTipoRetencion == null && lcCuenta.StartsWith(this._cDigitosRetSop);
            if (lbSoportada)
                loIGestionTipoRetencion = this.BuscarCuenta_RetencionSoportada(toILineaCuenta);
            // Example: an unmatched repercussed account at 15 adds an entry with an empty code, a
            // name built from _Porcentaje(15) and _Retencion 15.
            if (loIGestionTipoRetencion == null && (lbSoportada || lbRepercutida))
                this._lstTiposRetencion.Add(new GestionTipoRetencionBase()
                {
                    _Codigo = "",
                    _Nombre = this.TipoRetencionDescripcion(toILineaCuenta),
                    _Retencion = toILineaCuenta._PorcenIRPF,
                    _CTA_RE_REP = this._ValorCuentaDiccionarioBusqueda("CTA_RE_REP"),
                    _CTA_RE_SOP = this._ValorCuentaDiccionarioBusqueda("CTA_RE_SOP"),
                    _G_Contri = this.CodigoGrupoContribuyentes(toILineaCuenta),
                    _Guid = this.GuidTipoRetencion(toILineaCuenta)
                });
        }
        private string GuidTipoRetencion(ILineaCuenta toLineaCuenta)
        {
            string lcReturn = string.Empty;
            return lcReturn;
        }
        /// <summary>
        /// Maps the trimmed key: "2" or "3" give "05", "4", "6" or "8" give "02", and any other key
        /// gives an empty string. _Importar passes only accounts that passed ValidClaveIRPF, so the
        /// key is not null here.
        /// </summary>
        private string CodigoGrupoContribuyentes(ILineaCuenta toLineaCuenta)
        {
            string lcReturn = string.Empty;
            switch (toLineaCuenta._ClaveIRPF.Trim())
            {
                case "2":
                case "3":
                    lcReturn = "05";
                    break;
                case "4":
                case "6":
                case "8":
                    lcReturn = "02";
                    break;
                default:
                    break;
            }
            return lcReturn;
        }
        /// <summary>
        /// The percentage text comes from _Porcentaje, and the result has the form "IRPF {text}%".
        /// </summary>
        private string TipoRetencionDescripcion(ILineaCuenta toLineaCuenta)
        {
            var lcPorcentaje = this._Porcentaje(toLineaCuenta._PorcenIRPF);
            StringBuilder loReturn = new StringBuilder();
            loReturn.AppendFormat("IRPF {0}%", lcPorcentaje);
            return loReturn.ToString();
        }
        /// <summary>
        /// The base review runs first; then the account-file equivalences for the subaccount
        /// structure are loaded before any are requested.
        /// </summary>
        protected internal override void _RevisarCuentasEquivalentes()
        {
            base._RevisarCuentasEquivalentes();
            this._oEquivalenciaCuentas._Load((int)TipoFichero.Cuentas, (int)TipoFicheroEstructura.SubcuentasCPlus);
            // Entry lines are used only when the account list is empty. In both cases, lines whose
            // code starts with the supported prefix are skipped.
            if (this._oImportacionXDiario._Cuentas.Count > 0)
            {
                this._oImportacionXDiario._Cuentas.AsEnumerable().Where(cuen => !string.IsNullOrWhiteSpace(cuen._ClaveIRPF)
                         && cuen._ClaveIRPF != "0" && cuen._ClaveIRPF != "00"
                         && !cuen._Codigo.StartsWith(this._cDigitosRetSop)).ToList().ForEach(cuen =>
                         {
                             this._CuentaEquivalente(cuen._Codigo, this._cRetRep, _cDigitosRetRep, (int)TipoFicheroEstructura.SubcuentasCPlus, false);
                         });
            }
            else if (this._oImportacionXDiario._Asientos.Count > 0)
            {
                this._oImportacionXDiario._Asientos.AsEnumerable().Where(asi => !string.IsNullOrWhiteSpace(asi._ClaveIRPF) && asi._ClaveIRPF != "0" && asi._ClaveIRPF != "00"
                         && !asi._Cuenta.StartsWith(this._cDigitosRetSop)).ToList().ForEach(asi =>
                         {
                             this._CuentaEquivalente(asi._Cuenta, this._cRetRep, _cDigitosRetRep, (int)TipoFicheroEstructura.SubcuentasCPlus, false);
                         });
            }
            // Runs after the equivalences have been requested, whichever source was used.
            this._ImportarCuentas();
        }
        /// <summary>
        /// Returns true when no loaded or pending type has the given code, and false once one has
        /// it.
        /// </summary>
        protected override bool ExisteTipoCodigo(string tcCodigo)
        {
            bool lbReturn = false;
            lbReturn = (from tip in this._lstTiposRetencion.AsEnumerable() where tip._Codigo == tcCodigo select tip).ToList().Count == 0;
            return lbReturn;
        }
        #endregion
    }
}
