using CallaBex.Batuz.Interfaces.Entities;
using CallaBex.Batuz.Interfaces140.Entities.ComModel.Common;
using CallaBex.Batuz.Interfaces140.Entities.ComModel.Invoice;
using System;
using System.Runtime.InteropServices;

// What COM callers and the mappers use of ProvisionFondoSuplidoCom (CallaBex.Batuz).
namespace CallaBex.Batuz.Interfaces140.Entities.ComModel.Invoice
{
    [ComVisible(true)]
    public interface IProvisionFondoSuplidoCom
    {
        TipoOperacionProvisionSuplidoEnum TipoOperacion { get; set; }
        string Epigrafe { get; set; }
        string FechaOperacion { get; set; }
        string ImportePercibido { get; set; }
        IDocumentoPersonaCom Declarado { get; set; }
        IDatosOperacionCom DatosOperacion { get; set; }
        void Dispose();
    }
}
