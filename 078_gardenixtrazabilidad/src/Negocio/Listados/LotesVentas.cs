/*
 * Builds a sales-by-lot report from delivery-note headers, lines and their lot rows, one output
 * row per lot row. _DataTable picks the lot caption, builds filter and currency clauses, runs one
 * SQL query and hands the result to one of six shaping methods. Which method runs depends on two
 * options: lAgrupado (detailed or summed) and nClienteArticuloLo (0 client, 1 article, 2 lot).
 * _ReportColumns and _ReportFile read the same two options, so the column list and report file
 * line up with the table shape. _SetColumnCaptions reads _cDef, which only _DataTable sets, so it
 * must run after _DataTable on the same object.
 */
using brinoria.db;
using brinoria.@global;
using brinoria.ewbase;
using brinoria.interficies;
using brinoria.listados.Clases;
using brinoria.objetos;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Forms;

namespace gardenix.trazabilidad.Negocio.Listados
{
    /// <summary>
    /// The report class; every override reads its options through _Opcion_Entero and _Opcion_Logico
    /// at call time, so a change of options between calls changes the layout.
    /// </summary>
    public class LotesVentas : brinoria.listados.Clases.Listados
    {
        /// <summary>
        /// The Torbetro flag is read when the object is built; _DataTable reads it again on each run.
        /// </summary>
        private bool _lTorbetro = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro"));
        /// <summary>
        /// Caption for the lote column, shown as Lote, Partida or the configured lot name. It is
        /// written by _DataTable and read by _SetColumnCaptions, so it keeps its initial empty
        /// value until a run has happened.
        /// </summary>
        private string _cDef = string.Empty;

