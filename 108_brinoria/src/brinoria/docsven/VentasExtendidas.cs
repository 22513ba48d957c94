/*
 * Picks, at construction, one IVentasExtendidas strategy from the dependency injector for a
 * sales-document line or header, then forwards each public call to it. The line constructor
 * chooses by line type plus the series, lots and assembly flags. The header constructor chooses by
 * extension kind and header type. The chosen strategy sits in _oInstancia, which _Extension also
 * exposes. It stays null when no case matches, and then every public method returns a fixed
 * default instead of delegating.
 */
using System;
using System.Collections.Generic;
using System.Data;
using brinoria.@global.DependencyInjection;
using brinoria.@global;
using brinoria.interficies;
using brinoria.enumerations;
using System.Data.OleDb;

// Con la estructura de VentasExtendidas estamos tratando de introducir un
// patron Strategy en las clases de documentos de venta

namespace brinoria.docsven
{
    public class VentasExtendidas
    {
        #region Variables protegidas

        /// <summary>
        /// Null until a constructor finds a matching case; every public method tests it before
        /// delegating.
        /// </summary>
        protected IVentasExtendidas _oInstancia;        

        protected IVentasExtendidas _Extension
        {
            get { return this._oInstancia; }
            set { this._oInstancia = value; }
        }

        /// <summary>
        /// Field initializers run before either constructor body, so the global "wl_Series" flag is
        /// read once per instance; Convert.ToBoolean turns a null value into false.
        /// </summary>
        protected bool _lSeries = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_Series"));              

        #endregion

        #region Constructores

        /// <summary>
        /// Leaves _oInstancia null, so every public method returns its default.
        /// </summary>
        public VentasExtendidas() { }

