using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Linq;
using System.Data;
using System.Data.Sql;
using System.Data.SqlTypes;
using brinoria.db;
using brinoria.@global;
using brinoria.listados.Clases;

namespace gardenix.trazabilidad.Negocio.Listados
{
    /// <summary>
    /// Listado de los documentos sin movimientos 
    /// </summary>
    public partial class LotesDocsSinMov : brinoria.listados.Clases.Listados
    {
        #region Declaraciones
 
        /// <summary>
        /// Read once when the list object is built. It chooses the account column in the sales
        /// deposit query and the document-type mapping in _DocsSinMov_Void.
        /// </summary>
        bool _lTorbetro = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro")); // Empresa Torbetro

        // Variables de Trabajo
        string _cDef = String.Empty; // Cadena default para gestion de tienda
        /// <summary>
        /// Appended as is after the other WHERE conditions, so any non-empty value must begin with
        /// its own " AND".
        /// </summary>
        string _cFiltro = String.Empty; // Cadena de filtro por terminales de tienda en albaran

        /// <summary>
        /// Only decides whether type 11 in _DocsSinMov_Void builds the sales deposit query or the
        /// ticket query.
        /// </summary>
        bool _lDepositos = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_depositos")); // Empresa con depositos
        bool _lTieneTpv = EW_GLOBAL._ModuloActivo("TPV"); // Tiene el módulo TPV activado
      
        #endregion

        #region Metodos

