/*
 * Loads and prepares withholding records for model 111. _ExecuteLoadData runs _IRPFDeducible. That
 * method queries retention rows across the exercises in _cEjercicios, filtered by the contributor
 * groups in the configuration, then warns about records that have a group but no CIF. It then
 * collapses the rows per company, CIF and group before turning them into fiscal records.
 * _ConfiguracionTipoModelo tags each loaded record with the operation type tied to its configured
 * group, and _TaxUID maps that operation type to the tax identifier string for the record. Every
 * configuration-dependent method reads the same lazily created IConfigModelo111 instance.
 */
using brinoria.db;
using brinoria.functions;
using brinoria.listados.Clases;
using CallaBex.S50.Modelos.Clases;
using CallaBex.S50.Modelos.enumerados;
using CallaBex.S50.Modelos.Interficies;
using brinoria.@global;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Linq;


namespace CallaBex.S50.Modelos
{
    /// <summary>
    /// Fixes the model code to "111" and supplies the query, grouping, validation and
    /// tax-identifier mapping used by the inherited model pipeline.
    /// </summary>
    public class Modelo111:ModeloFiscalRetencionesTerritorioComun
    {
        #region Fields 

        /// <summary>
        /// Backing field for _oConfiguracionModelo. It is injected by the second constructor,
        /// otherwise it is created on first read.
        /// </summary>
        private Interficies.IConfigModelo111 _oConfiguracion;

        /// <summary>
        /// The getter never returns null: a missing instance is replaced by a new ConfigModelo111,
        /// which is then kept for later calls.
        /// </summary>
        private Interficies.IConfigModelo111 _oConfiguracionModelo
        {
            get 
            {
                if (_oConfiguracion==null)
                {
                    _oConfiguracion = new ConfigModelo111();
                }
                return _oConfiguracion;
            }
            set { _oConfiguracion = value; }
        }

        /// <summary>
        /// Custom text for the no-periods message. While it stays blank, _MensajeSinPeriodos falls
        /// back to the base class text.
        /// </summary>
        private string _cMensajeSinPeriodos = "";
        #endregion

        #region Constructors 

        /// <summary>
        /// Default constructor. It registers model "111" with "IT", and marks the model as
        /// supporting complementary returns and direct filing.
        /// </summary>
        [ExcludeFromCodeCoverage]
        public Modelo111()
        {
            _ConstructorPrivadoModelo("111", "IT");
            _lComplementaria = true;
            _lPresentacionDirecta = true;
        }

        public Modelo111(CallaBex.S50.Modelos.Interficies.IConfigModelo111 oConfigModelo111)
        {
            _ConstructorPrivadoModelo("111", "IT");
            _lComplementaria = true;
            _lPresentacionDirecta = true;
            // The injected configuration is stored directly, so the lazy default in
            // _oConfiguracionModelo is only created if null was passed.
            _oConfiguracion = oConfigModelo111;
        }
        #endregion

        #region Methods 

