/*
 * Lists the freight charges on supplier delivery notes. The query joins each note header to its
 * freight record on company, number and supplier, adds supplier, agency and currency, and skips
 * charges with a zero currency amount. Each row then gets the note total as `importe`. Freight is
 * made net of VAT when it includes VAT and is not flagged `inc_pp`, and `total` becomes `importe`
 * plus freight. Helper columns are then removed and a final total is appended. The other members
 * set captions, widths, masks and navigation to the delivery note.
 */
using brinoria.db;
using brinoria.ewbase;
using brinoria.functions;
using brinoria.global;
using brinoria.interficies;
using brinoria.listados.Clases;
using System;
using System.Collections.Generic;
using System.Data;
using static brinoria.listados.Clases.Listados;

namespace brinoria.listados.Listados
{
    public class Portes : ListadosCompra
    {

        public override string _ReportFile => "list_portesc.report";

        public override List<string> _ReportColumns
        {
            get
            {
                // `documento` maps to the note number with company. `proveedor` is defined by two
                // entries: the first built from `C_ALBCOM` and the `documento` column, the second
                // from the `PROVEED` code.
                _dicDefEntidades = new Dictionary<string, IDefEntidad>
                {
                    { "documento", new DefEntidad { _DB = "GESTION", _Tabla = "C_ALBCOM", _Campo = "NUMERO", _Relacion = "", _Empresa = true } },
                    { "proveedor", new DefEntidad { _lisEntidades = new List<IDefEntidad>() { new DefEntidad("PROVEEDOR","C_ALBCOM","documento","GESTION", true),
                                new DefEntidad { _DB = "GESTION", _Tabla = "PROVEED", _Campo = "CODIGO" } }} }
                };

                return new List<string> { "proveedor", "nombre", "documento", "nomagencia", "divisa", "importe", "divisa_importe",
                    "portes","divisa_portes","total","divisa_total"};
            }
        }

