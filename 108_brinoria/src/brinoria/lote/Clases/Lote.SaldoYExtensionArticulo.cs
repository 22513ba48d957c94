/*
 * Keeps a running stock balance in units and weight over a table of lot movements, and checks
 * whether a scanned or typed code names a lot for a document line.
 * _Cuenta_Corriente_Lotes_Calcular_Saldo walks _oDataTable in its stored order, writes running
 * totals into each row, and then replaces the table with a copy in reverse order. Candidate codes
 * enter through _Validar_Candidato_Extension or its JSON variant and reach
 * Validar_Candidato_Extension. That method tries _Codigo_Barras_Lotes first and then
 * _Codigo_Lote_Directo, and both fill the instance fields _Articulo, _Lote, _Unidades, _Peso and
 * _Caducidad. The result is built from those fields, and the lot is assigned to the line only when
 * _Puedo_Asignar_Articulos_Lote accepts the stock.
 */
using System;
using System.Data;
using brinoria.articulo;
using brinoria.db;
using brinoria.docsven;
using brinoria.docscompra;
using static brinoria.docscompra.DocsCompra;
using brinoria.docventatpv;
using brinoria.ewbase;
using brinoria.@global;
using brinoria.interficies;

namespace brinoria.lote.Clases
{
    public partial class Lote : ewMante, IOperacionesExtendidas, IArticulosExtendidos
    {