        /// <summary>
        /// Returns the column order for the current option pair. Each list must match the column
        /// names produced by the query or by the matching _Agrupado_* method, and its layout must
        /// match the file chosen in _ReportFile.
        /// </summary>
        public override List<string> _ReportColumns 
        {
            get 
            {
                // Rebuilt on every read, mapping the articulo and cliente columns to the code
                // field of the ARTICULO and CLIENTES tables in the GESTION database.
                _dicDefEntidades = new Dictionary<string,IDefEntidad>();
                _dicDefEntidades.Add("articulo", new DefEntidad { _DB = "GESTION", _Tabla = "ARTICULO", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
                _dicDefEntidades.Add("cliente", new DefEntidad { _DB = "GESTION", _Tabla = "CLIENTES", _Campo = "CODIGO", _Relacion = "", _Empresa = false });

                // 0 is client, 1 article and 2 lot; any other value falls into the default
                // branches below, which use the client layout.
                int nClienteArticuloLo = _Opcion_Entero("nClienteArticuloLo", 0);

                if (!_Opcion_Logico("lAgrupado", false))// Sin Agrupar
                {
                    switch (nClienteArticuloLo)
                    {
                        // Detailed client layout, with client first; it also covers option values
                        // outside 1 and 2.
                        default:
                            return new List<string>(new string[] {  "cliente", 
                                                                    "nombre_cliente", 
                                                                    "fecha",
                                                                    "serie",
                                                                    "documento",
                                                                    "articulo",
                                                                    "nombre_articulo",
                                                                    "talla",
                                                                    "color",
                                                                    "unidades",
                                                                    "peso",
                                                                    "lote",
                                                                    "caducidad",
                                                                    "divisa",
                                                                    "precio",
                                                                    "divisa_precio",
                                                                    "dto1",
                                                                    "dto2",
                                                                    "importe",
                                                                    "divisa_importe"
                            });
                        
                        // Article and lot detail share one column list, with article first, and
                        // share report opc3 in _ReportFile.
                        case 1:
                        case 2:
                            return new List<string>(new string[] {  "articulo",
                                                                    "nombre_articulo",
                                                                    "fecha",
                                                                    "serie",
                                                                    "documento",
                                                                    "cliente",
                                                                    "nombre_cliente",
                                                                    "talla",
                                                                    "color",
                                                                    "unidades",
                                                                    "peso",
                                                                    "lote",
                                                                    "caducidad",
                                                                    "divisa",
                                                                    "precio",
                                                                    "divisa_precio",
                                                                    "dto1",
                                                                    "dto2",
                                                                    "importe",
                                                                    "divisa_importe"
                            });
                    }
                }
                else // Agrupado
                {
                    switch (nClienteArticuloLo)
                    {
                        // Grouped by client: only client, currency and summed columns exist after
                        // _Agrupado_Cliente, so document and lot columns are absent.
                        default:
                            return new List<string>(new string[] {  "cliente", 
                                                                    "nombre_cliente", 
                                                                    "unidades",
                                                                    "peso",
                                                                    "divisa",
                                                                    "importe",
                                                                    "divisa_importe"
                            });
                        
                        // Grouped by article: talla and color are listed because
                        // _Agrupado_Articulo keeps them as part of its group key.
                        case 1:
                            return new List<string>(new string[] {  "articulo",
                                                                    "nombre_articulo",
                                                                    "talla",
                                                                    "color",
                                                                    "unidades",
                                                                    "peso",
                                                                    "divisa",
                                                                    "importe",
                                                                    "divisa_importe"
                            });
                        
                        // Grouped by lot: nombre_articulo, talla and color come from the group key
                        // in _Agrupado_Lote.
                        case 2:
                            return new List<string>(new string[] {  "lote",
                                                                    "nombre_articulo",
                                                                    "talla",
                                                                    "color",
                                                                    "unidades",
                                                                    "peso",
                                                                    "divisa",
                                                                    "importe",
                                                                    "divisa_importe"
                            });
                    }
                }
            }
        }

        /// <summary>
        /// Maps the options to a report file: opc1 detailed client, opc3 detailed article or lot,
        /// opc2 grouped client, opc4 grouped article, opc5 grouped lot. Other numbers fall back to
        /// the client files.
        /// </summary>
        public override string _ReportFile
        {
            get
            {
                int nClienteArticuloLo = _Opcion_Entero("nClienteArticuloLo", 0);
                if (!_Opcion_Logico("lAgrupado", false))// Sin Agrupar
                {
                    switch (nClienteArticuloLo)
                    {
                        default:
                            return "list_lvenlot.opc1.report";
                        
                        case 1:
                        case 2:
                            return "list_lvenlot.opc3.report";
                    }
                }
                else // Agrupado
                {
                    switch (nClienteArticuloLo)
                    {
                        default:
                            return "list_lvenlot.opc2.report";

                        case 1:
                            return "list_lvenlot.opc4.report";
 
                        case 2:
                            return "list_lvenlot.opc5.report";
                    }
                }
            }
        }

        /// <summary>
        /// Ticks the grouped option when the options dictionary holds a chAgrupado control, so the
        /// report opens in summed mode by default.
        /// </summary>
        public override void _SetDefaultValues(Dictionary<string, object> toControlsFiltros = null, Dictionary<string, object> toControlsOpciones = null)
        {
            if (toControlsOpciones.ContainsKey("chAgrupado"))
                ((ewcheckbox)toControlsOpciones["chAgrupado"]).Checked = true;
        }

        /// <summary>
        /// Grouped rows carry no documento or serie column, so the button that opens a delivery
        /// note is only offered in detailed mode. In grouped mode the base buttons are returned.
        /// </summary>
        public override Dictionary<string, string> _NavigateButtons
        {
            get
            {
                if (!_Opcion_Logico("lAgrupado", false))
                    return new Dictionary<string, string>
                    {
                        {"Albaven","&Ver documento"}
                    };
                // Grouped mode keeps whatever the base class returns.
                return base._NavigateButtons;
            }
            set
            {
                // Stores the value in the base class; the getter returns its own dictionary in
                // detailed mode and ignores the stored value there.
                base._NavigateButtons = value;
            }
        }

        /// <summary>
        /// Opens the delivery note behind a detailed row. Rows are the ones built by _DataTable, so
        /// documento and serie hold c.numero and c.letra.
        /// </summary>
        public override void _Navigate(string tcKeyNavigate, DataRow trRow)
        {
            if (trRow == null)
                return;

            // The company comes from the session and not from the row, so the note opened belongs
            // to the current company.
            string lcEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));

            if (tcKeyNavigate == "Albaven") // Albarán de venta
            {
                string lcDocumento = Convert.ToString(trRow["documento"]);
                string lcSerie = Convert.ToString(trRow["serie"]);
                // Company and document number must be non-blank; the series may be blank and is
                // passed as it is.
                if (!String.IsNullOrWhiteSpace(lcEmpresa) && !String.IsNullOrWhiteSpace(lcDocumento))
                    _Navegar(Pantalla.AlbaVen, new List<string> {lcEmpresa, lcDocumento, lcSerie});
            }
        }

