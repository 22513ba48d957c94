/*
 * Carries one progress snapshot (current count, maximum, line text and general title) that
 * ProcessBar hands to the form's worker as ReportProgress user state.
 */
using brinoria.functions;

namespace brinoria.formul.Classes
{
    public class InfoProgresBar
    {
        public int _nMax;
        public int _nProgress;
        public string _cMessage;
        public string _cMessageGeneral;

        public InfoProgresBar(int tnProgress, int tnMax, string tcMessage, string tcMessageGeneral)
        {
            _nProgress = tnProgress;
            _nMax = tnMax;
            _cMessage = tcMessage;
            _cMessageGeneral = tcMessageGeneral;
        }
    }
}
