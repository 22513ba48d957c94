/*
 * Recalculates stock figures and writes them to the stock tables, and rebuilds the STOCK_ES rows
 * for articles with an ESCANDAL breakdown from sales and deposit delivery notes. Callers set the
 * public filter fields first, then call _Recalcular_Stocks, _Recalcular_Escandall or
 * _Actualizar_Costes. _Condicion_Configurada is an SQL fragment appended after other WHERE terms,
 * so it must start with " and". It may reference alias_articulo, and alias_cabezera, which each
 * query rewrites to its own table alias. _Recalcular_Stocks builds _oStock, and _Guardar_Stocks
 * reads it afterwards, so that call must come first.
 */
using brinoria.articulo;
using brinoria.db;
using brinoria.@global;
using brinoria.ewbase;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;
using static velnetor.Update_Stocks;

namespace velnetor
{
    /// <summary>
    /// Holds the filter state shared by every calculation below; each public field is copied into
    /// the Stock objects or spliced into SQL text.
    /// </summary>
    public class Recalculo_Stocks
    {
        /// <summary>
        /// Built by _Recalcular_Stocks and read by _Guardar_Stocks; it stays null until
        /// _Recalcular_Stocks has run.
        /// </summary>
        private Stock _oStock;
        /// <summary>
        /// Only ever set to true here, so once a call has asked for export the flag stays on for
        /// this instance.
        /// </summary>
        private bool _Exportar;

        /// <summary>
        /// Range bounds for warehouses; an empty string is passed to Stock unchanged.
        /// </summary>
        public string _Almacen_Min = "";
        public string _Almacen_Max = "";
        /// <summary>
        /// Passed by reference into the Stock object, so changes made to the list later are seen by
        /// that object too.
        /// </summary>
        public List<string> _Almacen_Lista = new List<string>();
        public string _Articulo_Min = "";
        public string _Articulo_Max = "";
        public List<string> _Articulo_Lista = new List<string>();
        /// <summary>
        /// Appended directly after other conditions, so it needs a leading " and", as in " and
        /// alias_articulo.codigo = 'X'".
        /// </summary>
        public string _Condicion_Configurada = "";

        CalculoPreciosMedios PreusMitjos = new CalculoPreciosMedios();

        /// <summary>
        /// Blank arguments keep the values already in the fields, so callers can set the fields
        /// directly and call with no arguments. The method only fills _oStock; nothing here saves
        /// the result to the database.
        /// </summary>
        public void _Recalcular_Stocks(string tcArticulo_Min = "", string tcArticulo_Max = "", string tcAlmacen_Min = "", string tcAlmacen_Max = "", bool tbExportar = false)
        {
            // An argument that is only whitespace counts as absent and does not clear an earlier
            // value.
            if (!string.IsNullOrWhiteSpace(tcArticulo_Min))
            {
                _Articulo_Min = tcArticulo_Min;
            }

            if (!string.IsNullOrWhiteSpace(tcArticulo_Max))
            {
                _Articulo_Max = tcArticulo_Max;
            }

            if (!string.IsNullOrWhiteSpace(tcAlmacen_Min))
            {
                _Almacen_Min = tcAlmacen_Min;
            }

            if (!string.IsNullOrWhiteSpace(tcAlmacen_Max))
            {
                _Almacen_Max = tcAlmacen_Max;
            }

            // A false argument never resets a true flag from an earlier call.
            if (tbExportar)
            {
                _Exportar = tbExportar;
            }

            // Uses the Recalculo mode and passes the lists as well as the ranges, unlike
            // _Guardar_Stocks2, which passes only the ranges.
            _oStock = new Stock
            {
                _TipoCalculo = Stock.TipoCalculo.Recalculo,
                _Articulo_Min = _Articulo_Min,
                _Articulo_Max = _Articulo_Max,
                _Articulo_Lista = _Articulo_Lista,
                _Almacen_Min = _Almacen_Min,
                _Almacen_Max = _Almacen_Max,
                _Almacen_Lista = _Almacen_Lista,
                _Condicion_Configurada = _Condicion_Configurada,
            };
            // The results stay in _oStock, where _Guardar_Stocks reads _dtDetallStock.
            _oStock._GetStock();
        }

