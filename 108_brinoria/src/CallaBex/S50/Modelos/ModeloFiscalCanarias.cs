/*
 * Specialises the generic fiscal model for the Canary Islands IGIC territory by overriding hooks
 * of ModeloFiscal. Prevalidation checks the company settings that the Canary forms need. Source
 * records whose rate is not in force for the exercise are removed, and each configured type is
 * matched to records to stamp a configuration key. The business header is filled with the Canary
 * address, IBAN and representatives. These methods read and change base-class state in place
 * (_oEmpresa, _Business, _lstRegistrosFiscales, _lstDetalleRegistrosFiscales), and a few return
 * SQL fragments that limit queries to this territory.
 */
using Newtonsoft.Json;
using CallaBex.S50.Modelos.Clases;
using CallaBex.S50.Modelos.Interficies;
using brinoria.contabilidad;
using brinoria.db;
using brinoria.enumerations;
using brinoria.functions;
using brinoria.interficies;
using brinoria.usuario;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using CallaBex.S50.Modelos.enumerados;
using Transaction = System.Data.SqlClient.SqlTransaction;
using SqlConnection = System.Data.SqlClient.SqlConnection;


namespace CallaBex.S50.Modelos
{
    /// <summary>
    /// Canary model: fixes the territory in its constructor and supplies the Canary company fields,
    /// record filters, editable boxes and SQL fragments to the base model.
    /// </summary>
    public class ModeloFiscalCanarias : ModeloFiscal
    {
        /// <summary>
        /// Defaults for every instance: Canary territory, a complementary return allowed, and
        /// generated files written with the "dec" extension.
        /// </summary>
        public ModeloFiscalCanarias()
        {
            _oTerritorio = eTerritorioModelo.Canarias;

            // Por defecto
            _lComplementaria = true;
            _cExtensionGeneracion = "dec";
        }

        /// <summary>
        /// When true, VisibilidadCasillasExcesoIGIC adds the four excess-IGIC boxes to the editable
        /// set. It is virtual so a derived model can compute it, for example from
        /// HayMasSeisTiposIGIC.
        /// </summary>
        protected virtual bool MuchosTiposIGIC { get; set; }

        /// <summary>
        /// Base validation runs first; if it fails, the method returns at once and leaves whatever
        /// error the base stored.
        /// </summary>
        protected override bool _PreValidateModel(bool tlExecute)
        {
            if (base._PreValidateModel(tlExecute) == false)
            {
                return false;
            }

            // Collects the user-facing label of each required Canary company field that is blank
            // or whitespace.
            List<string> paDatosInvalidos = new List<string>();
            string lcMensaje = string.Empty;
            string lcSeparador = string.Empty;

            if (string.IsNullOrWhiteSpace(_oEmpresa._RutaGeneracionModelos))
            {
                paDatosInvalidos.Add("Ruta de generación");
            }

            if (string.IsNullOrWhiteSpace(_oEmpresa._CuentaIbanCanarias))
            {
                paDatosInvalidos.Add("Código IBAN de ingreso / devolución");
            }
            if (string.IsNullOrWhiteSpace(_oEmpresa._ApellidosTC))
            {
                paDatosInvalidos.Add("Nombre / Razón social");
            }
            if (string.IsNullOrWhiteSpace(_oEmpresa._CifTC))
            {
                paDatosInvalidos.Add("N.I.F.");
            }
            if (string.IsNullOrWhiteSpace(_oEmpresa._CodigoPostalCanarias))
            {
                paDatosInvalidos.Add("Código postal");
            }
            if (string.IsNullOrWhiteSpace(_oEmpresa._CodigoMunicipioCanarias))
            {
                paDatosInvalidos.Add("Código de municipio");
            }
            if (string.IsNullOrWhiteSpace(_oEmpresa._SiglaCanarias))
            {
                paDatosInvalidos.Add("Sigla de la vía pública");
            }
            if (string.IsNullOrWhiteSpace(_oEmpresa._NombreViaCanarias))
            {
                paDatosInvalidos.Add("Nombre de la vía pública");
            }
            // Joins the labels with " ," placed before every item except the first. For example, a
            // missing NIF and postal code give "N.I.F. ,Código postal".
            foreach (var data in paDatosInvalidos)
            {
                lcMensaje += lcSeparador + data;
                lcSeparador = " ,";
            }

            // An empty IGIC type configuration is also reported. The phrase starts with "Los" when
            // it is the only problem, and is appended with " y los" after the field labels
            // otherwise.
            if (_ConfiguracionModelo().Count() == 0)
            {
                if (paDatosInvalidos.Count == 0)
                {
                    lcMensaje += "Los tipos de IGIC en la configuración del " + _Titulo;
                }
                else
                {
                    lcMensaje += " y los tipos de IGIC en la configuración del " + _Titulo;
                }
            }

            // Any text in the message fails prevalidation; the error stored for display ends with
            // a period.
            if (!string.IsNullOrWhiteSpace(lcMensaje))
            {
                _Mensaje_Error = "Revise el/los apartados de la configuración de los modelos de Canarias: " + Environment.NewLine + Environment.NewLine + lcMensaje + ".";
                return false;
            }

            return true;
        }

