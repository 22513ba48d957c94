/*
 * Builds a price list of active articles. It reads filter values for customer, size, colour,
 * tariff and currency, then selects articles with baja false that match the family, subfamily,
 * brand, code and name filters. EW_PRECIOS._PrecioVenta fills in each row's price. The two
 * discounts are applied in turn, and VAT is then added or removed so the price matches the
 * "CargarIva" option. The listing currency is instance state: a DivisaPrecio filter in _DataTable
 * overwrites it, and _SetColumnCaptions uses it for the price caption's symbol.
 */
using System;
using brinoria.listados.Clases;
using brinoria.global;
using brinoria.functions;
using brinoria.docsven;
using System.Data;
using brinoria.ewbase;
using brinoria.db;
using System.Collections.Generic;
using brinoria.articulo;
using static brinoria.articulo.Articulo;
using Diccionarios = brinoria.@global.Diccionarios;

namespace brinoria.listados.Listados
{

    public class Preufast : brinoria.listados.Clases.Listados
    {
        /// <summary>
        /// Global flag that turns size and colour handling on; when it is off, those filters are
        /// ignored.
        /// </summary>
        private bool _llTalCol = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_color"));
        /// <summary>
        /// Field widths, used both for the blank size and colour values and for the space(n)
        /// columns in the query.
        /// </summary>
        private int _lnAnchoTalla = EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_talla);
        private int _lnAnchoColor = EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_color);
        private string _lcMonedaListado = Convert.ToString((EW_GLOBAL._GetVariable("wc_moneda")));
        private string _lcEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));

        public override void _SetColumnCaptions(Dictionary<string, string> tldTranslate = null)
        {
            // The price caption carries the symbol of the current listing currency, so calling
            // this after _DataTable reflects a DivisaPrecio filter.
            Dictionary<string, string> ldTranslate = new Dictionary<string, string>
            {
                { "codigo", "Código" }, 
                { "nombre_articulo", "Nombre artículo" }, 
                { "talla", "Talla"}, 
                { "color", "Color"}, 
                { "precio", "Precio " + Divisa._ObtenerSimboloDivisa(_lcMonedaListado)}
            };
            base._SetColumnCaptions(ldTranslate);
        }

        public override void _SetColumnWidth(Dictionary<string, int> tldTranslate = null)
        {

            Dictionary<string, int> ldTranslate = new Dictionary<string, int>()
            {
            {"codigo",        200},
            {"nombre_articulo", 400},
            {"talla",         50},
            {"color",         50},
            {"precio",        150}
            };
            base._SetColumnWidth(ldTranslate);
        }

        public override List<string> _ReportColumns
        {
            get
            {
                // talla and color stay in the returned table but are left out of the report
                // columns.
                return new List<string>{"codigo", "nombre_articulo", "precio"};
            }
        }

        public override DataTable _DataTable()
        {

            string lcFiltros = "";
            string lcClienteUnico = "";
            string lcTipoIva = "";
            string lcTallaUnica = "";
            string lcColorUnico = "";
            string lcTarifaUnica = "";
            object tlValor = null;

            bool llCargarIva;

            // TryGetValue sets tlValor to null when the key is missing, so reusing the variable
            // never carries a value over from the previous filter.
            _Filtros.TryGetValue("ClienteUnico", out tlValor);
            if (tlValor != null)
                lcClienteUnico = Convert.ToString(tlValor); ;

            // When size and colour are disabled, blanks of the field width are passed instead; a
            // width of 3 gives "   ".
            if (_llTalCol)
            {
                _Filtros.TryGetValue("TallaUnico", out tlValor);
                if (tlValor != null)
                    lcTallaUnica = Convert.ToString(tlValor);

                _Filtros.TryGetValue("ColorUnico", out tlValor);
                if (tlValor != null)
                    lcColorUnico = Convert.ToString(tlValor);
            }
            else
            {
                //Si no tenemos talla y color por defecto no las recogemos
                lcTallaUnica = new string(' ', _lnAnchoTalla);
                lcColorUnico = new string(' ', _lnAnchoColor);

            }

            _Filtros.TryGetValue("TarifaUnico", out tlValor);
            if (tlValor != null)
                lcTarifaUnica = Convert.ToString(tlValor);

            _Filtros.TryGetValue("DivisaPrecio", out tlValor);
            // Overwrites the instance field, so later price captions also use this currency.
            if (tlValor != null)
                _lcMonedaListado = Convert.ToString(tlValor);



            // Each call appends its condition on the article alias "a"; the result is added after
            // the baja condition.
            lcFiltros += _Filtro_String(_Filtros, _Tipo_Filtro_String.Familia, "a", "familia", _Operador_Condicional.And, false);
            lcFiltros += _Filtro_String(_Filtros, _Tipo_Filtro_String.Subfamilia, "a", "subfamilia", _Operador_Condicional.And, false);
            lcFiltros += _Filtro_String(_Filtros, _Tipo_Filtro_String.Marca, "a", "marca", _Operador_Condicional.And, false);
            lcFiltros += _Filtro_String(_Filtros, _Tipo_Filtro_String.Articulo, "a", "codigo", _Operador_Condicional.And, false);

            _Filtros.TryGetValue("NombreArt", out tlValor);
            if (tlValor != null)
            {
                var lcBusqueda = Convert.ToString(_Filtros["NombreArt"]);
                // The search is lowercased, single quotes are doubled and spaces become %, so "red
                // shirt" becomes LIKE '%red%shirt%' and matches both words in that order with
                // anything between them.
                lcFiltros += " AND LOWER(a.nombre) LIKE '%" + lcBusqueda.ToLower().Replace("'", "''").Replace(' ', '%') + "%'";
            }

            // The query returns talla and color as blank columns and precio as a literal of
            // fourteen zeros with five decimals, so every row starts at price zero, ordered by
            // code.
            DataTable tbArticulos = new DataTable();
            //Cogemos los articulos que coinciden con los filtros.
            DB.SQLExec(@" SELECT a.codigo,a.nombre as nombre_articulo, "
                 + @"space(" + _lnAnchoTalla + ") as talla, "
                 + @"space(" + _lnAnchoColor + ") as color, "
                 + @" " + new string('0', 14) + ".00000 as precio "
                 + " FROM " + DB.SQLDatabase("gestion", "articulo") + " a "
                 + " WHERE a.baja=" + DB.SQLFalse()
                 + (!string.IsNullOrWhiteSpace(lcFiltros) ? " " + lcFiltros : "")
                 + " order by a.codigo", ref tbArticulos);

            llCargarIva = _Opcion_Logico("CargarIva");


            DataTable tldlineas = new DataTable();
            DataTable tldlineasIva = new DataTable();
            decimal precio = 0;
            decimal dto1 = 0;
            decimal dto2 = 0;

            Articulo moArticulo = new Articulo();
            TipoIVA moTipoIva = new TipoIVA();

            foreach (DataRow row in tbArticulos.Rows)
            //Debemos calcular cada uno de sus precios   
            {
                // Reset clears both rows and columns, so each pricing call starts from empty
                // tables.
                tldlineas.Reset();
                tldlineasIva.Reset();
                // A row's price changes only when the status is PreciosOk and at least one line
                // comes back; otherwise it stays at zero.
                if (EW_PRECIOS._PrecioVenta(lcClienteUnico, Convert.ToString(row["codigo"]), //Cliente(cuenta), Articulo
                DateTime.Today, ref tldlineas, ref tldlineasIva, //Fecha, Definicion documento, tabla destino
                _lcMonedaListado, 1, "", // Monedadestino, Cantidad, Idioma
                lcTallaUnica, lcColorUnico, lcTarifaUnica, //Talla, color, tarifa
                false, 0, default, "") //Utilizarurltarifario, tasacambio, parAsignar, OrigenDatos
                == (int)TarifasCalculo.PreciosOk && tldlineas.Rows.Count > 0)
                {
                    //Tenemos que calcular descuentos
                    dto1 = Convert.ToDecimal(tldlineas.Rows[0]["dto1"]);
                    dto2 = Convert.ToDecimal(tldlineas.Rows[0]["dto2"]);
                    precio = Convert.ToDecimal(tldlineas.Rows[0]["precio"]);

                    // Discounts compound: a price of 100 with dto1 10 becomes 90, and dto2 5 then
                    // gives 85.5.
                    if (dto1 > 0)
                        precio -= precio * dto1 / 100;
                    if (dto2 > 0)
                        precio -= precio * dto2 / 100;

                    //Ahora cargaremos el iva
                    if (llCargarIva != Convert.ToBoolean(tldlineas.Rows[0]["iva_inc"]))//Si una tiene iva y la otra no. Calculamos el iva a añadir o quitar
                    {
                        // VAT is adjusted only when the returned iva_inc differs from CargarIva;
                        // both objects are reused, so the code is set before each lookup.
                        moArticulo._Codigo = Convert.ToString(row["codigo"]);
                        // The VAT type depends on the customer and the company as well as the
                        // article.
                        lcTipoIva = moArticulo._Codigo_Iva(lcClienteUnico, _lcEmpresa);
                        moTipoIva._Codigo = lcTipoIva;
                        moTipoIva._Load();
                        // At 21%, adding VAT turns 100 into 121, and removing it divides 121 by
                        // 1.21 back to 100.
                        if (llCargarIva)//Si teniamos que aÑadirlo es por que no estaba calculado
                            precio += precio * moTipoIva._IVA / 100;
                        else//si no es por que no lo queriamos calculado y estaba calculado
                            precio /= 1 + moTipoIva._IVA / 100;
                    }

                    // The price is written into the article row itself, and the article table is
                    // what this method returns.
                    row["precio"] = precio;

                }
            }
            return tbArticulos;
        }

    }
}
