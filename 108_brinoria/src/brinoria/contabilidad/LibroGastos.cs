namespace brinoria.contabilidad
{
    using brinoria.db;
    using brinoria.functions;
    using brinoria.@global;
    using brinoria.listados.Clases;
    using brinoria.txtbox.UserControls;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;

    public class LibroGastos : LibroGastosIngresosBase
    {
        public override string _ReportFile
        {
            get {
                // The official layout always uses its own report file, and the vertical option is
                // not read in that case.
                if(EsUnListadoOficial(  ))
                    return "libro_gastos_oficial.report";

                // _lImprimirVertical is set here as a side effect. ColumnasReportEstandar and the
                // standard captions read it, so this getter must run before them.
                _lImprimirVertical = _Opcion_Logico("lImprimirenvertical", false);
                return _lImprimirVertical ? "libro_gastos_vertical.report" : "libro_gastos.report";
            }
        }

        public override txtConceptoGastoIngresoDesdeHasta.TipoConceptosMostrar _TipoGastoIngreso => txtConceptoGastoIngresoDesdeHasta.TipoConceptosMostrar.Gastos;

        public LibroGastos() : base(LibroGastosIngresosBase.ListadoDe.Gastos)
        {
            // Zero amounts are always shown in this report.
            VerImportes0 = true; // todos ponen estar opción de Ver importes 0
        }

        public override void _SetDefaultValues(Dictionary<string, object> toControlsFiltros = null, Dictionary<string, object> toControlsOpciones = null)
        {
            base._SetDefaultValues(toControlsFiltros, toControlsOpciones);

            // The concept control of the second range is switched to show goods concepts. The
            // first range keeps the expense concepts.
            if(toControlsFiltros != null && toControlsFiltros.ContainsKey("txtConceptoGastoIngresoDesdeHasta1"))
                ((txtConceptoGastoIngresoDesdeHasta)toControlsFiltros["txtConceptoGastoIngresoDesdeHasta1"])._TipoConceptosMostrar = txtConceptoGastoIngresoDesdeHasta.TipoConceptosMostrar.Bienes;
        }

        /// <summary>
        /// Builds the expense-specific WHERE tail on top of the base filters. Its output is always
        /// appended to queries that join CONGASING under that alias and EOS under alias EOS.
        /// Callers must keep those aliases or the SQL will not bind.
        /// </summary>
        protected override string _WhereFiltros(string tcAliasIva, bool tlIVACJ, bool tlIvaExen = false)
        {
            string lcWhere = base._WhereFiltros(tcAliasIva, tlIVACJ, tlIvaExen);

            // The first concept range, already rendered as an SQL condition on the trimmed concept
            // code. It is an empty string when the user set no range.
            string lcFiltroCodigoConcepto = _Filtro_String(_Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.ConceptoGastoIngreso, "", "RTrim(EOS.CONCEPTO)");

            // The second concept range comes from the same filter type with "1" appended to its
            // key.
            string lcFiltroCodigoConcepto1 = _Filtro_String(_Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.ConceptoGastoIngreso + "1", "", "RTrim(EOS.CONCEPTO)");

            // A key that is present but holds only whitespace means "only entries without a
            // concept" was chosen for that range. A missing key or a non-blank value leaves the
            // flag false, so a blank selection works differently from no selection at all.
            bool llConceptoUnico = _Filtros.ContainsKey("ConceptoGastoIngresoUnico") && String.IsNullOrWhiteSpace(_Filtros["ConceptoGastoIngresoUnico"].ToString());
            bool llConceptoUnico1 = _Filtros.ContainsKey("ConceptoGastoIngreso1Unico") && String.IsNullOrWhiteSpace(_Filtros["ConceptoGastoIngreso1Unico"].ToString());

            // Both ranges ask for blank concepts, so only entries whose trimmed EOS.CONCEPTO is
            // empty are kept. This is the only branch that lets blank concepts through; every
            // other branch adds RTrim(EOS.CONCEPTO) <> ''.
            if(llConceptoUnico && llConceptoUnico1)
                lcWhere += " AND RTrim(EOS.CONCEPTO) = '' ";

            else if(llConceptoUnico)
            {
                // Only the first range asks for blank concepts. With no second range, the filter
                // falls back to concepts whose CONGASING.TIPOGRUPO is 2. Blank concepts are still
                // excluded here, even though the first range asked for them.
                if(string.IsNullOrEmpty(lcFiltroCodigoConcepto1))
                    lcWhere += " AND CONGASING.TIPOGRUPO = 2 AND RTrim(EOS.CONCEPTO) <> '' ";

                else
                    lcWhere += " AND " + lcFiltroCodigoConcepto1;
            }

            else if(llConceptoUnico1)
            {
                // This mirrors the previous branch with the ranges swapped. Here the fallback
                // group is CONGASING.TIPOGRUPO = 0 instead of 2.
                if(string.IsNullOrEmpty(lcFiltroCodigoConcepto))
                    lcWhere += " AND CONGASING.TIPOGRUPO = 0 AND RTrim(EOS.CONCEPTO) <> '' ";

                else
                    lcWhere += " AND " + lcFiltroCodigoConcepto;
            }

            else if(!string.IsNullOrEmpty(lcFiltroCodigoConcepto) || !string.IsNullOrEmpty(lcFiltroCodigoConcepto1))
            {
                // When both ranges are given they are OR-ed, so an entry matching either range
                // passes. Each part is wrapped in its own parentheses so that AND/OR precedence
                // inside the generated fragments cannot leak out.
                if(!string.IsNullOrEmpty(lcFiltroCodigoConcepto) && !string.IsNullOrEmpty(lcFiltroCodigoConcepto1))
                    lcWhere +=
                        " AND ((" + lcFiltroCodigoConcepto + ") OR (" + lcFiltroCodigoConcepto1 + ")) ";
                // SAGEN-232
                else if(!string.IsNullOrEmpty(lcFiltroCodigoConcepto))
                    lcWhere += " AND (" + lcFiltroCodigoConcepto + " OR CONGASING.TIPOGRUPO = 2) AND RTrim(EOS.CONCEPTO) <> '' ";

                else if(!string.IsNullOrEmpty(lcFiltroCodigoConcepto1))
                    lcWhere += " AND (" + lcFiltroCodigoConcepto1 + " OR CONGASING.TIPOGRUPO = 0) AND RTrim(EOS.CONCEPTO) <> '' ";
            }

            else
                lcWhere += " AND RTrim(EOS.CONCEPTO) <> '' "; // SAGEN-270

            return lcWhere;
        }

        public override DataTable _DataTable()
        {
            // The filter properties must be loaded before choosing the mode, because
            // EsUnListadoOficial and the query builders read them.
            _InicializarPropiedadesFiltros();

            if(EsUnListadoOficial())
                return ModoOficial();
            else
                return ModoEstandar();
        }

        #region Métodos ModoOficial
        /// <summary>
        /// Written from its caller: IGIC when the company works with IGIC (Canary Islands, the
        /// wl_igic setting), IVA otherwise, as the IVA listings choose it with a single tax type.
        /// </summary>
        private TipoIvaIgic ObtenerTipoIvaPorIslaEmpresa()
        {
            bool igic = System.Convert.ToBoolean(brinoria.global.EW_GLOBAL._GetVariable("wl_igic"));
            return igic ? TipoIvaIgic.IGIC : TipoIvaIgic.IVA;
        }

        private DataTable ModoOficial()
        {
            DataTable ldtDatos = new DataTable(),
                      ldtDatosCJ = new DataTable();

            // The IVA or IGIC type decides which tipo_iva rows join in every query below, so it
            // must be set before any query is built.
            _tiposIvaIgic = ObtenerTipoIvaPorIslaEmpresa();

            string lcWhere = string.Empty;
            lcWhere = _WhereFiltros("EOS", false);
            lcWhere += FiltroDeducible("EOS", "PRONODEDU");

            // Si se selecciona Operaciones sin liquidar en el libro de facturas emitidas por CJ 
            // (filtro izq. Liquidación = Operaciones sin liquidar)
            string lcFiltroFechaAsientosLiquiFacturasCJ = FiltroLiquidacion(false, "IVASOPOR");
            // The liquidation filter returns SQL only when "unliquidated operations" is selected.
            // In that case three groups are OR-ed. The first is entries without an invoice,
            // limited by entry date. The second is invoices matched by the liquidation condition.
            // The third is invoice lines without an IVA code but with an IVA entry (the rows later
            // tagged 'Nomina'), also limited by entry date. Otherwise only the plain date range on
            // ASIENTOS applies.
            if(!string.IsNullOrWhiteSpace(lcFiltroFechaAsientosLiquiFacturasCJ))
                lcWhere += " AND ((EOS.FACTURA = '' " + FiltroFechas("ASIENTOS") + ") OR ( " + lcFiltroFechaAsientosLiquiFacturasCJ + " ) OR  (EOS.FACTURA != '' AND EOS.CODIVA = '' AND EOS.ASIIVA != '' " + FiltroFechas("ASIENTOS") + ") ) ";
            else
                lcWhere += FiltroFechas("ASIENTOS");

            // The query runs once per selected fiscal year through the [multiples_ejercicios]
            // placeholder. The results are combined into ldtDatos.
            DB.SQLExecEjer(ModoOficial_ObtenerQuery(lcWhere), ref ldtDatos, _cEjercicios);

            // Informamos de los códigos de IVA que no tenemos en la listado de opciones que puede utilizar en este listado.
            ldtDatos = FiltradoPorTipoDeIva(ldtDatos);

            // Cash-basis payments come from a second query. They are merged into the invoices only
            // inside _TratamientoDatos, so ldtDatosCJ stays empty when the company does not use
            // cash basis.
            if(_CriterioCaja)
            {
                string lcWhere2 = _WhereFiltros("EOS", false);
                lcWhere2 += FiltroDeducible("EOS", "PRONODEDU");

                //ASIENTOS.FECHA tal y como está no tiene en cuenta el caso en que se intente filtrar por las operaciones sin liquidar por CJ
                // El campo FECHAOPER que incluir en la query, correspondien al de IVASOPOR , cuando se pidan datos sin liquidar por CJ, será la fecha del Asiento de navegación que se genere al liquidar esa operación por CJ
                string lcFiltroFechaAsientosLiquiCJ = FiltroLiquidacion(true, "IVACJSOPOR");
                // For cash-basis rows the date filter is replaced, not added to. With
                // "unliquidated" selected, the payment navigation entry decides the date instead
                // of ASIENTOS.FECHA.
                if(!string.IsNullOrWhiteSpace(lcFiltroFechaAsientosLiquiCJ))
                    lcWhere2 += " AND ( " + lcFiltroFechaAsientosLiquiCJ + ") ";
                else
                    lcWhere2 += FiltroFechas("ASIENTOS");

                DB.SQLExecEjer(ModoOficial_ObtenerQueryCriterioCaja(lcWhere2), ref ldtDatosCJ, _cEjercicios);
            }

            // Only the current fiscal year is passed here, even though the query above ran over
            // all of _cEjercicios.
            ldtDatos = ModoOficial_TratamietoDeDatos(ldtDatos, ldtDatosCJ, new string[] { _cEjercicio });

            // SAGEN-272
            ldtDatos = IncorporarPagosDeFacturasReccSinFactura(ldtDatos);

            // TRATAMIENTOS ESPECIALES PARA EL LISTADO OFICIAL (Labels especiales, comportamientos especiales).
            ModoOficial_OperacionesAjustesFinales(ref ldtDatos);

            // BORRAMOS COLUMNAS TEMPORALES USADAS PARA CÁLCULOS LOCALES-
            ModoOficial_BorrarColumnasTemporales(ldtDatos);

            // Temporary columns are removed first, so this step only sees columns that will be
            // printed.
            ModoOficial_BorrarConceptosSinConcepto(ref ldtDatos);

            // The blanking of zero amounts comes last, so earlier steps can still compare numeric
            // values against zero.
            FUNCTIONS.VaciarSiCero(ldtDatos, vaciarSiCero1);
            return ldtDatos;
        }

        /// <summary>
        /// Shared treatment for the main official data and for the per-year cash-basis data built
        /// in IncorporarPagosDeFacturasReccSinFactura. The ejercicios argument picks the fiscal
        /// year the lookups read from. The steps are order-dependent: grouping comes before
        /// withholdings, period and invoice type come before the generic treatment, and operation
        /// keys come before the injected columns, which read CLAVE_OPE "12".
        /// </summary>
        private DataTable ModoOficial_TratamietoDeDatos(DataTable dtDatos, DataTable dtDatosCJ, string[] ejercicios)
        {
            // SAGEN-63
            dtDatos = IncorporarDatosConceptoIrpf(dtDatos, ejercicios);

            // SAGEN-1049 
            ModoOficial_AgruparDatos(dtDatos);

            //6- TRATAMIENTO DE RETENCIONES (ACTUALIZING TIPO_RET & IMPORTE_RETENCION)
            dtDatos = IncorporarDatosRetenciones(dtDatos, "RETREPER", ejercicios);

            // SAGEN-63 -> MOVIDO EL REPARTO DE PERIODOS AL FINAL (ModoOficial_OperacionesAjustesFinales)
            dtDatos = ModoOficial_InformarPeriodoTipoFactura(dtDatos);

            // NOS AÑADE COLUMNA PARA LOS TIPOS DE ACTIVIDAD, EPIGRAFES, CODIGOS DE ACTIVIDAD
            ModoOficial_InformarEpigrafes(ref dtDatos, ejercicios);

            // The generic treatment merges cash-basis payments. It runs after the period and
            // invoice type are set, because it works on rows that already carry them.
            dtDatos = _TratamientoDatos(dtDatos, dtDatosCJ);

            // ENCAPSULAMOS EL TRATAMIENTO DE LOS DATOS PARA LA REFERENCA CATASTRAL.
            ModoOficial_TratamientoReferenciasCatastrales(dtDatos);

            //Clave Operación a partir de v.29 (1) 2020: LAS TIPOLOGIAS NUEVAS CORRESPONDEN A LA CLASIFICACIÓN DE DEDUCIBILIDAD 
            TratamientoClaveOperacionOficial(dtDatos);
            // añadir columnas nuevas - - - - - -
            ModoOficial_ColumnasInyectadas(dtDatos);

            return dtDatos;
        }

        /// <summary>
        /// Overwrites amounts on lease rows (operacion 2) that carry a company and a cadastral
        /// reference, using the per-reference split. A zero amount from the split keeps the current
        /// cell value, so a missing split never blanks an amount.
        /// </summary>
        private void ModoOficial_TratamientoReferenciasCatastrales(DataTable datos)
        {
            // Standard mode never fills ldtReferCatastral, so the method does nothing there.
            if(!EsUnListadoOficial())
                return;

            ldtReferCatastral = ObtenerReferenciasCatastrales();

            // filas de arrendamientos con referencia catastral informada
            var ldtFiltrado = datos.AsEnumerable()
                .Cast<DataRow>()
                .Where(row => !string.IsNullOrWhiteSpace(Convert.ToString(row["empresa"])) &&
                              !string.IsNullOrWhiteSpace(Convert.ToString(row["REFERENCIACATASTRAL"])) &&
                              Convert.ToInt32(row["operacion"]) == 2)
                .ToList();
            if(ldtFiltrado.Any())
            {
                foreach(DataRow row in ldtFiltrado)
                {
                    bool llActualizar = false;
                    Dictionary<string, decimal> importes = TratamientoOficialReferenciaCatastral(row, ref llActualizar);
                    if(llActualizar)
                    {
                        // Only non-zero values replace the existing cell. For example, {BASEIMP:
                        // 0, CUOTAIVA: 42} changes CUOTAIVA only.
                        foreach(KeyValuePair<string, decimal> importe in importes)
                            row[importe.Key] = importe.Value != 0 ? importe.Value : row[importe.Key];
                    }
                }
            }
        }

        /// <summary>
        /// Adds the official-only columns and fills them row by row. The captions are registered
        /// only once, because the ContainsKey checks make repeated runs harmless. The columns
        /// themselves are added unconditionally, so the method must run at most once per table, or
        /// AddRange will throw on duplicate names.
        /// </summary>
        private void ModoOficial_ColumnasInyectadas(DataTable datos)
        {
            // BIENINVERSION, DEDUCPERPOS and the deduction-period columns start as "N" or "".
            // Users change them later through the combos set up in _FormListadoResultados_Shown.
            DataColumn ldtcBienInversion = new DataColumn("BIENINVERSION", typeof(string)) { DefaultValue = "N" };
            DataColumn ldtcInvSujPas = new DataColumn("INVSUJPAS", typeof(string));
            DataColumn ldtcDeducibleEnPeriodoPosterior = new DataColumn("DEDUCPERPOS", typeof(string)) { DefaultValue = "N" };
            DataColumn ldtcEjercicioPeriodoDeduccion = new DataColumn("EJERPERDED", typeof(string)) { DefaultValue = "" };
            DataColumn ldtcPeriodoPeriodoDeduccion = new DataColumn("PERIODOPERDED", typeof(string)) { DefaultValue = "" };
            DataColumn ldtcRegistroAcuerdoFacturacion = new DataColumn("REGISTROACUERDO", typeof(string));
            DataColumn ldtcReferenciaExterna = new DataColumn("REFERENCIAEXTERNA", typeof(string));
            datos.Columns.AddRange(new DataColumn[] {
                ldtcBienInversion,
				ldtcInvSujPas,
				ldtcDeducibleEnPeriodoPosterior,
				ldtcEjercicioPeriodoDeduccion,
				ldtcPeriodoPeriodoDeduccion,
                ldtcRegistroAcuerdoFacturacion,
                ldtcReferenciaExterna
			});
            // informamos/actualizamos los valores de los campos oficiales.
            var ldtv = datos.AsEnumerable()
                .Cast<DataRow>()
                .ToList();
            if(ldtv.Any())
            {
                ldtv.ForEach(l =>
                {
                    // INVSUJPAS is "S" in two cases: TIPO 1 with COMUNITARI set, or TIPO 3 with
                    // COMUNITARI and SERVICIO both set. Every other row gets "N". TIPO is the
                    // supplier's COMUNITARI value from the query, and COMUNITARI is the flag from
                    // IVASOPOR.
                    if((l.Field<int>("TIPO") == 1 && l.Field<bool>("COMUNITARI")) ||
                     (l.Field<int>("TIPO") == 3 && l.Field<bool>("COMUNITARI") && l.Field<bool>("SERVICIO")))
                    {
                        l.SetField("INVSUJPAS", "S");
                    }
                    else
                    {
                        l.SetField("INVSUJPAS", "N");
                    }

                    // Every row gets the same agreement code. The value is read again for each
                    // row.
                    l.SetField("REGISTROACUERDO", GetCodigoAcuerdoFacturacion());

                    //SAGEN-158
                    //Sólo deben aparecer en la columna "Situación de los Inmuebles " el valor "4"  y "5"
                    //según clave de operación "12", de tal forma que si para las facturas cuya clave de operación es "12"  
                    //el valor informado en la columna "Situación de los Inmuebles " es inferior a 4, 
                    //el valor a informar en esta columna deberá ser  el 4 o 5, según corresponda.
                    //El valor informado en la columna situación de los Inmuebles  para las facturas cuya clave de operación es "12"  
                    //debe ir acompañado de información en la referencia catastral. 
                    //En caso contrario la referencia catastral debe quedar en blanco.
                    if(l.Field<object>("CLAVE_OPE") != null && l.Field<string>("CLAVE_OPE").Equals("12"))
                    {
                        // For key "12", the situation is recoded from the stored value and the
                        // postal code. A result of 4 or 5 clears the cadastral reference. Any
                        // other result keeps it.
                        string situacion = RecodificarSituacionInmueble(l.Field<string>("SITUACION"), l.Field<string>("CPOSTAL"));
                        l.SetField("SITUACION", situacion);
                        if(situacion.Equals("4") || situacion.Equals("5"))
                            l.SetField("REFERENCIACATASTRAL", "");
                    }
                    else
                    {
                        // Rows with any other key export no property situation or reference.
                        l.SetField("SITUACION", "");
                        l.SetField("REFERENCIACATASTRAL", "");
                    }
                });
            }

            #region Nombres campo listado
            if(!_ListDescripcionColumnas.ContainsKey("BIENINVERSION"))
                _ListDescripcionColumnas.Add("BIENINVERSION", "Bienes de Inversión");

            if(!_ListDescripcionColumnas.ContainsKey("DEDUCPERPOS"))
                _ListDescripcionColumnas.Add("DEDUCPERPOS", "Deducible en Periodo Posterior");

            if(!_ListDescripcionColumnas.ContainsKey("EJERPERDED"))
                _ListDescripcionColumnas.Add("EJERPERDED", "Ejercicio (Periodo Deducción)");

            if(!_ListDescripcionColumnas.ContainsKey("PERIODOPERDED"))
                _ListDescripcionColumnas.Add("PERIODOPERDED", "Periodo (Periodo Deducción)");

            if(!_ListDescripcionColumnas.ContainsKey("REGISTROACUERDO"))
                _ListDescripcionColumnas.Add("REGISTROACUERDO", "Registro Acuerdo Facturación");

            if(!_ListDescripcionColumnas.ContainsKey("REFERENCIAEXTERNA"))
                _ListDescripcionColumnas.Add("REFERENCIAEXTERNA", "Referencia externa");
            #endregion
        }

        /// <summary>
        /// Sums cash-basis payments (IVACJSOPOR) per invoice fiscal year and per payment group
        /// ASIRECC, so each payment group gives one row. Row values that cannot be grouped use MAX.
        /// NUMERO falls back to 0 when there is no navigation entry. PRONODEDUC is the MIN over the
        /// group, so a single deductible line makes the group deductible.
        /// </summary>
        private string ModoOficial_ObtenerQueryCriterioCaja(string filtroWhere)
        {
            string lcSql;
            int liTipoIva = ((int)_tiposIvaIgic);

            // Los 0 AS seguido de las variables que usa el report son para que concuerde siempre el número de columnas de todos los SELECT con el número del union
            lcSql = "SELECT MAX(YEAR(IVACJSOPOR.FECHAPAGO)) as EJERCICIO_LIQ, 0 as PERIODO_LIQ, " + // 0- Soporte
                    "MAX(COALESCE(ASIENTOSNAV.NUMERO,Cast(0 as decimal))) as NUMERO, MAX(IVACJSOPOR.ASI) as ASIIVACJ, IVACJSOPOR.EJERCICIO AS EJERFRA, " +
                    "MAX(EOS.ASI) as EOSASI, MAX(IVACJSOPOR.FECHAPAGO) as FECHA, " +
                    "'' as TIPO_IVA, SUM(IVACJSOPOR.BIMPO) as BIMPO, SUM(IVACJSOPOR.IVA) AS IVA,SUM(IVACJSOPOR.RECARGO) AS RECARGO,SUM(CASE (CASE WHEN TIPO_IVA.DEDUCE = 0 THEN CAST(1 AS BIT) ELSE IVACJSOPOR.PRONODEDUC END) WHEN 1 THEN Cast(0 as decimal) ELSE (IVACJSOPOR.IVA + IVACJSOPOR.RECARGO) END) as CUOTA_DEDUCIBLE, " +
                    "MAX(IVACJSOPOR.FECHAPAGO) as fechafact, MAX(IVACJSOPOR.FECHAPAGO) as siifregis, MAX(IVACJSOPOR.FECHAPAGO) as fechaoper, MAX(IVACJSOPOR.CLAVEPAGO) as CLAVEPAGO, MAX(IVACJSOPOR.NOMCLAVEPG) as NOMCLAVEPG, Cast(null as Date) as FECHAPAGOCOBRO, MAX(IVACJSOPOR.FECHAPAGO) as FECHAPAGOCOBRODATE, CAST(0 as Bit) as COMUNITARI, CAST(0 as Bit) as TIPO, CAST(MIN(CAST((CASE WHEN TIPO_IVA.DEDUCE = 0 THEN CAST(1 AS BIT) ELSE IVACJSOPOR.PRONODEDUC END) as INT)) as bit) as PRONODEDUC, " + Environment.NewLine +
                    // columna para poder omitir lo relativo a canarias en el filtrado.
                    "MAX(IVACJSOPOR.TIPO_IVA) AS TIPO_IVA " + Environment.NewLine +
                    // fin columna para poder omitir lo relativo a canarias en el filtrado.

                    "FROM [multiples_ejercicios].dbo.EOS EOS " + Environment.NewLine +
                    "INNER JOIN [multiples_ejercicios].dbo.ASIENTOS ASIENTOS ON EOS.ASI = ASIENTOS.ASI AND EOS.EMPRESA = ASIENTOS.EMPRESA " + Environment.NewLine +
                    "INNER JOIN [multiples_ejercicios].dbo.IVASOPOR IVASOPOR ON IVASOPOR.EMPRESA = ASIENTOS.EMPRESA AND " + Environment.NewLine +
                    "                                                           IVASOPOR.CUENTA = ASIENTOS.PROVEEDOR AND " + Environment.NewLine +
                    "                                                           IVASOPOR.NUMFRA = ASIENTOS.FACTURA AND " + Environment.NewLine +
                    "                                                           IVASOPOR.PRONODEDUC = EOS.PRONODEDU AND " + Environment.NewLine +
                    "                                                           IVASOPOR.TIPO_IVA = EOS.CODIVA " + Environment.NewLine +
                    "INNER JOIN " + DB.SQLDatabase("COMUNES", "IVACJSOPOR") + " IVACJSOPOR ON IVASOPOR.CRITCAJA = 1 AND IVACJSOPOR.ASI_IVA = IVASOPOR.ASI AND IVACJSOPOR.PRONODEDUC = EOS.PRONODEDU " + Environment.NewLine +
                    $"INNER JOIN [multiples_ejercicios].dbo.tipo_iva   TIPO_IVA ON EOS.CODIVA = TIPO_IVA.CODIGO and TIPO_IVA.TIPO = {liTipoIva} " + // SAGEN-94
                                                                                                                                                $"{CondicionTipoDeIvaDeduce("TIPO_IVA")} " + Environment.NewLine +
                    "LEFT JOIN [multiples_ejercicios].dbo.CONGASING CONGASING ON CONGASING.CODIGO = EOS.CONCEPTO " + Environment.NewLine +
                    "LEFT JOIN ( " + Environment.NewLine +
                    "   SELECT NUMERO, ASI FROM [multiples_ejercicios].dbo.ASIENTOS ) ASIENTOSNAV ON ASIENTOSNAV.ASI = IVACJSOPOR.ASI " + Environment.NewLine;

            // The supplier source combines the PROVEED table with accounts under level-3 groups
            // that have CIF set and are neither customer nor supplier. For these, COMUNITARI is
            // derived from the country: blank or '034' gives 1, an EEC country gives 2, any other
            // country gives 3. An account without its own country takes the country of its bank.
            lcSql += "LEFT JOIN " + Environment.NewLine +
                "(" + Environment.NewLine +
                "   SELECT CODIGO, CIF, NOMBRE, PAIS, COMUNITARI, CAST(0 as BIT) AS CONTADO FROM [multiples_ejercicios].dbo.PROVEED " + Environment.NewLine +
                "   UNION ALL " + Environment.NewLine +
                "   SELECT DATOSCUENTAS.CODIGO, DATOSCUENTAS.CIF, DATOSCUENTAS.NOMBRE,DATOSCUENTAS.PAIS, " +
                "        CASE COALESCE(PAISES.CODIGO,'') WHEN '' THEN 1 WHEN '034' THEN 1 ELSE(CASE PAISES.CEE WHEN 1 THEN 2 ELSE 3 END) END AS COMUNITARI, " +
                "        CAST(0 as BIT) AS CONTADO " +
                "    FROM (SELECT CUENTAS.CODIGO, CUENTAS.CIF, CUENTAS.NOMBRE, CASE COALESCE(CUENTAS.PAIS, '') WHEN '' THEN COALESCE(BANCOS.PAIS, '') ELSE CUENTAS.PAIS END AS PAIS " +
                "            FROM [multiples_ejercicios].dbo.cuentas " +
                "            INNER JOIN[multiples_ejercicios].dbo.nivel3 ON SUBSTRING(CUENTAS.CODIGO, 1, 3) = nivel3.CODIGO AND nivel3.CIF = 1 AND NIVEL3.CLIENTE = 0 AND nivel3.PROVEEDOR = 0 " +
                "            LEFT JOIN[multiples_ejercicios].dbo.bancos on CUENTAS.CODIGO = bancos.CUENTA ) AS DATOSCUENTAS " +
                $"       LEFT JOIN {DB.SQLDatabase("COMUNES", "paises")} ON paises.CODIGO = DATOSCUENTAS.PAIS ) PROVEED ON ASIENTOS.PROVEEDOR = PROVEED.CODIGO " + Environment.NewLine;

            // filtroWhere must start with WHERE or AND, as _WhereFiltros returns it. It goes
            // before the GROUP BY.
            lcSql += filtroWhere;
            // The grouping key sets the row grain. Any new non-aggregated column has to be added
            // here or wrapped in MAX or SUM.
            lcSql += "GROUP BY IVACJSOPOR.EJERCICIO, IVACJSOPOR.ASIRECC ";

            return lcSql;
        }

        /// <summary>
        /// The column order of the printed standard report. Vertical print uses a reduced set that
        /// fits the narrow layout.
        /// </summary>
        protected override List<string> ColumnasReportEstandar()
        {
            if(_lImprimirVertical)
                return new()
                {
                    "FACTURA",
                    "FECHA_FAC",
                    "FECHA_OPERACION",
                    "CIF",
                    "CONCEPTO",
                    "BASEIMP",
                    "TPCIVA",
                    "CUOTAIVA",
                    "TIPO_RET",
                    "IMPORTE_RETENCION",
                    "TOTALDOC"
                };

            return new()
            {
                "EJERCICIO",
                "NUMERO",
                "FECHA",
                "FECHA_FAC",
                "FECHA_OPERACION",
                "FACTURA",
                "PAIS",
                "ID_FISCAL",
                "CIF",
                "NOMBRE_EXPEDIDOR",
                "TOTALDOC",
                "CONCEPTO",
                "NOMBRE_CONCEPTO",
                "CONIRPF",
                "NOMBRE_CONIRPF",
                "EXCLUIDO",
                "CUENTA",
                "NOMBRE_CUENTA",
                "BASEIMP",
                "CODIVA",
                "TPCIVA",
                "CUOTAIVA",
                "TPCREC",
                "CUOTAREC",
                "PRONODEDU",
                "BASEIMPDE",
                "BASEIMPND",
                "TIPO_RET",
                "IMPORTE_RETENCION",
                "CLAVE_OPE",
                "FECHAPAGOCOBRO",
                "TOTAL_PAGO",
                "CLAVEPAGO",
                "NOMCLAVEPG"
            };
        }

        /// <summary>
        /// The column order of the official format. It depends on wl_igic: IGIC drops SIIFREGIS,
        /// the reverse-charge and deduction-period columns, REGISTROACUERDO and CODIGOACTIVIDAD.
        /// The order has to match CrearDefinicionesExportacionOficiales and
        /// ModoOficial_SetColumnCaptions.
        /// </summary>
        protected override List<string> ColumnasReportOficial()
        {
            List<string> lst = new();
            List<string> lista = new()
            {
                "EJERCICIO_LIQ",
                "PERIODO_LIQ",
                "CODIGOACTIVIDAD",
                "TIPOACTIVIDAD",
                "EPIGRAFE",
                "TIPO_FACTURA",
                "CONIRPF",
                "BASEIMPDE",
                "FECHA_FAC",
                "FECHA_OPERACION",
                "FACTURA", // Serie-Número (Identificación Factura del expedidor)
                "NUMEROFINAL"
            };
            lst.AddRange(lista);
            if(!Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_igic")))
                lst.Add("SIIFREGIS");
            lista = new()
            {
                "NUMERORECEPCION",
                "NUMERORECEPCIONFINAL",
                "ID_FISCAL",
                "PAIS",
                "CIF",
                "NOMBRE_EXPEDIDOR",
                "CLAVE_OPE",
                "BIENINVERSION"
            };
            lst.AddRange(lista);
            if(!Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_igic")))
            {
                lst.Add("INVSUJPAS");
                lst.Add("DEDUCPERPOS");
                lst.Add("EJERPERDED");
                lst.Add("PERIODOPERDED");
            }
            else
                lst.Remove("CODIGOACTIVIDAD");
            lista = new()
            {
                "TOTALDOC",
                "BASEIMP",
                "TPCIVA",
                "CUOTAIVA",
                "CUOTA_DEDUCIBLE",
                "TPCREC",
                "CUOTAREC",
                "FECHAPAGOCOBRO",
                "TOTAL_PAGO",
                "CLAVEPAGO",
                "NOMCLAVEPG",
                "TIPO_RET",
                "IMPORTE_RETENCION",

            };
            lst.AddRange(lista);
            if(!Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_igic")))
                lst.Add("REGISTROACUERDO");
            lista = new()
            {
                "SITUACION",
                "REFERENCIACATASTRAL",
                "REFERENCIAEXTERNA"
            };
            lst.AddRange(lista);
            return lst;
        }

        protected void ModoOficial_OperacionesAjustesFinales(ref DataTable datos)
        {
            // OrdenarColumnas runs after the common adjustments, so the columns those adjustments
            // add also get their official position.
            ModoOficial_OperacionesAjustesFinalesComunes(ref datos);

            OrdenarColumnas(datos, ColumnasReportOficial());

            // AGRUPACIÓN ASIENTO-LINEA-IVA YA REALIZADO EN EL MÉTODO ModoOficial_TratamietoDeDatos
        }

        /// <summary>
        /// The main query for the official mode: one row per EOS line. The first three zero columns
        /// (CONT, AGRUP, ORDENTIPO) are placeholders. The later grouping and sorting fill them in,
        /// and the SELECT must keep the same column count and order as the other sets merged with
        /// it.
        /// </summary>
        private string ModoOficial_ObtenerQuery(string filtroWhere)
        {
            string lcSql;
            Dictionary<string, string> ldtIdFiscal = _GetDescripcionesIdentificacionFiscal();
            string lcPaisXDefecto = _GetPaisXDefecto();
            int liTipoIva = ((int)_tiposIvaIgic); // 10/21

            // Los 0 AS seguido de las variables que usa el report son para que concuerde 
            // siempre el número de columnas de todos los SELECT con el número del union            
            lcSql = "SELECT 0 as CONT, 0 as AGRUP, 0 as ORDENTIPO, EOS.EMPRESA, EOS.ASI, EOS.ASIIVA , " +     // 0- Soporte
                              // 13- seleccionPeriodo
                              " EOS.LINEA , COALESCE(IVASOPOR.EJERCICIO_LIQ, YEAR(ASIENTOS.FECHA)) as EJERCICIO_LIQ, COALESCE(IVASOPOR.PERIODO_LIQ,0) as PERIODO_LIQ, COALESCE(IVASOPOR.TIPO_FACTURA,'') as TIPO_FACTURA, '' AS CONIRPF, '' AS NOMBRE_CONIRPF, EOS.BASEIMPDE, ASIENTOS.NUMERO, ASIENTOS.FECHA, COALESCE(IVASOPOR.FECHA, ASIENTOS.FECHA) as FECHA_FAC, COALESCE(ISNULL(IVASOPOR.FECHAOPER, IVASOPOR.FECHA), ASIENTOS.FECHA) as FECHA_OPERACION, " + Environment.NewLine +
                              DB.SQLNvl(DB.SQLNvl("IVASOPOR.SIIFREGIS", "ASIENTOS.FECHA"), "IVASOPOR.FECHA_ASI") + " as SIIFREGIS, EOS.FACTURA, '' as NUMEROFINAL, '' as NUMERORECEPCION, '' as NUMERORECEPCIONFINAL, " + Environment.NewLine + // SAGEN-166
                              "COALESCE(rc.SITUACION,'') as SITUACION, COALESCE(rc.REFERENCIA,'') as REFERENCIACATASTRAL, COALESCE(rc.CPOSTAL,'') as CPOSTAL, " + Environment.NewLine +
                              "COALESCE(rc.ASIRET, '') as ASIRET, COALESCE(MODIDFIS.ID_FISCAL, 0) as IDFISCALNUM, " + DB.SQLCase("MODIDFIS.ID_FISCAL", ldtIdFiscal, "''") + " as ID_FISCAL , COALESCE(PAISES.LETRA, " + DB.SQLString(lcPaisXDefecto) + ") as PAIS, COALESCE(case when(IVASOPOR.CIF is null OR RTRIM(IVASOPOR.CIF) = '') then(PROVEED.CIF) else (IVASOPOR.CIF) end, '') as CIF , COALESCE(case when(IVASOPOR.NOMBRE is null OR RTRIM(IVASOPOR.NOMBRE) = '') then(PROVEED.NOMBRE) else (IVASOPOR.NOMBRE)end, '') as NOMBRE_EXPEDIDOR, " + Environment.NewLine +
                              "ISNULL(IVASOPOR.IMPORTE, CASE COALESCE(IVASOPOR.COMUNITARI, CAST(0 as Bit)) WHEN 0 THEN COALESCE(EOS.BASEIMP + EOS.CUOTAIVA + EOS.CUOTAREC, 0) ELSE EOS.BASEIMP END) as TOTALDOC, EOS.CONCEPTO , CONGASING.NOMBRE as NOMBRE_CONCEPTO , EOS.EXCLUIR AS EXCLUIDO, EOS.CUENTA, IVASOPOR.CUENTA as CUENTA_IVA , EOS.BASEIMP, EOS.CODIVA, EOS.TPCIVA, EOS.CUOTAIVA , (EOS.CUOTAIVA + EOS.CUOTAREC) as CUOTA_DEDUCIBLE , EOS.TPCREC , EOS.CUOTAREC , (CASE WHEN COALESCE(TIPO_IVA.DEDUCE, CAST(0 AS BIT)) = 0 THEN CAST(1 AS BIT) ELSE EOS.PRONODEDU END) as PRONODEDU , EOS.BASEIMPND, (CASE COALESCE(IVASOPOR.CRITCAJA, CAST(0 as bit)) WHEN 1 THEN '07' ELSE '' END) as CLAVE_OPE,Cast(null as Date) as FECHAPAGOCOBRO,Cast(0 as decimal) as TOTAL_PAGO,'' as CLAVEPAGO,'' as NOMCLAVEPG, CAST(0 AS DECIMAL) AS TIPO_RET, CAST(0 AS DECIMAL) AS IMPORTE_RETENCION, " +
                              "ASIENTOS.OPERACION, COALESCE(IVASOPOR.SIIF2, Cast(0 as bit)) as SIIF2 , COALESCE(IVASOPOR.siiduaclc,'') as siiduaclc , COALESCE(IVASOPOR.siidualc,'') as siidualc , COALESCE(IVASOPOR.siiduaori, '') as siiduaori , COALESCE(IVASOPOR.siidua599, '') as siidua599 , COALESCE(IVASOPOR.SIIORITIP, '') as SIIORITIP , COALESCE(IVASOPOR.SIIORIFRA, '') as SIIORIFRA , COALESCE(IVASOPOR.SIIORIEJE, '') as SIIORIEJE, COALESCE(IVASOPOR.COMUNITARI, CAST(0 as Bit)) as COMUNITARI, COALESCE(PROVEED.COMUNITARI, CAST(0 as Bit)) as TIPO, COALESCE(TIPO_IVA.INMOVIL, CAST(0 as Bit)) as SERVICIO, COALESCE(TIPO_IVA.DEDUCE, CAST(1 as Bit)) as DEDUCE, COALESCE(TIPO_IVA.tipo,0) as iva_igic , CASE WHEN(TIPO_IVA.CODIGO is null OR RTRIM(TIPO_IVA.CODIGO) = '' ) THEN CASE WHEN EOS.FACTURA = '' THEN 'SinFactura' ELSE CASE WHEN (EOS.ASIIVA != '' AND EOS.CODIVA = '') THEN 'Nomina' ELSE 'Descartar' END END ELSE 'IvaCorrecto' END as ivaok, " + Environment.NewLine +
                              // columna para poder omitir lo relativo a canarias en el filtrado.
                              "COALESCE(TIPO_IVA.CODIGO, '') as TIPO_IVA, " + Environment.NewLine +
                              "EOS.LIQUIDACIO" + Environment.NewLine +

                              // fin columna para poder omitir lo relativo a canarias en el filtrado.


                              "FROM [multiples_ejercicios].dbo.EOS EOS " + Environment.NewLine +
                              "INNER JOIN [multiples_ejercicios].dbo.ASIENTOS ASIENTOS ON EOS.ASI = ASIENTOS.ASI AND EOS.EMPRESA = ASIENTOS.EMPRESA " + Environment.NewLine +
                              $"LEFT JOIN [multiples_ejercicios].dbo.tipo_iva   TIPO_IVA ON EOS.CODIVA = TIPO_IVA.CODIGO and TIPO_IVA.TIPO = {liTipoIva} " + Environment.NewLine +// 10/21  (en "Dos comunidades" no deben entrar los códigos IVA que no sean del IGIC) SAGEN-94
                              "LEFT JOIN [multiples_ejercicios].dbo.C_FACTUCOM C_FACTUCOM ON C_FACTUCOM.EMPRESA = EOS.EMPRESA AND EOS.FACTURA <> '' AND C_FACTUCOM.NUMERO = EOS.FACTURA AND C_FACTUCOM.PROVEEDOR = ASIENTOS.PROVEEDOR " + Environment.NewLine;
            // LEFT JOIN de los IVA en CJ (dependiendo de la opción elegida en el filtro izq. de Opcional de Inversión Sujeto Pasivo en el libro de gastos)                            
            // SAGEN-142
            // Los datos de esta consulta podremos recibirlos como :
            // - La operación de iva proveé de CJ que no aparezcan en ningún lado.
            // - Y las operaciones de iva proveé de CJ que sí coincidan con una factua en EOS, en cuyo caso habrá una sola fila como resultado de este pre-select
            //		pues estará en EOS la factura/asiento con el importe total y en CJ el integro también. Excepción: facturas proveedores agrupadas por 
            //		varios IVAS que, por esto mismo, debe ir orientada al filtro de EOS antes de IVASOPOR
            lcSql += "LEFT JOIN " + Environment.NewLine +
                "( " + Environment.NewLine +
                "SELECT EMPRESA, ASI, CUENTA, FECHA, FECHA_ASI, Cast(null as decimal(18, 2)) AS IMPORTE, CIF, NOMBRE, LIQUIDACIO, COMUNITARI, CRITCAJA, " + Environment.NewLine +
                 $"       EJER_LIQ, EJERLIQ_OP, LIQ_OP, SIIORIMOT  AS TIPO_FACTURA, SIIF2, siifregis, siiduaclc, siiduaori, siidua599, siidualc, siioritip, siiorifra, siiorieje, " + Environment.NewLine +
                 $"       year(fechaoper) as EJERCICIO_LIQ, fechaoper, 0 as PERIODO_LIQ, NUMFRA " + Environment.NewLine +
                 "FROM [multiples_ejercicios].dbo.IVASOPOR " + Environment.NewLine;

            // SAGEN-25: Opción que se activa desde el check box "Incluir opecaciones no sujetas"                            
            if(_IncluirOperacionesNoSujetas)
            {
                // With "include non-subject operations", IVA_EXEN rows of TIPO 1 are added with
                // blank CIF and name and with COMUNITARI and CRITCAJA off. The UNION ALL needs the
                // same column list and order as the IVASOPOR SELECT above it.
                lcSql += "UNION ALL " + Environment.NewLine + // La misma subquery pero con registros de IVA_EXEN tipo =1
                    "SELECT EMPRESA, ASI, CUENTA, FECHA, FECHA_ASI, IMPORTE, '' AS CIF, '' AS NOMBRE, LIQUIDACIO, CAST(0 as bit) as COMUNITARI, CAST(0 as bit) as CRITCAJA, " + Environment.NewLine +
                    $"       EJER_LIQ, EJERLIQ_OP, LIQ_OP, SIIORIMOT  AS TIPO_FACTURA, SIIF2, siifregis, siiduaclc, siiduaori, siidua599, siidualc, siioritip, siiorifra, siiorieje, " + Environment.NewLine +
                    $"       year(fechaoper) as EJERCICIO_LIQ, fechaoper, 0 as PERIODO_LIQ, FACTURA AS NUMFRA " + Environment.NewLine +
                    "FROM [multiples_ejercicios].dbo.IVA_EXEN  " + Environment.NewLine +
                    "WHERE IVA_EXEN.TIPO = 1 " + Environment.NewLine;
            }
            // fin opcion


            lcSql += ") IVASOPOR ON IVASOPOR.ASI = EOS.ASIIVA " + Environment.NewLine;


            lcSql += "LEFT JOIN " + Environment.NewLine +
                "(" + Environment.NewLine +
                "   SELECT CODIGO, CIF, NOMBRE, PAIS, COMUNITARI, CAST(0 as BIT) AS CONTADO FROM [multiples_ejercicios].dbo.PROVEED " + Environment.NewLine +
                "   UNION ALL " + Environment.NewLine +
                "   SELECT DATOSCUENTAS.CODIGO, DATOSCUENTAS.CIF, DATOSCUENTAS.NOMBRE,DATOSCUENTAS.PAIS, " +
                "        CASE COALESCE(PAISES.CODIGO,'') WHEN '' THEN 1 WHEN '034' THEN 1 ELSE(CASE PAISES.CEE WHEN 1 THEN 2 ELSE 3 END) END AS COMUNITARI, " +
                "        CAST(0 as BIT) AS CONTADO " +
                "    FROM (SELECT CUENTAS.CODIGO, CUENTAS.CIF, CUENTAS.NOMBRE, CASE COALESCE(CUENTAS.PAIS, '') WHEN '' THEN COALESCE(BANCOS.PAIS, '') ELSE CUENTAS.PAIS END AS PAIS " +
                "            FROM [multiples_ejercicios].dbo.cuentas " +
                "            INNER JOIN[multiples_ejercicios].dbo.nivel3 ON SUBSTRING(CUENTAS.CODIGO, 1, 3) = nivel3.CODIGO AND nivel3.CIF = 1 AND NIVEL3.CLIENTE = 0 AND nivel3.PROVEEDOR = 0 " +
                "            LEFT JOIN[multiples_ejercicios].dbo.bancos on CUENTAS.CODIGO = bancos.CUENTA ) AS DATOSCUENTAS " +
                $"       LEFT JOIN {DB.SQLDatabase("COMUNES", "paises")} ON paises.CODIGO = DATOSCUENTAS.PAIS ) PROVEED ON ASIENTOS.PROVEEDOR = PROVEED.CODIGO OR (IVASOPOR.CUENTA is null AND EOS.CUENTA = PROVEED.CODIGO) " + Environment.NewLine;


            // SAGEN-863
            lcSql += "LEFT JOIN [multiples_ejercicios].dbo.CUENTAS    CUENTAS    ON CUENTAS.CODIGO = ASIENTOS.PROVEEDOR " + Environment.NewLine +
                     "LEFT JOIN [multiples_ejercicios].dbo.MODIDFIS   MODIDFIS   ON MODIDFIS.CUENTA = CUENTAS.CODIGO " + Environment.NewLine +
                     "LEFT JOIN " + DB.SQLDatabase("COMUNES", "PAISES") + " PAISES ON PAISES.CODIGO = PROVEED.PAIS " + Environment.NewLine +
                     "LEFT JOIN [multiples_ejercicios].dbo.CONGASING  CONGASING  ON CONGASING.CODIGO = EOS.CONCEPTO " + Environment.NewLine;

            // SAGEN-101 SAGEN-209 SAGEN-820 SAGEN-1060
            lcSql += " LEFT JOIN (" +
                     $"   @SEL mod347i.EMPRESA, mod347i.NUMFRA, mod347i.CUENTA, CAST(modrefec.SITUACION as varchar) as SITUACION, modrefec.REFERENCIA, modrefec.CPOSTAL, mod347i.ASIRET " +
                     "   FROM [multiples_ejercicios].dbo.mod347i mod347i" +
                     $"   INNER JOIN {DB.SQLDatabase("COMUNES", "modrefec")} modrefec on modrefec.CODIGO = mod347i.CODIGO " +
                     $" ) as rc on IVASOPOR.NUMFRA = rc.NUMFRA and IVASOPOR.EMPRESA = rc.EMPRESA " +      /* SAGEN-1537 */
                     $" and IVASOPOR.CUENTA = rc.CUENTA ";

            lcSql += filtroWhere;

            // This value only picks the ORDER BY field. 0 means entry date.
            int liFechaAsientoFecha = _Opcion_Entero("nFechaasientoFecha", 0);

            // The order depends on the "entry date / invoice date" option: 0 sorts by entry date,
            // anything else by invoice date. IncorporarPagosDeFacturasReccSinFactura sorts again
            // with the same option.
            lcSql += Environment.NewLine + " ORDER BY EOS.EMPRESA, " + (liFechaAsientoFecha == 0 ? " ASIENTOS.FECHA" : " FECHA_FAC") + " , EOS.ASI, EOS.CODIVA, EOS.LINEA";
            return lcSql;
        }

        /// <summary>
        /// Fills PERIODO_LIQ and TIPO_FACTURA for the official mode only. The campo parameter is
        /// not read. The period always uses the latest of FECHA_FAC, FECHA_OPERACION and FECHA.
        /// </summary>
        private DataTable ModoOficial_InformarPeriodoTipoFactura(DataTable datos, string campo = "FECHA_OPERACION")
        {
            if(!EsUnListadoOficial())
                return datos;
            // SAGEN-63
            DateTime ldFechaMax;
            var ldtPeridosIva = ObtenerTramosPeriodosIva();
            foreach(DataRow row in datos.Rows)
            {
                // Convert.ToDateTime throws on DBNull, so all three dates must be present. The
                // query above fills them with COALESCE.
                ldFechaMax = new DateTime[] { Convert.ToDateTime(row["FECHA_FAC"]), Convert.ToDateTime(row["FECHA_OPERACION"]), Convert.ToDateTime(row["FECHA"]) }.Max();
                // The first period whose end date (reper) is on or after the latest date is taken.
                // This assumes ObtenerTramosPeriodosIva returns periods in ascending order.
                var ldtUltimaFechaPeriodo = ldtPeridosIva.AsEnumerable().Where(r => r.Field<DateTime>("reper") >= ldFechaMax);

                if(ldtUltimaFechaPeriodo != null && ldtUltimaFechaPeriodo.Count() > 0)
                {
                    if(Convert.ToInt32(row["PERIODO_LIQ"]).Equals(0))
                    {
                        string lcValue = ldtUltimaFechaPeriodo.First()["periodo"].ToString();
                        // A period shown as "year/period" keeps only the part after the slash. For
                        // example, "2023/ 3" becomes 3. A value without a slash must already be
                        // numeric, or Convert.ToInt32 throws.
                        if(lcValue.Contains("/"))
                            lcValue = (lcValue.Split(new string[] { "/" }, StringSplitOptions.None)[1]).ToString().Trim();
                        row["PERIODO_LIQ"] = Convert.ToInt32(lcValue);
                    }
                }
                // periodo -- fin

                // SAGEN-165, SAGEN-79, SAGEN-230, SAGEN-92, SAGEN-260
                // Se recibe la información tal cual, como se grabó en IVASOPOR (no se retoca nada)
                // tener en cuenta que si no se tiene IVASOPOR, algunos de los campos aquí heardos los recibiremos vacios.
                /*Aquí no se coge directamente el tipo de factura de la columna SIIORIMOT cometiendo el error de que en el 303 los datos 
                 * del bien de inversión podrían mostrarse incorrectamente, a causa de que los informes SII tienen el S2 y los facturas F2 
                 * (campo listado: SIIORIMOT) y el listado necesita de que el campo 'siif2' esté a '1' para coger rectificativas correctas 
                 * en el listado, y hay listados en los que no se ha grabado correctamente el campo siif2, en consecuencia quedan posiciones 
                 * en blanco en el oficial al cruzar los datos del iva.emitido con el de SII (recibidos de servicios web SII)
                 * */
                /** Factura "Sin Factura":
                 * Ejercicio liquidación: yyyy (fecha de la operación)
                 * Periodo de Liquidación: “0A”,   se informará Anualmente
                 * Tipo de factura (columna del libro): SF

					=> Si en el IVA hay pagos de facturas recc y por tanto en EOS está vacia total pero en IVASOPOR está la información 
							entonces el propio código de ese Pre-Select colgará "SF". Solo servirá de unirse al final en los casos de CJAs con 
							recc sin fact que se habrá de coger la info de IVASOPOR directamente (en otra consulta SQL a parte y se unirán los datos al final en este método)
				**********/

                //serie-Número y Número-Final
                if(string.IsNullOrWhiteSpace(Convert.ToString(row["factura"])))
                    row["TIPO_FACTURA"] = "SF";
                // SAGEN-881
                else if(string.IsNullOrWhiteSpace(Convert.ToString(row["TIPO_FACTURA"])))
                {
                    // SAGEN-262 / SAGEN-549
                    if(Convert.ToDecimal(row["TOTALDOC"]) < 0)
                        row["TIPO_FACTURA"] = "R0";
                    else if(Convert.ToBoolean(row["siif2"]))
                        row["TIPO_FACTURA"] = "F2";
                    else if((eOperacionesAsientos)row["operacion"] == eOperacionesAsientos.DUA || (eOperacionesAsientos)row["operacion"] == eOperacionesAsientos.ImportacionExentaArt25)
                        row["TIPO_FACTURA"] = "F5";
                    else if((eOperacionesAsientos)row["operacion"] == eOperacionesAsientos.CompensacionesAgricola || (eOperacionesAsientos)row["operacion"] == eOperacionesAsientos.JustificanteREBU ||
                        (eOperacionesAsientos)row["operacion"] == eOperacionesAsientos.ImportacionSinDUA || (eOperacionesAsientos)row["operacion"] == eOperacionesAsientos.ImportacionSinDUATerrComun)
                        row["TIPO_FACTURA"] = "F6";
                    // SAGEN-834
                    else if((eOperacionesAsientos)row["operacion"] == eOperacionesAsientos.DUALiquidacionComplementaria)
                    {
                        row["TIPO_FACTURA"] = "LC";

                        // For IGIC (iva_igic 1) the customs number source is, in order: siiduaori,
                        // then siidua599, then siiduaclc. For the other regime only siidualc is
                        // used. When all of them are blank, the invoice number stays as it was.
                        if(Convert.ToInt32(row["iva_igic"]) == 1)
                        {
                            /*
                            Por otro lado, para el IGIC también se ha realizado una adaptación para la siguiente casuística:

                            Para las facturas rectificativas (yasubsanadas) de DUAs: columna 2ª del 303 "Número-Final" 
                                08080509902021106591/ E0000000032024 08080509902021014801/E0000000102024 
                                - Para los resúmenes rectificados subsanados o no (y por tanto con las extensiones S, 
                                    NP o C respectivamente): el campo SIIDUAORI de la tabla IVASOPOR que lleva los números 
                                    de factura de los documentos de aduanas asociados. 
                                    Éstos serán los que se muestren en el Modelo/Form 303 

                            (SAGEN-1371) que los campos pertinentes a DUAs tengan prioridad:'siiduaori', 'siidua599', 'siiduaclc''siidualc'
                            */
                            if(!string.IsNullOrWhiteSpace(Convert.ToString(row["siiduaori"])))
                                row["factura"] = row["siiduaori"];
                            else if(!string.IsNullOrWhiteSpace(Convert.ToString(row["siidua599"])))
                                row["factura"] = row["siidua599"];
                            else if(!string.IsNullOrWhiteSpace(Convert.ToString(row["siiduaclc"])))
                                row["factura"] = row["siiduaclc"];
                        }
                        else if(!string.IsNullOrWhiteSpace(Convert.ToString(row["siidualc"])))
                            row["factura"] = row["siidualc"];
                    }
                    else if((eOperacionesAsientos)row["operacion"] == eOperacionesAsientos.ExclusionRECM)
                        row["TIPO_FACTURA"] = "24";
                    else if((eOperacionesAsientos)row["operacion"] == eOperacionesAsientos.DocumentoIngresoArt25)
                        row["TIPO_FACTURA"] = "25";
                    else
                        row["TIPO_FACTURA"] = "F1";
                }
            }

            // SAGEN-11
            ModoOficial_IncluirFacturasRectificativasSustitucion(ref datos);

            return datos;
        }
        #endregion
        #region Métodos ModoEstandar
        /// <summary>
        /// The standard mode. It runs its own query, then treats, groups and cleans the rows.
        /// Withholdings and IRPF concepts are added before _TratamientoDatos, unlike the official
        /// mode, where the IRPF concept comes first and grouping happens before the withholdings.
        /// </summary>
        private DataTable ModoEstandar()
        {
            string lcSql;
            DataTable ldtDatos = new DataTable(),
                      ldtDatosCJ = new DataTable();
            Dictionary<string, string> ldtIdFiscal = _GetDescripcionesIdentificacionFiscal();
            string lcPaisXDefecto = _GetPaisXDefecto();
            int liTipoIva = ((int)_tiposIvaIgic); // 10/21-

            // Los 0 AS seguido de las variables que usa el report son para que concuerde 
            // siempre el número de columnas de todos los SELECT con el número del union          
            lcSql = "SELECT 0 as CONT, 0 as AGRUP, 0 as ORDENTIPO, EOS.EMPRESA, EOS.ASI,  EOS.LINEA , " +
            // 13- seleccionPeriodo                
            "ASIENTOS.NUMERO, ASIENTOS.FECHA, COALESCE(IVASOPOR.FECHA, ASIENTOS.FECHA) as FECHA_FAC, COALESCE(ISNULL(IVASOPOR.FECHAOPER, IVASOPOR.FECHA), ASIENTOS.FECHA) as FECHA_OPERACION, EOS.FACTURA, COALESCE(PAISES.LETRA, " + DB.SQLString(lcPaisXDefecto) + ") as PAIS, " +
            DB.SQLCase("MODIDFIS.ID_FISCAL", ldtIdFiscal, "''") + " as ID_FISCAL , COALESCE(case when(IVASOPOR.CIF is null OR RTRIM(IVASOPOR.CIF) = '') then(PROVEED.CIF) else (IVASOPOR.CIF)end, '') as CIF , COALESCE(case when(IVASOPOR.NOMBRE is null OR RTRIM(IVASOPOR.NOMBRE) = '') then(PROVEED.NOMBRE) else (IVASOPOR.NOMBRE)end, '') as NOMBRE_EXPEDIDOR, " +
            "ISNULL(IVASOPOR.IMPORTE, CASE COALESCE(IVASOPOR.COMUNITARI, CAST(0 as Bit)) WHEN 0 THEN COALESCE(EOS.BASEIMP + EOS.CUOTAIVA + EOS.CUOTAREC, 0) ELSE EOS.BASEIMP END) as TOTALDOC, EOS.CONCEPTO , CONGASING.NOMBRE as NOMBRE_CONCEPTO , '' AS CONIRPF, '' AS NOMBRE_CONIRPF, EOS.EXCLUIR AS EXCLUIDO, EOS.CUENTA, IVASOPOR.CUENTA as CUENTA_IVA , CUENTAS2.NOMBRE as NOMBRE_CUENTA , EOS.BASEIMP, EOS.CODIVA, EOS.TPCIVA, EOS.CUOTAIVA , (EOS.CUOTAIVA + EOS.CUOTAREC) as CUOTA_DEDUCIBLE , EOS.TPCREC , EOS.CUOTAREC , (CASE WHEN COALESCE(TIPO_IVA.DEDUCE, CAST(0 AS BIT)) = 0 THEN CAST(1 AS BIT) ELSE EOS.PRONODEDU END) as PRONODEDU , EOS.BASEIMPDE, EOS.BASEIMPND, CAST(0 AS DECIMAL) AS TIPO_RET, CAST(0 AS DECIMAL) AS IMPORTE_RETENCION, (CASE COALESCE(IVASOPOR.CRITCAJA, CAST(0 as bit)) WHEN 1 THEN '07' ELSE '' END) as CLAVE_OPE, " +
            "ASIENTOS.OPERACION, COALESCE(IVASOPOR.SIIF2, Cast(0 as bit)) as SIIF2 , COALESCE(IVASOPOR.siiduaclc,'') as siiduaclc , COALESCE(IVASOPOR.siidualc,'') as siidualc , COALESCE(IVASOPOR.siiduaori, '') as siiduaori , COALESCE(IVASOPOR.siidua599, '') as siidua599 , COALESCE(IVASOPOR.SIIORITIP, '') as SIIORITIP , COALESCE(IVASOPOR.SIIORIFRA, '') as SIIORIFRA , COALESCE(IVASOPOR.SIIORIEJE, '') as SIIORIEJE, COALESCE(IVASOPOR.COMUNITARI, CAST(0 as Bit)) as COMUNITARI, COALESCE(TIPO_IVA.DEDUCE, CAST(1 as Bit)) as DEDUCE, CASE WHEN(TIPO_IVA.CODIGO is null OR RTRIM(TIPO_IVA.CODIGO) = '' ) THEN CASE WHEN EOS.FACTURA = '' THEN 'SinFactura' ELSE CASE WHEN (EOS.ASIIVA != '' AND EOS.CODIVA = '') THEN 'Nomina' ELSE 'Descartar' END END ELSE 'IvaCorrecto' END as ivaok, " + Environment.NewLine +
            // columna para poder omitir lo relativo a canarias en el filtrado.
            "EOS.LIQUIDACIO" + Environment.NewLine +
            // fin columna para poder omitir lo relativo a canarias en el filtrado.

            "FROM [multiples_ejercicios].dbo.EOS EOS " + Environment.NewLine +
            "INNER JOIN [multiples_ejercicios].dbo.ASIENTOS ASIENTOS ON EOS.ASI = ASIENTOS.ASI AND EOS.EMPRESA = ASIENTOS.EMPRESA " + Environment.NewLine +
            $"LEFT JOIN [multiples_ejercicios].dbo.tipo_iva   TIPO_IVA ON EOS.CODIVA = TIPO_IVA.CODIGO and TIPO_IVA.TIPO = {liTipoIva} " + Environment.NewLine +          // (en "Dos comunidades" no deben entrar los códigos IVA que no sean del IGIC) SAGEN-94
            "LEFT JOIN [multiples_ejercicios].dbo.C_FACTUCOM C_FACTUCOM ON C_FACTUCOM.EMPRESA = EOS.EMPRESA AND EOS.FACTURA <> '' AND C_FACTUCOM.NUMERO = EOS.FACTURA AND C_FACTUCOM.PROVEEDOR = ASIENTOS.PROVEEDOR " + Environment.NewLine;
            // LEFT JOIN de los IVA en CJ (dependiendo de la opción elegida en el filtro izq. de Opcional de Inversión Sujeto Pasivo en el libro de gastos)                            
            // SAGEN-142
            // Los datos de esta consulta podremos recibirlos como :
            // - La operación de iva proveé de CJ que no aparezcan en ningún lado.
            // - Y las operaciones de iva proveé de CJ que sí coincidan con una factua en EOS, en cuyo caso habrá una sola fila como resultado de este pre-select
            //		pues estará en EOS la factura/asiento con el importe total y en CJ el integro también. Excepción: facturas proveedores agrupadas por 
            //		varios IVAS que, por esto mismo, debe ir orientada al filtro de EOS antes de IVASOPOR
            lcSql += "LEFT JOIN " + Environment.NewLine +
            "( " + Environment.NewLine +
            "SELECT EMPRESA, ASI, FECHA, CUENTA, FECHAOPER, Cast(null as decimal(18, 2)) AS IMPORTE, CIF, NOMBRE, LIQUIDACIO, COMUNITARI, CRITCAJA, EJER_LIQ, EJERLIQ_OP, LIQ_OP,  " + Environment.NewLine +
            $"       SIIORIMOT  AS TIPO_FACTURA, SIIF2, siifregis, siiduaclc, siiduaori, siidua599, siidualc, siioritip, siiorifra, siiorieje " + Environment.NewLine +
            "FROM [multiples_ejercicios].dbo.IVASOPOR " + Environment.NewLine;

            // SAGEN-25: Opción que se activa desde el check box "Incluir opecaciones no sujetas"                            
            if(_IncluirOperacionesNoSujetas)
            {
                lcSql += "UNION ALL " + Environment.NewLine + // La misma subquery pero con registros de IVA_EXEN tipo =1
                    "  SELECT EMPRESA, ASI, FECHA, CUENTA, FECHAOPER, IMPORTE, '' AS CIF, '' AS NOMBRE, LIQUIDACIO, CAST(0 as bit) as COMUNITARI, CAST(0 as bit) as CRITCAJA, EJER_LIQ, EJERLIQ_OP, LIQ_OP, " + Environment.NewLine +
                    $"      SIIORIMOT  AS TIPO_FACTURA, SIIF2, siifregis, siiduaclc, siiduaori, siidua599, siidualc, siioritip, siiorifra, siiorieje " + Environment.NewLine +
                    "  FROM [multiples_ejercicios].dbo.IVA_EXEN  " + Environment.NewLine +
                    "   WHERE IVA_EXEN.TIPO = 1 " + Environment.NewLine;
            }
            // fin opcion

            lcSql += ") IVASOPOR ON IVASOPOR.ASI = EOS.ASIIVA " + Environment.NewLine;

            lcSql += "LEFT JOIN " + Environment.NewLine +
            "(" + Environment.NewLine +
            "   SELECT CODIGO, CIF, NOMBRE, PAIS, COMUNITARI, CAST(0 as BIT) AS CONTADO FROM [multiples_ejercicios].dbo.PROVEED " + Environment.NewLine +
            "   UNION ALL " + Environment.NewLine +
                "   SELECT DATOSCUENTAS.CODIGO, DATOSCUENTAS.CIF, DATOSCUENTAS.NOMBRE,DATOSCUENTAS.PAIS, " +
                "        CASE COALESCE(PAISES.CODIGO,'') WHEN '' THEN 1 WHEN '034' THEN 1 ELSE(CASE PAISES.CEE WHEN 1 THEN 2 ELSE 3 END) END AS COMUNITARI, " +
                "        CAST(0 as BIT) AS CONTADO " +
            "    FROM (SELECT CUENTAS.CODIGO, CUENTAS.CIF, CUENTAS.NOMBRE, CASE COALESCE(CUENTAS.PAIS, '') WHEN '' THEN COALESCE(BANCOS.PAIS, '') ELSE CUENTAS.PAIS END AS PAIS " +
            "            FROM [multiples_ejercicios].dbo.cuentas " +
            "            INNER JOIN[multiples_ejercicios].dbo.nivel3 ON SUBSTRING(CUENTAS.CODIGO, 1, 3) = nivel3.CODIGO AND nivel3.CIF = 1 AND NIVEL3.CLIENTE = 0 AND nivel3.PROVEEDOR = 0 " +
            "            LEFT JOIN[multiples_ejercicios].dbo.bancos on CUENTAS.CODIGO = bancos.CUENTA ) AS DATOSCUENTAS " +
            $"       LEFT JOIN {DB.SQLDatabase("COMUNES", "paises")} ON paises.CODIGO = DATOSCUENTAS.PAIS ) PROVEED ON ASIENTOS.PROVEEDOR = PROVEED.CODIGO OR (IVASOPOR.CUENTA is null AND EOS.CUENTA = PROVEED.CODIGO) " + Environment.NewLine;
            // SAGEN-863
            lcSql += "LEFT JOIN [multiples_ejercicios].dbo.CUENTAS    CUENTAS    ON CUENTAS.CODIGO = ASIENTOS.PROVEEDOR " + Environment.NewLine +
                    "LEFT JOIN [multiples_ejercicios].dbo.CUENTAS    CUENTAS2   ON CUENTAS2.CODIGO = EOS.CUENTA " + Environment.NewLine +
                     "LEFT JOIN [multiples_ejercicios].dbo.MODIDFIS   MODIDFIS   ON MODIDFIS.CUENTA = CUENTAS.CODIGO " + Environment.NewLine +
                     "LEFT JOIN [multiples_ejercicios].dbo.CONGASING  CONGASING  ON CONGASING.CODIGO = EOS.CONCEPTO " + Environment.NewLine +
                     "LEFT JOIN " + DB.SQLDatabase("COMUNES", "PAISES") + " PAISES ON PAISES.CODIGO = PROVEED.PAIS " + Environment.NewLine;

            lcSql += _WhereFiltros("EOS", false);

            lcSql += FiltroDeducible("EOS", "PRONODEDU");

            // Si se selecciona Operaciones sin liquidar en el libro de facturas emitidas (filtro izq. Liquidación = Operaciones sin liquidar)
            string lcFiltroFechaAsientosLiquiFacturas = FiltroLiquidacion(false, "IVASOPOR");
            if(!string.IsNullOrWhiteSpace(lcFiltroFechaAsientosLiquiFacturas))
                lcSql += " AND ((EOS.FACTURA = '' " + FiltroFechas("ASIENTOS") + ") OR ( " + lcFiltroFechaAsientosLiquiFacturas + " ) OR  (EOS.FACTURA != '' AND EOS.CODIVA = '' AND EOS.ASIIVA != '' " + FiltroFechas("ASIENTOS") + ") ) ";
            else
                lcSql += FiltroFechas("ASIENTOS");

            int liFechaAsientoFecha = _Opcion_Entero("nFechaasientoFecha", 0);

            lcSql += Environment.NewLine + " ORDER BY EOS.EMPRESA, " + (liFechaAsientoFecha == 0 ? " ASIENTOS.FECHA" : " FECHA_FAC") + " , EOS.ASI, EOS.CODIVA, EOS.LINEA";

            // ldtDatos con toda la info de gastos facturas proveés tanto en CJ como no en CJ				
            DB.SQLExecEjer(lcSql, ref ldtDatos, _cEjercicios);

            // Informamos de los códigos de IVA que no tenemos en la listado de opciones que puede utilizar en este listado.
            ldtDatos = FiltradoPorTipoDeIva(ldtDatos);

            // The cash-basis query returns one row per payment, not grouped. The generic treatment
            // uses EOSASI to attach each payment to its invoice.
            if(_CriterioCaja)
            {
                lcSql = "SELECT EOS.ASI as EOSASI,  ASIENTOSNAV.NUMERO, IVACJSOPOR.FECHAPAGO as FECHA, IVACJSOPOR.TIPO_IVA, IVACJSOPOR.BIMPO, IVACJSOPOR.IVA, IVACJSOPOR.RECARGO, " +
                    "  IVACJSOPOR.CLAVEPAGO, IVACJSOPOR.NOMCLAVEPG,  " +
                    "  COALESCE(IVASOPOR.COMUNITARI, CAST(0 as Bit)) as COMUNITARI,  " +
                    "  (CASE WHEN TIPO_IVA.DEDUCE = 0 THEN CAST(1 AS BIT) ELSE IVACJSOPOR.PRONODEDUC END) as PRONODEDUC " + Environment.NewLine +

                    "FROM [multiples_ejercicios].dbo.EOS EOS " + Environment.NewLine +
                    "INNER JOIN [multiples_ejercicios].dbo.ASIENTOS ASIENTOS ON EOS.ASI = ASIENTOS.ASI AND EOS.EMPRESA = ASIENTOS.EMPRESA " + Environment.NewLine +
                    "INNER JOIN [multiples_ejercicios].dbo.IVASOPOR IVASOPOR ON IVASOPOR.EMPRESA = ASIENTOS.EMPRESA and " +
                    "                                                            IVASOPOR.CUENTA = ASIENTOS.PROVEEDOR and " + Environment.NewLine +
                    "                                                           IVASOPOR.NUMFRA = ASIENTOS.FACTURA AND " + Environment.NewLine +
                    "                                                           IVASOPOR.PRONODEDUC = EOS.PRONODEDU and " + Environment.NewLine +
                    "                                                           IVASOPOR.TIPO_IVA = EOS.CODIVA " + Environment.NewLine +
                    "INNER JOIN " + DB.SQLDatabase("COMUNES", "IVACJSOPOR") + " IVACJSOPOR ON IVASOPOR.CRITCAJA = 1 AND IVACJSOPOR.ASI_IVA = IVASOPOR.ASI AND IVACJSOPOR.PRONODEDUC = EOS.PRONODEDU " + Environment.NewLine +
                    $"INNER JOIN [multiples_ejercicios].dbo.tipo_iva   TIPO_IVA ON EOS.CODIVA = TIPO_IVA.CODIGO and TIPO_IVA.TIPO = {liTipoIva} " + // SAGEN-94
                    $"{CondicionTipoDeIvaDeduce("TIPO_IVA")} " + Environment.NewLine +
                    "LEFT JOIN [multiples_ejercicios].dbo.PROVEED PROVEED ON ASIENTOS.PROVEEDOR = PROVEED.CODIGO " + Environment.NewLine +
                    "LEFT JOIN [multiples_ejercicios].dbo.CONGASING CONGASING ON CONGASING.CODIGO = EOS.CONCEPTO " + Environment.NewLine +
                    "LEFT JOIN ( " + Environment.NewLine +
                    "   SELECT NUMERO, ASI FROM [multiples_ejercicios].dbo.ASIENTOS ) ASIENTOSNAV ON ASIENTOSNAV.ASI = IVACJSOPOR.ASI ";

                // Filtros where
                lcSql += _WhereFiltros("EOS", false);

                lcSql += FiltroDeducible("EOS", "PRONODEDU");

                //ASIENTOS.FECHA tal y como está no tiene en cuenta el caso en que se intente filtrar por las         operaciones sin liquidar por CJ
                // El campo FECHAOPER que incluir en la query, correspondien al de IVASOPOR , cuando se pidan datos sin liquidar por CJ, será la fecha del Asiento de navegación que se genere al liquidar esa operación por CJ
                string lcFiltroFechaAsientosLiquiCJ = FiltroLiquidacion(true, "IVACJSOPOR");
                if(!string.IsNullOrWhiteSpace(lcFiltroFechaAsientosLiquiCJ))
                    lcSql += " AND ( " + lcFiltroFechaAsientosLiquiCJ + ") ";
                else
                    lcSql += FiltroFechas("ASIENTOS");
                // Fin Filtros Where

                DB.SQLExecEjer(lcSql, ref ldtDatosCJ, _cEjercicios);
            }

            // SAGEN-63
            ldtDatos = IncorporarDatosRetenciones(ldtDatos, "RETREPER"); // NOS AÑADE LAS COLUMNAS TIPO_RET & IMPORTE_RETENCION
            ldtDatos = IncorporarDatosConceptoIrpf(ldtDatos); // SAGEN-63
            ldtDatos = _TratamientoDatos(ldtDatos, ldtDatosCJ);

            // SAGEN-272
            ldtDatos = IncorporarPagosDeFacturasReccSinFactura(ldtDatos);

            // YA NO USAMOS LOS GROUPING EN LA VISTA.
            /* Agrupación ::: */
            ldtDatos = ModoEstandar_AgrupacionFinalConAjustes(ldtDatos);
            // BORRAMOS COLUMNAS TEMPORALES USADAS PARA CÁLCULOS LOCALES-
            ModoEstandar_BorrarColumnasTemporales(ldtDatos);
            ModoEstandar_BorrarConceptosSinConcepto(ref ldtDatos);

            FUNCTIONS.VaciarSiCero(ldtDatos, vaciarSiCero2);

            return ldtDatos;
        }

        /// <summary>
        /// SAGEN-272
        /// </summary>
        /// <param name="dtDatos"></param>
        /// <returns></returns>
        private DataTable IncorporarPagosDeFacturasReccSinFactura(DataTable dtDatos)
        {
            if(!_CriterioCaja)
                return dtDatos;

            //Ordenar dtDatos según filtro seleccionado para posteriormente no alterar el orden al hacer IDataReader / DataView de ldtDatosCJSF
            int liFechaAsientoFecha = _Opcion_Entero("nFechaasientoFecha", 0);

            // Only tables that already have EJERCICIO are pre-sorted, which keeps the merge below
            // in query order. ORDENTIPO DESC puts higher group markers first within an entry.
            if(dtDatos.Columns.Contains("EJERCICIO"))
            {
                DataView view = new DataView(dtDatos);
                view.Sort = "EMPRESA, " + (liFechaAsientoFecha == 0 ? " FECHA" : " FECHA_FAC") + ", NUMERO, ORDENTIPO DESC, CODIVA, LINEA";
                dtDatos = view.ToTable();
            }

            // Añadimos como soporte los registros del IVACJSOPOR que no se han emitido factura
            Dictionary<string, string> ldtIdFiscal = _GetDescripcionesIdentificacionFiscal();
            string lcPaisXDefecto = _GetPaisXDefecto();
            int liTipoIva = ((int)_tiposIvaIgic); // 10/21-

            // Los 0 AS seguido de las variables que usa el report son para que concuerde 
            // siempre el número de columnas de todos los SELECT con el número del union          
            // SELECT (1)**********************
            string lcSql = "SELECT 0 as CONT, 0 as AGRUP, 0 as ORDENTIPO, IVACJSOPOR.EMPRESA, ASIENTOS.ASI, IVACJSOPOR.ASI_IVA, 0 AS LINEA, ";
            // In the official mode the SELECT gets extra columns, so its shape matches the
            // official data it is merged with.
            if(EsUnListadoOficial())
                lcSql += "COALESCE(YEAR(IVACJSOPOR.FECHAPAGO), 0) as EJERCICIO_LIQ, 0 as PERIODO_LIQ, '' as TIPO_FACTURA, '' as CODIGOACTIVIDAD, '' as TIPOACTIVIDAD, '' as EPIGRAFE, ";

            lcSql += "ASIENTOS.NUMERO, ASIENTOS.FECHA, Cast(null as Date) as FECHA_FAC, Cast(null as Date) as FECHA_OPERACION, IVACJSOPOR.FACTURA, COALESCE(PAISES.LETRA, " + DB.SQLString(lcPaisXDefecto) + ") as PAIS, COALESCE(MODIDFIS.ID_FISCAL, 0) as IDFISCALNUM, " +
            DB.SQLCase("MODIDFIS.ID_FISCAL", ldtIdFiscal, "''") + " as ID_FISCAL , COALESCE(PROVEED.CIF, '') as CIF , COALESCE(PROVEED.NOMBRE, '') as NOMBRE_EXPEDIDOR, Cast(0 as decimal) as TOTALDOC, '' as CONCEPTO , '' as NOMBRE_CONCEPTO , '' AS CONIRPF, '' AS NOMBRE_CONIRPF, CAST(0 as bit) AS EXCLUIDO, '' as CUENTA, '' as CUENTA_IVA , '' as NOMBRE_CUENTA , Cast(0 as decimal) as BASEIMP, '' as CODIVA, Cast(0 as decimal) as TPCIVA, Cast(0 as decimal) as CUOTAIVA , Cast(0 as decimal) as CUOTA_DEDUCIBLE , Cast(0 as decimal) as TPCREC , Cast(0 as decimal) as CUOTAREC , (CASE WHEN TIPO_IVA.DEDUCE = 0 THEN CAST(1 AS BIT) ELSE Cast(0 as bit) END) as PRONODEDU , Cast(0 as decimal) as BASEIMPDE, Cast(0 as decimal) as BASEIMPND, CAST(0 AS DECIMAL) AS TIPO_RET, CAST(0 AS DECIMAL) AS IMPORTE_RETENCION, '07' as CLAVE_OPE, " +
            "Cast(null as Date) as FECHAPAGOCOBRO, IVACJSOPOR.FECHAPAGO as FECHAPAGOCOBRODATE, " + DB.SQLNvl("IVACJSOPOR.BIMPO", "0") + " + " + DB.SQLNvl("IVACJSOPOR.IVA", "0") + " + " + DB.SQLNvl("IVACJSOPOR.RECARGO", "0") + " as TOTAL_PAGO, " +
            DB.SQLNvl("IVACJSOPOR.CLAVEPAGO", "''") + " as CLAVEPAGO, " + DB.SQLNvl("IVACJSOPOR.NOMCLAVEPG", "''") + " as NOMCLAVEPG " + Environment.NewLine;

            lcSql += "FROM " + DB.SQLDatabase("COMUNES", "IVACJSOPOR") + " IVACJSOPOR " + Environment.NewLine +
            "INNER JOIN [multiples_ejercicios].dbo.ASIENTOS ASIENTOS ON ASIENTOS.ASI = IVACJSOPOR.ASI " + Environment.NewLine +
            $"INNER JOIN [multiples_ejercicios].dbo.tipo_iva   TIPO_IVA ON IVACJSOPOR.TIPO_IVA = TIPO_IVA.CODIGO and TIPO_IVA.TIPO = {liTipoIva} " + // SAGEN-94
            $"{CondicionTipoDeIvaDeduce("TIPO_IVA")} " + Environment.NewLine +
            "LEFT JOIN [multiples_ejercicios].dbo.PROVEED PROVEED ON IVACJSOPOR.PROVEEDOR = PROVEED.CODIGO " + Environment.NewLine +
            "LEFT JOIN [multiples_ejercicios].dbo.MODIDFIS MODIDFIS   ON MODIDFIS.CUENTA = PROVEED.CODIGO " + Environment.NewLine +
            "LEFT JOIN [multiples_ejercicios].dbo.ivasopor IVASOPOR ON IVASOPOR.CRITCAJA = 1 AND IVACJSOPOR.ASI_IVA = IVASOPOR.ASI " + FiltroFechas("IVASOPOR") + Environment.NewLine +
            "LEFT JOIN " + DB.SQLDatabase("COMUNES", "PAISES") + " PAISES ON PAISES.CODIGO = PROVEED.PAIS " + Environment.NewLine +
            "WHERE IVASOPOR.ASI is null ";
            // filtro
            lcSql += FiltroFechas("ASIENTOS");
            lcSql += FiltroCJAND("IVACJSOPOR", true);
            // (2)**********************

            DataTable ldtDatosCJSF = new DataTable();
            // When the query fails or returns no rows, dtDatos only gets the final sort.
            if(DB.SQLExecEjer(lcSql, ref ldtDatosCJSF, _cEjercicios) && ldtDatosCJSF.Rows.Count > 0)
            {// Recibimos registros del iva en CJ que no tienen asiento, para añadirles ciertos datos, para poder formar los días de las facturas (se asignarán las fechas de IVA CJ)
                RecodificarClavesDePago(ldtDatosCJSF);
                var ldtPeridosIva = ObtenerTramosPeriodosIva();

                // The asi_iva values are quoted for SQL and used below as an IN list, both against
                // IVASOPOR.ASI and IVACJSOPOR.ASI_IVA.
                List<string> llASIIVACJSF = ldtDatosCJSF.AsEnumerable().Select(r => DB.SQLString(r.Field<string>("asi_iva").TrimEnd())).ToList();

                // Each fiscal year is queried on its own. The single-element year array makes
                // every lookup below read that year only.
                foreach(string liEjercicio in GetEjerciciosFiltradosIvaCj())
                {
                    // Las condiciones del where de la sqlIVACJSF arriba ya habrán obtenido los filtrados que nos interesan 
                    // por lo que en la siguiente consulta se podrán obtener y ya el filtrado a nivel Of-de-servicio por querys o por filas a posteriori.

                    // No tenemos por qué hacer lo mismo que en el resto de querys, pues su emplea solo en una opción (criterio caja)
                    // los NOT IN ( joins originales entre EOS e IVASOPOR )

                    //  (3)**********************

                    string lcWhere = GenerarWhereDesdeDatos(llASIIVACJSF, "IVASOPOR", "ASI");
                    // The official query is used in both modes. In the standard mode its rows only
                    // provide asiiva values for filtering and are never merged.
                    string lcSQLIVACCJ = ModoOficial_ObtenerQuery(lcWhere);
                    var ldtDatosIVACCJ = new DataTable();

                    if(DB.SQLExecEjer(lcSQLIVACCJ, ref ldtDatosIVACCJ, new string[] { liEjercicio }) && ldtDatosIVACCJ.Rows.Count > 0)
                    {// Recibimos registros del iva en CJ que tienen asiento

                        // sqlIVACCJ  ya recibe los datos filtrados por el servidor.
                        if(EsUnListadoOficial())
                        {
                            // SAGEN-142 Excepcionalmente se añaden los registros aquí por estar vinculados a CJ

                            ldtDatosIVACCJ = FiltradoPorTipoDeIva(ldtDatosIVACCJ);

                            var ldtDatosCJ = new DataTable();
                            if(_CriterioCaja)
                            {
                                string lcWhere2 = GenerarWhereDesdeDatos(llASIIVACJSF, "IVACJSOPOR", "ASI_IVA");
                                DB.SQLExecEjer(ModoOficial_ObtenerQueryCriterioCaja(lcWhere2), ref ldtDatosCJ, new string[] { liEjercicio });

                                // The invoice year (ejerfra) becomes EJERCICIO so the rows sort by
                                // their own fiscal year. The column is then removed so the table
                                // matches the main data shape.
                                foreach(DataRow row in ldtDatosCJ.Rows)
                                    row.SetField("EJERCICIO", Convert.ToString(row.Field<int>("ejerfra")));
                                ldtDatosCJ.Columns.Remove("ejerfra");

                                RecodificarClavesDePago(ldtDatosCJ);
                                ModoOficial_BuscarNumerosAsientoNavegacionVariosEjercicios(ldtDatosCJ);
                            }

                            // This runs even when ldtDatosCJ is empty, for example when cash basis
                            // was turned off between the checks.
                            ldtDatosCJ = FiltrarRegistrosReccDeFechaFutura(ldtDatosCJ);
                            // ************************ Importante el parámetro del ejercicio que le pasamos !:
                            ldtDatosIVACCJ = ModoOficial_TratamietoDeDatos(ldtDatosIVACCJ, ldtDatosCJ, new string[] { liEjercicio });

                            // Merge matches by column name. Columns that exist only in the source
                            // are added to dtDatos.
                            dtDatos.Merge(ldtDatosIVACCJ);
                        }
                        else
                        {
                            // hemos de unificarlo con dtDatos ya que interesa más para el proceso posterior

                            // Ver los numero de asiento_iva en base a los que iremos recibiendo los datos de esta query (filtrado por asis_ivas) para el union (podrían estar en diferentes ejercicios)
                            // Dichos asientos son : dtDatosIVACCJ.Rows (Filas)
                            // pasar todos los asi_iva de los resultados de la query del paso anterior y ponerlos en un string separado por comas.
                            List<string> llASICJ = ldtDatosIVACCJ.AsEnumerable().Select(r => r.Field<string>("asiiva").TrimEnd()).ToList();

                            // Two steps: the payment rows are filtered by the IVA entries returned
                            // for this year, then again by their own ASI. That also brings in
                            // payments of the same entry that have other IVA entries.
                            string lcASIRowFilter = _ToRowFilterStringInClause("asi_iva", llASICJ);
                            if(!string.IsNullOrWhiteSpace(lcASIRowFilter))
                            {
                                // The DefaultView filter stays on ldtDatosCJSF between years. Each
                                // year sets it again before reading.
                                ldtDatosCJSF.DefaultView.RowFilter = lcASIRowFilter; // Obtenemos aquellas filas con asi_ivas coincidentes con los obtenidos en la última query
                                DataTable lldtFiltradoPorAsi_IVA = ldtDatosCJSF.DefaultView.ToTable();

                                // A partir de aquí dispondremos de los resultados de la tabla ASIENTOS para compaginar posteriormente con los datos del IVA en CJ concordantes
                                // filtramos resultados de tabla asientos ( recibidos en ldtDatosCJSF ) usando el asi_iva recibidos de la última consulta
                                List<string> llASI = lldtFiltradoPorAsi_IVA.AsEnumerable().Select(r => r.Field<string>("asi").TrimEnd()).ToList();

                                lcASIRowFilter = _ToRowFilterStringInClause("asi", llASI);
                                ldtDatosCJSF.DefaultView.RowFilter = lcASIRowFilter; // Obtenemos aquellas filas con asi_ivas coincidentes con los obtenidos en la última query
                                lldtFiltradoPorAsi_IVA = ldtDatosCJSF.DefaultView.ToTable();

                                lldtFiltradoPorAsi_IVA = FiltrarRegistrosReccDeFechaFutura(lldtFiltradoPorAsi_IVA);

                                lldtFiltradoPorAsi_IVA = IncorporarDatosConceptoIrpf(lldtFiltradoPorAsi_IVA, new string[] { liEjercicio });
                                dtDatos.Merge(lldtFiltradoPorAsi_IVA);
                            }
                        }
                    }
                }
            }

            // reordenaciones para no alterar el orden de la query original (que a su vez puede venir dado por opciones diversas)
            string lcOrdenacion = "EMPRESA, EJERCICIO ASC, " + (liFechaAsientoFecha == 0 ? " FECHA" : " FECHA_FAC") + ", CONT ASC, AGRUP ASC, ORDENTIPO DESC, NUMERO, CODIVA,LINEA";

            dtDatos.DefaultView.Sort = lcOrdenacion;
            dtDatos = dtDatos.DefaultView.ToTable();

            return dtDatos;
        }

        /// <summary>
        /// Returns an AND clause that keeps deducible rows (field 0) or non-deducible rows (field
        /// 1), depending on the selected IVA types. Any other setting adds nothing.
        /// </summary>
        private string FiltroDeducible(string alias, string campo)
        {
            string lcResult = "";
            switch(_tiposIvaIncluir)
            {
                case IVA.TiposIvaIncluidos.Deducible:
                    lcResult = $" AND {alias}.{campo} = 0 ";
                    break;
                case IVA.TiposIvaIncluidos.NoDeducible:
                    lcResult = $" AND {alias}.{campo} = 1 ";
                    break;
                default:
                    break;
            }
            return lcResult;
        }
        #endregion

        public override void _SetColumnCaptions(Dictionary<string, string> tldTranslate = null)
        {
            if(EsUnListadoOficial())
                ModoOficial_SetColumnCaptions();
            else
                ModoEstandar_SetColumnCaptions();
        }

        public override bool _PrintPersonalize(DataTable tdtDataTableListado)
        {
            // Adds the printed SI/NO text column. Any value of excluido above zero prints "SI".
            // Bold rows (totals) print blank instead of "NO". A table without a bold column throws
            // once it reaches that check.
            if(tdtDataTableListado.Columns.Contains("excluido"))
            {
                tdtDataTableListado.Columns.Add("sexcluido", typeof(System.String), string.Empty);
                foreach(DataRow row in tdtDataTableListado.Rows)
                {
                    if(!DBNull.Value.Equals(row["excluido"]) && Convert.ToDecimal(row["excluido"]) > 0)
                        row["sexcluido"] = "SI";
                    else if(DBNull.Value.Equals(row["bold"]) || !Convert.ToBoolean(row["bold"]))
                        row["sexcluido"] = "NO";
                    else
                        row["sexcluido"] = "";
                }
            }
            return base._PrintPersonalize(tdtDataTableListado);
        }

        #region ListadoOficial Extension básica
        private void ModoEstandar_SetColumnCaptions(Dictionary<string, string> tldTranslate = null)
        {

            // Add throws on duplicate keys, so a dictionary passed in must not already hold any of
            // these keys.
            Dictionary<string, string> traducciones = tldTranslate ?? new Dictionary<string, string>();
            traducciones.Add("cuotaiva", "@Cuota Soportada");
            traducciones.Add("fechapagocobro", "@Fecha pago");
            traducciones.Add("nombre_expedidor", "@Nombre Expedidor");
            traducciones.Add("concepto", _lImprimirVertical ? "@Tipo gasto" : "@Código concepto de gasto");
            traducciones.Add("nombre_concepto", "@Descripción concepto de gasto");
            traducciones.Add("total_pago", "@Importe pago");
            traducciones.Add("conirpf", "@Concepto para libros IRPF");
            traducciones.Add("nombre_conirpf", "@Descripción concepto IRPF");
            traducciones.Add("excluido", "@Excluido");
            traducciones.Add("pronodedu", "@No deducible " + _cIVA + " Prorrata");
            traducciones.Add("tipo_ret", _lImprimirVertical ? "@% IRPF" : "@% Retención IRPF");
            traducciones.Add("importe_retencion", _lImprimirVertical ? "@% Importe IRPF" : "@Importe retención IRPF");

            traducciones.Add("numero", "@Nº Asiento");
            traducciones.Add("fecha", "@Fecha Asiento");
            traducciones.Add("fecha_fac", "@Fecha Expedición");
            traducciones.Add("fecha_operacion", "@Fecha Operación");
            traducciones.Add("factura", "@Nº de Factura");
            traducciones.Add("id_fiscal", "@Tipo identificación");
            traducciones.Add("pais", "@País");
            traducciones.Add("cif", _lImprimirVertical ? "@NIF" : "@Identificación");
            traducciones.Add("totaldoc", "@Total factura");
            traducciones.Add("cuenta", "@Código cuenta contable");
            traducciones.Add("nombre_cuenta", "@Descripción cuenta contable");
            traducciones.Add("baseimp", "@Base imponible");
            traducciones.Add("baseimpde", "@Deducible IRPF");
            traducciones.Add("baseimpnd", "@No deducible IRPF");
            traducciones.Add("codiva", "@Código " + _cIVA);
            traducciones.Add("tpciva", "@% " + _cIVA);
            traducciones.Add("tpcrec", "@% Recargo");
            traducciones.Add("cuotarec", "@Cuota Recargo");
            traducciones.Add("clave_ope", "@Clave de operación");
            traducciones.Add("clavepago", "@Medio utilizado");
            traducciones.Add("nomclavepg", "@Identificación medio utilizado");

            base._SetColumnCaptions(traducciones);
        }
        #endregion

        #region ListadoOficial Extension avanzada
        private void ModoOficial_SetColumnCaptions(Dictionary<string, string> tldTranslate = null)
        {
            Dictionary<string, string> traducciones = tldTranslate ?? new Dictionary<string, string>();

            traducciones.Add("ejercicio_liq", "@Ejercicio (Autoliquidación)");
            traducciones.Add("periodo_liq", "@Periodo (Autoliquidación)");
            traducciones.Add("codigoactividad", "@Código (Actividad)");
            traducciones.Add("tipoactividad", "@Tipo (Actividad)");
            traducciones.Add("epigrafe", "@Grupo o Epígrafe del IAE (Actividad)");
            traducciones.Add("tipo_factura", "@Tipo de Factura");
            traducciones.Add("conirpf", "@Concepto de gasto");
            traducciones.Add("baseimpde", "@Gasto deducible");
            traducciones.Add("fecha_fac", "@Fecha Expedición");
            traducciones.Add("fecha_operacion", "@Fecha Operación");
            traducciones.Add("factura", "@Serie-Número (Identificación Factura del expedidor)");
            traducciones.Add("numerofinal", "@Número-Final (Identificación Factura del expedidor)");
            if(!Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_igic")))
            {
                traducciones.Add("siifregis", "@Fecha Recepción");
                traducciones.Add("invsujpas", "@Inversión del Sujeto Pasivo");
                traducciones.Add("deducperpos", "@Deducible en Periodo Posterior");
                traducciones.Add("ejerperded", "@Ejercicio (Periodo Deducción)");
                traducciones.Add("periodoperded", "@Periodo (Periodo Deducción)");
                traducciones.Add("registroacuerdo", "@Registro Acuerdo Facturación");
            }
            traducciones.Add("numerorecepcion", "@Número Recepción");
            traducciones.Add("numerorecepcionfinal", "@Número Recepción Final");
            traducciones.Add("id_fiscal", "@Tipo (NIF Expedidor)");
            traducciones.Add("pais", "@Código País (NIF Expedidor)");
            traducciones.Add("cif", "@Identificación (NIF Expedidor)");
            traducciones.Add("nombre_expedidor", "@Nombre Expedidor");
            traducciones.Add("clave_ope", "@Clave de operación");
            traducciones.Add("totaldoc", "@Total Factura");
            traducciones.Add("baseimp", "@Base Imponible");
            traducciones.Add("tpciva", "@Tipo de " + _cIVA);
            traducciones.Add("cuotaiva", "@Cuota " + _cIVA + " Sorportado");
            traducciones.Add("cuota_deducible", "@Cuota Deducible");
            traducciones.Add("tpcrec", "@Tipo de Recargo Eq.");
            traducciones.Add("cuotarec", "@Cuota de Recargo Eq.");
            traducciones.Add("fechapagocobro", "@Fecha (Pago operación criterio de caja)");
            traducciones.Add("total_pago", "@Importe (Pago operación criterio de caja)");
            traducciones.Add("clavepago", "@Medio Utilizado (Pago operación criterio de caja)");
            traducciones.Add("nomclavepg", "@Identificación Medio Utilizado (Pago operación criterio de caja)");
            traducciones.Add("tipo_ret", "@Tipo Retención del IRPF");
            traducciones.Add("importe_retencion", "@Importe Retenido del IRPF");
            traducciones.Add("bieninversion", "@Bien de inversión");
            traducciones.Add("situacion", "@Situación (Inmueble)");
            traducciones.Add("referenciacatastral", "@Referencia Catastral (Inmueble)");
            traducciones.Add("referenciaexterna", "@Referencia Externa");

            base._SetColumnCaptions(traducciones);
        }

        private void TratamientoClaveOperacionOficial(DataTable datos)
        {
            // Builds the official operation key (CLAVE_OPE). Rows without an entry number are
            // skipped. Key "07" marks cash-basis receipts and is never changed.
            DataTable ldtModTipo = ObtenerModTipo("303");
            var ldtFiltradoAsiento = datos.AsEnumerable()
                .Cast<DataRow>()
                .Where(r => !string.IsNullOrWhiteSpace(r.Field<string>("asi")))
                .ToList();
            if(ldtFiltradoAsiento.Any())
            {
                ldtFiltradoAsiento.ForEach(l =>
                {
                    if(l.Field<string>("CLAVE_OPE").Trim() != "07") /* 07- RECEPCIONES CJ */
                    {
                        // lógica del [tratamiento de criterio de caja] ".b. Adquisiciones inv. Sujeto Pasivo" anterior (inversiones)
                        var ldtModTipoFiltrado = ldtModTipo
                            .Select("tipo_iva = '" + l.Field<string>("TIPO_IVA").Trim() + "' AND (tipo = 'DED_03' OR tipo = 'DED_S3' OR tipo = 'DED_B3')");
                        // Key "09" applies when the supplier TIPO is 2 with the EU flag set,
                        // outside IGIC, and the IVA code is mapped to one of the DED_03, DED_S3 or
                        // DED_B3 types in model 303. Every other row gets its key from the entry
                        // operation.
                        if(l.Field<int>("TIPO") == 2 && l.Field<bool>("COMUNITARI") && !Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_igic")) && ldtModTipoFiltrado.Length > 0)
                        {
                            l.SetField("CLAVE_OPE", "09"); /* 09- INV. SUJETO PASIVO */
                        }
                        else
                        {
                            // lógica anterior
                            string lcValorLimpioOficial = "";
                            eOperacionesAsientos op = (eOperacionesAsientos)l.Field<int>("OPERACION");
                            switch(op)
                            {
                                case eOperacionesAsientos.CompensacionesAgricola:
                                    lcValorLimpioOficial = "02"; /* 02- COMPENSACIONES AGRICOLA IGIC */
                                    break;
                                case eOperacionesAsientos.REBU:
                                case eOperacionesAsientos.JustificanteREBU:
                                    lcValorLimpioOficial = "03"; /* 03- REBU */
                                    break;
                                case eOperacionesAsientos.IPSI_IGIC:
                                    lcValorLimpioOficial = "08"; /* 08- 341 RECLASIFICACIONES */
                                    break;
                                case eOperacionesAsientos.AdquisicionCEEExenta:
                                    lcValorLimpioOficial = "09"; /* 09- INV. SUJETO PASIVO */
                                    break;
                                case eOperacionesAsientos.Arrendamientos:
                                    lcValorLimpioOficial = "12"; /* 12- ARRENDAMIENTOS DE LOCALES DE NEGOCIO */
                                    break;
                                case eOperacionesAsientos.ImportacionSinDUA:
                                case eOperacionesAsientos.ImportacionSinDUATerrComun:
                                    // SAGEN-241
                                    lcValorLimpioOficial = "13"; /* 13- LIQ IMPORTACIÓN COMUNITARIA */
                                    break;
                                default:/*01 OPERACION NORMAL*/
                                    lcValorLimpioOficial = "01";
                                    break;
                            }

                            l.SetField("CLAVE_OPE", lcValorLimpioOficial);
                        }
                    }
                });
            }
        }

        #region Métodos + eficientes
        /// <summary>
        /// The CSV layout of the official export. It gives field widths and formats, and it depends
        /// on wl_igic in the same places as ColumnasReportOficial. Under IGIC the activity type
        /// width is 1 instead of 2.
        /// </summary>
        protected override List<DefinicionCampoExportable> CrearDefinicionesExportacionOficiales()
        {
            List<DefinicionCampoExportable> campos = new List<DefinicionCampoExportable>
            {
                new DefinicionCampoExportable("ejercicio_liq", "Ejercicio (Autoliquidación)", new CustomDecimalCSV(4,0)),
                new DefinicionCampoExportable("periodo_liq", "Periodo (Autoliquidación)", new CustomTextCSV(2)),
            };
            if(!Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_igic")))
            {
                campos.Add(new DefinicionCampoExportable("codigoactividad", "Código", new CustomTextCSV(1)));
                campos.Add(new DefinicionCampoExportable("tipoactividad", "Tipo", new CustomTextCSV(2)));
            }
            else
            {
                campos.Add(new DefinicionCampoExportable("tipoactividad", "Tipo", new CustomTextCSV(1)));
            }

            campos.Add(new DefinicionCampoExportable("epigrafe", "Grupo o Epígrafe del IAE", new CustomTextCSV(4)));
            campos.Add(new DefinicionCampoExportable("tipo_factura", "Tipo de Factura", new CustomTextCSV(2)));
            campos.Add(new DefinicionCampoExportable("conirpf", "Concepto de gasto", new CustomTextCSV(3)));
            campos.Add(new DefinicionCampoExportable("baseimpde", "Gasto deducible", new CustomDecimalCSV(12, 2)));
            campos.Add(new DefinicionCampoExportable("fecha_fac", "Fecha Expedición", new CustomDateCSV("dd-mm-yyyy", "/")));
            campos.Add(new DefinicionCampoExportable("fecha_operacion", "Fecha Operación", new CustomDateCSV("dd-mm-yyyy", "/")));
            campos.Add(new DefinicionCampoExportable("factura", "Serie-Número (Identificación Factura del expedidor)", new CustomTextCSV(40)));
            campos.Add(new DefinicionCampoExportable("numerofinal", "Número-Final (Identificación de la Factura)", new CustomTextCSV(20)));
            if(!Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_igic")))
            {
                campos.Add(new DefinicionCampoExportable("siifregis", "Fecha Recepción", new CustomDateCSV("dd-mm-yyyy", "/")));
            }
            campos.Add(new DefinicionCampoExportable("numerorecepcion", "Número Recepción", new CustomTextCSV(20)));
            campos.Add(new DefinicionCampoExportable("numerorecepcionfinal", "Número Recepción Final", new CustomTextCSV(20)));
            campos.Add(new DefinicionCampoExportable("id_fiscal", "Tipo (NIF Expedidor)", new CustomTextCSV(2)));
            campos.Add(new DefinicionCampoExportable("pais", "Código País (NIF Expedidor)", new CustomTextCSV(2)));
            campos.Add(new DefinicionCampoExportable("cif", "Identificación (NIF Expedidor)", new CustomCifCSV(20)));
            campos.Add(new DefinicionCampoExportable("nombre_expedidor", "Nombre Expedidor", new CustomTextCSV(40)));
            campos.Add(new DefinicionCampoExportable("clave_ope", "Clave de Operación", new CustomTextCSV(2)));
            campos.Add(new DefinicionCampoExportable("bieninversion", "Bien de inversión", new CustomTextCSV(1)));
            if(!Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_igic")))
            {
                campos.Add(new DefinicionCampoExportable("invsujpas", "Inversión del Sujeto Pasivo", new CustomTextCSV(1)));
                campos.Add(new DefinicionCampoExportable("deducperpos", "Deducible en Periodo Posterior", new CustomTextCSV(1)));
                campos.Add(new DefinicionCampoExportable("ejerperded", "Ejercicio (Periodo Deducción)", new CustomTextCSV(4)));
                campos.Add(new DefinicionCampoExportable("periodoperded", "Periodo (Periodo Deducción)", new CustomTextCSV(2)));
            }

            campos.Add(new DefinicionCampoExportable("totaldoc", "Total Factura", new CustomDecimalCSV(12, 2)));
            campos.Add(new DefinicionCampoExportable("baseimp", "Base Imponible", new CustomDecimalCSV(12, 2)));
            campos.Add(new DefinicionCampoExportable("tpciva", "Tipo de IVA", new CustomDecimalCSV(4, 2)));
            campos.Add(new DefinicionCampoExportable("cuotaiva", "Cuota IVA Sorportado", new CustomDecimalCSV(12, 2)));
            campos.Add(new DefinicionCampoExportable("cuota_deducible", "Cuota Deducible", new CustomDecimalCSV(12, 2)));
            campos.Add(new DefinicionCampoExportable("tpcrec", "Tipo de Recargo Eq.", new CustomDecimalCSV(4, 2)));
            campos.Add(new DefinicionCampoExportable("cuotarec", "Cuota de Recargo Eq.", new CustomDecimalCSV(12, 2)));
            campos.Add(new DefinicionCampoExportable("fechapagocobro", "Fecha (Pago operación criterio de caja)", new CustomDateCSV("dd-mm-yyyy", "/")));
            campos.Add(new DefinicionCampoExportable("total_pago", "Importe (Pago operación criterio de caja)", new CustomDecimalCSV(12, 2)));
            campos.Add(new DefinicionCampoExportable("clavepago", "Medio Utilizado (Pago operación criterio de caja)", new CustomTextCSV(2)));
            campos.Add(new DefinicionCampoExportable("nomclavepg", "Identificación Medio Utilizado (Pago operación criterio de caja)", new CustomTextCSV(34)));
            campos.Add(new DefinicionCampoExportable("tipo_ret", "Tipo Retención del IRPF", new CustomDecimalCSV(4, 2)));
            campos.Add(new DefinicionCampoExportable("importe_retencion", "Importe Retenido del IRPF", new CustomDecimalCSV(12, 2)));
            if(!Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_igic")))
            {
                campos.Add(new DefinicionCampoExportable("registroacuerdo", "Registro acuerdo facturación", new CustomTextCSV(15)));
            }
            campos.Add(new DefinicionCampoExportable("situacion", "Situación Inmueble", new CustomTextCSV(1)));
            campos.Add(new DefinicionCampoExportable("referenciacatastral", "Referencia catastral", new CustomTextCSV(20)));
            campos.Add(new DefinicionCampoExportable("referenciaexterna", "Referencia externa", new CustomTextCSV(40)));

            return campos;
        }
        #endregion

        #endregion
        /// <summary>
        /// Keeps accounts starting with 6 or 2, plus the configured supplier-deliveries level-3
        /// group when one is set. The whole test is wrapped in parentheses so that its OR parts do
        /// not escape the AND.
        /// </summary>
        public override string _ObtenerFiltroGastoIngreso(string tcAlias)
        {
            string lcNivelEntregas = "";
            if(!string.IsNullOrWhiteSpace(_Nivel3EntregasProveedores))
                lcNivelEntregas = " OR LEFT(" + tcAlias + ".CUENTA, 3) = " + DB.SQLString(_Nivel3EntregasProveedores) + " ";
            return " AND (LEFT(" + tcAlias + ".CUENTA, 1) = '6' OR LEFT(" + tcAlias + ".CUENTA, 1) = '2' " + lcNivelEntregas + " )";
        }
        #region ListadoOficial

        /// <summary>
        /// The yes/no combos and the period combo are added only in the official mode. The
        /// deduction-period and agreement combos are not added under IGIC, where those columns do
        /// not exist.
        /// </summary>
        protected override void _FormListadoResultados_Shown(object sender, EventArgs e)
        {
            if(EsUnListadoOficial())
            {
                var valoresSiONoOficial = SiONo();
                var valoresSiONoDeducible = SiONo();
                var ldtperiodosper = ComboPeriodos(); // Esto solo debería mostrarse con la combinación de filtros SII => TENDRIA QUE AFECTAR SOLO EN DICHO CASO PARA NUEVO LISTADO DE GASTOS
                AddComboColumn("BIENINVERSION", valoresSiONoOficial);
                if(!Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_igic")))
                {
                    AddComboColumn("DEDUCPERPOS", valoresSiONoDeducible);
                    AddComboColumn("REGISTROACUERDO", ValoresParaAcuerdoFacturacion());
                    AddComboColumn("PERIODOPERDED", ldtperiodosper);
                }
            }
        }

        private Dictionary<string, string> SiONo()
        {
            Dictionary<string, string> SiONo = new Dictionary<string, string>
            {
                { "S", "S" },
                { "N", "N" }
            };
            return SiONo;
        }

        /// <summary>
        /// The first entry is blank so that "no later deduction period" can be chosen.
        /// </summary>
        private Dictionary<string, string> ComboPeriodos()
        {
            Dictionary<string, string> ComboPeriodos = new Dictionary<string, string>
            {
                { "", "" },
                { "1T", "1T" },
                { "2T", "2T" },
                { "3T", "3T" },
                { "4T", "4T" }
            };
            return ComboPeriodos;
        }
        #endregion
    }
}
