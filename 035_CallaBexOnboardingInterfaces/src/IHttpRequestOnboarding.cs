/*
 * Declares HTTP helpers with a timeout and credentials. Each call returns a bool, and any payload
 * comes back through a ref parameter.
 */
using System.Net;


namespace CallaBex.Onboarding.Interfaces
{
    public interface IHttpRequestOnboarding
    {
        int _TimeOut { get; set; }
        string _User { get; set; }
        string _Pass { get; set; }
        string _Error { get; set; }

        bool _CheckUrl(string tcUri);
        bool _Get(string tcUri,ref string tcResponse,string tcTipo="WebClient");
        bool _Post(string tcURL, string tcParameters, ref HttpWebResponse toRespuesta);
    }
}