        //2024-01-19: Ens canvien les actualitzacions fetes amb INNER JOIN de LINQ a més complexes
        // amb constructors de select amb classes aninuades perquè els DataColumn seleccionats passin a ser dins la classe
        // i poder fer servir camps de columnes agrupades (almacen, articulo) en el separador a la vegada que d'altres sense agrupar
        // (Talla i Color)

        private void _Guardar_Stocks2()
        {
            // The company code written into every STOCKS2 row comes from the global variable, not
            // from the rows that Stock returns.
            string lcEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empstock"));

            // Primer recalculem els stocks i ho guardem a dtStock2
            Stock oStock = new Stock
            {
                _Almacen_Max = _Almacen_Max,
                _Almacen_Min = _Almacen_Min,
                _Articulo_Max = _Articulo_Max,
                _Articulo_Min = _Articulo_Min,
                _Condicion_Configurada = _Condicion_Configurada,
                _TipoCalculo = Stock.TipoCalculo.Stocks
            };
            // This calculation runs in Stocks mode, separate from _oStock, and leaves the
            // instance's _oStock untouched.
            oStock._GetStock();
            DataTable dtStocks = oStock._dtDetallStock;

            // Nothing is written to STOCKS2 when the calculation gives no table or no rows.
            if (dtStocks == null)
            {
                return;
            }
            else if (dtStocks.Rows.Count == 0)
            {
                return;
            }

            //2024-08-29 (ERP-12165) La actualització d'existencies es feia un cop de Stock per cada línea i tardava moltes hores
            //I no es feia bé perquè passava la línea completa més d'una vegada.
            var groupedData =
                from existencias in dtStocks.AsEnumerable()
                let almacen = existencias.Field<string>("ALMACEN")
                let articulo = existencias.Field<string>("ARTICULO")
                let talla = existencias.Field<string>("TALLA")
                let color = existencias.Field<string>("COLOR")
                orderby almacen, articulo, talla, color
                group existencias by new
                {
                    almacen,
                    articulo,
                    talla,
                    color
                };

            //Aquí, i per tant molt ràpid, sumem tot el que es va fent en enumeradors
            var groupedSums =
                groupedData
                .Select
                (grup => new
                {
                    almacen = grup.Key.almacen,
                    articulo = grup.Key.articulo,
                    talla = grup.Key.talla,
                    color = grup.Key.color,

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
                    pmcompt = grup.Max(max => max.Field<decimal>("PMCOMPRA")),
                    pmstockuni = grup.Max(max => max.Field<decimal>("PMSTOCKUNI")),
                    pmcompraUni = grup.Max(max => max.Field<decimal>("PMCOMPRAUNI")),
                    PMCOM = grup.Max(camp => camp.Field<decimal>("PMSTOCK")),
                    PMCOM1 = grup.Max(camp => camp.Field<decimal>("PMCOMPRA"))
                });

            // Resolves the physical name of STOCKS2 once, for the schema query below.
            string lsTableNameT = DB.SQLDatabase("STOCKS2");
            //Esborrem la taula dtStock2
            DataTable dt = new DataTable();
            // The query is used only to get the table's column layout into dt, so the rows built
            // below match STOCKS2.
            DB.SQLExec($"Select * From {lsTableNameT} Where ARTICULO = ''", ref dt, 0, false);
            // Removes any rows the schema query returned, so dt holds only the rows added below.
            dt.Clear();

            //També nosaltres, i per tant quasi instantaniament, passem el resultat a una taula
            foreach (var grupSuma in groupedSums)
            {
                // One STOCKS2 row is written for each (almacen, articulo, talla, color) group, not
                // for each detail row.
                DataRow loFil = dt.NewRow();
                loFil["EMPRESA"] = lcEmpresa;
                loFil["USUARIO"] = "";
                loFil["ALMACEN"] = grupSuma.almacen;
                loFil["ARTICULO"] = grupSuma.articulo;
                loFil["TALLA"] = grupSuma.talla;
                loFil["COLOR"] = grupSuma.color;
                loFil["ALBAREGU"] = grupSuma.albaregu;
                // COMPRA is the value of the closing stock, not the summed compra. For example,
                // PMSTOCK max 2.5 and final 10 give 25.
                loFil["COMPRA"] = grupSuma.pmstot * grupSuma.final;
                loFil["DEPOSITO"] = grupSuma.deposito;
                loFil["DEVOLPRO"] = grupSuma.devolpro;
                loFil["ENTRADA_PROD"] = grupSuma.entrada_prod;
                loFil["ENTRADA_TRANS"] = grupSuma.entrada_trans;
                loFil["ENTRADAS"] = grupSuma.entradas;
                // final is taken from the group's last row, not summed, because it is a balance
                // rather than a movement.
                loFil["FINAL"] = grupSuma.final;
                loFil["INICIAL"] = grupSuma.inicial;
                loFil["MONTAJES"] = grupSuma.montajes;
                loFil["REGULARIZA"] = grupSuma.regulariza;
                loFil["SALIDA_PROD"] = grupSuma.salida_prod;
                loFil["SALIDA_TRANS"] = grupSuma.salida_trans;
                loFil["SALIDAS"] = grupSuma.salidas;
                loFil["TRASP_ENT"] = grupSuma.trasp_ent;
                loFil["TRASP_SAL"] = grupSuma.trasp_sal;
                loFil["VENTA"] = grupSuma.venta;
                loFil["DEPCOM"] = grupSuma.depcom;
                // PMCOM takes the largest PMCOMPRA in the group.
                loFil["PMCOM"] = grupSuma.pmcompt;

                //16/07/2024 se rellenan con un valor fijo los siguientes campos
                if (dt.Columns.Contains("COM_ESTADO"))
                {
                    loFil["COM_ESTADO"] = 0;
                }

                //16/07/2024 se rellenan con un valor fijo los siguientes campos
                if (dt.Columns.Contains("COM_FECHA"))
                {
                    loFil["COM_FECHA"] = DateTime.Today;
                }

                //16/07/2024 se rellenan con un valor fijo los siguientes campos
                if (dt.Columns.Contains("SUCURSAL"))
                {
                    loFil["SUCURSAL"] = string.Empty;
                }

                //16/07/2024 se rellenan con un valor fijo los siguientes campos
                if (dt.Columns.Contains("ULT_ACT"))
                {
                    loFil["ULT_ACT"] = DateTime.Today;
                }

                dt.Rows.Add(loFil);
            }

            // The exportar column is dropped and added again so that it has a DateTime type and a
            // default value.
            if (_Exportar)
            {
                if (dt.Columns.Contains("exportar")) 
                {
                    dt.Columns.Remove("exportar");
                }
                                
                DataColumn exportarDtColumn = new DataColumn("exportar", typeof(System.DateTime));
                // DateTime.Now is read once here, so every row gets the same timestamp when the
                // column is added after the rows.
                exportarDtColumn.DefaultValue = DateTime.Now;
                    
                dt.Columns.Add(exportarDtColumn);
            }

            // Inserts dt in bulk into STOCKS2. dt was cleared above, so only rows from this
            // calculation are sent.
            DB._SQLVolcadoMasivo(dt, DB.SQLDatabase("STOCKS2"), 2700);
        }