        /// <summary>
        /// For each rate not in force in the current exercise, removes the non-refund records with
        /// that rate from _lstRegistrosFiscales. Refund records (_Devolucion true) are kept
        /// whatever their rate. Example: in 2020, non-refund records at 6.5 and 13.5 are dropped.
        /// </summary>
        protected override void _SourceEntriesValidateData()
        {
            foreach (var lnPorcen in _PorcentajesNoVigentes())
            {
                if (_lstRegistrosFiscales.AsEnumerable().Where(reg => (reg._Devolucion == false && reg._PorcenIVA == lnPorcen)).ToList().Count > 0)
                {
                    _lstRegistrosFiscales.RemoveAll(reg => (reg._Devolucion == false && reg._PorcenIVA == lnPorcen));
                }
            }
        }

        /// <summary>
        /// Picks the list by exact string comparison of the exercise: "2019" gives [7], "2020"
        /// gives [6.5, 13.5], and any other exercise gives an empty list. With an empty list, the
        /// removal and warning loops that call this do nothing.
        /// </summary>
        protected override List<decimal> _PorcentajesNoVigentes()
        {
            List<decimal> lnListPorcentajes = new List<decimal>();
            if (_Ejercicio == "2019")
            {
                lnListPorcentajes.Add(7);
            }
            else if (_Ejercicio == "2020")
            {
                lnListPorcentajes = new List<decimal>() { 6.5m, 13.5m };
            }

            return lnListPorcentajes;
        }

        /// <summary>
        /// Canary models use the company's general activity list; this override adds no
        /// territory-specific list.
        /// </summary>
        protected override brinoria.empresa.Empresa.ActividadesModelo _ActividadesTerritorio()
        {
            return _oEmpresa._ActividadesModelos;
        }

        protected override void _BusinessDataTerritorio()
        {
            // The IBAN is built by concatenating two company fields. Prevalidation only checks
            // that the account part is non-blank, so an empty prefix still yields a value.
            _Business._Iban = _oEmpresa._IbanCanarias + _oEmpresa._CuentaIbanCanarias;
            // The next three flags are copied from the company's Canary settings without change.
            _Business._SpecialRegimeMonthlyReturn = _oEmpresa._InscritoCanarias;
            _Business._ThirdPartyAnnualSubmission = _oEmpresa._OperacionesTercerasPersonasCanarias;
            _Business._SpecialRegimeSmallCompaniesandSelfemployees =
                _oEmpresa._AcogidoRegimenEspecialCanarias;
        }

