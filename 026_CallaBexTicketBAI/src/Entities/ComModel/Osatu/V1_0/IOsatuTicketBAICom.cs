/*
 * COM-visible data holders that a COM client fills with one record. A root object points to a
 * header carrying a version value, an invoice identifier made of NIF, series, number and issue
 * date, and a block of further data. That block is the only class with behavior: its Inmuebles
 * collection can be filled by assigning an array or by repeated AddInmueble calls, and its getter
 * chooses between the two. None of these classes implements Dispose, so nothing here releases
 * child objects.
 */
using System;
using CallaBex.TicketBAI.Interfaces.Entities.ComModel.Osatu.V1_0;

namespace CallaBex.TicketBAI.Entities.ComModel.Osatu.V1_0
{
    //-------------- CLASS OsatuTicketBAICom ---------------
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.Guid("DC3D8D97-3EAC-4740-B47E-6F06374F6347")]
    [System.Runtime.InteropServices.ProgId("CallaBex_TicketBAI_Osatu_V1_0.OsatuTicketBAICom")]
    [System.Runtime.InteropServices.ComSourceInterfaces(typeof(IOsatuTicketBAICom))]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class OsatuTicketBAICom : IOsatuTicketBAICom
    {
        /// <summary>
        /// Root object; its three parts stay null until the client assigns them.
        /// </summary>
        public ICabeceraCom Cabecera { get; set; }

        public IIDFacturaCom IDFactura { get; set; }

        public IOsatuOtrosDatosTributariosCom OsatuOtrosDatosTributarios { get; set; }
    }

    //------------------ CLASS CabeceraCom -------------------
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.Guid("12346283-63C5-43B9-8A5D-6EE4B05E0BA6")]
    [System.Runtime.InteropServices.ProgId("CallaBex_TicketBAI_Osatu_V1_0.CabeceraCom")]
    [System.Runtime.InteropServices.ComSourceInterfaces(typeof(ICabeceraCom))]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class CabeceraCom : ICabeceraCom
    {
        public IDVersionEnum IDVersionTBAI { get; set; }
    }

    //------------------ CLASS IDFacturaCom -------------------
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.Guid("4AC9A620-02B0-4988-987C-B615B4FFE81B")]
    [System.Runtime.InteropServices.ProgId("CallaBex_TicketBAI_Osatu_V1_0.IDFacturaCom")]
    [System.Runtime.InteropServices.ComSourceInterfaces(typeof(IIDFacturaCom))]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class IDFacturaCom : IIDFacturaCom
    {
        public string NIF { get; set; }

        public string SerieFactura { get; set; }

        public string NumFactura { get; set; }

        /// <summary>
        /// The date is kept as a string, and no format is checked or parsed in this class.
        /// </summary>
        public string FechaExpedicionFactura { get; set; }
    }

    //---------------- CLASS OsatuOtrosDatosTributariosCom ----------------
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.Guid("A1B90C8B-663C-40C8-8709-6A1C9C5498D1")]
    [System.Runtime.InteropServices.ProgId("CallaBex_TicketBAI_Osatu_V1_0.OsatuOtrosDatosTributariosCom")]
    [System.Runtime.InteropServices.ComSourceInterfaces(typeof(IOsatuOtrosDatosTributariosCom))]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class OsatuOtrosDatosTributariosCom : IOsatuOtrosDatosTributariosCom
    {
        /// <summary>
        /// Entries appended by AddInmueble, with the list created on the first add; ignored
        /// whenever an array has been assigned to Inmuebles.
        /// </summary>
        private System.Collections.Generic.List<IDetalleInmuebleCom> _inmueblesList = null;
        private IDetalleInmuebleCom[] _inmueblesField = null;

        public string ReferenciaExterna { get; set; }

        public IDetalleInmuebleCom[] Inmuebles
        {
            // Returns the assigned array when there is one, otherwise a new array copied from a
            // non-empty list, otherwise null. Example: three AddInmueble calls give a
            // three-element copy on each read. Assigning Inmuebles = new IDetalleInmuebleCom[0]
            // then makes reads return that empty array, because only a null array falls back to
            // the list.
            get
            {
                if (_inmueblesField != null)
                {
                    return _inmueblesField;
                }
                else
                {
                    // Convertimos la lista a un Array
                    if (_inmueblesList != null && _inmueblesList.Count > 0)
                    {
                        return _inmueblesList.ToArray();
                    }
                    else
                    {
                        return _inmueblesField;
                    }
                }
            }
            set
            {
                // Assigning null makes the list the getter's source again; the setter never clears
                // the list.
                _inmueblesField = value;
            }
        }

        public string ImporteTransmisionInmueblesSujetoAIVA { get; set; }

        public string NIFRepresentante { get; set; }

        public string NIFRepresentanteContraparte { get; set; }

        public string NumRegistroAcuerdoFacturacion { get; set; }

        public IEntidadSucedidaCom EntidadSucedida { get; set; }

        /// <summary>
        /// Paired with CuponSpecified; nothing in this class sets or checks that flag, so the
        /// client has to set both.
        /// </summary>
        public SiEnumCom Cupon { get; set; }

        public bool CuponSpecified { get; set; }

        // Métodos
        public void AddInmueble(IDetalleInmuebleCom inmueble)
        {
            // Lazily creates the list and appends in call order, accepting null and duplicates; a
            // failure is rethrown as a plain Exception with a prefixed message and no inner
            // exception.
            try
            {
                if (_inmueblesList == null)
                {
                    _inmueblesList = new System.Collections.Generic.List<IDetalleInmuebleCom>();
                }
                _inmueblesList?.Add(inmueble);
            }
            catch (Exception ex)
            {
                throw new Exception("Error al añadir un inmueble a la lista. " + ex.Message);
            }
        }
    }

    //------------------ CLASS DetalleInmuebleCom -------------------
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.Guid("FAB4A944-FC99-4370-A891-D22504C16999")]
    [System.Runtime.InteropServices.ProgId("CallaBex_TicketBAI_Osatu_V1_0.DetalleInmuebleCom")]
    [System.Runtime.InteropServices.ComSourceInterfaces(typeof(IDetalleInmuebleCom))]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class DetalleInmuebleCom : IDetalleInmuebleCom
    {
        public SituacionInmuebleEnumCom SituacionInmueble { get; set; }

        public string ReferenciaCatastral { get; set; }
    }

    //------------------ CLASS EntidadSucedidaCom -------------------
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.Guid("64D81CA8-EAA7-47FE-BCA5-A1E63F00E308")]
    [System.Runtime.InteropServices.ProgId("CallaBex_TicketBAI_Osatu_V1_0.EntidadSucedidaCom")]
    [System.Runtime.InteropServices.ComSourceInterfaces(typeof(IEntidadSucedidaCom))]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class EntidadSucedidaCom : IEntidadSucedidaCom
    {
        public string NIF { get; set; }

        public string ApellidosNombreRazonSocial { get; set; }
    }
}
