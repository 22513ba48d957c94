using System;

namespace brinoria.interficies
{
    /// <summary>
    /// Datos base de IVA de las facturas del asiento
    /// </summary>
    public interface IAsientosBaseDatosIva : IDisposable
    {
        /// <summary>
        /// Serie y número de la factura
        /// </summary>
        string _Factura { get; set; }

        /// <summary>
        /// Cuenta del proveedor
        /// </summary>
        string _Cuenta { get; set; }

        /// <summary>
        /// Nombre del proveedor
        /// </summary>
        string _NombreCuenta { get; set; }

        /// <summary>
        /// Orden de la factura dentro del asiento
        /// </summary>
        int _Orden { get; set; }

        /// <summary>
        /// Cif del Proveedor
        /// </summary>
        string _Cif { get; set; }

        /// <summary>
        /// Nombre
        /// </summary>
        string _Nombre { get; set; }

        /// <summary>
        /// Type code of this invoice record.
        /// </summary>
        string _Tipo { get; set; }
    }
}