        /// <summary>
        /// Adds one address of type "Fiscal" built from the company's Canary fields and always
        /// returns true. Each string is trimmed, so these fields must not be null. Floor and
        /// municipality code are converted through _StringToNumber, and free-text names go through
        /// ValidateDataStringModel.
        /// </summary>
        protected override bool _BusinessAddresses()
        {
            _Business._Addresses.Add(new Address()
            {
                _AddressType = _oEmpresa._SiglaCanarias.Trim(),
                _Address = ValidateDataStringModel(_oEmpresa._NombreViaCanarias.Trim()),
                _NumberType = "",
                _Number = _oEmpresa._NumeroCanarias.Trim(),
                _NumberQualifier = "",
                _Block = "",
                _Stair = _oEmpresa._EscaleraCanarias.Trim(),
                _Floor = _StringToNumber(_oEmpresa._PisoCanarias),
                _Door = _oEmpresa._PuertaCanarias.Trim(),
                _Portal = 0,
                _Complement = "",
                _PhoneNumber = _oEmpresa._TelefonoCanarias.Trim(),
                _MobileNumber = "",
                _Fax = _oEmpresa._FaxCanarias.Trim(),
                _Email = "",
                _Zip = _oEmpresa._CodigoPostalCanarias.Trim(),
                _Province = ValidateDataStringModel(_oEmpresa._ProvinciaCanarias.Trim()),
                _City = ValidateDataStringModel(_oEmpresa._MunicipioCanarias.Trim()),
                _Municipality = ValidateDataStringModel(_oEmpresa._MunicipioCanarias.Trim()),
                _MunicipalityCode = _StringToNumber(_oEmpresa._CodigoMunicipioCanarias),
                _Country = _BusinessCountry(),
                _CountryCode = _BusinessCountryCode(),
                _Type = "Fiscal"
            }
            );
            return true;
        }

        /// <summary>
        /// Does nothing unless representatives are enabled. If the company NIF belongs to a natural
        /// person, one natural representative is built from the company's own fields. Otherwise one
        /// legal-person representative is added per configured item with a non-blank name. Every
        /// path returns true.
        /// </summary>
        protected override bool _BusinessRepresentatives()
        {
            if (!_lRepresentantes)
            {
                return true;
            }

            brinoria.empresa.Empresa.RepresentantesPersonasJuridicasModelo loRepresentantesPersonaJuridica
                = _oEmpresa._RepresentantesPersonasJuridicasCanariasModelo;

            if (FUNCTIONS._NIFPersonaFisica(_oEmpresa._CifTC.Trim()))
            {
                _BusinessRepresentativesFisica();
            }
            else if (loRepresentantesPersonaJuridica._Items.Count > 0)
            {
                loRepresentantesPersonaJuridica._Items
                    .Where(rep => !string.IsNullOrWhiteSpace(rep._Nombre))
                    .ToList()
                    .ForEach(rep => _BusinessRepresentativesJuridica(rep));
            }

            return true;
        }

        /// <summary>
        /// Adds a "Natural" representative, then attaches its identifier and address. It relies on
        /// the new entry being the last one in the list.
        /// </summary>
        protected override bool _BusinessRepresentativesFisica()
        {
            _Business._Representatives.Add(new Representative()
            {
                _Type = "Natural",
                _NameOrPersonSurname = ValidateDataStringModel(_oEmpresa._ApellidosRepresentanteCanarias.Trim()),
                _PersonFirstName = ValidateDataStringModel(_oEmpresa._NombreRepresentanteCanarias.Trim())
            });
            // Index of the representative just added; the identifier and address must be attached
            // to it, not to an earlier entry.
            int lnRepresentativeNumber = _Business._Representatives.Count - 1;
            _Business._Representatives[lnRepresentativeNumber]._RegistrationIdentifiers.Add(new RepresentativeRegistrationIdentifier()
            {
                _Identifier = _oEmpresa._CifRepresentanteCanarias.Trim(),
                _Type = "VRN"
            });
            _Business._Representatives[lnRepresentativeNumber]._Addresses.Add(new RepresentativeAddress()
            {
                _AddressType = _oEmpresa._SiglaRepresentanteCanarias.Trim(),
                _Address = ValidateDataStringModel(_oEmpresa._NombreViaRepresentanteCanarias.Trim()),
                _Number = _StringToNumber(_oEmpresa._NumeroRepresentanteCanarias),
                _Stair = _oEmpresa._EscaleraRepresentanteCanarias.Trim(),
                _Floor = _oEmpresa._PisoRepresentanteCanarias.Trim(),
                _Door = _oEmpresa._PuertaRepresentanteCanarias.Trim(),
                _PhoneNumber = _oEmpresa._TelefonoRepresentanteCanarias.Trim(),
                _Fax = _oEmpresa._FaxRepresentanteCanarias.Trim(),
                _City = ValidateDataStringModel(_oEmpresa._MunicipioRepresentanteCanarias.Trim()),
                _Province = ValidateDataStringModel(_oEmpresa._ProvinciaRepresentanteCanarias.Trim()),
                _Municipality = ValidateDataStringModel(_oEmpresa._MunicipioRepresentanteCanarias.Trim()),
                _MunicipalityCode = _StringToNumber(_oEmpresa._CodigoMunicipioRepresentanteCanarias),
                _Zip = _StringToNumber(_oEmpresa._CodigoPostalRepresentanteCanarias)
            });

            return true;
        }


