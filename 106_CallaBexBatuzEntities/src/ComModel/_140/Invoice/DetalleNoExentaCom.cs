/*
 * Holds one TipoNoExenta value and a set of VAT breakdown lines for COM clients. The lines can be
 * given as a whole array through DesgloseIVA or one at a time with AddDesgloseIVA. The getter
 * returns the assigned array if there is one, otherwise a fresh copy of the added lines, otherwise
 * null. Dispose drops both collections without disposing the lines.
 */
using System;
using System.Collections.Generic;
using CallaBex.Batuz.Interfaces.Entities;

namespace CallaBex.Batuz.Entities.ComModel._140.Invoice
{
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.Guid("AE5C81EA-7595-427C-B017-52767BB6F1C6")]
    [System.Runtime.InteropServices.ProgId("CallaBex_Batuz_140_Invoice.DetalleNoExentaCom")]
    [System.Runtime.InteropServices.ComSourceInterfaces(typeof(CallaBex.Batuz.Interfaces140.Entities.ComModel.Invoice.IDetalleNoExentaCom))]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class DetalleNoExentaCom : Interfaces140.Entities.ComModel.Invoice.IDetalleNoExentaCom
    {
        /// <summary>
        /// Filled only by AddDesgloseIVA, and null until the first call.
        /// </summary>
        private List<Interfaces140.Entities.ComModel.Invoice.IDetalleIVACom> _desgloseIVAList;

        public TipoOperacionSujetaNoExentaEnum TipoNoExenta { get; set; }

        public Interfaces140.Entities.ComModel.Invoice.IDetalleIVACom[] DesgloseIVA
        {
            get
            {
                // While an assigned array is present, lines added through AddDesgloseIVA are
                // hidden; assigning null makes them visible again.
                if (this._desgloseIVAField != null)
                {
                    return this._desgloseIVAField;
                }

                if (this._desgloseIVAList != null && this._desgloseIVAList.Count > 0)
                {
                    // A fresh array is built on every read, so edits to it do not reach the list.
                    return this._desgloseIVAList.ToArray();
                }

                return this._desgloseIVAField;
            }
            set
            {
                this._desgloseIVAField = value;
            }
        }

        private Interfaces140.Entities.ComModel.Invoice.IDetalleIVACom[] _desgloseIVAField;

        /// <summary>
        /// Null and repeated items are accepted and stored as given, in call order.
        /// </summary>
        public void AddDesgloseIVA(Interfaces140.Entities.ComModel.Invoice.IDetalleIVACom detalleIVATypeCom)
        {
            try
            {
                if (this._desgloseIVAList == null)
                {
                    this._desgloseIVAList = new List<Interfaces140.Entities.ComModel.Invoice.IDetalleIVACom>();
                }

                this._desgloseIVAList?.Add(detalleIVATypeCom);
            }
            catch (Exception ex)
            {
                // Only the inner message survives in the new exception; its type and stack trace
                // are not carried over.
                throw new Exception($"Error al añadir un desglose de IVA a la lista. {ex.Message}");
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
            catch (Exception)
            {
            }
        }
    }
}
