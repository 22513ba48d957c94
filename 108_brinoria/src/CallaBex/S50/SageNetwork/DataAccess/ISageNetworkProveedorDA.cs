/*
 * Mirrors the customer contract for records keyed by codigoEmpresa and codigoProveedor: a DTO
 * query and two Boolean updates that take an erpKey.
 */
using System;
using System.Collections.Generic;

namespace CallaBex.S50.SageNetwork.DataAccess
{
    public interface ISageNetworkProveedorDA
    {
        IEnumerable<SageNetworkProveedorDTO> Get(string codigoEmpresa, string codigoProveedor);
        Boolean ActualizarDeletedProveedor(string codigoEmpresa, string codigoProveedor, string erpKey);
        Boolean ActualizarDeletedContacto(string codigoEmpresa, string codigoProveedor, string erpKey);
    }
}
