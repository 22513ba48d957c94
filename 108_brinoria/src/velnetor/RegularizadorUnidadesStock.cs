/*
 * Lets a user regularize the stock units of an article, per warehouse, from a list of summary
 * rows. The outer class wraps the article being edited and builds one StockResumentItem per row of
 * a stock table. It also decides whether regularization is allowed: the current exercise, an
 * article that is already saved, and no pending change to how stock is handled. Each item's Stock
 * setter does the actual work: a changed value creates a regularization document through
 * StockAlbRegulari, tidies its lines, forces a stock recalculation and raises
 * RegularizacionEjecutada. The setter itself checks only edit mode, not IsValid.
 */
using brinoria.articulo;
using brinoria.ewbase;
using brinoria.global;
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;

namespace velnetor
{
    public class RegularizadorUnidadesStock
    {
        #region Atributos privados

        /// <summary>
        /// Article in the maintenance screen, held in memory with possibly unsaved changes; the
        /// validation checks compare it against its stored copy.
        /// </summary>
        private Articulo _parent;
        
        /// <summary>
        /// Caches the result of OperacionDentroDelPeriodoActual; it is null until first computed
        /// and then kept for the life of this instance.
        /// </summary>
        private bool? _esEjercicioPredeterminado;

        #endregion

        #region Propiedades publicas
        /// <summary>
        /// Filled only by the constructor that takes a table; stays empty for the parameterless
        /// constructor or for a null or empty table.
        /// </summary>
        public BindingList<StockResumentItem> _Items { get; private set; } = new BindingList<StockResumentItem>();
        
        /// <summary>
        /// Cuando VERDADERO la regularización de unidades se opera sobre la cantidad PESO. Cuando FALSO sobre la cantidad UNIDADES.
        /// </summary>
        public bool OperarSobrePeso { get; set; }

        public delegate void RegularizacionEjecutadaHandler (object sender, EventArgs args);

        /// <summary>
        /// Este evento se lanza cuando se ha llevado a cabo un proceso de regularización de unidades de forma satisfactoria.
        /// </summary>
        public event RegularizacionEjecutadaHandler RegularizacionEjecutada;
        
        #endregion

        #region Constructores y SetupUi

        public RegularizadorUnidadesStock()
        {

        }

        /// <summary>
        /// Each item gets a back reference to this instance so its Stock setter can reach the
        /// article, OperarSobrePeso and the completion event.
        /// </summary>
        public RegularizadorUnidadesStock(Articulo parent, DataTable ldtStock) : this()
        {
            _parent = parent;
            if (ldtStock != null && ldtStock.Rows.Count > 0)
            {
                foreach (DataRow row in ldtStock.Rows)
                {
                    _Items.Add(new StockResumentItem(this, row));
                }
            }
        }

        #endregion

        #region Métodos Públicos

        /// <summary>
        /// True only when there is an article with a non-blank code whose maintenance is in edit or
        /// new-entry state.
        /// </summary>
        public bool MantenimientoEnEdicion()
        {
            return _parent != null && !string.IsNullOrWhiteSpace(_parent._Codigo) &&
                (_parent._Estado == brinoria.ewbase.ewMante._EstadosMantenimiento.EditandoRegistro ||
                _parent._Estado == brinoria.ewbase.ewMante._EstadosMantenimiento.EntrandoNuevo);
        }

        public Articulo GetArticulo()
        {
            return _parent;
        }

