/*
 * Builds a request payload from a feature and a licence: copies version, id and new-install flag
 * and converts the notification id to a number.
 */
using brinoria.interficies;
using System;

namespace CallaBex.S50.Features
{
    public class RequestFeature : IRequestFeature
    {
        public string Licencia { get; set; }
        public string Version { get; set; }
        public string IdCarac { get; set; }
        public int IdNoticia { get; set; }
        public bool _CanNuevaInstalacion { get; set; }

        public RequestFeature(IFeature toFeature, string tcLicencia)
        {
            Licencia = tcLicencia;
            Version = toFeature._Version;
            IdCarac = toFeature._Id;

            _CanNuevaInstalacion = toFeature._CanNuevaInstalacion;
            int lnParsed;
            // A null or non-numeric id gives 0: "12" gives 12, "abc" gives 0.
            IdNoticia = (int.TryParse(toFeature._NotificacionId, out lnParsed) ? lnParsed : 0);
        }
    }
}
