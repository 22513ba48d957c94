/*
 * Holds the data of one investment good as a COM object: text fields, an int prorrata value and
 * two nested COM objects. Callers set the properties directly, and Dispose only clears the two
 * nested references.
 */
namespace CallaBex.Batuz.Entities.ComModel._240.Invoice
{
    using System;
    using CallaBex.Batuz.Interfaces240.Entities.ComModel.Common;
    using CallaBex.Batuz.Interfaces240.Entities.ComModel.Invoice;
    using System.Runtime.InteropServices;

    /// <summary>
    /// With ClassInterfaceType.None, COM clients reach the members only through IBienInversionCom,
    /// and they create the class by the fixed Guid or ProgId.
    /// </summary>
    [ComVisible(true)]
    [Guid("D2728877-047D-444F-90BA-82A9E1EA7DA9")]
    [ProgId("CallaBex_Batuz_240_Invoice.BienInversionCom")]
    [ComSourceInterfaces(typeof(IBienInversionCom))]
    [ClassInterface(ClassInterfaceType.None)]
    public class BienInversionCom : IBienInversionCom
    {

        public string IdentificacionBien { get; set; }

        public string FechaInicioUtilizacion { get; set; }

        public int ProrrataAnualDefinitiva { get; set; }


        public string RegularizacionAnualDeduccion { get; set; }

        public IEntregaBienesInversionPeriodoRegularizacionCom EntregaBienesInversionPeriodoRegularizacion { get; set; }

        public IOtraInfTrascendenciaTributariaCom OtraInformacionTrascendenciaTributaria { get; set; }
        /// <summary>
        /// Drops both nested references without calling Dispose on them. Any exception raised
        /// inside is caught and discarded.
        /// </summary>
        public void Dispose()
        {
            try
            {
                if (EntregaBienesInversionPeriodoRegularizacion != null)
                {
                    EntregaBienesInversionPeriodoRegularizacion = null;
                }
                if (OtraInformacionTrascendenciaTributaria != null)
                {
                    OtraInformacionTrascendenciaTributaria = null;
                }


            }
            catch (Exception ex)
            {
            }
        }
    }
}
