/*
 * Holds two collections for COM clients: Exenta entries and NoExenta entries. Each collection has
 * an array set through its property and a list filled by its Add method. The getter returns the
 * array when one is assigned, otherwise a new copy of the list, or null when both are empty.
 * Dispose drops both stores of both collections and also disposes every NoExenta entry, which it
 * casts to DetalleNoExentaTypeCom.
 */
using System;
using System.Collections.Generic;
using CallaBex.TicketBAI.Interfaces.Entities.ComModel.Invoice.V1_0;
using System.Runtime.InteropServices;

namespace CallaBex.TicketBAI.Entities.ComModel.Invoice.V1_0
{
    [ComVisible(true)]
    [Guid("C04BFEB4-CAE2-4D5A-9E4A-0B4A092A43E2")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces(typeof(ISujetaTypeCom_V1_0))]
    [ProgId("CallaBex_TicketBAI_Invoice_V1_0.SujetaTypeCom")]
    public class SujetaTypeCom : ISujetaTypeCom_V1_0
    {
        /// <summary>
        /// List and array for the Exenta collection. Once an array is assigned, it hides any items
        /// added through AddExenta.
        /// </summary>
        private List<IDetalleExentaTypeCom_V1_0> _exentaList;
        private IDetalleExentaTypeCom_V1_0[] _exentaField;

        private List<IDetalleNoExentaTypeCom_V1_0> _noExentaList;
        private IDetalleNoExentaTypeCom_V1_0[] _noExentaField;
        
        public IDetalleExentaTypeCom_V1_0[] Exenta
        {
            get
            {
                // An empty assigned array is still returned, because only null falls through to
                // the list.
                if (this._exentaField != null)
                    return this._exentaField;
                if (this._exentaList != null && this._exentaList.Count > 0)
                    return this._exentaList.ToArray();
                else
                    return this._exentaField;
            }
            set
            {
                this._exentaField = value;
            }
        }

        public IDetalleNoExentaTypeCom_V1_0[] NoExenta
        {
            get
            {
                if (this._noExentaField != null)
                    return this._noExentaField;
                if (this._noExentaList != null && this._noExentaList.Count > 0)
                    return this._noExentaList.ToArray();
                else
                    return this._noExentaField;
            }
            set
            {
                this._noExentaField = value;
            }
        }

        public void AddExenta(IDetalleExentaTypeCom_V1_0 detalleExentaTypeCom)
        {
            try
            {
                if (this._exentaList == null)
                    this._exentaList = new List<IDetalleExentaTypeCom_V1_0>();
                if (this._exentaList != null)
                    this._exentaList.Add(detalleExentaTypeCom);
            }
            catch (Exception ex)
            {
                // AddExenta and AddNoExenta use the same message text. The new exception keeps
                // only the original message, not the original exception.
                throw new System.Exception("Error al añadir un destinatario a la lista. " + ex.Message);
            }
        }

        public void AddNoExenta(IDetalleNoExentaTypeCom_V1_0 detalleNoExentaTypeCom)
        {
            try
            {
                if (this._noExentaList == null)
                    this._noExentaList = new List<IDetalleNoExentaTypeCom_V1_0>();
                if (this._noExentaList != null)
                    this._noExentaList.Add(detalleNoExentaTypeCom);
            }
            catch (Exception ex)
            {
                throw new System.Exception("Error al añadir un destinatario a la lista. " + ex.Message);
            }
        }
        public void Dispose()
        {
            try
            {
                if (this._exentaList != null)
                {
                    this._exentaList.Clear();
                    this._exentaList = null;
                }
                if (this._exentaField != null)
                {
                    this._exentaField = null;
                }
                // Each entry is cast to the concrete DetalleNoExentaTypeCom. An entry of another
                // implementing type, or a null entry, throws. The empty catch then ends Dispose at
                // that point, leaving the remaining entries and stores as they were.
                if (this._noExentaList != null)
                {
                    foreach (IDetalleNoExentaTypeCom_V1_0 noExenta in this._noExentaList)
                    {
                        ((DetalleNoExentaTypeCom)noExenta).Dispose();
                    }
                    this._noExentaList.Clear();
                    this._noExentaList = null;
                }
                // An entry present in both the list and the assigned array is disposed twice.
                // DetalleNoExentaTypeCom.Dispose only nulls its fields, so the second call does
                // nothing further.
                if (this._noExentaField != null)
                {
                    foreach (IDetalleNoExentaTypeCom_V1_0 noExenta in this._noExentaField)
                    {
                        ((DetalleNoExentaTypeCom)noExenta).Dispose();
                    }
                    this._noExentaField = null;
                }
            }
            catch (Exception ex)
            { }
        }

    }
}
