namespace brinoria.interficies
{
    using System;
    using System.Data;
    using System.Windows.Forms;
    using brinoria.formul.UserControls;
    using brinoria.formul.Forms;
    #pragma warning disable 1591

    /// <summary>
    /// Representación gráfica de clase IArqueoTpv
    /// </summary>
    public interface IArqueoTpv
    {
        #region Métodos
        /// <summary>
        /// Método para realizar el proceso de arqueo.
        /// </summary>
        void _Arquear();

        /// <summary>
        /// Método para eliminar los datos del arqueo anterior.
        /// </summary>
        bool _DesArquear();

        /// <summary>
        /// Método que carga los datos necesarios para realizar el cálculo.
        /// </summary>
        bool _Load();

        /// <summary>
        /// Método que guarda todos los datos obtenidos del arqueo a las tablas correspondientes.
        /// </summary>
        bool _Save();

        /// <summary>
        /// Método que descarga todos los datos cargados al salir del formulario.
        /// </summary>
        void _DescargarDatos();

        /// <summary>
        /// Método que monta una tabla con los datos a guardar.
        /// </summary>
        /// <returns>Tabla con los datos a guardar en la tabla</returns>
        DataTable _MontaArqueo();

        /// <summary>
        /// Método que obtiene la tabla termporal para guardar en la tabla ARQUEOS para consolidados
        /// </summary>
        void _Obtener_DataTable_Arqueo_Caja();

        /// <summary>
        /// Prints the count of one till; the XML file holds the data and the caption titles the
        /// report.
        /// </summary>
        void _Print(brinoria.tpv.TiposDeArqueos teTipoDeArqueo, string tcFileXMLDatos, string tcCaption);
        /// <summary>
        /// Consolidated print across a till range and a date range; tlTodasCajas covers every till,
        /// whatever tcCajaIni and tcCajaFin say.
        /// </summary>
        void _Print_Consolida(string tcFileXMLDatos, string tcCaption, string tcCajaIni, string tcCajaFin, DateTime dFechaIni, DateTime dFechaFin, bool tlTodasCajas);
        #endregion
    }
    #pragma warning restore 1591
}
