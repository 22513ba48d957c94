/*
 * Sets up a sales document object and relays its changes as events to the form and to addons. The
 * constructor copies field lengths and global settings into fields, gives strings and collections
 * empty defaults, runs Inicializar_Constructor_obveVan, then stores the form, subscribes to
 * navigation changes and loads addons, in that order. A document number change is passed to each
 * loaded addon in turn, stopping at the first one that refuses. The _Dispara_Event family raises
 * change events and blocks nesting: a key sits in a list while its handlers run, so a handler that
 * touches the same field or method does not fire it again.
 */
using System;
using System.Linq;
using brinoria.interficies;
using brinoria.formul;
using System.Collections.Generic;
using brinoria.enumerations;
using CallaBex.SII;
using CallaBex.SII.Interfaces;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Windows.Forms;
using brinoria.empresa;
using System.Runtime.CompilerServices;
using brinoria.ewbase;
using brinoria.global;
using Diccionarios = brinoria.@global.Diccionarios;

namespace brinoria.docsven
{
    public partial class Docsven
    {
        public partial class obveVan<_TipoDocCab, _TipoDocLin, _TipoDocPie> : IDocVenta<_TipoDocCab, _TipoDocLin, _TipoDocPie>, IDocumentoTipado, IDocumentoImprimible, ISageReportsFilterProvider, ISageReportsDataProvider, ISageReportsEditDataProvider, IDisposable, IDivisaOperable, IDivisaOperableTipoCambio, IProgresoObservable<brinoria.ewbase.ProgresoProceso>, INotifyPropertyChanged, IGestionDocumental, IMarcaImpreso, IAddons, IGetPropiedades where _TipoDocCab : IDocVentaCab where _TipoDocLin : IDocVentaLin where _TipoDocPie : IDocVentaPie
        {


            /// <summary>
            /// Returns true when the document must be opened read-only. Any single condition is
            /// enough: for example, full screen access with _EnUso set still gives true.
            /// </summary>
            protected internal virtual bool _ConsultarSoloLectura()
            {

                _TiposAccesosPantalla _toTipoAcceso;

                // Permissions are looked up for _cFormAcceso only when linked to a form. Otherwise
                // access counts as Completo, so only the remaining conditions can force read-only.
                if (_LinkForm)
                    _toTipoAcceso = _oUsuario._Acceso(_cFormAcceso, false);
                else
                    _toTipoAcceso = _TiposAccesosPantalla.Completo;

                return _EnUso ||
                       _toTipoAcceso == _TiposAccesosPantalla.Denegado ||
                       _toTipoAcceso == _TiposAccesosPantalla.SoloLectura ||
                       _toTipoAcceso == _TiposAccesosPantalla.BajaSuscripcion ||
                       _Validar_Solo_Lectura() ||
                       _oCabecera._TraspasadoEjercicio ||
                       _llEvaluacionBloqueada ||
                       _llDocumentoEjercicioAnterior;
            }
            #region Instanciacion

