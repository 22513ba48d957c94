using CallaBex.Batuz.Interfaces.Entities;
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

// What COM callers and the mappers use of DetalleNoExentaCom (CallaBex.Batuz).
namespace CallaBex.Batuz.Interfaces140.Entities.ComModel.Invoice
{
    [ComVisible(true)]
    public interface IDetalleNoExentaCom
    {
        TipoOperacionSujetaNoExentaEnum TipoNoExenta { get; set; }
        Interfaces140.Entities.ComModel.Invoice.IDetalleIVACom[] DesgloseIVA { get; set; }
        void AddDesgloseIVA(Interfaces140.Entities.ComModel.Invoice.IDetalleIVACom detalleIVATypeCom);
        void Dispose();
    }
}
