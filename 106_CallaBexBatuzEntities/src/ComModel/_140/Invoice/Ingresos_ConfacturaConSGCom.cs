/*
 * Groups coded income entries under one header for COM clients. Entries are assigned as an array
 * through Ingresos or appended with AddIngresos; the getter prefers the array, then a copy of the
 * list, then null. Dispose disposes the header, then every entry from the added list and then from
 * the assigned array. It has no catch, so an exception from any child's Dispose stops the sequence
 * and leaves the later fields set.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using CallaBex.Batuz.Interfaces140.Entities.ComModel.Invoice;
using CallaBex.Batuz.Interfaces140.Entities.ComModel.Common;
using CallaBex.Batuz.Interfaces.Entities;
namespace CallaBex.Batuz.Entities.ComModel._140.Invoice
{
    [ClassInterface(ClassInterfaceType.None)]
    [ProgId("CallaBex_Batuz_140_Invoice.Ingresos_ConfacturaConSGCom")]
    [Guid("A945BB3F-DA6F-4E23-8E55-6396243B8C0B")]
    [ComSourceInterfaces(typeof(IIngresos_ConfacturaConSGCom))]
    [ComVisible(true)]
    public class Ingresos_ConfacturaConSGCom : IIngresos_ConfacturaConSGCom
    {
        private List<IIngresoConSGCodificadoCom> _IngresosList;
        private IIngresoConSGCodificadoCom[] _IngresosField;

        public ICabeceraCom Cabecera { get; set; }

        public IIngresoConSGCodificadoCom[] Ingresos
        {
            get
            {
                // Example: after AddIngresos(a), assigning new[] { b } makes the getter return
                // {b}; a stays in the list and is still disposed.
                if (_IngresosField != null) { return _IngresosField; }

                // An empty or never-created list gives null; a non-empty one is copied on every
                // read.
                if (_IngresosList != null && _IngresosList.Count > 0) { return _IngresosList.ToArray(); }
                else { return null; }
            }
            set { _IngresosField = value; }
        }

        public void AddIngresos(IIngresoConSGCodificadoCom IngresosCom)
        {
            try
            {
                if (_IngresosList == null) { _IngresosList = new List<IIngresoConSGCodificadoCom>(); }
                if (_IngresosList != null) { _IngresosList.Add(IngresosCom); }
            }
            catch (Exception ex)
            {
                // Only the inner message survives, after the Spanish prefix, in the rethrown plain
                // Exception.
                throw new Exception("Error al añadir un Ingreso a la lista. " + ex.Message);
            }
        }

        public void Dispose()
        {
            if (Cabecera != null)
            {
                // The header is disposed before it is unlinked; the other header-holding classes
                // here only unlink it.
                Cabecera.Dispose();
                Cabecera = null;
            }

            if (_IngresosList != null)
            {
                // Each entry added through AddIngresos is disposed before the list is emptied and
                // dropped.
                foreach (IIngresoConSGCodificadoCom IngresosCom in _IngresosList) { IngresosCom.Dispose(); }
                _IngresosList.Clear();
                _IngresosList = null;
            }

            if (_IngresosField != null)
            {
                // Entries in an assigned array are disposed too, then the array reference is
                // dropped.
                foreach (IIngresoConSGCodificadoCom IngresosCom in _IngresosField) { IngresosCom.Dispose(); }
                _IngresosField = null;
            }
        }
    }
}
