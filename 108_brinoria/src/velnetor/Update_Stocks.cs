/*
 * Keeps the stock ledger in step with a document line whose warehouse, article, size, colour,
 * date, units and amounts are held as ewCampo old/new pairs. When _Update detects a relevant
 * change, it reverses the old values with their signs flipped and posts the new ones into the
 * dated STOCKS rows through ActualitzaStocks. That method then carries the running FINAL balance
 * forward to later dates, stopping at the next row flagged STOCKCERO. Next it brings the undated
 * STOCKS2 totals in line: the old side is adjusted in place by Stocks2_Deshacer, and the new key
 * is recomputed from the Stock calculation by ActualitzaStocks2. Actualizar_Stock_Es and
 * Gravar_Escandall then break an article into its components in STOCK_ES and post each component
 * through a child Update_Stocks, recursing into sub-components. Company, period, colour mode and
 * calculation mode are read from EW_GLOBAL when an instance is built, and _OnUpdateStocks fires
 * only when _Update's combined result is true.
 */
using brinoria.articulo;
using brinoria.ewbase;
using brinoria.db;
using brinoria.@global;
using brinoria.interficies;
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace velnetor
{
    /// <summary>
    /// _Update reads _OldVal, _NewVal and _Changed from the ewCampo fields, so these fields and
    /// _Documento must be set before it is called; _InicializarPropiedades gives every field a
    /// fresh ewCampo with neutral defaults.
    /// </summary>
    public class Update_Stocks : IUpdateStocks
    {
        /// <summary>
        /// Signature of _OnUpdateStocks; the handler receives the updater that has just finished
        /// posting.
        /// </summary>
        public delegate void OnUpdateStocksHandler(IUpdateStocks sender);

        /// <summary>
        /// Selects the column each posting lands in, both in STOCKS (ActualitzaStocks) and in
        /// STOCKS2 (Stocks2_Deshacer); Albadep and AlbadepTraspaso share DEPOSITO, DepCom and
        /// DepComTraspaso share DEPCOM, and each other value has its own column.
        /// </summary>
        public enum _TipoDocumento
        {
            Inicial,
            Albaven,
            Albacom,
            Regulari,
            Albadep,
            AlbaRegu,
            AlbaTrasOri,
            AlbaTrasDest,
            DepCom,
            DepComTraspaso,
            AlbadepTraspaso,
            ProduccionCabecera,
            ProduccionDetalle,
            TransformacionCabecera,
            TransformacionDetalle
        }

        /// <summary>
        /// Warehouse part of the row key; a blank value on either side makes that side a no-op in
        /// the STOCKS and STOCKS2 postings, and a null field makes Actualizar_Stock_Es return true
        /// at once.
        /// </summary>
        public ewCampo _Almacen;

        /// <summary>
        /// Article part of the row key; in colour mode a blank old or new article marks that side
        /// as skipped, and a null field stops HiHaCanvis from reporting changes when _oArticulo is
        /// not set.
        /// </summary>
        public ewCampo _Articulo;

        /// <summary>
        /// _Talla and _Color complete the key with warehouse and article; in colour mode, for an
        /// article with LCOLOR set, an empty size or colour on one side means that side is not
        /// posted.
        /// </summary>
        public ewCampo _Talla;

        /// <summary>
        /// Read through Convert.ToString in the posting methods, so a null value becomes an empty
        /// key part rather than an error.
        /// </summary>
        public ewCampo _Color;

        /// <summary>
        /// Posting date that picks the STOCKS row; a date before wd_periodoini or after
        /// wd_periodofin makes that side a no-op in STOCKS and STOCKS2 and a delete in STOCK_ES.
        /// </summary>
        public ewCampo _Fecha;

        /// <summary>
        /// Line quantity; the old side is negated so that posting it takes the earlier quantity
        /// back out, and both sides are multiplied by _Coef before use.
        /// </summary>
        public ewCampo _Unidades;

        /// <summary>
        /// Only a change in this field is considered, and only for DepCom and Albadep, to decide
        /// whether anything is posted; its value itself is never written by this class.
        /// </summary>
        public ewCampo _Servidas;

        /// <summary>
        /// First amount, posted to COMPRA or VENTA depending on the document; for Albacom it is a
        /// per-unit value multiplied by the units before coefficient scaling, so 4 units at 2.50
        /// post 10.00.
        /// </summary>
        public ewCampo _Importe1;

        /// <summary>
        /// Second amount, posted to PMCOM; multiplied by units for Albacom like _Importe1, and for
        /// Inicial and Regulari its sign follows the units unless wl_nuevoCalculoStock is set.
        /// </summary>
        public ewCampo _Importe2;

        /// <summary>
        /// Its change matters only for Regulari, and HiHaCanvis reads it without a null check in
        /// that case, so it must be set for regularisation documents.
        /// </summary>
        public ewCampo _StockCero;

        /// <summary>
        /// Multiplier for units and amounts before posting; 1 leaves them unchanged, and a negative
        /// value on Albaven or Albadep switches those lines to the entry-side columns in both
        /// STOCKS and STOCKS2.
        /// </summary>
        public ewCampo _Coef;

        /// <summary>
        /// Chooses the target column and the arithmetic in every posting method, and which
        /// documents Gravar_Escandall processes.
        /// </summary>
        public _TipoDocumento _Documento;

        /// <summary>
        /// Customer code written to STOCK_ES.CODIGO; its value is cast to string, so it must hold a
        /// string or null, and a null field becomes an empty code.
        /// </summary>
        public ewCampo _Cliente;

        /// <summary>
        /// Optional cost value; when set it is scaled like the amounts and added to COSTE for
        /// Albaven, ProduccionDetalle and TransformacionCabecera, otherwise it counts as 0.
        /// </summary>
        public ewCampo _CosteExtendido;

        /// <summary>
        /// Company used for STOCK_ES rows, read from wc_empresa at construction and replaceable
        /// through AsignarEmpresa; STOCKS and STOCKS2 are keyed by _pwc_Emp_Stock instead.
        /// </summary>
        private string _Empresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));

        /// <summary>
        /// Company under which STOCKS and STOCKS2 rows are read and written, taken from
        /// wc_empstock.
        /// </summary>
        private string _pwc_Emp_Stock = Convert.ToString(EW_GLOBAL._GetVariable("wc_empstock"));

        /// <summary>
        /// _pwd_PeriodoIni and _pwd_PeriodoFin bound the dates that get posted; both ends are
        /// inclusive.
        /// </summary>
        private DateTime _pwd_PeriodoIni = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodoini"));

        private DateTime _pwd_PeriodoFin = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodofin"));

        /// <summary>
        /// When true, _Update skips a side whose article is blank, or whose size or colour is empty
        /// for an LCOLOR article; when false both sides are always passed to ActualitzaStocks.
        /// </summary>
        private bool _pwl_Color = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_color"));

        /// <summary>
        /// Stored in STOCKS.USUARIO on insert and update: the wc_usuario value with _NET appended.
        /// </summary>
        private string _lcUsuario = Convert.ToString(EW_GLOBAL._GetVariable("wc_usuario")) + "_NET";

        /// <summary>
        /// Switches to the alternate value formulas for Inicial, Regulari, AlbaRegu, AlbaTrasOri
        /// and AlbaTrasDest postings.
        /// </summary>
        private bool _llNuevoCalculo = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_nuevoCalculoStock"));

        private CalculoPreciosMedios PreusMitjos = new CalculoPreciosMedios();

        /// <summary>
        /// _Letra and _Numero identify the document in STOCK_ES rows; null or whitespace is written
        /// as an empty string.
        /// </summary>
        public string _Letra = "";

        public string _Numero = "";

        /// <summary>
        /// Optional article object; when present, its _NoTenerEnCuentaStock decides HiHaCanvis in
        /// place of the ARTICULO lookup, and its LCOLOR flag is used for both the old and the new
        /// side in colour mode.
        /// </summary>
        public IArticulo _oArticulo { get; set; }

        /// <summary>
        /// Raised at the end of _Update, after STOCKS, STOCKS2 and STOCK_ES were processed, and
        /// only when the combined result is true.
        /// </summary>
        public event OnUpdateStocksHandler _OnUpdateStocks;

        /// <summary>
        /// Every new instance registers itself with the addons controller through BindUpdateStocks,
        /// including clones and the child updaters created in Gravar_Escandall.
        /// </summary>
        public Update_Stocks()
        {
            CallaBex.S50.Addons.AddonsController.Instance.Methods.BindUpdateStocks(this);
        }

        /// <summary>
        /// Decides whether the STOCKS and STOCKS2 postings run: false for an article excluded from
        /// stock, otherwise true when any tracked field differs between old and new value; a null
        /// field counts as unchanged.
        /// </summary>
        private bool HiHaCanvis()
        {
            // With an article object its flag alone decides exclusion; the ARTICULO table is
            // queried only when no object is set, and a null _Articulo then also means nothing to
            // post.
            if (_oArticulo != null)
            {
                if (_oArticulo._NoTenerEnCuentaStock)
                {
                    return false;
                }
            }
            else if (_Articulo == null || Convert.ToBoolean(DB.SQLValor("ARTICULO", "CODIGO", _Articulo._NewVal.ToString(), "STOCK", "GESTION")))
            {
                return false;
            }
            // _Cliente, _Servidas and _StockCero are not in this test; the last two are added
            // below only for certain document types.
            bool flag = _Almacen != null && _Almacen._Changed() || _Articulo != null && _Articulo._Changed() || _Color != null && _Color._Changed() || _Fecha != null && _Fecha._Changed() || _Importe1 != null && _Importe1._Changed() || _Importe2 != null && _Importe2._Changed() || _Talla != null && _Talla._Changed() || _Unidades != null && _Unidades._Changed() || _CosteExtendido != null && _CosteExtendido._Changed() || _Coef != null && _Coef._Changed();
            // For Regulari a change of _StockCero alone is enough to repost.
            if (_Documento == _TipoDocumento.Regulari)
            {
                flag = flag || _StockCero._Changed();
            }

            // For DepCom and Albadep a change in _Servidas alone also triggers a repost.
            if (_Documento == _TipoDocumento.DepCom || _Documento == _TipoDocumento.Albadep)
            {
                flag = flag || _Servidas._Changed();
            }

            return flag;
        }

        /// <summary>
        /// Applies a line change in one call: old values out, new values in, first in STOCKS, then
        /// STOCKS2, then the component records. A STOCKS failure skips STOCKS2, any failure skips
        /// the STOCK_ES steps that follow it, and the event fires only on overall success.
        /// </summary>
        public bool _Update()
        {
            bool flag = true;
            if (HiHaCanvis())
            {
                // flag2 and flag3 mark the old and new side as skipped; both stay false unless
                // colour mode is on.
                bool flag2 = false;
                bool flag3 = false;
                if (_pwl_Color)
                {
                    // Old side: with a non-blank article only LCOLOR articles can be skipped, and
                    // then only when the old size or colour is blank; a blank old article is
                    // always skipped, and without _oArticulo nothing is skipped.
                    if (_Articulo._OldVal != null && !string.IsNullOrWhiteSpace(_Articulo._OldVal.ToString()))
                    {
                        if (_oArticulo != null && Convert.ToBoolean(_oArticulo._Campo("LCOLOR")))
                        {
                            // For example, an LCOLOR article with old size M and an empty old
                            // colour gives flag2 = true, so the old values are not reversed.
                            flag2 = _Talla._OldVal == null || _Color._OldVal == null || string.IsNullOrWhiteSpace(_Talla._OldVal.ToString()) || string.IsNullOrWhiteSpace(_Color._OldVal.ToString());
                        }
                    }
                    else
                    {
                        flag2 = true;
                    }

                    // Same test for the new side, using the new article, size and colour but the
                    // same _oArticulo.
                    if (_Articulo._NewVal != null && !string.IsNullOrWhiteSpace(_Articulo._NewVal.ToString()))
                    {
                        if (_oArticulo != null && Convert.ToBoolean(_oArticulo._Campo("LCOLOR")))
                        {
                            flag3 = _Talla._NewVal == null || _Color._NewVal == null || string.IsNullOrWhiteSpace(_Talla._NewVal.ToString()) || string.IsNullOrWhiteSpace(_Color._NewVal.ToString());
                        }
                    }
                    else
                    {
                        flag3 = true;
                    }
                }
                // The old posting is reversed before the new one is added; when key and date are
                // unchanged both hit the same STOCKS row, so a sale changed from 5 to 8 units
                // moves SALIDAS by -5 and then +8, a net +3.
                if (!flag2)
                {
                    flag = ActualitzaStocks(tbNewVal: false);
                }

                if (!flag3)
                {
                    // ActualitzaStocks(true) sits on the left of &&, so the new side is posted
                    // even when the old side failed; the result still reports that failure.
                    flag = ActualitzaStocks(tbNewVal: true) && flag;
                }

                // STOCKS2 is touched only after both STOCKS postings succeeded.
                if (flag)
                {
                    if (!flag2)
                    {
                        // The old side is taken out of its STOCKS2 row incrementally, using the
                        // same signed values as in STOCKS.
                        flag = Stocks2_Deshacer(tbNewVal: false);
                    }

                    if (!flag3)
                    {
                        // The new key's STOCKS2 row is rebuilt from the stock calculation instead
                        // of adjusted; when old and new key are the same, this overwrites the
                        // columns Stocks2_Deshacer has just changed.
                        flag = ActualitzaStocks2() && flag;
                    }
                }
            }
            // Component postings run whether or not HiHaCanvis found changes, old side first, so
            // with unchanged values the old side's removal is followed by the new side adding the
            // same quantities back.
            flag = flag && Actualizar_Stock_Es(tbNewVal: false);
            flag = flag && Actualizar_Stock_Es(tbNewVal: true);
            if (flag)
            {
                // Subscribers are notified only when the combined result is true.
                this._OnUpdateStocks?.Invoke(this);
            }

            return flag;
        }

        /// <summary>
        /// Calls _Update on each tracked field that is set, skipping null ones; _Almacen, _Fecha
        /// and _Cliente are not in this list.
        /// </summary>
        private void _UpdateAllewCampo()
        {
            if (_Articulo != null)
            {
                _Articulo._Update();
            }

            if (_Coef != null)
            {
                _Coef._Update();
            }

            if (_Color != null)
            {
                _Color._Update();
            }

            if (_Importe1 != null)
            {
                _Importe1._Update();
            }

            if (_Importe2 != null)
            {
                _Importe2._Update();
            }

            if (_Servidas != null)
            {
                _Servidas._Update();
            }

            if (_StockCero != null)
            {
                _StockCero._Update();
            }

            if (_Talla != null)
            {
                _Talla._Update();
            }

            if (_Unidades != null)
            {
                _Unidades._Update();
            }

            if (_CosteExtendido != null)
            {
                _CosteExtendido._Update();
            }
        }

        /// <summary>
        /// Builds a new updater with cloned fields and the same stock company and period. Each
        /// cloned field must be non-null, because _Clonar is called on it without a check. In the
        /// copy, _Cliente, _Letra, _Numero and _oArticulo start at their defaults, and the other
        /// global-derived settings are read again at construction.
        /// </summary>
        public virtual Update_Stocks _Clonar()
        {
            return new Update_Stocks
            {
                _Almacen = _Almacen._Clonar(),
                _Articulo = _Articulo._Clonar(),
                _Coef = _Coef._Clonar(),
                _Color = _Color._Clonar(),
                _Documento = _Documento,
                _Fecha = _Fecha._Clonar(),
                _Importe1 = _Importe1._Clonar(),
                _Importe2 = _Importe2._Clonar(),
                _pwc_Emp_Stock = _pwc_Emp_Stock,
                _pwd_PeriodoFin = _pwd_PeriodoFin,
                _pwd_PeriodoIni = _pwd_PeriodoIni,
                _StockCero = _StockCero._Clonar(),
                _Talla = _Talla._Clonar(),
                _Unidades = _Unidades._Clonar(),
                _Servidas = _Unidades._Clonar(),
                _CosteExtendido = _CosteExtendido._Clonar(),
                PreusMitjos = PreusMitjos._Clonar()
            };
        }

        /// <summary>
        /// Clears the document letter and number and gives every field a new ewCampo. Numeric
        /// fields default to 0, _Coef to 1 so quantities pass unscaled, _StockCero to false and
        /// _Cliente to an empty code.
        /// </summary>
        public void _InicializarPropiedades()
        {
            _Letra = "";
            _Numero = "";
            _Fecha = new ewCampo();
            _Almacen = new ewCampo();
            _Articulo = new ewCampo();
            _Color = new ewCampo();
            _Talla = new ewCampo();
            _Unidades = new ewCampo();
            _Importe1 = new ewCampo(0);
            _Importe2 = new ewCampo(0);
            _CosteExtendido = new ewCampo(0);
            _Cliente = new ewCampo("");
            _Coef = new ewCampo(1);
            _Servidas = new ewCampo(0);
            _StockCero = new ewCampo(false);
        }

        /// <summary>
        /// Posts one side of the line into the dated STOCKS table. It loads every row for the
        /// company, warehouse, article, size and colour key, adjusts the row for the posting date
        /// according to _Documento (creating it if needed), writes it back, and then recomputes
        /// FINAL for later dates. Returns false only when the initial read or this row's write
        /// fails.
        /// </summary>
        private bool ActualitzaStocks(bool tbNewVal)
        {
            string cadenaSQL;
            decimal num = 0m;
            decimal num2 = 0m;
            decimal num3 = 0m;
            decimal num5 = 0m;
            decimal num6 = 0m;
            bool flag = false;
            bool flag2 = false;
            string text = "";
            DataTable DTablaRes = new DataTable();
            // text names the movement column for this document type; it is used to read the
            // current value (num8) and as a column name in the insert and update statements.
            switch (_Documento)
            {
                case _TipoDocumento.Inicial:
                    text = "INICIAL";
                    break;
                case _TipoDocumento.Albacom:
                    text = "ENTRADAS";
                    break;
                case _TipoDocumento.Albaven:
                    text = "SALIDAS";
                    break;
                case _TipoDocumento.Regulari:
                    text = "REGULARIZA";
                    break;
                case _TipoDocumento.Albadep:
                case _TipoDocumento.AlbadepTraspaso:
                    text = "DEPOSITO";
                    break;
                case _TipoDocumento.AlbaRegu:
                    text = "ALBAREGU";
                    break;
                case _TipoDocumento.AlbaTrasOri:
                    text = "TRASP_SAL";
                    break;
                case _TipoDocumento.AlbaTrasDest:
                    text = "TRASP_ENT";
                    break;
                case _TipoDocumento.DepCom:
                case _TipoDocumento.DepComTraspaso:
                    text = "DEPCOM";
                    break;
                case _TipoDocumento.ProduccionCabecera:
                    text = "ENTRADA_PROD";
                    break;
                case _TipoDocumento.ProduccionDetalle:
                    text = "SALIDA_PROD";
                    break;
                case _TipoDocumento.TransformacionCabecera:
                    text = "SALIDA_TRANS";
                    break;
                case _TipoDocumento.TransformacionDetalle:
                    text = "ENTRADA_TRANS";
                    break;
            }
            string text2;
            string text3;
            string text4;
            string text5;
            DateTime dateTime;
            // New-side values are posted as read; the old side gets negated units and amounts, so
            // the same arithmetic below subtracts what was posted before.
            if (tbNewVal)
            {
                text2 = Convert.ToString(_Almacen._NewVal);
                text3 = Convert.ToString(_Articulo._NewVal);
                text4 = Convert.ToString(_Talla._NewVal);
                text5 = Convert.ToString(_Color._NewVal);
                dateTime = Convert.ToDateTime(_Fecha._NewVal);
                num = Convert.ToDecimal(_Importe1._NewVal);
                num2 = Convert.ToDecimal(_Importe2._NewVal);
                num3 = Convert.ToDecimal(_Unidades._NewVal);
                if (_CosteExtendido != null)
                {
                    num6 = Convert.ToDecimal(_CosteExtendido._NewVal);
                }

                // Albacom amounts are per unit, so they become line totals here, before
                // coefficient scaling.
                if (_Documento == _TipoDocumento.Albacom)
                {
                    num *= num3;
                    num2 *= num3;
                }

                num5 = Convert.ToDecimal(_Coef._NewVal);
            }
            else
            {
                text2 = Convert.ToString(_Almacen._OldVal);
                text3 = Convert.ToString(_Articulo._OldVal);
                text4 = Convert.ToString(_Talla._OldVal);
                text5 = Convert.ToString(_Color._OldVal);
                dateTime = Convert.ToDateTime(_Fecha._OldVal);
                num = Convert.ToDecimal(_Importe1._OldVal) * -1m;
                num2 = Convert.ToDecimal(_Importe2._OldVal) * -1m;
                num3 = Convert.ToDecimal(_Unidades._OldVal);
                if (_CosteExtendido != null)
                {
                    num6 = Convert.ToDecimal(_CosteExtendido._OldVal) * -1m;
                }

                if (_Documento == _TipoDocumento.Albacom)
                {
                    num *= num3;
                    num2 *= num3;
                }

                // Units are negated only after the Albacom multiplication, so amounts and units
                // each end up reversed exactly once: old 4 units at 2.50 give num = -10 and num3 =
                // -4.
                num3 *= -1m;
                num5 = Convert.ToDecimal(_Coef._OldVal);
            }
            // A side with no warehouse or article, or dated outside the open period, counts as
            // done: true is returned and nothing is written.
            if (string.IsNullOrWhiteSpace(text2) || string.IsNullOrWhiteSpace(text3) || dateTime < _pwd_PeriodoIni || dateTime > _pwd_PeriodoFin)
            {
                return true;
            }
            // The coefficient scales units, both amounts and the extended cost alike; with _Coef
            // 2, 3 units post as 6.
            num3 *= num5;
            num *= num5;
            num2 *= num5;
            num6 *= num5;
            // Loads the key's whole history in date order; the extra zero-valued columns are never
            // written back by this method.
            cadenaSQL = " Select *,  0.00 As PMSTOCK, 0.00 As PMCOMPRA, 0.00 As PMSTOCKUNI, 0.00 As PMCOMPRAUNI, 0.00 As COST_ULT " + " From " + DB.SQLDatabase("GESTION", "STOCKS") + " Where EMPRESA = " + DB.SQLString(_pwc_Emp_Stock) + " And ALMACEN = " + DB.SQLString(text2) + " And ARTICULO = " + DB.SQLString(text3) + " And TALLA = " + DB.SQLString(text4) + " And COLOR = " + DB.SQLString(text5) + " Order By ALMACEN, ARTICULO, TALLA, COLOR, FECHA";
            if (!DB.SQLExec(cadenaSQL, ref DTablaRes))
            {
                return false;
            }
            // Rows are matched on the posting date, and only the first match is used.
            DataRow[] source = DTablaRes.Select("FECHA = " + DB.SQLString(dateTime));
            decimal num7 = 0m;
            DataRow dataRow;
            // With no row for this date, a zeroed row is prepared for insert. Its opening balance
            // is FINAL of the latest earlier date, or 0 when there is none; if earlier dates end
            // at 20 and then 14, it starts from 14.
            if (source.Count() == 0)
            {
                flag = true;
                dataRow = DTablaRes.NewRow();
                dataRow["EMPRESA"] = _pwc_Emp_Stock;
                dataRow["ALMACEN"] = text2;
                dataRow["ARTICULO"] = text3;
                dataRow["TALLA"] = text4;
                dataRow["COLOR"] = text5;
                dataRow["FECHA"] = dateTime;
                dataRow[text] = 0;
                dataRow["FINAL"] = 0;
                dataRow["COMPRA"] = 0;
                dataRow["PMCOM"] = 0;
                dataRow["VENTA"] = 0;
                dataRow["COSTE"] = 0;
                dataRow["COM_STOCK"] = 0;
                dataRow["COM_REGU"] = 0;
                dataRow["DEV_STOCK"] = 0;
                dataRow["DEV_COMPRA"] = 0;
                dataRow["STOCKCERO"] = false;
                DTablaRes.Rows.Add(dataRow);
                DataRow[] array2 = DTablaRes.Select("FECHA < " + DB.SQLString(dateTime), "FECHA");
                if (array2.Count() != 0)
                {
                    num7 = Convert.ToDecimal(array2[array2.Count() - 1]["FINAL"]);
                }
            }
            else
            {
                // An existing row already includes this date's earlier movements in FINAL, so the
                // cases below add or subtract only this posting.
                dataRow = source[0];
                num7 = Convert.ToDecimal(dataRow["FINAL"]);
                // A row with STOCKCERO set holds a counted balance; most document types then
                // update only their movement column and leave FINAL and the value columns alone.
                flag2 = Convert.ToBoolean(dataRow["STOCKCERO"]);
            }
            decimal num8 = Convert.ToDecimal(dataRow[text]);
            decimal num9 = Convert.ToDecimal(dataRow["VENTA"]);
            decimal num10 = Convert.ToDecimal(dataRow["COMPRA"]);
            decimal num11 = Convert.ToDecimal(dataRow["PMCOM"]);
            decimal num12 = Convert.ToDecimal(dataRow["COSTE"]);
            decimal num13 = Convert.ToDecimal(dataRow["COM_STOCK"]);
            decimal num14 = Convert.ToDecimal(dataRow["COM_REGU"]);
            decimal num15 = Convert.ToDecimal(dataRow["DEV_STOCK"]);
            decimal num16 = Convert.ToDecimal(dataRow["DEV_COMPRA"]);
            // Each case adds num3 to the document's own column and, unless the row is a count row,
            // moves FINAL and the value columns: entries raise FINAL and exits lower it.
            switch (_Documento)
            {
                // Inicial weights the amount by quantity. On the new side, 10 units at 2.50 add 25
                // to COMPRA. On the old side, the negated units, the negated amount and the -1
                // factor multiply to -25, so the same 25 comes back out.
                case _TipoDocumento.Inicial:
                    dataRow["INICIAL"] = num8 + num3;
                    if (!flag2)
                    {
                        dataRow["FINAL"] = num7 + num3;
                        num = num3 * num * (tbNewVal ? 1 : (-1));
                        dataRow["COMPRA"] = num10 + num;
                        if (!_llNuevoCalculo)
                        {
                            // Without the new formula, PMCOM moves by Importe2 times the sign of
                            // the line's units, reversed for the old side, and by 0 when units are
                            // 0; with it, num2 keeps the sign it was given when read.
                            num2 = (((!(num3 < 0m)) ? ((num3 != 0m) ? 1 : 0) : (-1)) * num2 * (tbNewVal ? 1 : (-1)));
                        }
                        dataRow["PMCOM"] = num11 + num2;
                    }
                    break;
                // Purchase receipts raise ENTRADAS, FINAL, COMPRA and PMCOM by the signed, scaled
                // values.
                case _TipoDocumento.Albacom:
                    dataRow["ENTRADAS"] = num8 + num3;
                    if (!flag2)
                    {
                        // Returns are recognised on either side: negative new units, or positive
                        // num3 on the old side, which comes from negative old units. Their
                        // quantity and amount are also added to DEV_STOCK and DEV_COMPRA.
                        if (tbNewVal && num3 < 0m || !tbNewVal && num3 > 0m)
                        {
                            dataRow["DEV_STOCK"] = num15 + num3;
                            dataRow["DEV_COMPRA"] = num16 + num;
                        }
                        dataRow["FINAL"] = num7 + num3;
                        dataRow["COMPRA"] = num10 + num;
                        dataRow["PMCOM"] = num11 + num2;
                    }
                    break;
                // With a non-negative coefficient a sale raises SALIDAS, lowers FINAL by num3, and
                // adds the amount to VENTA and the extended cost to COSTE.
                case _TipoDocumento.Albaven:
                    if (num5 >= 0m)
                    {
                        dataRow["SALIDAS"] = num8 + num3;
                        if (!flag2)
                        {
                            dataRow["FINAL"] = num7 - num3;
                            dataRow["VENTA"] = num9 + num;
                            dataRow["COSTE"] = num12 + num6;
                        }
                        break;
                    }
                    // With a negative coefficient num3 is already negative, so adding it lowers
                    // FINAL just as the branch above does: with Coef -1 and 4 units, num3 is -4
                    // and FINAL still falls by 4. The amounts go to COMPRA and PMCOM instead of
                    // VENTA.
                    dataRow["ENTRADAS"] = num8 + num3;
                    if (!flag2)
                    {
                        dataRow["FINAL"] = num7 + num3;
                        dataRow["COMPRA"] = num10 + num;
                        dataRow["PMCOM"] = num11 + num2;
                        dataRow["COSTE"] = num12 + num6;
                    }
                    break;
                // Regularisation records a count rather than a movement; the value is
                // quantity-weighted as for Inicial, and the row is adjusted whether or not it
                // already was a count row.
                case _TipoDocumento.Regulari:
                    dataRow["REGULARIZA"] = num8 + num3;
                    num = num3 * num * (tbNewVal ? 1 : (-1));
                    if (!_llNuevoCalculo)
                    {
                        num2 = (((!(num3 < 0m)) ? ((num3 != 0m) ? 1 : 0) : (-1)) * num2 * (tbNewVal ? 1 : (-1)));
                    }
                    // If the row was already a count row, this posting adds on top. Otherwise
                    // FINAL becomes the REGULARIZA total plus this posting, and COMPRA and PMCOM
                    // are replaced. A first count of 12 on a date whose prior balance was 20
                    // leaves FINAL at 12.
                    if (flag2)
                    {
                        dataRow["FINAL"] = num7 + num3;
                        dataRow["COMPRA"] = num10 + num;
                        dataRow["PMCOM"] = num11 + num2;
                    }
                    else
                    {
                        dataRow["FINAL"] = num8 + num3;
                        dataRow["COMPRA"] = num;
                        dataRow["PMCOM"] = num2;
                    }
                    // STOCKCERO follows whether REGULARI has an entry for this key and date, which
                    // decides whether this row stops the forward recalculation below on later
                    // postings.
                    dataRow["STOCKCERO"] = _Consultar_Inventaris(text2, text3, text4, text5, dateTime);
                    break;
                // Deposit delivery mirrors Albaven: a non-negative coefficient posts an exit to
                // DEPOSITO and VENTA, a negative one posts an entry to DEPCOM, COMPRA and PMCOM.
                case _TipoDocumento.Albadep:
                    if (num5 >= 0m)
                    {
                        dataRow["DEPOSITO"] = num8 + num3;
                        if (!flag2)
                        {
                            dataRow["FINAL"] = num7 - num3;
                            dataRow["VENTA"] = num9 + num;
                        }
                    }
                    else
                    {
                        dataRow["DEPCOM"] = num8 + num3;
                        if (!flag2)
                        {
                            dataRow["FINAL"] = num7 + num3;
                            dataRow["COMPRA"] = num10 + num;
                            dataRow["PMCOM"] = num11 + num2;
                        }
                    }
                    break;
                // Deposit transfers only move quantities (DEPOSITO and FINAL), with no value
                // columns.
                case _TipoDocumento.AlbadepTraspaso:
                    dataRow["DEPOSITO"] = num8 + num3;
                    if (!flag2)
                    {
                        dataRow["FINAL"] = num7 - num3;
                    }
                    break;
                // Regularisation delivery notes count as exits: ALBAREGU rises and FINAL falls by
                // num3.
                case _TipoDocumento.AlbaRegu:
                    dataRow["ALBAREGU"] = num8 + num3;
                    if (!flag2)
                    {
                        dataRow["FINAL"] = num7 + num3 * -1m;
                        // The wl_torbetro global adds quantity-weighted value to COMPRA/PMCOM. When
                        // the new formula is also on, its assignments below overwrite those
                        // values.
                        if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro")))
                        {
                            dataRow["COMPRA"] = num10 + num * num3;
                            dataRow["PMCOM"] = num11 + num2 * num3;
                        }
                        if (_llNuevoCalculo)
                        {
                            // COM_STOCK and COM_REGU change only for lines with positive units, on
                            // either side; on the new side, 3 units at 10 add 3 and 30.
                            if (tbNewVal && num3 > 0m || !tbNewVal && num3 < 0m)
                            {
                                dataRow["COM_STOCK"] = num13 + num3;
                                dataRow["COM_REGU"] = num14 + num * num3 * (tbNewVal ? 1 : (-1));
                            }
                            // Value moves against the quantity: the new side of 3 units at 10
                            // lowers COMPRA by 30, and the reversed old side raises it by 30
                            // again.
                            num = num3 * -1m * num * (tbNewVal ? 1 : (-1));
                            dataRow["COMPRA"] = num10 + num;
                            num2 = num3 * -1m * num2 * (tbNewVal ? 1 : (-1));
                            dataRow["PMCOM"] = num11 + num2;
                        }
                    }
                    break;
                // Transfer out: TRASP_SAL rises and FINAL falls by num3.
                case _TipoDocumento.AlbaTrasOri:
                    dataRow["TRASP_SAL"] = num8 + num3;
                    if (!flag2)
                    {
                        dataRow["FINAL"] = num7 + num3 * -1m;
                        if (_llNuevoCalculo)
                        {
                            // Under the new formula, the new side of 2 units at 5 adds -2 to
                            // DEV_STOCK and -10 to both DEV_COMPRA and COMPRA, with PMCOM moved
                            // the same way by Importe2.
                            dataRow["DEV_STOCK"] = num15 + num3 * -1m;
                            dataRow["DEV_COMPRA"] = num16 + num * (num3 * -1m) * (tbNewVal ? 1 : (-1));
                            num = num3 * -1m * num * (tbNewVal ? 1 : (-1));
                            dataRow["COMPRA"] = num10 + num;
                            num2 = num3 * -1m * num2 * (tbNewVal ? 1 : (-1));
                            dataRow["PMCOM"] = num11 + num2;
                        }
                        else
                        {
                            // Otherwise COMPRA and PMCOM keep their values, and the
                            // quantity-weighted amount goes to VENTA.
                            num = num3 * num * (tbNewVal ? 1 : (-1));
                            num2 = num3 * num2 * (tbNewVal ? 1 : (-1));
                            dataRow["COMPRA"] = num10;
                            dataRow["VENTA"] = num9 + num;
                            dataRow["PMCOM"] = num11;
                        }
                    }
                    break;
                // Transfer in: TRASP_ENT and FINAL rise by num3, and in both modes COMPRA gains
                // the quantity-weighted amount.
                case _TipoDocumento.AlbaTrasDest:
                    dataRow["TRASP_ENT"] = num8 + num3;
                    if (!flag2)
                    {
                        dataRow["FINAL"] = num7 + num3;
                        if (_llNuevoCalculo)
                        {
                            num = num3 * num * (tbNewVal ? 1 : (-1));
                            dataRow["COMPRA"] = num10 + num;
                            num2 = num3 * num2 * (tbNewVal ? 1 : (-1));
                            dataRow["PMCOM"] = num11 + num2;
                        }
                        else
                        {
                            num = num3 * num * (tbNewVal ? 1 : (-1));
                            num2 = num3 * num2 * (tbNewVal ? 1 : (-1));
                            dataRow["COMPRA"] = num10 + num;
                            dataRow["PMCOM"] = num11 + num;
                        }
                    }
                    break;
                // DepCom and DepComTraspaso only move DEPCOM and FINAL in STOCKS.
                case _TipoDocumento.DepCom:
                    dataRow["DEPCOM"] = num8 + num3;
                    if (!flag2)
                    {
                        dataRow["FINAL"] = num7 + num3;
                    }
                    break;
                case _TipoDocumento.DepComTraspaso:
                    dataRow["DEPCOM"] = num8 + num3;
                    if (!flag2)
                    {
                        dataRow["FINAL"] = num7 + num3;
                    }
                    break;
                // ProduccionCabecera posts the produced quantity as an entry with its value;
                // ProduccionDetalle below posts an exit with its extended cost.
                case _TipoDocumento.ProduccionCabecera:
                    dataRow["ENTRADA_PROD"] = num8 + num3;
                    if (!flag2)
                    {
                        dataRow["FINAL"] = num7 + num3;
                        dataRow["COMPRA"] = num10 + num;
                        dataRow["PMCOM"] = num11 + num2;
                    }
                    break;
                case _TipoDocumento.ProduccionDetalle:
                    dataRow["SALIDA_PROD"] = num8 + num3;
                    if (!flag2)
                    {
                        dataRow["FINAL"] = num7 - num3;
                        dataRow["COSTE"] = num12 + num6;
                    }
                    break;
                // TransformacionCabecera is an exit (SALIDA_TRANS, COSTE), and
                // TransformacionDetalle below is an entry (ENTRADA_TRANS, COMPRA, PMCOM).
                case _TipoDocumento.TransformacionCabecera:
                    dataRow["SALIDA_TRANS"] = num8 + num3;
                    if (!flag2)
                    {
                        dataRow["FINAL"] = num7 - num3;
                        dataRow["COSTE"] = num12 + num6;
                    }
                    break;
                case _TipoDocumento.TransformacionDetalle:
                    dataRow["ENTRADA_TRANS"] = num8 + num3;
                    if (!flag2)
                    {
                        dataRow["FINAL"] = num7 + num3;
                        dataRow["COMPRA"] = num10 + num;
                        dataRow["PMCOM"] = num11 + num2;
                    }
                    break;
                default:
                    dataRow[text] = num8 + num3;
                    break;
            }
            // The insert carries the key, this document's column, the main totals and STOCKCERO.
            // The update also writes COM_STOCK, COM_REGU, DEV_STOCK and DEV_COMPRA and stamps
            // MODIFIED.
            if (flag)
            {
                cadenaSQL = "Insert Into" + DB.SQLDatabase("GESTION", "STOCKS") + " (USUARIO, EMPRESA, ALMACEN, ARTICULO, TALLA, COLOR, FECHA," + text + ", FINAL, COMPRA, PMCOM, VENTA, COSTE, STOCKCERO) " + " Values(" + DB.SQLString(_lcUsuario) + ", " + DB.SQLString(_pwc_Emp_Stock) + ", " + DB.SQLString(text2) + ", " + DB.SQLString(text3) + ", " + DB.SQLString(text4) + ", " + DB.SQLString(text5) + ", " + DB.SQLString(dateTime) + ", " + DB.SQLString(dataRow[text]) + ", " + DB.SQLString(dataRow["FINAL"]) + ", " + DB.SQLString(dataRow["COMPRA"]) + ", " + DB.SQLString(dataRow["PMCOM"]) + ", " + DB.SQLString(dataRow["VENTA"]) + ", " + DB.SQLString(dataRow["COSTE"]) + ", " + DB.SQLString(dataRow["STOCKCERO"]) + ")";
            }
            else
            {
                cadenaSQL = " Update " + DB.SQLDatabase("GESTION", "STOCKS") + " Set " + text + " = " + DB.SQLString(dataRow[text]) + ", USUARIO = " + DB.SQLString(_lcUsuario) + ",  FINAL = " + DB.SQLString(dataRow["FINAL"]) + ",  COMPRA = " + DB.SQLString(dataRow["COMPRA"]) + ",  PMCOM = " + DB.SQLString(dataRow["PMCOM"]) + ",  VENTA = " + DB.SQLString(dataRow["VENTA"]) + ",  COSTE = " + DB.SQLString(dataRow["COSTE"]) + ",  COM_STOCK = " + DB.SQLString(dataRow["COM_STOCK"]) + ",  COM_REGU = " + DB.SQLString(dataRow["COM_REGU"]) + ",  DEV_STOCK = " + DB.SQLString(dataRow["DEV_STOCK"]) + ",  DEV_COMPRA = " + DB.SQLString(dataRow["DEV_COMPRA"]) + ",  STOCKCERO = " + DB.SQLString(dataRow["STOCKCERO"]) + ",  MODIFIED = " + DB.SQLString(DateTime.Now) + " Where EMPRESA = " + DB.SQLString(_pwc_Emp_Stock) + " And FECHA = " + DB.SQLString(dateTime) + " And ALMACEN = " + DB.SQLString(text2) + " And ARTICULO = " + DB.SQLString(text3) + " And TALLA = " + DB.SQLString(text4) + " And COLOR = " + DB.SQLString(text5);
            }
            // A failed write returns false before any later date is touched.
            if (!DB.SQLExec(cadenaSQL))
            {
                return false;
            }
            // Carries the change forward: each later row's FINAL is rebuilt from the previous
            // balance plus its entry columns minus its exit columns. REGULARIZA and the value
            // columns are not part of this sum.
            DataRow[] array3 = DTablaRes.Select("FECHA > " + DB.SQLString(dateTime), "FECHA");
            num7 = Convert.ToDecimal(dataRow["FINAL"]);
            DataRow[] array4 = array3;
            foreach (DataRow dataRow2 in array4)
            {
                // The first later row flagged STOCKCERO ends the walk, leaving it and all rows
                // after it unchanged. If this date ends at 15 and the next row has ENTRADAS 10 and
                // SALIDAS 3, that row becomes 22.
                if (!Convert.ToBoolean(dataRow2["STOCKCERO"]))
                {
                    if (dataRow2["INICIAL"] != null && dataRow2["INICIAL"] != DBNull.Value)
                    {
                        num7 += Convert.ToDecimal(dataRow2["INICIAL"]);
                    }

                    if (dataRow2["ENTRADAS"] != null && dataRow2["ENTRADAS"] != DBNull.Value)
                    {
                        num7 += Convert.ToDecimal(dataRow2["ENTRADAS"]);
                    }

                    if (dataRow2["ENTRADA_TRANS"] != null && dataRow2["ENTRADA_TRANS"] != DBNull.Value)
                    {
                        num7 += Convert.ToDecimal(dataRow2["ENTRADA_TRANS"]);
                    }

                    if (dataRow2["ENTRADA_PROD"] != null && dataRow2["ENTRADA_PROD"] != DBNull.Value)
                    {
                        num7 += Convert.ToDecimal(dataRow2["ENTRADA_PROD"]);
                    }

                    if (dataRow2["TRASP_ENT"] != null && dataRow2["TRASP_ENT"] != DBNull.Value)
                    {
                        num7 += Convert.ToDecimal(dataRow2["TRASP_ENT"]);
                    }

                    if (dataRow2["DEPCOM"] != null && dataRow2["DEPCOM"] != DBNull.Value)
                    {
                        num7 += Convert.ToDecimal(dataRow2["DEPCOM"]);
                    }

                    if (dataRow2["SALIDAS"] != null && dataRow2["SALIDAS"] != DBNull.Value)
                    {
                        num7 -= Convert.ToDecimal(dataRow2["SALIDAS"]);
                    }

                    if (dataRow2["TRASP_SAL"] != null && dataRow2["TRASP_SAL"] != DBNull.Value)
                    {
                        num7 -= Convert.ToDecimal(dataRow2["TRASP_SAL"]);
                    }

                    if (dataRow2["DEPOSITO"] != null && dataRow2["DEPOSITO"] != DBNull.Value)
                    {
                        num7 -= Convert.ToDecimal(dataRow2["DEPOSITO"]);
                    }

                    if (dataRow2["MONTAJES"] != null && dataRow2["MONTAJES"] != DBNull.Value)
                    {
                        num7 -= Convert.ToDecimal(dataRow2["MONTAJES"]);
                    }

                    if (dataRow2["SALIDA_TRANS"] != null && dataRow2["SALIDA_TRANS"] != DBNull.Value)
                    {
                        num7 -= Convert.ToDecimal(dataRow2["SALIDA_TRANS"]);
                    }

                    if (dataRow2["ALBAREGU"] != null && dataRow2["ALBAREGU"] != DBNull.Value)
                    {
                        num7 -= Convert.ToDecimal(dataRow2["ALBAREGU"]);
                    }

                    if (dataRow2["SALIDA_PROD"] != null && dataRow2["SALIDA_PROD"] != DBNull.Value)
                    {
                        num7 -= Convert.ToDecimal(dataRow2["SALIDA_PROD"]);
                    }

                    // The in-memory row is updated too, so the next iteration builds on it; the
                    // write's outcome does not affect the walk or the return value.
                    dataRow2["FINAL"] = num7;
                    cadenaSQL = " Update " + DB.SQLDatabase("GESTION", "STOCKS") + " Set FINAL = " + DB.SQLString(num7) + " Where EMPRESA = " + DB.SQLString(_pwc_Emp_Stock) + " And FECHA = " + DB.SQLString(dataRow2["FECHA"]) + " And ALMACEN = " + DB.SQLString(dataRow2["ALMACEN"]) + " And ARTICULO = " + DB.SQLString(dataRow2["ARTICULO"]) + " And TALLA = " + DB.SQLString(dataRow2["TALLA"]) + " And COLOR = " + DB.SQLString(dataRow2["COLOR"]);
                    DB.SQLExec(cadenaSQL);
                    continue;
                }

                break;
            }

            // True means this date's row was written; the forward updates do not take part in the
            // result.
            return true;
        }

        /// <summary>
        /// True when REGULARI holds a count for exactly this key and date; a failed query gives
        /// false.
        /// </summary>
        private bool _Consultar_Inventaris(string tcAlmacen, string tcArticulo, string tcTalla, string tcColor, DateTime tdFecha)
        {
            DataTable DTablaRes = new DataTable();
            string cadenaSQL = " Select FECHA " + " From " + DB.SQLDatabase("GESTION", "REGULARI") + " Where EMPRESA = " + DB.SQLString(_pwc_Emp_Stock) + " And FECHA = " + DB.SQLString(tdFecha) + " And ALMACEN = " + DB.SQLString(tcAlmacen) + " And ARTICULO = " + DB.SQLString(tcArticulo) + " And TALLA = " + DB.SQLString(tcTalla) + " And COLOR = " + DB.SQLString(tcColor);
            return DB.SQLExec(cadenaSQL, ref DTablaRes) && DTablaRes != null && DTablaRes.Rows.Count > 0;
        }

        /// <summary>
        /// Rebuilds the STOCKS2 totals for the new side's key from the Stock calculation rather
        /// than from the line's values. Min and max of every key part are equal, so the calculation
        /// covers just this warehouse, article, size and colour. An empty result deletes the row;
        /// otherwise the row is updated, or inserted when the update matched nothing.
        /// </summary>
        private bool ActualitzaStocks2()
        {
            // ToString is called directly on the new values, so the new-side key fields must be
            // non-null here.
            string text = _Almacen._NewVal.ToString();
            string text2 = _Articulo._NewVal.ToString();
            string text3 = _Talla._NewVal.ToString();
            string text4 = _Color._NewVal.ToString();
            DataTable dTResAux = new DataTable();
            Stock stock = new Stock();
            stock._Almacen_Max = text;
            stock._Almacen_Min = text;
            stock._Articulo_Max = text2;
            stock._Articulo_Min = text2;
            stock._Talla_Min = text3;
            stock._Talla_Max = text3;
            stock._Color_Min = text4;
            stock._Color_Max = text4;
            // _GetStock fills _dtDetallStock, which is read next; both null and empty results are
            // handled.
            stock._TipoCalculo = Stock.TipoCalculo.Stocks;
            stock._GetStock();
            DataTable dataTable = stock._dtDetallStock;

            if (object.Equals(dataTable, null) || dataTable.Rows.Count == 0)
            {
                DB.SQLExec(" Delete " + " From " + DB.SQLDatabase("GESTION", "STOCKS2") + " Where EMPRESA = " + DB.SQLString(_pwc_Emp_Stock) + " And ALMACEN = " + DB.SQLString(text) + " And ARTICULO = " + DB.SQLString(text2) + " And TALLA = " + DB.SQLString(text3) + " And COLOR = " + DB.SQLString(text4));
                return true;
            }

            // All rows share one key, so the grouping yields one group and First takes it.
            // Movement columns are summed, FINAL comes from the group's last row in table order,
            // and the average-price columns take their maximum.
            var source = (from existencias in dataTable.AsEnumerable()
                          let Ralmacen = existencias.Field<string>("ALMACEN")
                          let Rarticulo = existencias.Field<string>("ARTICULO")
                          let Rtalla = existencias.Field<string>("TALLA")
                          let Rcolor = existencias.Field<string>("COLOR")
                          orderby Ralmacen, Rarticulo, Rtalla, Rcolor
                          group existencias by new
                          {
                              almacen = Ralmacen,
                              articulo = Rarticulo,
                              talla = Rtalla,
                              color = Rcolor
                          } into grup
                          select new
                          {
                              grup.Key.almacen,
                              grup.Key.articulo,
                              grup.Key.talla,
                              grup.Key.color,
                              albaregu = grup.Sum(suma => suma.Field<decimal>("albaregu")),
                              compra = grup.Sum(suma => suma.Field<decimal>("compra")),
                              deposito = grup.Sum(suma => suma.Field<decimal>("deposito")),
                              devolpro = grup.Sum(suma => suma.Field<decimal>("devolpro")),
                              entrada_prod = grup.Sum(suma => suma.Field<decimal>("entrada_prod")),
                              entrada_trans = grup.Sum(suma => suma.Field<decimal>("entrada_trans")),
                              entradas = grup.Sum(suma => suma.Field<decimal>("entradas")),
                              inicial = grup.Sum(suma => suma.Field<decimal>("inicial")),
                              montajes = grup.Sum(suma => suma.Field<decimal>("montajes")),
                              regulariza = grup.Sum(suma => suma.Field<decimal>("regularizauni")),
                              salida_prod = grup.Sum(suma => suma.Field<decimal>("salida_prod")),
                              salida_trans = grup.Sum(suma => suma.Field<decimal>("salida_trans")),
                              salidas = grup.Sum(suma => suma.Field<decimal>("salidas")),
                              trasp_ent = grup.Sum(suma => suma.Field<decimal>("trasp_ent")),
                              trasp_sal = grup.Sum(suma => suma.Field<decimal>("trasp_sal")),
                              venta = grup.Sum(suma => suma.Field<decimal>("venta")),
                              depcom = grup.Sum(suma => suma.Field<decimal>("depcom")),
                              final = grup.Last().Field<decimal>("final"),
                              pmstot = grup.Max(max => max.Field<decimal>("PMSTOCK")),
                              pmcomt = grup.Max(max => max.Field<decimal>("PMCOMPRA")),
                              pmstotuni = grup.Max(max => max.Field<decimal>("PMSTOCKUNI")),
                              pmcomtuni = grup.Max(max => max.Field<decimal>("PMCOMPRAUNI")),
                              cost_ult = grup.Max(camp => camp.Field<decimal>("PMSTOCK")),
                              cost_ultgen = grup.Max(camp => camp.Field<decimal>("PMCOMPRA"))
                          }).First();

            // result receives the number of rows the update changed; 0 means no STOCKS2 row
            // existed yet.
            int result = 0;
            // REGULARIZA is stored as the negated regularizauni sum, and PMCOM takes the PMSTOCK
            // maximum. COMPRA is the PMCOMPRA maximum times FINAL, so 4 units at a maximum of 2.50
            // store 10.00. The update also clears EXPORTAR.
            if (!DB.SQLExec(" Update " + DB.SQLDatabase("GESTION", "STOCKS2") + " Set  ALBAREGU = " + DB.SQLString(source.albaregu) + ",  DEPOSITO = " + DB.SQLString(source.deposito) + ",  DEVOLPRO = " + DB.SQLString(source.devolpro) + ",  ENTRADA_PROD = " + DB.SQLString(source.entrada_prod) + ",  ENTRADA_TRANS = " + DB.SQLString(source.entrada_trans) + ",  ENTRADAS = " + DB.SQLString(source.entradas) + ",  INICIAL = " + DB.SQLString(source.inicial) + ",  MONTAJES = " + DB.SQLString(source.montajes) + ",  REGULARIZA = " + DB.SQLString(source.regulariza * -1m) + ",  SALIDA_PROD = " + DB.SQLString(source.salida_prod) + ",  SALIDA_TRANS = " + DB.SQLString(source.salida_trans) + ",  SALIDAS = " + DB.SQLString(source.salidas) + ",  TRASP_ENT = " + DB.SQLString(source.trasp_ent) + ",  TRASP_SAL = " + DB.SQLString(source.trasp_sal) + ",  DEPCOM = " + DB.SQLString(source.depcom) + ",  FINAL = " + DB.SQLString(source.final) + ",  PMCOM = " + DB.SQLString(source.pmstot) + ",  COMPRA = " + DB.SQLString(source.pmcomt * source.final) + ",  VENTA = " + DB.SQLString(source.venta) + ",  MODIFIED = " + DB.SQLString(DateTime.Now) + ",  EXPORTAR = NULL " + " Where EMPRESA = " + DB.SQLString(_pwc_Emp_Stock) + " And ALMACEN = " + DB.SQLString(text) + " And ARTICULO = " + DB.SQLString(text2) + " And TALLA = " + DB.SQLString(text3) + " And COLOR = " + DB.SQLString(text4), out result))
            {
                return false;
            }

            // Insert happens only after an update that touched no row, and writes the same totals
            // the update would have.
            if (result == 0 && !DB.SQLExec("Insert Into" + DB.SQLDatabase("GESTION", "STOCKS2") + " (EMPRESA, ALMACEN, ARTICULO, TALLA, COLOR, " + " ALBAREGU, DEPOSITO, DEVOLPRO, ENTRADA_PROD, ENTRADA_TRANS, ENTRADAS, INICIAL, " + " MONTAJES, REGULARIZA, SALIDA_PROD, SALIDA_TRANS, SALIDAS, TRASP_ENT, TRASP_SAL, DEPCOM, " + " FINAL, PMCOM, COMPRA, VENTA) " + " Values (" + DB.SQLString(_pwc_Emp_Stock) + ", " + DB.SQLString(text) + ", " + DB.SQLString(text2) + ", " + DB.SQLString(text3) + ", " + DB.SQLString(text4) + ", " + DB.SQLString(source.albaregu) + ", " + DB.SQLString(source.deposito) + ", " + DB.SQLString(source.devolpro) + ", " + DB.SQLString(source.entrada_prod) + ", " + DB.SQLString(source.entrada_trans) + ", " + DB.SQLString(source.entradas) + ", " + DB.SQLString(source.inicial) + ", " + DB.SQLString(source.montajes) + ", " + DB.SQLString(source.regulariza * -1m) + ", " + DB.SQLString(source.salida_prod) + ", " + DB.SQLString(source.salida_trans) + ", " + DB.SQLString(source.salidas) + ", " + DB.SQLString(source.trasp_ent) + ", " + DB.SQLString(source.trasp_sal) + ", " + DB.SQLString(source.depcom) + ", " + DB.SQLString(source.final) + ", " + DB.SQLString(source.pmstot) + ", " + DB.SQLString(source.pmcomt * source.final) + ", " + DB.SQLString(source.venta) + ")"))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Adjusts the STOCKS2 row of one side's key by that side's signed values. Column choice
        /// and sign rules follow ActualitzaStocks, but there is no date, no count-row check and no
        /// extended cost. _Update uses it on the old side to take the previous posting out.
        /// </summary>
        private bool Stocks2_Deshacer(bool tbNewVal)
        {
            string text;
            decimal num;
            decimal num2;
            decimal num3;
            decimal num6 = 0m;
            bool flag = false;
            string text2 = "";
            DataTable DTablaRes = new DataTable();
            switch (_Documento)
            {
                case _TipoDocumento.Inicial:
                    text2 = "INICIAL";
                    break;
                case _TipoDocumento.Albacom:
                    text2 = "ENTRADAS";
                    break;
                case _TipoDocumento.Albaven:
                    text2 = "SALIDAS";
                    break;
                case _TipoDocumento.Regulari:
                    text2 = "REGULARIZA";
                    break;
                case _TipoDocumento.Albadep:
                case _TipoDocumento.AlbadepTraspaso:
                    text2 = "DEPOSITO";
                    break;
                case _TipoDocumento.AlbaRegu:
                    text2 = "ALBAREGU";
                    break;
                case _TipoDocumento.AlbaTrasOri:
                    text2 = "TRASP_SAL";
                    break;
                case _TipoDocumento.AlbaTrasDest:
                    text2 = "TRASP_ENT";
                    break;
                case _TipoDocumento.DepCom:
                case _TipoDocumento.DepComTraspaso:
                    text2 = "DEPCOM";
                    break;
                case _TipoDocumento.ProduccionCabecera:
                    text2 = "ENTRADA_PROD";
                    break;
                case _TipoDocumento.ProduccionDetalle:
                    text2 = "SALIDA_PROD";
                    break;
                case _TipoDocumento.TransformacionCabecera:
                    text2 = "SALIDA_TRANS";
                    break;
                case _TipoDocumento.TransformacionDetalle:
                    text2 = "ENTRADA_TRANS";
                    break;
            }
            string text3;
            string text4;
            string text5;
            string text6;
            DateTime dateTime;
            // Side selection and negation match ActualitzaStocks, except that Albacom amounts are
            // not multiplied by the units here.
            if (tbNewVal)
            {
                text3 = Convert.ToString(_Almacen._NewVal);
                text4 = Convert.ToString(_Articulo._NewVal);
                text5 = Convert.ToString(_Talla._NewVal);
                text6 = Convert.ToString(_Color._NewVal);
                num = Convert.ToDecimal(_Importe1._NewVal);
                num2 = Convert.ToDecimal(_Importe2._NewVal);
                num3 = Convert.ToDecimal(_Unidades._NewVal);
                num6 = Convert.ToDecimal(_Coef._NewVal);
                dateTime = Convert.ToDateTime(_Fecha._NewVal);
            }
            else
            {
                text3 = Convert.ToString(_Almacen._OldVal);
                text4 = Convert.ToString(_Articulo._OldVal);
                text5 = Convert.ToString(_Talla._OldVal);
                text6 = Convert.ToString(_Color._OldVal);
                num = Convert.ToDecimal(_Importe1._OldVal) * -1m;
                num2 = Convert.ToDecimal(_Importe2._OldVal) * -1m;
                num3 = Convert.ToDecimal(_Unidades._OldVal);
                num3 *= -1m;
                num6 = Convert.ToDecimal(_Coef._OldVal);
                dateTime = Convert.ToDateTime(_Fecha._OldVal);
            }
            // Same no-op rule as ActualitzaStocks: a blank warehouse or article, or a date outside
            // the period, returns true.
            if (string.IsNullOrWhiteSpace(text3) || string.IsNullOrWhiteSpace(text4) || dateTime < _pwd_PeriodoIni || dateTime > _pwd_PeriodoFin)
            {
                return true;
            }
            num3 *= num6;
            num *= num6;
            num2 *= num6;
            // STOCKS2 holds one row per key; only the first row returned is used.
            text = " Select *  From " + DB.SQLDatabase("GESTION", "STOCKS2") + " Where EMPRESA = " + DB.SQLString(_pwc_Emp_Stock) + " And ALMACEN = " + DB.SQLString(text3) + " And ARTICULO = " + DB.SQLString(text4) + " And TALLA = " + DB.SQLString(text5) + " And COLOR = " + DB.SQLString(text6) + " Order By ALMACEN, ARTICULO, TALLA, COLOR";
            if (!DB.SQLExec(text, ref DTablaRes))
            {
                return false;
            }
            decimal num7 = 0m;
            DataRow dataRow;
            // A missing row is prepared for insert with every total at 0, so this posting becomes
            // its opening value.
            if (DTablaRes.Rows.Count == 0)
            {
                flag = true;
                dataRow = DTablaRes.NewRow();
                dataRow["EMPRESA"] = _pwc_Emp_Stock;
                dataRow["ALMACEN"] = text3;
                dataRow["ARTICULO"] = text4;
                dataRow["TALLA"] = text5;
                dataRow["COLOR"] = text6;
                dataRow[text2] = 0;
                dataRow["FINAL"] = 0;
                dataRow["COMPRA"] = 0;
                dataRow["PMCOM"] = 0;
                dataRow["VENTA"] = 0;
                DTablaRes.Rows.Add(dataRow);
            }
            else
            {
                dataRow = DTablaRes.Rows[0];
                num7 = Convert.ToDecimal(dataRow["FINAL"]);
            }
            decimal num8 = Convert.ToDecimal(dataRow[text2]);
            decimal num9 = Convert.ToDecimal(dataRow["VENTA"]);
            decimal num10 = Convert.ToDecimal(dataRow["COMPRA"]);
            decimal num11 = Convert.ToDecimal(dataRow["PMCOM"]);
            // Each case adds num3 to the document's column and moves FINAL and the value columns.
            // Unlike STOCKS, Inicial, Albacom and AlbaTrasDest add the amounts as read, without
            // weighting by quantity.
            switch (_Documento)
            {
                case _TipoDocumento.Inicial:
                    dataRow["INICIAL"] = num8 + num3;
                    dataRow["FINAL"] = num7 + num3;
                    dataRow["COMPRA"] = num10 + num;
                    dataRow["PMCOM"] = num11 + num2;
                    break;
                case _TipoDocumento.Albacom:
                    dataRow["ENTRADAS"] = num8 + num3;
                    dataRow["FINAL"] = num7 + num3;
                    dataRow["COMPRA"] = num10 + num;
                    dataRow["PMCOM"] = num11 + num2;
                    break;
                case _TipoDocumento.Albaven:
                    if (num6 >= 0m)
                    {
                        dataRow["SALIDAS"] = num8 + num3;
                        dataRow["FINAL"] = num7 - num3;
                        dataRow["VENTA"] = num9 + num;
                    }
                    else
                    {
                        dataRow["ENTRADAS"] = num8 + num3;
                        dataRow["FINAL"] = num7 + num3;
                        dataRow["COMPRA"] = num10 + num;
                        dataRow["PMCOM"] = num11 + num2;
                    }
                    break;
                // Regulari sets FINAL to the REGULARIZA total plus this posting and replaces
                // COMPRA and PMCOM, as STOCKS does for a row that was not yet a count.
                case _TipoDocumento.Regulari:
                    dataRow["REGULARIZA"] = num8 + num3;
                    dataRow["FINAL"] = num8 + num3;
                    dataRow["COMPRA"] = num;
                    dataRow["PMCOM"] = num2;
                    break;
                case _TipoDocumento.Albadep:
                    if (num6 >= 0m)
                    {
                        dataRow["DEPOSITO"] = num8 + num3;
                        dataRow["FINAL"] = num7 - num3;
                        dataRow["VENTA"] = num9 + num;
                    }
                    else
                    {
                        dataRow["DEPCOM"] = num8 + num3;
                        dataRow["FINAL"] = num7 + num3;
                        dataRow["COMPRA"] = num10 + num;
                        dataRow["PMCOM"] = num11 + num2;
                    }
                    break;
                case _TipoDocumento.AlbadepTraspaso:
                    dataRow["DEPOSITO"] = num8 + num3;
                    dataRow["FINAL"] = num7 - num3;
                    break;
                case _TipoDocumento.AlbaRegu:
                    dataRow["ALBAREGU"] = num8 + num3;
                    dataRow["FINAL"] = num7 + num3 * -1m;
                    if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro")))
                    {
                        dataRow["COMPRA"] = num10 + num;
                        dataRow["PMCOM"] = num11 + num2;
                    }
                    // Under the new formula, value moves against the quantity as in STOCKS,
                    // overwriting any wl_torbetro change just made.
                    if (_llNuevoCalculo)
                    {
                        num = num3 * -1m * num * (tbNewVal ? 1 : (-1));
                        dataRow["COMPRA"] = num10 + num;
                        num2 = num3 * -1m * num2 * (tbNewVal ? 1 : (-1));
                        dataRow["PMCOM"] = num11 + num2;
                    }
                    break;
                case _TipoDocumento.AlbaTrasOri:
                    dataRow["TRASP_SAL"] = num8 + num3;
                    dataRow["FINAL"] = num7 + num3 * -1m;
                    if (_llNuevoCalculo)
                    {
                        num = num3 * -1m * num * (tbNewVal ? 1 : (-1));
                        dataRow["COMPRA"] = num10 + num;
                        num2 = num3 * -1m * num2 * (tbNewVal ? 1 : (-1));
                        dataRow["PMCOM"] = num11 + num2;
                    }
                    else
                    {
                        dataRow["COMPRA"] = num10 + num;
                        dataRow["PMCOM"] = num11 + num2;
                    }
                    break;
                case _TipoDocumento.AlbaTrasDest:
                    dataRow["TRASP_ENT"] = num8 + num3;
                    dataRow["FINAL"] = num7 + num3;
                    dataRow["COMPRA"] = num10 + num;
                    dataRow["PMCOM"] = num11 + num2;
                    break;
                case _TipoDocumento.DepCom:
                    dataRow["DEPCOM"] = num8 + num3;
                    dataRow["FINAL"] = num7 + num3;
                    break;
                // DepComTraspaso moves DEPCOM only, leaving FINAL as it was in STOCKS2.
                case _TipoDocumento.DepComTraspaso:
                    dataRow["DEPCOM"] = num8 + num3;
                    break;
                case _TipoDocumento.ProduccionCabecera:
                    dataRow["ENTRADA_PROD"] = num8 + num3;
                    dataRow["FINAL"] = num7 + num3;
                    break;
                case _TipoDocumento.ProduccionDetalle:
                    dataRow["SALIDA_PROD"] = num8 + num3;
                    dataRow["FINAL"] = num7 - num3;
                    break;
                case _TipoDocumento.TransformacionCabecera:
                    dataRow["SALIDA_TRANS"] = num8 + num3;
                    dataRow["FINAL"] = num7 - num3;
                    break;
                case _TipoDocumento.TransformacionDetalle:
                    dataRow["ENTRADA_TRANS"] = num8 + num3;
                    dataRow["FINAL"] = num7 + num3;
                    break;
                default:
                    dataRow[text2] = num8 + num3;
                    break;
            }
            // The insert writes only the key, the movement column and the four totals; the update
            // also stamps MODIFIED and clears EXPORTAR.
            if (flag)
            {
                text = "Insert Into" + DB.SQLDatabase("GESTION", "STOCKS2") + " (EMPRESA, ALMACEN, ARTICULO, TALLA, COLOR, " + text2 + ", FINAL, COMPRA, PMCOM, VENTA) " + " Values(" + DB.SQLString(_pwc_Emp_Stock) + ", " + DB.SQLString(text3) + ", " + DB.SQLString(text4) + ", " + DB.SQLString(text5) + ", " + DB.SQLString(text6) + ", " + DB.SQLString(dataRow[text2]) + ", " + DB.SQLString(dataRow["FINAL"]) + ", " + DB.SQLString(dataRow["COMPRA"]) + ", " + DB.SQLString(dataRow["PMCOM"]) + ", " + DB.SQLString(dataRow["VENTA"]) + ")";
            }
            else
            {
                text = " Update " + DB.SQLDatabase("GESTION", "STOCKS2") + " Set " + text2 + " = " + DB.SQLString(dataRow[text2]) + ",  FINAL = " + DB.SQLString(dataRow["FINAL"]) + ",  COMPRA = " + DB.SQLString(dataRow["COMPRA"]) + ",  PMCOM = " + DB.SQLString(dataRow["PMCOM"]) + ",  VENTA = " + DB.SQLString(dataRow["VENTA"]) + ",  MODIFIED = " + DB.SQLString(DateTime.Now) + ",  EXPORTAR = NULL " + " Where EMPRESA = " + DB.SQLString(_pwc_Emp_Stock) + " And ALMACEN = " + DB.SQLString(text3) + " And ARTICULO = " + DB.SQLString(text4) + " And TALLA = " + DB.SQLString(text5) + " And COLOR = " + DB.SQLString(text6);
            }
            if (!DB.SQLExec(text))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Changes only the company used for STOCK_ES rows; STOCKS and STOCKS2 keep using
        /// _pwc_Emp_Stock, and Gravar_Escandall copies this value into each child updater.
        /// </summary>
        protected internal void AsignarEmpresa(string tcEmpresa)
        {
            _Empresa = tcEmpresa;
        }

        /// <summary>
        /// Posts one side of the line to the component records in STOCK_ES and to the components'
        /// stock, returning true without work when any of the early checks below applies.
        /// </summary>
        public bool Actualizar_Stock_Es(bool tbNewVal)
        {
            // wl_escan_produc turns component posting off for every updater.
            if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_escan_produc")))
            {
                return true;
            }
            // Without warehouse or article fields there is no key to post against.
            if (_Almacen == null || _Articulo == null)
            {
                return true;
            }
            decimal unidades;
            string cliente;
            string almacen;
            string articulo;
            DateTime fecha;
            if (tbNewVal)
            {
                if (_Cliente == null)
                    cliente = string.Empty;
                else
                    cliente = (string)_Cliente._NewVal;
                almacen = Convert.ToString(_Almacen._NewVal);
                articulo = Convert.ToString(_Articulo._NewVal);
                unidades = Convert.ToDecimal(_Unidades._NewVal);
                fecha = Convert.ToDateTime(_Fecha._NewVal);
            }
            else
            {
                if (_Cliente == null)
                    cliente = string.Empty;
                else
                    cliente = (string)_Cliente._OldVal;
                almacen = Convert.ToString(_Almacen._OldVal);
                articulo = Convert.ToString(_Articulo._OldVal);
                // Old units are negated so that the same STOCK_ES arithmetic removes them.
                unidades = Convert.ToDecimal(_Unidades._OldVal) * -1;
                fecha = Convert.ToDateTime(_Fecha._OldVal);
            }
            // A date outside the period switches this side to deleting its STOCK_ES rows instead
            // of posting.
            bool esborrar = fecha < _pwd_PeriodoIni || fecha > _pwd_PeriodoFin;
            if (string.IsNullOrWhiteSpace(articulo))
                return true;
            // The article is passed both as the item to break down and as the origin; the origin
            // stays the same through the recursion into sub-components.
            return this.Gravar_Escandall(cliente, almacen, articulo, unidades, articulo, tbNewVal, esborrar);
        }


        /// <summary>
        /// Breaks tcArticulo into its Escandallo components for sales and deposit lines. For each
        /// component it keeps one STOCK_ES row per company, letter, number, customer, warehouse,
        /// component, type, origin, size and colour. It posts the component quantity into STOCKS
        /// and STOCKS2 through a child updater, then recurses into that component's own list.
        /// </summary>
        private bool Gravar_Escandall(
      string tcCliente,
      string tcAlmacen,
      string tcArticulo,
      decimal tnUnidades,
      string tcOrigen,
      bool tbNewVal,
      bool tbEsborrar = false)
        {
            bool flag1 = true;
            // Only Albaven, Albadep, Albacom and DepCom get past this point; any other document
            // returns true at once.
            if (this._Documento != Update_Stocks._TipoDocumento.Albaven && this._Documento != Update_Stocks._TipoDocumento.Albadep && this._Documento != Update_Stocks._TipoDocumento.Albacom && this._Documento != Update_Stocks._TipoDocumento.DepCom)
                return true;
            decimal num4;
            decimal num5;
            // TIPO is AV for sales lines and AD for the other documents that pass the check above.
            string text1 = this._Documento == Update_Stocks._TipoDocumento.Albaven ? "AV" : "AD";
            // flag2 marks purchase documents; through the check below it makes Albacom and DepCom
            // return true after the article is loaded, before any row is touched.
            bool flag2 = this._Documento == Update_Stocks._TipoDocumento.Albacom || this._Documento == Update_Stocks._TipoDocumento.DepCom;
            string text2 = string.IsNullOrWhiteSpace(this._Letra) ? "" : this._Letra;
            string text3 = string.IsNullOrWhiteSpace(this._Numero) ? "" : this._Numero;
            string text4 = string.Empty;
            string text5 = string.Empty;
            // The STOCK_ES date always comes from the new value, on either side.
            DateTime dateTime = (DateTime)this._Fecha._NewVal;
            string cadenaSQL;
            DataTable DTablaRes = new DataTable();
            Articulo articulo = new Articulo(tcArticulo, "", "");
            int num1 = Convert.ToInt16(articulo._Campo("Desglose"));
            bool flag3 = Convert.ToBoolean(articulo._Campo("Des_Esc"));
            bool flag4 = !string.IsNullOrWhiteSpace(Convert.ToString(articulo._Campo("Modelo")));
            // An article without component rows has nothing to post.
            if (articulo.Escandallo.Rows.Count == 0)
                return true;
            // Articles with Desglose above 0, with Des_Esc set or with a Modelo value are not
            // broken down either.
            if (num1 > 0 | flag3 | flag2 | flag4)
                return true;
            foreach (DataRow row in articulo.Escandallo.Rows)
            {
                Articulo articulo1 = new Articulo(row["componente"].ToString(), "", "");
                // Components whose STOCK field is true are skipped entirely, including their own
                // sub-components.
                if (!Convert.ToBoolean(articulo1._Campo("STOCK")))
                {
                    // Quantity and value scale with the parent: 3 parent units at 2 per unit give
                    // 6, valued at the component's PMCOM1. One level down, those 6 units are
                    // multiplied again by the sub-component's own ratio.
                    num4 = tnUnidades * Convert.ToDecimal(row["unidades"]);
                    num5 = num4 * Convert.ToDecimal(articulo1._Campo("PMCOM1"));
                    text4 = row.Field<string>("talla");
                    text5 = row.Field<string>("color");
                    // Outside the period the row is deleted with no further checks and no child
                    // stock posting, but the recursion below still runs, so sub-component rows are
                    // deleted too.
                    if (tbEsborrar)
                    {
                        cadenaSQL = " Delete " + " From " + DB.SQLDatabase("GESTION", "STOCK_ES") + " Where EMPRESA = " + DB.SQLString(this._Empresa) + " And LETRA = " + DB.SQLString(text2) + " And NUMERO = " + DB.SQLString(text3) + " And CODIGO = " + DB.SQLString(tcCliente) + " And ALMACEN = " + DB.SQLString(tcAlmacen) + " And ARTICULO = " + DB.SQLString(articulo1._Codigo) + " And TIPO = " + DB.SQLString(text1) + " And ORIGEN = " + DB.SQLString(tcOrigen) + " And TALLA = " + DB.SQLString(text4) + " And COLOR = " + DB.SQLString(text5);
                        DB.SQLExec(cadenaSQL, ref DTablaRes, 0, false);
                    }
                    else
                    {
                        // A zero quantity skips this component's STOCK_ES write, its child posting
                        // and its recursion.
                        if (num4 == 0M)
                            continue;
                        cadenaSQL = " Select *  From " + DB.SQLDatabase("GESTION", "STOCK_ES") + " Where EMPRESA = " + DB.SQLString(this._Empresa) + " And LETRA = " + DB.SQLString(text2) + " And NUMERO = " + DB.SQLString(text3) + " And CODIGO = " + DB.SQLString(tcCliente) + " And ALMACEN = " + DB.SQLString(tcAlmacen) + " And ARTICULO = " + DB.SQLString(articulo1._Codigo) + " And TIPO = " + DB.SQLString(text1) + " And ORIGEN = " + DB.SQLString(tcOrigen) + " And TALLA = " + DB.SQLString(text4) + " And COLOR = " + DB.SQLString(text5);
                        // A failed lookup skips this component in the same way.
                        if (!DB.SQLExec(cadenaSQL, ref DTablaRes, 0, false))
                            continue;
                        // num7 is the stored STOCK_ES quantity after this posting; when it reaches
                        // 0 the row is deleted rather than kept at zero.
                        decimal num7 = num4;
                        if (DTablaRes.Rows.Count > 0)
                        {
                            num7 = Convert.ToDecimal(DTablaRes.Rows[0]["unidades"]) + num4;
                            // For example, a stored 6 plus a reversal of -6 gives 0, so the row is
                            // removed.
                            if (num7 == 0M)
                            {
                                cadenaSQL = " Delete " + " From " + DB.SQLDatabase("GESTION", "STOCK_ES") + " Where EMPRESA = " + DB.SQLString(this._Empresa) + " And LETRA = " + DB.SQLString(text2) + " And NUMERO = " + DB.SQLString(text3) + " And CODIGO = " + DB.SQLString(tcCliente) + " And ALMACEN = " + DB.SQLString(tcAlmacen) + " And ARTICULO = " + DB.SQLString(articulo1._Codigo) + " And TIPO = " + DB.SQLString(text1) + " And ORIGEN = " + DB.SQLString(tcOrigen) + " And TALLA = " + DB.SQLString(text4) + " And COLOR = " + DB.SQLString(text5);
                                DB.SQLExec(cadenaSQL);
                            }
                        }
                        // A child updater posts the component into its own stock rows. It reuses
                        // the parent's date, coefficient and document type. Warehouse, item, size,
                        // colour, amount and units are fixed values here, so only the side chosen
                        // by tbNewVal matters.
                        Update_Stocks ustocks = new Update_Stocks();
                        ustocks._Almacen = new ewCampo()
                        {
                            _NewVal = tcAlmacen,
                            _OldVal = tcAlmacen
                        };
                        ustocks._Articulo = new ewCampo()
                        {
                            _NewVal = articulo1._Codigo,
                            _OldVal = articulo1._Codigo
                        };
                        ustocks._Cliente = this._Cliente;
                        ustocks._Coef = this._Coef;
                        ustocks._Color = new ewCampo()
                        {
                            _NewVal = text5,
                            _OldVal = text5
                        };
                        ustocks._Documento = this._Documento;
                        ustocks._Empresa = this._Empresa;
                        ustocks._Fecha = this._Fecha;
                        ustocks._Importe1 = new ewCampo()
                        {
                            _NewVal = num5,
                            _OldVal = (object)(num5 * -1M)
                        };
                        ustocks._Importe2 = this._Importe2;
                        ustocks._Letra = this._Letra;
                        ustocks._Numero = this._Numero;
                        ustocks._pwc_Emp_Stock = this._pwc_Emp_Stock;
                        ustocks._pwd_PeriodoFin = this._pwd_PeriodoFin;
                        ustocks._pwd_PeriodoIni = this._pwd_PeriodoIni;
                        ustocks._Talla = new ewCampo()
                        {
                            _NewVal = text4,
                            _OldVal = text4
                        };
                        ustocks._Unidades = new ewCampo()
                        {
                            _NewVal = num4,
                            _OldVal = (object)(num4 * -1M)
                        };
                        ustocks._Servidas = new ewCampo();
                        ustocks._Servidas._OldVal = ustocks._Servidas._NewVal = 0;
                        // A remaining quantity is written. A new row takes num4 and num5, while an
                        // existing row has them added to UNIDADES and IMPORTE and its FECHA set to
                        // this posting's date.
                        if (num7 != 0M)
                        {
                            if (DTablaRes.Rows.Count == 0)
                            {
                                cadenaSQL = " Insert Into " + DB.SQLDatabase("GESTION", "STOCK_ES") + " (EMPRESA, LETRA, NUMERO, ALMACEN, CODIGO, FECHA, ARTICULO, ORIGEN, TIPO, UNIDADES, IMPORTE, TALLA, COLOR)  Values (" + DB.SQLString(this._Empresa) + ", " + DB.SQLString(text2) + ", " + DB.SQLString(text3) + ", " + DB.SQLString(tcAlmacen) + ", " + DB.SQLString(tcCliente) + ", " + DB.SQLString(dateTime) + ", " + DB.SQLString(articulo1._Codigo) + ", " + DB.SQLString(tcOrigen) + ", " + DB.SQLString(text1) + ", " + DB.SQLString(num4) + ", " + DB.SQLString(num5) + ", " + DB.SQLString(text4) + ", " + DB.SQLString(text5) + ")";
                            }
                            else
                            {
                                cadenaSQL = " Update " + DB.SQLDatabase("GESTION", "STOCK_ES") + " Set FECHA = " + DB.SQLString(dateTime) + ",  UNIDADES = UNIDADES + " + DB.SQLString(num4) + ",  IMPORTE = IMPORTE + " + DB.SQLString(num5) + ",  MODIFIED = " + DB.SQLString(DateTime.Now) + " Where EMPRESA = " + DB.SQLString(this._Empresa) + " And LETRA = " + DB.SQLString(text2) + " And NUMERO = " + DB.SQLString(text3) + " And CODIGO = " + DB.SQLString(tcCliente) + " And ALMACEN = " + DB.SQLString(tcAlmacen) + " And ARTICULO = " + DB.SQLString(articulo1._Codigo) + " And TIPO = " + DB.SQLString(text1) + " And ORIGEN = " + DB.SQLString(tcOrigen) + " And TALLA = " + DB.SQLString(text4) + " And COLOR = " + DB.SQLString(text5);
                            }
                            DB.SQLExec(cadenaSQL);
                        }
                        // The child posts with the parent's tbNewVal. Its old values are the
                        // negated new ones, and the old side negates them again, so either side
                        // posts num4 with its own sign. Reversing 5 sold parent units at 2 per
                        // unit gives num4 = -10, and SALIDAS falls by 10. flag1 keeps only the
                        // STOCKS2 result.
                        flag1 = ustocks.ActualitzaStocks(tbNewVal);
                        flag1 = ustocks.ActualitzaStocks2();
                    }
                    // Recurses with this component's code and scaled quantity, keeping the
                    // original origin, customer, warehouse and tbNewVal.
                    this.Gravar_Escandall(tcCliente, tcAlmacen, articulo1._Codigo, num4, tcOrigen, tbNewVal, tbEsborrar);
                }
            }
            // Only the last child's STOCKS2 result is returned; deletes, STOCK_ES writes and
            // earlier children do not change it, and true is returned when no child ran.
            return flag1;
        }


    }
}
