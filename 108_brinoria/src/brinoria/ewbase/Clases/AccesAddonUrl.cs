/*
 * Holds a URL, user, password and folder as plain settable properties behind IAccesAddonUrl.
 */
using brinoria.interficies;

namespace brinoria.ewbase.Clases
{
    public class AccesAddonUrl : IAccesAddonUrl
    {

        public string _Url { set; get; }
        public string _User { get; set; }
        public string _Password { get; set; }
        public string _Carpeta { get; set; }

    }
}
