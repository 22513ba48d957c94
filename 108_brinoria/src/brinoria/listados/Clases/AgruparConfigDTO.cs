// Written from its callers (the two __Agrupar overloads of ExtensionesListados): the settings of a
// grouping with nested levels.
using System.Collections.Generic;

namespace brinoria.listados.Clases
{
    public class AgruparConfigDTO
    {
        public List<string> CodigosAgrupaciones { get; set; }
        public List<string> NombresAgrupaciones { get; set; }
        public List<string> CamposTotalizar { get; set; }
        public bool Totalizar { get; set; } = true;
        public string ColumnaTitulo { get; set; } = "titulo";
        public bool SepararColumnasTitulo { get; set; }
        public string Condicion { get; set; } = "";
        public bool TitulosSimples { get; set; }
    }
}
