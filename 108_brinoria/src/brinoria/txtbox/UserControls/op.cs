// Written from its caller (txtPeriodo._Periodos): one VAT period as the period box lists it, its
// code and its first and last dates; the property names are the columns of the period list.
namespace brinoria.txtbox.UserControls
{
    public class op<TPeriodo, TFechaIni, TFechaFin>
    {
        public op(TPeriodo toPeriodo, TFechaIni toFechaIni, TFechaFin toFechaFin)
        {
            periodo = toPeriodo;
            fechaIni = toFechaIni;
            fechaFin = toFechaFin;
        }

        public TPeriodo periodo { get; }

        public TFechaIni fechaIni { get; }

        public TFechaFin fechaFin { get; }
    }
}
