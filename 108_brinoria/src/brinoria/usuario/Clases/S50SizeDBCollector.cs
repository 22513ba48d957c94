/*
 * Counts how many of the installation's databases exist on the server and their combined size, and
 * sends both as a single NUMSIZEDB entry through the base collector. EnviarDatosSizeDB builds a
 * list of candidate names: a fixed name, each group's COMU database, every conexion in its
 * EJERCICI table and every nom_conex in its MODULOS table. It then compares that list with the
 * output of sp_databases. The count and total size become a one-row table that
 * ConvertirDataTableEnvio and CodificarDatos turn into base64-encoded UTF-8 JSON.
 */
using Newtonsoft.Json;
using brinoria.db;
using brinoria.ewbase;
using brinoria.ewbase.Clases;
using brinoria.functions;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Text;

namespace brinoria.usuario.Clases
{
    [ExcludeFromCodeCoverage]
    internal class S50SizeDBCollector : S50InfoCollector
    {
        public S50SizeDBCollector()
        {
            _ErrorMessage = "Se ha producido error al enviar datos de SizeDB de la instalacion";
        }
        public override void EnviarDatos()
        {
            EnviarDatosSizeDB();
        }

        /// <summary>
        /// Appends the trimmed conexion value of every exercise row in the group's EJERCICI table;
        /// nothing is added when the query returns no rows.
        /// </summary>
        private void ObtenerGestion(string tcGrupo, ref List<string> tlsBasesDatos)
        {
            string loLlamadasModulosComuN = "SELECT conexion FROM " + DB.SQLDatabaseReal("COMU" + tcGrupo, "EJERCICI");

            DataTable ldtEjercicio = new DataTable();

            DB.SQLExec(loLlamadasModulosComuN, ref ldtEjercicio);

            if (ldtEjercicio == null || ldtEjercicio.Rows.Count == 0)
                return;

            foreach (DataRow ldrEjercicio in ldtEjercicio.Rows)
                tlsBasesDatos.Add(Convert.ToString(ldrEjercicio["conexion"]).Trim());
        }

        /// <summary>
        /// Appends every trimmed nom_conex from the group's MODULOS table, including empty ones.
        /// </summary>
        private void ObtenerAddons(string tcGrupo, ref List<string> tlsBasesDatos)
        {
            string loLlamadasModulosComuN = "SELECT nom_conex FROM " + DB.SQLDatabaseReal("COMU" + tcGrupo, "MODULOS");

            DataTable ldtEjercicio = new DataTable();

            DB.SQLExec(loLlamadasModulosComuN, ref ldtEjercicio);

            if (ldtEjercicio == null || ldtEjercicio.Rows.Count == 0)
                return;

            foreach (DataRow ldrEjercicio in ldtEjercicio.Rows)
                tlsBasesDatos.Add(Convert.ToString(ldrEjercicio["nom_conex"]).Trim());
        }

        private void EnviarDatosSizeDB()
        {
            // Only the group letter list feeds the loop below; each letter, prefixed with COMU,
            // names a group database.
            GrupoempTools._Obtener_Numero_Grupos(out var lcAnchoColumnaLetraGrupoOEmpresa, out var lcAuxnumero, out var llsListaLetrasGrupos);
            List<string> llsBasesDatos = new List<string>
            {
                "ZALLAVIASYS"

            };

            foreach (string lcGrupo in llsListaLetrasGrupos)
            {
                llsBasesDatos.Add("COMU"+ lcGrupo);
                ObtenerGestion(lcGrupo, ref llsBasesDatos);
                ObtenerAddons(lcGrupo, ref llsBasesDatos);
            }

            DataTable ldtSQLAdmin = new DataTable();
            int lnNumDB = 0;
            decimal lnSizeDB = 0;
            // sp_databases lists the server's databases with DATABASE_SIZE in kilobytes. If it
            // returns nothing, the method ends without sending.
            DB.SQLExec("EXEC sp_databases", ref ldtSQLAdmin);
            if (ldtSQLAdmin == null || ldtSQLAdmin.Rows.Count == 0)
                return;

            foreach (DataRow ldrSQLAdmin in ldtSQLAdmin.Rows)
            {
                // Iterating the server's list, not the candidates, means a name added several
                // times, such as a connection shared by two groups, is counted once. List.Contains
                // compares case-sensitively against the trimmed server name.
                if (llsBasesDatos.Contains(Convert.ToString(ldrSQLAdmin["DATABASE_NAME"]).Trim()))
                {
                    lnNumDB++;
                    // Each size is converted to megabytes and rounded to two decimals before
                    // summing. For example, 2048 KB and 1536 KB add up as 2.00 + 1.50 = 3.50.
                    lnSizeDB += Math.Round(Convert.ToDecimal(ldrSQLAdmin["DATABASE_SIZE"]) / 1024, 2);
                }
            }

            DataTable ldtEnvioSizeDB = new DataTable();
            ldtEnvioSizeDB.Columns.Add("numdb", typeof(int));
            ldtEnvioSizeDB.Columns.Add("sizedb", typeof(decimal));

            // A single row, so exactly one DatosInfo is produced and sent.
            ldtEnvioSizeDB.Rows.Add(lnNumDB, lnSizeDB);

            string fcResponse = JsonConvert.SerializeObject(ConvertirDataTableEnvio(ldtEnvioSizeDB));
            EnviarDatosWebservice(fcResponse);

        }

        protected override List<DatosInfo> ConvertirDataTableEnvio(DataTable tdtEnvio)
        {
            List<DatosInfo> olsDatosInfo = new List<DatosInfo>();

            foreach (DataRow lDatarow in tdtEnvio.Rows)
            {
                // The license comes from LICENCIAS._CodigoLicencia(), and Empresa is empty because
                // the figures cover the whole installation.
                DatosInfo gcDatosInfo = new DatosInfo { Licencia = LICENCIAS._CodigoLicencia(), Empresa = "", Variable = "NUMSIZEDB", Ejercicio = "", Datos = CodificarDatos(lDatarow) };
                olsDatosInfo.Add(gcDatosInfo);
            }

            return olsDatosInfo;
        }

        protected override string CodificarDatos(DataRow ldr)
        {
            // The JSON keys are numdb and sizedb, taken from DatosNumDBSizeDB's property names.
            DatosNumDBSizeDB olsDatosJson = new DatosNumDBSizeDB
            {
                numdb = Convert.ToInt32(ldr["numdb"]),
                sizedb = Convert.ToDecimal(ldr["sizedb"]),
            };


            string fcResponse = JsonConvert.SerializeObject(olsDatosJson);
            byte[] lbByte = Encoding.UTF8.GetBytes(fcResponse);

            return Convert.ToBase64String(lbByte);
        }

        public class DatosNumDBSizeDB
        {
            public int numdb { get; set; }
            public decimal sizedb { get; set; }
        }
    }
}
