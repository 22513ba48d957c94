/*
 * Attribute holding a tax configuration type's code, description and optional extra description,
 * all set once by the constructor.
 */
using System;

namespace CallaBex.S50.Modelos.Clases
{
    public class TipoConfiguracionModeloImpuestosInfo : Attribute
    {
        private TipoConfiguracionModeloImpuestosInfo()
        {

        }

        /// <summary>
        /// Omitting descripcionAdicional stores an empty string, so its accessor returns "" rather
        /// than null.
        /// </summary>
        public TipoConfiguracionModeloImpuestosInfo(string codigoTipo, string descripcion, string descripcionAdicional = "") 
            : this()
        {
            _Tipo = codigoTipo;
            _Descripcion = descripcion;
            _DescripcionAdicional = descripcionAdicional;
        }

        public string _Tipo { get; private set; }
        public string _Descripcion { get; private set; }
        public string _DescripcionAdicional { get; private set; }

    }
}
