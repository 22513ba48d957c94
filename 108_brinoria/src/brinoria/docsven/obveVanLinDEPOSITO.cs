/*
 * Extends a sales document line with checks that block changes to article, weight, units and boxes
 * once the line has served units, assigned serials or a match from _ExisteLineaOrigen, and adds
 * per-line transfer quantities kept in change-tracking fields. The unit, box and weight setters
 * each pass through Devolucion_Unidades_Cajas before writing to the base, and units also go
 * through stock and min/max validation. _ObtenerDocumentosDevolucion builds a SQL query over other
 * untransferred deposit documents of the same company, warehouse, customer and article. _Delete
 * refuses lines matched by _Buscar_Documento_Linea and, on success, calls
 * _Marca_Documento_Traspasado on the parent.
 */
using System;
using System.Data;
using brinoria.@global;
using brinoria.db;
using brinoria.articulo;
using brinoria.docsven;
using brinoria.ewbase;
using System.Windows.Forms;

namespace brinoria.docsven
{
    public partial class obveVanLinDEPOSITO : Docsven.obveVanLin, brinoria.interficies.ILineaTraspasable
    {
        #region Variables

        /// <summary>
        /// Each transfer quantity lives in an ewCampo so its setter can keep the previous value in
        /// _OldVal; the getters below turn a null _NewVal into 0 before converting.
        /// </summary>
        protected internal ewCampo _nTraspaso = new ewCampo();
        protected internal ewCampo _nTraspasar_Cajas = new ewCampo();
        protected internal ewCampo _nTraspasar_Unidades = new ewCampo();
        protected internal ewCampo _nTraspasar_Peso = new ewCampo();

        protected internal bool _lTraspasarLinea;
        protected string _cAsi = String.Empty;
        protected internal int _nTipo;

        /// <summary>
        /// Read from the global variable wl_color once, when the line object is created.
        /// </summary>
        protected internal bool _llColor = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_color"));
        private DepositoEnDevolucion _currentDepositoEnDevolucion;

        #endregion

        #region Constructores

        public obveVanLinDEPOSITO()
        {
        }

        public obveVanLinDEPOSITO(object toParent)
        {
            _oDocVentaRef = toParent;
        }

        public obveVanLinDEPOSITO(object toDocVenta, Articulo toArticulo, decimal tnUnidades = 1, decimal tnPrecio = 0, int tnInsertLinea = -1, int tnTipoDoc = 0)
        {
            this.Inicializar_Constructor_obveVan_Lin(toDocVenta, toArticulo, tnUnidades, tnPrecio, tnInsertLinea, tnTipoDoc);
        }

        #endregion

        #region Propiedades

        public override string _Articulo { get { return base._Articulo; }
            set 
            {
                // The article may change only while _Servidas is 0; assigning the same code always
                // passes, so re-setting an unchanged value raises no error.
                if (base._Articulo != value && this._Servidas != 0)
                {
                    _oDocVentaRef._MessageBox("Hay unidades traspasadas. No se puede modificar el artículo.", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.OK);
                    return;
                }
                base._Articulo = value;
            }
        }

        public override decimal _Peso { get { return base._Peso;}
            set
            {
                // A false result leaves the stored weight unchanged; no message is shown here.
                if (!Devolucion_Unidades_Cajas(value))
                    return;
                base._Peso = value;
            }
        }

