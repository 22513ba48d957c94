using CallaBex.Batuz.Interfaces.Entities;
using CallaBex.Batuz.Interfaces140.Entities.ComModel.Common;
using CallaBex.Batuz.Interfaces140.Entities.ComModel.Invoice;
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

// What COM callers and the mappers use of ProvisionesYSuplidosCom (CallaBex.Batuz).
namespace CallaBex.Batuz.Interfaces140.Entities.ComModel.Invoice
{
    [ComVisible(true)]
    public interface IProvisionesYSuplidosCom
    {
        ICabeceraCom Cabecera { get; set; }
        IProvisionFondoSuplidoCom[] FondosSuplidos { get; set; }
        void AddProvisionFondoSuplido(IProvisionFondoSuplidoCom FondosSuplidosCom);
        void Dispose();
    }
}
