/*
 * Maintains a price-list record in the Gestion Tarifas table and recomputes the selling prices
 * stored for it. The Tarifa class maps table columns to typed properties and blocks deletion while
 * other tables still reference the code. After a successful save that touched a pricing column, it
 * hands control to its nested Recalcular object. Recalcular loads the articles and their stored
 * prices with one SQL query, derives each new price, rounds it, and writes PVP, PVPCOL and CMBPVP
 * rows in batches. A price can come from cost, a supplier reference, an automatic margin code or a
 * base list. Lists that name this one as their base are recalculated next, each from the freshly
 * computed prices, while progress reaches an optional form through the _EstadoProceso event.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using brinoria.interficies;
using brinoria.listados.Clases;
using System.Data;
using brinoria.ewbase;
using brinoria.db;
using brinoria.enumerations;
using brinoria.articulo.Forms;
using velnetor;
using brinoria.functions;
using System.Text;
using brinoria.@global;
using brinoria.ewbase.Attributes;
using brinoria.formul.Forms;
using System.ComponentModel.DataAnnotations;
using Diccionarios = brinoria.@global.Diccionarios;

namespace brinoria.articulo
{
    /// <summary>
    /// 060 - Clase donde se define el comportamiento del código de tarifa. 
    /// </summary>
    public class Tarifa : brinoria.ewbase.ewMante
    {
        #region propiedades fijadas

        /// <summary>
        /// Instancia de la clase Recalculo de las tarifas.
        /// </summary>
        private IRecalculo _oPVPs = null;

        /// <summary>
        /// Indica si se muestra la barra de progreso durante el recálculo de precios.
        /// </summary>
        public bool _ShowProgressBar;

        /// <summary>
        /// Progress form created by ProgressBarInicializar and closed by ProgressBarCerrar; it
        /// stays null unless _LinkForm or _ShowProgressBar was set when the recalculation started.
        /// </summary>
        private frmProgreso _oFrmProgreso;

        /// <summary>
        /// Last percentage shown, so a repeated notification of the same value does not advance the
        /// bar a second time.
        /// </summary>
        private int _nValorPrcProgressBar;

        #endregion

        #region Campos

        /// <summary>
        /// Price calculation type kept in TIPOCALC and limited to 0–2 by the Range check. Setting
        /// it also rewrites dependent columns: 1 forces mode 2 and clears the base list; 2 forces
        /// mode 3, which through _ModoCalculo also sets AUTOTCP, and clears LMARTCP; any other
        /// value resets mode, increment, percentage flag and base. Because the setter writes these
        /// side values, assign _TipoCalculo before the fields it resets, or they will be
        /// overwritten.
        /// </summary>
        [FieldName("TIPOCALC")]
        [DisplayName("Tipo de cálculo de precios de la tarifa")]
        [Range(0, 2, ErrorMessage = "No se ha indicado el tipo de cálculo de precios de la tarifa")]
        public int _TipoCalculo
        {
            get { return Convert.ToInt32(_Campo(GetFieldName(nameof(_TipoCalculo)))); }
            set
            {
                this._Campo(GetFieldName(nameof(_TipoCalculo)), value);
                if (value == 1)
                {
                    this._ModoCalculo = 2;
                    this._TarifaBase = "";
                }
                else if (value == 2)
                {
                    this._ModoCalculo = 3;
                    this._TipoMargenSemiTarifaAuto = false;
                }
                else
                {
                    _ModoCalculo = 0;
                    _Incremento = 0;
                    _IncrementoEnPorcentage = false;
                    _TarifaBase = "";
                }
            }
        }

        /// <summary>
        /// Calculation mode stored in COSTE, the same column read by _Coste, _TipoTarifa and
        /// InformacionTarifa._Coste. Recalcular switches on it: 2 last cost, 3 automatic margin
        /// code, 5 default supplier reference, any other value the input price.
        /// </summary>
        [FieldName("COSTE")]
        [DisplayName("Modo de cálculo de precios de la tarifa")]
        public int _ModoCalculo
        {
            get { return Convert.ToInt32(_Campo(GetFieldName(nameof(_ModoCalculo)))); }
            set
            {
                this._Campo(GetFieldName(nameof(_ModoCalculo)), value);
                // Keeps AUTOTCP true exactly when the mode is 3, so the two columns never disagree
                // after a write through this property.
                _AutoTcp = value == 3;
            }
        }

        /// <summary>
        /// When true, Recalcular adds each article's VAT to computed prices and removes VAT from
        /// prices taken from a VAT-inclusive base list.
        /// </summary>
        [FieldName("IVA_INC")]
        [DisplayName("Tarifa con IVA incluido")]
        public bool _IVA_Inc
        {
            get { return Convert.ToBoolean(_Campo(GetFieldName(nameof(_IVA_Inc)))); }
            set { this._Campo(GetFieldName(nameof(_IVA_Inc)), value); }
        }

        [FieldName("MONEDA")]
        [DisplayName("Divisa de la tarifa")]
        [DefaultValue("")]
        [DataType(DataType.Text)]
        [Required(ErrorMessage = "Debe introducir la divisa de la tarifa.")]
        public string _Moneda
        {
            get { return Convert.ToString(_Campo(GetFieldName(nameof(_Moneda)))); }
            set
            {
                // Only a non-blank code that differs from the current one builds a Divisa and
                // copies its _Decimales into NUMDEC before the code is stored, so re-assigning the
                // same currency keeps a manually edited _NumDec.
                if (!string.IsNullOrWhiteSpace(value) && _Moneda != value)
                {
                    Divisa divisa = new Divisa(value);
                    _NumDec = divisa._Decimales;
                }
                _Campo(GetFieldName(nameof(_Moneda)), value);
            }
        }

        /// <summary>
        /// Decimal count of the final price; RedondearPrecioSegunCaracteristicas scales by ten to
        /// this power before rounding and divides back afterwards.
        /// </summary>
        [FieldName("NUMDEC")]
        [DisplayName("Número de decimales de la tarifa")]
        public int _NumDec
        {
            get { return Convert.ToInt32(_Campo(GetFieldName(nameof(_NumDec)))); }
            set { this._Campo(GetFieldName(nameof(_NumDec)), value); }
        }

        /// <summary>
        /// Code of the list this one derives from; when non-blank, Recalcular first reads that
        /// list's stored prices as input, and the base list cannot be deleted while this link
        /// exists.
        /// </summary>
        [FieldName("BASE")]
        [DisplayName("Código de la tarifa base")]
        [DefaultValue("")]
        [DataType(DataType.Text)]
        public string _TarifaBase
        {
            get { return Convert.ToString(_Campo(GetFieldName(nameof(_TarifaBase)))); }
            set { this._Campo(GetFieldName(nameof(_TarifaBase)), value); }
        }

        /// <summary>
        /// Amount or percentage applied to the input price when the list does not use each
        /// article's own margin; a zero increment with the same currency and VAT setting as the
        /// base lets Recalcular copy input prices unchanged.
        /// </summary>
        [FieldName("INCREMENTO")]
        [DisplayName("Importe o porcentage de incremento en tarifas semiautomáticas")]
        public decimal _Incremento
        {
            get { return Convert.ToDecimal(_Campo(GetFieldName(nameof(_Incremento)))); }
            set { this._Campo(GetFieldName(nameof(_Incremento)), value); }
        }

        /// <summary>
        /// Chooses a percentage increment (true) or a fixed amount added to the price (false).
        /// </summary>
        [FieldName("PORCENTAGE")]
        [DisplayName("Indica si la tarifa semiautomática tiene un incremento en forma de porcentage")]
        public bool _IncrementoEnPorcentage
        {
            get { return Convert.ToBoolean(_Campo(GetFieldName(nameof(_IncrementoEnPorcentage)))); }
            set { this._Campo(GetFieldName(nameof(_IncrementoEnPorcentage)), value); }
        }

        /// <summary>
        /// Floor for the rounded price; only a positive value has effect, and the item's incidence
        /// text mentions it only when that item already has an incidence.
        /// </summary>
        [FieldName("MINIMO")]
        [DisplayName("Precio mínimo de la tarifa")]
        public decimal _PrecioMinimo
        {
            get { return Convert.ToDecimal(_Campo(GetFieldName(nameof(_PrecioMinimo)))); }
            set { this._Campo(GetFieldName(nameof(_PrecioMinimo)), value); }
        }

        /// <summary>
        /// Margin type: with value 2 a percentage is a margin on the selling price, price / (1 −
        /// p/100); any other value is a markup, price × (1 + p/100). For a starting price of 80 and
        /// 20%, type 2 gives 100 and other types give 96.
        /// </summary>
        [FieldName("TIPO_TPC")]
        [DisplayName("Tipo de margen de la tarifa")]
        public int _TipoMargen
        {
            get { return Convert.ToInt32(_Campo(GetFieldName(nameof(_TipoMargen)))); }
            set { this._Campo(GetFieldName(nameof(_TipoMargen)), value); }
        }

        /// <summary>
        /// When true the semi-automatic list applies each article's own margin instead of the
        /// list's _Incremento.
        /// </summary>
        [FieldName("LMARTCP")]
        [DisplayName("Para indicar si la tarifa semiautomática tiene un margen de tipo INCREMENTO(False) o el margen DE LAS TARIFAS AUTOMATICAS(True)")]
        public bool _TipoMargenSemiTarifaAuto
        {
            get { return Convert.ToBoolean(_Campo(GetFieldName(nameof(_TipoMargenSemiTarifaAuto)))); }
            set { this._Campo(GetFieldName(nameof(_TipoMargenSemiTarifaAuto)), value); }
        }

        /// <summary>
        /// Inverse view of the same LMARTCP column as _TipoMargenSemiTarifaAuto: reading negates
        /// the stored flag and writing stores the negation, so the two properties always return
        /// opposite values.
        /// </summary>
        [FieldName("LMARTCP")]
        [DisplayName("Para indicar si la tarifa semiautomática tiene un margen de tipo INCREMENTO(True) o el margen DE LAS TARIFAS AUTOMATICAS(False)")]
        public bool _TipoMargenSemiIncremento
        {
            get { return !Convert.ToBoolean(_Campo(GetFieldName(nameof(_TipoMargenSemiIncremento)))); }
            set { this._Campo(GetFieldName(nameof(_TipoMargenSemiIncremento)), !value); }
        }

        /// <summary>
        /// Enables the stepped rounding toward the endings in RED_21 and RED_22; when false, prices
        /// are only rounded to NUMDEC decimals.
        /// </summary>
        [FieldName("REDONDEO")]
        [DisplayName("Indica si la tarifa tiene un redondeo decimal")]
        public bool _Redondeo
        {
            get { return Convert.ToBoolean(_Campo(GetFieldName(nameof(_Redondeo)))); }
            set { this._Campo(GetFieldName(nameof(_Redondeo)), value); }
        }

        /// <summary>
        /// First allowed ending, counted in units of the last decimal, used by the stepped rounding
        /// loop.
        /// </summary>
        [FieldName("RED_21")]
        [DisplayName("Indicar el primer número de redondeo decimal para la tarifa actual")]
        public int _RedondeoIni
        {
            get { return Convert.ToInt32(_Campo(GetFieldName(nameof(_RedondeoIni)))); }
            set { this._Campo(GetFieldName(nameof(_RedondeoIni)), value); }
        }

        /// <summary>
        /// Second allowed ending; the rounding loop stops as soon as the price ends in either of
        /// the two values.
        /// </summary>
        [FieldName("RED_22")]
        [DisplayName("Indicar el segundo número de redondeo decimal para la tarifa actual")]
        public int _RedondeoFin
        {
            get { return Convert.ToInt32(_Campo(GetFieldName(nameof(_RedondeoFin)))); }
            set { this._Campo(GetFieldName(nameof(_RedondeoFin)), value); }
        }

        #endregion

        #region Métodos default de campos

        /// <summary>
        /// Reads and writes COSTE as a decimal, the same column as _ModoCalculo, but through
        /// _SetValueToCampo with the literal column name instead of a mapped field name.
        /// </summary>
        public decimal _Coste
        {
            get { return Convert.ToDecimal(_Campo("COSTE")); }
            set { this._SetValueToCampo(value, "COSTE"); }
        }
        /// <summary>
        /// AUTOTCP flag, kept in step with the mode by the _ModoCalculo setter.
        /// </summary>
        public bool _AutoTcp
        {
            get { return Convert.ToBoolean(_Campo("AUTOTCP")); }
            set { this._SetValueToCampo(value, "AUTOTCP"); }
        }

        /// <summary>
        /// 064 - Asigna y consulta el valor del campo coste del fichero gestion.tarifas.
        /// </summary>
        public int _TipoTarifa
        {
            get
            {
                // Reads the pending _NewVal of COSTE straight from the field list and returns 0
                // while that field is not loaded.
                if (_lisCampos.ContainsKey("COSTE"))
                    return Convert.ToInt32(this._lisCampos["COSTE"]._NewVal);
                else
                    return 0;
            }
            set
            {
                // Writing only takes effect when COSTE is already in _lisCampos; it then calls
                // _Exportar_Null, and before the field list is filled the value is silently
                // dropped.
                if (_lisCampos.ContainsKey("COSTE"))
                {
                    this._lisCampos["COSTE"]._NewVal = value;
                    this._Exportar_Null();
                }
            }
        }

        /// <summary>
        /// Igual que _PVP para el artículo pero utilizando la clase Tarifa, para mayor información, consultar el el código de la función virtual _PVP que está definida en la clase ewlibrerias.articulos.Articulo.cs.
        /// </summary>
        public IRecalculo _PVPs
        {
            get
            {
                // Created lazily on first access and kept for the life of this object, so its
                // state (article selection, dependency table, counters, mask cache) carries over
                // between recalculations.
                if (_oPVPs == null)
                    _oPVPs = new Recalcular(this);
                return _oPVPs;
            }
        }

        #endregion

        #region Constructores
        /// <summary>
        /// 062 - Constructor de la clase.
        /// </summary>
        public Tarifa()
        {
            // Both constructors set the same table metadata; the code-taking one only assigns
            // _Codigo and does not load the record, which is why _EsDivisaEmpresa calls _Load
            // afterwards.
            _Clave = "Codigo";
            _DataBase = "Gestion";
            _Tabla = "Tarifas";
            _TituloMantenimiento = "Mantenimiento de tarifas";
            _Pantalla = "TARIFAS1";
            _FormManteBaseType = typeof(frmTarifas);
        }

        public Tarifa(string tcCodigo)
        {
            _Clave = "Codigo";
            _DataBase = "Gestion";
            _Tabla = "Tarifas";
            _TituloMantenimiento = "Mantenimiento de tarifas";
            _Pantalla = "TARIFAS1";
            _FormManteBaseType = typeof(frmTarifas);
            this._Codigo = tcCodigo;
        }
        #endregion

        #region Metodos privados

        /// <summary>
        /// A field missing from _lisCampos counts as unchanged, so it can never trigger a price
        /// recalculation in _Save.
        /// </summary>
        private bool ValorCambiado(string tcCampo)
        {
            return _lisCampos.ContainsKey(tcCampo) ? this._lisCampos[tcCampo]._Changed() : false;
        }

        /// <summary>
        /// 063 - Comprovaciones por borrar el registro de la tarifa.
        /// </summary>
        private bool ComprobacionesAntesEliminar(string tcTarifa)
        {
            bool llBorrar = true;
            string lcMsgError = "";

            // Tables checked for a TARIFA column equal to the code, grouped by database: GESTION
            // first, then COMUNES, then TPV.
            List<string> lstCampos = new List<string>();
            lstCampos.Clear();
            lstCampos.Add("ESCANDAL");
            lstCampos.Add("OFERTAS");
            lstCampos.Add("CLIENTES");
            lstCampos.Add("PRCLIENT");
            lstCampos.Add("TCPS");
            lstCampos.Add("C_PEDIVE");
            lstCampos.Add("C_ALBDEP");
            lstCampos.Add("C_PRESUV");
            // The && short-circuits, so once one database reports rows for this code the remaining
            // databases are not queried.
            llBorrar = llBorrar && !_Existen_Registros("GESTION", lstCampos, "TARIFA");
            lstCampos.Clear();
            lstCampos.Add("OBRA");
            lstCampos.Add("C_ACT_PVP");
            llBorrar = llBorrar && !_Existen_Registros("COMUNES", lstCampos, "TARIFA");
            lstCampos.Clear();
            lstCampos.Add("C_ALBVEN");
            llBorrar = llBorrar && !_Existen_Registros("TPV", lstCampos, "TARIFA");

            if (!llBorrar)
            {
                _Error_Message = "Este código de tarifa está siendo utilizado por el programa. No se puede borrar el código de tarifa.";
                return false;
            }

            // Dependent lists are looked up only after no table references the code; their listing
            // becomes the error message.
            llBorrar = !ExistenTarifasRelacionadas(tcTarifa, out lcMsgError);
            if (!llBorrar)
            {
                _Error_Message = lcMsgError;
                return false;
            }
            return llBorrar;
        }

        private bool ExistenTarifasRelacionadas(string tcTarifa, out string lcMsgError)
        {
            lcMsgError = "";
            bool llExiste = false;

            DataTable ldtDatos = new DataTable();
            // Matches the BASE column against the quoted code, so only direct dependants are
            // listed, not lists further down the chain.
            DB.SQLExec(string.Format("SELECT codigo, nombre FROM {0} WHERE base = {1}", DB.SQLDatabase("GESTION", "TARIFAS"), DB.SQLString(tcTarifa)), ref ldtDatos);
            if (ldtDatos != null && ldtDatos.Rows.Count > 0)
            {
                llExiste = true;
                lcMsgError = "Existen las siguientes tarifas basadas en la tarifa que quiere borrar:" + Environment.NewLine + Environment.NewLine;
                foreach (DataRow ldrRow in ldtDatos.Rows)
                {
                    // One line per dependent list in the form code - name, both trimmed, between a
                    // heading and a closing hint.
                    lcMsgError += "-> " + Convert.ToString(ldrRow["codigo"]).Trim() + " - " + Convert.ToString(ldrRow["nombre"]).Trim() + Environment.NewLine;
                }
                lcMsgError += Environment.NewLine + "Antes de borrar la tarifa actual, revise estas tarifas.";
            }
            return llExiste;
        }

        #region Métodos para la invocación de la clase que recalcula los precios en un proceso

        private void ProgressBarInicializar(int tnValorMaximo = 100)
        {
            // Runs only when the object is bound to a form or _ShowProgressBar is set; the form
            // starts hidden and is shown on the first non-zero progress event. Each call
            // subscribes the handler to the recalculator's _EstadoProceso event.
            if (_LinkForm || _ShowProgressBar)
            {
                _oFrmProgreso = new frmProgreso();
                this._oFrmProgreso._SoloBarraProgreso = true;
                this._oFrmProgreso._ValorMaximo = tnValorMaximo;
                this._nValorPrcProgressBar = 0;
                ((Recalcular)this._PVPs)._EstadoProceso += Tarifa__EstadoProceso;
            }
        }

        private void Tarifa__EstadoProceso(ref int tnTantoPorCiento)
        {
            // Zero and repeated percentages are ignored. The bar advances one step per distinct
            // value instead of being set to it, so it relies on _ValorMaximo matching the 100
            // percent scale.
            if (tnTantoPorCiento > 0 && tnTantoPorCiento != this._nValorPrcProgressBar)
            {
                if (!this._oFrmProgreso.Visible)
                {
                    // The wait cursor is set once, when the form first appears, and restored by
                    // ProgressBarCerrar.
                    System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                    this._oFrmProgreso._Show();
                }
                this._nValorPrcProgressBar = tnTantoPorCiento;
                this._oFrmProgreso._PerformStep();
                // Pauses the thread for 60 ms on every multiple of five percent.
                if (tnTantoPorCiento % 5 == 0)
                    System.Threading.Thread.Sleep(60);
            }
        }

        private void ProgressBarCerrar()
        {
            if (_LinkForm || _ShowProgressBar)
            {
                if (_oFrmProgreso != null)
                {
                    brinoria.objetos.ewprogressbar loProgreBar = this._oFrmProgreso._ewprogressbar;
                    // Fills the bar to its maximum before closing, so the final state stays
                    // visible during the 100 ms pause.
                    if (loProgreBar.Value != loProgreBar.Maximum)
                        loProgreBar.Value = loProgreBar.Maximum;
                    loProgreBar.Refresh();
                    System.Threading.Thread.Sleep(100);
                    this._oFrmProgreso.Close();
                    System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
                }
            }
        }

        #endregion

        #endregion

        #region Servicios disponibles
        public bool _AsignarTarifaMargenAArticulos(List<IArticuloAsignarTarifaMargen> toListaArt)
        {
            bool llOk = false;
            string lcUpdate = "";
            foreach (IArticuloAsignarTarifaMargen laArticulo in toListaArt)
            {
                // One UPDATE per item, all concatenated into a single batch; the margin column is
                // set only when the item's margin is non-zero, otherwise only tcp changes.
                lcUpdate += "UPDATE " + brinoria.db.DB.SQLDatabase("ARTICULO") +
                            " SET tcp = " + brinoria.db.DB.SQLString(laArticulo._Tarifa) + " " +
                            (laArticulo._Margen != 0 ? ", margen = " + brinoria.db.DB.SQLString(laArticulo._Margen) : "") +
                            " WHERE codigo = " + brinoria.db.DB.SQLString(laArticulo._Articulo) + ";";
            }
            // An empty list executes nothing and returns false; otherwise the result is that of
            // the single SQLExec call for the whole batch.
            if (!string.IsNullOrWhiteSpace(lcUpdate)) llOk = brinoria.db.DB.SQLExec(lcUpdate);
            return llOk;
        }
        #endregion

        #region Métodos Default

        public override void _New(string tcCodigo = "")
        {
            base._New(tcCodigo);
            // The company currency from the wc_Moneda variable goes through the _Moneda setter,
            // which also fills NUMDEC from that currency.
            string lcMoneda = Convert.ToString(EW_GLOBAL._GetVariable("wc_Moneda"));
            this._Moneda = lcMoneda;
        }

        public override bool _Save()
        {
            // Change flags are read before base._Save() and cover every column that feeds the
            // price calculation; an edit touching only other columns, such as the name, saves
            // without recalculating.
            bool llModificarPrecios = ValorCambiado("TIPOCALC") || ValorCambiado("INCREMENTO") ||
                                      ValorCambiado("MINIMO") || ValorCambiado("COSTE") ||
                                      ValorCambiado("TIPO_TPC") || ValorCambiado("RED_21") ||
                                      ValorCambiado("RED_22") || ValorCambiado("NUMDEC") ||
                                      ValorCambiado("BASE") || ValorCambiado("MONEDA") ||
                                      ValorCambiado("PORCENTAGE") || ValorCambiado("REDONDEO") ||
                                      ValorCambiado("LMARTCP") || ValorCambiado("IVA_INC");
            bool llGuardado = base._Save();
            // Prices are recalculated only after a successful save, and the result of the
            // recalculation does not affect the returned value.
            if (llModificarPrecios && llGuardado) _RecalcularPrecios();
            return llGuardado;
        }


        /// <summary>
        /// Función para recalcular los precios del código de tarifa actual, utilizado realmente cuando se hace un cambio de algunas de las propiedades siguientes:
        /// Incremento, TipoCalculo, PrecioMinimo, Coste, TipoMargen, NumDec, RedondeoIni, RedondeoFin, TarifaBase, Moneda, IncrementoEnPorcentage, Redondeo, TipoMargenSemiTarifaAuto o IVA_Inc
        /// </summary>
        public bool _RecalcularPrecios()
        {
            // Emptying the selection makes Recalcular treat the run as a full recomputation of all
            // articles instead of reusing a previous selection.
            _PVPs._Articulos = new List<IArticuloPrecio>();
            // The form must exist and be subscribed before _PVPs._Save() starts raising progress
            // events; it is closed whatever the result.
            ProgressBarInicializar();
            bool llOk = _PVPs._Save();
            ProgressBarCerrar();
            return llOk;
        }

        #endregion

        #region Métodos gestión código tarifa
        public string _ExisteNombreTarifa(string tcCodigoTarifa, string tcNombreTarifa)
        {
            string lcExisteNombreTarifa = "";
            DataTable ldtDatos = new DataTable();
            // Compares names in upper case and excludes the list's own code, so renaming a list to
            // its current name is not reported.
            DB.SQLExec("SELECT codigo FROM " + DB.SQLDatabase("TARIFAS") + " WHERE codigo != " + DB.SQLString(tcCodigoTarifa) + " AND UPPER(nombre) = " + DB.SQLString(tcNombreTarifa.ToUpper()) + " ", ref ldtDatos);
            if (ldtDatos != null && ldtDatos.Rows.Count > 0)
            {
                // Returns the code of the first other list with that name, or an empty string when
                // the name is free.
                lcExisteNombreTarifa = Convert.ToString(ldtDatos.Rows[0]["codigo"]);
            }
            return lcExisteNombreTarifa;
        }

        /// <summary>
        /// 070 - Comprueba si en el fichero de gestión.clientes se ha asignado el código de tarifa actual a algún cliente.
        /// </summary>
        public bool _TarifaAsignadaCliente(string tcTarifa)
        {
            // A non-blank result from the CLIENTES lookup on the TARIFA column means at least one
            // customer uses this code.
            return !string.IsNullOrWhiteSpace(Convert.ToString(DB.SQLValor("CLIENTES", "TARIFA", tcTarifa, "CODIGO", "GESTION")));
        }

        /// <summary>
        /// 071 - Comprueba si con la tarifa base se puede crear un ciclo (llamada recursiva) al modificar la tarifa base en la tarifa origen.
        /// </summary>
        public bool _ExisteCiclo(string tcTarifaOrigen, string tcTarifaBase, ref string tcCiclo)
        {
            // Walks the base chain from the proposed base with one SQL lookup per step, adding a
            // line to tcCiclo at each step. Example: origin A with proposed base B, where B's base
            // is C and C's base is A: the first call records that A is based on B and finds C; the
            // second records that C is based on A and returns true.
            string lcTarifaBase = "";

            if (string.IsNullOrWhiteSpace(tcTarifaBase)) return false;
            lcTarifaBase = Convert.ToString(DB.SQLValor("TARIFAS", "CODIGO", tcTarifaBase, "BASE", "GESTION"));
            if (string.IsNullOrWhiteSpace(tcCiclo))
                tcCiclo = "La tarifa " + tcTarifaOrigen + " se basa en la tarifa " + tcTarifaBase + Environment.NewLine;
            else
                tcCiclo += "La tarifa " + tcTarifaBase + " se basa en la tarifa " + lcTarifaBase + Environment.NewLine;

            // A blank base ends the chain without a cycle; tcCiclo still holds the lines gathered
            // so far.
            if (string.IsNullOrWhiteSpace(lcTarifaBase)) return false;
            if (lcTarifaBase == tcTarifaOrigen) return true;

            return _ExisteCiclo(tcTarifaOrigen, lcTarifaBase, ref tcCiclo);
        }

        public bool _ExistenDocumentosVenta(string tcTarifa)
        {
            DataTable ldtDatos = new DataTable();
            // Only sales documents of the current fiscal year, taken from the wc_any variable, are
            // considered.
            string lcEjercicioActual = Convert.ToString(EW_GLOBAL._GetVariable("wc_any"));
            DB.SQLExec("SELECT DISTINCT TARIFA FROM " + DB.SQLDatabase("TPV", "C_ALBVEN") + " WHERE EJERCICIO=" + DB.SQLString(lcEjercicioActual) + " AND TARIFA=" + DB.SQLString(tcTarifa), ref ldtDatos);
            return ldtDatos != null && ldtDatos.Rows.Count > 0;
        }

        public bool _TarifaUtilizadaComoBase(string tcTarifa)
        {
            // True when at least one list stores this code in its BASE column.
            return !string.IsNullOrWhiteSpace(Convert.ToString(DB.SQLValor("TARIFAS", "BASE", tcTarifa, "CODIGO", "GESTION")));
        }
        #endregion

        #region Metodos Estaticos

        public static string _ObtenerDivisaTarifa(string tcCodigoTarifa)
        {
            // Codes flagged by DB._Contiene_Palabras_Reservadas return an empty string without
            // querying.
            if (!DB._Contiene_Palabras_Reservadas(tcCodigoTarifa))
                return Convert.ToString(DB.SQLValor("TARIFAS", "CODIGO", tcCodigoTarifa, "MONEDA", "GESTION"));
            return "";
        }

        public static string _ObtenerTarifaDefecto()
        {
            DataTable ldtTarifas = new DataTable();
            // Prefers a list literally coded 'TP' when it exists; otherwise falls back to the
            // wc_tarifapret variable without checking that the code exists.
            DB.SQLExec(string.Format("SELECT CODIGO FROM {0} WHERE CODIGO = 'TP'", DB.SQLDatabase("GESTION", "TARIFAS")), ref ldtTarifas);
            if (ldtTarifas.Rows.Count > 0)
                return Convert.ToString(ldtTarifas.Rows[0]["CODIGO"]);
            else
                return Convert.ToString(EW_GLOBAL._GetVariable("wc_tarifapret"));
        }

        public static string _ExisteTarifaCodigo(string tcTarifaDef)
        {
            List<string> laTarifas = _ObtenerTarifas();
            // Keeps the requested code when it exists, otherwise returns the first code in code
            // order; with no lists at all the requested code comes back unchanged.
            if (laTarifas != null && laTarifas.Count > 0 && laTarifas.Count(p => p == tcTarifaDef) == 0)
                tcTarifaDef = Convert.ToString(laTarifas[0]);
            return tcTarifaDef;
        }

        public static DataTable _ObtenerTarifasAutomaticasTCP()
        {
            DataTable ldt_TarifaTCP = new DataTable();
            // The descripcion column joins code and name with the '+' string operator in SQL.
            DB.SQLExec(string.Format("SELECT codigo, nombre, codigo+' - '+nombre as descripcion FROM {0} ", DB.SQLDatabase("COMUNES", "TCP")), ref ldt_TarifaTCP);
            return ldt_TarifaTCP;
        }

        public static List<string> _ObtenerTarifas()
        {
            DataTable ldtDatos = new DataTable();
            DB.SQLExec("SELECT codigo FROM  " + DB.SQLDatabase("GESTION", "TARIFAS") + " order by codigo ", ref ldtDatos);
            // Maps each row's codigo to a string; the overloads below filter on tipocalc, and on
            // tipocalc plus coste, using the enums' integer values.
            return ldtDatos.Rows.OfType<DataRow>().Select(dr => dr.Field<string>("codigo")).ToList();
        }

        public static List<string> _ObtenerTarifas(TipoCalculoPreciosTarifa toTipoTarifa)
        {
            DataTable ldtDatos = new DataTable();
            DB.SQLExec($"SELECT codigo FROM {DB.SQLDatabase("GESTION", "TARIFAS")} WHERE tipocalc = {(int)toTipoTarifa} ", ref ldtDatos);
            return ldtDatos.Rows.OfType<DataRow>().Select(dr => dr.Field<string>("codigo")).ToList();
        }

        public static List<string> _ObtenerTarifas(TipoCalculoPreciosTarifa toTipoTarifa, ModoCalculoPreciosTarifa toModoCalculo)
        {
            DataTable ldtDatos = new DataTable();
            DB.SQLExec($"SELECT codigo FROM {DB.SQLDatabase("GESTION", "TARIFAS")} WHERE tipocalc = {(int)toTipoTarifa} and coste = {(int)toModoCalculo} ", ref ldtDatos);
            return ldtDatos.Rows.OfType<DataRow>().Select(dr => dr.Field<string>("codigo")).ToList();
        }

        public static bool? _EsDivisaEmpresa(string tcCodigo)
        {
            using (var loTarifa = new Tarifa(tcCodigo))
            {
                // Loads the record into a temporary instance that is disposed right after the
                // check.
                loTarifa._Load();
                return esDivisaEmpresa(loTarifa);
            }
        }

        public bool? _EsDivisaEmpresa()
        {
            return esDivisaEmpresa(this);
        }

        private static bool? esDivisaEmpresa(Tarifa toTarifa)
        {
            // Returns null when the record does not exist, otherwise compares the list's currency
            // with the company currency after trimming both.
            if (!toTarifa._Existe_Registro()) return null;
            return toTarifa._Moneda.Trim() == EW_GLOBAL._Moneda._Codigo.Trim();
        }

        #endregion

        #region MetodosGenericosListados

        public DataTable _Tarifas_Murano_Standar(string tcCampos = "", string tcOrden = "", string tcCondicion = "")
        {
            // Blank fields and order default to codigo,nombre and codigo; the caller's condition
            // is appended verbatim after the fixed orderp filter.
            if (string.IsNullOrWhiteSpace(tcCampos)) tcCampos = "codigo,nombre";
            if (string.IsNullOrWhiteSpace(tcOrden)) tcOrden = "codigo";
            DataTable ldtDatas = new DataTable();
            DB.SQLExec(" select " + tcCampos + " From " + DB.SQLDatabase("GESTION", "TARIFAS") +
                //ORDEN_TARIFA  concreto en comanda 1,2,3,99
                "  Where orderp IN (1, 2, 3, 99) " +
                (!string.IsNullOrWhiteSpace(tcCondicion) ? "and " + tcCondicion : "") +
                " " + (!string.IsNullOrWhiteSpace(tcOrden) ? " order by " + tcOrden : ""), ref ldtDatas);
            return ldtDatas;
        }
        #endregion

        #region Métodos Invalidar, Guardar y Eliminar registro
        public override bool _Delete()
        {
            bool llDelete = true;
            string lcTarifa = this._Codigo;

            // Deletion stops with _Error_Message set when a referencing table or a dependent list
            // is found.
            llDelete = ComprobacionesAntesEliminar(lcTarifa);
            if (!llDelete)
                return false;

            llDelete = base._Delete();
            // Price rows are removed only after the list record itself was deleted; the result of
            // this second batch does not change the returned value.
            if (llDelete)
            {
                StringBuilder lcDeletes = new StringBuilder();
                lcDeletes.Append("DELETE FROM " + DB.SQLDatabase("GESTION", "PVP") +
                                 " WHERE tarifa = " + DB.SQLString(lcTarifa) + ";");
                lcDeletes.Append("DELETE FROM " + DB.SQLDatabase("GESTION", "PVPCOL") +
                                 " WHERE tarifa = " + DB.SQLString(lcTarifa) + ";");
                lcDeletes.Append("DELETE FROM " + DB.SQLDatabase("GESTION", "CMBPVP") +
                                 " WHERE tarifa = " + DB.SQLString(lcTarifa) + ";");
                DB.SQLExec(lcDeletes.ToString());
            }

            return llDelete;
        }
        #endregion

        #region CalculoPreciosArticulo

        /// <summary>
        /// Recomputes and stores the selling prices of the owning Tarifa. _Save does a full
        /// recalculation with cascade to dependent lists; _IncrementarEnBase and
        /// _IntercambiarEnBase compute prices into _Articulos without writing PVP rows. Fields
        /// persist between calls, so a caller that wants a given selection sets _Articulos first.
        /// </summary>
        public class Recalcular : IRecalculo
        {
            #region Publicos
            /// <summary>
            /// Raised with a percentage computed by EstadoProceso; the handler is passed on to
            /// recalculators of dependent lists so one form follows the whole cascade.
            /// </summary>
            public delegate void _EstadoProceso_Handler(ref int tnTantoPorCiento);
            public event _EstadoProceso_Handler _EstadoProceso;

            /// <summary>
            /// Raised once per list after its price batches ran, with the list code and the success
            /// flag, also when a batch failed.
            /// </summary>
            public delegate void _TarifaRecalculoTerminada_Handler(ref string tcTarifa, ref bool tlOk);
            public event _TarifaRecalculoTerminada_Handler _TarifaRecalculoTerminada;

            /// <summary>
            /// When false, _Save stops after this list and leaves the lists that use it as a base
            /// untouched.
            /// </summary>
            public bool _RecalcularTarifasRelacionadas { get; set; } = true;
            #endregion

            #region Privados
            #region Clases
            /// <summary>
            /// One article, or article-size-colour combination, being recalculated; the key getters
            /// trim and pad to the configured field lengths, so comparisons and joins work on
            /// fixed-width codes.
            /// </summary>
            public class ArticuloPrecio : IArticuloPrecio
            {
                #region Variables
                private int _nLongArt = EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_articulo);
                private int _nLongColor = EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_color);
                private int _nLongTalla = EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_talla);
                private string _lcArticulo = string.Empty;
                private string _lcTalla = string.Empty;
                private string _lcColor = string.Empty;
                private string _lcNombre = string.Empty;
                /// <summary>
                /// Input price: the stored price of this list, or a price supplied by the caller or
                /// by a parent list in the cascade.
                /// </summary>
                private decimal? _nPrecioIN = null;
                /// <summary>
                /// Computed price; null means not computed, and such items are skipped when
                /// writing.
                /// </summary>
                protected internal decimal? _nPrecioOUT = null;
                protected internal decimal _nIva = 0;
                protected internal decimal _nCostUlt = 0;
                protected internal int _nTipoPvp = 0;
                protected internal decimal _nUnicaja = 0;
                /// <summary>
                /// True when a price row already existed for this list, which selects UPDATE over
                /// INSERT and enables the CMBPVP history entry.
                /// </summary>
                protected internal bool _lExiste = true;
                protected internal decimal _nMargen = 0;
                protected internal string _cTcp = string.Empty;
                /// <summary>
                /// Price stored before the run, used in the notification table and the CMBPVP
                /// history.
                /// </summary>
                protected internal decimal _nPrecioOld = 0;
                /// <summary>
                /// Message about a negative price, a division by zero or an applied minimum; set by
                /// the validation and rounding steps.
                /// </summary>
                protected internal string _cIncidencia = string.Empty;
                #endregion

                #region Propiedades
                public string _Articulo { get { return _lcArticulo.Trim().PadRight(_nLongArt); } set { _lcArticulo = value; } }
                public string _Nombre { get { return _lcNombre; } set { _lcNombre = value; } }
                public string _Talla { get { return _lcTalla.Trim().PadRight(_nLongTalla); } set { _lcTalla = value; } }
                public string _Color { get { return _lcColor.Trim().PadRight(_nLongColor); } set { _lcColor = value; } }
                public decimal? _PrecioIN { get { return _nPrecioIN; } set { _nPrecioIN = value; } }
                public decimal? _PrecioOUT { get { return _nPrecioOUT; } }
                public string _Incidencia { get { return _cIncidencia; } }
                #endregion

                #region Default
                public ArticuloPrecio() { }
                #endregion
            }

            /// <summary>
            /// Snapshot of a list's pricing settings, built either from a Tarifa instance, with its
            /// current and possibly unsaved values, or from a TARIFAS row.
            /// </summary>
            private class InformacionTarifa
            {
                #region Variables
                public string _Codigo = string.Empty;
                public bool _Porcentage = false;
                public decimal _Incremento = 0;
                public bool _IvaInc = false;
                public string _Moneda = string.Empty;
                public int _Coste = 0;
                public CaracteristicasRedondeo _oRedondeo = null;
                public bool _TarifaAutomatica = false;
                public bool _LMarTCP = false;
                public int _TipoTPC = 0;
                #endregion

                #region Default
                public InformacionTarifa() { }
                #endregion

                #region Constructores
                public InformacionTarifa(Tarifa toTarifa)
                {
                    this._Codigo = toTarifa._Codigo;
                    this._Porcentage = toTarifa._IncrementoEnPorcentage;
                    this._Incremento = toTarifa._Incremento;
                    this._IvaInc = toTarifa._IVA_Inc;
                    this._Moneda = toTarifa._Moneda;
                    this._Coste = Convert.ToInt32(toTarifa._Coste);
                    this._oRedondeo = new CaracteristicasRedondeo(toTarifa);
                    // Only calculation type 2 counts as automatic, which disables the
                    // copy-unchanged shortcut in CalcularPrecioNuevo.
                    this._TarifaAutomatica = toTarifa._TipoCalculo == 2;
                    this._LMarTCP = toTarifa._TipoMargenSemiTarifaAuto;
                    this._TipoTPC = toTarifa._TipoMargen;
                }

                public InformacionTarifa(DataRow tdrRow)
                {
                    this._Codigo = Convert.ToString(tdrRow["codigo"]);
                    this._Porcentage = Convert.ToBoolean(tdrRow["porcentage"]);
                    this._Incremento = Convert.ToDecimal(tdrRow["incremento"]);
                    this._IvaInc = Convert.ToBoolean(tdrRow["iva_inc"]);
                    this._Moneda = Convert.ToString(tdrRow["moneda"]);
                    this._Coste = Convert.ToInt32(tdrRow["coste"]);
                    this._oRedondeo = new CaracteristicasRedondeo(tdrRow);
                    this._TarifaAutomatica = Convert.ToInt32(tdrRow["tipocalc"]) == 2;
                    this._LMarTCP = Convert.ToBoolean(tdrRow["lmartcp"]);
                    this._TipoTPC = Convert.ToInt32(tdrRow["tipo_tpc"]);
                }
                #endregion
            }

            /// <summary>
            /// Rounding settings shared by lists and automatic margin codes; for a code,
            /// ConsultarTCP aliases its columns to these same names.
            /// </summary>
            private class CaracteristicasRedondeo
            {
                #region Variables
                public int _NumDec = 0;
                public bool _Redondeo = false;
                public int _Red_21 = 0;
                public int _Red_22 = 0;
                public decimal _Minimo = 0;
                #endregion

                #region Default
                public CaracteristicasRedondeo() { }
                #endregion

                #region Constructores
                public CaracteristicasRedondeo(Tarifa toTarifa)
                {
                    this._NumDec = toTarifa._NumDec;
                    this._Redondeo = toTarifa._Redondeo;
                    this._Red_21 = toTarifa._RedondeoIni;
                    this._Red_22 = toTarifa._RedondeoFin;
                    this._Minimo = toTarifa._PrecioMinimo;
                }

                public CaracteristicasRedondeo(DataRow tdrRow)
                {
                    this._NumDec = Convert.ToInt32(tdrRow["numdec"]);
                    this._Redondeo = Convert.ToBoolean(tdrRow["redondeo"]);
                    this._Red_21 = Convert.ToInt32(tdrRow["red_21"]);
                    this._Red_22 = Convert.ToInt32(tdrRow["red_22"]);
                    this._Minimo = Convert.ToDecimal(tdrRow["minimo"]);
                }
                #endregion
            }

            /// <summary>
            /// Settings of one automatic margin code from COMUNES.TCP; the ap_ flags select
            /// discounts, expenses, margin, VAT handling, rounding inheritance and article margin
            /// updates in ObtenerPrecioSegunTCP.
            /// </summary>
            private class InformacionTCP
            {
                #region Variables
                public string _Codigo = string.Empty;
                public string _Nombre = string.Empty;
                public bool _ap_desc = false;
                public bool _ap_marat = false;
                public bool _ap_marg = false;
                public CaracteristicasRedondeo _oRedondeo = null;
                public bool _ap_iva = false;
                /// <summary>
                /// Cost source: 0 default supplier reference, 1 average purchase cost, 2 last cost,
                /// 3 average stock cost; other values leave the cost at 0.
                /// </summary>
                public int _TipoCoste = 0;
                public bool _ap_gasto = false;
                public bool _ap_red1 = false;
                public bool _ap_red2 = false;
                public bool _ap_redon = false;
                /// <summary>
                /// When true the code inherits the list's minimum price, otherwise no minimum
                /// applies to its prices.
                /// </summary>
                public bool _PVP_Minimo_TarifaVenta = false;
                #endregion

                #region Default
                public InformacionTCP() { }
                #endregion

                #region Constructores
                public InformacionTCP(DataRow tdrTCP)
                {
                    this._Codigo = Convert.ToString(tdrTCP["codigo"]);
                    this._Nombre = Convert.ToString(tdrTCP["nombre"]);
                    this._ap_desc = Convert.ToBoolean(tdrTCP["ap_desc"]);
                    this._ap_marat = Convert.ToBoolean(tdrTCP["ap_marart"]);
                    this._ap_marg = Convert.ToBoolean(tdrTCP["ap_marg"]);
                    this._oRedondeo = new CaracteristicasRedondeo(tdrTCP);
                    this._ap_iva = Convert.ToBoolean(tdrTCP["ap_iva"]);
                    this._TipoCoste = Convert.ToInt32(tdrTCP["tipo_coste"]);
                    this._ap_gasto = Convert.ToBoolean(tdrTCP["ap_gasto"]);
                    this._ap_red1 = Convert.ToBoolean(tdrTCP["ap_red1"]);
                    this._ap_red2 = Convert.ToBoolean(tdrTCP["ap_red2"]);
                    this._ap_redon = Convert.ToBoolean(tdrTCP["ap_redon"]);
                    this._PVP_Minimo_TarifaVenta = Convert.ToBoolean(tdrTCP["pvpm_tv"]);
                }
                #endregion
            }

            /// <summary>
            /// Default supplier reference (predet = 1) of an article, with purchase price,
            /// discounts, expenses, currency and last date.
            /// </summary>
            private class ReferenciasProveedor
            {
                #region Variables
                private string _lcArticulo = null;
                private string _lcTalla = null;
                private string _lcColor = null;
                private DateTime? _ldtFechaUlt = null;
                private int _nLongArt = EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_articulo);
                private int _nLongColor = EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_color);
                private int _nLongTalla = EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_talla);
                public string _Moneda = string.Empty;
                public decimal _PCompra = 0;
                public decimal _Dto1 = 0;
                public decimal _Dto2 = 0;
                public decimal _Dto4 = 0;
                public decimal _Dto5 = 0;
                public decimal _Dto6 = 0;
                public decimal _Dto7 = 0;
                public decimal _Gasto = 0;
                #endregion

                #region Propiedades
                public string _Articulo { get { return _lcArticulo.Trim().PadRight(_nLongArt); } set { _lcArticulo = value; } }
                public string _Talla { get { return _lcTalla.Trim().PadRight(_nLongTalla); } set { _lcTalla = value; } }
                public string _Color { get { return _lcColor.Trim().PadRight(_nLongColor); } set { _lcColor = value; } }
                /// <summary>
                /// A missing date reads as 1 January 1899, so ordering by descending date puts such
                /// references last.
                /// </summary>
                public DateTime? _FechaUlt { get { if (_ldtFechaUlt == null) _ldtFechaUlt = new DateTime(1899, 1, 1); return _ldtFechaUlt; } set { _ldtFechaUlt = value; } }
                #endregion

                #region Default
                public ReferenciasProveedor() { }
                #endregion

                #region Constructores
                public ReferenciasProveedor(DataRow tdrRef)
                {
                    this._Articulo = Convert.ToString(tdrRef["articulo"]);
                    this._Talla = Convert.ToString(tdrRef["talla"]);
                    this._Color = Convert.ToString(tdrRef["color"]);
                    this._Moneda = Convert.ToString(tdrRef["moneda"]);
                    this._PCompra = Convert.ToDecimal(tdrRef["pcompra"]);
                    this._Dto1 = Convert.ToDecimal(tdrRef["dto1"]);
                    this._Dto2 = Convert.ToDecimal(tdrRef["dto2"]);
                    this._Dto4 = Convert.ToDecimal(tdrRef["dto4"]);
                    this._Dto5 = Convert.ToDecimal(tdrRef["dto5"]);
                    this._Dto6 = Convert.ToDecimal(tdrRef["dto6"]);
                    this._Dto7 = Convert.ToDecimal(tdrRef["dto7"]);
                    this._Gasto = Convert.ToDecimal(tdrRef["gasto"]);
                    // An empty fecha_ult, including a database null whose text is empty, is taken
                    // as today, which ranks that reference as the most recent.
                    this._FechaUlt = string.IsNullOrEmpty(tdrRef["fecha_ult"].ToString()) ? DateTime.Today : Convert.ToDateTime(tdrRef["fecha_ult"]);
                }
                #endregion
            }
            #endregion

            #region Variables privadas
            private List<IArticuloPrecio> _lisArticulos = null;
            private Tarifa _loTarifa = null;
            /// <summary>
            /// True when the run started with an empty selection, meaning every article is
            /// recomputed even with a zero increment.
            /// </summary>
            private bool _llActualizarValores = false;
            private string _lcMensajeError = string.Empty;
            private int _nLongArt = EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_articulo);
            private int _nLongColor = EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_color);
            private int _nLongTalla = EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_talla);
            /// <summary>
            /// Size/colour management flag; without it the size-and-colour part of the article
            /// query is never built.
            /// </summary>
            private bool _llColor = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_color"));
            /// <summary>
            /// Company currency from wc_moneda, used as the intermediate currency in
            /// ObtenerPrecioInicial.
            /// </summary>
            private string _lcMoneda = Convert.ToString(EW_GLOBAL._GetVariable("wc_moneda"));
            /// <summary>
            /// Queued UPDATEs of article margins produced by automatic margin codes; run and
            /// cleared by ActualizarMargenTarifasAutomaticas.
            /// </summary>
            private StringBuilder _lcActMargen = new StringBuilder();
            /// <summary>
            /// Automatic margin codes used by the selected articles, loaded by ConsultarTCP.
            /// </summary>
            private List<InformacionTCP> _lstTCPs = new List<InformacionTCP>();
            private List<ReferenciasProveedor> _lstRefProv = new List<ReferenciasProveedor>();
            /// <summary>
            /// Percentage mask used to round recomputed article margins and to format percentages
            /// in incidence texts.
            /// </summary>
            private ewMascara _loMascaraPorcent = new ewMascara(EW_GLOBAL._GetMascara(Diccionarios.KeyDiccionarioMascara.wc_tpc));
            /// <summary>
            /// Price mask per currency; a recalculator of a dependent list receives this same
            /// dictionary.
            /// </summary>
            private Dictionary<string, string> _ldicMascaraPrecio = new Dictionary<string, string>();
            /// <summary>
            /// Dependent lists gathered by ConsultarTarifasBase; the principal column names the
            /// list each row derives from.
            /// </summary>
            private DataTable _ldtTarifaBase = new DataTable();
            /// <summary>
            /// Position of the list being processed and total number of lists, used to spread
            /// progress across the cascade.
            /// </summary>
            private int _lnTarifaActual = 1;
            private int _lnTotalTarifas = 1;
            #endregion
            #endregion

            #region Constructores
            /// <summary>
            /// Holds the owning Tarifa; its current property values, saved or not, drive the
            /// calculation.
            /// </summary>
            public Recalcular(Tarifa toTarifa)
            {
                _loTarifa = toTarifa;
            }
            #endregion

            #region Propiedades
            public List<IArticuloPrecio> _Articulos
            {
                get
                {
                    // A null list is replaced by an empty one on read, so callers can add items
                    // without creating it.
                    if (this._lisArticulos == null) this._lisArticulos = new List<IArticuloPrecio>();
                    return this._lisArticulos;
                }
                set { this._lisArticulos = value; }
            }

            public string _Mensaje_Error { get { return _lcMensajeError; } set { this._lcMensajeError = value; } }
            #endregion

            #region Métodos Privados
            private string MascaraPrecio(string tcMoneda)
            {
                string lcMascara = string.Empty;
                // Looks up each currency once: the company currency reuses the global sales price
                // mask, any other one reads it from a temporary Divisa, and the result is cached.
                if (_ldicMascaraPrecio.ContainsKey(tcMoneda) == false)
                {
                    //Si la moneda que buscamos es la de la empresa, aprovechamos la máscara de la divisa de la empresa
                    if (EW_GLOBAL._Moneda._Codigo.Trim() == tcMoneda.Trim())
                    {
                        lcMascara = EW_GLOBAL._Moneda._MascaraPrecioVenta._Mascara_Net;
                    }
                    //si la moneda que buscamos es diferente a la de la empresa, sacamos la másacara y meterlo en un diccionario
                    else
                    {
                        using (Divisa loMoneda_pvp = new Divisa())
                        {
                            loMoneda_pvp._Codigo = tcMoneda.Trim();
                            lcMascara = loMoneda_pvp._MascaraPrecioVenta._Mascara_Net;
                        }
                    }
                    _ldicMascaraPrecio.Add(tcMoneda, lcMascara);
                }
                else
                {
                    lcMascara = _ldicMascaraPrecio[tcMoneda];
                }
                return lcMascara;
            }

            private int NotificarRecalculo(InformacionTarifa toTarifa, List<IArticuloPrecio> toListaArt, int tnId = 0, string tcError = "")
            {
                Notificacion loNotificacion = null;
                NotificaIconos loEstado = NotificaIconos.warning;
                DataTable ldtDatos = null;

                string lcCategoria = "Recalculo tarifas";
                string lcNombre = "Actualizando tarifa " + toTarifa._Codigo;
                string lcDescrip = "Tarifas";

                // Lists with one item or none are not notified and return 0; the later call with
                // that list also stops here.
                if (toListaArt.Count() <= 1) return 0;

                bool llActualizamos = tnId > 0;

                // A positive id means the second call, which reloads the notification created by
                // the first and turns it into a success or error report.
                if (tnId > 0)
                {
                    Notifica._This._Get(tnId, out loNotificacion);
                    if (!string.IsNullOrWhiteSpace(tcError))
                    {
                        lcNombre = "Incidencias actualizando la tarifa " + toTarifa._Codigo;
                        lcCategoria = tcError;
                    }
                    else
                    {
                        loEstado = NotificaIconos.info;
                        lcNombre = "Tarifa " + toTarifa._Codigo + " actualizada";
                        // Appends the elapsed seconds since the notification was created, rounded
                        // to two decimals.
                        lcNombre = lcNombre + "(" + Convert.ToString(Math.Round((DateTime.Now - loNotificacion._Fecha).TotalSeconds, 2)).Trim() + " seg. )";
                        ldtDatos = toListaArt.AsEnumerable().Select(a => new { a._Articulo, a._Nombre, a._Talla, a._Color, ((ArticuloPrecio)a)._nPrecioOld, a._PrecioOUT, a._Incidencia }).__CopyToDataTable();
                        // Renames the columns for display and attaches the list currency's price
                        // mask to both price columns before serialising the table as XML with its
                        // schema.
                        string lcMascara = this.MascaraPrecio(toTarifa._Moneda.Trim());
                        if (ldtDatos.Columns.Contains("_articulo")) ldtDatos.Columns["_articulo"].ColumnName = "Artículo";
                        if (ldtDatos.Columns.Contains("_nombre")) ldtDatos.Columns["_nombre"].ColumnName = "Nombre";
                        if (ldtDatos.Columns.Contains("_talla")) ldtDatos.Columns["_talla"].ColumnName = "Talla";
                        if (ldtDatos.Columns.Contains("_color")) ldtDatos.Columns["_color"].ColumnName = "Color";
                        if (ldtDatos.Columns.Contains("_nprecioold")) ldtDatos.Columns["_nprecioold"].ExtendedProperties["Mascara"] = lcMascara;
                        if (ldtDatos.Columns.Contains("_nprecioold")) ldtDatos.Columns["_nprecioold"].ColumnName = "Precio anterior";
                        if (ldtDatos.Columns.Contains("_precioout")) ldtDatos.Columns["_precioout"].ExtendedProperties["Mascara"] = lcMascara;
                        if (ldtDatos.Columns.Contains("_precioout")) ldtDatos.Columns["_precioout"].ColumnName = "Precio actual";
                        if (ldtDatos.Columns.Contains("_Incidencia")) ldtDatos.Columns["_incidencia"].ColumnName = "Incidencia";
                        loNotificacion._Datos = FUNCTIONS._DatatableToXMLStringWithSchema(ldtDatos);

                        // On success the notification points to a result viewer class, so the user
                        // can open the table of old and new prices.
                        loNotificacion._Libreria = "brinoria.functions";
                        loNotificacion._Clase = "VisualizadorResultadoProceso";
                        loNotificacion._Accion = true;
                        loNotificacion._Imagen = "table_grey_16";
                    }
                }
                else
                {
                    loNotificacion = new Notificacion();
                }
                loNotificacion._Categoria = lcDescrip;
                loNotificacion._Nombre = lcNombre;
                loNotificacion._Descrip = lcCategoria;
                loNotificacion._Icono = loEstado.ToString();
                loNotificacion._Permanente = false;
                loNotificacion._Visto = false;
                loNotificacion._Usuario = "";
                // The first call adds a warning-style notification; the second updates the same
                // record by id.
                if (llActualizamos)
                {
                    brinoria.functions.Notifica._This._Update(loNotificacion);
                }
                else
                {
                    brinoria.functions.Notifica._This._Add(loNotificacion);
                }
                return loNotificacion._Id;
            }

            private string StringArticulos(bool tlArticulosTallaColor = false)
            {
                string lcArticulos = string.Empty;
                // Plain items give quoted codes; items with size or colour give the quoted
                // concatenation of padded code, size and colour.
                if (!tlArticulosTallaColor)
                    lcArticulos = string.Join(",", _Articulos.Where(lin => (string.IsNullOrWhiteSpace(lin._Talla) && string.IsNullOrWhiteSpace(lin._Color))).Select(x => "'" + x._Articulo + "'"));
                else
                    lcArticulos = string.Join(",", _Articulos.Where(lin => (!string.IsNullOrWhiteSpace(lin._Talla) || !string.IsNullOrWhiteSpace(lin._Color))).Select(x => "'" +
                                                     x._Articulo.Trim().PadRight(_nLongArt) + x._Talla.Trim().PadRight(_nLongTalla) + x._Color.Trim().PadRight(_nLongColor) + "'"));
                return lcArticulos;
            }

            /// <summary>
            /// Método que permite concatenar la condición del intervalo de artículos seleccionados
            /// </summary>
            /// <param name="tcCampo">Código del campo a comparar</param>
            /// <returns>Condición a concatenar en la consulta</returns>
            private string StringIntervaloArticulo(string tcCampo)
            {
                string lcIntervalo = string.Empty;
                // Uses the lowest and highest code in the selection, so the query returns every
                // article in that range; the join in InformacionArticulosSeleccionados then
                // narrows it to the selected items. An empty selection gives no condition, meaning
                // all articles.
                if (_Articulos.Count() > 0)
                {
                    string lcArtDesde = _Articulos.Min(a => a._Articulo);
                    string lcArtHasta = _Articulos.Max(a => a._Articulo);
                    lcIntervalo = tcCampo + " >= " + DB.SQLString(lcArtDesde) + " and " + tcCampo + "<= " + DB.SQLString(lcArtHasta) + " ";
                }
                return lcIntervalo;
            }

            private string ConsultaArticulos(string tcCodigoTarifa)
            {
                // Builds up to two SELECTs with identical columns joined by UNION ALL: plain
                // articles against PVP and size/colour combinations (actua_colo 2) against PVPCOL.
                // Each row carries the stored price (0 when absent), an existe flag, the effective
                // margin and the automatic margin code.
                bool llCombinaciones = false;
                //Artículos por intervalo
                string lcIntervaloArticulo = this.StringIntervaloArticulo("a.codigo");
                // Combinations are queried only with size/colour management on, and then when the
                // selection is empty or holds an item with size or colour.
                if (_llColor)
                    llCombinaciones = _Articulos.Count() == 0 || _Articulos.Where(lin => (!string.IsNullOrWhiteSpace(lin._Talla) || !string.IsNullOrWhiteSpace(lin._Color))).Count() > 0;

                string lcConsulta = "";
                //Porcentajes de margenes artículos
                string lcMargenSubfamilia = DB.SQLIif(DB._DBIsnull("sf.margen"), "0", "sf.margen");
                string lcMargenFamilia = DB.SQLIif(DB._DBIsnull("f.margen"), "0", "f.margen");
                string lcMargenMarca = DB.SQLIif(DB._DBIsnull("m.margen"), "0", "m.margen");
                // Margin priority is subfamily, then family, then brand, each used only when
                // non-zero; the article's own non-zero margin takes precedence in the SELECT
                // itself.
                string lcMargenVentaSegunPrioridad = DB.SQLIif(lcMargenSubfamilia + "!=0", lcMargenSubfamilia, DB.SQLIif(lcMargenFamilia + "!=0", lcMargenFamilia, DB.SQLIif(lcMargenMarca + "!=0", lcMargenMarca, "0")));
                //Código tarifas automáticas
                string lcTarifaAutomaticaSubfamilia = "sf.tcp";
                lcTarifaAutomaticaSubfamilia = DB.SQLIif(DB._DBIsnull(lcTarifaAutomaticaSubfamilia), "''", lcTarifaAutomaticaSubfamilia);
                string lcTarifaAutomaticaFamilia = "f.tcp";
                lcTarifaAutomaticaFamilia = DB.SQLIif(DB._DBIsnull(lcTarifaAutomaticaFamilia), "''", lcTarifaAutomaticaFamilia);
                string lcTarifaAutomaticaMarca = "m.tcp";
                lcTarifaAutomaticaMarca = DB.SQLIif(DB._DBIsnull(lcTarifaAutomaticaMarca), "''", lcTarifaAutomaticaMarca);
                // Same priority for the automatic margin code, taking the first non-empty value,
                // again behind the article's own code.
                string lcTarifaAutomaticaExistente = DB.SQLIif(lcTarifaAutomaticaSubfamilia + "!=''", lcTarifaAutomaticaSubfamilia, DB.SQLIif(lcTarifaAutomaticaFamilia + "!=''", lcTarifaAutomaticaFamilia, DB.SQLIif(lcTarifaAutomaticaMarca + "!=''", lcTarifaAutomaticaMarca, "''")));

                // Plain articles are queried when the selection is empty or contains an item
                // without size and colour; with size/colour management off, every item counts as
                // plain.
                bool llArticuloNormal = (_Articulos.Count() != 0 && _Articulos.Where(lin => (_llColor) ? (string.IsNullOrWhiteSpace(lin._Talla) && string.IsNullOrWhiteSpace(lin._Color)) : true).Count() > 0) || _Articulos.Count() == 0;
                bool llArticuloTallaOColor = (_llColor) ? (_Articulos.Count() != 0 && _Articulos.Where(lin => (!string.IsNullOrWhiteSpace(lin._Talla) || !string.IsNullOrWhiteSpace(lin._Color))).Count() > 0) || _Articulos.Count() == 0 : false;
                //agregamos los artículos sin tallas ni colores
                if (llArticuloNormal)
                {
                    // With size/colour management on, only articles whose actua_colo is 0 or 1 are
                    // priced through PVP.
                    string lcColorSegunGestionTallasColores = (_llColor) ? "(a.actua_colo = 0 or a.actua_colo = 1)" : "";//name="ARTICULO.actua_colo"
                    // The LEFT JOIN to PVP for this list gives pvp 0 and existe 0 to articles with
                    // no stored price yet.
                    lcConsulta = "Select a.codigo as articulo, a.nombre, a.tipo_iva, a.cost_ult1, a.tipo_pvp, a.unicaja, t.iva, '' as talla, '' as color, " +
                                    DB.SQLNvl("p.pvp", 0) + " as pvp, " + DB.SQLIif(DB._DBIsnull("p.pvp"), "0", "1") + " as existe, " +
                                    DB.SQLIif("a.margen != 0", "a.margen", lcMargenVentaSegunPrioridad) + " as margen, " + DB.SQLIif("a.tcp != ''", "a.tcp", lcTarifaAutomaticaExistente) + " as tcp " +
                                    " From " + DB.SQLDatabase("GESTION", "ARTICULO") + " a " +
                                    " Inner Join " + DB.SQLDatabase("GESTION", "TIPO_IVA") +
                                    " t On a.tipo_iva = t.codigo " +
                                    " Left Join " + DB.SQLDatabase("GESTION", "PVP") +
                                    " p On p.articulo = a.codigo and p.tarifa = " + DB.SQLString(tcCodigoTarifa) +
                                    " Left Join " + DB.SQLDatabase("GESTION", "SUBFAM") +
                                    " sf On " + DB.SQLNvl("a.subfamilia", "''") + " = sf.codigo " +
                                    " Left Join " + DB.SQLDatabase("GESTION", "FAMILIAS") +
                                    " f On a.familia = f.codigo " +
                                    " Left Join " + DB.SQLDatabase("GESTION", "MARCAS") +
                                    " m On " + DB.SQLNvl("a.marca", "''") + " = m.codigo " +
                                    ((string.IsNullOrWhiteSpace(lcColorSegunGestionTallasColores) && string.IsNullOrWhiteSpace(lcIntervaloArticulo))
                                        ? "" : " Where " + lcColorSegunGestionTallasColores + ((!string.IsNullOrWhiteSpace(lcColorSegunGestionTallasColores) && !string.IsNullOrWhiteSpace(lcIntervaloArticulo)) ? " and " : " ") + lcIntervaloArticulo);
                }
                //agregamos articulos con talla y color
                if (llCombinaciones && llArticuloTallaOColor)
                {
                    if (!string.IsNullOrWhiteSpace(lcConsulta))
                        lcConsulta += " union all ";
                    // Cost for a combination comes from the most recent supplier reference of that
                    // exact article, size and colour, ranked by fecha_ult then modified; a
                    // combination without a reference gets 0.
                    lcConsulta += "Select a.codigo as articulo, a.nombre, a.tipo_iva, " + DB.SQLNvl("refer.cost_ult1", 0) + " as cost_ult1, a.tipo_pvp, a.unicaja, t.iva, " + DB.SQLNvl("at.talla", DB.SQLString("")) + " as talla, " + DB.SQLNvl("ac.color", DB.SQLString("")) + " as color, " +
                                DB.SQLNvl("p.pvp", 0) + " as pvp, " + DB.SQLIif(DB._DBIsnull("p.pvp"), "0", "1") + " as existe, " +
                                DB.SQLIif("a.margen != 0", "a.margen", lcMargenVentaSegunPrioridad) + " as margen, " + DB.SQLIif("a.tcp != ''", "a.tcp", lcTarifaAutomaticaExistente) + " as tcp " +
                                    " From " + DB.SQLDatabase("COMUNES", "ART_TALL") + " at " +
                                    " Full join " + DB.SQLDatabase("COMUNES", "ART_COLO") +
                                    " ac on at.articulo = ac.articulo " +
                                    " Inner Join " + DB.SQLDatabase("GESTION", "ARTICULO") +
                                    " a on a.codigo = at.articulo " +
                                    " Inner Join " + DB.SQLDatabase("GESTION", "TIPO_IVA") +
                                    " t On a.tipo_iva = t.codigo " +
                                    " Left Join " + DB.SQLDatabase("GESTION", "PVPCOL") +
                                    " p " +
                                    " On p.articulo = a.codigo and p.talla = at.talla and p.color = ac.color and p.tarifa = " + DB.SQLString(tcCodigoTarifa) +
                                    " Left Join " + DB.SQLDatabase("GESTION", "SUBFAM") +
                                    " sf On " + DB.SQLNvl("a.subfamilia", "''") + " = sf.codigo " +
                                    " Left Join " + DB.SQLDatabase("GESTION", "FAMILIAS") +
                                    " f On a.familia = f.codigo " +
                                    " Left Join " + DB.SQLDatabase("GESTION", "MARCAS") +
                                    " m On " + DB.SQLNvl("a.marca", "''") + " = m.codigo " +
                                    " Left Join " +
                                    " (Select articulo, talla, color, coste as cost_ult1, " +
                                    " Row_number() Over (Partition By articulo, talla, color Order By fecha_ult Desc, modified Desc) AS RowNum" +
                                    " From " + DB.SQLDatabase("GESTION", "REFERPRO") + " ) as refer On " +
                                    " refer.RowNum = 1 and refer.articulo = a.codigo and refer.talla = at.talla and refer.color = ac.color" +
                                    " Where a.actua_colo = 2 " +
                                    ((!string.IsNullOrWhiteSpace(lcIntervaloArticulo)) ? " and " : " ") + lcIntervaloArticulo;
                }
                return lcConsulta;
            }

            private bool InformacionArticulosSeleccionados(string tcCodigoTarifa)
            {
                // Company margin and automatic margin code used as fallbacks for items whose row
                // has a zero margin or a blank code.
                decimal lnMargenEmpresa = EW_GLOBAL._Empresa._MargenTCP;
                string lcTcpEmpresa = EW_GLOBAL._Empresa._TCP;
                DataTable ldtDatos = new DataTable();
                string lcConsulta = this.ConsultaArticulos(tcCodigoTarifa);
                if (string.IsNullOrWhiteSpace(lcConsulta))
                {
                    _Mensaje_Error = "Error en la consulta de los precios a recalcular";
                    return false;
                }
                bool llOk = DB.SQLExec(lcConsulta, ref ldtDatos);
                // No rows counts as failure with its own message, so callers stop before computing
                // anything.
                if (!llOk || ldtDatos.Rows.Count == 0)
                {
                    _Mensaje_Error = !llOk ? "Error en la consulta de los precios a recalcular" : "No existen precios para recalcular";
                    return false;
                }

                //llenarInfo
                if (_Articulos.Count == 0)
                {
                    // With an empty selection every returned row becomes an item, and the stored
                    // price is both the input price and the old price.
                    _Articulos = new List<IArticuloPrecio>(ldtDatos.AsEnumerable()
                                    .Select(row => new ArticuloPrecio()
                                    {
                                        _Articulo = Convert.ToString(row["articulo"]),
                                        _Nombre = Convert.ToString(row["nombre"]),
                                        _PrecioIN = Convert.ToDecimal(row["pvp"]),
                                        _Talla = Convert.ToString(row["talla"]),
                                        _Color = Convert.ToString(row["color"]),
                                        _nIva = Convert.ToDecimal(row["iva"]),
                                        _nCostUlt = Convert.ToDecimal(row["cost_ult1"]),
                                        _nTipoPvp = Convert.ToInt32(row["tipo_pvp"]),
                                        _nUnicaja = Convert.ToDecimal(row["unicaja"]),
                                        _lExiste = Convert.ToBoolean(row["existe"]),
                                        _nMargen = Convert.ToDecimal(row["margen"]) == 0 ? lnMargenEmpresa : Convert.ToDecimal(row["margen"]),
                                        _cTcp = string.IsNullOrWhiteSpace(Convert.ToString(row["tcp"])) ? lcTcpEmpresa : Convert.ToString(row["tcp"]),
                                        _nPrecioOld = Convert.ToDecimal(row["pvp"])
                                    }));
                }
                else
                {
                    // With a given selection, each returned row is first turned into an item to
                    // join against.
                    List<ArticuloPrecio> laListaArtPrec = ldtDatos.AsEnumerable().Select(row => new ArticuloPrecio()
                    {
                        _Articulo = Convert.ToString(row["articulo"]),
                        _Nombre = Convert.ToString(row["nombre"]),
                        _PrecioIN = Convert.ToDecimal(row["pvp"]),
                        _Talla = Convert.ToString(row["talla"]),
                        _Color = Convert.ToString(row["color"]),
                        _nIva = Convert.ToDecimal(row["iva"]),
                        _nCostUlt = Convert.ToDecimal(row["cost_ult1"]),
                        _nTipoPvp = Convert.ToInt32(row["tipo_pvp"]),
                        _nUnicaja = Convert.ToDecimal(row["unicaja"]),
                        _lExiste = Convert.ToBoolean(row["existe"]),
                        _nMargen = Convert.ToDecimal(row["margen"]) == 0 ? lnMargenEmpresa : Convert.ToDecimal(row["margen"]),
                        _cTcp = string.IsNullOrWhiteSpace(Convert.ToString(row["tcp"])) ? lcTcpEmpresa : Convert.ToString(row["tcp"]),
                        _nPrecioOld = Convert.ToDecimal(row["pvp"])
                    }).ToList();
                    // Inner-joins the selection with the rows on code plus size plus colour:
                    // selected items the query did not return are dropped, a caller-supplied
                    // _PrecioIN wins over the stored price, and every other value comes from the
                    // query.
                    _Articulos = new List<IArticuloPrecio>(_Articulos.DefaultIfEmpty().Join(laListaArtPrec,
                                                a => string.Concat(a._Articulo, !string.IsNullOrWhiteSpace(a._Talla) ? a._Talla : "", !string.IsNullOrWhiteSpace(a._Color) ? a._Color : ""),
                                                aux => string.Concat(aux._Articulo, !string.IsNullOrWhiteSpace(aux._Talla) ? aux._Talla : "", !string.IsNullOrWhiteSpace(aux._Color) ? aux._Color : ""),
                                                (a, aux) => new ArticuloPrecio()
                                                {
                                                    _Articulo = a._Articulo,
                                                    _Nombre = aux._Nombre,
                                                    _PrecioIN = a._PrecioIN != null ? a._PrecioIN : aux._PrecioIN,
                                                    _Talla = a._Talla,
                                                    _Color = a._Color,
                                                    _nIva = aux._nIva,
                                                    _nCostUlt = aux._nCostUlt,
                                                    _nTipoPvp = aux._nTipoPvp,
                                                    _nUnicaja = aux._nUnicaja,
                                                    _lExiste = aux._lExiste,
                                                    _nMargen = aux._nMargen == 0 ? lnMargenEmpresa : aux._nMargen,
                                                    _cTcp = string.IsNullOrWhiteSpace(aux._cTcp) ? lcTcpEmpresa : aux._cTcp,
                                                    _nPrecioOld = aux._nPrecioOld
                                                }));
                }
                ldtDatos.Clear();
                ldtDatos = null;
                return llOk;
            }

            private bool ConsultarTCP()
            {
                bool llOk = true;
                _lstTCPs.Clear();
                // Distinct automatic margin codes among the selected items; a code missing from
                // COMUNES.TCP leaves its items at 0 in mode 3.
                var laTCPs = _Articulos.Where(TipoTCPS => !string.IsNullOrWhiteSpace(((ArticuloPrecio)TipoTCPS)._cTcp)).GroupBy(TipoTCPS => ((ArticuloPrecio)TipoTCPS)._cTcp).Select(g => new { tcp = g.Key });
                if (laTCPs != null && laTCPs.Count() > 0)
                {
                    DataTable ldtDatos = new DataTable();
                    string lcTCPS = string.Join(",", laTCPs.Select(x => "'" + x.tcp + "'"));
                    // Columns are aliased to the layout read by CaracteristicasRedondeo: red_1
                    // becomes numdec, stepped rounding is forced on and the minimum is 0.
                    llOk = DB.SQLExec("Select codigo, nombre, ap_desc, ap_marart, ap_marg, ap_red1, ap_red2, red_1 as numdec, red_21, red_22, ap_iva, tipo_coste, ap_redon," +
                                 DB.SQLTrue() + " as redondeo, ap_gasto, 0 as minimo, pvpm_tv " +
                                 " From " + DB.SQLDatabase("COMUNES", "TCP") +
                                 " Where codigo in (" + lcTCPS + ")", ref ldtDatos);
                    if (!llOk)
                    {
                        _Mensaje_Error = "Error en la consulta de las tarifas automáticas";
                    }
                    else
                    {
                        if (ldtDatos.Rows.Count != 0)
                        {
                            _lstTCPs = ldtDatos.AsEnumerable().Select(row => new InformacionTCP(row)).ToList();
                        }
                    }
                    ldtDatos.Clear();
                    ldtDatos = null;
                }
                return llOk;
            }

            private bool ConsultarReferpro()
            {
                _lstRefProv.Clear();
                // Loads default supplier references for the selection's code range; an empty
                // selection loads all of them.
                string lcIntArticulo = this.StringIntervaloArticulo("articulo");
                string lcConsulta = "Select articulo, talla, color, moneda, pcompra, dto1, dto2, dto4, dto5, dto6, dto7, gasto, fecha_ult" +
                                    " From " + DB.SQLDatabase("GESTION", "REFERPRO") +
                                    " Where predet = 1 " + ((!string.IsNullOrWhiteSpace(lcIntArticulo)) ? " and " : "") + lcIntArticulo;
                if (string.IsNullOrWhiteSpace(lcConsulta))
                {
                    _Mensaje_Error = "Error en la consulta de las referencias de proveedor";
                    return false;
                }
                DataTable ldtDatos = new DataTable();
                bool llOk = DB.SQLExec(lcConsulta, ref ldtDatos);
                if (!llOk)
                {
                    _Mensaje_Error = "Error en la consulta de las referencias de proveedor";
                }
                else
                {
                    // Replaces the reference list only on success; after a failed query the list
                    // stays empty because it was cleared first.
                    _lstRefProv = ldtDatos.AsEnumerable().Select(row => new ReferenciasProveedor(row)).ToList();
                }
                ldtDatos.Clear();
                ldtDatos = null;
                return llOk;
            }

            private decimal ObtenerPrecioSegunTCP(InformacionTarifa toInfTarifa, ArticuloPrecio toArtPrec, InformacionTCP toTCP)
            {
                // Prices an item under its automatic margin code. Two costs are derived:
                // lnCostDts, with discounts and expenses only where the code's flags allow, is the
                // price base; lnCosteCalculado feeds the article margin update. Then margin, VAT
                // and the code's rounding apply, and the rounding can inherit the list's decimals,
                // endings and minimum. Items without a code return 0.
                if (string.IsNullOrWhiteSpace(toArtPrec._cTcp)) return 0;
                int lnTipoCoste = toTCP._TipoCoste;
                bool llModifica = true;
                decimal lnDto1 = 0;
                decimal lnDto2 = 0;
                decimal lnDto4 = 0;
                decimal lnDto5 = 0;
                decimal lnDto6 = 0;
                decimal lnDto7 = 0;
                decimal lnGasto = 0;
                decimal lnCostDts = 0;
                decimal lnPrecio = 0;
                decimal lnPrecioAux = 0;
                decimal lnCosteCalculado = 0;
                switch (lnTipoCoste)
                {
                    //081 - Venta pesada pero suponemos que será siempre sobre la última referencia de provedor
                    case 0:
                        if (_lstRefProv != null && _lstRefProv.Count() > 0)
                        {
                            // Most recent default reference for the article, matching size and
                            // colour only when the item has them.
                            ReferenciasProveedor lRefPrePedido = _lstRefProv.Where(r => (r._Articulo == toArtPrec._Articulo && (!string.IsNullOrWhiteSpace(toArtPrec._Talla) ? r._Talla == toArtPrec._Talla : true)
                                                                                        && (string.IsNullOrWhiteSpace(toArtPrec._Color) ? true : r._Color == toArtPrec._Color))).OrderByDescending(r => r._FechaUlt).FirstOrDefault();
                            if (lRefPrePedido != null)
                            {
                                if (toTCP._ap_desc)
                                {
                                    lnDto1 = lRefPrePedido._Dto1;
                                    lnDto2 = lRefPrePedido._Dto2;
                                    lnDto4 = lRefPrePedido._Dto4;
                                    lnDto5 = lRefPrePedido._Dto5;
                                    lnDto6 = lRefPrePedido._Dto6;
                                    lnDto7 = lRefPrePedido._Dto7;
                                }
                                if (toTCP._ap_gasto)
                                {
                                    lnGasto = lRefPrePedido._Gasto;
                                }
                                lnCostDts = lRefPrePedido._PCompra;
                                // Example: purchase 100, discounts 10 and 5, expense 2 with
                                // ap_desc and ap_gasto gives 100 × 0.9 × 0.95 + 2 = 87.5.
                                lnCostDts = lnCostDts * (1 - lnDto1 / 100) * (1 - lnDto2 / 100) * (1 - lnDto4 / 100) * (1 - lnDto5 / 100) * (1 - lnDto6 / 100) * (1 - lnDto7 / 100) + lnGasto;
                                // The margin cost applies every discount regardless of ap_desc and
                                // never the expense (85.5 in the example), and is divided by units
                                // per box when tipo_pvp is 3.
                                lnCosteCalculado = Convert.ToDecimal(lRefPrePedido._PCompra) * (1 - lRefPrePedido._Dto1 / 100) * (1 - lRefPrePedido._Dto2 / 100) * (1 - lRefPrePedido._Dto4 / 100) * (1 - lRefPrePedido._Dto5 / 100)
                                             * (1 - lRefPrePedido._Dto6 / 100) * (1 - lRefPrePedido._Dto7 / 100);
                                if (toArtPrec._nTipoPvp == 3 && toArtPrec._nUnicaja != 0)
                                {
                                    lnCosteCalculado = lnCosteCalculado / toArtPrec._nUnicaja;
                                }
                                // Reference costs are converted from the reference currency
                                // straight into the list currency.
                                if (lRefPrePedido._Moneda != toInfTarifa._Moneda)
                                {
                                    lnCostDts = Divisa._Convertir_Importe_Moneda(lnCostDts, lRefPrePedido._Moneda, toInfTarifa._Moneda);
                                    lnCosteCalculado = Divisa._Convertir_Importe_Moneda(lnCosteCalculado, lRefPrePedido._Moneda, toInfTarifa._Moneda);
                                }
                            }
                        }
                        break;
                    //081 - Venta pesada
                    case 1:
                        using (Articulo o_art = new Articulo(toArtPrec._Articulo, toArtPrec._Talla, toArtPrec._Color))
                        {
                            // The stock calculation type is switched to Stocks for the average
                            // unless it is Peso, and restored afterwards so the article object is
                            // left as found.
                            Stock.TipoCalculo ltTipoCalculoAnterior = o_art._Stock._TipoCalculo;
                            if (o_art._Stock._TipoCalculo != Stock.TipoCalculo.Peso)
                            {
                                o_art._Stock._TipoCalculo = Stock.TipoCalculo.Stocks;
                            }
                            lnCosteCalculado = o_art._Coste_Medio_Compra();
                            o_art._Stock._TipoCalculo = ltTipoCalculoAnterior;
                        }

                        // Article costs are in company currency and are converted only when the
                        // list uses another one.
                        if (EW_GLOBAL._Moneda._Codigo != toInfTarifa._Moneda)
                        {
                            lnCosteCalculado = Divisa._Convertir_Importe_Moneda(lnCosteCalculado, EW_GLOBAL._Moneda._Codigo, toInfTarifa._Moneda);
                        }

                        lnCostDts = lnCosteCalculado;
                        break;
                    //081 - Venta pesada
                    case 2:
                        lnCosteCalculado = toArtPrec._nCostUlt;
                        if (EW_GLOBAL._Moneda._Codigo != toInfTarifa._Moneda)
                        {
                            lnCosteCalculado = Divisa._Convertir_Importe_Moneda(lnCosteCalculado, EW_GLOBAL._Moneda._Codigo, toInfTarifa._Moneda);
                        }

                        // Same unit scaling as ObtenerPrecioInicial: times units per box for
                        // tipo_pvp 2, times 1000 for tipo_pvp 4.
                        if (toArtPrec._nTipoPvp == 2 && toArtPrec._nUnicaja != 0)
                        {
                            lnCosteCalculado = lnCosteCalculado * toArtPrec._nUnicaja;
                        }
                        else if (toArtPrec._nTipoPvp == 4)
                        {
                            lnCosteCalculado = lnCosteCalculado * 1000;
                        }
                        lnCostDts = lnCosteCalculado;
                        break;
                    case 3:
                        using (Articulo o_art = new Articulo(toArtPrec._Articulo, toArtPrec._Talla, toArtPrec._Color))
                        {
                            Stock.TipoCalculo ltTipoCalculoAnterior = o_art._Stock._TipoCalculo;
                            if (o_art._Stock._TipoCalculo != Stock.TipoCalculo.Peso)
                            {
                                o_art._Stock._TipoCalculo = Stock.TipoCalculo.Stocks;
                            }
                            lnCosteCalculado = o_art._Coste_Medio_stock();
                            o_art._Stock._TipoCalculo = ltTipoCalculoAnterior;
                        }

                        if (EW_GLOBAL._Moneda._Codigo != toInfTarifa._Moneda)
                        {
                            lnCosteCalculado = Divisa._Convertir_Importe_Moneda(lnCosteCalculado, EW_GLOBAL._Moneda._Codigo, toInfTarifa._Moneda);
                        }
                        lnCostDts = lnCosteCalculado;
                        break;
                }

                // With ap_iva the input price is kept and no margin is applied. llModifica stays
                // true only when neither ap_iva nor ap_marg applies, and it decides which cost the
                // margin update below uses.
                if (toTCP._ap_iva)
                {
                    llModifica = false;
                    lnPrecio = lnPrecioAux = Convert.ToDecimal(toArtPrec._PrecioIN);
                }
                else
                {
                    lnPrecio = lnPrecioAux = lnCostDts;
                    if (toTCP._ap_marg)
                    {
                        llModifica = false;
                        if (toTCP._ap_redon)
                        {
                            // With ap_redon the margin goes through this constant-based product
                            // instead of the division form, so ValidarPorcentaje is not consulted.
                            lnPrecio = lnPrecio * (new decimal(100, 0, 0, false, 2) + toArtPrec._nMargen / 100);
                        }
                        else if (!ValidarPorcentaje(toArtPrec._nMargen, toArtPrec))
                        {
                            // A margin of exactly 100 would divide by zero; ValidarPorcentaje
                            // records the incidence and the price becomes 0.
                            lnPrecio = 0.0m;
                        }
                        else
                        {
                            // Margin on selling price: cost 80 with margin 20 gives 80 / 0.8 =
                            // 100.
                            lnPrecio = lnPrecio / (1 - toArtPrec._nMargen / 100);
                        }
                    }
                }

                // VAT is added here only when the list includes VAT and the code does not keep the
                // input price.
                if (toInfTarifa._IvaInc && toTCP._ap_iva == false)
                {
                    lnPrecio = lnPrecio * (1 + toArtPrec._nIva / 100);
                }

                // The rounding object belongs to the shared _lstTCPs entry and is changed in
                // place, so each call first rebuilds these settings from the current list. Without
                // ap_red1 or ap_red2 no stepped rounding is done and the list's decimals apply.
                if (!toTCP._ap_red1 && !toTCP._ap_red2)
                {
                    toTCP._oRedondeo._Redondeo = false;
                    toTCP._oRedondeo._NumDec = toInfTarifa._oRedondeo._NumDec;
                }
                else
                {
                    //Si no actualizamos IVA, comprovamos condiciones de caract redondeo herencia
                    toTCP._oRedondeo._Redondeo = (toTCP._ap_red1 || (toTCP._ap_red2 && toInfTarifa._oRedondeo._Redondeo)) && !toTCP._ap_iva;
                    if (toTCP._ap_red2)
                    {
                        toTCP._oRedondeo._NumDec = toInfTarifa._oRedondeo._NumDec;
                        if (toTCP._oRedondeo._Redondeo)
                        {
                            toTCP._oRedondeo._Red_21 = toInfTarifa._oRedondeo._Red_21;
                            toTCP._oRedondeo._Red_22 = toInfTarifa._oRedondeo._Red_22;
                        }
                    }
                }

                if (toTCP._PVP_Minimo_TarifaVenta)
                {
                    toTCP._oRedondeo._Minimo = toInfTarifa._oRedondeo._Minimo;
                }
                else
                {
                    // A minimum of -1 disables the floor, since
                    // RedondearPrecioSegunCaracteristicas only applies positive minimums.
                    toTCP._oRedondeo._Minimo = -1;
                }

                // Negative prices are flagged before rounding; the rounded result is returned,
                // which is why CalcularPrecioNuevo skips its own rounding in mode 3.
                this.ValidarPrecioCalculado(lnPrecio, toArtPrec);
                lnPrecio = RedondearPrecioSegunCaracteristicas(lnPrecio, toTCP._oRedondeo, toArtPrec);
                // With ap_marat the article's margin is recomputed from the final price without
                // VAT. Price 121 with 21% VAT included holds 21 of VAT; with cost 80 the margin is
                // (121 − 21 − 80) / 80 × 100 = 25. The update is queued, not run, and keyed by
                // article code only.
                if (toTCP._ap_marat && lnPrecio != 0)
                {
                    decimal lnIvaIncLine = 0;
                    if (toInfTarifa._IvaInc)
                    {
                        lnIvaIncLine = lnPrecio - lnPrecio / (1 + toArtPrec._nIva / 100);
                    }
                    lnPrecioAux = lnPrecio;
                    decimal lnMargen_Auto = 0;
                    // lnCosteCalculado is used when non-zero and the cost path was taken;
                    // otherwise lnCostDts, and the margin stays 0 when both are zero.
                    if (lnCosteCalculado != 0 & llModifica)
                    {
                        lnMargen_Auto = (lnPrecioAux - lnIvaIncLine - lnCosteCalculado) / lnCosteCalculado * 100;
                    }
                    else if (lnCostDts != 0)
                    {
                        lnMargen_Auto = (lnPrecioAux - lnIvaIncLine - lnCostDts) / lnCostDts * 100;
                    }
                    lnMargen_Auto = _loMascaraPorcent.Redondeo(lnMargen_Auto);
                    _lcActMargen.Append(" Update " + DB.SQLDatabase("GESTION", "ARTICULO") + " set margen = " + DB.SQLString(lnMargen_Auto) + " Where codigo = " + DB.SQLString(toArtPrec._Articulo) + ";");
                }
                // Margin updates queued here run only when CalcularPrecioNuevo finishes its loop.
                return lnPrecio;
            }

            private decimal ObtenerPrecioInicial(InformacionTarifa toInfTarifa, ArticuloPrecio toArtPrec)
            {
                decimal lnInicial = 0;
                // Starting price by list mode: 2 last cost, 3 automatic margin code, 5 default
                // supplier reference, anything else the input price.
                switch (toInfTarifa._Coste)
                {
                    //081 - Venta pesada
                    case 2:
                        lnInicial = toArtPrec._nCostUlt;
                        // Last cost is in company currency (_lcMoneda) and is converted only when
                        // non-zero and the list uses another currency.
                        if (lnInicial != 0 && toInfTarifa._Moneda != _lcMoneda)
                        {
                            lnInicial = Divisa._Convertir_Importe_Moneda(lnInicial, _lcMoneda, toInfTarifa._Moneda);
                        }

                        // tipo_pvp 2 multiplies by units per box and tipo_pvp 4 by 1000, matching
                        // the scaling in ObtenerPrecioSegunTCP.
                        if (toArtPrec._nTipoPvp == 2 && toArtPrec._nUnicaja != 0)
                        {
                            lnInicial = lnInicial * toArtPrec._nUnicaja;
                        }
                        else if (toArtPrec._nTipoPvp == 4)
                        {
                            lnInicial = lnInicial * 1000;
                        }
                        break;
                    case 3:
                        if (_lstTCPs != null && _lstTCPs.Count > 0 && !string.IsNullOrWhiteSpace(toArtPrec._cTcp))
                        {
                            // Items whose code is missing from _lstTCPs keep a starting price of
                            // 0.
                            var lTCP = _lstTCPs.Where(t => t._Codigo == toArtPrec._cTcp);
                            if (lTCP != null && lTCP.Count() > 0)
                            {
                                lnInicial = this.ObtenerPrecioSegunTCP(toInfTarifa, toArtPrec, lTCP.First());
                            }
                        }
                        break;
                    //081 - Venta pesada pero suponemos que será siempre sobre la última referencia de provedor
                    case 5:
                        if (_lstRefProv != null && _lstRefProv.Count() > 0)
                        {
                            ReferenciasProveedor lRefPrePedido = _lstRefProv.Where(r => (r._Articulo == toArtPrec._Articulo && (!string.IsNullOrWhiteSpace(toArtPrec._Talla) ? r._Talla == toArtPrec._Talla : true)
                                                                                        && (string.IsNullOrWhiteSpace(toArtPrec._Color) ? true : r._Color == toArtPrec._Color))).OrderByDescending(r => r._FechaUlt).FirstOrDefault();
                            if (lRefPrePedido != null)
                            {
                                lnInicial = lRefPrePedido._PCompra;
                            }

                            // The division by units per box also runs when no reference matched,
                            // which leaves 0.
                            if (toArtPrec._nTipoPvp == 3 && toArtPrec._nUnicaja != 0)
                            {
                                lnInicial = lnInicial / toArtPrec._nUnicaja;
                            }
                            // A foreign purchase price goes through the company currency to the
                            // list currency in two steps; a reference already in company currency
                            // needs only the second one.
                            if (lnInicial != 0 && lRefPrePedido != null && lRefPrePedido._Moneda != toInfTarifa._Moneda)
                            {
                                if (lRefPrePedido._Moneda != _lcMoneda)
                                    lnInicial = Divisa._Convertir_Importe_Moneda(lnInicial, lRefPrePedido._Moneda, _lcMoneda);
                                lnInicial = Divisa._Convertir_Importe_Moneda(lnInicial, _lcMoneda, toInfTarifa._Moneda);
                            }
                        }
                        break;
                    default:
                        // Modes without a cost source start from the input price; a null input
                        // price converts to 0.
                        lnInicial = Convert.ToDecimal(toArtPrec._PrecioIN);
                        break;
                }
                return lnInicial;
            }

            private bool CalcularPrecioNuevo(InformacionTarifa toInfTarifa, InformacionTarifa toInfTarifaOrigen)
            {
                // Decides whether input prices are copied unchanged: that needs a zero increment
                // and, with a base list, the same currency and VAT setting.
                bool llNoIncremento = toInfTarifa._Incremento == 0;
                bool llIVAIncTarifaOrigen = false;
                string lcMonedaOrigen = _loTarifa._Moneda;

                if (toInfTarifaOrigen != null)
                {
                    //080 - Los precios se calculan linealmente respecto a los del artículo (código de tarifa inexistente). Capar incremento a 0
                    llNoIncremento = llNoIncremento && toInfTarifa._Moneda == toInfTarifaOrigen._Moneda && toInfTarifa._IvaInc == toInfTarifaOrigen._IvaInc;
                    llIVAIncTarifaOrigen = toInfTarifaOrigen._IvaInc;
                    lcMonedaOrigen = toInfTarifaOrigen._Moneda;
                }
                // Full recalculations (selection empty at the start) and automatic lists always
                // compute, even with a zero increment.
                llNoIncremento = _llActualizarValores || toInfTarifa._TarifaAutomatica ? false : llNoIncremento;

                // Type 0 lists without a base keep their input prices; with an empty selection
                // these are the stored prices, which are then rounded again and written back.
                if (_loTarifa._TipoCalculo == 0 && toInfTarifaOrigen == null)
                {
                    llNoIncremento = true;
                }

                // Supplier references are needed by modes 3 and 5, automatic margin codes only by
                // mode 3; a failed load aborts before any price is computed.
                if (toInfTarifa._Coste == 3 || toInfTarifa._Coste == 5)
                {
                    if (!this.ConsultarReferpro()) return false;
                    if (toInfTarifa._Coste == 3 && !this.ConsultarTCP()) return false;
                }
                decimal lnPrecio = 0.0m;
                int lnTantoPorciento = 0;
                foreach (ArticuloPrecio loArticulo in this._Articulos)
                {
                    if (llNoIncremento)
                    {
                        lnPrecio = Convert.ToDecimal(loArticulo._PrecioIN);
                    }
                    else
                    {
                        lnPrecio = this.ObtenerPrecioInicial(toInfTarifa, loArticulo);
                        // A VAT-inclusive base price becomes a net price first; VAT is added back
                        // later if this list includes it. Example: 121 with 21% VAT becomes 100.
                        if (llIVAIncTarifaOrigen)
                        {
                            lnPrecio = lnPrecio / (1 + loArticulo._nIva / 100);
                        }

                        // Own-margin mode: each article's margin replaces the list increment, and
                        // a zero starting price stays 0 instead of becoming the bare margin.
                        if (toInfTarifa._LMarTCP)
                        {
                            if (lnPrecio != 0)
                            {
                                if (toInfTarifa._Porcentage)
                                {
                                    if (toInfTarifa._TipoTPC == 2)
                                    {
                                        if (!ValidarPorcentaje(loArticulo._nMargen, loArticulo)) lnPrecio = 0.0m;
                                        else lnPrecio = lnPrecio / (1 - loArticulo._nMargen / 100);
                                    }
                                    else
                                    {
                                        lnPrecio = lnPrecio * (1 + loArticulo._nMargen / 100);
                                    }
                                }
                                else
                                {
                                    lnPrecio = lnPrecio + loArticulo._nMargen;
                                }
                            }
                        }
                        else if (toInfTarifa._Porcentage)
                        {
                            // Example with starting price 80 and increment 20%: margin type 2
                            // gives 100, other types 96; a fixed increment of 20 gives 100.
                            if (toInfTarifa._TipoTPC == 2)
                            {
                                if (!ValidarPorcentaje(toInfTarifa._Incremento, loArticulo)) lnPrecio = 0.0m;
                                else lnPrecio = lnPrecio / (1 - toInfTarifa._Incremento / 100);
                            }
                            else
                            {
                                lnPrecio = lnPrecio * (1 + toInfTarifa._Incremento / 100);
                            }
                        }
                        else
                        {
                            lnPrecio = lnPrecio + toInfTarifa._Incremento;
                        }

                        // Converts from the base list's currency; without a base the origin is
                        // this list's own currency, so nothing is converted. A zero price skips
                        // the conversion.
                        if (lnPrecio != 0 && toInfTarifa._Moneda != lcMonedaOrigen)
                        {
                            lnPrecio = Divisa._Convertir_Importe_Moneda(lnPrecio, lcMonedaOrigen, toInfTarifa._Moneda);
                        }

                        // Mode 3 is excluded because ObtenerPrecioSegunTCP already added VAT.
                        if (toInfTarifa._IvaInc && toInfTarifa._Coste != 3)
                        {
                            lnPrecio = lnPrecio * (1 + loArticulo._nIva / 100);
                        }
                    }
                    // Names the base list in the negative-price incidence only when it differs
                    // from this list.
                    string lcTarifa_base = toInfTarifaOrigen != null && !string.IsNullOrWhiteSpace(toInfTarifaOrigen._Codigo) && toInfTarifa._Codigo != toInfTarifaOrigen._Codigo ? toInfTarifaOrigen._Codigo : "";
                    this.ValidarPrecioCalculado(lnPrecio, loArticulo, lcTarifa_base);
                    // Mode 3 prices were already rounded under the automatic code's settings and
                    // are stored as they are.
                    loArticulo._nPrecioOUT = toInfTarifa._Coste == 3 ? lnPrecio : this.RedondearPrecioSegunCaracteristicas(lnPrecio, toInfTarifa._oRedondeo, loArticulo);
                    if (_EstadoProceso != null)
                    {
                        // Progress is reported per item with its 1-based position in the
                        // selection.
                        lnTantoPorciento++;
                        this.EstadoProceso(lnTantoPorciento);
                    }
                }
                // The loop's result is not a failure condition; only the queued margin batch can
                // make this method return false at this point.
                return this.ActualizarMargenTarifasAutomaticas();
            }

            private bool ValidarPorcentaje(decimal tnPorcentaje, ArticuloPrecio toArtPrec)
            {
                // Returns false only for exactly 100, which would divide by zero. Above 100 the
                // division proceeds and gives a negative price, for example 80 / (1 − 1.5) = −160,
                // so only an incidence is recorded.
                if (tnPorcentaje == 100)
                {
                    toArtPrec._cIncidencia = "Al aplicar el porcentaje de ventas " + this._loMascaraPorcent.StringFormatNet(tnPorcentaje).Trim();
                    toArtPrec._cIncidencia += " origina una división por cero. El precio de la tarifa queda a 0 €.";
                    return false;
                }
                else if (tnPorcentaje > 100)
                {
                    toArtPrec._cIncidencia = "Al aplicar el porcentaje de ventas " + this._loMascaraPorcent.StringFormatNet(tnPorcentaje).Trim();
                    toArtPrec._cIncidencia += " origina un precio de venta negativo.";
                }
                return true;
            }

            private void ValidarPrecioCalculado(decimal tnPrecio, ArticuloPrecio toArtPrec, string tcTarifaBase = "")
            {
                string lcMensajeTB = !string.IsNullOrWhiteSpace(tcTarifaBase) ? " (según tarifa base " + tcTarifaBase.Trim() + ")" : "";
                // Records a negative price only when the item has no incidence yet, so an earlier,
                // more specific message is kept.
                if (tnPrecio < 0 && string.IsNullOrWhiteSpace(toArtPrec._Incidencia))
                {
                    toArtPrec._cIncidencia = "El recálculo ha originado un precio de venta negativo" + lcMensajeTB + ".";
                }
            }

            private void EstadoProceso(int tnPosArt)
            {
                // Percentage over all lists in the cascade, reserving ten extra steps per list for
                // the write phase. Example: 90 items, 2 lists, second list, item 46: (90 × 1 + 46)
                // / ((90 + 10) × 2) × 100 = 68.
                double ldoArticulos = (_Articulos.Count + 10) * _lnTotalTarifas;
                int lnTantoPorciento = Convert.ToInt32(FUNCTIONS._Round((((_Articulos.Count * (_lnTarifaActual - 1)) + tnPosArt) / ldoArticulos) * 100, 0));
                _EstadoProceso(ref lnTantoPorciento);
            }

            private bool ActualizarMargenTarifasAutomaticas()
            {
                // Runs the queued margin updates as one batch and empties the queue on success and
                // on failure alike.
                if (_lcActMargen.Length > 0)
                {
                    int lnRegistros;
                    if (!DB.SQLExec(_lcActMargen.ToString(), out lnRegistros))
                    {
                        _Mensaje_Error = "Error al actualizar el margen ";
                        _lcActMargen.Clear();
                        return false;
                    }
                    _lcActMargen.Clear();
                }
                return true;
            }

            private decimal RedondearPrecioSegunCaracteristicas(decimal tnNuevoPrecio, CaracteristicasRedondeo toRedondeo, ArticuloPrecio toArtPrec)
            {
                // Works in units of the last decimal: the price is scaled by 10^NumDec, rounded to
                // an integer, adjusted, then scaled back. Without stepped rounding it ends up
                // rounded to NumDec decimals: 12.347 with 2 decimals gives 1235 here and 12.35 at
                // the end.
                tnNuevoPrecio = tnNuevoPrecio * Convert.ToDecimal(Math.Pow(10, toRedondeo._NumDec));
                tnNuevoPrecio = FUNCTIONS._Round(tnNuevoPrecio, 6);
                tnNuevoPrecio = FUNCTIONS._Round(tnNuevoPrecio, 0);
                //variables para escalonar precio
                if (toRedondeo._Redondeo)
                {
                    decimal ldoRedondeo_1 = 0;
                    decimal ldoRedondeo_2 = 0;
                    // Modulus for each ending: ten to the number of digits of (ending − 1), so
                    // endings 0–10 use 10 and 11–100 use 100; the larger modulus is then used for
                    // both.
                    ldoRedondeo_1 = Convert.ToDecimal(Math.Pow(10, Convert.ToString((toRedondeo._Red_21 > 0 ? toRedondeo._Red_21 - 1 : toRedondeo._Red_21)).Trim().Length));
                    ldoRedondeo_2 = Convert.ToDecimal(Math.Pow(10, Convert.ToString((toRedondeo._Red_22 > 0 ? toRedondeo._Red_22 - 1 : toRedondeo._Red_22)).Trim().Length));
                    if (ldoRedondeo_1 > ldoRedondeo_2)
                    {
                        ldoRedondeo_2 = ldoRedondeo_1;
                    }
                    else
                    {
                        ldoRedondeo_1 = ldoRedondeo_2;
                    }

                    // The loop runs while the price ends in neither value, for at most 9999 steps.
                    // Example with endings 5 and 9 at 2 decimals: 1235 stops at once (12.35), and
                    // 1232 steps by one to 1235.
                    if ((toRedondeo._Red_21 + toRedondeo._Red_22) >= 0)
                    {
                        for (int lnCont = 0; lnCont < 9999; lnCont++)
                        {
                            if (((tnNuevoPrecio % ldoRedondeo_1) != toRedondeo._Red_21) && ((tnNuevoPrecio % ldoRedondeo_2) != toRedondeo._Red_22))
                            {
                                decimal redondeo_21 = toRedondeo._Red_21 - (tnNuevoPrecio % ldoRedondeo_1);
                                decimal redondeo_22 = toRedondeo._Red_22 - (tnNuevoPrecio % ldoRedondeo_2);
                                // When the second ending is the nearer one ahead, or the only one
                                // ahead, the price jumps straight to it: with endings 5 and 9,
                                // 1237 becomes 1239 (12.39). When only the first lies ahead it
                                // jumps to that one.
                                if (ldoRedondeo_1 == ldoRedondeo_2)
                                {
                                    if ((redondeo_21 > 0 && redondeo_22 > 0 && (redondeo_21 > redondeo_22)) || (redondeo_21 < 0 && redondeo_22 > 0))
                                    {
                                        tnNuevoPrecio = tnNuevoPrecio + redondeo_22;
                                        continue;
                                    }
                                }

                                if (ldoRedondeo_1 == ldoRedondeo_2)
                                {
                                    if ((redondeo_21 > 0 && redondeo_22 > 0 && (redondeo_21 > redondeo_22)) || (redondeo_22 < 0 && redondeo_21 > 0))
                                    {
                                        tnNuevoPrecio = tnNuevoPrecio + redondeo_21;
                                        continue;
                                    }
                                }

                                // When the price is past both endings it moves into the next block
                                // at the smaller ending: endings 3 and 5, price 1238 becomes 1238
                                // − 8 + 10 + 3 = 1243 (12.43).
                                if (ldoRedondeo_1 == ldoRedondeo_2 && redondeo_21 < 0 && redondeo_22 < 0 && redondeo_21 < redondeo_22)
                                {
                                    tnNuevoPrecio = tnNuevoPrecio - (tnNuevoPrecio % ldoRedondeo_1) + ldoRedondeo_1 + toRedondeo._Red_21;
                                }
                                else if (ldoRedondeo_1 == ldoRedondeo_2 && redondeo_21 < 0 && redondeo_22 < 0 && redondeo_21 > redondeo_22)
                                {
                                    tnNuevoPrecio = tnNuevoPrecio - (tnNuevoPrecio % ldoRedondeo_2) + ldoRedondeo_2 + toRedondeo._Red_22;
                                }
                                else
                                {
                                    // Any remaining case, such as both endings ahead with the
                                    // first nearer, advances one unit and tests again.
                                    tnNuevoPrecio = tnNuevoPrecio + 1;
                                }
                            }
                            else
                            {
                                break;
                            }
                        }
                    }
                    // With stepped rounding the integer result is only divided back; it is not
                    // rounded again.
                    if (toRedondeo._NumDec != 0)
                    {
                        tnNuevoPrecio = tnNuevoPrecio / Convert.ToDecimal(Math.Pow(10, toRedondeo._NumDec));
                    }
                }
                else
                {
                    if (toRedondeo._NumDec != 0)
                    {
                        tnNuevoPrecio = tnNuevoPrecio / Convert.ToDecimal(Math.Pow(10, toRedondeo._NumDec));
                    }
                    tnNuevoPrecio = FUNCTIONS._Round(tnNuevoPrecio, 6);
                    tnNuevoPrecio = FUNCTIONS._Round(tnNuevoPrecio, toRedondeo._NumDec);
                }
                // The minimum applies after rounding and only when positive; the note is appended
                // only to an item that already has an incidence.
                if (tnNuevoPrecio < toRedondeo._Minimo && toRedondeo._Minimo > 0)
                {
                    tnNuevoPrecio = toRedondeo._Minimo;
                    if (!string.IsNullOrWhiteSpace(toArtPrec._Incidencia))
                        toArtPrec._cIncidencia = toArtPrec._Incidencia + " Se ha aplicado el precio mínimo según la configuración de la tarifa.";
                }
                return tnNuevoPrecio;
            }

            private bool ObtenerPrecioNuevo(string tcCodigoTarifa, InformacionTarifa toInfTarifa, InformacionTarifa toInfTarifaOrigen)
            {
                // Loads the selection priced from the given list and computes new prices; the
                // final progress step is reported only when both succeed.
                if (this.InformacionArticulosSeleccionados(tcCodigoTarifa) && this.CalcularPrecioNuevo(toInfTarifa, toInfTarifaOrigen))
                {
                    if (_EstadoProceso != null)
                    {
                        this.EstadoProceso(_Articulos.Count + 1);
                    }
                    return true;
                }
                return false;
            }

            private void ActualizacionPVP(IArticuloPrecio toArticulo, ref StringBuilder tcActPVP)
            {
                // Chooses PVP for plain items and PVPCOL for size/colour combinations, then UPDATE
                // or INSERT by whether a price row existed for this list when the articles were
                // read.
                if (string.IsNullOrWhiteSpace(toArticulo._Talla) && string.IsNullOrWhiteSpace(toArticulo._Color))
                {
                    //Si existe update
                    if ((toArticulo as ArticuloPrecio)._lExiste)
                    {
                        tcActPVP.Append(" Update " + DB.SQLDatabase("GESTION", "PVP") +
                                " set pvp = " + DB.SQLString(toArticulo._PrecioOUT) + ", modified = " + DB.SQLString(DateTime.Now) + " Where tarifa = " + DB.SQLString(_loTarifa._Codigo) + " and articulo = " + DB.SQLString(toArticulo._Articulo) + ";");
                    }
                    else
                    {
                        tcActPVP.Append("Insert into " + DB.SQLDatabase("GESTION", "PVP") +
                                      "(articulo, tarifa, pvp) Values(" + DB.SQLString(toArticulo._Articulo) + ", " + DB.SQLString(_loTarifa._Codigo) + ", " + DB.SQLString(toArticulo._PrecioOUT) + "); ");
                    }
                }
                else
                {
                    //Si existe update
                    if ((toArticulo as ArticuloPrecio)._lExiste)
                    {
                        tcActPVP.Append(" Update " + DB.SQLDatabase("GESTION", "PVPCOL") +
                                " set pvp = " + DB.SQLString(toArticulo._PrecioOUT) + ", modified = " + DB.SQLString(DateTime.Now) + " Where tarifa = " + DB.SQLString(_loTarifa._Codigo) + " and articulo = " + DB.SQLString(toArticulo._Articulo) + " and talla = " + DB.SQLString(toArticulo._Talla) + " and color = " + DB.SQLString(toArticulo._Color) + " ; ");
                    }
                    else
                    {
                        tcActPVP.Append("Insert into " + DB.SQLDatabase("GESTION", "PVPCOL") +
                                      "(articulo, talla, color, tarifa, pvp) Values(" + DB.SQLString(toArticulo._Articulo) + ", " + DB.SQLString(toArticulo._Talla) + ", " + DB.SQLString(toArticulo._Color) + ", " + DB.SQLString(_loTarifa._Codigo) + ", " + DB.SQLString(toArticulo._PrecioOUT) + "); ");
                    }
                }
            }

            private void ActualizacionCMBPVP(IArticuloPrecio toArticulo, ref StringBuilder tcActCmbPVP)
            {
                // Adds a history row only for prices that already existed and changed. An
                // identical entry for today, with the same old and new price, only gets its
                // modified stamp refreshed; otherwise a new row is inserted. Newly created prices
                // get no history.
                if ((toArticulo as ArticuloPrecio)._lExiste && toArticulo._PrecioOUT != (toArticulo as ArticuloPrecio)._nPrecioOld)
                {
                    tcActCmbPVP.Append("IF EXISTS(SELECT * FROM " + DB.SQLDatabase("GESTION", "CMBPVP") +
                    " where articulo = " + DB.SQLString(toArticulo._Articulo) + " and talla = " + DB.SQLString(toArticulo._Talla) +
                    " and color = " + DB.SQLString(toArticulo._Color) + " and tarifa = " + DB.SQLString(_loTarifa._Codigo) +
                    " and fecha = " + DB.SQLString(DateTime.Now.Date) + " and pvpanter = " + DB.SQLString((toArticulo as ArticuloPrecio)._nPrecioOld) +
                    " and pvpnuevo = " + DB.SQLString(toArticulo._PrecioOUT) + ") " +
                    " Update " + DB.SQLDatabase("GESTION", "CMBPVP") + " set pvpanter = " + DB.SQLString((toArticulo as ArticuloPrecio)._nPrecioOld) + ", pvpnuevo = " +
                    DB.SQLString(toArticulo._PrecioOUT) + ", modified = " + DB.SQLString(DateTime.Now) + " where articulo = " + DB.SQLString(toArticulo._Articulo) + " and talla = " + DB.SQLString(toArticulo._Talla) + " and color = " + DB.SQLString(toArticulo._Color) + " and tarifa = " + DB.SQLString(_loTarifa._Codigo) +
                    " and fecha = " + DB.SQLString(DateTime.Now.Date) + " and pvpanter = " + DB.SQLString((toArticulo as ArticuloPrecio)._nPrecioOld) + " and pvpnuevo = " + DB.SQLString(toArticulo._PrecioOUT) +
                    " ELSE" +
                    " Insert into " + DB.SQLDatabase("GESTION", "CMBPVP") +
                    "(articulo, talla, color, tarifa, fecha, pvpanter, pvpnuevo) " +
                    " Values(" + DB.SQLString(toArticulo._Articulo) + ", " + DB.SQLString(toArticulo._Talla) + ", " + DB.SQLString(toArticulo._Color) + ", " +
                    DB.SQLString(_loTarifa._Codigo) + ", " + DB.SQLString(DateTime.Now.Date) + ", " + DB.SQLString((toArticulo as ArticuloPrecio)._nPrecioOld) + ", " + DB.SQLString(toArticulo._PrecioOUT) + ") ; ");
                }
            }

            private List<List<IArticuloPrecio>> ListasArticulosActualizar()
            {
                List<List<IArticuloPrecio>> lstActualizar = new List<List<IArticuloPrecio>>();
                if (_Articulos.Count > 0)
                {
                    // Splits the items with a computed price into chunks of 10000. Example: 25000
                    // items give two full chunks and one of 5000; an exact multiple such as 20000
                    // ends with an empty chunk, which produces no SQL and only a progress event.
                    List<IArticuloPrecio> laListaNuevaArt = _Articulos.Where(art => art._PrecioOUT != null).ToList();
                    int lnCont = 0;
                    int lnFilas = 10000;
                    int lnTotalRows = laListaNuevaArt.Count() / lnFilas;
                    int lnRestante = laListaNuevaArt.Count() % lnFilas;
                    for (lnCont = 0; lnCont < lnTotalRows; lnCont++)
                    {
                        lstActualizar.Add(laListaNuevaArt.GetRange(lnCont * lnFilas, lnFilas));
                    }
                    lstActualizar.Add(laListaNuevaArt.GetRange(lnCont * lnFilas, lnRestante));
                }
                return lstActualizar;
            }

            private bool Actualizar(StringBuilder tcActPVP, StringBuilder tcActCmbPVP, int tnEstado)
            {
                bool llOk = true;
                // History rows are written only after the price batch succeeds; the progress event
                // fires even when there was nothing to write.
                if (tcActPVP.Length != 0)
                {
                    int lnRegistros;
                    llOk = DB.SQLExec(tcActPVP.ToString(), out lnRegistros);

                    if (_EstadoProceso != null)
                    {
                        this.EstadoProceso(tnEstado + 5);
                    }

                    if (llOk && tcActCmbPVP.Length != 0)
                    {
                        llOk = DB.SQLExec(tcActCmbPVP.ToString());
                        if (!llOk)
                        {
                            _Mensaje_Error = "Error al guardar los cambios de precios (CMBPVP)";
                        }
                    }
                    else if (!llOk)
                    {
                        _Mensaje_Error = "Error en la actualización de precios";
                    }
                }
                else
                {
                    if (_EstadoProceso != null)
                    {
                        this.EstadoProceso(tnEstado + 5);
                    }
                }
                return llOk;
            }

            private bool InsertUpdate()
            {
                //Guardamos los registros en todas las tablas necesarias
                // y aprovechando que estamos recorriendo los artículos actualizamos el campo tcp y margen de los artículos con tarifas automáticas
                if (_Articulos.Count > 0)
                {
                    // Each chunk builds and runs its own PVP and CMBPVP batches; the first failing
                    // chunk stops the loop, and earlier chunks stay written.
                    List<List<IArticuloPrecio>> lstActualizar = ListasArticulosActualizar();

                    bool llOk = true;
                    int lnRecorridos = 1;
                    foreach (List<IArticuloPrecio> laLista in lstActualizar)
                    {
                        StringBuilder lcActPVP = new StringBuilder();
                        StringBuilder lcActCmbPVP = new StringBuilder();
                        foreach (IArticuloPrecio loArticulo in laLista)
                        {
                            this.ActualizacionPVP(loArticulo, ref lcActPVP);
                            this.ActualizacionCMBPVP(loArticulo, ref lcActCmbPVP);
                        }
                        if (_EstadoProceso != null)
                        {
                            this.EstadoProceso((laLista.Count * lnRecorridos) + 5);
                        }

                        llOk = this.Actualizar(lcActPVP, lcActCmbPVP, (laLista.Count * lnRecorridos));
                        if (!llOk)
                        {
                            break;
                        }
                    }

                    // The completion event fires after the loop whatever the outcome, receiving
                    // the success flag by reference.
                    if (_TarifaRecalculoTerminada != null)
                    {
                        string lcTarifa = _loTarifa._Codigo;
                        _TarifaRecalculoTerminada(ref lcTarifa, ref llOk);
                    }

                    if (!llOk) return false;
                }
                return true;
            }

            /// <summary>
            /// Busca las tarifas que están relacionadas con una tarifa base. Se utiliza para recalcular recursivamente cuando una tarifa se modifica. Por ejemplo:
            /// TP se basa en TR y TR se basa en TTP
            /// En este caso, cuando se modifique TP se buscará que tarifas de venta dependen de esta... para saberlo se busca si tarifas de venta tiene un código de tarifa igual a TP (TP, TR y TTP)
            /// </summary>
            private bool ConsultarTarifasBase(string tcTarifa, ref DataTable tdtTarifaBase)
            {
                // Gathers the direct dependants of tcTarifa and recurses into each, so the table
                // ends up holding the whole tree below the list; principal records the list each
                // row derives from.
                DataTable ldtRow = new DataTable();
                bool llOk = DB.SQLExec("Select " + DB.SQLString(tcTarifa) + " as principal, codigo, numdec, redondeo, porcentage, incremento, iva_inc, red_21, red_22, minimo, moneda, coste, " +
                                   DB.SQLFalse() + " as base " +
                                   " From " + DB.SQLDatabase("GESTION", "TARIFAS") +
                                   " Where base = " + DB.SQLString(tcTarifa), ref ldtRow);
                if (llOk && ldtRow.Rows.Count > 0)
                {
                    // The first non-empty result is copied in and later ones are merged into the
                    // same table.
                    if (tdtTarifaBase.Rows.Count != 0)
                    {
                        tdtTarifaBase.Merge(ldtRow);
                    }
                    else
                    {
                        tdtTarifaBase = ldtRow.Copy();
                    }

                    foreach (DataRow ldrRow in ldtRow.Rows)
                    {
                        llOk = this.ConsultarTarifasBase(Convert.ToString(ldrRow["codigo"]), ref tdtTarifaBase);
                        if (!llOk) break;
                    }
                }
                else if (!llOk)
                {
                    _Mensaje_Error = "Error en la consulta de las tarifas relacionadas";
                }
                ldtRow.Clear();
                ldtRow = null;
                return llOk;
            }

            private bool GuardarPrecios(InformacionTarifa toInfTarifaOrigen = null, bool tlRecursivo = false, _EstadoProceso_Handler toEstadoProceso = null, _TarifaRecalculoTerminada_Handler toTerminada = null)
            {
                bool llOk = true;
                // Recalculates one list and then its dependants. Handlers passed in by a parent
                // recalculator replace this instance's handlers.
                if (string.IsNullOrWhiteSpace(_loTarifa._Codigo))
                {
                    _Mensaje_Error = "Para recalcular la tarifa debe haber un código de tarifa asignado";
                    return false;
                }

                if (toEstadoProceso != null) this._EstadoProceso = toEstadoProceso;
                if (toTerminada != null) this._TarifaRecalculoTerminada = toTerminada;

                // Captured before anything is loaded: an empty selection marks a full
                // recalculation.
                _llActualizarValores = _Articulos.Count == 0;
                InformacionTarifa loInfTarifa = new InformacionTarifa(_loTarifa);
                int lnIdNotificacion = 0;
                // When the list has a base and this is not a recursive call, the base's stored
                // prices become the input prices and one more list is counted for progress.
                // Dependants reached recursively get their input prices from the parent instead.
                if (!string.IsNullOrWhiteSpace(_loTarifa._TarifaBase) && !tlRecursivo)
                {
                    _lnTotalTarifas++;
                    toInfTarifaOrigen = this.ObtenerInformacionTarifa(_loTarifa._TarifaBase);
                    // Loads the base list's stored prices into _Articulos as _PrecioIN; the
                    // following join on this list keeps them as input while taking this list's
                    // stored price as old price and its existence flag.
                    llOk = this.IntercambiarEnBase(_loTarifa._TarifaBase, toInfTarifaOrigen);
                    if (!llOk) return false;
                }

                if (this.InformacionArticulosSeleccionados(_loTarifa._Codigo))
                {
                    // The notification is opened before computing and updated afterwards with the
                    // outcome or the error message.
                    lnIdNotificacion = this.NotificarRecalculo(loInfTarifa, _Articulos);
                    _lnTarifaActual++;
                    // The position is capped at the total so progress never runs past the last
                    // list.
                    if (_lnTarifaActual > _lnTotalTarifas) _lnTarifaActual = _lnTotalTarifas;
                    llOk = this.CalcularPrecioNuevo(loInfTarifa, toInfTarifaOrigen);
                    llOk = llOk && this.InsertUpdate();
                    lnIdNotificacion = this.NotificarRecalculo(loInfTarifa, _Articulos, lnIdNotificacion, !llOk ? _Mensaje_Error : "");

                    //Comprobamos las tarifas que están relacionadas con la tarifa actual
                    if (llOk && _RecalcularTarifasRelacionadas && _ldtTarifaBase.Rows.Count > 0)
                    {
                        // Only dependants whose principal is this list are handled here; deeper
                        // levels follow through the dependant's own recursive call on the copied
                        // table.
                        foreach (DataRow ldrTarifaBase in _ldtTarifaBase.AsEnumerable().Where(r => r.Field<string>("principal").Trim() == _loTarifa._Codigo.Trim()).ToList())
                        {
                            using (Tarifa loTarifaBase = new Tarifa(Convert.ToString(ldrTarifaBase["codigo"])))
                            {
                                // The dependant's selection is seeded with this list's computed
                                // prices as input, so it derives from the new values rather than
                                // the stored ones.
                                _Articulos.ForEach(a => loTarifaBase._PVPs._Articulos.Add(new ArticuloPrecio()
                                {
                                    _Articulo = a._Articulo, _Nombre = a._Nombre, _Talla = a._Talla, _Color = a._Color, _PrecioIN = a._PrecioOUT
                                }));
                                ((Recalcular)loTarifaBase._PVPs)._ldicMascaraPrecio = this._ldicMascaraPrecio;
                                ((Recalcular)loTarifaBase._PVPs)._ldtTarifaBase = _ldtTarifaBase.Copy();
                                ((Recalcular)loTarifaBase._PVPs)._lnTarifaActual = _lnTarifaActual;
                                ((Recalcular)loTarifaBase._PVPs)._lnTotalTarifas = _lnTotalTarifas;
                                // Passing this list's settings as origin makes the dependant
                                // convert currency and remove VAT relative to this list;
                                // tlRecursivo true keeps it from reloading its own base. The mask
                                // cache is shared and the copied counters keep the percentage
                                // rising across the cascade. The first failing dependant stops the
                                // rest.
                                llOk = ((Recalcular)loTarifaBase._PVPs).GuardarPrecios(loInfTarifa, true, this._EstadoProceso, this._TarifaRecalculoTerminada);
                                if (!llOk) break;
                            }
                        }
                    }
                }
                return llOk;
            }

            private InformacionTarifa ObtenerInformacionTarifa(string tcCodigoTarifa)
            {
                // Returns null with _Mensaje_Error set when the code is blank or unknown, and null
                // without a message when the query itself fails.
                if (string.IsNullOrWhiteSpace(tcCodigoTarifa))
                {
                    _Mensaje_Error = "Es necesario indicar el código de tarifa para consultar las características de esta";
                    return null;
                }
                InformacionTarifa loInfTarifaOrigen = null;
                DataTable ldtTarifaOrigen = new DataTable();
                if (DB.SQLExec("Select codigo, numdec, redondeo, porcentage, incremento, iva_inc, red_21, red_22, minimo, moneda, coste, tipocalc, lmartcp, tipo_tpc " +
                                " From " + DB.SQLDatabase("GESTION", "TARIFAS") +
                                " Where codigo = " + DB.SQLString(tcCodigoTarifa) + " order by codigo ", ref ldtTarifaOrigen) && ldtTarifaOrigen != null)
                {
                    if (ldtTarifaOrigen.Rows.Count > 0)
                    {
                        loInfTarifaOrigen = ldtTarifaOrigen.AsEnumerable().Select(row => new InformacionTarifa(row)).First();
                    }
                    else
                    {
                        _Mensaje_Error = "El código de tarifa no existe";
                        return null;
                    }
                }
                ldtTarifaOrigen.Clear();
                ldtTarifaOrigen = null;
                return loInfTarifaOrigen;
            }

            private bool IntercambiarEnBase(string tcCodigoTarifa, InformacionTarifa toInformacionOrigen)
            {
                bool llOk = false;
                // Prices this list from the other list's stored prices; a null origin, meaning the
                // list could not be read, returns false.
                if (toInformacionOrigen != null)
                {
                    InformacionTarifa loInfTarifa = new InformacionTarifa(_loTarifa);
                    llOk = this.ObtenerPrecioNuevo(tcCodigoTarifa, loInfTarifa, toInformacionOrigen);
                }
                return llOk;
            }

            private void InicializarPropiedades()
            {
                // Resets per-run state; _lnTotalTarifas is set afresh by _Save before any list is
                // processed.
                _ldtTarifaBase.Clear();
                _lnTarifaActual = 1;
            }
            #endregion

            #region Métodos Públicos

            public bool _Save()
            {
                // Full recalculation with cascade: resets counters, gathers all dependants to size
                // progress (dependants plus one), then stores this list's prices and those derived
                // from it.
                this.InicializarPropiedades();
                if (!string.IsNullOrWhiteSpace(_loTarifa._Codigo))
                {
                    if (!this.ConsultarTarifasBase(_loTarifa._Codigo, ref _ldtTarifaBase)) return false;
                    _lnTotalTarifas = _ldtTarifaBase == null || _ldtTarifaBase.Rows.Count == 0 ? 1 : _ldtTarifaBase.Rows.Count + 1;
                }
                return this.GuardarPrecios(null, false, null, null);
            }

            public bool _IncrementarEnBase(decimal tnIncremento, TipoIncremento teTipoIncremento)
            {
                if (string.IsNullOrWhiteSpace(_loTarifa._Codigo))
                {
                    _Mensaje_Error = "Para recalcular la tarifa debe haber un código de tarifa asignado";
                    return false;
                }

                // The list's own settings with an ad-hoc increment serve as both target and
                // origin, so the currency and VAT checks always match; results stay in _Articulos
                // and no PVP row is written.
                InformacionTarifa loInfTarifa = new InformacionTarifa(_loTarifa) { _Porcentage = (teTipoIncremento == TipoIncremento.PorCiento), _Incremento = tnIncremento };

                return this.ObtenerPrecioNuevo(_loTarifa._Codigo, loInfTarifa, loInfTarifa);
            }

            public bool _IntercambiarEnBase(string tcCodigoTarifa)
            {
                // Computes this list's prices from another list's stored prices without writing
                // PVP rows; returns false when that list cannot be read.
                InformacionTarifa loInfTarifa = this.ObtenerInformacionTarifa(tcCodigoTarifa);
                return this.IntercambiarEnBase(tcCodigoTarifa, loInfTarifa);
            }
            #endregion
        }
        #endregion
    }
}
