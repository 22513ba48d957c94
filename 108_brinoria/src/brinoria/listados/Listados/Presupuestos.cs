/*
 * Builds the data for the sales-quote listing. Quote headers and lines are read from
 * c_presuv/d_presuv twice: once joined to the customer table and once to the prospect table
 * (prclient). Both queries share one filter tail, and their results are merged and re-sorted by
 * letter, document and line. Price and amount expressions are chosen first from the VAT-included
 * and prompt-payment flags, then spliced into both SELECTs. The lMostrarlineas and lMostrarnotas
 * options choose the report file, the entity lookups registered for report columns, whether
 * validation passes, and whether rows with an empty tipo_iva are kept.
 */
using System;
using System.Collections.Generic;
using System.Data;
using brinoria.@global;
using brinoria.db;
using brinoria.ewbase;
using brinoria.interficies;
using brinoria.listados.Clases;
using brinoria.reports;
using Diccionarios = brinoria.@global.Diccionarios;

namespace brinoria.listados.Listados
{
    public class Presupuestos : DocumentosVenta
    {
        /// <summary>
        /// When true, the amount expressions subtract the header's PRONTO percentage from each line
        /// amount. This class never sets it, so it stays false unless something else assigns it.
        /// </summary>
        protected Boolean _lIncluirDescuentoProntoPago;

        /// <summary>
        /// Company code and digit length are read from the global settings each time an instance is
        /// constructed.
        /// </summary>
        private string _lcEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
        private int _lnDigitos = Convert.ToInt32(EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_digitos));

        public Presupuestos()
        {
            // Marks this listing as the quotes screen.
            _TipoDocPrefix = Clases.Listados.Pantalla.Presupuestos;
        }

        #region Propiedades

        public override string _ReportFile
        {
            get
            {
                // A missing lMostrarlineas option counts as false, so the one-line-per-document
                // layout (opc1) is the default.
                if (_Opcion_Logico("lMostrarlineas", false)) return "presupuestos.opc2.report";
                else return "presupuestos.opc1.report";
            }
        }
        #endregion

        public override DataTable _DataTable()
        {
            // _DocumentosDesglosadoLineas builds and returns its own table, so this empty table is
            // replaced by the query result.
            DataTable ldtResult = new DataTable();
            ldtResult = _DocumentosDesglosadoLineas(ldtResult);

            //Filtrem les columnes del DataTable
            if (typeof(Presupuestos).Name == this.GetType().Name || typeof(PresupuestosVenta).Name == this.GetType().Name)
            {
                // The check compares the runtime type's simple name, so only Presupuestos itself
                // and PresupuestosVenta get trimmed. Any other subclass keeps every column the
                // query returned, including portes and agency data.
                _FilterDataTable(ref ldtResult, "empresa,letra,documento,fecha,cliente,nombre_cliente,articulo,nombre_articulo,talla,color,estado,codagrup,cajas,uniagrup,unidades,peso,servidas,divisa,precio,divisa_precio,dto1,dto2,importe,divisa_importe,tipo_iva,escandal,linia");
            }

            return ldtResult;
        }

