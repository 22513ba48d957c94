/*
 * Holds one entry for COM clients: a TipoNoExenta string and a DesgloseIVA collection of tax
 * lines. The tax lines can be given as a whole array through DesgloseIVA or one at a time through
 * AddDesgloseIVA. An assigned array takes priority over added items. Dispose only drops
 * references, and SujetaTypeCom calls it on each entry of its NoExenta collection.
 */
using System;
using System.Collections.Generic;
using CallaBex.TicketBAI.Interfaces.Entities.ComModel.Invoice.V1_0;
using System.Runtime.InteropServices;

namespace CallaBex.TicketBAI.Entities.ComModel.Invoice.V1_0
{
    [ComVisible(true)]
    [Guid("01D6E2A4-4A4A-4F73-9508-DDF774177C3E")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces(typeof(IDetalleNoExentaTypeCom_V1_0))]
    [ProgId("CallaBex_TicketBAI_Invoice_V1_0.DetalleNoExentaTypeCom")]
    public class DetalleNoExentaTypeCom : IDetalleNoExentaTypeCom_V1_0
    {
        private List<IDetalleIVATypeCom_V1_0> _desgloseIVAList;
        private IDetalleIVATypeCom_V1_0[] _desgloseIVAField;

        public string TipoNoExenta { get; set; }

        public IDetalleIVATypeCom_V1_0[] DesgloseIVA
        {
            get 
            {
                // With no array assigned, each read copies the added items into a new array. With
                // neither present it returns null rather than an empty array.
                if (this._desgloseIVAField != null)
                    return this._desgloseIVAField;
                if (this._desgloseIVAList != null && this._desgloseIVAList.Count > 0)
                    return this._desgloseIVAList.ToArray();
                else
                    return this._desgloseIVAField;
            }
            set 
            { 
                this._desgloseIVAField = value;
            }
        }

        public void AddDesgloseIVA(IDetalleIVATypeCom_V1_0 detalleIVATypeCom)
        {
            try
            {
                if (this._desgloseIVAList == null)
                    this._desgloseIVAList = new List<IDetalleIVATypeCom_V1_0>();
                if (this._desgloseIVAList != null)
                    this._desgloseIVAList.Add(detalleIVATypeCom);
            }
            catch (Exception ex)
            {
                // The new exception keeps only the original message text, not the original
                // exception or its stack trace.
                throw new System.Exception("Error al añadir un desglose de IVA a la lista. " + ex.Message);
            }
        }

        public void Dispose()
        {
            try
            {
                if (this._desgloseIVAList != null)
                {
                    this._desgloseIVAList.Clear();
                    this._desgloseIVAList = null;
                }
                if (this._desgloseIVAField != null)
                {
                    this._desgloseIVAField = null;
                }
            }
            catch (Exception ex)
            { }
        }
    }
}
