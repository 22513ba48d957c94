/*
 * Computes a document's total cost, spreads it over the document's component articles, and writes
 * each resulting unit cost back through the data-access layer. A caller assigns _Documento and
 * calls _Load. That copies the key from the document, fills _Costes and its total, and then
 * _LoadArticulos builds _Componentes with a cost share for each row. The shared totals link the
 * steps: _TotalCostes and _TotalComponentes set each row's share, _TotalReparto sums the shares,
 * and _Diferencia is what remains unassigned. _SaveArticulos then stores each row's coste_unit and
 * calls the document's own _Save.
 */
namespace CallaBex.S50.Fabricacion.Negocio.Clases {
    using CallaBex.S50.Fabricacion.DataAccess;
    using brinoria.db;
    using brinoria.ewbase;
    using brinoria.@global;
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Linq;

    /// <summary>
    /// Clase de gestión del dialogo de costes y componentes de la Hoja Servicio
    /// </summary>

    public class CostesComponentes {
        #region Variables privadas
        #region Propiedades de datos

        /// <summary>
        /// The DefaultValue attribute only describes a default and does not initialise the
        /// property, so these keys start null until they are set through the public wrappers or
        /// copied from _Documento.
        /// </summary>
        [DefaultValue("")]
        protected internal string _cEmpresa { set; get; }
        [DefaultValue("")]
        protected internal string _cNumero { set; get; }
        [DefaultValue("")]
        protected internal string _cArticulo { set; get; }

        protected internal string _lcMensaje_Error { get; set; }
        /// <summary>
        /// Held as dynamic, so _Numero, _Empresa, _Articulo and _Save are resolved at run time on
        /// whatever object is assigned.
        /// </summary>
        private dynamic _oDocumento;
        readonly ICostesComponentesDA _costesComponentesDA = new CostesComponentesDA();







        /// <summary>
        /// _Costes holds the cost lines whose importe column is summed into _TotalCostes;
        /// _Componentes holds one row per join result, with the coste share and coste_unit computed
        /// here.
        /// </summary>
        public System.Data.DataTable _Costes = new System.Data.DataTable();
        public System.Data.DataTable _Componentes = new System.Data.DataTable();
        #endregion


        #endregion

        #region Variables internas
        /// <summary>
        /// RedondearCoste uses this price mask together with _cMonedaEmpresa; these global
        /// variables are read once, when the instance is created.
        /// </summary>
        protected internal ewMascara _oMascaraPrecio = new ewMascara(brinoria.@global.Diccionarios.KeyDiccionarioMascara.wc_precioven);
        protected internal string _cMonedaEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_moneda"));
        protected internal int _nDecimales = Convert.ToInt32(EW_GLOBAL._GetVariable("wn_decimales"));
        /// <summary>
        /// When true, unit cost is divided by weight instead of by units for rows whose peso is not
        /// zero.
        /// </summary>
        protected internal bool _llPeso = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_peso"));
        protected internal string _lcMonedaDefecto = Convert.ToString(EW_GLOBAL._GetVariable("wc_moneda"));
        #endregion
        /// <summary>
        /// Totals shared by the methods below; _Diferencia holds _TotalCostes minus _TotalReparto
        /// as of the last RefreshDiferencia call.
        /// </summary>
        public decimal _TotalImporte = 0;
        public decimal _TotalCostes = 0;
        public decimal _TotalReparto = 0;
        public decimal _Diferencia = 0;
        /// <summary>
        /// Sum of unidades over the loaded components and the divisor for each row's share of
        /// _TotalCostes, so it must be set before any share is calculated.
        /// </summary>
        public decimal _TotalComponentes;

        #region Propiedades Públicas
        public string _Empresa {
            get { return _cEmpresa; }
            set {
                _cEmpresa = value;
            }
        }
        public string _Numero {
            get { return _cNumero; }
            set {
                _cNumero = value;
            }
        }
        public string _Articulo {
            get { return _cArticulo; }
            set {
                _cArticulo = value;
            }
        }
        public string _Mensaje_Error {
            get { return _lcMensaje_Error; }
            set {
                _lcMensaje_Error = value;
            }
        }