        /// <summary>
        /// Adds sales deposit lines of lot-tracked items to _dtDades when they have no lot rows, or
        /// when their lot rows do not add up to the line units. With tlEmpty it adds only the
        /// column layout.
        /// </summary>
        private void _DocsSinMov_Ltdepve(bool tlEmpty = false)
        {

            String _cSql = String.Empty;
            DataTable _dtTemp = new DataTable();
            // Torbetro companies show the client's ERP code as the account, and other companies show
            // the client code.
            String lcCuenta = _lTorbetro ? "cli.clienteerp" : "cli.codigo";

            // The lot tables are filtered by this period value, so only lot rows of the current
            // year's period match.
            String lcPeriod_Ant = Convert.ToString(EW_GLOBAL._GetVariable("wc_any"));


            // The inner join with ARTLOT keeps only items with lot control switched on (la.lote =
            // 1) on or before the document date. The LEFT JOIN keeps lines with no lot row, and
            // for them coalesce gives unilot 0 and artlot ''. A line with several lot rows appears
            // once per lot row, and d.unidades is repeated on each of them.
            _cSql = " SELECT d.empresa, d.numero, d.letra, d.linia,  d.articulo, a.nombre as nombre_articulo, c.almacen, c.fecha, " + lcCuenta +
                    " as cuenta,  d.talla, d.color, d.unidades, coalesce(lt.unidades,0) as unilot,  coalesce(lt.articulo,'') as artlot, " +
                    "'DV' as tipo, space(15) as documento , 'DEPÓSITOS DE VENTA' as tipo_documento  " +
                    "FROM (" + DB.SQLDatabase("GESTION", "C_ALBDEP") + " c  INNER JOIN " + DB.SQLDatabase("GESTION", "D_ALBDEP") + " d  " +
                    "ON c.empresa = d.empresa AND c.numero = d.numero AND c.letra = d.letra  INNER JOIN " + DB.SQLDatabase("GESTION", "ARTICULO") + " a  " +
                    "ON d.articulo = a.codigo AND a.stock = 0  INNER JOIN " + DB.SQLDatabase("LOTES", "ARTLOT") + " la  ON d.articulo = la.articulo " +
                    "AND la.lote = 1 AND la.fecha <= c.fecha  INNER JOIN " + DB.SQLDatabase("GESTION", "CLIENTES") + " cli  ON c.cliente = cli.codigo ) " +
                    " LEFT JOIN " + DB.SQLDatabase("LOTES", "LTDEPVE") + " lt  ON lt.periodo = " + lcPeriod_Ant + " AND lt.empresa = d.empresa AND " +
                    "lt.numero = d.numero AND lt.letra = d.letra AND lt.linia = d.linia AND lt.traspas = 0 " +
                    "WHERE " + EW_GLOBAL._Consolida("c.Empresa");

            // Empty mode returns no rows but still returns the full set of columns, which is what
            // _DocsSinMov_Void relies on.
            if (tlEmpty == true)
            {
                _cSql += " AND 1 = 2";
            }
            else
            {
                // Only documents not yet transferred and lines that still have units pending to be
                // served are checked.
                _cSql += " AND c.traspasado = 0 AND (d.unidades - d.servidas) > 0 ";

                _cSql += _cFiltro;  // Filtro general de los terminales de tienda
                // Adds the user's warehouse filter to the document header's almacen column.
                _cSql += _Filtro_String( _Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.Almacen, "c", "almacen");
            }

            DB.SQLExec(_cSql, ref _dtTemp);

            ////////////////////////
            if (_dtTemp.Rows.Count == 0) // Si el Datatable esta vacio, crea uno nuevo
            {
                // The first query to run sets the shape of _dtDades. Later queries are merged into
                // it, so every query must return the same columns in the same order.
                if (_dtDades == null)
                {
                    _dtDades = _dtTemp;
                }
                else
                {
                    DBfunctions.SQLUnionDatatable(ref _dtDades, _dtTemp);
                }
                // Returning here also avoids CopyToDataTable, which throws on an empty sequence.
                return;// si el datatable esta vacio, que ejecute el codigo normal
            }
            #region >> Uso del LinQ para insertar registros en el cursor original << ---
            //en un datatable los registros existentes son sin movimiento de lote
            // aplicamos filtro de unidades != 0 porque nos viene de producción y siempre tiene uni=0

            var cursinmov = _dtTemp.AsEnumerable().Where(cursinmov => cursinmov.Field<String>("artlot").Trim() == String.Empty
                                                            && cursinmov.Field<Decimal>("unidades") != 0);

            //En este punto se insertarian en el nuevo DataTable _dtDatos los que son sin movimiento de lotes
            System.Data.DataTable _dtSinMov = new System.Data.DataTable();
            // CopyToDataTable throws InvalidOperationException when the source has no rows, so it
            // is called only when rows exist. Otherwise the table stays empty with no columns.
            if (cursinmov.Count() > 0)
            {
                _dtSinMov = cursinmov.CopyToDataTable();
            }

            ////////////////////////////
            // Tenemos que ir agrupando por Consolidado y Documento todas las filas para ver si coincide con su articulo y sus lotes
            // Si coincide hay que eliminar esas filas ya que no seria necesario mostrarlas, tenemos que ver cuales no coinciden para
            // mostrar lo que falta en medio de consolida. (Tienen que ser todos del mismo articulo)

            System.Data.EnumerableRowCollection<DataRow> curmovsol = _dtTemp.AsEnumerable().Where(curmovsol => curmovsol.Field<String>("artlot").Trim() != String.Empty &&
                                                                                        curmovsol.Field<String>("artlot").Trim() != curmovsol.Field<String>("articulo").Trim());

            // Rows whose lot record belongs to a different item than the document line. They are
            // passed on separately from the grouped mismatches.
            System.Data.DataTable _dtMovSol = new System.Data.DataTable();
            if (curmovsol.Count() > 0)
            {
                _dtMovSol = curmovsol.CopyToDataTable();
            }
            //////////////////////
            DataTable _dtAgrupado = _dtTemp

                .AsEnumerable()
                .GroupBy(item => new
                {
                    empresa = item.Field<String>("empresa"),
                    numero = item.Field<String>("numero"),
                    letra = item.Field<String>("letra"),
                    linia = item.Field<int>("linia")
                })
                .Where(g => g.Max(x => x.Field<Decimal>("unidades")) != g.Sum(x => x.Field<Decimal>("unilot")) &&
                            g.Sum(x => x.Field<Decimal>("unilot")) != 0)// Esta condición se usa para contemplar el caso 
                //de que haya un mal registro de lote.
                .Select(g => new
                {
                    g.Key.empresa,
                    g.Key.numero,
                    g.Key.letra,
                    g.Key.linia,
                    articulo = g.Max(x => x.Field<String>("articulo")),
                    nombre_articulo = g.Max(x => x.Field<String>("nombre_articulo")),
                    almacen = g.Max(x => x.Field<String>("almacen")),
                    fecha = g.Max(x => x.Field<DateTime>("fecha")),
                    cuenta = g.Max(x => x.Field<String>("cuenta")),
                    talla = g.Max(x => x.Field<String>("talla")),
                    color = g.Max(x => x.Field<String>("color")),
                    unidades = g.Max(x => x.Field<Decimal>("unidades")),
                    unilot = g.Sum(z => z.Field<Decimal>("unilot")),
                    artlot = g.Max(x => x.Field<String>("artlot")),
                    tipo = g.Max(x => x.Field<String>("tipo")),
                    documento = g.Max(x => x.Field<String>("documento")),
                    tipo_documento = g.Max(x => x.Field<string>("tipo_documento"))
                }).__CopyToDataTable();

            // The three partial tables are merged into the report data here.
            _DocsSinMov_Acumular(_dtSinMov, _dtMovSol, _dtAgrupado);
            #endregion

        }
        /// <summary>
        /// Same checks as the sales deposit version, for purchase deposits. Here unidades is only
        /// the pending quantity (units minus served), so lot rows are compared against what is
        /// still pending.
        /// </summary>
        private void _DocsSinMov_Ltdepco(bool tlEmpty = false)
        {
           String _cSql = String.Empty;
            DataTable _dtTemp = new DataTable();
            // Purchase deposits are shown with the supplier as the account.
            String lcCuenta = " c.proveedor ";

            String lcPeriod_Ant = Convert.ToString(EW_GLOBAL._GetVariable("wc_any"));


            // Purchase deposits have no letter, so two spaces are returned in its place. This
            // keeps the column set and the grouping key equal to the sales deposit query. The lot
            // join likewise matches without letra.
            _cSql = " SELECT d.empresa, d.numero, SPACE(2) as letra, d.linia,  d.articulo, a.nombre as nombre_articulo, c.almacen, c.fecha, " + lcCuenta + " as cuenta,  d.talla, d.color, (d.unidades-d.servidas) as unidades, coalesce(lt.unidades,0) as unilot,  coalesce(lt.articulo,'') as artlot, 'DC' as tipo, space(15) as documento, 'DEPÓSITOS DE COMPRA' as tipo_documento " +
                    " FROM (" + DB.SQLDatabase("GESTION", "C_DEPCOM") + " c  INNER JOIN " + DB.SQLDatabase("GESTION", "D_DEPCOM") + " d  ON c.empresa = d.empresa AND c.numero = d.numero  INNER JOIN " +
                    DB.SQLDatabase("GESTION", "ARTICULO") + " a  ON d.articulo = a.codigo AND a.stock = 0  INNER JOIN " + DB.SQLDatabase("LOTES", "ARTLOT") + " la  ON d.articulo = la.articulo " +
                    " AND la.lote = 1 AND la.fecha <= c.fecha ) " +
                    " LEFT JOIN " + DB.SQLDatabase("LOTES", "LTDEPCO") + " lt" +
                    " ON lt.periodo = " + lcPeriod_Ant + " AND lt.empresa = d.empresa AND lt.numero = d.numero AND" +
                    " lt.linia = d.linia AND lt.traspas = 0 " +
                    " WHERE "  + EW_GLOBAL._Consolida("c.Empresa");

           
            // Empty mode returns the columns only. See the sales deposit version.
            if (tlEmpty == true)
            {
                _cSql += " AND 1 = 2";
            }
            else
            {
                _cSql += " AND c.traspasado = 0 AND (d.unidades - d.servidas) > 0 ";

                _cSql += _cFiltro;  // Filtro general de los terminales de tienda
                _cSql += _Filtro_String( _Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.Almacen, "c", "almacen");
            }
            
            DB.SQLExec(_cSql, ref _dtTemp);


            ////////////////////////
            if (_dtTemp.Rows.Count == 0) // Si el Datatable esta vacio, crea uno nuevo
            {
                // The empty result is merged like any other, so the column layout stays aligned
                // across document types.
                if (_dtDades == null)
                {
                    _dtDades = _dtTemp;
                }
                else
                {
                    DBfunctions.SQLUnionDatatable(ref _dtDades, _dtTemp);
                }
                return;// si el datatable esta vacio, que ejecute el codigo normal
            }
            #region >> Uso del LinQ para insertar registros en el cursor original << ---
            //en un datatable los registros existentes son sin movimiento de lote
            // aplicamos filtro de unidades != 0 porque nos viene de producción y siempre tiene uni=0

            var cursinmov = _dtTemp.AsEnumerable().Where(cursinmov => cursinmov.Field<String>("artlot").Trim() == String.Empty
                                                            && cursinmov.Field<Decimal>("unidades") != 0);

            //En este punto se insertarian en el nuevo DataTable _dtDatos los que son sin movimiento de lotes
            System.Data.DataTable _dtSinMov = new System.Data.DataTable();
            // Guard for CopyToDataTable on an empty sequence.
            if (cursinmov.Count() > 0)
            {
                _dtSinMov = cursinmov.CopyToDataTable();
            }

            ////////////////////////////
            // Tenemos que ir agrupando por Consolidado y Documento todas las filas para ver si coincide con su articulo y sus lotes
            // Si coincide hay que eliminar esas filas ya que no seria necesario mostrarlas, tenemos que ver cuales no coinciden para
            // mostrar lo que falta en medio de consolida. (Tienen que ser todos del mismo articulo)

            System.Data.EnumerableRowCollection<DataRow> curmovsol = _dtTemp.AsEnumerable().Where(curmovsol => curmovsol.Field<String>("artlot").Trim() != String.Empty &&
                                                                                        curmovsol.Field<String>("artlot").Trim() != curmovsol.Field<String>("articulo").Trim());
            System.Data.DataTable _dtMovSol = new System.Data.DataTable();
            if (curmovsol.Count() > 0)
            {
                _dtMovSol = curmovsol.CopyToDataTable();
            }
            //////////////////////
            DataTable _dtAgrupado = _dtTemp

                .AsEnumerable()
                .GroupBy(item => new
                {
                    empresa = item.Field<String>("empresa"),
                    numero = item.Field<String>("numero"),
                    letra = item.Field<String>("letra"),
                    linia = item.Field<int>("linia")
                })
                .Where(g => g.Max(x => x.Field<Decimal>("unidades")) != g.Sum(x => x.Field<Decimal>("unilot")) &&
                            g.Sum(x => x.Field<Decimal>("unilot")) != 0)// Esta condición se usa para contemplar el caso 
                //de que haya un mal registro de lote.
                .Select(g => new
                {
                    g.Key.empresa,
                    g.Key.numero,
                    g.Key.letra,
                    g.Key.linia,
                    articulo = g.Max(x => x.Field<String>("articulo")),
                    nombre_articulo = g.Max(x => x.Field<String>("nombre_articulo")),
                    almacen = g.Max(x => x.Field<String>("almacen")),
                    fecha = g.Max(x => x.Field<DateTime>("fecha")),
                    cuenta = g.Max(x => x.Field<String>("cuenta")),
                    talla = g.Max(x => x.Field<String>("talla")),
                    color = g.Max(x => x.Field<String>("color")),
                    unidades = g.Max(x => x.Field<Decimal>("unidades")),
                    unilot = g.Sum(z => z.Field<Decimal>("unilot")),
                    artlot = g.Max(x => x.Field<String>("artlot")),
                    tipo = g.Max(x => x.Field<String>("tipo")),
                    documento = g.Max(x => x.Field<String>("documento")),
                    tipo_documento = g.Max(x => x.Field<string>("tipo_documento"))
                }).__CopyToDataTable();

            _DocsSinMov_Acumular(_dtSinMov, _dtMovSol, _dtAgrupado);

            #endregion
        }

