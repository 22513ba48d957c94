/*
 * Manages serial numbers on stock regularization document lines, keeping the purchases table, the
 * serial history and the REGUSER records in step with each serial added to or removed from a line.
 * Saving a serial builds one SQL script per serial and runs it in a single DB.SQLExec call. The
 * script marks the serial in COMPRAS, writes a history entry and inserts into REGUSER; cancelling
 * does the reverse and deletes the REGUSER record. _EsUnAbono decides whether the positive or the
 * negative variant runs. The IStockExt members react to edits on the line: they reload the line's
 * serials, resync the unit count and apply per-serial costs. The instance state they share is the
 * inherited _oDocLin and serial code, set by the constructor or by a toLinea argument.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using brinoria.db;
using brinoria.ewbase;
using brinoria.interficies;
using brinoria.serie.Forms;
using brinoria.docventatpv;

namespace brinoria.serie
{
    public class SerieDocStockRegulari : Serie, IStockExt, ILinVenDetOperable
    {
        public SerieDocStockRegulari() : base()
        {
        }

        /// <summary>
        /// The _Save_ and _Delete(string, ...) methods build a short-lived instance through this
        /// constructor for each serial code, so the queries below read that serial and line from
        /// base state.
        /// </summary>
        public SerieDocStockRegulari(string tcSerie, IDocumentLinea toDocVentaLin = null) : base(tcSerie, toDocVentaLin)
        {
        }


        #region ineterface IStockExt

        /// <summary>
        /// Loads every serial recorded for the line and deletes them through LinVenDet, so the
        /// whole line's serials go at once.
        /// </summary>
        public bool _Delete(IDocStockLinea toLinea)
        {
            return _Eliminar_Series_Regulari(toLinea);
        }

        /// <summary>
        /// Only the Unidades branch returns true; the Coste branch and any other field leave the
        /// result false. For Unidades the serial selector is shown first, and the line's units are
        /// then overwritten with the signed count of non-empty codes picked.
        /// </summary>
        public bool _Show(IDocStockLinea toLinea, eCampoDocumentLinea teCampo, object toValue, ref string tcMensajeError)
        {
            bool llReturn = false;
            switch (teCampo)
            {
                case eCampoDocumentLinea.Unidades:
                    LinVenDet<LinVenDetSeries> loLinVenDetSeries = CargarDatosLinea(toLinea);
                    loLinVenDetSeries._Show();
                    // The count takes the sign of the current units. For example, a line at -3
                    // units with two codes picked becomes -2, and with zero units the sign stays
                    // positive.
                    int liSigno = 1;
                    if (toLinea._Unidades < 0)
                    {
                        liSigno = -1;
                    }
                    decimal ldUnidadesSelecToLinea = liSigno * loLinVenDetSeries._lisCodigos.Count(loSerie => !string.IsNullOrEmpty(loSerie._Codigo));

                    // The line is updated only when the count differs, and it goes through
                    // _UpdateSilent under the field key "_nUnidades".
                    if (toLinea._Unidades != ldUnidadesSelecToLinea)
                    {
                        Dictionary<string, object> loDicCampos = new Dictionary<string, object>();
                        ewCampo loNuevas = new ewCampo();
                        loNuevas._OldVal = loNuevas._NewVal = ldUnidadesSelecToLinea;
                        loDicCampos.Add("_nUnidades", loNuevas);
                        toLinea._UpdateSilent(loDicCampos);
                    }

                    // The message comes from the base class's _Error_Message and is returned
                    // whether or not the units changed.
                    tcMensajeError = _Error_Message;
                    llReturn = true;
                    // Specific costs are written to "_nCoste" only under the new calculation mode,
                    // using the codes selected right after the dialog closed.
                    if(_llNuevoCalculo)
                    {
                        List<string> llistCodigoSerieActual = loLinVenDetSeries._lisCodigos.Where(loSerie => !string.IsNullOrEmpty(loSerie._Codigo)).Select(s => s._Codigo).ToList();
                        AplicarCostesEspecificosLinea(toLinea, llistCodigoSerieActual, "_nCoste");
                    }
                    break;
                case eCampoDocumentLinea.Coste:
                    // A line with zero units is skipped because it has no serials to cost. The
                    // serials are reloaded from storage here because no selector was shown in this
                    // branch.
                    if (_llNuevoCalculo)
                    {
                        // SI SE HA INTRODUCIDO UN COSTE, PUEDE DARSE QUE LAS UNIDADES YA SEAN > 0
                        // Y POR LO TANTO NO SE HA LLAMDO A _Show(unidades, ...), POR LO QUE NO SE HAN AUTOMATIZADO LOS COSTES INDICADOS EN SERIES.
                        if (!toLinea._Unidades.Equals(0))
                        {
                            List<string> llistCodigoSerieActual = CargarDatosLinea(toLinea)._lisCodigos.Where(loSerie => !string.IsNullOrEmpty(loSerie._Codigo)).Select(s => s._Codigo).ToList();
                            AplicarCostesEspecificosLinea(toLinea, llistCodigoSerieActual, "_nCoste");
                        }
                    }
                    break;
            }

            return llReturn;
        }

        /// <summary>
        /// Binds a new LinVenDet to the line and loads its serial rows. _Load must run before
        /// _lisCodigos is read.
        /// </summary>
        private LinVenDet<LinVenDetSeries> CargarDatosLinea(IDocStockLinea toLinea)
        {
            LinVenDet<LinVenDetSeries> loLinVenDetSeries = new LinVenDet<LinVenDetSeries>() { _Lineas = toLinea };
            loLinVenDetSeries._Load();
            return loLinVenDetSeries;
        }

        /// <summary>
        /// No extra work is done on update; the serial records are written through the _Save_
        /// methods instead.
        /// </summary>
        public bool _Update(IDocStockLinea toLinea)
        {
            return true;
        }

        /// <summary>
        /// Deletion is never vetoed by this serial type.
        /// </summary>
        public bool _Se_Puede_Borrar(IDocStockLinea toLinea)
        {
            return true;
        }

        /// <summary>
        /// Returns one row per REGUSER record of the line, matched by company, document number,
        /// article and real line number. UNIDADES is a constant 1, or -1 when the line's units are
        /// negative (zero counts as positive), and PESO is always 0.
        /// </summary>
        public bool _Obtener_Detalle(IDocStockLinea toLinea, ref DataTable tdtResultados)
        {
            string tcQuery = string.Empty;
            return db.DB.SQLExec("SELECT " +
                                 "SERIE AS CODIGO, " +
                                 "" + (toLinea._Unidades >= 0 ? "1" : "-1") + " AS UNIDADES, " +
                                 "0 AS PESO " +
                                 "FROM " + db.DB.SQLDatabase("GESTION", "REGUSER") + " " +
                                 "WHERE EMPRESA = " + DB.SQLString(toLinea._Empresa) + " AND ALBARAN  = " + DB.SQLString(toLinea._Numero) + " " +
                                 "AND ARTICULO = " + DB.SQLString(toLinea._Articulo) + " AND LINEA    = " + DB.SQLString(toLinea._LineaReal), ref tdtResultados);
        }

        /// <summary>
        /// Rejects two edits and allows every other field. The article may not change to a
        /// different code; the comparison is case-sensitive, so a change of case alone is also
        /// rejected. Under the new calculation mode the valuation may not be anything but 1, and a
        /// null value converts to 0 and is therefore refused.
        /// </summary>
        public bool _Operacion_Permitida(IDocStockLinea toLinea, eCampoDocumentLinea teCampo, object toValue, ref string tcMensajeRespuesta)
        {
            if (teCampo == eCampoDocumentLinea.Articulo)
            {
                if (string.Compare(toLinea._Articulo, (string)toValue) != 0)
                {
                    tcMensajeRespuesta = "No se permite modificar el articulo, trabaja con series. " + Environment.NewLine +
                                         "Pruebe a borrar el articulo e introducir uno de nuevo.";
                    return false;
                }
            }

            if (teCampo == eCampoDocumentLinea.Valoracion)
            {
                if(Convert.ToInt32(toValue) != 1 && _llNuevoCalculo)
                {
                    tcMensajeRespuesta = "No se puede cambiar la valoración del artículo. " +
                        "El artículo trabaja con series, se informará como valor el precio medio de coste de las series asignadas en el documento." +
                        Environment.NewLine +
                        Environment.NewLine +
                        "Opción no disponible.";
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// This repeats the load done in CargarDatosLinea and then asks LinVenDet to delete the
        /// loaded serials, returning that result.
        /// </summary>
        private bool _Eliminar_Series_Regulari(IDocStockLinea toLinea)
        {
            LinVenDet<LinVenDetSeries> loLinVenDetSeries = new LinVenDet<LinVenDetSeries>() { _Lineas = toLinea };
            loLinVenDetSeries._Load();
            return loLinVenDetSeries._Delete();
        }
        #endregion

        /// <summary>
        /// Inserta un registro en ALBAREGU y en HISSERIE para cada serie pasada por parámetro
        /// </summary>
        /// <param name="toLinea"></param>
        public bool _Regularizacion_Serie(IDocumentLinea toLinea = null)
        {
            string lcQuery = "";
            bool llRes = true;

            // A line passed in replaces the instance's stored line, so later calls on this
            // instance use it too.
            if (toLinea != null)
            {
                _oDocLin = toLinea;
            }


            // The queries below are still built when this check fails, but the && at the end keeps
            // SQLExec from running.
            if (_oDocLin == null || string.IsNullOrWhiteSpace(_Codigo))
            {
                llRes = false;
            }

            /*************** Update  compras para la serie ******************************/
            lcQuery += ObtenerQueryCompras(eOperacionesCompras.Baja);


            // Ahora HISSERIE
            lcQuery += ObtenerQueryHisserie(eOperacionesHisserie.Stock_Crear_Regularizacion);




            // Ahora ALBAREGU
            lcQuery += ObtenerQueryReguser(eOperacionesReguser.Insertar);

            // The three statements run together, in this order: COMPRAS marked as a sale and a
            // write-off (Baja), then the history, then the REGUSER insert. The result is true only
            // if the check above passed and the execution succeeded.
            llRes = llRes && DB.SQLExec(lcQuery);
            return llRes;

        }

        /// <summary>
        /// The mirror of _Regularizacion_Serie for negative lines. Here COMPRAS is reset with Alta,
        /// so the serial is free again, before the negative history entry and the REGUSER insert.
        /// </summary>
        public bool _Regularizacion_negativa_Serie(IDocumentLinea toLinea = null)
        {
            string lcQuery = "";
            bool llRes = true;

            if (toLinea != null)
            {
                _oDocLin = toLinea;
            }

            if (_oDocLin == null || string.IsNullOrWhiteSpace(_Codigo))
            {
                llRes = false;
            }

            /*************** Update  compras para la serie ******************************/
            //Compra si, venta no
            lcQuery += ObtenerQueryCompras(eOperacionesCompras.Alta);


            // Ahora HISSERIE
            lcQuery += ObtenerQueryHisserie(eOperacionesHisserie.Stock_Crear_Regularizacion_Negativa);




            // Ahora ALBAREGU
            lcQuery += ObtenerQueryReguser(eOperacionesReguser.Insertar);

            // As in the positive case, the script is skipped when there is no line or the serial
            // code is blank.
            llRes = llRes && DB.SQLExec(lcQuery);
            return llRes;

        }

        /// <summary>
        /// Undoes a positive regularization. COMPRAS is restored with Alta only when
        /// _UltimoMovimiento finds a last movement of type "B". Otherwise only the history update
        /// and the REGUSER delete are sent.
        /// </summary>
        public bool _Cancelar_Regularizacion_Serie(IDocumentLinea toLinea = null)
        {

            string lcQuery = "";
            bool llRes = true;


            if (toLinea != null)
            {
                _oDocLin = toLinea;
            }


            if (_oDocLin == null || string.IsNullOrWhiteSpace(_Codigo))
            {
                llRes = false;
            }
            //Ir a comra a actualizar y cambiar en historico la serie
                // DEBEMOS OBTENER EL ULTIMO MOVIMIENTO DE LA SERIE PARA RESTAURAR LOS VALORES BORRADOS.
            if (_UltimoMovimiento(_oDocLin, "B", obedecerIgnorar: true))
            {
                //Update compras para la serie
                lcQuery += ObtenerQueryCompras(eOperacionesCompras.Alta);

            }

            //Ir a comra a actualizar y cambiar en historico la serie

            lcQuery += ObtenerQueryHisserie(eOperacionesHisserie.Stock_Cancelar_Regularizacion);


            //Update alb_regu
            lcQuery += ObtenerQueryReguser(eOperacionesReguser.Borrar);
            // The delete is still sent when the COMPRAS step was left out, so REGUSER and the
            // history change even if the purchase row is untouched.
            llRes = llRes && DB.SQLExec(lcQuery);
            return llRes;

        }

        /// <summary>
        /// Undoes a negative regularization. COMPRAS is marked back as written off (Baja) only when
        /// the last movement found is of type "A"; the history and REGUSER delete always follow.
        /// </summary>
        public bool _Cancelar_Regularizacion_negativa_Serie(IDocumentLinea toLinea = null)
        {

            string lcQuery = "";
            bool llRes = true;


            if (toLinea != null)
            {
                _oDocLin = toLinea;
            }

            if (_oDocLin == null || string.IsNullOrWhiteSpace(_Codigo))
            {
                llRes = false;
            }
            //Ir a comra a actualizar y cambiar en historico la serie
            if (_UltimoMovimiento(_oDocLin, "A"))
            {
                //Update compras para la serie
                lcQuery += ObtenerQueryCompras(eOperacionesCompras.Baja);
            }
            lcQuery += ObtenerQueryHisserie(eOperacionesHisserie.Stock_Cancelar_Regularizacion_Negativa);


            //Update alb_regu
            lcQuery += ObtenerQueryReguser(eOperacionesReguser.Borrar);
            // As in every regularization method here, a failed check or a failed execution gives
            // false; the statements are not run one at a time.
            llRes = llRes && DB.SQLExec(lcQuery);
            return llRes;

        }

        /// <summary>
        /// Reads the REGUSER rows for a company, document and line. The article filter comes from
        /// the stored _oDocLin rather than from a parameter, so _oDocLin must be set before
        /// calling.
        /// </summary>
        public override bool _ConsultarDatos(string tcEmpresa, string tcNumero, string tcLetra, int tnLinea, ref DataTable toVenser)
        {
            string tcSerie = string.Empty;
            //CONSULTAMOS LOS DATOS DEL ARTICULO DE VENTA
            string lcQuery = "SELECT EMPRESA, ALBARAN, LINEA, SERIE, LOTE, UBICA, NUMERO, MODELO, ARTICULO, FECHALOG " +
                "FROM " + db.DB.SQLDatabase("GESTION", "REGUSER") + " " +
                "WHERE EMPRESA = " + DB.SQLString(tcEmpresa) + " AND ALBARAN  = " + DB.SQLString(tcNumero) + " " +
                "AND ARTICULO   = " + DB.SQLString(_oDocLin._Articulo) + " " +
                "AND LINEA   = " + DB.SQLString(tnLinea);
            bool llRes = db.DB.SQLExec(lcQuery, ref toVenser);
            return llRes;
        }

        /// <summary>
        /// A null line returns false without querying. With tlFiltrarLineas false, every row for
        /// the article in the document is returned. A non-blank tcSerie narrows the result to that
        /// one serial.
        /// </summary>
        public bool _ConsultarDatos(IDocumentLinea toLinea, ref DataTable tdtDatos, bool tlFiltrarLineas = true, string tcSerie = "")
        {
            string lcQuery = string.Empty;
            bool llRes = false;

            if (toLinea == null)
                return llRes;

            lcQuery = "SELECT EMPRESA, ALBARAN, LINEA, SERIE, LOTE, UBICA, NUMERO, MODELO, ARTICULO, FECHALOG " +
                                       "FROM " + db.DB.SQLDatabase("GESTION", "REGUSER") + " " +
                                       "WHERE EMPRESA = " + DB.SQLString(toLinea._Empresa) + " AND ALBARAN  = " + DB.SQLString(toLinea._Numero) + " " +
                                       "AND ARTICULO   = " + DB.SQLString(toLinea._Articulo) + " ";
            if (tlFiltrarLineas)
            {
                lcQuery += "AND LINEA   = " + DB.SQLString(toLinea._LineaReal);
            }

            if (!string.IsNullOrWhiteSpace(tcSerie))
            {
                lcQuery += " AND SERIE   = " + DB.SQLString(tcSerie);
            }

            llRes = db.DB.SQLExec(lcQuery, ref tdtDatos);

            return llRes;
        }

        public string ObtenerQueryCompras_public(eOperacionesCompras teOperacion)
        {
            return ObtenerQueryCompras(teOperacion);
        }
        /// <summary>
        /// Builds the UPDATE on COMUNES COMPRAS for the current _Serie. Baja fills the sale fields:
        /// the document number as the sale document, the literal ALBAREGU as the customer, and the
        /// document date as both sale and write-off date. Alta clears those fields and also MODELO
        /// and DEVOLUCION. Any other operation yields an empty statement.
        /// </summary>
        protected internal override string ObtenerQueryCompras(eOperacionesCompras teOperacion)
        {
            string lcQuery = "";
            string empresa = "";
            string lcAlbVenta = "";
            string lcCliente = "";
            DateTime ldFechaAlbVenta;
            // The user tag joins the application user, the machine name and the OS user with '#'.
            // For example " admin " on "pc01" run by "op" gives "ADMIN#PC01#op", because the OS
            // user is trimmed but not upper-cased.
            string tcUsuario = Convert.ToString(global.EW_GLOBAL._GetVariable("wc_usuario")).Trim().ToUpper() + '#' +
                                     Environment.MachineName.Trim().ToUpper() + '#' +
                                     Environment.UserName.Trim();

            empresa = _oDocLin._Empresa;
            lcAlbVenta = _oDocLin._Numero;
            lcCliente = "ALBAREGU";
            ldFechaAlbVenta = _oDocLin._Fecha;
            decimal ldCoste = ((IDocStockLinea)_oDocLin)._Coste;

            switch (teOperacion)
            {
                // Bajas que solo se llaman en la cancelación de serie 
                case eOperacionesCompras.Baja:
                    // Baja is also requested by _Regularizacion_Serie and by
                    // _Cancelar_Regularizacion_negativa_Serie, not only on cancellation. Only this
                    // branch writes USUARIO.
                    lcQuery = "UPDATE " + DB.SQLDatabase("COMUNES", "COMPRAS") + "  SET " +
                        "USUARIO = " + DB.SQLString(tcUsuario) + ", TECNICO = '', " +
                        "ALB_DEPO    = '', " +
                        "FEC_DEPO = " + DB.SQLString(null) + "," +
                        "ALB_VENTA = " + DB.SQLString(lcAlbVenta) + "," +
                        "FEC_VENTA = " + DB.SQLString(ldFechaAlbVenta) + "," +
                        "CLIENTE = " + DB.SQLString(lcCliente) + "," +
                        "BAJA = " + DB.SQLString("S") + "," +
                        "FBAJA = " + DB.SQLString(ldFechaAlbVenta) + "," +
                        "CODEMP = " + DB.SQLString(empresa) + "," +
                        "VENTA = " + DB.SQLString(0) +
                        " WHERE SERIE = " + DB.SQLString(_Serie);
                    break;
                case eOperacionesCompras.Alta:
                    lcQuery = "UPDATE " + DB.SQLDatabase("COMUNES", "COMPRAS") + "  SET " +
                        "TECNICO = '', " +
                        "ALB_DEPO    = '', " +
                        "FEC_DEPO = " + DB.SQLString(null) + "," +
                        "ALB_VENTA = '', " +
                        "FEC_VENTA = " + DB.SQLString(null) + "," +
                        "CLIENTE = '', " +
                        "MODELO = '', " +
                        "BAJA = '', " +
                        "FBAJA = " + DB.SQLString(null) + "," +
                        "CODEMP = '', " +
                        "DEVOLUCION = '', " +
                        "VENTA = " + DB.SQLString(0) +
                        " WHERE SERIE = " + DB.SQLString(_Serie);
                    break;
            }
            // The statement passes through __ToConcatenableQuery because the callers append it to
            // the history and REGUSER statements in one script.
            return lcQuery.__ToConcatenableQuery();
        }

        /// <summary>
        /// Positions are kept in REGUSER for this serial type, so the shared helper for that table
        /// does the work.
        /// </summary>
        public override bool _ActualizarPosicionTabla(string tcNumero, IDocumentLinea toLinea=null)
        {
            return _ActualizarPosicionTabla_Reguser(tcNumero, toLinea);
        }

        #region "ILinVenDetOperable"
        /// <summary>
        /// NO RECOJE EN NINGUNA LLAMADA "VALORES YA SELECCIONADOS": LLISTA CONTINDRÀ TOTS ELS CODIS DE RANG PERMETES PER A LA LINEA.
        /// </summary>
        /// <param name="tlisSeriesValidas"></param>
        /// <returns></returns>
        public bool _ObtenerSeriesPermitidas(ref List<string> tlisSeriesValidas)
        {
            // False here tells the caller that no list is supplied, so tlisSeriesValidas is left
            // unchanged and every typed code goes to _ComprobarValor instead.
            return false; //PARA ESTA SERIE NO HACE FALTA PREDEFINIR LOS VALORES PERMITIDOS, OPTAMOS POR CASO POR CASO PARA VALIDAR. ESTO EVITA CONSULTARLAS TODAS A LA VEZ; AHORRANDO RECURSOS.
        }

        /// <summary>
        /// Checks run in order: the serial's article, then its purchase date against the document,
        /// then its availability. A null availability means the serial was not found. A normal line
        /// accepts only available serials (true), and a credit line (tlAbono) accepts only
        /// written-off ones (false).
        /// </summary>
        public bool _ComprobarValor(LinVenDetSeries toLineaSerie, string tcValor, bool tlAbono, IDocumentLinea toLinea, ref string tcMensaje)
        {
            SerieInfo loSerieInfo = new SerieInfo(tcValor);

            if (!loSerieInfo._ValidarArticulo(toLinea))
            {
                tcMensaje = string.Format("La serie introducida no pertenece al artículo de la línea." + Environment.NewLine + "Serie: {0}", tcValor);
                return false;
            }

            if (!loSerieInfo._ValidarFechaCompra(toLinea))
            {
                tcMensaje = "La serie introducida tiene una fecha de alta posterior al documento. " + Environment.NewLine + " Serie: " + tcValor;
                return false;
            }            

            bool? llDisponible = loSerieInfo._Disponible;

            if (llDisponible != null)
            {
                if (!tlAbono && llDisponible == true)
                {
                    return true;
                }
                else if (!tlAbono && llDisponible != true)
                {
                    tcMensaje = "La serie introducida esta dadá de baja.";
                    return false;
                }
                else if (tlAbono && llDisponible == false)
                {
                    return true;
                }
                else if (tlAbono && llDisponible != false)
                {
                    tcMensaje = "La serie introducida no está dada de baja.";
                    return false;
                }
            }
            else
            {
                tcMensaje = "La serie introducida no existe.";
                return false;
            }

            // The four non-null cases above each return, so this is only a fallback.
            return false;
        }
        #endregion

        /// <summary>
        /// The abono flag or the serial's own _EsUnAbono picks the negative cancellation. The
        /// temporary instance is disposed when the using block ends.
        /// </summary>
        public bool _Delete(string tcSerie, IDocumentLinea toLinea, bool tlAbono, object sender = null)
        {
            using (SerieDocStockRegulari loSerie = new SerieDocStockRegulari(tcSerie, toLinea))
            {
                if (tlAbono || loSerie._EsUnAbono() == true)
                {
                    return loSerie._Cancelar_Regularizacion_negativa_Serie();
                }
                else
                {
                    return loSerie._Cancelar_Regularizacion_Serie();
                }
            }
        }


        /// <summary>
        /// Defaults to filtering by the line's real number with no serial filter.
        /// </summary>
        public bool _ConsultarDatos(IDocumentLinea toLinea, ref DataTable tdtDatos)
        {
            return _ConsultarDatos(toLinea, ref tdtDatos, true);
        }

        /// <summary>
        /// A code added to an empty slot triggers the regularization that matches the serial's
        /// sign.
        /// </summary>
        public bool _Save_NullToValue(string tcSerie, IDocumentLinea toLinea, object sender = null)
        {
            using (SerieDocStockRegulari loSerie = new SerieDocStockRegulari(tcSerie, toLinea))
            {
                if (loSerie._EsUnAbono() == true)
                {
                    return loSerie._Regularizacion_negativa_Serie(toLinea);
                }
                else
                {
                    return loSerie._Regularizacion_Serie(toLinea);
                }
            }
        }

        /// <summary>
        /// The old serial is cancelled before the new one is regularized, and the direction comes
        /// from the new serial's _EsUnAbono. Because llRes is placed after the &amp;&amp;, the new
        /// serial is saved even if the cancellation failed. The result is true only if both
        /// succeed.
        /// </summary>
        public bool _Save_ValueToValue(ewCampo toSeries, IDocumentLinea toLinea, object sender = null)
        {
            using (SerieDocStockRegulari loSerieNueva = new SerieDocStockRegulari(toSeries._NewVal.ToString(), toLinea))
            {
                using (SerieDocStockRegulari loSerieOld = new SerieDocStockRegulari(toSeries._OldVal.ToString(), toLinea))
                {
                    bool llRes = false;
                    if (loSerieNueva._EsUnAbono() == true)
                    {
                        llRes = loSerieOld._Cancelar_Regularizacion_negativa_Serie();
                        llRes = loSerieNueva._Regularizacion_negativa_Serie(toLinea) && llRes;
                    }
                    else
                    {
                        llRes = loSerieOld._Cancelar_Regularizacion_Serie();
                        llRes = loSerieNueva._Regularizacion_Serie(toLinea) && llRes;
                    }

                    return llRes;
                }
            }
        }

        /// <summary>
        /// Clearing a slot cancels the regularization of the code that was there, choosing the
        /// negative variant when the serial reports a credit.
        /// </summary>
        public bool _Save_ValueToNull(string tcSerie, IDocumentLinea toLinea, object sender = null)
        {
            using (SerieDocStockRegulari loSerie = new SerieDocStockRegulari(tcSerie, toLinea))
            {
                if (loSerie._EsUnAbono() == true)
                {
                    return loSerie._Cancelar_Regularizacion_negativa_Serie();
                }
                else
                {
                    return loSerie._Cancelar_Regularizacion_Serie();
                }
            }
        }

        public bool _Show(object toPadre, IDocumentLinea toLinea)
        {
            return _Show(toPadre, false, toLinea);
        }

        /// <summary>
        /// Opens frmVentaSeries as a dialog over the given LinVenDet. toPadre must be a
        /// LinVenDet&lt;LinVenDetSeries&gt;, or the cast throws. The result is true whatever the
        /// user does in the form.
        /// </summary>
        public bool _Show(object toPadre, bool tlReadOnly, IDocumentLinea toLinea)
        {
            frmVentaSeries loForm = new frmVentaSeries();
            loForm._ReadOnly = tlReadOnly;            
            loForm._LinVenDetSeries = (LinVenDet<LinVenDetSeries>)toPadre;
            loForm._ShowDialog();
            return true;
        }

        /// <summary>
        /// Sets _Serie on this instance before updating the position, so later queries built by
        /// this instance use the new code.
        /// </summary>
        public bool _ActualizarPosicionTabla(string tcSerie, string tcNumero, IDocumentLinea toLinea)
        {
            _Serie = tcSerie;
            return _ActualizarPosicionTabla_Reguser(tcNumero, toLinea);
        }
    }
}
