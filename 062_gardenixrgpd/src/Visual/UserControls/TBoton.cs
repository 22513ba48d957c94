// Written from its caller (ToolStripAddonLabelRgpd): places for an add-on item on a screen's tool
// strip, given as the item's Position (its index there; FormMante._InsertarObjetoAddon puts an index
// past the end last, at the right).
namespace gardenix.rgpd.Visual.UserControls
{
    public static class TBoton
    {
        public static class Posicion
        {
            public const int TopRight = int.MaxValue;
        }
    }
}