        /// <summary>
        /// Normalises a trimmed CNAE code by length. Length 3 becomes "0" plus the first two
        /// characters ("123" → "012"). Length 4 keeps the first three ("1234" → "123"). Any other
        /// length is returned trimmed but otherwise unchanged, and a null input throws on Trim.
        /// </summary>
        protected override string _CodigoCNAE(string tcCodigoCNAE)
        {
            string lcCodigoCNAE = tcCodigoCNAE.Trim();
            switch (lcCodigoCNAE.Length)
            {
                case 3:
                    lcCodigoCNAE = "0" + lcCodigoCNAE.Substring(0, 2);
                    break;
                case 4:
                    lcCodigoCNAE = lcCodigoCNAE.Substring(0, 3);
                    break;
            }
            return lcCodigoCNAE;
        }

        /// <summary>
        /// Stamps loConfModelo._Tipo as the configuration key on accrued records that match the
        /// type's filter and its IGIC type. A record matched by several configuration entries keeps
        /// the key of the last one processed. Returns false only for codes not starting with "DEV";
        /// Substring(0, 3) needs a code of at least three characters.
        /// </summary>
        protected override bool _ConfiguracionTipoModeloDevengado(ITipoModelo loConfModelo)
        {
            switch (loConfModelo._Tipo)
            {
                // Broadest named case: IVA_DEV, EXEN_DEV or nationally treated records, excluding
                // reverse charge and cash criterion.
                case "DEV_ON":
                    _lstRegistrosFiscales.AsEnumerable().Where(reg => reg._Devengado &&
                                                        (reg._TipoRegistro == "IVA_DEV" || reg._TipoRegistro == "EXEN_DEV" || reg._TratamientoNacional) &&
                                                        reg._ISP == false &&
                                                        reg._CriterioCaja == false &&
                                                        reg._TipoIVA == loConfModelo._Tipo_Iva).ToList().ForEach(reg => { reg._ClaveConfiguracion = loConfModelo._Tipo; });
                    break;

                // Same as DEV_ON but limited to IVA_DEV records, so exempt and nationally treated
                // ones are not stamped here.
                case "DEV_OP":
                    _lstRegistrosFiscales.AsEnumerable().Where(reg => reg._Devengado &&
                                                        reg._TipoRegistro == "IVA_DEV" &&
                                                        reg._ISP == false &&
                                                        reg._CriterioCaja == false &&
                                                        reg._TipoIVA == loConfModelo._Tipo_Iva).ToList().ForEach(reg => { reg._ClaveConfiguracion = loConfModelo._Tipo; });
                    break;

                // Reverse-charge IVA_DEV records only; the cash-criterion flag is not checked in
                // this case.
                case "DEV_IS":
                    _lstRegistrosFiscales.AsEnumerable().Where(reg => reg._Devengado &&
                                                    reg._TipoRegistro == "IVA_DEV" &&
                                                    reg._ISP == true &&
                                                    reg._TipoIVA == loConfModelo._Tipo_Iva).ToList().ForEach(reg => { reg._ClaveConfiguracion = loConfModelo._Tipo; });
                    break;

                // Any other DEV code takes IVA_DEV and RECC_DEV records, whatever their
                // reverse-charge or cash-criterion flags.
                default:
                    if (loConfModelo._Tipo.Substring(0, 3) == "DEV")
                    {
                        _lstRegistrosFiscales.AsEnumerable()
                       .Where(reg => reg._Devengado &&
                                    (reg._TipoRegistro == "IVA_DEV" ||
                                     reg._TipoRegistro == "RECC_DEV") &&
                                     reg._TipoIVA == loConfModelo._Tipo_Iva)
                       .ToList().ForEach(reg => { reg._ClaveConfiguracion = loConfModelo._Tipo; });
                    }
                    else
                        return false;
                    break;
            }

            return true;
        }

