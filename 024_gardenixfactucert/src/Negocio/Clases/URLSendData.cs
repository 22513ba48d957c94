/*
 * Internal struct that ties a URL to its sistema, territorio, URL kind, ejercicio, start date and
 * environment.
 */
using System;

namespace gardenix.factucert.Negocio.Clases
{
    internal struct URLSendData
    {
        public int sistema;
        public int territorio;
        public URLType tipo_URL;
        public int ejercicio;
        public DateTime fechaIni;
        public string entorno_URL;
        public string URL;
    }
}
