/*
 * Holds a document's identifying fields together with its list of attachments. The class only
 * stores values.
 */
using CallaBex.Onboarding.Interfaces;
using System;
using System.Collections.Generic;

namespace CallaBex.S50.SageNetwork.Negocio
{
    public class documentToSend 
    {
        public DateTime? Fecha { get; set; }
        public string TipoDocumento { get; set; } = string.Empty;
        public string Ejercicio { get; set; } = string.Empty;
        public string Empresa { get; set; } = string.Empty;
        public string Numero { get; set; } = string.Empty;
        public string Letra { get; set; } = string.Empty;
        public string GuidId { get; set; } = string.Empty;
        public string Cliente { get; set; } = string.Empty;
        /// <summary>
        /// Unlike the other members, this is a public field with no initializer, so it stays null
        /// until a caller assigns a list.
        /// </summary>
        public List<SageNetworkFicheroAdjuntar> ficherosAdjuntar;
    }
}
