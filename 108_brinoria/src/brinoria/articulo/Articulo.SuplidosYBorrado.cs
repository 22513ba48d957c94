/*
 * Validates the "suplidos" flag of an article against options it cannot be combined with, controls
 * deletion of an article, reloads its related data on cancel, and resolves barcodes into an
 * article code. Each validation writes the reason into _Error_Message and returns false. Deletion
 * first checks a long series of tables for rows holding the article code and stops at the first
 * match. Only if none is found does it delete the article through the base class and then clear
 * every related collection bound to the same code. The barcode lookups set _Codigo, plus size,
 * colour, weight or grouping data, when they succeed.
 */
using brinoria.ewbase;
using brinoria.ewbase.Clases;
using brinoria.functions;
using brinoria.interficies;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace brinoria.articulo
{
    public partial class Articulo : ewMante, IArticulo
    {
        #region Métodos Públicos

        // PARA MANTENER OPCIONES

        public bool _ValidaOpcionesSuplidosCajas(bool tlCajas)
        {
            // Overload for the boxes side of the form: it checks against the article's current
            // _Suplidos value and passes tlDesdeCajas as true, so the message names boxes as the
            // option being refused.
            return _ValidaOpcionesSuplidosCajas(_Suplidos, tlCajas, true);
        }

        /// <summary>
        /// Fails only when all three hold: the article is suplido, _lCajas is on, and boxes are
        /// requested. tlDesdeCajas only swaps the two parts of the message. With true and no
        /// _Torbetro it reads "no puede trabajar con cajas ya que trabaja con suplidos". With false
        /// the wording is reversed.
        /// </summary>
        public bool _ValidaOpcionesSuplidosCajas(bool tlSuplido, bool tlCajas, bool tlDesdeCajas = false)
        {
            if (tlSuplido && _lCajas && tlCajas)
            {
                // With _Torbetro active, the option is worded as groupings. Otherwise the configurable
                // boxes label wc_descajas is used, with "cajas" as the default.
                string tipo = (_Torbetro && _lCajas) ? " agrup." : Convert.ToString(brinoria.@global.EW_GLOBAL._GetVariable("wc_descajas", "cajas")).Trim().ToLower();
                // The first placeholder is the option being switched on and the second is the one
                // already in place. That is why the two ternaries use the same condition with the
                // values swapped.
                _Error_Message = string.Format("El artículo no puede trabajar con {0} ya que trabaja con {1}.", tlDesdeCajas ? tipo : "suplidos", tlDesdeCajas ? "suplidos" : tipo);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Overload for the weight side: it uses the current _Suplidos and phrases the message from
        /// the weight option, "no puede trabajar con peso ya que trabaja con suplidos".
        /// </summary>
        public bool _ValidaOpcionesSuplidosPeso(bool tlPeso)
        {
            return _ValidaOpcionesSuplidosPeso(_Suplidos, tlPeso, true);
        }

        public bool _ValidaOpcionesSuplidosPeso(bool tlSuplido, bool tlPeso, bool tlDesdePeso = false)
        {
            // Besides the two flags, weight handling must be on in the global variable wl_peso. If
            // that variable is off, the combination is accepted.
            if (tlSuplido && Convert.ToBoolean(brinoria.@global.EW_GLOBAL._GetVariable("wl_peso")) && tlPeso)
            {
                _Error_Message = string.Format("El artículo no puede trabajar con {0} ya que trabaja con {1}.", tlDesdePeso ? "peso" : "suplidos", tlDesdePeso ? "suplidos" : "peso");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Returns true at once when tlSuplido is false. Otherwise the checks are chained with
        /// &amp;&amp;, so the first failing check leaves its message in _Error_Message and none of
        /// the later checks run. Each option check receives false as its last argument, so messages
        /// are worded from the suplidos side. The missing-concept check also makes the chain stop,
        /// because it sets lbEscandallo to false before the first &amp;&amp; runs.
        /// </summary>
        private bool _ValidaOpcionesSuplidos(bool tlSuplido, bool tlVerde, bool tlTallCol, bool tlLotes, bool tlSeries, bool tlCajas, bool tlPeso, bool tlValidarConcepto = false)
        {
            bool lbEscandallo = true;

            if (tlSuplido)
            {
                // The concept is only required when the caller asks for it through
                // tlValidarConcepto; a blank or whitespace-only _ConceptoSuplidos counts as
                // missing.
                if (tlValidarConcepto && string.IsNullOrWhiteSpace(_ConceptoSuplidos))
                {
                    _Error_Message = "El artículo está marcado como suplido, debe informar el concepto";

                    // With an open maintenance form, the same message is also attached to the
                    // _ConceptoSuplidos control so the user sees where the problem is.
                    if (_FormMante != null)
                        _FormMante._SetError_OnControl("_ConceptoSuplidos", _Error_Message);

                    lbEscandallo = false;
                }

                lbEscandallo = lbEscandallo && _ValidaOpcionesSuplidosPVerde(tlSuplido, tlVerde, false);
                lbEscandallo = lbEscandallo && _ValidaOpcionesSuplidosTallasColores(tlSuplido, tlTallCol, false);
                lbEscandallo = lbEscandallo && _ValidaOpcionesSuplidosSeries(tlSuplido, tlSeries, false);
                lbEscandallo = lbEscandallo && _ValidaOpcionesSuplidosLotes(tlSuplido, tlLotes, false);
                lbEscandallo = lbEscandallo && _ValidaOpcionesSuplidosCajas(tlSuplido, tlCajas, false);
                lbEscandallo = lbEscandallo && _ValidaOpcionesSuplidosPeso(tlSuplido, tlPeso, false);
                lbEscandallo = lbEscandallo && _ValidaOpcionesSuplidosEscandallos(tlSuplido);
            }

            return lbEscandallo;
        }

        #region Manejo de _ListewManteTRel

        /// <summary>
        /// Always reloads the related object, even when it is already registered. Contains prevents
        /// the same instance from being added to _ListewManteTRel twice.
        /// </summary>
        private void cargarManteTRel(IManteTRel toManteTRel)
        {
            toManteTRel._Load();
            if (!_ListewManteTRel.Contains(toManteTRel))
            {
                _ListewManteTRel.Add(toManteTRel);
            }
        }

        #endregion Manejo de _ListewManteTRel

        #region _Imagenes

        private void trataImagenes()
        {
            int i = 1;
            int liImpVisibles = 0;
            List<brinoria.ewbase.Clases.Imagenes.Imagen> loImagenes = null;

            liImpVisibles = _Imagenes._Items
                            .Where(loRow => loRow._Orden == true)
                            .Count();

            // The copied list holds the same image objects, so the _Orden and _Linia changes made
            // in the loop are seen through _Imagenes._Items.
            loImagenes = _Imagenes._Items
                        .Select(loRow => loRow).ToList();

            foreach (var loFila in loImagenes)
            {
                // liImpVisibles is counted before the loop, so existing flags are kept as they are
                // whenever at least one image was already visible.
                if (liImpVisibles == 0)
                    loFila._Orden = (i == 1);

                loFila._Linia = i;
                i++;
            }

            // When more than one image is flagged, the first one in list order wins.
            loImagenes = _Imagenes._Items
                            .Where(loRow => loRow._Orden == true).ToList();
            if (loImagenes.Count > 0)
                _Imagen = loImagenes[0]._Imagen;

            loImagenes.Clear();
            loImagenes = null;
        }

        #endregion _Imagenes

        /// <summary>
        /// Refuses deletion while the article code is still used anywhere: sales and purchase
        /// documents, production and transformation, kits (as a component), discounts, gift offers,
        /// document templates, supplier discounts, stock movements, commissions, lot formulas and
        /// series. Each check runs only while lbCorrecto is still true, so the message of the first
        /// table that matches is the one reported. Related data is removed only after the base
        /// delete succeeds.
        /// </summary>
        public override bool _Delete()
        {
            bool lbCorrecto = true;
            string lcMensajes = "";

            #region Busca en facturas de venta

            // Busca en albaranes no valorados
            if (lbCorrecto)
                if (_Existen_Registros("D_ALBVEN", "ARTICULO", _Codigo, "GESTION"))
                {
                    lcMensajes = "está en albaranes de venta";
                    lbCorrecto = false;
                }

            // Busca en pedidos no valorados
            if (lbCorrecto)
                if (_Existen_Registros("D_PEDIVE", "ARTICULO", _Codigo, "GESTION"))
                {
                    lcMensajes = "está en pedidos de venta";
                    lbCorrecto = false;
                }

            // Busca en depo. no valorados
            if (lbCorrecto)
                if (_Existen_Registros("D_ALBDEP", "ARTICULO", _Codigo, "GESTION"))
                {
                    lcMensajes = "está en depósitos de venta";
                    lbCorrecto = false;
                }

            // Busca en presupuestos
            if (lbCorrecto)
                if (_Existen_Registros("D_PRESUV", "ARTICULO", _Codigo, "GESTION") == true)
                {
                    lcMensajes = "está en presupuestos de venta";
                    lbCorrecto = false;
                }

            #endregion Busca en facturas de venta

            #region Busca documentos de compra pendientes de valorar

            // Busca en pedidos no valorados
            if (lbCorrecto)
                if (_Existen_Registros("D_PEDICO", "ARTICULO", _Codigo, "GESTION"))
                {
                    lcMensajes = "está en pedidos de compra";
                    lbCorrecto = false;
                }

            // Busca en albaranes no valorados
            if (lbCorrecto)
                if (_Existen_Registros("D_ALBCOM", "ARTICULO", _Codigo, "GESTION"))
                {
                    lcMensajes = "está en albaranes de compra";
                    lbCorrecto = false;
                }

            // Busca en depo. no valorados
            if (lbCorrecto)
                if (_Existen_Registros("D_DEPCOM", "ARTICULO", _Codigo, "GESTION"))
                {
                    lcMensajes = "está en depósitos de compra";
                    lbCorrecto = false;
                }

            // Busca en prop.
            if (lbCorrecto)
                if (_Existen_Registros("D_PRECOM", "ARTICULO", _Codigo, "GESTION") == true)
                {
                    lcMensajes = "está en propuestas de compra";
                    lbCorrecto = false;
                }

            #endregion Busca documentos de compra pendientes de valorar

            #region Busca en producción

            // Busca en producción
            if (lbCorrecto)
                if (_Existen_Registros("D_PROD", "ARTICULO", _Codigo, "GESTION"))
                {
                    lcMensajes = "está en partes de producción";
                    lbCorrecto = false;
                }

            // Busca en transformación
            if (lbCorrecto)
                if (_Existen_Registros("D_TRANS", "ARTICULO", _Codigo, "GESTION"))
                {
                    lcMensajes = "está en partes de transformación";
                    lbCorrecto = false;
                }

            // Busca en producción
            if (lbCorrecto)
                if (_Existen_Registros("C_PROD", "ARTICULO", _Codigo, "GESTION"))
                {
                    lcMensajes = "está en partes de producción";
                    lbCorrecto = false;
                }

            // Busca en transformación
            if (lbCorrecto)
                if (_Existen_Registros("C_TRANS", "ARTICULO", _Codigo, "GESTION"))
                {
                    lcMensajes = "está en partes de transformación";
                    lbCorrecto = false;
                }

            #endregion Busca en producción

            #region Busca escandallos

            // Busca escandallos
            if (lbCorrecto)
                if (_Existen_Registros("ESCANDAL", "COMPONENTE", _Codigo, "GESTION"))
                {
                    lcMensajes = "pertenece a algún escandallo";
                    lbCorrecto = false;
                }

            #endregion Busca escandallos

            #region Busca descuentos

            // Busca en descuentos
            if (lbCorrecto)
                if (_Existen_Registros("DESCUEN", "ARTICULO", _Codigo, "GESTION"))
                {
                    lcMensajes = "está en descuentos de clientes";
                    lbCorrecto = false;
                }

            // Busca en descuentos
            if (lbCorrecto)
                if (_Existen_Registros("LIN_DESC", "ARTICULO", _Codigo, "GESTION"))
                {
                    lcMensajes = "está en líneas de descuentos de clientes";
                    lbCorrecto = false;
                }

            // Busca en ofertas
            if (lbCorrecto)
                if (_Existen_Registros("OFERTAS", "ARTICULORE", _Codigo, "GESTION"))
                {
                    lcMensajes = "está como regalo en ofertas de otros artículos";
                    lbCorrecto = false;
                }

            #endregion Busca descuentos

            #region Busca plantillas documentos venta

            // Busca en plantillas de documentos
            if (lbCorrecto)
                if (_Existen_Registros("D_PLANTLIN", "ARTICULO", _Codigo, "GESTION"))
                {
                    lcMensajes = "está en plantillas de documentos de venta";
                    lbCorrecto = false;
                }

            #endregion Busca plantillas documentos venta

            #region Busca en articulos_proveedores

            // Busca en descuentos de proveedor
            if (lbCorrecto)
                if (_Existen_Registros("DESC_PRO", "ARTICULO", _Codigo, "GESTION"))
                {
                    lcMensajes = "está en descuentos de proveedor";
                    lbCorrecto = false;
                }

            #endregion Busca en articulos_proveedores

            #region Busca en stock inicial y regularización

            if (lbCorrecto && _Existen_Registros("STOCKINI", "ARTICULO", _Codigo, "GESTION"))
            {
                lcMensajes = " tiene movimientos en stock inicial";
                lbCorrecto = false;
            }

            if (lbCorrecto && _Existen_Registros("REGULARI", "ARTICULO", _Codigo, "GESTION"))
            {
                lcMensajes = " tiene movimientos en regularización";
                lbCorrecto = false;
            }

            if (lbCorrecto && _Existen_Registros("D_ALBATR", "ARTICULO", _Codigo, "GESTION"))
            {
                lcMensajes = " tiene movimientos en traspasos entre almacenes";
                lbCorrecto = false;
            }

            if (lbCorrecto && _Existen_Registros("D_ALBARE", "ARTICULO", _Codigo, "GESTION"))
            {
                lcMensajes = " tiene movimientos en albaranes de regularización";
                lbCorrecto = false;
            }

            // Commissions use the overload that takes a list of values, here the single entry
            // ART_COMI, with ARTICULO as the field checked.
            if (lbCorrecto && _Existen_Registros("COMUNES", new List<string> { "ART_COMI" }, "ARTICULO"))
            {
                lcMensajes = " tiene movimientos en comisiones de vendedores";
                lbCorrecto = false;
            }

            #endregion Busca en stock inicial y regularización

            #region Busca fórmulas de lote

            // The lot checks run only for articles with lots. This first one refuses when the code
            // is itself defined as a formula in the FORMULA column.
            if (lbCorrecto && _lLotes && _Existen_Registros("D_FORMUL", "FORMULA", _Codigo, "LOTES"))
            {
                lcMensajes = " está definido como fórmula";
                lbCorrecto = false;
            }

            if (lbCorrecto && _lLotes)
            {
                // Reads the FORMULA of a row whose ARTICULO is this code, that is, a formula using
                // the article. A null or blank value means there is none; otherwise the formula
                // code is put in the message.
                object formula = brinoria.db.DB.SQLValor("D_FORMUL", "ARTICULO", _Codigo, "FORMULA", "LOTES");
                if (formula != null && !string.IsNullOrWhiteSpace(formula.ToString()))
                {
                    lcMensajes = $" pertenece a la formula {formula}";
                    lbCorrecto = false;
                }
            }

            #endregion Busca fórmulas de lote

            #region Busca en series de producto

            // Busca en series para que sean consistentes con SERIE
            if (lbCorrecto && Convert.ToBoolean(brinoria.@global.EW_GLOBAL._GetVariable("wl_series")) && _Existen_Registros("COMPRAS", "ARTICULO", _Codigo, "COMUNES"))
            {
                lcMensajes = "no se puede borrar , ya que existen series";
                lbCorrecto = false;
            }

            #endregion Busca en series de producto

            // Borra el mane.
            if (lbCorrecto)
            {
                // The base delete runs first. Related collections and the last-cost entry are
                // removed only when it succeeds, so a failed delete leaves all related data in
                // place.
                lbCorrecto = base._Delete();
                if (lbCorrecto)
                {
                    deleteManteTRels();
                    _UltimosCostes._UltimosCostesDA.EliminarUltimoCoste(_Codigo);
                }
            }
            else
                // mensaje de error
                _Error_Message = $"El artículo {_Codigo} {lcMensajes}." + Environment.NewLine + Environment.NewLine + "Debe borrar los movimientos antes de borrar el artículo.";

            return lbCorrecto;
        }

        /// <summary>
        /// Clears every related collection of the article. For each one, the key is rebound to
        /// _Codigo when it points elsewhere, and the collection is loaded so that _Delete acts on
        /// this article's rows. Sizes and colours are kept whenever the code still has ARTICULO
        /// rows in any exercise database. Pending price updates are processed last.
        /// </summary>
        private void deleteManteTRels()
        {
            #region Buscamos si existen registros antes de borrar los datos relacionados

            // Idiomas
            if (Convert.ToString(_Idiomas._Claves._Articulo._Valor) != _Codigo)
                _Idiomas._Claves._Articulo._Valor = _Codigo;

            _Idiomas._Load();
            _Idiomas._Delete();

            // Imagenes
            if (Convert.ToString(_Imagenes._Claves._Articulo._Valor) != _Codigo)
                _Imagenes._Claves._Articulo._Valor = _Codigo;

            _Imagenes._Load();
            _Imagenes._Delete();

            // Precios
            if (Convert.ToString(_Precios._Claves._Articulo._Valor) != _Codigo)
                _Precios._Claves._Articulo._Valor = _Codigo;

            _Precios._Load();
            _Precios._Delete();

            // PreciosTyC
            if (Convert.ToString(_PreciosTyC._Claves._Articulo._Valor) != _Codigo)
                _PreciosTyC._Claves._Articulo._Valor = _Codigo;

            _PreciosTyC._Load();
            _PreciosTyC._Delete();

            // Referencias
            if (Convert.ToString(_Referencias._Claves._Articulo._Valor) != _Codigo)
                _Referencias._Claves._Articulo._Valor = _Codigo;

            _Referencias._Load();
            _Referencias._Delete();

            // Ofertas
            if (Convert.ToString(_Ofertas._Claves._Articulo._Valor) != _Codigo)
                _Ofertas._Claves._Articulo._Valor = _Codigo;

            _Ofertas._Load();
            _Ofertas._Delete();

            // Barras
            if (Convert.ToString(_Barras._Claves._Articulo._Valor) != _Codigo)
                _Barras._Claves._Articulo._Valor = _Codigo;

            _Barras._Load();
            _Barras._Delete();

            // EAN128
            if (Convert.ToString(_EAN128._Claves._Articulo._Valor) != _Codigo)
                _EAN128._Claves._Articulo._Valor = _Codigo;

            _EAN128._Load();
            _EAN128._Delete();

            // EANPesos
            if (Convert.ToString(_EANPesos._Claves._Articulo._Valor) != _Codigo)
                _EANPesos._Claves._Articulo._Valor = _Codigo;

            _EANPesos._Load();
            _EANPesos._Delete();

            // Escandallos
            if (Convert.ToString(_Escandallos._Claves._Articulo._Valor) != _Codigo)
                _Escandallos._Claves._Articulo._Valor = _Codigo;

            _Escandallos._Load();
            _Escandallos._Delete();

            try
            {
                // Exercise aliases are sorted by their numeric key, newest first. A key that is
                // not numeric makes Convert.ToInt32 throw; the catch below then skips the size and
                // colour deletion.
                List<string> listEjer = ((brinoria.db.DB._oAliasDBEjer.ToList())
                                           .Select(f => f.Key)).OrderByDescending(f => Convert.ToInt32(f)).ToList();

                DataTable dtComprobarRegistros = new DataTable();

                // The count is run in each listed exercise and the results come back in
                // dtComprobarRegistros, each row carrying a TOTAL.
                brinoria.db.DB.SQLExecEjer("SELECT COUNT(*) AS TOTAL " +
                                          "FROM " + brinoria.db.DB.SQLDatabase("", "ARTICULO") +
                                          " WHERE CODIGO = " + brinoria.db.DB.SQLString(_Codigo, 0, ' ', false),
                                          ref dtComprobarRegistros, listEjer.ToArray());

                if (dtComprobarRegistros != null)
                {
                    bool lTieneRegistros = false;

                    // A single exercise with TOTAL above zero is enough to keep sizes and colours.
                    foreach (DataRow r in dtComprobarRegistros.Rows)
                    {
                        if (Convert.ToInt32(r["TOTAL"]) > 0)
                        {
                            lTieneRegistros = true;
                            break;
                        }
                    }

                    if (!lTieneRegistros)
                    {
                        // ArticuloTallas
                        if (Convert.ToString(_ArticuloTallas._Claves._Articulo._Valor) != _Codigo)
                            _ArticuloTallas._Claves._Articulo._Valor = _Codigo;

                        _ArticuloTallas._Load();
                        _ArticuloTallas._Delete();

                        // ArticuloColores
                        if (Convert.ToString(_ArticuloColores._Claves._Articulo._Valor) != _Codigo)
                            _ArticuloColores._Claves._Articulo._Valor = _Codigo;

                        _ArticuloColores._Load();
                        _ArticuloColores._Delete();
                    }
                }
            }
            catch (Exception ex)
            {
                // The error is logged and deletion continues with stock limits, categories, last
                // costs, additional fields and lots.
                brinoria.db.DB.Registrar_Error(ex);
            }

            // StockMaxMinAlmacen
            if (Convert.ToString(_StockMaxMinAlmacen._Claves._Articulo._Valor) != _Codigo)
                _StockMaxMinAlmacen._Claves._Articulo._Valor = _Codigo;

            _StockMaxMinAlmacen._Load();
            _StockMaxMinAlmacen._Delete();

            if (Convert.ToString(_Categorias._Claves._Articulo._Valor) != _Codigo)
                _Categorias._Claves._Articulo._Valor = _Codigo;

            _Categorias._Load();
            _Categorias._Delete();

            // Ultimos costes
            if (Convert.ToString(_UltimosCostes._Claves._Articulo._Valor) != _Codigo)
                _UltimosCostes._Claves._Articulo._Valor = _Codigo;

            _UltimosCostes._Load();
            _UltimosCostes._Delete();

            // Campos adicionales
            _ListCamposAdicionales._Delete();

            // Lotes
            if (_lLotes)
                _ArtLot._Delete();

            #endregion Buscamos si existen registros antes de borrar los datos relacionados

            // Called with false once all related data is gone; its effect depends on
            // _ActualizarPreciosPendientes.
            _ActualizarPreciosPendientes(false);
        }

        /// <summary>
        /// Discards unsaved edits in related collections by reloading them from storage before the
        /// base cancel. Only objects already held in their _o fields whose key matches the current
        /// _Codigo are reloaded, so collections that were never set, or that belong to another
        /// code, are left alone. After a reload, prices and size/colour prices are recalculated so
        /// derived values match the stored rows again.
        /// </summary>
        public override void _Cancel()
        {
            #region Recargamos los _ManteTRel

            if (_oPrecios != null && Convert.ToString(_oPrecios._Claves._Articulo._Valor) == _Codigo)
            {
                _oPrecios._Load();
                _RecalculaPVP();
            }

            if (_oPreciosTyC != null && Convert.ToString(_oPreciosTyC._Claves._Articulo._Valor) == _Codigo)
            {
                _oPreciosTyC._Load();
                _RecalculaPreciosTyC();
            }

            if (_oEscandallos != null && Convert.ToString(_oEscandallos._Claves._Articulo._Valor) == _Codigo)
                _oEscandallos._Load();

            if (_oBarras != null && Convert.ToString(_oBarras._Claves._Articulo._Valor) == _Codigo)
                _oBarras._Load();

            if (_oEAN128 != null && Convert.ToString(_oEAN128._Claves._Articulo._Valor) == _Codigo)
                _oEAN128._Load();

            if (_oEANPesos != null && Convert.ToString(_oEANPesos._Claves._Articulo._Valor) == _Codigo)
                _oEANPesos._Load();

            if (_oOfertas != null && Convert.ToString(_oOfertas._Claves._Articulo._Valor) == _Codigo)
                _oOfertas._Load();

            if (_oIdiomas != null && Convert.ToString(_oIdiomas._Claves._Articulo._Valor) == _Codigo)
                _oIdiomas._Load();

            if (_oImagenes != null && Convert.ToString(_oImagenes._Claves._Articulo._Valor) == _Codigo)
                _oImagenes._Load();

            if (_oReferencias != null && Convert.ToString(_oReferencias._Claves._Articulo._Valor) == _Codigo)
                _oReferencias._Load();

            if (_oStockMaxMinAlmacen != null && Convert.ToString(_oStockMaxMinAlmacen._Claves._Articulo._Valor) == _Codigo)
                _oStockMaxMinAlmacen._Load();

            if (_oArticuloTallas != null && Convert.ToString(_oArticuloTallas._Claves._Articulo._Valor) == _Codigo)
                _oArticuloTallas._Load();

            if (_oArticuloColores != null && Convert.ToString(_oArticuloColores._Claves._Articulo._Valor) == _Codigo)
                _oArticuloColores._Load();

            if (_oCategorias != null && Convert.ToString(_oCategorias._Claves._Articulo._Valor) == _Codigo)
                _oCategorias._Load();

            // Campos adicionales
            if (_oListCamposAdicionales != null && _oListCamposAdicionales._GetCodigo() == _Codigo)
                _oListCamposAdicionales._Load();

            if (_UltimosCostes != null && Convert.ToString(_UltimosCostes._Claves._Articulo._Valor) == _Codigo)
                _UltimosCostes._Load();

            #endregion Recargamos los _ManteTRel

            base._Cancel();
        }

        /// <summary>
        /// An article counts as lot-controlled on a date only if _lLotes is on, its _ArtLot has
        /// _Lote set, and _ArtLot._Fecha is before the end of that day. The date defaults to today.
        /// The result is also stored in _lVenlote.
        /// </summary>
        public bool _Con_Lotes(DateTime? tdFecha = null)
        {
            DateTime ldFecha = DateTime.Today;

            if (tdFecha != null)
                ldFecha = Convert.ToDateTime(tdFecha);

            // Adding 23:59:59 makes the comparison inclusive of the whole day. For a date with no
            // time, a _Fecha of that day at 18:00 passes and one at midnight of the next day
            // fails. If tdFecha already carries a time, the 23:59:59 is added on top of it.
            ldFecha = ldFecha.AddHours(23);
            ldFecha = ldFecha.AddMinutes(59);
            ldFecha = ldFecha.AddSeconds(59);

            _lVenlote = (_lLotes && _ArtLot._Lote && _ArtLot._Fecha < ldFecha);

            return _lLotes && (_ArtLot._Lote && _ArtLot._Fecha < ldFecha);
        }

        /// <summary>
        /// Reads a barcode with this layout: the first digit is the size length, the second digit
        /// is the colour length, then the article code, then the size, with the colour at the end.
        /// Example: "12ABC4RJ" (length 8) gives size length 1 and colour length 2, so colour "RJ",
        /// size "4" and article "ABC". Each part is checked against the article's sizes and colours
        /// before _Codigo is set.
        /// </summary>
        public bool _Buscar_Por_Barras_Talla_y_Color(string tcBarras)
        {
            string lcCodigoArticulo = string.Empty;

            if (string.IsNullOrEmpty(tcBarras.Trim()))
                return false;

            tcBarras = tcBarras.Trim();
            int x;
            int liLongTalla;

            int liTallaX;
            int liColorX;
            int liArtX;

            liLongTalla = tcBarras.Length;
            // A first or second character that is not a digit is read as length 0.
            if (tcBarras.Length < 1 || !(int.TryParse(tcBarras.ToString().Substring(0, 1), out liTallaX)))
                liTallaX = 0;

            if (tcBarras.Length < 2 || !(int.TryParse(tcBarras.ToString().Substring(1, 1), out liColorX)))
                liColorX = 0;

            // Rejects the barcode when both lengths are zero, or when the two prefix digits plus
            // size and colour leave no character for the article code. In the example above, 2+1+2
            // = 5 is less than 8, so parsing continues.
            if ((liTallaX == 0 && liColorX == 0) || (liColorX + liTallaX + 2) >= liLongTalla)
            {
                _Talla = string.Empty;
                _Color = string.Empty;
                return false; // El código de barras no se corresponde a ningún artículo
            }

            x = (liLongTalla - liColorX);
            // Size and colour are padded to _nLongColor and _nLongTalla so they can be used as key
            // values in the ART_COLO and ART_TALL lookups below.
            _Color = tcBarras.Substring(x, liColorX).PadRight(_nLongColor);

            x = (liLongTalla - (liColorX + liTallaX));
            _Talla = tcBarras.Substring(x, liTallaX).PadRight(_nLongTalla);

            // x is now where the size starts, so the article code runs from position 2 up to x. In
            // the example, x = 5 and the code length is 3.
            liArtX = (x - 2);
            lcCodigoArticulo = tcBarras.Substring(2, liArtX);

            // When _lColorGrupem is on, colours and sizes are keyed by group as well, so _cGrupo
            // is added as the first key value.
            string[] KCLAVE_COLO = _lColorGrupem ? new string[] { "GRUPO", "ARTICULO", "COLOR" } : new string[] { "ARTICULO", "COLOR" };
            string[] CADENA_COLO = _lColorGrupem ? new string[] { _cGrupo, lcCodigoArticulo.Trim().PadRight(_nLongArt), _Color } : new string[] { lcCodigoArticulo.Trim().PadRight(_nLongArt), _Color };

            string cCaracteristicasColor = Convert.ToString(brinoria.db.DB.SQLValor("ART_COLO", KCLAVE_COLO, CADENA_COLO, "COLOR", "COMUNES"));
            // The colour is only required to exist when the barcode declares a colour length. An
            // empty lookup result means the article has no such colour.
            if ((liColorX != 0 && String.IsNullOrEmpty(cCaracteristicasColor.Trim())))
            {
                _Talla = string.Empty;
                _Color = string.Empty;
                return false; // El código de barras no se corresponde a ningún artículo
            }

            string[] KCLAVE_TALL = _lColorGrupem ? new string[] { "GRUPO", "ARTICULO", "TALLA" } : new string[] { "ARTICULO", "TALLA" };
            string[] CADENA_TALL = _lColorGrupem ? new string[] { _cGrupo, lcCodigoArticulo.Trim().PadRight(_nLongArt), _Talla } : new string[] { lcCodigoArticulo.Trim().PadRight(_nLongArt), _Talla };
            string cCaracteristicasTalla = Convert.ToString(brinoria.db.DB.SQLValor("ART_TALL", KCLAVE_TALL, CADENA_TALL, "TALLA", "COMUNES"));
            // The same rule applies to the size: it must exist only when a size length was given.
            if (liTallaX != 0 && String.IsNullOrEmpty(cCaracteristicasTalla.Trim()))
            {
                _Talla = string.Empty;
                _Color = string.Empty;
                return false; // El código de barras no se corresponde a ningún artículo
            }

            // On success _Talla and _Color keep the parsed, padded values. Every rejection after
            // parsing clears both.
            _Codigo = lcCodigoArticulo.Trim();
            return true;
        }

        /// <summary>
        /// Weight or price barcode. The first 7 characters are looked up as codigo in EAN_PESO.
        /// That row gives the article, the 1-based start position, the length and the decimal
        /// places of the embedded value. Example: "2123456012345" with posicion 8, longitud 5 and
        /// decimales 3 reads "01234" and builds "01" + wc_point + "234". tipo 0 marks the code as
        /// Normal; any other value marks it as Peso.
        /// </summary>
        public bool _Buscar_Por_Barras_Peso(string tcBarras, ref decimal tnPesoPrecio, ref brinoria.@global.eTipoCodigoBarras teTipoCodigoBarras)
        {
            string lcCodigoArticulo = string.Empty;
            string lcPesoPrecio = string.Empty;

            string lcCodBarrasOrigen;
            // At least 8 characters are required so the 7-character prefix is followed by
            // something.
            if (string.IsNullOrEmpty(tcBarras.Trim()) || tcBarras.Length < 8)
                return false;

            DataTable tblPesos = new DataTable();
            lcCodBarrasOrigen = tcBarras.Substring(0, 7);
            // If the query fails, the method returns false without touching tnPesoPrecio or
            // teTipoCodigoBarras.
            if (!brinoria.db.DB.SQLExec("SELECT * FROM " + brinoria.db.DB.SQLDatabase("GESTION", "EAN_PESO") + " Where codigo = " + brinoria.db.DB.SQLString(lcCodBarrasOrigen, 0, ' ', false) + " ", ref tblPesos))
            {
                brinoria.functions.FUNCTIONS._DisposeDatatable(tblPesos);
                return false;
            }

            lcCodigoArticulo = string.Empty;
            // Outputs are reset only after a successful query, so a prefix with no match returns
            // false with the value 0 and Normal.
            tnPesoPrecio = 0;
            teTipoCodigoBarras = brinoria.@global.eTipoCodigoBarras.Normal;

            if (tblPesos.Rows.Count > 0)
            {
                lcCodigoArticulo = tblPesos.Rows[0]["articulo"].ToString().Trim().PadRight(_nLongArt);

                int posicion = Convert.ToInt32(tblPesos.Rows[0]["posicion"].ToString().Trim());
                // A posicion of 0 is taken as the first character, the same as 1.
                posicion -= (posicion != 0) ? 1 : 0;

                int longitud = Convert.ToInt32(tblPesos.Rows[0]["longitud"].ToString().Trim());
                int decimales = Convert.ToInt32(tblPesos.Rows[0]["decimales"].ToString().Trim());

                // If the value does not fit in the barcode or is not numeric, the article is still
                // returned, with value 0 and type Normal.
                if (longitud > 0 && tcBarras.Trim().Length >= (posicion + longitud))
                {
                    lcPesoPrecio = (tcBarras.ToString().Substring(posicion, longitud));

                    if (lcPesoPrecio.__IsNumeric())
                    {
                        int posDec = longitud - decimales;
                        tnPesoPrecio = Convert.ToDecimal(lcPesoPrecio.ToString().Substring(0, posDec) + brinoria.@global.EW_GLOBAL._GetVariable("wc_point")?.ToString() + lcPesoPrecio.ToString().Substring(posDec, decimales));

                        int tipoVar = Convert.ToInt32(tblPesos.Rows[0]["tipo"].ToString().Trim());
                        teTipoCodigoBarras = (tipoVar == 0) ? brinoria.@global.eTipoCodigoBarras.Normal : brinoria.@global.eTipoCodigoBarras.Peso;
                    }
                }
            }

            brinoria.functions.FUNCTIONS._DisposeDatatable(tblPesos);

            _Codigo = lcCodigoArticulo.Trim();
            // _Codigo is overwritten even when no article was found, in which case it becomes
            // empty.
            return (!string.IsNullOrEmpty(lcCodigoArticulo.Trim()));
        }

        /// <summary>
        /// Looks the barcode up as a grouping EAN for the current company (wc_empresa). The join
        /// with the article table keeps only groupings of articles that exist. The first row gives
        /// the grouping code, its units and the article. The lookup runs unless wl_sage50 is on and
        /// the TPV module is inactive.
        /// </summary>
        public bool _Buscar_Por_Barras_Agrupacion(string tcBarras, ref string tcAgrupacion, ref decimal tnUnidAgrup)
        {
            // BUSCAMOS POR AGRUPACION
            if ((Convert.ToBoolean(brinoria.@global.EW_GLOBAL._GetVariable("wl_sage50")) ? brinoria.@global.EW_GLOBAL._ModuloActivo("TPV") : true))
            {
                DataTable agrupsTemp = new DataTable();
                if (brinoria.db.DB.SQLExec("Select agrup.articulo, agrup.codigo, agrup.unidades " +
                    "FROM " + brinoria.db.DB.SQLDatabase("TPV", "AGRUPERP") + " agrup INNER JOIN " + brinoria.db.DB.SQLDatabase("ARTICULO") + " a " +
                    "ON agrup.articulo = a.codigo " +
                    "WHERE agrup.empresa = " + brinoria.db.DB.SQLString(brinoria.@global.EW_GLOBAL._GetVariable("wc_empresa").ToString()) +
                    " AND agrup.ean = " + brinoria.db.DB.SQLString(tcBarras), ref agrupsTemp)
                    && agrupsTemp.Rows.Count > 0)
                {
                    tcAgrupacion = Convert.ToString(agrupsTemp.Rows[0]["codigo"]);
                    tnUnidAgrup = Convert.ToDecimal(agrupsTemp.Rows[0]["unidades"]);
                    _Codigo = Convert.ToString(agrupsTemp.Rows[0]["articulo"]).Trim();
                    brinoria.functions.FUNCTIONS._DisposeDatatable(agrupsTemp);

                    return true;
                }
                brinoria.functions.FUNCTIONS._DisposeDatatable(agrupsTemp);
            }
            return false;
        }

        /// <summary>
        /// Short form that discards every secondary result of the full lookup (concept, quantity,
        /// grouping, weight or price, VAT). _lBuscar_Por_Barras_Especial is true only for the
        /// duration of that call.
        /// </summary>
        public bool _Buscar_Por_Barras(string tcCodigoBarras)
        {
            string lcConcepto = "";
            string lcCodigoAgrupacion = "";
            decimal lnUnidadadesAgrupacion = 0;
            decimal lnPesoPrecio = 0;
            decimal lnCantidadArticulo = 0;
            bool lbPreguntaAgrup = false;
            decimal lnPorcenIVA = 0;

            _lBuscar_Por_Barras_Especial = true;

            bool lbCorrecto = _Buscar_Por_Barras(tcCodigoBarras, ref lcConcepto, ref lnCantidadArticulo,
                ref lnUnidadadesAgrupacion, ref lbPreguntaAgrup, ref lnPesoPrecio, ref lcCodigoAgrupacion, ref lnPorcenIVA, "");

            _lBuscar_Por_Barras_Especial = false;

            return lbCorrecto;
        }
        #endregion Métodos Públicos
    }
}
