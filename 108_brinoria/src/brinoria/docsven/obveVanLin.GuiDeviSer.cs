// Written from its caller (Docsven.RefrescoYBusquedaLineas.cs): the service-return reference of a sales line, which
// keeps a trailing line that has no article, description or VAT type from being removed while
// the delivery-note integration is off; 0 when the line has none. Nothing in this version sets
// it, so a new line starts with 0.
namespace brinoria.docsven
{
    public partial class Docsven
    {
        public partial class obveVanLin
        {
            public int _GuiDeviSer { get; set; }
        }
    }

    /// <summary>
    /// Written from its caller (Docsven.RefrescoYBusquedaLineas.cs): the integration module names checked through
    /// FUNCTIONS._IntegracionModuloActiva.
    /// </summary>
    internal static class T_ENUM_EstadoIntegracion
    {
        internal const string ALBARANES = "ALBARANES";
    }
}
