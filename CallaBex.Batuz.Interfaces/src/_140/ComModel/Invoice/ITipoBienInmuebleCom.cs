using CallaBex.Batuz.Interfaces.Entities;
using CallaBex.Batuz.Interfaces140.Entities.ComModel.Invoice;
using System;
using System.Runtime.InteropServices;

// What COM callers and the mappers use of TipoBienInmuebleCom (CallaBex.Batuz).
namespace CallaBex.Batuz.Interfaces140.Entities.ComModel.Invoice
{
    [ComVisible(true)]
    public interface ITipoBienInmuebleCom
    {
        IDireccionCom Direccion { get; set; }
        SiNoEnum MarcaReferenciaCatastralInexistente { get; set; }
        bool MarcaReferenciaCatastralInexistenteSpecified { get; set; }
        string ReferenciaCatastral { get; set; }
        string ImporteValorSuelo { get; set; }
        string ImporteValorConstruccion { get; set; }
        void Dispose();
    }
}
