/*
 * Lists purchase delivery notes whose invoice field is empty, or optionally that were invoiced
 * after a cut-off date, narrowed by company, date, supplier, currency, warehouse, operator and
 * article filters from _Filtros and by options from _Opciones. _DataTable builds the WHERE
 * fragments, joins, select list and ordering, runs the query through DB.SQLExec, and then either
 * groups rows by supplier or appends a final total row. _ReportColumns and _DataTable both read
 * "lAgruparalbaranes", which keeps the column order in line with the select list. _Navigate opens
 * the delivery-note screen for a selected row using its numero and proveedor.
 */
#region Imports

using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using brinoria.interficies;
using brinoria.db;
using brinoria.ewbase;
using brinoria.functions;
using brinoria.@global;
using brinoria.listados.Clases;
using brinoria.objetos;
using static brinoria.listados.Clases.Listados;

#endregion


namespace brinoria.listados.Listados
{
    public class ComprasPendientesComprobar : ListadosCompra
    {
        public override string _ReportFile => "list_alba_pc.report";

        #region Read del SQL

        [ExcludeFromCodeCoverage]
        public override DataTable _DataTable()
        {
            String Where = "";
            String SQLJoins = "";
            String lcOrderBy = "";
            var ldFecha = new DateTime();
            Int32 lnPosicionTotal = 0;

            var ldtDataTable = new DataTable();

            // The clause starts with WHERE and the company consolidation condition, so each later
            // fragment is appended with a leading AND.
            Where = " WHERE " + EW_GLOBAL._Consolida("c.Empresa", false, false);

            Where += _Filtro_Fecha(_Filtros, _Tipo_Filtro_Fecha.Fecha, "c", "fecha", _Operador_Condicional.And);
            Where += _Filtro_String(_Filtros, _Tipo_Filtro_String.Proveedor, "c", "proveedor", _Operador_Condicional.And);
            Where += _DivisaConfig.ObtenerFiltroDivisa("divisa", "c");
            Where += _Filtro_String(_Filtros, _Tipo_Filtro_String.Almacen, "c", "almacen", _Operador_Condicional.And);
            Where += _Filtro_String(_Filtros, _Tipo_Filtro_String.Operario, "c", "operario", _Operador_Condicional.And);

            #region Articulo    filtros

            // Brand, family and subfamily filter on alias a (ARTICULO) and pass an extra true
            // argument, while article, size and colour filter on the line alias b (D_ALBCOM).
            Where += _Filtro_String(_Filtros, _Tipo_Filtro_String.Marca, "a", "marca", _Operador_Condicional.And, true);
            Where += _Filtro_String(_Filtros, _Tipo_Filtro_String.Familia, "a", "familia", _Operador_Condicional.And, true);
            Where += _Filtro_String(_Filtros, _Tipo_Filtro_String.Subfamilia, "a", "subfamilia", _Operador_Condicional.And, true);
            Where += _Filtro_String(_Filtros, _Tipo_Filtro_String.Articulo, "b", "articulo", _Operador_Condicional.And);
            Where += _Filtro_String(_Filtros, _Tipo_Filtro_String.Talla, "b", "talla", _Operador_Condicional.And);
            Where += _Filtro_String(_Filtros, _Tipo_Filtro_String.Color, "b", "color", _Operador_Condicional.And);

            #endregion

            #region Opciones

            // A value of 0 keeps only notes with facturable = 1, and 2 keeps only facturable = 0.
            // Any other value, such as 1, adds no condition.
            Int32 lniNoIncluiralbarane = _Opcion_Entero("nNoincluiralbarane", 0);
            switch (lniNoIncluiralbarane)
            {
                case 0:
                    Where += " AND c.facturable = 1 ";
                    break;

                case 2:
                    Where += " AND c.facturable = 0 ";
                    break;

                default:
                    Where += String.Empty;
                    break;
            }

            if (_Opcion_Logico("lIncluirpendientesd"))
            {
                // The cut-off is the FechaHasta filter when it exists and parses. Otherwise it is
                // 31 December of the year held in DB.Ejercicio_EW. A failed TryParse still reaches
                // the fallback branch of the ternary.
                ldFecha = _Filtros.ContainsKey("FechaHasta") && DateTime.TryParse(Convert.ToString(_Filtros["FechaHasta"]), out ldFecha) ? ldFecha : new DateTime(Convert.ToInt32(DB.Ejercicio_EW), 12, 31);
                // Keeps notes with no invoice plus notes invoiced strictly after the cut-off date.
                Where += String.Format("AND (c.factura = '' OR c.fecha_fac > {0}) ", DB.SQLString(ldFecha));
            }
            else
            {
                // Without the option, only notes with an empty factura are listed.
                Where += " AND c.factura='' ";
            }

            #endregion

            // 1 keeps notes with Recc true and 2 keeps those with Recc false. Any other value
            // leaves Recc unfiltered.
            switch (_Opcion_Entero("nTodosAcogidosNoAc"))
            {
                case 1:
                    Where += $" AND c.Recc = {DB.SQLTrue()}";
                    break;

                case 2:
                    Where += $" AND c.Recc = {DB.SQLFalse()}";
                    break;
            }

            // MONEDA supplies the currency code and its decimals (d). D_ALBCOM lines (b) match the
            // header on empresa, proveedor and numero, and ARTICULO, TALLAS and COLORES hang off
            // each line.
            SQLJoins = $" LEFT JOIN {DB.SQLDatabase("GESTION", "MONEDA")} d ON c.divisa = d.codigo ";
            SQLJoins += $" LEFT JOIN {DB.SQLDatabase("GESTION", "D_ALBCOM")} b ON c.empresa = b.empresa AND c.proveedor = b.proveedor AND c.numero = b.numero ";
            SQLJoins += $" LEFT JOIN {DB.SQLDatabase("GESTION", "ARTICULO")} a ON b.articulo = a.codigo";
            SQLJoins += $" LEFT JOIN {DB.SQLDatabase("COMUNES", "TALLAS")} tal ON b.talla = tal.codigo";
            SQLJoins += $" LEFT JOIN {DB.SQLDatabase("COMUNES", "COLORES")} col ON b.color = col.codigo";

            // ContainsKey is checked first, so _Opcion_Logico is only consulted when the option is
            // present.
            Boolean lcIncluirDesglosadoPronto = _Opciones.ContainsKey("lIncluirdescuentopr") && _Opcion_Logico("lIncluirdescuentopr");

            String lcCalculoImporte = String.Empty;
            String lcCalculoImporteOriginal = String.Empty;
            if (!lcIncluirDesglosadoPronto)
            {
                lcCalculoImporte = "c.IMPORTE";
                lcCalculoImporteOriginal = "c.IMPDIVISA";
            }
            else
            {
                // Subtracts the prompt-payment discount, rounding both the discount and the result
                // to wn_decimales. With IMPORTE 100.00, PRONTO 2 and 2 decimals, this gives
                // ROUND(100 - ROUND(2.00, 2), 2) = 98.00.
                lcCalculoImporte = "ROUND(C.IMPORTE - ROUND(C.IMPORTE*c.PRONTO/100," + Convert.ToString(EW_GLOBAL._GetVariable("wn_decimales")) + "), " + Convert.ToString(EW_GLOBAL._GetVariable("wn_decimales")) + ")";
                // The foreign-currency amount rounds to the currency's own DECIMALES, using 2 when
                // the joined MONEDA row gives null.
                lcCalculoImporteOriginal = "ROUND(C.IMPDIVISA- ROUND(C.IMPDIVISA*c.PRONTO/100," + DB.SQLNvl("d.DECIMALES", "2") + "), " + DB.SQLNvl("d.DECIMALES", "2") + ")";
            }

            String SqlListado;
            // Grouped mode puts supplier first and orders by supplier, date and number, ready for
            // __Agrupar to form supplier blocks.
            if (_Opcion_Logico("lAgruparalbaranes"))
            {
                SqlListado = $" c.empresa, c.proveedor,  prv.nombre, c.numero, c.fecha, {Divisa._ObtenerSqlDivisa("d", "divisa")}, {lcCalculoImporte} as importe, {lcCalculoImporteOriginal} as divisa_importe ";
                lcOrderBy = "  c.proveedor, c.fecha, c.numero ";
                lnPosicionTotal = 1;
            }
            else
            {
                SqlListado = $"c.empresa, c.numero, c.fecha, c.proveedor, prv.nombre, {Divisa._ObtenerSqlDivisa("d", "divisa")}, {lcCalculoImporte} as importe, {lcCalculoImporteOriginal} as divisa_importe ";
                lcOrderBy = " c.fecha, c.numero, c.proveedor ";
                // lnPosicionTotal is passed to __Totalizar as its position argument when the rows
                // are totalled rather than grouped.
                lnPosicionTotal = 3;
            }

            // DISTINCT collapses the repeated header rows produced when a note has several lines
            // in D_ALBCOM, because only header and currency columns are selected.
            var SQLText = String.Format($"SELECT DISTINCT {SqlListado} FROM {DB.SQLDatabase("GESTION", "C_ALBCOM")} c LEFT OUTER JOIN {DB.SQLDatabase("GESTION", "PROVEED")} prv ON c.proveedor = prv.codigo {SQLJoins} {Where} ORDER BY {lcOrderBy} ");

            DB.SQLExec(SQLText, ref ldtDataTable);

            // When _DivisaTodas is set, only importe is grouped or totalled. Otherwise
            // divisa_importe is summed as well.
            if (_DivisaConfig._DivisaTodas)
            {
                if (_Opcion_Logico("lAgruparalbaranes"))
                {
                    ldtDataTable = ldtDataTable.__Agrupar("proveedor", "nombre", new List<String> {"importe"}, true, true, false, "");
                }
                else
                {
                    ldtDataTable = ldtDataTable.__Totalizar(new List<String> { "importe" }, lnPosicionTotal, "TOTAL FINAL", _Operacion_Calculo.Suma);
                }
            }
            else
            {
                if (_Opcion_Logico("lAgruparalbaranes"))
                {
                    ldtDataTable = ldtDataTable.__Agrupar("proveedor", "nombre", new List<String> { "importe", "divisa_importe" }, true, true, false, "");
                }
                else
                {
                    ldtDataTable = ldtDataTable.__Totalizar(new List<String> { "importe", "divisa_importe" }, lnPosicionTotal, "TOTAL FINAL", _Operacion_Calculo.Suma);
                }
            }

            return ldtDataTable;
        }