        /// <summary>
        /// Sets captions for the document and lot columns and, depending on currency settings, for
        /// the two foreign-currency columns, then hands the dictionary to the base class.
        /// </summary>
        public override void _SetColumnCaptions(Dictionary<string, string> tldTranslate = null)
        {
            // The lote caption uses _cDef, so it shows the label chosen by the latest _DataTable
            // run.
            var ldTranslate = new Dictionary<string, string> 
            {
                {"documento", "Nº Albarán"},
                {"lote", _cDef }
            };

            // A single currency is selected: the captions get its symbol only when it differs from
            // the company currency. If it matches, no divisa captions are added and the base class
            // decides them.
            if (!_DivisaConfig._DivisaTodas)
            {
                if ( _DivisaConfig._DivisaCodigo != EW_GLOBAL._Moneda._Codigo)
                {
                    string lcDivisa  = _DivisaConfig.ObtenerSimboloDivisa();
                    ldTranslate.Add("divisa_precio", $"Precio ({lcDivisa})" );
                    ldTranslate.Add("divisa_importe", $"Importe ({lcDivisa})" );
                }
            }
            else
            {
                // With all currencies listed the column may mix currencies, so the caption names
                // no symbol.
                ldTranslate.Add("divisa_precio", $"Precio (divisa)" );
                ldTranslate.Add("divisa_importe", $"Importe (divisa)" );
            }
            

            // The caller's tldTranslate argument is not passed on; only the dictionary built here
            // reaches the base class.
            base._SetColumnCaptions(ldTranslate);
        }
        