        public dynamic _Documento {
            get { return _oDocumento; }
            set { _oDocumento = value; }
        }
        #endregion

        #region Constructores


        #endregion

        #region Métodos Públicos
        public CostesComponentes() {

        }
        /// <summary>
        /// Método de carga de datos de costes
        /// </summary>
        private  void Load(bool tlAddCostesComponentes = false) {
            string lcError = string.Empty;
            DataTable loTemporal = new DataTable();
            var ldtmodificacionpreciocompra = new DataTable();
            
            RefreshPropertiesDocumento();

            if (string.IsNullOrWhiteSpace(_cNumero)) {
                return;
            }


            var alb = ldtmodificacionpreciocompra;
            if (alb != null) {
                this._Costes = alb.Copy();
            }

            if (alb != null && alb.Rows.Count > 0) {
                _TotalCostes = Convert.ToDecimal(_Costes.Compute("Sum(importe)", ""));
            }
        }


        /// <summary>
        /// Runs only with a document assigned. Load must come before _LoadArticulos because each
        /// component's share is computed from _TotalCostes.
        /// </summary>
        private void RefreshDocumento() {
            if (_oDocumento != null) {
                RefreshPropertiesDocumento();
                Load();
                _LoadArticulos();
            }
        }

        private void RefreshPropertiesDocumento() {
            // Only a change of numero triggers the copy, so a document with the same numero but a
            // different empresa or articulo leaves the stored values unchanged.
            if (_oDocumento != null && _cNumero != _oDocumento._Numero) {
                _cEmpresa = _oDocumento._Empresa;
                _cNumero = _oDocumento._Numero;
                _cArticulo = _oDocumento._Articulo;

            }
        }


        /// <summary>
        /// Método de carga de datos
        /// </summary>
        public void _Load() {
            RefreshDocumento();
        }

        /// <summary>
        /// Método de liberación de datos
        /// </summary>
        public void _DescargarDatos() {
            _cEmpresa = string.Empty;
            _cNumero = string.Empty;
            _cArticulo = string.Empty;
            _TotalCostes = 0;
            _TotalReparto = 0;
            _TotalImporte = 0;

            if (_Costes != null && _Costes.Rows.Count > 0) {
                _Costes.Clear();
            }

            if (_Componentes != null && _Componentes.Rows.Count > 0) {
                _Componentes.Clear();
            }

        }


        /// <summary>
        /// Método de guardado de datos
        /// </summary>
        public bool _Save() {
            bool llOk = true;
            string lcTabla = string.Empty;
            string lcWhere = string.Empty;
            string lcError = string.Empty;

            int lnContador = 0;

            lnContador = _Costes.Rows.Count;
            for (int i = 0; i < lnContador; i++) {
                var cRow = _Costes.Rows[i];
                decimal lnImporte_s_Iva = Convert.ToDecimal(cRow["importecs"]);
                decimal lnImporte_IVa = Convert.ToDecimal(cRow["importe"]);
            }

            return llOk;
        }

        void RefreshDiferencia() {
            // Example: costs of 200 with 195 assigned leave 5 still to assign; a negative value
            // means more was assigned than exists.
            _Diferencia = _TotalCostes - _TotalReparto;
        }
        #endregion


        void ActualizarCostesArticulos() {
            // Needs _Documento to be set; with a null reference the dynamic call fails at run
            // time.
            _Documento._Save();
        }

