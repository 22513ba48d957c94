/*
 * Data-access contract built on IBaseDA for records identified by tcCodigo: yes/no existence
 * checks, a Delete keyed by code and model, and DataTable loads.
 */
using brinoria.interficies;
using System.Data;

namespace brinoria.docsven.DataAccess
{
    public interface ILetrasDA : IBaseDA
    {
        bool ExisteSerieClientes(string tcCodigo);
        bool ExisteSerieEmpresa(string tcCodigo);
        /// <summary>
        /// Delete returns void, so callers get no success flag from it.
        /// </summary>
        void Delete(string tcCodigo, string tcModelo);
        bool ExistenFacturasConSerie(string tcCodigo);
        DataTable ObtenerEmpresas();
        bool ExisteSerieOtrosDocumentos(string tcCodigo);
        DataTable CargarDatos(string tcModelo);
        bool ExistenFacturasOperacionREBU(string tcEmpresa, string tcCodigo);
        bool ExistenAutoFacturas(string tcCodigo);
        /// <summary>
        /// LOAD
        /// </summary>
        /// <param name="tcCodigo"></param>
        /// <param name="tcModelo"></param>
        DataTable ObtenerModelosRecti(string tcCodigo, string tcModelo);
    }
}