        /// <summary>
        /// Checks run in order, and the first two return at once: the current exercise, then an
        /// unsaved new article, then a changed stock handling mode. errorMessage stays empty when
        /// the result is true.
        /// </summary>
        public bool IsValid(out string errorMessage)
        {
            bool bEsValido = true;

            errorMessage = "";

            if (!OperacionDentroDelPeriodoActual())
            {
                if (!FechaEnPeriodosExistentes())
                {
                    errorMessage =
                        $"La fecha actual no pertenece a ningún ejercicio existente. " + Environment.NewLine +
                        $" Esta operación sólo se permite para el ejercicio al que pertenece la fecha actual. ";
                }
                else
                {
                    // Today is known here to fall in some period, so FirstOrDefault finds one; the
                    // first matching period supplies the exercise named in the message.
                    string lsEjercicio = Periodos.Instancia.GetPeriodos().FirstOrDefault(p => p.PerteneceAlPeriodo(DateTime.Today)).Ejercicio;
                    errorMessage =
                        $"Esta operación sólo se permite para el ejercicio {lsEjercicio} (ejercicio al que pertenece la fecha actual) ";
                }
                return false;
            }
            
            if (ElArticuloEsNuevoSinGuardar())
            {
                errorMessage = "El artículo es nuevo. " + Environment.NewLine + " " + Environment.NewLine +
                               "Para poder proceder a regularizar unidades se deben aceptar los cambios previamente.";
                return false;
            }

            if (ElArticuloHaCambiadoOpertivaCritica())
            {
                errorMessage = "El artículo ha cambiado la forma de gestionar el stock. " + Environment.NewLine + " " + Environment.NewLine +
                               "Para poder proceder a regularizar unidades se deben aceptar los cambios previamente.";
                bEsValido = false;
            }

            return bEsValido;
        }
        #endregion

        #region Métodos Privados

        private void LanzarEventoEjecucionCompleta()
        {
            RegularizacionEjecutada?.Invoke(this, null);
        }

        /// <summary>
        /// Comprueba si el artículo en memoria ha sufrido cambios en la operativa critica del artículo (gestión de stock) respecto al artículo guardado.
        /// </summary>
        /// <returns></returns>
        private bool ElArticuloHaCambiadoOpertivaCritica()
        {
            bool ret = false;

            // Loads the stored copy of the article by code so its flags can be compared with the
            // in-memory one; it is disposed right after.
            using (Articulo arti = new Articulo(_parent._Codigo, "", ""))
            {
                var tyc  = arti._Con_TallasyColores.Equals(_parent._Con_TallasyColores);
                var cajs = arti._Con_Cajas.Equals(_parent._Con_Cajas);
                var peso = arti._Con_Peso.Equals(_parent._Con_Peso);
                var lots = arti._Con_Lotes().Equals(_parent._Con_Lotes());
                var ser  = arti._UsaSeries.Equals(_parent._UsaSeries);

                // Any one of the five flags differing (sizes and colours, boxes, weight, lots,
                // series) makes this true.
                ret = !(tyc && cajs && peso && lots && ser);
            }

            return ret;
        }

        /// <summary>
        /// Comprueba si el articulo en edicion es nuevo sin haberse guardado la seccion de datos generales (aún no se ha grabado)
        /// </summary>
        /// <returns></returns>
        private bool ElArticuloEsNuevoSinGuardar()
        {
            bool ret = false;

            using (Articulo arti = new Articulo(_parent._Codigo, "", ""))
            {
                // A stored record with a blank name is taken to mean the article has not been
                // saved yet.
                ret = string.IsNullOrWhiteSpace(arti._Nombre);
            }

            return ret;
        }

        private bool OperacionDentroDelPeriodoActual()
        {
            // Once computed, the answer is reused, so a change of date or of wc_any during the
            // instance's life is not seen.
            if(_esEjercicioPredeterminado.HasValue)
                return _esEjercicioPredeterminado.Value;
            
            // The default exercise comes from the global variable wc_any; the check is whether
            // today falls within that exercise's period.
            string lsAnyo = Convert.ToString(EW_GLOBAL._GetVariable("wc_any"));
            PeriodoItem periodoPredeterminado = Periodos.Instancia.GetPeriodo(lsAnyo);

            _esEjercicioPredeterminado = periodoPredeterminado.PerteneceAlPeriodo(DateTime.Today);

            return _esEjercicioPredeterminado.Value;
        }