        /// <summary>
        /// The order matters: the STOCK_ES rows in the selection are deleted first, the document
        /// lines are read, component stocks are recalculated, and only then are the STOCK_ES
        /// updates applied per document type.
        /// </summary>
        public void _Recalcular_Escandall()
        {
            DataTable ldtEscandall = new DataTable();
            DataTable ldtEscandallDepositos = new DataTable();
            string lcQuery = string.Empty;
            //ESBORRAR TABLA STOCK_ES
            //S'esborren les lienes de STOCK_ES de documents from i fins a
            recalculoEscandallo_BorrarDatosTablaSTOCK_ES();

            //CALCUL BASE
            //Es realitza el cálcul per els documents d'albara de venda que estan dins del parametres de selecció i es recalcula el STOCK_ES

            //Template Query per l'obtenció de dades
            lcQuery = recalculoEscandallos_ObtenerQueryParaAlbaranes();

            // The sales delivery note lines are read here and passed on both to the component
            // recalculation and to the per-document update.
            DB.SQLExec(lcQuery, ref ldtEscandall);
            lcQuery = recalculoEscandallos_ObtenerQueryParaDepositos();

            // The deposit rows are read before any update runs, so both tables reflect the data as
            // it stood before the updates.
            DB.SQLExec(lcQuery, ref ldtEscandallDepositos);

            //nou proces que obliga a recalcular els articulos del escandall de tots els albaranes seleccionats abans de l'escandall

            recalcularEscandallo_ForzarRecalculoArticulosAntesDeSumarDatosDeEscandallo(ldtEscandall, ldtEscandallDepositos);

            //Es recalcula l'escandall per documents d'albaran:
            recalcularEscandallo_ActualizacionPorTipoDocumento(ldtEscandall, _TipoDocumento.Albaven);
            // Deposit lines are applied with the Albadep document type and a coefficient that is
            // always 1.
            recalcularEscandallo_ActualizacionPorTipoDocumento(ldtEscandallDepositos, _TipoDocumento.Albadep);
        }

