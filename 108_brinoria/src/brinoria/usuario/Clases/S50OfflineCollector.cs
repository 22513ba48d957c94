/*
 * Sends one OFFLINE_NET_ACTIVO record for the group in _Grupo, whose Base64 JSON payload carries
 * the _Tipo value as offlineNet. Callers set _Grupo and _Tipo before calling EnviarDatos. Demo
 * groups send nothing.
 */
using Newtonsoft.Json;
using brinoria.db;
using brinoria.ewbase;
using brinoria.ewbase.Clases;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Text;

namespace brinoria.usuario.Clases
{
    public class S50OfflineCollector : S50InfoCollector
    {
        /// <summary>
        /// Used both for the demo check and as the Empresa of the record sent.
        /// </summary>
        public string _Grupo { set; get; }
        public int _Tipo { set; get; }

        // Written from its callers in 038 (offline._Load): the kind of offline installation sent
        // as _Tipo (the offlineNet flag, 1 for the .NET communications).
        public enum TipoInstalacion { CORE = 0, NET = 1 }

        public S50OfflineCollector()
        {
            _ErrorMessage = "Se ha producido error al enviar datos del add-on de Offline en .NET";
        }

        public override void EnviarDatos()
        {
           EnviarDatosOfflineDB();
        }

        [ExcludeFromCodeCoverage]
        private void EnviarDatosOfflineDB()
        {
            GruposEmpFuncs lGruposEmpFuncs = new GruposEmpFuncs();
            if (lGruposEmpFuncs.EsGrupoDemo(_Grupo))
            {
                return;
            }

            // The one-row table lets the ConvertirDataTableEnvio and CodificarDatos overrides
            // build the record, so exactly one DatosInfo is sent.
            DataTable ldtOfflineNet = new DataTable();
            ldtOfflineNet.Columns.Add("offlineNet", typeof(int));
            ldtOfflineNet.Rows.Add(_Tipo);

            string ljsonEnvio = JsonConvert.SerializeObject(ConvertirDataTableEnvio(ldtOfflineNet));
            EnviarDatosWebservice(ljsonEnvio);
        }

        protected override List<DatosInfo> ConvertirDataTableEnvio(DataTable tdtEnvio)
        {
            List<DatosInfo> lListaDatosInfo = new List<DatosInfo>();

            foreach (DataRow ldr in tdtEnvio.Rows)
            {
                // Licencia comes from LICENCIAS._CodigoLicencia(), and Ejercicio is empty because
                // the value is not tied to a year.
                DatosInfo lOfflineNetInfo = new DatosInfo
                {
                    Licencia = LICENCIAS._CodigoLicencia(),
                    Empresa = _Grupo,
                    Variable = "OFFLINE_NET_ACTIVO",
                    Ejercicio = "",
                    Datos = CodificarDatos(ldr)
                };

                lListaDatosInfo.Add(lOfflineNetInfo);
            }

            return lListaDatosInfo;
        }

        protected override string CodificarDatos(DataRow ldr)
        {
            string ljson = JsonConvert.SerializeObject(new DatosOfflineNet()
            {
                offlineNet = Convert.ToInt32(ldr["offlineNet"])
            });

            // With _Tipo 1 the JSON is {"offlineNet":1}, and its UTF-8 bytes are Base64-encoded.
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(ljson));
        }

        public class DatosOfflineNet
        {
            public int offlineNet { set; get; }
        }
    }
}
