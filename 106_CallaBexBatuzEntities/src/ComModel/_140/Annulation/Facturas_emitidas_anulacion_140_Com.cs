/*
 * Defines the COM-visible objects a COM client fills in to describe annulment records, grouped
 * into six containers for expenses with and without invoice, income with invoice with and without
 * SG, income without invoice, and business-premises leases. Each container holds a Cabecera and an
 * array of annulment items. The array can be assigned in one go through the property setter or
 * built one item at a time through the container's Add method into a private list. The getter
 * prefers the assigned array and otherwise hands back a fresh array copied from the list. Item
 * classes wrap an identifier object, identifier classes hold plain strings, enums and integers,
 * and the Dispose methods mainly drop references so the object graph can be released.
 */
using CallaBex.Batuz.Interfaces.Entities;
using CallaBex.Batuz.Interfaces140.Entities.ComModel.Annulation;
using CallaBex.Batuz.Interfaces140.Entities.ComModel.Common;
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace CallaBex.Batuz.Entities.ComModel._140.Annulation
{
    [ComSourceInterfaces(typeof(CallaBex.Batuz.Interfaces140.Entities.ComModel.Annulation.IGastos_Confactura_AnulCom)), Guid("1ED2E694-D4AE-45D1-8748-3836AA65B5BF"), ProgId("CallaBex_Batuz_140_Annulation.Gastos_Confactura_AnulCom"), ClassInterface(ClassInterfaceType.None), ComVisible(true)]
    public class Gastos_Confactura_AnulCom : IGastos_Confactura_AnulCom
    {
        /// <summary>
        /// Lazily created by AddGastos and filled one item per call; it is only read by the getter
        /// when _gastosField is null.
        /// </summary>
        private List<IAnulacionGastoConFacturaCom> _gastosList;

        /// <summary>
        /// Holds whatever array was assigned through the Gastos setter; while it is non-null it
        /// hides every item added through AddGastos.
        /// </summary>
        private IAnulacionGastoConFacturaCom[] _gastosField;

        /// <summary>
        /// Dispose only drops this reference and does not call Dispose on the header, unlike the
        /// income containers further down.
        /// </summary>
        public ICabeceraCom Cabecera { get; set; }
        public IAnulacionGastoConFacturaCom[] Gastos
        {
            // With no array assigned and two AddGastos calls, the getter returns a new two-element
            // array copied from the list, so writing into that array does not change the list;
            // with an assigned one-element array it returns that array and ignores the list; with
            // neither, or an empty list, it returns null.
            get
            {
                if (this._gastosField != null)
                    return this._gastosField;
                if (this._gastosList != null && this._gastosList.Count > 0)
                    return this._gastosList.ToArray();
                return this._gastosField;
            }
            set
            {
                // The reference is stored as given, without copying; assigning null makes the
                // getter fall back to the items added through AddGastos.
                this._gastosField = value;
            }
        }
        /// <summary>
        /// Appends one item to the private list, creating the list on first use; a null argument is
        /// stored as is, because List.Add accepts null.
        /// </summary>
        public void AddGastos(IAnulacionGastoConFacturaCom GastosCom)
        {
            try
            {
                if (this._gastosList == null)
                {
                    this._gastosList = new List<IAnulacionGastoConFacturaCom>();
                }
                if (_gastosList != null)
                {
                    this._gastosList.Add(GastosCom);
                }
            }
            catch (Exception ex)
            {
                // Only the inner exception's message text is carried into the new exception; the
                // inner exception object and its stack trace are not attached.
                throw new Exception("Error al añadir un Gastos a la lista. " + ex.Message);
            }
        }


        /// <summary>
        /// Disposes every item in the list and then every item in the assigned array, so an item
        /// present in both is disposed twice; afterwards both collections and the header reference
        /// are null.
        /// </summary>
        public void Dispose()
        {
            // The empty catch swallows any exception, so a failing item Dispose ends the cleanup
            // at that point without the caller ever seeing an error.
            try
            {
                if (this._gastosList != null)
                {
                    foreach (IAnulacionGastoConFacturaCom oGastos in _gastosList)
                    {
                        oGastos.Dispose();
                    }
                    // The list is emptied before the reference is dropped, so anyone still holding
                    // the same list instance also sees it empty.
                    this._gastosList.Clear();
                    this._gastosList = null;
                }

                if (this._gastosField != null)
                {
                    foreach (IAnulacionGastoConFacturaCom oGastos in _gastosField)
                    {
                        oGastos.Dispose();
                    }
                    this._gastosField = null;
                }

                if (this.Cabecera != null)
                {
                    this.Cabecera = null;
                }
            }
            catch (Exception)
            {
                ;
            }
        }

    }

    /// <summary>
    /// One expense annulment entry; it carries nothing but the identifier of the invoiced expense
    /// being annulled.
    /// </summary>
    [ComSourceInterfaces(typeof(CallaBex.Batuz.Interfaces140.Entities.ComModel.Annulation.IAnulacionGastoConFacturaCom)), Guid("3A0B6400-DC9B-41E1-B219-79BC1FC7F532"), ProgId("CallaBex_Batuz_140_Annulation.AnulacionGastoConFacturaCom"), ClassInterface(ClassInterfaceType.None), ComVisible(true)]
    public class AnulacionGastoConFacturaCom : IAnulacionGastoConFacturaCom
    {
        public IIDFacturaConEmisorCom IDGasto { get; set; }
        /// <summary>
        /// Only drops the IDGasto reference; the identifier's own Dispose is not called from here.
        /// </summary>
        public void Dispose()
        {
            if (this.IDGasto != null)
            {
                this.IDGasto = null;
            }
        }
    }


    /// <summary>
    /// Identifies an invoice by series, number, issue date and issuer document; the date is kept as
    /// a plain string and no format is checked in this class.
    /// </summary>
    [ComSourceInterfaces(typeof(CallaBex.Batuz.Interfaces140.Entities.ComModel.Annulation.IIDFacturaConEmisorCom)), Guid("26F1BCDE-B386-4F95-A060-67691B16FF11"), ProgId("CallaBex_Batuz_140_Annulation.IDFacturaConEmisorCom"), ClassInterface(ClassInterfaceType.None), ComVisible(true)]
    public class IDFacturaConEmisorCom : IIDFacturaConEmisorCom
    {
        public string SerieFactura { get; set; }
        public string NumFactura { get; set; }
        public string FechaExpedicionFactura { get; set; }
        public IDocumentoCom EmisorFacturaRecibida { get; set; }
        /// <summary>
        /// Drops the issuer document reference only; the three string fields keep their values
        /// after Dispose.
        /// </summary>
        public void Dispose()
        {
            if (this.EmisorFacturaRecibida != null)
            {
                this.EmisorFacturaRecibida = null;
            }
        }
    }

    /// <summary>
    /// Same storage scheme as the invoiced-expense container, typed for expense entries without
    /// invoice.
    /// </summary>
    [ComSourceInterfaces(typeof(CallaBex.Batuz.Interfaces140.Entities.ComModel.Annulation.IGastos_Sinfactura_AnulCom)), Guid("7DE2B638-666B-4C12-AC33-EA7B8607D209"), ProgId("CallaBex_Batuz_140_Annulation.Gastos_Sinfactura_AnulCom"), ClassInterface(ClassInterfaceType.None), ComVisible(true)]
    public class Gastos_Sinfactura_AnulCom : IGastos_Sinfactura_AnulCom
    {
        private List<IAnulacionGastoSinFacturaCom> _gastosList;

        private IAnulacionGastoSinFacturaCom[] _gastosField;

        public ICabeceraCom Cabecera { get; set; }
        /// <summary>
        /// Assigned array first, then a new array copied from a non-empty list, otherwise null.
        /// </summary>
        public IAnulacionGastoSinFacturaCom[] Gastos
        {
            get
            {
                if (this._gastosField != null)
                    return this._gastosField;
                if (this._gastosList != null && this._gastosList.Count > 0)
                    return this._gastosList.ToArray();
                return this._gastosField;
            }
            set
            {
                this._gastosField = value;
            }
        }
        /// <summary>
        /// Lazily creates the list and appends the entry; the wrapping exception keeps only the
        /// original message text.
        /// </summary>
        public void AddGastos(IAnulacionGastoSinFacturaCom GastosCom)
        {
            try
            {
                if (this._gastosList == null)
                {
                    this._gastosList = new List<IAnulacionGastoSinFacturaCom>();
                }
                if (_gastosList != null)
                {
                    this._gastosList.Add(GastosCom);
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Error al añadir un Gastos a la lista. " + ex.Message);
            }
        }


        /// <summary>
        /// Disposes list items and then array items, clears and drops both, and drops the header
        /// without disposing it; any exception is swallowed by the empty catch.
        /// </summary>
        public void Dispose()
        {
            try
            {
                if (this._gastosList != null)
                {
                    foreach (IAnulacionGastoSinFacturaCom oGastos in _gastosList)
                    {
                        oGastos.Dispose();
                    }
                    this._gastosList.Clear();
                    this._gastosList = null;
                }

                if (this._gastosField != null)
                {
                    foreach (IAnulacionGastoSinFacturaCom oGastos in _gastosField)
                    {
                        oGastos.Dispose();
                    }
                    this._gastosField = null;
                }

                if (this.Cabecera != null)
                {
                    this.Cabecera = null;
                }
            }
            catch (Exception)
            {
                ;
            }
        }
    }

    [ComSourceInterfaces(typeof(CallaBex.Batuz.Interfaces140.Entities.ComModel.Annulation.IAnulacionGastoSinFacturaCom)), Guid("42F47058-92FD-4BFD-8230-EAFE15E0D429"), ProgId("CallaBex_Batuz_140_Annulation.AnulacionGastoSinFacturaCom"), ClassInterface(ClassInterfaceType.None), ComVisible(true)]
    public class AnulacionGastoSinFacturaCom : IAnulacionGastoSinFacturaCom
    {
        /// <summary>
        /// The identifier is a date, heading, concept and line number rather than an invoice
        /// reference.
        /// </summary>
        public IIDGastoSinFacturaCom IDGasto { get; set; }
        public void Dispose()
        {
            if (this.IDGasto != null)
            {
                this.IDGasto = null;
            }
        }
    }

    /// <summary>
    /// Plain value holder with no Dispose; Linea defaults to 0 and the strings to null until set.
    /// </summary>
    [ComSourceInterfaces(typeof(CallaBex.Batuz.Interfaces140.Entities.ComModel.Annulation.IIDGastoSinFacturaCom)), Guid("16DF09DB-3EC3-4D1E-B72E-06DDF33AB210"), ProgId("CallaBex_Batuz_140_Annulation.IDGastoSinFacturaCom"), ClassInterface(ClassInterfaceType.None), ComVisible(true)]
    public class IDGastoSinFacturaCom : IIDGastoSinFacturaCom
    {
        public string FechaOperacion { get; set; }
        public string Epigrafe { get; set; }
        public CallaBex.Batuz.Interfaces.Entities.ConceptoEnum Concepto { get; set; }
        public int Linea { get; set; }
    }

    /// <summary>
    /// Container for annulments of invoiced income with SG; each entry carries only a single
    /// string, so there is no nested identifier object.
    /// </summary>
    [ComSourceInterfaces(typeof(CallaBex.Batuz.Interfaces140.Entities.ComModel.Annulation.IIngresos_ConfacturaConSG_AnulCom)), Guid("2DD8183A-8ED7-4FA1-8316-4FC4B92EAC23"), ProgId("CallaBex_Batuz_140_Annulation.Ingresos_ConfacturaConSG_AnulCom"), ClassInterface(ClassInterfaceType.None), ComVisible(true)]
    public class Ingresos_ConfacturaConSG_AnulCom : IIngresos_ConfacturaConSG_AnulCom
    {
        private List<IAnulacionFacturaConSGCom> _ingresosList;

        private IAnulacionFacturaConSGCom[] _ingresosField;

        public ICabeceraCom Cabecera { get; set; }
        /// <summary>
        /// Assigned array takes priority; otherwise a new array copied from a non-empty list is
        /// returned, or null when nothing was added.
        /// </summary>
        public IAnulacionFacturaConSGCom[] Ingresos
        {
            get
            {
                if (this._ingresosField != null)
                    return this._ingresosField;
                if (this._ingresosList != null && this._ingresosList.Count > 0)
                    return this._ingresosList.ToArray();
                return this._ingresosField;
            }
            set
            {
                this._ingresosField = value;
            }
        }
        /// <summary>
        /// Appends to the lazily created list; the wrapping message keeps only the inner
        /// exception's text.
        /// </summary>
        public void AddIngresos(IAnulacionFacturaConSGCom IngresosCom)
        {
            try
            {
                if (this._ingresosList == null)
                {
                    this._ingresosList = new List<IAnulacionFacturaConSGCom>();
                }
                if (_ingresosList != null)
                {
                    this._ingresosList.Add(IngresosCom);
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Error al añadir un Emitida a la lista. " + ex.Message);
            }
        }
        /// <summary>
        /// Unlike the expense containers, this disposes the header before dropping it and has no
        /// try/catch, so an exception from the header's Dispose reaches the caller and leaves the
        /// list and array in place.
        /// </summary>
        public void Dispose()
        {
            if (this.Cabecera != null)
            {
                this.Cabecera.Dispose();
                this.Cabecera = null;
            }

            // The list is emptied and dropped without calling Dispose on its entries.
            if (this._ingresosList != null)
            {
                this._ingresosList.Clear();
                this._ingresosList = null;
            }


            if (this._ingresosField != null)
            {
                this._ingresosField = null;
            }
        }
    }

    /// <summary>
    /// The single string is the entry's whole content; there is no Dispose because the class holds
    /// no object references.
    /// </summary>
    [ComSourceInterfaces(typeof(CallaBex.Batuz.Interfaces140.Entities.ComModel.Annulation.IAnulacionFacturaConSGCom)), Guid("9D9C25C0-A0FB-472D-A5A9-451FF8077E5F"), ProgId("CallaBex_Batuz_140_Annulation.AnulacionFacturaConSGCom"), ClassInterface(ClassInterfaceType.None), ComVisible(true)]
    public class AnulacionFacturaConSGCom : IAnulacionFacturaConSGCom
    {
        public string AnulacionTicketBai { get; set; }
    }


    /// <summary>
    /// Same storage and Dispose behaviour as the SG income container, typed for income entries
    /// without SG.
    /// </summary>
    [ComSourceInterfaces(typeof(CallaBex.Batuz.Interfaces140.Entities.ComModel.Annulation.IIngresos_ConfacturaSinSG_AnulCom)), Guid("5F4F8F98-BDCF-41E0-803F-645D0F12AA2F"), ProgId("CallaBex_Batuz_140_Annulation.Ingresos_ConfacturaSinSG_AnulCom"), ClassInterface(ClassInterfaceType.None), ComVisible(true)]
    public class Ingresos_ConfacturaSinSG_AnulCom : IIngresos_ConfacturaSinSG_AnulCom
    {
        private List<IAnulacionIngresoSinSGTCom> _ingresosList;

        private IAnulacionIngresoSinSGTCom[] _ingresosField;

        public ICabeceraCom Cabecera { get; set; }
        /// <summary>
        /// Assigned array first, then a fresh array copied from a non-empty list, otherwise null.
        /// </summary>
        public IAnulacionIngresoSinSGTCom[] Ingresos
        {
            get
            {
                if (this._ingresosField != null)
                    return this._ingresosField;
                if (this._ingresosList != null && this._ingresosList.Count > 0)
                    return this._ingresosList.ToArray();
                return this._ingresosField;
            }
            set
            {
                this._ingresosField = value;
            }
        }
        /// <summary>
        /// Appends the entry to the lazily created list; a null argument is stored as well.
        /// </summary>
        public void AddIngresos(IAnulacionIngresoSinSGTCom IngresosCom)
        {
            try
            {
                if (this._ingresosList == null)
                {
                    this._ingresosList = new List<IAnulacionIngresoSinSGTCom>();
                }
                if (_ingresosList != null)
                {
                    this._ingresosList.Add(IngresosCom);
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Error al añadir un Emitida a la lista. " + ex.Message);
            }
        }
        /// <summary>
        /// Header is disposed first and exceptions are not caught; entries in the list and array
        /// are dropped without being disposed.
        /// </summary>
        public void Dispose()
        {
            if (this.Cabecera != null)
            {
                this.Cabecera.Dispose();
                this.Cabecera = null;
            }

            if (this._ingresosList != null)
            {
                this._ingresosList.Clear();
                this._ingresosList = null;
            }


            if (this._ingresosField != null)
            {
                this._ingresosField = null;
            }
        }
    }
    /// <summary>
    /// Income annulment entry identified by an invoice identifier object.
    /// </summary>
    [ComSourceInterfaces(typeof(CallaBex.Batuz.Interfaces140.Entities.ComModel.Annulation.IAnulacionIngresoSinSGTCom)), Guid("E4FD2C1F-2854-47E8-9026-2141D7A3BF9A"), ProgId("CallaBex_Batuz_140_Annulation.AnulacionIngresoSinSGTCom"), ClassInterface(ClassInterfaceType.None), ComVisible(true)]
    public class AnulacionIngresoSinSGTCom : IAnulacionIngresoSinSGTCom
    {
        public IIDFacturaCom IDIngreso { get; set; }
        /// <summary>
        /// Drops the identifier reference without calling Dispose on it.
        /// </summary>
        public void Dispose()
        {
            if (this.IDIngreso != null)
            {
                this.IDIngreso = null;
            }
        }
    }

    /// <summary>
    /// Container for income without invoice; entries identify the income by type, date, heading and
    /// line instead of an invoice.
    /// </summary>
    [ComSourceInterfaces(typeof(CallaBex.Batuz.Interfaces140.Entities.ComModel.Annulation.IIngresos_Sinfactura_AnulCom)), Guid("5B25A172-70A5-4D45-91DB-C63CC4379A60"), ProgId("CallaBex_Batuz_140_Annulation.Ingresos_Sinfactura_AnulCom"), ClassInterface(ClassInterfaceType.None), ComVisible(true)]
    public class Ingresos_Sinfactura_AnulCom : IIngresos_Sinfactura_AnulCom
    {
        private List<IAnulacionIngresoSinFacturaCom> _ingresosList;

        private IAnulacionIngresoSinFacturaCom[] _ingresosField;

        public ICabeceraCom Cabecera { get; set; }
        /// <summary>
        /// Assigned array first, then a new array from a non-empty list, otherwise null.
        /// </summary>
        public IAnulacionIngresoSinFacturaCom[] Ingresos
        {
            get
            {
                if (this._ingresosField != null)
                    return this._ingresosField;
                if (this._ingresosList != null && this._ingresosList.Count > 0)
                    return this._ingresosList.ToArray();
                return this._ingresosField;
            }
            set
            {
                this._ingresosField = value;
            }
        }
        /// <summary>
        /// Creates the list on first use and appends the entry; the error text keeps only the inner
        /// exception's message.
        /// </summary>
        public void AddIngresos(IAnulacionIngresoSinFacturaCom IngresosCom)
        {
            try
            {
                if (this._ingresosList == null)
                {
                    this._ingresosList = new List<IAnulacionIngresoSinFacturaCom>();
                }
                if (_ingresosList != null)
                {
                    this._ingresosList.Add(IngresosCom);
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Error al añadir un Ingresos a la lista. " + ex.Message);
            }
        }
        /// <summary>
        /// Disposes and drops the header, then clears the list and drops the array, without
        /// disposing entries and without catching exceptions.
        /// </summary>
        public void Dispose()
        {
            if (this.Cabecera != null)
            {
                this.Cabecera.Dispose();
                this.Cabecera = null;
            }

            if (this._ingresosList != null)
            {
                this._ingresosList.Clear();
                this._ingresosList = null;
            }


            if (this._ingresosField != null)
            {
                this._ingresosField = null;
            }
        }
    }

    /// <summary>
    /// Has no Dispose, so the containers above never call one on these entries.
    /// </summary>
    [ComSourceInterfaces(typeof(CallaBex.Batuz.Interfaces140.Entities.ComModel.Annulation.IAnulacionIngresoSinFacturaCom)), Guid("5332A52F-0EBB-485E-8915-60F21432D60A"), ProgId("CallaBex_Batuz_140_Annulation.AnulacionIngresoSinFacturaCom"), ClassInterface(ClassInterfaceType.None), ComVisible(true)]
    public class AnulacionIngresoSinFacturaCom : IAnulacionIngresoSinFacturaCom
    {
        public IIDIngresoSinFacturaCom IDIngreso { get; set; }
    }

    /// <summary>
    /// Plain value holder; TipoIngreso and Linea keep their default values until set.
    /// </summary>
    [ComSourceInterfaces(typeof(CallaBex.Batuz.Interfaces140.Entities.ComModel.Annulation.IIDIngresoSinFacturaCom)), Guid("511A3327-6623-428E-9066-0B99D8C2BF92"), ProgId("CallaBex_Batuz_140_Annulation.IDIngresoSinFacturaCom"), ClassInterface(ClassInterfaceType.None), ComVisible(true)]
    public class IDIngresoSinFacturaCom : IIDIngresoSinFacturaCom
    {
        public TipoIngresoEnum TipoIngreso { get; set; }
        public string FechaOperacion { get; set; }
        public string Epigrafe { get; set; }
        public int Linea { get; set; }
    }

    /// <summary>
    /// Container for lease annulments; the add method is named AddVariacionesExistencias but fills
    /// the lease list read by ArrendamientosLocalesNegocios.
    /// </summary>
    [ComSourceInterfaces(typeof(CallaBex.Batuz.Interfaces140.Entities.ComModel.Annulation.IOtraInfoTrascTributaria_ArrendamientosLocalesNegocios_AnulCom)), Guid("D6351BE2-BFBF-44D6-AF9A-E31BFAE5EFD0"), ProgId("CallaBex_Batuz_140_Annulation.OtraInfoTrascTributaria_ArrendamientosLocalesNegocios_AnulCom"), ClassInterface(ClassInterfaceType.None), ComVisible(true)]
    public class OtraInfoTrascTributaria_ArrendamientosLocalesNegocios_AnulCom : IOtraInfoTrascTributaria_ArrendamientosLocalesNegocios_AnulCom
    {
        /// <summary>
        /// Lazily created by AddVariacionesExistencias and only read by the getter while the
        /// assigned array is null.
        /// </summary>
        private List<IAnulacionArrendamientoLocalNegocioCom> _arrendamientosLocalesNegociosList;

        private IAnulacionArrendamientoLocalNegocioCom[] _arrendamientosLocalesNegociosField;

        public ICabeceraCom Cabecera { get; set; }

        /// <summary>
        /// Same priority as the other containers: assigned array, else a fresh copy of a non-empty
        /// list, else null.
        /// </summary>
        public IAnulacionArrendamientoLocalNegocioCom[] ArrendamientosLocalesNegocios
        {
            get
            {
                if (this._arrendamientosLocalesNegociosField != null)
                    return this._arrendamientosLocalesNegociosField;
                if (this._arrendamientosLocalesNegociosList != null && this._arrendamientosLocalesNegociosList.Count > 0)
                    return this._arrendamientosLocalesNegociosList.ToArray();
                return this._arrendamientosLocalesNegociosField;
            }
            set
            {
                this._arrendamientosLocalesNegociosField = value;
            }
        }

        /// <summary>
        /// Appends one lease entry to the lazily created list; the wrapping exception message
        /// starts with the fixed text below plus the inner message.
        /// </summary>
        public void AddVariacionesExistencias(IAnulacionArrendamientoLocalNegocioCom ArrendamientosLocalesNegociosCom)
        {
            try
            {
                if (this._arrendamientosLocalesNegociosList == null)
                {
                    this._arrendamientosLocalesNegociosList = new List<IAnulacionArrendamientoLocalNegocioCom>();
                }
                if (_arrendamientosLocalesNegociosList != null)
                {
                    this._arrendamientosLocalesNegociosList.Add(ArrendamientosLocalesNegociosCom);
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Error al añadir un Cobros a la lista. " + ex.Message);
            }
        }


        /// <summary>
        /// Disposes each lease entry in the list and then in the assigned array, clears and drops
        /// both, and drops the header without disposing it; exceptions are swallowed by the empty
        /// catch.
        /// </summary>
        public void Dispose()
        {
            try
            {
                if (this._arrendamientosLocalesNegociosList != null)
                {
                    foreach (IAnulacionArrendamientoLocalNegocioCom oVariacionesExistencias in _arrendamientosLocalesNegociosList)
                    {
                        oVariacionesExistencias.Dispose();
                    }
                    this._arrendamientosLocalesNegociosList.Clear();
                    this._arrendamientosLocalesNegociosList = null;
                }

                if (this._arrendamientosLocalesNegociosField != null)
                {
                    foreach (IAnulacionArrendamientoLocalNegocioCom oVariacionesExistencias in _arrendamientosLocalesNegociosField)
                    {
                        oVariacionesExistencias.Dispose();
                    }
                    this._arrendamientosLocalesNegociosField = null;
                }

                if (this.Cabecera != null)
                {
                    this.Cabecera = null;
                }
            }
            catch (Exception)
            {
                ;
            }
        }

    }

    /// <summary>
    /// Lease annulment entry that only carries the lease identifier.
    /// </summary>
    [ComSourceInterfaces(typeof(CallaBex.Batuz.Interfaces140.Entities.ComModel.Annulation.IAnulacionArrendamientoLocalNegocioCom)), Guid("66FE7267-85A7-496B-9BFF-0E5990D163E0"), ProgId("CallaBex_Batuz_140_Annulation.AnulacionArrendamientoLocalNegocioCom"), ClassInterface(ClassInterfaceType.None), ComVisible(true)]
    public class AnulacionArrendamientoLocalNegocioCom : IAnulacionArrendamientoLocalNegocioCom
    {
        public IIDArrendamientoLocalNegocioCom IDArrendamientoLocalNegocio { get; set; }
        /// <summary>
        /// Drops the identifier reference without calling its Dispose.
        /// </summary>
        public void Dispose()
        {
            if (this.IDArrendamientoLocalNegocio != null)
            {
                this.IDArrendamientoLocalNegocio = null;
            }
        }

    }

    /// <summary>
    /// Identifies a lease by the declared party's document and the property data.
    /// </summary>
    [ComSourceInterfaces(typeof(CallaBex.Batuz.Interfaces140.Entities.ComModel.Annulation.IIDArrendamientoLocalNegocioCom)), Guid("5BD3476B-8296-4ED2-B685-C83CBF30A550"), ProgId("CallaBex_Batuz_140_Annulation.IDArrendamientoLocalNegocioCom"), ClassInterface(ClassInterfaceType.None), ComVisible(true)]
    public class IDArrendamientoLocalNegocioCom : IIDArrendamientoLocalNegocioCom
    {
        public IDocumentoCom Declarado { get; set; }
        public IDatosInmuebleCom DatosInmueble { get; set; }
        /// <summary>
        /// Both references are dropped; neither object has Dispose called on it here.
        /// </summary>
        public void Dispose()
        {
            if (this.Declarado != null)
            {
                this.Declarado = null;
            }
            if (this.DatosInmueble != null)
            {
                this.DatosInmueble = null;
            }
        }
    }

    /// <summary>
    /// Property data where the address and the cadastral reference share one stored string, with
    /// ItemElementName held alongside it.
    /// </summary>
    [ComSourceInterfaces(typeof(CallaBex.Batuz.Interfaces140.Entities.ComModel.Annulation.IDatosInmuebleCom)), Guid("051BA303-3657-4FEB-928D-FAC06A0B458B"), ProgId("CallaBex_Batuz_140_Annulation.DatosInmuebleCom"), ClassInterface(ClassInterfaceType.None), ComVisible(true)]
    public class DatosInmuebleCom : IDatosInmuebleCom
    {
        /// <summary>
        /// Single backing store behind Item, DireccionInmueble and ReferenciaCatastral.
        /// </summary>
        private string _itemField;
        public string Item { get => this._itemField; set => this._itemField = value; }
        public SituacionInmuebleEnum SituacionInmueble { get; set; }
        /// <summary>
        /// Setting DireccionInmueble to "X" makes ReferenciaCatastral and Item also return "X",
        /// since all three read and write _itemField; the last value written wins.
        /// </summary>
        public string DireccionInmueble { get => this._itemField; set => this._itemField = value; }
        public string ReferenciaCatastral { get => this._itemField; set => this._itemField = value; }
        /// <summary>
        /// Stored independently; none of the three string setters changes it, so it has to be set
        /// separately to match the value stored in _itemField.
        /// </summary>
        public ItemChoiceType ItemElementName { get; set; }

        /// <summary>
        /// Clears the shared string, so Item, DireccionInmueble and ReferenciaCatastral all return
        /// null afterwards; SituacionInmueble and ItemElementName keep their values.
        /// </summary>
        public void Dispose()
        {
            try
            {
                if (_itemField != null)
                {
                    _itemField = null;
                }
            }
            catch (Exception)
            {
                ;
            }
        }
    }
}
