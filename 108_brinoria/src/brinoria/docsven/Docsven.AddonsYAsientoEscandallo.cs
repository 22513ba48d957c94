/*
 * Partial member set of the generic sales-document class: it handles line insertion and
 * renumbering, checks made before saving, credit-risk recalculation, the supplied-expenses total,
 * the date of a new document, remapping of escandallo seat identifiers, and passing document
 * events on to the loaded addons. Line renumbering writes each change through _Save_Linea and
 * reports it to addons, so the grid, storage and extensions stay in step. The addon methods share
 * the _Addons collection and set each extension's _eBeforeAfter before calling it, so one
 * extension method can serve both the Before and After phases. They differ in whether a false
 * result stops the loop, is combined with other results, or is overwritten by the next addon.
 */
using System;
using System.Linq;
using System.Data;
using System.Data.Common;
using System.Collections.Generic;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.ComponentModel;

using brinoria.ewbase;
using brinoria.interficies;
using brinoria.cliente.Clases;
using brinoria.@global;
using brinoria.db;
using brinoria.functions;


using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using CallaBex.S50.Addons;

namespace brinoria.docsven
{
    public partial class Docsven
    {
        #region IDOCVENTA + clase obveVan
        public partial class obveVan<_TipoDocCab, _TipoDocLin, _TipoDocPie> : IDocVenta<_TipoDocCab, _TipoDocLin, _TipoDocPie>, IDocumentoTipado, IDocumentoImprimible, ISageReportsFilterProvider, ISageReportsDataProvider, ISageReportsEditDataProvider, IDisposable, IDivisaOperable, IDivisaOperableTipoCambio, IProgresoObservable<ProgresoProceso>, INotifyPropertyChanged, IGestionDocumental, IMarcaImpreso, IAddons, IGetPropiedades
            where _TipoDocCab : IDocVentaCab
            where _TipoDocLin : IDocVentaLin
            where _TipoDocPie : IDocVentaPie
        {
            #region PROCESO CALCULO INICIAL DOCUMENTO

            /// <summary>
            /// FUNCION PARA LA MOVER UNA LINEA DE POSICION DESTINO INDICADA, DEVUELVE EL INDICE DE LA LINEA DESTINO.
            /// 
            /// </summary>
            /// <param name="tnInserLinea">LINEA DONDE MOVEREMOS LA LINEA INDICADA</param>
            /// <param name="tlInsertar">FUNCIÓN PARA INSERTAR LINEAS SI ES FALSO SOLO DEVOLVERA EL INDICE, POR DEFECTO TRUE</param>
            /// <param name="tlForzarLineasMov">SOLO SE MOVERAN LAS LINEAS SI LA LINEA DESTINO CONTIENE CONTENIDO AL MENOS EN EL CAMPO TIPOIVA OPCIONAL</param>
            /// <returns>DEVOLVERA EL INDICE DE LA LINEA PARA METERLE EL CONTENIDO</returns>
            protected int _Buscar_Indice_Lineas(int tnInserLinea, bool tlInsertar = true, bool tlForzarLineasMov = false)
            {
                // Index stays 0 when no line has a number at or above tnInserLinea, so an
                // insertion point past the end, or an empty list, returns 0. Mover holds the list
                // position of the target line.
                int Index = 0, Mover = 0;
                bool MoverLinea = false;

                if (_FindLinea(tnInserLinea) != null)
                {
                    // The search runs from the end, so the match found is the last line carrying
                    // number tnInserLinea.
                    for (int i = _Lineas.Count - 1; i >= 0; i--)
                    {
                        if (_Lineas[i]._Linea == tnInserLinea)
                        {
                            Mover = i;
                            // Without forcing, the line is shifted only if its article, definition
                            // or VAT type is non-blank. A fully blank line is reused in place
                            // instead of being pushed down.
                            if (!tlForzarLineasMov) //PARA TAL COMO ESTABA FUNCIONANDO HESTA AHORA PERFECTAMENTE DEJAMOS IGUAL
                            {
                                if (!(string.IsNullOrWhiteSpace(_Lineas[Mover]._Articulo) &&
                                    string.IsNullOrWhiteSpace(_Lineas[Mover]._Definicion) &&
                                    string.IsNullOrWhiteSpace(_Lineas[Mover]._TipoIva)))
                                {
                                    MoverLinea = true;
                                }
                                else
                                {
                                    MoverLinea = false;
                                }
                            }
                            else
                            {
                                MoverLinea = true;
                            }

                            break;
                        }
                    }
                    // When tlInsertar is false, only the index is computed and the numbering is
                    // left untouched.
                    if (MoverLinea && tlInsertar)
                    {
                        // Adds 1 to the number of the target line and of every line after it,
                        // going from the last line backwards. With consecutive numbers, each line
                        // takes the number its successor has just left. Each rename is persisted
                        // through _Save_Linea and then reported to addons as an After event.
                        for (int i = _Lineas.Count - 1; i >= Mover; i--)
                        {
                            int nLineaOld = _Lineas[i]._Linea;
                            _Lineas[i]._Linea = _Lineas[i]._Linea + 1;
                            _Save_Linea(nLineaOld, _Lineas[i]._Linea);
                            _Addons_MoverLinea(TipoExecute.After, nLineaOld, _Lineas[i]._Linea);

                        }
                        // _nLinMax then tracks the last line's new number.
                        _nLinMax = _Lineas[_Lineas.Count - 1]._Linea;
                    }
                }

                foreach (_TipoDocLin item in _Lineas)
                {
                    if (item._Linea >= tnInserLinea)
                    {
                        Index = _Lineas.IndexOf(item);
                        break;
                    }
                }

                return Index;
            }
            #endregion
            #region PROCESOS GENERALES
            /// <summary>
            /// FUNCION PARA COMPROBAR SI EL OPERADOR TIENE PERMISOS
            /// </summary>
            /// <returns>TRUE SI CORRECTO FALSE SI INCORRECTO</returns>
            private bool Validar_Permisos_Operario_Documento()
            {
                bool Return = true;
                // Checks run only when the document is tied to a form and has content; otherwise
                // the result is true.
                if (_LinkForm)
                {
                    if (!_Documento_Vacio())
                    {
                        foreach (_TipoDocLin item in _Lineas)
                        {
                            // Lines with a blank VAT type are not checked.
                            if (!string.IsNullOrWhiteSpace(item._TipoIva))
                            {
                                if (item._Precio == 0)
                                {
                                    // _Control_Operario decides, by the "PRECIOS_0" key, whether
                                    // the operator may keep a zero price. A false answer ends the
                                    // whole check at once with false, so later lines are not
                                    // examined. Zero units follow the same rule under
                                    // "UNIDADES_0".
                                    if (!_Control_Operario("PRECIOS_0", "No se permiten precios a cero.", (item._Precio == 0), -1))
                                        return false;
                                }
                                if (item._Unidades == 0)
                                {
                                    if (!_Control_Operario("UNIDADES_0", "No se permiten unidades a cero.", (item._Unidades == 0), -1))
                                        return false;
                                }
                            }
                        }
                    }
                }
                // Return is never changed, so reaching this point means true.
                return Return;
            }
            /// <summary>
            /// FUNCION PARA REVISAR SI EN LA ÚLTIMA LÍNEA ESTÁ VACIA QUE SÍ CONTENGA ALGO AL MENOS EN EL CAMPO TIPO IVA OPCIONAL
            /// </summary>
            /// <returns>TRUE SI CORRECTO FALSE INCORRECTO</returns>
            private bool Revisar_Ultima_Linea()
            {
                bool Return = true;

                if (_Lineas.Count > 0)
                {
                    // Only the last line is checked. A blank definition with a VAT type set shows
                    // an error and returns false; an empty list or a blank VAT type passes.
                    if (string.IsNullOrWhiteSpace(_Lineas[_Lineas.Count - 1]._Definicion))
                    {
                        if (!string.IsNullOrWhiteSpace(_Lineas[_Lineas.Count - 1]._TipoIva))
                        {
                            _MessageBox("Es necesario introducir la definición en la última linea.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            Return = false;
                        }
                    }
                }
                return Return;
            }
            /// <summary>
            /// Recalculates and stores the client's credit-risk figures, choosing what to
            /// recalculate from the document type.
            /// </summary>
            public void _Recalcular_Riesgo(string tcClienteOld = "", string tcClienteNew = "", bool tbTodos = false)
            {
                clsLimiteCredito._TipoRecalculo oTipoRecalculo;
                // A quote of type obveVanPRESUP whose header is marked _Futuro skips
                // recalculation. The cast to dynamic reaches that header property at run time.
                if (_TipoDocumento == eTipoDocumento.PresupuestoVenta && this is obveVanPRESUP)
                {
                    if (((dynamic)this)._Cabecera._Futuro) { return; }
                }
                // Orders recalculate pending-to-serve, deposits recalculate everything, and any
                // other type recalculates delivery notes pending invoicing.
                switch (_TipoDocumento)
                {
                    case eTipoDocumento.PedidoVenta:
                        oTipoRecalculo = brinoria.cliente.Clases.clsLimiteCredito._TipoRecalculo.PedidosPendServir;
                        break;

                    case eTipoDocumento.DepositoVenta:
                        oTipoRecalculo = brinoria.cliente.Clases.clsLimiteCredito._TipoRecalculo.Todos;
                        break;

                    default:
                        oTipoRecalculo = brinoria.cliente.Clases.clsLimiteCredito._TipoRecalculo.AlbPendFacturar;
                        break;
                }
                brinoria.cliente.Clases.clsLimiteCredito Calculo = new brinoria.cliente.Clases.clsLimiteCredito();
                Calculo._oTipoRecalculo = oTipoRecalculo;

                // When both clients are given and differ, the old and the new client are each
                // recalculated with the same type, on separate instances. Otherwise only the
                // header's client is recalculated.
                if (!string.IsNullOrWhiteSpace(tcClienteOld) && !string.IsNullOrWhiteSpace(tcClienteNew) && tcClienteNew != tcClienteOld)
                {
                    Calculo._CodigoCliente = tcClienteOld;
                    Calculo._RecalcularYGuardar();
                    Calculo = new brinoria.cliente.Clases.clsLimiteCredito();
                    Calculo._oTipoRecalculo = oTipoRecalculo;
                    Calculo._CodigoCliente = tcClienteNew;
                    Calculo._RecalcularYGuardar();
                }
                else
                {
                    Calculo._CodigoCliente = _Cabecera._Cliente;
                    Calculo._RecalcularYGuardar();
                }
                // For delivery notes with tbTodos, pending orders of the header client are also
                // recalculated, reusing Calculo with its client and type reset.
                if ((_TipoDocumento == eTipoDocumento.AlbaranVenta) & tbTodos)
                {
                    Calculo._CodigoCliente = _Cabecera._Cliente;
                    Calculo._oTipoRecalculo = brinoria.cliente.Clases.clsLimiteCredito._TipoRecalculo.PedidosPendServir;
                    Calculo._RecalcularYGuardar();
                }
            }
            /// <summary>
            /// RETORNA EL SUMATORIO DEL IMPORTE DE LAS LÍNEAS DE SUPLIDOS
            /// </summary>
            /// <returns>RETORNA UN DECIMAL</returns>
            protected internal decimal _ImporteSuplidos()
            {
                decimal Return;
                if (_Documento_Vacio())
                {
                    Return = 0.0M;
                }
                else
                {
                    // Sums only lines marked as supplied, in base or foreign currency according to
                    // _Multidivisa. Example: supplied lines of 10 and 5 plus a non-supplied 20
                    // give 15.
                    Return = _Lineas.Where(lin => lin._Suplido).Sum(lin => !_Multidivisa ? lin._Importe : lin._ImporteDivisa);
                }
                return Return;
            }
            private void DocVenta_PropertyChanged(object sender, PropertyChangedEventArgs e)
            {
                // Forwards the same property name to this document's own listeners.
                NotifyPropertyChanged(e.PropertyName);
            }
            #endregion            
            #region LEER BINDING

            private void FechaDocumentoNuevo()
            {
                // Defaults to today with the time removed. A form-bound document without an
                // invoice number takes its date from FUNCTIONS._ValidFechaDocumentoNuevo instead.
                DateTime Fecha = DateTime.Now.Date;
                if (_LinkForm && string.IsNullOrWhiteSpace(_Cabecera._Factura))
                {
                    Fecha = FUNCTIONS._ValidFechaDocumentoNuevo(_FormDocumento);
                }
                _Cabecera._Fecha = Fecha;
            }
            #endregion
            #region ASIENTO ESCANDALLO
            /// <summary>
            /// ACTUALIZAR ASIENTO ESCANDALLO
            /// </summary>            
            private void ActualizarAsiEscandalloConNuevoValor(_TipoDocLin toLin)
            {
                // Lines without an escandallo value are left as they are.
                if (string.IsNullOrWhiteSpace(toLin._Escandal))
                    return;

                // The base key is the value with the LIN, REG, AMP and TYC markers removed and
                // then trimmed; for example, "LIN X7" gives "X7".
                string AsiEscandalloActual = toLin._Escandal.Replace("LIN", "").Replace("REG", "").Replace("AMP", "").Replace("TYC", "").Trim();

                string NuevoAsiEscandallo = DiccionarioAsisEscandalloNuevos(AsiEscandalloActual);

                if (!string.IsNullOrWhiteSpace(NuevoAsiEscandallo))
                {
                    // Replaces each occurrence of the base key inside the original value, so the
                    // markers stay: "LIN X7" becomes "LIN " followed by the new identifier. An
                    // empty new value leaves the line unchanged.
                    toLin._Escandal = toLin._Escandal.Replace(AsiEscandalloActual, NuevoAsiEscandallo);
                }
            }


            /// <summary>
            /// VA CONTROLANDO NUEVOS ALMACENAMIENTOS DE ASIENTOS ESCANDDALLO YA MODIFICADOS PARA TENER UNA IDENTIDAD UNICA CON LOS ASIENTOS
            /// </summary>
            private string DiccionarioAsisEscandalloNuevos(string tcAsiEscandal)
            {
                // The dictionary is created on first use and kept on the instance, so the mapping
                // lasts for the life of this document object.
                if (this._dicAsiEscandalloClonar == null)
                    _dicAsiEscandalloClonar = new Dictionary<string, string>();

                if (!string.IsNullOrWhiteSpace(tcAsiEscandal))
                {

                    // The first time an old identifier is seen, a new one is drawn from
                    // FUNCTIONS._Random_Asi. Later lines with the same old identifier get the same
                    // new one, so lines that shared a seat still share one, under a different
                    // identity.
                    if (!_dicAsiEscandalloClonar.ContainsKey(tcAsiEscandal))
                    {
                        string nuevoAsiEscan = FUNCTIONS._Random_Asi();
                        _dicAsiEscandalloClonar.Add(tcAsiEscandal, nuevoAsiEscan);
                    }
                    if (_dicAsiEscandalloClonar.ContainsKey(tcAsiEscandal))
                    {
                        return _dicAsiEscandalloClonar[tcAsiEscandal];
                    }
                }
                // Blank input returns an empty string, which makes the caller keep the old value.
                return string.Empty;
            }
            #endregion

            #region 
            /// <summary>
            /// GESTION EXTENSIONES DOCSVENTAS
            /// </summary>
            protected internal void _Addons_Duplicar(object toDocument)
            {
                // Only addons implementing IExtensionDocsDocumento take part, and the dynamic cast
                // lets the target's run-time type choose the _Duplicar overload. An exception from
                // one addon is shown and the rest still run.
                foreach (KeyValuePair<string, object> addonData in _Addons)
                {
                    try
                    {
                        if (addonData.Value is IExtensionDocsDocumento)
                        {
                            IExtensionDocsDocumento Addon = (IExtensionDocsDocumento)addonData.Value;
                            Addon._Duplicar((dynamic)toDocument);
                        };
                    }
                    catch (Exception ex)
                    {
                        this._Addons_Messagebox(addonData.Key, "_Duplicar", ex.Message);
                    }
                }
            }
            protected internal void _Addons_Cargar()
            {
                // Loading is handed to the shared AddonsController instance, passing this document
                // and its type name.
                CallaBex.S50.Addons.AddonsController.Instance.Commands.CargarExtensionesDocumento(this, _TipoDocumento.ToString());
            }

            public void _Addons_Vincular_Mantegrids()
            {
                _ExtensionDocVentaDocumento Addons = null;
                if (this._Addons.Count <= 0)
                    return;

                foreach (KeyValuePair<string, object> FormAddon in this._Addons)
                {
                    //Si addon existe y esta visible en DB.
                    if (DB._dicCacheModulos.ContainsKey(FormAddon.Key.ToLower()) && DB._dicCacheModulos[FormAddon.Key.ToLower()]._Visible)
                    {
                        // Only addons whose key, in lower case, is in DB._dicCacheModulos and
                        // marked visible reach this point.
                        Addons = (_ExtensionDocVentaDocumento)FormAddon.Value;
                        if (Addons != null)
                        {
                            if (this._LinkForm)
                            {
                                // Find with true searches child controls at every depth. The first
                                // grid named gridArtDocVenta is given to the addon, then
                                // _Mantegrid_Vinculado is called on it. A document not linked to a
                                // form binds nothing.
                                Control[] C = ((dynamic)this._oForm).Controls.Find("gridArtDocVenta", true);
                                if (C.Length > 0)
                                {
                                    UserControls.gridArtDocVenta _Grid = (UserControls.gridArtDocVenta)C[0];

                                    Addons._Mantegrid = _Grid;
                                    Addons._Mantegrid_Vinculado();
                                }
                            }
                        }

                    }


                }
            }


            /// <summary>
            /// Applies the same filtering as the parameterless overload, but binds the grid
            /// supplied by the caller, so no form lookup is needed.
            /// </summary>
            public void _Addons_Vincular_Mantegrids(UserControls.gridArtDocVenta toGrid)
            {
                _ExtensionDocVentaDocumento Addons = null;
                if (this._Addons.Count <= 0)
                    return;

                foreach (KeyValuePair<string, object> FormAddon in this._Addons)
                {
                    //Si addon existe y esta visible en DB.
                    if (DB._dicCacheModulos.ContainsKey(FormAddon.Key.ToLower()) && DB._dicCacheModulos[FormAddon.Key.ToLower()]._Visible)
                    {
                        Addons = (_ExtensionDocVentaDocumento)FormAddon.Value;
                        if (Addons != null)
                        {
                            Addons._Mantegrid = toGrid;
                            Addons._Mantegrid_Vinculado();
                        }
                    }
                }
            }

            protected internal void _Addons_Messagebox(string tcAddon, string tcMetodo, string tcMessage)
            {
                // The message names the method and addon key, then leaves a blank line, then gives
                // the exception text.
                _MessageBox("Se ha producido la siguiente incidencia en la ejecución del método " + tcMetodo + " del addon " +
                    tcAddon + ": " + Environment.NewLine + Environment.NewLine + tcMessage);
            }

            /// <summary>
            /// A call that passes only the phase resolves to this overload rather than to the one
            /// with optional arguments.
            /// </summary>
            protected internal bool _Addons_Load(TipoExecute teBeforeAfter)
            {
                bool lbDocOk = true;


                foreach (KeyValuePair<string, object> form_addon in _Addons)
                {
                    try
                    {
                        var ExtensionDocVentaDocumento = (_ExtensionDocVentaDocumento)form_addon.Value;
                        // The phase is set before each call so the addon can tell Before from
                        // After.
                        ExtensionDocVentaDocumento._eBeforeAfter = teBeforeAfter;
                        // _Load is evaluated first in the expression, so every addon loads even
                        // after one has failed; the result is false if any addon returned false.
                        // An exception is reported and leaves the result as it was.
                        lbDocOk = ExtensionDocVentaDocumento._Load() && lbDocOk;
                    }
                    catch (Exception ex)
                    {
                        this._Addons_Messagebox(form_addon.Key, "Load()", ex.Message);
                    }
                }
                return lbDocOk;
            }

            protected internal bool _Addons_Load(TipoExecute teBeforeAfter, string tcEmpresa = "", string tcNumero = "", string tcLetra = "")
            {
                bool lbDocOk = true;
                // Nothing is done without a document number or when no addons are loaded.
                if (string.IsNullOrWhiteSpace(tcNumero))
                    return true;

                if (_Addons.Count <= 0)
                    return true;

                foreach (KeyValuePair<string, object> form_addon in _Addons)
                {
                    try
                    {
                        var ExtensionDocVentaDocumento = (_ExtensionDocVentaDocumento)form_addon.Value;
                        ExtensionDocVentaDocumento._eBeforeAfter = teBeforeAfter;
                        // Each addon's result replaces the previous one, so the returned value
                        // comes from the last addon that did not throw.
                        lbDocOk = ExtensionDocVentaDocumento._Load(tcEmpresa, tcNumero, tcLetra);
                    }
                    catch (Exception ex)
                    {
                        this._Addons_Messagebox(form_addon.Key, "Load", ex.Message);
                    }
                }
                return lbDocOk;
            }

            protected internal bool _Addons_CodigoCambiado(TipoExecute teBeforeAfter, CampsDocVentaCab teCampo, ewCampo teValor)
            {
                var Return = true;
                _ExtensionDocVentaDocumento ExtensionDocVentaDocumento = null;


                // Without a document number the change is accepted without asking the addons.
                if (string.IsNullOrWhiteSpace(_Numero))
                    return Return;

                if (_Addons.Count <= 0)
                    return Return;

                foreach (KeyValuePair<string, object> form_addon in _Addons)
                {
                    try
                    {
                        ExtensionDocVentaDocumento = (_ExtensionDocVentaDocumento)form_addon.Value;
                        ExtensionDocVentaDocumento._eBeforeAfter = teBeforeAfter;
                        Return = ExtensionDocVentaDocumento._CodigoCambiado(teCampo, teValor);

                        // In the Before phase a false vetoes the change: the addon's error, if
                        // any, is shown and later addons are not called. In the After phase a
                        // false is only kept as the result and the loop goes on.
                        if (teBeforeAfter == TipoExecute.Before && !Return)
                        {
                            if (!string.IsNullOrWhiteSpace(ExtensionDocVentaDocumento._Mensaje_Error))
                            {
                                this._MessageBox(ExtensionDocVentaDocumento._Mensaje_Error);
                            }
                            return false;
                        }
                    }
                    catch (Exception Exp)
                    {
                        // Exceptions are shown only when the global "wl_prueva" is true or a
                        // debugger is attached. Otherwise they are ignored and the next addon
                        // runs.
                        if (System.Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_prueva")) || (System.Diagnostics.Debugger.IsAttached))
                        {
                            this._Addons_Messagebox(form_addon.Key, "_Addons_CodigoCambiado", Exp.Message);
                        }
                    }
                }
                return Return;
            }

            public void _Addons_ReloadLineas()
            {
                if (string.IsNullOrWhiteSpace(this._cNumero))
                    return;

                if (this._Addons.Count <= 0)
                    return;

                _ExtensionDocVentaDocumento ExtensionDocVentaDocumento = null;
                int lnRow = 0;
                int lnColumn = 0;
                string lcPropiedad;
                object loValorPropiedad;

                foreach (KeyValuePair<string, object> form_addon in _Addons)
                {
                    try
                    {
                        ExtensionDocVentaDocumento = (_ExtensionDocVentaDocumento)form_addon.Value;
                        // lnRow follows the position in _Lineas and is used as the grid row index,
                        // so the grid rows must be in the same order as the document lines.
                        lnRow = 0;
                        foreach (_TipoDocLin documentLinea in _Lineas)
                        {
                            IDocumentLinea oLinea = documentLinea;
                            // _SearchLinea gives the addon's own data for this document line, or
                            // null when it has none.
                            IExtensionDocsDocumentoLinea oDocsVentaLinea = ExtensionDocVentaDocumento._SearchLinea(ExtensionDocVentaDocumento, oLinea);

                            if (oDocsVentaLinea != null)
                            {
                                //Crear dataRow con los valores de las propredades
                                foreach (KeyValuePair<string, DefPropiedad> par_props in ExtensionDocVentaDocumento._DefPropiedades)
                                {
                                    // Only property definitions mapped to a table field, and
                                    // present as a grid column by their DataPropertyName, are
                                    // copied from the addon line into the cell.
                                    if (!string.IsNullOrWhiteSpace(par_props.Value._CampoTabla))
                                    {
                                        lcPropiedad = par_props.Value._DataPropertyName;
                                        if (ExtensionDocVentaDocumento._Mantegrid._Grid.Columns.Contains(lcPropiedad))
                                        {
                                            loValorPropiedad = oDocsVentaLinea._GetPropertyValue(lcPropiedad);
                                            lnColumn = ExtensionDocVentaDocumento._Mantegrid._Grid.Columns[lcPropiedad].Index;
                                            ExtensionDocVentaDocumento._Mantegrid._Grid.Rows[lnRow].Cells[lnColumn].Value = loValorPropiedad;
                                        }
                                    }
                                }

                            }

                            // The row advances for every line, including those the addon has no
                            // data for, so the rows stay aligned.
                            lnRow++;
                        }

                    }
                    catch (Exception Exp)
                    {
                        // An exception stops the remaining lines of that addon only; the other
                        // addons are still refreshed.
                        if (System.Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_prueva")) || (System.Diagnostics.Debugger.IsAttached))
                        {
                            this._Addons_Messagebox(form_addon.Key, "_Addons_ReloadLineas", Exp.Message);
                        }
                    }
                }
            }

            protected internal bool _Addons_Abandonar_Documento(TipoExecute teBeforeAfter, bool tbNoValidarDocumento = false, bool tlSalirDocumento = false)
            {
                bool Return = true;
                _ExtensionDocVentaDocumento ExtensionDocVentaDocumento = null;

                if (string.IsNullOrWhiteSpace(_Numero))
                    return true;

                if (_Addons.Count <= 0)
                    return true;

                foreach (KeyValuePair<string, object> form_addon in _Addons)
                {
                    try
                    {
                        ExtensionDocVentaDocumento = (_ExtensionDocVentaDocumento)form_addon.Value;
                        ExtensionDocVentaDocumento._eBeforeAfter = teBeforeAfter;
                        // Every addon is asked even after one refuses. Any refusal shows its
                        // message and makes the result false.
                        if (!ExtensionDocVentaDocumento._Abandonar_Documento(tbNoValidarDocumento, tlSalirDocumento))
                        {
                            if (!string.IsNullOrWhiteSpace(ExtensionDocVentaDocumento._Mensaje_Error))
                            {
                                this._MessageBox(ExtensionDocVentaDocumento._Mensaje_Error);
                            }

                            Return = false;
                        }
                    }
                    catch (Exception ex)
                    {
                        // An exception is reported but does not count as a refusal.
                        this._Addons_Messagebox(form_addon.Key, "Abandonar_Documento", ex.Message);
                    }
                }
                return Return;
            }
            protected internal bool _Addons_New(TipoExecute teBeforeAfter, string tcEmpresa, string tcNumero, string tcLetra = "")
            {
                bool lbDocOk = true;
                if (string.IsNullOrWhiteSpace(tcNumero))
                    return true;

                if (_Addons.Count <= 0)
                    return true;


                foreach (KeyValuePair<string, object> form_addon in _Addons)
                {
                    try
                    {
                        var ExtensionDocVentaDocumento = (_ExtensionDocVentaDocumento)form_addon.Value;
                        ExtensionDocVentaDocumento._eBeforeAfter = teBeforeAfter;
                        // As in the Load overload with arguments, the result comes from the last
                        // addon that did not throw.
                        lbDocOk = ExtensionDocVentaDocumento._New(tcEmpresa, tcNumero, tcLetra);
                    }
                    catch (Exception ex)
                    {
                        this._Addons_Messagebox(form_addon.Key, "New", ex.Message);
                    }
                }
                return lbDocOk;
            }

            protected internal bool _Addons_Save(TipoExecute teBeforeAfter)
            {
                bool lbDocOk = true;
                if (string.IsNullOrWhiteSpace(_Numero))
                    return true;

                if (_Addons.Count <= 0)
                    return true;


                foreach (KeyValuePair<string, object> form_addon in _Addons)
                {
                    try
                    {
                        var ExtensionDocVentaDocumento = (_ExtensionDocVentaDocumento)form_addon.Value;
                        ExtensionDocVentaDocumento._eBeforeAfter = teBeforeAfter;
                        // _Save is called with false. A false from one addon stops the loop, so
                        // later addons are not saved in that phase.
                        lbDocOk = ExtensionDocVentaDocumento._Save(false);

                        if (!lbDocOk) break; //Si ha dado error en Before, nos salimos y no ejecutaremos el After.
                    }
                    catch (Exception ex)
                    {
                        // An exception is shown and the loop continues, with the result keeping
                        // its previous value.
                        this._Addons_Messagebox(form_addon.Key, "Save", ex.Message);
                    }
                }
                return lbDocOk;
            }
            #endregion


        }
        #endregion
    }

}
