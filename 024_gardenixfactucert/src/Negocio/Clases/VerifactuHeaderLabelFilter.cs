/*
 * Defines a report filter keyed "wc_VERIFACTU". Its helper builds the label "VERI*FACTU" and
 * appends " EMPRESA PRUEBAS" when _EsEmpresaDemo("") reports a demo company.
 */
namespace gardenix.factucert.Negocio.Clases
{
    using brinoria.functions;
    using brinoria.reports;

    public class VerifactuHeaderLabelFilter : CustomFilterReport
    {
        #region Implementación
        private const string KEY = "wc_VERIFACTU";
        private readonly string VALUE;

        private static string GetDescripcion()
        {
            string vcDescripcion = "VERI*FACTU";
            if (FunctionsFactuCert._EsEmpresaDemo(""))
                vcDescripcion += " EMPRESA PRUEBAS";
            return vcDescripcion;
        }


        #endregion
    }
}
