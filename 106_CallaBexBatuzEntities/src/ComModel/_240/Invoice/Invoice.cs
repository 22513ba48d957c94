/*
 * Defines COM-visible data classes for the Invoice namespace. Some are plain records:
 * IDRegistroExpInicialCom and InfoExpedicionRecepcionCom. Some hold references: DepositoPJCom, and
 * DeclaradoIntracomunitarioCom, which keeps a NIF string or an IIDOtroCom in one shared slot. Four
 * container classes each hold a Cabecera and a collection of detail items. A container takes items
 * one at a time through its Add method, into a list created on first use, or as a whole array
 * through the property setter. Its getter prefers the array over the list. Container Dispose
 * methods clear both stores and the Cabecera reference; the leaf classes' Dispose methods only
 * null their reference properties.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using CallaBex.Batuz.Entities;
using CallaBex.Batuz.Interfaces.Entities;
using CallaBex.Batuz.Interfaces240.Entities.ComModel.Common;
using CallaBex.Batuz.Interfaces240.Entities.ComModel.Invoice;

namespace CallaBex.Batuz.Entities.ComModel._240.Invoice
{
    /// <summary>
    /// Plain COM record with no Dispose. Because ClassInterfaceType.None suppresses a generated
    /// class interface, COM reaches it only through IIDRegistroExpInicialCom.
    /// </summary>
    [Guid("36EC23B9-5404-4927-8B7C-6D07474A4E75")]
    [ClassInterface(ClassInterfaceType.None)]
    [ProgId("CallaBex_Batuz_240_Invoice.IDRegistroExpInicialCom")]
    [ComSourceInterfaces(typeof(CallaBex.Batuz.Interfaces240.Entities.ComModel.Invoice.IIDRegistroExpInicialCom))]
    [ComVisible(true)]
    public class IDRegistroExpInicialCom : CallaBex.Batuz.Interfaces240.Entities.ComModel.Invoice.IIDRegistroExpInicialCom
    {
        public int Ejercicio { get; set; }
        public CallaBex.Batuz.Interfaces.Entities.PeriodoEnum Periodo { get; set; }
        public string IDExpInicial { get; set; }

    }


    /// <summary>
    /// The dates, ValorBienes and Cantidad are kept as strings, so no parsing or format check
    /// happens here. The two Specified flags sit beside their enum values, and this class does not
    /// link them.
    /// </summary>
    [Guid("1D04DB39-A7A1-4162-8CEC-1CD720E3B102")]
    [ClassInterface(ClassInterfaceType.None)]
    [ProgId("CallaBex_Batuz_240_Invoice.InfoExpedicionRecepcionCom")]
    [ComSourceInterfaces(typeof(CallaBex.Batuz.Interfaces240.Entities.ComModel.Invoice.IInfoExpedicionRecepcionCom))]
    [ComVisible(true)]
    public class InfoExpedicionRecepcionCom : CallaBex.Batuz.Interfaces240.Entities.ComModel.Invoice.IInfoExpedicionRecepcionCom
    {
        public string ValorBienes { get; set; }
        public CallaBex.Batuz.Interfaces.Entities.CountryMiembroEnum EmPartida { get; set; }
        public bool EmPartidaSpecified { get; set; }
        public CallaBex.Batuz.Interfaces.Entities.CountryMiembroEnum EmLlegada { get; set; }
        public bool EmLlegadaSpecified { get; set; }
        public string FechaExpedicion { get; set; }
        public string FechaLlegada { get; set; }
        public string Cantidad { get; set; }
        public string DescripBienes { get; set; }
        public string FechaSustitucion { get; set; }
    }


    [Guid("27F9CF21-093A-461D-88B5-E90AE30D7B9E")]
    [ClassInterface(ClassInterfaceType.None)]
    [ProgId("CallaBex_Batuz_240_Invoice.DepositoPJCom")]
    [ComSourceInterfaces(typeof(CallaBex.Batuz.Interfaces240.Entities.ComModel.Invoice.IDepositoPJCom))]
    [ComVisible(true)]
    public class DepositoPJCom : CallaBex.Batuz.Interfaces240.Entities.ComModel.Invoice.IDepositoPJCom
    {
        public CallaBex.Batuz.Interfaces240.Entities.ComModel.Invoice.IDeclaradoIntracomunitarioCom Depositario { get; set; }
        public string DireccionAlmacen { get; set; }
        /// <summary>
        /// Only releases the Depositario reference; the referenced object is not disposed.
        /// </summary>
        public void Dispose()
        {
            if (Depositario != null)
            {
                Depositario = null;
            }

        }
    }

    [Guid("18B6B2CA-8B26-45CE-A21C-E6C0C85EFFE1")]
    [ClassInterface(ClassInterfaceType.None)]
    [ProgId("CallaBex_Batuz_240_Invoice.DeclaradoIntracomunitarioCom")]
    [ComSourceInterfaces(typeof(CallaBex.Batuz.Interfaces240.Entities.ComModel.Invoice.IDeclaradoIntracomunitarioCom))]
    [ComVisible(true)]
    public class DeclaradoIntracomunitarioCom : CallaBex.Batuz.Interfaces240.Entities.ComModel.Invoice.IDeclaradoIntracomunitarioCom
    {
        /// <summary>
        /// One slot shared by Item, Item_NIF and Item_IDOtro: writing through any of the three
        /// replaces what the other two read.
        /// </summary>
        object _itemField;

        public object Item
        {
            get { return this._itemField; }
            set { this._itemField = value; }
        }

        public string NIFRepresentante { get; set; }

        public string ApellidosNombreRazonSocial { get; set; }

        /// <summary>
        /// String view of the shared slot. A null slot reads as null. Reading while the slot holds
        /// a non-string object throws InvalidCastException. Setting it overwrites any IIDOtroCom
        /// stored earlier.
        /// </summary>
        public string Item_NIF
        {
            get
            {
                return (string)this._itemField;
            }
            set
            {
                this._itemField = value;
            }
        }

        /// <summary>
        /// IIDOtroCom view of the same slot. Reading it after Item_NIF has been set to a string
        /// throws InvalidCastException, because a sealed string cannot implement that interface.
        /// </summary>
        public CallaBex.Batuz.Interfaces240.Entities.ComModel.Common.IIDOtroCom Item_IDOtro
        {
            get
            {
                return (CallaBex.Batuz.Interfaces240.Entities.ComModel.Common.IIDOtroCom)this._itemField;
            }
            set
            {
                this._itemField = value;
            }
        }

        /// <summary>
        /// Clears the slot without disposing whatever it held, and swallows any exception.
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
            catch (Exception ex) { }

        }
    }


    [Guid("7A914EC4-4E2A-47CB-8F2C-F25C437D9B3A")]
    [ClassInterface(ClassInterfaceType.None)]
    [ProgId("CallaBex_Batuz_240_Invoice.OtraInfoTrascTributaria_AgenciasViajesCom")]
    [ComSourceInterfaces(typeof(CallaBex.Batuz.Interfaces240.Entities.ComModel.Invoice.IOtraInfoTrascTributaria_AgenciasViajesCom))]
    [ComVisible(true)]
    public class OtraInfoTrascTributaria_AgenciasViajesCom : CallaBex.Batuz.Interfaces240.Entities.ComModel.Invoice.IOtraInfoTrascTributaria_AgenciasViajesCom
    {
        /// <summary>
        /// Created by AddAgenciaViaje on its first call; stays null until then.
        /// </summary>
        List<CallaBex.Batuz.Interfaces240.Entities.ComModel.Invoice.IAgenciaViajeCom> _agenciaViajeList = null;
        /// <summary>
        /// Set only through the AgenciasViajes setter; the getter prefers it whenever it is
        /// non-null.
        /// </summary>
        CallaBex.Batuz.Interfaces240.Entities.ComModel.Invoice.IAgenciaViajeCom[] _AgenciaViajeField = null;

        /// <summary>
        /// This class only stores the header object and drops the reference in Dispose.
        /// </summary>
        public CallaBex.Batuz.Interfaces240.Entities.ComModel.Common.ICabeceraCom Cabecera { get; set; }
        public CallaBex.Batuz.Interfaces240.Entities.ComModel.Invoice.IAgenciaViajeCom[] AgenciasViajes
        {
            // Same precedence as the other containers: an assigned array, else a copy of a
            // non-empty list, else null. Example: three AddAgenciaViaje calls give a new 3-element
            // array on each read. Once a 1-element array is assigned, reads return that single
            // item even though the list still holds three.
            get
            {

                if (_AgenciaViajeField != null)
                {
                    return _AgenciaViajeField;
                }
                else
                    if (_agenciaViajeList != null && _agenciaViajeList.Count > 0)
                {
                    return _agenciaViajeList.ToArray();
                }
                else
                {
                    return _AgenciaViajeField;
                }
            }
            set
            {
                _AgenciaViajeField = value;
            }
        }

        /// <summary>
        /// Appends the item, allowing nulls and duplicates. Errors are rethrown as a plain
        /// Exception carrying a fixed prefix and the original message, without the original as
        /// InnerException.
        /// </summary>
        public void AddAgenciaViaje(CallaBex.Batuz.Interfaces240.Entities.ComModel.Invoice.IAgenciaViajeCom AgenciaViaje)
        {
            try
            {
                if (_agenciaViajeList == null)
                {
                    _agenciaViajeList = new List<CallaBex.Batuz.Interfaces240.Entities.ComModel.Invoice.IAgenciaViajeCom>();
                }

                if (_agenciaViajeList != null)
                {
                    _agenciaViajeList.Add(AgenciaViaje);
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Error al añadir la agencia de viaje a la lista. " + ex.Message);
            }
        }

        /// <summary>
        /// Disposes every list item, then every array item, and only then clears the references. An
        /// object that is both added and part of the assigned array gets Dispose called twice. A
        /// null element makes item.Dispose throw; the empty catch then ends the method, so later
        /// items are not disposed and later fields, Cabecera included, stay set.
        /// </summary>
        public void Dispose()
        {
            try
            {
                if (_agenciaViajeList != null)
                {
                    foreach (CallaBex.Batuz.Interfaces240.Entities.ComModel.Invoice.IAgenciaViajeCom item in _agenciaViajeList)
                    {
                        item.Dispose();
                    }
                    _agenciaViajeList.Clear();
                    _agenciaViajeList = null;
                }


                if (_AgenciaViajeField != null)
                {
                    foreach (CallaBex.Batuz.Interfaces240.Entities.ComModel.Invoice.IAgenciaViajeCom item in _AgenciaViajeField)
                    {
                        item.Dispose();
                    }

                    _AgenciaViajeField = null;
                }

                // Cabecera is released here without being disposed; the
                // SubvencionesEntidadesPublicas container, by contrast, disposes it.
                if (Cabecera != null)
                {
                    Cabecera = null;
                }
            }
            catch (Exception ex) { }

        }


    }

    [Guid("11491F75-0621-4F6F-A1A9-CA534E39C1FE")]
    [ClassInterface(ClassInterfaceType.None)]
    [ProgId("CallaBex_Batuz_240_Invoice.AgenciaViajeCom")]
    [ComSourceInterfaces(typeof(CallaBex.Batuz.Interfaces240.Entities.ComModel.Invoice.IAgenciaViajeCom))]
    [ComVisible(true)]
    public class AgenciaViajeCom : CallaBex.Batuz.Interfaces240.Entities.ComModel.Invoice.IAgenciaViajeCom
    {
        public CallaBex.Batuz.Interfaces240.Entities.ComModel.Common.IDocumentoPersonaCom Declarado { get; set; }
        public string ImporteTotal { get; set; }
        public CallaBex.Batuz.Interfaces240.Entities.ComModel.Common.IOtraInformacionTrascendenciaTributariaPJCom OtraInformacionTrascendenciaTributaria { get; set; }
        /// <summary>
        /// Releases Declarado and OtraInformacionTrascendenciaTributaria without calling Dispose on
        /// them; ImporteTotal is left as it is.
        /// </summary>
        public void Dispose()
        {
            if (Declarado != null)
            {
                Declarado = null;
            }
            if (OtraInformacionTrascendenciaTributaria != null)
            {
                OtraInformacionTrascendenciaTributaria = null;
            }
        }
    }



    [Guid("496B0C9C-26F4-4B51-94C0-8BBEB3235036")]
    [ClassInterface(ClassInterfaceType.None)]
    [ProgId("CallaBex_Batuz_240_Invoice.OtraInfoTrascTributaria_ImportesSuperiores6000PercibidosMetalicoCom")]
    [ComSourceInterfaces(typeof(CallaBex.Batuz.Interfaces240.Entities.ComModel.Invoice.IOtraInfoTrascTributaria_ImportesSuperiores6000PercibidosMetalicoCom))]
    [ComVisible(true)]
    public class OtraInfoTrascTributaria_ImportesSuperiores6000PercibidosMetalicoCom : CallaBex.Batuz.Interfaces240.Entities.ComModel.Invoice.IOtraInfoTrascTributaria_ImportesSuperiores6000PercibidosMetalicoCom
    {
        /// <summary>
        /// Filled by AddImportesPercibidosMetalico and created on the first call. The getter uses
        /// it only while _importesPercibidosMetalicoField is null.
        /// </summary>
        List<CallaBex.Batuz.Interfaces240.Entities.ComModel.Invoice.IImportePercibidoMetalicoPJCom> _importesPercibidosMetalicoList = null;
        CallaBex.Batuz.Interfaces240.Entities.ComModel.Invoice.IImportePercibidoMetalicoPJCom[] _importesPercibidosMetalicoField = null;

        public CallaBex.Batuz.Interfaces240.Entities.ComModel.Common.ICabeceraCom Cabecera { get; set; }
        public CallaBex.Batuz.Interfaces240.Entities.ComModel.Invoice.IImportePercibidoMetalicoPJCom[] ImportesPercibidosMetalico
        {
            // Example: after two adds and no assignment, each read returns a new 2-element array.
            // Assigning an empty array makes reads return that empty array and hides both added
            // items, because an empty array is still non-null.
            get
            {

                if (_importesPercibidosMetalicoField != null)
                {
                    return _importesPercibidosMetalicoField;
                }
                else
                    if (_importesPercibidosMetalicoList != null && _importesPercibidosMetalicoList.Count > 0)
                {
                    return _importesPercibidosMetalicoList.ToArray();
                }
                else
                {
                    return _importesPercibidosMetalicoField;
                }
            }
            set
            {
                _importesPercibidosMetalicoField = value;
            }
        }

        /// <summary>
        /// Creates the list on the first call, then appends the argument as given, null included. A
        /// failure surfaces as a plain Exception that carries only the original message text.
        /// </summary>
        public void AddImportesPercibidosMetalico(CallaBex.Batuz.Interfaces240.Entities.ComModel.Invoice.IImportePercibidoMetalicoPJCom ImportesPercibidosMetalicoCom)
        {
            try
            {
                if (_importesPercibidosMetalicoList == null)
                {
                    _importesPercibidosMetalicoList = new List<CallaBex.Batuz.Interfaces240.Entities.ComModel.Invoice.IImportePercibidoMetalicoPJCom>();
                }

                if (_importesPercibidosMetalicoList != null)
                {
                    _importesPercibidosMetalicoList.Add(ImportesPercibidosMetalicoCom);
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Error al añadir  ImportesPercibidosMetalico a la lista. " + ex.Message);
            }
        }

        /// <summary>
        /// Clears the list, then the array, then Cabecera. An exception at any step is caught by
        /// the empty catch, and the remaining steps are skipped.
        /// </summary>
        public void Dispose()
        {
            try
            {
                if (_importesPercibidosMetalicoList != null)
                {
                    foreach (CallaBex.Batuz.Interfaces240.Entities.ComModel.Invoice.IImportePercibidoMetalicoPJCom item in _importesPercibidosMetalicoList)
                    {
                        ((CallaBex.Batuz.Interfaces240.Entities.ComModel.Invoice.IBienInversionCom)item).Dispose();
                    }
                    _importesPercibidosMetalicoList.Clear();
                    _importesPercibidosMetalicoList = null;
                }


                if (_importesPercibidosMetalicoField != null)
                {
                    foreach (CallaBex.Batuz.Interfaces240.Entities.ComModel.Invoice.IImportePercibidoMetalicoPJCom item in _importesPercibidosMetalicoField)
                    {
                        ((CallaBex.Batuz.Interfaces240.Entities.ComModel.Invoice.IBienInversionCom)item).Dispose();
                    }

                    _importesPercibidosMetalicoField = null;
                }

                if (Cabecera != null)
                {
                    Cabecera = null;
                }
            }
            catch (Exception ex) { }

        }
    }

    /// <summary>
    /// Holds the same three members as AgenciaViajeCom but defines no Dispose of its own.
    /// </summary>
    [Guid("FBB0ED53-9C4C-4008-B412-BD14EDE1F33B")]
    [ClassInterface(ClassInterfaceType.None)]
    [ProgId("CallaBex_Batuz_240_Invoice.ImportePercibidoMetalicoPJCom")]
    [ComSourceInterfaces(typeof(CallaBex.Batuz.Interfaces240.Entities.ComModel.Invoice.IImportePercibidoMetalicoPJCom))]
    [ComVisible(true)]
    public class ImportePercibidoMetalicoPJCom : CallaBex.Batuz.Interfaces240.Entities.ComModel.Invoice.IImportePercibidoMetalicoPJCom
    {
        public CallaBex.Batuz.Interfaces240.Entities.ComModel.Common.IDocumentoPersonaCom Declarado { get; set; }
        public string ImporteTotal { get; set; }
        public CallaBex.Batuz.Interfaces240.Entities.ComModel.Common.IOtraInformacionTrascendenciaTributariaPJCom OtraInformacionTrascendenciaTributaria { get; set; }
    }


    [Guid("57735A1E-5180-43CA-8682-01DEAF9FB98C")]
    [ClassInterface(ClassInterfaceType.None)]
    [ProgId("CallaBex_Batuz_240_Invoice.OtraInfoTrascTributaria_OperacionesSegurosCom")]
    [ComSourceInterfaces(typeof(CallaBex.Batuz.Interfaces240.Entities.ComModel.Invoice.IOtraInfoTrascTributaria_OperacionesSegurosCom))]
    [ComVisible(true)]
    public class OtraInfoTrascTributaria_OperacionesSegurosCom : CallaBex.Batuz.Interfaces240.Entities.ComModel.Invoice.IOtraInfoTrascTributaria_OperacionesSegurosCom
    {
        /// <summary>
        /// List for AddOperacionesSeguros; it stays null until the first add.
        /// </summary>
        List<CallaBex.Batuz.Interfaces240.Entities.ComModel.Invoice.IOperacionSeguroCom> _operacionesSegurosList = null;
        /// <summary>
        /// Array from the OperacionesSeguros setter; the getter returns it first whenever it is
        /// non-null.
        /// </summary>
        CallaBex.Batuz.Interfaces240.Entities.ComModel.Invoice.IOperacionSeguroCom[] _operacionesSegurosField = null;

        public CallaBex.Batuz.Interfaces240.Entities.ComModel.Common.ICabeceraCom Cabecera { get; set; }
        public CallaBex.Batuz.Interfaces240.Entities.ComModel.Invoice.IOperacionSeguroCom[] OperacionesSeguros
        {
            // Returns the assigned array, else a new copy of a non-empty list, else null. An empty
            // list therefore reads as null, not as an empty array.
            get
            {

                if (_operacionesSegurosField != null)
                {
                    return _operacionesSegurosField;
                }
                else
                    if (_operacionesSegurosList != null && _operacionesSegurosList.Count > 0)
                {
                    return _operacionesSegurosList.ToArray();
                }
                else
                {
                    return _operacionesSegurosField;
                }
            }
            set
            {
                _operacionesSegurosField = value;
            }
        }

        /// <summary>
        /// Appends without checking for null or duplicates, so an item added twice appears twice in
        /// the copied array.
        /// </summary>
        public void AddOperacionesSeguros(CallaBex.Batuz.Interfaces240.Entities.ComModel.Invoice.IOperacionSeguroCom OperacionesSegurosCom)
        {
            try
            {
                if (_operacionesSegurosList == null)
                {
                    _operacionesSegurosList = new List<CallaBex.Batuz.Interfaces240.Entities.ComModel.Invoice.IOperacionSeguroCom>();
                }

                if (_operacionesSegurosList != null)
                {
                    _operacionesSegurosList.Add(OperacionesSegurosCom);
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Error al añadir  OperacionesSeguros a la lista. " + ex.Message);
            }
        }

        /// <summary>
        /// Same order as the AgenciasViajes container: list items are disposed and the list
        /// cleared, then array items are disposed, then Cabecera is released. An element that
        /// throws stops the remaining steps through the empty catch.
        /// </summary>
        public void Dispose()
        {
            try
            {
                if (_operacionesSegurosList != null)
                {
                    foreach (CallaBex.Batuz.Interfaces240.Entities.ComModel.Invoice.IOperacionSeguroCom item in _operacionesSegurosList)
                    {
                        item.Dispose();
                    }
                    _operacionesSegurosList.Clear();
                    _operacionesSegurosList = null;
                }


                if (_operacionesSegurosField != null)
                {
                    foreach (CallaBex.Batuz.Interfaces240.Entities.ComModel.Invoice.IOperacionSeguroCom item in _operacionesSegurosField)
                    {
                        item.Dispose();
                    }

                    _operacionesSegurosField = null;
                }

                if (Cabecera != null)
                {
                    Cabecera = null;
                }
            }
            catch (Exception ex) { }
        }

    }


    [Guid("F2D44155-E3C0-439F-BFF7-FE28D0A8DC23")]
    [ClassInterface(ClassInterfaceType.None)]
    [ProgId("CallaBex_Batuz_240_Invoice.OperacionSeguroCom")]
    [ComSourceInterfaces(typeof(CallaBex.Batuz.Interfaces240.Entities.ComModel.Invoice.IOperacionSeguroCom))]
    [ComVisible(true)]
    public class OperacionSeguroCom : CallaBex.Batuz.Interfaces240.Entities.ComModel.Invoice.IOperacionSeguroCom
    {
        public CallaBex.Batuz.Interfaces240.Entities.ComModel.Common.IDocumentoPersonaCom Declarado { get; set; }
        public CallaBex.Batuz.Interfaces.Entities.ClaveOperacionSeguroEnum ClaveOperacion { get; set; }
        public string ImporteTotal { get; set; }
        public CallaBex.Batuz.Interfaces240.Entities.ComModel.Common.IOtraInformacionTrascendenciaTributariaPJCom OtraInformacionTrascendenciaTributaria { get; set; }
        /// <summary>
        /// Releases only the two reference properties; ClaveOperacion and ImporteTotal keep their
        /// values.
        /// </summary>
        public void Dispose()
        {
            if (Declarado != null)
            {
                Declarado = null;
            }
            if (OtraInformacionTrascendenciaTributaria != null)
            {
                OtraInformacionTrascendenciaTributaria = null;
            }
        }
    }


    [Guid("DFE375ED-03D4-4CC6-8FDE-8B1C37075877")]
    [ClassInterface(ClassInterfaceType.None)]
    [ProgId("CallaBex_Batuz_240_Invoice.OtraInfoTrascTributaria_SubvencionesEntidadesPublicasCom")]
    [ComSourceInterfaces(typeof(CallaBex.Batuz.Interfaces240.Entities.ComModel.Invoice.IOtraInfoTrascTributaria_SubvencionesEntidadesPublicasCom))]
    [ComVisible(true)]
    public class OtraInfoTrascTributaria_SubvencionesEntidadesPublicasCom : CallaBex.Batuz.Interfaces240.Entities.ComModel.Invoice.IOtraInfoTrascTributaria_SubvencionesEntidadesPublicasCom
    {
        /// <summary>
        /// Both stores start null. The list is created on the first
        /// AddSubvencionesEntidadesPublicas call; the array is set only through the setter.
        /// </summary>
        List<CallaBex.Batuz.Interfaces240.Entities.ComModel.Invoice.ISubvencionEntidadPublicaCom> _SubvencionesList = null;
        CallaBex.Batuz.Interfaces240.Entities.ComModel.Invoice.ISubvencionEntidadPublicaCom[] _SubvencionesField = null;


        public CallaBex.Batuz.Interfaces240.Entities.ComModel.Common.ICabeceraCom Cabecera { get; set; }
        public CallaBex.Batuz.Interfaces240.Entities.ComModel.Invoice.ISubvencionEntidadPublicaCom[] SubvencionesEntidadesPublicas
        {
            // Example: one add followed by assigning a 2-element array reads as those two
            // elements. Setting the array back to null makes the single added item visible again,
            // as a 1-element copy.
            get
            {

                if (_SubvencionesField != null)
                {
                    return _SubvencionesField;
                }
                else
                    if (_SubvencionesList != null && _SubvencionesList.Count > 0)
                {
                    return _SubvencionesList.ToArray();
                }
                else
                {
                    return _SubvencionesField;
                }
            }
            set
            {
                _SubvencionesField = value;
            }
        }

        public void AddSubvencionesEntidadesPublicas(CallaBex.Batuz.Interfaces240.Entities.ComModel.Invoice.ISubvencionEntidadPublicaCom subvencion)
        {
            try
            {
                if (_SubvencionesList == null)
                {
                    _SubvencionesList = new List<CallaBex.Batuz.Interfaces240.Entities.ComModel.Invoice.ISubvencionEntidadPublicaCom>();
                }

                // No null check is needed here, because the line above creates the list when it is
                // missing.
                _SubvencionesList.Add(subvencion);
            }
            catch (Exception ex)
            {
                throw new Exception("Error al añadir una subvención a la lista. " + ex.Message);
            }
        }

        /// <summary>
        /// Unlike the other containers, this calls Dispose on Cabecera before releasing it, and it
        /// does not dispose the items; it only clears and drops the list and the array. There is no
        /// try/catch, so an exception from Cabecera.Dispose propagates and leaves both item stores
        /// untouched.
        /// </summary>
        public void Dispose()
        {
            if (Cabecera != null)
            {
                // When Cabecera is a CabeceraCom, this call clears its ObligadoTributario
                // reference.
                Cabecera.Dispose();
                Cabecera = null;
            }

            if (_SubvencionesList != null)
            {
                _SubvencionesList.Clear();
                _SubvencionesList = null;
            }


            if (_SubvencionesField != null)
            {
                _SubvencionesField = null;
            }
        }

    }

    [Guid("5ADA6F44-6AD9-4807-96F9-C1D2E5C2C9E7")]
    [ClassInterface(ClassInterfaceType.None)]
    [ProgId("CallaBex_Batuz_240_Invoice.SubvencionEntidadPublicaCom")]
    [ComSourceInterfaces(typeof(CallaBex.Batuz.Interfaces240.Entities.ComModel.Invoice.ISubvencionEntidadPublicaCom))]
    [ComVisible(true)]
    public class SubvencionEntidadPublicaCom : CallaBex.Batuz.Interfaces240.Entities.ComModel.Invoice.ISubvencionEntidadPublicaCom
    {
        public CallaBex.Batuz.Interfaces240.Entities.ComModel.Common.IDocumentoPersonaCom Declarado { get; set; }
        public string ImporteTotal { get; set; }

        /// <summary>
        /// Drops only the Declarado reference; ImporteTotal keeps its value.
        /// </summary>
        public void Dispose()
        {
            if (Declarado != null)
            {
                Declarado = null;
            }
        }
    }

}
