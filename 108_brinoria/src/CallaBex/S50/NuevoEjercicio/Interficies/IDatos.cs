using System.Collections.Generic;
using System.Data;

namespace CallaBex.S50.NuevoEjercicio.Interficies
{
    /// <summary>
    /// Handler of one kind of data of the year-end wizard (Config.GetClaseDatos): lists the rows of
    /// the origin year, lays out the grid, opens a row's document and carries a row to the new year.
    /// </summary>
    public interface IDatos
    {
        Config.eTipoDato _clave { get; set; }

        /// <summary>
        /// Table under which each carried row is recorded.
        /// </summary>
        string _TablaRegistro { get; set; }

        bool _FiltroFacturable { get; set; }
        bool _NavegarPantalla { get; set; }
        bool _NavegarPantallaEjerAnt { get; set; }

        void _ObtenerDatos(ref DataTable tdtDatos, ref List<IDocDetalle> tLstDetalle);

        void _ColumnasGrid(ref List<ColumnDetalle> tlstColumnas);

        void _NavegarDocumento(IDocDetalle toDetalle);

        bool _TraspasarDato(IDocDetalle toDetalle);

        string _ObtenerClaveRegistro(IDocDetalle toDetalle);

        bool _CargarDatosTraspaso();

        void _RevisarDocumentos(ref List<IDocDetalle> listDetalle);
    }
}
