/*
 * Plain data holder for a counter definition, exposing the IAperturaContador members as settable
 * properties. The parameterless constructor leaves every property at its default, and the other
 * fills all ten from its arguments.
 */
using brinoria.enumerations;
using brinoria.interficies;

namespace brinoria.ewbase
{
    public class AperturaContador : IAperturaContador
    {
        public string _NombreAddon { get; set; }
        public string _Nombre { get; set; }
        public eTipoContadorApertura _TipoContador { get; set; }
        public bool _Visible { get; set; }
        public string _Tabla { get; set; }
        public string _Campo { get; set; }
        public string _TipoDato { get; set; }

        public string _Addon { get; set; }

        public eTipoContadorDocumentos _TipoDoc { get; set; }
        public short _Longitud { get; set; }
        public AperturaContador() { }
        /// <summary>
        /// Each argument is copied into the matching property with no checks, so null strings and
        /// any enum value are kept as given.
        /// </summary>
        public AperturaContador(string tcNombreAddon, string tcNombre, eTipoContadorApertura tcTipoContador, bool tlVisible,
                                string tcTabla, string tcCampo, string tcTipoDato, string tcAddon, eTipoContadorDocumentos tnTipoDoc, short tnLongitud)
        {
            _NombreAddon = tcNombreAddon;
            _Nombre = tcNombre;
            _TipoContador = tcTipoContador;
            _Visible = tlVisible;
            _Tabla = tcTabla;
            _Campo = tcCampo;
            _TipoDato = tcTipoDato;
            _Addon = tcAddon;
            _TipoDoc = tnTipoDoc;
            _Longitud = tnLongitud;

        }
    }
}
