/*
 * Extends IBaseDA with per-codigoEmpresa lookups that return DTO sequences, Boolean states, string
 * identifiers and a SageNetworkResultadoSincro, plus one update that takes an erpKey.
 * GetEjercicioPredeterminado is the only call that takes no company code.
 */
using brinoria.interficies;
using CallaBex.S50.SageNetwork.Negocio;
using System;
using System.Collections.Generic;

namespace CallaBex.S50.SageNetwork.DataAccess
{
    public interface ISageNetworkEmpresaDA : IBaseDA
    {
        IEnumerable<SageNetworkEmpresaDTO> Get(string codigoEmpresa);

        Boolean ActualizarDeletedEmpresa(string codigoEmpresa, string erpKey);
        Boolean EmpresaConectada(string codigoEmpresa);

        string GuidEmpresa(string codigoEmpresa);

        string GetEjercicioPredeterminado();

        SageNetworkResultadoSincro ValoresSincroAuto(string codigoEmpresa);

        /// <summary>
        /// tipoServicio is a plain int here, while other contracts pass the TipoServicioSage enum.
        /// </summary>
        string ObtenerDatasetIdPorEmpresaYServicio(string codigoEmpresa, int tipoServicio);
    }
}
