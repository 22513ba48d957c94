/*
 * Declares the action kinds used by the print/export control and two delegate shapes run before
 * the print or export option. Each delegate's ref bool parameter lets a handler change a flag that
 * the caller then reads.
 */
using DocumentFormat.OpenXml.Drawing.Spreadsheet;
using brinoria.functions;
using brinoria.objetos;
using System.ComponentModel;
using System.Windows.Forms;

namespace brinoria.formul.UserControls
{
    public partial class ImprimirExportar : UserControl
    {
        /// <summary>
        /// Ninguna is 0, so a default Accion value means no action. Every other member carries a
        /// Description text.
        /// </summary>
        public enum Accion
        {
            Ninguna = 0,
            [Description("Imprimir")]
            Imprimir = 1,
            [Description("Exportar")]
            Exportar = 2,
            [Description("Guardar")]
            Guardar = 3,
            [Description("Filtrar")]
            Filtrar = 4,
            [Description("Refrescar el listado")]
            Refrescar = 5,
            [Description("Gestión de comunicados")]
            Comunicados = 6
        }
        /// <summary>
        /// tlOk is passed by ref, so whatever a handler assigns is the value the caller sees once
        /// the invocation returns.
        /// </summary>
        public delegate void _Click_Imprimir_Option_Before(ref bool tlOk);
        public delegate void _Click_Exportar_Option_Before(ref bool tlOk);
    }
}
