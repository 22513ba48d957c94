/*
 * Groups expenses without an invoice under one header for COM clients. Expenses are assigned as an
 * array through Gastos or appended with AddGastos; the getter prefers the array, then a copy of
 * the list, then null. Dispose drops both stores and the header reference without disposing any
 * expense object or the header.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using CallaBex.Batuz.Interfaces140.Entities.ComModel.Invoice;
using CallaBex.Batuz.Interfaces140.Entities.ComModel.Common;

namespace CallaBex.Batuz.Entities.ComModel._140.Invoice
{
    [ClassInterface(ClassInterfaceType.None)]
    [ProgId("CallaBex_Batuz_140_Invoice.Gastos_SinfacturaCom")]
    [Guid("0004F126-3330-47D5-830F-9EAC9565AE38")]
    [ComSourceInterfaces(typeof(IGastos_SinfacturaCom))]
    [ComVisible(true)]
    public class Gastos_SinfacturaCom : IGastos_SinfacturaCom
    {
        private List<IGastoSinFacturaCom> _gastosList;
        private IGastoSinFacturaCom[] _gastosField;

        public ICabeceraCom Cabecera { get; set; }

        public IGastoSinFacturaCom[] Gastos
        {
            get
            {
                // A non-null assigned array is returned as is, even if the list also holds items.
                if (_gastosField != null) { return _gastosField; }

                // With the list empty or never created the getter returns null, not an empty
                // array; every non-empty read is a fresh copy.
                if (_gastosList != null && _gastosList.Count > 0) { return _gastosList.ToArray(); }
                else { return null; }
            }
            set { _gastosField = value; }
        }

        public void AddGastos(IGastoSinFacturaCom GastosCom)
        {
            try
            {
                if (_gastosList == null) { _gastosList = new List<IGastoSinFacturaCom>(); }
                if (_gastosList != null) { _gastosList.Add(GastosCom); }
            }
            catch (Exception ex)
            {
                // Any failure becomes a plain Exception carrying the Spanish prefix and the inner
                // message.
                throw new Exception("Error al añadir un Gasto a la lista. " + ex.Message);
            }
        }

        public void Dispose()
        {
            // Exceptions inside this block are caught and discarded.
            try
            {
                if (_gastosList != null)
                {
                    _gastosList.Clear();
                    _gastosList = null;
                }

                if (_gastosField != null) { _gastosField = null; }

                if (Cabecera != null) { Cabecera = null; }
            }
            catch (Exception ex) { }
        }
    }
}