        string GetWhere(DataRow tdrArticulo) {
            string lcWhere;
            // A null row yields 1 = 0, which no row satisfies; otherwise the five key fields are
            // joined with And, and each value is passed through DB.SQLString.
            if (tdrArticulo == null)
                lcWhere = "1 = 0";
            else
                lcWhere =
                 "empresa = " + DB.SQLString(_cEmpresa) +
                 " And numero = " + DB.SQLString(_cNumero) +
                 " And articulo = " + DB.SQLString(Convert.ToString(tdrArticulo[GetFieldArticulo()])) +
                 " And talla = " + DB.SQLString(Convert.ToString(tdrArticulo[GetFieldTalla()])) +
                 " And color = " + DB.SQLString(Convert.ToString(tdrArticulo[GetFieldColor()]));
            return lcWhere;
        }


        /// <summary>
        /// Recomputes coste_unit for one row in place; when tlRepartirCostes is true, the row's
        /// coste is first replaced by its share of _TotalCostes.
        /// </summary>
        public void _CosteUnitario(DataRow tdrArticulo, bool tlRepartirCostes) {
            decimal lnTotalPrecioVenta;
            decimal lnPrecio, lnCoste, lnUnidades, lnPeso, lnImporte;
            lnTotalPrecioVenta = lnCoste = lnUnidades = lnPeso = lnImporte = 0;
            lnCoste = Convert.ToDecimal(tdrArticulo[GetFieldImporte("coste")]);
            lnUnidades = Convert.ToDecimal(tdrArticulo["unidades"]);
            lnPeso = Convert.ToDecimal(tdrArticulo["peso"]);
            lnImporte = Convert.ToDecimal(tdrArticulo[GetFieldImporte()]);
            // With zero units the unit cost becomes 0 and coste is left untouched, which also
            // avoids dividing by zero.
            if (lnUnidades == 0) {
                lnPrecio = 0;
            }
            else {
                if (tlRepartirCostes) {
                    lnCoste = CosteUnitario(tdrArticulo);
                    tdrArticulo[GetFieldImporte("coste")] = lnCoste;
                }


                // Example: coste 30 over 10 units gives 3; with _llPeso on and peso 2, it gives 15
                // per weight unit instead.
                if (this._llPeso && lnPeso != 0) {
                    lnPrecio = lnCoste / lnPeso;
                }
                else {
                    lnPrecio = lnCoste / lnUnidades;
                }
                lnPrecio = RedondearCoste(lnPrecio);

            }
            // Writing only on change leaves the column untouched when the recomputed price equals
            // the stored one.
            if (Convert.ToDecimal(tdrArticulo["coste_unit"]) != lnPrecio) {
                tdrArticulo["coste_unit"] = lnPrecio;
            }
        }
        /// <summary>
        /// Returns its argument unchanged, so the columns used are literally named importe and
        /// coste.
        /// </summary>
        string GetFieldImporte(string tcField = "importe") {
            return tcField;
        }
        decimal RedondearCoste(decimal tnCoste) {
            return Divisa._DivExacto(1, tnCoste, _cMonedaEmpresa, false, _oMascaraPrecio._Mascara_Net);
        }
        decimal CosteUnitario(DataRow tdrArticulo) {
            decimal lnCoste = 0;
            // The share is proportional to units: with _TotalCostes 200, _TotalComponentes 40 and
            // 10 units, the row gets 10/40*200 = 50. If either total is zero, the share is 0.
            if (_TotalCostes != 0) {

                decimal lnUnidades = Convert.ToDecimal(tdrArticulo["unidades"]);
                if (_TotalComponentes != 0) {
                    lnCoste = RedondearCoste(Convert.ToDecimal((lnUnidades / _TotalComponentes) * _TotalCostes));
                }
            }
            return lnCoste;
        }