        /// <summary>
        /// The balances carry over from one row to the next, so the rows must already be in time
        /// order. Every row gets total and totalpeso, and the table is then reversed so the newest
        /// movement comes first.
        /// </summary>
        private void _Cuenta_Corriente_Lotes_Calcular_Saldo()
        {
            // _nReg and _nRegPeso hold the running balance. _nRec and _nRecPeso hold the balance
            // just before a regularization row, so the difference from it can be written back into
            // that row.
            decimal _nReg, _nRec, _nRegPeso, _nRecPeso;
            _nReg = 0; _nRec = 0; _nRegPeso = 0; _nRecPeso = 0;
            string _cTipoAnt = String.Empty; string _cTipo = String.Empty;
            // Holds the date of the previous row only when that row was an R. After any other type
            // it is reset to _dDataIni, so same-day R rows are grouped only when they come one
            // after another.
            DateTime _dFechaAnterior = _dDataIni;

            if (_oDataTable == null) return;

            foreach (DataRow Reader in _oDataTable.Rows)
            {
                _cTipo = Convert.ToString(Reader["tipo"]).Trim();
                switch (_cTipo)
                {
                    // A run of SI rows adds up into one starting balance. An SI row that follows
                    // any other type starts the balance over. Example: SI +10, SI +5 gives 15,
                    // then AC +2 gives 17, then SI +3 gives 3.
                    case "SI":
                        if (_cTipoAnt == "SI")
                        {
                            _nReg += Convert.ToDecimal(Reader["unient"]) - Convert.ToDecimal(Reader["unisal"]);
                            _nRegPeso += Convert.ToDecimal(Reader["pesoent"]) - Convert.ToDecimal(Reader["pesosal"]);
                        }
                        else
                        {
                            _nReg = Convert.ToDecimal(Reader["unient"]) - Convert.ToDecimal(Reader["unisal"]);
                            _nRegPeso = Convert.ToDecimal(Reader["pesoent"]) - Convert.ToDecimal(Reader["pesosal"]);
                        }
                        break;
                    case "R":
                        // The balance before the count is saved, so the row can be rewritten below
                        // as a difference.
                        _nRec = _nReg;
                        _nRecPeso = _nRegPeso;

                        // R rows in a row with the same date add up into one count. Otherwise the
                        // count replaces the balance. Example: balance 20, R counts 8 so the
                        // balance becomes 8, then a same-day R counts 5 so the balance becomes 13.
                        if (_cTipoAnt == "R" && _dFechaAnterior == Convert.ToDateTime(Reader["fecha"]))
                        {
                            _nReg += Convert.ToDecimal(Reader["unient"]) - Convert.ToDecimal(Reader["unisal"]);
                            _nRegPeso += Convert.ToDecimal(Reader["pesoent"]) - Convert.ToDecimal(Reader["pesosal"]);
                        }
                        else
                        {
                            _nReg = Convert.ToDecimal(Reader["unient"]) - Convert.ToDecimal(Reader["unisal"]);
                            _nRegPeso = Convert.ToDecimal(Reader["pesoent"]) - Convert.ToDecimal(Reader["pesosal"]);
                        }

                        // The row's own in and out columns are rewritten as the change the count
                        // caused. With a prior balance of 20 and a count of 8, unient becomes 0
                        // and unisal becomes 12. When the count equals the prior balance, both
                        // become 0.
                        if (_nReg > _nRec)
                        {
                            Reader["unient"] = _nReg - _nRec;
                            Reader["unisal"] = 0;
                        }
                        else
                        {
                            Reader["unient"] = 0;
                            Reader["unisal"] = _nRec - _nReg;
                        }

                        if (_nRegPeso > _nRecPeso)
                        {
                            Reader["pesoent"] = _nRegPeso - _nRecPeso;
                            Reader["pesosal"] = 0;
                        }
                        else
                        {
                            Reader["pesoent"] = 0;
                            Reader["pesosal"] = _nRecPeso - _nRegPeso;
                        }

                        _dFechaAnterior = Convert.ToDateTime(Reader["fecha"]);

                        break;
                    // These entry-type rows add in minus out to the balance.
                    case "AC":
                    case "ET":
                    case "PC":
                    case "DT":
                        _nReg += Convert.ToDecimal(Reader["unient"]) - Convert.ToDecimal(Reader["unisal"]);
                        _nRegPeso += Convert.ToDecimal(Reader["pesoent"]) - Convert.ToDecimal(Reader["pesosal"]);
                        break;
                    // Subtracting out minus in is the same change as adding in minus out, seen
                    // from the outgoing side.
                    case "AV":
                    case "AR":
                    case "AT":
                    case "PD":
                    case "CT":
                        _nReg -= Convert.ToDecimal(Reader["unisal"]) - Convert.ToDecimal(Reader["unient"]);
                        _nRegPeso -= Convert.ToDecimal(Reader["pesosal"]) - Convert.ToDecimal(Reader["pesoent"]);
                        break;
                    // Rows dated before _dDataIni leave the balance as it is, but they still get
                    // the current total below.
                    case "DV":
                        if (Convert.ToDateTime(Reader["fecha"]) >= _dDataIni)
                        {
                            _nReg -= Convert.ToDecimal(Reader["unisal"]) - Convert.ToDecimal(Reader["unient"]);
                            _nRegPeso -= Convert.ToDecimal(Reader["pesosal"]) - Convert.ToDecimal(Reader["pesoent"]);
                        }
                        break;
                    // Same date rule as DV, added from the incoming side.
                    case "DC":
                        if (Convert.ToDateTime(Reader["fecha"]) >= _dDataIni)
                        {
                            _nReg += Convert.ToDecimal(Reader["unient"]) - Convert.ToDecimal(Reader["unisal"]);
                            _nRegPeso += Convert.ToDecimal(Reader["pesoent"]) - Convert.ToDecimal(Reader["pesosal"]);
                        }
                        break;
                }

                // Every row gets the running totals, including rows whose type matches no case,
                // which leave the balance unchanged.
                Reader["total"] = _nReg;
                Reader["totalpeso"] = _nRegPeso;
                _cTipoAnt = _cTipo;

                if (_cTipo != "R")
                    _dFechaAnterior = _dDataIni;

                // When _Torbetro is set, AV and DV rows get their proveedor value replaced with
                // the CLIENTEERP value looked up by CODIGO in CLIENTES.
                if (_Torbetro)
                    if (_cTipo == "AV" || _cTipo == "DV")
                        Reader["proveedor"] = DB.SQLValor("CLIENTES", "CODIGO", Convert.ToString(Reader["proveedor"]), "CLIENTEERP", "GESTION");
            }

            // Clone copies only the columns. Importing from the last row to the first reverses the
            // order after the totals have been worked out front to back.
            DataTable _DataTableInvertida = _oDataTable.Clone();
            for (int i = _oDataTable.Rows.Count - 1; i >= 0; i--)
            {
                _DataTableInvertida.ImportRow(_oDataTable.Rows[i]);
            }

            _oDataTable = _DataTableInvertida;
        }