        /// <summary>
        /// Returns one row per deposit line key (empresa, numero, letra, articulo, talla, color)
        /// with the units summed. Header fields are taken with MAX because the GROUP BY is on
        /// detail columns. The derived join limits the result to articles that have ESCANDAL rows
        /// and DESGLOSE = 0.
        /// </summary>
        private string recalculoEscandallos_ObtenerQueryParaDepositos()
        {
            return $@" SELECT d.empresa, d.numero, d.letra, d.articulo, d.talla, d.color, 
  MAX(c.cliente) as cliente, MAX(c.almacen) as almacen, MAX(c.fecha) as fecha, SUM(d.unidades) as unidades, 1 as stock_coef 
FROM {DB.SQLDatabase("C_ALBDEP")} c 
INNER JOIN {DB.SQLDatabase("D_ALBDEP")} d ON c.empresa=d.empresa AND c.numero=d.numero AND c.letra=d.letra 
INNER JOIN {DB.SQLDatabase("ARTICULO")} alias_articulo ON d.articulo = alias_articulo.codigo 
INNER JOIN (SELECT CODIGO FROM {DB.SQLDatabase("ARTICULO")} alias_articulo 
 RIGHT JOIN {DB.SQLDatabase("ESCANDAL")} escandal on alias_articulo.codigo = escandal.ARTICULO 
 WHERE alias_articulo.DESGLOSE = 0 
 GROUP BY alias_articulo.codigo) datosArticulo ON datosArticulo.CODIGO = d.ARTICULO 
WHERE d.TIPO_IVA != '' AND d.ARTICULO != '' AND {EW_GLOBAL._Consolida("C.EMPRESA")}{SustituirAliasCabecera(_Condicion_Configurada, "c")}
 GROUP BY d.empresa, d.numero, d.letra, d.articulo, d.talla, d.color ";
        }

