using CallaBex.Batuz.Interfaces.Entities;
using CallaBex.Batuz.Interfaces140.Entities.ComModel.Invoice;
using System;
using System.Runtime.InteropServices;

// What COM callers and the mappers use of BienMejoraCom (CallaBex.Batuz).
namespace CallaBex.Batuz.Interfaces140.Entities.ComModel.Invoice
{
    [ComVisible(true)]
    public interface IBienMejoraCom
    {
        String ReferenciaBien { get; set; }
        String ReferenciaBienOriginal { get; set; }
        String FechaOperacion { get; set; }
        String FechaInicioUtilizacion { get; set; }
        TituloEnum Titulo { get; set; }
        String PorcentajeAfectacion { get; set; }
        Boolean PorcentajeAfectacionSpecified { get; set; }
        String ValorAmortizableInicial { get; set; }
        SistemaAmortizacionEnum SistemaAmortizacion { get; set; }
        Boolean SistemaAmortizacionSpecified { get; set; }
        String AmortizacionAcumulada31DiciEjercicioAnt { get; set; }
    }
}
