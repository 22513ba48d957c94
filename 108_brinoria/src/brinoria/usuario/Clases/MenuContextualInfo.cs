// Written from its callers (the access trees' nodes and ArbolAccesosUC): which context menu a node
// of the user centre shows, and whether it may be opened (with the message shown when not).
namespace brinoria.usuario.Clases
{
    public class MenuContextualInfo
    {
        /// <summary>Menu type, a CentroUsuarios.MenuContextual value.</summary>
        public CentroUsuarios.MenuContextual TipoMenu { get; private set; }

        public bool Permitido { get; private set; }

        public string MensajeNoPermitido { get; private set; } = string.Empty;

        public static MenuContextualInfo GetMenuContextual(CentroUsuarios.MenuContextual teTipoMenu, bool tlPermitido, string tcMensajeNoPermitido = "")
        {
            return new MenuContextualInfo() { TipoMenu = teTipoMenu, Permitido = tlPermitido, MensajeNoPermitido = tcMensajeNoPermitido ?? string.Empty };
        }

        public static MenuContextualInfo GetMenuContextualPermitido(CentroUsuarios.MenuContextual teTipoMenu)
        {
            return GetMenuContextual(teTipoMenu, true);
        }

        /// <summary>A node without menu.</summary>
        public static MenuContextualInfo GetMenuContextualSinMenu()
        {
            return GetMenuContextual(CentroUsuarios.MenuContextual.Ninguno, false);
        }
    }
}
