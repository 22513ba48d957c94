/*
 * Prepares the VAT-received listing for its official layout and decides how CSV export runs. When
 * the listing is of the official kind, TratamientosParaFormatoOficial adds and reorders columns
 * and reads country letters and document types per account from the database. It then fills
 * operation keys and fixed flags on each row that has an invoice number. Last, it merges
 * non-deductible rows that share invoice and VAT type into one row and drops the others. Column
 * creation has to run before the row loop, since the loop writes into the columns it adds.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Security.Cryptography;
using System.Windows.Forms;
using CallaBex.ERP.SEPA;
using brinoria.db;
using brinoria.empresa;
using brinoria.global;
using brinoria.listados.Clases;
using brinoria.sepa;

namespace brinoria.contabilidad
{
    public partial class IVASoportado : IVA
    {

        /// <summary>
        /// Does nothing unless TipoDeListadoOficial is true. tdtResult is passed by ref because the
        /// merge step can replace it with a new table built from the rows that remain.
        /// </summary>
        private void TratamientosParaFormatoOficial(ref DataTable tdtResult)
        {
            if (TipoDeListadoOficial())
            {
                ConvertirColumnaPeriodoLiq(ref tdtResult);

                // Must come before the row loop, which writes tipocif, codpais, claveop,
                // cuotadeducible and other columns added here.
                TratamientosParaFormatoOficial_CrearColumnas(ref tdtResult);

                // ldtModTipo is filtered per row by tipo_iva further down to decide whether an
                // intra-community purchase gets key "09".
                DataTable ldtModTipo = ObtenerModTipo("303");

                // Rows whose numfra is null, empty or whitespace are excluded from all filling and
                // merging below, so their new columns stay unset.
                List<DataRow> registros = tdtResult.AsEnumerable().Cast<DataRow>().
                    Where(r => !string.IsNullOrWhiteSpace(r.Field<string>("numfra"))).ToList();

                if (registros.Any())
                {
                    // Distinct accounts let each lookup query carry every account once, instead of
                    // querying per row.
                    List<string> cuentas = registros.Select(r => r.Field<string>("cuenta")).Distinct().ToList();

                    if (cuentas.Any())
                    {

                        Dictionary<string, string> dicCuentaPais = TratamientosParaFormatoOficial_CrearDiccionarioPaises(cuentas);

                        Dictionary<string, string> dicCuentaTipoDocumento = TratamientosParaFormatoOficial_CrearDiccionarioTipoDocumentos(cuentas);

                        registros.ForEach(delegate (DataRow registro)
                        {
                            // Trimmed on the right because the dictionary keys are built with
                            // TrimEnd; trailing padding would miss the lookup.
                            string lsCuenta = registro.Field<string>("cuenta").TrimEnd();

                            bool lbRecc = registro.Field<bool>("recc");

                            bool lbIvacj = registro.Field<bool>("ivacj");

                            bool noDeducible = registro.Field<bool>("no_deducible");

                            // The country letter is copied only for rows whose id_fiscal is
                            // neither 1 nor 2.
                            if (dicCuentaPais.ContainsKey(lsCuenta) && registro.Field<int>("id_fiscal") != 1 && registro.Field<int>("id_fiscal") != 2)
                            {
                                registro.SetField<string>("codpais", dicCuentaPais[lsCuenta]);
                            }

                            // The document type is copied for every id_fiscal except 1.
                            if (dicCuentaTipoDocumento.ContainsKey(lsCuenta) && registro.Field<int>("id_fiscal") != 1)
                            {
                                registro.SetField<string>("tipocif", dicCuentaTipoDocumento[lsCuenta]);
                            }

                            // The operation date is cleared when it equals the invoice date, so it
                            // is only shown when it differs.
                            if (registro.Field<DateTime>("fechaoper") == registro.Field<DateTime>("fechafact"))
                            {
                                registro.SetField<DBNull>("fechaoper", DBNull.Value);
                            }

                            // Rows flagged recc or ivacj get "07" before any other rule is
                            // checked.
                            if (lbRecc || lbIvacj)
                            {
                                registro.SetField<string>("claveop", "07");
                            }
                            else
                            {
                                DataRow[] lwRow = ldtModTipo.Select("tipo_iva = '" + registro.Field<string>("tipo_iva").Trim() + "' AND" +
                                    " (tipo = 'DED_03' OR tipo = 'DED_S3' OR tipo = 'DED_B3')");

                                // Key "09" here needs all four: tipo "2", comunitari set, the
                                // wl_igic global false, and at least one ldtModTipo row for the
                                // same tipo_iva with type DED_03, DED_S3 or DED_B3.
                                if (registro.Field<string>("tipo") == "2" && registro.Field<bool>("comunitari") && !Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_igic")) && lwRow.Length != 0)
                                {

                                    registro.SetField<string>("claveop", "09");
                                }
                                else
                                {
                                    // Otherwise the key follows the entry's operation type: an
                                    // asieoper that maps to Arrendamientos gives "12", and any
                                    // value not listed in the switch gives "01".
                                    eOperacionesAsientos eOperacionesAsientos = (eOperacionesAsientos)registro.Field<int>("asieoper");
                                    string lsClaveOp = "";

                                    switch (eOperacionesAsientos)
                                    {
                                        case eOperacionesAsientos.CompensacionesAgricola:

                                            lsClaveOp = "02";

                                            break;

                                        case eOperacionesAsientos.REBU:
                                        case eOperacionesAsientos.JustificanteREBU:

                                            lsClaveOp = "03";

                                            break;

                                        case eOperacionesAsientos.IPSI_IGIC:

                                            lsClaveOp = "08";

                                            break;

                                        case eOperacionesAsientos.AdquisicionCEEExenta:

                                            lsClaveOp = "09";

                                            break;

                                        case eOperacionesAsientos.Arrendamientos:

                                            lsClaveOp = "12";

                                            break;

                                        case eOperacionesAsientos.ImportacionSinDUA:
                                        case eOperacionesAsientos.ImportacionSinDUATerrComun:

                                            lsClaveOp = "13";

                                            break;

                                        default:

                                            lsClaveOp = "01";
                                            
                                            break;
                                            
                                    }

                                    registro.SetField<string>("claveop", lsClaveOp);
                                }
                            }

                            // Deductible quota is iva plus recargo, or zero when no_deducible is
                            // set; for example iva 21.00 and recargo 5.20 give 26.20.
                            registro.SetField<decimal>("cuotadeducible", noDeducible ? 0 : registro.Field<decimal>("iva") + registro.Field<decimal>("recargo"));
                            registro.SetField<string>("bieninversion", "N");
                            
                            // invsujpas is "S" for intra-community rows of tipo "1", or
                            // intra-community rows of tipo "3" flagged inmovil; every other row
                            // gets "N".
                            if ((registro.Field<string>("tipo").Trim() == "1" && registro.Field<bool>("comunitari")) || 
                                (registro.Field<string>("tipo").Trim() == "3" && registro.Field<bool>("comunitari") && registro.Field<bool>("inmovil")))
                            {
                                registro.SetField<string>("invsujpas", "S");
                            }
                            else
                            {
                                registro.SetField<string>("invsujpas", "N");
                            }
                            
                            // Fixed values for the deferred-deduction columns; registroacuerdo
                            // takes the result of GetCodigoAcuerdoFacturacion on each row.
                            registro.SetField<string>("deducperpos", "N");
                            registro.SetField<string>("ejerperded", "");
                            registro.SetField<string>("periodoperded", "");
                            registro.SetField<string>("registroacuerdo", GetCodigoAcuerdoFacturacion());

                            // Only rows with key "12" keep location data, and their situacion is
                            // recoded from the stored situacion and postal code.
                            if (registro.Field<object>("claveop") != null && registro.Field<string>("claveop").Equals("12"))
                            {
                                string lsSituacion = RecodificarSituacionInmueble(registro.Field<string>("situacion"), registro.Field<string>("cpostal"));

                                registro.SetField<string>("situacion", lsSituacion);

                                // For recoded situation "4" or "5" the cadastral reference is
                                // blanked; the return only ends the delegate for this row, and the
                                // loop carries on with the next one.
                                if (lsSituacion.Equals("4") || lsSituacion.Equals("5"))
                                {
                                    registro.SetField<string>("referenciacatastral", "");
                                    return;
                                }
                            }
                            else
                            {
                                // Rows with any other key have both location columns blanked.
                                registro.SetField<string>("situacion", "");
                                registro.SetField<string>("referenciacatastral", "");
                            }
                            
                        });
                    }
                }

                //fusionar aquellos registros que tengan no deducible a True
                if (registros.Any(r => EsRegistroNoDeducible(r)))
                {
                    // Collects rows absorbed by merges; it is also passed to each merge so a row
                    // already absorbed is not counted into a second group.
                    List<DataRow> registrosSobrantes = new List<DataRow>();

                    // The filter is run once into a list before the loop, so later changes to
                    // no_deducible made by a merge do not change which rows are visited.
                    registros.Where(r => EsRegistroNoDeducible(r)).ToList().ForEach(delegate (DataRow row)
                    {
                        List<DataRow> fusionados = new List<DataRow>();
                        FusionarRegistrosNoDeducibles(row, registros, registrosSobrantes, out fusionados);

                        fusionados.ForEach(delegate (DataRow rowF)
                        {
                            registrosSobrantes.AddRange(fusionados);
                        });
                    });

                    if (registrosSobrantes.Any())
                    {
                        // The table is rebuilt from the rows not absorbed; rows without numfra
                        // were never in registros and so are kept.
                        tdtResult = tdtResult.AsEnumerable().Cast<DataRow>().Except(registrosSobrantes).ToList().__CopyToDataTable();
                    }
                }
            }
        }

        /// <summary>
        /// Takes the rows in registros with the same invoice and VAT type as row, minus those
        /// already absorbed. With fewer than two it returns null and an empty fusionados. Otherwise
        /// the first row of the group keeps the summed amounts and is returned, and fusionados
        /// holds the rest, which the caller then drops.
        /// </summary>
        protected internal DataRow FusionarRegistrosNoDeducibles(DataRow row, List<DataRow> registros, List<DataRow> registrosSobrantes, out List<DataRow> fusionados)
        {
            DataRow ldrRowSalvada = null;

            fusionados = new List<DataRow>();

            List<DataRow> lImportes = registros.Where(r => EsLaMismaFactura(r, row) && EsElMismoTipoDeIva(r, row)).ToList();

            // buscamos aquellos registros qe no estén en registros sobrantes ya
            lImportes = lImportes.Except(registrosSobrantes).ToList();

            if (lImportes.Any() && lImportes.Count > 1)
            {
                ldrRowSalvada = lImportes.First();

                // The kept row is marked deductible. Example: two rows with bimpo 100 and 50
                // become one row with bimpo 150, and iva, imptotal and imprecc are summed the same
                // way.
                ldrRowSalvada["no_deducible"] = false;

                ldrRowSalvada["bimpo"] = lImportes.Sum(r => Convert.ToDecimal(r["bimpo"]));
                ldrRowSalvada["iva"] = lImportes.Sum(r => Convert.ToDecimal(r["iva"]));
                ldrRowSalvada["imptotal"] = lImportes.Sum(r => Convert.ToDecimal(r["imptotal"]));
                ldrRowSalvada["imprecc"] = lImportes.Sum(r => Convert.ToDecimal(r["imprecc"]));

                // cuotadeducible is summed only when the table has that column.
                if (ldrRowSalvada.Table.Columns.Contains("cuotadeducible"))
                {
                    ldrRowSalvada["cuotadeducible"] = lImportes.Sum(r => Convert.ToDecimal(r["cuotadeducible"]));
                }

                // Removing the kept row leaves only the rows to be dropped.
                fusionados = lImportes.Except(new List<DataRow> { ldrRowSalvada }).ToList();
            }

            return ldrRowSalvada;
        }


        /// <summary>
        /// Modifica la estructura de la tabla result del método Result, con las columnas correspondientes al formato oficial.
        /// </summary>
        /// <remarks>
        /// Ejemplo de columnas del resultado:<br></br>
        /// ejeper | periodo | numfra | fechafact | docontable | posidoc | punte | tipo | codpais | cif | tipocif | nombre | base_rev | clave_re | descrip_re | numero | porciva | bimpo | iva | porcen_rec | imprecc | imptotal | claveop | frasust | codigoactividad | tipoactividad | epigrafe
        /// </remarks>
        private void TratamientosParaFormatoOficial_CrearColumnas(ref DataTable ldtResult)
        {
            DataColumn ldcTipoCif = new DataColumn("tipocif", typeof(string));
            DataColumn ldcCodPais = new DataColumn("codpais", typeof(string));
            DataColumn ldcFraSust = new DataColumn("frasust", typeof(string));
            DataColumn ldcClaveOp = new DataColumn("claveop", typeof(string));
            DataColumn ldcCodAct = new DataColumn("numfinal", typeof(string));
            DataColumn ldcCuotaDeducible = new DataColumn("cuotadeducible", typeof(decimal));
            DataColumn ldcInvInversion = new DataColumn("bieninversion", typeof(string));
            DataColumn ldcInvSujetoPasivo = new DataColumn("invsujpas", typeof(string));
            DataColumn ldcDeduPerPosterior = new DataColumn("deducperpos", typeof(string));
            DataColumn ldcEjerPeriodoDed = new DataColumn("ejerperded", typeof(string));
            DataColumn ldcPeriodoPeriodoDed = new DataColumn("periodoperded", typeof(string));
            DataColumn ldcRegistroAcuerdo = new DataColumn("registroacuerdo", typeof(string));
            DataColumn ldcReferenciaExterna = new DataColumn("referenciaexterna", typeof(string));

            // Note the column built as ldcCodAct is named numfinal.
            ldtResult.Columns.AddRange(new DataColumn[] {   ldcTipoCif, ldcCodPais,
                                                            ldcFraSust, ldcClaveOp, ldcCodAct, ldcCuotaDeducible});

            // Activity columns are added only when wl_igic is false, carrying the values from
            // ConsultarModa390 as column defaults.
            if (!Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_igic")))
            {
                ConsultarModa390(out string lsActi, out string lsTipoActi, out string lsEpigrafe);

                DataColumn ldcActividad = new DataColumn("codigoactividad", typeof(string)) { DefaultValue = lsActi };
                DataColumn ldcTipoActividad = new DataColumn("tipoactividad", typeof(string)) { DefaultValue = lsTipoActi };
                DataColumn ldcEpigrafeActividad = new DataColumn("epigrafe", typeof(string)) { DefaultValue = lsEpigrafe };

                ldtResult.Columns.AddRange(new DataColumn[] {   ldcActividad, ldcTipoActividad,
                                                                ldcEpigrafeActividad});
            }

            ldtResult.Columns.AddRange(new DataColumn[] { ldcInvSujetoPasivo, ldcInvInversion, ldcDeduPerPosterior, ldcEjerPeriodoDed, ldcPeriodoPeriodoDed, ldcRegistroAcuerdo, ldcReferenciaExterna});

            // MOVEMOS EL TIPO_CIF PARA QUEDAR JUNTO AL NIF DE LA EMPRESA
            int indexNif = ldtResult.Columns.IndexOf("cif");

            // Both columns take the cif index in turn; tipocif is moved last and lands there,
            // pushing the others right, which gives tipocif, codpais, cif.
            ldtResult.Columns["codpais"].SetOrdinal(indexNif);

            ldtResult.Columns["tipocif"].SetOrdinal(indexNif);

            // MOVEMOS LAS COLUMNAS 'claveop' y 'frasust' JUNTO A LA COLUMNA 'nombre'
            indexNif = ldtResult.Columns.IndexOf("nombre");
            // Same pattern, giving frasust, claveop, nombre.
            ldtResult.Columns["claveop"].SetOrdinal(indexNif);
            ldtResult.Columns["frasust"].SetOrdinal(indexNif);
            // COLOCAMOS LA COLUMNA 'cuotadeducible' A CONTINUACION DE COLUMNA 'porcen_rec'
            indexNif = ldtResult.Columns.IndexOf("porcen_rec");
            ldtResult.Columns["cuotadeducible"].SetOrdinal(indexNif);


            // Dictionary.Add throws on a duplicate key, so each description is added only when
            // missing, which keeps repeated calls on the same instance from failing.
            if (!_ListDescripcionColumnas.ContainsKey("bieninversion"))
            {
                _ListDescripcionColumnas.Add("bieninversion", "Bienes de Inversión");
            }

            if (!_ListDescripcionColumnas.ContainsKey("deducperpos"))
            {
                _ListDescripcionColumnas.Add("deducperpos", "Deducible en Periodo Posterior");
            }

            if (!_ListDescripcionColumnas.ContainsKey("ejerperded"))
            {
                _ListDescripcionColumnas.Add("ejerperded", "Ejercicio (Periodo Deducción)");
            }

            if (!_ListDescripcionColumnas.ContainsKey("periodoperded"))
            {
                _ListDescripcionColumnas.Add("periodoperded", "Periodo (Periodo Deducción)");
            }

            if (!_ListDescripcionColumnas.ContainsKey("registroacuerdo"))
            {
                _ListDescripcionColumnas.Add("registroacuerdo", "Registro Acuerdo Facturación");
            }

            if (!_ListDescripcionColumnas.ContainsKey("referenciaexterna"))
            {
                _ListDescripcionColumnas.Add("referenciaexterna", "Referencia externa");
            }
        }

        /// <summary>
        /// Splits accounts into customers and suppliers and queries each table in that order. An
        /// account with no matching country falls back to the letter of the default country through
        /// a subquery.
        /// </summary>
        private Dictionary<string, string> TratamientosParaFormatoOficial_CrearDiccionarioPaises(List<string> cuentasSinDuplicados)
        {
            Dictionary<string, string> dicResult = new Dictionary<string, string>();

            List<string> cuentasClientes = cuentasSinDuplicados.Where(c => CONTABILIDAD._EsCliente(c)).ToList();

            List<string> cuentasProveedores = cuentasSinDuplicados.Where(c => CONTABILIDAD._EsProveedor(c)).ToList();

            // si no consigue asignar ningún país usamos el dato del país del pais recibido por parámetro de la empresa

            string paisDefecto = TratamientosParaFormatoOficial_PaisPorDefecto();

            // This is SQL text spliced into COALESCE in each query, not a value read here.
            string lsDefaultQuery = @"(SELECT X.LETRA FROM " + DB.SQLDatabase("COMUNES", "PAISES") + " X WHERE CODIGO = " + DB.SQLString(paisDefecto) + ") ";

            if (cuentasClientes.Any())
            {
                string inClause = string.Join(", ", cuentasClientes.Select(loEle => DB.SQLString(loEle)));

                CrearDiccionarioPaisesDeLaTabla("CLIENTES", lsDefaultQuery, inClause, ref dicResult);
            }

            if (cuentasProveedores.Any())
            {
                string inClause = string.Join(", ", cuentasProveedores.Select(loEle => DB.SQLString(loEle)));

                CrearDiccionarioPaisesDeLaTabla("PROVEED", lsDefaultQuery, inClause, ref dicResult);
            }

            return dicResult;
        }

        private void CrearDiccionarioPaisesDeLaTabla(string tabla, string defaultQuery, string inClause, ref Dictionary<string, string> diccResult)
        {
            DataTable ldtResult = new DataTable();

            // The LEFT JOIN keeps accounts whose country code has no row in PAISES; COALESCE then
            // uses the default subquery.
            string query = "SELECT D.CODIGO, COALESCE(P.LETRA, " + defaultQuery +
                   ") AS LETRA " +
                   "FROM " + DB.SQLDatabase("GESTION", tabla) +
                   " D LEFT JOIN " + DB.SQLDatabase("COMUNES", "PAISES") +
                   " P ON D.PAIS = P.CODIGO WHERE " +
                   "D.CODIGO IN (" + inClause + ") ";

            // A failed query or an empty result leaves the dictionary as it was.
            if (
                DB.SQLExec(query, ref ldtResult, 0) && ldtResult.Rows.Count > 0)
            {
                foreach (DataRow row in ldtResult.Rows)
                {
                    string codigo = Convert.ToString(row["CODIGO"]).TrimEnd();

                    string letra = Convert.ToString(row["LETRA"]).TrimEnd();

                    // The first table to supply a code wins, so a customer entry is kept over a
                    // supplier entry for the same code.
                    if (!diccResult.ContainsKey(codigo))
                    {
                        diccResult.Add(codigo, letra);
                    }
                }
            }
        }

        private Dictionary<string, string> TratamientosParaFormatoOficial_CrearDiccionarioTipoDocumentos(List<string> cuentasSinDuplicados)
        {
            Dictionary<string, string> dicResult = new Dictionary<string, string>();

            DataTable ldtResult = new DataTable();

            // Each account is quoted with DB.SQLString and joined into the IN list.
            string inClause = string.Join(", ", cuentasSinDuplicados.Select(loEle => DB.SQLString(loEle)));
            
            if (
                DB.SQLExec("SELECT CUENTA, ID_FISCAL FROM " +
                DB.SQLDatabase("GESTION", "MODIDFIS") +
                " WHERE CUENTA IN (" + inClause + ") ", ref ldtResult, 0) && ldtResult.Rows.Count > 0)
            {
                foreach (DataRow row in ldtResult.Rows)
                {
                    string cuenta = Convert.ToString(row["CUENTA"]).TrimEnd();

                    int idFiscal = Convert.ToInt32(row["ID_FISCAL"]);

                    dicResult.Add(cuenta, TipoDocumento(idFiscal));
                }
            }

            return dicResult;
        }

        /// <summary>
        /// Ids 3 to 6 become two-digit text; 1, 2 and any other value give "02". For example 4
        /// gives "04" and 7 gives "02".
        /// </summary>
        private string TipoDocumento(int tnTipo)
        {
            string lsResult = string.Empty;

            switch (tnTipo)
            {
                case 6:

                    lsResult = "06";
                    break;

                case 5:

                    lsResult = "05";
                    break;

                case 4:

                    lsResult = "04";
                    break;

                case 3:

                    lsResult = "03";
                    break;

                case 1:
                default:

                    lsResult = "02";
                    break;

            }

            return lsResult;
        }

        /// <summary>
        /// Falls back to "034" when the company country is null, empty or whitespace.
        /// </summary>
        private string TratamientosParaFormatoOficial_PaisPorDefecto()
        {
            string pais = EW_GLOBAL._Empresa._Pais;

            if (string.IsNullOrWhiteSpace(pais))
            {
                pais = "034";
            }

            return pais;
        }

        /// <summary>
        /// XLSX export uses the base behaviour for every kind of listing.
        /// </summary>
        public override bool _ExportarXLSX(ref string tcNombreFichero)
        {
            return base._ExportarXLSX(ref tcNombreFichero);
        }


        public override bool _ExportarCSV(ref string tcNombreFichero)
        {
            if (TipoDeListadoOficial())
            {
                // Keeps the directory of the chosen path but replaces the file name with
                // GetNombreOficialFicheroCSV, and the new path goes back to the caller through
                // ref.
                tcNombreFichero = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(tcNombreFichero), GetNombreOficialFicheroCSV()); ;
                return ExportacionEnFormatoOficialCSV(ref tcNombreFichero);
            }
            else
            {
                return base._ExportarCSV(ref tcNombreFichero);
            }
        }
    }

}