        /// <summary>
        /// Runs the query and returns the table shaped for the current options. The lot caption is
        /// refreshed first so a following caption call matches this run.
        /// </summary>
        public override DataTable _DataTable()
        {
            DataTable ldtLotesVentas = new DataTable();

            string lcSQLFilter = string.Empty;

            // Read again on each run, so a change of the global between runs changes which client
            // code is shown.
            bool llTorbetro = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro"));

            // Definición de lote
            if (EW_GLOBAL._GetVariable("wo_lotesconfig") is LotesConfig loLotesConfig  &&
                loLotesConfig._ModuloLotes)
            {
                // Capitalises the configured lot name: first character upper case, rest lower case
                // and trimmed, so LOTE becomes Lote.
                _cDef = loLotesConfig._Definicion.First().ToString().ToUpper()+loLotesConfig._Definicion.Substring(1).ToLower().Trim();
            }
            else if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro")))
            {
                // Without the lots module config, the Torbetro flag selects the Partida label;
                // otherwise Lote is used.
                _cDef = "Partida";
            }
            else
            {
                _cDef = "Lote";
            }

            // The options are read once here so the query and the dispatch below agree on one
            // shape.
            int nClienteArticuloLo = _Opcion_Entero("nClienteArticuloLo", 0);

            bool lAgrupado = _Opcion_Logico("lAgrupado", false);

            // Each helper adds an AND condition for its filter. Aliases tie each filter to a
            // table: c is the note header, d the note line, a the article, lt the lot row and cli
            // the client. Only the family, subfamily and brand filters pass true as the last
            // argument.
            lcSQLFilter += _Filtro_Fecha(_Filtros, _Tipo_Filtro_Fecha.Fecha, "c", "fecha", _Operador_Condicional.And)
                        + _Filtro_String(_Filtros, _Tipo_Filtro_String.Cliente, "c", "cliente", _Operador_Condicional.And, false)
                        + _Filtro_String(_Filtros, _Tipo_Filtro_String.SerieDocumento, "c", "letra", _Operador_Condicional.And, false)
                        + _Filtro_String(_Filtros, _Tipo_Filtro_String.Almacen, "c", "almacen", _Operador_Condicional.And, false)

                        + _Filtro_String(_Filtros, _Tipo_Filtro_String.Articulo, "d", "articulo", _Operador_Condicional.And, false)
                        + _Filtro_String(_Filtros, _Tipo_Filtro_String.Familia, "a", "familia", _Operador_Condicional.And, true)
                        + _Filtro_String(_Filtros, _Tipo_Filtro_String.Subfamilia, "a", "subfamilia", _Operador_Condicional.And, true)
                        + _Filtro_String(_Filtros, _Tipo_Filtro_String.Marca, "a", "marca", _Operador_Condicional.And, true)

                        + _Filtro_String(_Filtros, _Tipo_Filtro_String.Talla, "d", "talla", _Operador_Condicional.And, false)
                        + _Filtro_String(_Filtros, _Tipo_Filtro_String.Color, "d", "color", _Operador_Condicional.And, false)
                        + _Filtro_String(_Filtros, _Tipo_Filtro_String.Lote, "lt", "lote", _Operador_Condicional.And, false)
                        + _Filtro_Cliente_Delegacion("cli");

            // Currency condition on the header's divisa column, appended after all the other
            // filters at the end of the WHERE clause.
            string lcDivisa = _DivisaConfig.ObtenerFiltroDivisa("divisa", "c");

            // Torbetro installations show the customer's ERP code instead of the internal code; joins
            // still use cli.codigo.
            string lcCliente = llTorbetro ? "cli.clienteerp" : "cli.codigo";

            // The current period joins the lot rows, so only lot movements recorded under the
            // active period appear.
            string lcPeriodo = Convert.ToString(EW_GLOBAL._GetVariable("wc_any"));

            string lcImporte = string.Empty;
            string lcImporteDivisa = string.Empty;
            string lcPrecio = string.Empty;
            string lcPrecioDivisa = string.Empty;
            // Both branches build the same four expressions. The IVA-included branch uses
            // precioiva and prediviva, the other precio and preciodiv, so the company and
            // foreign-currency amounts always use the same formula.
            if (_AplicarIVAIncluido)
            {
                // For items priced per box (tipo_PVP=2) with boxes on the line, the lot's boxes
                // are its units over units per box. For example, 12 lot units, 6 per box at 10
                // with a 10% dto1 gives (12/6)*10*0.9 = 18.
                // Otherwise the price applies to the lot weight when it is non-zero, else to
                // the units. A zero unicaja with non-zero boxes would divide by zero in SQL.
                lcImporte = DB.SQLIif("a.tipo_PVP=2 AND d.cajas!=0",
                            "(lt.unidades/a.unicaja)*d.precioiva*(1-(d.dto1/100))*(1-(d.dto2/100))",
                            $"{DB.SQLIif("lt.peso<>0", "lt.peso", "lt.unidades")} * (d.precioiva*(1-(d.dto1/100))*(1-(d.dto2/100)))");
                // The price column shows the line's unit price as stored, not a per-lot figure;
                // only importe is computed per lot row.
                lcPrecio = $" d.precioiva ";
                // Same formula as importe with the foreign-currency price. Discounts chain: dto1
                // 10 and dto2 5 give a factor of 0.9*0.95 = 0.855, not 0.85.
                lcImporteDivisa = DB.SQLIif("a.tipo_PVP=2 AND d.cajas!=0",
                                "(lt.unidades/a.unicaja)*d.prediviva*(1-(d.dto1/100))*(1-(d.dto2/100))",
                                $"{DB.SQLIif("lt.peso<>0", "lt.peso", "lt.unidades")} * (d.prediviva*(1-(d.dto1/100))*(1-(d.dto2/100))) ");

                lcPrecioDivisa = $" d.prediviva ";
            }
            else
            {
                // Without IVA, for example a 2.5 lot weight at price 4 with dto2 50 gives
                // 2.5*4*1*0.5 = 5.
                lcImporte = DB.SQLIif("a.tipo_PVP=2 AND d.cajas!=0",
                            "(lt.unidades/a.unicaja)*d.precio*(1-(d.dto1/100))*(1-(d.dto2/100))",
                            $"{DB.SQLIif("lt.peso<>0", "lt.peso", "lt.unidades")} * (d.precio*(1-(d.dto1/100))*(1-(d.dto2/100)))");

                lcPrecio = $" d.precio ";
                lcImporteDivisa = DB.SQLIif("a.tipo_PVP=2 AND d.cajas!=0",
                                "(lt.unidades/a.unicaja)*d.preciodiv*(1-(d.dto1/100))*(1-(d.dto2/100))",
                                $"{DB.SQLIif("lt.peso<>0", "lt.peso", "lt.unidades")} * (d.preciodiv*(1-(d.dto1/100))*(1-(d.dto2/100))) ");
                
                lcPrecioDivisa = $" d.preciodiv ";
            }

            // Inner joins mean a note line appears only when it has lot rows, a client and an
            // article. A line split over two lots gives two rows, each valued on its own lot
            // quantity. The LEFT JOIN keeps notes whose currency code has no MONEDA row. The WHERE
            // starts with the company condition from _Consolida, and the filter and currency
            // strings follow it.
            DB.SQLExec($" SELECT "
                                    +$" {lcCliente} as cliente, "
                                    +$" cli.nombre as nombre_cliente, "
                                    +$" c.fecha, "
                                    +$" c.letra as serie, "
                                    +$" c.numero as documento, "
                                    + $" d.articulo, "
                                    +$" a.nombre as nombre_articulo, "
                                    +$" lt.talla, "
                                    +$" lt.color, "
                                    +$" lt.unidades, "
                                    +$" lt.peso, "
                                    +$" lt.lote, "
                                    +$" lt.caducidad,"
                                    +$" {Divisa._ObtenerSqlDivisa("m", "divisa")} ,"
                                    +$" {lcPrecio} as precio, "
                                    +$" {lcPrecioDivisa} as divisa_precio, "
                                    +$" d.dto1, "
                                    +$" d.dto2, "
                                    +$" {lcImporte} as importe, "
                                    +$" {lcImporteDivisa} as divisa_importe "

                        +$" FROM " + DB.SQLDatabase("GESTION", "C_ALBVEN") + " c" 

                        +$"  INNER JOIN " + DB.SQLDatabase("GESTION", "D_ALBVEN") + " d "
                        +$"  ON c.empresa = d.empresa AND c.numero = d.numero AND c.letra = d.letra"

                        +$"  INNER JOIN " + DB.SQLDatabase("LOTES", "LTALBVE") + " lt "
                        +$"  ON lt.periodo = {lcPeriodo} AND lt.empresa = d.empresa AND lt.numero = d.numero AND lt.letra = d.letra AND lt.linia = d.linia"

                        +$"  INNER JOIN " + DB.SQLDatabase("GESTION", "CLIENTES") + " cli "
                        +$"  ON c.cliente = cli.codigo"

                        + " INNER JOIN " + DB.SQLDatabase("GESTION", "ARTICULO") + " a "
                        + "  ON d.articulo = a.codigo "

                        + $"  LEFT JOIN " + DB.SQLDatabase("GESTION", "MONEDA") + " AS m ON c.divisa = m.codigo "

                        + $" WHERE "
                        // Si se trata de una empresa avanzada cogemos de todas las empresas.
                        + EW_GLOBAL._Consolida("c.Empresa", false, false, "")
                        +lcSQLFilter
                        + lcDivisa,
                        ref ldtLotesVentas);

            // Dispatch matches _ReportColumns and _ReportFile for values 0 to 2.
            if (!lAgrupado)
            {
                switch (nClienteArticuloLo)
                {
                    case 0:
                        return _Desglosado_Cliente(ldtLotesVentas);
                    
                    case 1:
                        return _Desglosado_Articulo(ldtLotesVentas);
                    
                    case 2:
                        return _Desglosado_Lote(ldtLotesVentas);
                }
            }
            else
            {
                switch (nClienteArticuloLo)
                {
                    case 0:
                        return _Agrupado_Cliente(ldtLotesVentas);
                    
                    case 1: 
                        return _Agrupado_Articulo(ldtLotesVentas);
                    
                    case 2:
                        return _Agrupado_Lote(ldtLotesVentas);
                }
            }

            // Option values other than 0, 1 or 2 reach this return.
            return null;

        }

