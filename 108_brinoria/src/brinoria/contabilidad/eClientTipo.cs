// Written from its callers (AsientosDatosIva compares it with the customer's and the supplier's
// type, Cliente.TipoCliente and Proveedor.TipoProveedor: 1 national, 2 community, 3 foreign).
namespace brinoria.contabilidad
{
    /// <summary>
    /// Tipo de cliente a efectos del SII.
    /// </summary>
    public enum eClientTipo
    {
        NACIONAL = 1,
        COMUNITARIO = 2,
        EXTRANJERO = 3
    }

    /// <summary>
    /// Tipo de proveedor a efectos del SII.
    /// </summary>
    public enum eProveedorTipo
    {
        NACIONAL = 1,
        COMUNITARIO = 2,
        EXTRANJERO = 3
    }
}
