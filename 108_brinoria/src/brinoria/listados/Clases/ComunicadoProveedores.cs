/*
 * Describes suppliers as a recipient kind, with the listing query over the supplier table and
 * visibility for the supplier recipient type only.
 */
namespace brinoria.listados.Clases
{
    using brinoria.db;
    using brinoria.enumerations;
    using brinoria.interficies;

    public class ComunicadoProveedores : ListadoComunicadoBase
    {
        public override string GetSQL()
        {
            // CIF <> '' drops suppliers with an empty CIF and, under SQL comparison rules, those
            // with a null CIF too.
            return $"SELECT CODIGO, NOMBRE, CIF, EMAIL FROM {DB.SQLDatabase("GESTION", "PROVEED")} WHERE CIF <> '' ";
        }

        protected override bool IsVisibleFor(TipoDestinatarios toTipo)
        {
            return toTipo == TipoDestinatarios.Proveedores;
        }

        public ComunicadoProveedores() : base("Proveedores", "GESTION", "PROVEED", "CODIGO", false)
        {
        }

        public ComunicadoProveedores(string tcKeyCampoListado) : this()
        {
            _KeyCampoListado = tcKeyCampoListado;
        }
    }
}
