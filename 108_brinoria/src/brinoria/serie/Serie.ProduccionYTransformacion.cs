/*
 * Builds and runs SQL batches that record serial-number movements for initial-stock
 * regularization, production consumption and output, and transformation consumption and output.
 * Each public method asks its matching ObtenerQuery_ builder for one concatenated SQL string and
 * runs it with DB.SQLExec only when that string is not blank. The builders share instance state: a
 * non-null line argument overwrites _oDocLin, and TengoLineaySerie then decides whether any SQL is
 * produced at all. Fragments are appended in a fixed order: first the ObtenerQueryCompras or
 * stock-inicial part, then the Hisserie history part, then the table for the process (Produser,
 * Produserc, Transser or Transer). Cancel builders call _UltimoMovimiento to choose whether the
 * ObtenerQueryCompras fragment is added.
 */
using System.Windows.Forms;
using System.Data.OleDb;
using brinoria.db;
using brinoria.interficies;
using brinoria.ewbase;

namespace brinoria.serie {
    public partial class Serie : ewMante, IOperacionesExtendidas, IArticulosExtendidos {

        #region Stock Inicial

        /// <summary>
        /// Builds the regularization-alta batch: the stock-inicial fragment for RegularizarAlta,
        /// followed by a history row of type INICIALSER_AltaPorRegularizacion.
        /// </summary>
        internal string ObtenerQuery_AltaEnStockInicialPorRegularizacion(IDocumentLinea toLinea = null) {
            string loSql = "";
            if (toLinea != null) {
                // The assignment persists on the instance, so a later call with no argument works
                // on this same line; passing null never clears it.
                this._oDocLin = toLinea;
            }
            // When TengoLineaySerie is false the method returns an empty string, and a caller such
            // as the public wrappers then skips execution and reports false.
            if (this.TengoLineaySerie()) {
                loSql += this.ObtenerQueryStockInicial(eOperacionesInicialSer.RegularizarAlta);
                // The trailing arguments (0, "", "", false) are passed identically by every
                // builder in this file.
                loSql += this.ObtenerQueryHisserie(eOperacionesHisserie.INICIALSER_AltaPorRegularizacion,0,"","",false); 
            }
            return loSql;
        }
        
        /// <summary>
        /// Returns false both when no SQL was generated (no line or no serie) and when DB.SQLExec
        /// reports failure; the two cases are not distinguished.
        /// </summary>
        public bool _BajaEnStockInicialPorRegularizacion(IDocumentLinea toLinea = null) {
            string lcSql = this.ObtenerQuery_BajaEnStockInicialPorRegularizacion(toLinea);
            // The && short-circuit means an empty batch never reaches the database; otherwise the
            // result is whatever DB.SQLExec returns for the whole concatenated string.
            return (!string.IsNullOrWhiteSpace(lcSql) && DB.SQLExec(lcSql));
        }

        /// <summary>
        /// Mirror of the alta builder, using RegularizarBaja for the stock-inicial fragment and
        /// INICIALSER_BajaPorRegularizacion for the history row.
        /// </summary>
        internal string ObtenerQuery_BajaEnStockInicialPorRegularizacion(IDocumentLinea toLinea = null) {
            string loSql = "";
            if (toLinea != null) {
                this._oDocLin = toLinea;
            }
            if (this.TengoLineaySerie()) {
                loSql += this.ObtenerQueryStockInicial(eOperacionesInicialSer.RegularizarBaja);
                loSql += this.ObtenerQueryHisserie(eOperacionesHisserie.INICIALSER_BajaPorRegularizacion, 0,"","",false);
            }
            return loSql;
        }
        #endregion
        #region Pruducción_Consumos

        public bool ConsumirSerieEnProduccion(IDocumentLinea toLinea = null) {
            string lcSql = this.ObtenerQuery_ConsumirSerieEnProduccion(toLinea);
            return (!string.IsNullOrWhiteSpace(lcSql) && DB.SQLExec(lcSql));
        }

        /// <summary>
        /// Consumption batch for production: ObtenerQueryCompras fragment, then history, then an
        /// insert into the Produser table, in that order.
        /// </summary>
        internal string ObtenerQuery_ConsumirSerieEnProduccion(IDocumentLinea toLinea = null) {
            string loSql = "";
            if (toLinea != null) {
                this._oDocLin = toLinea;
            }
            if (this.TengoLineaySerie()) {
                loSql += this.ObtenerQueryCompras(eOperacionesCompras.Produccion_Consumo);
                loSql += this.ObtenerQueryHisserie(eOperacionesHisserie.Produccion_Consumo, 0, "","", false);
                loSql += this.ObtenerQueryProduser(eOperacionesProduser.Insertar);
            }
            return loSql;
        }