        /// <summary>
        /// Replaces tdtModelo with one row per company, CIF and contributor group. Amounts are
        /// summed and the other fields take the group maximum. Rows with a blank CIF are dropped.
        /// Example: two rows for the same company, CIF and group, with base_ret 100 and 50 and
        /// retencio 15 and 7.5, become one row with base_ret 150 and retencio 22.5.
        /// </summary>
        private void AgruparInformacion(ref System.Data.DataTable tdtModelo)
        {
            // This empty table is immediately replaced by the query result; only the later Copy
            // and dispose steps use dt.
            DataTable dt = new DataTable();
            // Rows are ordered by company and invoice before grouping, so groups come out in the
            // order of their first row. Text fields and the retention type take the largest value
            // in the group. Boolean Max yields true if any row is true. cuenta and nombre are
            // blanked, asiento and operacion are zeroed, and devolucion and rectificativa are set
            // to false, because they no longer describe a single entry.
            dt = tdtModelo.AsEnumerable()
                .OrderBy(gInformacion => gInformacion.Field<string>("EMPRESA"))
                    .ThenBy(gInformacion => gInformacion.Field<string>("NUMFRA"))
                    .Where(gInformacion => !string.IsNullOrWhiteSpace(gInformacion.Field<string>("CIF")))
                        .GroupBy(gInformacion => new { empresa = gInformacion.Field<string>("EMPRESA"), cif = gInformacion.Field<string>("CIF"), g_contri = gInformacion.Field<string>("G_CONTRI") })
                    .Select(gnAgrupado => new
                    {
                        empresa = gnAgrupado.Key.empresa,
                        cif = gnAgrupado.Key.cif,
                        g_contri = gnAgrupado.Key.g_contri,
                        numfra = gnAgrupado.Max(max => max.Field<string>("numfra")),
                        t_registro = gnAgrupado.Max(max => max.Field<string>("t_registro")),
                        bimpo = gnAgrupado.Sum(sum => sum.Field<decimal>("bimpo")),
                        cuenta = "",
                        nombre = "",
                        codigo_ret = gnAgrupado.Max(max => max.Field<string>("codigo_ret")),
                        tipo_ret = gnAgrupado.Max(max => max.Field<decimal>("tipo_ret")),
                        base_ret = gnAgrupado.Sum(sum => sum.Field<decimal>("base_ret")),
                        retencio = gnAgrupado.Sum(sum => sum.Field<decimal>("retencio")),
                        modo_ret = gnAgrupado.Max(max => max.Field<int>("modo_ret")),
                        irpf = gnAgrupado.Max(max => max.Field<bool>("irpf")),
                        asiento = 0,
                        operacion = 0,
                        devolucion = false,
                        rectificativa = false,
                        devengado = gnAgrupado.Max(max => max.Field<bool>("devengado")),
                    }).__CopyToDataTable();
            // The caller's original table is disposed before the reference is swapped, so the
            // caller must not hold another reference to it.
            brinoria.functions.FUNCTIONS._DisposeDatatable(tdtModelo);
            // A copy is stored so that the temporary dt can be disposed on the next line without
            // affecting the returned table.
            tdtModelo = dt.Copy();
            brinoria.functions.FUNCTIONS._DisposeDatatable(dt);
        }

        /// <summary>
        /// Raises a warning for each detail record that has a contributor group but no CIF. It
        /// returns true in every case, so the warnings never stop the load.
        /// </summary>
        private bool ValidarNIFS()
        {
            // Only records with retention data and a non-blank group are checked. Records outside
            // any group are not reported here.
            List<CallaBex.S50.Modelos.Interficies.IRegistroFiscal> lstRegistrosFiscales = _lstDetalleRegistrosFiscales.AsEnumerable().Where(r => string.IsNullOrWhiteSpace(Convert.ToString(r._Cif)) && r._DatosRetencion != null && !string.IsNullOrWhiteSpace(r._DatosRetencion._GrupoContribuyente)).ToList();

            if (lstRegistrosFiscales != null && lstRegistrosFiscales.Count > 0)
            {
                // A single call passes the whole list, recorded as a warning of the NIF incidence
                // type.
                this._AddIncidencias(lstRegistrosFiscales, brinoria.enumerations.TipoValidacion.Aviso, TipoIncidenciaModelo.Nif);
            }
                
            return true;
        }

        /// <summary>
        /// Returns true when at least one of the thirteen contributor-group settings is non-blank.
        /// If all of them are blank, _PreValidateModelConfiguracion adds its error text.
        /// </summary>
        private bool PreValidateModelConfiguracion()
        {
            bool tlRetorno=false;

            if (_oConfiguracionModelo != null)
            {
                tlRetorno = !string.IsNullOrWhiteSpace(this._oConfiguracionModelo._RendimientosDelTrabajoDinerarios) ||
                            !string.IsNullOrWhiteSpace(this._oConfiguracionModelo._RendimientosDelTrabajoEspecie) ||
                            !string.IsNullOrWhiteSpace(this._oConfiguracionModelo._RendimientosDelTrabajoDerivadasDinerarios) ||
                            !string.IsNullOrWhiteSpace(this._oConfiguracionModelo._RendimientosDelTrabajoDerivadasEspecie) ||
                            !string.IsNullOrWhiteSpace(this._oConfiguracionModelo._RendimientosDeActividadesEconomicasDinerarios) ||
                            !string.IsNullOrWhiteSpace(this._oConfiguracionModelo._RendimientosDeActividadesEconomicasEspecie) ||
                            !string.IsNullOrWhiteSpace(this._oConfiguracionModelo._PremiosDinerarios) ||
                            !string.IsNullOrWhiteSpace(this._oConfiguracionModelo._PremiosEspecie) ||
                            !string.IsNullOrWhiteSpace(this._oConfiguracionModelo._PremiosConcursosDinerarios) ||
                            !string.IsNullOrWhiteSpace(this._oConfiguracionModelo._PremiosConcursosEspecie) ||
                            !string.IsNullOrWhiteSpace(this._oConfiguracionModelo._GananciasPatrimonialesAprovechamientosForestalesDinerarios) ||
                            !string.IsNullOrWhiteSpace(this._oConfiguracionModelo._GananciasPatrimonialesAprovechamientosForestalesEspecie) ||
                            !string.IsNullOrWhiteSpace(this._oConfiguracionModelo._ContraprestacionesDerechosImagen);
            }

            return tlRetorno;
        }

