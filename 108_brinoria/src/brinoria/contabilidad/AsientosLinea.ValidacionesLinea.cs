/*
 * Validates and classifies one accounting-entry line, and keeps its sibling lines in the same
 * entry in step. The validation methods report failure through the parent entry's _Mensaje_Error
 * and return true only when that message is blank. Account classification first asks
 * CONTABILIDAD._Tipo_Cuenta for a type, then confirms IVA or retention types against the line's
 * tax data or a lookup, caching retention answers on the entry. Other helpers build invoice links,
 * check analytic level totals and detect community-supplier IVA, all reading the line's _oAsiento,
 * so that parent must be set before they run.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using brinoria.interficies;
using brinoria.@global;
using brinoria.clientes;
using brinoriadbDB = brinoria.db.DB;
using brinoria.ewbase;
using brinoria.functions;
using brinoria.db;
using Diccionarios = brinoria.@global.Diccionarios;

namespace brinoria.contabilidad
{
    public partial class AsientosLinea : IAsientosLinea, IDivisaOperable
    {
        #region "MÉTODOS PRIVADOS"

        #region "Validar Modificaciones de asiento"
        /// <summary>
        /// Runs the rounding check first and stops if it fails; otherwise it checks that the
        /// account and definition are not blank. The result is true only when no check has left a
        /// message in _oAsiento._Mensaje_Error.
        /// </summary>
        private bool ValidacionesLinea()
        {
            // The result depends only on whether this message is blank, so any text left from an
            // earlier validation would make this one fail.
            _oAsiento._Mensaje_Error = "";

            // comprobar limites de importe debe haber          
            if (!_ValidarImporteDebeHaber())
            {
                return false;
            }
            // Same gate as in _ValidarImporteDebeHaber: in business-entry mode, entries whose
            // origin is not Negocio skip these checks and pass.
            if ((!_lEsTipoEntradaAsientosNegocio) || (_oAsiento._OrigenAsiento == eTipoOrigenAsiento.Negocio))
            {
                if (string.IsNullOrWhiteSpace(_Cuenta))
                    _oAsiento._Mensaje_Error = "La cuenta entrada no existe";
                // When both fields are blank, this assignment overwrites the account message, so
                // only the definition error is reported.
                if (string.IsNullOrWhiteSpace(_Definicion))
                    _oAsiento._Mensaje_Error = "No se puede dejar la definición vacia";
            }

            return string.IsNullOrWhiteSpace(_oAsiento._Mensaje_Error);
        }
        #endregion

        #region "Tipo Cuenta Retención"
        /// <summary>
        /// Returns toTipoIva when a row in tipo_ret uses tcCuenta as its retention account, and
        /// Defecto otherwise. Answers are cached per account on the entry, so each account is
        /// queried at most once per entry. The cache key is only the account, so a later call for
        /// the same account with a different toTipoIva gets the first cached answer.
        /// </summary>
        private eTipoCuenta ExisteCuentaTipoRetencion(eTipoCuenta toTipoIva, string tcCuenta)
        {
            eTipoCuenta leTipo = eTipoCuenta.Defecto;
            if (_oAsiento != null && _oAsiento._loTipoCuenta.ContainsKey(tcCuenta))
            {
                // Cache hit: the stored type may be Defecto, which records an earlier lookup that
                // found no match.
                leTipo = _oAsiento._loTipoCuenta[tcCuenta];
            }
            else
            {
                DataTable loCursor = new DataTable();
                string lcSql = "Select codigo, nombre from " + brinoriadbDB.SQLDatabase(DataBase(), "tipo_ret") + " "
                             + "where ";
                // RetencionSoportada searches the supported-retention column; any other type
                // searches the repercussed one.
                if (toTipoIva == eTipoCuenta.RetencionSoportada)
                    lcSql += " cta_re_sop = " + brinoriadbDB.SQLString(tcCuenta) + " ";
                else
                    lcSql += " cta_re_rep = " + brinoriadbDB.SQLString(tcCuenta) + " ";

                // Any matching row is enough. A failed query is treated the same as no rows and
                // yields Defecto.
                if (brinoriadbDB.SQLExec(lcSql, ref loCursor) && loCursor.Rows.Count > 0)
                {
                    leTipo = toTipoIva;
                }

                // Negative results are cached as well, so an account that is not a retention
                // account does not trigger the query again. Without a parent entry nothing is
                // cached.
                if (_oAsiento != null)
                    _oAsiento._loTipoCuenta.Add(tcCuenta, leTipo);
                FUNCTIONS._DisposeDatatable(ref loCursor);
            }
            return leTipo;
        }
        #endregion

        #region "Referencias al asiento"
        /// <summary>
        /// Offers to copy a changed reference to the other lines of the entry that still hold the
        /// old one. It asks only when both flags are set, and it clears _lPreguntarPorReferencia
        /// afterwards so the question is not repeated for the same edit.
        /// </summary>
        private void ActualizarReferenciaLineasAsiento(string tcReferenciaOld, string tcReferenciaNew)
        {
            if (!_lCambioAutomaticoReferencia) return;
            if (!_lPreguntarPorReferencia) return;

            // This comparison is case-sensitive, so a change of case alone still reaches the
            // prompt. The match against other lines below ignores case.
            if (tcReferenciaOld.Trim() != tcReferenciaNew.Trim())
            {
                // Excludes the current line by its _Linea number. Other lines match on their
                // trimmed, lower-cased reference, so a stored "F-12 " matches an old value of
                // "f-12".
                var loLineasConRef = _oAsiento._Lineas.Where(l => l._Linea != _Linea && l._Referencia.ToLower().Trim() == tcReferenciaOld.ToLower().Trim());

                if (loLineasConRef != null && loLineasConRef.Count() > 0)
                {
                    string lcMensaje = "actualizar la referencia '" + tcReferenciaNew + "'";
                    string lcAux = "con el valor '" + tcReferenciaOld.Trim() + "'";

                    //Cuando la línea original o la nueva no tenían valor, hay que indicarlo de forma distinta en el mensaje
                    if (string.IsNullOrWhiteSpace(tcReferenciaNew))
                        lcMensaje = "vaciar la referencia";
                    // Example: going from blank to "F-13" asks whether to update the reference
                    // 'F-13' on all lines with an empty reference.
                    if (string.IsNullOrWhiteSpace(tcReferenciaOld))
                        lcAux = "vacía";

                    if (_MessageBox("¿Desea " + lcMensaje + " en todas las líneas del asiento que tienen una referencia " + lcAux + "?",
                                        MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1,
                                        System.Windows.Forms.DialogResult.Yes) == System.Windows.Forms.DialogResult.Yes)
                    {
                        // ToList materialises the matches before any assignment, so changing
                        // _Referencia does not alter the filter during the loop. The new value is
                        // stored untrimmed.
                        loLineasConRef.ToList().ForEach(l => l._Referencia = tcReferenciaNew);
                    }

                }
                loLineasConRef = null;
            }

            // Reached whenever the guards pass, whether or not any line matched or the user
            // refused.
            _lPreguntarPorReferencia = false;
        }
        /// <summary>
        /// Works like the reference update, but applies to the line definition (concept).
        /// </summary>
        private void ActualizarConceptoLineasAsiento(string tcConceptoOld, string tcConceptoNew)
        {
            if (!_lCambioAutomaticoConcepto) return;
            if (!_lPreguntarPorConcepto) return;

            // Unlike references, a blank new concept never spreads, so clearing a line's concept
            // does not clear the others.
            if (!string.IsNullOrWhiteSpace(tcConceptoNew) && tcConceptoOld.Trim() != tcConceptoNew.Trim())
            {
                var loLineasConRef = _oAsiento._Lineas.Where(l => l._Linea != _Linea && l._Definicion.ToLower().Trim() == tcConceptoOld.ToLower().Trim());

                if (loLineasConRef != null && loLineasConRef.Count() > 0)
                {
                    string lcMensaje = "el mismo concepto de la línea actual";
                    if (string.IsNullOrWhiteSpace(tcConceptoOld))
                        lcMensaje = "el concepto vacío";
                    if (_MessageBox("¿Desea reemplazar el concepto de las líneas que tienen " + lcMensaje + "?", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question, System.Windows.Forms.MessageBoxDefaultButton.Button1,
                                        System.Windows.Forms.DialogResult.Yes) == System.Windows.Forms.DialogResult.Yes)
                    {
                        loLineasConRef.ToList().ForEach(l => l._Definicion = tcConceptoNew);
                    }
                }
                loLineasConRef = null;
            }
            _lPreguntarPorConcepto = false;
        }
        #endregion
        #endregion

        #region "MÉTODOS PROTEGIDOS"
        /// <summary>
        /// True only after _CopiaLinea has stored a snapshot that holds a non-blank "_Asi" value. A
        /// line that was never copied, or whose copy lacks that key, counts as not yet in the
        /// database.
        /// </summary>
        protected internal bool _ExisteLineaAsientoBD()
        {
            return (_dicLineaCopia != null && _dicLineaCopia.ContainsKey("_Asi") && !string.IsNullOrWhiteSpace(Convert.ToString(_dicLineaCopia["_Asi"])));
        }

        /// <summary>
        /// Picks the counterpart account for the line. For a customer it tries the IVA/retention
        /// account, then the line's customer account, and then the supplier account when
        /// tlProveedor is set. For a supplier it tries _Proveedor, then the IVA/retention account,
        /// then the line's supplier account. Each path ends by blanking an account of the wrong
        /// kind.
        /// </summary>
        protected internal string _CuentaClienteProveedor(bool tlCliente, bool tlProveedor)
        {
            string lcCuenta = String.Empty;

            if (tlCliente)
            {
                // Cliente contado IVA o retención
                lcCuenta = _oAsiento._CuentaIvaRetencion(this);
                // Cuenta en la definición de la línea, cuenta entrada o la del cliente de la línea
                if (string.IsNullOrWhiteSpace(lcCuenta))
                {
                    lcCuenta = _oAsiento._Cuenta_Cliente(_Linea);
                    // The supplier fallback is used only when the caller also accepts suppliers.
                    if (tlProveedor && string.IsNullOrWhiteSpace(lcCuenta))
                    {
                        lcCuenta = _oAsiento._Cuenta_Proveedor(_Linea);
                    }
                }
                // Si la cuenta seleccionada no es cliente la borramos
                if (!string.IsNullOrWhiteSpace(lcCuenta) && !tlProveedor && !_oAsiento._EsCliente(lcCuenta))
                {
                    lcCuenta = "";
                }
            }
            else
            {
                // Proveedor factura
                lcCuenta = _Proveedor;
                // Proveedor contado IVA o retención
                if (string.IsNullOrWhiteSpace(lcCuenta))
                {
                    lcCuenta = _oAsiento._CuentaIvaRetencion(this);
                    // Cuenta en la definición de la línea, cuenta entrada o la del proveedor de la línea
                    if (string.IsNullOrWhiteSpace(lcCuenta))
                    {
                        lcCuenta = _oAsiento._Cuenta_Proveedor(_Linea);
                    }
                }
                // Si la cuenta seleccionada no es proveedor la borramos
                if (!string.IsNullOrWhiteSpace(lcCuenta) && !tlCliente && _oAsiento._EsCliente(lcCuenta))
                {
                    lcCuenta = "";
                }
            }
            return lcCuenta;
        }

        /// <summary>
        /// False for a blank plan name or for a plan with no analytic data on this line.
        /// </summary>
        protected internal bool _ExisteNivelAnaliticoAsiento(string tcPlan)
        {
            if (string.IsNullOrWhiteSpace(tcPlan))
            {
                return false;
            }
            else
            {
                return (_DatosNivelesAnaliticos.Count > 0) && _DatosNivelesAnaliticos.ContainsKey(tcPlan);
            }
        }

        /// <summary>
        /// The IVA step always runs. The retention step runs only when the line's type is a
        /// retention type after it, and it recomputes the type from the account on its own.
        /// </summary>
        protected internal void _TipoCuentaLinea(string tcCuenta = "")
        {
            _TipoCuentaIVA(tcCuenta);
            if (_TipoLinea == eTipoCuenta.RetencionRepercutida || _TipoLinea == eTipoCuenta.RetencionSoportada)
                _TipoCuentaRetencion(tcCuenta);
        }

        /// <summary>
        /// A blank argument falls back to the line's own account, and a line with no account
        /// becomes Defecto. IVA and recargo types are then confirmed: against a lookup when the
        /// line has no IVA type, or against the accounts configured on that type.
        /// </summary>
        protected internal void _TipoCuentaIVA(string tcCuenta = "")
        {
            if (string.IsNullOrWhiteSpace(tcCuenta))
                tcCuenta = _Cuenta;
            if (string.IsNullOrWhiteSpace(tcCuenta))
            {
                _eTipoLinea = eTipoCuenta.Defecto;
                return;
            }

            // Base classification of the account. The checks below may replace it.
            _eTipoLinea = CONTABILIDAD._Tipo_Cuenta(tcCuenta);

            // La línea actual o de factura es un IVA
            if (_TipoLinea == eTipoCuenta.IVARepercutido || _TipoLinea == eTipoCuenta.IVASoportado || _TipoLinea == eTipoCuenta.RecargoRepercutido || _TipoLinea == eTipoCuenta.RecargoSoportado)
            {
                // Si es de antes /después del fix de facturas no hay tipo iva en el _Cif, ahí tenemos que comprobarlo antes
                if (!_EsIva || string.IsNullOrWhiteSpace(_DatosIva._TipoIva))
                {
                    // Without IVA data or an IVA type code there are no configured accounts to
                    // compare, so the lookup decides.
                    _eTipoLinea = ExisteCuentaTipoIva(_TipoLinea, tcCuenta, true);
                }
                else
                {
                    // Si la línea es de venta pero no tiene ninguna cuenta que usemos con el tipo de IVA puesto en el _cif 
                    // tenemos que buscar la que corresponda con el tipo del CIF
                    if (_TipoLinea == eTipoCuenta.IVARepercutido && !((AsientosDatosIva)_DatosIva)._oTipoIva._Cta_IVA_Rep.StartsWith(tcCuenta) && !((AsientosDatosIva)_DatosIva)._oTipoIva._Cta_REC_Rep.StartsWith(tcCuenta) && !((AsientosDatosIva)_DatosIva)._oTipoIva._Pendevrep.StartsWith(tcCuenta) && !((AsientosDatosIva)_DatosIva)._oTipoIva._Recrepcdev.StartsWith(tcCuenta))
                    {
                        _eTipoLinea = ExisteCuentaTipoIva(_TipoLinea, tcCuenta, true);
                    }
                    // Si la línea es de compra pero no tiene ninguna cuenta que usemos con el tipo de IVA puesto en el _cif 
                    // tenemos que buscar la que corresponda con el tipo del CIF
                    if (_TipoLinea == eTipoCuenta.IVASoportado && !((AsientosDatosIva)_DatosIva)._oTipoIva._Cta_IVA_Sop.StartsWith(tcCuenta) && !((AsientosDatosIva)_DatosIva)._oTipoIva._Cta_REC_Sop.StartsWith(tcCuenta) && !((AsientosDatosIva)_DatosIva)._oTipoIva._Pendedsop.StartsWith(tcCuenta) && !((AsientosDatosIva)_DatosIva)._oTipoIva._Recsopcdev.StartsWith(tcCuenta))
                    {
                        _eTipoLinea = ExisteCuentaTipoIva(_TipoLinea, tcCuenta, true);
                    }
                }
            }
        }

        /// <summary>
        /// Mirrors _TipoCuentaIVA for retentions, using the single supported or repercussed account
        /// of the line's retention type and the cached tipo_ret lookup.
        /// </summary>
        protected internal void _TipoCuentaRetencion(string tcCuenta = "")
        {
            if (string.IsNullOrWhiteSpace(tcCuenta))
                tcCuenta = _Cuenta;
            if (string.IsNullOrWhiteSpace(tcCuenta))
            {
                _eTipoLinea = eTipoCuenta.Defecto;
                return;
            }

            _eTipoLinea = CONTABILIDAD._Tipo_Cuenta(tcCuenta);

            // La línea actual o de factura es una retención
            if (_TipoLinea == eTipoCuenta.RetencionRepercutida || _TipoLinea == eTipoCuenta.RetencionSoportada)
            {
                // Si es de antes /después del fix de facturas no hay tipo retencion en el _Cif, ahí tenemos que comprobarlo antes
                if (!_EsRetencion || string.IsNullOrWhiteSpace(_DatosRetencion._CodigoRetencion))
                {
                    _eTipoLinea = ExisteCuentaTipoRetencion(_TipoLinea, tcCuenta);
                }
                else
                {
                    // Only the configured account matching the line's side is compared. The lookup
                    // runs when that account does not begin with the line account.
                    if (_TipoLinea == eTipoCuenta.RetencionSoportada && !((AsientosDatosRetencion)_DatosRetencion)._oTipoRetencion._CTA_RE_SOP.StartsWith(tcCuenta))
                    {
                        _eTipoLinea = ExisteCuentaTipoRetencion(_TipoLinea, tcCuenta);
                    }
                    if (_TipoLinea == eTipoCuenta.RetencionRepercutida && !((AsientosDatosRetencion)_DatosRetencion)._oTipoRetencion._CTA_RE_REP.StartsWith(tcCuenta))
                    {
                        _eTipoLinea = ExisteCuentaTipoRetencion(_TipoLinea, tcCuenta);
                    }
                }
            }
        }

        /// <summary>
        /// Takes a snapshot of the line. _ExisteLineaAsientoBD later reads this snapshot.
        /// </summary>
        protected internal void _CopiaLinea()
        {
            _dicLineaCopia = DiccionarioLinea();

            // IVA and retention data are copied as alternatives, with IVA taking precedence.
            // Exempt-IVA data is copied independently of both.
            if (_EsIva && _DatosIva != null)
            {
                ((AsientosDatosIva)_DatosIva)._CopiaLinea();
            }
            else if (_EsRetencion && _DatosRetencion != null)
            {
                ((AsientosDatosRetencion)_DatosRetencion)._CopiaLinea();
            }
            if (_EsIvaExento && _DatosIvaExento != null)
            {
                ((AsientosDatosIvaExento)_DatosIvaExento)._CopiaLinea();
            }
        }

        #region "Validar Modificaciones de asiento"
        /// <summary>
        /// Comprueba que el importe está bien redondeado a los decimales de la moneda de la empresa
        /// </summary>
        /// <returns>true o false</returns>
        protected internal bool _ValidarImporteDebeHaber()
        {
            // Cleared here as well because this method is also called on its own, not only from
            // ValidacionesLinea.
            _oAsiento._Mensaje_Error = "";

            if ((!_lEsTipoEntradaAsientosNegocio) || (_oAsiento._OrigenAsiento == eTipoOrigenAsiento.Negocio))
            {
                // A line carries its amount in either debe or haber. When debe is zero the haber
                // amount is checked, and the message names the side used.
                decimal lcImporteBaseOrigen = (_Debe == decimal.Zero ? _Haber : _Debe);

                // compruebo que no tenga mas decimales de los que tiene asignado la moneda local de la empresa
                if (lcImporteBaseOrigen - FUNCTIONS._Round(lcImporteBaseOrigen, Convert.ToInt32(EW_GLOBAL._GetVariable("wn_decimales"))) != 0.0M)
                {
                    _oAsiento._Mensaje_Error = "El importe del " + (_Debe == decimal.Zero ? "haber" : "debe") + " de la cuenta " + _Cuenta + " no está redondeado a los decimales de la moneda de la empresa.";
                }

                // The currency amounts are checked only for multi-currency entries not flagged
                // _ConDistintaDivisa, using the decimals of the entry's currency.
                if (_oAsiento._Multidivisa && !_oAsiento._ConDistintaDivisa)
                {
                    decimal lcImporteCambioOrigen = (_DebeDiv == decimal.Zero ? _HaberDiv : _DebeDiv);
                    // compruebo que no tenga mas decimales de los que tiene asignado la moneda de la divisa de la empresa
                    if (lcImporteCambioOrigen - FUNCTIONS._Round(lcImporteCambioOrigen, _oAsiento._oDivisa._Decimales) != 0.0M)
                    {
                        // Appended after a blank line so that a local-amount error and a currency
                        // error can both be reported.
                        _oAsiento._Mensaje_Error += (!string.IsNullOrWhiteSpace(_oAsiento._Mensaje_Error) ? Environment.NewLine + Environment.NewLine : "") +
                        "El importe del " + (_DebeDiv == decimal.Zero ? "haber" : "debe") + " (" + _oAsiento._oDivisa._Abrev + ") de la cuenta " + _Cuenta + " no está redondeado a los decimales de la moneda " + _oAsiento._oDivisa._Nombre.Trim() + ".";
                    }
                }
            }


            return string.IsNullOrWhiteSpace(_oAsiento._Mensaje_Error);
        }
        #endregion

        #region "Niveles analíticos"
        /// <summary>
        /// Returns an empty string when the level-2 analytic amounts of this line add up to their
        /// level-1 amounts. Otherwise it returns a headed list with one paragraph per mismatching
        /// level-1 account.
        /// </summary>
        protected internal string _RevisarImporteNivelesAnaliticos(string tcPlanContable)
        {
            string lcRetorno = "";

            ewMascara toMascara = new ewMascara(Diccionarios.KeyDiccionarioMascara.wc_total);
            ewMascara toMascaraDiv = new ewMascara(Convert.ToString(_oAsiento._oDivisa._Campo("TOTAL")));

            // Currency symbols appear in the messages only for multi-currency entries.
            string lcAuxMostrarMoneda = !_oAsiento._Multidivisa ? "" : "(" + EW_GLOBAL._Moneda._ObtenerSimboloDivisa() + ")";
            string lcAuxMostrarMonedaDiv = _oAsiento._Multidivisa ? " (" + _oAsiento._oDivisa._ObtenerSimboloDivisa() + ")" : "";

            if (_ExisteNivelAnaliticoAsiento(tcPlanContable))
            {
                // Distinct (level-1 account, amount, currency amount) triples from rows flagged
                // _PrimeraSecundaria, taken across all lines of the plan. A level-1 account that
                // appears with two different amounts is checked twice against the same sum.
                var datosPrimerNivel = _DatosNivelesAnaliticos[tcPlanContable].Where(lin => lin._PrimeraSecundaria)
                                                                                .Select(plancont => new
                                                                                {
                                                                                    cuentaNA1 = plancont._CuentaNA1,
                                                                                    ImporteNA1 = plancont._ImporteNA1,
                                                                                    ImporteDivNA1 = plancont._ImporteDivNA1
                                                                                })
                                                                                .GroupBy(g => new { g.cuentaNA1, g.ImporteNA1, g.ImporteDivNA1 })
                                                                                .Select(g => new { g.Key.cuentaNA1, g.Key.ImporteNA1, g.Key.ImporteDivNA1 });

                foreach (var loNivel1 in datosPrimerNivel)
                {

                    // Sums level 2 only over this line's rows under the level-1 account. For
                    // example, level-1 "A" at 100 with level-2 rows of 60 and 30 sums to 90 and is
                    // reported.
                    decimal ldSumaImporteNA2 = _DatosNivelesAnaliticos[tcPlanContable]
                                        .Where(lin => lin._CuentaNA1 == loNivel1.cuentaNA1 && lin._Linea == this._Linea)
                                        .Sum(lin => lin._ImporteNA2);
                    decimal ldSumaImporteDivNA2 = _DatosNivelesAnaliticos[tcPlanContable]
                                                        .Where(lin => lin._CuentaNA1 == loNivel1.cuentaNA1 && lin._Linea == this._Linea)
                                                        .Sum(lin => lin._ImporteDivNA2);

                    // A local-amount mismatch reports local figures, and also currency figures
                    // when those differ too in a multi-currency entry.
                    if (ldSumaImporteNA2 != loNivel1.ImporteNA1)
                    {
                        lcRetorno += (!string.IsNullOrWhiteSpace(lcRetorno) ? Environment.NewLine + Environment.NewLine : "") +
                                        "(Cuenta '" + _Cuenta + "' Plan '" + tcPlanContable + "' Nivel Analítico 1 '" + loNivel1.cuentaNA1 + "' Importe " + loNivel1.ImporteNA1.ToString(toMascara._Mascara_Net) + lcAuxMostrarMoneda +
                                        (_oAsiento._Multidivisa && ldSumaImporteDivNA2 != loNivel1.ImporteDivNA1 ? " y " + loNivel1.ImporteDivNA1.ToString(toMascara._Mascara_Net) + lcAuxMostrarMonedaDiv : "") +
                                        ", Suma Niveles Analíticos nivel 2 de '" + loNivel1.cuentaNA1 + "' Importe " + ldSumaImporteNA2.ToString(toMascara._Mascara_Net) + lcAuxMostrarMoneda +
                                        (_oAsiento._Multidivisa && ldSumaImporteDivNA2 != loNivel1.ImporteDivNA1 ? " y " + ldSumaImporteDivNA2.ToString(toMascaraDiv._Mascara_Net) + lcAuxMostrarMonedaDiv : "") +
                                        ")";
                    }
                    else if (_oAsiento._Multidivisa && ldSumaImporteDivNA2 != loNivel1.ImporteDivNA1)
                    {
                        lcRetorno += (!string.IsNullOrWhiteSpace(lcRetorno) ? Environment.NewLine + Environment.NewLine : "") +
                                "(Cuenta '" + _Cuenta + "' Plan '" + tcPlanContable + "' Nivel Analítico 1 '" + loNivel1.cuentaNA1 + "' Importe " + loNivel1.ImporteDivNA1.ToString(toMascaraDiv._Mascara_Net) + lcAuxMostrarMonedaDiv +
                                ", Suma Niveles Analíticos nivel 2 de '" + loNivel1.cuentaNA1 + "' Importe " + ldSumaImporteDivNA2.ToString(toMascaraDiv._Mascara_Net) + lcAuxMostrarMonedaDiv +
                                ")";
                    }
                }
            }


            // The header is added once, only when there is at least one mismatch.
            if (!string.IsNullOrWhiteSpace(lcRetorno))
                lcRetorno = "La suma de los importes de cuentas analíticas de nivel 2 no coincide con el importe de su cuenta analítica respectiva de nivel 1:" + Environment.NewLine + Environment.NewLine + lcRetorno;

            return lcRetorno;
        }
        #endregion

        #region "Ay2"
        /// <summary>
        /// Obtiene la relación con la factura
        /// </summary>
        /// <param name="toInf">objeto interficie relación factura</param>
        protected internal void _CuentaFacturaLinea(ref IAsientosBaseDatosIva toInf)
        {
            // Fills toInf with the invoice relation of an IVA, retention or exempt-IVA line. The
            // caller's reference is set to null when the line has no account or invoice to link.
            string lcCuenta = string.Empty;
            string lcNombre = string.Empty;
            int lnOrden = 0;
            string lcNombreCliProv = string.Empty;
            string lcCif = string.Empty;
            // The caller's object is marked "D" before the early return below, so a line without
            // tax data returns it marked "D" and otherwise unchanged.
            if (toInf != null)
                toInf._Tipo = "D";

            if ((_oDatosIVA == null) && (_oDatosRetencion == null) && (_oDatosIvaExento == null)) return;

            if (toInf == null)
                toInf = new AsientosBaseDatosIva();

            // Si es una cuenta de IVA Repercutido o de IVA Soportado / Recargo Soportado
            if (((_TipoLinea == eTipoCuenta.IVARepercutido && _oAsiento._eTipoAsiento == eTipoAsiento.AsientoFacturaVenta) || _TipoLinea == eTipoCuenta.IVASoportado) && (_oDatosIVA != null))
            {
                lcCuenta = _oDatosIVA._Cuenta;
                lnOrden = _oDatosIVA._Orden;

                if (_TipoLinea == eTipoCuenta.IVARepercutido)
                    lcNombre = _oDatosIVA._oCliente._Nombre;
                else
                    lcNombre = _oDatosIVA._oProveedor._Nombre;

                lcNombreCliProv = _oDatosIVA._Nombre;
                lcCif = _oDatosIVA._Cif;
            }
            // Si es una cuenta de Retención soportada/repercutida
            else if (((_TipoLinea == eTipoCuenta.RetencionSoportada && _oAsiento._eTipoAsiento == eTipoAsiento.AsientoFacturaVenta) || _TipoLinea == eTipoCuenta.RetencionRepercutida) && (_oDatosRetencion != null))
            {
                lcCuenta = _oDatosRetencion._Cuenta;

                if (!string.IsNullOrWhiteSpace(lcCuenta))
                    lcNombre = _oAsiento._NombreCuenta(lcCuenta);
            }
            //Si es una cuenta de IVA Exento
            else if ((_oDatosIvaExento != null))
            {
                lcCuenta = _DatosIvaExento._Cuenta;

                if (!string.IsNullOrWhiteSpace(lcCuenta))
                    lcNombre = _oAsiento._NombreCuenta(lcCuenta);
            }

            // Both an account and the line's invoice are needed for a relation. Otherwise the
            // caller receives null.
            if (string.IsNullOrWhiteSpace(lcCuenta) || string.IsNullOrWhiteSpace(_cFactura))
            {
                toInf = null;
                return;
            }

            toInf._Factura = (_cFactura.Trim());
            toInf._Cuenta = lcCuenta;
            toInf._Orden = lnOrden;
            toInf._NombreCuenta = lcNombre;
            toInf._Nombre = lcNombreCliProv;
            toInf._Cif = lcCif;
            // "V" for sales-invoice entries and "C" for any other entry type.
            toInf._Tipo = (_oAsiento._eTipoAsiento == eTipoAsiento.AsientoFacturaVenta) ? "V" : "C";
        }
        #endregion

        /// <summary>
        /// True when the entry has a supported-IVA line from a community supplier with a code that
        /// belongs to this line's invoice. The invoice is matched by number for supported IVA and
        /// by order for repercussed IVA. Any such line counts when neither key is known.
        /// </summary>
        protected internal bool _Comunitario()
        {
            bool llRetorno = false;

            if (_oAsiento._LineasIVA != null)
            {
                // The line's _Factura acts as the invoice number for supported IVA and as the
                // order number for repercussed IVA. The IVA data's own invoice replaces it when it
                // is not blank.
                string lcFactura = _TipoLinea == eTipoCuenta.IVASoportado ? _Factura : string.Empty;
                string lcOrden = _TipoLinea == eTipoCuenta.IVARepercutido ? _Factura : string.Empty;

                if (_oDatosIVA != null && !string.IsNullOrWhiteSpace(_oDatosIVA._Factura))
                {
                    if (_TipoLinea == eTipoCuenta.IVASoportado)
                    {
                        lcFactura = _oDatosIVA._Factura;
                    }
                    if (_TipoLinea == eTipoCuenta.IVARepercutido)
                    {
                        lcOrden = _oDatosIVA._Factura;
                    }
                }
                // A non-numeric order cannot be compared with _Orden, so it is cleared. For
                // example, "A-5" is dropped and any community-supplier IVA line then counts, while
                // "125" matches only lines whose _Orden is 125.
                if (!lcOrden.__IsNumeric())
                {
                    lcOrden = string.Empty;
                }

                llRetorno = _oAsiento._LineasIVA.AsEnumerable().Where(lin => lin._eTipoIVA == eTipoCuenta.IVASoportado
                                                        && lin._oProveedor != null && !string.IsNullOrWhiteSpace(lin._oProveedor._Codigo)
                                                        && lin._oProveedor._TipoProveedor == brinoria.docscompra.Proveedor.TipoProveedor.Comunitario
                                                        && ((!string.IsNullOrWhiteSpace(lcFactura)) ? lin._Factura == lcFactura : ((!string.IsNullOrWhiteSpace(lcOrden)) ? lin._Orden == Convert.ToInt32(lcOrden) : true)))
                                        .Count() > 0;
            }

            return llRetorno;
        }
        #endregion
    }
}
