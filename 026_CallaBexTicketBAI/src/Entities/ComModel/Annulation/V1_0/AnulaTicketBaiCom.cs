/*
 * Holds, for COM clients, the parts of an annulation record: a header, the invoice identification,
 * the fingerprint data and the signature value of the annulation. The object starts empty and is
 * filled through its properties. Dispose takes the graph apart by disposing IDFactura and
 * HuellaTBAI before dropping them.
 */
namespace CallaBex.TicketBAI.Entities.ComModel.Annulation.V1_0
{
    using System;
    using System.Runtime.InteropServices;
    using System.Xml.Serialization;
    using System.Xml.Schema;
    using CallaBex.TicketBAI.Interfaces.Entities.ComModel.Common.V1_0;
    using CallaBex.TicketBAI.Interfaces.Entities.ComModel.Annulation.V1_0;

    /// <summary>
    /// ClassInterfaceType.None exposes no generated class interface, so COM callers reach these
    /// members only through IAnulaTicketBaiCom_V1_0, under this Guid and ProgId.
    /// </summary>
    [ComVisible(true)]
    [Guid("09938F43-D008-472C-B62B-A2EEA5D68B2B")]
    [ProgId("CallaBex_TicketBAI_Annulation_V1_0.AnulaTicketBaiCom")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces(typeof(IAnulaTicketBaiCom_V1_0))]
    public class AnulaTicketBaiCom : IAnulaTicketBaiCom_V1_0, IDisposable
    {
        #region "Propiedades"

        public ICabeceraCom_V1_0 Cabecera { get; set; }

        public IIDFacturaCom_V1_0 IDFactura { get; set; }

        public IHuellaTBAICom_Annulation_V1_0 HuellaTBAI { get; set; }

        public string SignatureValueFirmaAnulacion { get; set; }

        #endregion

        #region "Métodos"        

        public void Dispose()
        {
            // Cabecera is only dropped, never disposed. Any exception is swallowed, so Dispose
            // never throws.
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
