/*
 * Declares a per-company configuration lookup keyed by string, lists of series in List and
 * DataTable form, and checks plus a removal step for the terminal's Factucert record.
 */
using CallaBex.S50.NuevoEjercicio.Interficies;
using gardenix.factucert.DataAccess.Dto;
using gardenix.factucert.Negocio.Clases;
using brinoria.interficies;
using System.Collections.Generic;
using System.Data;

namespace gardenix.factucert.DataAccess.Interfaz
{
    public interface IFactucertDA : IBaseDA
    {
        /// <summary>
        /// Builds a dictionary from a list of IDocDetalle, so each string key maps to one
        /// ConfigFactuCert.
        /// </summary>
        Dictionary<string, ConfigFactuCert> ObtenerEmpresasConfig(List<IDocDetalle> lista);

        List<string> ObtenerListaSeriesNoCertificadas();

        DataTable ObtenerSeriesNoCertificadas();

        DataTable ObtenerSeriesCertificadas();

        bool ConsultarTerminalFactucertInicializado();

        bool ConsultarTerminalFactucertDuplicado();

        void EliminarTerminalFactucertDuplicado();
    }
}
