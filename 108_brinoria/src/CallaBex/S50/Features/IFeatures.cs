/*
 * Declares three property contracts: IFeatureRequest holds an id, a request date, a next request
 * date and a read-only Enabled flag, while IFeatureServer and IRequestFeature both carry IdCarac.
 */
using System;

namespace CallaBex.S50.Features
{
    internal interface IFeatureRequest
    {
        string Id { get; set; }
        DateTime FechaPeticion { get; set; }
        DateTime FechaProximaPeticion { get; set; }
        bool Enabled { get; }
    }

    public interface IFeatureServer
    {
        string IdCarac { get; set; }
        Int32 Carencia { get; set; }
        Int32 Activo { get; set; }
    }

    internal interface IRequestFeature
    {
        string Licencia { get; set; }
        string Version { get; set; }
        string IdCarac { get; set; }
        int IdNoticia { get; set; }
    }
}
