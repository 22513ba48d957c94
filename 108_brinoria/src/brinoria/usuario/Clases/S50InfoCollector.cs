/*
 * Base for collectors that send installation data to the licence-info web service. A subclass sets
 * _ErrorMessage, overrides EnviarDatos to build its payload, and calls EnviarDatosWebservice to
 * post it. The base EnviarDatos does nothing, and the conversion hooks return empty defaults.
 */
using brinoria.db;
using brinoria.functions;
using brinoria.@global;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics.CodeAnalysis;




namespace brinoria.usuario.Clases
{
    public class S50InfoCollector
    {
        /// <summary>
        /// Prefix for the logged error when a post fails; subclasses set it in their constructors.
        /// </summary>
        [ExcludeFromCodeCoverage]
        protected string _ErrorMessage { get; set; } = "";

        /// <summary>
        /// One record of the posted JSON array; Datos holds the subclass's encoded content.
        /// </summary>
        [ExcludeFromCodeCoverage]
        public class DatosInfo
        {
            public string Licencia { get; set; }
            public string Empresa { get; set; }
            public string Variable { get; set; }
            public string Ejercicio { get; set; }
            public string Datos { get; set; }
        }

        [ExcludeFromCodeCoverage]
        public S50InfoCollector() { }

        [ExcludeFromCodeCoverage]
        public virtual void EnviarDatos()
        {

        }

        /// <summary>
        /// Envía el contenido indicado al servicio de información de licencia.
        /// </summary>
        /// <param name="envioPost">Contenido JSON a enviar.</param>
        [ExcludeFromCodeCoverage]
        protected void EnviarDatosWebservice(string envioPost)
        {
            // TLS is configured before every post, so that setting is in effect for the request.
            FUNCTIONS.EstablecerProtocoloTLS();
            string lcError;
            // The URL is the configured service base plus "licenciainfo/". Failures come back
            // through lcError and are logged, not thrown.
            FUNCTIONS._WebServicePost(EW_GLOBAL._GetVariable("wc_ServicesSage50_WS").ToString() + "licenciainfo/", envioPost, out lcError, true);

            // An empty or whitespace-only error counts as success.
            if (!string.IsNullOrWhiteSpace(lcError))
            {
                DB.Registrar_Error(new Exception(_ErrorMessage + " (" + lcError + ")."));
            }
        }

        [ExcludeFromCodeCoverage]
        protected virtual List<DatosInfo> ConvertirDataTableEnvio(DataTable tdtEnvio)
        {
            return new List<DatosInfo>();
        }

        [ExcludeFromCodeCoverage]
        protected virtual string CodificarDatos(DataRow ldr)
        {
            return "";
        }
    }
}
