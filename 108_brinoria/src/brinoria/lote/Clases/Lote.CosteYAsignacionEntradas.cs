using System;
using System.Linq;
using System.Collections.Generic;
using System.Data;
using System.Resources;
using System.Security.Permissions;

using brinoria.db;
using brinoria.ewbase;
using brinoria.interficies;
using brinoria.articulo;
using brinoria.docventatpv;
using brinoria.docsven;
using brinoria.reports;
using brinoria.@global;

namespace brinoria.lote.Clases
{

    public partial class Lote : ewMante, IOperacionesExtendidas, IArticulosExtendidos
    {

        /// <summary>
        /// Actualiza los datos del Lote
        /// </summary>
        /// <param name="lcAsi">Asiento</param>
        protected virtual void _Coste_Actualizar_Lote(string lcAsi)
        {

        }

        /// <summary>
        /// Devuelve los datos para el Coste
        /// </summary>
        /// <param name="lcConsulta">Condiciones de la consulta</param>
        /// <returns></returns>
        protected virtual DataTable _Coste_Obtener_Datos(string lcConsulta)
        {
            return new DataTable();
        }

        /// <summary>
        /// Si esta activa la variable de coste por lote, llama a las funciones de actualizar los datos
        /// </summary>
        protected void _Coste_Actualizar_Linea(object toLinea)
        {
            // Nothing is loaded or updated unless lot costing is enabled in the lot configuration.
            // _oDocLin is replaced only in that case.
            if (_oLotesConfig._Coste_Lote)
            {
                _oDocLin = toLinea;
                _Coste_Cargar_Datos();
                _Coste_Actualitzar_Datos();
            }
        }

        /// <summary>
        /// Devuelve el coste de un artículo a partir de los lotes
        /// </summary>
        /// <param name="tcArticulo">Codigo de Articulo</param>
        /// <param name="tcLote">Código de lote</param>
        /// <param name="tdFecha">Fecha de cálculo del coste</param>
        /// <param name="tcTalla">Talla del artículo</param>
        /// <param name="tcColor">Color del artículo</param>
        /// <returns>Coste del artículo</returns>
        public static decimal _Coste_Articulo_Lote(string tcArticulo, string tcLote, DateTime tdFecha, string tcTalla = "", string tcColor = "")
        {
            decimal lnCoste;

            lnCoste = 0;

            System.Data.DataTable loDatos = new System.Data.DataTable();
            string lcConsulta = string.Empty;

            // Size and colour are applied only when both are non-blank, so passing just one
            // returns costs for every size and colour.
            if (!string.IsNullOrWhiteSpace(tcTalla) && !string.IsNullOrWhiteSpace(tcColor))
            {
                lcConsulta = " AND TALLA = " + brinoria.db.DB.SQLString(tcTalla) + " AND COLOR = " + brinoria.db.DB.SQLString(tcColor) + " ";
            }

            // Takes cost records up to the given date, newest first, so the first row is the cost
            // in force on that date.
            brinoria.db.DB.SQLExec("SELECT FECHA,COSTE FROM "
                                + brinoria.db.DB.SQLDatabase("LOTES", "COSTELOT")
                                + " WHERE ARTICULO= " + brinoria.db.DB.SQLString(tcArticulo)
                                + " AND LOTE = " + brinoria.db.DB.SQLString(tcLote)
                                + " AND FECHA <= " + brinoria.db.DB.SQLString(tdFecha)
                                + lcConsulta
                                + " ORDER BY FECHA DESC", ref loDatos);

            // With no cost record on or before the date, the cost is 0 rather than an error.
            if (loDatos != null && loDatos.Rows.Count > 0)
            {
                lnCoste = Convert.ToDecimal(loDatos.Rows[0]["coste"]);
            }

            return lnCoste;
        }