        #endregion

        #region Columnas del listado

        public override List<String> _ReportColumns
        {
            get
            {
                // Rebuilt on every read. numero maps to C_ALBCOM.NUMERO with the company.
                // proveedor maps to a chain of C_ALBCOM.PROVEEDOR, related through numero,
                // followed by PROVEED.CODIGO.
                _dicDefEntidades = new Dictionary<string, IDefEntidad>
                {
                    {"numero", new DefEntidad {_DB = "GESTION", _Tabla = "C_ALBCOM", _Campo = "NUMERO", _Relacion = "", _Empresa = true}},
                    {
                        "proveedor",
                        new DefEntidad()
                        {
                            _lisEntidades = new List<IDefEntidad>()
                            {
                                new DefEntidad {_DB = "GESTION", _Tabla = "C_ALBCOM", _Campo = "PROVEEDOR", _Relacion = "numero", _Empresa = true},
                                new DefEntidad {_DB = "GESTION", _Tabla = "PROVEED", _Campo = "CODIGO", _Relacion = "", _Empresa = false}
                            }
                        }
                    }
                };

                List<String> laFields;
                // The order must match the select list in _DataTable for the same option, supplier
                // first when grouped and number first otherwise.
                if (_Opcion_Logico("lAgruparalbaranes"))
                {
                    laFields = new List<String> {"proveedor", "nombre", "numero", "fecha", "divisa", "importe", "divisa_importe"};
                }
                else
                {
                    laFields = new List<String> {"numero", "fecha", "proveedor", "nombre", "divisa", "importe", "divisa_importe"};
                }

                return laFields;
            }
        }

