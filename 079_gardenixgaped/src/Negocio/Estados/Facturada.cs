using gardenix.gaped.Negocio.Clases;
using gardenix.gaped.Negocio.Interficies;

namespace gardenix.gaped.Negocio.Estados
{
    /// <summary>
    /// Line state for an invoiced line (code "FA"); it may still be cancelled but may never go back
    /// to having no state.
    /// </summary>
    public class Facturada : EstadoDeLinea
    {
        // The state's code, as GestorDeEstados reads it (written from its callers).
        public const string CODIGO = "FA";
        public Facturada() : base("FA", "Facturada")
        {
        }

        public Facturada(Mantes.estados estado)
            : base(estado)
        {
        }

        /// <summary>
        /// Cancelling returns a new Anulada as the result, so the line reports the cancelled state
        /// after a successful cancel.
        /// </summary>
        public override IResultadoCambioEstado _CambiarEstadoA_Anulada(_Extension_Lin_PV linea)
        {
            return new ResultadoCambioEstado()
            {
                Resultado = true,
                Motivo = string.Empty,
                ObjetoResultado = new Anulada()
            };
        }

        /// <summary>
        /// Always refused; the Motivo text is what the caller gets to show.
        /// </summary>
        public override IResultadoCambioEstado _CambiarEstadoA_SinEstado()
        {
            return new ResultadoCambioEstado()
            {
                Resultado = false,
                Motivo = @"El estado actual de la línea (FA) no permite pasar a sin estado.",
                ObjetoResultado = this
            };
        }
    }
}