        /// <summary>
        /// Obtiene el coste de un artículo a partir del documento y su línea, así como el lote
        /// </summary>
        /// <param name="teTipoDoc">Tipo de Documento</param>
        /// <param name="tcEmpresa">Código de la Empresa</param>
        /// <param name="tcNumero">Número de Documento</param>
        /// <param name="tcLetra">Letra de Documento</param>
        /// <param name="tdFecha">Fecha del Documento</param>
        /// <param name="tnlinia">Número de Línea</param>
        /// <param name="tnCajas">Cajas de la línea del documento</param>
        /// <param name="tcTalla">Talla de Artículo</param>
        /// <param name="tcColor">Color de Artículo</param>
        /// <returns></returns>
        public static decimal _Coste_Articulo_Lote_Documento(eTipoDocumento teTipoDoc, string tcEmpresa, string tcNumero, string tcLetra, DateTime tdFecha, int tnlinia, decimal tnCajas, string tcTalla = "", string tcColor = "")
        {
            DataTable loDatosLote = new DataTable();
            brinoria.articulo.Articulo loArt = new Articulo();
            // The period filter always uses the current fiscal year variable, not a year derived
            // from tdFecha.
            string lcEjer = Convert.ToString(EW_GLOBAL._GetVariable("wc_any"));
            string lcConsulta = string.Empty;

            // Size and colour narrow the query only when both are given. If one alone is set, the
            // filter is not applied at all.
            if (!string.IsNullOrWhiteSpace(tcTalla) && !string.IsNullOrWhiteSpace(tcColor))
            {
                lcConsulta = " AND TALLA = " + brinoria.db.DB.SQLString(tcTalla) + " AND COLOR = " + brinoria.db.DB.SQLString(tcColor) + " ";
            }

            decimal lnCosteLote = 0;
            decimal lnCantidad = 0;
            decimal lnCoste = 0;
            decimal lnPeso = 0;

            switch (teTipoDoc)
            {
                case eTipoDocumento.AlbaranVenta:
                    DB.SQLExec("SELECT ARTICULO,LOTE,UNIDADES,PESO FROM " + DB.SQLDatabase("LOTES", "LTALBVE") +
                                " WHERE PERIODO= " + DB.SQLString(lcEjer) +
                                " AND EMPRESA = " + DB.SQLString(tcEmpresa) +
                                " AND NUMERO = " + DB.SQLString(tcNumero) +
                                " AND LETRA = " + DB.SQLString(tcLetra) +
                                " AND LINIA = " + DB.SQLString(tnlinia) + lcConsulta, ref loDatosLote);
                    break;
                case eTipoDocumento.AlbaranProduccion:
                    DB.SQLExec("SELECT ARTICULO,LOTE,UNIDADES,PESO FROM " + DB.SQLDatabase("LOTES", "LTDPROD") +
                                " WHERE PERIODO= " + DB.SQLString(lcEjer) +
                                " AND EMPRESA = " + DB.SQLString(tcEmpresa) +
                                " AND NUMERO = " + DB.SQLString(tcNumero) +
                                " AND LINIA = " + DB.SQLString(tnlinia) + lcConsulta, ref loDatosLote);
                    break;
                case eTipoDocumento.AlbaranTransformacion:
                    DB.SQLExec("SELECT ARTICULO,LOTE,UNIDADES,PESO FROM " + DB.SQLDatabase("LOTES", "LTCTRAN") +
                               " WHERE PERIODO= " + DB.SQLString(lcEjer) +
                               " AND EMPRESA = " + DB.SQLString(tcEmpresa) +
                               " AND NUMERO = " + DB.SQLString(tcNumero) +
                               " AND LINIA = " + DB.SQLString(tnlinia) + lcConsulta, ref loDatosLote);
                    break;
                case eTipoDocumento.AlbaranRegularizacion:
                    DB.SQLExec("SELECT ARTICULO,LOTE,UNIDADES,PESO FROM " + DB.SQLDatabase("LOTES", "LTALBRE") +
                                " WHERE PERIODO= " + DB.SQLString(lcEjer) +
                                " AND EMPRESA = " + DB.SQLString(tcEmpresa) +
                                " AND NUMERO = " + DB.SQLString(tcNumero) +
                                " AND LINIA = " + DB.SQLString(tnlinia) + lcConsulta, ref loDatosLote);
                    break;
                default:
                    // Only these four delivery note kinds have lot tables here. Any other document
                    // type gets cost 0 without querying.
                    return 0;
            }
            foreach (System.Data.DataRow loDRlote in loDatosLote.Rows)
            {
                // loArt keeps the last row's article after the loop, and the type 2 price check
                // below reads only that one. With no rows it stays the empty article built at the
                // start.
                loArt = new Articulo(Convert.ToString(loDRlote["ARTICULO"]), "", "");

                // Each lot's cost is taken as of the document date, so later cost records don't
                // change this document's average.
                lnCoste = _Coste_Articulo_Lote(Convert.ToString(loDRlote["ARTICULO"]), Convert.ToString(loDRlote["LOTE"]),
                                               tdFecha, tcTalla, tcColor);


                if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_peso")))
                    lnPeso = lnPeso + Convert.ToDecimal(loDRlote["PESO"]);
                lnCantidad = lnCantidad + Convert.ToDecimal(loDRlote["UNIDADES"]);

                // A lot row with zero weight is valued by its units even in weight mode, so the
                // sum can mix weight-based and unit-based amounts while the divisor stays total
                // weight.
                if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_peso")) && Convert.ToDecimal(loDRlote["PESO"]) != 0)
                    lnCosteLote = lnCosteLote + (lnCoste * Convert.ToDecimal(loDRlote["PESO"]));
                else
                    lnCosteLote = lnCosteLote + (lnCoste * Convert.ToDecimal(loDRlote["UNIDADES"]));
            }
            // Divides only when a total exists: cost must be nonzero with nonzero units (or a
            // price type 2 article with boxes), or weight mode must have summed nonzero weight.
            // Otherwise the cost is 0. Because of the type 2 branch, lnCantidad can still be 0,
            // and then the boxes are the divisor.
            if ((lnCosteLote != 0 && (lnCantidad != 0 || (loArt._Tipo_PVP == 2 && tnCajas != 0))) || (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_peso")) && lnPeso != 0))
            {

                // Weight wins whenever weight mode is on and total weight is nonzero, else cost is
                // averaged by units. Example: lots of 10 units at 2.00 and 30 units at 4.00 give
                // (20 + 120) / 40 = 3.50.
                if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_peso")) && lnPeso != 0)
                    lnCoste = lnCosteLote / lnPeso;
                else if (lnCantidad != 0)
                    lnCoste = lnCosteLote / lnCantidad;
                else
                    lnCoste = lnCosteLote / tnCajas;
            }
            else
                lnCoste = 0;
            return lnCoste;
        }

        /// <summary>
        /// Prepara los datos para el UpdateSilent del Coste
        /// </summary>
        /// <param name="tnValor">Valor</param>
        /// <param name="toDic">Diccionario</param>
        protected virtual void _Preparar_UpdateSilent_Coste(decimal tnValor, ref Dictionary<string, object> toDic)
        {
            // The old value is read from the current line before the change, so the silent update
            // can compare old and new values.
            ewCampo loCampo = new ewCampo() { _OldVal = _oDocLin._Coste, _NewVal = tnValor };
            // Dictionary.Add throws if the key is already there, so each prepare method may run
            // only once per dictionary.
            toDic.Add("_nCoste", loCampo);
        }

        /// <summary>
        /// Prepara los datos para el UpdateSilent de Cajas
        /// </summary>
        /// <param name="tnValor">Valor</param>
        /// <param name="toDic">Diccionario</param>
        protected virtual void _Preparar_UpdateSilent_Cajas(decimal tnValor, ref Dictionary<string, object> toDic)
        {
            ewCampo loCampo = new ewCampo() { _OldVal = _oDocLin._Cajas, _NewVal = tnValor };
            toDic.Add("_nCajas", loCampo);
        }

        /// <summary>
        /// Prepara los datos para el UpdateSilent de Unidades
        /// </summary>
        /// <param name="tnValor">Valor</param>
        /// <param name="toDic">Diccionario</param>
        protected virtual void _Preparar_UpdateSilent_Unidades(decimal tnValor, ref Dictionary<string, object> toDic)
        {
            ewCampo loCampo = new ewCampo() { _OldVal = _oDocLin._Unidades, _NewVal = tnValor };
            toDic.Add("_nUnidades", loCampo);
        }

        /// <summary>
        /// Prepara los datos para el UpdateSilent de Peso
        /// </summary>
        /// <param name="tnValor">Valor</param>
        /// <param name="toDic">Diccionario</param>
        protected virtual void _Preparar_UpdateSilent_Peso(decimal tnValor, ref Dictionary<string, object> toDic)
        {
            ewCampo loCampo = new ewCampo() { _OldVal = _oDocLin._Peso, _NewVal = tnValor };
            toDic.Add("_nPeso", loCampo);
        }

        /// <summary>
        /// Devuelve las Unidades de la línea
        /// </summary>
        protected virtual decimal _Get_Unidades_Linea()
        {
            return _oDocLin._Unidades;
        }

        /// <summary>
        /// Devuelve el Peso de la línea
        /// </summary>
        protected virtual decimal _Get_Peso_Linea()
        {
            return _oDocLin._Peso;
        }

        /// <summary>
        /// Chooses the entry or exit assignment path from the sign of the line units and the
        /// document direction.
        /// </summary>
        protected bool _Nueva_Asignacion()
        {
            // Mira si la unidades son positivas o negativas si crea de forma negativa o positivas
            if ((_Get_Unidades_Linea() < 0 && _Es_Documento_Entrada() == false) || (_Get_Unidades_Linea() >= 0 && _Es_Documento_Entrada() == true))
            {
                if (_Nueva_Asignacion_Entradas())
                {
                    return true;
                }
            }
            else
            {
                if (_Nueva_Asignacion_Salidas())
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Assigns lots for incoming stock. It returns true only when the assignment was completed
        /// automatically.
        /// </summary>
        protected bool _Nueva_Asignacion_Entradas()
        {
            // Rellena el datatable si es un documento de inventario o un albaran de devolucion de deposito por que no
            // pasa por Nueva_Asigna_Documentos
            if (_Es_Documento_Entrada() == false || _Es_Documento_Inventario() == true || _Es_Documento_Devolucion_Deposito() == true)
            {
                _Nueva_Asignacion_Buscar_Stock();
            }

            // Si el documento es de entradas, buscara los lotes que tenga ya disponibles si no los tiene creara uno automaticamente.
            if (_Nueva_Asignacion_Entradas_Stock())
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Adds a lot detail for every stock row that has a lot code, earliest expiry first. A new
        /// lot is proposed only when no such row exists.
        /// </summary>
        protected bool _Nueva_Asignacion_Entradas_Stock()
        {
            bool lbNuevoLote = true;
            bool lbRetorno = false;

            string lcWhere = " lote <> '' ";
            DataRow[] loRows = _oDataTable.Select(lcWhere, "caducidad");

            // On inventory documents the existing lots are marked as not new and copy their
            // stocked units (and weight when weight is in use), so the count starts from current
            // stock.
            if (_Es_Documento_Inventario() == true)
            {
                foreach (DataRow loRw in loRows)
                {
                    _oLinVenDetLotes._lisCodigos.Add(new LinVenDetLotes(_oDocLin, loRw, _oLinVenDetLotes._TratarEntradaStock));
                    _oLinVenDetLotes._lisCodigos[_oLinVenDetLotes._lisCodigos.Count - 1]._Nou = false;
                    _oLinVenDetLotes._lisCodigos[_oLinVenDetLotes._lisCodigos.Count - 1]._Unidades = Convert.ToDecimal(loRw["unidades"]);
                    if (_lPeso)
                    {
                        _oLinVenDetLotes._lisCodigos[_oLinVenDetLotes._lisCodigos.Count - 1]._Peso = Convert.ToDecimal(loRw["peso"]);
                    }
                    lbNuevoLote = false;
                }
            }
            else
            {
                foreach (DataRow loRw in loRows)
                {
                    _oLinVenDetLotes._lisCodigos.Add(new LinVenDetLotes(_oDocLin, loRw, _oLinVenDetLotes._TratarEntradaStock));
                    lbNuevoLote = false;
                }
            }

            if (lbNuevoLote)
            {
                // Mira si esta la comprobacion de lotes y dependiendo de si esta o no; pedira el lote al usuario o lo creara automaticamente.
                if (_Autocreacion())
                {
                    lbRetorno = _Nueva_Asignacion_Entradas_Automatica();
                }
                else
                {
                    _oLinVenDetLotes._lisCodigos.Add(new LinVenDetLotes(_oDocLin));
                    _oLinVenDetLotes._lisCodigos[_oLinVenDetLotes._lisCodigos.Count - 1]._Nou = true;
                    _oLinVenDetLotes._lisCodigos[_oLinVenDetLotes._lisCodigos.Count - 1]._Posicion = _oLinVenDetLotes._lisCodigos.Count;

                    //Si el lote no esta configurado para que no tenga caducidad al lista que le asignaremos por defecto será de un año.
                    if (!_oLotesConfig._Sin_Caducidad)
                    {
                        // The default expiry is 365 days from the current clock time, not from the
                        // document date.
                        _oLinVenDetLotes._lisCodigos[_oLinVenDetLotes._lisCodigos.Count - 1]._Caducidad = DateTime.Now.AddDays(365);
                    }
                    _oLinVenDetLotes._lisCodigos[_oLinVenDetLotes._lisCodigos.Count - 1]._DocEntrada = _oLinVenDetLotes._TratarEntradaStock;
                }
            }
            // True only when autocreation is active and the automatic path reports completion.
            // Reusing existing lots always returns false.
            return _lAuto & lbRetorno;
        }

        /// <summary>
        /// Creates one new lot with a generated code that takes all the line's units (and weight
        /// when weight is in use), and marks it selected.
        /// </summary>
        protected bool _Nueva_Asignacion_Entradas_Automatica()
        {
            DateTime? ldCaducidad = null;
            _oLinVenDetLotes._lisCodigos.Add(new LinVenDetLotes(_oDocLin));
            _oLinVenDetLotes._lisCodigos[_oLinVenDetLotes._lisCodigos.Count - 1]._Nou = true;
            _oLinVenDetLotes._lisCodigos[_oLinVenDetLotes._lisCodigos.Count - 1]._Posicion = _oLinVenDetLotes._lisCodigos.Count;
            // The generator may return an expiry through ldCaducidad. It is used only when lots
            // carry expiry; otherwise the expiry stays unset.
            _oLinVenDetLotes._lisCodigos[_oLinVenDetLotes._lisCodigos.Count - 1]._Codigo = _Asignar_Lote_Automatico(ref ldCaducidad);
            if (!_oLotesConfig._Sin_Caducidad)
            {
                _oLinVenDetLotes._lisCodigos[_oLinVenDetLotes._lisCodigos.Count - 1]._Caducidad = ldCaducidad;
            }
            _oLinVenDetLotes._lisCodigos[_oLinVenDetLotes._lisCodigos.Count - 1]._DocEntrada = _oLinVenDetLotes._TratarEntradaStock;
            _oLinVenDetLotes._lisCodigos[_oLinVenDetLotes._lisCodigos.Count - 1]._Unidades = _Get_Unidades_Linea();
            if (_lPeso)
            {
                _oLinVenDetLotes._lisCodigos[_oLinVenDetLotes._lisCodigos.Count - 1]._Peso = _Get_Peso_Linea();
            }
            _oLinVenDetLotes._lisCodigos[_oLinVenDetLotes._lisCodigos.Count - 1]._Sel = true;

            // Si la línea no está enlazada al formulario o la ventana de asignar está desactivada, la asignación se da por terminada.
            if (!_oDocLin._LinkForm || !_oLotesConfig._Ver_Asigna)
            {
                return true;
            }
            return false;
        }

    }

}
