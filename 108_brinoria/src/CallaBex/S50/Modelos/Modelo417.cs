/*
 * Specializes Modelo420 for model code "417", adding checks and calculations that depend on the
 * period and on whether the company is exempt. Pre-validation can show a warning when the period
 * is not monthly, and on the last period it requires a CNAE code. Loading data on the last period
 * for an exempt company switches on the annual-summary flag. That flag, or _lAnual, then enables
 * extra editable boxes and a rule chain that refines how fiscal records are classified. The
 * prorrata step condenses the fiscal records into one Prorrata entry, and final validation adds
 * warnings for inconsistent investment-goods records.
 */
using brinoria.@global;
using brinoria.contabilidad;
using brinoria.enumerations;
using brinoria.formul;
using brinoria.functions;
using CallaBex.S50.Modelos.Interficies;
using CallaBex.S50.Modelos.enumerados;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using brinoria.reports;

namespace CallaBex.S50.Modelos
{
    public class Modelo417 : Modelo420
    {
        public Modelo417()
        {
            _ConstructorPrivadoModelo("417", "VAT");
        }

        protected override bool _PreValidateModel(bool tlExecute)
        {
            bool lbReturn = base._PreValidateModel(tlExecute);

            // The period check runs only during a real execution and only when the trimmed model
            // code is exactly "417". Any other code set through the private constructor skips it.
            if (tlExecute && _Modelo.Trim() == "417")
            {
                comprobacionPeriodoMensualEjerMayorIgual2025();
            }

            // The CNAE check runs only on the last period and only if base validation already
            // passed. Convert.ToString turns a null CNAE into an empty string, so null also fails
            // here and sets _Mensaje_Error.
            if (_lUltimoPeriodo && lbReturn && string.IsNullOrWhiteSpace(Convert.ToString(EW_GLOBAL._Empresa._CNAE)))
            {
                lbReturn = false;

                _Mensaje_Error = "No se ha configurado el código de CNAE en el mantenimiento de empresa.";
            }

            return lbReturn;
        }

        /// <summary>
        /// Decides whether the declared period spans more than one month. If so, it shows a
        /// warning. The warning never changes the validation result.
        /// </summary>
        private void comprobacionPeriodoMensualEjerMayorIgual2025()
        {
            bool showMessage = false;

            if (!_lEjercicio_Partido)
            {
                // Without a split fiscal year, both year and month must match. For example,
                // exercise 2025 with 01/01/2025 to 31/03/2025 has months 1 and 3, so the warning
                // is shown.
                if (Convert.ToInt32(_Ejercicio) >= 2025 && (_dFechaIni.Year != _dFechaFin.Year || _dFechaIni.Month != _dFechaFin.Month))
                {
                    showMessage = true;
                }
            }
            else
            {
                // With a split fiscal year, only the months are compared, and only when either
                // date falls in 2025 or later. For example, 01/12/2024 to 31/12/2025 has month 12
                // at both ends and raises no warning.
                if (Convert.ToInt32(_Ejercicio) == 2024 || Convert.ToInt32(_Ejercicio) >= 2025)
                {
                    if (_dFechaIni.Year >= 2025 || _dFechaFin.Year >= 2025)
                    {
                        if (_dFechaIni.Month != _dFechaFin.Month)
                        {
                            showMessage = true;
                        }

                    }
                }
            }

            if (showMessage)
            {
                FUNCTIONS._MessageBox("Se ha detectado que el periodo " + _cIVA.Trim() + " de la declaración que va a crear no está definido como mensual. " + Environment.NewLine + Environment.NewLine + "Tenga en cuenta que actualmente el periodo de liquidación del modelo 417 es mensual y puede ser que los datos que se usen para calcular la declaración no sean los adecuados.", "Modelo 417", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, (brinoria.formul.FormBase)null);
            }
        }

        protected override bool _ExecuteLoadData()
        {
            // The flag is set before calling the base load so that the base sees it. It is only
            // ever set to true here, never reset.
            if (_lUltimoPeriodo)
            {
                if (_BusinessExonerado())
                {
                    _lResumenAnual = true;
                }
            }
            return base._ExecuteLoadData();
        }

        protected override bool _BusinessExonerado()
        {
            return _oEmpresa._ExoneradoCanarias;
        }