        public bool _LoadArticulos()
        {
            string lcWhere = string.Empty;
            DataTable ldtComponentes = new DataTable();
            DataTable ldtEstructuraRepGas = new DataTable();
            DataTable ldtCosteComponentes = new DataTable();
            bool lResult = false;

            // If either query fails, the load ends with false and _Componentes is left as it was.
            lResult = _costesComponentesDA.ObtenerEstructuraRepGas(ref ldtEstructuraRepGas);

            if (!lResult)
                return false;

            lResult = _costesComponentesDA.ObtenerComponentesTransformacion(_cEmpresa, _cNumero, ref ldtComponentes);
            if (!lResult)
                return false;

            // _TotalImporte mirrors _TotalCostes as it stood when the articles were loaded.
            _TotalImporte = this._TotalCostes;
            // Field<decimal> throws if any unidades value is null.
            _TotalComponentes = ldtComponentes.AsEnumerable().Sum(c => c.Field<decimal>("unidades"));

            // Adding the columns with a default of 0 fills every existing row with 0, so
            // COSTE_UNIT can be read in the query below.
            using (DataColumn dc = new DataColumn("coste", System.Type.GetType("System.Decimal"))) {
                dc.DefaultValue = 0;
                ldtComponentes.Columns.Add(dc);
            }
            using (DataColumn dc = new DataColumn("coste_unit", System.Type.GetType("System.Decimal"))) {
                dc.DefaultValue = 0;
                ldtComponentes.Columns.Add(dc);
            }

            // This detached empty row is the left-join default. Its empresa is null, which
            // Convert.ToString turns into an empty string, so unmatched components get coste 0.
            var NouArticulo = ldtEstructuraRepGas.NewRow();

            // Left outer join on articulo, talla and color: each component appears once when
            // unmatched and once per matching row otherwise.
            var DtCalc = (from articulos in ldtComponentes.AsEnumerable()
                          join costes in ldtEstructuraRepGas.AsEnumerable() on
                          new { ARTICULO = articulos.Field<string>("ARTICULO"), TALLA = articulos.Field<string>("TALLA"), COLOR = articulos.Field<string>("COLOR") } equals
                              new { ARTICULO = costes.Field<string>("ARTICULO"), TALLA = costes.Field<string>("TALLA"), COLOR = costes.Field<string>("COLOR") } into ncostes
                          from ndf in ncostes.DefaultIfEmpty(NouArticulo)
                          select new {
                              articulo = articulos.Field<string>("ARTICULO"),
                              nombre = articulos.Field<string>("NOMBRE"),
                               talla = articulos.Field<string>("TALLA"),
                               color = articulos.Field<string>("COLOR"),
                               unidades = articulos.Field<decimal>("UNIDADES"),
                              peso = articulos.Field<decimal>("PESO"),
                              importe = articulos.Field<decimal>("IMPORTE"),
                              coste_unit = articulos.Field<decimal>("COSTE_UNIT"),
                              coste = String.IsNullOrWhiteSpace(Convert.ToString(ndf["empresa"])) ? 0 : ndf.Field<decimal>("COSTE")
                          });

            // Clone copies only the schema, including the two added columns, so each result row
            // starts with coste_unit 0.
            ldtCosteComponentes = ldtComponentes.Clone();
            foreach (var item in DtCalc) {
                var drwTabla = ldtCosteComponentes.NewRow();
                drwTabla["articulo"] = item.articulo;
                drwTabla["nombre"] = item.nombre;
                drwTabla["talla"] = item.talla;
                drwTabla["color"] = item.color;
                drwTabla["unidades"] = item.unidades;
                drwTabla["peso"] = item.peso;
                drwTabla["importe"] = item.importe;
                drwTabla["coste"] = item.coste;
                // The unit cost is computed before the row is added; when units are not zero, the
                // joined coste is overwritten by the row's share of _TotalCostes.
                this._CosteUnitario(drwTabla, true);
                ldtCosteComponentes.Rows.Add(drwTabla);
            }
            // _Componentes is replaced as a whole, so earlier edits to its rows are discarded.
            this._Componentes = ldtCosteComponentes.Copy();

            return lResult;

        }

        /// <summary>
        /// Example: shares of 50, 80 and 65 give a _TotalReparto of 195, and the difference is
        /// refreshed in the same call.
        /// </summary>
        public void _RefreshTotalReparto() {
            decimal lnTotal = 0;

            foreach (DataRow drwTotal in this._Componentes.Rows) {
                lnTotal += Convert.ToDecimal(drwTotal[GetFieldImporte("coste")]);
            }
            _TotalReparto = lnTotal;
            RefreshDiferencia();
        }


