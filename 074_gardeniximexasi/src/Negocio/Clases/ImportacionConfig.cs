/*
 * Carries the options for an import of accounting entries. These cover whether to create invoice
 * entry forecasts and mark forecasts as collected or paid, and whether to import later entries.
 * They also set a currency for entries without one, the handling of analytics and plan accounts,
 * and the series for sales invoice entries and their rectifying ones. Every value is a plain
 * read/write property, with no validation or link between options.
 */
using gardenix.imexasi.Negocio.Enums;
using gardenix.imexasi.Negocio.Interficies;

namespace gardenix.imexasi.Negocio.Clases
{
    public class ImportacionConfig : IImportacionConfig
    {
        /// <summary>
        /// Each bool option defaults to false until it is set.
        /// </summary>
        private bool _lCrearPrevisionesAsientosFacturas;
        public bool _CrearPrevisionesAsientosFacturas
        {
            get { return _lCrearPrevisionesAsientosFacturas; }
            set { _lCrearPrevisionesAsientosFacturas = value; }
        }

        private bool _lImportarAsientosPosteriores;
        public bool _ImportarAsientosPosteriores
        {
            get { return _lImportarAsientosPosteriores; }
            set { _lImportarAsientosPosteriores = value; }
        }

        private bool _lMarcarPrevisionesCobradasPagadas;
        public bool _MarcarPrevisionesCobradasPagadas
        {
            get { return _lMarcarPrevisionesCobradasPagadas; }
            set { _lMarcarPrevisionesCobradasPagadas = value; }
        }

        /// <summary>
        /// Defaults to empty text rather than null. The setter accepts any value, including null.
        /// </summary>
        private string _lDivisaAsientosSinDivisa = "";
        public string _DivisaAsientosSinDivisa
        {
            get { return _lDivisaAsientosSinDivisa; }
            set { _lDivisaAsientosSinDivisa = value; }
        }

        private bool _lAsignarPlanesEnAsientosSinAnalitica;
        public bool _AsignarPlanesEnAsientosSinAnalitica
        {
            get { return _lAsignarPlanesEnAsientosSinAnalitica; }
            set { _lAsignarPlanesEnAsientosSinAnalitica = value; }
        }

        /// <summary>
        /// Both enum fields start at the enum's zero value, since nothing assigns them when the
        /// object is built.
        /// </summary>
        private ImportarAnaliticaAsientos _eImportarAnaliticaAsientos;

        public ImportarAnaliticaAsientos _ImportarAnaliticaAsientos
        {
            get { return _eImportarAnaliticaAsientos; }
            set { _eImportarAnaliticaAsientos = value; }
        }

        private AsignarCuentasPlanesAnaliticos _eAsignarCuentasPlanesAnaliticos;

        public AsignarCuentasPlanesAnaliticos _AsignarCuentasPlanesAnaliticos
        {
            get { return _eAsignarCuentasPlanesAnaliticos; }
            set { _eAsignarCuentasPlanesAnaliticos = value; }
        }

        /// <summary>
        /// Both series default to empty text and are set independently of each other.
        /// </summary>
        private string _cSerieAsientosFacturaVenta = "";
        public string _SerieAsientosFacturaVenta
        {
            get { return _cSerieAsientosFacturaVenta; }
            set { _cSerieAsientosFacturaVenta = value; }
        }

        private string _cSerieRectiAsientosFacturaVenta = "";
        public string _SerieRectiAsientosFacturaVenta
        {
            get { return _cSerieRectiAsientosFacturaVenta; }
            set { _cSerieRectiAsientosFacturaVenta = value; }
        }

    }
}
