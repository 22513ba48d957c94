/*
 * Plain holder whose empresa, ejercicio and xml fields share their names with the IS_XML columns
 * that GeneracionXML writes; each property passes values straight through.
 */
namespace gardenix.sociedad.Negocio.Clases
{
    public class is_xml
    {
        private string _empresa = "", _ejercicio = "";
        private bool _xml;

        public string _EMPRESA
        {
            get { return _empresa; }
            set { _empresa = value; }
        }

        public string _EJERCICIO
        {
            get { return _ejercicio; }
            set { _ejercicio = value; }
        }

        public bool _XML
        {
            get { return _xml; }
            set { _xml = value; }
        }
    }
}
