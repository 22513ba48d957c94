/*
 * Builds the deposit listing, one row per deposit line. The header and line tables are joined with
 * the article, customer, currency, seller and VAT tables. The report options choose the report
 * file, the visible columns and their captions, and the SQL filters and ordering. _DataTable is
 * the entry point: it calls _DocumentosDesglosadoLineas, which builds the SQL from the
 * IVA-inclusive setting, the weight setting, the filters and the options. It runs that SQL over
 * _Ejercicios and then narrows the table to a fixed column list depending on the runtime class
 * name. Navigation opens either the deposit or the customer of the selected row.
 */
using brinoria.db;
using brinoria.ewbase;
using brinoria.@global;
using brinoria.functions;
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Diccionarios = brinoria.@global.Diccionarios;

namespace brinoria.listados.Listados
{
   /// <summary>
   /// Deposit listing built on DocumentosVenta. The _Opciones and _Filtros dictionaries must be
   /// filled before _DataTable, _ReportColumns or _SetColumnCaptions are read, since each of them
   /// re-reads the options on every call.
   /// </summary>
   public class Depositos : DocumentosVenta
    {
        /// <summary>
        /// Values of the options nTodosPendientesTr and nNoservidosServido (written from their
        /// callers): 0 all, 1 the ones still pending, 2 the ones already transferred.
        /// </summary>
        public enum DepositosTodosOpciones
        {
            /// <summary>
            /// Default value: no restriction by pending or transferred state.
            /// </summary>
            Todos = 0,
            PendientesServir = 1,
            PendientesTraspasar = 2
        }

        #region Atributos Listados.

        /// <summary>
        /// Every field initialiser below reads a global variable when the instance is built, so
        /// changes to those globals made afterwards are not seen by an existing listing. For an
        /// integer, Convert.ToInt32 of a null global gives 0, and Convert.ToBoolean of null gives
        /// false.
        /// </summary>
        protected string _lcEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
        /// <summary>
        /// Read through the field-length dictionary rather than the plain variable store used by
        /// the other fields.
        /// </summary>
        protected int _lnDigitos = Convert.ToInt32(EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_digitos));
        protected bool _llListIVAInc = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_ListIVAInc"));
        /// <summary>
        /// Widths of the family, subfamily and brand codes. The query uses them to pad NVL defaults
        /// with that many spaces, so rows with no article still get values of the expected width.
        /// </summary>
        protected int lnLenFamilia = Convert.ToInt32(EW_GLOBAL._GetVariable("wn_familia"));
        protected int lnLenSubFamilia = Convert.ToInt32(EW_GLOBAL._GetVariable("wn_subfamilia"));
        protected int lnLenMarca = Convert.ToInt32(EW_GLOBAL._GetVariable("wn_marcas"));
        /// <summary>
        /// Decimal places used to round the pending amount in both company currency and foreign
        /// currency. The same global is also read again directly when the prompt-payment amount is
        /// built.
        /// </summary>
        protected int lnDecimalesEmpresa = Convert.ToInt32(EW_GLOBAL._GetVariable("wn_decimales"));
        protected bool _lUsaSeries = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_series"));
        /// <summary>
        /// The cast requires the global to hold a LotesConfig. Any other type throws
        /// InvalidCastException while the listing is being constructed.
        /// </summary>
        protected bool _lUsaLotes = ((LotesConfig)EW_GLOBAL._GetVariable("wo_lotesconfig"))._ModuloLotes;
        /// <summary>
        /// Never assigned in this class, so it stays false unless a subclass or caller sets it.
        /// When true, the amount columns are rebuilt by subtracting the header prompt-payment
        /// percentage.
        /// </summary>
        protected bool _lIncluirDescuentoProntoPago;
        /// <summary>
        /// When true, the result table is narrowed to a fixed column list. Which list is used
        /// depends on the concrete class name, as seen in _DataTable and
        /// _DocumentosDesglosadoLineas.
        /// </summary>
        public bool lfiltrar;
        /// <summary>
        /// Captions for the grouped layout, keyed by report column. _SetColumnCaptions copies this
        /// dictionary before adding more keys, so the field itself is never changed.
        /// </summary>
        protected Dictionary<string, string> _dicTranslateAgrupado = new Dictionary<string, string>
                { { "titulo", "Ejercicio" },
                  { "titulo1", "Artículo" },
                  { "titulo2", "Nombre artículo" },
                  { "titulo3", "Talla" },
                  { "titulo4", "Color" },
                  { "letra", "Serie" } };
        #endregion