        /// <summary>
        /// Deductible counterpart: stamps the key on non-accrued records that match the type's
        /// filter and IGIC type. Returns false only for codes not starting with "DED".
        /// </summary>
        protected override bool _ConfiguracionTipoModeloDeducible(ITipoModelo loConfModelo)
        {
            switch (loConfModelo._Tipo)
            {
                // DED_01 and DED_B1 use identical filters: IVA_DED, EXEN_DED and RECC_DED records.
                case "DED_01":
                    _lstRegistrosFiscales.AsEnumerable()
                .Where(reg => reg._Devengado == false &&
                                (reg._TipoRegistro == "IVA_DED" ||
                                 reg._TipoRegistro == "EXEN_DED" ||
                                 reg._TipoRegistro == "RECC_DED") &&
                                 reg._TipoIVA == loConfModelo._Tipo_Iva).ToList()
                .ForEach(reg => { reg._ClaveConfiguracion = loConfModelo._Tipo; });
                    break;

                case "DED_B1":
                    _lstRegistrosFiscales.AsEnumerable()
                .Where(reg => reg._Devengado == false &&
                                (reg._TipoRegistro == "IVA_DED" ||
                                 reg._TipoRegistro == "EXEN_DED" ||
                                 reg._TipoRegistro == "RECC_DED") &&
                                 reg._TipoIVA == loConfModelo._Tipo_Iva).ToList()
                .ForEach(reg => { reg._ClaveConfiguracion = loConfModelo._Tipo; });
                    break;

                // DED_02 and DED_B2 exclude exempt records and reverse-charge ones.
                case "DED_02":
                case "DED_B2":
                    _lstRegistrosFiscales.AsEnumerable()
                .Where(reg => reg._Devengado == false &&
                                (reg._TipoRegistro == "IVA_DED" ||
                                 reg._TipoRegistro == "RECC_DED") &&
                                reg._ISP == false &&
                                 reg._TipoIVA == loConfModelo._Tipo_Iva).ToList()
                .ForEach(reg => { reg._ClaveConfiguracion = loConfModelo._Tipo; });
                    break;

                // Any other DED code takes IVA_DED and RECC_DED records, with no reverse-charge
                // filter.
                default:
                    if (loConfModelo._Tipo.Substring(0, 3) == "DED")
                    {
                        _lstRegistrosFiscales.AsEnumerable()
                       .Where(reg => reg._Devengado == false &&
                                    (reg._TipoRegistro == "IVA_DED" ||
                                     reg._TipoRegistro == "RECC_DED") &&
                                     reg._TipoIVA == loConfModelo._Tipo_Iva).ToList()
                       .ForEach(reg => { reg._ClaveConfiguracion = loConfModelo._Tipo; });
                    }
                    else
                        return false;
                    break;
            }

            return true;
        }