        /// <summary>
        /// Same shape as the deposit query, but reads the sales delivery note tables and takes
        /// stock_coef from the note header instead of a constant 1.
        /// </summary>
        private string recalculoEscandallos_ObtenerQueryParaAlbaranes()
        {
            return $@" SELECT d.empresa, d.numero, d.letra, d.articulo, d.talla, d.color, 
  MAX(c.cliente) as cliente, MAX(c.almacen) as almacen, MAX(c.fecha) as fecha, SUM(d.unidades) as unidades, MAX(c.stock_coef) as stock_coef 
FROM {DB.SQLDatabase("C_ALBVEN")} c 
INNER JOIN {DB.SQLDatabase("D_ALBVEN")} d ON c.empresa=d.empresa AND c.numero=d.numero AND c.letra=d.letra 
INNER JOIN {DB.SQLDatabase("ARTICULO")} alias_articulo ON d.articulo = alias_articulo.codigo 
INNER JOIN (SELECT CODIGO FROM {DB.SQLDatabase("ARTICULO")} alias_articulo 
 RIGHT JOIN {DB.SQLDatabase("ESCANDAL")} escandal on alias_articulo.codigo = escandal.ARTICULO 
 WHERE alias_articulo.DESGLOSE = 0 
 GROUP BY alias_articulo.codigo) datosArticulo ON datosArticulo.CODIGO = d.ARTICULO 
WHERE d.TIPO_IVA != '' AND d.ARTICULO != '' AND {EW_GLOBAL._Consolida("C.EMPRESA")}{SustituirAliasCabecera(_Condicion_Configurada, "c")}
 GROUP BY d.empresa, d.numero, d.letra, d.articulo, d.talla, d.color ";
        }

        /// <summary>
        /// Rewrites every alias_cabezera. prefix in the configured condition to the given alias,
        /// ignoring case. For example, " and alias_cabezera.ALMACEN = '01'" with alias "S" becomes
        /// " and S.ALMACEN = '01'". An empty condition stays empty.
        /// </summary>
        private string SustituirAliasCabecera(string condicion, string alias)
        {
            const string ALIAS_GENERIC_ORIGINAL = "alias_cabezera.";
            return Regex.Replace(condicion, ALIAS_GENERIC_ORIGINAL, $"{alias}.", RegexOptions.IgnoreCase);
        }

        /// <summary>
        /// Deletes STOCK_ES rows for the consolidated companies that match the configured
        /// condition; the join to ARTICULO lets that condition use alias_articulo.
        /// </summary>
        private void recalculoEscandallo_BorrarDatosTablaSTOCK_ES()
        {
            string lcQueryBase = string.Empty;
            string lcCondicio = string.Empty;

            //ESBORRAR TABLA STOCK_ES
            lcQueryBase = "DELETE FROM " + DB.SQLDatabase("STOCK_ES") + " FROM " + DB.SQLDatabase("STOCK_ES") + " S INNER JOIN " + DB.SQLDatabase("ARTICULO") + " alias_articulo ON S.ORIGEN = alias_articulo.CODIGO ";
            lcCondicio = "WHERE " + EW_GLOBAL._Consolida("S.EMPRESA");
            // Appended even when empty, which then leaves only the company filter.
            lcCondicio += SustituirAliasCabecera(_Condicion_Configurada, "S");
            DB.SQLExec(lcQueryBase + lcCondicio);
        }

