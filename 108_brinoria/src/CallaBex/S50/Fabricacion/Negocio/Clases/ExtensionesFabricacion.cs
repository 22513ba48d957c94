/*
 * Wraps an optional series or lot handler for production and transformation documents and forwards
 * document-line operations to it. A constructor chooses the handler once, either from the line's
 * flags and concrete type or from an extension kind. Each public method then delegates to that
 * handler. When no handler was chosen, each method returns a fixed default instead, so callers
 * need no null check of their own.
 */
using System;
using brinoria.interficies;
using brinoria.serie;
using brinoria.lote.Clases;
using CallaBex.S50.Fabricacion.Negocio.Documentos;
using System.Data;
using brinoria.@global;
using static brinoria.articulo.ArticulosExtendidos;

namespace CallaBex.S50.Fabricacion.Negocio.Clases
{
    public class ExtensionesFabricacion
    {
        #region Variables

        /// <summary>
        /// Handler chosen by a constructor; it stays null when no case matched, and the methods
        /// below test for that.
        /// </summary>
        private IFabricacionExtendidas _oInstancia;

        #endregion

        #region Properties

        private IFabricacionExtendidas _Extension
        {
            get { return (_oInstancia); }
            set { _oInstancia = value; }
        }

        #endregion

        #region Funciones

        public ExtensionesFabricacion()
        { }

        /// <summary>
        /// The lot block runs after the series block, so a line with both flags set ends up with
        /// the lot handler. Inside each block the type tests are separate ifs, so the last matching
        /// test wins. A line that matches no listed type, or has neither flag, leaves the handler
        /// null.
        /// </summary>
        public ExtensionesFabricacion(IDocLineaFabricacion toLinea)
        {
            if (toLinea._UsaSeries)
            {
                if (toLinea is CallaBex.S50.Fabricacion.Negocio.Documentos.AlbaranProduccion.AlbaranProduccionDetalle.Linia)
                    _oInstancia = (SerieDocProduccion)Activator.CreateInstance(typeof(SerieDocProduccion));

                // This matches the document header itself, not a detail line, and picks the header
                // variant of the handler.
                if (toLinea is AlbaranProduccion)
                    _oInstancia = (SerieDocProduccionCabecera)Activator.CreateInstance(typeof(SerieDocProduccionCabecera));

                if (toLinea is CallaBex.S50.Fabricacion.Negocio.Documentos.AlbaranTransformacion.AlbaranTransformacionDetalle.Linia)
                    _oInstancia = (SerieDocTransformacion)Activator.CreateInstance(typeof(SerieDocTransformacion));

                if (toLinea is CallaBex.S50.Fabricacion.Negocio.Documentos.AlbaranTransformacion)
                    _oInstancia = (SerieDocTransformacionCabecera)Activator.CreateInstance(typeof(SerieDocTransformacionCabecera));
            }

            if (toLinea._UsaLotes)
            {
                if (toLinea is CallaBex.S50.Fabricacion.Negocio.Documentos.AlbaranProduccion.AlbaranProduccionDetalle.Linia)
                    _oInstancia = (LoteDocProduccion)Activator.CreateInstance(typeof(LoteDocProduccion));

                if (toLinea is AlbaranProduccion)
                    _oInstancia = (LoteDocProduccionCabecera)Activator.CreateInstance(typeof(LoteDocProduccionCabecera));

                if (toLinea is CallaBex.S50.Fabricacion.Negocio.Documentos.AlbaranTransformacion.AlbaranTransformacionDetalle.Linia)
                    _oInstancia = (LoteDocTransformacion)Activator.CreateInstance(typeof(LoteDocTransformacion));

                if (toLinea is AlbaranTransformacion)
                    _oInstancia = (LoteDocTransformacionCabecera)Activator.CreateInstance(typeof(LoteDocTransformacionCabecera));
            }
        }