        /// <summary>
        /// Builds the map of editable box keys to their display captions. The map is then passed by
        /// reference to _DisableObjectsComplementary, which may change it before it is returned.
        /// </summary>
        protected override Dictionary<string, string> _EditableObjectsModelo()
        {
            Dictionary<string, string> lDictCasillasEditables = new Dictionary<string, string>();

            lDictCasillasEditables.Add("box37", "Regularización de cuotas soportadas por bienes de inversión");
            lDictCasillasEditables.Add("box38", "Regularización de cuotas soportadas antes del inicio de la actividad");
            lDictCasillasEditables.Add("box39", "Regularización por aplicación del porcentaje definitivo de prorrata");
            lDictCasillasEditables.Add("box42", "Regularización cuotas artículo 22.8.5ª Ley 20/1991");
            lDictCasillasEditables.Add("box43", "Cuotas IGIC a compensar de periodos anteriores");
            lDictCasillasEditables.Add("box44", "A deducir (exclusivamente en caso de liquidación complementaria)");
            lDictCasillasEditables.Add("fpago", "Forma de pago");

            _DisableObjectsComplementary(ref lDictCasillasEditables);

            return lDictCasillasEditables;
        }

        /// <summary>
        /// SQL condition returned with a leading space so it can be appended directly after other
        /// query text.
        /// </summary>
        protected override string _CodigoTerritorio()
        {
            return " t.tipo = 1";
        }

        /// <summary>
        /// Quoted SQL literal for the entry type used to find proration settlement entries.
        /// </summary>
        protected override string _WhereTipoAsientosLiquidacionProrrata()
        {
            return "'7'";
        }

        /// <summary>
        /// Quoted SQL literal for the movement type used to find asset settlement entries.
        /// </summary>
        protected override string _WhereTipoMovimientoAsientosLiquidacionBien()
        {
            return "'19'";
        }

        /// <summary>
        /// Runs checks over the detail records and raises warnings only (TipoValidacion.Aviso)
        /// through _AddIncidencias. It always returns an empty string, so none of these checks
        /// blocks generation on its own.
        /// </summary>
        protected override string _ValidateDataBefore()
        {
            List<IRegistroFiscal> lIRegistrosFiscales = null;

            // Exports carrying a non-zero rate are flagged.
            lIRegistrosFiscales = _lstDetalleRegistrosFiscales.AsEnumerable()
                .Where(reg => reg._OperacionFiscal == eOperacionFiscal.Exportaciones
                && reg._PorcenIVA != decimal.Zero).ToList();
            _AddIncidencias(lIRegistrosFiscales, TipoValidacion.Aviso,
                TipoIncidenciaModelo.TipoImpositivoExentoExportaciones);

            // Non-refund detail records at rates not in force are warned about here, while
            // _SourceEntriesValidateData removes them from the main record list.
            ValidateDataBeforePorcentajesNoVigentes();

            // Exempt categories are flagged when they carry a non-zero rate or are marked as not
            // subject.
            lIRegistrosFiscales = _lstDetalleRegistrosFiscales.AsEnumerable()
                .Where(reg => reg._OperacionFiscal == eOperacionFiscal.OperacionesInteriorExentasArt25
                && (reg._PorcenIVA != decimal.Zero || reg._OperacionNoSujeta)).ToList();
            _AddIncidencias(lIRegistrosFiscales, TipoValidacion.Aviso,
                TipoIncidenciaModelo.TipoImpositivoExentoOperacionesInteriorExentasArt25);

            lIRegistrosFiscales = _lstDetalleRegistrosFiscales.AsEnumerable()
                .Where(reg => reg._OperacionFiscal == eOperacionFiscal.OperacionesAreasExentas
                && (reg._PorcenIVA != decimal.Zero || reg._OperacionNoSujeta)).ToList();
            _AddIncidencias(lIRegistrosFiscales, TipoValidacion.Aviso,
                TipoIncidenciaModelo.TipoImpositivoExentoOperacionesAreasExentas);

            // The ZEC check applies only to entries with operation 20, and the next check applies
            // only to entries without it, so one record cannot trigger both.
            lIRegistrosFiscales = _lstDetalleRegistrosFiscales.AsEnumerable()
                .Where(reg => reg._OperacionFiscal == eOperacionFiscal.OperacionesExentasZEC
                && (reg._PorcenIVA != decimal.Zero || reg._OperacionNoSujeta)
                && reg._OperacionAsiento == 20).ToList();
            _AddIncidencias(lIRegistrosFiscales, TipoValidacion.Aviso,
                TipoIncidenciaModelo.TipoImpositivoExentoOperacionesExentasZEC);

            lIRegistrosFiscales = _lstDetalleRegistrosFiscales.AsEnumerable()
                .Where(reg => reg._OperacionFiscal == eOperacionFiscal.OperacionesExentasDerechoDeduccion
                && (reg._PorcenIVA != decimal.Zero || reg._OperacionNoSujeta) 
                && reg._OperacionAsiento != 20).ToList();
            _AddIncidencias(lIRegistrosFiscales, TipoValidacion.Aviso,
                TipoIncidenciaModelo.TipoImpositivoExentoOperacionesExentasDerechoDeduccion);

            return "";
        }

