/*
 * Configures the annual 425 model on top of Modelo417 and adds two steps to the base pipeline: a
 * prorrata closing-entry check during pre-validation, and a per-invoice deduction type that
 * changes the transaction identifier. AsientoCierreProrrata sets _lAsientosLiquidacionesBienes to
 * false around the prorrata call, and while it is false the where-clause override returns an empty
 * filter. It also empties the fiscal record list it fills for the check. After the base tax UIDs,
 * TipoDeduccionFacturas marks invoices that have non-deductible records, and _TransactionID turns
 * that mark into TOTALND or PARCIALND. The editable-object map is built from scratch rather than
 * extended from the base map.
 */
using System;
using System.Data;
using System.Linq;
using System.Collections.Generic;
using brinoria.contabilidad;
using brinoria.images;
using CallaBex.S50.Modelos.enumerados;
using CallaBex.S50.Modelos.Interficies;

namespace CallaBex.S50.Modelos
{
    public class Modelo425 : Modelo417
    {
        #region Variables

        /// <summary>
        /// While this flag is false, _WhereCuentasAsientosLiquidacionesBienes returns an empty
        /// string instead of the base filter. Only AsientoCierreProrrata sets it to false, and it
        /// restores it to true right after the prorrata call.
        /// </summary>
        private bool _lAsientosLiquidacionesBienes = true;

        #endregion

        #region Constructores

        /// <summary>
        /// Sets the model as annual, substitutive, with representatives and not complementary.
        /// _lAnual is set before _ConstructorPrivadoModelo and the other flags after it.
        /// </summary>
        public Modelo425()
        {
            _lAnual = true;
            _ConstructorPrivadoModelo("425", "VAT");
            _lComplementaria = false;
            _lSustitutiva = true;
            _lRepresentantes = true;
        }

        #endregion 

        #region Metodos Protected Override

        protected override bool _PreValidateModel(bool tlExecute)
        {
            // The prorrata check runs only if base pre-validation passes. Its question goes to
            // the informative messages that the form asks, so only a failed base pre-validation
            // stops the model at this point.
            if (base._PreValidateModel(tlExecute))
            {
                AsientoCierreProrrata();
                return true;
            }

            return false;
        }

        #endregion

        #region Metodos Privados

        /// <summary>
        /// Returns false only when all of these hold: the prorrata applies to _dFechaIni, the
        /// settlement-entry lookup succeeds with no fiscal records loaded, and after _Deducible
        /// some record has _ProrrataAplicar set.
        /// </summary>
        private bool AsientoCierreProrrata()
        {
            bool lRetorno = true;
            // The flag is false only for the span of the static _ProrrataAplicar call, and it is
            // back to true before _AsientosLiquidaciones runs.
            _lAsientosLiquidacionesBienes = false;
            lRetorno = brinoria.contabilidad.CONTABILIDAD._ProrrataAplicar(_dFechaIni);
            _lAsientosLiquidacionesBienes = true;
            if (lRetorno)
            {
                // _Deducible runs only if _AsientosLiquidaciones returns true and the record list
                // is still empty afterwards. A non-empty list skips the prorrata-record check.
                if(_AsientosLiquidaciones() && _lstRegistrosFiscales.Count == 0)
                {
                    _Deducible();
                    if (_lstRegistrosFiscales.AsEnumerable()
                        .Where(reg => reg._ProrrataAplicar).Count() > 0)
                    {
                        _lstMensajes_Informativos.Add("No existe ningún asiento de regularización de prorrata." + Environment.NewLine + "¿Desea continuar con la generación del modelo?");
                        lRetorno = false;
                    }
                }
                // Whenever the prorrata applies, the list is emptied here, so records loaded for
                // this check do not stay in _lstRegistrosFiscales. When the prorrata does not
                // apply, the list is left as it is.
                _lstRegistrosFiscales.Clear();
            }
            return lRetorno;
        }

        private void EditableObjectsDatosEsdatisticosModelo(ref Dictionary<string, string> toEditableObjectsModelo)
        {
            // Adds four fields for each of five activity rows, from actividad_1 to
            // porcentaje_definitivo_5, which makes twenty entries.
            for (int nContador = 1; nContador <= 5; nContador++)
            {
                _AddEditableObjectModelo(ref toEditableObjectsModelo, "actividad_" + nContador.ToString());
                _AddEditableObjectModelo(ref toEditableObjectsModelo, "epigrafe_" + nContador.ToString());
                _AddEditableObjectModelo(ref toEditableObjectsModelo, "porcentaje_provisional_" + nContador.ToString());
                _AddEditableObjectModelo(ref toEditableObjectsModelo, "porcentaje_definitivo_" + nContador.ToString());
            }
        }