        public bool CancelarConsumirSerieEnProduccion(IDocumentLinea toLinea = null) {
            string lcSql = this.ObtenerQuery_CancelarConsumirSerieEnProduccion(toLinea);
            return (!string.IsNullOrWhiteSpace(lcSql) && DB.SQLExec(lcSql));
        }

        /// <summary>
        /// Undoes a production consumption: history and the Produser delete are always emitted,
        /// while the ObtenerQueryCompras cancel fragment depends on the movement check.
        /// </summary>
        internal string ObtenerQuery_CancelarConsumirSerieEnProduccion(IDocumentLinea toLinea = null) {
            string loSql = "";
            if (toLinea != null) {
                this._oDocLin = toLinea;
            }
            if (this.TengoLineaySerie()) {
                // _UltimoMovimiento is asked about movement type "B" for the current line; only
                // when it returns true is the Produccion_CancelarConsumo fragment added, otherwise
                // the batch holds only history and Borrar.
                if (this._UltimoMovimiento(this._oDocLin, "B")) {
                    loSql += this.ObtenerQueryCompras(eOperacionesCompras.Produccion_CancelarConsumo);
                }
                loSql += this.ObtenerQueryHisserie(eOperacionesHisserie.Produccion_CancelarConsumo, 0, "","", false);
                loSql += this.ObtenerQueryProduser(eOperacionesProduser.Borrar);
            }
            return loSql;
        }
        #endregion
        #region Producción_ProducirSerie

        public bool ProducirSerie(IDocumentLinea toLinea = null) {
            string lcSql = this.ObtenerQuery_ProducirSerie(toLinea);
            return (!string.IsNullOrWhiteSpace(lcSql) && DB.SQLExec(lcSql));
        }

        /// <summary>
        /// Output batch for production: ObtenerQueryCompras fragment, history, then an insert into
        /// Produserc (not Produser, which the consumption methods use).
        /// </summary>
        internal string ObtenerQuery_ProducirSerie(IDocumentLinea toLinea = null) {
            string loSql = "";
            if (toLinea != null) {
                this._oDocLin = toLinea;
            }
            if (this.TengoLineaySerie()) {
                loSql += this.ObtenerQueryCompras(eOperacionesCompras.Produccion_ProducirSerie);
                loSql += this.ObtenerQueryHisserie(eOperacionesHisserie.Produccion_ProducirSerie, 0, "","", false);
                loSql += this.ObtenerQueryProduserc(eOperacionesProduserc.Insertar);
            }
            return loSql;
        }

        public bool CancelarProduccionSerie(IDocumentLinea toLinea = null) {
            string lcSql = this.ObtenerQuery_CancelarProduccionSerie(toLinea);
            return (!string.IsNullOrWhiteSpace(lcSql) && DB.SQLExec(lcSql));
        }

        /// <summary>
        /// Two outcomes depending on _UltimoMovimiento for type "A" with obedecerIgnorar set. When
        /// it returns true, the ObtenerQueryCompras record is removed with Delete and the history
        /// uses Produccion_Delete. When it returns false, only a Produccion_CancelarProducionSerie
        /// history row is written. Both branches delete the Produserc row.
        /// </summary>
        internal string ObtenerQuery_CancelarProduccionSerie(IDocumentLinea toLinea = null) {
            string loSql = "";
            if (toLinea != null) {
                this._oDocLin = toLinea;
            }
            if (this.TengoLineaySerie()) {                
                // obedecerIgnorar: true is passed only here and in CancelarTransformacionSerie;
                // the other cancel builders call _UltimoMovimiento without it.
                if (this._UltimoMovimiento(this._oDocLin, "A", obedecerIgnorar: true) ){
                    loSql += this.ObtenerQueryCompras(eOperacionesCompras.Delete);
                    loSql += this.ObtenerQueryHisserie(eOperacionesHisserie.Produccion_Delete, 0,"","", false);
                    loSql += this.ObtenerQueryProduserc(eOperacionesProduserc.Borrar);
                } else {
                    loSql += this.ObtenerQueryHisserie(eOperacionesHisserie.Produccion_CancelarProducionSerie, 0, "","", false);
                    loSql += this.ObtenerQueryProduserc(eOperacionesProduserc.Borrar);
                }
            }
            return loSql;
        }

