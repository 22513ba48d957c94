using CallaBex.Batuz.Interfaces140.Entities.ComModel.Annulation;
using System;
using System.Runtime.InteropServices;

// What COM callers and the mappers use of AnulacionProvisionFondoSuplido (CallaBex.Batuz).
namespace CallaBex.Batuz.Interfaces140.Entities.ComModel.Annulation
{
    [ComVisible(true)]
    public interface IAnulacionProvisionFondoSuplido
    {
        IIDFondoSuplidoCom IDFondoSuplido { get; set; }
        void Dispose();
    }
}