        /// <summary>
        /// Only series and lots are handled; any other kind leaves the handler null.
        /// </summary>
        public ExtensionesFabricacion(eTipoExtension teTipo)
        {
            switch (teTipo)
            {
                case eTipoExtension.series:
                    // `as` gives null when the created object does not implement the interface, so
                    // the handler can stay null here too.
                    _oInstancia = Activator.CreateInstance(typeof(brinoria.serie.Serie)) as IFabricacionExtendidas;
                    break;
                case eTipoExtension.lotes:
                    _oInstancia = Activator.CreateInstance(typeof(brinoria.lote.Clases.Lote)) as IFabricacionExtendidas;
                    break;
            }
        }

        /// <summary>
        /// Forwards to the handler's _Show. Without a handler it returns false, so the insertion
        /// counts as not done.
        /// </summary>
        public bool _Insertar(IDocLineaFabricacion toLinea, eCampoDocumentLinea teCampo, object toValue, ref string tcMensajeError)
        {
            if (_oInstancia != null)
                return (_oInstancia._Show(toLinea, teCampo, toValue, ref tcMensajeError));
            else return false;
        }

        /// <summary>
        /// Without a handler, update, delete, the can-delete and can-open checks,
        /// operation-permitted, subscription validity and closing operations return true. In that
        /// case nothing blocks the caller.
        /// </summary>
        public bool _Update(IDocLineaFabricacion toLinea)
        {
            if (_oInstancia != null)
                return (_oInstancia._Update(toLinea));
            else return true;
        }

        public bool _Delete(IDocLineaFabricacion toLinea)
        {
            if (_oInstancia != null)
                return (_oInstancia._Delete(toLinea));
            else return true;
        }

        /// <summary>
        /// Without a handler it returns false and leaves tdtResultados unchanged.
        /// </summary>
        public bool _Obtener_Detalle(IDocLineaFabricacion toLinea, ref DataTable tdtResultados)
        {
            if (_oInstancia != null)
                return (_oInstancia._Obtener_Detalle(toLinea, ref tdtResultados));
            else return false;
        }

        public bool _Se_Puede_Borrar(IDocLineaFabricacion toLinea)
        {
            if (_oInstancia != null)
                return (_oInstancia._Se_Puede_Borrar(toLinea));
            else return true;
        }

        public bool _SePuedeAbrir(IDocLineaFabricacion toLinea, bool hayFormulario = false)
        {
            if (_oInstancia != null)
                return (_oInstancia._SePuedeAbrir(toLinea,hayFormulario));
            else return true;
        }

        public bool _Operacion_Permitida(IDocLineaFabricacion toLinea, eCampoDocumentLinea teCampo, object toValue, ref string tcMensajeRespuesta)
        {
            if (_oInstancia != null)
                return (_oInstancia._Operacion_Permitida(toLinea, teCampo, toValue, ref tcMensajeRespuesta));
            else return true;
        }

        /// <summary>
        /// The error message is passed by ref so the handler can fill it; without a handler it is
        /// not touched.
        /// </summary>
        public bool _Suscripcion_Valida(ref string toMensajeError)
        {
            if (_oInstancia != null)
                return (_oInstancia._Suscripcion_Valida(ref toMensajeError));
            else return (true);
        }

        /// <summary>
        /// Without a handler it returns false, as _Insertar and _Obtener_Detalle do, while the
        /// other methods here return true.
        /// </summary>
        public bool _ObtenerCosteLinea(IDocLineaFabricacion toLinea)
        {
            if (_oInstancia != null)
            {
                return (_oInstancia._ObtenerCosteLinea(toLinea));
            }
            else return (false);
        }

        /// <summary>
        /// deshacerCierre goes unchanged to the handler, which decides whether to close or undo the
        /// close.
        /// </summary>
        public bool _OperacionesDeCierre(IDocLineaFabricacion toLinea, bool deshacerCierre)
        {
            if (_oInstancia != null)
            {
                return (_oInstancia._OperacionesDeCierre(toLinea , deshacerCierre));
            }
            else return (true);
        }

        #endregion
    }
}
