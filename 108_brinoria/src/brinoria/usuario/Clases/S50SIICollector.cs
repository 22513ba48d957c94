/*
 * Collects the SII territory settings of companies with SII = 1 in the default year's MODCONFI
 * table, for each non-demo company group with an existing database, and sends them as DATOS_SII
 * records. EnviarDatos calls EnviarDatosSII, which gathers rows with ObtenerDatosSII and turns
 * each into a DatosInfo via ConvertirDataTableEnvio. CodificarDatos packs the two territory codes
 * as Base64 JSON, and the serialized list goes through the inherited EnviarDatosWebservice. When
 * no rows are found nothing is sent and PayloadEnvio keeps its previous value.
 */
using Newtonsoft.Json;
using brinoria.db;
using brinoria.ewbase;
using brinoria.ewbase.Clases;
using brinoria.functions;
using brinoria.interficies;
using brinoria.@global.DependencyInjection;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Text;

namespace brinoria.usuario.Clases
{
    internal class S50SIICollector : S50InfoCollector
    {
         private readonly IDiccionariosLoaderDA _diccionariosLoaderDA;

        [ExcludeFromCodeCoverage]
        public S50SIICollector()
        {
            _diccionariosLoaderDA = DependencyInjector.Instance.Retrieve<IDiccionariosLoaderDA>();
            _ErrorMessage = "Se ha producido error al enviar datos de SII de la instalacion";
        }

        /// <summary>
        /// Last JSON handed to EnviarDatosWebservice, assigned just before the send.
        /// </summary>
        public string PayloadEnvio = "";

        [ExcludeFromCodeCoverage]
        public override void EnviarDatos()
        {
            EnviarDatosSII();
        }

        [ExcludeFromCodeCoverage]
        private void EnviarDatosSII()
        {
            DataTable ldtSII = ObtenerDatosSII();
            if (ldtSII.Rows.Count == 0)
            {
                return;
            }

            string ljsonEnvio = JsonConvert.SerializeObject(ConvertirDataTableEnvio(ldtSII));

            PayloadEnvio = ljsonEnvio;
            EnviarDatosWebservice(ljsonEnvio);
        }

        [ExcludeFromCodeCoverage]
        private DataTable ObtenerDatosSII()
        {
            string ldtSQL = string.Empty;

            // Each group database is named COMU plus the right-trimmed codigo of a group row.
            DataTable ldtGrupos = GrupoempTools.ObtenerTodosLosGrupos(_diccionariosLoaderDA.GetCodigoGrupoPrincipal());
            DataTable tdtAux;
            DataTable tdtSII = new DataTable();

            var laglt = new GruposEmpFuncs();

            foreach (DataRow ldr in ldtGrupos.Rows)
            {
                if (DB._SQLExisteBBDD("COMU" + ldr.Field<string>("codigo").TrimEnd()))
                {
                    if (!laglt.EsGrupoDemo("COMU" + ldr.Field<string>("codigo").TrimEnd()))
                    {
                        // Obtenim la conexio i el ejercici predet.                   
                        ldtSQL = "SELECT conexion, [any] as ejercici FROM " + DB.SQLDatabaseReal("COMU" + ldr.Field<string>("codigo").TrimEnd(), "EJERCICI") + " WHERE predet = 1";

                        tdtAux = new DataTable();

                        DB.SQLExec(ldtSQL, ref tdtAux);
                        // Only the first predet = 1 row supplies the year and the connection.
                        if (tdtAux.Rows.Count > 0)
                        {                           
                            // Obtenim la informacio de MODCONFI
                            DB.SQLExec(" SELECT " + DB.SQLString(LICENCIAS._Licencia) + " AS licencia, 'COMU' + " + DB.SQLString(ldr.Field<string>("codigo").TrimEnd()) + " +  empresa AS grupo, " +
                                       "empresa AS empresa, " + Convert.ToString(tdtAux.Rows[0]["ejercici"]).Trim() + " AS ejercici, sii_terri AS territorio, sii_terri2 AS territorio2 " +
                                       "FROM " + DB.SQLDatabaseReal(Convert.ToString(tdtAux.Rows[0]["conexion"]).Trim(), "MODCONFI") + " WHERE SII = 1", ref tdtAux);
                            // tdtAux is reused: the MODCONFI query string reads the year and
                            // connection from it before SQLExec refills it with the MODCONFI rows
                            // checked here.
                            if (tdtAux != null && tdtAux.Rows.Count > 0)
                            {
                                // tdtSII starts with no columns, so the first Merge brings in the
                                // result's schema and later merges append rows under the same
                                // columns.
                                tdtSII.Merge(tdtAux);
                            }
                        }
                    }
                }
            }

            return tdtSII;
        }

        [ExcludeFromCodeCoverage]
        protected override List<DatosInfo> ConvertirDataTableEnvio(DataTable ldtSII)
        {
            List<DatosInfo> lListaDatosInfo = new List<DatosInfo>();

            foreach (DataRow ldr in ldtSII.Rows)
            {
                // Ejercicio comes from the ejercici column, and Empresa from the COMU-prefixed
                // group code joined with the company.
                DatosInfo lbExpedientesInfo = new DatosInfo
                {
                    Licencia = Convert.ToString(ldr["licencia"]).Trim(),
                    Empresa = Convert.ToString(ldr["grupo"]).Trim(),
                    Variable = "DATOS_SII",
                    Ejercicio = Convert.ToString(ldr["ejercici"]).Trim(),
                    Datos = CodificarDatos(ldr)
                };

                lListaDatosInfo.Add(lbExpedientesInfo);
            }

            return lListaDatosInfo;
        }

        [ExcludeFromCodeCoverage]
        protected override string CodificarDatos(DataRow ldr)
        {
            string ljson = JsonConvert.SerializeObject(new DatosSII()
            {
                Territorio = Convert.ToInt32(ldr["territorio"]),
                Territorio2 = Convert.ToInt32(ldr["territorio2"])
            });

            // E.g. territorio 1 and territorio2 0 give {"Territorio":1,"Territorio2":0}, whose
            // UTF-8 bytes are Base64-encoded.
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(ljson));
        }

        internal class DatosSII
        {
            public int Territorio { set; get; }
            public int Territorio2 { set; get; }
        }
    }
}