        /// <summary>
        /// Reads the exercise year from _cAny. Example: "2025" gives true and "2026" gives false.
        /// Text that cannot be parsed leaves the year at 0, which also gives true.
        /// </summary>
        private bool EjercicioIgualInf2025()
        {
            int lnEjercicio;
            _ = Int32.TryParse(_cAny, out lnEjercicio);
            if (lnEjercicio <= 2025)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Copies the record's CIF into the item's VAT number only when the CIF is non-blank, so an
        /// existing value is never overwritten with an empty one. It always reports success.
        /// </summary>
        protected override bool _SourceEntriesDataItem(CallaBex.S50.Modelos.Interficies.IItem toItem, CallaBex.S50.Modelos.Interficies.IRegistroFiscal toRegistroFiscal)
        {
            if (!string.IsNullOrWhiteSpace(toRegistroFiscal._Cif))
            {
                toItem._VatNumber = toRegistroFiscal._Cif;
            }
            return true;
        }

        /// <summary>
        /// Tags loaded records with an operation type for each of the thirteen configured groups,
        /// in a fixed order. If one group code is set in two slots, the later call overwrites the
        /// earlier tag, so records end with the last matching type. For example, a group set as
        /// both cash and in-kind work income ends up as in-kind.
        /// </summary>
        protected override void _ConfiguracionTipoModelo()
        {
            Interficies.IConfigModelo111 loConfigModelo111 = this._oConfiguracionModelo;

            _ConfiguracionTipoModeloGrupoContribuyentes(loConfigModelo111._RendimientosDelTrabajoDinerarios, brinoria.contabilidad.eOperacionRetencion.RendimientosTrabajoDinerarios);
            _ConfiguracionTipoModeloGrupoContribuyentes(loConfigModelo111._RendimientosDelTrabajoEspecie, brinoria.contabilidad.eOperacionRetencion.RendimientosTrabajoEspecie);
            _ConfiguracionTipoModeloGrupoContribuyentes(loConfigModelo111._RendimientosDelTrabajoDerivadasDinerarios, brinoria.contabilidad.eOperacionRetencion._RendimientosTrabajoILTDinerarios);
            _ConfiguracionTipoModeloGrupoContribuyentes(loConfigModelo111._RendimientosDelTrabajoDerivadasEspecie, brinoria.contabilidad.eOperacionRetencion._RendimientosTrabajoILTEspecie);
            _ConfiguracionTipoModeloGrupoContribuyentes(loConfigModelo111._RendimientosDeActividadesEconomicasDinerarios, brinoria.contabilidad.eOperacionRetencion._RendimientosActividadesEconomicasDinerarios);
            _ConfiguracionTipoModeloGrupoContribuyentes(loConfigModelo111._RendimientosDeActividadesEconomicasEspecie, brinoria.contabilidad.eOperacionRetencion.RendimientosActividadesEconomicasEspecie);
            _ConfiguracionTipoModeloGrupoContribuyentes(loConfigModelo111._PremiosDinerarios, brinoria.contabilidad.eOperacionRetencion.PremiosDinerarios);
            _ConfiguracionTipoModeloGrupoContribuyentes(loConfigModelo111._PremiosEspecie, brinoria.contabilidad.eOperacionRetencion.PremiosEspecie);
            _ConfiguracionTipoModeloGrupoContribuyentes(loConfigModelo111._PremiosConcursosDinerarios, brinoria.contabilidad.eOperacionRetencion.PremiosConcursosDinerarios);
            _ConfiguracionTipoModeloGrupoContribuyentes(loConfigModelo111._PremiosConcursosEspecie, brinoria.contabilidad.eOperacionRetencion.PremiosConcursosEspecie);
            _ConfiguracionTipoModeloGrupoContribuyentes(loConfigModelo111._GananciasPatrimonialesAprovechamientosForestalesDinerarios, brinoria.contabilidad.eOperacionRetencion.GananciasPatrimonialesAprovechamientosForestalesDinerarios);
            _ConfiguracionTipoModeloGrupoContribuyentes(loConfigModelo111._GananciasPatrimonialesAprovechamientosForestalesEspecie, brinoria.contabilidad.eOperacionRetencion.GananciasPatrimonialesAprovechamientosForestalesEspecie);
            _ConfiguracionTipoModeloGrupoContribuyentes(loConfigModelo111._ContraprestacionesDerechosImagen, brinoria.contabilidad.eOperacionRetencion.ContraprestacionesDerechosImagen);
        }
        /// <summary>
        /// A missing group configuration is reported by appending text to tcErrores, separated by a
        /// newline from any earlier messages. The method still returns true, so the caller must
        /// inspect tcErrores rather than the return value.
        /// </summary>
        protected override bool _PreValidateModelConfiguracion(bool tlExecute, ref string tcErrores, List<string> tstErrores)
        {
            if (!PreValidateModelConfiguracion())
            {
                if (!string.IsNullOrWhiteSpace(tcErrores))
                {
                    tcErrores += System.Environment.NewLine;
                }
                tcErrores += "Es necesario especificar los grupos de contribuyentes de la configuración del modelo 111/190";
            }

            return true;
        }

        /// <summary>
        /// This model performs no IBAN check and always passes.
        /// </summary>
        protected override bool _PreValidateModelIBAN(bool tlExecute, ref System.Collections.Generic.List<string> tlstErrores)
        {
            return true;
        }

        /// <summary>
        /// Falls back to the base message whenever the custom text is blank.
        /// </summary>
        protected override string _MensajeSinPeriodos()
        {
            if (string.IsNullOrWhiteSpace(this._cMensajeSinPeriodos))
            {
                return base._MensajeSinPeriodos();
            }
            else
            {
                return this._cMensajeSinPeriodos;
            }
        }

        /// <summary>
        /// Loading is handled entirely by _IRPFDeducible, and the result is the success flag of its
        /// SQL call.
        /// </summary>
        protected override bool _ExecuteLoadData()
        {
            return _IRPFDeducible();
        }

        /// <summary>
        /// Maps the record's operation type to its tax identifier string. Operation types without a
        /// case return an empty string. Expects _DatosRetencion to be set on the record, because it
        /// is read without a check.
        /// </summary>
        protected override string _TaxUID(Interficies.IRegistroFiscal toRegistroFiscal)
        {
            string lcRetorno = string.Empty;
            switch (toRegistroFiscal._DatosRetencion._OperacionRetencion)
            {
                case brinoria.contabilidad.eOperacionRetencion.RendimientosTrabajoDinerarios:
                    lcRetorno = "ES.EMCA_Cuentaajenageneral_ES.IRPFInCash_ES.IRPFDed";
                    break;
                case brinoria.contabilidad.eOperacionRetencion.RendimientosTrabajoEspecie:
                    lcRetorno = "ES.EMCA_Cuentaajenageneral_ES.IRPFInKind_ES.IRPFDed";
                    break;
                case brinoria.contabilidad.eOperacionRetencion._RendimientosTrabajoILTDinerarios:
                    lcRetorno = "ES.EMCA_CuentaajenageneralILT_ES.IRPFInCash_ES.IRPFDed";
                    break;
                case brinoria.contabilidad.eOperacionRetencion._RendimientosTrabajoILTEspecie:
                    lcRetorno = "ES.EMCA_CuentaajenageneralILT_ES.IRPFInKind_ES.IRPFDed";
                    break;
                case brinoria.contabilidad.eOperacionRetencion._RendimientosActividadesEconomicasDinerarios:
                    lcRetorno = "ES.PROF_Actividadesprofesionalesgeneral_ES.IRPFInCash_ES.IRPFDed";
                    break;
                case brinoria.contabilidad.eOperacionRetencion.RendimientosActividadesEconomicasEspecie:
                    lcRetorno = "ES.PROF_Actividadesprofesionalesgeneral_ES.IRPFInKind_ES.IRPFDed";
                    break;
                case brinoria.contabilidad.eOperacionRetencion.PremiosDinerarios:
                    // The two prize cases choose between the "conpublicidad" and "sinpublicidad"
                    // variants by exercise year. For example, _cAny "2025" or unparsable text
                    // picks "conpublicidad", and "2026" picks "sinpublicidad".
                    if (EjercicioIgualInf2025())
                    {
                        lcRetorno = "ES.PRMS_Premiosjuegosconpublicidad_ES.IRPFInCash_ES.IRPFDed";
                    }
                    else
                    {
                        lcRetorno = "ES.PRMS_Premiosjuegossinpublicidad_ES.IRPFInCash_ES.IRPFDed";
                    }                    
                    break;
                case brinoria.contabilidad.eOperacionRetencion.PremiosEspecie:
                    if (EjercicioIgualInf2025())
                    {
                        lcRetorno = "ES.PRMS_Premiosjuegosconpublicidad_ES.IRPFInKind_ES.IRPFDed";
                    }
                    else
                    {
                        lcRetorno = "ES.PRMS_Premiosjuegossinpublicidad_ES.IRPFInKind_ES.IRPFDed";
                    }                    
                    break;
                case brinoria.contabilidad.eOperacionRetencion.GananciasPatrimonialesAprovechamientosForestalesDinerarios:
                    lcRetorno = "ES.PRMS_Aprovechamforestalesmontespublicos_ES.IRPFInCash_ES.IRPFDed";
                    break;
                case brinoria.contabilidad.eOperacionRetencion.GananciasPatrimonialesAprovechamientosForestalesEspecie:
                    lcRetorno = "ES.PRMS_Aprovechamforestalesmontespublicos_ES.IRPFInKind_ES.IRPFDed";
                    break;
                case brinoria.contabilidad.eOperacionRetencion.ContraprestacionesDerechosImagen:
                    lcRetorno = "ES.IRDI_Imputacionrentasderechosimagen_ES.IRPFInCash_ES.IRPFDed";
                    break;
                case brinoria.contabilidad.eOperacionRetencion.PremiosConcursosDinerarios:
                    lcRetorno = "ES.PRMS_Concursosconpublicidad_ES.IRPFInCash_ES.IRPFDed";
                    break;
                case brinoria.contabilidad.eOperacionRetencion.PremiosConcursosEspecie:
                    lcRetorno = "ES.PRMS_Concursosconpublicidad_ES.IRPFInKind_ES.IRPFDed";
                    break;
            }

            return lcRetorno;
        }

        /// <summary>
        /// Key of the box that this model hands to the base class as its result box.
        /// </summary>
        protected override string _BoxResultado()
        {
            return "box30";
        }

        #region Complementaria

        /// <summary>
        /// Starts from a map of control-name prefixes to editability modes, then lets the base
        /// class adjust it for complementary returns before returning it.
        /// </summary>
        protected override System.Collections.Generic.Dictionary<string, string> _EditableObjectsModelo()
        {
            Dictionary<string, string> oEditableObjectsModelo = new Dictionary<string, string>();

            oEditableObjectsModelo.Add("box", "TextBoxsEditables");
            oEditableObjectsModelo.Add("nif", "Id_NoEditable");
            oEditableObjectsModelo.Add("company", "Id_NoEditable");
            oEditableObjectsModelo.Add("name", "Id_NoEditable");

            _DisableObjectsComplementary(ref oEditableObjectsModelo);

            return oEditableObjectsModelo;
        }

        #endregion  Complementaria

        /// <summary>
        /// Método para establecer el tipo de operación de retención de los registros a partir de la
        /// configuración del grupo de contribuyentes
        /// </summary>
        /// <param name="tcGrupoContribuyente">Grupo de contribuyentes</param>
        /// <param name="toeOperacionGrupoContribuyentes">Tipo de operación</param>
        protected virtual void _ConfiguracionTipoModeloGrupoContribuyentes(string tcGrupoContribuyente, brinoria.contabilidad.eOperacionRetencion toeOperacionGrupoContribuyentes)
        {
            // A blank group code would otherwise match records whose group is also blank, so it is
            // skipped and no records change.
            if (string.IsNullOrWhiteSpace(tcGrupoContribuyente))
            {
                return;
            }

            // The comparison is an exact string equality, so a group code differing only in case
            // or spacing does not match.
            var linqQuery = _lstRegistrosFiscales.AsEnumerable().Where(reg => reg._DatosRetencion != null && 
                                                                      reg._DatosRetencion._GrupoContribuyente == tcGrupoContribuyente);

            // The matches are materialised first so that every matching record is updated in place
            // through its _DatosRetencion reference.
            linqQuery.ToList().ForEach(reg => reg._DatosRetencion._OperacionRetencion = toeOperacionGrupoContribuyentes);
        }

        /// <summary>
        /// Método para obtener la cláusula where que filtra en función de los grupos de contribuyentes
        /// de la configuración del modelo
        /// </summary>
        /// <returns>Where de los grupos de contribuyentes</returns>
        protected virtual string _WhereGrupoContribuyentes()
        {
            // An empty result adds no group filter, so the query then returns rows of every group.
            string lcRetorno = string.Empty;
            Interficies.IConfigModelo111 loConfigModelo111 = this._oConfiguracionModelo;

            // Reading _oConfiguracionModelo just above has already filled the backing field if it
            // was empty.
            if (_oConfiguracion != null)
            {
                WhereGrupoContribuyente(loConfigModelo111._RendimientosDelTrabajoDinerarios, ref lcRetorno);
                WhereGrupoContribuyente(loConfigModelo111._RendimientosDelTrabajoEspecie, ref lcRetorno);
                WhereGrupoContribuyente(loConfigModelo111._RendimientosDelTrabajoDerivadasDinerarios, ref lcRetorno);
                WhereGrupoContribuyente(loConfigModelo111._RendimientosDelTrabajoDerivadasEspecie, ref lcRetorno);
                WhereGrupoContribuyente(loConfigModelo111._RendimientosDeActividadesEconomicasDinerarios, ref lcRetorno);
                WhereGrupoContribuyente(loConfigModelo111._RendimientosDeActividadesEconomicasEspecie, ref lcRetorno);
                WhereGrupoContribuyente(loConfigModelo111._PremiosDinerarios, ref lcRetorno);
                WhereGrupoContribuyente(loConfigModelo111._PremiosEspecie, ref lcRetorno);
                WhereGrupoContribuyente(loConfigModelo111._PremiosConcursosDinerarios, ref lcRetorno);
                WhereGrupoContribuyente(loConfigModelo111._PremiosConcursosEspecie, ref lcRetorno);
                WhereGrupoContribuyente(loConfigModelo111._GananciasPatrimonialesAprovechamientosForestalesDinerarios, ref lcRetorno);
                WhereGrupoContribuyente(loConfigModelo111._GananciasPatrimonialesAprovechamientosForestalesEspecie, ref lcRetorno);
                WhereGrupoContribuyente(loConfigModelo111._ContraprestacionesDerechosImagen, ref lcRetorno);

                // Wraps the OR list so it can be appended to the existing WHERE conditions.
                // Example: groups A and B give " AND ( tr.g_contri = 'A' OR  tr.g_contri = 'B') ",
                // with the quoting supplied by DB.SQLString.
                if (!string.IsNullOrWhiteSpace(lcRetorno))
                {
                    lcRetorno = " AND (" + lcRetorno + ") ";
                }
            }

            return lcRetorno;
        }

        /// <summary>
        /// Appends one equality test on tr.g_contri to tcWhere. Blank groups add nothing, and " OR
        /// " is inserted only when earlier tests already exist.
        /// </summary>
        private void WhereGrupoContribuyente(string tcGrupoContribuyente, ref string tcWhere)
        {
            if (string.IsNullOrWhiteSpace(tcGrupoContribuyente))
            {
                return;
            }

            if (!string.IsNullOrWhiteSpace(tcWhere))
            {
                tcWhere += " OR ";
            }

            // The value goes through DB.SQLString rather than being concatenated raw into the SQL
            // text.
            tcWhere += " tr.g_contri = " + DB.SQLString(tcGrupoContribuyente); 
        }

        /// <summary>
        /// Runs the retention query, builds the detail list used for NIF warnings, then replaces it
        /// with grouped fiscal records. Subclasses change which rows are loaded by overriding
        /// _WhereGrupoContribuyentes.
        /// </summary>
        protected virtual bool _IRPFDeducible()
        {
            DataTable ldtRegistroIRPFDeducible = new DataTable();

            // Returns one row per company, invoice, entry, retention guid and group, taken from
            // retreper across the exercises in _cEjercicios. Both bimpo and base_ret come from
            // r.base. Each row is tagged 'IRPF_DED', with irpf true and devolucion and devengado
            // false. The WHERE clause combines company consolidation, the liquidation and date
            // filter, and the group filter, in that order.
            Boolean result = DB.SQLExecEjer("SELECT 'IRPF_DED' As t_registro, " + System.Environment.NewLine +
               " MAX(ig.cif) As cifiva, MAX(c.cif) AS cif, MAX(ig.nombre) As nombreiva, " + System.Environment.NewLine +
               " MAX(r.liquidacio) As liq_op, " + System.Environment.NewLine +
               " r.empresa, MAX(r.cuenta) AS cuenta, MAX(c.nombre) AS nombre, r.numfra, r.asi,  MAX(r.base) AS bimpo," + System.Environment.NewLine +
               " MAX(r.codigo_ret) AS codigo_ret, MAX(r.tipo_ret) AS tipo_ret, MAX(r.base) AS base_ret, MAX(r.retencio) AS retencio, MAX(r.modo_ret) AS modo_ret, " + System.Environment.NewLine +
               " tr.g_contri As g_contri, " + System.Environment.NewLine +               
               " MAX(a.numero) AS asiento, MAX(a.fecha) AS fechaasiento, MAX(a.operacion) AS operacion, " + System.Environment.NewLine +
               DB.SQLTrue() + " AS irpf," + System.Environment.NewLine +
               DB.SQLFalse() + " AS devolucion," + DB.SQLFalse() + " AS devengado " + System.Environment.NewLine +
               " FROM [multiples_ejercicios].dbo.retreper r " + System.Environment.NewLine +
               " LEFT JOIN [multiples_ejercicios].dbo.ivasopor ig ON ig.empresa = r.empresa AND ig.numfra = r.numfra AND ig.cuenta = r.cuenta " + System.Environment.NewLine +
               " LEFT JOIN [multiples_ejercicios].dbo.iva_exen ie ON ie.empresa = r.empresa AND ie.factura = r.numfra AND ie.tipo = 1" + System.Environment.NewLine +
               " LEFT JOIN [multiples_ejercicios].dbo.asientos a ON a.empresa = r.empresa AND a.asi = r.asi " +
               " LEFT JOIN [multiples_ejercicios].dbo.cuentas c ON c.codigo = r.cuenta" + System.Environment.NewLine +
               " LEFT JOIN [multiples_ejercicios].dbo.tipo_ret tr ON r.codigo_ret = tr.codigo" + System.Environment.NewLine +
               " WHERE " + EW_GLOBAL._Consolida("r.Empresa", false, false, "") + System.Environment.NewLine +
                _WhereLiquidacionFecha() + System.Environment.NewLine +
                _WhereGrupoContribuyentes() + System.Environment.NewLine +
               " GROUP BY r.empresa, r.numfra, r.asi, r.guid_id, tr.g_contri ",
               ref ldtRegistroIRPFDeducible, _cEjercicios);

            // With no rows, the NIF review, warnings and grouping are skipped, and the empty table
            // still reaches _DataTableToRegistrosFiscales.
            if (ldtRegistroIRPFDeducible != null && ldtRegistroIRPFDeducible.Rows.Count > 0)
            {
                // NIFs are reviewed on the ungrouped rows so that ValidarNIFS can report each
                // individual record before the grouping drops rows without a CIF.
                _RevisarNIFS(ref ldtRegistroIRPFDeducible, false);
                _DataTableToDetalleRegistrosFiscales(ldtRegistroIRPFDeducible, false);
                ValidarNIFS();
                
                // The detail list serves only for the warnings, so it is emptied before the
                // grouped data is converted.
                _lstDetalleRegistrosFiscales.Clear();
                AgruparInformacion(ref ldtRegistroIRPFDeducible);
            }

            // The grouped table becomes the fiscal records. _ConfiguracionTipoModelo then tags
            // these records by group.
            _DataTableToRegistrosFiscales(ldtRegistroIRPFDeducible);
            
            return result;
        }
        #endregion

    }
}
