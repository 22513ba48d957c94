/*
 * Abstract base for button extensions that act on a document, one of its lines and a grid of
 * articles. Callers provide this context through Configurar or the individual setters before a
 * subclass's EjecutarAsignacion runs. The protected checks tell the subclass which parts of the
 * context are present. _ObtenerLineaDeTrabajo picks the line to work on from that context.
 */
using System;
using System.Windows.Forms;
using brinoria.enumerations;
using brinoria.interficies;
using brinoria.ewbase;


namespace brinoria.botones
{
    public abstract class BotonesExtensiones : IBotonExtension
    {


        #region BASE PARA TODA LA EXTENSIÓN

        /// <summary>
        /// Set only by the public constructor, because the private parameterless constructor forces
        /// every subclass to pass a type.
        /// </summary>
        private readonly eTipoExtension _TipoExtension;

        private BotonesExtensiones() { }
        public BotonesExtensiones(eTipoExtension teTipo)
        {
            _TipoExtension = teTipo;
        }

        #endregion
        #region PROPIEDADES Y COMPROBACIONES, DOCUMENTO, LINEA Y GRID

        /// <summary>
        /// Held as dynamic, so members such as _Numero and _Lineas are resolved at runtime, and a
        /// document without them fails only when they are used.
        /// </summary>
        private dynamic _Documento;
        private IDocumentoLineaExtensiones _DocLinea;
        private objetos.UserControls.Mantegrid _GridArt;

        protected bool tengoGrid()
        {
            return _GridArt != null;
        }
        protected bool tengoDocumento()
        {
            return (_Documento != null);
        }
        protected bool tengoNumero()
        {
            return tengoDocumento() && !string.IsNullOrWhiteSpace(_Documento._Numero);
        }

        protected bool tengoLinea()
        {
            return _DocLinea != null;
        }

        protected bool traspasadoEjercicio()
        {
            // A null document or any type not listed falls through to false.
            switch (_Documento)
            {
                case docscompra.ewDocCompraALBARAN compraAlbaran:
                    return compraAlbaran._Cabecera._TraspasadoEjercicio;
                case docscompra.ewDocCompraDEPOSITO compraDeposito:
                    return compraDeposito._Cabecera._TraspasadoEjercicio;
                case docscompra.ewDocCompraFACTURA compraFactura:
                    return compraFactura._Cabecera._TraspasadoEjercicio;
                case docventatpv.obveVanTPV ventaTPV:
                    return ventaTPV._Cabecera._TraspasadoEjercicio;
                case docsven.obveVanDEPOSITO ventaDeposito:
                    return ventaDeposito._Cabecera._TraspasadoEjercicio;
                case docsven.obveVanFRA ventaFactura:
                    return ventaFactura._Cabecera._TraspasadoEjercicio;
            }
            return false;
        }

        protected virtual bool laLineaEsDeArticulo()
        {
            // Assumes a grid with a current row. The grid row index is used directly as the index
            // into _Lineas, so grid rows and document lines must stay in the same order. A line
            // counts as an article when _TipoIva is not blank.
            return !string.IsNullOrWhiteSpace(getDocumento()._Lineas[getGrid()._Grid.CurrentRow.Index]._TipoIva);
        }

        protected bool elGridTieneFilaSeleccionada()
        {
            // Call this before laLineaEsDeArticulo, which reads CurrentRow without checking it.
            return getGrid()._Grid.CurrentRow != null && getGrid()._Grid.CurrentRow.Index >= 0;
        }

        public void setDocumento(object toDocumento)
        {
            _Documento = toDocumento;
        }
        public void setLinea(IDocumentoLineaExtensiones toLinea)
        {
            _DocLinea = toLinea;
        }
        public void setGrid(objetos.UserControls.Mantegrid toGrid)
        {
            _GridArt = toGrid;
        }

        public dynamic getDocumento()
        {
            return _Documento;
        }
        public IDocumentoLineaExtensiones getLinea()
        {
            return _DocLinea;
        }
        public objetos.UserControls.Mantegrid getGrid()
        {
            return _GridArt;
        }

        protected bool _ObtenerLineaDeTrabajo(ref object toLinea)
        {
            // An explicitly set line takes priority and is cleared once taken, so the next call
            // falls back to the grid's current row unless a new line is set.
            if (tengoLinea())
            {
                toLinea = getLinea();
                setLinea(null);
            }
            else if (tengoGrid() && getGrid()._Grid.RowCount > 0)
                toLinea = getDocumento()._Lineas[getGrid()._Grid.CurrentRow.Index];
            else
                return false;
            return true;
        }

        #endregion


        #region PINTAR Y EJECUTAR
        /// <summary>
        /// Pintado del botón
        /// </summary>
        public virtual void Pintar() { }
        /// <summary>
        /// Ejecuta la acción que realizara el botón
        /// </summary>
        public virtual void EjecutarAsignacion(ewCampo toUnidades = null, bool tlAutomatico = false)
        {
            // Subclasses must override this, because the base implementation always throws.
            throw new NotImplementedException();
        }
        #endregion

        /// <summary>
        /// Configura
        /// </summary>
        public void Configurar(dynamic toDocumento, IDocumentoLineaExtensiones toLinea, objetos.UserControls.Mantegrid toGrid)
        {
            // Each call replaces all three values, so passing null for the line or grid clears any
            // earlier one.
            this.setDocumento(toDocumento);
            this.setLinea(toLinea);
            this.setGrid(toGrid);
        }

    }
}