        public override decimal _Unidades
        {
            get
            {
                return base._Unidades;
            }
            set
            {
                // Captured before any base write so it can be put back into _nUnidades when
                // validation fails.
                decimal oldUnidades = base._Unidades;
                int unidadesConSerie = this._UnidadesConSerie;

                if (unidadesConSerie != 0)
                {
                    dynamic adr = this._oDocVentaRef;
                    var clonandoLinea = adr._ClonandoLinea;
                    // Skipped while the parent is cloning a line. Otherwise, with serials
                    // assigned, zero and any sign change are rejected. Example: 3 serials and
                    // value -2 is rejected; 0.4 on a serial article truncates to 0 and is
                    // rejected.
                    if (!clonandoLinea && ((this._UsaSeries ? Math.Truncate(value) : value) == 0 || unidadesConSerie > 0 && value < 0 || unidadesConSerie < 0 && value > 0))
                    {
                        string message = "No se puede cambiar el signo ni poner las unidades a 0 en artículos con ";
                        if (_oArti != null && _oArti._EsMontaje)
                            message += "montajes asignados. Borre la línea o quite los montajes asignados.";
                        else
                            message += "series asignadas. Borre la línea o quite las series asignadas.";
                        _oDocVentaRef._MessageBox(message, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, DialogResult.None);
                        return;
                    }
                }

                // Serial articles only take whole units, so 2.7 becomes 2 before the remaining
                // checks.
                if (this._UsaSeries)
                    value = Math.Truncate(value);

                // A true result aborts the change; the previous tracked value from
                // _nUnidades._OldVal is passed along for comparison.
                if (_ExisteLineaOrigen(value, true, Convert.ToDecimal(this._nUnidades._OldVal)))
                    return;

                if (!Devolucion_Unidades_Cajas(value))
                    return;

                // With tlActualizar true, _ValidacionUnidades writes the base units itself; on
                // failure the tracked new value is reset to the units read at entry.
                if (!_ValidacionUnidades(base._Unidades, value, true))
                {
                    this._nUnidades._NewVal = oldUnidades;
                }
            }
        }
        /// <summary>
        /// Returns false only when _Validar_Stock rejects; otherwise it may write the base units
        /// and, on a change, passes the difference from _nUnidades._OldVal to
        /// _ValidaCantidadMinMax.
        /// </summary>
        protected override bool _ValidacionUnidades(decimal tnUnidadesOld, decimal tnUnidades, bool tlActualizar)
        {
            if (this._Validar_Stock(tnUnidadesOld, tnUnidades,""))
            {
                bool changed = tnUnidadesOld != tnUnidades;
                if (tlActualizar)
                {
                    base._Unidades = tnUnidades;
                    // After the write, changed reflects whether the base really holds the new
                    // value, since the base setter may refuse or alter it.
                    changed = (base._Unidades == tnUnidades);
                }

                if (changed)
                {
                    // Example: tracked old value 5 and new value 8 passes 3.
                    this._ValidaCantidadMinMax((tnUnidades - Convert.ToDecimal(this._nUnidades._OldVal)));
                }
                return true;
            }
            return false;
        }

        public override decimal _Cajas
        {
            get
            {
                return base._Cajas;
            }
            set
            {
                decimal ncajaOld = base._Cajas;
                // Checks run only on a real change, and box counts are turned into units via
                // _Unicaja: 4 boxes at 6 per box are checked as 24 units. An unchanged value goes
                // straight to the base.
                if (ncajaOld != value)
                {
                    // _oArticulo must be set here, otherwise the _Unicaja access throws a
                    // NullReferenceException.
                    if (_ExisteLineaOrigen(value * this._oArticulo._Unicaja, true, this._Unidades))
                        return;

                    if (!Devolucion_Unidades_Cajas(value * this._oArticulo._Unicaja, value))
                        return;
                }
                base._Cajas = value;
            }
        }
        #endregion

        #region Propiedades traspaso

        public decimal _Traspaso
        {
            get
            {
                // A null value is stored back as 0, so reading also initialises the field.
                if (this._nTraspaso._NewVal == null)
                    this._nTraspaso._NewVal = 0.0M;
                return Convert.ToDecimal(this._nTraspaso._NewVal);
            }
            set
            {
                if (this._nTraspaso._NewVal == null)
                    this._nTraspaso._NewVal = 0.0M;

                // Shifting the current value into _OldVal lets _Changed compare the two, and the
                // result is passed to the parent's _Control_Modificado.
                this._nTraspaso._OldVal = this._nTraspaso._NewVal;
                this._nTraspaso._NewVal = value;
                _oDocVentaRef._Control_Modificado(this._nTraspaso._Changed());
            }
        }

