/*
 * Declares single NIF validation, which takes one INIF and returns one INIFResult.
 */
namespace CallaBex.SII.Interfaces.Controllers
{
    using Entities.ValidarNif;

    public interface IControllerValidarNif
    {
        INIFResult ValidarNif(INIF nif);
    }
}
