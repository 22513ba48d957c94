/*
 * Holds one received invoice: the issuer, the header, the invoice data, the VAT details and other
 * tax information. The VAT details can be assigned as an array or appended with AddIVA. The getter
 * prefers the array and falls back to a copy of the list. Dispose disposes every VAT detail in
 * both stores, then clears the other references without disposing them.
 */
using AutoMapper;
using CallaBex.Batuz.Interfaces240.Entities.ComModel.Common;
using CallaBex.Batuz.Interfaces240.Entities.ComModel.Invoice;
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace CallaBex.Batuz.Entities.ComModel._240.Invoice
{
    [ComVisible(true)]
    [Guid("A60BA993-18BC-46DA-8D67-BDF6B363F16E")]
    [ProgId("CallaBex_Batuz_240_Invoice.FacturaRecibidaCom")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces(typeof(IFacturaRecibidaCom))]
    public class FacturaRecibidaCom : IFacturaRecibidaCom
    {
        /// <summary>
        /// Lista para el acceso de ADO.NET a la propiedad IVA
        /// </summary>
        private List<IDetalleIVAFacturaRecibidaCom> _IVAList;

        /// <summary>
        /// Assigned only through the IVA setter. When non-null, it takes priority over the list.
        /// </summary>
        private IDetalleIVAFacturaRecibidaCom[] _IVAField;

        public IDocumentoPersonaCom EmisorFacturaRecibida { get; set; }

        public ICabeceraFacturaGastosRecibidasCom CabeceraFactura { get; set; }

        public IDatosFacturaRecibidaCom DatosFactura { get; set; }

        /// <summary>
        /// Detalle de IVA de la factura
        /// </summary>
        public IDetalleIVAFacturaRecibidaCom[] IVA
        {
            get
            {
                // Si hay un array lo priorizamos frente al List y va en el caso de COM
                if (this._IVAField != null)
                {
                    // A non-null array is returned even when it is empty.
                    return _IVAField;
                }

                // Puede haber un list porque es ADO.NET
                if (this._IVAList != null && this._IVAList.Count > 0)
                {
                    // Each read copies the list, so the returned array is new while its elements
                    // are shared.
                    return this._IVAList.ToArray();
                }

                // Null here, because this line is reached only when the array is null and the list
                // is null or empty.
                return this._IVAField;
            }
            set
            {
                this._IVAField = value;
            }
        }

        public IOtraInformacionTrascendenciaTributariaRecibidaCom OtraInformacionTrascendenciaTributaria { get; set; }

        /// <summary>
        /// The list is created on the first call, and every argument is appended. Errors become a
        /// new Exception that carries only the original message.
        /// </summary>
        public void AddIVA(IDetalleIVAFacturaRecibidaCom IVACom)
        {
            try
            {
                if (this._IVAList == null)
                {
                    this._IVAList = new List<IDetalleIVAFacturaRecibidaCom>();
                }

                if (this._IVAList != null)
                {
                    this._IVAList.Add(IVACom);
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Error al añadir un IVa a la lista. " + ex.Message);
            }
        }

        /// <summary>
        /// There is no try/catch here. A null item or an exception from an item's Dispose
        /// propagates to the caller, and the remaining references stay set. An item present in both
        /// the list and the array is disposed twice.
        /// </summary>
        public void Dispose()
        {
            if (this._IVAList != null)
            {
                foreach (var item in this._IVAList)
                {
                    item.Dispose();
                }

                this._IVAList.Clear();
                this._IVAList = null;
            }

            if (this._IVAField != null)
            {
                foreach (var item in this._IVAField)
                {
                    item.Dispose();
                }

                this._IVAField = null;
            }

            if (this.EmisorFacturaRecibida != null)
            {
                this.EmisorFacturaRecibida = null;
            }

            if (this.CabeceraFactura != null)
            {
                this.CabeceraFactura = null;
            }

            if (this.DatosFactura != null)
            {
                this.DatosFactura = null;
            }

            if (this.OtraInformacionTrascendenciaTributaria != null)
            {
                this.OtraInformacionTrascendenciaTributaria = null;
            }
        }
    }
}
