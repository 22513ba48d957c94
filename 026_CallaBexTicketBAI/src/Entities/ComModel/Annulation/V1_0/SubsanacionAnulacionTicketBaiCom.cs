/*
 * Holds, for COM clients, a header with a version and an action, the invoice identification, the
 * fingerprint data and the signature value of the annulation. It has the same shape as
 * AnulaTicketBaiCom, except that Cabecera is typed ICabeceraZuzenduCom_V1_0. Dispose disposes
 * IDFactura and HuellaTBAI before clearing them.
 */
namespace CallaBex.TicketBAI.Entities.ComModel.Annulation.V1_0
{
    using System;
    using System.Runtime.InteropServices;
    using System.Xml.Serialization;
    using System.Xml.Schema;
    using CallaBex.TicketBAI.Interfaces.Entities.ComModel.Common.V1_0;
    using CallaBex.TicketBAI.Interfaces.Entities.ComModel.Annulation.V1_0;

    [ComVisible(true)]
    [Guid("6280B5AC-3EBA-4E93-AD1F-EC4EF4BB323A")]
    [ProgId("CallaBex_TicketBAI_Annulation_V1_0.SubsanacionAnulacionTicketBaiCom")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces(typeof(ISubsanacionAnulacionTicketBaiCom_V1_0))]
    public class SubsanacionAnulacionTicketBaiCom : ISubsanacionAnulacionTicketBaiCom_V1_0, IDisposable
    {
        #region "Propiedades"

        public ICabeceraZuzenduCom_V1_0 Cabecera { get; set; }

        public IIDFacturaCom_V1_0 IDFactura { get; set; }

        public IHuellaTBAICom_Annulation_V1_0 HuellaTBAI { get; set; }

        public string SignatureValueFirmaAnulacion { get; set; }

        #endregion

        #region "Métodos"        

        public void Dispose()
        {
            // Cabecera is only dropped, not disposed. If IDFactura.Dispose throws, the error is
            // swallowed, IDFactura stays set and HuellaTBAI is left untouched.
            try
            {
                if (this.Cabecera != null)
                    this.Cabecera = null;

                if (this.IDFactura != null)
                {
                    this.IDFactura.Dispose();
                    this.IDFactura = null;
                }

                if (this.HuellaTBAI != null)
                {
                    this.HuellaTBAI.Dispose();
                    this.HuellaTBAI = null;
                }
            }
            catch (Exception) { }
        }

        #endregion
    }
}
