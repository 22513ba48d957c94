/*
 * Sorts each fiscal record into an operation type and builds its tax identifier, fills
 * business-level data for the declaration, and turns the record list into source-entry items.
 * _ExecuteCompliance runs the sequence: it sets the action to Generate, runs validation, then
 * calls _BusinessData, _SourceEntriesData and ExecuteCompliance451, stopping at the first one that
 * returns false. Classification starts in _DescripcionOperacion, which hands off to either the
 * accrued or the deductible selector; each selector returns the first rule that matches. Earlier
 * declarations come from _HistoricoModelo or from freshly loaded HistoricoModelo instances, and
 * their amounts are read out of the stored calculations text by box key. Many members are virtual
 * hooks whose defaults are neutral: true, false, empty collections or the input unchanged.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using brinoria.contabilidad;
using brinoria.db;
using brinoria.empresa;
using brinoria.functions;
using CallaBex.S50.Modelos.Interficies;
using Sage.DriveManagement;

namespace CallaBex.S50.Modelos
{
    public partial class ModeloFiscal : IModeloFiscal, IDisposable
    {
        #region "Virtual methods"
        /// <summary>
        /// Establece la Operacion FIscal
        /// </summary>
        /// <param name="toRegistroFiscal">Registro Fiscal</param>
        /// <returns></returns>
        protected virtual eOperacionFiscal _DescripcionOperacion(IRegistroFiscal toRegistroFiscal)
        {
            // Default result; it survives to the end only if neither the hooks nor the selectors
            // match.
            eOperacionFiscal enumOperacionFiscal = eOperacionFiscal.NoDefinida;

            //--Reasignacion y Operaciones especiales
            enumOperacionFiscal = _DescripcionOperacionBefore(toRegistroFiscal);
            // A result from the before hook is returned as it is, without being written to
            // _OperacionFiscal on the record, and the selectors are skipped.
            if (enumOperacionFiscal != eOperacionFiscal.NoDefinida)
            {
                return enumOperacionFiscal;
            }

            // Prorrata and Assets records are always Regularizacion, whatever their accrued flag.
            // Other records go to the accrued selector or the deductible selector depending on
            // _Devengado.
            if (_TipoRegistroRegularizacionProrrata(toRegistroFiscal))
            {
                enumOperacionFiscal = eOperacionFiscal.Regularizacion;
            }
            else if (toRegistroFiscal._Devengado)
            {
                enumOperacionFiscal = _DescripcionOperacionDevengado(toRegistroFiscal);
            }
            else
            {
                enumOperacionFiscal = _DescripcionOperacionDeducible(toRegistroFiscal);
            }

            //--Reasignacion y Operaciones especiales
            if (enumOperacionFiscal == eOperacionFiscal.NoDefinida)
            {
                // The after hook runs only when nothing matched, so it always receives NoDefinida
                // as its second argument.
                enumOperacionFiscal = _DescripcionOperacionAfter(toRegistroFiscal, enumOperacionFiscal);
            }

            // This stores the result on the record. _SourceEntriesData later reads
            // _OperacionFiscal from the record instead of working it out again.
            toRegistroFiscal._OperacionFiscal = enumOperacionFiscal;

            return enumOperacionFiscal;
        }

        /// <summary>
        /// Works out the operation for an accrued record. Flags are taken from the record type,
        /// then checked against an ordered chain of rules, and the first rule that matches wins.
        /// Reordering the branches changes the result for records that fit more than one rule. A
        /// record that matches nothing stays NoDefinida.
        /// </summary>
        protected virtual eOperacionFiscal _DescripcionOperacionDevengado(IRegistroFiscal toRegistroFiscal)
        {
            eOperacionFiscal enumOperacionFiscal = eOperacionFiscal.NoDefinida;

            bool llbIVA = false;
            bool llbEXEN = false;
            bool llbRC = false;
            bool llbIVA_NoSujetaIVA = false;

            // The three non-habitual rules for operation codes 19, 36 and 37 apply only when the
            // annual summary is on and _BusinessExonerado returns true. The base class default for
            // _BusinessExonerado is false.
            bool llbResumenAnualNoHabitual = _lResumenAnual && _BusinessExonerado();

            // Any record type other than these three leaves every flag false, so only the rules
            // that also accept _TratamientoNacional can still match.
            switch (toRegistroFiscal._TipoRegistro)
            {
                case "IVA_DEV":
                    {
                        llbIVA = true;
                        // A 0% rate on IVA_DEV marks the record as not subject. Among the rules
                        // below, this flag blocks only the operation code 37 rule.
                        if (toRegistroFiscal._PorcenIVA == 0)
                        {
                            llbIVA_NoSujetaIVA = true;
                        }
                        else
                        {
                            llbIVA_NoSujetaIVA = false;
                        }
                        break;
                    }
                case "EXEN_DEV":
                    {
                        llbEXEN = true;
                        break;
                    }
                case "RECC_DEV":
                    {
                        llbRC = true;
                        break;
                    }
            }

            // This rule comes first, so a negative base with operation code 25 wins over every
            // configuration key. For example, an IVA_DEV record with _Bimpo -50 and code 25 goes
            // here even if its key is DEV_01.
            if ((llbIVA | llbRC) && toRegistroFiscal._Bimpo < 0 && toRegistroFiscal._OperacionAsiento == 25)
            {
                enumOperacionFiscal = DescOper_CuotasDevueltasRegimenViajerosDevengado(toRegistroFiscal);
            }
            else if (llbResumenAnualNoHabitual && toRegistroFiscal._OperacionAsiento == 19 && llbIVA)
            {
                enumOperacionFiscal = DescOper_OperacionesOroInversionNoHabitualesDevengado(toRegistroFiscal);
            }
            else if (llbResumenAnualNoHabitual && toRegistroFiscal._OperacionAsiento == 36 && llbIVA)
            {
                enumOperacionFiscal = DescOper_OperacionesFinancierasNoHabitualesDevengado(toRegistroFiscal);
            }
            else if (llbResumenAnualNoHabitual && toRegistroFiscal._OperacionAsiento == 37 && llbIVA &&
                !llbIVA_NoSujetaIVA)
            {
                enumOperacionFiscal = DescOper_EntregasBienesInmueblesNoHabitualesDevengado(toRegistroFiscal);
            }
            else if (!toRegistroFiscal._TratamientoNacional && (llbIVA | llbEXEN) && toRegistroFiscal._ClaveConfiguracion == "DEV_ON")
            {
                // DEV_ON is checked before DEV_OP. A non-national record with both flags is
                // decided by its key before the community-account test below is reached.
                enumOperacionFiscal = DescOper_OperacionesNoSujetosOConInversionSujetoPasivoDevengado(toRegistroFiscal);
            }
            else if (!toRegistroFiscal._TratamientoNacional &&
                (llbIVA | llbEXEN) &&
                (toRegistroFiscal._ClaveConfiguracion == "DEV_OP" ||
                (toRegistroFiscal._CuentaComunitaria == 3 && !toRegistroFiscal._ISP)
                ))
            {
                // Community account 3 without reverse charge also routes here, even when the key
                // is not DEV_OP.
                enumOperacionFiscal = DescOper_ExportacionesYOperacionesAsimuladasDevengado(toRegistroFiscal);
            }
            else if (llbIVA && toRegistroFiscal._CriterioCaja)
            {
                enumOperacionFiscal = DescOper_CriterioCajaDevengado(toRegistroFiscal);
            }
            else if (llbIVA && toRegistroFiscal._ClaveConfiguracion == "DEV_IS" && toRegistroFiscal._ISP)
            {
                // An accrued record with key DEV_IS and the reverse-charge flag is handled by the
                // same deductible-named routine that the deductible selector uses.
                enumOperacionFiscal = DescOper_OperacionesInversionSujetoPasivoDeducible(toRegistroFiscal);
            }
            else if ((llbIVA | llbRC | toRegistroFiscal._TratamientoNacional) &&
                toRegistroFiscal._ClaveConfiguracion == "DEV_01")
            {
                // DEV_01 and DEV_MO lead to the same routine. A national-treatment record
                // qualifies even when its type set none of the flags.
                enumOperacionFiscal = DescOper_CorrienteNacionalDeducible(toRegistroFiscal);
            }
            else if ((llbIVA | llbRC | toRegistroFiscal._TratamientoNacional) &&
                toRegistroFiscal._ClaveConfiguracion == "DEV_MO")
            {
                enumOperacionFiscal = DescOper_CorrienteNacionalDeducible(toRegistroFiscal);
            }
            else if ((llbIVA | llbRC) &&
                toRegistroFiscal._ClaveConfiguracion == "MOBCCI")
            {
                // MOBCCI is tested last. Any earlier rule that matches the same record takes
                // priority over it.
                enumOperacionFiscal = DescOper_Modificaciones_Bases_Cuotas_Concurso_Creditos_Incobrables(toRegistroFiscal);
            }

            // Returns NoDefinida when no rule matched; the caller then tries the after hook.
            return enumOperacionFiscal;
        }

        /// <summary>
        /// Works out the operation for a deductible record by the same first-match rule chain.
        /// Types IVA_DED, EXEN_DED and RECC_DED set the flags. _Devengado is not checked here, and
        /// any other type leaves every flag false, so the result is NoDefinida.
        /// </summary>
        protected virtual eOperacionFiscal _DescripcionOperacionDeducible(IRegistroFiscal toRegistroFiscal)
        {
            eOperacionFiscal enumOperacionFiscal = eOperacionFiscal.NoDefinida;

            bool llbIVA = false;
            bool llbEXEN = false;
            bool llbRC = false;

            switch (toRegistroFiscal._TipoRegistro)
            {
                case "IVA_DED":
                    {
                        llbIVA = true;
                        break;
                    }
                case "EXEN_DED":
                    {
                        llbEXEN = true;
                        break;
                    }
                case "RECC_DED":
                    {
                        llbRC = true;
                        break;
                    }
            }

            // Both flags are the negated result of _OperacionExcluida for the named list, checked
            // against this record's operation code. The bienes corrientes branches check the first
            // list; the DED_RE inversión branch and the import branches check the second.
            bool llbNoComprasBienes = !_OperacionExcluida("ComprasBienes", toRegistroFiscal._OperacionAsiento);
            bool llbNoImportacionBienesComprasISP = !_OperacionExcluida("ImportacionBienesComprasISP", toRegistroFiscal._OperacionAsiento);

            // Operation code 8 on an IVA or RECC record wins over cash-basis and every
            // configuration key.
            if ((llbIVA | llbRC) && toRegistroFiscal._OperacionAsiento == 8)
            {
                enumOperacionFiscal = DescOper_CompensacionAgriculturaGanaderiaDeducible(toRegistroFiscal);
            }
            else if (llbIVA && toRegistroFiscal._CriterioCaja)
            {
                enumOperacionFiscal = DescOper_CriterioCajaDeducible(toRegistroFiscal);
            }
            else if (llbIVA && toRegistroFiscal._OperacionAsiento == 29)
            {
                enumOperacionFiscal = DescOper_DocumentoIngresoArt25Deducible(toRegistroFiscal);
            }
            else if (llbIVA && toRegistroFiscal._ISP &&
                (toRegistroFiscal._ClaveConfiguracion == "DED_01" || toRegistroFiscal._ClaveConfiguracion == "DED_B1") &&
                toRegistroFiscal._CuentaComunitaria != 2)
            {
                // Reverse-charge IVA with DED_01 or DED_B1 goes here unless community account is
                // 2. This branch sits before the plain DED_01/DED_B1 rules, so reverse-charge
                // records never reach them.
                enumOperacionFiscal = DescOper_OperacionesInversionSujetoPasivoDeducible(toRegistroFiscal);
            }
            else if ((llbIVA | llbEXEN | llbRC) && toRegistroFiscal._ClaveConfiguracion == "DED_01" &&
                toRegistroFiscal._CuentaComunitaria != 3 &&
                llbNoComprasBienes)
            {
                // Interior rules exclude community account 3; with keys DED_02 and DED_B2, only
                // IVA records use account 3, and they go to the import rules further down.
                enumOperacionFiscal = DescOper_OperacionesInterioresBienesCorrientesDeducible(toRegistroFiscal);
            }
            else if ((llbIVA | llbEXEN | llbRC) && toRegistroFiscal._ClaveConfiguracion == "DED_B1" &&
                toRegistroFiscal._CuentaComunitaria != 3 &&
                llbNoComprasBienes)
            {
                enumOperacionFiscal = DescOper_OperacionesInterioresBienesInversionDeducible(toRegistroFiscal);
            }
            else if ((llbIVA | llbEXEN | llbRC) && toRegistroFiscal._ClaveConfiguracion == "DED_RE" &&
                !toRegistroFiscal._TipoIVABienInversion &&
                toRegistroFiscal._CuentaComunitaria != 3 &&
                llbNoComprasBienes)
            {
                // DED_RE is split by _TipoIVABienInversion: false selects bienes corrientes, true
                // selects bienes de inversión. Each side checks a different exclusion list.
                enumOperacionFiscal = DescOper_OperacionesInterioresBienesCorrientesDeducible(toRegistroFiscal);
            }
            else if ((llbIVA | llbEXEN | llbRC) && toRegistroFiscal._ClaveConfiguracion == "DED_RE" &&
                toRegistroFiscal._TipoIVABienInversion &&
                toRegistroFiscal._CuentaComunitaria != 3 &&
                llbNoImportacionBienesComprasISP)
            {
                enumOperacionFiscal = DescOper_OperacionesInterioresBienesInversionDeducible(toRegistroFiscal);
            }
            else if (llbIVA && toRegistroFiscal._ClaveConfiguracion == "DED_02" &&
                toRegistroFiscal._CuentaComunitaria == 3 && llbNoImportacionBienesComprasISP)
            {
                // DED_02 gives current-goods imports and DED_B2 gives investment-goods imports.
                // Both require community account 3 and an IVA record.
                enumOperacionFiscal = DescOper_ImportacionBienesCorrientesDeducible(toRegistroFiscal);
            }
            else if (llbIVA && toRegistroFiscal._ClaveConfiguracion == "DED_B2" &&
                toRegistroFiscal._CuentaComunitaria == 3 && llbNoImportacionBienesComprasISP)
            {
                enumOperacionFiscal = DescOper_ImportacionBienesInversionDeducible(toRegistroFiscal);
            }
            else if ((llbIVA | llbRC) &&
                toRegistroFiscal._ClaveConfiguracion == "MOBCCI")
            {
                enumOperacionFiscal = DescOper_Modificaciones_Bases_Cuotas_Concurso_Creditos_Incobrables(toRegistroFiscal);
            }

            // Returns NoDefinida when no rule matched.
            return enumOperacionFiscal;
        }

        /// <summary>
        /// The annual flag is checked before the monthly one, so a model with both set reports
        /// "Anual"; with neither set it reports "Trimestral".
        /// </summary>
        protected virtual string _PeriodicidadModelo()
        {
            if (_lAnual)
                return "Anual";

            if (_lDeclaracionMensual)
                return "Mensual";

            return "Trimestral";
        }

        /// <summary>
        /// Records of type Prorrata or Assets take the Regularizacion path in _DescripcionOperacion
        /// and are left out of the accrued and deductible rule chains.
        /// </summary>
        protected virtual bool _TipoRegistroRegularizacionProrrata(IRegistroFiscal toRegistroFiscal)
        {
            return (toRegistroFiscal._TipoRegistro == "Prorrata" ||
                    toRegistroFiscal._TipoRegistro == "Assets");
        }

        /// <summary>
        /// Returns the value that _ConstructorPrivadoModelo composes, for example
        /// "ES-VAT123-GENERAL" for model 123.
        /// </summary>
        protected virtual string _SubmissionReportType()
        {
            return _cSubmissionReportType;
        }

        #endregion

        #region "_BusinessData Methods"

        /// <summary>
        /// Empty hook; the base class adds no territory data.
        /// </summary>
        protected virtual void _BusinessDataTerritorio()
        {
            return;
        }

        /// <summary>
        /// Base class reports that no addresses were added.
        /// </summary>
        protected virtual bool _BusinessAddresses()
        {
            return false;
        }

        /// <summary>
        /// Copies the complementary and substitute flags onto the business object and marks it as a
        /// resubmission when either flag is set. It resets three regularization and deduction
        /// amounts to zero, then fills the prior-period compensation.
        /// </summary>
        protected virtual bool _BusinessAdditionalData()
        {

            _Business._Complementary = _DeclaracionComplementaria;
            _Business._Substitute = _DeclaracionSustitutiva;

            _Business._ReSubmission = (_DeclaracionComplementaria || _DeclaracionSustitutiva);
            _Business._PreviousSubmissionNumber = ComplementarySubstituteNumber();

            // These are zeroed on every call, so stale values from an earlier run do not carry
            // over. Subclasses that call this base method must set them afterwards.
            _Business._TaxAmountRegularizationBeforeActivity = 0;
            _Business._TaxAmountRegularization = 0;
            _Business._ToDeductComplementarySubmissions = 0;

            // On Load the method returns here and the prior-period compensation is not looked up.
            // _ExecuteCompliance sets the action to Generate, so generation always reaches the
            // lookup.
            if (_oAccion == eComplianceAcciones.Load)
            {
                return true;
            }

            _BusinessCuotasPeriodoAnterior();

            return true;
        }

        /// <summary>
        /// Looks up the previous period's declaration and, when its result type is the compensate
        /// key, copies its result into _TaxAmountToCompensatePreviousPeriods. If there is no
        /// previous declaration, or its type differs, the field keeps whatever value it already
        /// had.
        /// </summary>
        protected virtual bool _BusinessCuotasCompensarPeriodoAnterior()
        {
            HistoricoModelo.Generacion oDeclaracion = _DeclaracionAnterior();

            if (oDeclaracion != null)
            {
                object tvValue = _BusinessCompensacionDeclaracionAnterior(oDeclaracion._Calculations);
                if (tvValue != null)
                {
                    // Convert.ToDecimal on text uses the current culture, so the stored result
                    // must be readable with that culture's decimal separator.
                    _Business._TaxAmountToCompensatePreviousPeriods = Convert.ToDecimal(tvValue);
                }
            }

            return true;
        }

        /// <summary>
        /// Adds positive results from box tcBoxResultado of other declarations for the same period
        /// and exercise onto the caller's running total. The total is a ref parameter, so the
        /// amount is added on top of whatever the caller passed in. Nothing is added unless the
        /// given previous declaration is complementary.
        /// </summary>
        protected virtual void _Business_ReSubmissionTotalPayments(HistoricoModelo.Generacion toDeclaracionAnterior, string tcBoxResultado, ref decimal tnTotalSubmissionTotalPayments, bool tlUltima = true)
        {
            if (toDeclaracionAnterior._Complementaria == false)
            {
                return;
            }

            // Filters by a version different from the given declaration, plus the current period
            // and exercise. _Ejercicio must parse as Int16, otherwise Convert throws.
            List<HistoricoModelo.Generacion> laDeclaraciones =
                _HistoricoModelo._Items.Where(reg => reg._Version != toDeclaracionAnterior._Version && reg._Periodo == _Periodo && reg._Ejercicio == Convert.ToInt16(_Ejercicio)).ToList();

            if (laDeclaraciones != null && laDeclaraciones.Count > 0)
            {
                foreach (HistoricoModelo.Generacion oDeclaracion in laDeclaraciones)
                {
                    decimal lnTotalPayments = _ConvertToDecimalNVL(_ValorResultadosDeclaracion(oDeclaracion._Calculations, tcBoxResultado));
                    // Zero and negative results are skipped; a DBNull result becomes zero through
                    // _ConvertToDecimalNVL.
                    if (lnTotalPayments > 0)
                    {
                        tnTotalSubmissionTotalPayments = tnTotalSubmissionTotalPayments + lnTotalPayments;
                    }

                    // With the default tlUltima=true, only the first item in list order is looked
                    // at. With false, every item counts, so results of 100, -20 and 50 add 150.
                    if (tlUltima)
                    {
                        break;
                    }
                }
            }

            return;
        }

        /// <summary>
        /// Base class delegates to the overload that takes no arguments and always reports success.
        /// </summary>
        protected virtual bool _BusinessCuotasPeriodoAnterior()
        {
            _BusinessCuotasCompensarPeriodoAnterior();

            return true;
        }

        /// <summary>
        /// Same as the overload without arguments, but uses the declaration the caller passes in. A
        /// null declaration leaves the compensation field as it was.
        /// </summary>
        protected virtual bool _BusinessCuotasCompensarPeriodoAnterior(HistoricoModelo.Generacion toDeclaracionAnterior)
        {
            if (toDeclaracionAnterior != null)
            {
                object tvValue = _BusinessCompensacionDeclaracionAnterior(toDeclaracionAnterior._Calculations);
                if (tvValue != null)
                {
                    _Business._TaxAmountToCompensatePreviousPeriods = Convert.ToDecimal(tvValue);
                }
            }

            return true;
        }

        /// <summary>
        /// Returns the declaration result only when its stored type key equals the enum name. For
        /// example, a declaration typed "Ingresar" gives its result for
        /// eTiposResultadosDeclaracion.Ingresar, and any other type gives 0.
        /// </summary>
        protected virtual decimal _BusinessResultadoDeclaracion(string tcCadenaCaltulations, eTiposResultadosDeclaracion toTipoResultado)
        {
            object tvValue = null;
            decimal lnImporte = 0;
            object tvValueResultados = _ValorResultadosDeclaracion(tcCadenaCaltulations, _cIdClaveTipoDeclaracion);

            if (tvValueResultados != null && Convert.ToString(tvValueResultados) == toTipoResultado.ToString())
            {
                tvValue = _ValorResultadosDeclaracion(tcCadenaCaltulations, _cIdResultadoDeclaracion);
            }

            if (tvValue != null)
            {
                lnImporte = Convert.ToDecimal(tvValue);
            }

            return lnImporte;
        }

        /// <summary>
        /// Sums the Ingresar results of every declaration in the exercise for the given model, or
        /// for the current model when none is given.
        /// </summary>
        protected virtual bool _BusinessTotalIngresosModelo(string tcModelo = "")
        {
            decimal lnImporte = 0;
            List<HistoricoModelo.Generacion> laDeclaraciones = _DeclaracionesEjercicio(tcModelo);

            foreach (HistoricoModelo.Generacion oDeclaracion in laDeclaraciones)
            {
                lnImporte += _BusinessResultadoDeclaracion(oDeclaracion._Calculations, eTiposResultadosDeclaracion.Ingresar);
            }

            // A zero sum does not overwrite _TotalPaymentsFY, so an earlier value stays in place.
            if (lnImporte != 0)
            {
                _Business._TotalPaymentsFY = Convert.ToDecimal(lnImporte);
            }

            return true;
        }

        protected virtual bool _BusinessTotalCuotasCompensarModelo(string tcModelo)
        {
            return true;
        }

        /// <summary>
        /// A blank model name falls back to _Modelo. Each call builds and loads a new
        /// HistoricoModelo, so history is read again on every call.
        /// </summary>
        protected virtual List<HistoricoModelo.Generacion> _DeclaracionesEjercicio(string tcModelo = "")
        {
            string lcModelo = tcModelo;
            if (string.IsNullOrWhiteSpace(lcModelo))
            {
                lcModelo = _Modelo;
            }

            HistoricoModelo loHistorico = new HistoricoModelo(_cEmpresa, lcModelo, _lSustitutiva, _lComplementaria, _lPresentacionDirecta, _cAny, _lAnual);
            loHistorico._Load();

            return loHistorico._Items.ToList();
        }

        /// <summary>
        /// Returns the declarations in _HistoricoModelo whose period number is lower than the
        /// current one; for period 3 that is periods 1 and 2. Period 1 returns an empty list. Only
        /// the period number is compared.
        /// </summary>
        protected virtual List<HistoricoModelo.Generacion> _DeclaracionesPeriodosAnteriores()
        {
            List<HistoricoModelo.Generacion> laDeclaraciones = new List<HistoricoModelo.Generacion>();

            if (_nPeriodo > 1)
            {
                int lnPeriodoAux = _nPeriodo;
                foreach (HistoricoModelo.Generacion oDeclaracion in _HistoricoModelo._Items)
                {
                    if (oDeclaracion._Periodo < lnPeriodoAux)
                    {
                        laDeclaraciones.Add(oDeclaracion);
                    }
                }
            }

            return laDeclaraciones;
        }

        protected virtual void _BusinessProrrata()
        {

        }

        protected virtual string _CodigoCNAE(string tcCodigoCNAE)
        {
            return tcCodigoCNAE;
        }

        #endregion

        /// <summary>
        /// Finds the declaration for the period just before the current one. The first period looks
        /// in the previous exercise by date; later periods look for period minus one in the current
        /// history. Returns null when nothing is found.
        /// </summary>
        protected virtual HistoricoModelo.Generacion _DeclaracionAnterior()
        {
            List<HistoricoModelo.Generacion> laDeclaraciones = null;
            HistoricoModelo.Generacion lDeclaracionFound = null;

            if (_nPeriodo == 1)
            {
                // _cAny must be a numeric year. For year N, the history for year N-1 is loaded.
                string lcAny = Convert.ToString(Convert.ToInt16(_cAny) - 1);
                HistoricoModelo loHistorico = new HistoricoModelo(_cEmpresa, _Modelo, _lSustitutiva, _lComplementaria, _lPresentacionDirecta, lcAny, _lAnual);
                loHistorico._Load();

                // The day before the current period starts must fall inside the earlier
                // declaration's period range. This works whether the earlier year was declared
                // monthly, quarterly or annually.
                DateTime ldFechaPeriodo = _dFechaIni.AddDays(-1);
                laDeclaraciones = loHistorico._Items.Where(reg => reg._Ejercicio == Convert.ToInt16(lcAny) && ldFechaPeriodo >= reg._PeriodoIni && ldFechaPeriodo <= reg._PeriodoFin).ToList();
            }
            else
            {
                // Uses the already loaded _HistoricoModelo; for period 4 it picks period 3 of the
                // same exercise.
                laDeclaraciones = _HistoricoModelo._Items.Where(reg => reg._Ejercicio == Convert.ToInt16(_Ejercicio) && reg._Periodo == _nPeriodo - 1).ToList();
            }

            if (laDeclaraciones != null && laDeclaraciones.Count > 0)
            {
                // When several declarations match, the first in list order is taken.
                lDeclaracionFound = laDeclaraciones.First();
            }

            return lDeclaracionFound;
        }

        /// <summary>
        /// Returns the raw declaration result when its type key equals _cIdClaveCompensar,
        /// otherwise null. Callers treat null as "nothing to compensate".
        /// </summary>
        protected virtual object _BusinessCompensacionDeclaracionAnterior(string tcCadenaCaltulations)
        {
            object tvValue = null;
            object tvValueResultados = _ValorResultadosDeclaracion(tcCadenaCaltulations, _cIdClaveTipoDeclaracion);

            if (tvValueResultados != null && Convert.ToString(tvValueResultados) == _cIdClaveCompensar)
            {
                tvValue = _ValorResultadosDeclaracion(tcCadenaCaltulations, _cIdResultadoDeclaracion);
            }

            return tvValue;
        }

        /// <summary>
        /// Cuts off the first tnStartIndex characters; a start below 2, or longer than the text,
        /// returns the text unchanged. For example, ("ABCDEFG", 4) gives "EFG", and ("ABC", 4)
        /// gives "ABC". When the length equals the start, the result is an empty string.
        /// </summary>
        private string Substring(string tcCadena, int tnStartIndex)
        {
            if (tnStartIndex < 2 || tcCadena.Length < tnStartIndex)
            {
                return tcCadena;
            }

            return tcCadena.Substring(tnStartIndex);
        }

        /// <summary>
        /// Reads the prorrata history for the company and exercise, newest first. The first row
        /// with regula=1 gives the definitive percentage, and the very next row, whatever its
        /// regula, gives the provisional one. Rows newer than that definitive row are ignored. For
        /// rows (regula 0, 50), (1, 60), (0, 55) the result is definitive 60 and provisional 55.
        /// Returns whether a definitive percentage was found; the ref values are left as passed
        /// when nothing is found.
        /// </summary>
        protected internal bool _BusinessPorcentajePorrata(ref decimal tnPorcenDefinitivo, ref decimal tnPorcenProvisional)
        {
            //--Obiene Prorrata del Historico
            bool llProrrataDefinitiva = false;

            DataTable ldtTable = new DataTable();
            if (DB.SQLExec("SELECT empresa, ejercicio, prcprorrat, regula " +
                        " FROM " + DB.SQLDatabase("COMUNES", "HISTPRTPRC") +
                        " WHERE empresa = " + DB.SQLString(_cEmpresa) +
                        " AND ejercicio = " + DB.SQLString(_cAny) +
                        " ORDER BY fecha DESC, hora DESC",
                         ref ldtTable) && ldtTable.Rows.Count > 0)
            {
                foreach (DataRow ldrFilaProrrata in ldtTable.Rows)
                {
                    // A definitive row that is the last row leaves the provisional value
                    // unchanged.
                    if (llProrrataDefinitiva == true)
                    {
                        tnPorcenProvisional = Convert.ToDecimal(ldrFilaProrrata["prcprorrat"]);
                        break;
                    }

                    if (Convert.ToInt16(ldrFilaProrrata["regula"]) == 1)
                    {
                        tnPorcenDefinitivo = Convert.ToDecimal(ldrFilaProrrata["prcprorrat"]);
                        llProrrataDefinitiva = true;
                        continue;
                    }
                }
            }

            // The table is cleared and disposed whether or not the query succeeded.
            _DisposeDatatable(ldtTable);

            return llProrrataDefinitiva;
        }

        /// <summary>
        /// DBNull becomes 0. Any other value goes to Convert.ToDecimal, which returns 0 for null
        /// and throws on text that is not numeric.
        /// </summary>
        protected decimal _ConvertToDecimalNVL(object toValue)
        {
            if (toValue == DBNull.Value)
            {
                return 0;
            }
            else
            {
                return Convert.ToDecimal(toValue);
            }
        }

        /// <summary>
        /// Base default is false. This turns off the annual non-habitual rules in the accrued
        /// selector and restricts activity output to annual models.
        /// </summary>
        protected virtual bool _BusinessExonerado()
        {
            return false;
        }

        protected virtual Empresa.ActividadesModelo _ActividadesTerritorio()
        {
            return new Empresa.ActividadesModelo();
        }

        /// <summary>
        /// Adds activities only in the last period, and only when the model is annual or
        /// _BusinessExonerado returns true; in every other case it returns true without adding
        /// anything.
        /// </summary>
        protected virtual bool _BusinessActivities()
        {

            if (!_lUltimoPeriodo || (!_BusinessExonerado() && !_lAnual))
            {
                return true;
            }

            foreach (Empresa.ActividadesModelo.ActividadModelo loActividad in _ActividadesTerritorio()._Items)
            {
                // Activities with a blank epigraph are skipped. _Definicion is trimmed without a
                // null check, so it must be set whenever an epigraph is present.
                if (!string.IsNullOrWhiteSpace(loActividad._Epigrafe))
                {
                    string lcClave = string.Empty;
                    string lcRegimen = string.Empty;
                    string lcEpigrafe = string.Empty;

                    eClavesActividadesModelosCanarias lnClaveActividad;

                    // Enum.TryParse also accepts numeric text that matches no defined member, so
                    // the description lookup can receive an undefined value.
                    if (Enum.TryParse(Convert.ToString(loActividad._Clave), out lnClaveActividad))
                    {
                        lcClave = FUNCTIONS._GetEnumDescription(lnClaveActividad);
                    }

                    eRegimenesActividadesModelosCanarias lnRegimenActividad;

                    if (Enum.TryParse(Convert.ToString(loActividad._Regimen), out lnRegimenActividad))
                    {
                        lcRegimen = FUNCTIONS._GetEnumDescription(lnRegimenActividad);
                    }

                    // The activity code joins epigraph and definition with "_", each formatted by
                    // ValidateDataStringModel.
                    lcEpigrafe = ValidateDataStringModel(loActividad._Epigrafe.Trim()) + "_" + ValidateDataStringModel(loActividad._Definicion.Trim());

                    // An activity is added only when both its key and its regime produced a
                    // description; the first four characters of each are then removed by
                    // Substring.
                    if (!string.IsNullOrWhiteSpace(lcClave) && !string.IsNullOrWhiteSpace(lcRegimen))
                    {
                        lcClave = Substring(lcClave, 4);
                        lcRegimen = Substring(lcRegimen, 4);

                        _Business._Activities.Add(new Activity()
                        {
                            _ActivityKey = lcClave,
                            _ActivityCode = lcEpigrafe,
                            _ApplicableLaw = ValidateDataStringModel(lcRegimen)
                        });
                    }
                }

            }

            return true;
        }

        /// <summary>
        /// Base class adds no representatives and reports success.
        /// </summary>
        protected virtual bool _BusinessRepresentatives()
        {
            return true;
        }

        protected virtual bool _BusinessRepresentativesFisica()
        {
            return true;
        }

        /// <summary>
        /// Appends a legal representative with the name and an empty first name, then attaches a
        /// VRN identifier from the trimmed NIF and a permission holding the power date and the
        /// notary.
        /// </summary>
        protected virtual bool _BusinessRepresentativesJuridica(Empresa.RepresentantesPersonasJuridicasModelo.RepresentantePersonaJuridica toRepresentante)
        {
            _Business._Representatives.Add(new Representative()
            {
                _Type = "Legal",
                _NameOrPersonSurname = ValidateDataStringModel(toRepresentante._Nombre.Trim()),
                _PersonFirstName = ""
            });

            // The new representative is fetched back by its last index. This relies on Add
            // appending at the end of the list.
            int lnCount = _Business._Representatives.Count - 1;

            IRepresentative loRepresentative = _Business._Representatives[lnCount];

            loRepresentative._RegistrationIdentifiers.Add(new RepresentativeRegistrationIdentifier()
            {
                _Identifier = toRepresentante._Nif.Trim(),
                _Type = "VRN"
            });

            loRepresentative._Permissions.Add(new RepresentativePermission()
            {
                _DatePowerShift = toRepresentante._Fecha_Poder,
                _Notary = ValidateDataStringModel(toRepresentante._Notaria.Trim())
            });

            return true;
        }

        /// <summary>
        /// Builds the tax identifier string from the operation, the _cIVA value, the trimmed
        /// tax-type description, the rate, territory "ES" and Dev or Ded. Calling it also
        /// classifies the record through _DescripcionOperacion, which stores the operation on the
        /// record.
        /// </summary>
        protected virtual string _TaxUID(IRegistroFiscal toRegistroFiscal)
        {
            string tcTaxUID = "";
            string tcOperacionFiscal = string.Empty;
            string tcDevengado = string.Empty; ;
            string tcIVA = string.Empty;
            string tcPorcentajeIVA = string.Empty;
            string tcTerritorio = string.Empty;
            eOperacionFiscal lnDescripcionOperacion = _DescripcionOperacion(toRegistroFiscal);

            // Unclassified records get an empty identifier.
            if (lnDescripcionOperacion == eOperacionFiscal.NoDefinida)
            {
                return tcTaxUID;
            }

            tcOperacionFiscal = Convert.ToString(lnDescripcionOperacion);
            tcIVA = _cIVA;

            tcTaxUID = toRegistroFiscal._DescripcionTipoImpuesto.TrimEnd();

            // For Regularizacion the rate, territory and Dev/Ded parts stay empty and a blank
            // description is allowed. The result is then "ES.Regularizacion_ES.<iva><desc>.<iva>".
            if (lnDescripcionOperacion != eOperacionFiscal.Regularizacion)
            {
                if (string.IsNullOrWhiteSpace(tcTaxUID))
                {
                    return "";
                }

                // At a 0% rate the rate part stays empty and spaces are removed from the
                // description, so "Tipo 0" becomes "Tipo0".
                if (toRegistroFiscal._PorcenIVA == 0)
                {
                    if (tcTaxUID == "Tipo 0")
                    {
                        tcPorcentajeIVA = "";
                    }

                    tcTaxUID = tcTaxUID.Replace(" ", "");
                }
                else
                {
                    // The format drops trailing zeros, and a comma separator from the current
                    // culture is removed. With a comma culture, 10.5 becomes "105" and 21.00
                    // becomes "21".
                    tcPorcentajeIVA = toRegistroFiscal._PorcenIVA.ToString("0.#####").Replace(",", "");
                }

                if (toRegistroFiscal._Devengado)
                {
                    tcDevengado = "Dev";
                }
                else
                {
                    tcDevengado = "Ded";
                }

                tcTerritorio = "ES";
            }

            StringBuilder sb = new StringBuilder();
            // Example: operation O, description "General", rate 21, accrued, with _cIVA written as
            // <iva>, gives "ES.O_ES.<iva>General21ES.<iva>Dev".
            sb.AppendFormat("ES.{0}_ES.{1}{2}{3}{4}.{5}{6}", tcOperacionFiscal, tcIVA, tcTaxUID, tcPorcentajeIVA, tcTerritorio, tcIVA, tcDevengado);

            return sb.ToString();
        }

        /// <summary>
        /// Applies the same date rule that _SourceEntriesData applies inline. For a model that is
        /// not annual, records flagged as volume-of-operations or annual are dated the day before
        /// the period starts.
        /// </summary>
        protected virtual void _SourceEntriesDataFechaTransaccion(IRegistroFiscal toRegistroFiscal, IItem toItem)
        {
            if (!_lAnual)
            {
                //los no anuales necesitan que se ponga la fecha del periodo anterior
                if (toRegistroFiscal._VolumenOperaciones || toRegistroFiscal._Anual)
                {
                    toItem._TransactionTaxDate = _dFechaIni.AddDays(-1);
                }
            }
        }

        /// <summary>
        /// Base class marks no fields as editable.
        /// </summary>
        protected virtual Dictionary<string, string> _EditableObjectsModelo()
        {
            return new Dictionary<string, string>();
        }

        /// <summary>
        /// Base class returns the periods from the accounting module without changes.
        /// </summary>
        protected virtual DataTable _ConsultarPeriodos()
        {
            return CONTABILIDAD._ConsultarPeriodos();
        }

        protected virtual void _SourceEntriesValidateData()
        {
            return;
        }

        /// <summary>
        /// Base class lists no rates as out of force.
        /// </summary>
        protected virtual List<decimal> _PorcentajesNoVigentes()
        {
            return new List<decimal>();
        }

        #region "_SourceEntries methods"

        /// <summary>
        /// Per-item hook, called before the date override in _SourceEntriesData. A date set here is
        /// replaced when that override applies.
        /// </summary>
        protected virtual bool _SourceEntriesDataItem(IItem toItem, IRegistroFiscal toRegistroFiscal)
        {
            return true;
        }

        #endregion
        /// <summary>
        /// Dictionary.Add throws if either key is already present, so this must run only once per
        /// dictionary.
        /// </summary>
        protected void _DisableObjectsComplementary(ref Dictionary<string, string> toDictCasillasEditables)
        {
            toDictCasillasEditables.Add("complementary", "Id_NoEditable");
            toDictCasillasEditables.Add("complementary_substitute_number", "Id_NoEditable");
        }

        /// <summary>
        /// Returns the current year and the year before. A split exercise that differs from the
        /// current year adds the year two back, so year N gives {N, N-1} or {N, N-1, N-2}.
        /// </summary>
        protected string[] _EjerciciosConsulta()
        {
            string[] loEjercicios;
            string lcAny = _cAny;
            int lnAny = Convert.ToInt16(lcAny);
            int lnLengthArray;

            if (!string.IsNullOrWhiteSpace(_cEjercicioPartido) && _cEjercicioPartido != lcAny)
            {
                lnLengthArray = 3;
            }
            else
            {
                lnLengthArray = 2;
            }

            loEjercicios = new string[lnLengthArray];

            loEjercicios[0] = lcAny;
            loEjercicios[1] = Convert.ToString(lnAny - 1);

            if (lnLengthArray == 3)
            {
                loEjercicios[2] = Convert.ToString(lnAny - 2);
            }

            return loEjercicios;
        }

        /// <summary>
        /// Sets the model code, title, screen and submission type from the model number. For model
        /// 123 with the default type, these are "Modelo 123", "MODEL123" and "ES-VAT123-GENERAL".
        /// </summary>
        protected void _ConstructorPrivadoModelo(string tcModelo, string tcTipo = "VAT")
        {
            _cModelo = tcModelo;
            _cTitulo = "Modelo " + tcModelo;
            _Pantalla = "MODEL" + tcModelo;
            _cSubmissionReportType = "ES-" + tcTipo + tcModelo + "-GENERAL";
        }

        /// <summary>
        /// Makes the base, VAT, deductible VAT and surcharge non-negative, so -100 becomes 100; no
        /// other amount is changed.
        /// </summary>
        protected void _ImporteAbsoluto(IRegistroFiscal loIRegistroFiscal)
        {
            //-- Los importes de la regularizacio tienen que ser aboslutos
            loIRegistroFiscal._Bimpo = Math.Abs(loIRegistroFiscal._Bimpo);
            loIRegistroFiscal._IVA = Math.Abs(loIRegistroFiscal._IVA);
            loIRegistroFiscal._IVADeducible = Math.Abs(loIRegistroFiscal._IVADeducible);
            loIRegistroFiscal._Recargo = Math.Abs(loIRegistroFiscal._Recargo);
        }

        /// <summary>
        /// Null is accepted and ignored; otherwise rows are cleared before the table is disposed.
        /// </summary>
        protected void _DisposeDatatable(DataTable tdtDatatable)
        {
            if (tdtDatatable != null)
            {
                tdtDatatable.Rows.Clear();
                tdtDatatable.Dispose();
            }
        }

        /// <summary>
        /// _Mensaje_Error is cleared and the action set to Generate before any step runs. Generate
        /// makes _BusinessAdditionalData go on to the prior-period compensation.
        /// </summary>
        protected bool _ExecuteCompliance()
        {
            _Mensaje_Error = string.Empty;
            _oAccion = eComplianceAcciones.Generate;
            Timer();
            _SourceEntriesValidateData();

            // The && chain stops at the first step that returns false, so later steps never run
            // after a failure.
            return _BusinessData() && _SourceEntriesData() && ExecuteCompliance451();
        }

        /// <summary>
        /// Looks up the ISO code of the company's currency in the GESTION currency table. An empty
        /// currency code, or a lookup with no value, gives "EUR".
        /// </summary>
        protected string _BusinessCurreny()
        {
            string lcCodigoISO = _oEmpresa._Moneda;
            string lcValor = string.Empty;

            if (!string.IsNullOrWhiteSpace(lcCodigoISO))
            {
                lcValor = Convert.ToString(DB.SQLValor("moneda", "codigo", lcCodigoISO, "iso", "GESTION"));
            }

            if (string.IsNullOrWhiteSpace(lcValor))
            {
                lcValor = "EUR";
            }

            return lcValor;
        }

        /// <summary>
        /// Country name from the common country table; "España" when the company has no country or
        /// the lookup is blank.
        /// </summary>
        protected string _BusinessCountry()
        {
            string lcCountry = _oEmpresa._Pais;
            string lcValor = string.Empty;

            if (!string.IsNullOrWhiteSpace(lcCountry))
            {
                lcValor = Convert.ToString(DB.SQLValor("paises", "codigo", lcCountry, "nombre", "COMUNES")).TrimEnd();
            }

            if (string.IsNullOrWhiteSpace(lcValor))
            {
                lcValor = "España";
            }

            return lcValor;
        }

        /// <summary>
        /// Country letter code from the same table; "ES" when none is found. The source-entry
        /// account uses this.
        /// </summary>
        protected string _BusinessCountryCode()
        {
            string lcCountry = _oEmpresa._Pais;
            string lcValor = string.Empty;

            if (!string.IsNullOrWhiteSpace(lcCountry))
            {
                lcValor = Convert.ToString(DB.SQLValor("paises", "codigo", lcCountry, "letra", "COMUNES")).TrimEnd();
            }

            if (string.IsNullOrWhiteSpace(lcValor))
            {
                lcValor = "ES";
            }

            return lcValor;
        }

        #region "Virutal Methods - Protected"

        /// <summary>
        /// Identificador de la transacción del registro fiscal
        /// </summary>
        /// <param name="toRegistroFiscal">Registro Fiscal a asignar el número</param>
        /// <param name="tnTransactionID"></param>
        /// <returns></returns>
        protected virtual string _TransactionID(IRegistroFiscal toRegistroFiscal, int tnTransactionID)
        {
            // Base class uses the running counter from _SourceEntriesData, so IDs are 1, 2, 3 in
            // the order records are kept.
            return Convert.ToString(tnTransactionID);
        }
        #endregion

        #region "Entrada de datos de modelo"

        /// <summary>
        /// Rebuilds the source entries from _lstRegistrosFiscales, one item per record kept. The
        /// operation and TaxUID are copied from what is already stored on each record rather than
        /// worked out here.
        /// </summary>
        protected bool _SourceEntriesData()
        {
            int lnTransactionID = 0;
            // A new SourceEntry replaces any earlier one, so running this again does not duplicate
            // items. It must be created before _SourceEntryAccount writes to it.
            _SourceEntries = new SourceEntry();

            _SourceEntryAccount();

            foreach (IRegistroFiscal loIRegistroFiscal in _lstRegistrosFiscales)
            {
                // In a model that is not annual, records that are annual and not accrued are
                // skipped. The counter is not advanced for them, so transaction IDs stay
                // consecutive.
                if (!_lAnual && loIRegistroFiscal._Anual && !loIRegistroFiscal._Devengado)
                {
                    continue;
                }

                lnTransactionID += 1;

                eOperacionFiscal lnOperacionFiscal = loIRegistroFiscal._OperacionFiscal;

                // Defaults to the period end date. NetAmount takes the base, TaxAmount the
                // deductible VAT and OtherTaxAmount the VAT amount.
                IItem loIItem = new Item()
                {
                    _TransactionID = _TransactionID(loIRegistroFiscal, lnTransactionID),
                    _TransactionTaxDate = _dFechaFin,
                    _IsCorrection = loIRegistroFiscal._IsCorrection,
                    _TaxUID = loIRegistroFiscal._TaxUID,
                    _NetAmount = loIRegistroFiscal._Bimpo,
                    _TaxAmount = loIRegistroFiscal._IVADeducible,
                    _IsReverseCharge = loIRegistroFiscal._ISP ? true : false,
                    _TransactionType = loIRegistroFiscal._TransactionType,
                    _OtherTaxAmount = loIRegistroFiscal._IVA
                };

                _SourceEntriesDataItem(loIItem, loIRegistroFiscal);

                // Runs after the item hook, so for these records the date before the period start
                // always wins.
                if (!_lAnual)
                {
                    //los no anuales necesitan que se ponga la fecha del periodo anterior
                    if (loIRegistroFiscal._VolumenOperaciones || loIRegistroFiscal._Anual)
                    {
                        loIItem._TransactionTaxDate = _dFechaIni.AddDays(-1);
                    }
                }

                // A correction uses its own correction date when one is set, otherwise the
                // model-wide _dCorrectedTransactionDate.
                if (loIRegistroFiscal._IsCorrection)
                {
                    if (loIRegistroFiscal._DateCorrection != null)
                    {
                        loIItem._CorrectedTransactionDate = Convert.ToDateTime(loIRegistroFiscal._DateCorrection);
                    }
                    else
                    {
                        loIItem._CorrectedTransactionDate = _dCorrectedTransactionDate;
                    }
                }

                _SourceEntries._Items.Add(loIItem);
            }

            return true;
        }

        /// <summary>
        /// The account carries only VAT number type 1 and the country code; every other field is
        /// blank or zero.
        /// </summary>
        protected bool _SourceEntryAccount()
        {
            _SourceEntries._Account = new Account()
            {
                _VatNumberType = 1,
                _VatNumber = string.Empty,
                _CompanyName = "",
                _PersonName = "",
                _PersonSurname = "",
                _AddressType = "",
                _Address = "",
                _Number = "",
                _Municipality = "",
                _Province = "",
                _Zip = 0,
                _City = "",
                _NIF14 = "",
                _CountryCode = _BusinessCountryCode()
            };

            return true;
        }

        /// <summary>
        /// Indica si el NIF corresponde a una persona física:
        /// empieza por X, Y o Z, o empieza por un dígito.
        /// </summary>
        /// <param name="tcNif"></param>
        /// <returns></returns>
        protected bool _PersonaFisica(string tcNif)
        {
            // Null, empty or whitespace-only input is not a natural person.
            if (string.IsNullOrWhiteSpace(tcNif))
            {
                return false;
            }

            // Only the first character is tested and the check is case-sensitive. A lowercase "x"
            // fails the list and the digit test, and a leading space also gives false.
            string lcPrimerCaracter = tcNif.Substring(0, 1);
            List<string> xyz = new List<string>() { "X", "Y", "Z" };

            if (xyz.Contains(lcPrimerCaracter))
            {
                return true;
            }
            else
            {
                // For example, "12345678A" gives true and "B12345678" gives false.
                return Regex.IsMatch(tcNif, @"^\d");
            }
        }

        /// <summary>
        /// Only the Canarias territory reformats the text; other territories get it back unchanged.
        /// </summary>
        protected string ValidateDataStringModel(string tcCadena)
        {
            if (_oTerritorio == eTerritorioModelo.Canarias)
            {
                return FUNCTIONS._FormatoStringModelosCanarias(tcCadena);
            }

            return tcCadena;
        }

        #endregion
    }
}