        #region Constructores Listados.
        /// <summary>
        /// Both constructors set the same document prefix. new Depositos() resolves to this
        /// parameterless overload, not to the one with the optional argument, and filtering is
        /// always on here.
        /// </summary>
        public Depositos()
            : base()
        {
            this._TipoDocPrefix = Pantalla.Depositos;
            lfiltrar = true;
        }

        /// <summary>
        /// Lets a caller, such as a subclass that reuses the query, turn off the final column
        /// filtering.
        /// </summary>
        public Depositos(bool tlfiltrar = true)
            : base()
        {
            this._TipoDocPrefix = Pantalla.Depositos;
            this.lfiltrar = tlfiltrar;
        }
        #endregion
        #region Propiedades.
        /// <summary>
        /// Obtiene el archivo de configuración del listado sin extensión.
        /// </summary>
        public override string _ReportFile
        {
            get
            {
                // The grouped report file is used only when nDesglosadoAgrupad is present and
                // equals 1. A missing option or any other value falls back to the detailed file,
                // for example 0 gives "depositos.opc2.report".
                bool ldtAgrupado = false;
                if (this._Opciones.ContainsKey("nDesglosadoAgrupad"))
                    ldtAgrupado = this._Opcion_Entero("nDesglosadoAgrupad", 0) == 1;

                if (ldtAgrupado)
                    return "depositos.opc1.report";

                return "depositos.opc2.report";
            }
        }

