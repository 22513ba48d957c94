using System;
using System.Runtime.InteropServices;

// The COM interfaces of the TicketBAI osatu records (CallaBex.TicketBAI, part 026), written from
// the public members of the classes that implement them (the mappers map them by name).
namespace CallaBex.TicketBAI.Interfaces.Entities.ComModel.Osatu.V1_0
{
    [ComVisible(true)]
    public enum IDVersionEnum
    {
        item10
    }

    [ComVisible(true)]
    public enum SiEnumCom
    {
        S
    }

    [ComVisible(true)]
    public enum SituacionInmuebleEnumCom
    {
        item1,
        item2,
        item3,
        item4
    }

    /// <summary>What callers use of OsatuTicketBAICom.</summary>
    [ComVisible(true)]
    public interface IOsatuTicketBAICom
    {
        ICabeceraCom Cabecera { get; set; }
        IIDFacturaCom IDFactura { get; set; }
        IOsatuOtrosDatosTributariosCom OsatuOtrosDatosTributarios { get; set; }
    }

    /// <summary>What callers use of CabeceraCom.</summary>
    [ComVisible(true)]
    public interface ICabeceraCom
    {
        IDVersionEnum IDVersionTBAI { get; set; }
    }

    /// <summary>What callers use of IDFacturaCom.</summary>
    [ComVisible(true)]
    public interface IIDFacturaCom
    {
        string NIF { get; set; }
        string SerieFactura { get; set; }
        string NumFactura { get; set; }
        string FechaExpedicionFactura { get; set; }
    }

    /// <summary>What callers use of OsatuOtrosDatosTributariosCom.</summary>
    [ComVisible(true)]
    public interface IOsatuOtrosDatosTributariosCom
    {
        string ReferenciaExterna { get; set; }
        IDetalleInmuebleCom[] Inmuebles { get; set; }
        string ImporteTransmisionInmueblesSujetoAIVA { get; set; }
        string NIFRepresentante { get; set; }
        string NIFRepresentanteContraparte { get; set; }
        string NumRegistroAcuerdoFacturacion { get; set; }
        IEntidadSucedidaCom EntidadSucedida { get; set; }
        SiEnumCom Cupon { get; set; }
        bool CuponSpecified { get; set; }
        void AddInmueble(IDetalleInmuebleCom inmueble);
    }

    /// <summary>What callers use of DetalleInmuebleCom.</summary>
    [ComVisible(true)]
    public interface IDetalleInmuebleCom
    {
        SituacionInmuebleEnumCom SituacionInmueble { get; set; }
        string ReferenciaCatastral { get; set; }
    }

    /// <summary>What callers use of EntidadSucedidaCom.</summary>
    [ComVisible(true)]
    public interface IEntidadSucedidaCom
    {
        string NIF { get; set; }
        string ApellidosNombreRazonSocial { get; set; }
    }
}
