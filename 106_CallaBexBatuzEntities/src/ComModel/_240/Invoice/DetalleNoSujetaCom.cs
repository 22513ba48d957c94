/*
 * Describes one non-subject line: its cause and an amount, stored with a comma decimal separator
 * changed to a dot.
 */
using AutoMapper;
using CallaBex.Batuz.Interfaces.Entities;
using CallaBex.Batuz.Interfaces240.Entities.ComModel.Invoice;
using System;
using System.Runtime.InteropServices;

namespace CallaBex.Batuz.Entities.ComModel._240.Invoice
{
    [ComVisible(true)]
    [Guid("BE68F4BF-79AB-4DF5-919D-2C5C214FAC7A")]
    [ProgId("CallaBex_Batuz_240_Invoice.DetalleNoSujetaCom")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces(typeof(IDetalleNoSujetaCom))]
    public class DetalleNoSujetaCom : IDetalleNoSujetaCom
    {
        public CausaNoSujetaEnum CausaNoSujecion { get; set; }

        private string importeField;

        public string Importe
        {
            get
            {
                return this.importeField;
            }
            set
            {
                // "300,75" is stored as "300.75", and a null value stays null.
                this.importeField = value == null ? value : value.Replace(",", ".");
            }
        }
    }
}