        private void EditableObjectsDatosRepresentanteModelo(ref Dictionary<string, string> toEditableObjectsModelo)
        {
            // Adds the fourteen identity and address fields of the representative, each name
            // ending in _rep.
            _AddEditableObjectModelo(ref toEditableObjectsModelo, "nif_rep");
            _AddEditableObjectModelo(ref toEditableObjectsModelo, "company_rep");
            _AddEditableObjectModelo(ref toEditableObjectsModelo, "direccion_sg_rep");
            _AddEditableObjectModelo(ref toEditableObjectsModelo, "nombre_via_rep");
            _AddEditableObjectModelo(ref toEditableObjectsModelo, "direccion_number_rep");
            _AddEditableObjectModelo(ref toEditableObjectsModelo, "direccion_floor_rep");
            _AddEditableObjectModelo(ref toEditableObjectsModelo, "direccion_door_rep");
            _AddEditableObjectModelo(ref toEditableObjectsModelo, "direccion_stair_rep");
            _AddEditableObjectModelo(ref toEditableObjectsModelo, "direccion_province_rep");
            _AddEditableObjectModelo(ref toEditableObjectsModelo, "direccion_municipality_rep");
            _AddEditableObjectModelo(ref toEditableObjectsModelo, "direccion_municipality_code_rep");
            _AddEditableObjectModelo(ref toEditableObjectsModelo, "direccion_zip_rep");
            _AddEditableObjectModelo(ref toEditableObjectsModelo, "direccion_telephone_rep");
            _AddEditableObjectModelo(ref toEditableObjectsModelo, "direccion_fax_rep");
        }

        private void EditableObjectsDatosRepresentanteNotariaModelo(ref Dictionary<string, string> toEditableObjectsModelo)
        {
            // Adds four fields for each of three notarial powers, twelve entries from ape_nombre_1
            // to fecha_poder_3.
            for (int nContador = 1; nContador <= 3; nContador++)
            {
                _AddEditableObjectModelo(ref toEditableObjectsModelo, "ape_nombre_" + nContador.ToString());
                _AddEditableObjectModelo(ref toEditableObjectsModelo, "nif_" + nContador.ToString());
                _AddEditableObjectModelo(ref toEditableObjectsModelo, "notaria_" + nContador.ToString());
                _AddEditableObjectModelo(ref toEditableObjectsModelo, "fecha_poder_" + nContador.ToString());
            }
        }

        /// <summary>
        /// Modificaremos la deducibilidad en caso de existir igual registro no deducible y deducible, sobre lstRegistrosFiscales.
        /// </summary>
        private void TipoDeduccionFacturas()
        {
            if(_lstRegistrosFiscales.Count == 0)
            {
                return;
            }
            // Only records that are neither accrued nor non-subject take part. Non-deductible
            // records (type not deductible, or prorrata non-deductible) and deductible records are
            // each keyed by invoice plus account, and the first record for each key is kept.
            var dictNoDeducibles = new Dictionary<string, IRegistroFiscal>();
            var dictDeducibles = new Dictionary<string, IRegistroFiscal>();
            _lstRegistrosFiscales.AsEnumerable().Where(reg => !reg._Devengado && !reg._OperacionNoSujeta
                                                             && (!reg._TipoIVADeducible || reg._ProrrataNoDeducible)
                                                       ).ToList()
                                                .ForEach(reg => { IRegistroFiscalToDictinary(ref dictNoDeducibles, reg); });

            // The deductible map is filled only when there is a non-deductible record to compare
            // against. Otherwise no record's deduction type changes.
            if (dictNoDeducibles != null && dictNoDeducibles.Count > 0)
            {
                _lstRegistrosFiscales.AsEnumerable().Where(reg => !reg._Devengado && !reg._OperacionNoSujeta
                                                             && (reg._TipoIVADeducible 
                                                             && !reg._ProrrataNoDeducible)
                                                       ).ToList()
                                                .ForEach(reg => { IRegistroFiscalToDictinary(ref dictDeducibles, reg); });
                // Example: invoice F1 on account A has one deductible and one non-deductible
                // record, so every matching record becomes Parcial, the deductible one included.
                // Invoice F2 has only non-deductible records, so it becomes No. Invoices with no
                // non-deductible record keep their current value.
                dictNoDeducibles.AsEnumerable().Where(kvp => dictDeducibles.ContainsKey(kvp.Value._Factura + kvp.Value._Cuenta))
                                               .ToList()
                                               .ForEach(kvp => { TipoDeduccionRegistroFiscal(kvp.Value, TipoDeduccionFactura.Parcial); });
                dictNoDeducibles.AsEnumerable().Where(kvp => !dictDeducibles.ContainsKey(kvp.Value._Factura + kvp.Value._Cuenta))
                                               .ToList()
                                               .ForEach(kvp => { TipoDeduccionRegistroFiscal(kvp.Value, TipoDeduccionFactura.No); });
            }

            dictNoDeducibles.Clear();
            dictNoDeducibles = null;
            dictDeducibles.Clear();
            dictDeducibles = null;
        }

