/*
 * Holds one communication detail row as three string properties, each defaulting to empty.
 * Attributes tie them to the TIPODATO, NOM_TIPODATO and DETALLE fields and give their display
 * captions.
 */
using brinoria.@global;
using brinoria.@global.DependencyInjection;
using brinoria.interficies;

using System.ComponentModel;

namespace gardenix.offline.Negocio.Clases
{
    public class DetalleComunicacion
    {
        private string _TipoDato = "";
        [brinoria.ewbase.Attributes.FieldName("TIPODATO")]
        [DisplayName("Tipo dato")]
        [DefaultValue("")]
        public string TipoDato
        {
            get { return _TipoDato; }
            set { _TipoDato = value; }
        }
        /// <summary>
        /// Backing field for Nom_TipoDato, despite the different spelling.
        /// </summary>
        private string _Non_TipoDato = "";
        [brinoria.ewbase.Attributes.FieldName("NOM_TIPODATO")]
        [DisplayName("Nom_TipoDato")]
        [DefaultValue("")]
        public string Nom_TipoDato
        {
            get { return _Non_TipoDato; }
            set { _Non_TipoDato = value; }
        }
        private string _Detalle = "";
        [brinoria.ewbase.Attributes.FieldName("DETALLE")]
        [DisplayName("Detalle")]
        [DefaultValue("")]
        public string Detalle
        {
            get { return _Detalle; }
            set { _Detalle = value; }
        }
    }
}