        public override List<string> _ReportColumns
        {
            get
            {
                // The dictionary is rebuilt on every read, so lookups registered under a previous
                // lMostrarlineas value don't linger. This also keeps the Add calls below from
                // throwing on duplicate keys.
                _dicDefEntidades = new Dictionary<string, IDefEntidad>();
                List<string> _llstResult = base._ReportColumns;
                Boolean lMostrarlineas = _Opcion_Logico("lMostrarlineas", false);
                
                // tipo_iva, escandal and linia stay in the data table (linia is needed for
                // sorting), but they are removed from the columns offered to the report.
                if (_llstResult.Contains("tipo_iva"))
                {
                    _llstResult.Remove("tipo_iva");
                }

                if (_llstResult.Contains("escandal"))
                {
                    _llstResult.Remove("escandal");
                }

                if (_llstResult.Contains("linia"))
                {
                    _llstResult.Remove("linia");
                }                            

                // With lines shown, the keys are codtitulo, codtitulo1 and so on. codtitulo1 names
                // codtitulo as its relation, so a quote number is resolved within its letter.
                // Without lines, the same letter/number/customer lookups are keyed by letra,
                // documento and cliente instead.
                if (lMostrarlineas)
                {
                    _dicDefEntidades.Add("codtitulo", new DefEntidad { _DB = "GESTION", _Tabla = "C_PRESUV", _Campo = "LETRA", _Relacion = "", _Empresa = true });
                    _dicDefEntidades.Add("codtitulo1", new DefEntidad { _DB = "GESTION", _Tabla = "C_PRESUV", _Campo = "NUMERO", _Relacion = "codtitulo", _Empresa = true });
                    _dicDefEntidades.Add("codtitulo3", new DefEntidad { _DB = "GESTION", _Tabla = "CLIENTES", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
                    _dicDefEntidades.Add("articulo", new DefEntidad { _DB = "GESTION", _Tabla = "ARTICULO", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
                    _dicDefEntidades.Add("talla", new DefEntidad { _DB = "COMUNES", _Tabla = "TALLAS", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
                    _dicDefEntidades.Add("color", new DefEntidad { _DB = "COMUNES", _Tabla = "COLORES", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
                    _dicDefEntidades.Add("codtitulo5", new DefEntidad { _DB = "GESTION", _Tabla = "EMPRESA", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
                }
                else
                {
                    _dicDefEntidades.Add("letra", new DefEntidad { _DB = "GESTION", _Tabla = "C_PRESUV", _Campo = "LETRA", _Relacion = "", _Empresa = true });
                    _dicDefEntidades.Add("documento", new DefEntidad { _DB = "GESTION", _Tabla = "C_PRESUV", _Campo = "NUMERO", _Relacion = "letra", _Empresa = true });
                    _dicDefEntidades.Add("cliente", new DefEntidad { _DB = "GESTION", _Tabla = "CLIENTES", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
                }


                return _llstResult;
            }
        }

        public override Boolean _Valid()
        {
            // An absent option is treated as false without calling _Opcion_Logico.
            Boolean lMostrarLineas = _Opciones.ContainsKey("lMostrarlineas") ? _Opcion_Logico("lMostrarlineas", false) : false;
            // Notes only make sense next to lines. With lMostrarnotas on and lMostrarlineas off,
            // validation fails and _Error_Message holds the text shown to the user.
            if (_Opciones.ContainsKey("lMostrarnotas") && _Opcion_Logico("lMostrarnotas", false) && !lMostrarLineas)
            {
                _Error_Message = "La opción 'Mostrar notas' sólo está disponible con la opción 'Mostrar líneas'.";
                return false;

            }
            return true;
        }


        /// <summary>
        /// Returns a fresh table; the argument is not read. The customer and prospect queries are
        /// built with identical price, amount and portes expressions. Each gets its own customer
        /// filter, then both get the same filter tail, are executed separately and are merged.
        /// </summary>
        protected DataTable _DocumentosDesglosadoLineas(DataTable ldtResult)
        {
            string lcsql = "", lcsqldiv = "", lcjn = "", lcprecio = "", lcimporte = "", lccliente1 = "", lcpreciodiv = String.Empty, lcimportediv = String.Empty;
            
            DataTable ldt = new DataTable();
            DataTable ldt2 = new DataTable();            

            decimal lnfamilia = Convert.ToInt32(EW_GLOBAL._GetVariable("wn_familia"));//obtiene el código de familia
            decimal lnsubfamilia = Convert.ToInt32(EW_GLOBAL._GetVariable("wn_subfamilia"));//obtiene el código de subfamilia
            decimal lnmarcas = Convert.ToInt32(EW_GLOBAL._GetVariable("wn_marcas"));//obtiene el código de marcas
            decimal lnDecimalesGestion = Convert.ToInt32(EW_GLOBAL._GetVariable("wn_decimales"));

            string lcTablaCabPresup = "c_presuv",           // Nom de la taula de caps de documents [PRESUV, PRESUC, ALBARV, ALBARC]
                   lcTablaLinPresup = "d_presuv";           // Nom de la taula de línies de documents [PRESUV, PRESUC, ALBARV, ALBARC]
            // Values outside 1 to 8, including the default 0, add no state condition in the switch
            // below.
            int lnTipoDoc = _Opcion_Entero("nTodosCanceladosTr", 0); // Filtre [0=tots, 1=tots can=si, 2=tots tr=si, 3=tots tr=no, 4=tots can=no, 5=can=si i tr=no, 6=can=si i tr=si, 7=can=no i tr=no, 8=can=no i tr=si]


            // When wl_torbetro is set, the report shows the customer's ERP code instead of the
            // internal code. The join still uses cli.codigo either way.
            lccliente1 = System.Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro")) ? "cli.clienteerp" : "cli.codigo";

            // With VAT included and the discount on, the line amount is reduced by its rounded
            // PRONTO share, then grossed up by the line's VAT rate. For example, IMPORTE 200,
            // PRONTO 2, IVA 21 and two decimals give 200 - 4.00 = 196, and 196 * 1.21 = 237.16.
            // The currency amount uses the currency's own M.DECIMALES instead of wn_decimales.
            if (_AplicarIVAIncluido)
            {
                lcprecio = "D.PRECIOIVA";
                lcpreciodiv = "D.PREDIVIVA";

                if (!_lIncluirDescuentoProntoPago)
                {
                    lcimporte = "D.IMPORTEIVA";
                    lcimportediv = "D.IMPDIVIVA";
                }
                else
                {
                    lcimporte = "ROUND((D.IMPORTE - ROUND(D.IMPORTE*C.PRONTO/100," + System.Convert.ToString(EW_GLOBAL._GetVariable("wn_decimales")) + "))*(1+(TIPDET.IVA/100)),"
                        + System.Convert.ToInt16(EW_GLOBAL._GetVariable("wn_decimales")) + ")";
                    lcimportediv = "ROUND((D.IMPORTEDIV - ROUND(D.IMPORTEDIV*C.PRONTO/100, M.DECIMALES))*(1+(TIPDET.IVA/100)),M.DECIMALES)";
                }
            }
            else
            {
                lcprecio = "D.PRECIO";
                lcpreciodiv = "D.PRECIODIV";

                if (!_lIncluirDescuentoProntoPago)
                {
                    lcimporte = "D.IMPORTE";
                    lcimportediv = "D.IMPORTEDIV";
                }
                else
                {
                    // Without VAT the same discount applies but nothing is grossed up, so the
                    // example above gives 200 - 4.00 = 196.00.
                    lcimporte = "ROUND(D.IMPORTE - ROUND(D.IMPORTE*C.PRONTO/100," + Convert.ToString(EW_GLOBAL._GetVariable("wn_decimales")) + "), "
                        + Convert.ToString(EW_GLOBAL._GetVariable("wn_decimales")) + ")";
                    lcimportediv = "ROUND(D.IMPORTEDIV- ROUND(D.IMPORTEDIV*C.PRONTO/100,M.DECIMALES), M.DECIMALES)";
                }
            }

            // Rows with TipoPrec 3 have their price divided by 1000 inside the SQL, so a stored
            // 2500 is reported as 2.5. Amounts are not adjusted.
            lcprecio = DB.SQLIif("d.TipoPrec=3", lcprecio + "/1000", lcprecio);
            lcpreciodiv = DB.SQLIif("d.TipoPrec=3", lcpreciodiv + "/1000", lcpreciodiv);

            // Only the customer query adds the obra column. The prospect query never selects it,
            // so merged prospect rows have no obra value.
            string lcobracab = _lObra ? "c.obra as obra," : "";

            //###################### Documents de venta amb la taula CLIENTES ####################
            lcsql = "SELECT c.empresa as empresa, c.letra as letra, c.numero as documento, c.fecha, c.traspasado, c.cancelado, " + lcobracab +
                          lccliente1 + " as cliente, cli.nombre as nombre_cliente," + DB.SQLFalse() + " as clipot, " +
                          DB.SQLNvl("cli.codpost", DB.SQLString(new String(' ', 10))) + " as codpos, " +
                          DB.SQLNvl("cli.poblacion", DB.SQLString(new String(' ', 50))) +
                          " as poblacion, d.articulo, d.definicion as nombre_articulo, d.talla, d.color, d.peso, d.tipo_iva, d.cajas, d.unidades, d.servidas, d.linia, " +
                          lcprecio + " as precio, d.dto1, d.dto2, " + lcimporte + " as importe, " + Divisa._ObtenerSqlDivisa("m", "divisa") + ", " +
                          lcpreciodiv + " as divisa_precio, " + lcimportediv + " as divisa_importe, c.pronto, " +
                          DB.SQLNvl("ag.codigo", DB.SQLString(string.Empty)) + " as codigo_agencia, " + DB.SQLNvl("ag.nombre", DB.SQLString(string.Empty)) + " as nombre_agencia, " +
                          DB.SQLNvl("p.importe", 0) + " as portes, " + DB.SQLNvl("p.importeDiv", 0) + " as portesdiv, " + DB.SQLNvl("p.tipo_porte", 0) + " as tipo_porte, " +
                          DB.SQLNvl("tip.iva", 0) + " as iva_portes, " + DB.SQLNvl("p.tipo_iva", DB.SQLString(string.Empty)) + " as tipo_iva_portes, " + DB.SQLNvl("p.iva_inc", 0) + " as ivainc_portes, d.escandal, d.linia, " +
                          DB.SQLNvl("p.inc_fra", 0) + " as inc_fra_portes " +
                          "FROM " + DB.SQLDatabase("gestion", lcTablaCabPresup) +
                          " c inner join " + DB.SQLDatabase("gestion", lcTablaLinPresup) + " d on c.empresa = d.empresa and c.numero=d.numero and c.letra = d.letra " +
                          "inner join " + DB.SQLDatabase("gestion", "clientes") + " cli on c.cliente = cli.codigo " +
                          "left join " + DB.SQLDatabase("gestion", "articulo") + " art on d.articulo = art.codigo " +
                          "LEFT JOIN " + DB.SQLDatabase("GESTION", "MONEDA") + " m ON c.divisa = m.codigo " +
                          "LEFT JOIN " + DB.SQLDatabase("GESTION", "PORTES_PRV") + " p ON c.empresa = p.empresa AND c.numero = p.numero AND c.letra = p.letra " +
                          "LEFT JOIN " + DB.SQLDatabase("GESTION", "AGENCIA") + " ag ON p.agencia = ag.codigo " +
                          "LEFT JOIN " + DB.SQLDatabase("GESTION", "TIPO_IVA") + " tip ON p.tipo_iva = tip.codigo " +
                          "LEFT JOIN " + DB.SQLDatabase("GESTION", "TIPO_IVA") + " tipdet ON d.tipo_iva = tipdet.codigo " +
                          "WHERE " + EW_GLOBAL._Consolida("c.empresa", false, false, "");

            //####################### Documents de venta amb la taula PROSPECTOS ######################
            lcsqldiv = "SELECT c.empresa as empresa, c.letra as letra, c.numero as documento, c.fecha, c.traspasado, c.cancelado," +
                        "c.cliente as cliente, cli.nombre as nombre_cliente," + DB.SQLTrue() + " as clipot, " +
                        DB.SQLNvl("cli.codpost", DB.SQLString(new String(' ', 10))) + " as codpos, " + Divisa._ObtenerSqlDivisa("m", "divisa") + ", " +
                        DB.SQLNvl("cli.poblacion", DB.SQLString(new String(' ', 50))) +
                        " as poblacion, d.articulo, d.definicion as nombre_articulo, d.talla, d.color, d.peso, d.tipo_iva, d.cajas, d.unidades, d.servidas, d.linia, " +
                        lcprecio + " as precio, d.dto1, d.dto2, " + lcimporte + " as importe, " +
                        lcpreciodiv + " as divisa_precio, " + lcimportediv + " as divisa_importe, c.pronto, " +
                        DB.SQLNvl("ag.codigo", DB.SQLString(string.Empty)) + " as codigo_agencia, " + DB.SQLNvl("ag.nombre", DB.SQLString(string.Empty)) + " as nombre_agencia, " +
                        DB.SQLNvl("p.importe", 0) + " as portes, " + DB.SQLNvl("p.importeDiv", 0) + " as portesdiv, " + DB.SQLNvl("p.tipo_porte", 0) + " as tipo_porte, " +
                        DB.SQLNvl("tip.iva", 0) + " as iva_portes, " + DB.SQLNvl("p.tipo_iva", DB.SQLString(string.Empty)) + " as tipo_iva_portes, " + DB.SQLNvl("p.iva_inc", 0) + " as ivainc_portes, " +
                        DB.SQLNvl("p.inc_fra", 0) + " as inc_fra_portes " +
                        "FROM " + DB.SQLDatabase("gestion", lcTablaCabPresup) +
                        " c inner join " + DB.SQLDatabase("gestion", lcTablaLinPresup) + " d on c.empresa = d.empresa and c.numero=d.numero and c.letra = d.letra " +
                        "inner join " + DB.SQLDatabase("gestion", "prclient") + " cli on c.cliente = RTRIM(LTRIM(STR(cli.codigo))) " +
                        "left join " + DB.SQLDatabase("gestion", "articulo") + " art on d.articulo = art.codigo " +
                        "LEFT JOIN " + DB.SQLDatabase("GESTION", "MONEDA") + " m ON c.divisa = m.codigo " +
                        "LEFT JOIN " + DB.SQLDatabase("GESTION", "PORTES_PRV") + " p ON c.empresa = p.empresa AND c.numero = p.numero AND c.letra = p.letra " +
                        "LEFT JOIN " + DB.SQLDatabase("GESTION", "AGENCIA") + " ag ON p.agencia = ag.codigo " +
                        "LEFT JOIN " + DB.SQLDatabase("GESTION", "TIPO_IVA") + " tip ON p.tipo_iva = tip.codigo " +
                        "LEFT JOIN " + DB.SQLDatabase("GESTION", "TIPO_IVA") + " tipdet ON d.tipo_iva = tipdet.codigo " +
                        "WHERE " + EW_GLOBAL._Consolida("c.empresa", false, false, "");

            // The customer filter is the only one applied separately. Customers use the Cliente
            // filter and prospects use the FuturoCliente filter on the same c.cliente column,
            // because the prospect join compares c.cliente with the numeric prclient code
            // converted to trimmed text.
            lcsql += _Filtro_String(_Filtros, Clases.Listados._Tipo_Filtro_String.Cliente, "c", "cliente", Clases.Listados._Operador_Condicional.And, false);
            lcsqldiv += _Filtro_String(_Filtros, Clases.Listados._Tipo_Filtro_String.FuturoCliente, "c", "cliente", Clases.Listados._Operador_Condicional.And, false);
            // Every condition collected in lcjn is appended to both queries, so it must only
            // reference the aliases both share: c, d, art, m, p, ag, tip and tipdet.
            lcjn += _Filtro_Fecha(_Filtros, Clases.Listados._Tipo_Filtro_Fecha.Fecha, "c", "fecha", Clases.Listados._Operador_Condicional.And);
            lcjn += _Filtro_String(_Filtros, Clases.Listados._Tipo_Filtro_String.Letra, "c", "letra", Clases.Listados._Operador_Condicional.And, false);
            lcjn += _Filtro_String(_Filtros, Clases.Listados._Tipo_Filtro_String.Vendedor, "c", "vendedor", Clases.Listados._Operador_Condicional.And, false);
            lcjn += _Filtro_String(_Filtros, Clases.Listados._Tipo_Filtro_String.Articulo, "d", "articulo", Clases.Listados._Operador_Condicional.And, false);
            lcjn += _lObra ? _Filtro_String(_Filtros, Clases.Listados._Tipo_Filtro_String.Obra, "c", "obra", Clases.Listados._Operador_Condicional.And, false) : "";
            lcjn += _Filtro_String(_Filtros, Clases.Listados._Tipo_Filtro_String.Marca, "art", "marca", Clases.Listados._Operador_Condicional.And, false);
            lcjn += _Filtro_String(_Filtros, Clases.Listados._Tipo_Filtro_String.Familia, "art", "familia", Clases.Listados._Operador_Condicional.And, false);
            lcjn += _Filtro_String(_Filtros, Clases.Listados._Tipo_Filtro_String.Subfamilia, "art", "subfamilia", Clases.Listados._Operador_Condicional.And, false);
            lcjn += _Filtro_String(_Filtros, Clases.Listados._Tipo_Filtro_String.Numero, "c", "numero", Clases.Listados._Operador_Condicional.And, false);
            // PORTES_PRV is a left join, so quotes without a portes row have a null agency.
            // Wrapping the column in coalesce makes those rows compare as an empty string, so they
            // still match an agency filter that includes blank.
            lcjn += _Filtro_String(_Filtros, Clases.Listados._Tipo_Filtro_String.Agencia, "p", "agencia", Clases.Listados._Operador_Condicional.And, false).Replace("p.agencia", "coalesce(p.agencia,'')");

            // The currency filter is built by the currency configuration against the header's
            // DIVISA column.
            lcjn += _DivisaConfig.ObtenerFiltroDivisa("DIVISA", "c");

            // Each case number matches the legend on lnTipoDoc. Combined cases add both the
            // cancelled and transferred conditions.
            switch (lnTipoDoc)
            {
                case 1:
                    lcjn += " And c.Cancelado=" + DB.SQLTrue() + " ";// que estan cancelats
                    break;
                case 2:
                    lcjn += " And c.Traspasado=" + DB.SQLTrue() + " "; // que estan traspasats
                    break;
                case 3:
                    lcjn += " And c.Traspasado=" + DB.SQLFalse() + " "; // que no estan traspasats
                    break;
                case 4:
                    lcjn += " And c.Cancelado=" + DB.SQLFalse() + " "; // que no estan cancelats
                    break;
                case 5:
                    lcjn += " And c.Cancelado=" + DB.SQLTrue() + " And c.Traspasado=" + DB.SQLFalse() + " "; // que estan cancelats i no traspasats
                    break;
                case 6:
                    lcjn += " And c.Cancelado=" + DB.SQLTrue() + " And c.Traspasado=" + DB.SQLTrue() + " "; // que estan cancelats i traspasats
                    break;
                case 7:
                    lcjn += " And c.Cancelado=" + DB.SQLFalse() + " And c.Traspasado=" + DB.SQLFalse() + " "; // que no estan cancelats i no traspasats
                    break;
                case 8:
                    lcjn += " And c.Cancelado=" + DB.SQLFalse() + " And c.Traspasado=" + DB.SQLTrue() + " "; // que no estan cancelats i traspasats
                    break;
                default:
                    break;
            }
            
            // Unless lMostrarnotas is on, lines with an empty tipo_iva are dropped. When it is on,
            // they stay in both queries.
            if (!(_Opciones.ContainsKey("lMostrarnotas") ? _Opcion_Logico("lMostrarnotas", false) : false))
            {
                lcjn = lcjn + " And d.tipo_iva != '' ";
            }
            // ORDER BY has to be the last thing in lcjn, because lcjn is appended to the end of
            // both queries. Any condition added after this point would land after the ORDER BY and
            // break the SQL.
            lcjn = lcjn + " ORDER BY c.letra, c.numero, d.linia";
            lcsql += lcjn;
            lcsqldiv += lcjn;

            // Both queries run, even when the prospect one returns nothing.
            DB.SQLExec(lcsql, ref ldt);
            DB.SQLExec(lcsqldiv, ref ldt2);

            // DataTable.Merge matches columns by name, so the prospect query's different column
            // order (divisa comes earlier) does not misalign values. Columns that exist only in
            // the customer result are left empty on prospect rows.
            if (ldt2 != null && ldt2.Rows.Count > 0)
            {
                ldt.Merge(ldt2);
            }

            // Each query was ordered on its own, and merging appends prospect rows at the end.
            // Re-sorting the view and copying it with ToTable interleaves both sources by letter,
            // document and line.
            ldt.DefaultView.Sort = " letra ASC, documento ASC, linia ASC ";
            ldt = ldt.DefaultView.ToTable();
            // The same sorted table is kept in _RefDtGoogleMaps and also returned to the caller.
            _RefDtGoogleMaps = ldt;
            return ldt;
        }
    }
}
