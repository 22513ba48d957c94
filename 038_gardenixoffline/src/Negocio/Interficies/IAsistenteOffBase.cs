/*
 * Internal contract exposing step detail text, step progress text and a decimal progress
 * percentage.
 */
#region USING


#endregion USING

namespace gardenix.offline.Negocio.Interficies
{
    internal interface IAsistenteOffBase
    {
        string _TextStepDetalle { get; set; }
        string _TextStepProgreso { get; set; }
        decimal _PorcenProgreso { get; set; }
    }
}