        public bool CancelarProducirSerie(IDocumentLinea toLinea = null) {
            string lcSql = this.ObtenerQuery_CancelarProducirSerie(toLinea);
            return (!string.IsNullOrWhiteSpace(lcSql) && DB.SQLExec(lcSql));
        }

        /// <summary>
        /// Differs from ObtenerQuery_CancelarProduccionSerie: the check omits obedecerIgnorar, a
        /// true result adds the Produccion_CancelarProducionSerie ObtenerQueryCompras fragment
        /// instead of Delete, and the history type is the same in both outcomes.
        /// </summary>
        internal string ObtenerQuery_CancelarProducirSerie(IDocumentLinea toLinea = null) {
            string loSql = "";
            if (toLinea != null) {
                this._oDocLin = toLinea;
            }
            if (this.TengoLineaySerie()) {
                if (this._UltimoMovimiento(this._oDocLin, "A")) {
                    loSql += this.ObtenerQueryCompras(eOperacionesCompras.Produccion_CancelarProducionSerie);
                }
                loSql += this.ObtenerQueryHisserie(eOperacionesHisserie.Produccion_CancelarProducionSerie, 0, "","", false);
                loSql += this.ObtenerQueryProduserc(eOperacionesProduserc.Borrar);
            }
            return loSql;
        }
        #endregion
        #region Transformación_Consumos

        public bool ConsumirSerieEnTransformacion(IDocumentLinea toLinea = null) {
            string lcSql = this.ObtenerQuery_ConsumirSerieEnTransformacion(toLinea);
            return (!string.IsNullOrWhiteSpace(lcSql) && DB.SQLExec(lcSql));
        }

        /// <summary>
        /// Transformation counterpart of the production consumption batch; the third fragment
        /// inserts into Transser.
        /// </summary>
        internal string ObtenerQuery_ConsumirSerieEnTransformacion(IDocumentLinea toLinea = null) {
            string loSql = "";
            if (toLinea != null) {
                this._oDocLin = toLinea;
            }
            if (this.TengoLineaySerie()) {
                loSql += this.ObtenerQueryCompras(eOperacionesCompras.Transformacion_Consumo);
                loSql += this.ObtenerQueryHisserie(eOperacionesHisserie.Transformacion_Consumo, 0, "","", false);
                loSql += this.ObtenerQueryTransser(eOperacionesTransser.Insertar);
            }
            return loSql;
        }

        public bool CancelarConsumirSerieEnTransformacion(IDocumentLinea toLinea = null) {
            string lcSql = this.ObtenerQuery_CancelarConsumirSerieEnTransformacion(toLinea);
            return (!string.IsNullOrWhiteSpace(lcSql) && DB.SQLExec(lcSql));
        }

        internal string ObtenerQuery_CancelarConsumirSerieEnTransformacion(IDocumentLinea toLinea = null) {
            string loSql = "";
            if (toLinea != null) {
                this._oDocLin = toLinea;
            }
            if (this.TengoLineaySerie()) {
                // Same rule as the production cancel: the ObtenerQueryCompras cancel fragment is
                // added only when _UltimoMovimiento for "B" returns true; history and the Transser
                // delete are always appended.
                if (this._UltimoMovimiento(this._oDocLin, "B")) {
                    loSql += this.ObtenerQueryCompras(eOperacionesCompras.Transformacion_CancelarConsumo);
                }
                loSql += this.ObtenerQueryHisserie(eOperacionesHisserie.Transformacion_CancelarConsumo, 0, "","", false);
                loSql += this.ObtenerQueryTransser(eOperacionesTransser.Borrar);
            }
            return loSql;
        }
        #endregion
        #region Transformación_TransformarSerie

        public bool TransformarSerie(IDocumentLinea toLinea = null) {
            string lcSql = this.ObtenerQuery_TransformarSerie(toLinea);
            return (!string.IsNullOrWhiteSpace(lcSql) && DB.SQLExec(lcSql));
        }

