/*
 * Part of the cash-count class that relays each stage of a till count to loaded add-on extensions,
 * opens detail listings for the count, and builds SQL filters and offline-sync status updates.
 * Every add-on hook walks the _Addons dictionary, acts only on _ExtensionArqueoTpv entries, and
 * sets their before/after phase before calling the matching extension method. Detail requests go
 * through _detalle_arqueo, which either hands a positional parameter array to a VFP routine or
 * passes it to _detalle_arqueo_net to set up and show a .NET listing. _makeId turns the selected
 * _Cajas and _Numeros into a WHERE fragment, and _UpdateOffLine stamps the current count's pending
 * TPV records with a new sync state.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using brinoria.db;
using brinoria.functions;
using brinoria.interficies;
using brinoria.netvfp;
using brinoria.txtbox;
using brinoria.txtbox.UserControls;
using brinoria.formul.Forms;
using brinoria.listados.Listados;
using brinoria.listados.Clases;
using CallaBex.S50.Addons;
using brinoria.ewbase;
using brinoria.objetos;
using brinoria.@global;
using Diccionarios = brinoria.@global.Diccionarios;

namespace brinoria.tpv
   {
   //=============================================================
   // Arqueo: Tratamiento de la clase
   //=============================================================
   public partial class ArqueoTpv : IDocumentoImprimible, ISageReportsFilterProvider, ISageReportsDataProvider, IAddons, IArqueoTpv
      {
      #region Myrutinas
      //-------------------------------------------------------------
      protected object[] _addRow(DataRow toRow, Navegacion toNav)
         {
         // Builds one six-slot display row from a data row: blank first cell, description, amount
         // formatted with the currency's grand-total mask, a zero, the navigation value as a
         // short, and the currency code.
         string lcFormatNumero;
         ewMascara taMascara;
         object[] loRow = new object[6];
         var lcMoneda = Convert.ToString(toRow["moneda"]).Trim();
         // When the row has no currency, the assignment inside the conditional also stores the
         // company currency in lcMoneda, so slot 5 of the row holds that fallback rather than an
         // empty string.
         var lcGranTotal = Convert.ToString(_Moneda(string.IsNullOrEmpty(lcMoneda) ? (lcMoneda = EW_GLOBAL._Empresa._Moneda) : lcMoneda)["grantotal"]).Trim();
         if (string.IsNullOrEmpty(lcGranTotal)) { EW_GLOBAL._GetMascara(Diccionarios.KeyDiccionarioMascara.wc_total); }
         taMascara = new ewMascara(lcGranTotal);
         // Wraps the mask in a composite format item, so a mask such as "#,##0.00" gives
         // "{0:#,##0.00}" for the string.Format call below.
         lcFormatNumero = "{0:" + taMascara._Mascara_Net + "}";

         loRow[0] = "";
         loRow[1] = toRow["descripcion"];
         loRow[2] = string.Format(lcFormatNumero, toRow["importediv"]);
         loRow[3] = 0;
         // Stores the Navegacion enum as Int16, so its underlying value has to fit in a short.
         loRow[4] = Convert.ToInt16(toNav);
         loRow[5] = lcMoneda;

         return loRow;
         }
      //-------------------------------------------------------------
      //-------------------------------------------------------------
      protected void _Addons_Cargar()
         {
         // Returns at once when the add-on manager reports nothing loaded, so no extensions are
         // requested for this count.
         if (AddonsController.Instance.AddonsManager.HasAddonsLoaded() == false)
            return;

         // Passes this instance and the "arqueotpv" key so the add-on commands can attach their
         // count extensions to it.
         AddonsController.Instance.Commands.CargarExtensionesArqueoTpv(this, "arqueotpv");
         }
      //-------------------------------------------------------------
      protected void _Addons_Messagebox(string tcAddon, string tcMetodo, string tcMessage)
         {
         // Shared warning dialog for add-on failures; it names the add-on key and the hook that
         // threw, then shows the exception text after a blank line.
         FUNCTIONS._MessageBox("Se ha producido la siguiente incidencia en la ejecución del método " +
                              tcMetodo + " del addon " + tcAddon + ": " +
                              Environment.NewLine + Environment.NewLine +
                              tcMessage, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.OK);
         }
      //-------------------------------------------------------------
      protected void _Addons_Arquear(TipoExecute teBeforeAfter)
         {
         // Hook pattern shared by the methods below: only values that are _ExtensionArqueoTpv are
         // called, _eBeforeAfter is set first so the extension knows which phase it is in, and an
         // exception from one add-on is logged and shown without stopping the loop for the rest.
         foreach (KeyValuePair<string, object> oValue in _Addons)
            {
            try
               {
               if (oValue.Value is _ExtensionArqueoTpv)
                  {
                  _ExtensionArqueoTpv oObj = (ewbase._ExtensionArqueoTpv)oValue.Value;
                  oObj._eBeforeAfter = teBeforeAfter;
                  oObj._Arquear();
                  }
               }
            catch (Exception oEx)
               {
               DB.Registrar_Error(oEx);
               _Addons_Messagebox(oValue.Key, "Arquear", oEx.Message);
               }
            }
         }
      //-------------------------------------------------------------
      protected void _Addons_DesArquear(TipoExecute teBeforeAfter)
         {
         // Same pattern as the count hook, but calls _DesArquear for reopening a count; failures
         // are reported under the name "DesArquear".
         foreach (KeyValuePair<string, object> oValue in _Addons)
            {
            try
               {
               if (oValue.Value is _ExtensionArqueoTpv)
                  {
                  _ExtensionArqueoTpv oObj = (ewbase._ExtensionArqueoTpv)oValue.Value;
                  oObj._eBeforeAfter = teBeforeAfter;
                  oObj._DesArquear();
                  }
               }
            catch (Exception oEx)
               {
               DB.Registrar_Error(oEx);
               _Addons_Messagebox(oValue.Key, "DesArquear", oEx.Message);
               }
            }
         }
      //-------------------------------------------------------------
      protected bool _Addons_Load(TipoExecute teBeforeAfter)
         {
         // loObj is declared outside the loop but is only read inside the iteration that assigns
         // it.
         _ExtensionArqueoTpv loObj = null;

         foreach (KeyValuePair<string, object> oValue in _Addons)
            {
            try
               {
               if (oValue.Value is _ExtensionArqueoTpv)
                  {
                  loObj = (ewbase._ExtensionArqueoTpv)oValue.Value;
                  loObj._eBeforeAfter = teBeforeAfter;

                  // The first extension whose _Load returns false stops the loop and makes the
                  // whole call return false; extensions after it are not called for this phase.
                  if (loObj._Load() == false)
                     {
                     // Only a non-blank extension message replaces _Mensaje_Error, so a blank
                     // message leaves any earlier error text in place.
                     if (!string.IsNullOrWhiteSpace(loObj._Error_Message))
                        _Mensaje_Error = loObj._Error_Message;
                     return false;
                     }

                  }
               }
            catch (Exception oEx)
               {
               // An exception does not count as a refusal: it is logged and shown, the loop goes
               // on, and the method can still return true.
               DB.Registrar_Error(oEx);
               _Addons_Messagebox(oValue.Key, "Load", oEx.Message);
               }
            }

         return true;
         }
      //-------------------------------------------------------------
      protected bool _Addons_Save(TipoExecute teBeforeAfter)
         {
         _ExtensionArqueoTpv loObj = null;

         foreach (KeyValuePair<string, object> oValue in _Addons)
            {
            try
               {
               if (oValue.Value is _ExtensionArqueoTpv)
                  {
                  loObj = (ewbase._ExtensionArqueoTpv)oValue.Value;
                  loObj._eBeforeAfter = teBeforeAfter;

                  // Like the load hook, a false from _Save vetoes the save immediately and copies
                  // the extension's message if it has one.
                  if (loObj._Save() == false)
                     {
                     if (!string.IsNullOrWhiteSpace(loObj._Error_Message))
                        _Mensaje_Error = loObj._Error_Message;
                     return false;
                     }

                  }

               }
            catch (Exception oEx)
               {
               // Thrown exceptions during save are reported but do not make the method return
               // false.
               DB.Registrar_Error(oEx);
               _Addons_Messagebox(oValue.Key, "Save", oEx.Message);
               }
            }

         return true;
         }
      //-------------------------------------------------------------
      protected bool _Addons_DescargarDatos(TipoExecute teBeforeAfter)
         {
         // Calls _DescargarDatos on each extension; the result is not checked, so the method
         // returns true even when extensions throw.
         foreach (KeyValuePair<string, object> oValue in _Addons)
            {
            try
               {
               if (oValue.Value is _ExtensionArqueoTpv)
                  {
                  _ExtensionArqueoTpv oObj = (ewbase._ExtensionArqueoTpv)oValue.Value;
                  oObj._eBeforeAfter = teBeforeAfter;
                  oObj._DescargarDatos();
                  }
               }
            catch (Exception oEx)
               {
               DB.Registrar_Error(oEx);
               _Addons_Messagebox(oValue.Key, "DescargarDatos", oEx.Message);
               }
            }

         return true;
         }
      //-------------------------------------------------------------
      protected DataTable _Addons_MontaArqueo(TipoExecute teBeforeAfter)
         {
         // loDt is never assigned in the loop; extensions are called for their side effects only.
         DataTable loDt = null;

         foreach (KeyValuePair<string, object> oValue in _Addons)
            {
            try
               {
               if (oValue.Value is _ExtensionArqueoTpv)
                  {
                  _ExtensionArqueoTpv oObj = (ewbase._ExtensionArqueoTpv)oValue.Value;
                  oObj._eBeforeAfter = teBeforeAfter;
                  oObj._MontaArqueo();
                  }
               }
            catch (Exception oEx)
               {
               DB.Registrar_Error(oEx);
               // Failures here are reported under the name "MontarArqueo", which differs from the
               // method name MontaArqueo.
               _Addons_Messagebox(oValue.Key, "MontarArqueo", oEx.Message);
               }
            }
         return loDt;
         }
      //-------------------------------------------------------------
      protected void _Addons_Obtener_DataTable_Arqueo_Caja(TipoExecute teBeforeAfter)
         {

         // Gives each extension a chance to act while the cash-count DataTable is built; nothing
         // is returned or collected.
         foreach (KeyValuePair<string, object> oValue in _Addons)
            {
            try
               {
               if (oValue.Value is _ExtensionArqueoTpv)
                  {
                  _ExtensionArqueoTpv oObj = (ewbase._ExtensionArqueoTpv)oValue.Value;
                  oObj._eBeforeAfter = teBeforeAfter;
                  oObj._Obtener_DataTable_Arqueo_Caja();
                  }
               }
            catch (Exception oEx)
               {
               DB.Registrar_Error(oEx);
               _Addons_Messagebox(oValue.Key, "Obtener_DataTable_Arqueo_Caja", oEx.Message);
               }
            }

         }
      //-------------------------------------------------------------
      protected void _Addons_Print(TipoExecute teBeforeAfter, TiposDeArqueos teTipoDeArqueo, string tcFileXMLDatos, string tcCaption)
         {
         // Forwards the count type, the XML data file path and the caption unchanged to each
         // extension's _Print.
         foreach (KeyValuePair<string, object> oValue in _Addons)
            {
            try
               {
               if (oValue.Value is _ExtensionArqueoTpv)
                  {
                  _ExtensionArqueoTpv oObj = (ewbase._ExtensionArqueoTpv)oValue.Value;
                  oObj._eBeforeAfter = teBeforeAfter;
                  oObj._Print(teTipoDeArqueo, tcFileXMLDatos, tcCaption);
                  }
               }
            catch (Exception oEx)
               {
               DB.Registrar_Error(oEx);
               _Addons_Messagebox(oValue.Key, "Print", oEx.Message);
               }
            }
         }
      //-------------------------------------------------------------
      protected void _Addons_Print_Consolida(TipoExecute teBeforeAfter, string tcFileXMLDatos, string tcCaption, string tcCajaIni, string tcCajaFin, DateTime dFechaIni, DateTime dFechaFin, bool tlTodasCajas)
         {
         // Forwards the consolidated-print parameters (till range, date range and the all-tills
         // flag) unchanged to each extension.
         foreach (KeyValuePair<string, object> oValue in _Addons)
            {
            try
               {
               if (oValue.Value is _ExtensionArqueoTpv)
                  {
                  _ExtensionArqueoTpv oObj = (ewbase._ExtensionArqueoTpv)oValue.Value;
                  oObj._eBeforeAfter = teBeforeAfter;
                  oObj._Print_Consolida(tcFileXMLDatos, tcCaption, tcCajaIni, tcCajaFin, dFechaIni, dFechaFin, tlTodasCajas);
                  }
               }
            catch (Exception oEx)
               {
               DB.Registrar_Error(oEx);
               _Addons_Messagebox(oValue.Key, "Print_Consolida", oEx.Message);
               }
            }
         }
      //-------------------------------------------------------------
      #region _detalle_arqueo
      private void _detalle_arqueo(string tcTipo, short tiTipo = 0)
         {
         object[] loParameImp;

         // A tiTipo of 0 means no subtype: the array then has five items, otherwise the subtype is
         // appended as a sixth.
         if (tiTipo == 0)
            loParameImp = new object[] { tcTipo, _dFecha_Inicial, _dFecha_Final, _Caja, _Caja };
         else
            loParameImp = new object[] { tcTipo, _dFecha_Inicial, _dFecha_Final, _Caja, _Caja, tiTipo };

         // tcTipo is passed both as the form to open and as the first parameter, and the current
         // till fills both the from and to till slots.
         NETVFP._Abrir_Formulario_VFP(tcTipo, loParameImp);
         }
      //-------------------------------------------------------------
      private void _detalle_arqueo(string tcNavegacion, string tcDescripcion, string tcListado = "", int tcOpCajaOpcion = 0, string tcDivisa = "")
         {
         object[] loParameImp;
         string lcMonedaBase, lcDesde = string.Empty, lcHasta = string.Empty;
         // A blank currency argument falls back to the global wc_moneda variable.
         lcMonedaBase = string.IsNullOrEmpty(tcDivisa.Trim()) ? EW_GLOBAL._GetVariable("wc_moneda").ToString() : tcDivisa;

         // When neither wpv nor wpw holds a date, the range and the array are built from this
         // count's own data; otherwise wpx, wpy, wpz and the preset dates are used as given.
         if (!wpv.HasValue && !wpw.HasValue)
            {
            // Credit and refund details cover from the start of the period to the count date.
            if (tcNavegacion == "Credit" || tcNavegacion == "Abonos")
               {
               wpv = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_PeriodoIni"));
               wpw = _Fecha;
               }
            else
               {
               // A count dated in the active year (wc_any) shows just that day; a count from
               // another year shows the whole period from wd_PeriodoIni to wd_PeriodoFin.
               if (_Fecha.Year.ToString() == Convert.ToString(EW_GLOBAL._GetVariable("wc_any")))
                  {
                  wpv = _Fecha;
                  wpw = _Fecha;
                  }
               else
                  {
                  wpv = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_PeriodoIni"));
                  wpw = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_PeriodoFin"));
                  }
               }

            var separador = string.Empty;
            // Joins the selected count numbers with "$"; the separator is empty for the first
            // item, so values 12, 15 and 20 give "12$15$20".
            foreach (KeyValuePair<string, string> oKeyValue in _Numeros)
               {
               lcDesde += separador + oKeyValue.Value;
               if (string.IsNullOrWhiteSpace(separador)) { separador = "$"; }
               }
            // Positional layout read by _detalle_arqueo_net: 0 navigation, 1 count number, 2 and 3
            // till range, 4 all-tills flag, 5 description, 6 and 7 dates, 8 currency, 9 number
            // list.
            loParameImp = new object[] { tcNavegacion, _Numero, _Caja, _Caja, false, tcDescripcion, wpv, wpw, lcMonedaBase, lcDesde };

            // Clearing the dates here makes the next call derive them again instead of taking the
            // preset branch.
            wpv = null;
            wpw = null;
            }
         else
            loParameImp = new Object[] { tcNavegacion, false, wpx, wpy, wpz, tcDescripcion, wpv, wpw, lcMonedaBase, string.Empty };

         // An empty listing code goes to the VFP navigation routine; any other code opens the .NET
         // listing with the same array.
         if (string.IsNullOrEmpty(tcListado))
            NETVFP._Ejecutar_Funcion_VFP("Navegacion_Arqueo_Net", loParameImp, false);
         else _detalle_arqueo_net(tcListado, loParameImp, tcOpCajaOpcion);
         }
      //-------------------------------------------------------------
      private void _detalle_arqueo_net(string tcListado, object[] toParameImp, int tcOpCajaOpcion)
         {
         bool llTodoCaja = false;
         int nNumeroArqueo = -1;
         string lcDesdeCaja, lcHastaCaja, lcDesde, descripcion;
         DateTime ldDesdeFecha, ldHastaFecha;
         Dictionary<string, object> dictionaryArqueos = new Dictionary<string, object>();
         List<string> listaArqueos = new List<string>();

         // Slot 0 holds the navigation name such as "Tickets"; it is used below to choose which
         // document-type box to tick for L_CAJAS.
         string lcDescripcion = Convert.ToString(toParameImp[0]);
         // A bool in slot 1 marks the preset-range path and becomes -1; otherwise the count number
         // is converted to Int16.
         nNumeroArqueo = toParameImp[1] is bool ? -1 : Convert.ToInt16(toParameImp[1]);
         lcDesdeCaja = Convert.ToString(toParameImp[2]);
         lcHastaCaja = Convert.ToString(toParameImp[3]);
         llTodoCaja = Convert.ToBoolean(toParameImp[4]);
         descripcion = Convert.ToString(toParameImp[5]);
         ldDesdeFecha = Convert.ToDateTime(toParameImp[6]);
         ldHastaFecha = Convert.ToDateTime(toParameImp[7]);
         // Slot 9 is the "$"-joined number list; slot 8 is read separately as the base currency.
         lcDesde = Convert.ToString(toParameImp[9]);

         string lcDivisaBase = Convert.ToString(toParameImp[8]);
         if (!string.IsNullOrEmpty(lcDesde))
            {
            // Reverses the caller's join, so "12$15$20" becomes three items stored under the
            // "ArqueoLista" key passed to the listing.
            listaArqueos = lcDesde.Split('$').ToList();
            if (listaArqueos.Count > 0)
               dictionaryArqueos.Add("ArqueoLista", listaArqueos);
            }

         // The listing code is trimmed and upper-cased for FormListado, while the switch below
         // compares the code exactly as it was passed.
         var l = new FormListado(tcListado.Trim().ToUpper());
         // The currency combo is set only when a currency was given, it differs from the company's
         // wc_moneda, and the listing has a cmbdivisa option.
         if (!string.IsNullOrEmpty(lcDivisaBase) && lcDivisaBase != System.Convert.ToString(EW_GLOBAL._GetVariable("wc_moneda")) && l._Opciones.ContainsKey("cmbdivisa"))
            ((txtDivisaBase)l._Opciones["cmbdivisa"])._Codigo = lcDivisaBase;

         switch (tcListado)
            {
            case "L_CAJAS":
               ((VentasCajas)l._Listado)._nArqueo = nNumeroArqueo;
               ((VentasCajas)l._Listado)._nArqueos = dictionaryArqueos;
               ((VentasCajas)l._Listado)._lIvaIncluido = true;
               {
                  // All three document types are unticked and then only the one named in slot 0 is
                  // ticked; any other name leaves all three unticked. Nothing changes unless all
                  // three boxes exist.
                  if (l._Opciones.ContainsKey("chTicket") && l._Opciones.ContainsKey("chAlbaran") && l._Opciones.ContainsKey("chFactura"))
                     {
                     ((ewcheckbox)l._Opciones["chTicket"]).Checked = false;
                     ((ewcheckbox)l._Opciones["chAlbaran"]).Checked = false;
                     ((ewcheckbox)l._Opciones["chFactura"]).Checked = false;
                     switch (lcDescripcion)
                        {
                        case "Tickets":
                           ((ewcheckbox)l._Opciones["chTicket"]).Checked = true;
                           break;
                        case "Albaranes":
                           ((ewcheckbox)l._Opciones["chAlbaran"]).Checked = true;
                           break;
                        case "Facturas":
                           ((ewcheckbox)l._Opciones["chFactura"]).Checked = true;
                           break;
                        default:
                           break;
                        }
                     }
               }
               // Parked tickets are excluded from the till-sales detail.
               if (l._Opciones.ContainsKey("chIncluirticketsapar"))
                  ((ewcheckbox)l._Opciones["chIncluirticketsapar"]).Checked = false;
               break;
            case "L_OPCAJA":
               ((OperacionesCaja)l._Listado)._nArqueo = nNumeroArqueo;
               ((OperacionesCaja)l._Listado)._nArqueos = dictionaryArqueos;
               // With a payment-method name in the description, vouchers are excluded and the name
               // is looked up in the TPV F_COBROS table to get its code.
               if (l._Filtros.ContainsKey("txtFormaCobroDesdeHasta") && !string.IsNullOrEmpty(descripcion))
                  {
                  ((OperacionesCaja)l._Listado)._llIncluirVales = false;
                  var vale = Convert.ToString(DB.SQLValor("F_COBROS", "NOMBRE", Convert.ToString(descripcion), "CODIGO", "TPV"));
                  // The payment filter is set to that single code only when the lookup returned
                  // one; otherwise the filter is left as it was.
                  if (!string.IsNullOrEmpty(vale))
                     {
                     var oFiltroConfig = new ConfiguradorFiltroVisual();
                     oFiltroConfig._Unico = Convert.ToString(vale);
                     ((IEwFiltro)l._Filtros["txtFormaCobroDesdeHasta"])._SetValuesFrom_ConfiguradorFiltroVisual(oFiltroConfig);
                     }
                  }
               // A positive option number restricts the operation-type filter to that single
               // value; zero leaves it untouched.
               if (l._Filtros.ContainsKey("txtSeleccionTipoDesdeHasta") && tcOpCajaOpcion > 0)
                  {
                  var oFiltroConfig = new ConfiguradorFiltroVisual();
                  oFiltroConfig._Unico = Convert.ToString(tcOpCajaOpcion);
                  ((IEwFiltro)l._Filtros["txtSeleccionTipoDesdeHasta"])._SetValuesFrom_ConfiguradorFiltroVisual(oFiltroConfig);
                  }

               break;
            case "L_REPOSI":
               ((Reposiciones)l._Listado)._nArqueo = nNumeroArqueo;
               ((Reposiciones)l._Listado)._nArqueos = dictionaryArqueos;
               // Selects item 1 of the operator combo, which the inline comment calls all
               // operators.
               if (l._Opciones.ContainsKey("cmbOperarioCajacombo"))
                  ((ewcombobox)l._Opciones["cmbOperarioCajacombo"]).SelectedIndex = 1; // Todos
               break;
            case "L_RETIROS":
               ((brinoria.listados.Listados.Retiros)l._Listado)._nArqueo = nNumeroArqueo;
               ((brinoria.listados.Listados.Retiros)l._Listado)._nArqueos = dictionaryArqueos;
               if (l._Opciones.ContainsKey("cmbOperarioCajacombo"))
                  ((ewcombobox)l._Opciones["cmbOperarioCajacombo"]).SelectedIndex = 1; // Todos
               break;
            case "VEN_CA":
               // Uncodified-only starts false and early-payment discount is switched on before the
               // family filter is applied.
               VentasClienteArticulo vendArt = (VentasClienteArticulo)l._Listado;
               vendArt._nArqueo = nNumeroArqueo;
               vendArt._nArqueos = dictionaryArqueos;
               vendArt._lMostrarSoloArtSinCodif = false;
               vendArt._DescuentoProntoPago = true;
               if (l._Filtros.ContainsKey("txtFamiliaDesdeHasta") && !string.IsNullOrEmpty(descripcion))
                  {
                  int lenFamilia = Convert.ToInt32(EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_familia));
                  // The family code is taken as the first wn_familia characters of the
                  // description, so the description must be at least that long.
                  string familia = descripcion.Substring(0, lenFamilia);
                  if (!string.IsNullOrEmpty(familia))
                     {
                     string SIN_CODIFICAR = "SIN CODIFICAR";
                     // Compares against "SIN CODIFICAR" cut to the same length, so with a length
                     // of 4 the marker is "SIN "; a match shows only uncodified articles instead
                     // of filtering by family.
                     if (familia != SIN_CODIFICAR.Substring(0, lenFamilia))
                        {
                        var oFiltroConfig = new ConfiguradorFiltroVisual();
                        oFiltroConfig._Unico = Convert.ToString(familia);
                        ((IEwFiltro)l._Filtros["txtFamiliaDesdeHasta"])._SetValuesFrom_ConfiguradorFiltroVisual(oFiltroConfig);
                        }
                     else
                        {
                        vendArt._lMostrarSoloArtSinCodif = true;
                        }
                     }
                  }
               // Adds a till filter when this listing has none, so the till range set below also
               // applies to this report.
               if (!l._Filtros.ContainsKey("txtCajaDesdeHasta"))
                  {
                  txtCajaDesdeHasta oFiltro = new txtCajaDesdeHasta();
                  l._Filtros.Add("txtCajaDesdeHasta", oFiltro);
                  }
               if (l._Opciones.ContainsKey("cmbArticuloClienteco"))
                  {
                  //================================================
                  // Indica si se desea mostrar también aquellos articulos que se han vendido por debajo de coste
                  //================================================
                  ((ewcombobox)l._Opciones["cmbArticuloClienteco"]).SelectedIndex = 1; // Todos
                  }
               if (l._Opciones.ContainsKey("txtSelIva"))
                  {
                  //================================================
                  // Por defecto el check de IVA incluido activo
                  //================================================
                  ((txtSelIva)l._Opciones["txtSelIva"])._lIvaIncluido = true;
                  }

               break;
            case "CREDIT_TPV":
               ((VentasCredito)l._Listado)._nArqueo = nNumeroArqueo;
               ((VentasCredito)l._Listado)._nArqueos = dictionaryArqueos;
               ((VentasCredito)l._Listado)._lIvaIncluido = true;
               ((VentasCredito)l._Listado)._nAcreditoAparcados = 0;
               // Credit sales show tickets and delivery notes and leave invoices out.
               if (l._Opciones.ContainsKey("chTicket") && l._Opciones.ContainsKey("chAlbaran") && l._Opciones.ContainsKey("chFactura"))
                  {
                  ((ewcheckbox)l._Opciones["chTicket"]).Checked = true;
                  ((ewcheckbox)l._Opciones["chAlbaran"]).Checked = true;
                  ((ewcheckbox)l._Opciones["chFactura"]).Checked = false;
                  }

               break;
            case "L_ABONOS":
               ((LineasAbonos)l._Listado)._nArqueo = nNumeroArqueo;
               ((LineasAbonos)l._Listado)._nArqueos = dictionaryArqueos;
               ((LineasAbonos)l._Listado)._lIvaIncluido = true;
               // Unlike the restock and withdrawal listings, this selects item 0 of the operator
               // combo.
               if (l._Opciones.ContainsKey("cmbOperarioCajacombo"))
                  ((ewcombobox)l._Opciones["cmbOperarioCajacombo"]).SelectedIndex = 0; // Todos
               break;
            }

         // Every listing that has this option is switched to the itemised view.
         if (l._Opciones.ContainsKey("cmbAgrupadoDesglosad"))
            ((ewcombobox)l._Opciones["cmbAgrupadoDesglosad"]).SelectedIndex = 1; //*** Desglosado ***

         var oFiltroConfigCaja = new ConfiguradorFiltroVisual();
         // Equal, non-empty from and to tills give a single-value filter, e.g. "01" and "01" set
         // _Unico to "01"; otherwise a range is set, even if empty.
         if (!string.IsNullOrEmpty(lcDesdeCaja) && lcDesdeCaja == lcHastaCaja)
            oFiltroConfigCaja._Unico = lcDesdeCaja;
         else
            {
            oFiltroConfigCaja._Desde = lcDesdeCaja;
            oFiltroConfigCaja._Hasta = lcHastaCaja;
            }

         var oFiltroConfigFecha = new ConfiguradorFiltroVisual();
         // Equal dates give a single-day filter; values are turned into text with
         // Convert.ToString, so the current culture's date format is used.
         if (ldDesdeFecha == ldHastaFecha)
            oFiltroConfigFecha._Unico = Convert.ToString(ldDesdeFecha);
         else
            {
            oFiltroConfigFecha._Desde = Convert.ToString(ldDesdeFecha);
            oFiltroConfigFecha._Hasta = Convert.ToString(ldHastaFecha);
            }

         // The all-tills flag comes from slot 4 and is false on the count's own path.
         if (l._Filtros.ContainsKey("txtCajaDesdeHasta"))
            {
            ((IEwFiltro)l._Filtros["txtCajaDesdeHasta"])._SetValuesFrom_ConfiguradorFiltroVisual(oFiltroConfigCaja);
            ((txtCajaDesdeHasta)l._Filtros["txtCajaDesdeHasta"])._Todos = llTodoCaja;
            }
         if (l._Filtros.ContainsKey("txtFechaDesdeHasta"))
            ((IEwFiltro)l._Filtros["txtFechaDesdeHasta"])._SetValuesFrom_ConfiguradorFiltroVisual(oFiltroConfigFecha);

         // The listing is shown only after every option and filter above has been set.
         l._ShowResult();
         }
      #endregion

      //-------------------------------------------------------------
      #region Methods (_make)
      private string _makeId(string tcPrefix, string tcDefault, String tcFieldName = "arqueo")
         {
         // Returns tcDefault unchanged when no tills and no count numbers are selected; otherwise
         // it returns a parenthesised condition.
         var lcWhere = string.Empty;
         var lcWhereCajas = string.Empty;

         if (_Cajas.Count > 0 || _Numeros.Count > 0)
            {
            // A non-empty prefix gets a dot, so "a" gives "a.caja"; an empty prefix leaves the
            // column names bare.
            if (!string.IsNullOrEmpty(tcPrefix))
               tcPrefix = $"{tcPrefix}.";

            foreach (KeyValuePair<string, string> oKeyValue in _Cajas)
               {
               if (!string.IsNullOrEmpty(lcWhereCajas))
                  lcWhereCajas += " OR ";

               // Each till becomes its own term; the number list is appended to it with AND, and
               // since AND binds tighter than OR, each till is paired with the numbers.
               lcWhereCajas += $"{tcPrefix}caja = {DB.SQLString(oKeyValue.Value)} ";

               foreach (KeyValuePair<string, string> oNumeros in _Numeros)
               {
                  if (!string.IsNullOrEmpty(lcWhere))
                     lcWhere += " OR ";

                  lcWhere += $"{tcPrefix}{tcFieldName} = {DB.SQLString(oNumeros.Value)} ";
               }

               // With tills "01" and "02" and number 5, the result is (a.caja = SQLString(01) AND
               // (a.arqueo = SQLString(5)) OR a.caja = SQLString(02) AND (a.arqueo =
               // SQLString(5))).
               if (!string.IsNullOrEmpty(lcWhere))
                  lcWhereCajas = $"{lcWhereCajas} AND ({lcWhere})";
               // Clearing the number list lets the next till rebuild it on its own, so the " OR "
               // joining numbers never runs across tills.
               lcWhere = string.Empty;
            }
            // With numbers but no tills the loop above did nothing, so the result is just the
            // numbers joined by OR.
            if (_Cajas.Count == 0)
               lcWhereCajas = string.Join(" OR ", _Numeros.Select(oNumeros => $"{tcPrefix}{tcFieldName} = {DB.SQLString(oNumeros.Value)} "));
            lcWhereCajas = $"({lcWhereCajas})";
            }
         else
            {
            lcWhereCajas = tcDefault;
            }

         return lcWhereCajas;
         }
      //-------------------------------------------------------------
      private void _UpdateOffLine(int tnEstado)
         {
         // Each table is updated only if its COM_ESTADO column exists, so the method also runs on
         // TPV databases without sync columns. Only rows still at state 1 for this count, company,
         // till and year change, and each gets tnEstado and the current time.
         if (DB.SQLExisteCampo("TPV", "C_ALBVEN", "COM_ESTADO"))
            {
            // Albaranes de venta
            DB.SQLExec($@"UPDATE {DB.SQLDatabase("TPV", "C_ALBVEN")} 
                          SET COM_ESTADO = {tnEstado} , COM_FECHA = CURRENT_TIMESTAMP
                          FROM {DB.SQLDatabase("TPV", "C_ALBVEN")} a
                          INNER JOIN {DB.SQLDatabase("GESTION", "C_ALBVEN")} b ON a.EMPRESA = b.EMPRESA AND a.NUMERO = b.NUMERO AND a.LETRA = b.LETRA AND a.EJERCICIO = {DB.SQLString(this._lcEjercicioActivo.PadRight(15))}
                          WHERE a.COM_ESTADO = 1 AND a.ARQUEO = {DB.SQLString(this._nNumero)} AND a.EMPRESA = {DB.SQLString(this._lcEmpresaActiva)} AND a.CAJA = {DB.SQLString(this._lcCajaActiva)} ");
            }

         // The year is padded to 15 characters to match the column's stored width in each of these
         // filters.
         if (DB.SQLExisteCampo("TPV", "TIKETS", "COM_ESTADO"))
             {
             // Ticket
             DB.SQLExec($"UPDATE {DB.SQLDatabase("TPV", "TIKETS")} SET COM_ESTADO = {tnEstado} , COM_FECHA = CURRENT_TIMESTAMP WHERE COM_ESTADO = 1 AND ARQUEO = {DB.SQLString(this._nNumero)} AND EMPRESA = {DB.SQLString(this._lcEmpresaActiva)} AND CAJA = {DB.SQLString(this._lcCajaActiva)} AND EJERCICIO = {DB.SQLString(this._lcEjercicioActivo.PadRight(15))} ");
             }

         if (DB.SQLExisteCampo("TPV", "VALES", "COM_ESTADO"))
            {
            // Vales
            DB.SQLExec($"UPDATE {DB.SQLDatabase("TPV", "VALES")} SET COM_ESTADO = {tnEstado} , COM_FECHA = CURRENT_TIMESTAMP WHERE COM_ESTADO = 1 AND ARQUEO = {DB.SQLString(this._nNumero)} AND EMPRESA = {DB.SQLString(this._lcEmpresaActiva)} AND CAJA = {DB.SQLString(this._lcCajaActiva)} AND EJERCICIO = {DB.SQLString(this._lcEjercicioActivo.PadRight(15))} ");
            }

         if (DB.SQLExisteCampo("TPV", "REPOSI", "COM_ESTADO"))
            {
            // Reposiciones
            DB.SQLExec($"UPDATE {DB.SQLDatabase("TPV", "REPOSI")} SET COM_ESTADO = {tnEstado} , COM_FECHA = CURRENT_TIMESTAMP WHERE COM_ESTADO = 1 AND ARQUEO = {DB.SQLString(this._nNumero)} AND EMPRESA = {DB.SQLString(this._lcEmpresaActiva)} AND CAJA = {DB.SQLString(this._lcCajaActiva)} AND EJERCICIO = {DB.SQLString(this._lcEjercicioActivo.PadRight(15))} ");
            }

         // Only withdrawal rows (OPERACION 'R') of the collections and payments table are marked.
         if (DB.SQLExisteCampo("TPV", "COB_PAGO", "COM_ESTADO"))
            {
            // Retiros
            DB.SQLExec($"UPDATE {DB.SQLDatabase("TPV", "COB_PAGO")} SET COM_ESTADO = {tnEstado}, COM_FECHA = CURRENT_TIMESTAMP WHERE COM_ESTADO = 1 AND ARQUEO = {DB.SQLString(this._nNumero)} AND EMPRESA = {DB.SQLString(this._lcEmpresaActiva)} AND CAJA = {DB.SQLString(this._lcCajaActiva)} AND EJERCICIO = {DB.SQLString(this._lcEjercicioActivo.PadRight(15))} AND OPERACION ='R' ");
            }
         }

      #endregion

      #endregion
      }
   //=============================================================
   // Arqueo: Tratamiento de la clase
   //=============================================================
   }