        /// <summary>
        /// Detailed by client: rows are sorted by client, then __Agrupar is given the client code
        /// and name columns plus the columns to total.
        /// </summary>
        private DataTable _Desglosado_Cliente( DataTable tdtLotesVentas)
        {
            // Sorting goes through DefaultView, and ToTable makes a new table in that order,
            // because __Agrupar receives the table and not the view.
            tdtLotesVentas.DefaultView.Sort = " cliente ASC ";
            tdtLotesVentas = tdtLotesVentas.DefaultView.ToTable();

            // With all currencies listed, divisa_importe is left out of the totals; with one
            // currency selected it is totalled along with the others.
            List<string> clsTotalizar = new List<string>();
            clsTotalizar.Add("unidades");
            clsTotalizar.Add("peso");
            clsTotalizar.Add("importe");

            List<string> clsTotalizarDivisa = new List<string>();
            clsTotalizarDivisa.Add("unidades");
            clsTotalizarDivisa.Add("peso");
            clsTotalizarDivisa.Add("importe");
            clsTotalizarDivisa.Add("divisa_importe");

            if (_DivisaConfig._DivisaTodas)
            {
                // The two __Agrupar calls differ only in the column list; the three flag arguments
                // are the same in all three detailed methods.
                tdtLotesVentas = tdtLotesVentas.__Agrupar("cliente", "nombre_cliente", clsTotalizar, true, true, false);
            }
            else
            {
                tdtLotesVentas = tdtLotesVentas.__Agrupar("cliente", "nombre_cliente", clsTotalizarDivisa, true, true, false);
            }

            return tdtLotesVentas;
        }

