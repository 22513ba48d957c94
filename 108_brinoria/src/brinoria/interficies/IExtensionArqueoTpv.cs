/*
 * Declares an extension attached to a till cash count, with _eBeforeAfter holding its TipoExecute
 * phase. Its methods count and uncount, load, save and build the count table. They also print
 * single reports and consolidated reports over till and date ranges.
 */
using System.Data;
using brinoria.tpv;

namespace brinoria.interficies
{
    public interface IExtensionArqueoTpv
    {
        IArqueoTpv _Documento { get; set; }

        TipoExecute _eBeforeAfter { get; set; }

        string _Error_Message { get; set; }

        #region Métodos

        void _Arquear();

        bool _DesArquear();

        bool _Load();

        bool _Save();

        void _DescargarDatos();

        DataTable _MontaArqueo();

        void _Obtener_DataTable_Arqueo_Caja();

        void _Print(TiposDeArqueos teTipoDeArqueo, string tcFileXMLDatos, string tcCaption);

        void _Print_Consolida(string tcFileXMLDatos, string tcCaption,
            string tcCajaIni, string tcCajaFin, System.DateTime dFechaIni,
            System.DateTime dFechaFin, bool tlTodasCajas);

        #endregion
    }
}