        /// <summary>
        /// Obtiene el objeto donde se cargarán los datos para informe.
        /// </summary>
        public override System.Data.DataTable _DataTable()
        {
            // The query runs first and the column filter is applied afterwards, so the SQL must
            // return every column named in the list below.
            var ldtDatos = new System.Data.DataTable();
            ldtDatos = this._DocumentosDesglosadoLineas(ldtDatos);
            if (this.lfiltrar)
            {
                // The types are compared by simple class name, not by type identity. A subclass
                // with any other name, such as DepositosProveedor, skips this list and may instead
                // be filtered inside _DocumentosDesglosadoLineas.
                if (typeof(Depositos).Name == this.GetType().Name || typeof(DepositosVenta).Name == this.GetType().Name)
                {
                    this._FilterDataTable(ref ldtDatos,
                        "empresa," +
                        "letra," +
                        "documento," +
                        "fecha," +
                        "cliente," +
                        "nombre_cliente," +
                        "articulo," +
                        "nombre_articulo," +
                        "talla," +
                        "color," +
                        "estado," +                        
                        "codagrup," +
                        "cajas," +
                        "uniagrup," +
                        "unidades," +
                        "peso," +
                        "servidas," +
                        "divisa," +
                        "precio," +
                        "divisa_precio," +
                        "dto1," +
                        "dto2," +
                        "importe," +
                        "divisa_importe," +
                        "tipo_iva," +
                        "escandal," +
                        "linia," +
                        "importepte," +
                        "divisa_importepte");
                }
            }
            return ldtDatos;
        }
        /// <summary>
        /// Obtiene las columnas del informe.
        /// </summary>
        public override List<string> _ReportColumns
        {
            get
            {
                // The option values choose one of seven column lists. Grouped or detailed comes
                // from nDesglosadoAgrupad equal to 1. Article or customer mode comes from
                // nArticuloClienteco equal to 0 or not. The third choice is nNoservidosServido.
                List<string> lista = null;
                bool ldtAgrupado = false;
                if (this._Opciones.ContainsKey("nDesglosadoAgrupad"))
                    ldtAgrupado = this._Opcion_Entero("nDesglosadoAgrupad", 0) == 1;
                int lnArtCliente = _Opcion_Entero("nArticuloClienteco", 0);
                int lnNoServidosServido = this._Opcion_Entero("nNoservidosServido", 0);
                // Detailed layout. Here "servidas" is shown in article mode whenever
                // nNoservidosServido is non-zero, but in customer mode only when it equals 2. For
                // example, nArticuloClienteco 0 with nNoservidosServido 1 includes "servidas",
                // while nArticuloClienteco 1 with nNoservidosServido 1 does not.
                if (!ldtAgrupado)
                {
                    if (lnArtCliente==0)
                    {
                        if (lnNoServidosServido == 0)
                        {
                            lista = new List<string>()
                             {
                                 "articulo",
                                 "definicion",
                                 "talla",
                                 "color",
                                 "cliente",
                                 "nombre_cliente",
                                 "fecha",
                                 "letra",
                                 "documento",
                                 "unidades",
                                 "divisa",
                                 "precio",
                                 "divisa_precio",
                                 "peso",
                                 "coste",
                                 "traspasado",
                                 "importe",
                                 "divisa_importe"
                             };
                        }
                        else
                        {
                            lista = new List<string>()
                             {
                                 "articulo",
                                 "definicion",
                                 "talla",
                                 "color",
                                 "cliente",
                                 "nombre_cliente",
                                 "fecha",
                                 "letra",
                                 "documento",
                                 "unidades",
                                 "divisa",
                                 "precio",
                                 "divisa_precio",
                                 "servidas",
                                 "peso",
                                 "coste",
                                 "traspasado",
                                 "importe",
                                 "divisa_importe"
                             };
                        }
                    }
                    else
                    {
                        if (lnNoServidosServido == 2)
                        {
                            // Customer-mode detailed list. Its header columns "titulo" and
                            // "titulo1" take their captions from the dictionary built in
                            // _SetColumnCaptions.
                            lista = new List<string>()
                             {
                                 "titulo",
                                "titulo1",
                                 "articulo",
                                 "nombre_articulo",
                                 "talla",
                                 "color",
                                 "fecha",
                                 "letra",
                                 "documento",
                                 "unidades",
                                "divisa",
                                 "precio",
                                 "divisa_precio",
                                 "servidas",
                                 "peso",
                                 "coste",
                                "traspasado",
                                 "importe",
                                 "divisa_importe"
                             };
                        }
                        else
                        {
                            lista = new List<string>()
                             {
                                 "titulo",
                                "titulo1",
                                 "articulo",
                                 "nombre_articulo",
                                 "talla",
                                 "color",
                                 "fecha",
                                 "letra",
                                 "documento",
                                 "unidades",
                                "divisa",
                                 "precio",
                                 "divisa_precio",
                                 "peso",
                                 "coste",
                                "traspasado",
                                 "importe",
                                 "divisa_importe"
                             };
                        }
                    }                    
                }
                else
                {
                    // Grouped layout. Article mode lists article, size and colour totals, adding
                    // "servidas" only when nNoservidosServido is 2. Customer mode lists only the
                    // year, the customer, costs and amounts.
                    if (lnArtCliente == 0)
                    {
                        if (lnNoServidosServido == 2)
                        {
                            lista = new List<string>()
                            {
                                "ejercicio",
                                "articulo",
                                "nombre_articulo",
                                "talla",
                                "color",
                                "unidades",
                                "servidas",
                                "coste",
                                "traspasado",
                                "importe"                             
                            };
                        }
                        else
                        {
                            lista = new List<string>()
                            {
                                "ejercicio",
                                "articulo",
                                "nombre_articulo",
                                "talla",
                                "color",
                                "unidades",
                                "coste",
                                "traspasado",
                                "importe"                             
                            };
                        }
                    }
                    else
                    {
                        lista = new List<string>()
                         {
                             "ejercicio",
                             "cliente",
                             "nombre_cliente",
                               "coste",
                                "traspasado",
                             "importe"
                         };
                    }
                    
                }
                // Removes the internal line columns if a list ever contains them. None of the
                // lists built above includes "escandal" or "linia".
                if (lista.Contains("escandal"))
                    lista.Remove("escandal");

                if (lista.Contains("linia"))
                    lista.Remove("linia");

                return lista;
            }
        }