        /// <summary>
        /// Runs the query for one document type in empty mode, so _dtDades receives the columns
        /// even when that type is not listed. The numbering differs between Torbetro and other
        /// companies. For example, 2 is purchase delivery for other companies and regularization
        /// for Torbetro. Values outside the cases do nothing.
        /// </summary>
        private void _DocsSinMov_Void(int tcTipoDocumento)
        {
            //Seleccion del Documento a Generar

            if (_lTorbetro == true)
            {
                switch (tcTipoDocumento)
                {
                    // Tickets and sales delivery notes share the same query.
                    case 0: // Ticket de Venta
                    case 1: // albaran de Venta
                        _DocsSinMov_Ltalbve(true);
                        break;
                    case 2: // albaran de Compra
                        _DocsSinMov_Ltalbre(true);
                        break;
                    case 3: // albaran de Salida
                        _DocsSinMov_Ltalbtr(true);
                        break;
                    case 4: // albaran de Regularizacion
                        _DocsSinMov_Ltregul(true);
                        break;
                    case 5: // Stock inicial
                        _DocsSinMov_Ltstini(true);
                        break;
                }
            }
            else
            {
                switch (tcTipoDocumento)
                {
                    case 0: // Ticket de Venta
                    case 1: // albaran de Venta
                        _DocsSinMov_Ltalbve(true);
                        break;
                    case 2: // albaran de Compra
                        _DocsSinMov_Ltalbco(true);
                        break;
                    case 3: // albaran de Regularizacion
                        _DocsSinMov_Ltalbre(true);
                        break;
                    case 4: // albaran de Salida
                        _DocsSinMov_Ltalbtr(true);
                        break;
                    case 5: // desmontaje
                        _DocsSinMov_Ltregul(true);
                        break;
                    case 6: // factura de Compra
                        _DocsSinMov_Ltctran(true);
                        break;
                    case 7: // Abono de Compra
                        _DocsSinMov_Ltdtran(true);
                        break;
                    case 8: // factura de Compra de Produccion
                        _DocsSinMov_Ltcprod(true);
                        break;
                    case 9: // Abono de Compra de Produccion
                        _DocsSinMov_Ltdprod(true);
                        break;
                    case 10: // Stock inicial
                        _DocsSinMov_Ltstini(true);
                        break;
                    // Without deposits enabled, this slot is used for tickets.
                    case 11: // Depositos de venta y Ticket de Venta
                        if (_lDepositos == true)
                        {
                            _DocsSinMov_Ltdepve(true);
                        }
                        else
                        {
                            _DocsSinMov_Ltticket(true);
                        }
                        break;
                    case 12: // Depositos de compra
                        _DocsSinMov_Ltdepco(true);
                        break;
                    case 13: // Ticket de Venta
                        _DocsSinMov_Ltticket(true);
                        break;

                }
            }
        }

