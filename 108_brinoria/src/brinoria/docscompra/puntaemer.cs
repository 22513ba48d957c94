/*
 * Routes purchase-document header and line events to extension objects and handles printing
 * options for purchase documents. Most extension methods build a new ComprasExtendidas or
 * TraspasoComprasExtendido for the header or line on each call, forward the call, and return its
 * boolean or unit result. The transfer methods decide whether to open a transfer dialog, gather
 * all extension data at once, or keep the requested units. That choice depends on the line type,
 * the destination document type and whether the item uses series or lots, and negative-unit
 * transfers to deposits are refused first. Automatic transfer stores gathered data on the line in
 * _Traspasar_Extensiones, and manual transfer passes that same value into the dialog.
 * DocPrintCompra loads defaults from global variables and a user option when it is built, passes
 * its options to the report as parameters, and chooses between .NET and VFP printing.
 */
using brinoria.docsven;
using brinoria.formul;
using brinoria.functions;
using brinoria.@global;
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace brinoria.docscompra
{
   /// <summary>
   /// Header delegates give the extension type and the whole line set to the constructor as well as
   /// to _Update, while line delegates build the extension from the single line alone.
   /// </summary>
   public static class ExtensionesComprasExt
   {
      /// <summary>
      /// The field id CampsDocCompraCab.Fecha tells _Update which header field changed, and
      /// _Update's result is returned unchanged.
      /// </summary>
      public static bool __Gestion_Delegada_Ext_Fecha(this interficies.IDocCompraCab toCabecera, eTipoExtension teTipoExtension, IEnumerable<interficies.IDocCompraLin> toLineas, object toValue)
      {
         return new ComprasExtendidas(teTipoExtension, toCabecera, toLineas)._Update(toCabecera, toLineas, CampsDocCompraCab.Fecha, toValue);
      }
      /// <summary>
      /// Same as the date delegate, but tagged with CampsDocCompraCab.Proveedor.
      /// </summary>
      public static bool __Gestion_Delegada_Ext_Proveedor(this interficies.IDocCompraCab toCabecera, eTipoExtension teTipoExtension, IEnumerable<interficies.IDocCompraLin> toLineas, object toValue)
      {
         return new ComprasExtendidas(teTipoExtension, toCabecera, toLineas)._Update(toCabecera, toLineas, CampsDocCompraCab.Proveedor, toValue);
      }
      /// <summary>
      /// Dto1 to Dto6, Precio, PrecioDivisa, Unidades and Peso share one shape. _Insertar gets the
      /// field id and new value with null restrictions, and any error text comes back through
      /// tcMensajeError.
      /// </summary>
      public static bool __Gestion_Delegada_Ext_Dto1(this interficies.IDocCompraLin toLinea, object toValue, ref string tcMensajeError)
      {
         return new ComprasExtendidas(toLinea)._Insertar(toLinea, CampsDocCompraLin.Dto1, toValue, null, ref tcMensajeError);
      }
      public static bool __Gestion_Delegada_Ext_Dto2(this interficies.IDocCompraLin toLinea, object toValue, ref string tcMensajeError)
      {
         return new ComprasExtendidas(toLinea)._Insertar(toLinea, CampsDocCompraLin.Dto2, toValue, null, ref tcMensajeError);
      }
      public static bool __Gestion_Delegada_Ext_Dto3(this interficies.IDocCompraLin toLinea, object toValue, ref string tcMensajeError)
      {
         return new ComprasExtendidas(toLinea)._Insertar(toLinea, CampsDocCompraLin.Dto3, toValue, null, ref tcMensajeError);
      }
      public static bool __Gestion_Delegada_Ext_Dto4(this interficies.IDocCompraLin toLinea, object toValue, ref string tcMensajeError)
      {
         return new ComprasExtendidas(toLinea)._Insertar(toLinea, CampsDocCompraLin.Dto4, toValue, null, ref tcMensajeError);
      }
      public static bool __Gestion_Delegada_Ext_Dto5(this interficies.IDocCompraLin toLinea, object toValue, ref string tcMensajeError)
      {
         return new ComprasExtendidas(toLinea)._Insertar(toLinea, CampsDocCompraLin.Dto5, toValue, null, ref tcMensajeError);
      }
      public static bool __Gestion_Delegada_Ext_Dto6(this interficies.IDocCompraLin toLinea, object toValue, ref string tcMensajeError)
      {
         return new ComprasExtendidas(toLinea)._Insertar(toLinea, CampsDocCompraLin.Dto6, toValue, null, ref tcMensajeError);
      }
      public static bool __Gestion_Delegada_Ext_Precio(this interficies.IDocCompraLin toLinea, object toValue, ref string tcMensajeError)
      {
         return new ComprasExtendidas(toLinea)._Insertar(toLinea, CampsDocCompraLin.Precio, toValue, null, ref tcMensajeError);
      }
      public static bool __Gestion_Delegada_Ext_PrecioDivisa(this interficies.IDocCompraLin toLinea, object toValue, ref string tcMensajeError)
      {
         return new ComprasExtendidas(toLinea)._Insertar(toLinea, CampsDocCompraLin.PrecioDivisa, toValue, null, ref tcMensajeError);
      }
      public static bool __Gestion_Delegada_Ext_Unidades(this interficies.IDocCompraLin toLinea, object toValue, ref string tcMensajeError)
      {
         return new ComprasExtendidas(toLinea)._Insertar(toLinea, CampsDocCompraLin.Unidades, toValue, null, ref tcMensajeError);
      }

      public static bool __Gestion_Delegada_Ext_Peso(this interficies.IDocCompraLin toLinea, object toValue, ref string tcMensajeError)
      {
         return new ComprasExtendidas(toLinea)._Insertar(toLinea, CampsDocCompraLin.Peso, toValue, null, ref tcMensajeError);
      }

      /// <summary>
      /// Variant for credit notes: passes toRestricciones instead of null and keeps the error text
      /// in a throwaway local, so the caller sees only the boolean.
      /// </summary>
      public static bool __Gestion_Delegada_Ext_Unidades_Abono(this interficies.IDocCompraLin toLinea, object toValue, object toRestricciones)
      {
         string _ = string.Empty;
         return new ComprasExtendidas(toLinea)._Insertar(toLinea, CampsDocCompraLin.Unidades, toValue, toRestricciones, ref _);
      }
      /// <summary>
      /// The four Before_Check methods are identical. The field checked comes from teCampo, not
      /// from the method name, so any of them validates whatever field is passed.
      /// </summary>
      public static bool __Gestion_Delegada_Ext_Unidades_Before_Check(this interficies.IDocCompraLin toLinea, CampsDocCompraLin teCampo, Object toValue, ref string tcMensajeError)
      {
         return new ComprasExtendidas(toLinea)._Operacion_Permitida(toLinea, teCampo, toValue, ref tcMensajeError);
      }

      public static bool __Gestion_Delegada_Ext_Articulo_Before_Check(this interficies.IDocCompraLin toLinea, CampsDocCompraLin teCampo, Object toValue, ref string tcMensajeError)
      {
         return new ComprasExtendidas(toLinea)._Operacion_Permitida(toLinea, teCampo, toValue, ref tcMensajeError);
      }

      public static bool __Gestion_Delegada_Ext_Color_Before_Check(this interficies.IDocCompraLin toLinea, CampsDocCompraLin teCampo, Object toValue, ref string tcMensajeError)
      {
         return new ComprasExtendidas(toLinea)._Operacion_Permitida(toLinea, teCampo, toValue, ref tcMensajeError);
      }

      public static bool __Gestion_Delegada_Ext_Talla_Before_Check(this interficies.IDocCompraLin toLinea, CampsDocCompraLin teCampo, Object toValue, ref string tcMensajeError)
      {
         return new ComprasExtendidas(toLinea)._Operacion_Permitida(toLinea, teCampo, toValue, ref tcMensajeError);
      }
      /// <summary>
      /// When _Se_Puede_Borrar refuses, series and lot lines report the extension's own
      /// _Error_Message if it has text, or else a fixed text. Lines using neither always get the
      /// generic text, even when _Error_Message is set.
      /// </summary>
      public static bool __Comprobaciones_Borrado_Extendido(this interficies.IDocCompraLin toLinea, out string tcMensajeError)
      {
         ComprasExtendidas oExt = new ComprasExtendidas(toLinea);
         bool ExtDelete = oExt._Se_Puede_Borrar(toLinea);
         // Clearing the message on success keeps the out parameter assigned on every path.
         if (ExtDelete == true)
         { tcMensajeError = "";  }
         else 
         {

            // Series is tested before lots, so a line flagged for both gets the series wording.
            if (toLinea._UsaSeries == true)
            {
               if (String.IsNullOrWhiteSpace(oExt._Error_Message) == true)
                  tcMensajeError = "Esta línea contiene información de series que no puede ser borrada";
               else
                  tcMensajeError = oExt._Error_Message;
            }
            else if (toLinea._UsaLotes == true)
            {
               if (String.IsNullOrWhiteSpace(oExt._Error_Message) == true)
                  tcMensajeError = "Esta línea contiene información de lotes que no puede ser borrada";
               else
                  tcMensajeError = oExt._Error_Message;
            }
            else
            {
               tcMensajeError = "Esta línea contiene información que no puede ser borrada";
            }
         }
         return ExtDelete;
      }
      /// <summary>
      /// Each of these wrappers returns the extension result as is.
      /// </summary>
      public static bool __Update_Extendido(this interficies.IDocCompraLin toLinea)
      {
         return new ComprasExtendidas(toLinea)._Update(toLinea);
      }
      public static bool __Delete_Extendido(this interficies.IDocCompraLin toLinea, bool tlAbono)
      {
         return new ComprasExtendidas(toLinea)._Delete(toLinea, tlAbono);
      }
      public static bool __Obtener_Detalle(this interficies.IDocCompraLin toLinea, ref DataTable tdtResultados)
      {
         return new ComprasExtendidas(toLinea)._Obtener_Detalle(toLinea, ref tdtResultados);
      }
      /// <summary>
      /// Copies extension data from the origin line into the destination line, using an extension
      /// built from the origin line.
      /// </summary>
      public static bool __Traspaso_Extendido_Compras(this interficies.IDocCompraLin toLineaOrigen, interficies.IDocumentLinea toLineaDestino, object toValores)
      {
         return new TraspasoComprasExtendido(toLineaOrigen)._Traspasar(toLineaOrigen, toLineaDestino, toValores);
      }
      /// <summary>
      /// Returns the units to transfer. It starts at toParametros._Valor and is replaced only when
      /// a series or lot step computes a figure, and a refused transfer returns 0.
      /// </summary>
      public static decimal __TraspasoAutomatico_Extendido_Compras(this interficies.IDocCompraLin toLineaOrigen, brinoria.docsven.ParametrosTraspasosExtendidos toParametros)
      {
         decimal Unidades = toParametros._Valor;
         // The series step applies only to items with _UsaSeries set and _EsMontaje clear.
         if (toLineaOrigen._oArticulo._UsaSeries == true && toLineaOrigen._oArticulo._EsMontaje == false)
         {
            if (Operacion_Permitida(toLineaOrigen, toParametros) == false)
               return 0.0M;

            // ALBARAN and DEPOSITO lines gather all series data without a dialog. _ObtenerTodos
            // returns the unit count, and the gathered data is kept on the line for the later
            // transfer.
            if (toLineaOrigen is docscompra.ewDocCompraLinALBARAN || toLineaOrigen is docscompra.ewDocCompraLinDEPOSITO)
            {
               // A placeholder is passed by ref so _ObtenerTodos can hand back the data it
               // collects.
               object loTraspasarExt = new object();
               decimal Unidad = new TraspasoComprasExtendido(toLineaOrigen)._ObtenerTodos(toLineaOrigen, toParametros._Valor, ref loTraspasarExt, toParametros._AlmacenOperaciones, toParametros._FechaOperaciones);
               toLineaOrigen._Traspasar_Extensiones = loTraspasarExt;
               Unidades = Unidad;
            }
            else if (toParametros._FormularioPadreVisible == true || toLineaOrigen is docscompra.ewDocCompraLinPEDIDO)
            {
               if (toLineaOrigen is docscompra.ewDocCompraLinPEDIDO || toLineaOrigen is docscompra.ewDocCompraLinPROPUESTA)
               {
                  if (toParametros._TipoDocDestino == eTipoDocumento.AlbaranCompra || toParametros._TipoDocDestino == eTipoDocumento.DepositoCompra)
                     Unidades = new TraspasoComprasExtendido(toLineaOrigen)._Show(toLineaOrigen, toLineaOrigen._Traspasar_Extensiones, toParametros._Valor, string.Empty, true);
               }
            }

         }

         // The lot step runs after the series step and can overwrite Unidades, so when both apply
         // the lot result is returned. It covers ALBARAN and DEPOSITO lines, plus PEDIDO or
         // PROPUESTA lines bound for AlbaranCompra or DepositoCompra.
         if (toLineaOrigen is docscompra.ewDocCompraLinALBARAN || toLineaOrigen is docscompra.ewDocCompraLinDEPOSITO ||
             ((toLineaOrigen is docscompra.ewDocCompraLinPEDIDO || toLineaOrigen is docscompra.ewDocCompraLinPROPUESTA) &&
              (toParametros._TipoDocDestino == eTipoDocumento.AlbaranCompra || toParametros._TipoDocDestino == eTipoDocumento.DepositoCompra)))
         {
            // Whether the item uses lots is judged on the operation date, so the same item may
            // take this path on one date and not on another.
            if (toLineaOrigen._oArticulo._Con_Lotes(toParametros._FechaOperaciones) == true)
            {
               // Checked again here because an item without series never passed through the first
               // check.
               if (Operacion_Permitida(toLineaOrigen, toParametros) == false)
                  return 0.0M;

               object loTraspasarExt = new object();
               decimal Unidad = new TraspasoComprasExtendido(toLineaOrigen)._ObtenerTodos(toLineaOrigen, toParametros._Valor, ref loTraspasarExt, toParametros._AlmacenOperaciones, toParametros._FechaOperaciones);
               toLineaOrigen._Traspasar_Extensiones = loTraspasarExt;
               Unidades = Unidad;
            }
         }
         return Unidades;
      }
      /// <summary>
      /// Drops whatever the automatic transfer prepared for this line, delegating to
      /// _CancelarTraspaso.
      /// </summary>
      public static bool __CancelarTraspasoAutomatico_Extendido_Compras(this interficies.IDocCompraLin toLineaOrigen)
      {
         return new TraspasoComprasExtendido(toLineaOrigen)._CancelarTraspaso(toLineaOrigen);
      }

      /// <summary>
      /// Passes the scanned barcode lookup to the transfer extension to assign its data to the
      /// line.
      /// </summary>
      public static bool __AsignacionEAN128_Extendido_Compras(this interficies.IDocCompraLin toLineaOrigen, brinoria.articulo.BuscarPorBarras toBarras)
      {
         return new TraspasoComprasExtendido(toLineaOrigen)._AsignacionEAN128(toLineaOrigen, toBarras);
      }

      //Esto es cuando se abre el traspaso manual
      public static decimal __TraspasoManual_Extendido_Compras(this interficies.IDocCompraLin toLineaOrigen, brinoria.docsven.ParametrosTraspasosExtendidos toParametros)
      {
         decimal Unidades = toParametros._Valor;
         if (toLineaOrigen._oArticulo._UsaSeries == true && toLineaOrigen._oArticulo._EsMontaje == false)
         {
            if (Operacion_Permitida(toLineaOrigen, toParametros) == false)
               return 0.0M;

            if (toLineaOrigen is ewDocCompraLinPROPUESTA)
            {
               if (toParametros._TipoDocDestino == eTipoDocumento.AlbaranCompra || toParametros._TipoDocDestino == eTipoDocumento.DepositoCompra)
                  return new TraspasoComprasExtendido(toLineaOrigen)._Show(toLineaOrigen, toLineaOrigen._Traspasar_Extensiones, toParametros._Valor, toParametros._AlmacenOperaciones, toParametros._Auto);
            }
            else
            {
               return new TraspasoComprasExtendido(toLineaOrigen)._Show(toLineaOrigen, toLineaOrigen._Traspasar_Extensiones, toParametros._Valor, toParametros._AlmacenOperaciones, toParametros._Auto);
            }
         }

         if (toLineaOrigen._oArticulo._Con_Lotes(toParametros._FechaOperaciones) == true)
         {
            if (Operacion_Permitida(toLineaOrigen, toParametros) == false)
               return 0.0M;

            // ALBARAN lines open the dialog with the requested units and the operation warehouse.
            if (toLineaOrigen is ewDocCompraLinALBARAN)
            {
               Unidades = new TraspasoComprasExtendido(toLineaOrigen)._Show(toLineaOrigen, toLineaOrigen._Traspasar_Extensiones, toParametros._Valor, toParametros._AlmacenOperaciones, toParametros._Auto);
            }
            if (toLineaOrigen is ewDocCompraLinDEPOSITO || toLineaOrigen is ewDocCompraLinPEDIDO ||
                 (toLineaOrigen is ewDocCompraLinPROPUESTA && (toParametros._TipoDocDestino == eTipoDocumento.AlbaranCompra || toParametros._TipoDocDestino == eTipoDocumento.DepositoCompra)))
            {

               // lnCompra is true for PEDIDO or PROPUESTA lines while module GAPED is inactive,
               // and then the pending-quantity cap below is skipped.
               bool lnCompra = (toLineaOrigen is ewDocCompraLinPEDIDO || toLineaOrigen is ewDocCompraLinPROPUESTA) && EW_GLOBAL._ModuloActivo("GAPED") == false;

               if (toLineaOrigen is interficies.ILineaTraspasable && lnCompra == false)
               {
                  interficies.ILineaTraspasable oTraspasable = toLineaOrigen as interficies.ILineaTraspasable;

                  // When _Cajas is non-zero the cap uses _Cajas minus _CajaServ; otherwise it uses
                  // _Unidades minus _Servidas. Example: _Unidades 10, _Servidas 7, requested 5
                  // gives |5| > |3|, so Unidades and _Traspaso become 3. Absolute values let
                  // negative quantities be capped the same way.
                  if (toLineaOrigen._Cajas != 0.0M)
                  {
                     if (Math.Abs(toParametros._Valor) > Math.Abs(toLineaOrigen._Cajas - oTraspasable._CajaServ))
                     {
                        Unidades = toLineaOrigen._Cajas - oTraspasable._CajaServ;
                        oTraspasable._Traspaso = Unidades;
                     }
                  }
                  else if (Math.Abs(toParametros._Valor) > Math.Abs(toLineaOrigen._Unidades - oTraspasable._Servidas))
                  {
                        Unidades = toLineaOrigen._Unidades - oTraspasable._Servidas;
                        oTraspasable._Traspaso = Unidades;
                  }
               }

               // The capped Unidades is replaced by the _Show result. _Show receives the original
               // toParametros._Valor, and the capped figure stays only in oTraspasable._Traspaso.
               Unidades = new TraspasoComprasExtendido(toLineaOrigen)._Show(toLineaOrigen, toLineaOrigen._Traspasar_Extensiones, toParametros._Valor, toParametros._AlmacenOperaciones, toParametros._Auto);
            }
         }
         return Unidades;
      }
      /// <summary>
      /// Blocks only lines with negative units headed for a purchase or sales deposit, showing an
      /// error box with no owner form. Zero or positive units, or any other destination, pass.
      /// </summary>
      private static bool Operacion_Permitida(interficies.IDocCompraLin toLineaOrigen, brinoria.docsven.ParametrosTraspasosExtendidos toParametros)
      {
         if (toLineaOrigen._Unidades < 0.0m)
         {
            if (toParametros._TipoDocDestino == eTipoDocumento.DepositoCompra || toParametros._TipoDocDestino == eTipoDocumento.DepositoVenta)
            {
               FUNCTIONS._MessageBox("No se permiten operaciones de traspaso a depósito de unidades en negativo para este tipo de artículo.",
                                        "Operación de traspaso no permitida",
                                        MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, (FormBase)null);
               return false;
            }
         }
         return true;
      }

   }

   public class DocPrintCompra : ewbase.DocPrint
   {
      /// <summary>
      /// Set only by _Config_Inicial from the user option; there is no setter.
      /// </summary>
      bool _lNoVisualizarPreciosEnCompras = false;
      public bool _NoVisualizarPreciosEnCompras
      {
         get { return _lNoVisualizarPreciosEnCompras; }
      }

      bool _lImprimir = true;
      public bool _Imprimir
      {
         get { return _lImprimir; }
         set { _lImprimir = value; }
      }

      bool _lSoloPenReci = false;
      public bool _SoloPenReci
      {
         get { return _lSoloPenReci; }
         set { _lSoloPenReci = value; }
      }

      bool _lImprimir_Series = false;
      public bool _Imprimir_Series
      {
         get { return _lImprimir_Series; }
         set { _lImprimir_Series = value; }
      }

      public override bool _DivisaActiva
      {
         get
         {
            // Foreign-currency printing needs both the wl_divisacompra global and the base class
            // switch.
            return Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_divisacompra")) && base._DivisaActiva;
         }
      }
      /// <summary>
      /// Both constructors end in _Config_Inicial, so every instance starts from the same defaults;
      /// the second one sets _Documento first.
      /// </summary>
      public DocPrintCompra()
      {
         _Config_Inicial();
      }
      public DocPrintCompra(interficies.IDocumentoImprimible toDocCompra)
      {
         _Documento = toDocCompra; _Config_Inicial();
      }
      /// <summary>
      /// Resolves the report file. If _Template is empty, it picks the company's default template
      /// for toTipo, in _Idioma when set, and stores it in _Template so later calls reuse it. An
      /// empty string comes back when no template code is found.
      /// </summary>
      protected string _GetReportNameByTemplates(enumerations.TiposReport toTipo)
      {
         string lcRealReport = string.Empty;
         if (string.IsNullOrEmpty(_Template))
         {
            ewbase.ReportTemplates loTemplates;
            if (!string.IsNullOrEmpty(_Idioma))
               loTemplates = new ewbase.ReportTemplates(EW_GLOBAL._Empresa._Codigo, _Idioma);
            else
               loTemplates = new ewbase.ReportTemplates(EW_GLOBAL._Empresa._Codigo);
            _Template = loTemplates._GetPredet(Convert.ToInt32(toTipo));
         }
         if (!string.IsNullOrEmpty(_Template))
         {
            // The template code is turned into its file name through a new ReportTemplate's
            // _Fichero.
            lcRealReport = new ewbase.ReportTemplate() { _Codigo = _Template }._Fichero;
         }

         return lcRealReport;
      }
      /// <summary>
      /// Resets the print options. When user option 0041 is on, _IVA_Desglosado and _Valorado are
      /// turned off again right after being set on.
      /// </summary>
      protected void _Config_Inicial()
      {
         // The default language from wc_idiomapred is trimmed and stored in xoe.
         string Lang = Convert.ToString(EW_GLOBAL._GetVariable("wc_idiomapred")).ToString().Trim();
         xoe = Lang;
         _lNoVisualizarPreciosEnCompras = usuario.Usuario._This._Opcesp("0041");
         _IVA_Desglosado = true;
         _Valorado = true;
         _Imprimir = true;
         _Imprimir_Series = false;
         _SoloPenReci = false;
         if (_NoVisualizarPreciosEnCompras)
         {
            _IVA_Desglosado = false;
            _Valorado = false;
         }
         // Whether one mail per recipient is used follows the wl_envmailpr global.
         _UnMailCliente = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_envmailpr"));
      }

      bool _lAgrupar_Articulo = false;
      public bool _Agrupar_Articulo
      {
         get { return _lAgrupar_Articulo; }
         set { _lAgrupar_Articulo = value; }
      }
      /// <summary>
      /// Built lazily on first get: an empty CampoOrdenacion first, then definicion and ubica. A
      /// set replaces the list, and setting null makes the next get rebuild the defaults.
      /// </summary>
      public override List<interficies.CampoOrdenacion> _CamposOrdenacion
      {
         get
         {
            if (_oCamposOrdenacion == null)
            {
               _oCamposOrdenacion = new List<interficies.CampoOrdenacion>();
               _oCamposOrdenacion.Add(new interficies.CampoOrdenacion());
               _oCamposOrdenacion.Add(new interficies.CampoOrdenacion("definicion", "Definición"));
               _oCamposOrdenacion.Add(new interficies.CampoOrdenacion("ubica", "Localización"));
            }
            return _oCamposOrdenacion;
         }
         set
         {
            _oCamposOrdenacion = value;
         }
      }
      /// <summary>
      /// Prints through the document when it supports VFP printing; otherwise throws
      /// NotImplementedException, which _Print can reach when _lTorbetro is set.
      /// </summary>
      protected virtual bool _PrintVFP()
      {
         if (_Documento is interficies.IDocumentoImprimibleVFP)
         {
            return ((interficies.IDocumentoImprimibleVFP)_Documento)._PrintVFP();
         }
         throw new NotImplementedException();
      }
      /// <summary>
      /// Options are added with Add, so the dictionary must not already hold these keys or Add
      /// throws ArgumentException.
      /// </summary>
      protected override void _Configurar_obtencion_filtros(ref Dictionary<string, object> tdicParametrosReport)
      {
         tdicParametrosReport.Add("_Valorado", _Valorado);
         tdicParametrosReport.Add("_IVA_Desglosado", _IVA_Desglosado);
         tdicParametrosReport.Add("_NoVisualizarPreciosEnCompras", _NoVisualizarPreciosEnCompras);
         tdicParametrosReport.Add("_Imprimir_Series", _Imprimir_Series);
         tdicParametrosReport.Add("_Imprimir", _Imprimir);
         tdicParametrosReport.Add("_SoloPenReci", _SoloPenReci);
         tdicParametrosReport.Add("_Idioma", _Idioma);
         tdicParametrosReport.Add("_Agrupar_Articulo", _Agrupar_Articulo);
      }
      public override bool _Print()
      {
         // Under _lTorbetro, the company setting picks the .NET or VFP printing path; otherwise .NET
         // is always used.
         if (_lTorbetro)
         {
            // The company is loaded from the document's own _Empresa, not from the global company.
            empresa.Empresa loEmpresa = empresa.Empresa._NewEmpresa(_Documento._Empresa);
            if (loEmpresa._ImprimirSageReports)
            {
               return _PrintNET();
            }
            return _PrintVFP();
         }
         return _PrintNET();
      }
      /// <summary>
      /// The base clone copies the shared settings. Only _Agrupar_Articulo and _Imprimir_Series are
      /// added here, and only when the result is a DocPrintCompra.
      /// </summary>
      public override ewbase.DocPrint _Clonar(ewbase.DocPrint toDocPrint)
      {
         toDocPrint = base._Clonar(toDocPrint);
         if (toDocPrint is DocPrintCompra)
         {
            ((DocPrintCompra)toDocPrint)._Agrupar_Articulo = _Agrupar_Articulo;
            ((DocPrintCompra)toDocPrint)._Imprimir_Series = _Imprimir_Series;
         }
         return toDocPrint;
      }
      /// <summary>
      /// The document runs its own print dialog, then its _DocPrint link is cleared before the
      /// dialog result is returned.
      /// </summary>
      public override bool _Show_Print(int tnAbrirEn = 1)
      {
         bool lbPrinted = _Documento._Show_Print(tnAbrirEn);
         if (_Documento != null)
            _Documento._DocPrint = null;
         return lbPrinted;
      }
      /// <summary>
      /// Builds a fresh instance, so _Config_Inicial runs, then copies fields across. The options
      /// list is new but holds the same OpcionesImpresion objects, and _Agrupar_Articulo keeps its
      /// default false in the copy.
      /// </summary>
      public DocPrintCompra _Clonar()
      {
         DocPrintCompra loDPC = new DocPrintCompra();
         loDPC._Idioma = _Idioma;
         loDPC._Imprimir = _Imprimir;
         loDPC._Imprimir_Series = _Imprimir_Series;
         loDPC._IVA_Desglosado = _IVA_Desglosado;
         loDPC._Opciones_Impresion = new List<interficies.OpcionesImpresion>();
         foreach (interficies.OpcionesImpresion Op in _Opciones_Impresion)
            loDPC._Opciones_Impresion.Add(Op);
         loDPC._Destinatario_Email = _Destinatario_Email;
         loDPC._Ruta_Fichero = _Ruta_Fichero;
         loDPC._SoloPenReci = _SoloPenReci;
         loDPC._Valorado = _Valorado;
         loDPC._Vista_Preliminar = _Vista_Preliminar;
         return loDPC;
      }
      /// <summary>
      /// The base answer is false; as a virtual member, derived print classes can return their own
      /// answer.
      /// </summary>
      public virtual bool _Documento_Traspasado_Totalmente()
      {
         return false;
      }
   }
}
