/*
 * Carries the data for creating a company as settable properties: group and company data, default
 * exercise and its format, three flags and a validating user, with no logic.
 */
namespace brinoria.ewbase
{
    public class DatosDetalleCreacionEmpresa
    {
        public string DatosGrupo { get; set; }
        public string DatosEmpresa { get; set; }
        public string EjercicioPredet { get; set; }
        public string FormatoEjercicio { get; set; }
        public bool ConservarUsuario { get; set; }
        public bool LongitudEstandar { get; set; }
        public bool ConservarCliente { get; set; }
        public string UsuarioValidacion { get; set; }
    }
}
