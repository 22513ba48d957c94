/*
 * Carries one validator's outcome: a flag set by that validator and a message, empty unless one is
 * given.
 */
namespace gardenix.idatos.Negocio.Clases
{
    public class ValidationResult
    {
        public bool result;
        public string mensaje = string.Empty;

        public ValidationResult() { }

        public ValidationResult(bool lbResult, string lcMensaje = "")
        {
            result = lbResult;
            mensaje = lcMensaje;
        }
    }
}
