/*
 * Builds the report header values and line table for a stock document, and passes document
 * lifecycle events to each loaded extension. The report methods read the document's date,
 * warehouse and the `_llColor`, `_llCajas` and `_llPeso` flags. Each `_Addons_*` method returns
 * straight away when no extensions are loaded. Otherwise it sets every extension's before/after
 * phase, calls the matching extension method, and shows any exception through `_Addons_Messagebox`
 * without stopping the loop. The methods differ in how they merge the extensions' answers: some
 * keep any failure, some keep only the last answer, and some stop at the first decisive one.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using CallaBex.S50.Addons;

using brinoria.articulo;
using brinoria.db;
using brinoria.ewbase;
using velnetor;
using brinoria.@global;
using brinoria.interficies;

using static brinoria.db.DB;

namespace velnetor
{
    /// <summary>
    /// Interface DocumentStock
    /// </summary>
    public partial class DocumentStock<_TipoDocumentLinea> : ewMante, IDocumentoBase, IProgresoObservable<ProgresoProceso>, IGestionDocumental
        where _TipoDocumentLinea : IDocStockLinea
    {
        /// <summary>
        /// Returns the header values keyed by name: Titulo, Ejercicio and Empresa, where Empresa is
        /// built as trimmed "code - name". The caption, units, warehouse and date keys are added
        /// below.
        /// </summary>
        public virtual Dictionary<string, dynamic> _Obtener_Filtros_SageReports(Dictionary<string, dynamic> tdicParametros = null)
        {
            Dictionary<string, dynamic> _dic;

            _dic = new Dictionary<string, dynamic> {
                { "Titulo", _ReportTitlePreview },
                { "Ejercicio", DB.Ejercicio_EW },
                { "Empresa", string.Format("{0} - {1}", EW_GLOBAL._Empresa._Codigo.Trim(), EW_GLOBAL._Empresa._Nombre.Trim()) }
            };

            // The boxes caption starts as the trimmed `wc_DesCajas` global variable. It is
            // overridden just below only when both flags are true.
            string _sDesCajas = Convert.ToString(EW_GLOBAL._GetVariable("wc_DesCajas")).Trim();
            // When both wl_torbetro and wl_cajas are set, the configured boxes caption is replaced by
            // a fixed label.
            if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro")) && Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_cajas")))
                _sDesCajas = "Nº Agrup.";
            _dic.Add("wc_DesCajas", _sDesCajas);
            _dic.Add("wc_DesUnidades", Convert.ToString(EW_GLOBAL._GetVariable("wc_DesUnidades")).Trim());
            // Warehouse text is the code, a space, then the NOMBRE that DB.SQLValor finds in
            // ALMACEN by CODIGO within GESTION. For example, code "01" gives "01 " followed by
            // that name, trimmed.
            _dic.Add("wc_Almacen", _Almacen + " " + DB.SQLValor("ALMACEN", "CODIGO", _Almacen, "NOMBRE", "GESTION").ToString().Trim());
            // `_Fecha` is converted to a DateTime and printed with the installation's custom date
            // format.
            _dic.Add("wc_Fecha", Convert.ToDateTime(_Fecha).ToString(EW_GLOBAL._CustomFormatDate));

            return _dic;
        }

        /// <summary>
        /// Produces one row per document line. Each line row is followed directly by any detail
        /// rows, which carry only a description and units.
        /// </summary>
        public virtual DataTable _Obtener_Datos_SageReports(Dictionary<string, dynamic> tdicParametros = null)
        {
            DataTable _dtDatos = new DataTable();
            // `_Report_CreateColumns` must create every column named below (codigo, descripcion,
            // color, talla, cajas, peso, unidades, valoracion, linia), or the assignments throw.
            _Report_CreateColumns(ref _dtDatos);
            //Buscar detalle si existe
            foreach (_TipoDocumentLinea _oDocumentLinea in this._oDocumentLineas)
            {
                IDocStockLinea _oDocumentDetailLinea = _oDocumentLinea;
                DataRow _oDataRow = _dtDatos.NewRow();
                _oDataRow["codigo"] = _oDocumentDetailLinea._Articulo;
                _oDataRow["descripcion"] = _oDocumentDetailLinea._NombreArticulo.Trim();
                // Colour, size, boxes and weight are written only when the document uses them.
                // Otherwise those cells stay DBNull.
                if (this._llColor)
                {
                    _oDataRow["color"] = _oDocumentDetailLinea._Color;
                    _oDataRow["talla"] = _oDocumentDetailLinea._Talla;
                }
                if (this._llCajas)
                {
                    _oDataRow["cajas"] = _oDocumentDetailLinea._Cajas;
                }
                if (this._llPeso)
                {
                    _oDataRow["peso"] = _oDocumentDetailLinea._Peso;
                }
                _oDataRow["unidades"] = _oDocumentDetailLinea._Unidades;
                _oDataRow["valoracion"] = _oDocumentDetailLinea._Coste;
                _oDataRow["linia"] = _oDocumentDetailLinea._Linea;
                // Lets derived documents add their own fields to the row before it is added to the
                // table.
                _Report_FillExtraLine(ref _oDataRow, _oDocumentDetailLinea);
                _dtDatos.Rows.Add(_oDataRow);

                DataTable oDataTableDetalle = new DataTable();
                // Every line must be a DocumentStockLinea for this cast to succeed. For example, a
                // line with two detail records yields three consecutive rows: the line itself,
                // then two rows holding the detail code as description plus its units.
                if (((DocumentStockLinea)_oDocumentDetailLinea).__Obtener_Detalle(ref oDataTableDetalle))
                {
                    foreach (DataRow oDataRowDetalle in oDataTableDetalle.Rows)
                    {
                        DataRow _oDataRowDetalle = _dtDatos.NewRow();
                        _oDataRowDetalle["descripcion"] = Convert.ToString(oDataRowDetalle["codigo"]).Trim();
                        _oDataRowDetalle["unidades"] = Convert.ToDecimal(oDataRowDetalle["unidades"]);
                        _dtDatos.Rows.Add(_oDataRowDetalle);
                    }
                }
            }
            return _dtDatos;
        }

        /// <summary>
        /// Asks the addons controller to load the stock-document extensions for this document
        /// instance.
        /// </summary>
        protected void _Addons_Cargar()
        {
            CallaBex.S50.Addons.AddonsController.Instance.Commands.CargarExtensionesDocumentoStock(this);
        }

        /// <summary>
        /// Antes o después de grabar el documento en BDD
        /// </summary>
        /// <param name="teBeforeAfter"></param>
        /// <returns></returns>
        protected internal bool _Addons_Abandonar_Documento(TipoExecute teBeforeAfter, bool tbNoValidarDocumento = false, bool tlSalirDocumento = false)
        {
            // Every extension is asked, even after one refuses. The result is false if any
            // extension returned false. An exception is only shown and does not change the result.
            bool bRet = true;
            IExtensionDocsStock _DocFac = null;

            if (_Addons.Count <= 0) return true;

            foreach (var Addon in _Addons)
            {
                try
                {
                    _DocFac = (IExtensionDocsStock)Addon.Value;
                    _DocFac._eBeforeAfter = teBeforeAfter;
                    if (!_DocFac._Abandonar_Documento(tbNoValidarDocumento, tlSalirDocumento))
                    {
                        if (!string.IsNullOrWhiteSpace(_DocFac._Error_Message))
                            _Addons_Messagebox(Addon.Key, "Abandonar_Documento", _DocFac._Error_Message);
                        bRet = false;
                    }
                }
                catch (Exception excp)
                {
                    _Addons_Messagebox(Addon.Key, "Abandonar_Documento", excp.Message);
                }
            }
            return bRet;
        }
        /// <summary>
        /// Tells each extension that a new document is starting, passing the document key
        /// dictionary. The result is always true; failures are only shown.
        /// </summary>
        protected internal virtual bool _Addons_New(TipoExecute teBeforeAfter)
        {
            bool bRet = true;
            // The key dictionary is built before the empty-extension check, so an override of
            // `_ObtenerDiccionarioClavesDocumento` runs even when no extensions are loaded.
            Dictionary<string, dynamic> dicClavesDocumento = _ObtenerDiccionarioClavesDocumento();

            if (_Addons.Count <= 0) return true;

            foreach (var Addon in _Addons)
            {
                try
                {
                    var _DocStock = (IExtensionDocsStock)Addon.Value;
                    _DocStock._eBeforeAfter = teBeforeAfter;
                    _DocStock._New(dicClavesDocumento);
                }
                catch (Exception excp)
                {
                    _Addons_Messagebox(Addon.Key, "New", excp.Message);
                }
            }
            return bRet;
        }

        /// <summary>
        /// The base document has no keys. Derived documents override this to give extensions the
        /// values that identify them.
        /// </summary>
        protected internal virtual Dictionary<string, dynamic> _ObtenerDiccionarioClavesDocumento()
        {
            return new Dictionary<string, dynamic>();
        }

        /// <summary>
        /// Same flow as `_Addons_New` but calls `_Load`. It also returns true whatever the
        /// extensions do.
        /// </summary>
        protected internal virtual bool _Addons_Load(TipoExecute teBeforeAfter)
        {
            bool bRet = true;
            Dictionary<string, dynamic> dicClavesDocumento = _ObtenerDiccionarioClavesDocumento();

            if (_Addons.Count <= 0) return true;

            foreach (var Addon in _Addons)
            {
                try
                {
                    var _DocStock = (IExtensionDocsStock)Addon.Value;
                    _DocStock._eBeforeAfter = teBeforeAfter;
                    _DocStock._Load(dicClavesDocumento);
                }
                catch (Exception excp)
                {
                    _Addons_Messagebox(Addon.Key, "Load", excp.Message);
                }
            }
            return bRet;
        }

        /// <summary>
        /// `bRet` is overwritten by each extension, so the result is that of the last extension
        /// that did not throw. For example, first false then true gives true. `_DocFac` is dynamic,
        /// so `_Save` is bound at run time.
        /// </summary>
        protected internal bool _Addons_Save(TipoExecute teBeforeAfter)
        {
            bool bRet = true;
            dynamic _DocFac = null;

            if (_Addons.Count <= 0) return true;

            foreach (var Addon in _Addons)
            {
                try
                {
                    _DocFac = (IExtensionDocsStock)Addon.Value;
                    _DocFac._eBeforeAfter = teBeforeAfter;
                    bRet = _DocFac._Save();
                }
                catch (Exception excp)
                {
                    _Addons_Messagebox(Addon.Key, "Save", excp.Message);
                }
            }
            return bRet;
        }
        /// <summary>
        /// Stops at the first extension that refuses, copies its `_Error_Message` into the document
        /// and returns false. Extensions that throw are shown and the loop goes on.
        /// </summary>
        protected internal virtual bool _Addons_Delete(TipoExecute teBeforeAfter)
        {
            bool bRet = true;
            IExtensionDocsStock _DocStock = null;

            if (_Addons.Count <= 0) return true;

            foreach (var Addon in _Addons)
            {
                try
                {
                    _DocStock = (IExtensionDocsStock)Addon.Value;
                    _DocStock._eBeforeAfter = teBeforeAfter;
                    bRet = _DocStock._Delete();
                    if (!bRet)
                    {
                        this._Error_Message = _DocStock._Error_Message;
                        return false;
                    }

                }
                catch (Exception excp)
                {
                    _Addons_Messagebox(Addon.Key, "Delete", excp.Message);
                }
            }
            return bRet;
        }

        /// <summary>
        /// As with save, the returned value is the last non-throwing extension's `_Delete_Linea`
        /// answer.
        /// </summary>
        protected internal bool _Addons_Delete_Linea(TipoExecute teBeforeAfter, _TipoDocumentLinea toLinea)
        {
            bool bRet = true;

            if (_Addons.Count <= 0) return true;

            foreach (var Addon in _Addons)
            {
                try
                {
                    var _DocFac = (IExtensionDocsStock)Addon.Value;
                    _DocFac._eBeforeAfter = teBeforeAfter;
                    bRet = _DocFac._Delete_Linea(toLinea);
                }
                catch (Exception excp)
                {
                    _Addons_Messagebox(Addon.Key, "DeleteLinea", excp.Message);
                }
            }
            return bRet;
        }
        /// <summary>
        /// An extension counts as successful when its `_AddLinea` returns a non-null object. Only
        /// the last non-throwing extension decides the result.
        /// </summary>
        protected internal bool _Addons_AddLinea(TipoExecute teBeforeAfter, IDocumentLinea toLinea)
        {
            bool bRet = true;

            if (_Addons.Count <= 0) return true;

            foreach (var Addon in _Addons)
            {
                try
                {
                    var _DocFac = (IExtensionDocsStock)Addon.Value;
                    _DocFac._eBeforeAfter = teBeforeAfter;
                    bRet = _DocFac._AddLinea(toLinea) != null;
                }
                catch (Exception excp)
                {
                    _Addons_Messagebox(Addon.Key, "AddLinea", excp.Message);
                }
            }
            return bRet;
        }

        /// <summary>
        /// Valida si el documento debe estar en modo solo lecturo. La instalación que la implemente en la instalación pondrí a true esta variable.
        /// </summary>
        /// <returns></returns>
        protected virtual Boolean _Validar_Solo_Lectura_DocStock()
        {
            // Asks the extensions in the Before phase first; a read-only answer there returns true
            // without querying the After phase. Otherwise the After-phase answer is the result.
            bool bRet = false;

            if (_Addons_Validar_Solo_Lectura(TipoExecute.Before))
                return true;

            if (!bRet)
                bRet = _Addons_Validar_Solo_Lectura(TipoExecute.After);

            return bRet;
        }

        /// <summary>
        /// Returns true at the first extension that reports read-only. An extension that throws is
        /// shown, and the next one is asked.
        /// </summary>
        protected internal Boolean _Addons_Validar_Solo_Lectura(TipoExecute teBeforeAfter)
        {
            var bRet = false;

            if (_Addons.Count <= 0) return bRet;

            foreach (var Addon in _Addons)
            {
                try
                {
                    var _DocStock = (IExtensionDocsStock)Addon.Value;
                    _DocStock._eBeforeAfter = teBeforeAfter;
                    bRet = _DocStock._Validar_Solo_Lectura();
                    if (bRet)
                        return bRet;
                }
                catch (Exception excp)
                {
                    _Addons_Messagebox(Addon.Key, "_Validar_Solo_Lectura", excp.Message);
                }
            }
            return bRet;
        }

    }
}
