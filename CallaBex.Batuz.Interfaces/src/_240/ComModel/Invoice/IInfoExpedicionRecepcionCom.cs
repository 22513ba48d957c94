using CallaBex.Batuz.Interfaces.Entities;
using CallaBex.Batuz.Interfaces240.Entities.ComModel.Common;
using CallaBex.Batuz.Interfaces240.Entities.ComModel.Invoice;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

// What COM callers and the mappers use of InfoExpedicionRecepcionCom (CallaBex.Batuz).
namespace CallaBex.Batuz.Interfaces240.Entities.ComModel.Invoice
{
    [ComVisible(true)]
    public interface IInfoExpedicionRecepcionCom
    {
        string ValorBienes { get; set; }
        CallaBex.Batuz.Interfaces.Entities.CountryMiembroEnum EmPartida { get; set; }
        bool EmPartidaSpecified { get; set; }
        CallaBex.Batuz.Interfaces.Entities.CountryMiembroEnum EmLlegada { get; set; }
        bool EmLlegadaSpecified { get; set; }
        string FechaExpedicion { get; set; }
        string FechaLlegada { get; set; }
        string Cantidad { get; set; }
        string DescripBienes { get; set; }
        string FechaSustitucion { get; set; }
    }
}
