/*
 * A plain data holder with a code that starts as an empty string and eight decimal values that
 * start at zero, with no logic of its own.
 */
namespace brinoria.listados.Clases
{
    public class DesgloseIVAnoContabilizado
    {
        public string _Codigo { get; set; } = "";
        public decimal _Base { get; set; }
        public decimal _PrcIva { get; set; }
        public decimal _ImpIva { get; set; }
        public decimal _PrcRec { get; set; }
        public decimal _ImpRec { get; set; }
        public decimal _BaseDivisa { get; set; }
        public decimal _ImpIvaDivisa { get; set; }
        public decimal _ImpRecDivisa { get; set; }
    }
}
