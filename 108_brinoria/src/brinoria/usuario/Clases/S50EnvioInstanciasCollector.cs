/*
 * Reports how many main groups the installation has by posting one DatosInfo record to the
 * licence-info service. EnviarDatos first counts the groups into _NumGrupos, then builds the
 * record, whose Datos field is Base64 text of a small JSON object built from that count. The base
 * class's EnviarDatosWebservice does the post and logs failures using the message set in the
 * constructor.
 */
using Newtonsoft.Json;
using brinoria.ewbase;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Text;
using brinoria.db;

namespace brinoria.usuario.Clases
{
    [ExcludeFromCodeCoverage]
    class S50EnvioInstanciasCollector : S50InfoCollector
    {
        /// <summary>
        /// Written by EnviarDatosInstancias and read by CodificarDatos, so the count must be taken
        /// before the record is built; otherwise it stays 0.
        /// </summary>
        int _NumGrupos;

        public S50EnvioInstanciasCollector()
        {
            _ErrorMessage = "Se ha producido error al enviar datos de las instancias de la instalacion";
        }

        public override void EnviarDatos()
        {
            EnviarDatosInstancias();
        }

        private void EnviarDatosInstancias()
        {
            var ldatosInstancias = new List<string>();

            // Only the returned count is kept; the list is filled by reference.
            _NumGrupos = GrupoempTools._ObtenerGruposPrincipales(ref ldatosInstancias);

            var lcPostContent = JsonConvert.SerializeObject(ConvertirDataTableEnvio());
            EnviarDatosWebservice(lcPostContent);

        }

        /// <summary>
        /// This parameterless overload is separate from the base's virtual
        /// ConvertirDataTableEnvio(DataTable); it does not override it.
        /// </summary>
        private List<DatosInfo> ConvertirDataTableEnvio()
        {
            List<DatosInfo> llsEnvio = new List<DatosInfo>();

            DatosInfo l = new DatosInfo
            {
                Licencia = LICENCIAS._CodigoLicencia(),
                Empresa = "",
                Variable = "SQLSERVERINSTANCIAS",
                Ejercicio = "",
                Datos = CodificarDatos()
            };

            llsEnvio.Add(l);
            return llsEnvio;

        }

        private string CodificarDatos()
        {
            CfgDatos lclsCfgDatos = new CfgDatos();
            lclsCfgDatos.numeroinstan = _NumGrupos;
            // Example: 3 groups gives numeroinstan 3 and variasinstan 1; 1 or 0 groups gives
            // variasinstan 0.
            if (_NumGrupos > 1) lclsCfgDatos.variasinstan = 1; else lclsCfgDatos.variasinstan = 0;

            var lcDatosJson = JsonConvert.SerializeObject(lclsCfgDatos);
            // Datos carries UTF-8 JSON holding variasinstan and numeroinstan, encoded as Base64
            // inside the outer JSON.
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(lcDatosJson));

        }



        public class CfgDatos
        {
            public int variasinstan { get; set; }
            public int numeroinstan { get; set; }

        }




    }
}