        private void TipoDeduccionRegistroFiscal(IRegistroFiscal toRegistroFiscal, TipoDeduccionFactura toTipoDeduccionFactura)
        {
            // Applies the type to every non-accrued, subject record with the same _Factura and
            // _Cuenta. It compares the two fields directly rather than the concatenated key.
            _lstRegistrosFiscales.AsEnumerable().Where(reg => !reg._Devengado && !reg._OperacionNoSujeta && reg._Factura == toRegistroFiscal._Factura && reg._Cuenta == toRegistroFiscal._Cuenta)
                                                .ToList()
                                                .ForEach(reg => { reg._TipoDeduccionFactura = toTipoDeduccionFactura; });
        }
        
        private void IRegistroFiscalToDictinary(ref Dictionary<string, IRegistroFiscal> toDictRegistros, IRegistroFiscal toRegistrosFiscal)
        {
            // Builds the key by concatenating the string forms of _Factura and _Cuenta. A later
            // record whose key already exists is ignored, so the first one stays.
            var lcKey = Convert.ToString(toRegistrosFiscal._Factura) + Convert.ToString(toRegistrosFiscal._Cuenta);
            if (!toDictRegistros.ContainsKey(lcKey))
            {
                toDictRegistros.Add(lcKey, toRegistrosFiscal);
            }
        }

        #endregion Metodos Privados

        #region Metodos Protected Override

        protected override string _WhereCuentasAsientosLiquidacionesBienes(string tcWhereProrrata)
        {
            // Returns the base filter unless _lAsientosLiquidacionesBienes is false, in which case
            // the filter is an empty string.
            return _lAsientosLiquidacionesBienes ? base._WhereCuentasAsientosLiquidacionesBienes(tcWhereProrrata) : string.Empty;
        }

        protected override bool _BusinessAdditionalData()
        {
            // The total-income step uses model code 420 and runs even when the base step returns
            // false. Its outcome does not change the returned base result.
            var lRetorno = base._BusinessAdditionalData();
            _BusinessTotalIngresosModelo("420");
            return lRetorno;
        }

        protected override void _BusinessDataTerritorio()
        {
            // Because it is assigned after the base call, the company's _GranEmpresa value
            // overrides any _BigCompany set there.
            base._BusinessDataTerritorio();
            _Business._BigCompany = _oEmpresa._GranEmpresa;
        }

        protected override eOperacionFiscal _DescripcionOperacionBefore(IRegistroFiscal toRegistroFiscal)
        {
            // Keeps any base classification. Only an undefined one becomes
            // ImportacionesBienesInversionArt25, and only for a non-accrued record with
            // configuration key DED_B2, community account 3 and entry operation 24.
            var lOperacionFiscal = base._DescripcionOperacionBefore(toRegistroFiscal);

            if (lOperacionFiscal == eOperacionFiscal.NoDefinida &&
                      !toRegistroFiscal._Devengado && toRegistroFiscal._ClaveConfiguracion == "DED_B2" &&
                      toRegistroFiscal._CuentaComunitaria == 3 && toRegistroFiscal._OperacionAsiento == 24)
            {
                lOperacionFiscal = eOperacionFiscal.ImportacionesBienesInversionArt25;
            }
            return lOperacionFiscal;
        }

