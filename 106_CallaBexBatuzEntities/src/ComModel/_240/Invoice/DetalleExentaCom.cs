/*
 * Describes one exempt line: its exemption cause and a base amount, which is stored with a comma
 * decimal separator changed to a dot.
 */
using AutoMapper;
using CallaBex.Batuz.Interfaces.Entities;
using CallaBex.Batuz.Interfaces240.Entities.ComModel.Invoice;
using System;
using System.Runtime.InteropServices;

namespace CallaBex.Batuz.Entities.ComModel._240.Invoice
{
    [ComVisible(true)]
    [Guid("7029D2DD-5E7B-474F-951C-AD8DD60FD2F7")]
    [ProgId("CallaBex_Batuz_240_Invoice.DetalleExentaCom")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces(typeof(IDetalleExentaCom))]
    public class DetalleExentaCom : IDetalleExentaCom
    {
        public CausaExencionEnum CausaExencion { get; set; }

        private string baseImponibleField;

        public string BaseImponible
        {
            get
            {
                return this.baseImponibleField;
            }
            set
            {
                // Every comma is replaced, so "1500,25" is stored as "1500.25". A null value stays
                // null and an empty string stays empty.
                this.baseImponibleField = value == null ? value : value.Replace(",", ".");
            }
        }
    }
}
