/*
 * Chooses and drives one optional extension of article behavior (serials, assemblies or lots),
 * resolved from the dependency injector by the name of a FuncionalidadExtendida value.
 * ArticulosExtendidos holds at most one such implementation and forwards calls to it. When none
 * was resolved, it answers with a neutral result: true, null or nothing. The static extension
 * methods decide which kind applies from the global settings wl_series and wo_lotesconfig, trying
 * serials or assemblies first and lots only when those gave no result. ValoresArticulosExtendidos
 * is a plain implementation of the result interface those validations return.
 */
using System;
using brinoria.@global;
using brinoria.db;
using brinoria.functions;
using brinoria.@global.DependencyInjection;
using brinoria.ewbase;
using brinoria.ewbase.Clases;
using brinoria.articulo.DataAccess.Clases;
using brinoria.enumerations;
using brinoria.interficies;

namespace brinoria.articulo
{
    /// <summary>
    ///     Clase contenedora del funcionamiento de los artículos extendidos
    /// </summary>
    public class ArticulosExtendidos
    {
        /// <summary>
        /// The resolved implementation. It stays null when no flag or type matched, and every
        /// public method checks for that before delegating.
        /// </summary>
        private IArticulosExtendidos _oInstancia;

        private IArticulosExtendidos _Extension
        {
            get
            {
                return _oInstancia;
            }
            set
            {
                _oInstancia = value;
            }
        }

        #region Constructor
        /// <summary>
        ///      Constructor de la clase con 0 parametros
        /// </summary>
        public ArticulosExtendidos()
        {
        }

        /// <summary>
        ///      Constructor de la clase con parámetro de Artículo
        /// </summary>
        public ArticulosExtendidos(Articulo toArticulo)
        {
            // The checks are not exclusive, and each later match replaces the earlier one, so lots
            // win over assemblies and assemblies over serials. For example, an article with both
            // serials and lots uses the lots extension.
            if (toArticulo._UsaSeries)
            {
                _oInstancia = DependencyInjector.Instance.Retrieve<IArticulosExtendidos>(FuncionalidadExtendida.ArticuloSeries.ToString());
            }
            if (toArticulo._EsMontaje)
            {
                _oInstancia = DependencyInjector.Instance.Retrieve<IArticulosExtendidos>(FuncionalidadExtendida.ArticuloMontajes.ToString());
            }
            if (toArticulo._Venlote)
            {
                _oInstancia = DependencyInjector.Instance.Retrieve<IArticulosExtendidos>(FuncionalidadExtendida.ArticuloLotes.ToString());
            }
        }

        /// <summary>
        ///      Constructor de la clase con parámetro de Línea de Documento
        /// </summary>
        public ArticulosExtendidos(IDocumentLinea toLinea, eTipoExtension toTipo) : this(toTipo)
        {
        }

        /// <summary>
        ///      Constructor de la clase con parámetro de Tipo de Extensión
        /// </summary>
        public ArticulosExtendidos(eTipoExtension toTipo)
        {
            // Maps each enum value to its matching registration; a value outside the three leaves
            // the instance null.
            if (toTipo == eTipoExtension.series)
            {
                _oInstancia = DependencyInjector.Instance.Retrieve<IArticulosExtendidos>(FuncionalidadExtendida.ArticuloSeries.ToString());
            }
            if (toTipo == eTipoExtension.montajes)
            {
                _oInstancia = DependencyInjector.Instance.Retrieve<IArticulosExtendidos>(FuncionalidadExtendida.ArticuloMontajes.ToString());
            }
            if (toTipo == eTipoExtension.lotes)
            {
                _oInstancia = DependencyInjector.Instance.Retrieve<IArticulosExtendidos>(FuncionalidadExtendida.ArticuloLotes.ToString());
            }
        }
        #endregion
        #region Variables Publicas

