/*
 * Holds an incident's validation type, which starts as Ok, and its description, which starts
 * empty; the line-based incidents inherit both.
 */
using gardenix.imexasi.Negocio.Enums;

namespace gardenix.imexasi.Negocio.Clases
{
    public class IncidenciaBase
    {
        private TipoValidacion _eTipoValidacion = TipoValidacion.Ok;
        private string _cDescripcion = string.Empty;

        public TipoValidacion _TipoIncidencia { get => _eTipoValidacion; set => _eTipoValidacion = value; }
        public string _Descripcion { get => _cDescripcion; set => _cDescripcion = value; }
    }
}
