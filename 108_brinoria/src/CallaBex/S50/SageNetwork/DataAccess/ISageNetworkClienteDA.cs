/*
 * Declares data access for records keyed by codigoEmpresa and codigoCliente. Get yields a sequence
 * of SageNetworkClienteDTO, and two update calls take an erpKey and return a Boolean.
 */
using System;
using System.Collections.Generic;
using CallaBex.S50.SageNetwork.Negocio;

namespace CallaBex.S50.SageNetwork.DataAccess
{
    public interface ISageNetworkClienteDA
    {
        IEnumerable<SageNetworkClienteDTO> Get(string codigoEmpresa, string codigoCliente);
        Boolean ActualizarDeletedCliente(string codigoEmpresa, string codigoCliente, string erpKey);
        Boolean ActualizarDeletedContacto(string codigoEmpresa, string codigoCliente, string erpKey);
    }
}