        protected override void _OperacionesImporteAbsoluto()
        {
            // With no fiscal records, the method returns before the base step as well. Otherwise,
            // after the base step, records of operation ModificacionByCporConcurso that have
            // _CriterioCaja false also get _ImporteAbsoluto.
            if(_lstRegistrosFiscales.Count == 0)
            {
                return;
            }
            base._OperacionesImporteAbsoluto();
            _lstRegistrosFiscales.AsEnumerable()
                                 .Where(reg => reg._CriterioCaja == false &&
                                               reg._OperacionFiscal == eOperacionFiscal.ModificacionByCporConcurso)
                                 .ToList()
                                 .ForEach(reg =>
                                          {
                                              _ImporteAbsoluto(reg);
                                          });
            
        }

        protected override void _TaxUIDS()
        {
            base._TaxUIDS();
            // _TransactionID reads the _TipoDeduccionFactura values that this call sets.
            TipoDeduccionFacturas();
        }

        protected override string _TransactionID(IRegistroFiscal toRegistroFiscal, int tnTransactionID)
        {
            // Maps No to TOTALND and Parcial to PARCIALND. Any other deduction type leaves the
            // label empty and falls back to the base identifier, and tnTransactionID is used only
            // in that fallback.
            TipoDeduccionFactura eTipoDeduccionFactura = toRegistroFiscal._TipoDeduccionFactura;
            var lcTipoDeduccion = string.Empty;
            switch (eTipoDeduccionFactura)
            {
                case TipoDeduccionFactura.No:
                    lcTipoDeduccion = "TOTALND";
                    break;
                case TipoDeduccionFactura.Parcial:
                    lcTipoDeduccion = "PARCIALND";
                    break;
            }
            if (string.IsNullOrWhiteSpace(lcTipoDeduccion))
            {
                return base._TransactionID(toRegistroFiscal, tnTransactionID);
            }
            return lcTipoDeduccion;

        }

        protected override Dictionary<string, string> _EditableObjectsModelo()
        {
            // Builds a new map without calling the base, so base entries are not included. Boxes
            // 91–93, 114, 136 and 137 map to their own names, and boxes 116–119, 129–132 and
            // 142–146, thirteen in all, map to boxEditable. The flags map to Id_NoEditable, and
            // the three helpers then add 46 more fields.
            var loRetorno = new Dictionary<string, string>();

            loRetorno.Add("box91", "box91");
            loRetorno.Add("box92", "box92");
            loRetorno.Add("box93", "box93");
            loRetorno.Add("box114", "box114");
            for (int cont = 116; cont <= 119; cont++)
            {
                loRetorno.Add("box" + cont.ToString(), "boxEditable");
            }
            for (int cont = 129; cont <= 132; cont++)
            {
                loRetorno.Add("box" + cont.ToString(), "boxEditable");
            }
            loRetorno.Add("box136", "box136");
            loRetorno.Add("box137", "box137");
            for (int cont = 142; cont <= 146; cont++)
            {
                loRetorno.Add("box" + cont.ToString(), "boxEditable");
            }
            loRetorno.Add("nif_sujeto_pasivo", "Operaciones en régimen especial de Agencias de viajes");
            loRetorno.Add("company_sujeto_pasivo", "Operaciones en régimen especial de Agencias de viajes");
            loRetorno.Add("personas_juridicas_rep_lugar_firma", "En testimonio de lo cual firma(n) la presente declaración en");
            loRetorno.Add("complementary", "Id_NoEditable");
            loRetorno.Add("complementary_substitute_number", "Id_NoEditable");
            loRetorno.Add("granempresa", "Id_NoEditable");
            loRetorno.Add("sustitutiva", "Id_NoEditable");
            loRetorno.Add("devolucionmensual", "Id_NoEditable");
            loRetorno.Add("pequeño_empresario", "Id_NoEditable");
            loRetorno.Add("sustitutiva_rectificacion", "Id_NoEditable");
            loRetorno.Add("operaciones_terceros_chec", "Id_NoEditable");
            loRetorno.Add("operaciones_chec", "Id_NoEditable");

            EditableObjectsDatosEsdatisticosModelo(ref loRetorno);
            EditableObjectsDatosRepresentanteModelo(ref loRetorno);
            EditableObjectsDatosRepresentanteNotariaModelo(ref loRetorno);

            return loRetorno;
        }

        #endregion Metodos Protected Override
    }
}
