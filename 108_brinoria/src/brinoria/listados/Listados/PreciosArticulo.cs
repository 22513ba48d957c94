/*
 * Lists article prices per tariff. _DataTable reads each article's price record for tariffs whose
 * orderp is 0 to 3, keeping records with at least one nonzero price, and applies the article,
 * family, subfamily, brand, tariff and date filters. It then turns the ten quantity-break and
 * price pairs of each record into one row per nonzero price, labelled with the tariff's cost
 * indicator and sorted. _SetDefaultValues preselects a tariff and limits the tariff pickers to the
 * same orderp range, and _Valid requires a tariff when a single one is asked for. The navigation,
 * caption, mask and column members present the result.
 */
using brinoria.db;
using brinoria.@global;
using brinoria.interficies;
using brinoria.listados.Clases;
using brinoria.objetos;
using brinoria.txtbox.UserControls;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Diccionarios = brinoria.@global.Diccionarios;

namespace brinoria.listados.Listados
{
    public class PreciosArticulo : Clases.Listados
    {
        /// <summary>
        /// Browser condition for the tariff pickers. It uses the same orderp values as the query's
        /// WHERE, so the pickers only offer tariffs that can produce rows.
        /// </summary>
        private string lcFiltroErp = "ORDERP IN (1, 2, 3, 0)";
        /// <summary>
        /// Widths of the article and tariff code fields, used to size the code columns of the
        /// result table.
        /// </summary>
        private int _lnAnchoArticulo = Convert.ToInt32(EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_articulo));
        private int _lnAnchoTarifa = Convert.ToInt32(EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_tarifas));

        public override string _ReportFile
        {
            get { return "list_precios_articulo.report"; }
        }

        public override void _SetDefaultValues(Dictionary<string, object> toControlsFiltros = null, Dictionary<string, object> toControlsOpciones = null)
        {
            base._SetDefaultValues(toControlsFiltros, toControlsOpciones);

            // Picks a default tariff: first the tariff set on the TPV cash register named by
            // wc_cajatpv, and when that is blank, tarifapret from the company's factucnf record.
            if (toControlsFiltros.ContainsKey("txtTarifaDesdeHasta"))
            {
                txtTarifaDesdeHasta loTarifaDesdeHasta = (txtTarifaDesdeHasta)toControlsFiltros["txtTarifaDesdeHasta"];

                string lcTarifa = DB.SQLValor("CAJAS", "CODIGO", EW_GLOBAL._GetVariable("wc_cajatpv").ToString(), "tarifa", "TPV").ToString().Trim();
                
                if (String.IsNullOrWhiteSpace(lcTarifa))
                {
                    lcTarifa = Convert.ToString(DB.SQLValor("factucnf", "empresa", EW_GLOBAL._GetVariable("wc_empresa").ToString(), "tarifapret", "gestion")).Trim();
                }
                   

                // The default is applied, as a one-tariff range with _Todos off, only when its
                // orderp is 0 to 3; otherwise the picker keeps its prior values.
                if (!string.IsNullOrWhiteSpace(lcTarifa))
                {
                    int nOrderP = Convert.ToInt32(DB.SQLValor("tarifas", "codigo", lcTarifa, "orderp", "gestion"));
                    if (nOrderP == 1 ||
                        nOrderP == 2 ||
                        nOrderP == 3 ||
                        nOrderP == 0)
                    {
                        loTarifaDesdeHasta._Desde = lcTarifa;
                        loTarifaDesdeHasta._Hasta = lcTarifa;
                        loTarifaDesdeHasta._Todos = false;
                    }


                }

                // Both pickers get the orderp restriction whether or not a default was found.
                loTarifaDesdeHasta._oFiltroDesde._Browser_Condicion = String.Format(lcFiltroErp);
                loTarifaDesdeHasta._oFiltroHasta._Browser_Condicion = loTarifaDesdeHasta._oFiltroDesde._Browser_Condicion;
            }
        }

        public override bool _Valid()
        {
            object tarifaH = null;

            //Rutina para conseguir la tarifa correspondiente
            _Filtros.TryGetValue(Clases.Listados._Tipo_Filtro_String.Tarifa + "Unico", out tarifaH);
            // Fails only when the single-tariff filter is present and empty. When that filter is
            // absent or holds a value, the listing is allowed.
            if (tarifaH != null && string.IsNullOrEmpty(Convert.ToString(tarifaH)))
            {
                _Error_Message = "Debe seleccionar alguna tarifa para mostrar el listado.";
                return false;
            }

            return true;
        }


        /// <summary>
        /// Método que devuelve un datatable con los datos del listado.
        /// </summary>
        public override DataTable _DataTable()
        {
            // The query joins articles, their price records and tariffs. Brand, family and
            // subfamily are left-joined so records survive when those are unset. Only tariffs with
            // orderp 0 to 3 and records with some nonzero price are read, and each _Filtro call
            // below appends its result to this WHERE.
            String lcSqlCommand = "";
            DataTable ldtPreciosArticulo = new DataTable();

            // nFechadeinicioFech chooses which date the date filter tests: 0 uses the start date
            // fechaini, and any other value uses the end date fechafin.
            int nFechaInicio = _Opcion_Entero("nFechadeinicioFech", 0);

            //Consultar los datos para el listado.

            lcSqlCommand += " select p.articulo, a.nombre as nombre_articulo, p.tarifa, t.nombre as nombre_tarifa, t.coste, p.fechaini, p.fechafin, " +
                                    " p.unidmax1, p.unidmax2, p.unidmax3, p.unidmax4, p.unidmax5, p.unidmax6, p.unidmax7, p.unidmax8, p.unidmax9, p.unidmax10, " +
                                    " p.precio1, p.precio2, p.precio3, p.precio4, p.precio5, p.precio6, p.precio7, p.precio8, p.precio9, p.precio10 " +
                            " from " + DB.SQLDatabase("gestion", "articulo") + " a " +
                                " inner join " + DB.SQLDatabase("gestion", "pvp") + " p on p.articulo = a.codigo " +
                                " inner join " + DB.SQLDatabase("gestion", "tarifas") + " t on p.tarifa = t.codigo " +
                                " left JOIN " + DB.SQLDatabase("GESTION", "marcas") + " m on a.marca = m.codigo " +
                                " left JOIN " + DB.SQLDatabase("GESTION", "familias") + " f on a.familia = f.codigo " +
                                " left join " + DB.SQLDatabase("GESTION", "subfam") + " s on a.familia = s.familia and a.subfamilia = s.codigo " +
                            " WHERE (t.orderp = 1 or t.orderp=2 or t.orderp=3 or t.orderp = 0) " +
                            " and ( p.precio1 != 0 or p.precio2 != 0 or p.precio3 != 0 or p.precio4 != 0 or p.precio5 != 0 or p.precio6 != 0 or p.precio7 != 0 or p.precio8 != 0 or p.precio9 != 0 or p.precio10 != 0)";



            //Filtro de Artículos
            lcSqlCommand += _Filtro_String(_Filtros, _Tipo_Filtro_String.Articulo, "p", "articulo", _Operador_Condicional.And);

            //Filtro de Familias
            lcSqlCommand += _Filtro_String(_Filtros, _Tipo_Filtro_String.Familia, "a", "familia", _Operador_Condicional.And);

            //Filtro de Subfamilias
            lcSqlCommand += _Filtro_String(_Filtros, _Tipo_Filtro_String.Subfamilia, "a", "subfamilia", _Operador_Condicional.And);

            //Filtro de Marca
            lcSqlCommand += _Filtro_String(_Filtros, _Tipo_Filtro_String.Marca, "a", "marca", _Operador_Condicional.And);

            //Filtro de Tarifas
            lcSqlCommand += _Filtro_String(_Filtros, _Tipo_Filtro_String.Tarifa, "p", "tarifa", _Operador_Condicional.And);

            //Filtro de fechas
            if (nFechaInicio == 0)
                lcSqlCommand += _Filtro_Fecha(_Filtros, _Tipo_Filtro_Fecha.Fecha, "p", "fechaini", _Operador_Condicional.And);
            else
                lcSqlCommand += _Filtro_Fecha(_Filtros, _Tipo_Filtro_Fecha.Fecha, "p", "fechafin", _Operador_Condicional.And);

            //Ejecutar sentencia sql de consulta de datos.
            DB.SQLExec(lcSqlCommand, ref ldtPreciosArticulo);

            // Result table holding one row per nonzero price break, with its code columns sized to
            // the field widths.
            DataTable ldtPreciosArticuloFinal = DBfunctions._Crear_DtTable(new object[,] { { "articulo", "string", _lnAnchoArticulo, "y" },
                                                                                        { "nombre_articulo", "string", 100, "y" },
                                                                                        { "tarifa", "string", _lnAnchoTarifa, "y" },
                                                                                        { "nombre_tarifa", "string", 100, "y" },
                                                                                        { "indicador_tarifa", "string", 20, "y" },
                                                                                        { "fechaini", "datetime", 0, "y" },
                                                                                        { "fechafin", "datetime", 0, "y   " },
                                                                                        { "unidades", "decimal", 0, "y" },
                                                                                        { "precio", "decimal", 0, "y" }
                                                                                      });

            foreach (DataRow ldr in ldtPreciosArticulo.Rows)
            {
                string lcArticulo = Convert.ToString(ldr["articulo"]);
                string lcNombreArticulo = Convert.ToString(ldr["nombre_articulo"]);
                string lcTarifa = Convert.ToString(ldr["tarifa"]);
                string lcNombreTarifa = Convert.ToString(ldr["nombre_tarifa"]);
                // The tariff's coste value, later mapped to a readable indicator.
                int lnIndicador = Convert.ToInt32(ldr["coste"]);
                DateTime lcFechaini = Convert.ToDateTime(ldr["fechaini"]);
                DateTime lcFechafin = Convert.ToDateTime(ldr["fechafin"]);

                // Unpivots the ten unidmaxN and precioN pairs. A record with precio1 5, precio2 0
                // and precio3 4 gives two rows, whose unidades are unidmax1 and unidmax3; the zero
                // price is skipped.
                for (int i = 1; i <= 10; i++)
                {
                    string lcUnidMax = "unidmax" + i.ToString().Trim();
                    Decimal lnUnidades = Convert.ToDecimal(ldr[lcUnidMax]);

                    string lcPrecio = "precio" + i.ToString().Trim();
                    decimal lnPrecio = Convert.ToDecimal(ldr[lcPrecio]);


                    //Si el precio informado es 0 no lo contabilizamos como un precio.
                    if (lnPrecio != 0)
                    {
                        DataRow registro = ldtPreciosArticuloFinal.NewRow();
                        registro["articulo"] = lcArticulo;
                        registro["nombre_articulo"] = lcNombreArticulo;
                        registro["tarifa"] = lcTarifa;
                        registro["nombre_tarifa"] = lcNombreTarifa;

                        // A coste value outside the four known kinds leaves indicador_tarifa
                        // empty.
                        switch (lnIndicador)
                        {
                            case (int)Tarifas.classCoste.Manual:
                                registro["indicador_tarifa"] = "Manual";
                                break;
                            case (int)Tarifas.classCoste.Precio:
                                registro["indicador_tarifa"] = "Precio";
                                break;
                            case (int)Tarifas.classCoste.Incremento_porcentaje:
                                registro["indicador_tarifa"] = "% Incremento";
                                break;
                            case (int)Tarifas.classCoste.Incremento_valor:
                                registro["indicador_tarifa"] = "Valor de incremento";
                                break;
                        }

                        registro["fechaini"] = lcFechaini;
                        registro["fechafin"] = lcFechafin;
                        registro["unidades"] = lnUnidades;
                        registro["precio"] = lnPrecio;

                        ldtPreciosArticuloFinal.Rows.Add(registro);
                    }
                }
            }

            // Sorts by article, tariff, start date and quantity, and copies the view so the order
            // is fixed in the returned table.
            ldtPreciosArticuloFinal.DefaultView.Sort = "articulo asc, tarifa asc, fechaini asc, unidades asc";
            ldtPreciosArticuloFinal = ldtPreciosArticuloFinal.DefaultView.ToTable();


            return ldtPreciosArticuloFinal;
        }

        public override Dictionary<string, string> _NavigateButtons
        {
            get { return new Dictionary<string, string>() { { "Articulo", "Ver artículo" }, { "Tarifa", "Ver tarifa" } }; }
            set { base._NavigateButtons = value; }
        }

        public override void _Navigate(string tcKeyNavigate, DataRow trRow)
        {
            if (trRow == null)
                return;
            string lcArticulo;

            // Article navigation needs only the article code. Tariff navigation opens the article
            // price screen with the article, tariff and start date as text, and requires only a
            // non-blank tariff.
            if (tcKeyNavigate == "Articulo")
            {
                lcArticulo = Convert.ToString(trRow["articulo"]);
                if (!string.IsNullOrWhiteSpace(lcArticulo))
                {
                    _Navegar(Pantalla.Articulo, new List<string>() { lcArticulo });
                }
            }
            else if (tcKeyNavigate == "Tarifa")
            {
                lcArticulo = Convert.ToString(trRow["articulo"]);
                string lcTarifa = Convert.ToString(trRow["tarifa"]);
                string lcFechaini = Convert.ToString(trRow["fechaini"]);
                if (!string.IsNullOrWhiteSpace(lcTarifa))
                {
                    _Navegar(Pantalla.PreciosArticulo, new List<string>() { lcArticulo, lcTarifa, lcFechaini });
                }
            }
        }



        public override void _SetColumnCaptions(Dictionary<string, string> tldTranslate = null)
        {
            // Spanish captions for all nine result columns.
            Dictionary<string, string> translate = new Dictionary<string, string>();

            translate.Add("articulo", "Artículo");
            translate.Add("nombre_articulo", "Nombre artículo");
            translate.Add("tarifa", "Tarifa");
            translate.Add("nombre_tarifa", "Nombre tarifa");
            translate.Add("indicador_tarifa", "Indicador tarifa");
            translate.Add("fechaini", "Fecha inicial");
            translate.Add("fechafin", "Fecha final");
            translate.Add("unidades", "Unidades");
            translate.Add("precio", "Precio");

            base._SetColumnCaptions(translate);

        }


        public override void _SetColumnMasks()
        {
            if (_Resultados == null)
                return;

            //Establecer las máscaras
            foreach (DataColumn ldc in _Resultados.Columns)
            {
                // Column names are lower-cased before matching, so mask assignment does not depend
                // on case. unidades gets the units mask and precio the price mask.
                switch (ldc.ColumnName.ToLower().ToString().Trim())
                {
                    case "unidades":
                        ldc.ExtendedProperties.Add("Mascara", _Mascara_Unidades);
                        break;
                    case "precio":
                        ldc.ExtendedProperties.Add("Mascara", _Mascara_Precios);
                        break;
                }
            }
            base._SetColumnMasks();
        }

        public override List<string> _ReportColumns
        {
            get
            {
                // Links articulo and tarifa to their tables; neither is tied to a company.
                _dicDefEntidades = new Dictionary<string, IDefEntidad>
                {
                    { "articulo", new Clases.DefEntidad { _DB = "GESTION", _Tabla = "ARTICULO", _Campo = "CODIGO", _Relacion = "", _Empresa = false } },
                    { "tarifa", new Clases.DefEntidad { _DB = "GESTION", _Tabla = "TARIFAS", _Campo = "CODIGO", _Relacion = "", _Empresa = false} }
                };

                return new List<string>() { "articulo",  "nombre_articulo",  "tarifa",  "nombre_tarifa",  "indicador_tarifa" , 
                                "fechaini", "fechafin",  "unidades",  "precio"  };
            }
        }

    }
}