        #endregion

        #region _Métodos y propiedades

        /// <summary>
        /// Each key must match a case in _Navigate, or its button does nothing.
        /// </summary>
        public override Dictionary<string, string> _NavigateButtons { get => new Dictionary<string, string>() { { "Albaran", "Ver documento" }, { "Articulo", "Ver artículo" } }; set => base._NavigateButtons = value; }
        public override void _Navigate(string tcKeyNavigate, DataRow trRow)
        {
            // No row is selected, so there is nothing to open.
            if (trRow == null)
                return;

            switch (tcKeyNavigate)
            {
                case "Albaran":
                    navigateDocumento(trRow);
                    break;
                case "Articulo":
                    navigateArticulo(trRow);
                    break;
            }
        }

        /// <summary>
        /// Opens the item record. Rows with a blank item code are ignored.
        /// </summary>
        private void navigateArticulo(DataRow trRow)
        {
            string lcArticulo = Convert.ToString(trRow["articulo"]);

            if (!String.IsNullOrWhiteSpace(lcArticulo)) 
                _Navegar(brinoria.listados.Clases.Listados.Pantalla.Articulo, new List<string>() { lcArticulo }, null);

        }

        /// <summary>
        /// Opens the source document, chosen by the tipo code that each query puts in the row.
        /// Codes not in the switch do nothing.
        /// </summary>
        private void navigateDocumento(DataRow trRow)
        {
            DataTable _dtTemp = new DataTable();
            String lcSql = String.Empty;

            // The company comes from the session and not from the row, so in consolidated listings
            // rows of another company open with the current company.
            string lcEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
            string lcNumero = Convert.ToString(trRow["numero"]);
            string lcLetra = Convert.ToString(trRow["letra"]);
            string lcTipo = Convert.ToString(trRow["tipo"]);
            string lcAlmacen = Convert.ToString(trRow["almacen"]);
            string lcFecha = Convert.ToString(trRow["fecha"]); 
            string lcTipoDoc = Convert.ToString(trRow["tipo_documento"]);
            string lcCuenta = Convert.ToString(trRow["cuenta"]);
            string lcArticulo = Convert.ToString(trRow["articulo"]);
            string lcTalla = Convert.ToString(trRow["talla"]);
            string lcColor = Convert.ToString(trRow["color"]);
            string lcDocumento = Convert.ToString(trRow["documento"]);


            // A row without an item is not treated as a document line, and nothing is opened for
            // it.
            if (!String.IsNullOrWhiteSpace(lcEmpresa) && !String.IsNullOrWhiteSpace(lcArticulo) )
            {

                // Trimmed because the codes may come back padded from the database.
                switch (lcTipo.Trim())
                {
                    case "AC":
                        // Purchase delivery notes are identified by company, number and supplier,
                        // and the supplier is held in cuenta.
                        _Navegar(brinoria.listados.Clases.Listados.Pantalla.AlbaCom, new List<string> { lcEmpresa, lcNumero, lcCuenta }, null);
                        break;
                    case "AV":
                        _Navegar(brinoria.listados.Clases.Listados.Pantalla.AlbaVen, new List<string> { lcEmpresa, lcNumero, lcLetra }, null);
                        break;
                    case "AT":
                        _Navegar(brinoria.listados.Clases.Listados.Pantalla.AlbaTras, new List<string> { lcNumero }, null);
                        break;
                    case "AR":
                        _Navegar(brinoria.listados.Clases.Listados.Pantalla.AlbaRegu, new List<string> { lcNumero }, null);
                        break;
                    // Identified by number, warehouse and date. The date is passed as the text
                    // form of the row's value.
                    case "R":
                        _Navegar(brinoria.listados.Clases.Listados.Pantalla.Regulari, new List<string> { lcNumero, lcAlmacen, lcFecha }, null);
                        break;
                    case "SI":
                        _Navegar(brinoria.listados.Clases.Listados.Pantalla.StockInicial, new List<string> { lcAlmacen, lcFecha }, null);
                        break;
                    case "FP":
                        _Navegar(brinoria.listados.Clases.Listados.Pantalla.Produccion, new List<string> { lcNumero }, null);
                        break;
                    case "AP":
                        _Navegar(brinoria.listados.Clases.Listados.Pantalla.Produccion, new List<string> { lcNumero }, null);
                        break;
                    case "FT":
                        _Navegar(brinoria.listados.Clases.Listados.Pantalla.Transformacion, new List<string> { lcNumero }, null);
                        break;
                    // Tickets open in the sales delivery note screen, using the same key as AV.
                    case "TI":
                        _Navegar(brinoria.listados.Clases.Listados.Pantalla.AlbaVen, new List<string> { lcEmpresa, lcNumero , lcLetra}, null);
                        break;
                    // Purchase deposits carry no letter, so only company and number are passed.
                    case "DC":
                        _Navegar(brinoria.listados.Clases.Listados.Pantalla.DepoCom, new List<string> { lcEmpresa, lcNumero }, null);
                        break;
                    case "DV":
                        _Navegar(brinoria.listados.Clases.Listados.Pantalla.Depositos, new List<string> { lcEmpresa, lcNumero, lcLetra }, null);
                        break;
                    case "EP":
                    case "SP":
                        _Navegar(brinoria.listados.Clases.Listados.Pantalla.Produccion, new List<string> { lcNumero }, null);
                        break;
                    case "ET":
                    case "ST":
                        _Navegar(brinoria.listados.Clases.Listados.Pantalla.Transformacion, new List<string> { lcNumero }, null);
                        break;
                }
            }
        }
        #endregion
    }
}
