/*
 * Moves all or part of the current TPV delivery note into a new delivery note created in another
 * company, as one method on the partial obveVanTPV class. The per-line quantities, weights and
 * boxes chosen by the caller are merged into one lookup keyed by line index, and the move is
 * refused if either company is the source itself, the two differ in weight, grouping or colour
 * settings, or a selected line has _Doc equal to 2. The destination is numbered, cloned from this
 * document and saved once before its lines are edited. Each line is then either deleted from the
 * destination, moved whole, or split so that the source keeps the remainder. Both documents are
 * saved afterwards, and the source header is deleted when no lines are left.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Linq;
using brinoria;
using brinoria.articulo;
using brinoria.cliente;
using brinoria.docsven;
using brinoria.empresa;
using brinoria.functions;
using brinoria.@global;
using brinoria.interficies;
using brinoria.serie;

namespace brinoria.docventatpv
{
    public partial class obveVanTPV : Docsven.obveVan<obveVanCabTPV, obveVanLinTPV, obveVanPieTPV>, IDocumentoImprimible, ISageReportsFilterProvider, ISageReportsDataProvider, IDocumentoImprimibleVFP, IMarcaImpreso, IDocumentoMarcas
    {
        #region Métodos traspaso

        /// <summary>
        /// Función utilizada para crear un nuevo albarán en otra empresa con la información del albarán actual.
        /// </summary>
        /// <param name="tcEmpresaDestino">Código de la empresa destino del albarán.</param>
        /// <param name="tdicUnidades">Diccionario con las unidades de las líneas del albarán actual que se traspasarán a la empresa destino.</param>
        public bool _Albaran_to_albaran(string tcEmpresaDestino, bool tcTraspasarPortes = false, Dictionary<int, decimal> tdicUnidades = null
            , Dictionary<int, decimal> tdicPesos = null, Dictionary<int, decimal> tdicCajas = null
            , Dictionary<int, List<string>> tdicSeries = null, Dictionary<int, List<lote.Clases.Lote>> tdicLotes = null)
        {
            int lnIndex = 0;

            // ldt is only created here and disposed at the end; no other step uses it.
            DataTable ldt = new DataTable();
            // Later reads expect ldic[lineIndex][key], with key "unidades", "peso" or "cajas", so
            // each call below adds its amounts under its own key for the same line index.
            Dictionary<int, Dictionary<string, decimal>> ldic = new Dictionary<int, Dictionary<string, decimal>>();
            decimal lnUnidadesOrigen = 0;
            decimal lnUnidadesDestino = 0;
            decimal lnCajasOrigen = 0;
            decimal lnCajasDestino = 0;
            decimal lnPesoOrigen = 0;
            decimal lnPesoDestino = 0;

            //Obtenemos el diccionario de unidades y pesos
            if (tdicUnidades != null)
                albaranToAlbaranCrearDiccionario("unidades", tdicUnidades, ref ldic);
            if (tdicPesos != null)
                albaranToAlbaranCrearDiccionario("peso", tdicPesos, ref ldic);
            if (tdicCajas != null)
                albaranToAlbaranCrearDiccionario("cajas", tdicCajas, ref ldic);

            // Adquirimos las propiedades de las empresas
            Empresa loEmpresaOrig = Empresa._NewEmpresa(_Empresa);
            // The general options are loaded through the "wl_torbetro" global variable. The presence
            // of the WL_COLOR row decides whether colour is in use.
            DataTable dtOpcionesGenericasOrig = loEmpresaOrig._GetOpcionesGenerales(Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro")));
            DataRow[] leadrOptGenericasColorOrig = dtOpcionesGenericasOrig.Select("VARIABLE='WL_COLOR'");
            Boolean llUsaOptGenericaColorOrig = false;
            if (leadrOptGenericasColorOrig.Count() > 0)
            {
                llUsaOptGenericaColorOrig = true;
            }
            // The destination company goes through the same option lookup as the source, so the
            // two colour flags and their rows can be compared.
            Empresa loEmpresaDest = Empresa._NewEmpresa(tcEmpresaDestino);
            DataTable dtOpcionesGenericasDest = loEmpresaDest._GetOpcionesGenerales(Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro")));
            DataRow[] leadrOptGenericasColorDest = dtOpcionesGenericasDest.Select("VARIABLE='WL_COLOR'");
            Boolean llUsaOptGenericaColorDest = false;
            if (leadrOptGenericasColorDest.Count() > 0)
            {
                llUsaOptGenericaColorDest = true;
            }

            // Compobaciones
            if (loEmpresaOrig.Equals(loEmpresaDest))
            {
                _MessageBox("La empresa destino no puede ser la misma con la que está trabajando.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            // Both companies must agree on weight, groupings and whether WL_COLOR exists; when
            // both have that row, its "estado" column must also match. One difference in any of
            // these stops the move before anything is created.
            if ((loEmpresaOrig._TrabajaPeso != loEmpresaDest._TrabajaPeso) ||
                (loEmpresaOrig._TrabajaAgrupaciones != loEmpresaDest._TrabajaAgrupaciones) ||
                (llUsaOptGenericaColorOrig != llUsaOptGenericaColorDest) ||
                (llUsaOptGenericaColorOrig && llUsaOptGenericaColorDest && !leadrOptGenericasColorOrig[0]["estado"].Equals(leadrOptGenericasColorDest[0]["estado"]))
                )
            {
                _MessageBox("No se puede traspasar el albarán a esta empresa, ya que ambas empresas no trabajan con las mismas opciones de configuración (TALLA, CAJAS, PESO, SERIES, LOTES ).", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            // Only lines selected in ldic are checked, so an unselected line with _Doc 2 does not
            // block the move. The check runs before the destination is created, so a refusal
            // leaves nothing behind.
            for (lnIndex = this._Lineas.Count - 1; lnIndex >= 0; lnIndex--)
            {
                if (ldic.ContainsKey(lnIndex) && this._Lineas[lnIndex]._Doc == 2)
                {
                    _MessageBox("No se puede traspasar el albarán a esta empresa, ya que alguna de las líneas tiene como origen un depósito de venta", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }

            // Creamos documento destino
            dynamic loOTraspasado;
            // The new document is typed as an albarán before _New, which numbers it in the
            // destination company under this document's series letter.
            obveVanTPV loOAlbaran = new obveVanTPV();
            loOAlbaran._Cabecera._Tipo_Doc = ewTIPODOCVENTA.ewAlbaranDocVenta;
            if (!loOAlbaran._New(tcEmpresaDestino, _Letra, ""))
            {
                _MessageBox("No ha sido posible obtener número.", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }


            string loCodigo = loOAlbaran._Numero;
            string loLetra = loOAlbaran._Letra;

            // Traspasamos la cabecera
            loOTraspasado = new obveVanTPV();
            // _Clonar copies into loOTraspasado starting from the freshly numbered document. The
            // destination company is then set again on the copy before it is saved.
            _Clonar(loOAlbaran, ref loOTraspasado);
            loOAlbaran = null;
            loOTraspasado._Empresa = tcEmpresaDestino;

            // When portes are moved and the source has a non-zero amount, the source portes are
            // deleted. When portes are not moved, the destination's portes are deleted and the
            // source keeps its own.
            if (tcTraspasarPortes)
            {
                if (this._Pie._Portes._Importe != 0M)  // Si tenemos portes origen no eliminamos portes destino.
                    this._Pie._Portes._Delete();
            }
            else
                loOTraspasado._Pie._Portes._Delete();             // Siempre eliminamos los portes

            loOTraspasado._oForm = null;
            // This first save creates the destination with all cloned lines. The loop below trims
            // and adjusts those lines, and the second save stores the changes.
            loOTraspasado._Save();
            _Solo_Lectura_disabled = true;

            // Source lines are deleted inside the loop, so this flag stays set until the loop ends
            // and is cleared right after it.
            _lPermitirBorrarDocumento = true;

            // Traspasamos las lineas
            for (lnIndex = this._Lineas.Count - 1; lnIndex >= 0; lnIndex--)
            {
                // The destination line is read at the same index as the source line, so each
                // source line is paired with the cloned destination line that shares its position.
                // Iterating from last to first means a removed line cannot shift the indices still
                // to be visited.
                Docsven.IDocVentaLin lOLinDest = loOTraspasado._Lineas[lnIndex];

                // Comprobamos que exista la linea en el diccionario
                if (ldic.ContainsKey(lnIndex))
                {
                    // Comprobamos si es por unidades, por cajas o por peso
                    if (ldic[lnIndex].ContainsKey("unidades"))
                    {
                        // Modificamos el coste del articulo si viene por series
                        Boolean llCoste = false;
                        // Each selected series is moved to the destination line, and the
                        // destination cost becomes their mean; for example, two series costing 10
                        // and 14 give 24 / 2 = 12. If the total is zero, the cloned cost is kept
                        // and llCoste stays false.
                        if (tdicSeries != null && tdicSeries.Count > 0 && tdicSeries.ContainsKey(lnIndex) && tdicSeries[lnIndex].Count > 0)
                        {
                            decimal lnCoste = 0;
                            int lnSerie = 0;

                            foreach (string lsSerie in tdicSeries[lnIndex])
                            {

                                Serie loSerie = new Serie(lsSerie, this._Lineas[lnIndex] as IDocumentLinea);
                                loSerie._Traspasar_Empresa(lOLinDest as obveVanLinTPV);
                                lnCoste = lnCoste + loSerie._Coste();
                                lnSerie++;
                            }

                            if (lnCoste > decimal.Zero)
                            {
                                lOLinDest._Coste = lnCoste / lnSerie;
                                llCoste = true;
                            }
                        }

                        // Modificamos el coste del articulo si viene por lote
                        if (tdicLotes != null && tdicLotes.Count > 0 && tdicLotes.ContainsKey(lnIndex) && tdicLotes[lnIndex].Count > 0)
                        {
                            decimal lnCoste = 0;
                            int lnSerie = 0;
                            // Each selected lot is rebuilt from its code against the source line
                            // and transferred to the destination line.
                            foreach (lote.Clases.Lote lotedoc in tdicLotes[lnIndex])
                            {
                                lote.Clases.Lote lloLote = new lote.Clases.Lote(lotedoc._Codigo, this._Lineas[lnIndex] as object);
                                lloLote._Traspasar_Empresa(lOLinDest as obveVanLinTPV);
                            }

                            if (lnCoste > decimal.Zero)
                            {
                                lOLinDest._Coste = lnCoste / lnSerie;
                                llCoste = true;
                            }
                        }

                        Boolean llPrecioACero = false;
                        Boolean llLineaBorrada = false;
                        // The price-zero handling applies only to a line with an article and a
                        // zero price whose _Escandal contains "LIN" after its first character.
                        if (!String.IsNullOrWhiteSpace(this._Lineas[lnIndex]._Articulo) && 
                            !String.IsNullOrWhiteSpace(this._Lineas[lnIndex]._Escandal) && 
                            this._Lineas[lnIndex]._Escandal.IndexOf("LIN") > 0 && 
                            this._Lineas[lnIndex]._Precio == 0)
                        {
                            llPrecioACero = true;
                        }


                        // Comprobamos que las unidades de la línea sean las mismas que se pasan por parámetro
                        if (this._Lineas[lnIndex]._Unidades == ldic[lnIndex]["unidades"])
                        {

                            // borramos la línea.
                            DesvicularDeDocumentoOrigen(this._Lineas[lnIndex]);
                            Boolean lbBorraDifs = false, lbResetCobro = false, lbResetPago = false;
                            this._Lineas[lnIndex]._Delete(lbBorraDifs, lbResetCobro, lbResetPago);
                            llLineaBorrada = true;
                        }
                        else
                        {
                            // Inicizaliamos las variables
                            decimal lnNuevaUnidades = 0;
                            decimal lnNuevaUnidadesConvertir = 0;
                            decimal lnNuevoPeso = 0;
                            lnCajasOrigen = 0;
                            lnCajasDestino = 0;
                            lnPesoOrigen = 0;
                            lnPesoDestino = 0;

                            // Unidades
                            lnUnidadesOrigen = Convert.ToDecimal(this._Lineas[lnIndex]._Unidades);
                            lnUnidadesDestino = Convert.ToDecimal(ldic[lnIndex]["unidades"]);
                            // The source keeps the difference; for example, 10 units with 4 moved
                            // leaves 6 in the source and 4 in the destination. Boxes and weight
                            // are split the same way only when a positive amount was given for
                            // them.
                            lnNuevaUnidades = lnUnidadesOrigen - lnUnidadesDestino;
                            // Cajas
                            if (ldic[lnIndex].ContainsKey("cajas") && Convert.ToDecimal(ldic[lnIndex]["cajas"]) > 0)
                            {
                                lnCajasOrigen = Convert.ToDecimal(this._Lineas[lnIndex]._Cajas);
                                lnCajasDestino = Convert.ToDecimal(ldic[lnIndex]["cajas"]);
                                lnNuevaUnidadesConvertir = lnCajasOrigen - lnCajasDestino;
                            }
                            // Peso
                            if (ldic[lnIndex].ContainsKey("peso") && Convert.ToDecimal(ldic[lnIndex]["peso"]) > 0)
                            {
                                lnPesoOrigen = Convert.ToDecimal(this._Lineas[lnIndex]._Peso);
                                lnPesoDestino = Convert.ToDecimal(ldic[lnIndex]["peso"]);
                                lnNuevoPeso = lnPesoOrigen - lnPesoDestino;
                            }

                            Int32 liDoc = 0;
                            String lcDocNum = "";
                            // The link to the origin document is saved and blanked while the
                            // quantity changes, then written back afterwards, so the unit change
                            // runs on a line with no origin link.
                            if (this._Lineas[lnIndex]._Doc > 0 || !string.IsNullOrWhiteSpace(this._Lineas[lnIndex]._Doc_Num))
                            {
                                liDoc = this._Lineas[lnIndex]._Doc;
                                lcDocNum = this._Lineas[lnIndex]._Doc_Num;
                                this._Lineas[lnIndex]._Doc = 0;
                                this._Lineas[lnIndex]._Doc_Num = "";
                            }

                            // Modificamos el documento origen con la nuevas unidades
                            if (this._Lineas[lnIndex]._UsaSeries == true)
                            { // Modificar unidades y updatesilent
                                // Lines that use series change their units through
                                // Serie._UpdateSilentLinea. Other lines get the value directly,
                                // with price and both discounts saved first so they can be written
                                // back after the assignment.
                                Serie._UpdateSilentLinea(this._Lineas[lnIndex], "_nUnidades", lnNuevaUnidades, true);
                            }
                            else
                            { // modificar unidades manual
                                decimal lnDto1 = this._Lineas[lnIndex]._Dto1;
                                decimal lnDto2 = this._Lineas[lnIndex]._Dto2;
                                decimal lnPrecio = this._Lineas[lnIndex]._Precio;
                                this._Lineas[lnIndex]._Unidades = lnNuevaUnidades;
                                //restauramos el precio ( en el caso de que el campo precio de la línea se ponga a 0 al cambiar las unidades) 
                                this._Lineas[lnIndex]._Precio = lnPrecio;
                                //restauramos los % de descuento
                                this._Lineas[lnIndex]._Dto1 = lnDto1;
                                this._Lineas[lnIndex]._Dto2 = lnDto2;
                            }

                            if (liDoc > 0 || !String.IsNullOrWhiteSpace(lcDocNum))
                            {
                                this._Lineas[lnIndex]._Doc = liDoc;
                                this._Lineas[lnIndex]._Doc_Num = lcDocNum;
                            }

                            // Ajustamos el documento destino con la diferencias entre el documento origen y las unidades/peso
                            if (this._Lineas[lnIndex]._UsaSeries == true)
                            { // Modificar unidades y updatesilent
                                // The destination line's units are set to the amount being moved,
                                // using the same series or direct path chosen for the source line.
                                Serie._UpdateSilentLinea(lOLinDest, "_nUnidades", lnUnidadesDestino, true);
                            }
                            else
                            { // modificar unidades manual
                                lOLinDest._Unidades = lnUnidadesDestino;
                            }


                            // Ajustamos las cajas, si corresponde
                            if (lnNuevaUnidadesConvertir > 0 || lnCajasDestino > 0)
                            {
                                this._Lineas[lnIndex]._Cajas = lnNuevaUnidadesConvertir;
                                lOLinDest._Cajas = lnCajasDestino;
                            }

                            // The weight is split like the boxes: the source keeps lnNuevoPeso,
                            // the destination gets lnPesoDestino, and nothing changes when both
                            // are zero.
                            if (lnNuevoPeso > 0 || lnPesoDestino > 0)
                            {
                                this._Lineas[lnIndex]._Peso = lnNuevoPeso;
                                lOLinDest._Peso = lnPesoDestino;
                            }

                            // When the destination cost came from the moved series, the source
                            // cost is worked out again as the mean cost of the series still on the
                            // source line. It is left unchanged if those costs add up to zero.
                            if (llCoste)
                            {
                                DataTable ldt2 = new DataTable();
                                if (ExtensionesSerie.__Contiene_Series(this._Lineas[lnIndex], ref ldt2))
                                {
                                    decimal lnCoste = 0;
                                    int lnSerie = 0;

                                    foreach (DataRow ldr in ldt2.Rows)
                                    {
                                        Serie loSerie = new Serie(ldr["serie"].ToString().TrimEnd());
                                        lnCoste = lnCoste + loSerie._Coste();
                                        lnSerie++;
                                    }

                                    if (lnCoste > decimal.Zero)
                                        this._Lineas[lnIndex]._Coste = lnCoste / lnSerie;
                                }

                                FUNCTIONS._DisposeDatatable(ref ldt2);
                            }
                        }

                        // Modicamos los impuestos
                        if (EsArticuloDolar(lOLinDest))
                        {
                            string lcTipoIVADocDest = Empresa._NewEmpresa(tcEmpresaDestino)._TipoIVA;

                            if (!String.IsNullOrWhiteSpace(lcTipoIVADocDest))
                                lOLinDest._TipoIva = lcTipoIVADocDest;
                        }
                        else
                        {
                            lOLinDest._TipoIva = lOLinDest._oArticulo._Codigo_Iva(loOTraspasado._Cabecera._Cliente
                                                                      , tcEmpresaDestino);
                        }

                        // Prices are zeroed on the destination line, and on the source line only
                        // if it was kept. A deleted source line is no longer edited.
                        if (llPrecioACero)
                        {
                            if (!llLineaBorrada)
                                preciosACero(this._Lineas[lnIndex]);
                            preciosACero(lOLinDest);
                        }

                        // Line totals are recalculated after units, cost and VAT have changed, so
                        // the destination line's figures match its new quantities.
                        lOLinDest._ComprobacionesCalculoPreciosLinea();
                    }
                }
                else
                {

                    // borramos la línea.
                    Boolean lbBorraDifs = false, lbResetCobro = false, lbResetPago = false;
                    // Lines that were not selected are removed from the destination, so it ends up
                    // with only the lines chosen for the move.
                    lOLinDest._Delete(lbBorraDifs, lbResetCobro, lbResetPago);
                }
            }

            // Line deletions are finished, so deleting lines is blocked again before the final
            // saves.
            _lPermitirBorrarDocumento = false;

            // Guardamos el documento destino
            loOTraspasado._oForm = null;
            // This second save stores the trimmed and adjusted destination lines, after the first
            // save created the document.
            loOTraspasado._Save();

            // Liberamos el documento origen.
            _loEnUso._Bloquear(true, "");

            //Si no existen lineas porque la conversion origen ha sido al 100% eliminamos la cabecera, 
            //en otro caso guardamos el documento destino.
            if (_Documento_Vacio())
                this._Borrar_Capsalera();
            else
                this._Save();



            // The read-only override ends only after both documents have been saved or the source
            // header deleted.
            _Solo_Lectura_disabled = false;


            FUNCTIONS._DisposeDatatable(ref ldt);
            FUNCTIONS._DisposeDatatable(ref dtOpcionesGenericasOrig);
            FUNCTIONS._DisposeDatatable(ref dtOpcionesGenericasDest);

            // The message shows the number, series letter and company taken from the saved
            // destination document.
            this._MessageBox("Se ha generado el albarán nº " + loOTraspasado._Numero.Trim()
                + " de la serie " + loOTraspasado._Letra + " en la empresa " + loOTraspasado._Empresa + "."
                            , MessageBoxButtons.OK, MessageBoxIcon.Information);
            return true;
        }

        #endregion
    }

}
