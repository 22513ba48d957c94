// Written from its callers (frmDisenoBalances, frmDisenoBalancesColumnas) beside txtCodigoDC: no
// file of the first commit held this control.
namespace brinoria.txtbox.UserControls
{
    /// <summary>
    /// Code box for the corporate tax code (CODIGOIS) of a line of an annual accounts design, read
    /// from the same system template designs as txtCodigoDC.
    /// </summary>
    public class txtCodigoIS : txtCodigoDC
    {
        public txtCodigoIS()
        {
        }

        protected override string _CampoCodigo { get { return "CODIGOIS"; } }
    }
}