        /// <summary>
        /// Finds every component reachable through ESCANDAL from the articles in both document
        /// tables and recalculates each one's stock before the STOCK_ES updates run.
        /// </summary>
        private void recalcularEscandallo_ForzarRecalculoArticulosAntesDeSumarDatosDeEscandallo(DataTable ldtEscandall, DataTable ldtEscandallDepositos)
        {
            // Codes are trimmed and quoted as SQL literals here, ready to be joined into the IN
            // list.
            List<string> lsCodigosArticulosAlbaranes = ldtEscandall
                .AsEnumerable()
                .Cast<DataRow>()
                .Select(loEle => DB.SQLString(loEle.Field<string>("ARTICULO").TrimEnd(), 0))
                .ToList();

            List<string> lsCodigosArticulosDepositos = ldtEscandallDepositos
                .AsEnumerable()
                .Cast<DataRow>()
                .Select(loEle => DB.SQLString(loEle.Field<string>("ARTICULO").TrimEnd(), 0))
                .ToList();

            // Codes that appear in both tables or on several lines end up in the IN list only
            // once.
            List<string> lsCodigosTotales = lsCodigosArticulosAlbaranes.Union(lsCodigosArticulosDepositos).ToList().Distinct().ToList();

            // With no document lines the recursive query is skipped, since an empty IN list would
            // not be valid SQL.
            if (lsCodigosTotales.Any())
            {
                var lcCondicioArticuloIn = $@" ARTICULO IN ( {string.Join(",", lsCodigosTotales)}) ";
                DataTable dtArticulosAfectados = new DataTable();

                // The recursive CTE starts from the ESCANDAL rows of the selected articles and
                // repeatedly adds rows whose ARTICULO is a component already found. For example, A
                // with components B and C, where B has D, gives B, C and D. The starting articles
                // appear only if they are also some article's component.
                string lcQuery =
                    ";WITH escandallo AS ( " + Environment.NewLine +
                        "     SELECT ARTICULO, COMPONENTE, UNIDADES " +
                        $"     FROM {DB.SQLDatabase("GESTION", "ESCANDAL")} " +
                        $"      WHERE {lcCondicioArticuloIn} " + Environment.NewLine +
                        "     UNION ALL " + Environment.NewLine +
                        "     SELECT CHILD.ARTICULO, CHILD.COMPONENTE, CHILD.UNIDADES " +
                        $"     FROM {DB.SQLDatabase("GESTION", "ESCANDAL")} CHILD " +
                        "     INNER JOIN escandallo as PARENT ON PARENT.COMPONENTE = CHILD.ARTICULO " + Environment.NewLine +
                        ") " + Environment.NewLine +
                    "SELECT DISTINCT COMPONENTE FROM escandallo" + Environment.NewLine;

                // Recalculation runs only when the query succeeds and returns at least one
                // component.
                if(DB.SQLExec(lcQuery, ref dtArticulosAfectados) && dtArticulosAfectados.Rows.Count > 0)
                {
                    var lsCodigosArticulosEscandollosAfectados = dtArticulosAfectados.AsEnumerable().Cast<DataRow>().Select(loRow => loRow.Field<string>("COMPONENTE").TrimEnd()).ToList();

                    lsCodigosArticulosEscandollosAfectados.ForEach(loEle =>
                    {
                        // A fresh instance is used for each component, so its condition and ranges
                        // do not touch this instance's filters.
                        Recalculo_Stocks loCalcularEscandollo = new Recalculo_Stocks()
                        {
                            _Condicion_Configurada = $" and alias_articulo.codigo = {DB.SQLString(loEle)}"
                        };
                        // Only the stock calculation runs for each component; nothing here saves
                        // the result.
                        loCalcularEscandollo._Recalcular_Stocks(tbExportar: false);
                    });
                }
            }
        }

        /// <summary>
        /// One Update_Stocks object is reused for every row. Each pass assigns all the properties
        /// set below from the current row, so those values do not carry over from the previous row.
        /// </summary>
        private void recalcularEscandallo_ActualizacionPorTipoDocumento(DataTable tdtDatosDocumento, _TipoDocumento teTipoDocumento)
        {
            Update_Stocks loUpdateStocks = new Update_Stocks()
            {
                _Documento = teTipoDocumento,
            };

            foreach (DataRow loRowDatosDocumento in tdtDatosDocumento.Rows)
            {
                // The company is set through AsignarEmpresa for each row, since a consolidated
                // selection can mix companies.
                loUpdateStocks.AsignarEmpresa(loRowDatosDocumento["empresa"].ToString());

                loUpdateStocks._Almacen = new ewCampo(loRowDatosDocumento["almacen"]);
                loUpdateStocks._Articulo = new ewCampo(loRowDatosDocumento["articulo"]);
                loUpdateStocks._Cliente = new ewCampo(loRowDatosDocumento["cliente"]);
                loUpdateStocks._Color = new ewCampo(loRowDatosDocumento["color"]);
                loUpdateStocks._Talla = new ewCampo(loRowDatosDocumento["talla"]);
                loUpdateStocks._Fecha = new ewCampo(loRowDatosDocumento["fecha"]);

                loUpdateStocks._Letra = Convert.ToString(loRowDatosDocumento["letra"]);
                loUpdateStocks._Numero = Convert.ToString(loRowDatosDocumento["numero"]);

                loUpdateStocks._Unidades = new ewCampo(loRowDatosDocumento["unidades"]);
                loUpdateStocks._Coef = new ewCampo(loRowDatosDocumento["stock_coef"]);
                // Both amounts are always zero here, so these updates pass units and no values.
                loUpdateStocks._Importe1 = new ewCampo(0);
                loUpdateStocks._Importe2 = new ewCampo(0);

                // Called once per grouped line, with the true argument, for each row.
                loUpdateStocks.Actualizar_Stock_Es(true);
            }
        }

