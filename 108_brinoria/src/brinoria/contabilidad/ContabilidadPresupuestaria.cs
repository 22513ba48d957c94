/*
 * Maintains a budget record (table CONTAPRE1) and two child collections that are created on first
 * use. One collection holds the per-account rows with an amount for each month; the other holds
 * the analytic plan lines for one account and month, stored in CONTAPRE3. _Load re-keys or drops
 * the children when the budget, account or month changes, and keeps a DataTable snapshot of the
 * budget's CONTAPRE3 rows that _Reemplazar_Contapre3 can write back. _Save stores the plan lines
 * first and, when the global wl_secundar flag is on, checks every account and month against its
 * plan before saving the header. The increment methods raise stored amounts by a fixed amount or a
 * percentage, directly in CONTAPRE2 and CONTAPRE3.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using brinoria.db;
using brinoria.ewbase;
using brinoria.interficies;
using brinoria.contabilidad.Forms;
using brinoria.functions;
using brinoria.@global;
using Diccionarios = brinoria.@global.Diccionarios;

namespace brinoria.contabilidad
{
    public partial class ContabilidadPresupuestaria : ewMante, IGridPlanesAnaliticos
    {
        #region "Variables"

        /// <summary>
        /// Increment applied by _Plantilla_Incrementar; it is read as a percentage when
        /// _nTipoIncremento is 0 and as an amount otherwise.
        /// </summary>
        decimal _nIncremento = 0.00M;
        private int _nTipoIncremento;

        /// <summary>
        /// _Mes, _Cuenta and _Importe are the account, month and expected total used to key the
        /// plan collection when it is created, and again by _Load and _Eliminar_Contapre3.
        /// </summary>
        public int _Mes = 0;
        public string _Cuenta = string.Empty;
        public decimal _Importe = 0.00M;

        /// <summary>
        /// Both children start null and are built by their properties on first access, so code that
        /// needs them loaded reads the property rather than the field.
        /// </summary>
        private ContabilidadPresupuestariaPlanes _oContabilidadPresupuestariaPlanes = null;
        private ContabilidadPresupuestariaCuentas _oContabilidadPresupuestariaCuentas = null;

        /// <summary>
        /// Read once when the object is built. It is used as the default company in _Save and as
        /// the filter of every increment query, rather than the record's own EMPRESA field.
        /// </summary>
        internal string _lcEmpresa = EW_GLOBAL._GetVariable("wc_empresa").ToString().Trim();
        /// <summary>
        /// Snapshot of this budget's CONTAPRE3 rows, filled by _Load and consumed by
        /// _Reemplazar_Contapre3.
        /// </summary>
        DataTable _dtPlanesAnaliticos = new DataTable();


        #endregion


        #region "Constructores"

        public ContabilidadPresupuestaria() : base()
        {
            _CargaPropiedades();
        }

        /// <summary>
        /// Sets _Codigo only after _CargaPropiedades has configured the table and key, so the code
        /// is bound to CONTAPRE1.CODIGO.
        /// </summary>
        public ContabilidadPresupuestaria(string tcCodigo) : base()
        {
            _CargaPropiedades();
            _Codigo = tcCodigo;
        }


        /// <summary>
        /// Configures the inherited maintenance: database GESTION, table CONTAPRE1, key column
        /// CODIGO, screen CONTAPRE and the form type opened for it.
        /// </summary>
        private void _CargaPropiedades()
        {
            _lTodos = true;
            _Clave = "CODIGO";
            _DataBase = "GESTION";
            _Tabla = "CONTAPRE1";
            _TituloMantenimiento = "Mantenimiento de contabilidad presupuestaria";
            _Pantalla = "CONTAPRE";
            _FormManteBaseType = typeof(frmContabilidadPresupuestaria);
        }


        #endregion


        #region "Propiedades"

        /// <summary>
        /// Reads and writes go through _lisCampos. When the EMPRESA field is not loaded, reading
        /// gives an empty string and writing is ignored.
        /// </summary>
        public string _Empresa
        {
            get
            {
                if (!_lisCampos.ContainsKey("EMPRESA")) { return string.Empty; }
                return Convert.ToString(_lisCampos["EMPRESA"]._NewVal);
            }
            set
            {
                if (_lisCampos.ContainsKey("EMPRESA")) { _lisCampos["EMPRESA"]._NewVal = value; }
            }
        }

        /// <summary>
        /// Returns false when the BABEL field is absent. The setter writes only when the field
        /// exists and then calls _Exportar_Null.
        /// </summary>
        public bool _Babel
        {
            get
            {
                if (!_lisCampos.ContainsKey("BABEL")) { return false; }
                return Convert.ToBoolean(_lisCampos["BABEL"]._NewVal);
            }
            set
            {
                if (_lisCampos.ContainsKey("BABEL"))
                {
                    _lisCampos["BABEL"]._NewVal = value;
                    this._Exportar_Null();
                }
            }
        }

        /// <summary>
        /// Backs the DASH_BUD column. When it is true at save time, _Save clears the flag on every
        /// other budget of the company.
        /// </summary>
        public bool _Dashboard
        {
            get
            {
                if (!_lisCampos.ContainsKey("DASH_BUD")) { return false; }
                return Convert.ToBoolean(_lisCampos["DASH_BUD"]._NewVal);
            }
            set
            {
                if (_lisCampos.ContainsKey("DASH_BUD"))
                {
                    _lisCampos["DASH_BUD"]._NewVal = value;
                    this._Exportar_Null();
                }
            }
        }

        public Decimal _Incremento
        {
            get
            {
                return _nIncremento;
            }
            set
            {
                _nIncremento = value;
            }
        }

        public int _TipoIncremento
        {
            get
            {
                return _nTipoIncremento;
            }
            set
            {
                _nTipoIncremento = value;
            }
        }

        /// <summary>
        /// Built on first access from the current _Empresa, _Codigo, _Cuenta, _Mes and _Importe,
        /// registered with _AddManteTRel and loaded. Later calls return the same instance until
        /// _Load sets the field back to null.
        /// </summary>
        public ContabilidadPresupuestariaPlanes _ContabilidadPresupuestariaPlanes
        {
            get
            {
                if (_oContabilidadPresupuestariaPlanes == null)
                {
                    _oContabilidadPresupuestariaPlanes = new ContabilidadPresupuestariaPlanes(_Empresa, _Codigo, _Cuenta, _Mes, _Importe);
                    _AddManteTRel(_oContabilidadPresupuestariaPlanes);
                    _oContabilidadPresupuestariaPlanes._Load();
                }
                return _oContabilidadPresupuestariaPlanes;
            }
        }

        /// <summary>
        /// Built on first access for the current company and budget code, registered and loaded.
        /// The same instance is reused until _Load drops it.
        /// </summary>
        public ContabilidadPresupuestariaCuentas _ContabilidadPresupuestariaCuentas
        {
            get
            {
                if (_oContabilidadPresupuestariaCuentas == null)
                {
                    _oContabilidadPresupuestariaCuentas = new ContabilidadPresupuestariaCuentas(_Empresa, _Codigo);
                    _AddManteTRel(_oContabilidadPresupuestariaCuentas);
                    _oContabilidadPresupuestariaCuentas._Load();
                }
                return _oContabilidadPresupuestariaCuentas;
            }
        }


        #endregion


        #region "Metodos Heredados"
        /// <summary>
        /// Reading both properties forces the children to be created and registered with
        /// _AddManteTRel before base._Delete runs; the local variables themselves are not used.
        /// </summary>
        public override bool _Delete()
        {
            var _ict = _ContabilidadPresupuestariaPlanes;
            var _ictCuentas = _ContabilidadPresupuestariaCuentas;

            return base._Delete();
        }


        /// <summary>
        /// The base record is loaded first so that _Empresa and _Codigo hold the new values before
        /// the children are compared against them.
        /// </summary>
        public override void _Load()
        {
            base._Load();

            if (_oContabilidadPresupuestariaPlanes != null)
            {
                //consultamos si varia la cuenta y el mes
                if (Convert.ToString(_oContabilidadPresupuestariaPlanes._Claves._Cuenta._Valor) != _Cuenta || Convert.ToInt16(_oContabilidadPresupuestariaPlanes._Claves._Mes._Valor) != _Mes)
                {
                    // With a grid bound, the existing instance is re-keyed and reloaded in place.
                    // Without one, it is dropped so the property rebuilds it with the current keys
                    // on next access.
                    if (_oContabilidadPresupuestariaPlanes._Grid != null)
                    {
                        _oContabilidadPresupuestariaPlanes._Claves._Empresa._Valor = _Empresa;
                        _oContabilidadPresupuestariaPlanes._Claves._Presupuestaria._Valor = _Codigo;
                        _oContabilidadPresupuestariaPlanes._Claves._Cuenta._Valor = _Cuenta;
                        _oContabilidadPresupuestariaPlanes._Claves._Mes._Valor = _Mes;
                        _oContabilidadPresupuestariaPlanes._Importe = _Importe;

                        _oContabilidadPresupuestariaPlanes._Load();

                        // Only when the reload left the plan keyed to a different budget is the
                        // snapshot fetched again, for the company and budget now held in the
                        // plan's keys.
                        if (Convert.ToString(_oContabilidadPresupuestariaPlanes._Claves._Presupuestaria._Valor) != _Codigo)
                        {
                            DB.SQLExec(" Select * From " + DB.SQLDatabase("GESTION", "CONTAPRE3") + " Where Empresa = " + DB.SQLString(_oContabilidadPresupuestariaPlanes._Claves._Empresa._Valor, 0, ' ', false) +
                                       " And Presup = " + DB.SQLString(_oContabilidadPresupuestariaPlanes._Claves._Presupuestaria._Valor, 0, ' ', false), ref _dtPlanesAnaliticos);
                        }
                    }
                    else
                    {
                        _oContabilidadPresupuestariaPlanes = null;
                    }
                }
            }

            // The accounts collection depends only on company and budget, so it is refreshed only
            // when the budget code differs.
            if (_oContabilidadPresupuestariaCuentas != null)
            {
                if (Convert.ToString(_oContabilidadPresupuestariaCuentas._Claves._Presupuestaria._Valor) != _Codigo)
                {
                    if (_oContabilidadPresupuestariaCuentas._Grid != null)
                    {
                        _oContabilidadPresupuestariaCuentas._Claves._Empresa._Valor = _Empresa;
                        _oContabilidadPresupuestariaCuentas._Claves._Presupuestaria._Valor = _Codigo;

                        _oContabilidadPresupuestariaCuentas._Load();
                    }
                    else
                    {
                        // Dropped rather than reloaded because no grid is bound; the property
                        // recreates it on next use.
                        _oContabilidadPresupuestariaCuentas = null;
                    }
                }
            }

            // _dtPlanesAnaliticos keeps a snapshot of this budget's CONTAPRE3 rows (cancelling the
            // screen puts them back). It is refilled when empty, which means after construction or
            // after _Save clears it, or when it holds another budget's rows.
            if (_dtPlanesAnaliticos.Rows.Count == 0 || Convert.ToString(_dtPlanesAnaliticos.Rows[0]["PRESUP"]).Trim() != Convert.ToString(_Codigo).Trim())
            {
                DB.SQLExec(" Select * From " + DB.SQLDatabase("GESTION", "CONTAPRE3") + " Where Empresa = " + DB.SQLString(_Empresa, 0, ' ', false) +
                           " And Presup = " + DB.SQLString(_Codigo, 0, ' ', false), ref _dtPlanesAnaliticos);
            }
        }
        #endregion


        #region "Save"
        /// <summary>
        /// Almacena el registro y los campos de las relaciones
        /// </summary>
        /// <returns>Exito de la operacion</returns>
        public override bool _Save()
        {
            // A record without a company takes the session company before anything is stored.
            // Reading _ContabilidadPresupuestariaPlanes on the next statement also ensures
            // _oContabilidadPresupuestariaPlanes is non-null for the loop below.
            if (string.IsNullOrWhiteSpace(_Empresa))
            {
                _Empresa = _lcEmpresa;
            }
            //Almacenamos 
            bool lbSave = _ContabilidadPresupuestariaPlanes._Save();


            // With analytic accounting on, each account row is checked for months 1 to 12. The
            // plan object is re-keyed to that account and month, given that month's amount as its
            // expected total, and reloaded; the first check that fails stops the save before the
            // header is written.
            if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_secundar")) == true)
            {
                foreach (ContabilidadPresupuestariaCuentas.ContabilidadPresupuestariaCuenta bloque in _ContabilidadPresupuestariaCuentas)
                {
                    for (int i = 1; i <= 12; i = i + 1)
                    {
                        _oContabilidadPresupuestariaPlanes._Claves._Empresa._Valor = _Empresa;
                        _oContabilidadPresupuestariaPlanes._Claves._Presupuestaria._Valor = _Codigo;
                        _oContabilidadPresupuestariaPlanes._Claves._Cuenta._Valor = bloque._Cuenta;
                        _oContabilidadPresupuestariaPlanes._Claves._Mes._Valor = i;

                        // Maps the month number to the row's month property. For example, i = 3
                        // uses bloque._Marzo as the total that the plan lines for March must
                        // reach.
                        switch (i)
                        {
                            case 1:
                                _oContabilidadPresupuestariaPlanes._Importe = bloque._Enero;
                                break;
                            case 2:
                                _oContabilidadPresupuestariaPlanes._Importe = bloque._Febrero;
                                break;
                            case 3:
                                _oContabilidadPresupuestariaPlanes._Importe = bloque._Marzo;
                                break;
                            case 4:
                                _oContabilidadPresupuestariaPlanes._Importe = bloque._Abril;
                                break;
                            case 5:
                                _oContabilidadPresupuestariaPlanes._Importe = bloque._Mayo;
                                break;
                            case 6:
                                _oContabilidadPresupuestariaPlanes._Importe = bloque._Junio;
                                break;
                            case 7:
                                _oContabilidadPresupuestariaPlanes._Importe = bloque._Julio;
                                break;
                            case 8:
                                _oContabilidadPresupuestariaPlanes._Importe = bloque._Agosto;
                                break;
                            case 9:
                                _oContabilidadPresupuestariaPlanes._Importe = bloque._Septiembre;
                                break;
                            case 10:
                                _oContabilidadPresupuestariaPlanes._Importe = bloque._Octubre;
                                break;
                            case 11:
                                _oContabilidadPresupuestariaPlanes._Importe = bloque._Noviembre;
                                break;
                            case 12:
                                _oContabilidadPresupuestariaPlanes._Importe = bloque._Diciembre;
                                break;
                            default:
                                _oContabilidadPresupuestariaPlanes._Importe = decimal.Zero;
                                break;
                        }

                        _oContabilidadPresupuestariaPlanes._Load();
                        
                        if (lbSave == false || Comprobaciones_Importe() == false)
                        {
                            return false;
                        }
                    }
                }
            }

            if (lbSave == false)
            {
                return false;
            }

            // Emptying the snapshot after the plan lines are stored makes the next _Load fetch
            // CONTAPRE3 again, so the snapshot matches the saved data.
            _dtPlanesAnaliticos.Clear();

            lbSave = base._Save();

            // Leaves at most this budget flagged as the dashboard budget for the company in
            // wc_empresa. The update runs even when base._Save returned false.
            if (_Dashboard)
            {
                DB.SQLExec("UPDATE " + DB.SQLDatabase("CONTAPRE1") + " SET dash_bud = 0 WHERE codigo <> " + DB.SQLString(_Codigo) + " AND empresa = " + DB.SQLString(EW_GLOBAL._GetVariable("wc_empresa")));
            }

            return lbSave;
        }


        /// <summary>
        /// Returns true without checking when wl_secundar is off, or when the loaded plan has no
        /// lines or both the amount and percentage sums are zero or less. Otherwise the amounts
        /// must match the plan's _Importe, and, if wl_distsec is on, the percentages must total
        /// 100. The message is left in _Error_Message.
        /// </summary>
        private bool Comprobaciones_Importe()
        {
            if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_secundar")) == true)
            {
                // && binds tighter than ||, so this reads (lines exist and amount sum > 0) or
                // (lines exist and percentage sum > 0).
                if (_ContabilidadPresupuestariaPlanes._Items.Count > 0 && _ContabilidadPresupuestariaPlanes._Items.Sum(x => x._Importe) > decimal.Zero ||
                    _ContabilidadPresupuestariaPlanes._Items.Count > 0 && _ContabilidadPresupuestariaPlanes._Items.Sum(x => x._Porcentaje) > decimal.Zero)
                {
                    string lcCmpImporte = string.Empty;

                    //  Comprobamos que la suma de los importes es igual al del presupuesto.
                    if (_ContabilidadPresupuestariaPlanes._TotalImportes(out lcCmpImporte) == false)
                    {
                        // lcCmpImporte comes from _TotalImportes. The message shows it together
                        // with the account, the lower-case month name and the expected _Importe.
                        _Error_Message = "La suma del importe del plan analítico " + lcCmpImporte + " para la cuenta " + _ContabilidadPresupuestariaPlanes._Claves._Cuenta._Valor + " y el mes " +
                                        FUNCTIONS._Month_Name((int)_ContabilidadPresupuestariaPlanes._Claves._Mes._Valor).ToLower() + " debe ser " + Convert.ToString(_ContabilidadPresupuestariaPlanes._Importe) + "";
                        return false;
                    }
                    //  Comprobamos que la suma de los porcentajes es igual 100.
                    if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_distsec")))
                    {
                        lcCmpImporte = string.Empty;

                        if (_ContabilidadPresupuestariaPlanes._TotalPorcentajes(out lcCmpImporte) == false)
                        {
                            _Error_Message = "La suma del porcentaje del plan analítico " + lcCmpImporte + " para la cuenta " + _ContabilidadPresupuestariaPlanes._Claves._Cuenta._Valor + " y el mes " +
                                                                FUNCTIONS._Month_Name((int)_ContabilidadPresupuestariaPlanes._Claves._Mes._Valor).ToLower() + " debe ser 100.";
                            return false;
                        }
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Deletes every CONTAPRE3 row of the budget and re-inserts the rows held in the snapshot,
        /// column by column with the same GUID_ID values. If the snapshot is empty, the deletion
        /// stands and nothing is inserted.
        /// </summary>
        public void _Reemplazar_Contapre3()
        {
            decimal lnImporteTotal;
            lnImporteTotal = 0.00M;
            string lcPlancont = string.Empty;

            _Eliminar_Contapre3();

            if (_dtPlanesAnaliticos.Rows.Count > 0)
            {
                foreach (DataRow dr in _dtPlanesAnaliticos.Rows)
                {
                    DB.SQLExec("INSERT INTO " + DB.SQLDatabase("GESTION", "CONTAPRE3") + "  (EMPRESA,PRESUP,CUENTA,MES,PORCEN,IMPORTE,PLANCONT,SECUNDARIA,SECNIVEL2,GUID_ID) " +
                            "VALUES(" + DB.SQLString(dr["EMPRESA"], 0, ' ', false) + ", " + DB.SQLString(dr["PRESUP"], 0, ' ', false) + ", " + DB.SQLString(dr["CUENTA"], 0, ' ', false) + ", " +
                            DB.SQLString(dr["MES"], 0, ' ', false) + ", " + DB.SQLString(dr["PORCEN"], 0, ' ', false) + ", " + DB.SQLString(dr["IMPORTE"], 0, ' ', false) + ", " +
                            DB.SQLString(dr["PLANCONT"], 0, ' ', false) + ", " + DB.SQLString(dr["SECUNDARIA"], 0, ' ', false) + ", " + DB.SQLString(dr["SECNIVEL2"], 0, ' ', false) + ", " +
                            DB.SQLString(dr["GUID_ID"], 0, ' ', false) + ") ");
                }

                // After reinsertion, the plan's expected total is rebuilt from the lines that
                // share the first non-blank Plancont. For example, lines A 100, A 50 and B 30 give
                // 150.
                _ContabilidadPresupuestariaPlanes._Load();
                foreach (var ct in _ContabilidadPresupuestariaPlanes._Items)
                {
                    if (string.IsNullOrWhiteSpace(lcPlancont)) lcPlancont = ct._Plancont;
                    if (ct._Plancont == lcPlancont)
                    {
                        lnImporteTotal += ct._Importe;
                    }
                }

                _ContabilidadPresupuestariaPlanes._Importe = Convert.ToDecimal(lnImporteTotal);

            }
        }

        /// <summary>
        /// Without a row, the whole budget's CONTAPRE3 detail is deleted. With a grid row, only the
        /// account of the ContabilidadPresupuestariaCuenta bound to it is deleted; a row bound to
        /// another type would fail the cast.
        /// </summary>
        public void _Eliminar_Contapre3(DataGridViewRow trRowDelete = null)
        {
            string lcContapre3 = string.Empty;

            //Cargo el string de la Instruccion Sql
            lcContapre3 = " Delete From " + DB.SQLDatabase("GESTION", "CONTAPRE3") + " Where Empresa = " + DB.SQLString(_Empresa, 0, ' ', false) +
                        " And Presup = " + DB.SQLString(_Codigo, 0, ' ', false);

            if (trRowDelete != null)
            {
                ContabilidadPresupuestariaCuentas.ContabilidadPresupuestariaCuenta moBloque = (ContabilidadPresupuestariaCuentas.ContabilidadPresupuestariaCuenta)trRowDelete.DataBoundItem;
                lcContapre3 += " And Cuenta = " + DB.SQLString(moBloque._Cuenta, 0, ' ', false);
            }

            DB.SQLExec(lcContapre3);

            //controlamos que puede ocurrir que ya no se encuentre en las cajas cuentas ni mes , por tanto no existe en el grid , y hay que ponerlo a null
            if (_oContabilidadPresupuestariaPlanes != null)
            {
                // Re-keys the existing plan object to the current account, month and total and
                // reloads it, so its grid shows what is left after the delete.
                _oContabilidadPresupuestariaPlanes._Claves._Empresa._Valor = _Empresa;
                _oContabilidadPresupuestariaPlanes._Claves._Presupuestaria._Valor = _Codigo;
                _oContabilidadPresupuestariaPlanes._Claves._Cuenta._Valor = _Cuenta;
                _oContabilidadPresupuestariaPlanes._Claves._Mes._Valor = _Mes;
                _oContabilidadPresupuestariaPlanes._Importe = _Importe;

                _oContabilidadPresupuestariaPlanes._Load();
            }
        }
        #endregion


        #region "Incrementar"
        /// <summary>
        /// _TipoIncremento 0 selects the percentage path and any other value selects the fixed
        /// amount. In both cases the CONTAPRE2 month columns are updated first and CONTAPRE3
        /// follows only when wl_secundar is on.
        /// </summary>
        public void _Plantilla_Incrementar()
        {
            if (_TipoIncremento == 0)
            {
                _Plantilla_Incrementar_Porcentaje();

                if(Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_secundar")))
                {
                    _Plantilla_Incrementar_Porcentaje_Analitica();
                }
            }
            else
            {
                _Plantilla_Incrementar_Importe();

                if(Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_secundar")))
                {
                    _Plantilla_Incrementar_Importe_Analitica();
                }
            }
        }
        /// <summary>
        /// Adds _Incremento to each month column separately and only where that month is non-zero.
        /// With an increment of 10, ENE 100 becomes 110 while FEB 0 stays 0, so empty months stay
        /// empty.
        /// </summary>
        private void _Plantilla_Incrementar_Importe()
        {
            //Cargo el String de la instruccion SQL
            DB.SQLExec(" UPDATE " + DB.SQLDatabase("GESTION", "CONTAPRE2") + "  SET ENE = ENE + " + DB.SQLString(_Incremento, 0, ' ', false) + "  WHERE EMPRESA = " +
                       DB.SQLString(_lcEmpresa, 0, ' ', false) + " AND PRESUP = " + DB.SQLString(_Codigo, 0, ' ', false) + " AND ENE != 0 ");
            DB.SQLExec(" UPDATE " + DB.SQLDatabase("GESTION", "CONTAPRE2") + "  SET FEB = FEB + " + DB.SQLString(_Incremento, 0, ' ', false) + "  WHERE EMPRESA = " +
                       DB.SQLString(_lcEmpresa, 0, ' ', false) + " AND PRESUP = " + DB.SQLString(_Codigo, 0, ' ', false) + " AND FEB != 0 ");
            DB.SQLExec(" UPDATE " + DB.SQLDatabase("GESTION", "CONTAPRE2") + "  SET MAR = MAR + " + DB.SQLString(_Incremento, 0, ' ', false) + "  WHERE EMPRESA = " +
                       DB.SQLString(_lcEmpresa, 0, ' ', false) + " AND PRESUP = " + DB.SQLString(_Codigo, 0, ' ', false) + " AND MAR != 0 ");
            DB.SQLExec(" UPDATE " + DB.SQLDatabase("GESTION", "CONTAPRE2") + "  SET ABR = ABR + " + DB.SQLString(_Incremento, 0, ' ', false) + "  WHERE EMPRESA = " +
                       DB.SQLString(_lcEmpresa, 0, ' ', false) + " AND PRESUP = " + DB.SQLString(_Codigo, 0, ' ', false) + " AND ABR != 0 ");
            DB.SQLExec(" UPDATE " + DB.SQLDatabase("GESTION", "CONTAPRE2") + "  SET MAY = MAY + " + DB.SQLString(_Incremento, 0, ' ', false) + "  WHERE EMPRESA = " +
                       DB.SQLString(_lcEmpresa, 0, ' ', false) + " AND PRESUP = " + DB.SQLString(_Codigo, 0, ' ', false) + " AND MAY != 0 ");
            DB.SQLExec(" UPDATE " + DB.SQLDatabase("GESTION", "CONTAPRE2") + "  SET JUN = JUN + " + DB.SQLString(_Incremento, 0, ' ', false) + "  WHERE EMPRESA = " +
                       DB.SQLString(_lcEmpresa, 0, ' ', false) + " AND PRESUP = " + DB.SQLString(_Codigo, 0, ' ', false) + " AND JUN != 0 ");
            DB.SQLExec(" UPDATE " + DB.SQLDatabase("GESTION", "CONTAPRE2") + "  SET JUL = JUL + " + DB.SQLString(_Incremento, 0, ' ', false) + "  WHERE EMPRESA = " +
                       DB.SQLString(_lcEmpresa, 0, ' ', false) + " AND PRESUP = " + DB.SQLString(_Codigo, 0, ' ', false) + " AND JUL != 0 ");
            DB.SQLExec(" UPDATE " + DB.SQLDatabase("GESTION", "CONTAPRE2") + "  SET AGO = AGO + " + DB.SQLString(_Incremento, 0, ' ', false) + "  WHERE EMPRESA = " +
                       DB.SQLString(_lcEmpresa, 0, ' ', false) + " AND PRESUP = " + DB.SQLString(_Codigo, 0, ' ', false) + " AND AGO != 0 ");
            DB.SQLExec(" UPDATE " + DB.SQLDatabase("GESTION", "CONTAPRE2") + "  SET SEP = SEP + " + DB.SQLString(_Incremento, 0, ' ', false) + "  WHERE EMPRESA = " +
                       DB.SQLString(_lcEmpresa, 0, ' ', false) + " AND PRESUP = " + DB.SQLString(_Codigo, 0, ' ', false) + " AND SEP != 0 ");
            DB.SQLExec(" UPDATE " + DB.SQLDatabase("GESTION", "CONTAPRE2") + "  SET OCT = OCT + " + DB.SQLString(_Incremento, 0, ' ', false) + "  WHERE EMPRESA = " +
                       DB.SQLString(_lcEmpresa, 0, ' ', false) + " AND PRESUP = " + DB.SQLString(_Codigo, 0, ' ', false) + " AND OCT != 0 ");
            DB.SQLExec(" UPDATE " + DB.SQLDatabase("GESTION", "CONTAPRE2") + "  SET NOV = NOV + " + DB.SQLString(_Incremento, 0, ' ', false) + "  WHERE EMPRESA = " +
                       DB.SQLString(_lcEmpresa, 0, ' ', false) + " AND PRESUP = " + DB.SQLString(_Codigo, 0, ' ', false) + " AND NOV != 0 ");
            DB.SQLExec(" UPDATE " + DB.SQLDatabase("GESTION", "CONTAPRE2") + "  SET DIC = DIC + " + DB.SQLString(_Incremento, 0, ' ', false) + "  WHERE EMPRESA = " +
                       DB.SQLString(_lcEmpresa, 0, ' ', false) + " AND PRESUP = " + DB.SQLString(_Codigo, 0, ' ', false) + " AND DIC != 0 ");
        }
        /// <summary>
        /// Spreads the fixed increment over the non-zero CONTAPRE3 lines of each account, month and
        /// Plancont group, in proportion to each line's share of the group sum. Each share is
        /// rounded with the grand-total mask.
        /// </summary>
        private void _Plantilla_Incrementar_Importe_Analitica()
        {
            DataTable loTable = new DataTable();
            DataTable loTableCuentas = new DataTable();

            string lcFiltro = string.Empty;
            decimal lnIncremento = 0.00M;
            decimal lnIncrementoAcumulado;
            decimal lnTotIncremento;

            int lnRegistroActual = 0;

            ewMascara moMascara = new ewMascara(Diccionarios.KeyDiccionarioMascara.wc_grantotal);

            // Both queries exclude zero amounts and use the same ordering, so each group built
            // from the sums matches the detail rows that loTable.Select returns for it.
            DB.SQLExec("SELECT * FROM " + DB.SQLDatabase("GESTION", "CONTAPRE3") + " WHERE EMPRESA = " + DB.SQLString(_lcEmpresa, 0, ' ', false) +
                                       " AND PRESUP = " + DB.SQLString(_Codigo, 0, ' ', false) + " AND IMPORTE != 0  ORDER BY CUENTA, MES, PLANCONT, SECUNDARIA, SECNIVEL2", ref loTable);

            DB.SQLExec("SELECT CUENTA, MES, PLANCONT, SUM(IMPORTE) as IMPORTE  FROM " + DB.SQLDatabase("GESTION", "CONTAPRE3") + " WHERE EMPRESA = " + DB.SQLString(_lcEmpresa, 0, ' ', false) +
                                        " AND PRESUP = " + DB.SQLString(_Codigo, 0, ' ', false) + " AND IMPORTE != 0  GROUP BY CUENTA, MES, PLANCONT  ORDER BY CUENTA, MES, PLANCONT ", ref loTableCuentas);

            foreach (DataRow drCuenta in loTableCuentas.Rows)
            {
                lcFiltro = ("Cuenta = '" + drCuenta["cuenta"].ToString() + "'  And Mes = " + drCuenta["mes"] + " And Plancont = '" + drCuenta["plancont"].ToString() + "' ");
                DataRow[] drCuentas = loTable.Select(lcFiltro);

                lnRegistroActual = 0;
                lnIncrementoAcumulado = 0.00M;

                foreach (DataRow dr in drCuentas)
                {
                    lnRegistroActual += 1;

                    if (lnRegistroActual == drCuentas.Length)
                    {
                        lnTotIncremento = moMascara.Redondeo(Convert.ToDecimal(dr["importe"]) + (this._Incremento - lnIncrementoAcumulado));//añadimos al importe el diferencial
                    }
                    else
                    {
                        lnIncremento = moMascara.Redondeo((Convert.ToDecimal(dr["importe"]) / Convert.ToDecimal(drCuenta["importe"])) * this._Incremento);
                        lnTotIncremento = Convert.ToDecimal(dr["importe"]) + lnIncremento;     //aplicamos % del incremento;
                    }

                    // Running total of the rounded shares given so far, which the last line
                    // subtracts from _Incremento.
                    lnIncrementoAcumulado += lnIncremento;

                    //Cargo el string de la instruccion SQL
                    DB.SQLExec("Update " + DB.SQLDatabase("GESTION", "CONTAPRE3") + " Set importe = " + DB.SQLString(lnTotIncremento, 0, ' ', false) + "  Where empresa = " +
                               DB.SQLString(_lcEmpresa, 0, ' ', false) + " And presup = " + DB.SQLString(_Codigo, 0, ' ', false) + " And cuenta = " + DB.SQLString(dr["cuenta"].ToString(), 0, ' ', false) +
                               " And mes = " + DB.SQLString(Convert.ToInt16(dr["mes"]), 0, ' ', false) + " And plancont = " + DB.SQLString(dr["plancont"].ToString(), 0, ' ', false) +
                               " And secundaria = " + DB.SQLString(dr["secundaria"].ToString(), 0, ' ', false) + " And secnivel2 = " + DB.SQLString(dr["secnivel2"].ToString(), 0, ' ', false));
                }
            }
        }
        /// <summary>
        /// Scales all twelve month columns of the budget by (1 + _Incremento/100) in one statement.
        /// With an increment of 5 the factor is 0.05, so 200 becomes 210 and zero months stay zero.
        /// </summary>
        private void _Plantilla_Incrementar_Porcentaje()
        {
            //Cargo el String de la instruccion SQL
            DB.SQLExec(" UPDATE " + DB.SQLDatabase("GESTION", "CONTAPRE2") + "  SET ENE = ENE + ENE * " + DB.SQLString(_Incremento / 100, 0, ' ', false) + ", " + " FEB = FEB + FEB * " + DB.SQLString(_Incremento / 100, 0, ' ', false) + ", " + " MAR = MAR + MAR * " + DB.SQLString(_Incremento / 100, 0, ' ', false) + ", " + " ABR = ABR + ABR * " + DB.SQLString(_Incremento / 100, 0, ' ', false) + ", " + " MAY = MAY + MAY * " + DB.SQLString(_Incremento / 100, 0, ' ', false) + ", " + " JUN = JUN + JUN * " + DB.SQLString(_Incremento / 100, 0, ' ', false) + ", " + " JUL = JUL + JUL * " + DB.SQLString(_Incremento / 100, 0, ' ', false) + ", " + " AGO = AGO + AGO * " + DB.SQLString(_Incremento / 100, 0, ' ', false) + ", " + " SEP = SEP + SEP * " + DB.SQLString(_Incremento / 100, 0, ' ', false) + ", " + " OCT = OCT + OCT * " + DB.SQLString(_Incremento / 100, 0, ' ', false) + ", " + " NOV = NOV + NOV * " + DB.SQLString(_Incremento / 100, 0, ' ', false) + ", " + " DIC = DIC + DIC * " + DB.SQLString(_Incremento / 100, 0, ' ', false) + "  WHERE EMPRESA = " + DB.SQLString(_lcEmpresa, 0, ' ', false) + " AND PRESUP = " + DB.SQLString(_Codigo, 0, ' ', false) + " ");
        }

        /// <summary>
        /// Applies the same percentage to every CONTAPRE3 amount of the budget. No remainder
        /// correction is needed because each line is scaled by the same factor.
        /// </summary>
        private void _Plantilla_Incrementar_Porcentaje_Analitica()
        {
            //Cargo el String de la instruccion SQL
            DB.SQLExec(" UPDATE " + DB.SQLDatabase("GESTION", "CONTAPRE3") + "  SET IMPORTE = IMPORTE + IMPORTE * " + DB.SQLString(_Incremento / 100, 0, ' ', false) + "  WHERE EMPRESA = " + DB.SQLString(_lcEmpresa, 0, ' ', false) + " AND PRESUP = " + DB.SQLString(_Codigo, 0, ' ', false) + " ");
        }
        #endregion
    }
}
