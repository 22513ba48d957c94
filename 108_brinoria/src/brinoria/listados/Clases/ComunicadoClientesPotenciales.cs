/*
 * Describes prospective customers as a recipient kind, with the listing query over their table and
 * visibility for that recipient type only. The class has no override for the random code pick, so
 * it uses the base version.
 */
namespace brinoria.listados.Clases
{
    using brinoria.db;
    using brinoria.enumerations;
    using brinoria.interficies;

    public class ComunicadoClientesPotenciales : ListadoComunicadoBase
    {
        public override string GetSQL()
        {
            return $"SELECT CODIGO, NOMBRE, CIF, EMAIL FROM {DB.SQLDatabase("GESTION", "PRCLIENT")} ";
        }

        protected override bool IsVisibleFor(TipoDestinatarios toTipo)
        {
            return toTipo == TipoDestinatarios.ClientesPotenciales;
        }

        public ComunicadoClientesPotenciales() : base("Clientes potenciales", "GESTION", "PRCLIENT", "CODIGO", false)
        {
        }

        /// <summary>
        /// The base chain runs first, so the listing key given here is set after the table key.
        /// </summary>
        public ComunicadoClientesPotenciales(string tcKeyCampoListado) : this()
        {
            _KeyCampoListado = tcKeyCampoListado;
        }
    }
}