        protected override void _BusinessProrrata()
        {
            // The list is cleared before the early return, so entries from an earlier call never
            // survive a period where prorrata does not apply.
            _Business._Prorrata.Clear();
            if (!_lProrrataAplicar || !_lUltimoPeriodo || _lstRegistrosFiscales.Count == 0) return;

            // The where clause keeps only records with prorrata applied and a non-blank tax UID.
            // Because of that, grouping by the two prorrata flags yields at most two groups,
            // deductible and non-deductible, each with its summed base. The ordering does not
            // affect the sums.
            IEnumerable<RegistroFiscal> totalesEmitidas =
                from regfiscal in _lstRegistrosFiscales.AsEnumerable().OrderBy(regfiscal => regfiscal._TaxUID).ThenBy(regfiscal => regfiscal._TipoIVA)
                where !string.IsNullOrWhiteSpace(regfiscal._TaxUID) && regfiscal._ProrrataAplicar == true
                group regfiscal by new { regfiscal._ProrrataAplicar, regfiscal._ProrrataNoDeducible } into nregfiscal
                select new RegistroFiscal { _ProrrataAplicar = nregfiscal.Key._ProrrataAplicar, _ProrrataNoDeducible = nregfiscal.Key._ProrrataNoDeducible, _Bimpo = nregfiscal.Sum(sum => sum._Bimpo) };
                
            // Count() re-runs the query. Nothing is added when no record qualifies.
            if (totalesEmitidas != null && totalesEmitidas.Count() > 0)
            {
                List<IRegistroFiscal> facroProrratalst = totalesEmitidas.ToList<IRegistroFiscal>();
                // In this example, the deductible group sums to 800 and the non-deductible group
                // to 200. totalTaxAmount is then 1000 and totalOtherTaxAmount is 800.
                decimal totalTaxAmount = facroProrratalst.Where(item => item._ProrrataAplicar).Sum(item => item._Bimpo);
                decimal totalOtherTaxAmount = facroProrratalst.Where(item => item._ProrrataAplicar == true && item._ProrrataNoDeducible == false).Sum(item => item._Bimpo);
                decimal PercentageFinalProrrata = 0;
                decimal PercentageProvisionalProrrata = 0;

                // The call fills the final and provisional percentages through its ref arguments,
                // and those two values are stored in the Prorrata entry.
                decimal PercentageCalc = Convert.ToDecimal(_BusinessPorcentajePorrata(ref PercentageFinalProrrata, ref PercentageProvisionalProrrata));

                // Exactly one entry is added. It combines the company's CNAE activity and prorrata
                // regime type with the totals computed above.
                _Business._Prorrata.Add(new Prorrata
                {
                    _Activity = _CodigoCNAE(EW_GLOBAL._Empresa._CNAE)
                    , _ProrrataType = Convert.ToString(EW_GLOBAL._Empresa._Prorrata_TipoRegimen)
                    , _PercentageProvisionalProrrata = PercentageProvisionalProrrata
                    , _PercentageFinalProrrata = PercentageFinalProrrata
                    , _TotalTaxAmount = totalTaxAmount
                    , _TotalOtherTaxAmount = totalOtherTaxAmount
                });
            }

        }

        protected override Dictionary<string, string> _EditableObjectsModelo()
        {
            Dictionary<string, string> lstReturn = base._EditableObjectsModelo();
            // The four boxes are added only for an exempt company's annual summary. Dictionary.Add
            // throws if the base result already contains any of these keys.
            if (_lResumenAnual && _BusinessExonerado())
            {
                lstReturn.Add("box60", "Operaciones en régimen especial de la agricultura, ganadería y pesca");
                lstReturn.Add("box61", "Operaciones en régimen especial de bienes usados, objetos de arte, antigüedades o colección");
                lstReturn.Add("box62", "Operaciones en régimen especial de Agencias de viajes");
                lstReturn.Add("box63", "Operaciones en régimen especial de Agencias de viajes");
            }
            return lstReturn;
        }


