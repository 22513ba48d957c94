/*
 * Produces the "albaranes pendientes de facturar" listing on top of the VentasDetalle base. Two
 * integer options, "nNoincluirresumenp" and "nSinagruparAgrupad", choose the layout, and most
 * members read them again on their own to pick the matching navigation buttons, report columns,
 * captions, RDLC file and data shape. _Valid rejects some option combinations. _DataTable writes
 * derived filter entries into _Opciones, then calls base._DataTable and filters, groups and totals
 * its rows with LINQ. _Navigate reads the document and series back from whichever columns the
 * chosen layout uses. Because every member switches on the same two options separately, a change
 * to one layout has to be made in each switch.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

using brinoria.listados.Clases;
using brinoria.@global;
using brinoria.interficies;
using brinoria.objetos;
using brinoria.reports;

namespace brinoria.listados.Listados
{
    /// <summary>
    /// Listado: Albaranes pendientes de facturar
    /// </summary>
    public partial class AlbaranesPendientesFacturar : VentasDetalle
    {
        #region Propiedades

        /// <summary>
        /// Diccionario con las acciones de menú que estarán activas en la previsualización.
        /// Las acciones de menú que aparecerán activas son las del diccionario y haya datos visibles.
        ///   Clave = Key en MultiLenguaje
        ///   Valor = Literal que se mostrará en opción de lanzar
        ///   El resto de acciones no aparecerán activas.
        /// </summary>
        public override Dictionary<String, String> _NavigateButtons
        {
            // "nNoincluirresumenp" is checked first. A value of 1 offers only "Vendedor" and a
            // value of 2 offers only "Albaven". A value of 0, or any value outside 0–2, has no
            // matching case and falls through to "nSinagruparAgrupad". Every value of that option
            // gives "Albaven". Example: nNoincluirresumenp = 0 and nSinagruparAgrupad = 2 gives {
            // "Albaven", "Ver albarán" }.
            get
            {
                // Both options are read with 0 as the fallback, so a listing that has never set
                // them behaves as layout 0/0.
                Int32 lnIncluirResumen = this._Opcion_Entero("nNoincluirresumenp", 0);
                Int32 lnSinagruparAgrupad = this._Opcion_Entero("nSinagruparAgrupad", 0);

                switch (lnIncluirResumen)
                {
                    case 0:
                        break;
                    case 1:
                        return (new Dictionary<String, String>() {
                            { "Vendedor", "Ver vendedor" }
                        });
                    case 2:
                        return (new Dictionary<String, String>() {
                            { "Albaven", "Ver albarán" }
                        });
                }

                if (lnSinagruparAgrupad == 0)
                    return (new Dictionary<String, String>() {
                        { "Albaven", "Ver albarán" }
                    });
                else if (lnSinagruparAgrupad == 1)
                    return (new Dictionary<String, String>() {
                        { "Albaven", "Ver albarán" }
                    });
                else
                    return (new Dictionary<String, String>() {
                        { "Albaven", "Ver albarán" }
                    });
            }
            // The getter builds its dictionary from the options on every read and never reads
            // base, so a value assigned here is only stored in the base.
            set
            {
                base._NavigateButtons = value;
            }
        }

        #endregion

        #region Metodos protegidos

        /// <summary>
        /// Ejecuta la pantalla indicada con los parámetros detallados
        /// </summary>
        /// <param name="tcKeyNavigate">Literal de la pantalla a lanzar</param>
        /// <param name="trRow">Fila de datos del listado</param>
        public override void _Navigate(String tcKeyNavigate, DataRow trRow)
        {
            // Without a row there is nothing to read the codes from, so no screen is opened.
            if (trRow == null)
                return;

            // The company code comes from the global variables, not from the row. Only the
            // "Albaven" branch uses it, and that branch requires it to be non-blank.
            String lcWc_Empresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
            switch (tcKeyNavigate)
            {
                // The "Vendedor" key is offered only when nNoincluirresumenp is 1, and that
                // layout's table has a "vendedor" column holding the vendor code passed to the
                // screen.
                case "Vendedor":
                    {
                        //Gets
                        String lcCodigoVendedor = Convert.ToString(trRow["vendedor"]);

                        //Execute
                        this._Navegar(brinoria.listados.Clases.Listados.Pantalla.Vendedor, new List<String>() { lcCodigoVendedor }, null);
                        break;
                    }

                case "Albaven":
                    {
                        // The options are read again because the column that holds the document
                        // depends on the layout that produced the row.
                        Int32 lnIncluirResumenVendedorOpcion = this._Opcion_Entero("nNoincluirresumenp", 0);
                        Int32 lnSinagruparAgrupadOpcion = this._Opcion_Entero("nSinagruparAgrupad", 0);

                        String lcDocumento = String.Empty;
                        String lcSerie = String.Empty;

                        switch (lnIncluirResumenVendedorOpcion)
                        {
                            // With the vendor summary by document, the rows carry their own
                            // "documento" and "serie" columns.
                            case 2:
                                {
                                    lcDocumento = Convert.ToString(trRow["documento"]);
                                    lcSerie = Convert.ToString(trRow["serie"]);
                                    break;
                                }
                            default:
                                {
                                    // Layouts 0 and 1 both keep plain "documento" and "serie"
                                    // columns. The else branch reads "titulo1" and "titulo"
                                    // instead; in that layout _SetColumnCaptions labels those
                                    // columns "Documento" and "Serie".
                                    if (lnSinagruparAgrupadOpcion == 0)
                                    {
                                        lcDocumento = Convert.ToString(trRow["documento"]);
                                        lcSerie = Convert.ToString(trRow["serie"]);
                                    }
                                    else if (lnSinagruparAgrupadOpcion == 1)
                                    {
                                        lcDocumento = Convert.ToString(trRow["documento"]);
                                        lcSerie = Convert.ToString(trRow["serie"]);
                                    }
                                    else
                                    {
                                        lcDocumento = Convert.ToString(trRow["titulo1"]);
                                        lcSerie = Convert.ToString(trRow["titulo"]);
                                    }
                                    break;
                                }
                        }

                        //Execute
                        if (!String.IsNullOrWhiteSpace(lcWc_Empresa) && !String.IsNullOrWhiteSpace(lcDocumento))
                        {
                            // Navigation happens only when both the company and the document are
                            // non-blank; a blank series is still passed. The list order is
                            // company, document, series.
                            this._Navegar(brinoria.listados.Clases.Listados.Pantalla.AlbaVen, new List<String>() { lcWc_Empresa, lcDocumento, lcSerie }, null);
                        }

                        break;
                    }

                // Any key other than "Vendedor" or "Albaven" is ignored.
                default:
                    break;
            }
        }

        /// <summary>
        /// Ejecuta una validación del listado antes de utilizar la DataTable, por si algo no se ha informado
        /// o alguna otra condicion que hay que controlar.
        /// Devuelve bien: true si todo ok, false si hay algún error, y
        /// pone el mensaje a: _Error_Message
        /// </summary>
        /// <returns>Devuelve bien: true si todo ok, false si hay algún error</returns>
        public override Boolean _Valid()
        {
            //Gets
            Int32 lnSinagrupar = this._Opcion_Entero("nSinagruparAgrupad", 0);
            // A vendor summary (nNoincluirresumenp > 0) is accepted only when nSinagruparAgrupad
            // is neither 0 nor 1. Example: 0 with 1 fails, 1 with 2 fails, 2 with 1 passes, and
            // any value with 0 passes.
            Int32 lnIncluirResumenVendedorOpcion = this._Opcion_Entero("nNoincluirresumenp", 0);

            // On failure the message goes to _Error_Message and false is returned. The later
            // checks are skipped, so _lIncluirDescuentoProntoPago keeps its previous value.
            if (lnSinagrupar == 0 && lnIncluirResumenVendedorOpcion > 0)
            {
                this._Error_Message = "Las opciones \'Sin agrupar\' y \'Incluir resumen por vendedor\' son incompatibles en este listado.";
                return false;
            }
            else if (lnSinagrupar == 1 && lnIncluirResumenVendedorOpcion > 0)
            {
                this._Error_Message = "Las opciones \'Agrupado\' y \'Incluir resumen por vendedor\' son incompatibles en este listado.";
                return false;
            }

            //Sets
            this._lIncluirDescuentoProntoPago = this._Opciones.ContainsKey("lIncluirdescuentopr") &&
                                                this._Opcion_Logico("lIncluirdescuentopr", false);

            // The early-payment discount flag is true only when the key exists and holds true. It
            // is stored on the instance as a side effect, so it reflects the options as of the
            // last _Valid call that got this far. With nSinagruparAgrupad = 2 the flag makes
            // validation fail.
            if (this._lIncluirDescuentoProntoPago && lnSinagrupar == 2)
            {
                this._Error_Message = "No es posible aplicar el descuento por pronto pago en listados agrupados por documentos. " + Environment.NewLine + Environment.NewLine +
                                      "Para aplicar este descuento, debes seleccionar otro \"tipo\" de agrupación.";
                return false;
            }
            
            // All checks passed; _Error_Message is left untouched.
            return true;
        }

        /// <summary>
        /// Definición de las columnas que se lanzarán al Reporte para sabe qué columnas quieren utilizarse
        /// </summary>
        public override List<String> _ReportColumns
        {
            get
            {
                // Same option precedence as _NavigateButtons and _ReportFile: the vendor summary
                // cases come first, then the grouping option.
                Int32 lnIncluirResumenVendedorOpcion = this._Opcion_Entero("nNoincluirresumenp", 0);
                Int32 lnSinagruparAgrupad = this._Opcion_Entero("nSinagruparAgrupad", 0);

                // The dictionary is replaced on every read, so it only describes the columns of
                // the most recent layout. Each entry ties a report column to a database, table and
                // field. A "documento" entry names "serie" in _Relacion, linking the document
                // number to its series column.
                this._dicDefEntidades = new Dictionary<string, IDefEntidad>();

                List<String> llColumnas;
                switch (lnIncluirResumenVendedorOpcion)
                {
                    // Vendor summary: the columns match the fields of the vendor grouping built in
                    // _DataTable (vendedor, nombre_vendedor, divisa, importe, divisa_importe).
                    // Only the vendor code is mapped to an entity.
                    case 1:
                        {
                            this._dicDefEntidades.Add("vendedor", new DefEntidad { _DB = "GESTION", _Tabla = "VENDEDOR", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
                            llColumnas = new List<String>() {
                            "vendedor", "nombre_vendedor", "divisa", "importe", "divisa_importe"
                        };
                            break;
                        }
                    // Vendor summary by document: "titulo" heads the list, next to the series,
                    // document and client columns mapped to C_ALBVEN and CLIENTES.
                    case 2:
                        {
                            this._dicDefEntidades.Add("serie", new DefEntidad { _DB = "GESTION", _Tabla = "C_ALBVEN", _Campo = "LETRA", _Relacion = "", _Empresa = true });
                            this._dicDefEntidades.Add("documento", new DefEntidad { _DB = "GESTION", _Tabla = "C_ALBVEN", _Campo = "NUMERO", _Relacion = "serie", _Empresa = true });
                            this._dicDefEntidades.Add("cliente", new DefEntidad { _DB = "GESTION", _Tabla = "CLIENTES", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
                            llColumnas = new List<String>() {
                            "titulo", "serie", "documento", "fecha", "cliente", "nombre_cliente", "divisa", "importe", "divisa_importe"
                        };
                            break;
                        }
                    default:
                        {
                            // Layout 0, one row per document: series, document and client codes
                            // are each mapped to their tables.
                            if (lnSinagruparAgrupad == 0)
                            {
                                this._dicDefEntidades.Add("serie", new DefEntidad { _DB = "GESTION", _Tabla = "C_ALBVEN", _Campo = "LETRA", _Relacion = "", _Empresa = true });
                                this._dicDefEntidades.Add("documento", new DefEntidad { _DB = "GESTION", _Tabla = "C_ALBVEN", _Campo = "NUMERO", _Relacion = "serie", _Empresa = true });
                                this._dicDefEntidades.Add("cliente", new DefEntidad { _DB = "GESTION", _Tabla = "CLIENTES", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
                                llColumnas = new List<String>() {
                                "serie", "documento", "fecha", "cliente", "nombre_cliente", "divisa", "importe", "divisa_importe"
                            };
                            }
                            else if (lnSinagruparAgrupad == 1)
                            {
                                // Layout 1: "titulo" is mapped to the CLIENTES code field,
                                // matching the "Cliente" caption that _SetColumnCaptions gives it.
                                // "titulo1" carries the caption "Nombre".
                                this._dicDefEntidades.Add("serie", new DefEntidad { _DB = "GESTION", _Tabla = "C_ALBVEN", _Campo = "LETRA", _Relacion = "", _Empresa = true });
                                this._dicDefEntidades.Add("documento", new DefEntidad { _DB = "GESTION", _Tabla = "C_ALBVEN", _Campo = "NUMERO", _Relacion = "serie", _Empresa = true });
                                this._dicDefEntidades.Add("titulo", new DefEntidad { _DB = "GESTION", _Tabla = "CLIENTES", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
                                llColumnas = new List<String>() {
                                "titulo", "titulo1", "serie", "documento", "fecha", "divisa", "importe", "divisa_importe"
                            };
                            }
                            else
                            {
                                // The remaining layout shows each line. "titulo" to "titulo4"
                                // carry the headings set in _SetColumnCaptions, and talla and
                                // color are mapped to the COMUNES tables.
                                this._dicDefEntidades.Add("serie", new DefEntidad { _DB = "GESTION", _Tabla = "C_ALBVEN", _Campo = "LETRA", _Relacion = "", _Empresa = true });
                                this._dicDefEntidades.Add("documento", new DefEntidad { _DB = "GESTION", _Tabla = "C_ALBVEN", _Campo = "NUMERO", _Relacion = "serie", _Empresa = true });
                                this._dicDefEntidades.Add("talla", new DefEntidad { _DB = "COMUNES", _Tabla = "TALLAS", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
                                this._dicDefEntidades.Add("color", new DefEntidad { _DB = "COMUNES", _Tabla = "COLORES", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
                                llColumnas = new List<String>() {
                                "titulo", "titulo1", "titulo2", "titulo3", "titulo4", "talla", "color", "codagrup", "cajas", "peso", "uniagrup", "unidades", "divisa", "precio", "divisa_precio", "dto1", "dto2", "importe", "divisa_importe"
                            };
                            }
                            break;
                        }
                }

                // "sii_dias" is appended to whichever layout was chosen when both global flags are
                // true. _SetColumnCaptions tests the same two flags for the column's caption and
                // the "lSii" filter, so the three stay in step.
                if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_sii")) &&
                    Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_siiavisosventas")))
                    llColumnas.Add("sii_dias");

                return llColumnas;
            }
        }

        /// <summary>
        /// Inicializa los títulos de las columnas del listado
        /// </summary>
        /// <param name="tldTranslate"></param>
        public override void _SetColumnCaptions(Dictionary<String, String> tldTranslate = null)
        {
            // The captions follow the same option precedence as the columns. Both vendor summary
            // cases only rename "nombre_vendedor".
            Int32 lnIncluirResumenVendedorOpcion = this._Opcion_Entero("nNoincluirresumenp", 0);
            Int32 lnSinagruparAgrupad = this._Opcion_Entero("nSinagruparAgrupad", 0);

            Dictionary<String, String> ldsColumnCaptions = new Dictionary<string, string>();
            switch (lnIncluirResumenVendedorOpcion)
            {
                case 1:
                    {
                        ldsColumnCaptions = new Dictionary<string, string>()
                        {
                            { "nombre_vendedor", "Nombre Vendedor" }
                        };
                        break;
                    }
                case 2:
                    {
                        ldsColumnCaptions = new Dictionary<string, string>()
                        {
                            { "nombre_vendedor", "Nombre Vendedor" }
                        };
                        break;
                    }
                default:
                    {
                        if (lnSinagruparAgrupad == 0)
                        {
                            ldsColumnCaptions = new Dictionary<string, string>()
                            {
                                { "nombre_vendedor", "Nombre Vendedor" }
                            };
                        }
                        else if (lnSinagruparAgrupad == 1)
                        {
                            // In layout 1, "titulo" and "titulo1" carry the client code and name,
                            // matching the "titulo" mapping to CLIENTES in _ReportColumns.
                            ldsColumnCaptions = new Dictionary<string, string>()
                            {
                                { "titulo", "Cliente" },
                                {  "titulo1", "Nombre" }
                            };
                        }
                        else
                        {
                            // In the per-line layout, the fourth and fifth headings cover both
                            // client and article. _DataTable writes the article code and name into
                            // titulo3 and titulo4 on detail rows.
                            ldsColumnCaptions = new Dictionary<string, string>()
                            {
                                { "titulo", "Serie" },
                                {  "titulo1", "Documento" },
                                {  "titulo2", "Fecha" },
                                {  "titulo3", "Cliente / Artículo" },
                                {  "titulo4", "Nombre / Denominación" },

                                {  "nombre_vendedor", "Nombre Vendedor" }
                            };
                        }
                        break;
                    }
            }

            // This is the same flag test as in _ReportColumns; the caption is added only when that
            // column is listed.
            if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_sii")) &&
                Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_siiavisosventas")))
                ldsColumnCaptions.Add("sii_dias", "Días");

            // The report gets the combined flag as the text of Boolean.ToString ("True" or
            // "False") under the special filter "lSii".
            this._AddFilterReport("lSii", (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_sii")) && Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_siiavisosventas"))).ToString(), FilterReportBase.TypeFilter.Especial);
            // The layout's caption dictionary, with "sii_dias" added when it applies, is handed to
            // the base.
            base._SetColumnCaptions(ldsColumnCaptions);
        }

        /// <summary>
        /// Fichero RDLC que contiene el diseño del listado
        /// </summary>
        public override String _ReportFile
        {
            // Maps the options to the RDLC file. nNoincluirresumenp 1 gives opc4 and 2 gives opc6.
            // Otherwise nSinagruparAgrupad 0 gives opc2, 1 gives opc1, and any other value gives
            // opc3. Example: 0/2 gives "albaranespendientesfacturar.opc3.report".
            get
            {
                Int32 lnIncluirResumenVendedorOpcion = this._Opcion_Entero("nNoincluirresumenp", 0);
                Int32 lnSinagruparAgrupad = this._Opcion_Entero("nSinagruparAgrupad", 0);

                switch (lnIncluirResumenVendedorOpcion)
                {
                    case 0:
                        break;
                    case 1:
                        {
                            return "albaranespendientesfacturar.opc4.report";
                        }
                    case 2:
                        {
                            return "albaranespendientesfacturar.opc6.report";
                        }
                }

                if (lnSinagruparAgrupad == 0)
                    return "albaranespendientesfacturar.opc2.report";
                else if (lnSinagruparAgrupad == 1)
                    return "albaranespendientesfacturar.opc1.report";
                else
                    return "albaranespendientesfacturar.opc3.report";
            }
        }

        /// <summary>
        /// Creación del DataTable donde se obtendrán los datos que lanzaremos al listado
        /// </summary>
        /// <returns>DataTable</returns>
        public override DataTable _DataTable()
        {
            //Asignación del filtro correcto en función del value del combo de la opción del listado
            List<Int32> laTipoDoc = new List<Int32>();
            // "TipoDoc" is recomputed on each call from "nTicketAlbaranTodo": 0 gives [1], 1 gives
            // [2], and 2 gives [1, 2]. Any other value stores an empty list.
            if (this._Opciones != null)
            {
                // The old entry is removed first because Dictionary.Add throws on a duplicate key
                // and this method can run more than once on the same options.
                if (this._Opciones.ContainsKey("TipoDoc")) this._Opciones.Remove("TipoDoc");
                switch (_Opcion_Entero("nTicketAlbaranTodo", 0))
                {
                    case 0: laTipoDoc.Add(1); break;
                    case 1: laTipoDoc.Add(2); break;
                    case 2:
                        laTipoDoc.Add(1);
                        laTipoDoc.Add(2);
                        break;
                }
                this._Opciones.Add("TipoDoc", laTipoDoc);
            }

            // "IncluirNotas" is added only when absent, so a value already present is kept.
            if (!this._Opciones.ContainsKey("IncluirNotas")) this._Opciones.Add("IncluirNotas", true);

            //Asignación del filtro correcto en función del value del combo de la opción del listado
            if (this._Opciones.ContainsKey("AlbaranesNoFacturables")) this._Opciones.Remove("AlbaranesNoFacturables");
            // Like "TipoDoc", this entry is removed and rewritten, copying "nNoincluiralbarane" (0
            // when missing) on every call.
            this._Opciones.Add("AlbaranesNoFacturables", this._Opcion_Entero("nNoincluiralbarane", 0));

            // The entries above are written first so that they are already in _Opciones when
            // base._DataTable builds the detail rows.
            DataTable ldtDataTable = base._DataTable();

            Int32 lnOpcionRiesgo = 0;
            // "Riesgo" is read only when the key exists; otherwise it stays 0 and the normal
            // layouts are built.
            if (this._Opciones.ContainsKey("Riesgo")) lnOpcionRiesgo = this._Opcion_Entero("Riesgo", 0);

            if (lnOpcionRiesgo == 1)
            {
                // Risk view: only rows with a blank "factura" are kept. They are grouped per
                // company, series and document, the amount columns are summed, and Max picks one
                // value per group for the non-summed columns. Rows are ordered by date. The vendor
                // and grouping options are not consulted on this path.
                DataTable ldtDataRiesgoVisible = (ldtDataTable.AsEnumerable()).Where(item => String.IsNullOrWhiteSpace(item.Field<String>("factura"))).
                        GroupBy(item => new
                        {
                            empresa = item.Field<String>("empresa"),
                            serie = item.Field<String>("serie"),
                            documento = item.Field<String>("documento")
                        }).
                        Select(g => new
                        {
                            empresa = g.Key.empresa,
                            serie = g.Key.serie,
                            letra = g.Max(y => y.Field<String>("nombre_serie")),
                            documento = g.Key.documento,
                            fecha = g.Max(y => y.Field<DateTime>("fecha")),
                            cliente = g.Max(y => y.Field<String>("cliente")),
                            nombre_cliente = g.Max(y => y.Field<String>("nombre_cliente")),
                            divisa = g.Max(y => y.Field<String>("divisa")),
                            importesiniva = g.Sum(y => y.Field<Decimal>("importesiniva")),
                            importeconiva = g.Sum(y => y.Field<Decimal>("importeconiva")),
                            codigodivisa = g.Max(y => y.Field<Decimal>("totaldoc")),
                            importesinivadiv = g.Sum(y => y.Field<Decimal>("importesinivadiv")),
                            importeconivadiv = g.Sum(y => y.Field<Decimal>("importeconivadiv")),
                            totaldiv = g.Sum(y => y.Field<Decimal>("totaldiv"))
                        }).OrderBy(c => c.fecha).__CopyToDataTable();

                // The grouped table goes through _RestarEntregasACuenta and is returned as is; no
                // total row is added on this path.
                ldtDataRiesgoVisible = this._RestarEntregasACuenta(ldtDataRiesgoVisible);

                return ldtDataRiesgoVisible;
            }
            else
            {
                // A row is kept by each LINQ filter below when "factura" is blank, or "asi" is
                // blank, or "lIncluirpendientese" is true. In the last case every base row passes.
                Int32 lnIncluirResumenVendedorOpcion = this._Opcion_Entero("nNoincluirresumenp", 0);
                Int32 lnSinagruparAgrupad = this._Opcion_Entero("nSinagruparAgrupad", 0);
                switch (lnIncluirResumenVendedorOpcion)
                {
                    case 0:
                        break;
                    // Vendor summary: one row per vendor with summed amounts, ordered by vendor
                    // code.
                    case 1:
                        {
                            DataTable ldtPendientesFactVendedor = (ldtDataTable.AsEnumerable()).Where(item => String.IsNullOrWhiteSpace(item.Field<String>("factura")) || String.IsNullOrWhiteSpace(item.Field<String>("asi")) || this._Opcion_Logico("lIncluirpendientese", false)).
                            GroupBy(item => new
                            {
                                vendedor = item.Field<string>("vendedor")
                            }).
                            Select(g => new
                            {
                                vendedor = g.Key.vendedor,
                                nombre_vendedor = g.Max(y => y.Field<String>("nombre_vendedor")),
                                divisa = g.Max(y => y.Field<string>("divisa")),
                                importe = g.Sum(y => y.Field<Decimal>("importe")),
                                divisa_importe = g.Sum(y => y.Field<Decimal>("divisa_importe"))
                            }).OrderBy(c => c.vendedor).__CopyToDataTable();

                            {
                                // A "TOTAL FINAL" row is added. When _DivisaTodas is set, only
                                // "importe" is totalled; otherwise "divisa_importe" is totalled as
                                // well.
                                if (this._DivisaConfig._DivisaTodas) ldtPendientesFactVendedor.__Totalizar(new List<string> { "importe" }, 1, "TOTAL FINAL", brinoria.listados.Clases.Listados._Operacion_Calculo.Suma, "");
                                else ldtPendientesFactVendedor.__Totalizar(new List<string> { "importe", "divisa_importe" }, 1, "TOTAL FINAL", brinoria.listados.Clases.Listados._Operacion_Calculo.Suma, "");
                            }

                            return ldtPendientesFactVendedor;
                        }
                    case 2:
                        {
                            // With nSinagruparAgrupad = 0 this case builds the same
                            // one-row-per-vendor summary as case 1.
                            if (lnSinagruparAgrupad == 0)
                            {
                                DataTable ldtPendientesFactVendedor = (ldtDataTable.AsEnumerable()).Where(item => String.IsNullOrWhiteSpace(item.Field<String>("factura")) || String.IsNullOrWhiteSpace(item.Field<String>("asi")) || this._Opcion_Logico("lIncluirpendientese", false)).
                                GroupBy(item => new
                                {
                                    vendedor = item.Field<string>("vendedor")
                                }).
                                Select(g => new
                                {
                                    vendedor = g.Key.vendedor,
                                    nombre_vendedor = g.Max(y => y.Field<String>("nombre_vendedor")),
                                    divisa = g.Max(y => y.Field<string>("divisa")),
                                    importe = g.Sum(y => y.Field<Decimal>("importe")),
                                    divisa_importe = g.Sum(y => y.Field<Decimal>("divisa_importe"))
                                }).OrderBy(c => c.vendedor).__CopyToDataTable();

                                if (this._DivisaConfig._DivisaTodas) ldtPendientesFactVendedor.__Totalizar(new List<string> { "importe" }, 1, "TOTAL FINAL", brinoria.listados.Clases.Listados._Operacion_Calculo.Suma, "");
                                else ldtPendientesFactVendedor.__Totalizar(new List<string> { "importe", "divisa_importe" }, 1, "TOTAL FINAL", brinoria.listados.Clases.Listados._Operacion_Calculo.Suma, "");

                                return ldtPendientesFactVendedor;
                            }

                            // Otherwise there is one row per vendor and document, ordered by
                            // vendor, series and document. These codes are strings, so the order
                            // is textual: document "10" sorts before "9".
                            DataTable ldtPendientesFactDocumentoVendedor = (ldtDataTable.AsEnumerable()).Where(item => String.IsNullOrWhiteSpace(item.Field<String>("factura")) || String.IsNullOrWhiteSpace(item.Field<String>("asi")) || this._Opcion_Logico("lIncluirpendientese", false)).
                            GroupBy(item => new
                            {
                                vendedor = item.Field<string>("vendedor"),
                                empresa = item.Field<String>("empresa"),
                                serie = item.Field<String>("serie"),
                                documento = item.Field<String>("documento")
                            }).
                            Select(g => new
                            {
                                empresa = g.Key.empresa,
                                serie = g.Key.serie,
                                documento = g.Key.documento,
                                fecha = g.Max(y => y.Field<DateTime>("fecha")),
                                vendedor = g.Key.vendedor,
                                nombre_vendedor = g.Max(y => y.Field<String>("nombre_vendedor")),
                                cliente = g.Max(y => y.Field<string>("cliente")),
                                nombre_cliente = g.Max(y => y.Field<string>("nombre_cliente")),
                                divisa = g.Max(y => y.Field<string>("divisa")),
                                importe = g.Sum(y => y.Field<Decimal>("importe")),
                                divisa_importe = g.Sum(y => y.Field<Decimal>("divisa_importe"))
                            }).OrderBy(c => c.vendedor).ThenBy(c => c.serie).ThenBy(c => c.documento).__CopyToDataTable();

                            // The SII warning days are computed from "fecha" on the document rows
                            // before __Agrupar adds its heading and total rows.
                            ldtPendientesFactDocumentoVendedor.__CalcularDiasAvisoSII("fecha", true, false);

                            // __Agrupar groups by vendor, using "nombre_vendedor" as the label and
                            // summing "importe", plus "divisa_importe" unless _DivisaTodas is set.
                            // The call returns a new table, which replaces the variable.
                            if (this._DivisaConfig._DivisaTodas) ldtPendientesFactDocumentoVendedor = ldtPendientesFactDocumentoVendedor.__Agrupar(new List<string> { "vendedor" }, "nombre_vendedor", new List<string> { "importe" }, true, false, 0);
                            else ldtPendientesFactDocumentoVendedor = ldtPendientesFactDocumentoVendedor.__Agrupar(new List<string> { "vendedor" }, "nombre_vendedor", new List<string> { "importe", "divisa_importe" }, true, false, 0);
                            return ldtPendientesFactDocumentoVendedor;
                        }
                }

                // Layout 0: one row per company, series and document with summed amounts, ordered
                // by date.
                if (lnSinagruparAgrupad == 0)
                {
                    DataTable ldtPendientesFactDocumento = (ldtDataTable.AsEnumerable()).Where(item => String.IsNullOrWhiteSpace(item.Field<String>("factura")) || String.IsNullOrWhiteSpace(item.Field<String>("asi")) || this._Opcion_Logico("lIncluirpendientese", false)).
                            GroupBy(item => new
                            {
                                empresa = item.Field<String>("empresa"),
                                serie = item.Field<String>("serie"),
                                documento = item.Field<String>("documento")
                            }).
                            Select(g => new
                            {
                                empresa = g.Key.empresa,
                                serie = g.Key.serie,
                                letra = g.Max(y => y.Field<String>("nombre_serie")),
                                documento = g.Key.documento,
                                fecha = g.Max(y => y.Field<DateTime>("fecha")),
                                cliente = g.Max(y => y.Field<string>("cliente")),
                                nombre_cliente = g.Max(y => y.Field<string>("nombre_cliente")),
                                divisa = g.Max(y => y.Field<string>("divisa")),
                                importe = g.Sum(y => y.Field<Decimal>("importe")),
                                divisa_importe = g.Sum(y => y.Field<Decimal>("divisa_importe"))
                            }).OrderBy(c => c.fecha).__CopyToDataTable();

                    // SII days are computed before the total is appended.
                    ldtPendientesFactDocumento.__CalcularDiasAvisoSII("fecha", true, false);

                    {
                        // A "TOTAL FINAL" row is appended in place. The choice of columns follows
                        // _DivisaTodas, as in the vendor summary.
                        if (this._DivisaConfig._DivisaTodas) ldtPendientesFactDocumento.__Totalizar(new List<string> { "importe" }, 5, "TOTAL FINAL", brinoria.listados.Clases.Listados._Operacion_Calculo.Suma, "");
                        else ldtPendientesFactDocumento.__Totalizar(new List<string> { "importe", "divisa_importe" }, 5, "TOTAL FINAL", brinoria.listados.Clases.Listados._Operacion_Calculo.Suma, "");
                    }


                    // In layout 0 the result is returned without the bold-row relabelling used by
                    // the grouped layouts.
                    return ldtPendientesFactDocumento;
                }
                else if (lnSinagruparAgrupad == 1)
                {

                    // Layout 1: the grouping key includes "codagrup", so a document gives one row
                    // per grouping code. Quantities, amounts, prices and discounts are summed, and
                    // uniagrup takes the group maximum. Rows are ordered by client, series and
                    // document so that __Agrupar sees each client's rows together.
                    DataTable ldtPendientesFactClienteDoc = (ldtDataTable.AsEnumerable()).Where(item => String.IsNullOrWhiteSpace(item.Field<String>("factura")) || String.IsNullOrWhiteSpace(item.Field<String>("asi")) || this._Opcion_Logico("lIncluirpendientese", false)).
                    GroupBy(item => new
                    {
                        empresa = item.Field<String>("empresa"),
                        serie = item.Field<String>("serie"),
                        documento = item.Field<String>("documento"),
                        codagrup = item.Field<String>("codagrup")
                    }).
                    Select(g => new
                    {
                        empresa = g.Key.empresa,
                        serie = g.Key.serie,
                        documento = g.Key.documento,
                        fecha = g.Max(y => y.Field<DateTime>("fecha")),
                        cliente = g.Max(y => y.Field<string>("cliente")),
                        nombre_cliente = g.Max(y => y.Field<string>("nombre_cliente")),
                        articulo = g.Max(y => y.Field<string>("articulo")),
                        nombre_articulo = g.Max(y => y.Field<string>("nombre_articulo")),
                        talla = g.Max(y => y.Field<string>("talla")),
                        color = g.Max(y => y.Field<string>("color")),
                        codagrup = g.Key.codagrup,
                        peso = g.Sum(y => y.Field<Decimal>("peso")),
                        cajas = g.Sum(y => y.Field<Decimal>("cajas")),
                        uniagrup = g.Max(y => y.Field<Decimal>("uniagrup")),
                        unidades = g.Sum(y => y.Field<Decimal>("unidades")),
                        divisa = g.Max(y => y.Field<String>("divisa")),
                        precio = g.Sum(y => y.Field<Decimal>("precio")),
                        divisa_precio = g.Sum(y => y.Field<Decimal>("divisa_precio")),
                        dto1 = g.Sum(y => y.Field<Decimal>("dto1")),
                        dto2 = g.Sum(y => y.Field<Decimal>("dto2")),
                        importe = g.Sum(y => y.Field<Decimal>("importe")),
                        divisa_importe = g.Sum(y => y.Field<Decimal>("divisa_importe"))
                    }).OrderBy(c => c.cliente).ThenBy(c => c.serie).ThenBy(c => c.documento).__CopyToDataTable();

                    // SII days are computed on the detail rows before the client groups are built.
                    ldtPendientesFactClienteDoc.__CalcularDiasAvisoSII("fecha", true, false);

                    // Groups by client code and name, with "documento" as the label column. Boxes,
                    // weight and amount are summed, plus "divisa_importe" unless _DivisaTodas is
                    // set.
                    if (this._DivisaConfig._DivisaTodas) ldtPendientesFactClienteDoc = ldtPendientesFactClienteDoc.__Agrupar(new List<string>() { "cliente", "nombre_cliente" }, "documento", new List<string> { "cajas", "peso", "importe" }, true, true, 1);
                    else ldtPendientesFactClienteDoc = ldtPendientesFactClienteDoc.__Agrupar(new List<string> { "cliente", "nombre_cliente" }, "documento", new List<string> { "cajas", "peso", "importe", "divisa_importe" }, true, true, 1);

                    // TOTAL CLIENTE
                    Boolean lbSaltar = false;
                    // Bold rows are read as pairs: the first of a pair is a heading whose
                    // "titulo1" is remembered and left unchanged, and the second gets "TOTAL "
                    // plus that text. Example: a bold heading "Cliente A" followed by its bold
                    // subtotal turns the subtotal into "TOTAL Cliente A". One extra bold row would
                    // shift every later label.
                    String lcClienteAnt = "";
                    foreach (DataRow ldrRow in ldtPendientesFactClienteDoc.Rows)
                    {
                        // A DBNull "bold" value counts as not bold, so Convert.ToBoolean is never
                        // called on it.
                        if (!DBNull.Value.Equals(ldrRow["bold"]) && Convert.ToBoolean(ldrRow["bold"]))
                        {
                            if (!lbSaltar)
                            {
                                lbSaltar = true;
                                lcClienteAnt = Convert.ToString(ldrRow["titulo1"]);
                                continue;
                            }
                            else
                            {
                                ldrRow["titulo1"] = "TOTAL " + lcClienteAnt;
                                lbSaltar = false;
                            }
                        }
                    }

                    return ldtPendientesFactClienteDoc;
                }
                else
                {
                    // Per-line layout: the key includes "linia", so each document line stays a
                    // separate row even when several lines share a "codagrup". Rows are ordered by
                    // series and document, the same codes __Agrupar groups on.
                    DataTable ldtPendientesFact = (ldtDataTable.AsEnumerable()).Where(item => String.IsNullOrWhiteSpace(item.Field<String>("factura")) || String.IsNullOrWhiteSpace(item.Field<String>("asi")) || this._Opcion_Logico("lIncluirpendientese", false)).
                    GroupBy(item => new
                    {
                        empresa = item.Field<String>("empresa"),
                        linia = item.Field<Int32>("linia"),
                        serie = item.Field<String>("serie"),
                        documento = item.Field<String>("documento"),
                        codagrup = item.Field<String>("codagrup")
                    }).
                    Select(g => new
                    {
                        empresa = g.Key.empresa,
                        serie = g.Key.serie,
                        documento = g.Key.documento,
                        fecha = g.Max(y => y.Field<DateTime>("fecha")),
                        cliente = g.Max(y => y.Field<string>("cliente")),
                        nombre_cliente = g.Max(y => y.Field<string>("nombre_cliente")),
                        articulo = g.Max(y => y.Field<string>("articulo")),
                        nombre_articulo = g.Max(y => y.Field<string>("nombre_articulo")),
                        talla = g.Max(y => y.Field<string>("talla")),
                        color = g.Max(y => y.Field<string>("color")),
                        codagrup = g.Key.codagrup,
                        cajas = g.Sum(y => y.Field<Decimal>("cajas")),
                        peso = g.Sum(y => y.Field<Decimal>("peso")),
                        uniagrup = g.Max(y => y.Field<Decimal>("uniagrup")),
                        unidades = g.Sum(y => y.Field<Decimal>("unidades")),
                        divisa = g.Max(y => y.Field<String>("divisa")),
                        precio = g.Sum(y => y.Field<Decimal>("precio")),
                        divisa_precio = g.Sum(y => y.Field<Decimal>("divisa_precio")),
                        dto1 = g.Sum(y => y.Field<Decimal>("dto1")),
                        dto2 = g.Sum(y => y.Field<Decimal>("dto2")),
                        importe = g.Sum(y => y.Field<Decimal>("importe")),
                        divisa_importe = g.Sum(y => y.Field<Decimal>("divisa_importe"))
                    }).OrderBy(c => c.serie).ThenBy(c => c.documento).__CopyToDataTable();

                    // SII days are computed on the line rows before the document headings and
                    // totals are added.
                    ldtPendientesFact.__CalcularDiasAvisoSII("fecha", true, false);

                    // Groups by series, document, date and client so that each document gets a
                    // heading and a subtotal of boxes, weight and amount. "divisa_importe" is
                    // included unless _DivisaTodas is set.
                    if (this._DivisaConfig._DivisaTodas) ldtPendientesFact = ldtPendientesFact.__Agrupar(new List<string>() { "serie", "documento", "fecha", "cliente", "nombre_cliente" }, "documento", new List<string> { "cajas", "peso", "importe" }, true, true, 4);
                    else ldtPendientesFact = ldtPendientesFact.__Agrupar(new List<string> { "serie", "documento", "fecha", "cliente", "nombre_cliente" }, "documento", new List<string> { "cajas", "peso", "importe", "divisa_importe" }, true, true, 4);

                    // TOTAL CLIENTE
                    Boolean lbSaltar = false;
                    String lcClienteAnt = "";
                    // The same heading/subtotal pairing as in layout 1, keyed on "titulo4".
                    // Non-bold detail rows also get the article code and name in "titulo3" and
                    // "titulo4", which matches the captions "Cliente / Artículo" and "Nombre /
                    // Denominación". Bold rows keep what __Agrupar wrote there.
                    foreach (DataRow ldrRow in ldtPendientesFact.Rows)
                    {
                        if (!DBNull.Value.Equals(ldrRow["bold"]) && Convert.ToBoolean(ldrRow["bold"]))
                        {
                            if (!lbSaltar)
                            {
                                lbSaltar = true;
                                lcClienteAnt = Convert.ToString(ldrRow["titulo4"]);
                                continue;
                            }
                            else
                            {
                                ldrRow["titulo4"] = "TOTAL " + lcClienteAnt;
                                lbSaltar = false;
                            }
                        }
                        else
                        {
                            ldrRow["titulo3"] = ldrRow["articulo"];
                            ldrRow["titulo4"] = ldrRow["nombre_articulo"];
                        }
                    }

                    return ldtPendientesFact;
                }
            }
        }

        /// <summary>
        /// Inicializar filtro
        /// </summary>
        /// <param name="toControlsFiltros"></param>
        /// <param name="toControlsOpciones"></param>
        public override void _SetDefaultValues(Dictionary<string, object> toControlsFiltros = null, Dictionary<string, object> toControlsOpciones = null)
        {
            // Without the TPV module, the document label and the ticket/albarán combo are hidden
            // and the combo is fixed at index 1. With TPV the combo starts at index 2 and stays
            // visible.
            if (!EW_GLOBAL._ModuloActivo("TPV"))
            {
                if (toControlsOpciones.ContainsKey("ewlabelDocumento")) ((ewlabel)toControlsOpciones["ewlabelDocumento"]).Visible = false;
                if (toControlsOpciones.ContainsKey("cmbTicketAlbaranTodo"))
                {
                    ((ewcombobox)toControlsOpciones["cmbTicketAlbaranTodo"]).SelectedIndex = 1;
                    ((ewcombobox)toControlsOpciones["cmbTicketAlbaranTodo"]).Visible = false;
                }
            }
            else
            {
                if (toControlsOpciones.ContainsKey("cmbTicketAlbaranTodo")) ((ewcombobox)toControlsOpciones["cmbTicketAlbaranTodo"]).SelectedIndex = 2;
            }

            // The base defaults are applied after the combo choices made above.
            base._SetDefaultValues(toControlsFiltros, toControlsOpciones);
        }

        #endregion
    }
}