        /// <summary>
        /// Establece los datos de cada columna mediante un diccionario.
        /// </summary>
        /// <param name="tldTranslate">Diccionario origen de datos.</param>
        public override void _SetColumnCaptions(Dictionary<string, string> tldTranslate = null)
        {
            // Here the flag is true when nDesglosadoAgrupad is 0 or missing, which is the opposite
            // test from _ReportFile and _ReportColumns. A missing nArticuloClienteco counts as
            // article mode.
            bool ldtAgrupado = true;
            if (this._Opciones.ContainsKey("nDesglosadoAgrupad"))
                ldtAgrupado = this._Opcion_Entero("nDesglosadoAgrupad", 0) == 0;
            int lnArtCliente = 0;
            if (this._Opciones.ContainsKey("nArticuloClienteco"))
                lnArtCliente = this._Opcion_Entero("nArticuloClienteco", 0);
            if (ldtAgrupado)
            {
                if (lnArtCliente == 0) {
                    // The copy keeps the Add calls below from writing into the shared field.
                    tldTranslate = new Dictionary<string, string>(this._dicTranslateAgrupado);
                } else
                {
                    // Customer-mode captions for the header columns used by the customer lists in
                    // _ReportColumns.
                    tldTranslate = new Dictionary<String, String> { { "titulo", "Ejercicio" },
                                 { "titulo1", "Cliente" },
                                 { "titulo2", "Nombre cliente" } };
                }
                
            }
            // Dictionary.Add throws ArgumentException if the key is already present. The
            // dictionaries built above never hold these keys, but one passed in by the caller
            // might.
            tldTranslate.Add("cliente", "Código");
            tldTranslate.Add("importepte", "Importe pendiente");
            // The "@" prefix and the currency symbol from _DivisaConfig mark the foreign-currency
            // caption. The same pattern is used for the served amount below.
            tldTranslate.Add("divisa_importepte", "@Importe pendiente (" + this._DivisaConfig.ObtenerSimboloDivisa() + ")");
            tldTranslate.Add("importe_vendido", "Importe servido");
            tldTranslate.Add("divisa_importe_vendido", "@Importe servido (" + this._DivisaConfig.ObtenerSimboloDivisa() + ")");
            // The header date column is captioned as the last sale date.
            tldTranslate.Add("fecha", "Última Venta");
            tldTranslate.Add("numserie", "Series");
            tldTranslate.Add("numlote", "Lotes");
            base._SetColumnCaptions(tldTranslate);
        }
        /// <summary>
        /// Se usa para navegar. Coge los parámetros de diccionario.
        /// </summary>
        /// <param name="tcKeyNavigate">Texto de la pantalla del diccionario.</param>
        /// <param name="trRow">Fila de listado.</param>
        public override void _Navigate(string tcKeyNavigate, DataRow trRow)
        {
            // Navigation needs a selected row. Without one, the call does nothing and shows no
            // message.
            if (trRow == null)
                return;

            switch (tcKeyNavigate)
            {
                // Each case label must match a key returned by _NavigateButtons exactly, accents
                // included. Any other key falls through the switch and nothing happens.
                case "Depósitos":
                    {
                        // The deposit is found by company, number and series. An empty series is
                        // still passed, but an empty company or number shows a message instead of
                        // opening the screen.
                        string numero = Convert.ToString(trRow["documento"]);
                        string serie = Convert.ToString(trRow["letra"]);
                        if (!String.IsNullOrWhiteSpace(_lcEmpresa) && !String.IsNullOrWhiteSpace(numero))
                        {
                            this._Navegar(Pantalla.Depositos, new List<string> { this._lcEmpresa, numero, serie });
                        }
                        else
                        {
                            FUNCTIONS._MessageBox("La linea actual no permite navegación porqué no tiene asociado un número de documento.", "Ver documento", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        }
                    }
                    break;
                case "Clientes":
                    {
                        // The row's "cliente" column holds the customer code taken from the
                        // clientes table, not the header. When the left join found no customer, it
                        // is empty and the message is shown.
                        string cliente = Convert.ToString(trRow["cliente"]);
                        if (!String.IsNullOrWhiteSpace(cliente))
                        {
                            this._Navegar(Pantalla.Clientes, new List<string> { cliente });
                        }
                        else
                        {
                            FUNCTIONS._MessageBox("La linea actual no permite navegación porqué no tiene asociado un código de cliente.", "Ver cliente", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        }
                    }
                    break;
            }
        }
        /// <summary>
        /// Diccionario para pasar datos de Nombre del botón y tooltip.
        /// </summary>
        public override Dictionary<string, string> _NavigateButtons
        {
            get
            {
                // A new dictionary is built on every read and the base value is never consulted,
                // so a value assigned through the setter does not change what this getter returns.
                return new Dictionary<string, string> {
                                                        {"Depósitos" , "&Ver depósito"},
                                                        {"Clientes" , "&Ver cliente"}
                                                    };
            }
            set
            {
                base._NavigateButtons = value;
            }
        }

        /// <summary>
        /// Si se pasa por parámetros un listado vacio siempre será un listado correcto.
        /// </summary>
        /// <returns></returns>
        public override bool _Valid()
        {
            // Always valid, so the listing can run with no filters or options set.
            return true;
        }
        #endregion
        #region Metodos.

        protected DataTable _DocumentosDesglosadoLineas(DataTable ldtResult)
        {
            // Builds the deposit-line query as a single SQL string, appends the filters and the
            // ordering, and runs it over the selected years. It then filters comment lines and,
            // for the supplier or purchase subclasses, narrows the columns. The passed table
            // receives the result and is returned.
            var lcSql = string.Empty;
            object lcValue = null;
            var lcCantidad = "";
            var lcPrecio = "";
            var lcCoste = "";
            var lcImporteSql = "";
            var lcImporteDivisaSql = "";
            var lcPrecioDivisa = "";
            var lcImportePendiente = string.Empty;
            var lcDivisaImportePendiente = string.Empty;
            var lcOrderField = string.Empty;
            // nTipo 1 restricts the query to lines still pending. Any other value adds no such
            // restriction and only changes the ORDER BY.
            int lnTipo = 0;//Pedido
            if (_Opciones.ContainsKey("nTipo"))            
                lnTipo = _Opcion_Entero("nTipo", 0);
            
            // With weight control, the pending quantity is turned into pending weight by
            // multiplying by the weight per unit. For example, 10 units with 4 served and a weight
            // of 25 gives (10-4)*(25/10) = 15. When units or weight are zero, the factor is 1.
            if (_lPeso)
            {
                //No hay problema multiplicando caja por peso, pues si se controla por unidades peso va a ser 1 y si se controla por cajas, el peso va por caja.
                //Si hay por separado control de peso y caja, no quedaría correcto.
                lcCantidad = DB.SQLIif("d.TipoPrec=1", "d.Cajas-d.CajaServ", "d.Unidades-d.Servidas") + "*" +
                    DB.SQLIif("d.Unidades!=0 and d.Peso!=0", "d.Peso/d.Unidades", "1");
            }
            else
            {
                // With price type 1 the pending quantity counts boxes (Cajas-CajaServ). Otherwise
                // it counts units (Unidades-Servidas).
                lcCantidad = DB.SQLIif("d.TipoPrec=1", "d.Cajas-d.CajaServ", "d.Unidades-d.Servidas");
            }

            // The columns picked here are replaced in every case by the branches below. The result
            // depends only on the IVA-inclusive setting and the prompt-payment flag.
            lcPrecio = (_llListIVAInc ? "d.precioiva" : "d.precio");
            lcImporteSql = (_llListIVAInc ? "d.importeiva" : "d.importe");
            lcPrecioDivisa = (_llListIVAInc ? "d.prediviva" : "d.preciodiv");
            lcImporteDivisaSql = (_llListIVAInc ? "d.impdiviva" : "d.importediv");
            if (_llListIVAInc)
            {
                lcPrecio = "D.PRECIOIVA";
                lcPrecioDivisa = "D.PREDIVIVA";
                if (!_lIncluirDescuentoProntoPago)
                {
                    lcImporteSql = "D.IMPORTEIVA";
                    lcImporteDivisaSql = "D.IMPDIVIVA";
                }
                else
                {
                    // Takes the prompt-payment percentage of the header off the net amount, rounds
                    // it, then applies the line's VAT rate. For example, an amount of 100, a
                    // prompt payment of 2 and VAT of 21 give (100-2)*1.21 = 118.58. The
                    // foreign-currency version rounds to the currency's own decimals
                    // (M.DECIMALES).
                    lcImporteSql = "ROUND((D.IMPORTE - ROUND(D.IMPORTE*C.PRONTO/100," + Convert.ToString(EW_GLOBAL._GetVariable("wn_decimales")) + "))*(1+(TIPDET.IVA/100)),"  + Convert.ToInt16(EW_GLOBAL._GetVariable("wn_decimales")) + ")";
                    lcImporteDivisaSql = "ROUND((D.IMPORTEDIV - ROUND(D.IMPORTEDIV*C.PRONTO/100, M.DECIMALES))*(1+(TIPDET.IVA/100)),M.DECIMALES)";
                }
            }
            else
            {
                lcPrecio = "D.PRECIO";
                lcPrecioDivisa = "D.PRECIODIV";
                if (!_lIncluirDescuentoProntoPago)
                {
                    lcImporteSql = "D.IMPORTE";
                    lcImporteDivisaSql = "D.IMPORTEDIV";
                }
                else
                {
                    // Without VAT, only the prompt-payment percentage is taken off. For example,
                    // 100 with a prompt payment of 2 gives 98 at the company's decimals.
                    lcImporteSql = "ROUND(D.IMPORTE - ROUND(D.IMPORTE*C.PRONTO/100," + Convert.ToString(EW_GLOBAL._GetVariable("wn_decimales")) + "), " + Convert.ToString(EW_GLOBAL._GetVariable("wn_decimales")) + ")";
                    lcImporteDivisaSql = "ROUND(D.IMPORTEDIV- ROUND(D.IMPORTEDIV*C.PRONTO/100,M.DECIMALES), M.DECIMALES)";
                }
            }

            // Price type 3 stores the price per thousand. For example, a stored 1500 becomes 1.5
            // per unit before any amount is computed.
            lcPrecio = DB.SQLIif("d.TipoPrec=3", lcPrecio + "/1000", lcPrecio);
            lcPrecioDivisa = DB.SQLIif("d.TipoPrec=3", lcPrecioDivisa + "/1000", lcPrecioDivisa);
            //Importes en divisa
            /*El motivo de esta formulas es que cuando el tipo de prec ==3 el precio es en milesima. Estos es que el precio viene con 4 dígitos mas, 
             * pero el importe solo contiene 2 decimales. Por eso es que todo y que sea gramos (tipodeprec ==3) hay que usar el precio sin los tres
             * zeros que lleva en DB.-
             * ahora bien, el importe es lo que debería ser, por esto no da el mismo importe que si cambias el precio y dejas la cantidad en Kg en vez de Gr. */
            lcImportePendiente = DB.SQLRound("(" + lcCantidad + "*" + lcPrecio + "*(1-(d.dto1/100))*(1-(d.dto2/100)))", lnDecimalesEmpresa) + " ";
            // Pending amount equals pending quantity times price, with both discounts applied in
            // sequence, rounded to the company decimals. For example, 6 pending at 2.50 with
            // discounts of 10 and 5 gives 6*2.5*0.9*0.95 = 12.825, which is then rounded. The
            // foreign-currency version also rounds to the company decimals, not to M.DECIMALES.
            lcDivisaImportePendiente = DB.SQLRound("(" + lcCantidad + "*" + lcPrecioDivisa + "*(1-(d.dto1/100))*(1-(d.dto2/100)))", lnDecimalesEmpresa) + " ";
            
            string c_albdep = "c_albdep";
            string d_albdep = "d_albdep";
            // Cost is based on the same pending quantity as the pending amount, so it also counts
            // boxes or weight depending on the price type and the weight setting.
            lcCoste = lcCantidad + " * d.coste";
            // The obra column is selected, and later filtered, only when _lObra is set.
            string obra =  _lObra ? "c.obra as obra," : "";
            // Column aliases must match the names used by _ReportColumns, the caption keys and the
            // _FilterDataTable lists. Both "serie" and "letra" come from c.letra, and "letra" is
            // the one navigation reads. importe_vendido and its currency twin are fixed zeros,
            // selected only so that their captioned columns exist.
            lcSql = "SELECT c.numero as documento, c.letra as serie, c.fecha as fecha, c.traspasado as traspasado, " +
                "c.empresa, c.letra, " + obra + 
                "cli.codigo as cliente, cli.nombre as nombre_cliente, c.operario, " +
                "d.articulo, d.definicion, " + DB.SQLNvl("d.definicion", "'" + new string(' ', 50) + "'") + " as nombre_articulo, " +
                DB.SQLNvl("cli.codpost", DB.SQLString(new string(' ', 10))) + " as codpos, " +
                DB.SQLNvl("cli.poblacion", DB.SQLString(new string(' ', 50))) + " as poblacion, " +
                "d.talla, d.color, d.tipo_iva, d.cajas, d.unidades, d.peso, d.servidas, d.cajaserv, " +
                "d.dto1, d.dto2, " +
                "" + DB.SQLIif("d.unidades!=0 and d.peso!=0", "(d.unidades-d.servidas)*(d.Peso/d.Unidades)", "000000000000.0000") + " as pesopendi, " +
                "(d.cajas - d.cajaserv) as cajaspendi, " +
                "(d.unidades - d.servidas) as unidpendi, " +
                "" + lcPrecio + " as precio, " + lcPrecioDivisa + " as divisa_precio, " + lcCoste + " as coste, " +
                "" + lcImporteSql + " as importe, " + lcImporteDivisaSql + " as divisa_importe, " +
                "" + lcImportePendiente + " As importepte, " + lcDivisaImportePendiente + " As divisa_importepte, " +
                "c.pronto, " +
                "d.escandal, " +
                "d.linia, " +
                "" + DB.SQLNvl("art.familia", "'" + new string(' ', lnLenFamilia) + "'") + " as familia, " +
                "" + DB.SQLNvl("art.subfamilia", "'" + new string(' ', lnLenSubFamilia) + "'") + " as subfamilia, " +
                "" + DB.SQLNvl("art.marca", "'" + new string(' ', lnLenMarca) + "'") + " as marca, " +
                    Divisa._ObtenerSqlDivisa("m", "divisa") + ", m.abrev, " +
                "" + DB.SQLNvl("m.preuventa", "'" + new string(' ', 15) + "'") + " as preuventa, " +
                "" + DB.SQLNvl("m.grantotal", "'" + new string(' ', 15) + "'") + " as grantotal, " +
                "d.doc as doc, c.vendedor as vendedor, v.nombre as nombre_vendedor, cli.provincia as provincia, " +
                "0 as importe_vendido, 0 as divisa_importe_vendido ";
            // Header and lines are joined on company, number and series. Every other table is
            // left-joined, so a line with a missing article, customer, currency, seller or VAT
            // code is still returned, with the NVL defaults filling the gaps. The tipdet alias is
            // used by the VAT factor of the prompt-payment amount.
            lcSql += "from " + DB.SQLDatabase("", c_albdep) + " c " +
             "inner join " + DB.SQLDatabase("", d_albdep) + " d on " +
                    "c.empresa = d.empresa and c.numero=d.numero and c.letra = d.letra " +
             "left join " + DB.SQLDatabase("", "articulo") + " art on d.articulo = art.codigo " +
             "left join " + DB.SQLDatabase("", "clientes") + " cli on c.cliente = cli.codigo " +
             "left join " + DB.SQLDatabase("", "moneda") + " m on c.divisa = m.codigo " +
             "left join " + DB.SQLDatabase("", "vendedor") + " v on c.vendedor = v.codigo " +
             "left join " + DB.SQLDatabase("", "tipo_iva") + " tipdet ON d.tipo_iva = tipdet.codigo " +
             "where " + EW_GLOBAL._Consolida("c.empresa");
                               

            // Each filter helper gets the filters, a filter kind, a table alias and a column, and
            // its result is appended to the WHERE clause. The header filters come first and use
            // alias c.
            lcSql += this._Filtro_Fecha(this._Filtros, _Tipo_Filtro_Fecha.Fecha, "c", "fecha");
            lcSql += this._Filtro_String(this._Filtros, _Tipo_Filtro_String.Letra, "c", "letra");
            lcSql += this._Filtro_String(this._Filtros, _Tipo_Filtro_String.Numero, "c", "numero");
            lcSql += this._Filtro_String(this._Filtros, _Tipo_Filtro_String.Cliente, "c", "cliente");
            lcSql += this._Filtro_String(this._Filtros, _Tipo_Filtro_String.Operario, "c", "codoper");
            if (_lObra)
            {
                lcSql += this._Filtro_String(this._Filtros, _Tipo_Filtro_String.Obra, "c", "obra");
            }
            lcSql += this._Filtro_String(this._Filtros, _Tipo_Filtro_String.Vendedor, "c", "vendedor");
            lcSql += this._Filtro_String(this._Filtros, _Tipo_Filtro_String.Ruta, "c", "ruta");
            lcSql += this._Filtro_String(this._Filtros, _Tipo_Filtro_String.Almacen, "c", "almacen");
          
            // The article-level filters (family, subfamily, brand, article, size, colour) are
            // collected in lcOrderField rather than appended directly. They reach the SQL only
            // through _MostrarComentarios.
            lcOrderField += this._Filtro_String(this._Filtros, _Tipo_Filtro_String.Familia, "art", "familia");
            lcOrderField += this._Filtro_String(this._Filtros, _Tipo_Filtro_String.Subfamilia, "art", "subfamilia");
            lcOrderField += this._Filtro_String(this._Filtros, _Tipo_Filtro_String.Marca, "art", "marca");            
            lcOrderField += this._Filtro_String(this._Filtros, _Tipo_Filtro_String.Articulo, "d", "articulo");
            lcOrderField += this._Filtro_String(this._Filtros, _Tipo_Filtro_String.Talla, "d", "talla");
            lcOrderField += this._Filtro_String(this._Filtros, _Tipo_Filtro_String.Color, "d", "color");

            if (lnTipo == 1)
            {
                // Pending-to-serve mode keeps lines where the absolute units exceed the absolute
                // served units, with a non-blank VAT type and a state other than ANULADO. Using
                // abs keeps negative-quantity lines in the test.
                lcSql += " And abs(d.Unidades) > abs(d.Servidas) and d.tipo_iva!=' ' and d.estado!='ANULADO' ";

            }
            // lTraspasados has three states. When absent, there is no condition. When true, only
            // transferred headers are kept. When false, only untransferred ones.
            this._Opciones.TryGetValue("lTraspasados", out lcValue);
            if (lcValue != null)
            {
                bool llValue = Convert.ToBoolean(lcValue);
                lcValue = null;
                if (llValue)
                {
                    lcSql += " And c.Traspasado=" + DB.SQLTrue() + " ";
                }
                else
                {
                    lcSql += " And c.Traspasado=" + DB.SQLFalse() + " ";
                }

            }
            lcSql += _MostrarComentarios(lcOrderField);

            lcSql += _DivisaConfig.ObtenerFiltroDivisa("divisa", "c");
            var llOrdenarporarticulo = this._Opciones.ContainsKey("lOrdenarporarticulo") &&
                this._Opcion_Logico("lOrdenarporarticulo", false);
            // Results are always ordered by series and number first. Only nTipo 0 with
            // lOrdenarporarticulo orders each document's lines by article. Every other case orders
            // them by line number.
            lcSql += " ORDER BY c.letra, c.numero " + ((lnTipo==0)? (llOrdenarporarticulo)? ", d.articulo " : ", d.linia " : ", d.linia ");

            // Runs the query once for each year in _Ejercicios and fills ldtResult.
            // _FiltrarComentarios then receives that table and its return value replaces it.
            DB.SQLExecEjer(lcSql, ref ldtResult, _Ejercicios);
            ldtResult = _FiltrarComentarios(ldtResult);
            if (this.lfiltrar)
            {
                // This second column filter is the counterpart of the one in _DataTable. It
                // applies only when the runtime class name is DepositosProveedor or
                // DepositosCompra, and it also keeps "definicion" and "divisa".
                if (typeof(DepositosProveedor).Name == this.GetType().Name || typeof(DepositosCompra).Name == this.GetType().Name)
                {
                    this._FilterDataTable(ref ldtResult,
                        "letra," +
                        "documento," +
                        "fecha," +
                        "cliente," +
                        "nombre_cliente," +
                        "articulo," +
                        "definicion," +
                        "nombre_articulo," +
                        "talla," +
                        "color," +
                        "cajas," +
                        "unidades," +
                        "peso," +
                        "servidas," +
                        "precio," +
                        "dto1," +
                        "dto2," +
                        "importe," +
                        "tipo_iva," +
                        "divisa_precio," +
                        "divisa_importe," +
                        "divisa");
                }

            }
            return ldtResult;
        }
        
        #endregion
    }
}