        /// <summary>
        ///      Tipo de extensiones posibles 
        /// </summary>
        public enum eTipoExtension
        {
            series,
            montajes,
            lotes
        }
        #endregion
        #region Funciones Publicas Ampliadas
        /// <summary>
        /// With no extension resolved, the information is treated as shown and true is returned.
        /// </summary>
        public bool _Show_Info(Articulo toArticulo, object toValue)
        {
            if (_oInstancia != null)
            {
                return _oInstancia._Show_Info(toArticulo, toValue);
            }

            return true;
        }

        /// <summary>
        /// Returns null when there is no extension; the static callers read that as no match and go
        /// on to try lots.
        /// </summary>
        public IValoresArticulosExtendidos _Validar_Candidato_Extension(IDocumentLinea toLinea, string tcCodigoCandidato)
        {
            if (_oInstancia != null)
            {
                return _oInstancia._Validar_Candidato_Extension(toLinea, tcCodigoCandidato);
            }

            return null;
        }

        public IValoresArticulosExtendidos _Validar_Candidato_Extension_ArticuloJson(IDocumentLinea toLinea, IArticuloJSon toArticuloJson)
        {
            if (_oInstancia != null)
            {
                return _oInstancia._Validar_Candidato_Extension_ArticuloJson(toLinea, toArticuloJson);
            }

            return null;
        }

        public void _ActivarExtensionArticulo(Articulo toArticulo, bool tlActivar)
        {
            if (_oInstancia != null)
            {
                // The current time is passed as the moment of activation.
                _oInstancia._ActivarExtensionArticulo(toArticulo, tlActivar, DateTime.Now);
            }
        }
        #endregion
    }

    /// <summary>
    ///     Clase contenedora para obtener un objeto Valores Artículos Extendidos ( utilizado para definir el stock de los artíuclos que se activan por otras extensiones )
    /// </summary>
    public static class ExtensionesArticulosExtendidos
    {
        public static bool __Show_Info(this Articulo toArticulo, object toValue)
        {
            // A new wrapper is built for each call, choosing the extension from the article's own
            // flags.
            ArticulosExtendidos loAEx = new ArticulosExtendidos(toArticulo);

            return loAEx._Show_Info(toArticulo, toValue);
        }

