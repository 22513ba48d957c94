/*
 * Describes salespeople as a recipient kind, visible for that recipient type only. Its listing
 * query returns commission, DNI and phone columns, not the CIF and EMAIL columns that the customer
 * and supplier queries return.
 */
namespace brinoria.listados.Clases
{
    using brinoria.db;
    using brinoria.enumerations;
    using brinoria.interficies;

    public class ComunicadoVendedores : ListadoComunicadoBase
    {
        public override string GetSQL()
        {
            return $"SELECT CODIGO, NOMBRE, COMISION, DNI, TELEFON FROM {DB.SQLDatabase("GESTION", "VENDEDOR")}";
        }

        protected override bool IsVisibleFor(TipoDestinatarios toTipo)
        {
            return toTipo == TipoDestinatarios.Vendedores;
        }

        public ComunicadoVendedores() : base("Vendedores", "GESTION", "VENDEDOR", "CODIGO", false)
        {
        }

        public ComunicadoVendedores(string tcKeyCampoListado) : this()
        {
            _KeyCampoListado = tcKeyCampoListado;
        }
    }
}
