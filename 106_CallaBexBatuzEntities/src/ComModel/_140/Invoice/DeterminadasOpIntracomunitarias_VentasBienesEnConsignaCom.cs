/*
 * Collects consignment-sale intra-community operations for COM clients, with one shared header and
 * a set of sale records. Records arrive as an assigned array or through AddVentasEnConsigna into a
 * private list. The VentasEnConsigna getter returns the array if set, else a new copy of a
 * non-empty list, else null. Dispose disposes every record in both collections through the
 * interface and then drops the header reference.
 */
using CallaBex.Batuz.Interfaces140.Entities.ComModel.Common;
using System;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using System.Linq;
using CallaBex.Batuz.Interfaces140.Entities.ComModel.Invoice;

namespace CallaBex.Batuz.Entities.ComModel._140.Invoice
{
    [GuidAttribute("39740E11-D541-4658-AD3F-C1415E3B57A8")]
    [ClassInterface(ClassInterfaceType.None)]
    [ProgId("CallaBex_Batuz_140_Invoice.DeterminadasOpIntracomunitarias_VentasBienesEnConsignaCom")]
    [ComSourceInterfaces(typeof(IDeterminadasOpIntracomunitarias_VentasBienesEnConsignaCom))]
    [ComVisible(true)]
    public class DeterminadasOpIntracomunitarias_VentasBienesEnConsignaCom : IDeterminadasOpIntracomunitarias_VentasBienesEnConsignaCom
    {

        //ListasConsignatario
        private List<IVentaBienEnConsignaPFCom> _ventasEnConsignaList;

        public ICabeceraCom Cabecera { get; set; }

        /// <summary>
        /// While this array is non-null, records added through AddVentasEnConsigna stay stored but
        /// are not returned by the getter.
        /// </summary>
        private IVentaBienEnConsignaPFCom[] _ventasEnConsignaField;

        public IVentaBienEnConsignaPFCom[] VentasEnConsigna
        {
            get
            {
                if (this._ventasEnConsignaField != null)
                {
                    return this._ventasEnConsignaField;
                }
                else if (_ventasEnConsignaList != null && _ventasEnConsignaList.Count > 0)
                {
                    // Each read allocates a new array, so edits to it are not kept.
                    return this._ventasEnConsignaList.ToArray();
                }
                else
                {
                    return this._ventasEnConsignaField;
                }
            }
            set
            {
                this._ventasEnConsignaField = value;
            }
        }

        # region "Métodos"

        /// <summary>
        /// Método para añadir un VentasEnConsigna a la lista.
        /// </summary>
        /// <param name="VentasEnConsignaCom"></param>
        public void AddVentasEnConsigna(IVentaBienEnConsignaPFCom VentasEnConsignaCom)
        {
            // Creates the list on first use and appends the record unchecked, nulls included.
            // Errors are rethrown with only their message prefixed.
            try
            {
                // Si no existe la lista la creo.
                if (this._ventasEnConsignaList == null)
                {
                    this._ventasEnConsignaList = new List<IVentaBienEnConsignaPFCom>();
                }
                // Si está instanciada, añado el elemento a la lista.
                if (this._ventasEnConsignaList != null)
                {
                    this._ventasEnConsignaList.Add(VentasEnConsignaCom);
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Error al añadir un VentasEnConsigna a la lista. " + ex.Message);
            }
        }

        public void Dispose()
        {
            try
            {
                if (_ventasEnConsignaList != null)
                {
                    foreach (var item in _ventasEnConsignaList)
                    {
                        // A null record added earlier makes this call throw. The catch then ends
                        // Dispose early, leaving later records, the array and Cabecera untouched.
                        item.Dispose();
                    }
                    _ventasEnConsignaList.Clear();
                    _ventasEnConsignaList = null;
                }
                if (_ventasEnConsignaField != null)
                {
                    foreach (var item in _ventasEnConsignaField)
                    {
                        item.Dispose();
                    }
                    _ventasEnConsignaField = null;
                }
                if (Cabecera != null)
                {
                    // The header is only dereferenced, not disposed.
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
