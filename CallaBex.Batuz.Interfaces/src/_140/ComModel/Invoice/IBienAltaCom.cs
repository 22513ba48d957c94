using CallaBex.Batuz.Interfaces.Entities;
using CallaBex.Batuz.Interfaces140.Entities.ComModel.Invoice;
using System;
using System.Runtime.InteropServices;

// What COM callers and the mappers use of BienAltaCom (CallaBex.Batuz).
namespace CallaBex.Batuz.Interfaces140.Entities.ComModel.Invoice
{
    [ComVisible(true)]
    public interface IBienAltaCom
    {
        string ReferenciaBien { get; set; }
        SiNoEnum MarcaBienInversionEfectosIVA { get; set; }
        bool MarcaBienInversionEfectosIVASpecified { get; set; }
        string FechaOperacion { get; set; }
        string FechaInicioUtilizacion { get; set; }
        TituloEnum Titulo { get; set; }
        TipoBienEnum TipoBien { get; set; }
        IDatosTipoBienCom DatosBien { get; set; }
        string Epigrafe { get; set; }
        string PorcentajeAfectacion { get; set; }
        bool PorcentajeAfectacionSpecified { get; set; }
        string ValorAmortizableInicial { get; set; }
        SistemaAmortizacionEnum SistemaAmortizacion { get; set; }
        bool SistemaAmortizacionSpecified { get; set; }
        string AmortizacionAcumulada31DiciEjercicioAnt { get; set; }
        void Dispose();
    }
}