        /// <summary>
        /// Same steps as _Desglosado_Cliente, keyed on the article code and name.
        /// </summary>
        private System.Data.DataTable _Desglosado_Articulo(System.Data.DataTable tdtLotesVentas)
        {
            tdtLotesVentas.DefaultView.Sort = " articulo ASC ";
            tdtLotesVentas = tdtLotesVentas.DefaultView.ToTable();

            List<string> clsTotalizar = new List<string>();
            clsTotalizar.Add("unidades");
            clsTotalizar.Add("peso");
            clsTotalizar.Add("importe");

            List<string> clsTotalizarDivisa = new List<string>();
            clsTotalizarDivisa.Add("unidades");
            clsTotalizarDivisa.Add("peso");
            clsTotalizarDivisa.Add("importe");
            clsTotalizarDivisa.Add("divisa_importe");

            if (_DivisaConfig._DivisaTodas)
            {
                tdtLotesVentas = tdtLotesVentas.__Agrupar("articulo", "nombre_articulo", clsTotalizar, true, true, false);
            }
            else
            {
                tdtLotesVentas = tdtLotesVentas.__Agrupar("articulo", "nombre_articulo", clsTotalizarDivisa, true, true, false);
            }

            return tdtLotesVentas;
        }

        /// <summary>
        /// Same steps keyed on lote, with nombre_articulo as the name column, so one lot number
        /// used by different articles still sorts into one block.
        /// </summary>
        private System.Data.DataTable _Desglosado_Lote(System.Data.DataTable tdtLotesVentas)
        {
            tdtLotesVentas.DefaultView.Sort = " lote ASC ";
            tdtLotesVentas = tdtLotesVentas.DefaultView.ToTable();

            List<string> clsTotalizar = new List<string>();
            clsTotalizar.Add("unidades");
            clsTotalizar.Add("peso");
            clsTotalizar.Add("importe");

            List<string> clsTotalizarDivisa = new List<string>();
            clsTotalizarDivisa.Add("unidades");
            clsTotalizarDivisa.Add("peso");
            clsTotalizarDivisa.Add("importe");
            clsTotalizarDivisa.Add("divisa_importe");

            if (_DivisaConfig._DivisaTodas)
            {
                tdtLotesVentas = tdtLotesVentas.__Agrupar("lote", "nombre_articulo", clsTotalizar, true, true, false);
            }
            else
            {
                tdtLotesVentas = tdtLotesVentas.__Agrupar("lote", "nombre_articulo", clsTotalizarDivisa, true, true, false);
            }

            return tdtLotesVentas;
        }