        /// <summary>
        /// The base version accepts every line. A subclass can override it to refuse the deletion
        /// of a stock line.
        /// </summary>
        public virtual Boolean _Se_Puede_Borrar(IDocStockLinea toLinea)
        {
            return true;
        }

        /// <summary>
        /// The warehouse comes from toValue when it is not blank, and otherwise from the global
        /// variable wc_almacen. The dialog is opened modally with the article code and warehouse,
        /// and the method returns true afterwards.
        /// </summary>
        public bool _Show_Info(IArticulo toArticulo, object toValue)
        {
            gardenix.trazabilidad.Visual.Forms.frmLotesArticulo _oForm = new
           gardenix.trazabilidad.Visual.Forms.frmLotesArticulo();


            string _cAlmacen = "";
            if (toValue != null)
                _cAlmacen =  Convert.ToString(toValue);
            if (string.IsNullOrWhiteSpace(_cAlmacen))
            {
                _cAlmacen = Convert.ToString(EW_GLOBAL._GetVariable("wc_almacen"));
            }
            var _oParam = new object[] { toArticulo._Codigo, _cAlmacen };
            _oForm._Init(_oParam);
            _oForm._ShowDialog();
            return true;
        }

        public void _ActivarExtensionArticulo(IArticulo toArticulo, bool tlActivar, DateTime tdFecha)
        {
        }

        /// <summary>
        /// Only the code is passed on, so the article is empty. _Codigo_Lote_Directo then returns
        /// false, and only the lot barcode path can succeed.
        /// </summary>
        public IValoresArticulosExtendidos _Validar_Candidato_Extension(IDocumentLinea toLinea, String tcCodigoCandidato)
        {
            return Validar_Candidato_Extension(toLinea, tcCodigoCandidato);
        }

        /// <summary>
        /// A blank Caducidad is passed on as null. Any other value is parsed with
        /// Convert.ToDateTime under the current culture, and a text it cannot parse throws.
        /// </summary>
        public IValoresArticulosExtendidos _Validar_Candidato_Extension_ArticuloJson(IDocumentLinea toLinea, IArticuloJSon toArticuloJson)
        {
            DateTime? _Caducidad = null;
            if (!String.IsNullOrEmpty(toArticuloJson.Caducidad.Trim()))
            {

                _Caducidad = Convert.ToDateTime(toArticuloJson.Caducidad.Trim());
            }
            return Validar_Candidato_Extension(toLinea, toArticuloJson.NumLote, toArticuloJson.Articulo, toArticuloJson.Unidades, toArticuloJson.Peso, _Caducidad);
        }

