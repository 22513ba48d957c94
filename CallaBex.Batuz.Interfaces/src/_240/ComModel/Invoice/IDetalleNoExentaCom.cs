using CallaBex.Batuz.Interfaces.Entities;
using CallaBex.Batuz.Interfaces240.Entities.ComModel.Invoice;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

// What COM callers and the mappers use of DetalleNoExentaCom (CallaBex.Batuz).
namespace CallaBex.Batuz.Interfaces240.Entities.ComModel.Invoice
{
    [ComVisible(true)]
    public interface IDetalleNoExentaCom
    {
        TipoOperacionSujetaNoExentaEnum TipoNoExenta { get; set; }
        IDetalleIVACom[] DesgloseIVA { get; set; }
        void AddDesgloseIVA(IDetalleIVACom detalleIVATypeCom);
        void Dispose();
    }
}