        /// <summary>
        /// Sums units, weight and both amounts per client. Currency is part of the key, so a client
        /// with notes in EUR and USD gives two rows and amounts in different currencies are never
        /// added together.
        /// </summary>
        private DataTable _Agrupado_Cliente(DataTable tdtLotesVentas)
        {
            // Field<Decimal> casts each value, so the query must return unidades, peso, importe
            // and divisa_importe as decimal columns.
            var query = tdtLotesVentas.AsEnumerable()
                                    .GroupBy(item => new
                                    {
                                        cliente = item.Field<String>("cliente"),
                                        nombre_cliente = item.Field<String>("nombre_cliente"),
                                        divisa = item.Field<String>("divisa")
                                    })
                                    .Select(g => new
                                    {
                                        cliente = g.Key.cliente,
                                        nombre_cliente = g.Key.nombre_cliente,
                                        divisa = g.Key.divisa,
                                        unidades = g.Sum(x => x.Field<Decimal>("unidades")),
                                        peso = g.Sum(y => y.Field<Decimal>("peso")),
                                        importe = g.Sum(z => z.Field<Decimal>("importe")),
                                        divisa_importe = g.Sum(z => z.Field<Decimal>("divisa_importe"))
                                    }
                    );

            // The anonymous rows are turned into a DataTable whose columns match the grouped
            // client list in _ReportColumns.
            DataTable ldtDatosCabecera = query.__CopyToDataTable();

            // An empty result is returned before sorting and totals, so it gets no TOTAL row.
            if (ldtDatosCabecera.Rows.Count == 0)
                return ldtDatosCabecera;

            // Group order from GroupBy follows first appearance in the query, so the table is
            // sorted by client before totals are added.
            ldtDatosCabecera.DefaultView.Sort = " cliente ASC ";
            ldtDatosCabecera = ldtDatosCabecera.DefaultView.ToTable();

            List<string> clsTotalizar = new List<string>();
            clsTotalizar.Add("unidades");
            clsTotalizar.Add("peso");
            clsTotalizar.Add("importe");

            List<string> clsTotalizarDivisa = new List<string>();
            clsTotalizarDivisa.Add("unidades");
            clsTotalizarDivisa.Add("peso");
            clsTotalizarDivisa.Add("importe");
            clsTotalizarDivisa.Add("divisa_importe");

            // Totals use the same currency rule as the detailed methods, with divisa_importe left
            // out when _DivisaTodas is set.
            if (_DivisaConfig._DivisaTodas)
            {
                ldtDatosCabecera = ldtDatosCabecera.__Totalizar(clsTotalizar, 1, "TOTAL", _Operacion_Calculo.Suma);
            }
            else
            {
                ldtDatosCabecera = ldtDatosCabecera.__Totalizar(clsTotalizarDivisa, 1, "TOTAL", _Operacion_Calculo.Suma);
            }

            return ldtDatosCabecera;
        }

        /// <summary>
        /// Sums per article, size, colour and currency, so each size and colour of one article gets
        /// its own row.
        /// </summary>
        private DataTable _Agrupado_Articulo(DataTable tdtLotesVentas)
        {
            // Key fields are read as strings; rows with equal values in all five fields fall into
            // one group.
            var query = tdtLotesVentas.AsEnumerable()
                                    .GroupBy(item => new
                                    {
                                        articulo = item.Field<String>("articulo"),
                                        nombre_articulo = item.Field<String>("nombre_articulo"),
                                        talla = item.Field<String>("talla"),
                                        color = item.Field<String>("color"),
                                        divisa = item.Field<String>("divisa")
                                    })
                                    .Select(g => new
                                    {
                                        articulo = g.Key.articulo,
                                        nombre_articulo = g.Key.nombre_articulo,
                                        talla = g.Key.talla,
                                        color = g.Key.color,
                                        divisa = g.Key.divisa,
                                        unidades = g.Sum(x => x.Field<Decimal>("unidades")),
                                        peso = g.Sum(y => y.Field<Decimal>("peso")),
                                        importe = g.Sum(z => z.Field<Decimal>("importe")),
                                        divisa_importe = g.Sum(z => z.Field<Decimal>("divisa_importe"))
                                    }
                    );

            DataTable ldtDatosCabecera = query.__CopyToDataTable();

            if (ldtDatosCabecera.Rows.Count == 0)
                return ldtDatosCabecera;

            ldtDatosCabecera.DefaultView.Sort = " articulo ASC ";
            ldtDatosCabecera = ldtDatosCabecera.DefaultView.ToTable();

            List<string> clsTotalizar = new List<string>();
            clsTotalizar.Add("unidades");
            clsTotalizar.Add("peso");
            clsTotalizar.Add("importe");

            List<string> clsTotalizarDivisa = new List<string>();
            clsTotalizarDivisa.Add("unidades");
            clsTotalizarDivisa.Add("peso");
            clsTotalizarDivisa.Add("importe");
            clsTotalizarDivisa.Add("divisa_importe");

            if (_DivisaConfig._DivisaTodas)
            {
                ldtDatosCabecera = ldtDatosCabecera.__Totalizar(clsTotalizar, 1, "TOTAL", _Operacion_Calculo.Suma);
            }
            else
            {
                ldtDatosCabecera = ldtDatosCabecera.__Totalizar(clsTotalizarDivisa, 1, "TOTAL", _Operacion_Calculo.Suma);
            }

            return ldtDatosCabecera;
        }

