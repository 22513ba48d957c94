/*
 * Describes one good being registered. Dates, amounts and percentages are kept as strings,
 * classifications as enums, and the type-specific details in DatosBien. Some enum and value fields
 * have a paired Specified flag. An enum value cannot be null, so the flag is what records whether
 * the value was actually given.
 */
namespace CallaBex.Batuz.Entities.ComModel._140.Invoice
{
    using CallaBex.Batuz.Interfaces.Entities;
    using CallaBex.Batuz.Interfaces140.Entities.ComModel.Invoice;
    using System;

    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.Guid("4EF9765B-B5D3-408F-98AF-25C351163E47")]
    [System.Runtime.InteropServices.ProgId("CallaBex_Batuz_140_Invoice.BienAltaCom")]
    [System.Runtime.InteropServices.ComSourceInterfaces(typeof(IBienAltaCom))]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class BienAltaCom : IBienAltaCom
    {
        #region Public Methods
            public string ReferenciaBien { get; set; }
            public SiNoEnum MarcaBienInversionEfectosIVA { get; set; }
            public bool MarcaBienInversionEfectosIVASpecified { get; set; }
            public string FechaOperacion { get; set; }
            public string FechaInicioUtilizacion { get; set; }
            public TituloEnum Titulo { get; set; }
            public TipoBienEnum TipoBien { get; set; }
            public IDatosTipoBienCom DatosBien { get; set; }
            public string Epigrafe { get; set; }
            public string PorcentajeAfectacion { get; set; }
            public bool PorcentajeAfectacionSpecified { get; set; }
            public string ValorAmortizableInicial { get; set; }
            public SistemaAmortizacionEnum SistemaAmortizacion { get; set; }
            public bool SistemaAmortizacionSpecified { get; set; }
            public string AmortizacionAcumulada31DiciEjercicioAnt { get; set; }

            /// <summary>
            /// Drops only the DatosBien reference without calling its Dispose, so the details
            /// object keeps its item until it is disposed separately.
            /// </summary>
            public void Dispose()
            {
                if (this.DatosBien != null)
                    this.DatosBien = null;
            }
        #endregion
    }
}
