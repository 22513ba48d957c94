using System;
using System.Runtime.InteropServices;

// The COM interfaces of the TicketBAI common records (CallaBex.TicketBAI, part 026), written from
// the public members of the classes that implement them (the mappers map them by name).
namespace CallaBex.TicketBAI.Interfaces.Entities.ComModel.Common.V1_0
{
    /// <summary>What callers use of CabeceraCom.</summary>
    [ComVisible(true)]
    public interface ICabeceraCom_V1_0
    {
        string IDVersionTBAI { get; set; }
    }

    /// <summary>What callers use of CabeceraZuzenduCom.</summary>
    [ComVisible(true)]
    public interface ICabeceraZuzenduCom_V1_0
    {
        string IDVersion { get; set; }
        string Accion { get; set; }
    }

    /// <summary>What callers use of EmisorCom.</summary>
    [ComVisible(true)]
    public interface IEmisorCom_V1_0
    {
        string NIF { get; set; }
        string ApellidosNombreRazonSocial { get; set; }
        string Territorio { get; set; }
    }

    /// <summary>What callers use of EntidadDesarrolladoraTypeCom.</summary>
    [ComVisible(true)]
    public interface IEntidadDesarrolladoraTypeCom_V1_0
    {
        object Item { get; set; }
        string Item_NIF { get; set; }
        IIDOtroCom_V1_0 Item_IDOtro { get; set; }
        void Dispose();
    }

    /// <summary>What callers use of IDOtroCom.</summary>
    [ComVisible(true)]
    public interface IIDOtroCom_V1_0
    {
        string CodigoPais { get; set; }
        bool CodigoPaisSpecified { get; set; }
        string IDType { get; set; }
        string ID { get; set; }
    }

    /// <summary>What callers use of ResultadosValidacionCom.</summary>
    [ComVisible(true)]
    public interface IResultadosValidacionCom
    {
        string Codigo { get; set; }
        string Descripcion { get; set; }
        string Azalpena { get; set; }
    }

    /// <summary>What callers use of SalidaCom.</summary>
    [ComVisible(true)]
    public interface ISalidaCom
    {
        string IdentificadorTBAI { get; set; }
        string FechaRecepcion { get; set; }
        string Estado { get; set; }
        string Descripcion { get; set; }
        string Azalpena { get; set; }
        IResultadosValidacionCom[] ResultadosValidacion { get; set; }
        string CSV { get; set; }
    }

    /// <summary>What callers use of SoftwareFacturacionTypeCom.</summary>
    [ComVisible(true)]
    public interface ISoftwareFacturacionTypeCom_V1_0
    {
        string LicenciaTBAI { get; set; }
        IEntidadDesarrolladoraTypeCom_V1_0 EntidadDesarrolladora { get; set; }
        string Nombre { get; set; }
        string Version { get; set; }
        void Dispose();
    }

    /// <summary>What callers use of TicketBaiResponseCom.</summary>
    [ComVisible(true)]
    public interface ITicketBaiResponseCom
    {
        ISalidaCom Salida { get; set; }
    }
}
