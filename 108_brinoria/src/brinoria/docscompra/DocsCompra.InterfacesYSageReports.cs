/*
 * Builds a purchase document's read-only answer from its addons, exposes its currency, printing
 * and progress-observer members, and produces the filter dictionary and line table that feed its
 * report. `_Obtener_Filtros_SageReports` gathers company, supplier, header and footer
 * dictionaries, adds computed labels and masks, and merges everything with
 * `_AddValuesToDiccionary`, which rejects duplicate keys. `_Obtener_Datos_SageReports` builds one
 * row per accepted line and can group rows by article. It then lets extension hooks add data and
 * drops the columns that the global switches turn off. Both methods read the same global switches
 * and the same `_DocPrint`, which must be a `DocPrintCompra`. The filter method may write the
 * supplier's language into `_DocPrint._Idioma`. The data method later uses that value as its
 * fallback language, but only when it receives a parameter dictionary without an "_Idioma" key.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Linq;
using System.ComponentModel;
using System.Windows.Forms;

using brinoria.contabilidad;
using brinoria.empresa;

using brinoria.@global;
using brinoria.ewbase;
using brinoria.docsven;
using brinoria.interficies;
using brinoria.serie;

using Newtonsoft.Json;


using CallaBex.Onboarding.Interfaces;
using log4net;


namespace brinoria.docscompra
{
    public partial class DocsCompra
    {

        /// <summary>
        /// Clase generica para documentos de compra.
        /// </summary>
        /// <typeparam name="_TipoDocCompraCab">Cabecera de DocCompra</typeparam>
        /// <typeparam name="_TipoDocCompraLin">Lineas de DocCompra</typeparam>
        /// <typeparam name="_TipoDocCompraPie">Pie de DocCompra, impuestos e importes</typeparam>
        public partial class ewDocCompra<_TipoDocCompraCab, _TipoDocCompraLin, _TipoDocCompraPie> :
            IDocCompra<_TipoDocCompraCab, _TipoDocCompraLin, _TipoDocCompraPie>, IDocumentoTipado,
            IDocumentoImprimible, ISageReportsFilterProvider, ISageReportsDataProvider, ISageReportsEditDataProvider, IDocumentoImprimibleVFP,
            IDisposable, IDivisaOperableTipoCambio, IDivisaOperable, IProgresoObservable<ProgresoProceso>, INotifyPropertyChanged,
            IGestionDocumental, IMarcaImpreso, IAddons, IGetPropiedades
            where _TipoDocCompraCab : IDocCompraCab
            where _TipoDocCompraLin : IDocCompraLin
            where _TipoDocCompraPie : IDocCompraPie
        {

            /// <summary>
            /// Indica si el pedido es de de solo lectura o no.
            /// </summary>
            /// <returns> Verdadero/falso </returns>
            protected virtual bool _Validar_Solo_Lectura()
            {
                bool llRes = false;

                // If any addon answers true in the Before phase, this returns true straight away
                // and the After phase is skipped.
                if (_Addons_Validar_Solo_Lectura(TipoExecute.Before))
                {
                    return true;
                }

                // llRes is still false at this point, so the After phase always runs when the
                // Before phase said no.
                if (!llRes)
                {
                    // The After phase decides the result; with no addons loaded it stays false and
                    // the document counts as editable.
                    llRes = _Addons_Validar_Solo_Lectura(TipoExecute.After);
                }

                return llRes;
            }

            /// <summary>
            /// Sets each addon's phase flag and then asks it, returning true at the first addon
            /// that answers true. Any exception from an addon, including a failed cast, is reported
            /// through `_Addons_Messagebox` and the loop moves on, so a failing addon never makes
            /// the document read-only.
            /// </summary>
            protected internal bool _Addons_Validar_Solo_Lectura(TipoExecute teBeforeAfter)
            {
                bool llRes = false;
                if (_Addons.Count > 0)
                {
                    foreach (var loAddon in _Addons)
                    {
                        try
                        {
                            // Every addon value is cast to `_ExtensionDocCompraDocumento`; a value
                            // of another type throws `InvalidCastException`, which the catch below
                            // reports before the loop continues.
                            ewbase._ExtensionDocCompraDocumento loEx = (ewbase._ExtensionDocCompraDocumento)loAddon.Value;
                            // The phase must be set before the call because the same extension
                            // method answers both the Before and After phases.
                            loEx._eBeforeAfter = teBeforeAfter;

                            llRes = loEx._Validar_Solo_Lectura();
                            // Later addons are not asked in this phase once one says read-only.
                            if (loEx._Validar_Solo_Lectura()) { return true; }

                        }
                        catch (Exception e) { _Addons_Messagebox(loAddon.Key, "_Validar_Solo_Lectura", e.Message); }

                    }
                }
                // Reached when no addon returned early, including when there are no addons.
                return llRes;
            }


            #region Interfaces* 
            #region IDivisaOperable          
            /// <summary>
            /// Every currency member reads and writes `_Cabecera` directly, so a change made
            /// through the document and one made through the header are the same change.
            /// </summary>
            public decimal _Cambio { get { return _Cabecera._Cambio; } set { _Cabecera._Cambio = value; } }
            public String _Divisa { get { return _Cabecera._Divisa; } set { _Cabecera._Divisa = value; } }
            public Divisa _oDivisa { get { return _Cabecera._oDivisa; } set { _Cabecera._oDivisa = value; } }
            public DateTime _Fecha { get { return _Cabecera._Fecha; } set { _Cabecera._Fecha = value; } }
            public eTipoCambio _TipoCambio { get { return _Cabecera._TipoCambio; } set { _Cabecera._TipoCambio = value; } }
            public string _Mensaje_Info_Cambio { get { return _Cabecera._Mensaje_Info_Cambio; } set { _Cabecera._Mensaje_Info_Cambio = value; } }

            /// <summary>
            /// The result is exactly `_CambioDivisa`'s answer, and `tcMensaje` carries whatever
            /// message `_CambioDivisa` produced; the empty string assigned first is always
            /// overwritten by the out argument.
            /// </summary>
            public bool _PermitirCambioValor(object sender, string tcValorCandidato, out string tcMensaje)
            {
                tcMensaje = "";
                if (!_CambioDivisa(tcValorCandidato, out tcMensaje))
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }

            #endregion

            #region IProgresoObservable

            /// <summary>
            /// Adds an observer once. A second subscribe of an equal observer replaces the stored
            /// entry in place, so the list never holds it twice and it keeps its original position
            /// in notification order.
            /// </summary>
            public IDisposable Subscribe(IProgresoObserver<ProgresoProceso> toObservador)
            {
                if (!_lisObservadores.Contains(toObservador))
                {
                    _lisObservadores.Add(toObservador);
                }
                else
                {
                    _lisObservadores[_lisObservadores.IndexOf(toObservador)] = toObservador;
                }

                return _lisObservadores as IDisposable;

            }

            /// <summary>
            /// Unsubscribing an observer that was never added does nothing and raises no error.
            /// </summary>
            public void UnSubscribe(IProgresoObserver<ProgresoProceso> toObservador)
            {
                if (_lisObservadores.Contains(toObservador))
                {
                    _lisObservadores.Remove(toObservador);
                }
            }
            #endregion.

            #region IGestionEntregas
            /// <summary>
            /// listado de entregas del pedido
            /// </summary>
            public virtual BindingList<IEntregasDoc> _Entregas { get { return _oEntregas; } set { _oEntregas = value; } }
            #endregion.
            #endregion

            /// <summary>
            /// Información de un documento imprimible
            /// </summary>
            string IDocumentoImprimible._Fecha
            {
                get
                {
                    // Two-digit day, month and year; the "/" in a custom .NET date format prints
                    // the current culture's date separator, so some cultures show dots or dashes
                    // instead.
                    return string.Format("{0:dd/MM/yy}", _Cabecera._Fecha); //Formato para pintar la Fecha en las pantallas
                }
            }

            /// <summary>
            /// Prefixes the trimmed document number with a two-letter code for the document type.
            /// For example, a purchase invoice numbered "  123" gives "FC123"; an unlisted type
            /// gives just "123".
            /// </summary>
            string IDocumentoImprimible._Nombre
            {
                get
                {
                    string cNombre = String.Empty;
                    switch (_TipoDocumento)
                    {
                        case eTipoDocumento.AlbaranCompra: cNombre = "AC"; break;
                        case eTipoDocumento.DepositoCompra: cNombre = "DC"; break;
                        case eTipoDocumento.FacturaCompra: cNombre = "FC"; break;
                        case eTipoDocumento.PedidoCompra: cNombre = "PC"; break;
                        case eTipoDocumento.PropuestaCompra: cNombre = "PT"; break;
                        default: cNombre = ""; break;
                    }
                    return string.Format("{0}{1}", cNombre, _Numero.Trim());
                }
            }


            #region ISageReportsFilterProvider

            /// <summary>
            /// Provee el diccionario asociado a los filtros de un informe de SageReports del documento.
            /// </summary>
            /// <param name="tdicParametros">Diccionario de parametros auxiliares.</param>
            /// <returns>Diccionario con filtros para el informe</returns>
            public virtual Dictionary<string, object> _Obtener_Filtros_SageReports(Dictionary<string, object> tdicParametros)
            {
                DataTable loTableData = new DataTable();
                Proveedor loProv;
                Dictionary<string, object> ldicParam = new Dictionary<string, object>();
                Dictionary<string, object> ldicEmpresa = new Dictionary<string, object>();
                Dictionary<string, object> ldicCab = new Dictionary<string, object>();
                Dictionary<string, object> ldicProv = new Dictionary<string, object>();
                Dictionary<string, object> ldicProvAux = new Dictionary<string, object>();
                Dictionary<string, object> ldicPie = new Dictionary<string, object>();
                Dictionary<string, object> ldicAux = new Dictionary<string, object>();
                String lcMascaraImportes;
                String lcMascaraPrecios;
                // These global switches decide which optional labels the report receives; the data
                // method reads the same switches again so labels and columns match.
                bool llCajas = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_cajas"));
                bool llTorbetro = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro"));
                bool llPeso = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_peso"));
                bool llColor = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_color"));



                #region Cabecera Empresa
                //Esto esta preparado para si nos es util enviar mas filtros....
                ldicEmpresa = Empresa._NewEmpresa(_Empresa)._Obtener_Filtros_SageReports(null);
               
                // Phone and fax are joined with one space into the phone entry only when both keys
                // exist, e.g. "911" and "922" become "911 922"; the fax key itself stays in the
                // dictionary.
                if (ldicEmpresa.ContainsKey("wc_EmpresaTelf") && ldicEmpresa.ContainsKey("wc_EmpresaFAX"))
                {
                    ldicEmpresa["wc_EmpresaTelf"] = Convert.ToString(ldicEmpresa["wc_EmpresaTelf"]) + " " + Convert.ToString(ldicEmpresa["wc_EmpresaFAX"]);
                }

                //Ponemos el comenario del proveedor pero para cambiarlo por el generico comentario del informe.
                if (ldicEmpresa.ContainsKey("wc_ComentarioPedidoCompra"))
                {
                    // The company's purchase-order comment is stored under the generic key
                    // "wc_Comentario" directly in ldicParam. If any merged dictionary below also
                    // carries that key, the merge throws `DuplicateNameException`.
                    ldicParam.Add("wc_Comentario", Convert.ToString(ldicEmpresa["wc_ComentarioPedidoCompra"]));
                }

                #endregion.

                #region Cabecera Proveedor
                //Esto esta preparado para si nos es util enviar mas filtros....
                loProv = _Cabecera._oProveedor;
                // The supplier is loaded before its filters and its "idioma_imp" field are read.
                loProv._Load();
                ldicProv = loProv._Obtener_Filtros_SageReports(ldicProvAux);

                // The supplier's print language is used only when the print has none yet, so a
                // language already chosen wins. This cast throws `InvalidCastException` if
                // `_DocPrint` is not a `DocPrintCompra`, and the value written here stays on
                // `_DocPrint` for later calls.
                if (string.IsNullOrWhiteSpace(((DocPrintCompra)_DocPrint)._Idioma))
                {
                    ((DocPrintCompra)_DocPrint)._Idioma = Convert.ToString(loProv._Campo("idioma_imp"));
                }



                #endregion.

                #region Cabecera Documento.
                // The header supplies its own filter entries through its explicit interface
                // implementation; they are merged into ldicParam further down.
                ldicCab = ((ISageReportsFilterProvider)_Cabecera)._Obtener_Filtros_SageReports(null);
                #endregion.

                #region Valores adicionales
                // Flags are sent as the text "true" or "false", not as booleans.
                ldicParam.Add("wl_Cajas", llCajas ? "true" : "false");
                ldicParam.Add("wl_Color", _llColor ? "true" : "false");
                ldicParam.Add("wl_Peso", llPeso ? "true" : "false");
                String lcNDocu = "";


                // lcNDocu is reused as scratch text for the document number and the two labels
                // below.
                lcNDocu = Convert.ToString(_Numero).Trim();
                ldicParam.Add("wc_Documento", lcNDocu);
                ldicParam.Add("wc_Divisa", _Cabecera._oDivisa._Nombre);

                DocPrintCompra loDocPrint = _DocPrint as DocPrintCompra;
                ldicParam.Add("wc_DivisaSimbolo", _Cabecera._oDivisa._Simbolo.Trim());
                // The symbol position becomes "D" only for DerechaIzquierda.Derecha; every other
                // value becomes "I".
                ldicParam.Add("wc_DivisaPosicionSimbolo", _Cabecera._oDivisa._PosicionSimbolo == (int)DerechaIzquierda.Derecha ? "D" : "I");
                ldicParam.Add("wc_DivisaAbrev", _Cabecera._oDivisa._Abrev);
                ldicParam.Add("wc_DivisaCambio", Convert.ToString(_Cambio));
                // "wl_DivisaActiva" is sent as "1" whatever `loDocPrint._DivisaActiva` holds.
                ldicParam.Add("wl_DivisaActiva", "1");

                // Masks are wrapped as composite format strings, e.g. mask "#,##0.00" becomes
                // "{0:#,##0.00}". They come from the document currency when the print has currency
                // active, otherwise from the print settings; the price mask is the currency's
                // sale-price mask in both the header path and the data table.
                if (loDocPrint._DivisaActiva)
                {
                    lcMascaraImportes = "{0:" + _Cabecera._oDivisa._MascaraImporte._Mascara_Net + "}";
                    lcMascaraPrecios = "{0:" + _Cabecera._oDivisa._MascaraPrecioVenta._Mascara_Net + "}";
                }
                else
                {
                    lcMascaraImportes = "{0:" + loDocPrint._Mascara_Importes._Mascara_Net + "}";
                    lcMascaraPrecios = "{0:" + loDocPrint._Mascara_Precios._Mascara_Net + "}";
                }

                ldicParam.Add("wc_MascaraImporte", lcMascaraImportes);
                ldicParam.Add("wc_MascaraPrecio", lcMascaraPrecios);

                // The boxes label is uppercased and trimmed, e.g. " cajas " becomes "CAJAS", and
                // is sent even when boxes are off.
                lcNDocu = Convert.ToString(EW_GLOBAL._GetVariable("wc_DesCajas")).ToUpper().Trim();
                // With both boxes and wl_torbetro on, the fixed label "Nº AGRUP." replaces the
                // configured boxes label.
                if (llCajas && llTorbetro) { lcNDocu = "Nº AGRUP."; }
                ldicParam.Add("wc_DesCajas", lcNDocu);

                // The configured units label is used only when boxes are on; otherwise the fixed
                // "UNID." is sent.
                lcNDocu = llCajas ? Convert.ToString(EW_GLOBAL._GetVariable("wc_DesUnidades")).ToUpper().Trim() : "UNID.";
                ldicParam.Add("wc_DesUnidades", lcNDocu);
                #endregion.

                #region Pie Documento

                // The footer receives the valued and VAT-breakdown print flags so its entries can
                // follow them. The same ldicAux is passed to every addon below.
                ldicAux.Add("_Valorado", _DocPrint._Valorado);
                ldicAux.Add("_IVA_Desglosado", _DocPrint._IVA_Desglosado);
                ldicPie = ((ISageReportsFilterProvider)_Pie)._Obtener_Filtros_SageReports(ldicAux);
                #endregion.

                #region Ponemos todos los campos y valores en un solo docuemnto para pasarlo a sage reports.

                // No entry ever overrides another. A key found in two sources, or already added
                // above such as "wc_Documento", makes the method throw `DuplicateNameException`
                // after the earlier keys of that source were copied.
                _AddValuesToDiccionary(ldicCab, ref ldicParam);
                _AddValuesToDiccionary(ldicProv, ref ldicParam);
                _AddValuesToDiccionary(ldicEmpresa, ref ldicParam);
                _AddValuesToDiccionary(ldicPie, ref ldicParam);

                #endregion.

                #region Addons

                // "wc_AddonRgpd" is always present: "1" when an addon with key "RGPD" is loaded,
                // otherwise empty.
                ldicParam.Add("wc_AddonRgpd", "");
                if (_Addons.Count > 0)
                {
                    ldicParam["wc_AddonRgpd"] = _Addons.ContainsKey("RGPD") ? "1" : "";

                    Dictionary<string, object> ldictAddonsAux = null;
                    foreach (var loAddon in _Addons)
                    {
                        try
                        {
                            // Only addons implementing the filter interface contribute. A
                            // duplicate key from one of them throws inside this try, is reported,
                            // and leaves the keys it copied before the duplicate in ldicParam.
                            if (loAddon.Value is ISageReportsFilterProvider)
                            {
                                ldictAddonsAux = ((ISageReportsFilterProvider)loAddon.Value)._Obtener_Filtros_SageReports(ldicAux);
                                _AddValuesToDiccionary(ldictAddonsAux, ref ldicParam);
                            }
                        }
                        catch (Exception e) { _Addons_Messagebox(loAddon.Key, "_Obtener_Filtros_SageReports", e.Message); }
                    }

                }

                #endregion


                return ldicParam;

            }


            /// <summary>
            /// Añade las claves del diccionario origen a destino, lanza excepción si existe alguna clave duplicada.
            /// </summary>
            /// <param name="ldicOrigen"> Diccionario origen.</param>
            /// <param name="ldicDestino">Diccionario destino por referencia.</param>
            /// <returns>Verdadero/falso</returns>
            ///<exception cref="DuplicateNameException">Clave diccionario duplicada</exception>
            private bool _AddValuesToDiccionary(Dictionary<string, object> ldicOrigen, ref Dictionary<string, object> ldicDestino)
            {
                // Copies entries in the source's enumeration order and stops at the first key
                // already in the destination by throwing. Keys copied before that stay in the
                // destination. The method returns true whenever it returns at all, because false
                // is only set just before the throw. A null source throws `NullReferenceException`
                // from the foreach.
                bool llvalido = true;
                foreach (var item in ldicOrigen)
                {
                    if (!ldicDestino.ContainsKey(item.Key))
                    {
                        ldicDestino.Add(item.Key, item.Value);
                    }
                    else
                    {
                        llvalido = false;
                        throw new System.Data.DuplicateNameException("Clave diccionario filtros duplicada: " + item.Key);
                    }
                }
                return llvalido;
            }

            #endregion.

            #region ISageReportsDataProvider            
            /// <summary>
            /// Añade los datos necesarios para un informe Sage Reports de datos.
            /// </summary>
            /// <param name="tdicParametros">Diccionario de parametros auxiliares, según clase implementadora.</param>
            /// <returns>DataTable con los datos para el informe.</returns>
            public virtual DataTable _Obtener_Datos_SageReports(Dictionary<string, object> tdicParametros)
            {
                DataTable ldttAux = new DataTable();
                bool llSeries = false;
                String lcSeries = string.Empty;

                // Unlike the filter method, a print object of the wrong type is caught here and
                // reported with a message.
                DocPrintCompra loDocPrint = _DocPrint as DocPrintCompra;
                if (loDocPrint == null) { throw new NullReferenceException("_Obtener_Datos_SageReports: No se ha podido convertir IDocPrint a DocPrintCompra."); }
                bool llTorbetro = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro"));
                bool llColor = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_color"));
                bool llPeso = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_peso"));
                bool llCajas = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_cajas"));

                bool llPrecio = false, llAgrupaArti = false, llOrdenaDesc = false;
                bool llUnidPendientes = false;
                bool llIVADesglosado = false;

                string lcIdioma = "";

                // Each option comes from tdicParametros when the key is present, otherwise from
                // the print settings. When tdicParametros is null nothing is read: prices, series,
                // pending units and grouping stay off and the language stays empty.
                if (tdicParametros != null)
                {
                    if (tdicParametros.ContainsKey("_Valorado")) { llPrecio = Convert.ToBoolean(tdicParametros["_Valorado"]); } else { llPrecio = loDocPrint._Valorado; }
                    if (tdicParametros.ContainsKey("_IVA_Desglosado")) { llIVADesglosado = Convert.ToBoolean(tdicParametros["_IVA_Desglosado"]); } else { llIVADesglosado = _DocPrint._IVA_Desglosado; }
                    if (tdicParametros.ContainsKey("_Imprimir_Series")) { llSeries = Convert.ToBoolean(tdicParametros["_Imprimir_Series"]); } else { llSeries = loDocPrint._Imprimir_Series; }
                    if (tdicParametros.ContainsKey("_SoloPenReci")) { llUnidPendientes = Convert.ToBoolean(tdicParametros["_SoloPenReci"]); } else { llUnidPendientes = loDocPrint._SoloPenReci; }
                    if (tdicParametros.ContainsKey("_Agrupar_Articulo")) { llAgrupaArti = Convert.ToBoolean(tdicParametros["_Agrupar_Articulo"]); } else { llAgrupaArti = loDocPrint._Agrupar_Articulo; }
                    if (tdicParametros.ContainsKey("_Idioma")) { lcIdioma = Convert.ToString(tdicParametros["_Idioma"]); } else { lcIdioma = loDocPrint._Idioma; }

                }

                // Each numeric column carries its display mask in ExtendedProperties["Mascara"]
                // for the report. The "precio" and "importe" masks follow the document currency
                // when it is active; "preciomon" and "importemon" always use the print's price
                // mask.
                ldttAux.Columns.Add("codigo", typeof(String));
                ldttAux.Columns.Add("descripcion", typeof(String));
                ldttAux.Columns.Add("peso", typeof(Decimal));
                ldttAux.Columns["peso"].ExtendedProperties.Add("Mascara", loDocPrint._Mascara_Pesos._Mascara_Net);
                ldttAux.Columns.Add("color", typeof(String));
                ldttAux.Columns.Add("talla", typeof(String));
                ldttAux.Columns.Add("unidades", typeof(Decimal));
                ldttAux.Columns["unidades"].ExtendedProperties.Add("Mascara", loDocPrint._Mascara_Unidades._Mascara_Net);
                ldttAux.Columns.Add("cajas", typeof(Decimal));
                ldttAux.Columns["cajas"].ExtendedProperties.Add("Mascara", loDocPrint._Mascara_Cajas._Mascara_Net);
                ldttAux.Columns.Add("precio", typeof(Decimal)); //2015.06.30 - Ampliación de eDivisas
                ldttAux.Columns["precio"].ExtendedProperties.Add("Mascara", (loDocPrint._DivisaActiva ? _Cabecera._oDivisa._MascaraPrecioVenta._Mascara_Net : loDocPrint._Mascara_Precios._Mascara_Net));
                ldttAux.Columns.Add("preciomon", typeof(Decimal)); //2015.06.30 - Ampliación de eDivisas
                ldttAux.Columns["preciomon"].ExtendedProperties.Add("Mascara", loDocPrint._Mascara_Precios._Mascara_Net);
                ldttAux.Columns.Add("dto1", typeof(Decimal));
                ldttAux.Columns["dto1"].ExtendedProperties.Add("Mascara", loDocPrint._Mascara_Porcentajes._Mascara_Net);
                ldttAux.Columns.Add("dto2", typeof(Decimal));
                ldttAux.Columns["dto2"].ExtendedProperties.Add("Mascara", loDocPrint._Mascara_Porcentajes._Mascara_Net);
                ldttAux.Columns.Add("dto3", typeof(Decimal));
                ldttAux.Columns["dto3"].ExtendedProperties.Add("Mascara", loDocPrint._Mascara_Porcentajes._Mascara_Net);
                ldttAux.Columns.Add("dto4", typeof(Decimal));
                ldttAux.Columns["dto4"].ExtendedProperties.Add("Mascara", loDocPrint._Mascara_Porcentajes._Mascara_Net);
                ldttAux.Columns.Add("dto5", typeof(Decimal));
                ldttAux.Columns["dto5"].ExtendedProperties.Add("Mascara", loDocPrint._Mascara_Porcentajes._Mascara_Net);
                ldttAux.Columns.Add("dto6", typeof(Decimal));
                ldttAux.Columns["dto6"].ExtendedProperties.Add("Mascara", loDocPrint._Mascara_Porcentajes._Mascara_Net);
                ldttAux.Columns.Add("importe", typeof(Decimal)); //2015.06.30 - Ampliación de eDivisas
                ldttAux.Columns["importe"].ExtendedProperties.Add("Mascara", (loDocPrint._DivisaActiva ? _Cabecera._oDivisa._MascaraImporte._Mascara_Net : loDocPrint._Mascara_Importes._Mascara_Net));
                ldttAux.Columns.Add("importemon", typeof(Decimal)); //2015.06.30 - Ampliación de eDivisas
                ldttAux.Columns["importemon"].ExtendedProperties.Add("Mascara", loDocPrint._Mascara_Precios._Mascara_Net);
                ldttAux.Columns.Add("series", typeof(String));
                ldttAux.Columns.Add("pendientes", typeof(Decimal));
                ldttAux.Columns["pendientes"].ExtendedProperties.Add("Mascara", loDocPrint._Mascara_Unidades._Mascara_Net);
                ldttAux.Columns.Add("servidas", typeof(Decimal));
                ldttAux.Columns["servidas"].ExtendedProperties.Add("Mascara", loDocPrint._Mascara_Unidades._Mascara_Net);
                ldttAux.Columns.Add("linia", typeof(Int32));
                ldttAux.Columns.Add("ubica", typeof(String));

                //2015.12.14 - Campos para el IVA que está asociado a la línea (coincide con la visualización en la pantalla de documento de compra)
                ldttAux.Columns.Add("percen_iva", typeof(Decimal));
                ldttAux.Columns["percen_iva"].ExtendedProperties.Add("Mascara", loDocPrint._Mascara_Porcentajes._Mascara_Net);
                ldttAux.Columns.Add("percen_recarg_iva", typeof(Decimal));
                ldttAux.Columns["percen_recarg_iva"].ExtendedProperties.Add("Mascara", loDocPrint._Mascara_Porcentajes._Mascara_Net);

               
                ldttAux.Columns.Add("escandal", typeof(String));

                // Series are printed only when requested and the document actually contains
                // series.
                llSeries &= _Contiene_Series();

                foreach (_TipoDocCompraLin loItem in _Lineas)
                {
                    IDocCompraLin loLin = (IDocCompraLin)(loItem);
                    // Lines that `_ValidaLineaSageReports` rejects produce no row.
                    if (_ValidaLineaSageReports(loLin))
                    {
                        DataRow ldttRow = ldttAux.NewRow();
                        ldttRow["codigo"] = loLin._Articulo;
                        ldttRow["descripcion"] = loLin._Definicion.Trim();
                        // A translated description replaces the trimmed line definition only when
                        // a language is set, the line has an article, and the translation is not
                        // blank. TrimEnd with an empty char array trims trailing white space.
                        if (!string.IsNullOrWhiteSpace(lcIdioma) && !string.IsNullOrWhiteSpace(loLin._Articulo))
                        {
                            string lcDescIde = loLin._oArticulo._Idiomas._ObtenerDefinicion(lcIdioma).TrimEnd(new char[] { });
                            if (!string.IsNullOrWhiteSpace(lcDescIde))
                            {
                                ldttRow["descripcion"] = lcDescIde;
                            }
                        }
                        ldttRow["series"] = string.Empty;
                        if (llSeries)
                        {
                            DataTable ldtsSeries = new DataTable();
                            // Serials are joined with ", ", e.g. A1 and B2 give "A1, B2". With
                            // grouping on they go into the "series" column for the grouping step;
                            // otherwise they are appended to the description on a new line as
                            // "SERIES: A1, B2".
                            if (ExtensionesSerie.__Contiene_Series((ewDocCompraLin)loLin, ref ldtsSeries) && ldtsSeries.Rows.Count > 0)
                            {
                                lcSeries = string.Empty;
                                foreach (DataRow item in ldtsSeries.Rows)
                                {
                                    if (!string.IsNullOrEmpty(lcSeries))
                                    {
                                        lcSeries += ", ";
                                    }
                                    lcSeries += Convert.ToString(item["SERIE"]).Trim();
                                }
                                if (llAgrupaArti)
                                {
                                    ldttRow["series"] = lcSeries;
                                }
                                else
                                {
                                    ldttRow["descripcion"] = string.Format("{0}{1}SERIES: {2}",
                                        ldttRow["descripcion"], Environment.NewLine, lcSeries);
                                }
                            }
                        }

                        // Disabled features write 0 or empty instead of DBNull; most of these
                        // columns are dropped after the loop. An unvalued print zeroes prices,
                        // discounts and amounts.
                        ldttRow["peso"] = llPeso ? loLin._Peso : 0;
                        ldttRow["color"] = llColor ? loLin._Color.Trim() : string.Empty;
                        ldttRow["talla"] = llColor ? loLin._Talla.Trim() : string.Empty;
                        ldttRow["unidades"] = loLin._Unidades;
                        ldttRow["cajas"] = llCajas ? loLin._Cajas : 0;
                        ldttRow["dto1"] = llPrecio ? loLin._Dto1 : 0;
                        ldttRow["dto2"] = llPrecio ? loLin._Dto2 : 0;
                        ldttRow["dto3"] = llPrecio ? loLin._Dto3 : 0;
                        ldttRow["dto4"] = llPrecio ? loLin._Dto4 : 0;
                        ldttRow["dto5"] = llPrecio ? loLin._Dto5 : 0;
                        ldttRow["dto6"] = llPrecio ? loLin._Dto6 : 0;
                        ldttRow["escandal"] = loLin._Escandal;
                        // "precio" and "importe" show currency values when the print has currency
                        // active, otherwise base values, while "preciomon" and "importemon" always
                        // hold base values. For example, with currency active, `_PrecioDivisa` 12
                        // and `_Precio` 10 give precio 12 and preciomon 10.
                        ldttRow["precio"] = llPrecio ? (loDocPrint._DivisaActiva ? loLin._PrecioDivisa : loLin._Precio) : 0;
                        ldttRow["importe"] = llPrecio ? (loDocPrint._DivisaActiva ? loLin._ImporteDivisa : loLin._Importe) : 0;
                        ldttRow["preciomon"] = llPrecio ? loLin._Precio : 0;
                        ldttRow["importemon"] = llPrecio ? loLin._Importe : 0;
                        ldttRow["linia"] = loLin._Linea;
                        ldttRow["ubica"] = loLin._oArticulo._Ubicacion;
                        ldttRow["servidas"] = loLin._Servidas;
                        //2015.12.14 - Valores del IVA
                        _AddInfoIVA(loLin, ldttRow, llPrecio);

                        
                        ldttAux.Rows.Add(ldttRow);
                    }
                }
                // Grouping runs on the full row set before the extension hooks, so those hooks see
                // grouped rows.
                if (llAgrupaArti)
                {
                    ldttAux = _AgruparPorArticulo(ldttAux);
                }


                // Runs before any column is pruned, so it can still read every column, including
                // "series".
                _Obtener_Datos_SageReports_Adicional(ldttAux);

                // The table is passed by reference, so the callee may replace it with another
                // table.
                _Obtener_Datos_ReferPro(_Lineas as IEnumerable<IDocCompraLin>, "referpro", ref ldttAux);

                //Ocultamos campos no usados
                ldttAux.Columns.Remove("series");
                if (!llPeso) { ldttAux.Columns.Remove("peso"); };
                if (!llColor) { ldttAux.Columns.Remove("color"); ldttAux.Columns.Remove("talla"); }
                if (!llCajas) { ldttAux.Columns.Remove("cajas"); };
                // For pending-only printing, "pendientes" takes the name "unidades" so the report
                // reads the same field name either way.
                if (llUnidPendientes)
                {
                    ldttAux.Columns.Remove("unidades");
                    ldttAux.Columns["pendientes"].ColumnName = "unidades";
                }
                else
                {
                    ldttAux.Columns.Remove("pendientes");
                }


                //2015.09.11 - Ocultar campos de dtos
                switch (Convert.ToInt32(EW_GLOBAL._GetVariable("wn_cAlbDtos")))
                {
                    //.DtosNO
                    case 0:
                        ldttAux.Columns.Remove("dto1");
                        ldttAux.Columns.Remove("dto2");
                        break;
                    //Dto de Línea
                    case 1:
                        ldttAux.Columns.Remove("dto2");
                        break;
                }


                //Ordenar resultados
                if (llOrdenaDesc)
                {
                    // ToTable returns a new table in the view's sort order; the unsorted table is
                    // replaced.
                    DataView ldtvAux = ldttAux.DefaultView;
                    ldtvAux.Sort = "descripcion asc";
                    ldttAux = ldtvAux.ToTable();
                }
                return ldttAux;
            }

            /// <summary>
            /// Finds the line's VAT code in the footer's `_Iva` table by "codigo" and takes
            /// "iva_tan" and "rec_tan" from the first match; e.g. a matching row with 21 and 5.2
            /// writes 21 and 5.2. An unvalued print, a null table or no matching code writes 0.
            /// </summary>
            protected void _AddInfoIVA(IDocCompraLin toLin, DataRow ldRow, bool tlValorado)
            {
                decimal ico_tanIva, ico_tanRecargo;
                ico_tanIva = ico_tanRecargo = 0;

                if (_Pie._Iva != null & tlValorado)
                {
                    //Busco el IVA por linea
                    DataRow lWhere = _Pie._Iva.AsEnumerable().Where(loRow => Convert.ToString(loRow["codigo"]) == toLin._TipoIva).FirstOrDefault();
                    if (lWhere != null)
                    {
                        ico_tanIva = Convert.ToDecimal(lWhere["iva_tan"]);
                        ico_tanRecargo = Convert.ToDecimal(lWhere["rec_tan"]);
                    }

                }

                // Each column is written only if present, so the method also works on tables built
                // without these columns.
                if (ldRow.Table.Columns.Contains("percen_iva"))
                {
                    ldRow["percen_iva"] = ico_tanIva;
                }
                if (ldRow.Table.Columns.Contains("percen_recarg_iva"))
                {
                    ldRow["percen_recarg_iva"] = ico_tanRecargo;
                }
            }
            #endregion.













        }//Fin clase ewDocCompra

    }
}
