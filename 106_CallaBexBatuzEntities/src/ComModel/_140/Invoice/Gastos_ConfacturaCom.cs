/*
 * Groups received expense invoices under one shared header for COM clients. Invoices reach Gastos
 * through an assigned array or through AddGastos into a private list. The getter returns the array
 * when set, else a new copy of a non-empty list, else null. Dispose calls Dispose on every invoice
 * in both collections and then drops the header reference.
 */
using CallaBex.Batuz.Interfaces140.Entities.ComModel.Common;
using CallaBex.Batuz.Interfaces140.Entities.ComModel.Invoice;
using System;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using System.Linq;

namespace CallaBex.Batuz.Entities.ComModel._140.Invoice
{
    [GuidAttribute("891EDB8B-FAEE-4817-8834-0591DCC9B69D")]
    [ClassInterface(ClassInterfaceType.None)]
    [ProgId("CallaBex_Batuz_140_Invoice.Gastos_ConfacturaCom")]
    [ComSourceInterfaces(typeof(IGastos_ConfacturaCom))]
    [ComVisible(true)]
    public class Gastos_ConfacturaCom : IGastos_ConfacturaCom
    {

        //ListaGastos
        private List<IGastoConFacturaCom> _gastosList;

        public ICabeceraCom Cabecera { get; set; }

        /// <summary>
        /// A non-null array here wins over the list, so invoices added with AddGastos are not
        /// returned until this is set back to null.
        /// </summary>
        private IGastoConFacturaCom[] _gastosField;

        public IGastoConFacturaCom[] Gastos
        {
            get
            {
                if (this._gastosField != null)
                {
                    return this._gastosField;
                }
                else if (_gastosList != null && _gastosList.Count > 0)
                {
                    // Each read returns a new array built from the list.
                    return this._gastosList.ToArray();
                }
                else
                {
                    return this._gastosField;
                }
            }
            set
            {
                this._gastosField = value;
            }
        }

        # region "Métodos"

        /// <summary>
        /// Método para añadir un Gasto a la lista.
        /// </summary>
        /// <param name="GastosCom"></param>
        public void AddGastos(IGastoConFacturaCom GastosCom)
        {
            // Creates the list on first use and appends the invoice unchecked. Errors are rethrown
            // as a plain Exception with only the original message.
            try
            {
                // Si no existe la lista la creo.
                if (this._gastosList == null)
                {
                    this._gastosList = new List<IGastoConFacturaCom>();
                }
                // Si está instanciada, añado el elemento a la lista.
                if (this._gastosList != null)
                {
                    this._gastosList.Add(GastosCom);
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Error al añadir un Gasto a la lista. " + ex.Message);
            }
        }

        public void Dispose()
        {
            try
            {
                if (_gastosList != null)
                {
                    foreach (var item in _gastosList)
                    {
                        // When the item is a GastoConFacturaCom, this disposes its detail lines
                        // and drops its own references. A null entry throws here, and the catch
                        // ends Dispose early, skipping the rest and Cabecera.
                        item.Dispose();
                    }
                    _gastosList.Clear();
                    _gastosList = null;
                }
                if (_gastosField != null)
                {
                    foreach (var item in _gastosField)
                    {
                        item.Dispose();
                    }
                    _gastosField = null;
                }
                if (Cabecera != null)
                {
                    Cabecera = null;
                }

            }
            catch (Exception)
            {
                // No hacer nada.
            }
        }

        #endregion
    }
}