            /// <summary>
            /// Constructor de la clase base del documento de venta
            /// </summary>
            /// <param name="toForm">El objeto formulario que llama al constructor</param>
            public obveVan(object toForm)
            {

                // The addons dictionary is created first. It is read by _Addons_Cargar at the end
                // of the constructor and by _Addons_CambiarNumeroDocumento.
                _dicClave = new Dictionary<string, object>();

                // Column lengths are read once here and kept in fields, so later code uses the
                // stored sizes instead of asking the global dictionary again.
                _nLongArt = EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_articulo);
                _nLongNomArt = EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_nombrearticulo);
                _nLongColor = EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_color);
                _nLongTalla = EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_talla);
                _nLongVendedor = EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_vendedor);
                _nLongRuta = EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_ruta);
                _nLongAlmacen = EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_almacen);
                _nLongTarifa = EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_tarifas);
                _nLongFamilia = EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_familia);
                _nLongCuenta = EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_digitos);
                _nLongFpag = EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_fpag);

                // Global variables come back as objects. Convert.ToBoolean turns null into false
                // and Convert.ToString turns null into an empty string, so an unset variable
                // disables a flag rather than failing.
                _llCajas = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_cajas"));
                _llPeso = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_Peso"));
                _llComiBen = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_ComiBen"));
                _lcMascaraMon = Convert.ToString(EW_GLOBAL._GetVariable("wc_mascaramon"));
                _llRecIvaInc = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_RecIVAInc"));
                _llFactSer = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_Factser"));
                _lcEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
                _lcClivarios = Convert.ToString(EW_GLOBAL._GetVariable("wc_clivarios"));
                _llRecc = Convert.ToBoolean(EW_GLOBAL._GetVariable("WL_RECC"));
                _lcAlmacen = Convert.ToString(EW_GLOBAL._GetVariable("wc_almacen"));
                _llDivisa = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_DivisaVenta"));
                _llPVerde = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_PVerde"));
                _llPVerdeInf = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_VerInf"));
                _llIm_Art_Resu = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_Im_Art_Resu"));
                _llEnvALb = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_albenv"));
                // Points are on only when wl_puntos is set and the TUEFID module is not active. If
                // either check fails, the flag stays false.
                _llPuntos = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_puntos")) && !EW_GLOBAL._ModuloActivo("TUEFID");
                // The user value is stored with a "_NET" suffix. For example, USR becomes USR_NET.
                _lcUsuario = Convert.ToString(EW_GLOBAL._GetVariable("wc_usuario")) + "_NET";
                _lcKeyCopy = Convert.ToString(EW_GLOBAL._GetVariable("wc_keycopy"));
                _llMCampos2 = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_mcampos2"));
                _lcAny = Convert.ToString(EW_GLOBAL._GetVariable("wc_any"));
                _llColor = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_color"));
                _llStock = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_stock"));
                _llSeries = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_Series"));
                _llPrecios = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_precios"));
                _llColorGrupem = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_colorgrupem"));
                _lcGrupo = Convert.ToString(EW_GLOBAL._GetVariable("wc_grupo"));
                _llOperario = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_Operari"));
                _llAvisAlb = Convert.ToBoolean(EW_GLOBAL._GetVariable("WL_AVISALB"));
                _llObra = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_obra"));
                _llCosteLineal = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_CosteLin"));
                _llAvisaDto = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_AvisaDto"));
                _llLimite2 = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_Limite2"));
                _llTorbetro = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro"));
                // This flag is set when either of the two variables is true.
                _llAmDefCom = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_amdefcom")) || Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_ampven"));
                _llEscProd = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_escan_produc"));
                _llTrabajaSuplidos = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_suplidos"));
                _lcIvaSuplidos = Convert.ToString(EW_GLOBAL._GetVariable("wc_iva_suplidos"));
                _lModUnicaja = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_modunicaja"));
                _loEnUsoFactura = new brinoria.ewbase.Clases.EnUso();

                // Defaults to true, so the finalizer unlocks the document through
                // _Bloquear_Documento(false) unless something clears this flag first.
                _lDesbloquearAlDestruir = true;

                // These strings start empty rather than null. For example, CambiarNumeroDocumento
                // treats an empty _cNumero as having no current number and forwards nothing.
                _cEmpresa = string.Empty;
                _cLetra = string.Empty;
                _cNumero = string.Empty;
                _cAsi = string.Empty;
                _lMensaje_Error = string.Empty;
                _cKeyCopy = string.Empty;
                _cSql = string.Empty;
                _lSageNetwork = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_einvoice"));
                _oUsuario = brinoria.usuario.Usuario._This;
                _cReportBase = string.Empty;
                _cReportTitlePreview = string.Empty;
                _cFormImp = string.Empty;
                _cTablaCab = string.Empty;
                _cEjercicioDB = string.Empty;
                _cTablaDatos = string.Empty;
                _cCampoNumero = string.Empty;
                _lContado = true;
                _cFormAcceso = string.Empty;
                _llCliPort = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_cliport"));
                _TiposIvaDocumento = new Dictionary<string, Dictionary<string, object>>();
                _VendedoresDocumento = new Dictionary<string, Dictionary<string, object>>();
                _TipoRetencionDocumento = new Dictionary<string, Dictionary<string, object>>();

                _loEnUso = new brinoria.ewbase.Clases.EnUso();
                _lPreguntarPorMaximoImporte = true;

                // The line amount limit is checked only when a company is loaded and its TPV
                // configuration has a nonzero _ImporteMaximoLinea. A value of 0, or no company,
                // turns the check off.
                if (!(EW_GLOBAL._Empresa == null))
                {
                    _lControlMaximoImporteLinia = EW_GLOBAL._Empresa._ConfigTPV._ImporteMaximoLinea != 0;
                }
                else
                {
                    _lControlMaximoImporteLinia = false;
                }

                _eInsertUpdateCabecera = eTipoActualizacionDocumento.Nothing;
                _lRefreshForm = true;
                _nEnviarFacturaSageNetwork = 2;
                _StockArt = new velnetor.StockArt(optimizarconsultas: true);
                _Addons = new Dictionary<string, object>();
                _FormDocumentoBaseType = typeof(brinoria.docsven.Forms.frmDocVentaAlbaran);
                // These lists hold the keys currently being raised by the _Dispara_Event methods.
                // They must exist before any event fires, since each raise calls Contains on them.
                _LlistaMetodes = new List<brinoria.docsven.MetodoFinalizado>();

                _LlistaCamps = new List<brinoria.docsven.CampsDocVenta>();
                _LlistaCampsCab = new List<brinoria.docsven.CampsDocVentaCab>();
                _LlistaCampsLin = new List<string>();
                _LlistaCampsPie = new List<brinoria.docsven.CampsDocVentaPie>();

                _lisObservadores = new List<IProgresoObserver<ProgresoProceso>>();

                // Runs after all defaults above are set, so it sees them and can replace them.
                // _oForm is assigned only after this call returns.
                Inicializar_Constructor_obveVan();

                _oForm = toForm;

                // The handlers are attached only if _Navegacion is non-null at this point. If it
                // is null, navigation value changes reach this object through no handler.
                if (_Navegacion != null)
                {
                    _Navegacion._ValorActual_Change_After += _Navegacion__ValorActual_Change_After;
                    _Navegacion._ValorActual_Change_Before += _Navegacion__ValorActual_Change_Before;
                }

                // Addons are loaded last, after the form and navigation handlers are in place.
                _Addons_Cargar();
            }

            /// <summary>
            /// If _lDesbloquearAlDestruir is true, the finalizer releases the document lock.
            /// Otherwise it only clears the _Editando flag on _loEnUso.
            /// </summary>
            ~ obveVan()
            {
                if (_lDesbloquearAlDestruir)
                {
                    _Bloquear_Documento(false);
                }
                else
                {
                    _loEnUso._Editando = false;
                }
            }

            /// <summary>
            /// Metodo que recorre las propiedades de los Addons cuando se hace un CAMBIO del NUMERO de DOCUMENTO
            /// </summary>
            /// <param name="teBeforeAfter">Indica si la llamada al metodo se produce antes o despues del cambio de numero del documento</param>
            /// <param name="tcOldNumero">Numero de documento anterior</param>
            /// <param name="tcNewNumero">Nuevo numero de documento</param>
            protected internal bool _Addons_CambiarNumeroDocumento(TipoExecute teBeforeAfter, string tcOldNumero, string tcNewNumero)
            {
                // Starts as true, so with no addons loaded the number change is always allowed.
                bool llReturn = true;
                brinoria.ewbase._ExtensionDocVentaDocumento toDynAddon = null;
                if (_Addons.Count > 0)
                {
                    // Cleared before the loop so that an earlier error does not remain after a run
                    // in which every addon accepts.
                    _Mensaje_Error = "";
                    foreach (KeyValuePair<string, object> item in _Addons)
                    {
                        try
                        {
                            // Each addon value is cast to _ExtensionDocVentaDocumento and told
                            // which phase (before or after) the call belongs to.
                            toDynAddon = (brinoria.ewbase._ExtensionDocVentaDocumento)item.Value;
                            toDynAddon._eBeforeAfter = teBeforeAfter;
                            llReturn = toDynAddon._CambiarNumeroDocumento(tcOldNumero, tcNewNumero);
                            // The first addon to return false copies its message into
                            // _Mensaje_Error and ends the loop. Addons after it are not called.
                            if (!llReturn)
                            {
                                _Mensaje_Error = toDynAddon._Mensaje_Error;
                                break;
                            }
                        }
                        catch (Exception ex)
                        {
                            // An exception, including a failed cast, is recorded and shown for
                            // that addon key, and the loop moves on. llReturn keeps its last
                            // value, so a throwing addon does not by itself make the method return
                            // false.
                            _Mensaje_Error = ex.Message;
                            _Addons_Messagebox(item.Key, "Cambiar número documento", ex.Message);
                        }
                    }
                }
                return llReturn;
            }
            /// <summary>
            /// Metodo al que se llama cuando se cambia el numero del documento
            /// </summary>
            /// <param name="tcOldNumero">NUmero de documento anterior</param>
            /// <param name="tcNewNumero">Nuevo numero de documento</param>
            protected virtual bool CambiarNumeroDocumento(string tcOldNumero, string tcNewNumero)
            {
                // The new number is trimmed and padded on the left with spaces to ten characters.
                // For example, " 123 " becomes seven spaces followed by 123. Longer values are not
                // cut. The comparison below matches _cNumero only if it is stored in the same
                // padded form.
                string lcNewNumero = tcNewNumero.Trim().PadLeft(10);

                bool lReturn = true;

                // Addons are notified only when the stored number and the new one are both
                // non-blank and differ. The stored _cNumero, not tcOldNumero, is passed as the old
                // number.
                if (!string.IsNullOrWhiteSpace(_cNumero) &&
                     !string.IsNullOrWhiteSpace(lcNewNumero) &&
                     _cNumero != lcNewNumero)
                {
                    // Only the After phase is sent from here, and the addons' result becomes this
                    // method's result.
                    lReturn = _Addons_CambiarNumeroDocumento(TipoExecute.After, _cNumero, lcNewNumero);
                }
                return lReturn;
            }

            #endregion

            #region LLAMADAS AL FORM

            protected internal virtual string _Tarifa_Cliente(ref bool tlIVaInc)
            {
                // Delegates to the header's client, passing the header's _Obra. tlIVaInc is passed
                // by reference, so the client's method can set it for the caller.
                return this._Cabecera._oCliente._Tarifa_Cliente(ref tlIVaInc, _oCabecera._Obra);
            }

            /// <summary>
            /// Dispara el evento que solicita el refresco del formulario
            /// </summary>
            protected internal void _Dispara_Event_Refrescar_Form()
            {
                // With no subscribers nothing happens. Otherwise the event is raised with this
                // object as sender and null arguments.
                if (_Event_Refrescar_Form != null)
                {
                    _Event_Refrescar_Form(this, null);
                }
            }

            /// <summary>
            /// Dispara un evento que se ha finalizado un metodo
            /// </summary>
            /// <param name="teMetodo">Evento del metdo que es esta finalizado</param>
            /// <param name="toewCampo">Campo que contiene la informacion</param>
            protected internal void _Dispara_Event_Metode(MetodoFinalizado teMetodo, ewbase.ewCampo toewCampo = null)
            {
                // With no subscribers the method returns without touching the list. Otherwise a
                // method already being raised is skipped. For example, if a handler for method X
                // raises X again, that call returns at once, while a different method Y still
                // fires.
                if (_Event_Metode_Finalitzat != null)
                {
                    if (_LlistaMetodes.Contains(teMetodo)) { return; }

                    // The key is added before the handlers run and removed after they return, so
                    // it blocks repeats only for the duration of this raise.
                    _LlistaMetodes.Add(teMetodo);
                    _Event_Metode_Finalitzat(teMetodo, toewCampo);
                    _LlistaMetodes.Remove(teMetodo);
                }
            }


            /// <summary>
            /// Dispara un evento que se ha producido un cambio en datos de la cabecera
            /// </summary>
            /// <param name="teColumna">Campo que ha lanzado el evento</param>
            protected internal void _Dispara_Event(CampsDocVenta teColumna, ewbase.ewCampo toewCampo = null)
            {
                // Same nesting guard as above, using its own list of CampsDocVenta values.
                if (_Event_Camps_Change != null)
                {
                    if (_LlistaCamps.Contains(teColumna)) { return; }

                    _LlistaCamps.Add(teColumna);
                    _Event_Camps_Change(teColumna, toewCampo);
                    _LlistaCamps.Remove(teColumna);
                }

            }

            /// <summary>
            /// Dispara un evento que se ha producido un cambio en datos de la cabecera
            /// </summary>
            /// <param name="teColumna">Campo que ha lanzado el evento</param>
            protected internal void _Dispara_Event_Cab(CampsDocVentaCab teColumna, ewbase.ewCampo toewCampo)
            {
                // _LlistaCampsCab is shared with the Before and After raisers below. While a
                // column is being raised by any one of the three, the other two skip that same
                // column until it finishes.
                if (_Event_Camps_Cab_Change != null)
                {
                    if (_LlistaCampsCab.Contains(teColumna)) { return; }

                    _LlistaCampsCab.Add(teColumna);
                    _Event_Camps_Cab_Change(teColumna, toewCampo);
                    _LlistaCampsCab.Remove(teColumna);
                }
            }
            /// <summary>
            /// Dispara un evento que se ha producido un cambio en datos de la cabecera
            /// </summary>
            /// <param name="teColumna">Campo que ha lanzado el evento</param>
            protected internal bool _Dispara_Event_Cab_Before(CampsDocVentaCab teColumna, ewbase.ewCampo toewCampo)
            {
                // Starts as true, and handlers may set it to false through ref to reject the
                // change. When the call is skipped because the column is already being raised, it
                // returns true and the change is allowed.
                bool llEvent = true;
                if (_Event_Camps_Cab_Change_Before != null)
                {
                    if (_LlistaCampsCab.Contains(teColumna)) { return llEvent; }

                    _LlistaCampsCab.Add(teColumna);
                    _Event_Camps_Cab_Change_Before(teColumna, toewCampo, ref llEvent);
                    _LlistaCampsCab.Remove(teColumna);
                }
                return llEvent;
            }
            /// <summary>
            /// Dispara un evento que se ha producido un cambio en datos de la cabecera
            /// </summary>
            /// <param name="teColumna">Campo que ha lanzado el evento</param>
            protected internal void _Dispara_Event_Cab_After(CampsDocVentaCab teColumna, ewbase.ewCampo toewCampo)
            {
                // Uses the shared header list, so it is skipped if the same column is still inside
                // a Cab or Cab_Before raise.
                if (_Event_Camps_Cab_Change_After != null)
                {
                    if (_LlistaCampsCab.Contains(teColumna)) { return; }

                    _LlistaCampsCab.Add(teColumna);
                    _Event_Camps_Cab_Change_After(teColumna, toewCampo);
                    _LlistaCampsCab.Remove(teColumna);
                }
            }

            /// <summary>
            /// Dispara un evento que se ha producido un cambio en datos de la linea
            /// </summary>
            /// <param name="teColumna">Campo que ha lanzado el evento</param>
            protected internal void _Dispara_Event_Lin(CampsDocVentaLin teColumna, dynamic toLinia, ewbase.ewCampo toewCampo)
            {
                if (_Event_Camps_Lin_Change != null)
                {
                    string lcLlistaCamps = toLinia._Linea.ToString() + teColumna.ToString();
                    if (_LlistaCampsLin.Contains(lcLlistaCamps)) { return; }

                    _LlistaCampsLin.Add(lcLlistaCamps);
                    _Event_Camps_Lin_Change(teColumna, toLinia, toewCampo);
                    _LlistaCampsLin.Remove(lcLlistaCamps);
                }
            }

            /// <summary>
            /// Dispara un evento que se ha producido un cambio en datos del pie
            /// </summary>
            /// <param name="teColumna">Campo que ha lanzado el evento</param>
            protected internal void _Dispara_Event_Pie(CampsDocVentaPie teColumna, ewbase.ewCampo toewCampo)
            {
                // Same guard as the header raisers, with a separate list for footer columns.
                if (_Event_Camps_Pie_Change != null)
                {
                    if (_LlistaCampsPie.Contains(teColumna)) { return; }

                    _LlistaCampsPie.Add(teColumna);
                    _Event_Camps_Pie_Change(teColumna, toewCampo);
                    _LlistaCampsPie.Remove(teColumna);
                }
            }

            #endregion
        }
    }
}