        /// <summary>
        /// A null fecha means today; the result is true when any known period contains the date.
        /// </summary>
        private bool FechaEnPeriodosExistentes(DateTime? fecha = null)
        {
            if(!fecha.HasValue)
                fecha = DateTime.Today;

            return Periodos.Instancia.GetPeriodos().Any(p => p.PerteneceAlPeriodo(fecha.Value));
        }

        #endregion

        #region Clases Anidadas

        /// <summary>
        /// One warehouse row of the stock summary; only Stock has behaviour, while the other values
        /// keep what was read.
        /// </summary>
        public class StockResumentItem
        {
            #region Atributos privados

            /// <summary>
            /// This is the outer regularizer, so _parent._parent is the article.
            /// </summary>
            private RegularizadorUnidadesStock _parent;

            /// <summary>
            /// Guards the Stock setter against re-entry while a regularization is running; a nested
            /// set during that time is ignored.
            /// </summary>
            private bool regularizacionEnCurso;

            private decimal _nStock;

            #endregion

            public  decimal Series { get; set; }

            public  decimal Stock
            {
                get => _nStock;
                set
                {
                    if (regularizacionEnCurso)
                        return;
                    
                    regularizacionEnCurso = true;
                    var lbCambioValor     = !_nStock.Equals(value);
                    bool lbCambioGuardado = false;

                    // An unchanged value, or a change made outside edit mode, skips regularization
                    // and falls through to store value as is.
                    if (lbCambioValor && MantenimientoEnEdicion())
                    {
                        // The quantity passed is old minus new: going from 10 to 7 gives 7 - 10 =
                        // -3, negated to 3.
                        decimal lnDiferencia = value - _nStock;
                        lnDiferencia *= -1;

                        // OperarSobrePeso selects weight or units. A null result means no document
                        // was saved, and the value is then reverted below.
                        StockAlbRegulari stockAlbRegulari = StockAlbRegulari.Regularizar(_parent.GetArticulo(), lnDiferencia, Almacen, _parent.OperarSobrePeso);
                        lbCambioGuardado = stockAlbRegulari != null;

                        if (lbCambioGuardado)
                        {
                            if (EsUnArticuloConTyC())
                            {
                                // For sizes and colours the document may hold several lines of
                                // this article. Lines with zero units are removed, and when such a
                                // line is the document's only line, the whole document is deleted
                                // instead.
                                var listaLineasArticuloSelecionadoRegulari = stockAlbRegulari._Lineas.Where(
                                    l => l._Articulo.TrimEnd().Equals(_parent.GetArticulo()._Codigo.TrimEnd())).ToList();

                                // Article and warehouse are read from the first line before any
                                // deletion, for the recalculation that follows.
                                var lsArticulo = listaLineasArticuloSelecionadoRegulari.First()._Articulo.TrimEnd();
                                var lsAlmacen  = listaLineasArticuloSelecionadoRegulari.First()._Almacen;

                                foreach (var linea in listaLineasArticuloSelecionadoRegulari)
                                {
                                    if (linea._Unidades.Equals(0))
                                    {
                                        if (stockAlbRegulari._Lineas.Count > 1)
                                        {
                                            stockAlbRegulari._DeleteLinea(linea);
                                            stockAlbRegulari._Save();
                                        }
                                        else
                                        {
                                            stockAlbRegulari._Delete();
                                        }
                                    }
                                }

                                // Recalculates stock for just this article and warehouse after the
                                // document's lines have changed.
                                RecalculoStockForzado(lsArticulo, lsAlmacen);
                            }
                            else if (EsUnArticuloDeSeries() || EsUnArticuloDeLotes())
                            {
                               //Si viene más de una línea del artículo, obtengo la última.

                               var listaLineasArticuloSelecionadoRegulari = stockAlbRegulari._Lineas.Where(
                                    l => l._Articulo.TrimEnd().Equals(_parent.GetArticulo()._Codigo.TrimEnd())).ToList();

                                // For series or lots, only the last line of the article is checked
                                // against the requested quantity.
                                StockAlbRegulari.ArticuloStockAlbRegulari lineaArticuloSelecionadoRegulari = listaLineasArticuloSelecionadoRegulari.Last();

                                var lsArticulo = lineaArticuloSelecionadoRegulari._Articulo.TrimEnd();
                                var lsAlmacen  = lineaArticuloSelecionadoRegulari._Almacen;

                                // When the line matches the requested quantity, nothing is
                                // adjusted and no recalculation is forced.
                                if (!lineaArticuloSelecionadoRegulari._Unidades.Equals(lnDiferencia))
                                {
                                    if (lineaArticuloSelecionadoRegulari._Unidades.Equals(0))
                                    {
                                        if (stockAlbRegulari._Lineas.Count > 1)
                                        {
                                            stockAlbRegulari._DeleteLinea(lineaArticuloSelecionadoRegulari);
                                            stockAlbRegulari._Save();
                                        }
                                        else
                                        {
                                            stockAlbRegulari._Delete();
                                        }
                                    }
                                    else
                                    {
                                        // The line carries a different quantity than requested, so
                                        // the stored stock is corrected to match it: 3 requested
                                        // from 10, the line has 2, diferencia is 1, and value 7
                                        // becomes 8.
                                        decimal diferencia = lnDiferencia - lineaArticuloSelecionadoRegulari._Unidades;
                                        value += diferencia;
                                    }

                                    RecalculoStockForzado(lsArticulo, lsAlmacen);
                                }
                                // Releases the document lock in the series or lots path; the sizes
                                // and colours path does not make this call.
                                stockAlbRegulari._Bloquear_Documento(false);
                            }
                        }
                        else
                        {
                            // Regularization failed, so the stock keeps its old value.
                            value = _nStock;
                        }
                    }

                    // Stored last so the value reflects any adjustment above; the event fires only
                    // when a document was saved.
                    _nStock = value;
                    if (lbCambioGuardado)
                        _parent.LanzarEventoEjecucionCompleta();

                    regularizacionEnCurso = false;
                }
            }
            public  decimal Virtual { get; set; }
            public  decimal Disponible { get; set; }
            
