// Written from its callers: S50UpdateLibrary finds in each release library the types that carry
// this interface (by its name), gives them the log and the paths and runs their _UpdateRelease;
// Sage50UpdateRelease is the base those libraries derive from.
using CallaBex.S50.Update.Classes;
using System.Collections.Generic;

namespace CallaBex.S50.S50Update.Classes
{
    public interface ISage50UpdateRelease
    {
        bool _UpdateRelease();
        List<string> _Grupos { get; set; }
        string _RutaServidor { get; set; }
        string _RutaTerminal { get; set; }
        string _Descripcion { get; set; }
        bool _Reiniciar { get; set; }
        IUpdateLog _Log { get; set; }
    }
}
