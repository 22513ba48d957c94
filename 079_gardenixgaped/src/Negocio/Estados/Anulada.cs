/*
 * The cancelled line state with code "AN", built either from that fixed code and name or from a
 * Mantes.estados value passed to the base.
 */
using gardenix.gaped.Negocio.Clases;
using gardenix.gaped.Negocio.Interficies;

namespace gardenix.gaped.Negocio.Estados
{
    public class Anulada : EstadoDeLinea
    {
        public Anulada() : base("AN", "Anulada")
        {
        }

        public Anulada(Mantes.estados estado)
            : base(estado)
        {
        }

        /// <summary>
        /// Cancelling an already cancelled line succeeds and keeps this same instance, so a
        /// repeated cancel changes nothing.
        /// </summary>
        public override IResultadoCambioEstado _CambiarEstadoA_Anulada(_Extension_Lin_PV linea)
        {
            return new ResultadoCambioEstado()
            {
                Resultado = true,
                Motivo = string.Empty,
                ObjetoResultado = this
            };
        }
    }
}