        public static IValoresArticulosExtendidos __Validar_Candidato_Extension(this IArticulo toArticulo, IDocumentLinea toLinea,
                                                                string tcCodigoCandidato)
        {
            // Stays null when no extension applies or when none accepts the candidate.
            IValoresArticulosExtendidos loValoresArticulosExtendidos = null;

            // When serials are on, a candidate code that resolves to an assembly article goes to
            // the assembly extension, and any other code goes to the serial extension.
            if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_series")))
            {
                if (!_EsMontaje(tcCodigoCandidato))
                {
                    ArticulosExtendidos loArticulosExtendidos = new ArticulosExtendidos(toLinea, ArticulosExtendidos.eTipoExtension.series);

                    loValoresArticulosExtendidos = loArticulosExtendidos._Validar_Candidato_Extension(toLinea, tcCodigoCandidato);
                }
                else
                {
                    ArticulosExtendidos loArticulosExtendidos = new ArticulosExtendidos(toLinea, ArticulosExtendidos.eTipoExtension.montajes);

                    loValoresArticulosExtendidos = loArticulosExtendidos._Validar_Candidato_Extension(toLinea, tcCodigoCandidato);
                }
            }

            // A non-null result from the serial or assembly extension ends the search before the
            // lots setting is read.
            if (loValoresArticulosExtendidos == null && ((LotesConfig)EW_GLOBAL._GetVariable("wo_lotesconfig"))._ModuloLotes)
            {
                ArticulosExtendidos loArticulosExtendidos = new ArticulosExtendidos(toLinea, ArticulosExtendidos.eTipoExtension.lotes);

                loValoresArticulosExtendidos = loArticulosExtendidos._Validar_Candidato_Extension(toLinea, tcCodigoCandidato);
            }

            return loValoresArticulosExtendidos;
        }
        public static IValoresArticulosExtendidos __Validar_Candidato_Extension_ArticuloJson(this Articulo toArticulo, IDocumentLinea toLinea,
                                                                ArticuloJson toArticuloJson)
        {
            IValoresArticulosExtendidos loValoresArticulosExtendidos = null;

            if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_series")))
            {
                // Same order as the plain-code version, with the candidate's Serie used for the
                // assembly check.
                if (!_EsMontaje(toArticuloJson.Serie))
                {
                    ArticulosExtendidos loArticulosExtendidos = new ArticulosExtendidos(toLinea, ArticulosExtendidos.eTipoExtension.series);

                    loValoresArticulosExtendidos = loArticulosExtendidos._Validar_Candidato_Extension_ArticuloJson(toLinea, toArticuloJson);
                }
                else
                {
                    ArticulosExtendidos loArticulosExtendidos = new ArticulosExtendidos(toLinea, ArticulosExtendidos.eTipoExtension.montajes);

                    loValoresArticulosExtendidos = loArticulosExtendidos._Validar_Candidato_Extension_ArticuloJson(toLinea, toArticuloJson);
                }
            }

            if (loValoresArticulosExtendidos == null && ((LotesConfig)EW_GLOBAL._GetVariable("wo_lotesconfig"))._ModuloLotes)
            {
                ArticulosExtendidos loArticulosExtendidos = new ArticulosExtendidos(toLinea, ArticulosExtendidos.eTipoExtension.lotes);

                loValoresArticulosExtendidos = loArticulosExtendidos._Validar_Candidato_Extension_ArticuloJson(toLinea, toArticuloJson);
            }

            return loValoresArticulosExtendidos;
        }
        public static void __ActivarTrabajoSeriesArticulo(this Articulo toArticulo, bool tlActivar)
        {
            // Only the serial extension is activated, and only when the serials setting is on;
            // otherwise the call does nothing.
            if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_series")))
            {
                ArticulosExtendidos loArticulosExtendidos = new ArticulosExtendidos(ArticulosExtendidos.eTipoExtension.series);

                loArticulosExtendidos._ActivarExtensionArticulo(toArticulo, tlActivar);
            }
        }

        #region "Funciones auxiliares"

        /// <summary>
        /// A code counts as an assembly when loading it as a Montaje yields a non-blank article.
        /// </summary>
        private static bool _EsMontaje(string tcCodigoCandidato)
        {
            brinoria.serie.Montaje loMontaje = new brinoria.serie.Montaje(tcCodigoCandidato);

            loMontaje._Obtener_Articulo();

            if (!string.IsNullOrWhiteSpace(loMontaje._Articulo))
            {
                return true;
            }
            return false;
        }

        #endregion
    }

    /// <summary>
    ///     Clase contenedora para obtener un objeto Valores Artículos Extendidos ( utilizado para definir el stock de los artíuclos que se activan por otras extensiones )
    /// </summary>
    public class ValoresArticulosExtendidos : IValoresArticulosExtendidos
    {
        public string _Articulo { get; set; }
        public decimal _Unidades { get; set; }
        public decimal _Peso { get; set; }
        public string _Lote { get; set; }
        public DateTime? _Caducidad { get; set; }

        /// <summary>
        /// Defaults to empty strings and zero amounts; both constructors leave _Caducidad null.
        /// </summary>
        public ValoresArticulosExtendidos()
        {
            this._Articulo = string.Empty;
            this._Unidades = decimal.Zero;
            this._Peso = decimal.Zero;
            this._Lote = string.Empty;
        }

        /// <summary>
        /// Weight and lot are optional and default to zero and an empty string.
        /// </summary>
        public ValoresArticulosExtendidos(string tcArticulo, decimal tnUnidades, decimal tnPeso = 0, string tcLote = "")
        {
            this._Articulo = tcArticulo;
            this._Unidades = tnUnidades;
            this._Peso = tnPeso;
            this._Lote = tcLote;
        }
    }
}