        /// <summary>
        /// Sums per lot, article name, size, colour and currency. Because the article name is in
        /// the key, one lot number shared by two articles gives two rows.
        /// </summary>
        private DataTable _Agrupado_Lote(DataTable tdtLotesVentas)
        {
            // Field<String> on talla and color accepts null, and rows with null in the same field
            // still group together.
            var query = tdtLotesVentas.AsEnumerable()
                                    .GroupBy(item => new
                                    {
                                        lote = item.Field<String>("lote"),
                                        nombre_articulo = item.Field<String>("nombre_articulo"),
                                        talla = item.Field<String>("talla"),
                                        color = item.Field<String>("color"),
                                        divisa = item.Field<String>("divisa")
                                    })
                                    .Select(g => new
                                    {
                                        lote = g.Key.lote,
                                        nombre_articulo = g.Key.nombre_articulo,
                                        talla = g.Key.talla,
                                        color = g.Key.color,
                                        divisa = g.Key.divisa,
                                        unidades = g.Sum(x => x.Field<Decimal>("unidades")),
                                        peso = g.Sum(y => y.Field<Decimal>("peso")),
                                        importe = g.Sum(z => z.Field<Decimal>("importe")),
                                        divisa_importe = g.Sum(z => z.Field<Decimal>("divisa_importe"))
                                    }
                    );

            DataTable ldtDatosCabecera = query.__CopyToDataTable();

            if (ldtDatosCabecera.Rows.Count == 0)
                return ldtDatosCabecera;

            ldtDatosCabecera.DefaultView.Sort = " lote ASC ";
            ldtDatosCabecera = ldtDatosCabecera.DefaultView.ToTable();

            List<string> clsTotalizar = new List<string>();
            clsTotalizar.Add("unidades");
            clsTotalizar.Add("peso");
            clsTotalizar.Add("importe");

            List<string> clsTotalizarDivisa = new List<string>();
            clsTotalizarDivisa.Add("unidades");
            clsTotalizarDivisa.Add("peso");
            clsTotalizarDivisa.Add("importe");
            clsTotalizarDivisa.Add("divisa_importe");

            if (_DivisaConfig._DivisaTodas)
            {
                ldtDatosCabecera = ldtDatosCabecera.__Totalizar(clsTotalizar, 1, "TOTAL", _Operacion_Calculo.Suma);
            }
            else
            {
                ldtDatosCabecera = ldtDatosCabecera.__Totalizar(clsTotalizarDivisa, 1, "TOTAL", _Operacion_Calculo.Suma);
            }

            return ldtDatosCabecera;
        }


        /// <summary>
        /// Blocks the report when the lots module is not registered. The check looks up the LOTES
        /// entry in the MODULOS table of the COMUNES database.
        /// </summary>
        public override bool _Valid()
        {
            // A blank value sets _Error_Message and returns false, so the report does not run.
            if (string.IsNullOrWhiteSpace(DB.SQLValor("MODULOS", "NOMBRE", "LOTES", "NOMBRE", "COMUNES").ToString()))
            {
                _Error_Message = "Para poder ejecutar este listado deberá tener instalado el módulo de trazabilidad.";
                return false;
            }
            return true;
        }

      
    }
}