        #endregion

        #region Valores por defecto y captions

        public override void _SetDefaultValues(Dictionary<String, Object> toControlsFiltros = null, Dictionary<String, Object> toControlsOpciones = null)
        {
            // Hides the transfer-notes checkbox when the options panel has one, before base
            // defaults are applied.
            if (toControlsOpciones.ContainsKey("chIncluirAlbtraspasa"))
            {
                ((ewcheckbox) toControlsOpciones["chIncluirAlbtraspasa"]).Visible = false;
            }

            base._SetDefaultValues(toControlsFiltros, toControlsOpciones);
        }

        public override void _SetColumnCaptions(Dictionary<String, String> tldTranslate = null)
        {
            // Only the numero caption is overridden here. The method passes its own dictionary to
            // the base instead of the argument it received.
            var ldTranslate = new Dictionary<String, String>
            {
                {"numero", "Albarán Nº"}
            };

            base._SetColumnCaptions(ldTranslate);
        }

        public override void _SetColumnWidth(Dictionary<String, Int32> tldTranslate = null)
        {
            // Width overrides for the number and supplier columns. The remaining columns keep
            // whatever the base assigns.
            var ldTranslate = new Dictionary<String, Int32>
            {
                {"numero", 70},
                {"proveedor", 120}
            };
            base._SetColumnWidth(ldTranslate);
        }

        #endregion

        #region navegar

        public override Dictionary<String, String> _NavigateButtons
        {
            get
            {
                // The getter builds a new single-entry dictionary on each access, and the key
                // "Albacom" is what _Navigate checks for.
                return new Dictionary<String, String>
                {
                    {"Albacom", "Ver documento"}
                };
            }
            set { base._NavigateButtons = value; }
        }

        public override void _Navigate(String tcKeyNavigate, DataRow trRow)
        {
            // With no selected row there is nothing to open, so the call returns silently.
            if (trRow == null)
            {
                return;
            }

            var lcNumeroDoc = Convert.ToString(trRow["numero"]);
            var lcProveedor = Convert.ToString(trRow["proveedor"]);

            if (tcKeyNavigate == "Albacom")
            {
                var lcEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
                var lcNumero = String.Empty;
                // The number is trimmed and left-padded to 10 characters, so "123" becomes seven
                // spaces followed by "123". This only happens when both the company variable and
                // the row's number are non-blank.
                if (!String.IsNullOrWhiteSpace(lcEmpresa) && !String.IsNullOrWhiteSpace(lcNumeroDoc)) lcNumero = lcNumeroDoc.Trim().PadLeft(10);

                if (!String.IsNullOrWhiteSpace(lcNumero))
                {
                    // Arguments go to the AlbaCom screen in the order company, padded number,
                    // supplier.
                    _Navegar(Pantalla.AlbaCom, new List<String> {lcEmpresa, lcNumero, lcProveedor});
                }
                else
                {
                    // Reached when the company or the row number is blank, and the user is told
                    // the line has no document to open.
                    FUNCTIONS._MessageBox("La linea actual no permite navegación porqué no tiene asociado un número de documento.",
                        "Ver documento",
                        MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
        }

        #endregion
    }
}