        /// <summary>
        /// The company is read when the object is created. Navigation uses this value when the
        /// row carries no company of its own.
        /// </summary>
        private string _cEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
        public override DataTable _DataTable()
        {
            string lcSql, lcOrder;
            string lcFiltro = "";
            DataTable ldtReturn = new DataTable();

            // `p.importe` and `p.importeDiv` are each selected twice, once as the base amount and
            // once as freight. `importe` is overwritten by the note total in the loop below.
            lcSql = $" c.empresa, c.proveedor, pr.nombre, p.albaran as documento, a.nombre as nomagencia,{Divisa._ObtenerSqlDivisa("m", "divisa")}, ";

            //Nos interesa todos los documentos y listado de egresos menos los que su divisa es cero
            lcSql += "p.importe, p.importe as portes, p.importeDiv as divisa_importe, p.importeDiv as divisa_portes, c.importe as total, c.impdivisa as divisa_total, ";
            //Si el gasto incluye IVA restamos el IVA al importe
            lcSql += " p.iva_inc, p.inc_pp, p.tipo_iva ";

            lcFiltro = $" WHERE {EW_GLOBAL._Consolida("c.Empresa", false, false, "")} AND p.importeDiv <> 0 ";

            lcFiltro += _DivisaConfig.ObtenerFiltroDivisa("divisa", "c");

            // With this option, only notes whose invoice field is blank after trimming are listed.
            if (_Opcion_Logico("lSoloalbaranespendi", false))
            {
                lcFiltro += " and LTRIM(RTRIM(c.factura)) = '' ";
            }

            lcFiltro += _Filtro_Fecha(_Filtros, _Tipo_Filtro_Fecha.Fecha, "c", "fecha", _Operador_Condicional.And);
            lcFiltro += _Filtro_String(_Filtros, _Tipo_Filtro_String.Proveedor, "c", "proveedor", _Operador_Condicional.And, false);
            lcFiltro += _Filtro_String(_Filtros, _Tipo_Filtro_String.Agencia, "p", "agencia", _Operador_Condicional.And, false);

            lcOrder = " c.proveedor, p.albaran";

            // A note appears once per matching freight record. Supplier, agency and currency names
            // may be null when no match is found.
            DB.SQLExec("SELECT " + lcSql + " FROM " + DB.SQLDatabase("GESTION", "C_ALBCOM") + " c " +
           " INNER JOIN " + DB.SQLDatabase("GESTION", "PORTESC") + " p ON c.empresa=p.empresa " +
           " AND c.numero=p.albaran AND c.proveedor=p.proveedor " +
           " LEFT OUTER JOIN " + DB.SQLDatabase("GESTION", "PROVEED") + " pr ON c.proveedor = pr.codigo " +
           " LEFT OUTER JOIN " + DB.SQLDatabase("GESTION", "AGENCIA") + " a ON p.agencia=a.codigo " +
           $" LEFT OUTER JOIN {DB.SQLDatabase("GESTION", "MONEDA")} m ON c.divisa = m.codigo " + lcFiltro + " ORDER BY " +
           lcOrder, ref ldtReturn);

            foreach (DataRow ldrRow in ldtReturn.Rows)
            {
                // Both branches set `importe` to the note total. The flags must be non-null, since
                // `Convert.ToBoolean` throws on `DBNull`.
                if (Convert.ToBoolean(ldrRow["inc_pp"]) == true)
                {
                    ldrRow["importe"] = ldrRow["total"];
                    ldrRow["divisa_importe"] = ldrRow["divisa_total"];
                }
                else
                {
                    ldrRow["importe"] = ldrRow["total"];
                    ldrRow["divisa_importe"] = ldrRow["divisa_total"];

                    // VAT is taken off only when freight includes VAT and `inc_pp` is false. If
                    // the `TIPO_IVA` lookup returns null or a non-number, freight is left as
                    // stored.
                    if (Convert.ToBoolean(ldrRow["iva_inc"]) == true)
                    {
                        decimal ldPorcentajeIva = 0;

                        object lpAux = DB.SQLValor("TIPO_IVA", "CODIGO", Convert.ToString(ldrRow["tipo_iva"]), "IVA", "GESTION");

                        if (lpAux != null && decimal.TryParse(Convert.ToString(lpAux), out ldPorcentajeIva))
                        {
                            // The multiplier 10^-2 turns the percentage into a fraction. For
                            // example, freight 121 with VAT 21 gives 121 / 1.21 = 100.
                            ldrRow["portes"] = Convert.ToDecimal(ldrRow["portes"]) / (1 + ldPorcentajeIva * Convert.ToDecimal(Math.Pow(10, -2)));
                            ldrRow["divisa_portes"] = Convert.ToDecimal(ldrRow["divisa_portes"]) / (1 + ldPorcentajeIva * Convert.ToDecimal(Math.Pow(10, -2)));
                        }
                    }
                }

                // Company-currency freight is rounded to the amount mask. Currency freight is only
                // converted to decimal, not rounded. For example, importe 500 and freight 100 give
                // a total of 600.
                ldrRow["portes"] = FUNCTIONS.redondeo(Convert.ToDecimal(ldrRow["portes"]), _Mascara_Importe);
                ldrRow["total"] = Convert.ToDecimal(ldrRow["importe"]) + Convert.ToDecimal(ldrRow["portes"]);

                ldrRow["divisa_portes"] = Convert.ToDecimal(ldrRow["divisa_portes"]);
                ldrRow["divisa_total"] = Convert.ToDecimal(ldrRow["divisa_importe"]) + Convert.ToDecimal(ldrRow["divisa_portes"]);
            }

            // These columns are only needed for the calculation above, so they are dropped before
            // totalling.
            ldtReturn.Columns.Remove("iva_inc");
            ldtReturn.Columns.Remove("inc_pp");
            ldtReturn.Columns.Remove("tipo_iva");

            // When every currency is listed, only company-currency columns are summed. With a
            // single currency, the currency columns are summed as well.
            if (_DivisaConfig._DivisaTodas)
            {
                ldtReturn = ldtReturn.__Totalizar(new List<string> { "importe", "portes", "total" }, 1, "TOTAL FINAL", _Operacion_Calculo.Suma);
            }
            else
            {
                ldtReturn = ldtReturn.__Totalizar(new List<string> { "importe", "portes", "total", "divisa_importe", "divisa_portes", "divisa_total" }, 1, "TOTAL FINAL", _Operacion_Calculo.Suma);
            }

            return ldtReturn;
        }

