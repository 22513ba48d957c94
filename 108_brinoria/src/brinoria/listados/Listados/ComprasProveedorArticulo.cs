/*
 * Builds the purchases listing by supplier, article or family on top of ComprasDetalle. _DataTable
 * takes the base detail rows and renames two columns. It then reshapes the rows into a line
 * listing, a grouped total or a month-by-month table, chosen by the nArticuloProveedor option (0
 * article, 1 supplier, 2 family) together with lAgrupado and lMostrarmesespor. The line and
 * grouped paths sort, keep or sum columns, add breaks through __Agrupar or __Totalizar and copy
 * the grouping key into multiejercicio; the monthly paths collect one MonthlyData per code and
 * year. _Valid rejects some option combinations, and _ReportColumns, _ReportFile and
 * _NavigateButtons read the same options to choose columns, layout and navigation keys.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using brinoria.objetos;
using brinoria.listados.Clases;
using brinoria.@global;
using System.Windows.Forms.DataVisualization.Charting;

namespace brinoria.listados.Listados
{
    public class ComprasProveedorArticulo : ComprasDetalle
    {
        /// <summary>
        /// Prepares filters and options, lets the base class fetch the detail rows, then passes
        /// them to one of eight helpers chosen by nArticuloProveedor, lMostrarmesespor and
        /// lAgrupado. Month mode comes first: with lMostrarmesespor set, the monthly helper runs
        /// whatever lAgrupado says. Option 2 without months and without lAgrupado, and any option
        /// value outside 0 to 2, return the base table with only the two column renames applied.
        /// </summary>
        public override System.Data.DataTable _DataTable()
        {
            // The notes option is copied into the ComentariosUnico filter, added or overwritten,
            // so the value is already in _Filtros when base._DataTable runs below; moving this
            // after that call would leave the base with the previous value.
            var lMostrarnotasalbaraca = _Opcion_Logico("lMostrarnotasalbara", false);
            if (_Filtros.ContainsKey("ComentariosUnico"))
            {
                _Filtros["ComentariosUnico"] = lMostrarnotasalbaraca;
            }
            else
            {
                _Filtros.Add("ComentariosUnico", lMostrarnotasalbaraca);
            }

            // Mirar si aplicar el filtro especial "Documentos facturados"
            if (_Opcion_Logico("lSolodocumentosfact", false))
            {
                // When lSolodocumentosfact is on, lFacturados is forced to true in _Opciones
                // before the base reads the options; when it is off, an existing lFacturados entry
                // is left as it was, not reset to false.
                if (!_Opciones.ContainsKey("lFacturados"))
                {
                    _Opciones.Add("lFacturados", true);
                }
                else
                {
                    _Opciones["lFacturados"] = true;
                }
            }

            DataTable tdtResult = new DataTable();
            // The base class builds the detail table, and every step below reshapes its rows.
            tdtResult = base._DataTable();
            // The order of these renames matters because a DataTable refuses two columns with the
            // same name: nombre_articulo must first move to nombre_articulo_2 before definicion
            // can take the name nombre_articulo. From here on nombre_articulo holds what the base
            // called definicion, and every helper and report column reads that.
            tdtResult.Columns["nombre_articulo"].ColumnName = "nombre_articulo_2";
            tdtResult.Columns["definicion"].ColumnName = "nombre_articulo";

            // nOpcion picks the listing key, 0 article, 1 supplier, 2 family, the same values the
            // case blocks here and the entity keys in _ReportColumns use.
            int nOpcion = _Opcion_Entero("nArticuloProveedor", 0);
            Boolean lAgrupado = _Opcion_Logico("lAgrupado", false);
            // _lAgrupadoporejercicio is a field shared with every helper below; it is assigned
            // before the switch because the helpers read the field, not the option.
            _lAgrupadoporejercicio = _Opcion_Logico("lAgrupadoporejercic", false);
            bool lMostrarporMeses = _Opcion_Logico("lMostrarmesespor", false);

            // wl_parti decides whether the monthly tables get their month columns moved;
            // Convert.ToBoolean returns false for a null object, so a missing variable means no
            // move.
            bool lPartidas = System.Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_parti"));

            switch (nOpcion)
            {
                case 0:
                    if (lMostrarporMeses)
                    {
                        // The column move runs only after the monthly table is complete, since it
                        // works on column positions that the helper fixes.
                        tdtResult = _ComprasArtAgrupadoMeses(tdtResult);
                        if (lPartidas)
                        {
                            ReordenarColumnasEjercicioPartido(ref tdtResult);
                        }
                    }
                    else if (!lAgrupado)
                    {
                        tdtResult = _ComprasArtDesg(tdtResult);
                    }
                    else
                    {
                        /*********************************************************************
                         *  Compras de un Proveedor Agrupadas por Artículo (LINQ - PLINQ)
                         *  Siempre se visualizan las columnas de divisa
                         *  Se puede seleccionar o no agruparlo por ejercicio para mostrar los datos
                        **********************************************************************/
                        tdtResult = _ComprasArtAgru(tdtResult);
                    }
                    break;
                // The supplier branch uses the same order of tests as the article branch: months,
                // then the line listing, then the grouped totals.
                case 1:
                    if (lMostrarporMeses)
                    {
                        tdtResult = _ComprasProAgrupadoMeses(tdtResult);
                        if (lPartidas)
                        {
                            ReordenarColumnasEjercicioPartido(ref tdtResult);
                        }
                    }
                    else if (!lAgrupado)
                    {
                        tdtResult = _ComprasProDesg(tdtResult);
                    }
                    else
                    {
                        /************************************************************************
                         *  Compras de un Proveedor Agrupadas por Proveedor (LINQ - PLINQ)
                         *  Siempre se visualizan las columnas de divisa
                         *  Se puede seleccionar o no agruparlo por ejercicio para mostrar los datos
                        ************************************************************************/
                        tdtResult = _ComprasProAgru(tdtResult);
                    }
                    break;
                case 2:
                    if (lMostrarporMeses)
                    {
                        tdtResult = _ComprasFamAgrupadoMeses(tdtResult);
                        if (lPartidas)
                        {
                            ReordenarColumnasEjercicioPartido(ref tdtResult);
                        }
                    }
                    else if (lAgrupado)
                    {
                        /*****************************************************************
                         *  Compras de un Proveedor Agrupadas por Familia (LINQ - PLINQ)
                         *  Siempre se visualizan las columnas de divisa
                         *  Se puede seleccionar o no agruparlo por ejercicio para mostrar los datos
                        *****************************************************************/
                        tdtResult = _ComprasFamAgru(tdtResult);
                    }
                    // Option 2 has no line-listing branch: without months and without lAgrupado
                    // the base table falls through unchanged, and _Valid refuses option 2 without
                    // lAgrupado.
                    break;
            }

            return tdtResult;
        }

        /// <summary>
        /// Rotates the month columns so that they start at the month of wd_periodoini. Each pass
        /// takes the column at index 3, the first month column after multiejercicio, the code and
        /// Nombre in the monthly tables. It sets that column's ordinal to Count − 3, which shifts
        /// the columns in between one place left. With wd_periodoini in April, three passes move
        /// Enero, Febrero and Marzo in turn, and they keep their relative order at that position;
        /// in January the loop does not run. _ReportColumns lists the months in the same rotated
        /// order.
        /// </summary>
        protected void ReordenarColumnasEjercicioPartido(ref DataTable tdtDatos)
        {
            // Convert.ToDateTime throws if wd_periodoini cannot be read as a date, and nothing
            // here catches it.
            DateTime dPeriodoAct = System.Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodoini"));
            int nMesEjercicioAct = dPeriodoAct.Month;
            // Mover los meses a la derecha
            for (int i = 1; i < nMesEjercicioAct; i++)
            {
                tdtDatos.Columns[3].SetOrdinal(tdtDatos.Columns.Count - 3);
            }
        }

        /// <summary>
        /// Left empty, so a call through this class changes nothing in tdtResult, whatever
        /// tcDesglosadoColumns holds.
        /// </summary>
        protected override void _FilterDataTable(ref System.Data.DataTable tdtResult, string tcDesglosadoColumns = "")
        {
        }

        /// <summary>
        /// Builds the article-keyed line listing. It sorts the detail rows and keeps a fixed set of
        /// columns. It then groups them with __Agrupar by article, and by year as well when several
        /// years are shown with per-year grouping. Finally it rewrites the labels on the bold rows
        /// of the grouped table. Every row also gets a multiejercicio value copied from the
        /// grouping key column.
        /// </summary>
        DataTable _ComprasArtDesg(DataTable tdtComprasDetalle)
        {
            DataView dv = new DataView(tdtComprasDetalle);
            // Sorting by EJERCICIO first puts each year's lines together before the per-year
            // grouping; otherwise the article leads and the year only breaks ties.
            if (_lAgrupadoporejercicio)
            {
                dv.Sort = "EJERCICIO asc, articulo asc, fecha asc, documento asc";
            }
            else
            {
                dv.Sort = "articulo asc, fecha asc, documento asc, EJERCICIO asc";
            }
            // These are the columns kept, in this order: ToTable(false, …) copies the sorted view
            // into a new table with only them. Every listed name must exist in the base table, or
            // ToTable throws.
            string[] camposARetirar = { "EJERCICIO", "proveedor", "nombre_proveedor", "articulo", "nombre_articulo", "talla", "color", "fecha", "documento", "cajas", "peso", "unidades", "divisa", "precio", "divisa_precio", "dto1", "dto2", "importe", "divisa_importe", "factura" };
            DataTable newTable = dv.ToTable(false, camposARetirar);

            // Si se ha registrado una "confeccion manual" el campo "codigo_articulo" estará vacio, por lo que el listado no lo tratará adecuadamente
            DataRow[] trDesgConceptVarioRows = newTable.Select("articulo = ''");
            {
                // Rows whose articulo is the empty string get a readable name so the grouping
                // shows a label; a DataColumn expression such as articulo = '' does not match
                // DBNull, so rows with a null code keep their name.
                foreach (DataRow t in trDesgConceptVarioRows)
                {
                    t["nombre_articulo"] = "Conceptos varios";
                }
            }

            List<string> lisSum;

            // Decides which columns __Agrupar sums. divisa_importe is added only when a specific
            // currency is set, _DivisaTodas is off and _DivisaCodigo differs from the trimmed
            // wc_moneda variable. With no currency setting, with all currencies, or with the local
            // one, only cajas, unidades, peso and importe are summed. For example,
            // _DivisaEspecifica true, _DivisaTodas false and a code other than wc_moneda select
            // the second list.
            if ((!_DivisaConfig._DivisaEspecifica && !_DivisaConfig._DivisaTodas) || ((!_DivisaConfig._DivisaTodas &&
                                                 _DivisaConfig._DivisaEspecifica &&
                                                 _DivisaConfig._DivisaCodigo ==
                                                 System.Convert.ToString(EW_GLOBAL._GetVariable("wc_moneda")).Trim()) ||
                                                _DivisaConfig._DivisaTodas))
            {
                lisSum = new List<string>()
                {
                    "cajas",
                    "unidades",
                    "peso",
                    "importe"
                };
            }
            else
            {
                lisSum = new List<string>()
                {
                    "cajas",
                    "unidades",
                    "peso",
                    "importe",
                    "divisa_importe"
                };
            }

            // tcColGroupPadre names the column copied into multiejercicio, and its value also
            // tells the label loop which grouping ran: titulo1 for the per-year grouping,
            // EJERCICIO otherwise.
            string tcColGroupPadre = string.Empty;

            // Per-year grouping needs the option on, more than one year selected and at least one
            // row; with a single year or an empty table, the grouping by article alone is used
            // even when the option is on.
            if (_lAgrupadoporejercicio
                && _Ejercicios.Count() > 1
                && newTable.Rows.Count > 0)
            {
                List<string> lisCol = new List<string>()
                {
                    "EJERCICIO",
                    "articulo"
                };

                List<string> lisColNombre = new List<string>()
                {
                    "EJERCICIO",
                    "nombre_articulo"
                };
                // The two-key call groups by year and article and is passed "titulo"; the loops
                // below read titulo1 and titulo2 from its result, so the result must carry those
                // columns.
                newTable = newTable.__Agrupar(lisCol, lisColNombre, lisSum, true, "titulo");
                tcColGroupPadre = "titulo1";
            }
            else
            {
                // The single-key grouping is by article only; each row keeps its own EJERCICIO,
                // which the loop below copies into multiejercicio.
                newTable = newTable.__Agrupar("articulo", "nombre_articulo", lisSum, true);
                tcColGroupPadre = "EJERCICIO";
            }


            // multiejercicio is the column _SetColumnCaptions shows as Ejercicio and
            // _ReportColumns puts first when more than one year is selected.
            newTable.Columns.Add("multiejercicio", typeof(string));

            // Bold rows are read in pairs, with lEncontradoBold flipping between them: the first
            // is treated as a header and the second as its total. The header's name is copied into
            // nombre_proveedor, the name column _ReportColumns shows for this layout, and the
            // total row becomes TOTAL plus that name. For an article named W, the header shows W
            // and the next bold row shows TOTAL W.
            bool lEncontradoBold = false;
            string tcTextoProveedor = "";
            foreach (DataRow d in newTable.Rows)
            {
                if (d["bold"] != DBNull.Value && System.Convert.ToBoolean(d["bold"]))
                {
                    if (!lEncontradoBold)
                    {
                        lEncontradoBold = true;
                        // Outside per-year grouping (option off, or only one year), a blank
                        // nombre_articulo on a header is replaced with Concepto vario before it is
                        // copied.
                        if ((!_lAgrupadoporejercicio) || _Ejercicios.Count()==1)
                        {
                            if (string.IsNullOrWhiteSpace(System.Convert.ToString(d["nombre_articulo"])))
                            {
                                d["nombre_articulo"] = "Concepto vario";
                            }
                        }
                        d["nombre_proveedor"] = d["nombre_articulo"];
                        tcTextoProveedor = System.Convert.ToString(d["nombre_proveedor"]);
                    }
                    else
                    {
                        // If the header had no text, the total row keeps the nombre_proveedor it
                        // already had.
                        if (!string.IsNullOrWhiteSpace(tcTextoProveedor))
                        {
                            d["nombre_proveedor"] = "TOTAL " + tcTextoProveedor;
                        }
                        lEncontradoBold = false;
                    }
                    // In per-year grouping every bold row, header or total, ends with titulo2 in
                    // nombre_proveedor, overwriting what the pair logic just wrote.
                    if (tcColGroupPadre == "titulo1")
                    {
                        d["nombre_proveedor"] = d["titulo2"];
                    }
                }
                // Every row, bold or not, takes multiejercicio from the key column chosen above.
                d["multiejercicio"] = d[tcColGroupPadre];
            }

            return newTable;
        }


        /// <summary>
        /// Builds the article totals. It makes one row per year, article, name, size, colour and
        /// currency, with peso, cajas, unidades, importe and divisa_importe summed. The rows are
        /// sorted and then grouped by article, and by year when several are shown. Unlike the line
        /// listing, no TOTAL pairing is done: bold rows only get a new name in per-year mode.
        /// </summary>
        DataTable _ComprasArtAgru(System.Data.DataTable tdtComprasDetalle)
        {
            DataTable newTable = tdtComprasDetalle;

            // Si se ha registrado una "confeccion manual" el campo "codigo_articulo" estará vacio, por lo que el listado no lo tratará adecuadamente
            DataRow[] trAgruConceptVarioRows = tdtComprasDetalle.Select("articulo = ''");
            {
                // Blank article codes are renamed in the source table before grouping, so all such
                // lines with the same year, size, colour and currency fall into one group labelled
                // Conceptos varios.
                foreach (DataRow t in trAgruConceptVarioRows)
                {
                    t["nombre_articulo"] = "Conceptos varios";
                }
            }

            //LINQ : http://msdn.microsoft.com/es-es/library/bb397927(v=vs.110).aspx
            //PLINQ: http://msdn.microsoft.com/es-es/library/dd460693.aspx
            newTable = (from c in tdtComprasDetalle.AsEnumerable().AsParallel()
                        group c by new
                        {
                            // The key includes nombre_articulo, so rows with the same code but
                            // different names stay apart; Field<string> returns null for DBNull,
                            // and such rows group together.
                            EJERCICIO = c.Field<string>("EJERCICIO"),
                            articulo = c.Field<string>("articulo"),
                            nombre_articulo = c.Field<string>("nombre_articulo"),
                            talla = c.Field<string>("talla"),
                            color = c.Field<string>("color"),
                            divisa = c.Field<string>("divisa")
                        } into g
                        select new
                        {
                            // Field<decimal> throws on DBNull, so every summed column needs a
                            // value on every row. AsParallel does not keep row order, which is why
                            // the result is sorted afterwards.
                            g.Key.EJERCICIO,
                            g.Key.articulo,
                            g.Key.nombre_articulo,
                            g.Key.talla,
                            g.Key.color,
                            peso = g.Sum(y => y.Field<decimal>("peso")),
                            cajas = g.Sum(y => y.Field<decimal>("cajas")),
                            unidades = g.Sum(y => y.Field<decimal>("unidades")),
                            g.Key.divisa,
                            importe = g.Sum(y => y.Field<decimal>("importe")),
                            divisa_importe = g.Sum(y => y.Field<decimal>("divisa_importe"))
                        }).__CopyToDataTable();
            // The sort matches the grouping that follows: year first only when per-year grouping
            // will run, otherwise article, size and colour lead. Copying the DefaultView back with
            // ToTable fixes that order in a new table.
            if (_lAgrupadoporejercicio && _Ejercicios.Count() > 1
                && newTable.Rows.Count > 0)
            {
                // Ordenar por Ejercicio, Artículo, Talla, Color
                newTable.DefaultView.Sort = "EJERCICIO asc, articulo asc, talla asc, color asc ";
            }
            else
            {
                // Ordenar por Artículo, Talla, Color, Ejercicio
                newTable.DefaultView.Sort = "articulo asc, talla asc, color asc, EJERCICIO asc ";
            }

            // Evaluamos el Sort (Ordenación)
            newTable = newTable.DefaultView.ToTable();

            List<string> lisSum;

            // Same currency rule as the line listing: divisa_importe is summed only for a specific
            // currency that is not the local one.
            if ((!_DivisaConfig._DivisaEspecifica && !_DivisaConfig._DivisaTodas) || ((!_DivisaConfig._DivisaTodas &&
                                                _DivisaConfig._DivisaEspecifica &&
                                                _DivisaConfig._DivisaCodigo ==
                                                System.Convert.ToString(EW_GLOBAL._GetVariable("wc_moneda")).Trim()) ||
                                               _DivisaConfig._DivisaTodas))
            {
                lisSum = new List<string>()
                {
                    "peso",
                    "cajas",
                    "unidades",
                    "importe"
                };
            }
            else
            {
                lisSum = new List<string>()
                {
                    "peso",
                    "cajas",
                    "unidades",
                    "importe",
                    "divisa_importe"
                };
            }

            string tcColGroupPadre = string.Empty;

            // Same grouping choice as the line listing, by year and article or by article alone.
            if (_lAgrupadoporejercicio && _Ejercicios.Count() > 1
                && newTable.Rows.Count > 0)
            {
                List<string> lisCol = new List<string>()
                {
                    "EJERCICIO",
                    "articulo"
                };

                List<string> lisColNombre = new List<string>() { "EJERCICIO", "nombre_articulo" };
                newTable = newTable.__Agrupar(lisCol, lisColNombre, lisSum, true, "titulo");
                tcColGroupPadre = "titulo1";
            }
            else
            {
                newTable = newTable.__Agrupar("articulo", "nombre_articulo", lisSum, true);
                tcColGroupPadre = "EJERCICIO";
            }
            newTable.Columns.Add("multiejercicio", typeof(string));


            // Every row copies multiejercicio; bold rows take titulo2 as their name only in
            // per-year mode, and the rest keep what __Agrupar gave them.
            foreach (DataRow d in newTable.Rows)
            {
                d["multiejercicio"] = d[tcColGroupPadre];
                if (d["bold"] != DBNull.Value && System.Convert.ToBoolean(d["bold"]) && tcColGroupPadre == "titulo1")
                {
                    d["nombre_articulo"] = d["titulo2"];
                }
            }

            return newTable;
        }

        /// <summary>
        /// Builds the supplier-keyed line listing. After the same kind of sort, column cut and
        /// grouping as the article version, it makes two passes. The first relabels the bold header
        /// and total pairs into nombre_articulo. The second applies the TOTAL labels again and,
        /// each time the documento value changes, inserts a bold Total albarán row holding the
        /// running sums of cajas, peso, unidades, importe and divisa_importe. multiejercicio is
        /// filled last, so inserted rows get it too.
        /// </summary>
        DataTable _ComprasProDesg(DataTable tdtComprasDetalle)
        {
            DataView dv = new DataView(tdtComprasDetalle);
            if (_lAgrupadoporejercicio)
            {
                dv.Sort = "EJERCICIO asc, proveedor asc, fecha asc, documento asc";
            }
            else
            {
                dv.Sort = "proveedor asc, fecha asc, documento asc, EJERCICIO asc";
            }
            string[] camposARetirar = { "EJERCICIO", "proveedor", "nombre_proveedor", "articulo", "nombre_articulo", "talla", "color", "fecha", "documento", "cajas", "peso", "unidades", "divisa", "precio", "divisa_precio", "dto1", "dto2", "importe", "divisa_importe", "factura" };
            // With _Incluir_GUIDS on, GUID_ID, created and modified are kept as well, so the base
            // table must contain them or ToTable throws; Append returns a new sequence, which is
            // why the array is reassigned.
            if (_Incluir_GUIDS)
            {
                camposARetirar = camposARetirar.Append("GUID_ID").ToArray();
                camposARetirar = camposARetirar.Append("created").ToArray();
                camposARetirar = camposARetirar.Append("modified").ToArray();
            }
            DataTable newTable = dv.ToTable(false, camposARetirar);
            List<string> lisSum;

            // Same currency rule as the other helpers decides whether divisa_importe is summed.
            if ((!_DivisaConfig._DivisaEspecifica && !_DivisaConfig._DivisaTodas) || ((!_DivisaConfig._DivisaTodas &&
                                                 _DivisaConfig._DivisaEspecifica &&
                                                 _DivisaConfig._DivisaCodigo ==
                                                 System.Convert.ToString(EW_GLOBAL._GetVariable("wc_moneda")).Trim()) ||
                                                _DivisaConfig._DivisaTodas))
            {
                lisSum = new List<string>()
                {
                    "cajas",
                    "unidades",
                    "peso",
                    "importe"
                };
            }
            else
            {
                lisSum = new List<string>()
                {
                    "cajas",
                    "unidades",
                    "peso",
                    "importe",
                    "divisa_importe"
                };
            }

            string tcColGroupPadre = string.Empty;

            // Groups by year and supplier when several years are shown with per-year grouping;
            // otherwise groups by supplier alone.
            if (_lAgrupadoporejercicio
                && _Ejercicios.Count() > 1
                && newTable.Rows.Count > 0)
            {
                List<string> lisCol = new List<string>()
                {
                    "EJERCICIO",
                    "proveedor"
                };

                List<string> lisColNombre = new List<string>()
                {
                    "EJERCICIO",
                    "nombre_proveedor"
                };
                newTable = newTable.__Agrupar(lisCol, lisColNombre, lisSum, true, "titulo");
                tcColGroupPadre = "titulo1";
            }
            else
            {
                newTable = newTable.__Agrupar("proveedor", "nombre_proveedor", lisSum, true);
                tcColGroupPadre = "EJERCICIO";
            }
            newTable.Columns.Add("multiejercicio", typeof(string));

            // First pass: the header of each bold pair copies nombre_proveedor into
            // nombre_articulo, the name column _ReportColumns shows for this layout, and the
            // second bold row becomes TOTAL plus that name; in per-year mode titulo2 overwrites
            // both.
            bool lEncontradoBold = false;
            string tcTextoProveedor = "";

            foreach (DataRow d in newTable.Rows)
            {
                if (d["bold"] != DBNull.Value && System.Convert.ToBoolean(d["bold"]))
                {
                    if (!lEncontradoBold)
                    {
                        lEncontradoBold = true;
                        d["nombre_articulo"] = d["nombre_proveedor"];
                        tcTextoProveedor = System.Convert.ToString(d["nombre_articulo"]);
                    }
                    else
                    {
                        if (!string.IsNullOrWhiteSpace(tcTextoProveedor))
                        {
                            d["nombre_articulo"] = "TOTAL " + tcTextoProveedor;
                        }
                        lEncontradoBold = false;
                    }

                    if (tcColGroupPadre == "titulo1")
                    {
                        d["nombre_articulo"] = d["titulo2"];
                    }
                }
            }


            // The second pass resets the pair state and starts the per-document sums at zero; it
            // walks by index because rows are inserted while it runs.
            lEncontradoBold = false;
            tcTextoProveedor = "";
            string tcDocumento = "";
            string tcDocumentoPrevio = "";
            decimal nSumaCajas = 0;
            decimal nSumaPeso = 0;
            decimal nSumaUnidades = 0;
            decimal nSumaImporte = 0;
            decimal nSumaDivisaImporte = 0;

            // Trace for documents A, A, B under one supplier. At the first A nothing is inserted
            // because the previous value is empty. At the second A the value is unchanged. At B a
            // Total albarán A row with the sums of both A lines is inserted before B, and the sums
            // start again from B.
            for (int i = 0; i < newTable.Rows.Count; i++)
            {
                DataRow tdrRow = newTable.Rows[i];

                if (tdrRow["bold"] != DBNull.Value && System.Convert.ToBoolean(tdrRow["bold"]))
                {
                    if (!lEncontradoBold)
                    {
                        lEncontradoBold = true;

                        // Only outside per-year mode is the header text captured again; in
                        // per-year mode tcTextoProveedor stays empty, so total rows keep the
                        // titulo2 label from the first pass.
                        if (tcColGroupPadre == "EJERCICIO")
                        {
                            tcTextoProveedor = System.Convert.ToString(tdrRow["nombre_articulo"]);
                        }
                    }
                    else
                    {
                        if (!string.IsNullOrWhiteSpace(tcTextoProveedor))
                        {
                            tdrRow["nombre_articulo"] = "TOTAL " + tcTextoProveedor;
                        }
                        lEncontradoBold = false;
                    }
                }

                // A DBNull documento becomes ten spaces, which counts as blank. It differs from
                // any real number, so it ends the previous document's subtotal. It is never added
                // to the sums, and as the next previous value it stops a second subtotal from
                // being written.
                tcDocumento = tdrRow["documento"] == DBNull.Value ? new string(' ', 10) : System.Convert.ToString(tdrRow["documento"]);
                if (!string.IsNullOrWhiteSpace(tcDocumentoPrevio) && tcDocumento != tcDocumentoPrevio)
                {
                    // The subtotal row is bold and goes in at the current index, pushing the row
                    // being handled down by one; only the five sums, the label and bold are set,
                    // and every other cell stays DBNull.
                    DataRow tdrNewRow = newTable.NewRow();
                    tdrNewRow["cajas"] = nSumaCajas;
                    tdrNewRow["peso"] = nSumaPeso;
                    tdrNewRow["unidades"] = nSumaUnidades;
                    tdrNewRow["importe"] = nSumaImporte;
                    tdrNewRow["divisa_importe"] = nSumaDivisaImporte;
                    tdrNewRow["nombre_articulo"] = "Total albarán " + tcDocumentoPrevio.Trim();
                    tdrNewRow["bold"] = true;
                    newTable.Rows.InsertAt(tdrNewRow, i);
                    nSumaCajas = 0;
                    nSumaPeso = 0;
                    nSumaUnidades = 0;
                    nSumaImporte = 0;
                    nSumaDivisaImporte = 0;
                    // After the insert, the current row sits at i + 1; this extra step stops the
                    // loop from handling it a second time, which would add its amounts twice and,
                    // for a bold row, flip lEncontradoBold again.
                    i++; // Simplemente no volver a recorrer la que acabo de crear
                }

                // Only rows with a real document number add to the running sums; Convert.ToDecimal
                // throws on DBNull, so these rows need values in all five columns.
                if (!string.IsNullOrWhiteSpace(tcDocumento))
                {
                    nSumaCajas += System.Convert.ToDecimal(tdrRow["cajas"]);
                    nSumaPeso += System.Convert.ToDecimal(tdrRow["peso"]);
                    nSumaUnidades += System.Convert.ToDecimal(tdrRow["unidades"]);
                    nSumaImporte += System.Convert.ToDecimal(tdrRow["importe"]);
                    nSumaDivisaImporte += System.Convert.ToDecimal(tdrRow["divisa_importe"]);
                }

                tcDocumentoPrevio = tcDocumento;
            }

            // This runs after all insertions, so the Total albarán rows also get multiejercicio,
            // copied from their DBNull key cell.
            foreach (DataRow d in newTable.Rows)
            {
                d["multiejercicio"] = d[tcColGroupPadre];

            }

            return newTable;
        }

        /// <summary>
        /// Builds the supplier totals. It makes one row per year, supplier, name, date, currency,
        /// document and invoice, with importe and divisa_importe summed. prov_navegar repeats the
        /// supplier code so that _Navigate can still find it on a row whose proveedor cell is
        /// empty. The rows are then sorted, grouped by supplier (and by year when several are
        /// shown), and their bold pairs are relabelled.
        /// </summary>
        DataTable _ComprasProAgru(System.Data.DataTable tdtComprasDetalle)
        {
            DataTable newTable = tdtComprasDetalle;
            newTable = (from c in tdtComprasDetalle.AsEnumerable().AsParallel()
                        group c by new
                        {
                            // fecha is read as DateTime, so a DBNull date throws here; because
                            // factura is in the key, lines of one document with different factura
                            // values stay on separate rows.
                            EJERCICIO = c.Field<string>("EJERCICIO"),
                            proveedor = c.Field<string>("proveedor"),
                            nombre_proveedor = c.Field<string>("nombre_proveedor"),
                            fecha = c.Field<DateTime>("fecha"),
                            divisa = c.Field<string>("divisa"),
                            documento = c.Field<string>("documento"),
                            factura = c.Field<string>("factura")
                        } into g
                        select new
                        {
                            g.Key.EJERCICIO,
                            g.Key.proveedor,
                            g.Key.nombre_proveedor,
                            g.Key.fecha,
                            g.Key.documento,
                            g.Key.divisa,
                            importe = g.Sum(y => y.Field<decimal>("importe")),
                            divisa_importe = g.Sum(y => y.Field<decimal>("divisa_importe")),
                            g.Key.factura,
                            prov_navegar = g.Key.proveedor
                        }).__CopyToDataTable();

            // Year leads the sort only in per-year mode, matching the grouping below.
            if (_lAgrupadoporejercicio && _Ejercicios.Count() > 1)
            {
                // Ordenar por Ejercicio, Proveedor, Fecha, Documento
                newTable.DefaultView.Sort = "EJERCICIO asc, proveedor asc, fecha asc, documento asc ";
            }
            else
            {
                // Ordenar por Proveedor, Fecha , Documento, Ejercicio
                newTable.DefaultView.Sort = "proveedor asc, fecha asc, documento asc, EJERCICIO asc ";
            }

            // Evaluamos el Sort (Ordenación)
            newTable = newTable.DefaultView.ToTable();

            List<string> lisSum;

            // Only importe is summed by default; divisa_importe joins under the same specific,
            // non-local currency rule used elsewhere.
            if ((!_DivisaConfig._DivisaEspecifica && !_DivisaConfig._DivisaTodas) || ((!_DivisaConfig._DivisaTodas &&
            _DivisaConfig._DivisaEspecifica &&
            _DivisaConfig._DivisaCodigo ==
            System.Convert.ToString(EW_GLOBAL._GetVariable("wc_moneda")).Trim()) ||
            _DivisaConfig._DivisaTodas))
            {
                lisSum = new List<string>()
                {
                    "importe"
                };
            }
            else
            {
                lisSum = new List<string>()
                {
                    "importe",
                    "divisa_importe"
                };
            }

            string tcColGroupPadre = string.Empty;

            if (_lAgrupadoporejercicio && _Ejercicios.Count() > 1
                && newTable.Rows.Count > 0)
            {
                List<string> lisCol = new List<string>()
                {
                    "EJERCICIO",
                    "proveedor"
                };

                List<string> lisColNombre = new List<string>()
                {
                    "EJERCICIO",
                    "nombre_proveedor"
                };
                newTable = newTable.__Agrupar(lisCol, lisColNombre, lisSum, true, "titulo");
                tcColGroupPadre = "titulo1";
            }
            else
            {
                newTable = newTable.__Agrupar("proveedor", "nombre_proveedor", lisSum, true);
                tcColGroupPadre = "EJERCICIO";
            }

            newTable.Columns.Add("multiejercicio", typeof(string));

            // Bold pairs: the header's nombre_proveedor is remembered and the next bold row
            // becomes TOTAL plus it, and in per-year mode titulo2 replaces both. Unlike the line
            // listings, the header keeps its own text here.
            bool lEncontradoBold = false;
            string tcTextoProveedor = "";

            foreach (DataRow d in newTable.Rows)
            {
                if (d["bold"] != DBNull.Value && System.Convert.ToBoolean(d["bold"]))
                {
                    if (!lEncontradoBold)
                    {
                        lEncontradoBold = true;

                        tcTextoProveedor = System.Convert.ToString(d["nombre_proveedor"]);
                    }
                    else
                    {
                        if (!string.IsNullOrWhiteSpace(tcTextoProveedor))
                        {
                            d["nombre_proveedor"] = "TOTAL " + tcTextoProveedor;
                        }
                        lEncontradoBold = false;
                    }
                    if (tcColGroupPadre == "titulo1")
                    {
                        d["nombre_proveedor"] = d["titulo2"];
                    }
                }
                d["multiejercicio"] = d[tcColGroupPadre];
            }

            return newTable;
        }

        /// <summary>
        /// Checks option combinations in a fixed order and stops at the first failure, leaving its
        /// text in _Error_Message. With notes, lAgrupado and option 0 all set, only the first
        /// message is reported.
        /// </summary>
        public override bool _Valid()
        {
            Int32 nOpcion = _Opcion_Entero("nArticuloProveedor", 0);
            bool lMostrarnotasalbaraca = _Opcion_Logico("lMostrarnotasalbara", false);
            bool lAgrupado = _Opcion_Logico("lAgrupado", false);
            bool lMostrarporMeses = _Opcion_Logico("lMostrarmesespor", false);

            if (lMostrarnotasalbaraca && lAgrupado)
            {
                _Error_Message = "Las opciones 'Mostrar notas albaranes' y 'Agrupado' son incompatibles.";
                return false;
            }

            if (lMostrarnotasalbaraca && nOpcion == 0)
            {
                _Error_Message =
                    "Las opciones 'Mostrar notas albaranes' y 'Ordenar por Artículo' son incompatibles.";
                return false;
            }

            // Months with lAgrupado pass only for option 2. Months without lAgrupado pass for
            // options 0 and 1, while option 2 without lAgrupado is refused by the family check
            // below, so for family, month mode always comes with lAgrupado.
            if (lMostrarporMeses && lAgrupado && nOpcion != 2)
            {
                _Error_Message =
                    "Las opciones 'Mostrar meses por:' y 'Agrupado' sólo son compatibles si se selecciona ordenación por 'Familia'.";
                return false;
            }
            if (lMostrarporMeses && lMostrarnotasalbaraca)
            {
                _Error_Message =
                    "Las opciones 'Mostrar meses por:' y 'Mostrar notas albaranes' son incompatibles.";
                return false;
            }

            // Taken together with the notes checks above, among options 0 to 2 the notes option
            // passes only with option 1, no lAgrupado and no month mode: the supplier line
            // listing.
            if (nOpcion == 2 && !lAgrupado)
            {
                _Error_Message =
                    "La opción 'Agrupado' es obligatoria cuando se indica la opción de 'Orden: Familia'.";
                return false;
            }

            // _lIncluirDescuentoProntoPago is written here as a side effect and only when every
            // earlier check passed; a validation that fails earlier leaves the previous value in
            // place.
            _lIncluirDescuentoProntoPago = _Opciones.ContainsKey("lIncluirdescuentopr") && _Opcion_Logico("lIncluirdescuentopr", false);

            // The prompt-payment discount passes only with lAgrupado and option 1, the supplier
            // totals; for example, lAgrupado with option 2 fails the second half of this test.
            if ((_lIncluirDescuentoProntoPago && !lAgrupado) ||
                (_lIncluirDescuentoProntoPago && lAgrupado && nOpcion != 1))
            {
                _Error_Message = "No es posible aplicar el descuento por pronto pago en listados con desglose por líneas." + Environment.NewLine + Environment.NewLine + "Para aplicar este descuento, debes seleccionar la opción \"Agrupado\" y que el \"Orden\" del listado sea por \"Proveedor\".";
                return false;
            }

            return true;
        }

        /// <summary>
        /// Wires the option controls and sets the starting selections. toControlsOpciones is
        /// dereferenced without a null check, so despite its default it must be supplied. The
        /// handlers are lambdas that capture the dictionary, and each call attaches another set of
        /// them.
        /// </summary>
        public override void _SetDefaultValues(Dictionary<string, object> toControlsFiltros = null, Dictionary<string, object> toControlsOpciones = null)
        {
            if (toControlsOpciones.ContainsKey("chAgrupado"))
            {
                ((ewcheckbox)toControlsOpciones["chAgrupado"]).CheckedChanged += (sender, e) =>
                {
                    chkAgrupdado_CheckedChanged(sender, e, toControlsOpciones);
                };
            }

            // The index is set before SelectedValueChanged is subscribed, so this first selection
            // does not run the handler below.
            if (toControlsOpciones.ContainsKey("cmbArticuloProveedor"))
            {
                //By Default order "Proveedor"
                ((ewcombobox)toControlsOpciones["cmbArticuloProveedor"]).SelectedIndex = 1;
                ((ewcombobox)toControlsOpciones["cmbArticuloProveedor"]).SelectedValueChanged += (sender, e) =>
                {
                    ComprasProveedorArticulo_SelectedValueChanged(sender, e, toControlsOpciones);
                };
            }

            //By Default Facturados 
            if (toControlsOpciones.ContainsKey("cmbAcogidosNoAcogido"))
            {
                ((ewcombobox)toControlsOpciones["cmbAcogidosNoAcogido"]).SelectedIndex = 2;
            }
        }

        /// <summary>
        /// Choosing index 2, marked as family, ticks chAgrupado; choosing another index leaves it
        /// as it is, and nothing happens if there is no chAgrupado control.
        /// </summary>
        void ComprasProveedorArticulo_SelectedValueChanged(object sender, EventArgs e, Dictionary<string, object> toControlsOpciones)
        {
            if (((ewcombobox)toControlsOpciones["cmbArticuloProveedor"]).SelectedIndex == 2 && toControlsOpciones.ContainsKey("chAgrupado"))
            {// Familia
                ((ewcheckbox)toControlsOpciones["chAgrupado"]).Checked = true;
            }
        }

        /// <summary>
        /// Disables chMostrarnotasdelosa while chAgrupado is checked and enables it when unchecked;
        /// its checked state is not touched, so a box ticked before stays ticked while disabled.
        /// Does nothing unless both controls exist.
        /// </summary>
        void chkAgrupdado_CheckedChanged(object sender, EventArgs e, Dictionary<string, object> toControlsOpciones = null)
        {
            if (toControlsOpciones.ContainsKey("chAgrupado") && toControlsOpciones.ContainsKey("chMostrarnotasdelosa"))
            {
                ewcheckbox chkMostrarNotaAlbaran = (ewcheckbox)toControlsOpciones["chMostrarnotasdelosa"];
                ewcheckbox chkAgrupado = (ewcheckbox)toControlsOpciones["chAgrupado"];

                chkMostrarNotaAlbaran.Enabled = !chkAgrupado.Checked;
            }
        }

        /// <summary>
        /// The tldTranslate argument is replaced by a fixed two-entry map before the base call, so
        /// whatever a caller passes is not used.
        /// </summary>
        public override void _SetColumnCaptions(Dictionary<string, string> tldTranslate = null)
        {
            tldTranslate = new Dictionary<string, string>()
            {
                {"multiejercicio", "Ejercicio"},
                {"nombre_familia","Nombre"}
            };
            base._SetColumnCaptions(tldTranslate);
        }

        /// <summary>
        /// In month mode, adds a Mascara extended property to the month columns and the closing
        /// total column: the importe mask when nImporteUnidadesco is 0, the unidades mask for any
        /// other value. Nothing happens without results, and outside month mode only the base call
        /// runs. ExtendedProperties.Add throws on a key that already exists, so a column that
        /// already has Mascara cannot be given another here.
        /// </summary>
        public override void _SetColumnMasks()
        {
            if (_Resultados == null)
            {
                return;
            }

            foreach (DataColumn tcCol in _Resultados.Columns)
            {
                if (_Opcion_Logico("lMostrarmesespor", false))
                {
                    if (tcCol.ColumnName.ToString().Trim() == "Enero"
                        || tcCol.ColumnName.ToString().Trim() == "Febrero"
                        || tcCol.ColumnName.ToString().Trim() == "Marzo"
                        || tcCol.ColumnName.ToString().Trim() == "Abril"
                        || tcCol.ColumnName.ToString().Trim() == "Mayo"
                        || tcCol.ColumnName.ToString().Trim() == "Junio"
                        || tcCol.ColumnName.ToString().Trim() == "Julio"
                        || tcCol.ColumnName.ToString().Trim() == "Agosto"
                        || tcCol.ColumnName.ToString().Trim() == "Septiembre"
                        || tcCol.ColumnName.ToString().Trim() == "Octubre"
                        || tcCol.ColumnName.ToString().Trim() == "Noviembre"
                        || tcCol.ColumnName.ToString().Trim() == "Diciembre"
                        || tcCol.ColumnName.ToString().Trim() == "Unidades"
                        || tcCol.ColumnName.ToString().Trim() == "Importe"
                        )
                    {
                        if (_Opcion_Entero("nImporteUnidadesco", 0) == 0)
                        {
                            tcCol.ExtendedProperties.Add("Mascara", _Mascara_Importe);
                        }
                        else
                        {
                            tcCol.ExtendedProperties.Add("Mascara", _Mascara_Unidades);
                        }
                    }
                }
            }
            base._SetColumnMasks();
        }


        /// <summary>
        /// Returns the columns the report shows, in order, and as a side effect rebuilds
        /// _dicDefEntidades, which pairs some of those names with DefEntidad descriptions (_DB,
        /// _Tabla, _Campo). It reads the same options as _DataTable, and the names listed match the
        /// columns the helpers create for those options.
        /// </summary>
        public override List<string> _ReportColumns
        {
            get
            {
                Int32 nOpcion = _Opcion_Entero("nArticuloProveedor", 0);
                Boolean lAgrupado = _Opcion_Logico("lAgrupado", false);

                _dicDefEntidades = new Dictionary<string, brinoria.interficies.IDefEntidad>();
                List<string> lisColumns = new List<string>();

                // multiejercicio leads only when more than one year is selected; with a single
                // year the column still exists in the table but is not listed.
                if (_Ejercicios.Count() > 1)
                {
                    lisColumns.Add("multiejercicio");
                }

                if (_Opcion_Logico("lMostrarmesespor", false))
                {
                    // true only for nImporteUnidadesco 1, which selects Unidades as the closing
                    // column, otherwise Importe; the monthly helpers use the same test to create
                    // that column.
                    bool importeOunidad = _Opcion_Entero("nImporteUnidadesco", 0) == 1 ? true : false;
                    List<string> meses = new List<string>
                        {
                            "Enero",
                            "Febrero",
                            "Marzo",
                            "Abril",
                            "Mayo",
                            "Junio",
                            "Julio",
                            "Agosto",
                            "Septiembre",
                            "Octubre",
                            "Noviembre",
                            "Diciembre",
                        };
                    DateTime fechaOrigen = System.Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodoini"));
                    int mesEjercicioActual = fechaOrigen.Month;

                    if (nOpcion == 0)
                    {
                        _dicDefEntidades.Add("Articulo", new brinoria.listados.Clases.DefEntidad { _DB = "GESTION", _Tabla = "ARTICULO", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
                        lisColumns.Add("Articulo");
                        lisColumns.Add("Nombre");

                        // The months start at the month of wd_periodoini and wrap around. With
                        // April, (4 + i − 1) % 12 gives indexes 3 to 11 for i = 0 to 8, Abril to
                        // Diciembre, then 0 to 2, Enero to Marzo. The list is rotated whether or
                        // not wl_parti is set; only the table's own column move depends on it.
                        for (int i = 0; i < 12; i++)
                        {
                            lisColumns.Add(meses[(mesEjercicioActual + i - 1) % 12]);
                        }
                        if (importeOunidad)
                        {
                            lisColumns.Add("Unidades");
                        }
                        else
                        {
                            lisColumns.Add("Importe");
                        }
                        return lisColumns;
                    }
                    else if (nOpcion == 1)
                    {
                        _dicDefEntidades.Add("Proveedor", new brinoria.listados.Clases.DefEntidad { _DB = "GESTION", _Tabla = "PROVEED", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
                        lisColumns.Add("Proveedor");
                        lisColumns.Add("Nombre");
                        for (int i = 0; i < 12; i++)
                        {
                            lisColumns.Add(meses[(mesEjercicioActual + i - 1) % 12]);
                        }
                        if (importeOunidad)
                        {
                            lisColumns.Add("Unidades");
                        }
                        else
                        {
                            lisColumns.Add("Importe");
                        }
                        return lisColumns;
                    }

                    // Any option other than 0 and 1 gets the family columns in month mode.
                    _dicDefEntidades.Add("Familia", new brinoria.listados.Clases.DefEntidad { _DB = "GESTION", _Tabla = "FAMILIAS", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
                    lisColumns.Add("Familia");
                    lisColumns.Add("Nombre");

                    for (int i = 0; i < 12; i++)
                    {
                        lisColumns.Add(meses[(mesEjercicioActual + i - 1) % 12]);
                    }
                    if (importeOunidad)
                    {
                        lisColumns.Add("Unidades");
                    }
                    else
                    {
                        lisColumns.Add("Importe");
                    }

                    return lisColumns;
                }

                switch (nOpcion)
                {
                    case 0:
                        // Both article layouts describe talla and color; only the line listing
                        // adds documento and proveedor.
                        _dicDefEntidades.Add("talla", new brinoria.listados.Clases.DefEntidad { _DB = "COMUNES", _Tabla = "TALLAS", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
                        _dicDefEntidades.Add("color", new brinoria.listados.Clases.DefEntidad { _DB = "COMUNES", _Tabla = "COLORES", _Campo = "CODIGO", _Relacion = "", _Empresa = false });

                        if (!lAgrupado)
                        {
                            _dicDefEntidades.Add("documento", new brinoria.listados.Clases.DefEntidad { _DB = "GESTION", _Tabla = "C_ALBCOM", _Campo = "NUMERO", _Relacion = "", _Empresa = true });
                            _dicDefEntidades.Add("proveedor", new brinoria.listados.Clases.DefEntidad { _DB = "GESTION", _Tabla = "C_ALBCOM", _Campo = "PROVEEDOR", _Relacion = "documento", _Empresa = true });
                            // In the article line listing the article is not a column of its own:
                            // its name reaches the report through nombre_proveedor, which
                            // _ComprasArtDesg fills on header rows.
                            lisColumns.Add("proveedor");
                            lisColumns.Add("nombre_proveedor");
                            lisColumns.Add("talla");
                            lisColumns.Add("color");
                            lisColumns.Add("fecha");
                            lisColumns.Add("documento");
                            lisColumns.Add("cajas");
                            lisColumns.Add("peso");
                            lisColumns.Add("unidades");
                            lisColumns.Add("divisa");
                            lisColumns.Add("precio");
                            lisColumns.Add("divisa_precio");
                            lisColumns.Add("dto1");
                            lisColumns.Add("dto2");
                            lisColumns.Add("importe");
                            lisColumns.Add("divisa_importe");
                            lisColumns.Add("factura");
                            return lisColumns;
                        }
                        else
                        {
                            _dicDefEntidades.Add("articulo", new brinoria.listados.Clases.DefEntidad { _DB = "GESTION", _Tabla = "ARTICULO", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
                            lisColumns.Add("articulo");
                            lisColumns.Add("nombre_articulo");
                            lisColumns.Add("talla");
                            lisColumns.Add("color");
                            lisColumns.Add("cajas");
                            lisColumns.Add("peso");
                            lisColumns.Add("unidades");
                            lisColumns.Add("divisa");
                            lisColumns.Add("importe");
                            lisColumns.Add("divisa_importe");
                            return lisColumns;
                        }
                    case 1:
                        if (!lAgrupado)
                        {
                            _dicDefEntidades.Add("talla", new brinoria.listados.Clases.DefEntidad { _DB = "COMUNES", _Tabla = "TALLAS", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
                            _dicDefEntidades.Add("color", new brinoria.listados.Clases.DefEntidad { _DB = "COMUNES", _Tabla = "COLORES", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
                            _dicDefEntidades.Add("articulo", new brinoria.listados.Clases.DefEntidad { _DB = "GESTION", _Tabla = "ARTICULO", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
                            lisColumns.Add("articulo");
                            lisColumns.Add("nombre_articulo");
                            lisColumns.Add("talla");
                            lisColumns.Add("color");
                            lisColumns.Add("fecha");
                            lisColumns.Add("documento");
                            lisColumns.Add("cajas");
                            lisColumns.Add("peso");
                            lisColumns.Add("unidades");
                            lisColumns.Add("divisa");
                            lisColumns.Add("precio");
                            lisColumns.Add("divisa_precio");
                            lisColumns.Add("dto1");
                            lisColumns.Add("dto2");
                            lisColumns.Add("importe");
                            lisColumns.Add("divisa_importe");
                            lisColumns.Add("factura");
                            return lisColumns;
                        }
                        else
                        {
                            // The supplier totals replace the dictionary completely: documento
                            // gets one description, and proveedor gets a list of two, the first
                            // tied to documento through _Relacion and the second to PROVEED.
                            _dicDefEntidades = new Dictionary<string, brinoria.interficies.IDefEntidad> {
                                {"documento", new brinoria.listados.Clases.DefEntidad {
                                     _DB = "GESTION", _Tabla = "C_ALBCOM", _Campo = "NUMERO", _Relacion = "", _Empresa = true}},
                                {"proveedor",
                                     new brinoria.listados.Clases.DefEntidad {
                                         _lisEntidades =    new List<brinoria.interficies.IDefEntidad>{
                                             new brinoria.listados.Clases.DefEntidad {
                                             _DB = "GESTION", _Tabla = "C_ALBCOM", _Campo = "PROVEEDOR", _Relacion = "documento", _Empresa = true
                                             },
                                             new brinoria.listados.Clases.DefEntidad {
                                             _DB = "GESTION", _Tabla = "PROVEED", _Campo = "CODIGO", _Relacion = "", _Empresa = false
                                             }
                                        }
                                     }
                                }
                            };


                            lisColumns.Add("proveedor");
                            lisColumns.Add("nombre_proveedor");
                            lisColumns.Add("fecha");
                            lisColumns.Add("documento");
                            lisColumns.Add("divisa");
                            lisColumns.Add("importe");
                            lisColumns.Add("divisa_importe");
                            lisColumns.Add("factura");
                            return lisColumns;
                        }

                    // The family columns do not depend on lAgrupado, and _Valid lets option 2
                    // through only with lAgrupado set.
                    case 2:
                        _dicDefEntidades.Add("familia", new brinoria.listados.Clases.DefEntidad { _DB = "GESTION", _Tabla = "FAMILIAS", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
                        lisColumns.Add("familia");
                        lisColumns.Add("nombre_familia");
                        lisColumns.Add("unidades");
                        lisColumns.Add("divisa");
                        lisColumns.Add("importe");
                        lisColumns.Add("divisa_importe");
                        return lisColumns;

                    // Any other option value gets only multiejercicio, or no column at all when a
                    // single year is selected.
                    default:
                        return lisColumns;
                }
            }
        }

        /// <summary>
        /// Picks the report layout from the same options. Month mode always returns one file before
        /// the switch; otherwise each option and lAgrupado pair has its own, and option 2 without
        /// lAgrupado or an unknown option returns an empty name.
        /// </summary>
        public override string _ReportFile
        {
            get
            {
                Int32 nOpcion = _Opcion_Entero("nArticuloProveedor", 0);
                Boolean lAgrupado = _Opcion_Logico("lAgrupado", false);
                if (_Opcion_Logico("lMostrarmesespor", false))
                {
                    return "list_compras_proveedor_articulo_meses_gen.report";
                }
                switch (nOpcion)
                {
                    case 0:
                        if (!lAgrupado)
                        {
                            return "list_compras_proveedor_articulo_opc1.report";
                        }
                        else
                        {
                            return "list_compras_proveedor_articulo_opc2.report";
                        }
                    case 1:
                        if (!lAgrupado)
                        {
                            return "list_compras_proveedor_articulo_opc3.report";
                        }
                        else
                        {
                            return "list_compras_proveedor_articulo_opc4.report";
                        }
                    case 2:
                        if (!lAgrupado)
                        {
                            return "";
                        }
                        else
                        {
                            return "list_compras_proveedor_articulo_opc5.report";
                        }
                    default:
                        return "";
                }
            }
        }

        /// <summary>
        /// Returns a one-entry dictionary whose key matches a case in _Navigate. lAgrupado is
        /// tested first: option 0 gives Articulo, option 2 or any other value gives Familia, and
        /// option 1 gives Proveedor with months and AlbaCom without. Without lAgrupado, month mode
        /// chooses by option the same way, and plain line listings get AlbaCom.
        /// </summary>
        public override Dictionary<string, string> _NavigateButtons
        {
            get
            {
                Int32 nOpcion = _Opcion_Entero("nArticuloProveedor", 0);
                Boolean lAgrupado = _Opcion_Logico("lAgrupado", false);
                bool lMostrarmesespor = _Opcion_Logico("lMostrarmesespor", false);
                if (lAgrupado)
                {
                    if (nOpcion == 0)
                    {
                        return new Dictionary<string, string>() { 
                            { "Articulo", "&Ver artículo" }
                        };
                    }
                    else if (nOpcion == 1)
                    {
                        if (lMostrarmesespor){
                            return new Dictionary<string, string>() { { "Proveedor", "&Ver proveedor" } };
                        }
                        return new Dictionary<string, string>() { 
                            { "AlbaCom", "&Ver documento" }
                        };
                    }
                    else
                    {
                        return new Dictionary<string, string>() { 
                            { "Familia", "&Ver familia" }
                        };
                    }
                }
                if (lMostrarmesespor)
                {
                    if (nOpcion == 0)
                    {
                        return new Dictionary<string, string>() { 
                            { "Articulo", "&Ver artículo" }
                        };
                    }
                    else if (nOpcion == 1)
                    {
                        return new Dictionary<string, string>() { 
                            { "Proveedor", "&Ver proveedor" }
                        };
                    }
                    else
                    {
                        return new Dictionary<string, string>() { 
                            { "Familia", "&Ver familia" }
                        };
                    }
                }
                return new Dictionary<string, string>() { 
                    { 
                        "AlbaCom", "&Ver documento" 
                    } 
                };
            }
            // The setter passes the value on to the base property; the getter above does not read
            // it back.
            set
            {
                base._NavigateButtons = value;
            }
        }

        /// <summary>
        /// Opens the screen for the chosen key, and does nothing for a null row, an unknown key or
        /// a row missing a needed value. Looking up a column by name falls back to a
        /// case-insensitive match, so the capitalised Articulo, Proveedor and Familia columns of
        /// the monthly tables answer to the lower-case names used here.
        /// </summary>
        public override void _Navigate(string tcKeyNavigate, DataRow trRow)
        {
            if (trRow == null)
            {
                return;
            }
            string tcValue = "";
            switch (tcKeyNavigate)
            {
                case "AlbaCom":
                    // AlbaCom needs the document number and the supplier; when the proveedor cell
                    // is empty, the supplier comes from prov_navegar, which only _ComprasProAgru
                    // adds.
                    string tcDocumento = trRow.Table.Columns.Contains("documento") ? System.Convert.ToString(trRow["documento"]) : "";
                    tcValue = (trRow.Table.Columns.Contains("proveedor")
                               ? System.Convert.ToString(trRow["proveedor"])
                               : "");
                    tcValue = String.IsNullOrEmpty(tcValue) && trRow.Table.Columns.Contains("prov_navegar")? System.Convert.ToString(trRow["prov_navegar"]):tcValue;
                    // ejercicio is read without a Contains check, so the row's table must have a
                    // column of that name in some casing, or the DataRow indexer throws
                    // ArgumentException.
                    string tcValue2 = System.Convert.ToString(trRow["ejercicio"]);
                    // All four values, the company from _lcEmpresa included, must be non-blank
                    // before navigating; the screen receives company, document, supplier and year
                    // in that order.
                    if (!string.IsNullOrWhiteSpace(_lcEmpresa) &&
                        !string.IsNullOrWhiteSpace(tcDocumento) &&
                        !string.IsNullOrWhiteSpace(tcValue) && !string.IsNullOrWhiteSpace(tcValue2))
                    {
                        _Navegar(brinoria.listados.Clases.Listados.Pantalla.AlbaCom,
                                 new List<string>() { _lcEmpresa, tcDocumento, tcValue, tcValue2 },
                                 null);
                    }
                    break;
                case "Articulo":
                    tcValue = (trRow.Table.Columns.Contains("articulo") ? System.Convert.ToString(trRow["articulo"]) : "");
                    if (!string.IsNullOrWhiteSpace(tcValue))
                    {
                        _Navegar(brinoria.listados.Clases.Listados.Pantalla.Articulo, new List<string>() { tcValue }, null);
                    }
                    break;
                case "Proveedor":
                    tcValue = (trRow.Table.Columns.Contains("proveedor")
                               ? System.Convert.ToString(trRow["proveedor"])
                               : "");
                    if (!string.IsNullOrWhiteSpace(tcValue))
                    {
                        _Navegar(brinoria.listados.Clases.Listados.Pantalla.Proveedores, new List<string>() { tcValue },
                                 null);
                    }
                    break;
                case "Familia":
                    // familia is read without a Contains check, so this key works only on tables
                    // with a familia column, which both family layouts have.
                    tcValue = (System.Convert.ToString(trRow["familia"]));
                    if (!string.IsNullOrWhiteSpace(tcValue))
                    {
                        _Navegar(brinoria.listados.Clases.Listados.Pantalla.Familia, new List<string>() { tcValue }, null);
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Builds the family totals. Blank family codes get the Familia genérica name, then rows
        /// are grouped by year, family, name and currency, with unidades, importe and
        /// divisa_importe summed, and the result is sorted. With per-year grouping, __Agrupar adds
        /// the year breaks; otherwise __Totalizar is called with the sum list and the TOTAL FINAL
        /// label.
        /// </summary>
        DataTable _ComprasFamAgru(System.Data.DataTable tdtComprasDetalle)
        {
            DataTable newTable = tdtComprasDetalle;

            DataRow[] trAgruGenericaFamiliaRows = tdtComprasDetalle.Select("familia = ''");
            {
                foreach (DataRow t in trAgruGenericaFamiliaRows)
                {
                    t["nombre_familia"] = "Familia genérica";
                }
            }

            newTable = (from c in tdtComprasDetalle.AsEnumerable().AsParallel()
                        group c by new
                        {
                            // The key includes the currency, so a family bought in two currencies
                            // gives two rows per year.
                            EJERCICIO = c.Field<string>("EJERCICIO"),
                            familia = c.Field<string>("familia"),
                            nombre_familia = c.Field<string>("nombre_familia"),
                            divisa = c.Field<string>("divisa")
                        } into g
                        select new
                        {
                            g.Key.EJERCICIO,
                            g.Key.familia,
                            g.Key.nombre_familia,
                            unidades = g.Sum(y => y.Field<decimal>("unidades")),
                            g.Key.divisa,
                            importe = g.Sum(y => y.Field<decimal>("importe")),
                            divisa_importe = g.Sum(y => y.Field<decimal>("divisa_importe"))
                        }).__CopyToDataTable();
            if (_lAgrupadoporejercicio && _Ejercicios.Count() > 1 && newTable.Rows.Count > 0)
            {
                // Ordenar por Ejercicio, Familia
                newTable.DefaultView.Sort = "EJERCICIO asc, familia asc ";
            }
            else
            {
                // Ordenar por Familia, Ejercicio
                newTable.DefaultView.Sort = "familia asc, EJERCICIO asc ";
            }

            // Evaluamos el Sort (Ordenación)
            newTable = newTable.DefaultView.ToTable();

            List<string> lisSum;

            // Same currency rule as the other helpers, applied to unidades and importe.
            if ((!_DivisaConfig._DivisaEspecifica && !_DivisaConfig._DivisaTodas) || ((!_DivisaConfig._DivisaTodas &&
                _DivisaConfig._DivisaEspecifica &&
                _DivisaConfig._DivisaCodigo ==
                System.Convert.ToString(EW_GLOBAL._GetVariable("wc_moneda")).Trim()) ||
               _DivisaConfig._DivisaTodas))
            {
                lisSum = new List<string>()
                {
                    "unidades",
                    "importe"
                };
            }
            else
            {
                lisSum = new List<string>()
                {
                    "unidades",
                    "importe",
                    "divisa_importe"
                };
            }

            string tcColGroupPadre = string.Empty;

            if (_lAgrupadoporejercicio &&
                _Ejercicios.Count() > 1 &&
                    newTable.Rows.Count > 0)
            {
                List<string> lisCol = new List<string>()
                {
                    "EJERCICIO",
                    "familia"
                };

                List<string> lisColNombre = new List<string>()
                {
                    "EJERCICIO",
                    "nombre_familia"
                };
                newTable = newTable.__Agrupar(lisCol, lisColNombre, lisSum, true, "titulo");
                tcColGroupPadre = "titulo1";
            }
            else
            {
                // Outside per-year mode the rows stay one per family, name and currency;
                // __Totalizar receives the sum list, the number 2 and the TOTAL FINAL label.
                newTable = newTable.__Totalizar(lisSum, 2, "TOTAL FINAL", brinoria.listados.Clases.Listados._Operacion_Calculo.Suma);

                tcColGroupPadre = "EJERCICIO";
            }

            newTable.Columns.Add("multiejercicio", typeof(string));

            // The loop reads bold on every row, so the __Totalizar result must also carry that
            // column; bold rows take titulo2 as their name only when __Agrupar ran.
            foreach (DataRow d in newTable.Rows)
            {
                d["multiejercicio"] = d[tcColGroupPadre];
                if (d["bold"] != DBNull.Value && System.Convert.ToBoolean(d["bold"]) && tcColGroupPadre == "titulo1")
                {
                    d["nombre_familia"] = d["titulo2"];
                }

            }
            return newTable;

        }

        /// <summary>
        /// Builds the family-by-month table. It creates a new table with multiejercicio, Familia,
        /// Nombre, the twelve months in calendar order and a closing Unidades or Importe column.
        /// Each detail row is added into one MonthlyData per family and year, and those are written
        /// out as rows. The rows are sorted, and then either year breaks are added with __Agrupar
        /// or a closing total with __Totalizar. Any rotation of the months to the fiscal start
        /// happens afterwards in _DataTable.
        /// </summary>
        DataTable _ComprasFamAgrupadoMeses(DataTable tdtComprasDetalle)
        {
            DataTable newTable;
            // Sums unidades when nImporteUnidadesco is 1 and importe for any other value.
            bool importeOunidad = _Opcion_Entero("nImporteUnidadesco", 0) == 1 ? true : false;

            DataRow[] trAgruGenericaFamiliaRows = tdtComprasDetalle.Select("familia = ''");
            {
                foreach (DataRow t in trAgruGenericaFamiliaRows)
                {
                    t["nombre_familia"] = "Familia genérica";
                }
            }

            List<string> meses = new List<string>
                {
                    "Enero",
                    "Febrero",
                    "Marzo",
                    "Abril",
                    "Mayo",
                    "Junio",
                    "Julio",
                    "Agosto",
                    "Septiembre",
                    "Octubre",
                    "Noviembre",
                    "Diciembre"
                };
            // meses also serves as the sum list for __Agrupar and __Totalizar, so the closing
            // column's name is appended to it and must match the column created below.
            if (importeOunidad)
            {
                meses.Add("Unidades");
            }
            else
            {
                meses.Add("Importe");
            }

            // Column order matters: Rows.Add below passes the values by position, with the year
            // first into multiejercicio.
            newTable = new DataTable();
            newTable.Columns.Add("multiejercicio", typeof(string));
            newTable.Columns.Add("Familia", typeof(string));
            newTable.Columns.Add("Nombre", typeof(string));
            newTable.Columns.Add("Enero", typeof(decimal));
            newTable.Columns.Add("Febrero", typeof(decimal));
            newTable.Columns.Add("Marzo", typeof(decimal));
            newTable.Columns.Add("Abril", typeof(decimal));
            newTable.Columns.Add("Mayo", typeof(decimal));
            newTable.Columns.Add("Junio", typeof(decimal));
            newTable.Columns.Add("Julio", typeof(decimal));
            newTable.Columns.Add("Agosto", typeof(decimal));
            newTable.Columns.Add("Septiembre", typeof(decimal));
            newTable.Columns.Add("Octubre", typeof(decimal));
            newTable.Columns.Add("Noviembre", typeof(decimal));
            newTable.Columns.Add("Diciembre", typeof(decimal));

            if (importeOunidad)
            {
                newTable.Columns.Add("Unidades", typeof(decimal));
            }
            else
            {
                newTable.Columns.Add("Importe", typeof(decimal));
            }

            // Keyed by the family code followed by the year as one string, so a family seen in two
            // years gives two entries and two rows.
            Dictionary<string , MonthlyData> meseslistado = new Dictionary<string, MonthlyData>();

            foreach (DataRow item in tdtComprasDetalle.Rows)
            {
                // Convert.ToDateTime and Convert.ToDecimal throw on DBNull, so every detail row
                // needs a fecha and the chosen amount.
                DateTime fecha = Convert.ToDateTime(item["fecha"]);
                MonthlyData datoFila;
                
                if (meseslistado.ContainsKey(item["familia"].ToString()+item["ejercicio"].ToString()))
                {
                    //Ya existe
                    datoFila = meseslistado[item["familia"].ToString() + item["ejercicio"].ToString()];
                }
                else
                {
                    //Aun no Existe
                    datoFila = new MonthlyData();
                    datoFila.codigoClave = item["familia"].ToString();
                    // The name and year come from the first row seen for the key; later rows with
                    // the same key only add to the amounts.
                    datoFila.nombreClave = item["NOMBRE_FAMILIA"].ToString();
                    datoFila.ejercicio = item["ejercicio"].ToString();
                    meseslistado.Add(datoFila.codigoClave + item["ejercicio"].ToString(), datoFila);
                }

                // For instance, a row dated in March with importe 150 adds 150 to marzo and 150 to
                // total for its family and year.
                if (importeOunidad)
                {
                    decimal unidades = Convert.ToDecimal(item["unidades"]);
                    datoFila.IncrementarValorPorFechaYTotal(fecha, unidades);
                }
                else
                {
                    decimal importe = Convert.ToDecimal(item["importe"]);
                    datoFila.IncrementarValorPorFechaYTotal(fecha, importe);
                }
            }

            // Rows come out in dictionary order, and the sort just after puts them in the order
            // the report uses.
            foreach (MonthlyData item in meseslistado.Values)
            {
                newTable.Rows.Add(item.ejercicio,
                                    item.codigoClave,
                                    item.nombreClave,
                                    item.enero,
                                    item.febrero,
                                    item.marzo,
                                    item.abril,
                                    item.mayo,
                                    item.junio,
                                    item.julio,
                                    item.agosto,
                                    item.septiembre,
                                    item.octubre,
                                    item.noviembre,
                                    item.diciembre,
                                    item.total);
            }

            // Sorting by multiejercicio first keeps each year together for the per-year grouping,
            // and ToTable fixes that order in a new table.
            newTable.DefaultView.Sort = "multiejercicio asc, Familia asc, Nombre asc ";
            newTable = newTable.DefaultView.ToTable();          
            if (_lAgrupadoporejercicio == true 
                && _Ejercicios.Count() > 1 
                    && newTable.Rows.Count > 0)
            {            
                List<string> lisCol = new List<string>();
                List<string> lisColNombre = new List<string>();

                lisCol = new List<string> { "multiejercicio" };
                lisColNombre = new List<string> { "multiejercicio" };
                
                // The year column is passed as both key and name for the breaks; afterwards every
                // row's multiejercicio is overwritten with titulo1.
                newTable = newTable.__Agrupar(lisCol, lisColNombre, meses, true, "titulo");
                foreach (DataRow d in newTable.Rows)
                {
                    d["multiejercicio"] = d["titulo1"];
                }
            }
            else{
                // Without year breaks, a single closing total over the month and total columns is
                // requested, passing 1 where the family totals pass 2.
                newTable = newTable.__Totalizar(meses, 1, "TOTAL FINAL", brinoria.listados.Clases.Listados._Operacion_Calculo.Suma);
            }
            return newTable;

        }

        /// <summary>
        /// Same construction as the family monthly table, keyed by article code and year. Blank
        /// article codes are first named Conceptos varios.
        /// </summary>
        DataTable _ComprasArtAgrupadoMeses(DataTable tdtComprasDetalle)
        {
            DataTable newTable;
            bool importeOunidad = _Opcion_Entero("nImporteUnidadesco", 0) == 1 ? true : false;

            DataRow[] trAgruGenericaArticuloRows = tdtComprasDetalle.Select("articulo = ''");
            {
                foreach (DataRow t in trAgruGenericaArticuloRows)
                {
                    t["nombre_articulo"] = "Conceptos varios";
                }
            }

            List<string> meses = new List<string>
                {
                    "Enero",
                    "Febrero",
                    "Marzo",
                    "Abril",
                    "Mayo",
                    "Junio",
                    "Julio",
                    "Agosto",
                    "Septiembre",
                    "Octubre",
                    "Noviembre",
                    "Diciembre"
                };
            if (importeOunidad)
            {
                meses.Add("Unidades");
            }
            else
            {
                meses.Add("Importe");
            }

            newTable = new DataTable();
            newTable.Columns.Add("multiejercicio", typeof(string));
            newTable.Columns.Add("Articulo", typeof(string));
            newTable.Columns.Add("Nombre", typeof(string));
            newTable.Columns.Add("Enero", typeof(decimal));
            newTable.Columns.Add("Febrero", typeof(decimal));
            newTable.Columns.Add("Marzo", typeof(decimal));
            newTable.Columns.Add("Abril", typeof(decimal));
            newTable.Columns.Add("Mayo", typeof(decimal));
            newTable.Columns.Add("Junio", typeof(decimal));
            newTable.Columns.Add("Julio", typeof(decimal));
            newTable.Columns.Add("Agosto", typeof(decimal));
            newTable.Columns.Add("Septiembre", typeof(decimal));
            newTable.Columns.Add("Octubre", typeof(decimal));
            newTable.Columns.Add("Noviembre", typeof(decimal));
            newTable.Columns.Add("Diciembre", typeof(decimal));

            if (importeOunidad)
            {
                newTable.Columns.Add("Unidades", typeof(decimal));
            }
            else
            {
                newTable.Columns.Add("Importe", typeof(decimal));
            }

            Dictionary<string , MonthlyData> meseslistado = new Dictionary<string, MonthlyData>();

            foreach (DataRow item in tdtComprasDetalle.Rows)
            {
                DateTime fecha = Convert.ToDateTime(item["fecha"]);
                MonthlyData datoFila;
                
                // Rows with a blank code share the key made of the empty code and the year, so
                // they merge into one row per year.
                if (meseslistado.ContainsKey(item["articulo"].ToString() + item["ejercicio"].ToString()))
                {
                    //Ya existe
                    datoFila = meseslistado[item["articulo"].ToString() + item["ejercicio"].ToString()];
                }
                else
                {
                    //Aun no Existe
                    datoFila = new MonthlyData();
                    datoFila.codigoClave = item["articulo"].ToString();
                    datoFila.nombreClave = item["nombre_articulo"].ToString();
                    datoFila.ejercicio = item["ejercicio"].ToString();
                    meseslistado.Add(datoFila.codigoClave + item["ejercicio"].ToString(), datoFila);
                }
                if (importeOunidad)
                {
                    decimal unidades = Convert.ToDecimal(item["unidades"]);
                    datoFila.IncrementarValorPorFechaYTotal(fecha, unidades);
                }
                else
                {
                    decimal importe = Convert.ToDecimal(item["importe"]);
                    datoFila.IncrementarValorPorFechaYTotal(fecha, importe);
                }
            }

            foreach (MonthlyData item in meseslistado.Values)
            {
                newTable.Rows.Add(item.ejercicio,
                                    item.codigoClave,
                                    item.nombreClave,
                                    item.enero,
                                    item.febrero,
                                    item.marzo,
                                    item.abril,
                                    item.mayo,
                                    item.junio,
                                    item.julio,
                                    item.agosto,
                                    item.septiembre,
                                    item.octubre,
                                    item.noviembre,
                                    item.diciembre,
                                    item.total);
            }

            newTable.DefaultView.Sort = "multiejercicio asc, Articulo asc, Nombre asc ";
            newTable = newTable.DefaultView.ToTable();          
            if (_lAgrupadoporejercicio == true
                && _Ejercicios.Count() > 1
                    && newTable.Rows.Count > 0)
            {            
                List<string> lisCol = new List<string>();
                List<string> lisColNombre = new List<string>();

                lisCol = new List<string> { "multiejercicio" };
                lisColNombre = new List<string> { "multiejercicio" };
                
                newTable = newTable.__Agrupar(lisCol, lisColNombre, meses, true, "titulo");
                foreach (DataRow d in newTable.Rows)
                {
                    d["multiejercicio"] = d["titulo1"];
                }
            }
            else
            {
                newTable = newTable.__Totalizar(meses, 1, "TOTAL FINAL", brinoria.listados.Clases.Listados._Operacion_Calculo.Suma);
            }
            return newTable;

        }

        /// <summary>
        /// Same construction keyed by supplier code and year. Unlike the article and family
        /// versions, blank codes are not renamed, so rows with an empty proveedor are collected
        /// under an empty code with the name of the first such row.
        /// </summary>
        DataTable _ComprasProAgrupadoMeses(DataTable tdtComprasDetalle)
        {
            DataTable newTable;
            bool importeOunidad = _Opcion_Entero("nImporteUnidadesco", 0) == 1 ? true : false;

            List<string> meses = new List<string>
                {
                    "Enero",
                    "Febrero",
                    "Marzo",
                    "Abril",
                    "Mayo",
                    "Junio",
                    "Julio",
                    "Agosto",
                    "Septiembre",
                    "Octubre",
                    "Noviembre",
                    "Diciembre"
                };
            if (importeOunidad)
            {
                meses.Add("Unidades");
            }
            else
            {
                meses.Add("Importe");
            }

            newTable = new DataTable();
            newTable.Columns.Add("multiejercicio", typeof(string));
            newTable.Columns.Add("Proveedor", typeof(string));
            newTable.Columns.Add("Nombre", typeof(string));
            newTable.Columns.Add("Enero", typeof(decimal));
            newTable.Columns.Add("Febrero", typeof(decimal));
            newTable.Columns.Add("Marzo", typeof(decimal));
            newTable.Columns.Add("Abril", typeof(decimal));
            newTable.Columns.Add("Mayo", typeof(decimal));
            newTable.Columns.Add("Junio", typeof(decimal));
            newTable.Columns.Add("Julio", typeof(decimal));
            newTable.Columns.Add("Agosto", typeof(decimal));
            newTable.Columns.Add("Septiembre", typeof(decimal));
            newTable.Columns.Add("Octubre", typeof(decimal));
            newTable.Columns.Add("Noviembre", typeof(decimal));
            newTable.Columns.Add("Diciembre", typeof(decimal));

            if (importeOunidad)
            {
                newTable.Columns.Add("Unidades", typeof(decimal));
            }
            else
            {
                newTable.Columns.Add("Importe", typeof(decimal));
            }

            Dictionary<string , MonthlyData> meseslistado = new Dictionary<string, MonthlyData>();

            foreach (DataRow item in tdtComprasDetalle.Rows)
            {
                DateTime fecha = Convert.ToDateTime(item["fecha"]);
                MonthlyData datoFila;
                
                if (meseslistado.ContainsKey(item["proveedor"].ToString() + item["ejercicio"].ToString()))
                {
                    //Ya existe
                    datoFila = meseslistado[item["proveedor"].ToString() + item["ejercicio"].ToString()];
                }
                else
                {
                    //Aun no Existe
                    datoFila = new MonthlyData();
                    datoFila.codigoClave = item["proveedor"].ToString();
                    datoFila.nombreClave = item["nombre_proveedor"].ToString();
                    datoFila.ejercicio = item["ejercicio"].ToString();
                    meseslistado.Add(datoFila.codigoClave + item["ejercicio"].ToString(), datoFila);
                }
                if (importeOunidad)
                {
                    decimal unidades = Convert.ToDecimal(item["unidades"]);
                    datoFila.IncrementarValorPorFechaYTotal(fecha, unidades);
                }
                else
                {
                    decimal importe = Convert.ToDecimal(item["importe"]);
                    datoFila.IncrementarValorPorFechaYTotal(fecha, importe);
                }
            }

            foreach (MonthlyData item in meseslistado.Values)
            {
                newTable.Rows.Add(item.ejercicio,
                                    item.codigoClave,
                                    item.nombreClave,
                                    item.enero,
                                    item.febrero,
                                    item.marzo,
                                    item.abril,
                                    item.mayo,
                                    item.junio,
                                    item.julio,
                                    item.agosto,
                                    item.septiembre,
                                    item.octubre,
                                    item.noviembre,
                                    item.diciembre,
                                    item.total);
            }

            newTable.DefaultView.Sort = "multiejercicio asc, Proveedor asc, Nombre asc ";
            newTable = newTable.DefaultView.ToTable();          
            if (_lAgrupadoporejercicio == true
                && _Ejercicios.Count() > 1
                    && newTable.Rows.Count > 0)
            {            
                List<string> lisCol = new List<string>();
                List<string> lisColNombre = new List<string>();

                lisCol = new List<string> { "multiejercicio" };
                lisColNombre = new List<string> { "multiejercicio" };
                
                newTable = newTable.__Agrupar(lisCol, lisColNombre, meses, true, "titulo");
                foreach (DataRow d in newTable.Rows)
                {
                    d["multiejercicio"] = d["titulo1"];
                }
            }
            else
            {
                newTable = newTable.__Totalizar(meses, 1, "TOTAL FINAL", brinoria.listados.Clases.Listados._Operacion_Calculo.Suma);
            }
            return newTable;

        }


        /// <summary>
        /// Running sums for one code and year: twelve month amounts, a total, and the code, name
        /// and year written out as the row's first cells. The amounts start at zero and the strings
        /// start empty.
        /// </summary>
        class MonthlyData
        {
            public decimal enero;
            public decimal febrero;
            public decimal marzo;
            public decimal abril;
            public decimal mayo;
            public decimal junio;
            public decimal julio;
            public decimal agosto;
            public decimal septiembre;
            public decimal octubre;
            public decimal noviembre;
            public decimal diciembre;
            public decimal total;
            public string codigoClave = "";
            public string nombreClave = "";
            public string ejercicio = "";

            /// <summary>
            /// Adds cantidad to the amount for fecha's month and always to total. Month is always 1
            /// to 12, so each call hits exactly one month and total equals the sum of the twelve.
            /// The year of fecha is ignored, so dates in different calendar years within one
            /// ejercicio share month amounts.
            /// </summary>
            public void IncrementarValorPorFechaYTotal(DateTime fecha, decimal cantidad)
            {
                switch (fecha.Month)
                {
                    case 1:
                        enero = enero + cantidad;
                        break;
                    case 2:
                        febrero = febrero + cantidad;
                        break;
                    case 3:
                        marzo = marzo + cantidad;
                        break;
                    case 4:
                        abril = abril + cantidad;
                        break;
                    case 5:
                        mayo = mayo + cantidad;
                        break;
                    case 6:
                        junio = junio + cantidad;
                        break;
                    case 7:
                        julio = julio + cantidad;
                        break;
                    case 8:
                        agosto = agosto + cantidad;
                        break;
                    case 9:
                        septiembre = septiembre + cantidad;
                        break;
                    case 10:
                        octubre = octubre + cantidad;
                        break;
                    case 11:
                        noviembre = noviembre + cantidad;
                        break;
                    case 12:
                        diciembre = diciembre + cantidad;
                        break;
                }
                total = total + cantidad;
            }
        }

        /// <summary>
        /// Read once, when the instance is created, from the wc_empresa global; _Navigate sends it
        /// as the first parameter to the document screen and does not navigate while it is blank.
        /// </summary>
        private string _lcEmpresa = System.Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
        private string _cAnyActual = System.Convert.ToString(EW_GLOBAL._GetVariable("wc_any"));
    }
}
