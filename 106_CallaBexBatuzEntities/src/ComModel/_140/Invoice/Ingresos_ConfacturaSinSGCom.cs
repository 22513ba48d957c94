/*
 * Groups income entries that each carry an invoice, under one header, for COM clients. Entries are
 * assigned as an array via Ingresos or appended with AddIngresos; the getter returns the array if
 * set, else a copy of the list, else null. Dispose disposes every entry in both stores and then
 * unlinks the header without disposing it, inside a catch that discards errors.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using CallaBex.Batuz.Interfaces140.Entities.ComModel.Invoice;
using CallaBex.Batuz.Interfaces140.Entities.ComModel.Common;


namespace CallaBex.Batuz.Entities.ComModel._140.Invoice
{
    [ClassInterface(ClassInterfaceType.None)]
    [ProgId("CallaBex_Batuz_140_Invoice.Ingresos_ConfacturaSinSGCom")]
    [Guid("552532F2-690A-4B4C-95DE-9079D3BFA9D5")]
    [ComSourceInterfaces(typeof(IIngresos_ConfacturaSinSGCom))]
    [ComVisible(true)]
    public class Ingresos_ConfacturaSinSGCom : IIngresos_ConfacturaSinSGCom
    {
        private List<IIngresoSinSGCom> _ingresosList;
        private IIngresoSinSGCom[] _ingresosField;

        public ICabeceraCom Cabecera { get; set; }

        public IIngresoSinSGCom[] Ingresos
        {
            get
            {
                // A non-null assigned array hides the added list entirely.
                if (_ingresosField != null)
                {
                    return _ingresosField;
                }
                else if(_ingresosList != null && _ingresosList.Count > 0)
                {
                    // Every read copies the list, so two reads return distinct arrays.
                    return _ingresosList.ToArray();
                }
                else
                {
                    // Here _ingresosField is null, so this branch returns null for an empty or
                    // missing list.
                    return _ingresosField;
                }
            }
            set { _ingresosField = value; }
        }

        public void AddIngresos(IIngresoSinSGCom IngresosCom)
        {
            try
            {
                // The list is created on the first add and again after Dispose has nulled it; null
                // items are accepted.
                if (_ingresosList == null) { _ingresosList = new List<IIngresoSinSGCom>(); }
                if (_ingresosList != null) { _ingresosList.Add(IngresosCom); }
            }
            catch (Exception ex)
            {
                // Failures are rethrown as a plain Exception with the Spanish prefix and the inner
                // message.
                throw new Exception("Error al añadir un Ingreso a la lista. " + ex.Message);
            }
        }

        public void Dispose()
        {
            try
            {
                // Both stores are walked because entries may have arrived through the setter,
                // through AddIngresos, or both.
                if (_ingresosList != null)
                {
                    foreach (IIngresoSinSGCom IngresosCom in _ingresosList) { IngresosCom.Dispose(); }
                    _ingresosList.Clear();
                    _ingresosList = null;
                }

                if (_ingresosField != null)
                {
                    foreach (IIngresoSinSGCom IngresosCom in _ingresosField){ IngresosCom.Dispose(); }
                    _ingresosField = null;
                }
                // Cabecera is only unlinked, unlike Ingresos_ConfacturaConSGCom, which disposes
                // its header first.
                if (Cabecera != null) { Cabecera = null; }
            }
            catch (Exception ex){}
        }
    }
}