        /// <summary>
        /// Sets cost_ult1 for every article that has STOCKS rows matching the configured condition,
        /// one UPDATE per article.
        /// </summary>
        public void _Actualizar_Costes()
        {
            DataTable dtart = new DataTable();
            Articulo oArt = new Articulo();

            decimal nCostMedip = default(decimal);
            string cArt = string.Empty;

            // Here alias_cabezera is the real alias of STOCKS, so the configured condition is used
            // without rewriting.
            DB.SQLExec(" SELECT DISTINCT alias_articulo.codigo " +
                          " FROM " + DB.SQLDatabase("ARTICULO") + " alias_articulo " +
                          " INNER JOIN " + DB.SQLDatabase("STOCKS") + " alias_cabezera ON alias_articulo.CODIGO = alias_cabezera.ARTICULO " +

                          " WHERE 1=1 " + _Condicion_Configurada, ref dtart);

            foreach (DataRow drRow in dtart.Rows)
            {
                cArt = Convert.ToString(drRow["codigo"]);
                oArt = new Articulo(cArt, "", "");
                // The method's return value overwrites the value it wrote to the out argument, and
                // the return value is the one saved.
                nCostMedip = oArt._Coste_Ultimo(out nCostMedip, "", null, "", true);
                // MODIFIED is stamped with the current time on each updated article.
                DB.SQLExec("UPDATE " + DB.SQLDatabase("ARTICULO") +
                           " SET cost_ult1 = " + DB.SQLString(nCostMedip) +
                           ", MODIFIED = " + DB.SQLString(DateTime.Now) +
                           " WHERE codigo = " + DB.SQLString(cArt));
            }

            // Disposes the Articulo held in oArt at this point: the one from the last row, or the
            // initial one if no rows were found.
            oArt.Dispose();
        }

