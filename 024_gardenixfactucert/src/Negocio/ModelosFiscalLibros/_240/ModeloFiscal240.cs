/*
 * Defines Modelo 240 on the shared base for fiscal book models, registering nine books. The filter
 * configuration depends on the configured sending term: the period filter is enabled only for
 * quarterly sending, while the date and show-records filters are always enabled.
 */
using gardenix.factucert.Negocio.Enums;
using CallaBex.S50.Modelos;
using CallaBex.S50.Modelos.Interficies;
using CallaBex.S50.Modelos._240;
using LibroRecibidas = CallaBex.S50.Modelos._240.LibroRecibidas;
using LibroDetOperIntracomunitarias = CallaBex.S50.Modelos._240.LibroDetOperIntracomunitarias;
using LibroCobrosRECC = CallaBex.S50.Modelos._240.LibroCobrosRECC;
using LibroPagosRECC = CallaBex.S50.Modelos._240.LibroPagosRECC;
using LibroBienesInversion = CallaBex.S50.Modelos._240.LibroBienesInversion;
using LibroOperacionesSeguros = CallaBex.S50.Modelos._240.LibroOperacionesSeguros;
using LibroCobrosEnMetalico = CallaBex.S50.Modelos._240.LibroCobrosEnMetalico;

namespace gardenix.factucert.Negocio.ModelosFiscalLibros._240
{
    /// <summary>
    /// Definición final Modelo 240
    /// </summary>
    public class ModeloFiscal240 : ModeloFiscalLibrosFactucertBase
    {
        #region "Constructores"
        /// <summary>
        /// The overloads pass either an annual flag or a ready filter configuration to the base.
        /// </summary>
        public ModeloFiscal240() { }

        public ModeloFiscal240(bool tlAnual) : base(tlAnual) { }
        public ModeloFiscal240(ConfiguracionFiltros toConfiguracion) : base(toConfiguracion) { }
        #endregion
        /// <inheritdoc />
        public override void _InicializarConfiguracionFiltros()
        {
            // The period filter is set only for quarterly sending; for any other term it is left
            // as it was.
            if (FACTUCERT._FactuCertConfig._ConfigFactuCertModelo._Plazo == PlazoEnvio.Trimestral)
            {
                _ConfiguracionFiltros._Periodo = true;
            }
            _ConfiguracionFiltros._Fechas = true;
            _ConfiguracionFiltros._MostrarRegistros = true;
        }
        /// <inheritdoc />
        protected override void _InicializarModelos()
        {
            // Model code, screen identifier and display name used by the base class.
            this._Modelo = "240";
            this._Pantalla = "MODEL240";
            this._Nombre = "Modelo 240";
            // Books are registered in this order; the using aliases bind LibroRecibidas and the
            // other shared names to the _240 versions.
            this._AddLibro(new LibroEmitidasCertificadas(this));
            this._AddLibro(new LibroEmitidasNoCertificadas(this));
            this._AddLibro(new LibroRecibidas(this));
            this._AddLibro(new LibroDetOperIntracomunitarias(this));
            this._AddLibro(new LibroCobrosRECC(this));
            this._AddLibro(new LibroPagosRECC(this));
            this._AddLibro(new LibroBienesInversion(this));
            this._AddLibro(new LibroOperacionesSeguros(this));
            this._AddLibro(new LibroCobrosEnMetalico(this));
        }
    }
}
