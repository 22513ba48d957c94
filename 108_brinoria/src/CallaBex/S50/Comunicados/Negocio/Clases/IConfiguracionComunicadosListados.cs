/*
 * Declares the contract for a communication listing configuration and the enums that pick the
 * recipient type, the address and email source for each recipient type, the sending format and the
 * expression kind. Each member carries a Description attribute with its display text, and most
 * enums start NoDefinido at 1, so the members after it count on from 2.
 */
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace CallaBex.S50.Comunicados.Negocio.Clases
{
    /// <summary>
    /// Code, name, body, config and destination group are plain strings; the recipient type and the
    /// expression configuration are typed.
    /// </summary>
    public interface IConfiguracionComunicadosListados
    {
        string _Codigo { get; set; }
        string _Nombre { get; set; }
        string _Cuerpo { get; set; }
        string _Config { get; set; }
        string _GrupoDest { get; set; }
        TipoDestinatarios _TipoDestinatarios { get; set; }
        /// <summary>
        /// The expression configuration can only be read through this interface.
        /// </summary>
        ConfiguracionExpresionesListados _ConfiguracionComunicadosListados { get; }
    }

    /// <summary>
    /// NoDefinido has an empty description, so it shows as blank text; here DireccionPrincipal is 2
    /// and DireccionSegunTipo 3.
    /// </summary>
    public enum OrigenDirPostalClientes
    {
        [Description("")]
        NoDefinido = 1,
        [Description("Dirección principal cliente")]
        DireccionPrincipal,
        [Description("Dirección según tipo dirección ficha cliente")]
        DireccionSegunTipo,
    }
    public enum OrigenDirPostalClientesPotenciales
    {
        [Description("")]
        NoDefinido = 1,
        [Description("Dirección principal cliente potencial")]
        DireccionFicha,
    }
    public enum OrigenDirPostalCuentasContables
    {
        [Description("")]
        NoDefinido = 1,
        [Description("Dirección principal cuenta contable")]
        DireccionPrincipal,
        [Description("Dirección según tipo dirección ficha cuenta")]
        DireccionSegunTipo,
    }
    public enum OrigenDirPostalProveedores
    {
        [Description("")]
        NoDefinido = 1,
        [Description("Dirección principal proveedor")]
        DireccionPrincipal,
        [Description("Dirección según tipo dirección ficha proveedor")]
        DireccionSegunTipo,
    }
    public enum OrigenDirPostalUsuarios
    {
        [Description("")]
        NoDefinido = 1,
        [Description("Dirección principal usuario")]
        DireccionFicha,
    }
    public enum OrigenDirPostalVendedores
    {
        [Description("")]
        NoDefinido = 1,
        [Description("Dirección principal vendedor")]
        DireccionFicha,
    }
    public enum OrigenEmailClientes
    {
        [Description("")]
        NoDefinido = 1,
        [Description("Email según cargo/s")]
        EmailSegunCargo,
        [Description("Email general")]
        EmailNormal,
        [Description("Email factura")]
        EmailFactura,
    }
    public enum OrigenEmailClientesPotenciales
    {
        [Description("")]
        NoDefinido = 1,
        [Description("Email general")]
        EmailFicha,
    }
    public enum OrigenEmailCuentasContables
    {
        [Description("")]
        NoDefinido = 1,
        [Description("Email según cargo/s")]
        EmailSegunCargo,
        [Description("Email general")]
        EmailNormal,
    }
    public enum OrigenEmailProveedores
    {
        [Description("")]
        NoDefinido = 1,
        [Description("Email según cargo/s")]
        EmailSegunCargo,
        [Description("Email general")]
        EmailNormal,
    }
    public enum OrigenEmailUsuarios
    {
        [Description("")]
        NoDefinido = 1,
        [Description("Email general")]
        EmailFicha,
    }
    public enum OrigenEmailVendedores
    {
        [Description("")]
        NoDefinido = 1,
        [Description("Email general")]
        EmailFicha,
    }
    /// <summary>
    /// The values break the sequence: NoDefinido 1, Clientes 2, Proveedores 3, ClientesPotenciales
    /// 4, FicheroExterno 5, Vendedores 6, CuentasContables 7, Usuarios 8, since Vendedores = 6
    /// restarts the count and FicheroExterno is pinned to 5.
    /// </summary>
    public enum TipoDestinatarios
    {
        [Description("")]
        NoDefinido = 1,
        [Description("Clientes")]
        Clientes,
        [Description("Proveedores")]
        Proveedores,
        [Description("Clientes potenciales")]
        ClientesPotenciales,
        [Description("Vendedores")]
        Vendedores = 6,
        [Description("Cuentas contables")]
        CuentasContables,
        [Description("Usuarios")]
        Usuarios,
        [Description("Fichero externo Excel, CSV, XML, JSON")]
        FicheroExterno = 5,
    }
    /// <summary>
    /// Starts at 2 with no NoDefinido member, so a default-initialised field holds 0, which matches
    /// no member.
    /// </summary>
    public enum TipoEnvioComunicados
    {
        [Description("Email")]
        EMail = 2,
        [Description("Impreso")]
        Impreso = 3,
    }
    /// <summary>
    /// Shares EMail 2 and Impreso 3 with TipoEnvioComunicados, so a cast between the two enums
    /// keeps those meanings; Seleccionar 4 and Multiformato 5 exist only here.
    /// </summary>
    public enum TipoEnvioPlantillas
    {
        [Description("Email")]
        EMail = 2,
        [Description("Impreso")]
        Impreso = 3,
        [Description("Seleccionar")]
        Seleccionar = 4,
        // Written from its caller in 062 (RgpdComunicadosManager).
        [Description("Multiformato")]
        Multiformato = 5,
    }
    /// <summary>
    /// Numbered from 0, so Entidad is the default value.
    /// </summary>
    public enum TipoExpresion
    {
        Entidad = 0,
        Libre = 1,
    }
    /// <summary>
    /// Unlike the others, NoDefinido is 0 here, so it is also the default value of a new field.
    /// </summary>
    public enum TipoParentDestinatarios
    {
        [Description("No definido")]
        NoDefinido = 0,
        [Description("Grupo de destinatarios")]
        GrupoDestinatarios = 1,
        [Description("Comunicado")]
        Comunicado = 2,
    }
}