        /// <summary>
        /// Replaces the STOCKS and STOCKS2 rows in the current selection with the result held in
        /// _oStock; _Recalcular_Stocks must have run first.
        /// </summary>
        private void _Guardar_Stocks()
        {
            // GESTION.STOCKS
            //Estoc inicial, entrades (en quantitats i com art. prima), entrades de producció, transps. d'entrada i albarans de regularització
            //Estoc final, sortides (id), sortides de producció, transps de sortida, depositats i vendes

            //Esborreu tots els articles d'aquest rang
            // 2023-07-27: Cal afegir obligatòriament un alies a Articles
            string lcQueryBase = "DELETE FROM " + DB.SQLDatabase("STOCKS") + " FROM "
                + DB.SQLDatabase("STOCKS") + " S INNER JOIN " + DB.SQLDatabase("ARTICULO") + " alias_articulo ON S.ARTICULO = alias_articulo.CODIGO ";
            string lcCondicio = "WHERE " + EW_GLOBAL._Consolida("S.EMPRESA");
            // A blank condition adds nothing, so the delete covers every article of the
            // consolidated companies.
            if (!string.IsNullOrWhiteSpace(_Condicion_Configurada))
            {
                //L'apartat d'existencies no va per base de dades i no pots fer servir els filtres originals
                lcCondicio += SustituirAliasCabecera(_Condicion_Configurada, "S");
            }
            DB.SQLExec(lcQueryBase + lcCondicio);

            //STOCKS2
            lcQueryBase = "DELETE FROM " + DB.SQLDatabase("STOCKS2") + " FROM "
                + DB.SQLDatabase("STOCKS2") + " S INNER JOIN " + DB.SQLDatabase("ARTICULO") + " alias_articulo ON S.ARTICULO = alias_articulo.CODIGO ";
            // STOCKS2 is deleted with the same condition, but only STOCKS is refilled below.
            DB.SQLExec(lcQueryBase + lcCondicio);

            //Passem a taula definitiva
            DataTable dtStocks = _oStock._dtDetallStock.Copy();
            // The copy is trimmed to the STOCKS columns. Grouping, average-price and breakdown
            // columns are removed so that the bulk insert matches the target table.
            if (dtStocks.Columns.Contains("GRUPTOTAL")) { dtStocks.Columns.Remove("GRUPTOTAL"); }
            if (dtStocks.Columns.Contains("regularizauni")) { dtStocks.Columns.Remove("regularizauni"); }
            if (dtStocks.Columns.Contains("pmcompra")) { dtStocks.Columns.Remove("pmcompra"); }
            if (dtStocks.Columns.Contains("pmcomprauni")) { dtStocks.Columns.Remove("pmcomprauni"); }
            if (dtStocks.Columns.Contains("pmstock")) { dtStocks.Columns.Remove("pmstock"); }
            if (dtStocks.Columns.Contains("pmstockuni")) { dtStocks.Columns.Remove("pmstockuni"); }
            // Clearing the expression turns these computed columns into ordinary ones before the
            // copy is sent to the database.
            dtStocks.Columns["COMPRA"].Expression = "";
            dtStocks.Columns["PMCOM"].Expression = "";
            dtStocks.Columns["VENTA"].Expression = "";
            dtStocks.Columns["DEPCOM"].Expression = "";
            dtStocks.Columns["DEPOSITO"].Expression = "";

            // Each breakdown column is removed only if present, so a name listed twice or missing
            // has no effect.
            foreach (string lcCamp in new List<string>() {
                "PMCOM_INICIAL","PMCOM_ALBCOM","PMCOM_INVENTARIOS","PMCOM_INVENTARIOS","PMCOM_TRASP_ENT",
                "PMCOM_TRANS_ENT","PMCOM_PROD_ENT","PMCOM_DEPO","COMPRA_INICIAL","COMPRA_ALBCOM","COMPRA_INVENTARIOS",
                "COMPRA_TRASP_ENT","COMPRA_TRANS_ENT","COMPRA_PROD_ENT","COMPRA_DEPO","DEPOSITO_INICIAL",
                "DEPOSITO_VENTA","DEPCOM_INICIAL","DEPCOM_COMPRA","VENTA_ALBVEN","VENTA_ALBAREGU","VENTA_TRASP_SAL",
                "VENTA_TRANS_SAL","VENTA_PROD_SAL","VENTA_DEPO"})
            {
                if (dtStocks.Columns.Contains(lcCamp)) { dtStocks.Columns.Remove(lcCamp); }
            }
            // EMPRESA does not come from the calculation; it gets its value as a column default,
            // taken from the Stock object's company.
            DataColumn camp = new DataColumn
            {
                ColumnName = "EMPRESA",
                DefaultValue = _oStock._Emp_Stock,
                DataType = typeof(string)
            };
            dtStocks.Columns.Add(camp);

            // Sends the trimmed copy to STOCKS in a single bulk insert after the deletes above.
            DB._SQLVolcadoMasivo(dtStocks, DB.SQLDatabase("STOCKS"), 2700);
        }
    }
}
