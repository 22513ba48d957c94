/*
 * Sets up a report filter keyed wc_EstadoFactura, with the extra name wc_FacturaNoCertificada. Its
 * element is bold 12-point text placed in the report footer section, and its filter action is
 * Kill.
 */
using System;
using gardenix.factucert.Negocio.Enums;
using brinoria.reports;

namespace gardenix.factucert.Negocio.Clases.ReportVariables
{
    public class EstadoFacturaFilter : CustomFilterReport
    {
        public EstadoFacturaFilter(TipoDocCrearFactura toTipo)
        {
            this._Key = "wc_EstadoFactura";
            this._AdditionalName = "wc_FacturaNoCertificada";

            Configure(toTipo);
        }

        private void Configure(TipoDocCrearFactura toTipo)
        {
            this._GeneratorElement._Bold = true;
            this._GeneratorElement._FontSize = 12;
            this._GeneratorElement._SectionLocation = BaseGeneratorElement.SectionTypeLocation.ReportFooterSection;

            // A section condition is added only when the configured Sistema is 1. It compares the
            // text of wn_TipoCert with toTipo's numeric value, so a value of 2 yields
            // CString(Filtro.wn_TipoCert) = "2". For any other Sistema no condition is set.
            if(FACTUCERT._FactuCertConfig._Sistema == 1)
            this._GeneratorElement.SectionCondition = $"CString(Filtro.wn_TipoCert) = \"{Convert.ToInt16(toTipo)}\"";

            this._TypeActionFilter = TypeActionFilter.Kill;
        }
    }


}
