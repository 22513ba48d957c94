/*
 * Describes application users as a recipient kind, visible for the user recipient type only. It
 * reads from the COMUNES database rather than GESTION and uses MAIL as the address column.
 */
namespace brinoria.listados.Clases
{
    using brinoria.db;
    using brinoria.enumerations;
    using brinoria.interficies;

    public class ComunicadoUsuarios : ListadoComunicadoBase
    {
        public override string GetSQL()
        {
            return $"SELECT CODIGO, NOMBRE, MAIL FROM {DB.SQLDatabase("COMUNES", "USUARIOS")} ";
        }

        protected override bool IsVisibleFor(TipoDestinatarios toTipo)
        {
            return toTipo == TipoDestinatarios.Usuarios;
        }

        public ComunicadoUsuarios() : base("Usuarios", "COMUNES", "USUARIOS", "CODIGO", false)
        {
        }

        public ComunicadoUsuarios(string tcKeyCampoListado) : this()
        {
            _KeyCampoListado = tcKeyCampoListado;
        }
    }
}
