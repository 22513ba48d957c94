/*
 * Defines four COM-visible data classes, CabeceraCom, NIFPersonaCom,
 * OtraInformacionTrascendenciaTributariaCom and DetalleInmuebleCom, each reachable from COM
 * through its matching interface. CabeceraCom holds an INIFPersonaCom in ObligadoTributario.
 * OtraInformacionTrascendenciaTributariaCom collects IDetalleInmuebleCom items in two ways: one at
 * a time through AddInmueble, or all at once through the Inmuebles setter. No Dispose here frees
 * native resources; at most it drops a child reference, so calling it again on a cleared instance
 * does nothing more.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using CallaBex.Batuz.Entities;
using CallaBex.Batuz.Interfaces.Entities;
using CallaBex.Batuz.Interfaces240.Entities.ComModel.Common;
using CallaBex.Batuz.Interfaces240.Entities.ComModel.Invoice;


namespace CallaBex.Batuz.Entities.ComModel._240.Common
{
    /// <summary>
    /// The Guid and ProgId give the class a fixed COM identity. ClassInterfaceType.None suppresses
    /// a generated class interface, so COM clients use these members only through ICabeceraCom.
    /// </summary>
    [Guid("604FDCAC-0D3B-4E39-8251-0664B7B8597F")]
    [ClassInterface(ClassInterfaceType.None)]
    [ProgId("CallaBex_Batuz_240_Common.CabeceraCom")]
    [ComSourceInterfaces(typeof(CallaBex.Batuz.Interfaces240.Entities.ComModel.Common.ICabeceraCom))]
    [ComVisible(true)]
    public class CabeceraCom : CallaBex.Batuz.Interfaces240.Entities.ComModel.Common.ICabeceraCom
    {
        public CallaBex.Batuz.Interfaces.Entities.ModeloEnum Modelo { get; set; }
        public CallaBex.Batuz.Interfaces240.Entities.ComModel.Common.CapituloModelo240Enum Capitulo { get; set; }
        public CallaBex.Batuz.Interfaces240.Entities.ComModel.Common.SubcapituloModelo240Enum Subcapitulo { get; set; }
        /// <summary>
        /// The class does not tie this flag to Subcapitulo; callers set it themselves to match
        /// whether Subcapitulo carries a value.
        /// </summary>
        public bool SubcapituloSpecified { get; set; }
        public CallaBex.Batuz.Interfaces.Entities.OperacionEnum Operacion { get; set; }
        public CallaBex.Batuz.Interfaces.Entities.IDVersionEnum Version { get; set; }
        public int Ejercicio { get; set; }
        public CallaBex.Batuz.Interfaces240.Entities.ComModel.Common.INIFPersonaCom ObligadoTributario { get; set; }


        /// <summary>
        /// Only drops the ObligadoTributario reference and does not call Dispose on that object, so
        /// anyone else holding the person object can still use it.
        /// </summary>
        public void Dispose()
        {
            if (ObligadoTributario != null)
            {
                ObligadoTributario = null;
            }
        }
    }

    [Guid("5ECEC8CA-09D8-4540-B7CB-B2EFF3C5B799")]
    [ClassInterface(ClassInterfaceType.None)]
    [ProgId("CallaBex_Batuz_240_Common.NIFPersonaCom")]
    [ComSourceInterfaces(typeof(CallaBex.Batuz.Interfaces240.Entities.ComModel.Common.INIFPersonaCom))]
    [ComVisible(true)]
    public class NIFPersonaCom : CallaBex.Batuz.Interfaces240.Entities.ComModel.Common.INIFPersonaCom
    {
        public string NIF { get; set; }
        public string ApellidosNombreRazonSocial { get; set; }

        public void Dispose()
        {
        }
    }


    [Guid("E383551F-D781-4375-A9D5-03A36938D65F")]
    [ClassInterface(ClassInterfaceType.None)]
    [ProgId("CallaBex_Batuz_240_Common.OtraInformacionTrascendenciaTributariaCom")]
    [ComSourceInterfaces(typeof(CallaBex.Batuz.Interfaces240.Entities.ComModel.Common.IOtraInformacionTrascendenciaTributariaCom))]
    [ComVisible(true)]
    public class OtraInformacionTrascendenciaTributariaCom : CallaBex.Batuz.Interfaces240.Entities.ComModel.Common.IOtraInformacionTrascendenciaTributariaCom
    {
        /// <summary>
        /// Backing store for AddInmueble, created on the first add, so it stays null until then.
        /// </summary>
        List<CallaBex.Batuz.Interfaces240.Entities.ComModel.Common.IDetalleInmuebleCom> _inmueblesList = null;
        /// <summary>
        /// Backing store for the Inmuebles setter; whenever it is non-null, the getter returns it
        /// ahead of the list.
        /// </summary>
        CallaBex.Batuz.Interfaces240.Entities.ComModel.Common.IDetalleInmuebleCom[] _inmueblesField = null;

        public string NIFRepresentanteDeclarado { get; set; }

        public CallaBex.Batuz.Interfaces240.Entities.ComModel.Common.IDetalleInmuebleCom[] Inmuebles
        {
            // Picks the source in this order: an assigned array, then a copy of a non-empty list,
            // then the null field. Example: two AddInmueble calls and no setter give a new
            // 2-element array on each read, so editing that array leaves the list unchanged. After
            // Inmuebles is assigned, later adds still go into the list but are not returned.
            get
            {

                if (_inmueblesField != null)
                {
                    return _inmueblesField;
                }
                else
                    if (_inmueblesList != null && _inmueblesList.Count > 0)
                {
                    return _inmueblesList.ToArray();
                }
                else
                {
                    // Reached only when the list is null or empty, and _inmueblesField is null
                    // here, so callers get null rather than an empty array.
                    return _inmueblesField;
                }
            }
            set
            {
                _inmueblesField = value;
            }
        }


        public string ImporteTransmisionInmueblesSujetoAIVA { get; set; }
        public string NumRegistroAcuerdoFacturacion { get; set; }
        public string ReferenciaExterna { get; set; }
        public CallaBex.Batuz.Interfaces.Entities.SiNoEnum Cupon { get; set; }
        public bool CuponSpecified { get; set; }
        public CallaBex.Batuz.Interfaces240.Entities.ComModel.Common.IEntidadSucedidaCom EntidadSucedida { get; set; }
        public CallaBex.Batuz.Interfaces.Entities.SiNoEnum FacturacionDispAdicionalSegundaYQuinta { get; set; }
        public bool FacturacionDispAdicionalSegundaYQuintaSpecified { get; set; }


        /// <summary>
        /// Appends the argument as given, null and duplicates included, and does not touch an array
        /// set through Inmuebles. A failure is rethrown as a plain Exception whose text is a fixed
        /// prefix plus the original message, without the original as InnerException.
        /// </summary>
        public void AddInmueble(CallaBex.Batuz.Interfaces240.Entities.ComModel.Common.IDetalleInmuebleCom InmuebleCom)
        {
            try
            {
                if (_inmueblesList == null)
                {
                    _inmueblesList = new List<CallaBex.Batuz.Interfaces240.Entities.ComModel.Common.IDetalleInmuebleCom>();
                }

                if (_inmueblesList != null)
                {
                    _inmueblesList.Add(InmuebleCom);
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Error al añadir un inmueble a la lista. " + ex.Message);
            }
        }

        public void Dispose()
        {

        }
    }


    [Guid("14430522-39C0-4BB5-9334-FDF6CA7EB2D2")]
    [ClassInterface(ClassInterfaceType.None)]
    [ProgId("CallaBex_Batuz_240_Common.DetalleInmuebleCom")]
    [ComSourceInterfaces(typeof(CallaBex.Batuz.Interfaces240.Entities.ComModel.Common.IDetalleInmuebleCom))]
    [ComVisible(true)]
    public class DetalleInmuebleCom : CallaBex.Batuz.Interfaces240.Entities.ComModel.Common.IDetalleInmuebleCom
    {
        public CallaBex.Batuz.Interfaces.Entities.SituacionInmuebleEnum SituacionInmueble { get; set; }
        public string ReferenciaCatastral { get; set; }

        public void Dispose()
        {
        }
    }
}