        /// <summary>
        /// The checks run in order and each match overwrites _oInstancia, so the last one wins: a
        /// line that uses both series and lots ends with the lots strategy, and the budget "LIN"
        /// check at the end can replace anything set before it.
        /// </summary>
        public VentasExtendidas(Docsven.IDocVentaLin toLinea)
        {
            // Series strategies need both the global series flag and the line's own _UsaSeries.
            if (_lSeries && toLinea._UsaSeries)
            {
                if (toLinea is obveVanLinDEPOSITO)
                {
                    // Con series y sin montaje, utilizo la solucion por defecto
                    if (!toLinea._oArticulo._EsMontaje)
                        this._oInstancia = DependencyInjector.Instance.Retrieve<IVentasExtendidas>(FuncionalidadExtendida.DepositoVentaSeries.ToString());
                    else // Con series y con montaje, construyo la de montaje especial de series.    
                        this._oInstancia = DependencyInjector.Instance.Retrieve<IVentasExtendidas>(FuncionalidadExtendida.DepositoVentaMontajes.ToString());
                }

                if (toLinea is docventatpv.obveVanLinTPV)
                {
                    // Con series y sin montaje, utilizo la solucion por defecto
                    if (!toLinea._oArticulo._EsMontaje)
                        this._oInstancia = DependencyInjector.Instance.Retrieve<IVentasExtendidas>(FuncionalidadExtendida.AlbaranVentaSeries.ToString());
                    else // Con series y con montaje, construyo la de montaje especial de series.    
                        this._oInstancia = DependencyInjector.Instance.Retrieve<IVentasExtendidas>(FuncionalidadExtendida.AlbaranVentaMontajes.ToString());
                }

                // En lineas de montaje por kit de presupuesto de venta unicamente.
                if (toLinea is obveVanLinPRESUP && toLinea._oArticulo._EsMontaje)
                {
                    // Budget lines with series but no assembly get no strategy here.
                    this._oInstancia = DependencyInjector.Instance.Retrieve<IVentasExtendidas>(FuncionalidadExtendida.PresupuestoVentaMontajes.ToString());
                }
            }

            // Lot handling does not depend on the global series flag.
            if (toLinea._UsaLotes)
            {
                if (toLinea is obveVanLinDEPOSITO)
                    this._oInstancia = DependencyInjector.Instance.Retrieve<IVentasExtendidas>(FuncionalidadExtendida.DepositoVentaLotes.ToString());

                if (toLinea is docventatpv.obveVanLinTPV)
                    this._oInstancia = DependencyInjector.Instance.Retrieve<IVentasExtendidas>(FuncionalidadExtendida.AlbaranVentaLotes.ToString()); 
            }

            // A budget line whose trimmed _Escandal ends in "LIN" is tied to another line of the
            // same document: with _Escandal " 12LIN ", lcValor becomes "12" and the loop looks for
            // the line whose trimmed _Escandal is "12". The length test keeps Substring from
            // getting a negative start.
            if (toLinea is obveVanLinPRESUP && !string.IsNullOrWhiteSpace(toLinea._Escandal) && toLinea._Escandal.Trim().Length >= 3 && toLinea._Escandal.Trim().Substring(toLinea._Escandal.Trim().Length - 3) == "LIN")
            {
                string lcValor = toLinea._Escandal.Trim().Substring(0, toLinea._Escandal.Trim().Length - 3);

                // The foreach casts each line of the owning document to obveVanLinPRESUP, so all
                // of them must be of that type.
                foreach (obveVanLinPRESUP item in ((Docsven.obveVanLin)toLinea).DocVenta._Lineas)
                {
                    // Only the first matching assembly line that has units with series applies;
                    // break ends the search there.
                    if (item._Escandal.Trim() == lcValor && item._oArticulo._EsMontaje && item._UnidadesConSerie > 0)
                    {
                        this._oInstancia = DependencyInjector.Instance.Retrieve<IVentasExtendidas>(FuncionalidadExtendida.PresupuestoVentaMontajes.ToString());

                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Constructor con parámetros que inicializa el objeto en funcion del tipo de extensión.
        /// 
        /// </summary>
        /// <param name="teTipoExtension">Tipo.de extensión.</param>
        /// <param name="toCabecera">Objeto Cabecera.</param>
        public VentasExtendidas(eTipoExtension teTipoExtension, Docsven.IDocVentaCab toCabecera)
        {
            // Extension kinds or header types with no case here leave _oInstancia null.
            switch (teTipoExtension)
            {
                case eTipoExtension.series:
                    if (toCabecera is docventatpv.obveVanCabTPV)
                        this._oInstancia = DependencyInjector.Instance.Retrieve<IVentasExtendidas>(FuncionalidadExtendida.AlbaranVentaSeries.ToString());
                    else if (toCabecera is obveVanCabDEPOSITO)
                        this._oInstancia = DependencyInjector.Instance.Retrieve<IVentasExtendidas>(FuncionalidadExtendida.DepositoVentaSeries.ToString());
                    break;
                case eTipoExtension.montajes:
                    if (toCabecera is docventatpv.obveVanCabTPV)
                        this._oInstancia = DependencyInjector.Instance.Retrieve<IVentasExtendidas>(FuncionalidadExtendida.AlbaranVentaMontajes.ToString());
                    else if (toCabecera is obveVanCabDEPOSITO)
                        this._oInstancia = DependencyInjector.Instance.Retrieve<IVentasExtendidas>(FuncionalidadExtendida.DepositoVentaMontajes.ToString());
                    else if (toCabecera is obveVanCabPRESUP)
                        this._oInstancia = DependencyInjector.Instance.Retrieve<IVentasExtendidas>(FuncionalidadExtendida.PresupuestoVentaMontajes.ToString());
                    break;
                case eTipoExtension.lotes:
                    if (toCabecera is docventatpv.obveVanCabTPV)
                        this._oInstancia = DependencyInjector.Instance.Retrieve<IVentasExtendidas>(FuncionalidadExtendida.AlbaranVentaLotes.ToString());

                    if (toCabecera is obveVanCabDEPOSITO)
                        this._oInstancia = DependencyInjector.Instance.Retrieve<IVentasExtendidas>(FuncionalidadExtendida.DepositoVentaLotes.ToString()); 
                    break;
            }
        }

        #endregion

        #region Metodos publicos

        /// <summary>
        /// Forwards to the strategy's _Show; with no strategy it returns false and leaves
        /// tcMensajeError unchanged.
        /// </summary>
        public bool _Insertar(Docsven.IDocVentaLin toLinea, CampsDocVentaLin teCampo, object toValue, object toRestricciones, ref String tcMensajeError)
        {
            return this._oInstancia == null ? false : this._oInstancia._Show(toLinea, teCampo, toValue, toRestricciones, ref tcMensajeError);
        }

        /// <summary>
        /// The line update, delete, delete-permission, operation and header update checks all
        /// return true without a strategy, so documents without extensions pass through them.
        /// </summary>
        public bool _Update(Docsven.IDocVentaLin toLinea)
        {
            return this._oInstancia == null ? true : this._oInstancia._Update(toLinea);
        }

        public bool _Delete(Docsven.IDocVentaLin toLinea, bool tlAbono)
        {
            return this._oInstancia == null ? true : this._oInstancia._Delete(toLinea, tlAbono);
        }

        /// <summary>
        /// Without a strategy it returns false and leaves tdtResultados as passed in.
        /// </summary>
        public bool _Obtener_Detalle(Docsven.IDocVentaLin toLinea, ref DataTable tdtResultados)
        {
            return this._oInstancia == null ? false : this._oInstancia._Obtener_Detalle(toLinea, ref tdtResultados);
        }

        public bool _Se_Puede_Borrar(Docsven.IDocVentaLin toLinea)
        {
            return this._oInstancia == null ? true : this._oInstancia._Se_Puede_Borrar(toLinea);
        }

        public bool _Operacion_Permitida(Docsven.IDocVentaLin toLinea, CampsDocVentaLin teCampo, object toValue, ref string tcMensajeError)
        {
            return this._oInstancia == null ? true : this._oInstancia._Operacion_Permitida(toLinea, teCampo, toValue, ref tcMensajeError);
        }

        public bool _Update(Docsven.IDocVentaCab toCabecera, IEnumerable<Docsven.IDocVentaLin> toLineas, CampsDocVentaCab teCampo, Object toValue)
        {
            return this._oInstancia == null ? true : this._oInstancia._Update(toCabecera, toLineas, teCampo, toValue);
        }

        /// <summary>
        /// The &amp;&amp; short-circuits, giving false when no strategy is set.
        /// </summary>
        public bool _ObtenerCosteLinea(Docsven.IDocVentaLin toLinea)
        {
            return this._oInstancia != null && this._oInstancia._ObtenerCosteLinea(toLinea);
        }
        #endregion
    }
}
