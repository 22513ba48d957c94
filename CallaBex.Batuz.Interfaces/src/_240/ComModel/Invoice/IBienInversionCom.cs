using CallaBex.Batuz.Interfaces240.Entities.ComModel.Common;
using CallaBex.Batuz.Interfaces240.Entities.ComModel.Invoice;
using System;
using System.Runtime.InteropServices;

// What COM callers and the mappers use of BienInversionCom (CallaBex.Batuz).
namespace CallaBex.Batuz.Interfaces240.Entities.ComModel.Invoice
{
    [ComVisible(true)]
    public interface IBienInversionCom
    {
        string IdentificacionBien { get; set; }
        string FechaInicioUtilizacion { get; set; }
        int ProrrataAnualDefinitiva { get; set; }
        string RegularizacionAnualDeduccion { get; set; }
        IEntregaBienesInversionPeriodoRegularizacionCom EntregaBienesInversionPeriodoRegularizacion { get; set; }
        IOtraInfTrascendenciaTributariaCom OtraInformacionTrascendenciaTributaria { get; set; }
        void Dispose();
    }
}
