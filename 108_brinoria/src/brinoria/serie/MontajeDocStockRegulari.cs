/*
 * Tracks serial numbers on stock-regularisation lines: each serial on a line is recorded in the
 * REGUSER table, and its COMPRAS and MODELO rows are updated in step. The stock-line hooks (_Show,
 * _Delete, _Obtener_Detalle) load the line's serial detail through
 * LinVenDet<LinVenDetSeriesMontajes>. The serial-editing hooks (_Save_*, _Delete with a serial)
 * create a short-lived instance per serial and choose the positive or negative path from
 * _EsUnAbono. Each register or cancel method joins the COMPRAS, HISSERIE, REGUSER and MODELO
 * statements in that order and runs them in one DB.SQLExec call. The instance state they share is
 * the current line (_oDocLin) and the serial (_Serie/_Codigo), both supplied by the base class.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

using brinoria.ewbase;
using brinoria.db;
using brinoria.docventatpv;
using brinoria.articulo;
using brinoria.interficies;

namespace brinoria.serie
{

    /// <summary>
    /// Serial handling for regularisation documents, built on the Montaje base; it serves both the
    /// stock-line interface and the serial-detail interface.
    /// </summary>
    public class MontajeDocStockRegulari : Montaje, IStockExt, ILinVenDetOperable
    {        
        #region Constructors
        public MontajeDocStockRegulari() : base()
        {			
        }

        public MontajeDocStockRegulari(string tcSerie, 
                            IDocumentLinea toDocVentaLin = null) : base(tcSerie, toDocVentaLin)
        {
        }
        #endregion

        #region IStockExt Members
        /// <summary>
        /// Removes every serial loaded for the line by delegating to _Eliminar_Series_Regulari; the
        /// result is that of LinVenDet._Delete.
        /// </summary>
        public bool _Delete(IDocStockLinea toLinea)
        {
            return _Eliminar_Series_Regulari(toLinea);
        }

        public bool _Show(IDocStockLinea toLinea, eCampoDocumentLinea teCampo, object toValue, ref string tcMensajeError)
        {
            bool llResult = false;

            // Only the Unidades case can return true; Coste and any other field return false.
            switch (teCampo)
            {
                case eCampoDocumentLinea.Unidades:
                    // Loads the line's current serial detail before the dialog opens, so the user
                    // edits what is already stored.
                    LinVenDet<LinVenDetSeriesMontajes> loSerie = new LinVenDet<LinVenDetSeriesMontajes>();

                    loSerie._Lineas = toLinea;
                    loSerie._Load();

                    loSerie._Show();

                    // Sign of the line is kept: each non-empty code counts as one unit, negated
                    // when the line already had negative units. Example: a line at -3 units whose
                    // dialog ends with 2 filled codes gives ldUnidades = -2.
                    Int32 decimalNegativo = 1;

                    if (toLinea._Unidades < 0)
                    {
                        decimalNegativo = -1;
                    }

                    // Blank or null codes left in the grid are not counted.
                    Decimal ldUnidades = decimalNegativo * loSerie._lisCodigos.Count(loCodigo => !string.IsNullOrEmpty(loCodigo._Codigo));

                    // The line is only written when the serial count differs from its units, so an
                    // unchanged dialog causes no update.
                    if (toLinea._Unidades != ldUnidades)
                    {
                        Dictionary<string, Object> camposUpdate = new Dictionary<string, Object>();

                        ewCampo nUnidades = new ewCampo();
                        // Old and new values are both set to the new count before the update goes
                        // through _UpdateSilent.
                        nUnidades._OldVal = nUnidades._NewVal = ldUnidades;
                        camposUpdate.Add("_nUnidades", nUnidades);
                        toLinea._UpdateSilent(camposUpdate);
                    }

                    // Whatever error text the base class holds is passed back to the caller even
                    // though the result is true.
                    tcMensajeError = _Error_Message;
                    llResult = true;
                    break;

                case eCampoDocumentLinea.Coste:
                    // Loads the serial detail for the line without showing it; the method then
                    // returns false for Coste.
                    LinVenDet<LinVenDetSeriesMontajes> loSerieCoste = new LinVenDet<LinVenDetSeriesMontajes>();
                    loSerieCoste._Lineas = toLinea;
                    loSerieCoste._Load();
                    break;

                default:
                    break;
            }

            return llResult;
        }

        /// <summary>
        /// Accepts every update unconditionally; serial changes are handled by the _Save_* methods
        /// instead.
        /// </summary>
        public bool _Update(IDocStockLinea toLinea)
        {
            return true;
        }

        /// <summary>
        /// Never blocks deletion of a line.
        /// </summary>
        public bool _Se_Puede_Borrar(IDocStockLinea toLinea)
        {
            return true;
        }

        /// <summary>
        /// Gives one row per serial stored in REGUSER for the line, each with UNIDADES of -1 or 1
        /// following the line's sign and PESO 0. Example: a line of -2 units with two serials
        /// returns two rows of -1.
        /// </summary>
        public bool _Obtener_Detalle(IDocStockLinea toLinea, ref DataTable tdtResultados)
        {
            string lcSQL = String.Empty;

            // Obtenemos el total del seri
            lcSQL = "SELECT SERIE AS CODIGO, " + (toLinea._Unidades < 0 ? "-1" : "1") + " AS UNIDADES, 0 AS PESO" +
                        " FROM " + brinoria.db.DB.SQLDatabase("GESTION", "REGUSER") +
                        " WHERE EMPRESA = " + brinoria.db.DB.SQLString(toLinea._Empresa) +
                        " AND ALBARAN  = " + brinoria.db.DB.SQLString(toLinea._Numero) +
                        " AND ARTICULO = " + brinoria.db.DB.SQLString(toLinea._Articulo) +
                        " AND LINEA    = " + brinoria.db.DB.SQLString(toLinea._LineaReal);
            return brinoria.db.DB.SQLExec(lcSQL, ref tdtResultados);
        }

        /// <summary>
        /// Only a change of article is checked; any other field, or the same article value, is
        /// allowed.
        /// </summary>
        public bool _Operacion_Permitida(IDocStockLinea toLinea, eCampoDocumentLinea teCampo, object toValue, ref string tcMensajeRespuesta)
        {
            switch (teCampo)
            {

                case eCampoDocumentLinea.Articulo:
                    // string.Compare is case-sensitive here, so a value differing only in letter
                    // case is also refused.
                    if ((string.Compare(toLinea._Articulo, (String)toValue) != 0))
                    {
                        tcMensajeRespuesta = "No se permite modificar el articulo, trabaja con series. " + Environment.NewLine +
                                             "Pruebe a borrar el articulo e introducir uno de nuevo.";
                        return false;
                    }
                    break;

                default: break;
            }

            return true;
        }


        /// <summary>
        /// Loads the detail lines for the stock line and deletes them in one call, returning that
        /// call's result.
        /// </summary>
        private bool _Eliminar_Series_Regulari(IDocStockLinea toLinea)
        {
            LinVenDet<LinVenDetSeriesMontajes> loSeries = new LinVenDet<LinVenDetSeriesMontajes>();

            loSeries._Lineas = toLinea;
            loSeries._Load();

            return loSeries._Delete();
        }

        /// <summary>
        /// Registers a positive regularisation for the serial: withdraws it from COMPRAS, writes
        /// the history movement, inserts the REGUSER row and withdraws the MODELO.
        /// </summary>
        public bool _Regularizacion_Serie(IDocumentLinea toLinea = null)
        {
            string lcSQL = "";
            Boolean llResultado = true;
            // A line passed in replaces the stored one, so later query builders use it.
            if (toLinea != null)
            {
                _oDocLin = toLinea;
            }

            // -- Si no hay línea o la serie no está informada no hay nada que hacer
            if ((_oDocLin == null) || string.IsNullOrWhiteSpace(_Codigo))
            {
                // The query text is still built, but because && short-circuits, DB.SQLExec is
                // skipped and false is returned.
                llResultado = false;
            }

            // All four statements go into one string, so a single DB.SQLExec runs them together.
            lcSQL += this.ObtenerQueryCompras(eOperacionesCompras.Baja);
            lcSQL += this.ObtenerQueryHisserie(eOperacionesHisserie.Stock_Crear_Regularizacion);
            lcSQL += ObtenerQueryReguser(eOperacionesReguser.Insertar);
            lcSQL += this.ObtenerQueryModelos(eOperacionesModelos.Baja);

            llResultado = llResultado && DB.SQLExec(lcSQL);

            return llResultado;
        }

        /// <summary>
        /// Mirror of _Regularizacion_Serie for negative lines: the serial is put back into COMPRAS
        /// and MODELO instead of being withdrawn, with its own history movement type.
        /// </summary>
        public bool _Regularizacion_negativa_Serie(IDocumentLinea toLinea = null)
        {
            string lcSQL = "";
            Boolean llResultado = true;
            if (toLinea != null)
            {
                _oDocLin = toLinea;
            }

            // -- Si no hay línea o la serie no está informada no hay nada que hacer
            if ((_oDocLin == null) || string.IsNullOrWhiteSpace(_Codigo))
            {
                llResultado = false;
            }

            lcSQL += this.ObtenerQueryCompras(eOperacionesCompras.Alta);
            lcSQL += this.ObtenerQueryHisserie(eOperacionesHisserie.Stock_Crear_Regularizacion_Negativa);
            lcSQL += ObtenerQueryReguser(eOperacionesReguser.Insertar);
            lcSQL += this.ObtenerQueryModelos(eOperacionesModelos.Alta);

            llResultado = llResultado && DB.SQLExec(lcSQL);

            return llResultado;
        }

        /// <summary>
        /// Undoes a positive regularisation: history cancel movement, REGUSER row removed, MODELO
        /// restored.
        /// </summary>
        public bool _Cancelar_Regularizacion_Serie(IDocumentLinea toLinea = null)
        {
            string lcSQL = "";
            Boolean llResultado = true;
            if (toLinea != null)
            {
                _oDocLin = toLinea;
            }

            // -- Si no hay línea o la serie no está informada no hay nada que hacer
            if ((_oDocLin == null) || string.IsNullOrWhiteSpace(_Codigo))
            {
                llResultado = false;
            }

            // -- Solo damos de alta en compras si el último movimiento HisSerie es de tipo baja
            if (this._UltimoMovimiento(this._oDocLin, "B"))
            {
                lcSQL += this.ObtenerQueryCompras(eOperacionesCompras.Alta);
            }
            lcSQL += ObtenerQueryHisserie(eOperacionesHisserie.Stock_Cancelar_Regularizacion);
            lcSQL += ObtenerQueryReguser(eOperacionesReguser.Borrar);
            lcSQL += this.ObtenerQueryModelos(eOperacionesModelos.Alta);

            llResultado = llResultado && DB.SQLExec(lcSQL);

            return llResultado;
        }

        /// <summary>
        /// Undoes a negative regularisation; COMPRAS is withdrawn only when the latest HISSERIE
        /// movement is "A", and MODELO is withdrawn.
        /// </summary>
        public bool _Cancelar_Regularizacion_negativa_Serie(IDocumentLinea toLinea = null)
        {
            string lcSQL = "";
            Boolean llResultado = true;
            if (toLinea != null)
            {
                _oDocLin = toLinea;
            }

            // -- Si no hay línea o la serie no está informada no hay nada que hacer
            if ((_oDocLin == null) || string.IsNullOrWhiteSpace(_Codigo))
            {
                llResultado = false;
            }

            // -- Solo damos de baja en compras si el último movimiento HisSerie es de tipo alta
            if (this._UltimoMovimiento(this._oDocLin, "A"))
            {
                lcSQL += this.ObtenerQueryCompras(eOperacionesCompras.Baja);
            }
            lcSQL += ObtenerQueryHisserie(eOperacionesHisserie.Stock_Cancelar_Regularizacion_Negativa);
            lcSQL += ObtenerQueryReguser(eOperacionesReguser.Borrar);
            lcSQL += this.ObtenerQueryModelos(eOperacionesModelos.Baja);

            llResultado = llResultado && DB.SQLExec(lcSQL);

            return llResultado;
        }

        /// <summary>
        /// Reads REGUSER rows for a company, document and line number; the article filter comes
        /// from this instance's _Articulo, not from a parameter.
        /// </summary>
        public override bool _ConsultarDatos(string tcEmpresa, string tcNumero, string tcLetra, int tnLinea, ref DataTable toVenser)
        {
            string lcSQL = string.Empty;
            lcSQL = "SELECT EMPRESA, ALBARAN, LINEA, SERIE, LOTE, UBICA, NUMERO, MODELO, ARTICULO, FECHALOG" +
                    " FROM " + brinoria.db.DB.SQLDatabase("GESTION", "REGUSER") +
                    " WHERE EMPRESA = " + brinoria.db.DB.SQLString(tcEmpresa) +
                    " AND ALBARAN  = " + brinoria.db.DB.SQLString(tcNumero) +
                " AND ARTICULO   = " + brinoria.db.DB.SQLString(this._Articulo) +
                    " AND LINEA   = " + brinoria.db.DB.SQLString(tnLinea);
            return brinoria.db.DB.SQLExec(lcSQL, ref toVenser);
        }

        /// <summary>
        /// Función para consultar los registros de las transacciones generadas en reguser
        /// </summary>
        /// <param name="toLinea">Line de stock (EW_DV0 en Entrada de Regularizaciones).</param>
        /// <param name="tdtDatos">DataTable result.</param>
        /// <param name="tlFiltrarLineas">Filtrar por la línea.</param>
        /// <param name="tcSerie">Serie a filtrar.</param>        
        public bool _ConsultarDatos(IDocumentLinea toLinea, ref DataTable tdtDatos, bool tlFiltrarLineas = true, string tcSerie = "")
        {
            string lcSQL = string.Empty;
            bool llResultado = false;

            // A null line returns false and leaves tdtDatos untouched.
            if (toLinea == null) { return llResultado; }

            lcSQL =
                "SELECT EMPRESA, ALBARAN, LINEA, SERIE, LOTE, UBICA, NUMERO, MODELO, ARTICULO, FECHALOG" +
                " FROM " + brinoria.db.DB.SQLDatabase("GESTION", "REGUSER") +
                " WHERE EMPRESA = " + brinoria.db.DB.SQLString(toLinea._Empresa) +
                " AND ALBARAN  = " + brinoria.db.DB.SQLString(toLinea._Numero) +
                " AND ARTICULO   = " + brinoria.db.DB.SQLString(toLinea._Articulo);

            // With tlFiltrarLineas false, rows for every line of the document with this article
            // are returned.
            if (tlFiltrarLineas)
            {
                lcSQL += " AND LINEA   = " + brinoria.db.DB.SQLString(toLinea._LineaReal);
            }
            // A blank or whitespace tcSerie adds no serial filter.
            if (!string.IsNullOrWhiteSpace(tcSerie))
            {
                lcSQL += " AND SERIE   = " + brinoria.db.DB.SQLString(tcSerie);
            }

            llResultado = brinoria.db.DB.SQLExec(lcSQL, ref tdtDatos);

            return llResultado;
        }

        /// <summary>
        /// Builds the COMPRAS UPDATE for the serial. Baja records the serial as sold to the fixed
        /// client "ALBAREGU" with the line's number, company and date, and marks it withdrawn; Alta
        /// blanks those fields and clears MODELO and DEVOLUCION.
        /// </summary>
        protected internal override string ObtenerQueryCompras(eOperacionesCompras teOperacion)
        {
            string lcStr = "";
            string lcEmpresa = "";
            string lcNumero = "";
            string lcCliente = "";
            DateTime ldFecha;
            // Operator tag combines application user, machine name and OS user joined by "#"; it
            // is written to USUARIO only in the Baja statement.
            string lcOperario = Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_usuario")).Trim().ToUpper() + "#" + System.Environment.MachineName.Trim().ToUpper() + "#" + System.Environment.UserName.Trim();
            
            // Values are read from _oDocLin, which must already be set; the register and cancel
            // methods set it first.
            lcEmpresa = _oDocLin._Empresa;
            lcNumero = _oDocLin._Numero;
            lcCliente = "ALBAREGU";
            ldFecha = _oDocLin._Fecha;
            Decimal? ldDevolucion = ((IDocStockLinea)this._oDocLin)._Coste;

            switch (teOperacion)
            {
                case eOperacionesCompras.Baja:
                    {
                        lcStr = "UPDATE " + DB.SQLDatabase("COMUNES", "COMPRAS") +
                        "  SET USUARIO = " + DB.SQLString(lcOperario) +
                        ", TECNICO = '', ALB_DEPO    = '', FEC_DEPO = " + DB.SQLString(null) +
                        ",ALB_VENTA = " + DB.SQLString(lcNumero) +
                        ",FEC_VENTA = " + DB.SQLString(ldFecha) +
                        ",CLIENTE = " + DB.SQLString(lcCliente) +
                        ",BAJA = " + DB.SQLString("S") +
                        ",FBAJA = " + DB.SQLString(ldFecha) +
                        ",CODEMP = " + DB.SQLString(lcEmpresa) +
                        ",VENTA = " + DB.SQLString(0) +
                        " WHERE SERIE = " + DB.SQLString(_Serie);
                        break;
                    }
                case eOperacionesCompras.Alta:
                    {
                        lcStr = "UPDATE " + DB.SQLDatabase("COMUNES", "COMPRAS") +
                        "  SET TECNICO = '', ALB_DEPO    = '', FEC_DEPO = " + DB.SQLString(null) +
                        ",ALB_VENTA = '', FEC_VENTA = " + DB.SQLString(null) +
                        ",CLIENTE = '', MODELO = '', BAJA = '', FBAJA = " + DB.SQLString(null) +
                        ",CODEMP = '', DEVOLUCION = '', VENTA = " + DB.SQLString(0) +
                        " WHERE SERIE = " + DB.SQLString(_Serie);
                        break;
                    }
            }

            // Output goes through __ToConcatenableQuery before callers append it to the other
            // statements.
            return lcStr.__ToConcatenableQuery();
        }

        /// <summary>
        /// Builds the MODELO UPDATE keyed by CODIGO = _Serie. Baja assigns it to "ALBAREGU" with
        /// ACCESO 'N' and the line's company in CODEMP; Alta clears client and company and sets
        /// ACCESO 'S'. Both clear the deposit and sale fields. Any other operation value yields an
        /// empty statement.
        /// </summary>
        protected internal string ObtenerQueryModelos(eOperacionesModelos teOperacion)
        {
            string lcStr = "";
            string lcCliente = "";
            string lcOperario = Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_usuario")).Trim().ToUpper() + "#" +
                Environment.MachineName.Trim().ToUpper() + "#" + Environment.UserName.Trim();

            // lcCliente holds the line's company, which fills CODEMP in the Baja case.
            lcCliente = _oDocLin._Empresa;

            switch (teOperacion)
            {
                case eOperacionesModelos.Baja:
                    {
                        lcStr += "UPDATE " + DB.SQLDatabase("COMUNES", "MODELO") +
                        "  SET CLIENTE = " + DB.SQLString("ALBAREGU") +
                        ", ACCESO = 'N'" +
                        ", CODEMP = " + DB.SQLString(lcCliente) +
                        ", NUM_DEPO = '', FEC_DEPO = " + DB.SQLString(null) +
                        ",NUM_VENT = '', FEC_VENT = " + DB.SQLString(null) +
                        " WHERE CODIGO = " + DB.SQLString(this._Serie);
                        break;
                    }
                case eOperacionesModelos.Alta:
                    {
                        lcStr += "UPDATE " + DB.SQLDatabase("COMUNES", "MODELO") +
                        "  SET CLIENTE = ''" +
                        ", ACCESO = 'S', CODEMP = ''" +
                        ", NUM_DEPO = '', FEC_DEPO = " + DB.SQLString(null) +
                        ",NUM_VENT = '', FEC_VENT = " + DB.SQLString(null) +
                        " WHERE CODIGO = " + DB.SQLString(this._Serie);
                        break;
                    }
            }

            return lcStr.__ToConcatenableQuery();
        }

        // Función que cambia la posición de la tabla reguser
        public override bool _ActualizarPosicionTabla(string tcNumero, IDocumentLinea toLinea = null)
        {
            return _ActualizarPosicionTabla_Reguser(tcNumero, toLinea);
        }

        #endregion

        #region IStockDocSerie Members

        /// <summary>
        /// Offers no list of valid serials: returns false and leaves tlisSeriesValidas as passed.
        /// </summary>
        public bool _ObtenerSeriesPermitidas(ref System.Collections.Generic.List<string> tlisSeriesValidas)
        {
            return false;
        }

        /// <summary>
        /// Validates a typed serial. It must belong to the line's article. For a normal line it
        /// must be available, and for a credit line (tlAbono) it must already be withdrawn. A null
        /// availability means the serial was not found.
        /// </summary>
        public bool _ComprobarValor(LinVenDetSeries toLineaSerie, string tcValor, bool tlAbono, IDocumentLinea toLinea, ref string tcMensaje)
        {
            bool? llDisponible = null;
            MontajeInfo loInfo = new MontajeInfo(tcValor);
            if (!loInfo._ValidarArticulo(toLinea))
            {
                tcMensaje = "La serie introducida no pertenece al artículo de la línea." + System.Environment.NewLine +
                    string.Format("Serie: {0}", tcValor);
                return false;
            }
            llDisponible = loInfo._Disponible;

            // Outcomes: null gives "no existe"; normal line with available true passes, false
            // gives "dada de baja"; credit line with available false passes, true gives "no está
            // dada de baja".
            if (llDisponible != null)
            {
                if (tlAbono == false)
                {
                    if ((bool)llDisponible == true)
                    {
                        return true;
                    }
                    else
                    {
                        tcMensaje = "La serie introducida está dada de baja.";
                        return false;
                    }
                }
                else
                {
                    if ((bool)llDisponible == false)
                    {
                        return true;
                    }
                    else
                    {
                        tcMensaje = "La serie introducida no está dada de baja.";
                        return false;
                    }
                }
            }
            else
            {
                tcMensaje = "La serie introducida no existe.";
                return false;
            }
        }

        /// <summary>
        /// Cancels one serial through a temporary instance disposed by the using block. The
        /// negative cancel is chosen when the caller flags a credit or the instance reports
        /// _EsUnAbono.
        /// </summary>
        public bool _Delete(string tcSerie, IDocumentLinea toLinea, bool tlAbono, object sender = null)
        {
            using (MontajeDocStockRegulari loSerie = new MontajeDocStockRegulari(tcSerie, toLinea))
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
        /// Filters by the line and by no serial, matching the fuller overload with tlFiltrarLineas
        /// true.
        /// </summary>
        public bool _ConsultarDatos(IDocumentLinea toLinea, ref DataTable tdtDatos)
        {
            return this._ConsultarDatos(toLinea, ref tdtDatos, true, "");
        }

        /// <summary>
        /// A serial newly entered on a line is registered, negatively when the line is a credit.
        /// </summary>
        public bool _Save_NullToValue(string tcSerie, IDocumentLinea toLinea, object sender = null)
        {
            using (MontajeDocStockRegulari loSerie = new MontajeDocStockRegulari(tcSerie, toLinea))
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
        /// Replaces one serial with another: the old serial's regularisation is cancelled, then the
        /// new one is registered.
        /// </summary>
        public bool _Save_ValueToValue(ewCampo toSeries, IDocumentLinea toLinea, object sender = null)
        {
            using (MontajeDocStockRegulari loSeries = new MontajeDocStockRegulari(toSeries._NewVal.ToString(), toLinea))
            {
                using (MontajeDocStockRegulari loSeriesOld = new MontajeDocStockRegulari(toSeries._OldVal.ToString(), toLinea))
                {
                    Boolean llResultado = false;

                    // Whether the line is a credit is taken from the new-serial instance; the old
                    // one is cancelled along the same path.
                    if (loSeries._EsUnAbono() == true)
                    {
                        llResultado = loSeriesOld._Cancelar_Regularizacion_negativa_Serie();
                        // The register call sits left of &&, so it runs even when the cancel
                        // failed; the result is true only if both succeeded.
                        llResultado = loSeries._Regularizacion_negativa_Serie(toLinea) && llResultado;
                    }
                    else
                    {
                        llResultado = loSeriesOld._Cancelar_Regularizacion_Serie();
                        llResultado = loSeries._Regularizacion_Serie(toLinea) && llResultado;
                    }

                    return llResultado;
                }
            }
        }

        /// <summary>
        /// A serial cleared from a line has its regularisation cancelled, negatively when the line
        /// is a credit.
        /// </summary>
        public bool _Save_ValueToNull(string tcSerie, IDocumentLinea toLinea, object sender = null)
        {
            using (MontajeDocStockRegulari loSerie = new MontajeDocStockRegulari(tcSerie, toLinea))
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


        /// <summary>
        /// toPadre must be a LinVenDet&lt;LinVenDetSeriesMontajes&gt;, otherwise the cast throws;
        /// the dialog is modal and the method always returns true.
        /// </summary>
        public bool _Show(object toPadre, IDocumentLinea toLinea)
        {
            brinoria.serie.Forms.frmVentaSeriesMontajes loVentaSeriesForm = new brinoria.serie.Forms.frmVentaSeriesMontajes();
            loVentaSeriesForm._LinVenDetSeries = (LinVenDet<LinVenDetSeriesMontajes>)toPadre;
            loVentaSeriesForm._ShowDialog();

            return true;
        }

        /// <summary>
        /// Same dialog as the other _Show overload, with editing disabled when tlReadOnly is true.
        /// </summary>
        public bool _Show(object toPadre, bool tlReadOnly, IDocumentLinea toLinea)
        {
            brinoria.serie.Forms.frmVentaSeriesMontajes loVentaCodigosForm = new brinoria.serie.Forms.frmVentaSeriesMontajes();
            loVentaCodigosForm._ReadOnly = tlReadOnly;
            loVentaCodigosForm._LinVenDetSeries = (LinVenDet<LinVenDetSeriesMontajes>)toPadre;
            loVentaCodigosForm._ShowDialog();

            return true;
        }

        // Función para actualizar la posición de la tabla reguser... 
        // solo se utiliza en el documento de reguser
        public bool _ActualizarPosicionTabla(string tcSerie, string tcNumero, IDocumentLinea toLinea)
        {
            // Sets the serial before delegating, so the base routine acts on tcSerie rather than
            // the instance's earlier serial.
            this._Serie = tcSerie;

            return _ActualizarPosicionTabla_Reguser(tcNumero, toLinea);
        }

        #endregion
    }
}
