/*
 * Builds and runs SQL listings of sales delivery-note lines, joining the C_ALBVEN headers with
 * their D_ALBVEN lines, clients, articles, carriage, TPV headers and lookup tables. Both query
 * builders read the inherited _Opciones and _Filtros dictionaries and the _Ejercicios array. Each
 * option becomes an SQL fragment that starts with AND, and the fragments are appended after a
 * WHERE that opens with the company consolidation condition. _FiltroArqueo decides whether a
 * register-close filter replaces the date filter, and _FiltroSuplidos can wrap the finished line
 * query. _RestarEntregasACuenta takes a note table built elsewhere, sums on-account payments per
 * note with its own query, and joins them in memory to derive pending amounts.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

using brinoria.ewbase;
using brinoria.db;
using brinoria.global;

using brinoria.listados.Clases;

namespace brinoria.listados.Listados
{
    /// <summary>
    /// The public fields below are read while the SQL is built, so they must be set before
    /// _DataTable or _RestarEntregasACuenta is called.
    /// </summary>
    public class VentasDetalle : DocumentosVenta
    {

        #region propiedades

        /// <summary>
        /// When true, both queries add a.lcolor = 1. This keeps only lines whose article row
        /// carries that flag, so lines with no matching article (null a.lcolor) are dropped too. It
        /// is set only through the one-argument constructor.
        /// </summary>
        private bool _lSoloTyC;
        /// <summary>
        /// Switches the importe and divisa_importe columns of _DataTable from the stored line
        /// totals to expressions that subtract the header's prompt-payment percentage C.PRONTO. The
        /// precio columns are not affected.
        /// </summary>
        protected bool _lIncluirDescuentoProntoPago = false;

        /// <summary>
        /// Used by _FiltroArqueo only when _nArqueos is empty. Only the value 0 has an effect,
        /// producing Tc.arqueo = 0; the default -1 and any other value add no condition.
        /// </summary>
        public int _nArqueo = -1;
        /// <summary>
        /// When this holds any entry it takes priority over _nArqueo. It is handed to
        /// _Filtro_String in place of _Filtros, so its keys must be the ones _Filtro_String reads
        /// for the Arqueo type.
        /// </summary>
        public Dictionary<string, object> _nArqueos = new Dictionary<string, object>();

        /// <summary>
        /// When true, both queries keep only lines with a blank article code and a non-blank VAT
        /// type.
        /// </summary>
        public bool _lMostrarSoloArtSinCodif = false;
        /// <summary>
        /// Raw SQL appended unchanged to the WHERE of _DataTable and of the suplidos subquery in
        /// _FiltroSuplidos. It must be empty or begin with AND, and it may only use aliases both
        /// queries define, such as c, d, a and sup.
        /// </summary>
        public string _cFiltroConceptoSuplido = string.Empty;

        #endregion

        #region Metodos

        public VentasDetalle()
            : base()
        {
        }

        /// <summary>
        /// Same as the default constructor, but also records whether only articles with a.lcolor =
        /// 1 are listed.
        /// </summary>
        public VentasDetalle(bool tlSoloTyC)
            : this()
        {
            this._lSoloTyC = tlSoloTyC;
        }

        /// <summary>
        /// Builds the line-level sales query and returns its rows. Header filters collect in
        /// lcWhere, article and line filters in lcWhereDetalle, and document types in
        /// lcWhereTipoDoc; all are appended after the consolidation condition in a fixed order. The
        /// statement runs through DB.SQLExecEjer with _Ejercicios, and the result passes through
        /// _FiltrarComentarios. An option absent from _Opciones leaves its fragment empty, so by
        /// default no invoicing, facturable, uncoded-article or document-type restriction is
        /// applied.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        public override System.Data.DataTable _DataTable()
        {
            System.Data.DataTable loDatatable = new System.Data.DataTable();
            string lcSql = string.Empty;
            string lcWhere = string.Empty;
            // wl_torbetro switches three things below: which column supplies the client code, an
            // extra ART_TALL join for size names, and a company condition on the channel join.
            bool llTorbetro = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro"));
            List<int> lnListTipoDoc = new List<int>();
            string lcWhereTipoDoc = string.Empty;
            // Width of the tariff code field, used to build the blank default for clitarifa when
            // cli.tarifa is null, so the column keeps the field's full width.
            System.Int32 lnLenTarifa = Convert.ToInt32(EW_GLOBAL._GetLenCampo(brinoria.global.Diccionarios.KeyDiccionarioLenCampos.wn_tarifas));
            string lcWhereDetalle = string.Empty;
            // Each of these options is read only when present, and a missing key counts as false,
            // which keeps the series and lot columns as constant placeholders.
            bool llOpcionSeries = ((_Opciones.ContainsKey("lDesglosarseries")) ? this._Opcion_Logico("lDesglosarseries", false) : false);
            bool llOpcionLotes = ((_Opciones.ContainsKey("lDesglosarlotes")) ? this._Opcion_Logico("lDesglosarlotes", false) : false);
            string _cEliminarFiltroEjercicio = string.Empty;
            object oProp = null;
            //cEjercicioAny
            string lcEjercicioAny = brinoria.db.DB.SQLString(EW_GLOBAL._GetVariable("wc_any"), 0, ' ', false);

            // The exercise condition goes into the ON clause of the LEFT JOIN to the TPV header
            // Tc. It therefore only decides which TPV row pairs with a header and never removes a
            // header by itself. SinEjercicio=true drops the condition. Otherwise a list of several
            // exercises compares against the @EJERCICIO parameter, and a single or null list
            // compares against the wc_any literal. coalesce lets a TPV row with a null ejercicio
            // still match.
            this._Opciones.TryGetValue("SinEjercicio", out oProp);
            if (oProp != null)
            {
                if (Convert.ToBoolean(oProp))
                {
                    _cEliminarFiltroEjercicio = string.Empty;
                }
                else
                {
                    if (this._Ejercicios != null && this._Ejercicios.Length > 1)
                    {
                        _cEliminarFiltroEjercicio = " AND coalesce(Tc.ejercicio, @EJERCICIO) = @EJERCICIO ";
                    }
                    else
                    {
                        _cEliminarFiltroEjercicio = " AND coalesce(Tc.ejercicio," + lcEjercicioAny + ") = " + lcEjercicioAny + " ";
                    }
                }

            }
            else
            {
                if (this._Ejercicios != null && this._Ejercicios.Length > 1)
                {
                    _cEliminarFiltroEjercicio = " AND coalesce(Tc.ejercicio, @EJERCICIO) = @EJERCICIO ";
                }
                else
                {
                    _cEliminarFiltroEjercicio = " AND coalesce(Tc.ejercicio," + lcEjercicioAny + ") = " + lcEjercicioAny + " ";
                }
            }

            // Facturadas 1 keeps invoiced notes: for TPV type 1 both factura and asi must be
            // non-empty, and for other types only factura. Facturadas 2 keeps notes with an empty
            // factura, and other values add nothing. With option 1, a header without a Tc row has
            // a null Tc.tipo_doc, so neither branch is true and the header is excluded.
            string lcFacturadas = string.Empty;
            this._Opciones.TryGetValue("Facturadas", out oProp);
            if (oProp != null)
            {
                switch (Convert.ToInt32(oProp))
                {
                    case 1:
                        lcFacturadas = " AND ((Tc.tipo_doc = 1 AND c.factura != " + DB.SQLString("", 0, ' ', false) + " AND c.asi != " + DB.SQLString("", 0, ' ', false) + ") OR (Tc.tipo_doc <> 1 AND c.factura != " + DB.SQLString("", 0, ' ', false) + "))";
                        break;
                    case 2:
                        lcFacturadas = " AND c.factura = " + DB.SQLString("", 0, ' ', false) + " ";
                        break;
                    default:
                        lcFacturadas = string.Empty;
                        break;
                }
                oProp = null;
            }

            // When IncluirArtSinCodificar is false, a line with a non-blank VAT type must also
            // have a non-blank article code, while lines with a blank VAT type pass. True, or a
            // missing option, adds nothing.
            string lcFiltroSinCodificar = string.Empty;
            this._Opciones.TryGetValue("IncluirArtSinCodificar", out oProp);
            if (oProp != null)
            {
                if (Convert.ToBoolean(oProp))
                {
                    lcFiltroSinCodificar = "";
                }
                else
                {
                    lcFiltroSinCodificar = " AND " + DB.SQLIif("d.tipo_iva != ' '", " d.articulo != ' ' ", DB.SQLTrue()) + " ";
                }
            }
            oProp = null;

            // AlbaranesNoFacturables 0 keeps only facturable notes, 2 keeps only non-facturable
            // ones, and any other value, such as 1, keeps both.
            string lcFiltroNoFacturables = string.Empty;
            this._Opciones.TryGetValue("AlbaranesNoFacturables", out oProp);
            if (oProp != null)
            {
                switch (Convert.ToInt32(oProp))
                {
                    case 0:
                        lcFiltroNoFacturables = " AND c.facturable = 1 ";
                        break;
                    case 2:
                        lcFiltroNoFacturables = " AND c.facturable = 0 ";
                        break;
                    default:
                        lcFiltroNoFacturables = string.Empty;
                        break;
                }
                oProp = null;
            }

            // If _FiltroArqueo appends a register-close filter and returns true, the c.fecha range
            // filter is skipped. Otherwise the normal date filter is added as well.
            if (!_FiltroArqueo(ref lcWhere))
            {
                lcWhere += _Filtro_Fecha(this._Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_Fecha.Fecha, "c", "fecha", brinoria.listados.Clases.Listados._Operador_Condicional.And);
            }
            // Header, client, carriage and TPV filters go into lcWhere, so they depend on the
            // aliases c, cli, p and Tc defined in the FROM clause below. Renaming an alias there
            // requires changing it here too.
            lcWhere += _Filtro_String(this._Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.Letra, "c", "letra", brinoria.listados.Clases.Listados._Operador_Condicional.And, false);
            lcWhere += _Filtro_String(this._Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.Cliente, "c", "cliente", brinoria.listados.Clases.Listados._Operador_Condicional.And, false);
            lcWhere += _Filtro_String(this._Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.Vendedor, "c", "vendedor", brinoria.listados.Clases.Listados._Operador_Condicional.And, false);
            lcWhere += _Filtro_String(this._Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.Operario, "c", "operario", brinoria.listados.Clases.Listados._Operador_Condicional.And, false);
            lcWhere += _Filtro_String(this._Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.FPago, "c", "fpag", brinoria.listados.Clases.Listados._Operador_Condicional.And, false);
            lcWhere += _Filtro_String(this._Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.Ruta, "c", "ruta", brinoria.listados.Clases.Listados._Operador_Condicional.And, false);
            lcWhere += _Filtro_String(this._Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.Obra, "c", "obra", brinoria.listados.Clases.Listados._Operador_Condicional.And, false);
            lcWhere += _Filtro_String(this._Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.CodigoPostal, "c", "codpost", brinoria.listados.Clases.Listados._Operador_Condicional.And, false);
            lcWhere += _Filtro_String(this._Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.Canal, "c", "canal", brinoria.listados.Clases.Listados._Operador_Condicional.And, false);
            lcWhere += _Filtro_String(this._Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.Agencia, "p", "agencia", brinoria.listados.Clases.Listados._Operador_Condicional.And, true);
            lcWhere += _Filtro_String(this._Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.Caja, "Tc", "caja", brinoria.listados.Clases.Listados._Operador_Condicional.And, false);
            lcWhere += _Filtro_String(this._Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.Almacen, "c", "almacen", brinoria.listados.Clases.Listados._Operador_Condicional.And, false);
            lcWhere += _DivisaConfig.ObtenerFiltroDivisa("divisa", "c");
            // Article and line filters are kept apart in lcWhereDetalle for two reasons: they pass
            // through _MostrarComentarios before being appended, and _FiltroSuplidos reuses them
            // in its subquery.
            lcWhereDetalle += _Filtro_String(this._Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.Familia, "a", "familia", brinoria.listados.Clases.Listados._Operador_Condicional.And, true);
            lcWhereDetalle += _Filtro_String(this._Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.Subfamilia, "a", "subfamilia", brinoria.listados.Clases.Listados._Operador_Condicional.And, true);
            lcWhereDetalle += _Filtro_String(this._Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.Marca, "a", "marca", brinoria.listados.Clases.Listados._Operador_Condicional.And, true);
            lcWhereDetalle += _Filtro_String(this._Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.Articulo, "d", "articulo", brinoria.listados.Clases.Listados._Operador_Condicional.And, false);
            lcWhereDetalle += _Filtro_String(this._Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.Talla, "d", "talla", brinoria.listados.Clases.Listados._Operador_Condicional.And, false);
            lcWhereDetalle += _Filtro_String(this._Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.Color, "d", "color", brinoria.listados.Clases.Listados._Operador_Condicional.And, false);
            lcWhere += _Filtro_String(this._Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.TipoFacturacion, "cli", "tipofac", brinoria.listados.Clases.Listados._Operador_Condicional.And, false);

            // TipoDoc must hold a List<int>. Its values become TPV document-type conditions joined
            // with OR; for example, [1, 3] gives Tc.tipo_doc = 1 OR Tc.tipo_doc = 3, with each
            // value rendered by DB.SQLString. An empty list leaves lcWhereTipoDoc empty, and no
            // type restriction applies.
            this._Opciones.TryGetValue("TipoDoc", out oProp);
            if (oProp != null)
            {
                lnListTipoDoc = oProp as List<int>;
                oProp = null;
            }
            foreach (int item in lnListTipoDoc)
            {
                if (!string.IsNullOrEmpty(lcWhereTipoDoc))
                    lcWhereTipoDoc = lcWhereTipoDoc + " OR ";

                lcWhereTipoDoc = lcWhereTipoDoc + "Tc.tipo_doc = " + DB.SQLString(item, 0, ' ', false);
            }

            // lIncluirpendientese keeps notes that are uninvoiced, lack an accounting entry, or
            // were invoiced after the end date, taken from FechaHasta or else FechaUnico. When a
            // type list exists, type 3 rows meeting the same condition are ORed in, so they appear
            // even if type 3 was not selected. With no type list, every type already passes.
            if (this._Opciones.ContainsKey("lIncluirpendientese") && this._Opcion_Logico("lIncluirpendientese", false) == true)
            {
                if (this._Filtros.ContainsKey("FechaHasta"))
                {
                    lcWhere = lcWhere + " AND (c.factura='' OR c.Asi='' OR c.fecha_fac >" + DB.SQLString(_Filtros["FechaHasta"], 0, ' ', false) + ") ";

                    //se tiene que sumar la condición de los albaranes que no estan baja para que se muestren.
                    if (!string.IsNullOrWhiteSpace(lcWhereTipoDoc))
                    {
                        lcWhereTipoDoc = lcWhereTipoDoc + " OR (Tc.tipo_doc = 3 AND (c.factura='' OR c.Asi='' OR c.fecha_fac >" + DB.SQLString(_Filtros["FechaHasta"], 0, ' ', false) + "))";
                    }
                }
                else if (this._Filtros.ContainsKey("FechaUnico"))
                {
                    lcWhere = lcWhere + " AND (c.factura='' OR c.Asi='' OR c.fecha_fac >" + DB.SQLString(_Filtros["FechaUnico"], 0, ' ', false) + ") ";

                    //se tiene que sumar la condición de los albaranes que no estan baja para que se muestren.
                    if (!string.IsNullOrWhiteSpace(lcWhereTipoDoc))
                    {
                        lcWhereTipoDoc = lcWhereTipoDoc + " OR (Tc.tipo_doc = 3 AND (c.factura='' OR c.Asi='' OR c.fecha_fac >" + DB.SQLString(_Filtros["FechaUnico"], 0, ' ', false) + "))";
                    }
                }
            }

            //si hay tipos doc entonfant apertura de parentesis
            if (!string.IsNullOrWhiteSpace(lcWhereTipoDoc))
            {
                // The parentheses are required. Without them the ORs would bind looser than the
                // surrounding ANDs, and a single matching type would bypass every other filter.
                lcWhereTipoDoc = " AND (" + lcWhereTipoDoc + ") ";
            }

            lcWhere += this._Filtro_Cliente_Delegacion("cli");

            lcWhere += this._lMostrarSoloArtSinCodif ? " and (d.articulo = ' ' and d.tipo_iva!=' ') " : "";

            // When a last-sync date is set, only lines modified at or after it are kept. Because
            // this goes through lcWhereDetalle, it also applies inside the _FiltroSuplidos
            // subquery.
            if (this._Fecha_Ultima_Sincro.HasValue)
            {
                lcWhereDetalle = lcWhereDetalle + " AND d.modified >= " + DB.SQLString(this._Fecha_Ultima_Sincro, 0, ' ', false) + " ";
            }

            // With wl_torbetro set, the cliente column shows cli.clienteerp instead of the
            // header's code. The join on c.cliente = cli.codigo stays the same.
            string lcClienteTabla = (llTorbetro) ? "cli.clienteerp" : "c.cliente";
            string lcCoste = string.Empty;

            // Line cost. For a non-negative importe it is coste times the quantity. For a negative
            // importe it is coste times the absolute quantity, negated when units are negative and
            // coste is positive. With _lPeso the quantity is the weight, falling back to units
            // when the weight is 0. Example: importe -50, unidades -2, coste 10 gives -1 * 10 * 2
            // = -20; with unidades 2 it gives 20.
            if (this._lPeso)
            {
                lcCoste = DB.SQLIif("d.importe>=0", "d.coste * " + DB.SQLIif("d.peso!=0", "d.peso", "d.unidades"), DB.SQLIif("d.unidades <0 AND d.coste>0", "-1", "1") + " * d.coste * " + DB.SQLIif("d.peso!=0", DB.SQLAbs("d.peso"), DB.SQLAbs("d.unidades")));
            }
            else
            {
                lcCoste = DB.SQLIif("d.importe>=0", "d.coste * d.unidades", DB.SQLIif("d.unidades <0 AND d.coste>0", "-1", "1") + " * d.coste * " + DB.SQLAbs("d.unidades"));
            }

            string lcIMPORTE = string.Empty;
            string lcPRECIO = string.Empty;
            string lcImporteDiv = string.Empty;
            string lcPrecioDiv = string.Empty;

            // _AplicarIVAIncluido chooses the VAT-inclusive columns. With prompt payment, the
            // discount is rounded to wn_decimales (or to the currency's M.DECIMALES) and
            // subtracted before the line's tipdet VAT is applied. Example with 2 decimals: importe
            // 200, pronto 2 and IVA 21 give 200 - 4.00 = 196.00, then 196.00 * 1.21 = 237.16.
            if (this._AplicarIVAIncluido)
            {
                lcPRECIO = "D.PRECIOIVA";
                lcPrecioDiv = "D.PREDIVIVA";

                if (!this._lIncluirDescuentoProntoPago)
                {
                    lcIMPORTE = "D.IMPORTEIVA";
                    lcImporteDiv = "D.IMPDIVIVA";
                }
                else
                {
                    lcIMPORTE = "ROUND((D.IMPORTE - ROUND(D.IMPORTE*C.PRONTO/100," + Convert.ToString(EW_GLOBAL._GetVariable("wn_decimales")) + "))*(1+(TIPDET.IVA/100))," + Convert.ToString(Convert.ToInt16(EW_GLOBAL._GetVariable("wn_decimales"))) + ")";
                    lcImporteDiv = "ROUND((D.IMPORTEDIV - ROUND(D.IMPORTEDIV*C.PRONTO/100, M.DECIMALES))*(1+(TIPDET.IVA/100)),M.DECIMALES)";
                }
            }
            else
            {
                lcPRECIO = "D.PRECIO";
                lcPrecioDiv = "D.PRECIODIV";

                if (!this._lIncluirDescuentoProntoPago)
                {
                    lcIMPORTE = "D.IMPORTE";
                    lcImporteDiv = "D.IMPORTEDIV";
                }
                else
                {
                    lcIMPORTE = "ROUND(D.IMPORTE - ROUND(D.IMPORTE*C.PRONTO/100," + Convert.ToString(EW_GLOBAL._GetVariable("wn_decimales")) + "), " + Convert.ToString(EW_GLOBAL._GetVariable("wn_decimales")) + ")";
                    lcImporteDiv = "ROUND(D.IMPORTEDIV- ROUND(D.IMPORTEDIV*C.PRONTO/100,M.DECIMALES), M.DECIMALES)";
                }
            }

            // The margin percentage is always computed over the stored D.IMPORTE, whatever VAT or
            // prompt-payment columns were chosen above. A zero importe yields the literal 0
            // instead of dividing by zero. Example: importe 100 and cost 60 give ((100 - 60) /
            // 100) * 100 = 40.
            string lcbeneficio = DB.SQLIif("d.importe!=0", String.Format(" (({0} - {1}) / {0})*100", "D.IMPORTE", lcCoste), " 0000000000000.0000") + " ";
            string lcTablaIva = string.Empty;
            string lcWhereIva = string.Empty;
            //Añadir join si estamos en Torbetro
            if (llTorbetro)
            {
                // In Torbetro the size name is matched through the item-size group, so the TALLAS join
                // gains an extra condition.
                lcTablaIva = " Left Join " + DB.SQLDatabase("COMUNES", "ART_TALL") + " artall On a.codigo = artall.articulo and d.talla=artall.talla ";
                lcWhereIva = " and tal.grupo = artall.grupoerp ";
            }

            // The select list fixes the column names consumers read. Vendor, channel, postal and
            // suplido names default to fixed-width blank strings, and carriage values default to
            // 0, so a note missing those rows still gets non-null values. Route, work, size,
            // colour, series and family names have no default and can be null. beneficio_linea is
            // d.importe minus the line cost.
            lcSql = " SELECT c.letra as serie, c.fecha, c.numero as documento, c.pronto, d.numero as documento_linia, d.letra as serie_linia, c.divisa AS codigo_divisa, d.linia, " + Divisa._ObtenerSqlDivisa("m", "divisa") + ", "
                    + "" + lcClienteTabla + " as cliente,  cli.nombre as nombre_cliente,  c.vendedor, " + DB.SQLNvl("ven.nombre", DB.SQLString(new string(' ', 50), 0, ' ', false)) + " as nombre_vendedor, "
                    + " d.vendedor as vendedor_linea, " + DB.SQLNvl("ven_linea.nombre", DB.SQLString(new string(' ', 50), 0, ' ', false)) + "  as nombre_vendedor_linea, "
                    + " d.articulo, d.definicion as nombre_articulo, d.talla, d.color, d.peso, d.codagrup, d.cajas, d.uniagrup, d.unidades, d.tipoprec, "
                    + "" + lcPRECIO + " as precio, d.dto1 as dto11, d.dto2 as dto21, " + lcIMPORTE + " as importe, "
                    + " " + lcPrecioDiv + " as divisa_precio, d.dto1, d.dto2, " + lcImporteDiv + " as divisa_importe, "

                    + " c.ruta as ruta, rutas.nombre as nombre_ruta, "
                    + " c.obra as obra, obra.nombre as nombre_obra, "
                    + " tal.nombre as nombre_talla, col.nombre as nombre_color, let.nombre as nombre_serie, "
                    + " d.comision, d.imp_com, d.tipo_iva, "
                    + "" + lcCoste + " as coste_linea, d.importe - " + lcCoste + " as beneficio_linea, "
                    + lcbeneficio + " as prcbenef_linea, "
                    + " c.factura, c.asi, c.recc, d.linia as linia1, c.facturable, "

                    + " " + DB.SQLNvl("ag.nombre", DB.SQLString(string.Empty, 0, ' ', false)) + " as nombre_agencia, "
                    + " " + DB.SQLNvl("p.importe", 0) + " as portes, "
                    + " " + DB.SQLNvl("p.importeDiv", 0) + " as portesdiv, "
                    + " " + DB.SQLNvl("p.tipo_porte", 0) + " as tipo_porte, "
                    + " " + DB.SQLNvl("tip.iva", 0) + " as iva_portes, "
                    + " " + DB.SQLNvl("p.tipo_iva", DB.SQLString(string.Empty, 0, ' ', false)) + " as tipo_iva_portes, "
                    + " " + DB.SQLNvl("p.iva_inc", 0) + " as ivainc_portes, "
                    + " " + DB.SQLNvl("p.inc_fra", 0) + " as inc_fra_portes,"
                    + " d.importe as importesiniva,d.importeiva as importeconiva, d.importediv as importesinivadiv, d.impdiviva as importeconivadiv, "
                    + " " + DB.SQLNvl("cli.codpost", DB.SQLString(new string(' ', 10), 0, ' ', false)) + " as clicodpos, "
                    + " " + DB.SQLNvl("cli.poblacion", DB.SQLString(new string(' ', 50), 0, ' ', false)) + " as clipoblacion, "
                    + " " + DB.SQLNvl("cli.tarifa", DB.SQLString(new string(' ', lnLenTarifa), 0, ' ', false)) + " as clitarifa, "
                    + " c.empresa, "
                    + " c.codpost as cabcodpos, "
                    + " c.canal, " + DB.SQLNvl("can.nombre", DB.SQLString(new string(' ', 50), 0, ' ', false)) + " as nombre_canal, "
                    + " c.totaldoc, c.totaldiv, "
                    + " " + DB.SQLNvl("sup.codigo", DB.SQLString(new string(' ', 2), 0, ' ', false)) + " as codigosuplido, "
                    + " " + DB.SQLNvl("sup.nombre", DB.SQLString(new string(' ', 50), 0, ' ', false)) + " as conceptosuplido, "
                    + " d.suplido, d.escandal, d.pverde, cli.tipofac ";
            // The series and lot columns always exist, so the table shape does not depend on the
            // options. When these are enabled, the joins below can return several rows per line,
            // one per series or lot.
            if (llOpcionSeries)
                lcSql = lcSql + ",VENSER.SERIE as NUMSERIE ";
            else
                lcSql = lcSql + ",'' as NUMSERIE ";
            if (llOpcionLotes)
                lcSql = lcSql + ",LTALBVE.LOTE as NUMLOTE, LTALBVE.UNIDADES as UDSLOTE, LTALBVE.PESO as PESOLOTE ";
            else
                lcSql = lcSql + ",'' as NUMLOTE, 0 as UDSLOTE, 0 as PESOLOTE ";


            lcSql = lcSql
                + ", a.familia as familia, f.nombre as NOMBRE_FAMILIA ";

            lcSql += (this._Incluir_GUIDS) ? ", d.guid_id, d.created, d.modified " : "";

            // Only the line and client joins are INNER. A header with no lines, or whose client
            // code is missing from CLIENTES, is therefore absent from the listing. A line with a
            // blank or unknown article still appears, with null family and suplido data.
            lcSql = lcSql + "FROM " + DB.SQLDatabase("", "C_ALBVEN") + " c "
                + " INNER JOIN " + DB.SQLDatabase("", "D_ALBVEN") + " d "
                + " ON c.empresa = d.empresa AND c.numero = d.numero AND c.letra = d.letra "
                + " INNER JOIN " + DB.SQLDatabase("", "CLIENTES") + " cli "
                + " ON c.cliente = cli.codigo "
                + " LEFT JOIN " + DB.SQLDatabase("", "ARTICULO") + " a "
                + " ON d.articulo = a.codigo "
                + " LEFT JOIN " + DB.SQLDatabase("", "FAMILIAS") + " f "
                + " ON a.familia = f.codigo "
                + " LEFT JOIN " + DB.SQLDatabase("", "PORTES") + " p "
                + " ON c.empresa = p.empresa AND c.numero = p.albaran AND c.letra = p.letra "
                + " LEFT JOIN " + DB.SQLDatabase("", "TIPO_IVA") + " tip "
                + " ON p.tipo_iva = tip.codigo "
                + " LEFT JOIN " + DB.SQLDatabase("", "AGENCIA") + " ag "
                + " ON p.agencia = ag.codigo "
                + " LEFT JOIN " + DB.SQLDatabase("", "RUTAS") + " rutas "
                + " ON c.ruta = rutas.codigo "
                + " LEFT JOIN " + DB.SQLDatabase("COMUNES", "OBRA") + " obra "
                + " ON c.obra = obra.codigo "
                + " LEFT JOIN " + DB.SQLDatabase("", "VENDEDOR") + " ven "
                + " ON c.vendedor = ven.codigo "
                + " LEFT JOIN " + DB.SQLDatabase("", "VENDEDOR") + " ven_linea "
                + " ON d.vendedor = ven_linea.codigo "
                + " " + lcTablaIva + ""
                + " LEFT JOIN " + DB.SQLDatabase("COMUNES", "TALLAS") + " tal "
                + " ON d.talla = tal.codigo " + lcWhereIva + ""
                + " LEFT JOIN " + DB.SQLDatabase("COMUNES", "COLORES") + " col "
                + " ON d.color = col.codigo and " + EW_GLOBAL._Consolida("col.Empresa") + " "
                + " LEFT JOIN " + DB.SQLDatabase("COMUNES", "LETRAS") + " let "
                + " ON c.letra = let.codigo "
                + " LEFT JOIN " + DB.SQLDatabase("TPV", "c_albven") + " Tc "
                + " ON (c.empresa = Tc.empresa AND c.numero = Tc.numero AND c.letra = Tc.letra " + _cEliminarFiltroEjercicio + ")  "
                + " LEFT JOIN " + DB.SQLDatabase("", "MONEDA") + " m "
                + " ON c.divisa = m.codigo "
                + " LEFT JOIN " + DB.SQLDatabase("COMUNES", "SUPLIDOS") + " sup "
                + " ON a.csuplido = sup.codigo"
                + " LEFT JOIN " + DB.SQLDatabase("GESTION", "TIPO_IVA") + " tipdet "
                + " ON d.tipo_iva = tipdet.codigo ";

            // The channel join is appended separately so that, with wl_torbetro set, a company
            // condition can be added to its ON clause.
            lcSql = lcSql + " LEFT JOIN " + DB.SQLDatabase("TPV", "canales") + " Can ON c.canal=Can.Codigo ";

            if (llTorbetro)
                lcSql = lcSql + " AND c.empresa=Can.empresa ";

            if (llOpcionSeries)
                lcSql = lcSql + " LEFT JOIN " + DB.SQLDatabase("", "VENSER") + " VENSER ON C.EMPRESA = VENSER.EMPRESA AND C.NUMERO = VENSER.ALBARAN AND C.LETRA = VENSER.LETRA "
                              + " AND D.LINIA = VENSER.LINEA ";
            // The lot join always uses the @EJERCICIO parameter, even when the exercise condition
            // on Tc uses the wc_any literal.
            if (llOpcionLotes)
                lcSql = lcSql + " LEFT JOIN " + DB.SQLDatabase("LOTES", "LTALBVE") + " LTALBVE ON C.EMPRESA = LTALBVE.EMPRESA AND C.NUMERO = LTALBVE.NUMERO AND C.LETRA = LTALBVE.LETRA "
                              + " AND D.LINIA = LTALBVE.LINIA AND LTALBVE.PERIODO = @EJERCICIO ";

            // Every fragment appended after this point starts with AND, which is why the WHERE
            // opens with the consolidation condition instead of being empty.
            lcSql = lcSql + "WHERE "
                + " " + EW_GLOBAL._Consolida("c.Empresa") + " ";
            lcSql = lcSql + lcWhere;
            lcSql = lcSql + lcWhereTipoDoc;
            lcSql = lcSql + lcFacturadas;
            lcSql = lcSql + lcFiltroSinCodificar;
            lcSql = lcSql + _MostrarComentarios(lcWhereDetalle);
            lcSql = lcSql + lcFiltroNoFacturables;
            lcSql = lcSql + _cFiltroConceptoSuplido;
            if (this._lSoloTyC)
            {
                lcSql = lcSql + " and a.lcolor = 1 ";
            }

            // Transferred notes are excluded when several exercises are listed or when no exercise
            // list is set. A one-exercise list includes them.
            if (this._Ejercicios != null)
            {
                if (this._Ejercicios.Length > 1)
                    lcSql = lcSql + " and c.traspasado = 0 ";//No traspasados
            }
            else
            {
                lcSql = lcSql + " and c.traspasado = 0 ";//No traspasados
            }

            // Drops notes whose invoice number appears in ENTRE_CL for the same client. Empty
            // invoice numbers never match, so uninvoiced notes stay. The client filter is repeated
            // with an empty alias, so inside the subquery it applies to ENTRE_CL's own cliente
            // column.
            if (this._Opciones.ContainsKey("RestarEntregasACuentaClientes") && this._Opcion_Logico("RestarEntregasACuentaClientes", false))
            {
                lcSql = lcSql
                 + " AND NOT EXISTS (SELECT factura FROM " + DB.SQLDatabase("", "ENTRE_CL")
                 + " WHERE factura = c.factura And factura != ''  And cliente = c.cliente "
                 + _Filtro_String(this._Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.Cliente, "", "cliente", brinoria.listados.Clases.Listados._Operador_Condicional.And, false) + ")";
            }

            // The suplidos wrapper must run last, on the complete statement, because it nests the
            // whole query as a derived table.
            lcSql = _FiltroSuplidos(lcSql, lcWhereDetalle);

            DB.SQLExecEjer(lcSql, ref loDatatable, _Ejercicios);

            loDatatable = _FiltrarComentarios(loDatatable);

            return loDatatable;

        }

        /// <summary>
        /// Adds pending-amount columns to a note table produced elsewhere. It rebuilds a reduced
        /// set of _DataTable's filters, selects the matching notes as a grouped subquery, and sums
        /// entregas.importe per company, series and note. tdtAlbaran must contain these string
        /// columns: empresa, serie, nombre_serie, documento, cliente and nombre_cliente. It must
        /// also contain fecha as DateTime, and importe, importeiva and totaldoc as decimals. The
        /// returned table has only the thirteen projected columns.
        /// </summary>
        protected DataTable _RestarEntregasACuenta(DataTable tdtAlbaran)
        {
            DataTable loDatatable = new DataTable();

            string lcSql = string.Empty;
            string lcWhere = string.Empty;
            bool llTorbetro = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro"));

            string lcWhereDetalle = string.Empty;

            string _cEliminarFiltroEjercicio = string.Empty;
            object oProp = null;

            //cEjercicioAny
            string lcEjercicioAny = brinoria.db.DB.SQLString(EW_GLOBAL._GetVariable("wc_any"), 0, ' ', false);

            // Same TPV exercise condition as in _DataTable. It matters here because the Caja
            // filter refers to Tc.
            this._Opciones.TryGetValue("SinEjercicio", out oProp);
            if (oProp != null)
            {
                if (Convert.ToBoolean(oProp))
                {
                    _cEliminarFiltroEjercicio = string.Empty;
                }
                else
                {
                    if (this._Ejercicios != null && this._Ejercicios.Length > 1)
                    {
                        _cEliminarFiltroEjercicio = " AND coalesce(Tc.ejercicio, @EJERCICIO) = @EJERCICIO ";
                    }
                    else
                    {
                        _cEliminarFiltroEjercicio = " AND coalesce(Tc.ejercicio," + lcEjercicioAny + ") = " + lcEjercicioAny + " ";
                    }
                }

            }
            else
            {
                if (this._Ejercicios != null && this._Ejercicios.Length > 1)
                {
                    _cEliminarFiltroEjercicio = " AND coalesce(Tc.ejercicio, @EJERCICIO) = @EJERCICIO ";
                }
                else
                {
                    _cEliminarFiltroEjercicio = " AND coalesce(Tc.ejercicio," + lcEjercicioAny + ") = " + lcEjercicioAny + " ";
                }
            }

            // Unlike _DataTable, option 1 here only requires a non-empty invoice, with no
            // accounting-entry or TPV type check.
            string lcFacturadas = string.Empty;
            this._Opciones.TryGetValue("Facturadas", out oProp);
            if (oProp != null)
            {
                switch (Convert.ToInt32(oProp))
                {
                    case 1:
                        lcFacturadas = " AND c.factura != " + DB.SQLString("", 0, ' ', false) + " ";
                        break;
                    case 2:
                        lcFacturadas = " AND c.factura = " + DB.SQLString("", 0, ' ', false) + " ";
                        break;
                    default:
                        lcFacturadas = string.Empty;
                        break;
                }
                oProp = null;
            }

            string lcFiltroSinCodificar = string.Empty;
            this._Opciones.TryGetValue("IncluirArtSinCodificar", out oProp);
            if (oProp != null)
            {
                if (Convert.ToBoolean(oProp))
                {
                    lcFiltroSinCodificar = "";
                }
                else
                {
                    lcFiltroSinCodificar = " AND " + DB.SQLIif("d.tipo_iva != ' '", " d.articulo != ' ' ", DB.SQLTrue()) + " ";
                }
            }
            oProp = null;

            // Same register-close or date choice as in _DataTable. Several _DataTable filters,
            // such as Operario, TipoDoc and AlbaranesNoFacturables, are not applied here. Sums may
            // therefore exist for notes absent from tdtAlbaran, and the in-memory join ignores
            // them.
            if (!_FiltroArqueo(ref lcWhere))
            {
                lcWhere += _Filtro_Fecha(this._Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_Fecha.Fecha, "c", "fecha", brinoria.listados.Clases.Listados._Operador_Condicional.And);
            }
            lcWhere += _Filtro_String(this._Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.Letra, "c", "letra", brinoria.listados.Clases.Listados._Operador_Condicional.And, false);
            lcWhere += _Filtro_String(this._Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.Cliente, "c", "cliente", brinoria.listados.Clases.Listados._Operador_Condicional.And, false);
            lcWhere += _Filtro_String(this._Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.Vendedor, "c", "vendedor", brinoria.listados.Clases.Listados._Operador_Condicional.And, false);
            lcWhere += _Filtro_String(this._Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.FPago, "c", "fpag", brinoria.listados.Clases.Listados._Operador_Condicional.And, false);
            lcWhere += _Filtro_String(this._Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.Ruta, "c", "ruta", brinoria.listados.Clases.Listados._Operador_Condicional.And, false);
            lcWhere += _Filtro_String(this._Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.Obra, "c", "obra", brinoria.listados.Clases.Listados._Operador_Condicional.And, false);
            lcWhere += _Filtro_String(this._Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.CodigoPostal, "c", "codpost", brinoria.listados.Clases.Listados._Operador_Condicional.And, false);
            lcWhere += _Filtro_String(this._Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.Canal, "c", "canal", brinoria.listados.Clases.Listados._Operador_Condicional.And, false);
            lcWhere += _Filtro_String(this._Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.Agencia, "p", "agencia", brinoria.listados.Clases.Listados._Operador_Condicional.And, true);
            lcWhere += _Filtro_String(this._Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.Caja, "Tc", "caja", brinoria.listados.Clases.Listados._Operador_Condicional.And, false);
            lcWhere += _Filtro_String(this._Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.Almacen, "c", "almacen", brinoria.listados.Clases.Listados._Operador_Condicional.And, false);
            lcWhereDetalle += _Filtro_String(this._Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.Familia, "a", "familia", brinoria.listados.Clases.Listados._Operador_Condicional.And, true);
            lcWhereDetalle += _Filtro_String(this._Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.Subfamilia, "a", "subfamilia", brinoria.listados.Clases.Listados._Operador_Condicional.And, true);
            lcWhereDetalle += _Filtro_String(this._Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.Marca, "a", "marca", brinoria.listados.Clases.Listados._Operador_Condicional.And, true);
            lcWhereDetalle += _Filtro_String(this._Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.Articulo, "d", "articulo", brinoria.listados.Clases.Listados._Operador_Condicional.And, false);
            lcWhereDetalle += _Filtro_String(this._Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.Talla, "d", "talla", brinoria.listados.Clases.Listados._Operador_Condicional.And, false);
            lcWhereDetalle += _Filtro_String(this._Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.Color, "d", "color", brinoria.listados.Clases.Listados._Operador_Condicional.And, false);

            // Note-number range filter. When wl_factser is set, each range bound holds the series
            // in its first two characters and the number in the next eight. The bound is split:
            // the series becomes a SerieDocumento bound, and the number is left-padded to ten.
            // Example: 'AB00001234' gives series 'AB' and number '  00001234'. A bound shorter
            // than ten characters makes Substring throw.
            string lcSqlWhereRangeHuecoDoc = _Filtro_String(this._Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.Albaran, "c", "numero", brinoria.listados.Clases.Listados._Operador_Condicional.And, false);
            if (!string.IsNullOrWhiteSpace(lcSqlWhereRangeHuecoDoc))
            {
                if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_factser")))
                {
                    bool llAgregarFiltroSerieDesde = false;
                    bool llAgregarFiltroSerieHasta = false;
                    if (_Filtros.ContainsKey(brinoria.listados.Clases.Listados._Tipo_Filtro_String.Albaran.ToString() + "Desde"))
                    {
                        // This writes into _Filtros itself. The split values therefore remain in
                        // the dictionary after the call, and the SerieDocumento key being added
                        // must not already be present.
                        _Filtros.Add(brinoria.listados.Clases.Listados._Tipo_Filtro_String.SerieDocumento.ToString() + "Desde", _Filtros[brinoria.listados.Clases.Listados._Tipo_Filtro_String.Albaran.ToString() + "Desde"].ToString().Substring(0, 2));
                        _Filtros[brinoria.listados.Clases.Listados._Tipo_Filtro_String.Albaran.ToString() + "Desde"] = _Filtros[brinoria.listados.Clases.Listados._Tipo_Filtro_String.Albaran.ToString() + "Desde"].ToString().Substring(2, 8).PadLeft(10);
                        llAgregarFiltroSerieDesde = true;
                    }
                    if (_Filtros.ContainsKey(brinoria.listados.Clases.Listados._Tipo_Filtro_String.Albaran.ToString() + "Hasta"))
                    {
                        _Filtros.Add(brinoria.listados.Clases.Listados._Tipo_Filtro_String.SerieDocumento.ToString() + "Hasta", _Filtros[brinoria.listados.Clases.Listados._Tipo_Filtro_String.Albaran.ToString() + "Hasta"].ToString().Substring(0, 2));
                        _Filtros[brinoria.listados.Clases.Listados._Tipo_Filtro_String.Albaran.ToString() + "Hasta"] = _Filtros[brinoria.listados.Clases.Listados._Tipo_Filtro_String.Albaran.ToString() + "Hasta"].ToString().Substring(2, 8).PadLeft(10);
                        llAgregarFiltroSerieHasta = true;
                    }
                    if (llAgregarFiltroSerieDesde || llAgregarFiltroSerieHasta)
                    {
                        lcWhere += _Filtro_String(this._Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.SerieDocumento, "c", "letra", brinoria.listados.Clases.Listados._Operador_Condicional.And, false);
                    }
                    // The Albaran filter is regenerated from the rewritten bounds. The earlier
                    // lcSqlWhereRangeHuecoDoc, built from the unsplit values, is used only when
                    // wl_factser is off.
                    lcWhere += _Filtro_String(this._Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.Albaran, "c", "numero", brinoria.listados.Clases.Listados._Operador_Condicional.And, false);
                }
                else
                {
                    lcWhere += lcSqlWhereRangeHuecoDoc;
                }
            }

            // Only FechaHasta is used here, and no type 3 extension is added, because this query
            // has no document-type filter.
            if (this._Opciones.ContainsKey("lIncluirpendientese") && this._Opcion_Logico("lIncluirpendientese", false) == true)
            {
                if (this._Filtros.ContainsKey("FechaHasta"))
                {
                    lcWhere = lcWhere + " AND (c.factura='' OR c.Asi='' OR c.fecha_fac>" + DB.SQLString(_Filtros["FechaHasta"], 0, ' ', false) + ") ";
                }
            }

            lcWhere += this._Filtro_Cliente_Delegacion("cli");

            lcWhere += this._lMostrarSoloArtSinCodif ? " and (d.articulo = ' ' and d.tipo_iva!=' ') " : "";

            string lcTablaIva = string.Empty;
            string lcWhereIva = string.Empty;

            //Añadir join si estamos en Torbetro
            if (llTorbetro)
            {
                lcTablaIva = " Left Join " + DB.SQLDatabase("COMUNES", "ART_TALL") + " artall On a.codigo = artall.articulo and d.talla=artall.talla ";
                lcWhereIva = " and tal.grupo = artall.grupoerp ";
            }

            // Outer query: payment rows summed per company, series and note. The inner join to the
            // filtered notes keeps only payments of notes that pass the filters; notes with no
            // payments produce no row at all.
            lcSql = "SELECT entr.empresa, entr.letra as serie, entr.albaran as documento, " +
            "SUM(entr.importe) as suma_entregas ";
            lcSql = lcSql + "FROM " + DB.SQLDatabase("gestion", "entregas") + " entr ";

            // The subquery groups by company, series and number, giving one row per note however
            // many lines passed the filters. Without that grouping, each payment would be counted
            // once per matching line.
            lcSql = lcSql + " INNER JOIN (SELECT c.empresa, c.letra, c.numero " +
                " FROM " + DB.SQLDatabase("gestion", "C_ALBVEN") + " c " +
                "  INNER JOIN " + DB.SQLDatabase("GESTION", "D_ALBVEN") + " d " +
                "  ON c.empresa = d.empresa AND c.numero = d.numero AND c.letra = d.letra " +
                "  INNER JOIN " + DB.SQLDatabase("GESTION", "CLIENTES") + " cli " +
                "  ON c.cliente = cli.codigo " +
                "  LEFT JOIN " + DB.SQLDatabase("GESTION", "ARTICULO") + " a " +
                "  ON d.articulo = a.codigo " +
                "  LEFT JOIN " + DB.SQLDatabase("GESTION", "PORTES") + " p " +
                "  ON c.empresa = p.empresa AND c.numero = p.albaran AND c.letra = p.letra " +
                "  LEFT JOIN " + DB.SQLDatabase("GESTION", "TIPO_IVA") + " tip " +
                "  ON p.tipo_iva = tip.codigo " +
                "  LEFT JOIN " + DB.SQLDatabase("GESTION", "AGENCIA") + " ag " +
                "  ON p.agencia = ag.codigo " +
                "  LEFT JOIN " + DB.SQLDatabase("GESTION", "VENDEDOR") + " ven " +
                "  ON c.vendedor = ven.codigo " +
                " " + lcTablaIva + "" +
                " LEFT JOIN " + DB.SQLDatabase("COMUNES", "TALLAS") + " tal " +
                " ON d.talla = tal.codigo " + lcWhereIva + "" +
                " LEFT JOIN " + DB.SQLDatabase("COMUNES", "COLORES") + " col " +
                " ON d.color = col.codigo and " + EW_GLOBAL._Consolida("col.Empresa") + " " +
                " LEFT JOIN " + DB.SQLDatabase("COMUNES", "LETRAS") + " let " +
                " ON c.letra = let.codigo " +
                " LEFT JOIN " + DB.SQLDatabase("TPV", "c_albven") + " Tc " +
                " ON (c.empresa = Tc.empresa AND c.numero = Tc.numero AND c.letra = Tc.letra " + _cEliminarFiltroEjercicio + ") " +

            " WHERE " + EW_GLOBAL._Consolida("c.Empresa") + " ";

            lcSql = lcSql + lcWhere;
            lcSql = lcSql + lcFacturadas;
            lcSql = lcSql + lcFiltroSinCodificar;
            lcSql = lcSql + _MostrarComentarios(lcWhereDetalle);

            if (this._lSoloTyC)
            {
                lcSql = lcSql + " and a.lcolor = 1 ";
            }


            lcSql = lcSql + " GROUP BY c.empresa, c.letra, c.numero " +
                            " ) as cc ON cc.empresa = entr.empresa and cc.numero = entr.albaran and cc.letra = entr.letra ";
            lcSql = lcSql + " GROUP BY entr.empresa, entr.letra, entr.albaran";

            // Runs once through DB.SQLExec, without the _Ejercicios list that _DataTable passes to
            // DB.SQLExecEjer.
            DB.SQLExec(lcSql, ref loDatatable);

            loDatatable = _FiltrarComentarios(loDatatable);

            // With payments found, each note row is left-joined to its sum on company, document
            // and series. p is null for notes without payments, and every note row from tdtAlbaran
            // is kept.
            if (loDatatable.Rows.Count > 0)
            {
                tdtAlbaran = (from prod in tdtAlbaran.AsEnumerable()
                              join agg in loDatatable.AsEnumerable() on new
                              {
                                  empresa = prod.Field<string>("empresa"),
                                  documento = prod.Field<string>("DOCUMENTO"),
                                  serie = prod.Field<string>("SERIE")
                              } equals new
                              {
                                  empresa = agg.Field<string>("empresa"),
                                  documento = agg.Field<string>("DOCUMENTO"),
                                  serie = agg.Field<string>("SERIE")
                              } into xx
                              from p in xx.DefaultIfEmpty()
                              select new
                              {
                                  // The pending columns subtract the same payment sum from three
                                  // bases. Example: importe 100, importeiva 121, totaldoc 121 and
                                  // payments of 50 give BASEPENDIENTE 50, PENDIENTECONIVA 71 and
                                  // PENDIENTE 71. Without payments, each equals its base.
                                  EMPRESA = prod.Field<string>("empresa"),
                                  SERIE = prod.Field<string>("serie"),
                                  NOMBRE_SERIE = prod.Field<string>("nombre_serie"),
                                  DOCUMENTO = prod.Field<string>("documento"),
                                  FECHA = prod.Field<DateTime>("fecha"),
                                  CLIENTE = prod.Field<string>("cliente"),
                                  NOMBRE_CLIENTE = prod.Field<string>("nombre_cliente"),
                                  IMPORTE = prod.Field<decimal>("importe"),
                                  IMPORTEIVA = prod.Field<decimal>("importeiva"),
                                  SUMA_ENTREGAS = (p != null ? p.Field<decimal>("suma_entregas") : 0),
                                  BASEPENDIENTE = (p != null ? prod.Field<decimal>("importe") - p.Field<decimal>("suma_entregas") : prod.Field<decimal>("importe")),
                                  PENDIENTECONIVA = (p != null ? prod.Field<decimal>("importeiva") - p.Field<decimal>("suma_entregas") : prod.Field<decimal>("importeiva")),
                                  PENDIENTE = (p != null ? prod.Field<decimal>("totaldoc") - p.Field<decimal>("suma_entregas") : prod.Field<decimal>("totaldoc"))
                              }).__CopyToDataTable();
            }
            else
            {
                //Se utiliza el select para seleccionar los campos en mismo orden que el anterior
                //Y asi permitir hacer un "union" con la tabla resultante del primer select.
                tdtAlbaran = (from prod in tdtAlbaran.AsEnumerable()
                              select new
                              {
                                  // No payment rows matched any note, so every pending column
                                  // simply equals its base amount.
                                  EMPRESA = prod.Field<string>("empresa"),
                                  SERIE = prod.Field<string>("serie"),
                                  NOMBRE_SERIE = prod.Field<string>("nombre_serie"),
                                  DOCUMENTO = prod.Field<string>("documento"),
                                  FECHA = prod.Field<DateTime>("fecha"),
                                  CLIENTE = prod.Field<string>("cliente"),
                                  NOMBRE_CLIENTE = prod.Field<string>("nombre_cliente"),
                                  IMPORTE = prod.Field<decimal>("importe"),
                                  IMPORTEIVA = prod.Field<decimal>("importeiva"),
                                  SUMA_ENTREGAS = 0,
                                  BASEPENDIENTE = prod.Field<decimal>("importe"),
                                  PENDIENTECONIVA = prod.Field<decimal>("importeiva"),
                                  PENDIENTE = prod.Field<decimal>("totaldoc")
                              }).__CopyToDataTable();
            }


            return tdtAlbaran;
        }

        /// <summary>
        /// Appends the register-close condition and reports whether it replaces the date filter. A
        /// non-empty _nArqueos adds a _Filtro_String condition on Tc.arqueo and returns true.
        /// Otherwise only _nArqueo == 0 has an effect: it adds Tc.arqueo = 0 and, when FechaUnico
        /// is non-blank, a c.fecha upper bound, returning true. Without that date it returns false,
        /// so the caller adds the normal date filter next to Tc.arqueo = 0.
        /// </summary>
        private bool _FiltroArqueo(ref string tcFiltros)
        {
            object oProp = null;
            if (this._nArqueos.Count() > 0)
            {
                tcFiltros = tcFiltros + _Filtro_String(_nArqueos, brinoria.listados.Clases.Listados._Tipo_Filtro_String.Arqueo, "Tc", "arqueo", brinoria.listados.Clases.Listados._Operador_Condicional.And, false);
                return true;
            }
            else
            {
                if (this._nArqueo == 0)
                {
                    // This condition sits in the WHERE, not in the Tc join, so notes without a TPV
                    // header row are excluded whenever it applies.
                    tcFiltros = tcFiltros + " AND Tc.arqueo = " + this._nArqueo.ToString();
                    this._Filtros.TryGetValue("FechaUnico", out oProp);
                    if (oProp != null && !string.IsNullOrWhiteSpace(oProp.ToString()))
                    {
                        // FechaUnico must convert to a DateTime. It acts only as an upper bound,
                        // so any earlier note still carrying arqueo 0 is included.
                        tcFiltros = tcFiltros + " AND c.fecha <= " + brinoria.db.DB.SQLString(Convert.ToDateTime(oProp), 0, ' ', false) + " ";
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// When lSuplidos is true, wraps the finished query as sup_a and keeps the rows of notes
        /// with at least one suplido line (d.suplido = 1). That line must pass the date, client,
        /// detail and concept filters. Without the option, the SQL is returned unchanged.
        /// </summary>
        private string _FiltroSuplidos(string tcSql, string tcFiltroDetalle)
        {
            if (!this._Opciones.ContainsKey("lSuplidos") || !this._Opcion_Logico("lSuplidos", false))
            {
                return tcSql;
            }

            string lcSqlFiltros = string.Empty;
            lcSqlFiltros = lcSqlFiltros + _Filtro_Fecha(this._Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_Fecha.Fecha, "c", "fecha", brinoria.listados.Clases.Listados._Operador_Condicional.And);
            lcSqlFiltros = lcSqlFiltros + _Filtro_String(this._Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.Cliente, "c", "cliente", brinoria.listados.Clases.Listados._Operador_Condicional.And, false);

            // sup_b is DISTINCT per company, number and series, so each note matches once and rows
            // are not multiplied. All lines of a qualifying note are kept, not just its suplido
            // lines. The join relies on the documento and serie aliases the main select defines.
            return " select sup_a.* from ( " + tcSql + ") as sup_a "
                 + " INNER JOIN ( select distinct c.empresa, c.numero as documento, c.letra as serie from " + DB.SQLDatabase("", "C_ALBVEN") + " c "
                 + " INNER JOIN " + DB.SQLDatabase("", "D_ALBVEN") + " d   ON c.empresa = d.empresa AND c.numero = d.numero AND c.letra = d.letra"
                 + " LEFT JOIN " + DB.SQLDatabase("", "ARTICULO") + " a  ON d.articulo = a.codigo "
                 + " LEFT JOIN " + DB.SQLDatabase("COMUNES", "SUPLIDOS") + " sup   ON a.csuplido = sup.codigo "
                 + " WHERE " + EW_GLOBAL._Consolida("c.Empresa") + " "
                 + lcSqlFiltros
                 + _MostrarComentarios(tcFiltroDetalle)
                 + _cFiltroConceptoSuplido
                 + " AND d.suplido = 1) as sup_b  " //son suplidos
                 + " on sup_a.EMPRESA = sup_b.EMPRESA and sup_a.documento = sup_b.documento and sup_a.serie = sup_b.serie";

        }

        #endregion

    }
}