        /// <summary>
        /// Only active when the REBU letter adjustment is on. Rows of the cash-criterion accrual
        /// table whose operation is -1 are reclassified in place, as 38 or 0, using the previous
        /// exercise's invoices.
        /// </summary>
        protected override void _OperacionesCriterioCajaDevengado(ref DataTable tdtIVACriterioCajaDevengado)
        {
            if (!_lLetrasAjusteREBU)
            {
                return;
            }

            DataTable ldtFacturas;

            if (tdtIVACriterioCajaDevengado.Rows.Count > 0)
            {
                List<DataRow> ldrIVACriterioCajaDevengado = tdtIVACriterioCajaDevengado.AsEnumerable()
                    .Where(r => Convert.ToInt16(r.Field<int>("operacion")) == -1).ToList();
                if (ldrIVACriterioCajaDevengado != null && ldrIVACriterioCajaDevengado.Count > 0)
                {
                    ldtFacturas = new DataTable();

                    // The previous exercise comes from _cEjercicio; a blank result, or an exercise
                    // with no database alias, leaves the rows untouched at -1.
                    string lcEjercicioAnterior = FUNCTIONS._RestaCar(_cEjercicio);
                    if (!string.IsNullOrWhiteSpace(lcEjercicioAnterior))
                    {
                        if (DB._oAliasDBEjer.ContainsKey(lcEjercicioAnterior))
                        {
                            string[] lcAliasDBEjerAnterior = { lcEjercicioAnterior };
                            // Queries the previous exercise's database for cash-criterion VAT
                            // lines whose entry has operation 38, restricted to the consolidated
                            // companies and this territory. It groups one row per company,
                            // invoice, account, tax type and entry, and the asi column is what
                            // rows are matched on below.
                            DB.SQLExecEjer("SELECT i.empresa, i.cuenta, MAX(i.numfra) AS numfra, i.asi, "
                                            + " MAX(" + DB.SQLNvl("a.operacion", "-1") + ") AS operacion "
                                            + " FROM [multiples_ejercicios].dbo.asientos a "
                                            + " INNER JOIN [multiples_ejercicios].dbo.ivareper i ON a.empresa = i.empresa AND a.asi = i.asi "
                                            + " INNER JOIN [multiples_ejercicios].dbo.tipo_iva t ON t.codigo = i.tipo_iva "
                                            + " WHERE " + brinoria.@global.EW_GLOBAL._Consolida("i.Empresa")
                                            + " AND i.critcaja = " + DB.SQLTrue() + " AND a.operacion = 38 "
                                            + _WhereTiposExcluidos("i")
                                            + _WhereTipoTerritorio()
                                            + " GROUP BY i.empresa, i.numfra, i.cuenta, i.tipo_iva, i.asi ",
                                            ref ldtFacturas, lcAliasDBEjerAnterior);
                            // With no matching invoices, no row is revisited, so every row stays
                            // at -1.
                            if (ldtFacturas != null && ldtFacturas.Rows.Count > 0)
                            {
                                tdtIVACriterioCajaDevengado.AsEnumerable()
                                    .Where(r => Convert.ToInt16(r.Field<int>("operacion")) == -1).ToList()
                                    .ForEach(ra => RevisarOperacionCriterioCajaDevengadoAjusteRebu(ref ra, ldtFacturas));
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// When the REBU adjustment is on, RECC_DEV records from operation-38 entries get no fiscal
        /// operation; all other records use the base description.
        /// </summary>
        protected override eOperacionFiscal _DescripcionOperacion(IRegistroFiscal toRegistroFiscal)
        {
            if (_lLetrasAjusteREBU && 
                toRegistroFiscal._TipoRegistro == "RECC_DEV" && toRegistroFiscal._OperacionAsiento == 38)
            {
                return eOperacionFiscal.NoDefinida;
            }

            return base._DescripcionOperacion(toRegistroFiscal);
        }

        /// <summary>
        /// Matches the row's asi_iva, as text, against the asi column of the previous-exercise
        /// invoices. A match sets operation 38 and no match sets 0; the write goes straight into
        /// the row of the caller's table.
        /// </summary>
        private void RevisarOperacionCriterioCajaDevengadoAjusteRebu(ref DataRow tdrIVACriterioCajaDevengado, DataTable tdtFacturas)
        {
            string lcAsi = Convert.ToString(tdrIVACriterioCajaDevengado["asi_iva"]);
            List<DataRow> ldrFacturas = tdtFacturas.AsEnumerable()
                                            .Where(r => Convert.ToString(r.Field<string>("asi")) == lcAsi).ToList();
            if (ldrFacturas != null && ldrFacturas.Count > 0)
            {
                tdrIVACriterioCajaDevengado["operacion"] = 38;
            }
            else
            {
                tdrIVACriterioCajaDevengado["operacion"] = 0;
            }
        }

        /// <summary>
        /// Counts the distinct _TaxUID values among IVA_DEV records; seven or more returns true
        /// with an explanatory message. Null or empty input returns false with an empty message.
        /// Example: six distinct types return false.
        /// </summary>
        protected bool HayMasSeisTiposIGIC(List<IRegistroFiscal> registros, out string mensaje)
        {
            mensaje = ""; 
            if (registros == null || registros.Count == 0)
            {
                return false;
            }
            
            var tiposp10 = registros.Where(reg => reg._TipoRegistro == "IVA_DEV").Select(reg => reg._TaxUID).Distinct();
            if (tiposp10.Count() >= 7)
            {
                mensaje = "Se ha observado que se están utilizando más de seis tipos diferentes de IGIC. Por ello, será necesario declarar la cuota correspondiente al tipo del 5 % en la casilla 03 y deducir dicho importe de la casilla 18.";
                return true;
            }
            
            return false;
        }

        [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        protected void VisibilidadCasillasExcesoIGIC( ref Dictionary<string, string> dictCasillasEditables)
        {
            if (MuchosTiposIGIC)
            {
                dictCasillasEditables.Add("box01", "ExcesoIGIC");
                dictCasillasEditables.Add("box03", "ExcesoIGIC");
                dictCasillasEditables.Add("box16", "ExcesoIGIC");
                dictCasillasEditables.Add("box18", "ExcesoIGIC");
            }
        }

        /// <summary>
        /// Raises one TipoImpositivoVigente warning per rate not in force, listing the non-refund
        /// detail records at that rate. It uses the same filter that _SourceEntriesValidateData
        /// uses for removal.
        /// </summary>
        private void ValidateDataBeforePorcentajesNoVigentes()
        {
            List<IRegistroFiscal> lIRegistrosFiscales = null;

            foreach (var lnPorcen in _PorcentajesNoVigentes())
            {
                lIRegistrosFiscales = _lstDetalleRegistrosFiscales.AsEnumerable()
                .Where(reg => reg._Devolucion == false && reg._PorcenIVA == lnPorcen).ToList();
                _AddIncidencias(lIRegistrosFiscales, TipoValidacion.Aviso,
                    TipoIncidenciaModelo.TipoImpositivoVigente);
            }
        }
    }
}
