/*
 * Adds a series/lots button and controller for service material grids. The button installs a
 * services-specific controller. When no document or line is set yet, it takes them from the
 * article grid's current row, whose bound item is a ServiceMateriales.Linia. That line's parent
 * supplies both the service document and the line list. The controller classifies the working line
 * as series, lots or neither, and supplies the services series implementation.
 */
using System.Windows.Forms;

using brinoria.ewbase;
using brinoria.botones;
using brinoria.enumerations;
using brinoria.formul;
using brinoria.interficies;
using brinoria.objetos;

namespace gardenix.services.Visual.UserControls
{
    public class BtSeriesLotesServices : BtSeriesLotes
    {
        public BtSeriesLotesServices()
            : base()
        {
            // Replacing the base manager makes ControladorSeries resolve to
            // BotonExtensionSeriesImplServices instead of the base series handler.
            this.OperationManager = new ControladorBotonesExtensionServices();
        }

        /// <summary>
        /// Método para determinar el documento sobre el que actuar
        /// </summary>
        /// <returns></returns>
        protected override bool obtenerDocumentoDeTrabajo()
        {
            if (!this.tengoDocumento())
            {
                if (this.tengoGrid()
                    && this._GridArt._Grid.CurrentRow != null
                    && this._GridArt._Grid.CurrentRow.Index >= 0)
                {
                    object oLinea = this._GridArt._Grid.CurrentRow.DataBoundItem;
                    // The row's bound object is cast to Linia, its _Parent to ServiceMateriales,
                    // and that parent's _DocService becomes the working document; a row bound to
                    // another type throws InvalidCastException.
                    this._Documento = (brinoria.interficies.IDocumentoBase)((Negocio.Clases.ServiceMateriales)((Negocio.Clases.ServiceMateriales.Linia)oLinea)._Parent)._DocService;
                }
                else
                    return false;
            }
            // Re-checks after assignment, so a parent whose _DocService is empty still reports
            // failure.
            return this.tengoDocumento();
        }


        /// <summary>
        /// Método para determinar la línea sobre la que actuar
        /// </summary>
        /// <returns></returns>
        protected override bool obtenerLineaDeTrabajo()
        {
            if (!this.tengoLinea())
            {
                if (this._GridArt != null && this._GridArt._Grid.RowCount > 0)
                {
                    object oLinea = this._GridArt._Grid.CurrentRow.DataBoundItem;
                    // The line is fetched by the grid's current row index into the parent's
                    // _Lineas, so grid row order must match the _Lineas order.
                    this._DocLinea = ((Negocio.Clases.ServiceMateriales)((Negocio.Clases.ServiceMateriales.Linia)oLinea)._Parent)._Lineas[this._GridArt._Grid.CurrentRow.Index];
                }
                else
                    return false;
            }
            // Returns true after assignment without re-checking tengoLinea.
            return true;
        }
    }

    internal class ControladorBotonesExtensionServices : ControladorBotonesExtension
    {
        protected override IBotonExtension ControladorSeries
        {
            get
            {
                // The series handler is created lazily on first access and reused afterwards
                // unless replaced through the setter.
                if (this._oControladorSeries == null)
                {
                    this._oControladorSeries = new BotonExtensionSeriesImplServices();
                }
                return this._oControladorSeries;
            }
            set
            {
                this._oControladorSeries = value;
            }
        }

        public ControladorBotonesExtensionServices()
            : base()
        {
        }

        protected override eTipoExtension determinarTipoDeLinea()
        {
            //por defecto determinamos que la línea en la que estamos trabajando no es ni serie ni lote.
            eTipoExtension eTipoLinea = eTipoExtension.ninguna;
            if (this._LineaDocumento != null)
            {
                // A purchase line with a blank _TipoIva is treated as a header line and reported
                // as neither series nor lots.
                if (this._LineaDocumento is IDocCompraLin && string.IsNullOrWhiteSpace(((IDocCompraLin)this._LineaDocumento)._TipoIva))
                {   //línea de documento de compra de cabecera, no trabajamos con ella
                    return eTipoLinea;
                }
                //comprobar si es serie o lote
                if (this._LineaDocumento._UsaSeries)
                {
                    eTipoLinea = eTipoExtension.series;
                }
                else if (this._LineaDocumento._UsaLotes)
                {
                    eTipoLinea = eTipoExtension.lotes;
                }
            }
            return eTipoLinea;
        }
    }
}
