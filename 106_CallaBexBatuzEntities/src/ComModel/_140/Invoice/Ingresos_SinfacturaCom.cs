/*
 * Models a collection of IngresoSinFacturaCom entries under one Cabecera for COM clients. Each
 * entry points to a Pagador document and to a DetalleRentaIngresosSinFacturaCom holding its income
 * detail. Entries reach the collection either as an assigned array or one by one through
 * AddIngresos, and the Ingresos getter prefers the array. Dispose on the container disposes every
 * entry it holds, and each entry in turn only drops its two references.
 */
using CallaBex.Batuz.Interfaces.Entities;
using System;
using System.Collections.Generic;

namespace CallaBex.Batuz.Entities.ComModel._140.Invoice
{
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.Guid("7A1442F2-BC0F-485D-97C0-A48A4890B20C")]
    [System.Runtime.InteropServices.ProgId("CallaBex_Batuz_140_Invoice.Ingresos_SinfacturaCom")]
    [System.Runtime.InteropServices.ComSourceInterfaces(typeof(CallaBex.Batuz.Interfaces140.Entities.ComModel.Invoice.IIngresos_SinfacturaCom))]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class Ingresos_SinfacturaCom : Interfaces140.Entities.ComModel.Invoice.IIngresos_SinfacturaCom
    {
        /// <summary>
        /// Entries added through AddIngresos; null until the first call.
        /// </summary>
        private List<Interfaces140.Entities.ComModel.Invoice.IIngresoSinFacturaCom> _ingresosList;

        public Interfaces140.Entities.ComModel.Common.ICabeceraCom Cabecera { get; set; }

        public Interfaces140.Entities.ComModel.Invoice.IIngresoSinFacturaCom[] Ingresos
        {
            get
            {
                // An assigned array takes precedence over added entries, even when that array is
                // empty.
                if (this._ingresosField != null)
                {
                    return this._ingresosField;
                }

                if (this._ingresosList != null && this._ingresosList.Count > 0)
                {
                    // Copied on each read, so every call returns a new array.
                    return this._ingresosList.ToArray();
                }

                // Null here means nothing was assigned or added.
                return this._ingresosField;
            }
            set
            {
                this._ingresosField = value;
            }
        }

        private Interfaces140.Entities.ComModel.Invoice.IIngresoSinFacturaCom[] _ingresosField;

        /// <summary>
        /// The entry is appended as given. A null entry is accepted here, but Dispose later reaches
        /// it as a NullReferenceException that its catch absorbs, which skips the remaining
        /// cleanup.
        /// </summary>
        public void AddIngresos(Interfaces140.Entities.ComModel.Invoice.IIngresoSinFacturaCom IngresosCom)
        {
            try
            {
                if (this._ingresosList == null)
                {
                    this._ingresosList = new List<Interfaces140.Entities.ComModel.Invoice.IIngresoSinFacturaCom>();
                }

                this._ingresosList?.Add(IngresosCom);
            }
            catch (Exception ex)
            {
                // The new exception keeps only the inner message text.
                throw new Exception($"Error al añadir un Ingreso a la lista. {ex.Message}");
            }
        }

        public void Dispose()
        {
            try
            {
                if (this._ingresosList != null)
                {
                    // Entries are disposed before the list is emptied, so each one drops its
                    // Pagador and Renta references.
                    foreach (Interfaces140.Entities.ComModel.Invoice.IIngresoSinFacturaCom IngresosClass in this._ingresosList)
                    {
                        IngresosClass.Dispose();
                    }

                    this._ingresosList.Clear();
                    this._ingresosList = null;
                }

                if (this._ingresosField != null)
                {
                    // Entries of an assigned array are disposed too. An entry present in both the
                    // list and the array gets Dispose twice, which for IngresoSinFacturaCom only
                    // repeats the null assignments.
                    foreach (Interfaces140.Entities.ComModel.Invoice.IIngresoSinFacturaCom IngresosClass in this._ingresosField)
                    {
                        IngresosClass.Dispose();
                    }

                    this._ingresosField = null;
                }

                // Cabecera is only dropped, not disposed.
                if (this.Cabecera != null)
                {
                    this.Cabecera = null;
                }
            }
            catch (Exception)
            {
            }
        }
    }

    /// <summary>
    /// A single income entry. FechaOperacion is stored exactly as given, with no date parsing here.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.Guid("03A861E1-A35C-4ADA-B10A-7F0FAD1B1CD3")]
    [System.Runtime.InteropServices.ProgId("CallaBex_Batuz_140_Invoice.IngresoSinFacturaCom")]
    [System.Runtime.InteropServices.ComSourceInterfaces(typeof(CallaBex.Batuz.Interfaces140.Entities.ComModel.Invoice.IIngresoSinFacturaCom))]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class IngresoSinFacturaCom : Interfaces140.Entities.ComModel.Invoice.IIngresoSinFacturaCom
    {
        public TipoIngresoEnum TipoIngreso { get; set; }

        public string DescripcionIngreso { get; set; }

        public Interfaces140.Entities.ComModel.Common.IDocumentoPersonaCom Pagador { get; set; }

        public string FechaOperacion { get; set; }

        public Interfaces140.Entities.ComModel.Invoice.IDetalleRentaIngresosSinFacturaCom Renta { get; set; }

        /// <summary>
        /// This Dispose has no try/catch, unlike the container's, and only clears the two object
        /// references without disposing the objects they point to.
        /// </summary>
        public void Dispose()
        {
            if (this.Pagador != null)
            {
                this.Pagador = null;
            }

            if (this.Renta != null)
            {
                this.Renta = null;
            }
        }
    }

    /// <summary>
    /// Income detail of an entry. ImporteIngresoIRPF and RetencionSoportada are plain
    /// auto-properties, unlike the amount properties of the other classes in this namespace, so any
    /// comma is kept as typed.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.Guid("6DE8FC34-1F97-4E5A-B2E3-E22B30F2F99A")]
    [System.Runtime.InteropServices.ProgId("CallaBex_Batuz_140_Invoice.DetalleRentaIngresosSinFacturaCom")]
    [System.Runtime.InteropServices.ComSourceInterfaces(typeof(CallaBex.Batuz.Interfaces140.Entities.ComModel.Invoice.IDetalleRentaIngresosSinFacturaCom))]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class DetalleRentaIngresosSinFacturaCom : Interfaces140.Entities.ComModel.Invoice.IDetalleRentaIngresosSinFacturaCom
    {
        public string Epigrafe { get; set; }

        public int Linea { get; set; }

        public string ImporteIngresoIRPF { get; set; }

        public SiNoEnum CriterioCobrosYPagos { get; set; }

        /// <summary>
        /// Defaults to false and is independent of CriterioCobrosYPagos; setting one leaves the
        /// other unchanged.
        /// </summary>
        public bool CriterioCobrosYPagosSpecified { get; set; }

        public string RetencionSoportada { get; set; }
    }
}
