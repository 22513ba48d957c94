/*
 * Describes one extra browser column, field EtiComu with the title Etiqueta comunicados, leaving
 * the database and table names empty; each property can be replaced after construction.
 */
using brinoria.@global;
using brinoria.interficies;

namespace CallaBex.S50.AddonsVirtuales
{
    public class RelacionadasComunicadosBrowserColumnsExtender : IBrowserColumnsExtender
    {
        public string _Campos { get; set; } = "EtiComu";

        public string _Titulos_Campos { get; set; } = "Etiqueta comunicados";

        public string _DataBase { get; set; } = "";

        public string _Tabla { get; set; } = "";

        public RelacionadasComunicadosBrowserColumnsExtender()
        {
            string lcEmpresa = EW_GLOBAL._GetVariable("wc_any").ToString();
        }
    }
}