        /// <summary>
        /// Refines the classification only when the incoming value is still the enum default, and
        /// only for an exempt annual summary or when _lAnual is set. The first rule that matches
        /// returns, so the order of the rules decides overlapping cases.
        /// </summary>
        protected override eOperacionFiscal _DescripcionOperacionAfter(IRegistroFiscal toRegistroFiscal, eOperacionFiscal teOperacionFiscal)
        {
            if ((_lResumenAnual && _BusinessExonerado()) || _lAnual)
            {
                if (teOperacionFiscal == default(eOperacionFiscal))
                {

                    if (!toRegistroFiscal._TratamientoNacional)
                    {
                        // Non-national treatment with DEV_OP, or community account 3 without ISP,
                        // is classified as exempt under Art. 25. This is checked before any
                        // operation-code rule.
                        if ((toRegistroFiscal._TipoRegistro == "IVA_DEV" || toRegistroFiscal._TipoRegistro == "EXEN_REP") &&
                            (toRegistroFiscal._ClaveConfiguracion == "DEV_OP" || (toRegistroFiscal._CuentaComunitaria == 3 && !toRegistroFiscal._ISP)))
                        {
                            return eOperacionFiscal.OperacionesInteriorExentasArt25;
                        }
                    }
                    if (toRegistroFiscal._TipoRegistro == "IVA_DEV" || toRegistroFiscal._TipoRegistro == "EXEN_DEV")
                    {
                        if (toRegistroFiscal._OperacionAsiento == 17)
                        {
                            return eOperacionFiscal.OperacionesAreasExentas;
                        }
                    }
                    // This rule must stay ahead of the code-21 rule below. For example, a national
                    // IVA_DEV record with BIINTR, 0% VAT and operation 21 becomes investment goods
                    // under Art. 25 here, instead of interior exempt under Art. 25.
                    if (toRegistroFiscal._TipoRegistro == "IVA_DEV" && toRegistroFiscal._ClaveConfiguracion == "BIINTR" && toRegistroFiscal._PorcenIVA == 0 && toRegistroFiscal._OperacionAsiento == 21)
                    {
                        return eOperacionFiscal.OperacionesBienesInversionArt25;
                    }
                    if (toRegistroFiscal._TipoRegistro == "IVA_DEV" || toRegistroFiscal._TipoRegistro == "EXEN_DEV")
                    {

                        if (toRegistroFiscal._OperacionAsiento == 21)
                        {
                            return eOperacionFiscal.OperacionesInteriorExentasArt25;
                        }
                    }
                    if (toRegistroFiscal._TipoRegistro == "IVA_DEV" && toRegistroFiscal._PorcenIVA == 0 && toRegistroFiscal._OperacionAsiento == 20)
                    {
                        return eOperacionFiscal.OperacionesExentasZEC;
                    }
                    if (toRegistroFiscal._TipoRegistro == "IVA_DEV" && toRegistroFiscal._PorcenIVA == 0 && toRegistroFiscal._ClaveConfiguracion == "NSECDD")
                    {
                        // Operation codes 15, 17, 20, 21 and 25 are excluded. Those records keep
                        // the classification given by the earlier code-specific rules, or the
                        // default.
                        if (!(new List<int>() { 15, 17, 20, 21, 25 }.Contains(toRegistroFiscal._OperacionAsiento)))
                        {
                            return eOperacionFiscal.OperacionesExentasDerechoDeduccion;
                        }
                    }
                    if (toRegistroFiscal._TipoRegistro == "IVA_DEV" && toRegistroFiscal._ClaveConfiguracion == "ODD390" && toRegistroFiscal._PorcenIVA == 0)
                    {
                        return eOperacionFiscal.VentasRegimenGeneral;
                    }

                    if (!toRegistroFiscal._TratamientoNacional && toRegistroFiscal._TipoRegistro == "EXEN_DEV" && toRegistroFiscal._ClaveConfiguracion == "DEV_ON")
                    {
                        return eOperacionFiscal.OperacionesNoSujetasDerechoDeduccion;
                    }
                    if (toRegistroFiscal._TipoRegistro == "IVA_DEV" && toRegistroFiscal._ClaveConfiguracion == "BIINTR" && toRegistroFiscal._PorcenIVA != 0)
                    {
                        // The same exclusion list applies to taxed investment-goods deliveries.
                        if (!(new List<int>() { 15, 17, 20, 21, 25 }.Contains(toRegistroFiscal._OperacionAsiento)))
                        {
                            return eOperacionFiscal.EntregasBienesInversion;
                        }
                    }
                }
            }
            // Records that match no rule, or calls outside the annual cases, keep the value they
            // came in with.
            return teOperacionFiscal;
        }

        protected override string _ValidateDataBefore()
        {
            string lOResultado = base._ValidateDataBefore();
            // Selects records classified as investment goods under Art. 25 that still carry a
            // non-zero VAT rate or are marked non-subject.
            List<IRegistroFiscal> liResult = _lstDetalleRegistrosFiscales.AsEnumerable().Where(reg => reg._OperacionFiscal == eOperacionFiscal.OperacionesBienesInversionArt25 && (reg._PorcenIVA != 0 || reg._OperacionNoSujeta)).ToList();
            // These are recorded only as warnings. The string returned from the base validation is
            // passed back unchanged.
            _AddIncidencias(liResult, TipoValidacion.Aviso, TipoIncidenciaModelo.OperacionesBienesInversionArt25);
            return lOResultado;
        }
    }

}
