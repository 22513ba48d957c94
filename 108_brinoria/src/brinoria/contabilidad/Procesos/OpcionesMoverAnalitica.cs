/*
 * Holds a plan code, a current and a new pair of level codes, and six switches. The strings start
 * empty and every switch starts true, so a caller that only sets the codes gets all six areas
 * selected.
 */
namespace brinoria.contabilidad.Procesos
{
    /// <summary>
    /// Clase para pasar la información de la parametrización dialogo de mover analítica a negocio.
    /// </summary>
    public class OpcionesMoverAnalitica
    {
        public string PlanAnalitico { get; set; } = string.Empty;
        public string Nivel1Actual { get; set; } = string.Empty;
        public string Nivel2Actual { get; set; } = string.Empty;
        public string Nivel1Nuevo { get; set; } = string.Empty;
        public string Nivel2Nuevo { get; set; } = string.Empty;
        public bool Cuentas { get; set; } = true;
        public bool Asientos { get; set; } = true;
        public bool AsientosPredefinidos { get; set; } = true;
        public bool ContabilidadPresupuestaria { get; set; } = true;
        public bool Amortizaciones { get; set; } = true;
        public bool Almacenes { get; set; } = true;
    }
}