        public override void _SetColumnCaptions(Dictionary<string, string> tldTranslate = null)
        {
            var ldtTranslate = new Dictionary<string, string>();

            ldtTranslate.Add("nomagencia", "Agencia");
            // The currency caption includes the symbol of the configured currency.
            ldtTranslate.Add("divisa_portes", "Portes " + _DivisaConfig.ObtenerSimboloDivisa());

            base._SetColumnCaptions(ldtTranslate);
        }

        public override void _SetColumnWidth(Dictionary<string, int> tldTranslate = null)
        {
            var ldtTranslate = new Dictionary<string, int>();

            ldtTranslate.Add("proveedor", 120);
            ldtTranslate.Add("nombre", 250);
            ldtTranslate.Add("albaran", 100);
            ldtTranslate.Add("nomagencia", 250);
            ldtTranslate.Add("portes", 90);
            ldtTranslate.Add("total", 90);
            ldtTranslate.Add("divisa_portes", 90);

            base._SetColumnWidth(ldtTranslate);
        }

        public override void _SetColumnMasks()
        {
            // Without results there are no columns to mask. `portes` gets the company amount mask
            // and `divisa_portes` the currency mask.
            if (_Resultados == null)
                return;

            foreach (DataColumn ldcColumna in _Resultados.Columns)
            {
                switch (ldcColumna.ColumnName.ToString().Trim())
                {
                    case "portes":
                        ldcColumna.ExtendedProperties.Add("Mascara", _Mascara_Importe);
                        break;
                    case "divisa_portes":
                        ldcColumna.ExtendedProperties.Add("Mascara", _DivisaConfig._DivisaMascaraImporte);
                        break;
                }
            }

            base._SetColumnMasks();
        }

        public override void _Navigate(string tcKeyNavigate, DataRow trRow)
        {
            if (trRow == null)
            {
                return;
            }

            // Only the `Albacom` key is handled. The company comes from the row when it has a
            // non-blank `empresa`, and otherwise from `_cEmpresa`.
            if (tcKeyNavigate == "Albacom")
            {
                var lcNumero = Convert.ToString(trRow["documento"]);
                var lcCodigo = Convert.ToString(trRow["proveedor"]);
                var lcSerie = string.Empty;
                var lcEmpresa = trRow.Table.Columns.Contains("empresa") ? Convert.ToString(trRow["empresa"]) : string.Empty;
                if (string.IsNullOrWhiteSpace(lcEmpresa))
                    lcEmpresa = this._cEmpresa;

                // The number is trimmed and left-padded to 10 characters, so "123" becomes seven
                // spaces followed by "123". Navigation only happens when both company and supplier
                // are non-blank.
                if (!string.IsNullOrWhiteSpace(lcEmpresa) && !string.IsNullOrWhiteSpace(lcCodigo))
                {
                    lcSerie = lcNumero.Trim().PadLeft(10);
                }

                if (!string.IsNullOrWhiteSpace(lcSerie))
                {
                    _Navegar(Pantalla.AlbaCom, new List<string> { lcEmpresa, lcSerie, lcCodigo });
                }

            }
        }

        /// <summary>
        /// The single button key `Albacom` matches the key handled in `_Navigate`.
        /// </summary>
        public override Dictionary<string, string> _NavigateButtons { get => new Dictionary<string, string> { { "Albacom", "Ver documento" } }; set => base._NavigateButtons = value; }
    }
}
