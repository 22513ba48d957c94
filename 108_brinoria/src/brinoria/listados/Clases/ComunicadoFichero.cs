/*
 * Stands for recipients read from an external file. It has no table, query or entity definition,
 * is visible only for the external-file recipient type, and takes its description from that enum
 * value.
 */
namespace brinoria.listados.Clases
{
    using brinoria.enumerations;
    using brinoria.interficies;
    using brinoria.objetos;

    public class ComunicadoFichero : ListadoComunicadoBase
    {
        protected override bool IsVisibleFor(TipoDestinatarios toTipo)
        {
            return toTipo == TipoDestinatarios.FicheroExterno;
        }

        public ComunicadoFichero() : base()
        {
            _Descripcion = TipoDestinatarios.FicheroExterno.__GetDescription();
        }
    }
}