        /// <summary>
        /// Transformation output batch; the third fragment inserts into Transer, a separate table
        /// from the Transser used by consumption.
        /// </summary>
        internal string ObtenerQuery_TransformarSerie(IDocumentLinea toLinea = null) {
            string loSql = "";
            if (toLinea != null) {
                this._oDocLin = toLinea;
            }
            if (this.TengoLineaySerie()) {
                loSql += this.ObtenerQueryCompras(eOperacionesCompras.Transformacion_TransformarSerie);
                loSql += this.ObtenerQueryHisserie(eOperacionesHisserie.Transformacion_TransformarSerie, 0, "","", false);
                loSql += this.ObtenerQueryTranser(eOperacionesTranser.Insertar);
            }
            return loSql;
        }

        public bool CancelarTransformacionSerie(IDocumentLinea toLinea = null) {
            string lcSql = this.ObtenerQuery_CancelarTransformacionSerie(toLinea);
            return (!string.IsNullOrWhiteSpace(lcSql) && DB.SQLExec(lcSql));
        }

        /// <summary>
        /// Branches like ObtenerQuery_CancelarProduccionSerie: a true check (type "A",
        /// obedecerIgnorar) deletes the ObtenerQueryCompras record and writes Transformacion_Delete
        /// history; a false check writes only Transformacion_CancelarTransformacionSerie history.
        /// Both branches delete the Transer row.
        /// </summary>
        internal string ObtenerQuery_CancelarTransformacionSerie(IDocumentLinea toLinea = null) {
            string loSql = "";
            if (toLinea != null) {
                this._oDocLin = toLinea;
            }
            if (this.TengoLineaySerie()) {
                if (this._UltimoMovimiento(this._oDocLin, "A", obedecerIgnorar: true)) {
                    loSql += this.ObtenerQueryCompras(eOperacionesCompras.Delete);
                    loSql += this.ObtenerQueryHisserie(eOperacionesHisserie.Transformacion_Delete, 0,"","", false);
                    loSql += this.ObtenerQueryTranser(eOperacionesTranser.Borrar);
                } else {
                    loSql += this.ObtenerQueryHisserie(eOperacionesHisserie.Transformacion_CancelarTransformacionSerie, 0, "","", false);
                    loSql += this.ObtenerQueryTranser(eOperacionesTranser.Borrar);
                }
            }
            return loSql;
        }

        public bool CancelarTransformarSerie(IDocumentLinea toLinea = null) {
            string lcSql = this.ObtenerQuery_CancelarTransformarSerie(toLinea);
            return (!string.IsNullOrWhiteSpace(lcSql) && DB.SQLExec(lcSql));
        }

        /// <summary>
        /// Same check as the production variant without obedecerIgnorar: a true result adds the
        /// Transformacion_CancelarTransformacionSerie ObtenerQueryCompras fragment, and the history
        /// and Transer delete are appended either way.
        /// </summary>
        internal string ObtenerQuery_CancelarTransformarSerie(IDocumentLinea toLinea = null) {
            string loSql = "";
            if (toLinea != null) {
                this._oDocLin = toLinea;
            }
            if (this.TengoLineaySerie()) {
                if (this._UltimoMovimiento(this._oDocLin, "A")) {
                    loSql += this.ObtenerQueryCompras(eOperacionesCompras.Transformacion_CancelarTransformacionSerie);
                }
                loSql += this.ObtenerQueryHisserie(eOperacionesHisserie.Transformacion_CancelarTransformacionSerie, 0, "","", false);
                loSql += this.ObtenerQueryTranser(eOperacionesTranser.Borrar);
            }
        	return loSql;
        }
        #endregion

        #region ActualizarTabla
        /// <summary>
        /// Runs a Venser Actualizar query for tcNumero against the current line. Unlike the other
        /// public methods, it checks _oDocLin and _Serie directly rather than calling
        /// TengoLineaySerie. It is virtual, so a derived class can replace the behavior.
        /// </summary>
        public virtual bool _ActualizarPosicionTabla(string tcNumero, IDocumentLinea toLinea = null) {
            string lcSql = "";
            bool lbOk = true;
            if (toLinea != null) {
                this._oDocLin = toLinea;
            }
            // A missing line or a blank _Serie marks the result as failed, but the query below is
            // still built.
            if (_oDocLin == null || string.IsNullOrWhiteSpace(_Serie)) {
                lbOk = false;
            }
            lcSql += this.ObtenerQueryVenser(eOperacionesVenser.Actualizar, tcNumero);
            // When lbOk is already false the short-circuit skips DB.SQLExec. Otherwise the return
            // value is the execution result, with no blank-string check on lcSql.
            lbOk = lbOk && DB.SQLExec(lcSql);
            return lbOk;
        }

        #endregion

    }

}
