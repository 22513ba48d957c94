/*
 * Plain holder for a queried tax period: Ejercicio as a string and Periodo as a TipoPeriodoType,
 * both stored as given, with no checks.
 */
#pragma warning disable 1591
namespace CallaBex.SII.Domain.Entities.Respuesta
{
    using CallaBex.SII.Interfaces.Entities.Respuesta;
    using CallaBex.SII.Interfaces.Enum;
    public class RespuestaConsultaPeriodoImpositivo : IRespuestaConsultaPeriodoImpositivo
    {
        private string _ejercicioField;
        /// <summary>
        /// A new instance has a null Ejercicio and the default TipoPeriodoType value until the
        /// properties are set.
        /// </summary>
        private TipoPeriodoType _periodoField;
        public string Ejercicio
        {
            get
            {
                return _ejercicioField;
            }
            set
            {
                _ejercicioField = value;
            }
        }
        public TipoPeriodoType Periodo
        {
            get
            {
                return _periodoField;
            }
            set
            {
                _periodoField = value;
            }
        }
    }
}
#pragma warning restore 1591