        /// <summary>
        /// Returns null for a blank code or when neither recognizer accepts it. On success, the
        /// lot, units, weight and expiry come from the instance fields that the recognizer set.
        /// </summary>
        private IValoresArticulosExtendidos Validar_Candidato_Extension(IDocumentLinea toLinea, String tcCodigoCandidato, String tcArticulo = "", decimal tnUnidades = 0, decimal tnPeso = 0, DateTime? tdCaducidad = null)
        {
            bool _lResult = false;
            IValoresArticulosExtendidos _oResult = new ValoresArticulosExtendidos();
            if (string.IsNullOrWhiteSpace(tcCodigoCandidato))
            {
                return null;
            }
            // The behaviour is chosen by the line's runtime type. Line types not listed leave it
            // null, and then no assignment is made.
            IValidadorLote oBehaviourLote = null;
            if (toLinea is ewDocCompraLinALBARAN)
            {
                oBehaviourLote = new _Asignar_Articulos_LoteDocCompra_Behaviour();
            }
            if (toLinea is ewDocCompraLinDEPOSITO)
            {
                oBehaviourLote = new _Asignar_Articulos_LoteDocCompraDeposito_Behaviour();
            }
            if (toLinea is obveVanLinTPV)
            {
                oBehaviourLote = new _Asignar_Articulos_LoteDocVenta_Behaviour();
            }
            if (toLinea is obveVanLinDEPOSITO)
            {
                oBehaviourLote = new _Asignar_Articulos_LoteDocVentaDeposito_Behaviour();
            }
            if (toLinea is global::CallaBex.S50.Fabricacion.Negocio.Documentos.AlbaranProduccion.AlbaranProduccionDetalle.Linia)
            {
                oBehaviourLote = new _Asignar_Articulos_LoteDocProduccion_Behaviour();
            }
            if (toLinea is global::CallaBex.S50.Fabricacion.Negocio.Documentos.AlbaranTransformacion)
            {
                oBehaviourLote = new _Asignar_Articulos_LoteDocTransformacion_Behaviour();
            }

            //Ï Codigo de barras de Lote
            _lResult = _Codigo_Barras_Lotes(tcCodigoCandidato);

            // The direct lot lookup runs only when the code was not read as a lot barcode.
            if (!_lResult)
            {
                    _lResult = _Codigo_Lote_Directo(tcCodigoCandidato, tcArticulo, tnUnidades,toLinea, tnPeso, tdCaducidad);
            }
            // Si hemos encontrado un código de lote retornamos el mismo

            if (_lResult)
            {
                _oResult._Articulo = this._Articulo;
                // Assignment needs both a behaviour for this line type and units other than zero.
                if (oBehaviourLote != null && _Unidades != 0)
                {
                    // Comprobamos si se puede asignar
                    if (_Puedo_Asignar_Articulos_Lote(toLinea))
                    {
                        oBehaviourLote._Asignar_Articulos_Lote(this, toLinea);
                        // Stocks are refreshed for the line's article, or for the recognized
                        // article when the line has none.
                        string artRefrescar = toLinea._Articulo;
                        if (string.IsNullOrWhiteSpace(artRefrescar))
                        {
                            artRefrescar = _oResult._Articulo;
                        }
                        _Refrescar_Stocks(artRefrescar, _Almacen, toLinea._Talla, toLinea._Color);

                    }
                }
                // Units and weight are copied only when they are not zero, so a zero leaves the
                // result's default value.
                if (_Unidades != 0)
                {
                    _oResult._Unidades = this._Unidades;
                }

                if (_Peso != 0)
                {
                    _oResult._Peso = this._Peso;
                }

                // The expiry is copied only together with a lot code that is not blank.
                if (!string.IsNullOrWhiteSpace(this._Lote))
                {
                    _oResult._Lote = this._Lote;
                    if (this._Caducidad!=null)
                    {
                        _oResult._Caducidad = this._Caducidad;
                    }
                }
                return _oResult;
            }
            return null;
        }
        /// <summary>
        /// Comprobamos si el código es de lote
        /// </summary>
        /// <returns></returns>
        private bool _Codigo_Lote_Directo(String tcCodigoCandidato, String tcArticulo, decimal tnUnidades, IDocumentLinea toLinea, decimal tnPeso = 0, DateTime? tdCaducidad = null)
        {
            //Si no nos pasan el artículo salimos
            if (string.IsNullOrWhiteSpace(tcArticulo))
            {
                return false;
            }
            else
            {
                DataTable _oLotes = new DataTable();
                string _cSQL = string.Empty;
                // Starts as true, so a line that is not a sales line skips the query and the code
                // is taken as a lot without any lookup.
                bool _lResult = true;

                // For sales lines the lot must exist in STOCKLOTES for this article, and also for
                // the line's warehouse when it has one.
                if (toLinea is brinoria.docsven.Docsven.obveVanLin)
                {
                    _cSQL = "select * " +
                     "from " + DB.SQLDatabase("LOTES", "STOCKLOTES") +
                     " where lote= " + DB.SQLString(tcCodigoCandidato) +
                     " and articulo = " + DB.SQLString(tcArticulo);
                    
                    if (!string.IsNullOrWhiteSpace(toLinea._Almacen))
                    {
                        _cSQL = _cSQL + " AND almacen = " + DB.SQLString(toLinea._Almacen);
                    }

                    _lResult = DB.SQLExec(_cSQL, ref _oLotes);
                    _lResult = _lResult && _oLotes.Rows.Count > 0;
                }

                if (_lResult)
                {
                    this._Articulo = tcArticulo;
                    this._Lote = tcCodigoCandidato;

                   if (toLinea is brinoria.docsven.Docsven.obveVanLin)
                    {
                        // The expiry is taken from the first matching stock row when it is not
                        // null.
                        if (_oLotes.Rows[0]["caducidad"] != DBNull.Value)
                        {
                            this._Caducidad = Convert.ToDateTime(_oLotes.Rows[0]["caducidad"]);
                        }
                    }
                    else if (toLinea is ewDocCompraLin)
                    {
                        // For purchase lines the expiry comes from _Buscar_Caducidad. When that
                        // yields none and the caller gave a date, the caller's date is used.
                        _Caducidad = this._Buscar_Caducidad(tcCodigoCandidato, _Articulo, null, null, tdCaducidad.HasValue, null);
                        if(!_Caducidad.HasValue&& tdCaducidad.HasValue)
                        {
                            _Caducidad = tdCaducidad;
                        }
                    }
                    // Zero or negative units become one unit.
                    if (tnUnidades <= 0)
                    {
                        this._Unidades = 1;

                    }
                    else
                    {
                        this._Unidades = tnUnidades;
                    }

                    // A given weight is used as it is. Otherwise the article's unit weight is
                    // multiplied by the units.
                    if (tnPeso != 0)
                    {
                        this._Peso = tnPeso;
                    }
                    else
                    {
                        //Obtenemos el Peso del artículo
                        _lResult = DB.SQLExec("select peso from " + DB.SQLDatabase("GESTION", "ARTICULO") + " where CODIGO= " + DB.SQLString(_Articulo) + " ", ref _oLotes);

                        if (_lResult && _oLotes.Rows.Count > 0 && !string.IsNullOrWhiteSpace(_oLotes.Rows[0]["peso"].ToString()))
                        {
                            // The stored weight text has its dots turned into commas before the
                            // culture-based decimal conversion. Under a culture with a decimal
                            // comma, "1.5" becomes 1.5, and with 4 units the weight is 6.
                            _Peso = Convert.ToDecimal(Convert.ToString(_oLotes.Rows[0]["peso"]).Replace(".", ",")) * _Unidades;
                        }
                    }
                    return true;
                }

                return false;

            }
        }

