/*
 * Defines Modelo 140 on the shared base for fiscal book models. _InicializarModelos sets its code,
 * screen and name and registers eleven books in a fixed order. _InicializarConfiguracionFiltros
 * enables the period, date and show-records filters.
 */
using brinoria.db;
using CallaBex.S50.Modelos;
using CallaBex.S50.Modelos._140;
using LibroDetOperIntracomunitarias = CallaBex.S50.Modelos._140.LibroDetOperIntracomunitarias;
using LibroBienesInversion = CallaBex.S50.Modelos._140.LibroBienesInversion;
using LibroCobrosRECC = CallaBex.S50.Modelos._140.LibroCobrosRECC;
using LibroPagosRECC = CallaBex.S50.Modelos._140.LibroPagosRECC;
using LibroCobrosEnMetalico = CallaBex.S50.Modelos._140.LibroCobrosEnMetalico;

namespace gardenix.factucert.Negocio.ModelosFiscalLibros._140
{
    /// <summary>
    /// Definición final Modelo 140
    /// </summary>
    public class ModeloFiscal140 : ModeloFiscalLibrosFactucertBase
    {
        #region "Constructores"
        /// <summary>
        /// The overloads pass either an annual flag or a ready filter configuration to the base.
        /// </summary>
        public ModeloFiscal140() { }

        public ModeloFiscal140(bool tlAnual) : base(tlAnual) { }
        public ModeloFiscal140(ConfiguracionFiltros toConfiguracion) : base(toConfiguracion) { }
        #endregion
        /// <inheritdoc />
        protected override void _InicializarModelos()
        {
            // Model code, screen identifier and display name used by the base class.
            this._Modelo = "140";
            this._Pantalla = "MODEL140";
            this._Nombre = "Modelo 140";
            // Books are added in this order; the using aliases make the shared names resolve to
            // the _140 versions.
            this._AddLibro(new LibroEmitidasCertificadas(this));
            this._AddLibro(new LibroEmitidasNoCertificadas(this));
            this._AddLibro(new LibroEmitidasIngresosSinFactura(this));
            this._AddLibro(new LibroRecibidasGastosConFactura(this));
            this._AddLibro(new LibroRecibidasGastosSinFactura(this));
            this._AddLibro(new LibroDetOperIntracomunitarias(this));
            this._AddLibro(new LibroBienesInversion(this));
            this._AddLibro(new LibroCobrosRECC(this));
            this._AddLibro(new LibroPagosRECC(this));
            this._AddLibro(new LibroArrendamientosLocalNegocio(this));
            this._AddLibro(new LibroCobrosEnMetalico(this));
        }
        /// <inheritdoc />
        public override void _InicializarConfiguracionFiltros()
        {
            // All three filters are switched on unconditionally, unlike Modelo 240.
            this._ConfiguracionFiltros._Periodo= true;
            this._ConfiguracionFiltros._Fechas = true;
            this._ConfiguracionFiltros._MostrarRegistros = true;
        }
    }
}
