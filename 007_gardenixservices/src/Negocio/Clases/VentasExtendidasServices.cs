/*
 * Sales extension for services. For series lines it swaps in SerieDocServices as _oInstancia and
 * forwards permission checks and the units dialog to it. The line constructor does this only when
 * series are enabled, the line uses series and the article is not a montaje. The type constructor
 * does it only for the series type. When no instance is set, changes are allowed and showing
 * returns false.
 */
using static brinoria.docsven.Docsven;
using brinoria.functions;
using brinoria.docsven;
using brinoria.enumerations;

namespace gardenix.services.Negocio.Clases
{
    public class VentasExtendidasServices : VentasExtendidas
    {

        #region Constructors
        public VentasExtendidasServices() :
            base() { }

        public VentasExtendidasServices(IDocVentaLin toLinea) :
            base(toLinea)
        {
            // Montaje articles are left out here, so they keep whatever handler the base
            // constructor set.
            if (this._lSeries && toLinea._UsaSeries && !toLinea._oArticulo._EsMontaje)
            {
                //Creación de la clase OBJETO y asignación para las llamadas en los métodos genéricos de la clase base VentasExtendidas.
                this._oInstancia = new SerieDocServices();
            }
        }

        /// <summary>
        /// Only the series extension gets the services serial handler; the other kinds keep the base one.
        /// </summary>
        public VentasExtendidasServices(eTipoExtension teTipoExtension, IDocVentaCab toCabecera) :
            base(teTipoExtension, toCabecera)
        {
            switch (teTipoExtension)
            {
                case eTipoExtension.series:
                    this._oInstancia = new SerieDocServices();
                    break;
                case eTipoExtension.lotes:
                    break;
                default:
                    break;
            }
        }
        #endregion

        #region Methods

        /// <summary>
        /// `new` hides the base method, so this runs only through a reference typed as
        /// VentasExtendidasServices, as in the extension methods. With no handler, any change is
        /// allowed.
        /// </summary>
        public new bool _Operacion_Permitida(brinoria.docsven.Docsven.IDocVentaLin toLinea, CampsDocVentaLin teCampo, object toValue, ref string tcMensajeError)
        {
            if (_oInstancia != null)
            {
                return _oInstancia._Operacion_Permitida(toLinea, teCampo, toValue, ref tcMensajeError);
            }
            else
            {
                return true;
            }
        }

        public new bool _Show(brinoria.docsven.Docsven.IDocVentaLin toLinea, CampsDocVentaLin teCampo, object toValue, object toRestricciones, ref string tcMensajeError)
        {
            if (_oInstancia != null)
            {
                return _oInstancia._Show(toLinea, teCampo, toValue, toRestricciones, ref tcMensajeError);
            }
            else
            {
                // With no handler nothing is shown and false is returned, which __Show passes on
                // to its caller.
                return false;
            }
        }

        #endregion

    }
}
