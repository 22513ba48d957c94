/*
 * Describes the submission header: the IDVersionSii version, the Titular as an
 * IPersonaFisicaJuridica with its hidden Instantiated flag, and the TipoComunicacion value,
 * exposed to COM as a dual interface.
 */
using System;

namespace CallaBex.SII.Interfaces.Entities.Suministro
{
    using System.Runtime.InteropServices;
    using Enum = CallaBex.SII.Interfaces.Enum;

    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface ICabeceraSii
    {
        Enum.VersionSiiType IDVersionSii { get; set; }
        [ComVisible(false)]
        bool TitularInstantiated { get; set; }
        IPersonaFisicaJuridica Titular { get; set; }
        Enum.ClaveTipoComunicacionType TipoComunicacion { get; set; }
    }
}
