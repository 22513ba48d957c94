/*
 * Holds COM-visible items with a header reference, built either from an assigned array or through
 * repeated Add calls. The getter prefers the assigned array and otherwise returns a fresh copy of
 * the added items. Dispose calls Dispose on every item in both stores and then releases the list,
 * the array and the header.
 */
using System;
using System.Collections.Generic;
using CallaBex.Batuz.Entities.ComModel._140.Common;
using CallaBex.Batuz.Entities.XSDGenerated._140.Annulation.V1_0_0;
using CallaBex.Batuz.Interfaces140.Entities.ComModel.Common;
using System.Runtime.InteropServices;
using CallaBex.Batuz.Interfaces140.Entities.ComModel.Annulation;

namespace CallaBex.Batuz.Entities.ComModel._140.Annulation
{
    [Guid("77888C40-667D-4794-A910-F4C7AE936320")]
    [ComVisible(true)]
    [ProgId("CallaBex_Batuz_140_Annulation.ProvisionesYSuplidos_AnulCom")]
    [ComSourceInterfaces(typeof(IProvisionesYSuplidos_AnulCom))]
    [ClassInterface(ClassInterfaceType.None)]
    public class ProvisionesYSuplidos_AnulCom : IProvisionesYSuplidos_AnulCom
    {
        public ICabeceraCom Cabecera { get; set; }

        /// <summary>
        /// Allocated by the first Add call; the setter never changes it.
        /// </summary>
        private List<IAnulacionProvisionFondoSuplido> _fondosSuplidosList;
        /// <summary>
        /// When non-null, this assigned array is what the getter returns, hiding any added items.
        /// </summary>
        private IAnulacionProvisionFondoSuplido[] _fondosSuplidosField;

        public IAnulacionProvisionFondoSuplido[] FondosSuplidos
        {
            get
            {
                if (_fondosSuplidosField != null)
                {
                    return _fondosSuplidosField;
                }
                else if (_fondosSuplidosList != null && _fondosSuplidosList.Count > 0)
                {
                    // A new array per read; for example, two adds give a two-element copy
                    // unaffected by later adds.
                    return _fondosSuplidosList.ToArray();
                }
                // Null results whenever neither an array was assigned nor an item added.
                return _fondosSuplidosField;
            }
            set { _fondosSuplidosField = value; }
        }

        public void AddProvisionFondoSuplido(IAnulacionProvisionFondoSuplido FondosSuplidosCom)
        {
            try
            {
                if (_fondosSuplidosList == null)
                {
                    _fondosSuplidosList = new List<IAnulacionProvisionFondoSuplido>();
                }
                if (_fondosSuplidosList != null)
                    _fondosSuplidosList.Add(FondosSuplidosCom);
            }
            catch (Exception ex)
            {
                // Rethrows a plain Exception carrying the inner message text only.
                throw new Exception("Error al añadir un VentasEnConsigna a la lista. " + ex.Message);
            }
        }

        /// <summary>
        /// Metodo para liberar los recursos
        /// </summary>
        public void Dispose()
        {
            try
            {
                if (this._fondosSuplidosList != null)
                {
                    foreach (IAnulacionProvisionFondoSuplido item in this._fondosSuplidosList)
                    {
                        // A null item throws here; the empty catch then skips the array and header
                        // steps.
                        item.Dispose();
                    }
                    this._fondosSuplidosList.Clear();
                    this._fondosSuplidosList = null;
                }
                if (this._fondosSuplidosField != null)
                {
                    foreach (IAnulacionProvisionFondoSuplido item in this._fondosSuplidosField)
                    {
                        item.Dispose();
                    }
                    this._fondosSuplidosField = null;
                }
                // The header is released, not disposed.
                if (this.Cabecera != null)
                    this.Cabecera = null;
            }
            catch (Exception)
            {
            }
        }
    }
}