        /// <summary>
        /// Only the line types in the check below are tested against stock available in the lot.
        /// Every other line type returns true.
        /// </summary>
        private Boolean _Puedo_Asignar_Articulos_Lote(IDocumentLinea toLinea)
        {
            decimal[] _aTotales = new decimal[2];
            string _cSQL = string.Empty;
            bool _lSoloPeso = false;
            bool _lResult = true;
            DataTable _oLotes = new DataTable();

            // Devoluciones de Venta y Entradas de Producción en las que no creamos StockLotes
            if (toLinea is obveVanLinTPV ||  toLinea is obveVanLinDEPOSITO || toLinea is global::CallaBex.S50.Fabricacion.Negocio.Documentos.AlbaranProduccion.AlbaranProduccionDetalle.Linia || toLinea is global::CallaBex.S50.Fabricacion.Negocio.Documentos.AlbaranTransformacion)
            {
                // The first element is compared with units and the second with weight, both for
                // the period from _dDataIni to _dDataFin.
                _aTotales = _Stocklote(this._Articulo, this._Lote, _dDataIni, _dDataFin, toLinea._Almacen, this._Talla, this._Color, this._Ubicacion);


                _cSQL = "select solopeso " +
                     "from " + DB.SQLDatabase("LOTES", "ARTLOT") +
                     " where ARTICULO= " + DB.SQLString(_Articulo) + " ";
                _lResult = DB.SQLExec(_cSQL, ref _oLotes);
                if (_lResult && _oLotes.Rows.Count > 0)
                {
                    // When the article is flagged solopeso, only the weight is checked against
                    // stock. Otherwise only the units are. Example: 10 units in stock and 12
                    // requested returns false.
                    _lSoloPeso = Convert.ToBoolean(_oLotes.Rows[0]["solopeso"]);
                }
                if ((!_lSoloPeso && this._Unidades > _aTotales[0])
                    || (_lSoloPeso && this._Peso > _aTotales[1]))
                {
                    return false;
                }
            }
            // Returns false when the ARTLOT query itself failed, even if the stock check passed.
            return _lResult;
        }

    }
}
