/*
 * Copies a service into a sales document, either a quote (obveVanPRESUP) or any other document
 * type (the TPV line class), by appending lines to it in a fixed order. First come comment lines
 * for the service number, service type, serie, model, problem and solution. Then come technician
 * lines built from the detail lines, and then material lines. The detail loop merges consecutive
 * detail lines into one destination line, so its sort order and the previous-line reference decide
 * how many lines are created. Registered observers get a start event, one progress event per
 * material and a completion event.
 */
using brinoria.db;
using brinoria.ewbase;
using brinoria.usuario;
using brinoria.@global;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using brinoria.interficies;

using gardenix.services.Negocio.Mantes;
using brinoria.reports;
using brinoria.serie;


namespace gardenix.services.Negocio.Documentos
{
    public partial class Services : DocumentoBase, IDocumentoDatosCliente, brinoria.interficies.IGestionDocumental
    {
        private bool To_Documento_Lineas_Destino(
            int tnTipoDoc,
            DateTime tdFecha,
            int tnDocumentoDestino,
            dynamic toDocumento,
            bool tlActCoste = true,
            bool tlInsertComen = false)
        {



            #region Definicion de VAR

            gardenix.services.Negocio.Clases.ServiceMateriales.Linia _Material = null;

            dynamic _oDocVentaLin = null;

            // cabecera
            brinoria.cliente.Cliente toClienteNuevo = new brinoria.cliente.Cliente(toDocumento._Cabecera._Cliente);

            int lnProgres = 0;
            // progreso
            int liPasoProgres = 0;
            // Uses integer division before the value becomes decimal, so 3 materials give 33, not
            // 33.33. With no materials it is 0, which avoids dividing by zero.
            decimal lnPorcenProg = _oMateriales._Items.Count > 0 ? (100 / _oMateriales._Items.Count) : 0;

            // The start event is sent before any line is added and pairs with OnCompleted at the
            // end of the method.
            _lisObservadores.ForEach(loEle => loEle.OnStart());
            liPasoProgres += 1;
            #endregion


            // linea de comentario de nº de servicio
            if (toDocumento is brinoria.docsven.obveVanPRESUP) _oDocVentaLin = new obveVanLinPresup_Services(toDocumento);
            else _oDocVentaLin = new obveVanLinTPV_Services(toDocumento);

            // _Traspasando is true only while this comment line is being added and is cleared
            // right after _AddLinea.
            _oDocVentaLin._Traspasando = true;

            // Keeps the first ten characters of the date's default string form, dropping the time
            // part that DateTime.ToString appends.
            _oDocVentaLin._Definicion = "Nº de SERVICIO - " + this._Numero.ToString().Trim() + " - FECHA " + _Fecha.Date.ToString().Substring(0, 10);
            _oDocVentaLin._Doc = 9;
            // Links the line back to this service through its number and serie_AGenerar, as every
            // generated line does.
            _oDocVentaLin._Doc_Num = this._Numero + this.serie_AGenerar;
            toDocumento._AddLinea(_oDocVentaLin);
            _oDocVentaLin._Traspasando = false;

            // linea de comentario de tipo de servicio
            TipoServicio toTipoServicios = new TipoServicio(_TipoServicio);

            // The type line is written only when the service type resolves to a non-blank name.
            if (!string.IsNullOrWhiteSpace(toTipoServicios._Nombre))
            {
                this._Generar_Lineas_Campo_Memo("TIPO DE SERVICIO - " + toTipoServicios._Nombre, toDocumento, ref liPasoProgres);
            }

            // linea comentario serie a reparar
            if (!string.IsNullOrWhiteSpace(_Serie))
            {
                // This local _Serie hides the field of the same name: the next line reads the
                // field through this._Serie and the line after reads the loaded object's _Nombre.
                Serie _Serie = new Serie(this._Serie);
                this._Generar_Lineas_Campo_Memo("SERIE A REPARAR - " + this._Serie, toDocumento, ref liPasoProgres);
                this._Generar_Lineas_Campo_Memo(_Serie._Nombre, toDocumento, ref liPasoProgres);
            }

            if (!string.IsNullOrWhiteSpace(_Modelo))
            {
                DataTable _converted_Modelo = new DataTable();
                // Single quotes in the model code are doubled so the code stays inside the SQL
                // string literal.
                DB.SQLExec("Select codigo,definicion From " + DB.SQLDatabase("COMUNES", "MODELO") + " WHERE CODIGO = '" + _Modelo.Replace("'", "''") + "'", ref _converted_Modelo);

                // Lines are written only if the model code exists in the table, and only the first
                // row's definition is used.
                if (_converted_Modelo != null && _converted_Modelo.Rows.Count > 0)
                {
                    this._Generar_Lineas_Campo_Memo("MODELO A REPARAR - " + this._Modelo, toDocumento, ref liPasoProgres);

                    this._Generar_Lineas_Campo_Memo(_converted_Modelo.Rows[0]["definicion"].ToString(), toDocumento, ref liPasoProgres);
                }
            }

            if (!string.IsNullOrWhiteSpace(this._Problema))
            {
                this._Generar_Lineas_Campo_Memo("DESCRIPCIÓN DEL PROBLEMA: ", toDocumento, ref liPasoProgres);
                this._Generar_Lineas_Campo_Memo(this._Problema, toDocumento, ref liPasoProgres);
            }


            if (!string.IsNullOrWhiteSpace(this._Solucion))
            {
                this._Generar_Lineas_Campo_Memo("DESCRIPCIÓN DE LA SOLUCIÓN: ", toDocumento, ref liPasoProgres);
                this._Generar_Lineas_Campo_Memo(this._Solucion, toDocumento, ref liPasoProgres);
            }

            // Prepares each detail line before sorting. Lines whose expense group is billed as
            // grouped get that group's article as _ArticuloAgrupacion; all others get an empty
            // one.
            foreach (ServicesDetalle.Linia det in detalleDocumento)
            {
                // _Coste is saved before the article is reassigned and written back after it, so
                // the detail keeps its original cost.
                decimal _costeOriginal = det._Coste;
                TipoGastos _TipoGastoLinea = new TipoGastos(det._Tipogasto);
                GrupTipGas _GrupoGasto = new GrupTipGas(_TipoGastoLinea._Grupo);

                if (_GrupoGasto != null && _GrupoGasto._TipoFacturacion == TipoGastos.TipoFacturacion.Agrupado)
                    det._ArticuloAgrupacion = _GrupoGasto._ArticuloFac;
                else
                    det._ArticuloAgrupacion = "";

                det._Articulo = det._ObtenerArticuloDeTecnico(det._Tecnico, det._Tipogasto);
                det._Coste = _costeOriginal;
            }

            // Sorting on the concatenated key puts lines that can merge next to each other,
            // because the loop below only compares each line with the previous kept one. The query
            // is deferred, so Count() and the foreach each run the sort.
            IOrderedEnumerable<ServicesDetalle.Linia> _lineasTecnicos = ((ServicesDetalle)detalleDocumento)._Items.OrderBy(det => det._ArticuloAgrupacion + det._Tecnico + det._Articulo);
            ServicesDetalle.Linia _LineaMaterial = null;

            if (_lineasTecnicos.Count() > 0)
                this._Generar_Lineas_Campo_Memo("DESGLOSE DE TÉCNICOS: ", toDocumento, ref liPasoProgres);

            // Cleared so the finishing block after the loop only touches a technician line, not
            // the service-number comment line.
            _oDocVentaLin = null;
            decimal _unidadesFacturables = 0;
            decimal _precioLinea = 0;

            foreach (ServicesDetalle.Linia det in _lineasTecnicos)
            {
                TipoGastos _Grupo = new TipoGastos(det._Tipogasto);
                // A new line is needed when there is no previous line. For grouped lines it is
                // also needed when the grouping article differs from the previous one. For
                // ungrouped lines it is needed when the article is blank or the technician or
                // article differs. Example: previous T1/A1 and current T1/A1 merge, while T2/A1
                // starts a new line.
                bool llcrearLinea = _LineaMaterial == null ||
                    (!string.IsNullOrWhiteSpace(det._ArticuloAgrupacion) ? det._ArticuloAgrupacion != _LineaMaterial._ArticuloAgrupacion
                    : (string.IsNullOrWhiteSpace(det._Articulo.ToString()) || det._Tecnico != _LineaMaterial._Tecnico || det._Articulo != _LineaMaterial._Articulo));

                // Only grouped lines get the dictionary; its keys tipoIva, precio, dto1 and dto2
                // are read below.
                Dictionary<string, object> _PreciosTemarios = string.IsNullOrWhiteSpace(det._ArticuloAgrupacion) ? null :
                    this._ObtenerPreciosYDescuentosArticuloAgrupacion(toDocumento, det, _Grupo);

                //Si Indicar importe = Si y Mostrar siempre = Si (o Mostrar siempre = No pero es facturable)

                if (!SERVICES._ServicesConfig._NoIncluirInformacionCostesNoFacturables || det._Facturable)
                {
                    if (!string.IsNullOrWhiteSpace(det._ArticuloAgrupacion))
                    { // Si llevara asignado un articulo de tipo agrupación de artículos, agruparíamos los materiales que coincidieran con ese artículo
                        // The lookup runs only when the previous line would allow a merge, because
                        // the || skips it otherwise. If the lookup finds a matching line it may
                        // swap _oDocVentaLin through ref; if it fails, a new line is created.
                        llcrearLinea = llcrearLinea || !this.EncontarLineaDestinoAgrupable(ref _oDocVentaLin, toDocumento,
                            det, _PreciosTemarios, _Grupo);
                    }

                    if (llcrearLinea == true)
                    {
                        // The billable unit count and base price restart for each new destination
                        // line.
                        _unidadesFacturables = 0;
                        _precioLinea = 0;

                        if (toDocumento is brinoria.docsven.obveVanPRESUP)
                            _oDocVentaLin = new obveVanLinPresup_Services(toDocumento);
                        else
                            _oDocVentaLin = new obveVanLinTPV_Services(toDocumento);

                        _oDocVentaLin._Doc = 9;
                        toDocumento._AddLinea(_oDocVentaLin);

                        _oDocVentaLin._Articulo = string.IsNullOrWhiteSpace(det._ArticuloAgrupacion) ?
                            det._Articulo : det._ArticuloAgrupacion;

                        _oDocVentaLin._Unidades = det._Unidades;

                        _oDocVentaLin._TipoIva = !string.IsNullOrWhiteSpace(det._ArticuloAgrupacion) ?
                            _PreciosTemarios["tipoIva"].ToString() : _oDocVentaLin._TipoIva;

                        _oDocVentaLin._Precio = !string.IsNullOrWhiteSpace(det._ArticuloAgrupacion) ? Convert.ToDecimal(_PreciosTemarios["precio"]) : _oDocVentaLin._Precio;

                        // Captured before the cost override and the zeroing below, so later merges
                        // can still price ungrouped lines from it.
                        _precioLinea = _oDocVentaLin._Precio;

                        Tecnicos _TecnicoLinea = new Tecnicos(det._Tecnico);

                        // Ungrouped lines get the technician's name appended in parentheses to the
                        // definition.
                        _oDocVentaLin._Definicion += string.IsNullOrWhiteSpace(det._ArticuloAgrupacion) ?
                            @" ( " + _TecnicoLinea._Nombre + @" )" : "";

                        _oDocVentaLin._Coste = det._Coste;

                        if(_Grupo._UsarCoste) _oDocVentaLin._Precio = det._Coste;

                        // Units count as billable only when the detail is billable and
                        // _precioSegun is not 1; otherwise the line price is zero.
                        if (det._Facturable && _precioSegun != 1) { _unidadesFacturables += det._Unidades; }
                        else _oDocVentaLin._Precio = 0.0m;
                        // Discount columns beyond _NumeroDeColumnasDeDto are forced to zero: with
                        // one column, dto1 is kept and dto2 becomes 0.
                        _oDocVentaLin._Dto1 = _NumeroDeColumnasDeDto <= 0 ? 0 : (!string.IsNullOrWhiteSpace(det._ArticuloAgrupacion) ? Convert.ToDecimal(_PreciosTemarios["dto1"]) : _oDocVentaLin._Dto1);
                        _oDocVentaLin._Dto2 = _NumeroDeColumnasDeDto <= 1 ? 0 : (!string.IsNullOrWhiteSpace(det._ArticuloAgrupacion) ? Convert.ToDecimal(_PreciosTemarios["dto2"]) : _oDocVentaLin._Dto2);
                    }
                    else
                    {
                        if (string.IsNullOrWhiteSpace(det._ArticuloAgrupacion))
                        {
                            // The merge is skipped when the combined units would be zero, which
                            // keeps the divisions below from dividing by zero. The detail's units
                            // are then not added at all.
                            if (_oDocVentaLin._Unidades + det._Unidades != 0)
                            {
                                if (det._Facturable && _precioSegun != 1) _unidadesFacturables += det._Unidades;

                                _oDocVentaLin._Unidades += det._Unidades;

                                decimal _coste = _Grupo._UsarCoste ? det._Coste : _precioLinea;
                                // Weighted average cost: 2 units at 10 plus 1 unit at 16 gives (20
                                // + 16) / 3 = 12.
                                _oDocVentaLin._Coste = (_oDocVentaLin._Coste * (_oDocVentaLin._Unidades - det._Unidades) + det._Coste * det._Unidades) / _oDocVentaLin._Unidades;
                                // Spreads the billable amount over all units. A base of 30 with 2
                                // billable units out of 3 gives 20 per unit, and the line total
                                // stays 60.
                                _oDocVentaLin._Precio = (_coste * _unidadesFacturables) / _oDocVentaLin._Unidades;
                            }
                        }
                        else
                        {
                            // Grouped merges always take VAT, price and discounts from the current
                            // detail's dictionary, so the last merged detail sets them.
                            _oDocVentaLin._Unidades += det._Unidades;
                            _oDocVentaLin._TipoIva = _PreciosTemarios["tipoIva"].ToString();
                            _oDocVentaLin._Precio = Convert.ToDecimal(_PreciosTemarios["precio"]);
                            _oDocVentaLin._Dto1 = Convert.ToDecimal(_PreciosTemarios["dto1"]);
                            _oDocVentaLin._Dto2 = Convert.ToDecimal(_PreciosTemarios["dto2"]);
                            if (_oDocVentaLin._Unidades != 0) _oDocVentaLin._Coste = (_oDocVentaLin._Coste * (_oDocVentaLin._Unidades - det._Unidades) + det._Coste * det._Unidades) / _oDocVentaLin._Unidades;
                        }
                    }

                    // Only details that passed the billing filter become the previous line for the
                    // next comparison.
                    _LineaMaterial = det;
                    _oDocVentaLin._Doc_Num = this._Numero + this.serie_AGenerar;
                    // The amount is recalculated after every creation or merge so it matches the
                    // current units and price.
                    _oDocVentaLin._Recalcular_Importe();
                }
            }

            // The last technician line is finalized here again: it gets the document number, its
            // amount is recalculated and the transfer flag is cleared.
            if (_oDocVentaLin != null)
            {
                _oDocVentaLin._Doc_Num = this._Numero + this.serie_AGenerar;
                _oDocVentaLin._Recalcular_Importe();
                _oDocVentaLin._Traspasando = false;
            }


            //  Dar de alta material 

            if (_oMateriales._Items.Count > 0)
                this._Generar_Lineas_Campo_Memo("DESGLOSE DE MATERIAL: ", toDocumento, ref liPasoProgres);

            string _articuloGasolina = "";

            for (int i = 0; i < _oMateriales._Items.Count; i++)
            {

                // The article's VAT code for the customer is only tested for being non-blank in
                // the series check below.
                _articuloGasolina = new brinoria.articulo.Articulo(_oMateriales._Items[i]._Articulo, "", "")._Codigo_Iva(toClienteNuevo._Codigo, "");

                // progreso
                liPasoProgres += 1;
                // liPasoProgres counts the start step, anything the memo helper adds through ref,
                // and one per material. For example, step 3 × 25 gives 75. Convert.ToInt32 rounds
                // any fraction.
                lnProgres = Convert.ToInt32(liPasoProgres * lnPorcenProg);
                _lisObservadores.ForEach(loEle => loEle.OnNext(new ProgresoProceso(this, "", lnProgres, "")));

                _Material = _oMateriales._Items[i];

                // Materials that already have an _Albaran are skipped but still counted in
                // progress.
                bool _generarLinea = string.IsNullOrWhiteSpace(_Material._Albaran); // No la he generado nunca
                if (_generarLinea)
                {
                    if (toDocumento is brinoria.docsven.obveVanPRESUP)
                        _oDocVentaLin = new obveVanLinPresup_Services(toDocumento);
                    else
                    {
                        // For non-quote destinations, the material is stamped with the document
                        // letter, number, "/" and the wc_any global variable.
                        _Material._CodigoAlbaran = toDocumento._Letra + toDocumento._Numero + "/" + EW_GLOBAL._GetVariable("wc_any").ToString();
                        _oDocVentaLin = new obveVanLinTPV_Services(toDocumento);
                    }

                    // The line is attached to the document before _ImportarLineaMaterial fills it.
                    toDocumento._AddLinea(_oDocVentaLin);

                    this._ImportarLineaMaterial(tnTipoDoc, _Material, _oDocVentaLin, toDocumento, liPasoProgres);

                    // These back-references are set after the import, so they are the values the
                    // line keeps.
                    _oDocVentaLin._Doc = 9;
                    _oDocVentaLin._Doc_Num = this._Numero + this.serie_AGenerar;
                    _oDocVentaLin._Doc_Lin = _Material._Linea;
                    _oDocVentaLin._Doc_Unid = _Material._Unidades;

                    // Series tracking is turned on only when the destination is not 1, the VAT
                    // code is non-blank and the article uses series.
                    if (tnDocumentoDestino != 1 && !string.IsNullOrWhiteSpace(_articuloGasolina) && _Material._oArticulo._UsaSeries)
                        _oDocVentaLin._UsaSeries = true;
                }
            }

            _Material = null;
            _oDocVentaLin = null;

            // Completion is signalled after all sections are written. The method then reports true
            // on every path that finishes normally.
            _lisObservadores.ForEach(loEle => loEle.OnCompleted());
            return true;
        }

    }
}
