/// <summary>
/// Description: This cs-file contains methods to manage montajes.
/// </summary>
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using brinoria.functions;
using Microsoft.VisualBasic;
using brinoria.db;
using brinoria.@global;
using Diccionarios = brinoria.@global.Diccionarios;

namespace brinoria.serie
{
    /// <summary>
    /// This partial class contains methods to manage montajes.
    /// </summary>
    public partial class Montaje : Serie
    {
        
        /// <summary>
        /// This Function is used to create new montajes.
        /// </summary>
        /// <param name="toDocumento">[in] Budget document.</param>
        /// <param name="toLinea">[in] Budget document line.</param>
        /// <param name="tcError">[out] Error text.</param>
        /// <returns>Returns true or false depending if montaje has been created or not.</returns>
        public bool _Crear_Montajes(brinoria.docsven.obveVanPRESUP toDocumento, brinoria.docsven.obveVanLinPRESUP toLinea, ref string tcError)
        {
            int lnTempIndex = 0;
            int lnMonIndex = 0;
            // The first line of the budget line that holds the assembly; it is the start of the
            // range of document lines gathered below, and that range includes this line itself.
            int lnIniIndex = toLinea._LineaReal;
            int lnFinIndex = 0;
            string lcEmpresa = toLinea._Empresa;
            string lcCode = "";
            string lcASI = toLinea._Asi;
            // The number of assemblies ordered on the line. The code divides totals by it to get
            // per-assembly quantities and the unit cost.
            decimal lnCanMon = toLinea._Unidades;
            decimal lnPreUni;
            lnPreUni = 0;
            DataTable lcdTabla1 = new DataTable();
            DataTable lcdTabla2 = new DataTable();
            DateTime ldFecha = DateTime.Now;
            tcError = "";
            brinoria.empresa.Empresa oEmpresa = brinoria.empresa.Empresa._NewEmpresa(lcEmpresa);
            brinoria.articulo.Articulo oMontaje = toLinea._oArticulo;
            brinoria.articulo.Articulo oArticulo = new brinoria.articulo.Articulo();
            brinoria.cliente.Cliente oCliente = new brinoria.cliente.Cliente(toLinea._Cliente);
            Dictionary<string, object> loDiccionario = new Dictionary<string, object>();
            Dictionary<int, Dictionary<string, object>> laDiccionario = new Dictionary<int, Dictionary<string, object>>();
            // The budget line is stored on the instance before any check can return early.
            _oDocLin = toLinea;

            // The manufacturing warehouse is required up front. It is written as both the initial
            // and the current warehouse of every record inserted below.
            string lcAlmFab = Convert.ToString(oEmpresa._AlmacenFabricacion);
            if (String.IsNullOrWhiteSpace(lcAlmFab))
            {
                tcError = "No se ha indicado almacén de fabricación" + Environment.NewLine + "Revise la configuración de su empresa";
                return false;
            }
            // Counts MODELO records already linked to this budget number, letter and line that
            // have an empty ASI and a budget date in the current year.
            DB.SQLExec("SELECT COUNT(PRESUVEN) AS TOTAL " + " FROM " + DB.SQLDatabase("COMUNES", "MODELO") + " WHERE CODEMP=" + DB.SQLString(lcEmpresa) + "  AND ASI=''" + " AND PRESUVEN=" + DB.SQLString(toDocumento._Numero) + "  AND LETRA=" + DB.SQLString(toDocumento._Letra) + "  AND LINIA=" + DB.SQLString(toLinea._LineaReal) + " AND YEAR(FEC_PRESUV)=YEAR(" + DB.SQLString(ldFecha) + ") ", ref lcdTabla1, 0);
            // Counts records that share the line's non-empty ASI; for an empty ASI the ASI<>''
            // test makes this count zero.
            DB.SQLExec("SELECT COUNT(PRESUVEN) AS TOTAL " + " FROM " + DB.SQLDatabase("COMUNES", "MODELO") + " WHERE CODEMP=" + DB.SQLString(lcEmpresa) + "  AND ASI=" + DB.SQLString(lcASI) + " AND ASI<>''", ref lcdTabla2, 0);
            decimal lnNumUnd;
            lnNumUnd = 0;
            if (((lcdTabla1) != (null)) && (lcdTabla1.Rows.Count > 0))
            {
                lnNumUnd = lnNumUnd + Convert.ToDecimal(lcdTabla1.Rows[0]["TOTAL"].ToString());
            }
            if (((lcdTabla2) != (null)) && (lcdTabla2.Rows.Count > 0))
            {
                lnNumUnd = lnNumUnd + Convert.ToDecimal(lcdTabla2.Rows[0]["TOTAL"].ToString());
            }
            // Only assemblies not yet recorded are created. Example: a 5-unit line with 2 existing
            // records gives 3. At zero or below nothing is done and the method returns true.
            decimal lnNumMon = lnCanMon - lnNumUnd;
            if (lnNumMon > 0)
            {
                // The article's bill of materials is added only when the article is not broken
                // down, or when its breakdown type is 2.
                if (((oMontaje._Desglose == false) || ((oMontaje._Tipo_Desglose == 2))))
                {
                    
                    // Introducimos los datos temporales de los articulos del montaje
                    // agregados a un array.
                    foreach (DataRow oComponente in oMontaje.Escandallo.Rows)
                    {
                        // A new dictionary is needed for each entry, because laDiccionario keeps a
                        // reference to each one and later steps change them in place.
                        loDiccionario = new Dictionary<string, object>();
                        // One Articulo object is reused: it gets a new code and is reloaded for
                        // each component.
                        oArticulo._Codigo = oComponente["componente"].ToString();
                        oArticulo._Load();
                        // The sales price lookup reuses lcdTabla1 and lcdTabla2, which held the
                        // counts above. The first row's precio is taken, or 0 if no row comes
                        // back.
                        brinoria.docsven.EW_PRECIOS._PrecioVenta(oCliente, oArticulo, toLinea._Fecha, ref lcdTabla1, ref lcdTabla2, toDocumento._Cabecera._Divisa, 0.0m, "", "", "", "", false, 0.0m, null, "");
                        decimal lnPrecio = (((lcdTabla1.Rows.Count) > 0) ? (Convert.ToDecimal(lcdTabla1.Rows[0]["precio"])) : (0.0m));
                        loDiccionario.Add("articulo", oArticulo._Codigo.ToString());
                        // The quantities here are totals for the whole line. Example: 2 units per
                        // assembly on a 3-unit line stores 6; this is divided by the line's units
                        // later.
                        loDiccionario.Add("unidades", Convert.ToDecimal(oComponente["unidades"]) * toLinea._Unidades);
                        loDiccionario.Add("unidades_reales", Convert.ToDecimal(oComponente["unidades"]) * toLinea._Unidades);
                        loDiccionario.Add("modelo", "");
                        loDiccionario.Add("traspaso", 0);
                        loDiccionario.Add("venserie", oArticulo._Venserie);
                        loDiccionario.Add("series", false);
                        loDiccionario.Add("definicion", oArticulo._Nombre);
                        loDiccionario.Add("coste", oArticulo._Coste("", null));
                        loDiccionario.Add("precio", lnPrecio);
                        // Entries are keyed 0, 1, 2… in insertion order. The index loops below
                        // depend on these keys having no gaps.
                        loDiccionario.Add("filas", lnMonIndex);
                        loDiccionario.Add("canon", oArticulo._Campo("art_canon"));
                        laDiccionario.Add(lnMonIndex, loDiccionario);
                        lnMonIndex = lnMonIndex + 1;
                    }
                }
                
                // Buscamos la línea donde finaliza el montaje, es decir, cuando hay otro
                // montaje o en el caso de no haber encontrado ningún otro montaje,
                // a partir de una línea -----, si tampoco hay ninguna de tipo ----
                // hasta la última.
                bool lbFinal = false;
                // lnIndex1 follows the foreach position so the matching line can be read back from
                // _Lineas by index.
                int lnIndex1 = -1;
                foreach (brinoria.docsven.obveVanLinPRESUP oLinea in toDocumento._Lineas)
                {
                    lnIndex1 = lnIndex1 + 1;
                    // Only lines whose real number comes after the assembly line can end the
                    // range.
                    if (lnIniIndex < oLinea._LineaReal)
                    {
                        // ------
                        if (((String.IsNullOrWhiteSpace(oLinea._Definicion) == false) && ((oLinea._Definicion.Length >= 5) && (oLinea._Definicion.Substring(0, 5) == "-----"))))
                        {
                            lnFinIndex = oLinea._LineaReal;
                            lbFinal = true;
                            break;
                        }
                        
                        // Si encontramos otro montaje.
                        if (oLinea._oArticulo._EsMontaje == true)
                        {
                            // The next assembly line also closes the range. Its real number
                            // becomes the upper bound, and that bound is inclusive below.
                            lnFinIndex = toDocumento._Lineas[lnIndex1]._LineaReal;
                            lbFinal = true;
                            break;
                        }
                    }
                }
                if (lbFinal == false)
                {
                    // With no separator and no further assembly, the range runs to the last line
                    // of the document.
                    lnFinIndex = toDocumento._Lineas[toDocumento._Lineas.Count - 1]._LineaReal;
                }
                
                // Para cada línea en el documento entre el inicio y el fin del montaje...
                foreach (brinoria.docsven.obveVanLinPRESUP oLinea in toDocumento._Lineas)
                {
                    // A line is collected only if it has a VAT type and an article code, its
                    // article has no model, and its real number lies inclusively between the start
                    // and end of the range.
                    if (((oLinea._TipoIva != "") && ((oLinea._Articulo != "") && ((oLinea._oArticulo._Modelo == "") && ((oLinea._LineaReal >= lnIniIndex) && (oLinea._LineaReal <= lnFinIndex))))))
                    {
                        loDiccionario = new Dictionary<string, object>();
                        loDiccionario.Add("articulo", oLinea._Articulo);
                        // Document line quantities are also totals across all assemblies; the
                        // division loop treats them the same way as the bill-of-materials entries.
                        loDiccionario.Add("unidades", oLinea._Unidades);
                        loDiccionario.Add("unidades_reales", oLinea._Unidades);
                        loDiccionario.Add("modelo", oLinea._oArticulo._Modelo);
                        loDiccionario.Add("traspaso", oLinea._Traspaso);
                        loDiccionario.Add("venserie", oLinea._UsaSeries);
                        loDiccionario.Add("series", false);
                        loDiccionario.Add("definicion", oLinea._Definicion);
                        loDiccionario.Add("coste", oLinea._Coste);
                        loDiccionario.Add("precio", oLinea._Precio);
                        loDiccionario.Add("filas", lnMonIndex);
                        loDiccionario.Add("canon", oLinea._oArticulo._Campo("art_canon"));
                        laDiccionario.Add(lnMonIndex, loDiccionario);
                        lnMonIndex = lnMonIndex + 1;
                    }
                }
                // Calculamos el coste unitario del montaje.
                for (lnTempIndex = 0; (lnTempIndex < lnMonIndex); lnTempIndex = (lnTempIndex + 1))
                {
                    // The total cost is the sum of cost × units over all collected entries,
                    // divided by the line's units.
                    // Example: a total of 300 on a 3-unit line gives 100 per assembly,
                    // rounded to the wc_PrecioVen mask.
                    lnPreUni = lnPreUni + (System.Convert.ToDecimal(laDiccionario[lnTempIndex]["coste"]) * System.Convert.ToDecimal(laDiccionario[lnTempIndex]["unidades"]));
                }
                // The summed cost is divided by the number of assemblies and rounded with the
                // price mask stored in the wc_PrecioVen global variable.
                lnPreUni = brinoria.functions.FUNCTIONS.redondeo((lnPreUni / lnCanMon), Convert.ToString(EW_GLOBAL._GetVariable("wc_PrecioVen")));
                for (lnTempIndex = 0; (lnTempIndex < lnMonIndex); lnTempIndex = (lnTempIndex + 1))
                {
                    // The quantity one assembly needs: the total divided by the number of
                    // assemblies. Convert.ToInt32 rounds this to the nearest whole number for the
                    // comparison that follows.
                    decimal lnNuevasUnd = Convert.ToDecimal(laDiccionario[lnTempIndex]["unidades_reales"]) / lnCanMon;
                    decimal lnNuevasUnd2 = System.Convert.ToInt32(lnNuevasUnd);
                    if (System.Convert.ToBoolean(laDiccionario[lnTempIndex]["venserie"]))
                    {
                        // * Linea con series.
                        if ((lnNuevasUnd - lnNuevasUnd2) == 0)
                        {
                            // "series" becomes the number of serial units per assembly, and it
                            // later sets how many component lines this entry produces.
                            laDiccionario[lnTempIndex]["series"] = Convert.ToDecimal(laDiccionario[lnTempIndex]["unidades"]) / lnCanMon;
                            laDiccionario[lnTempIndex]["unidades"] = lnNuevasUnd2;
                        }
                        else
                        {
                            tcError = "¡Imposible generar los Montajes!";
                            return false;
                        }
                    }
                    else
                    {
                        // For other items, the per-assembly quantity must not change when rounded
                        // to the units mask. Example: 1 over 3 gives 0.333…, which rounding
                        // changes, so it fails. Any fail here also happens before any insert.
                        lnNuevasUnd2 = lnNuevasUnd;
                        lnNuevasUnd = FUNCTIONS.redondeo(lnNuevasUnd, EW_GLOBAL._GetMascaraNet(Diccionarios.KeyDiccionarioMascara.wc_unidades));
                        if ((lnNuevasUnd - lnNuevasUnd2) == 0)
                        {
                            laDiccionario[lnTempIndex]["series"] = lnNuevasUnd;
                            laDiccionario[lnTempIndex]["unidades"] = lnNuevasUnd;
                        }
                        else
                        {
                            tcError = "¡Imposible generar los Montajes!";
                            return false;
                        }
                    }
                }
                
                // Creamos cada uno de los montajes.
                for (lnTempIndex = 0; Convert.ToDecimal(lnTempIndex) < lnNumMon; lnTempIndex = lnTempIndex + 1)
                {
                    int lnIntentos = 0;
                    // A candidate code is taken through FUNCTIONS._SumaNumero for the company's
                    // MODELO counter. The loop below takes a new code while the current one
                    // already exists in MODELO.
                    lcCode = FUNCTIONS._SumaNumero(lcEmpresa, "MODELO", "CONTADOR", "GESTION", "empresa");
                    
                    // Consultamos el numero de modelo para comprobar que no exista
                    while (DB.SQLValor("MODELO", "CODIGO", lcCode, "CODIGO", "COMUNES").ToString() != "")
                    {
                        lcCode = FUNCTIONS._SumaNumero(lcEmpresa, "MODELO", "CONTADOR", "GESTION", "empresa");
                        // The limit is checked before the increment, so the method returns false
                        // on the twelfth regenerated code. Records inserted in earlier passes stay
                        // in place.
                        if (lnIntentos > 10)
                        {
                            tcError = "¡No se ha podido dar numero a un montaje, vuelva a intentarlo!";
                            return false;
                        }
                        lnIntentos = lnIntentos + 1;
                    }
                    // The record stores the rounded unit cost, a sale value of 0 and the server
                    // date. It also stores the budget number, letter, date, ASI and line, which
                    // are the columns the two counts at the start read on later calls.
                    if (DB.SQLExec("INSERT INTO " + DB.SQLDatabase("COMUNES", "MODELO") + " ( codigo, definicion,  coste, venta, montaje, articulo, cliente, nombre,  num_vent, acceso, num_depo, tipo_iva, cta_venta,  codemp, stockemp, codmodelo,  tecnico, presuven, letra, fec_presuv,  asi, linia, almaini, almacen) VALUES (" + DB.SQLString(lcCode) + ", " + DB.SQLString(DB.SQLValor("DEFIMODE", "CODIGO", oMontaje._Modelo, "DEFINICION", "COMUNES")) + ", " + DB.SQLString(lnPreUni) + ", 0, getdate(), " + DB.SQLString(oMontaje._Codigo) + ", '', '', '', 'S', ''" + ", " + DB.SQLString(toLinea._TipoIva) + ", " + DB.SQLString(DB.SQLValor("FAMILIAS", "CODIGO", toLinea._Familia, "CTA_VENTA", "GESTION")) + ", " + DB.SQLString(lcEmpresa) + ", " + DB.SQLString(EW_GLOBAL._GetVariable("wc_empstock").ToString()) + ", " + DB.SQLString(oMontaje._Modelo) + ", ''" + ", " + DB.SQLString(toDocumento._Numero) + ", " + DB.SQLString(toDocumento._Letra) + ", " + DB.SQLString(toDocumento._Cabecera._Fecha) + ", " + DB.SQLString(toLinea._Asi) + ", " + DB.SQLString(toLinea._LineaReal) + ", " + DB.SQLString(lcAlmFab) + ", " + DB.SQLString(lcAlmFab) + ")"))
                    {
                        // The new code is put in _Serie before ObtenerQueryHisserie builds the
                        // CompraModelo history query. The result of executing that query is not
                        // checked.
                        _Serie = lcCode;
                        DB.SQLExec(ObtenerQueryHisserie(eOperacionesHisserie.CompraModelo));
                        if (((lnMonIndex) > (0)))
                        {
                            
                            // Component line numbers restart at 1 for every record. The "linea"
                            // key is set from the counter for each entry of every record, and
                            // afterwards carries the next number onward.
                            int lnLineaCom = 1;
                            for (int lnMonIndex1 = 0; (lnMonIndex1 < lnMonIndex); lnMonIndex1 = (lnMonIndex1 + 1))
                            {
                                // The same entry dictionaries are reused for every record, so
                                // "modelo" is set to the current code each time before the
                                // component lines are added.
                                laDiccionario[lnMonIndex1]["modelo"] = lcCode;
                                laDiccionario[lnMonIndex1]["linea"] = lnLineaCom;
                                // Entries whose art_canon field converts to true add no component
                                // line and do not move the line counter forward.
                                if (!Convert.ToBoolean(laDiccionario[lnMonIndex1]["canon"]))
                                {
                                    oArticulo._Codigo = Convert.ToString(laDiccionario[lnMonIndex1]["articulo"]);
                                    oArticulo._Load();
                                    if (Convert.ToBoolean(laDiccionario[lnMonIndex1]["venserie"]))
                                    {
                                        // A serial-tracked entry adds one component line per
                                        // serial unit. Example: series 2 gives two calls, with
                                        // linea values n and n+1.
                                        int lnNumSer = Convert.ToInt32(Convert.ToDecimal(laDiccionario[lnMonIndex1]["series"]));
                                        for (int lnLinSer = 0; (lnLinSer < lnNumSer); lnLinSer = (lnLinSer + 1))
                                        {
                                            _Afegir_Articulos_Montaje(oArticulo, laDiccionario[lnMonIndex1]);
                                            lnLineaCom = lnLineaCom + 1;
                                            laDiccionario[lnMonIndex1]["linea"] = lnLineaCom;
                                        }
                                    }
                                    else
                                    {
                                        // Other entries add a single component line that carries
                                        // the whole per-assembly quantity set in the division
                                        // loop.
                                        _Afegir_Articulos_Montaje(oArticulo, laDiccionario[lnMonIndex1]);
                                        lnLineaCom = lnLineaCom + 1;
                                        laDiccionario[lnMonIndex1]["linea"] = lnLineaCom;
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // A failed insert records the error but does not stop the loop, so the
                        // remaining assemblies are still tried.
                        tcError = "Error insertando el montaje \"" + lcCode + "\".";
                    }
                }
            }
            // The method succeeds only when no error text was set. That includes the case where no
            // assemblies were left to create.
            return string.IsNullOrWhiteSpace(tcError);
        }
    }
}
