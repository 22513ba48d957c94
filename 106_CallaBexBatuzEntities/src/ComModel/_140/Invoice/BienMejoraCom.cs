/*
 * Holds the values for one improved asset as plain read-write properties exposed to COM. There is
 * no logic, so each value is stored exactly as assigned. Amounts, percentages and dates are kept
 * as strings and are never parsed or checked.
 */
using AutoMapper;
using CallaBex.Batuz.Interfaces.Entities;
using CallaBex.Batuz.Interfaces140.Entities.ComModel;
using CallaBex.Batuz.Interfaces140.Entities.ComModel.Invoice;
using System;
using System.Runtime.InteropServices;

namespace CallaBex.Batuz.Entities.ComModel._140.Invoice
{
    [ComVisible(true)]
    [Guid("C3DCD9AB-A61D-4087-86C5-925FDC6882B5")]
    [ProgId("CallaBex_Batuz_140_Invoice.BienMejoraCom")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces(typeof(IBienMejoraCom))]
    public class BienMejoraCom : IBienMejoraCom
    {
        #region BienMejoraCom
        public String ReferenciaBien { get; set; }
        public String ReferenciaBienOriginal { get; set; }
        public String FechaOperacion { get; set; }
        public String FechaInicioUtilizacion { get; set; }
        public TituloEnum Titulo { get; set; }
        public String PorcentajeAfectacion { get; set; }
        /// <summary>
        /// This flag is set apart from PorcentajeAfectacion: assigning the percentage leaves it
        /// unchanged, so callers set both.
        /// </summary>
        public Boolean PorcentajeAfectacionSpecified { get; set; }
        public String ValorAmortizableInicial { get; set; }
        public SistemaAmortizacionEnum SistemaAmortizacion { get; set; }
        /// <summary>
        /// An enum property always holds some value, so this separate flag is kept for
        /// SistemaAmortizacion and must be set by the caller.
        /// </summary>
        public Boolean SistemaAmortizacionSpecified { get; set; }
        public String AmortizacionAcumulada31DiciEjercicioAnt { get; set; }

        #endregion
    }
}
