/*
 * Reports whether a company is flagged as Navarra to the installation data web service, using the
 * base collector's send path. EnviarDatos skips demo groups and wraps _Tipo in a one-row table.
 * Each row becomes a DatosInfo record carrying the license code and the variable EMPRESANAVARRA,
 * and the list is sent as JSON.
 */
using Newtonsoft.Json;
using brinoria.usuario.Clases;
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;

namespace brinoria.ewbase.Clases
{
    internal class S50NavarraCollector : brinoria.usuario.Clases.S50InfoCollector
    {
        public string _Grupo { get; set; }
        public string _Empresa { get; set; }
        public bool _Tipo { get; set; } = false;

        public S50NavarraCollector()
        {
            _ErrorMessage = "Se ha producido error al enviar datos de la instalacion";
        }

        #region MÉTODOS

        /// <summary>
        /// Overrides the base entry point so only the Navarra flag is sent.
        /// </summary>
        public override void EnviarDatos()
        {
            EnviarDatosEmpresaNavarraDB();
        }

        [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        private void EnviarDatosEmpresaNavarraDB()
        {
            GruposEmpFuncs grupoEmpFunc = new GruposEmpFuncs();
            if (grupoEmpFunc.EsGrupoDemo(_Grupo))
            {
                return;
            }

            // A one-column table lets the overridden ConvertirDataTableEnvio hook do the
            // conversion.
            var tdtDatosEnvio = new DataTable();
            tdtDatosEnvio.Columns.Add("Navarra", typeof(bool));
            tdtDatosEnvio.Rows.Add(_Tipo);

            string lsJSon = JsonConvert.SerializeObject(ConvertirDataTableEnvio(tdtDatosEnvio));
            EnviarDatosWebservice(lsJSon);
        }

        protected override List<DatosInfo> ConvertirDataTableEnvio(DataTable tdtEnvio)
        {
            List<DatosInfo> lDatosInfo = new List<DatosInfo>();
            foreach (DataRow dr in tdtEnvio.Rows)
            {
                // Group and company codes are joined without a separator; e.g. group 01 and
                // company 02 give 0102.
                DatosInfo lDatosNavarra = new DatosInfo()
                {
                    Licencia = LICENCIAS._CodigoLicencia(),
                    Empresa = _Grupo + _Empresa,
                    Variable = "EMPRESANAVARRA",
                    Ejercicio = "",
                    Datos = CodificarDatos(dr)
                };
                lDatosInfo.Add(lDatosNavarra);
            }

            return lDatosInfo;
        }

        /// <summary>
        /// The row's flag becomes JSON such as {"Navarra":true}, which is sent Base64-encoded from
        /// its UTF-8 bytes.
        /// </summary>
        protected override string CodificarDatos(DataRow ldr)
        {
            var lstDatosBase64 = JsonConvert.SerializeObject(new DatosEmpresaNavarraDB()
            {
                Navarra = Convert.ToBoolean(ldr["Navarra"])
            });

            return Convert.ToBase64String(Encoding.UTF8.GetBytes(lstDatosBase64));
        }

        #endregion

        #region CLASES AUXILIARES
        public class DatosEmpresaNavarraDB
        {
            public bool Navarra { get; set; } = false;
        }

        #endregion
    }
}