        public bool _TraspasarLinea
        {
            get
            {
                return this._lTraspasarLinea;
            }
            set
            {
                this._lTraspasarLinea = value;
            }
        }

        /// <summary>
        /// Unlike _Traspaso, this and the other transfer setters below do not notify the parent
        /// document.
        /// </summary>
        public decimal _Traspasar_Cajas
        {
            get
            {
                if (this._nTraspasar_Cajas._NewVal == null)
                    this._nTraspasar_Cajas._NewVal = 0.0M;
                return Convert.ToDecimal(this._nTraspasar_Cajas._NewVal);
            }
            set
            {
                if (this._nTraspasar_Cajas._NewVal == null)
                    this._nTraspasar_Cajas._NewVal = 0.0M;

                this._nTraspasar_Cajas._OldVal = this._nTraspasar_Cajas._NewVal;
                this._nTraspasar_Cajas._NewVal = value;
            }
        }

        public decimal _Traspasar_Unidades
        {
            get
            {
                if (this._nTraspasar_Unidades._NewVal == null)
                    this._nTraspasar_Unidades._NewVal = 0.0M;
                return Convert.ToDecimal(this._nTraspasar_Unidades._NewVal);
            }
            set
            {
                if (this._nTraspasar_Unidades._NewVal == null)
                    this._nTraspasar_Unidades._NewVal = 0.0M;

                this._nTraspasar_Unidades._OldVal = this._nTraspasar_Unidades._NewVal;
                this._nTraspasar_Unidades._NewVal = value;
            }
        }

        public decimal _Traspasar_Peso
        {
            get
            {
                if (this._nTraspasar_Peso._NewVal == null)
                    this._nTraspasar_Peso._NewVal = 0.0M;
                return Convert.ToDecimal(this._nTraspasar_Peso._NewVal);
            }
            set
            {
                if (this._nTraspasar_Peso._NewVal == null)
                    this._nTraspasar_Peso._NewVal = 0.0M;

                this._nTraspasar_Peso._OldVal = this._nTraspasar_Peso._NewVal;
                this._nTraspasar_Peso._NewVal = value;
            }
        }

        public int _Tipo
        {
            get
            {
                return this._nTipo;
            }
            set
            {
                this._nTipo = value;
            }
        }

        public string _Asi
        {
            get
            {
                return this._cAsi;
            }
            set
            {
                this._cAsi = value;
            }
        }
        #endregion

        #region Propiedad sin campo

        public override int _UnidadesConSerie
        {
            get
            {
                // Without an article, or when it does not use series, the count is 0 and no detail
                // lookup runs.
                if (this._oArticulo == null || !this._oArticulo._UsaSeries)
                    return 0;

                DataTable detalleSerie = new DataTable();
                if (this.__Obtener_Detalle(ref detalleSerie))
                {
                    // The count takes the sign of the units, so 3 serial rows on a line of -3
                    // units return -3; the _Unidades setter relies on this sign to detect a sign
                    // change.
                    int signo = 1;
                    if (this._Unidades < 0)
                        signo = -1;
                    return detalleSerie.Rows.Count * signo;
                }
                else
                    return 0;
            }
            set
            {
                base._UnidadesConSerie = value;
            }
        }

        #endregion

        #region Metodos

