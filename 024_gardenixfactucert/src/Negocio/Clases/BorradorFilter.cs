/*
 * Defines a report filter that prints the fixed text BORRADOR in a footer section when
 * Filtro.wc_Copia is not empty, placed by a vertical point generator; its report script sets
 * Visible to False once GetCountPage() exceeds zero.
 */
using brinoria.reports;

namespace gardenix.factucert.Negocio.Clases
{
    public class BorradorFilter:EsCopiaFilter
    {
        protected override string _CalculateValue()
        {
            return base._Texto;
        }

        public BorradorFilter()
        {
            base._Texto = "BORRADOR";
            base._TypeActionFilter = FilterReportBase.TypeActionFilter.InsideSection;
            base._GeneratorElement.Condition = "if ( GetCountPage() > 0 )  then begin " +
                           "Visible := False; end";
            base._GeneratorElement.SectionCondition = "Filtro.wc_Copia <> \"\" ";
            base._GeneratorElement._SectionLocation = BaseGeneratorElement.SectionTypeLocation.FooterSectionLocation;
            base._PointGenerator = new VerticalPointGenerator();
        }
    }
}