            /// <summary>
            /// Default label, kept when no row is given.
            /// </summary>
            public  string  Almacen { get; set; } = "TOTAL";

            public StockResumentItem()
            {
                
            }
            
            /// <summary>
            /// Values come from the row's ALMACEN, SERIES, STOCK, VIRTUAL and DISPONIBLE columns.
            /// _nStock is set directly so that loading does not run the setter and create a
            /// document.
            /// </summary>
            public StockResumentItem(RegularizadorUnidadesStock parent, DataRow row) : this()
            {
                _parent = parent;
                if (row != null)
                {
                    Almacen     = Convert.ToString(row["ALMACEN"]);
                    Series      = Convert.ToDecimal(row["SERIES"]);
                    _nStock     = Convert.ToDecimal(row["STOCK"]);
                    Virtual     = Convert.ToDecimal(row["VIRTUAL"]);
                    Disponible  = Convert.ToDecimal(row["DISPONIBLE"]);
                }
            }

            /// <summary>
            /// The same article and the same warehouse are passed as both ends of each range, so
            /// only that pair is recalculated.
            /// </summary>
            private void RecalculoStockForzado(string articulo, string almacen)
            {
                Recalculo_Stocks stocks = new Recalculo_Stocks();
                stocks._Recalcular_Stocks(articulo, articulo, almacen, almacen,
                    false);
            }

            private bool MantenimientoEnEdicion()
            {
                return _parent.MantenimientoEnEdicion();
            }

            /// <summary>
            /// These flags are read from the in-memory article, which IsValid compares against the
            /// stored one.
            /// </summary>
            private bool EsUnArticuloConTyC()
            {
                return _parent
                    ._parent._Con_TallasyColores;
            }

            private bool EsUnArticuloDeSeries()
            {
                return _parent._parent._UsaSeries;
            }
            
            private bool EsUnArticuloDeLotes()
            {
                return _parent
                    ._parent._Con_Lotes();
            }
        }

        #endregion
    }
}
