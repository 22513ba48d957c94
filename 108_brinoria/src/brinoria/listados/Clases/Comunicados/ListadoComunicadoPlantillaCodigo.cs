using brinoria.enumerations;
using System;
using System.Collections.Generic;
using System.Linq;

namespace brinoria.listados.Clases.Comunicados
{
    public class ListadoComunicadoPlantillaCodigo : ListadoComunicadoPlantillaBase
    {
        //Lista que define los códigos de las plantillas en las que se buscará el listado
        public List<string> _Codigos { get; set; } = new List<string>();

        public ListadoComunicadoPlantillaCodigo() : base(ListadoComunicadoPlantillaFiltro.Codigo) { }

        //Obtiene la condición por la que se filtrarán los datos de la plantilla en la consulta SQL
        public override string _GetCondicionFiltro()
        {
            // Builds one equality per code, joined with OR. For example, codes A and B give
            // "CODIGO = 'A' OR CODIGO = 'B'", each value quoted through SQLString.
            List<string> loTipos = new List<string>();
            _Codigos.ForEach(f => { loTipos.Add($"CODIGO = {db.DB.SQLString(f)}"); });

            // An empty list yields a condition that is always false, so no template matches. This
            // also avoids returning an empty WHERE fragment.
            if(loTipos.Count <= 0) { return " 1 = 0"; }

            return string.Join(" OR ", loTipos);
        }
    }
}
