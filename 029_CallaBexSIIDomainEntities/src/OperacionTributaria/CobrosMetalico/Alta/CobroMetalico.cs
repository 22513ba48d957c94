/*
 * CobroMetalico adds no members; it is an OperacionTributaria that implements ICobroMetalico.
 */
using CallaBex.SII.Interfaces.Entities.OperacionTributaria.CobrosMetalico.Alta;

namespace CallaBex.SII.Domain.Entities.OperacionTributaria.CobrosMetalico.Alta
{
    public class CobroMetalico : 
        OperacionTributaria,
        ICobroMetalico
    {
    }
}
