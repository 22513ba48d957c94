/*
 * Part of a generic sales document that backs its currency and date properties with the header and
 * passes line transfers on to matching add-ons in a destination document. It also raises
 * property-change notifications, keeps a list of progress observers, checks candidate values
 * through the currency-change routine and builds the date and name used for printing.
 * Dispose(true) runs once, guarded by disposedValue. It calls _Destroy and then _LiberarMemoria,
 * which clears caches, unhooks event handlers, disposes data tables and swaps in fresh header and
 * footer instances.
 */
using brinoria.ewbase;
using brinoria.functions;
using brinoria.formul.Clases;
using brinoria.interficies;
using brinoria.reports;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace brinoria.docsven
{
    public partial class Docsven
    {
        /// <summary>
        /// Clase que representa un documento de venta e implementa la interfaz IDocVenta.
        /// 
        /// Esta clase encapsula toda la lógica común de documentos de venta incluyendo:
        /// - Cálculos de totales y reparto de costes
        /// - Manejo de divisas y cambio de moneda
        /// - Gestión de representantes y vendedores
        /// - Información de retención y CIS
        /// - Validaciones y comprobaciones
        /// - Gestión documental
        ///
        /// <typeparam name="_TipoDocCab">Tipo de cabecera del documento (obveVan_Cab o derivado)</typeparam>
        /// <typeparam name="_TipoDocLin">Tipo de línea del documento (obveVan_Lin o derivado)</typeparam>
        /// <typeparam name="_TipoDocPie">Tipo de pie del documento (obveVan_Pie o derivado)</typeparam>
        /// </summary>
        public partial class obveVan<_TipoDocCab, _TipoDocLin, _TipoDocPie> :
            IDocVenta<_TipoDocCab, _TipoDocLin, _TipoDocPie>,
            IDocumentoTipado, IDocumentoImprimible,
            ISageReportsFilterProvider, ISageReportsDataProvider, ISageReportsEditDataProvider,
            IDisposable, IDivisaOperable,
            IDivisaOperableTipoCambio, IProgresoObservable<ProgresoProceso>,
            INotifyPropertyChanged, IGestionDocumental, IMarcaImpreso, IAddons, IGetPropiedades
            where _TipoDocCab : IDocVentaCab
            where _TipoDocLin : IDocVentaLin
            where _TipoDocPie : IDocVentaPie
        {

    #region Propiedades Comunes

            #region Divisas

            /// <summary>
            /// These properties hold no state of their own. Each get or set goes to whatever object
            /// _Cabecera returns at the moment of the call.
            /// </summary>
            public decimal _Cambio { get { return _Cabecera._Cambio; } set { _Cabecera._Cambio = value; } }
            public eTipoCambio _TipoCambio { get { return _Cabecera._TipoCambio; } set { _Cabecera._TipoCambio = value; } }
            public string _Mensaje_Info_Cambio { get { return _Cabecera._Mensaje_Info_Cambio; } set { _Cabecera._Mensaje_Info_Cambio = value; } }
            public string _Divisa { get { return _Cabecera._Divisa; } set { _Cabecera._Divisa = value; } }
            public Divisa _oDivisa { get { return _Cabecera._oDivisa; } set { _Cabecera._oDivisa = value; } }
            public DateTime _Fecha { get { return _Cabecera._Fecha; } set { _Cabecera._Fecha = value; } }

            #endregion


            /// <summary>
            /// Invoke Addons with Line IDocVentaLin
            /// </summary>
            protected internal bool _Addons_LineaToDocumento(dynamic toDocumentoDestino, dynamic toLineaOrigen, dynamic toLineaDestino, bool tlVisualLayer = true)
            {
                // The method returns true at once when there are no add-ons or any argument is
                // null, so callers treat "nothing to run" as acceptance.
                bool _Addons_ = _Addons.Count <= 0;
                if (_Addons_ || toLineaOrigen == null || toLineaDestino == null || toDocumentoDestino == null)
                    return true;

                bool _Result_ = true;
                string _Method_ = string.Empty;
                _ExtensionDocVentaDocumento _oExtension_;

                // Each add-on of this document is paired with the add-on under the same key in the
                // destination. Only add-ons that report _IsTraspasable take part.
                foreach (KeyValuePair<string, object> _Item_ in _Addons)
                {
                    try
                    {
                        _oExtension_ = (_ExtensionDocVentaDocumento)_Item_.Value;
                        if (_oExtension_ != null && _oExtension_._IsTraspasable())
                        {
                            // The destination is dynamic, so the lookup of its _Addons by key is
                            // resolved at run time.
                            _ExtensionDocVentaDocumento _oExtensionDoc_Destino_ = (_ExtensionDocVentaDocumento)toDocumentoDestino._Addons[_Item_.Key];
                            if (_oExtensionDoc_Destino_ != null)
                            {
                                // Every add-on still runs, but a rejection from any of them is
                                // kept, so the value returned is true only if all add-ons that
                                // ran accepted the transfer.
                                _Result_ = _oExtension_._LineaToDocumento(
                                    _oExtensionDoc_Destino_,
                                    toLineaOrigen,
                                    toLineaDestino,
                                    tlVisualLayer
                                    ) && _Result_;
                            }
                        }
                    }
                    catch (Exception _Exception_)
                    {
                        // An exception from one add-on is shown with its key and the loop moves on
                        // to the next add-on. A failing add-on leaves _Result_ as it was, so one
                        // throwing while the others accept still returns true.
                        _Addons_Messagebox(_Item_.Key, "_Linea_To_Documento", _Exception_.Message);
                    }
                }

                return _Result_;
            }

            #endregion

            #region Control de Cambios
            public event PropertyChangedEventHandler PropertyChanged;

            private void NotifyPropertyChanged(string info)
            {
                // The handler is copied to a local first, so an unsubscribe between the null check
                // and the call cannot turn the invocation into a null call.
                PropertyChangedEventHandler d = this.PropertyChanged;
                if (d != null)
                {
                    d(this, new PropertyChangedEventArgs(info));
                }
            }

            #endregion

            #region Destructores

            /// <summary>
            /// A second call does nothing because disposedValue is already set. Cleanup runs only
            /// when disposing is true; with false, the method just marks the object as disposed.
            /// </summary>
            protected virtual void Dispose(bool disposing)
            {
                if (!disposedValue)
                {
                    if (disposing)
                    {
                        // _Destroy runs before _LiberarMemoria, so it still sees the collections,
                        // handlers, header and footer before they are cleared or replaced.
                        _Destroy();
                        _LiberarMemoria();
                    }

                    disposedValue = true;
                }
            }

            public void Dispose()
            {
                Dispose(true);
                GC.SuppressFinalize(this);
            }


            /// <summary>
            /// The null-conditional calls let this run even when a collection was never created.
            /// Each collection is cleared before being nulled, so other holders of the same
            /// instance also see it empty.
            /// </summary>
            protected virtual void _LiberarMemoria()
            {
                _dicClave?.Clear();
                _dicClave = null;

                _TiposIvaDocumento?.Clear();
                _TiposIvaDocumento = null;

                _VendedoresDocumento?.Clear();
                _VendedoresDocumento = null;

                _TipoRetencionDocumento?.Clear();
                _TipoRetencionDocumento = null;

                _dicAsiEscandalloClonar?.Clear();
                _dicAsiEscandalloClonar = null;

                // _Addons is cleared but not nulled. Later callers such as
                // _Addons_LineaToDocumento find Count 0 and return true instead of failing on
                // null.
                _Botones = null;
                _Addons?.Clear();

                // Removing a newly built delegate for the same method and target detaches the one
                // added earlier, so the navigator no longer holds a reference to this document.
                if (this._Navegacion != null)
                {
                    _Navegacion._ValorActual_Change_After -= new ewBonotera._ValorActual_Change_After_Handler(_Navegacion__ValorActual_Change_After);
                    _Navegacion._ValorActual_Change_Before -= new ewBonotera._ValorActual_Change_Before_Handler(_Navegacion__ValorActual_Change_Before);
                }

                // This must run while _oCabecera is still the old header. Once
                // _LiberarMemoriaCabecera replaces it, the old header could no longer be reached
                // to detach DocVenta_PropertyChanged.
                if (_oCabecera is INotifyPropertyChanged)
                    ((INotifyPropertyChanged)_oCabecera).PropertyChanged -= DocVenta_PropertyChanged;

                LiberarDatatable();

                // Header, lines and footer are released last, after every handler that could touch
                // them has been unhooked.
                _LiberarMemoriaCabecera();
                _LiberarMemoriaLineas();
                _LiberarMemoriaPie();
            }


            /// <summary>
            /// Each table is passed by ref, so the helper can change the field itself and not only
            /// the table it points to.
            /// </summary>
            private void LiberarDatatable()
            {
                FUNCTIONS._DisposeDatatable(ref _dtLineaCopia);
                FUNCTIONS._DisposeDatatable(ref _dtCopiaCabeceraPie);
                FUNCTIONS._DisposeDatatable(ref _dtLoadDocumento);
                FUNCTIONS._DisposeDatatable(ref _dtLoadGiros);
                FUNCTIONS._DisposeDatatable(ref _dtLoadPortes);
            }

            protected virtual void _LiberarMemoriaCabecera()
            {
                // The header is replaced rather than nulled, through Activator.CreateInstance.
                // That call needs a public parameterless constructor on the header type and throws
                // during disposal without one.
                _oCabecera = (_TipoDocCab)Activator.CreateInstance(typeof(_TipoDocCab));
            }

            protected virtual void _LiberarMemoriaLineas()
            {
                _Lineas?.Clear();
                _Lineas = null;
            }


            protected virtual void _LiberarMemoriaPie()
            {
                // The footer is replaced the same way as the header, so the footer type also needs
                // a public parameterless constructor.
                _oPie = (_TipoDocPie)Activator.CreateInstance(typeof(_TipoDocPie));
                FUNCTIONS._DisposeDatatable(_Pie._Iva);
            }

            #endregion

            #region Metodos comunes
            /// <summary>
            /// tcMensaje takes whatever message _CambioDivisa produces. A refusal from it refuses
            /// the value, and the empty message set first is then overwritten.
            /// </summary>
            public bool _PermitirCambioValor(object sender, string tcValorCandidato, out string tcMensaje)
            {
                tcMensaje = "";
                if (!this._CambioDivisa(tcValorCandidato, out tcMensaje))
                    return false;

                return true;
            }

            #endregion

            #region Delegados Comunes

            /// <summary>
            /// Contains and IndexOf compare by Equals, so subscribing an equal observer again
            /// overwrites its slot instead of adding a duplicate. The list therefore holds at most
            /// one entry per observer.
            /// </summary>
            public IDisposable Subscribe(IProgresoObserver<ProgresoProceso> toObservador)
            {
                if (!this._lisObservadores.Contains(toObservador))
                {
                    this._lisObservadores.Add(toObservador);
                }
                else
                {
                    this._lisObservadores[this._lisObservadores.IndexOf(toObservador)] = (toObservador);
                }

                return this._lisObservadores as IDisposable;
            }

            /// <summary>
            /// Because Subscribe never adds duplicates, removing the first match removes the
            /// observer completely. An unknown observer is ignored.
            /// </summary>
            public void UnSubscribe(IProgresoObserver<ProgresoProceso> toObservador)
            {
                if (this._lisObservadores.Contains(toObservador))
                {
                    this._lisObservadores.Remove(toObservador);
                }
            }


            #endregion





            #region Metodos IDocumentoImprimible
            /// <summary>
            /// The pattern gives two-digit day, two-digit month and the last two digits of the
            /// year. The "/" in a custom format is replaced by the current culture's date
            /// separator.
            /// </summary>
            string IDocumentoImprimible._Fecha => string.Format("{0:dd/MM/yy}", this._Cabecera._Fecha);
            

            string IDocumentoImprimible._Nombre
            {
                get
                {
                    // The prefix is "AL" for the C_ALBVEN table. Otherwise it is the first two
                    // characters of the document type's name in upper case, so a name starting
                    // with "pe" gives "PE", and a name shorter than two characters makes Substring
                    // throw. The trimmed letter and number are appended, so a letter of " A" and a
                    // number of " 12" give "PEA12".
                    var _Simple_ = this._Tabla == "C_ALBVEN" ? "AL" : this._TipoDocumento.ToString().Substring(0, 2).ToUpper();
                    return $"{_Simple_}{this._Letra.Trim()}{this._Numero.Trim()}";
                }
            }


            #endregion
        }
    }
}
