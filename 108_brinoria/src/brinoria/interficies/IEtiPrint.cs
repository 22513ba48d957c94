/*
 * Declares a print action returning success, plus a preview flag.
 */
namespace brinoria.interficies
{
    public interface IEtiPrint
    {
        bool _Vista_Preliminar { get; set; }

        bool _Print();
    }
}
