/*
 * Collects extra rows and temporary SQL tables for the offline communications upload. One helper
 * takes rows already picked from a table and adds every row sharing their numero and empresa;
 * another adds rows matching a parent's asi and empresa. A third writes a log entry listing the
 * new or modified data. The manufacturing routine, depending on the secondary table, either copies
 * zero-albaran parts into cost tables or copies the parts linked to production or sales lines and
 * records each line in CTRL_PARCO. All SQL runs through the DB helper and uses the temporary
 * database root prefix.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

using gardenix.offline.DataAccess.Dto;
using gardenix.offline.DataAccess.Repository;
using brinoria.db;
using brinoria.global;

namespace gardenix.offline.Negocio.Clases
{

    /// <summary>
    /// Clase que implementa los métodos específicos del envío.
    /// </summary>
    partial class OfflineUploader : OfflineUpAndDown
    {

        private static void RegistroEspecial_Asientos_Envio(Dictionary<string, string> dcValue, string lcTabla, DataRow row, ref DataTable dtTabla, string lcBusqueda)
        {

            DataTable dtAuxAsientos = new DataTable();
            DataTable dtAuxOtrasien = new DataTable();

            // Looks up the column name stored under lcBusqueda. A missing key yields a default
            // pair with a null Value, so nothing is added when the key is absent or its value is
            // empty.
            string lValue = dcValue.FirstOrDefault(x => x.Key == lcBusqueda).Value;
            if (!string.IsNullOrEmpty(lValue))
            {
                // Selects the rows whose column named by lValue equals that column's value in the
                // given row.
                DB.SQLExec("SELECT * FROM " + DB.SQLDatabase("GESTION", lcTabla) + " WHERE " + lValue + " = " + DB.SQLString(row[lValue]),ref dtAuxAsientos);

                
                // Each row found is widened to its whole entry: the same table is queried again by
                // numero and empresa. All rows of that entry are imported into dtTabla, so dtTabla
                // must have a compatible schema.
                foreach (DataRow irow in dtAuxAsientos.Rows)
                {
                    string lcWhereConsultaAsiento = " WHERE NUMERO = " + DB.SQLString(irow["numero"]) + " " +
                        "AND EMPRESA = " + DB.SQLString(irow["empresa"]);

                    DB.SQLExec("SELECT * FROM " + DB.SQLDatabase("GESTION", lcTabla) + lcWhereConsultaAsiento, ref dtAuxOtrasien);

                    foreach (DataRow rowOtrasien in dtAuxOtrasien.Rows)
                    {
                        // ImportRow copies the row, with its values and state, into dtTabla rather
                        // than moving it from dtAuxOtrasien.
                        dtTabla.ImportRow(rowOtrasien);
                    }
                }
            }
        }

        /// <summary>
        /// Métod que incluye registros filtrados según el registro padre de una tabla
        /// </summary>
        private static void RegistroEspecial_OtrasienEos_Envio(string value, string lcTabla, DataRow row, ref DataTable dtTabla, DataRow loRow)
        {

            DataTable dtAuxOtrasien = new DataTable();

            // The filter comes only from loRow's asi and empresa, so every row of the table
            // sharing that entry number and company is imported.
            string lcWhereConsultaAsiento = " WHERE ASI = " + DB.SQLString(loRow["asi"]) + " " +
                    "AND EMPRESA = " + DB.SQLString(loRow["empresa"]);

            DB.SQLExec("SELECT * FROM " + DB.SQLDatabase("GESTION", lcTabla) + lcWhereConsultaAsiento, ref dtAuxOtrasien);

            foreach (DataRow rowOtrasien in dtAuxOtrasien.Rows)
            {
                dtTabla.ImportRow(rowOtrasien);
            }
        }


        private static void RegistroDatosEspecial(OfflineDatosComunicaciones datos, string tcTabla, DataTable ldtDatos, ILog_comoffRepository logRepository)
        {
            string lcDetalle = string.Empty;
            // Chooses the wording from the DataTable's name: a name containing "_MODIFIED"
            // produces the modified-data text, and any other name produces the new-data text.
            if (ldtDatos.TableName.Contains("_MODIFIED"))
            {
                lcDetalle = "Se han incluido los siguientes datos modificados en el fichero de comunicaciones." + " Dato: " + tcTabla + Environment.NewLine;
            }
            else
            {
                lcDetalle = "Se han incluido los siguientes datos nuevos en el fichero de comunicaciones." + " Dato: " + tcTabla + Environment.NewLine;
            }

            // Appends per-record detail built from ldtDatos to the header line.
            lcDetalle += OfflineUpAndDown.ConstruirTextoDetalle(ldtDatos, "numero", "ASIENTOS", "GESTION", "CODIGO");

            // The log DTO starts from the communication data and is then stamped with type "02",
            // result 1 and the detail text before insertion.
            var oLogDto = logRepository.GetDto(datos);
            oLogDto.TipoDato = "02";
            oLogDto.Resultado = 1;
            oLogDto.Detalle = lcDetalle;

            logRepository.Insert(oLogDto);
        }

        private static void TratamientoEspecial_EnvioFabricacion(RegistroTabRel registro, OfflineDatosComunicaciones datos)
        {

            string lcSqlJoin = string.Empty;
            // The real name of the secondary database is the source for the C_PARTES and D_PARTES
            // queries below.
            string lcDBPrincipal = clsOfflineUtils.ObtenerNombreBdReal(registro._DBSecundaria);



            // SELECT INTO creates its target table. Both cost tables therefore must not already
            // exist under this suffix, or the statement fails.
            if (registro._TablaSecundaria == "D_PARTES")
            {
                // Copies the C_PARTES headers whose empresa and numero appear in the temporary
                // D_PARTES copy with albaran = 0. DISTINCT keeps a header with several such lines
                // from being copied more than once.
                lcSqlJoin = " SELECT a.* "
                        + " INTO [" + OfflineUpAndDown._cRaizDataBaseTemporal + "GESTION].dbo.[" + "_COSTES_C_PARTES" + registro._Sufijo + "]"
                        + " FROM [" + lcDBPrincipal + "].dbo.C_PARTES a "
                        + " INNER JOIN (" +
                        " SELECT DISTINCT empresa, numero " +
                        " FROM [" + OfflineUpAndDown._cRaizDataBaseTemporal + "GESTION].dbo.[" + "D_PARTES" + registro._Sufijo + "]" +
                        " WHERE albaran = 0 " +
                        " ) b " +
                        "ON a.empresa = b.empresa AND a.numero = b.numero ";

                DB.SQLExec(lcSqlJoin);

                // Copies those same zero-albaran lines into their own cost table, so the headers
                // and lines are kept together.
                lcSqlJoin = " SELECT * "
                        + " INTO [" + OfflineUpAndDown._cRaizDataBaseTemporal + "GESTION].dbo.[" + "_COSTES_D_PARTES" + registro._Sufijo + "]"
                        + " FROM [" + OfflineUpAndDown._cRaizDataBaseTemporal + "GESTION].dbo.[" + "D_PARTES" + registro._Sufijo + "]"
                        + " WHERE albaran = 0 ";
                        

                DB.SQLExec(lcSqlJoin);
            }
            else
            {
                // D_PARTES is processed before C_PARTES. Only the D_PARTES pass updates the
                // control table.
                string[] llEnviaParc = new string[] { "D_PARTES", "C_PARTES" };
                DataTable ldtDatos = new DataTable();
                foreach (var tabla in llEnviaParc)
                {
                    // Called for each table, with the GESTION database and an empty extra
                    // argument, before its rows are read.
                    ComprobarTablaTemporalSQL(registro, "GESTION", tabla, "");

                    // For example, a secondary table "D_PROD" gives 1, and the copy goes to
                    // "_PARTES1_D_PARTES" plus the suffix. Any other table gives 2.
                    int liTipoAlb = registro._TablaSecundaria == "D_PROD" ? 1 : 2;  //1-Producción 2-Ventas

                    var lJoin = string.Empty;
                    if (tabla == "D_PARTES")
                    {
                        // Parts lines are matched to the temporary secondary lines by company,
                        // albaran = document number, line number and document type.
                        lJoin = " FROM [" + lcDBPrincipal + "].dbo.[" + "D_PARTES" + "] as A "
                           + " INNER JOIN [" + OfflineUpAndDown._cRaizDataBaseTemporal + "GESTION].dbo.[" + registro._TablaSecundaria + registro._Sufijo +"] as B"
                           + " ON A.EMPRESA = B.EMPRESA AND A.ALBARAN = B.NUMERO AND A.LINEA = B.LINEA AND A.TIPO_ALB = " + liTipoAlb.ToString();
                    }
                    else
                    {
                        // Headers are selected through the same line match, reduced to distinct
                        // company and number pairs.
                        lJoin = " FROM [" + lcDBPrincipal + "].dbo.C_PARTES a "
                            + " INNER JOIN ("
                            + " SELECT DISTINCT A.EMPRESA, A.NUMERO "
                            + " FROM [" + lcDBPrincipal + "].dbo.[" + "D_PARTES" + "] as A "
                            + " INNER JOIN [" + OfflineUpAndDown._cRaizDataBaseTemporal + "GESTION].dbo.[" + registro._TablaSecundaria + registro._Sufijo + "] as B"
                            + " ON A.EMPRESA = B.EMPRESA AND A.ALBARAN = B.NUMERO AND A.LINEA = B.LINEA AND A.TIPO_ALB = " + liTipoAlb.ToString()
                            + " ) b on A.EMPRESA = B.EMPRESA And A.NUMERO = B.NUMERO ";
                    }

                    // The matching rows are read into memory first. This allows the SELECT INTO to
                    // be skipped when there are none, and gives the control-table loop its rows.
                    DB.SQLExec(" SELECT a.* " + lJoin, ref ldtDatos);

                    if (ldtDatos != null & ldtDatos.Rows.Count > 0 )
                    {
                        lcSqlJoin = " SELECT A.* "
                            + " INTO [" + OfflineUpAndDown._cRaizDataBaseTemporal + registro._DBSecundaria + "]" + ".dbo.[" +
                            "_PARTES" + liTipoAlb.ToString() + "_" + tabla + registro._Sufijo +"] " + lJoin;

                        DB.SQLExec(lcSqlJoin);

                        if (tabla == "D_PARTES" )
                        {

                            // Only the lines recorded here reach the control-table upsert below.
                            Actualizar_Tabla_Control(ldtDatos, "GESTION!D_PARTES", "CTRL_PARCO", registro._ID, datos);
                            // The fiscal year comes from the global variable wc_any and forms part
                            // of the control-table key.
                            var lcEjercicio = EW_GLOBAL._GetVariable("wc_any").ToString();
                            // On update, ORIGEN becomes "CENTRAL" for the central site or the
                            // branch name otherwise, and MODIFIED becomes the current local time.
                            var lcModified = " Set ORIGEN = " + (datos._IsCentral ? DB.SQLString("CENTRAL") : DB.SQLString(datos._Sucursal)) + ", " +
                                "MODIFIED = " + DB.SQLString(DateTime.Now);
                            var loLocalOrigen = datos._IsCentral ? "CENTRAL" : datos._Sucursal;

                            foreach (DataRow row in ldtDatos.Rows)
                            {
                                // The control table keys lines by LINIA, filled from the parts
                                // row's linea column.
                                var lcCtrlWhere = " WHERE EMPRESA = " + DB.SQLString(row.Field<string>("empresa")) + " " +
                                "AND NUMERO = " + DB.SQLString(row.Field<string>("numero")) + " " +
                                "AND LINIA = " + DB.SQLString(row.Field<int>("linea")) + " " +
                                "AND EJERCICIO = " + DB.SQLString(lcEjercicio);

                                // New control rows get a fresh GUID, server timestamps, VISTA = 1
                                // and IDTABREL = 0.
                                var lcCtrlInsert = "(EMPRESA, NUMERO, LINIA, ORIGEN, EJERCICIO, GUID_ID, CREATED, MODIFIED, VISTA, IDTABREL) " +
                                    "Values(" + DB.SQLString(row.Field<string>("empresa")) + ", " +
                                    DB.SQLString(row.Field<string>("numero")) + ", " +
                                    DB.SQLString(row.Field<int>("linea")) + ", " +
                                    DB.SQLString(loLocalOrigen) + ", " +
                                    DB.SQLString(lcEjercicio) + ", NEWID(), GETDATE(), GETDATE(), cast(1 as bit), 0)";

                                // Runs for every row, with the OFFLINE database and CTRL_PARCO,
                                // before the upsert that uses that table.
                                ComprobarTablaTemporalSQL(registro, "OFFLINE", "CTRL_PARCO", "");

                                // Performs an upsert in one batch: the existing control row for
                                // this company, number, line and year is updated, otherwise a new
                                // one is inserted.
                                lcSqlJoin = " IF EXISTS " + Environment.NewLine + " ( SELECT NUMERO FROM [" + OfflineUpAndDown._cRaizDataBaseTemporal + "OFFLINE].dbo.[" + "CTRL_PARCO" + registro._Sufijo + "] " + lcCtrlWhere + " ) " + Environment.NewLine +
                                    " BEGIN " + Environment.NewLine + " Update [" + OfflineUpAndDown._cRaizDataBaseTemporal + "OFFLINE].dbo.[" + "CTRL_PARCO" + registro._Sufijo + "] " + lcModified + lcCtrlWhere + Environment.NewLine +
                                    " END " + Environment.NewLine + " ELSE " + Environment.NewLine + " BEGIN" + Environment.NewLine + "Insert Into [" + OfflineUpAndDown._cRaizDataBaseTemporal + "OFFLINE].dbo.[" + "CTRL_PARCO" + registro._Sufijo + "] " + lcCtrlInsert +
                                    " END ";

                                DB.SQLExec(lcSqlJoin);
                            }
                        }

                    }
                }
            }            
        }

    }
}
