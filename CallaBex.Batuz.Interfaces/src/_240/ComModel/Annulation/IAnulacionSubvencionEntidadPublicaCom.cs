using CallaBex.Batuz.Interfaces240.Entities.ComModel.Annulation;
using CallaBex.Batuz.Interfaces240.Entities.ComModel.Common;
using System.Runtime.InteropServices;

// What COM callers and the mappers use of AnulacionSubvencionEntidadPublicaCom (CallaBex.Batuz).
namespace CallaBex.Batuz.Interfaces240.Entities.ComModel.Annulation
{
    [ComVisible(true)]
    public interface IAnulacionSubvencionEntidadPublicaCom
    {
        IIDSubvencionEntidadPublicaCom IDSubvencionEntidadPublica { get; set; }
    }
}