        public bool _SaveArticulos(bool tlPregunta = true) {
            bool llOk = true;
            string lcTabla = string.Empty, lcWhere = string.Empty;
            string vcArticulo, vcTalla, vcColor;
            decimal vnCoste;
            vnCoste = 0;

            foreach (DataRow drwArticulo in this._Componentes.Rows) {
                vcArticulo = Convert.ToString(drwArticulo[GetFieldArticulo()]).Trim();
                vcTalla = Convert.ToString(drwArticulo[GetFieldTalla()]).Trim();
                vcColor = Convert.ToString(drwArticulo[GetFieldColor()]).Trim();
                vnCoste = Convert.ToDecimal(drwArticulo[GetFieldCosteUnit()]);

                // Because of the short-circuit, once one update fails the remaining rows are not
                // sent and the method returns false.
                llOk = llOk && this._costesComponentesDA.ActualizarPrecioCosteComponente(
                    _cEmpresa, _cNumero, vcArticulo, vcTalla, vcColor, vnCoste);
            }

            // Runs whatever the update results were, so the document is saved even after a failed
            // row.
            ActualizarCostesArticulos();

            return llOk;
        }


        private string GetFieldArticulo() {
            return "articulo";
        }
        string GetFieldTalla() {
            return "talla";
        }
        string GetFieldColor() {
            return "color";
        }
        string GetFieldCosteUnit() {
            return "coste_unit";
        }


        /// <summary>
        /// Recomputes every row's coste and coste_unit with the current totals, after _TotalCostes
        /// or _TotalComponentes change; it returns true whenever the loop completes.
        /// </summary>
        public bool _RepartiCostesDesglose() {
            foreach (DataRow drtPrecio in this._Componentes.Rows) {
                this._CosteUnitario(drtPrecio, true);
            }
            return true;

        }




        /// <summary>
        /// Unlike the row overload, the text starts with Where; alias c gives Where c.empresa = ...
        /// And c.numero = ...
        /// </summary>
        string GetWhere(string tcAlias = "") {
            string lcAlias = "", lcWhere;
            if (!string.IsNullOrWhiteSpace(tcAlias))
                lcAlias = tcAlias + ".";

            lcWhere = " Where " + lcAlias + "empresa = " + DB.SQLString(_cEmpresa) +
                 " And " + lcAlias + "numero = " + DB.SQLString(_cNumero);

            return lcWhere;
        }


        /// <summary>
        /// Filters on numero alone, without a Where keyword, reading it through the _Numero
        /// property, which returns the same stored value.
        /// </summary>
        string GetWhereFacturaNumero(string tcAlias = "") {
            string lcAlias = "", lcWhere;
            if (!string.IsNullOrWhiteSpace(tcAlias))
                lcAlias = tcAlias + ".";

            lcWhere = lcAlias + "numero = " + DB.SQLString(_Numero);

            return lcWhere;
        }




        /// <summary>
        /// Builds the same text as GetWhereFacturaNumero for the same alias.
        /// </summary>
        string GetWhereAlbaranesFactura(string tcAlias = "") {
            string lcAlias = string.Empty;
            string lcWhere = string.Empty;
            if (!string.IsNullOrWhiteSpace(tcAlias))
                lcAlias = tcAlias + ".";

            lcWhere = lcAlias + "numero = " + DB.SQLString(_Numero) ;
            return lcWhere;
        }



        public void _RefreshTotalGastos() {
            // An empty table gives 0; if every importe is null, Compute returns DBNull and the
            // conversion throws.
            _TotalCostes = (_Costes.Rows.Count > 0) ? Convert.ToDecimal(_Costes.Compute("SUM(importe)", "")) : 0;
            RefreshDiferencia();

        }


    }
}