        public DataTable _ObtenerDocumentosDevolucion(string tcBusquedaSerie = "")
        {
            DataTable loTablaDetalle = new DataTable();
            // Without article or customer, an empty DataTable with no columns is returned.
            if (!string.IsNullOrEmpty(this._Articulo) && !string.IsNullOrEmpty(this._Cliente))
            {

                // Pending weight is prorated by the served share: weight 10, 5 units, 2 served
                // gives 10 - 2 * (10 / 5) = 6. When weight is not positive the column is 0.
                string campos = string.Format(" 0 as ACTIVO, D.EMPRESA, D.NUMERO, C.LETRA, C.FECHA, D.ARTICULO, D.DEFINICION, D.CAJAS - D.CAJASERV AS CAJAS, {0} as PESO, D.TALLA, D.COLOR, D.UNIDADES - D.SERVIDAS as UNIDADES, D.SERVIDAS, D.LINIA",
                                              DB.SQLIif("D.PESO > 0", "D.PESO - (D.SERVIDAS * (D.PESO / D.UNIDADES))", "0"));

                string tablas = string.Format(" {0} C INNER JOIN {1} D ON C.EMPRESA = D.EMPRESA AND C.NUMERO = D.NUMERO AND C.LETRA = D.LETRA", DB.SQLDatabase("GESTION", "C_ALBDEP"), DB.SQLDatabase("GESTION", "D_ALBDEP"));

                // Excludes the current document by comparing the concatenated company, number and
                // letter keys.
                string condiciones = string.Format(" C.EMPRESA + C.NUMERO + C.LETRA != {0}", DB.SQLString($"{this._Empresa}{this._Numero}{this._Letra}"));

                if (this._oArticulo._UsaSeries)
                {
                    campos += ", DS.SERIE ";
                    // For serial articles this yields one row per serial assigned to the deposit
                    // line, limited to serials whose COMPRAS record has BAJA = 'S'.
                    tablas += string.Format(" INNER JOIN {0} DS ON DS.EMPRESA = D.EMPRESA AND DS.DEPOSITO = D.NUMERO AND DS.LETRA = D.LETRA AND DS.LINEA = D.LINIA INNER JOIN {1} SER ON SER.SERIE = DS.SERIE AND SER.BAJA = 'S' ", DB.SQLDatabase("GESTION", "DEPSER"), DB.SQLDatabase("COMUNES", "COMPRAS"));
                }

                string loComandoSelect = string.Format("SELECT {0} ", campos);
                loComandoSelect += string.Format("FROM {0} WHERE C.EMPRESA = {1} AND C.ALMACEN = {2} AND C.CLIENTE = {3}  AND D.ARTICULO = {4} ",
                    tablas, DB.SQLString(this._Empresa), DB.SQLString(this._Almacen), DB.SQLString(this._Cliente), DB.SQLString(this._Articulo));

                // The size and color filter applies only when both are filled in.
                if (this._oArticulo._Con_TallasyColores && !string.IsNullOrWhiteSpace(this._Talla) && !string.IsNullOrWhiteSpace(this._Color))
                    loComandoSelect += string.Format(" AND D.TALLA= {0} AND D.COLOR = {1}", DB.SQLString(this._Talla), DB.SQLString(this._Color));

                // Keeps only documents not flagged as transferred whose lines still have pending
                // units (UNIDADES > SERVIDAS).
                loComandoSelect += string.Format(" AND C.TRASPASADO = {0} AND D.UNIDADES > D.SERVIDAS AND {1} ", DB.SQLFalse(), condiciones);

                if (this._oArticulo._UsaSeries && !string.IsNullOrWhiteSpace(tcBusquedaSerie))
                {
                    // Substring match on the trimmed search text; ignored for articles without
                    // series.
                    loComandoSelect += string.Format(" AND DS.SERIE LIKE {0} ", DB.SQLString($"%{tcBusquedaSerie.Trim()}%"));
                }

                DB.SQLExec(loComandoSelect, ref loTablaDetalle);
            }
            return loTablaDetalle;
        }

        public override bool _Delete(bool tlCapsalera = true, bool tlUltimo = false, bool tlForzar = false)
        {
            // When _Buscar_Documento_Linea(-1, -1) returns true the line is kept and false is
            // returned without calling base._Delete.
            if (this._Buscar_Documento_Linea(-1, -1))
                return false;

            bool llBorrado = base._Delete(tlCapsalera, tlUltimo, tlForzar);
            if (llBorrado)
            {
                dynamic adr = this._oDocVentaRef;
                // Called only after a successful delete; being a dynamic call, a parent without
                // this method fails at run time.
                adr._Marca_Documento_Traspasado();
            }
            return llBorrado;
        }
        #endregion
    }
}
