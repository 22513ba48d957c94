using gardenix.amortiza.DataAccess.Clases;
using gardenix.amortiza.DataAccess.Interfaz;
using gardenix.amortiza.Visual.UserControls;
using brinoria.contabilidad;
using brinoria.db;
using brinoria.ewbase;
using brinoria.formul.Forms;
using brinoria.@global;
using brinoria.interficies;
using System;
using System.Data;
using System.Diagnostics.CodeAnalysis;

namespace gardenix.amortiza.Negocio.Mantes
{
    /// <summary>
    /// ManteExtCContablesamortiza
    /// </summary>
    public class ManteExtCContablesamortiza : _ExtensionMante
    {
        //Guardo tipo amortizacion obtenido en la carga de datos de la extension
        private string lastTipoAmort = string.Empty;

        //Obtengo la empresa al principio del script para reutilizarlo más adelante
        private string lcEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));

        //Declaro las variables a utilizar por el servicio DataAccess.
        private IManteExtCContablesamortizaDA _manteExtCContablesamortizaDA;

        /// <summary>
        /// Fields of the company's PLANAMOR row for the account being edited.
        /// </summary>
        private string _empresa = "";
        private string _cuenta = "";
        private string _perdida = "";
        private string _gastos = "";
        private string _acumulada = "";
        private string _tipoamor = "";
        private decimal _porcont = 0.00M;
        private decimal _porfisc = 0.00M;

        private readonly FormMante formMante;

        public string _EMPRESA { get => _empresa; set => _empresa = value; }
        public string _CUENTA { get => _cuenta; set => _cuenta = value; }
        public string _PERDIDA { get => _perdida; set => _perdida = value; }
        public string _GASTOS { get => _gastos; set => _gastos = value; }
        public string _ACUMULADA { get => _acumulada; set => _acumulada = value; }
        /// <summary>
        /// Setting a different, non-empty type reloads the accounting and fiscal percentages from
        /// that type. Setting the same code again keeps any percentages edited by hand.
        /// </summary>
        public string _TIPOAMOR
        {
            get => _tipoamor;
            set
            {
                _tipoamor = value;

                if (!string.IsNullOrEmpty(_tipoamor) && lastTipoAmort != _tipoamor)
                {
                    decimal lnPorcCont;
                    decimal lnPorcFiscales;
                    DataTable dtTipoAmor = _manteExtCContablesamortizaDA.ObtenerPorcentajesTipoAmor(_tipoamor);
                    // If the type is not found, the percentages keep their previous values, but
                    // the code is still remembered.
                    if (dtTipoAmor != null && dtTipoAmor.Rows.Count > 0)
                    {
                        lnPorcCont = Convert.ToDecimal(dtTipoAmor.Rows[0]["PORCENTAJE"]);
                        lnPorcFiscales = Convert.ToDecimal(dtTipoAmor.Rows[0]["FISCAL"]);
                        _PORCONT = lnPorcCont;
                        _PORFISC = lnPorcFiscales;
                    }
                    lastTipoAmort = _tipoamor;
                }
            }
        }
        public decimal _PORCONT { get => _porcont; set => _porcont = value; }
        public decimal _PORFISC { get => _porfisc; set => _porfisc = value; }

        public amortizaCUENTASCONTABLES usercontrolTabManteBase;

        [ExcludeFromCodeCoverage]
        public ManteExtCContablesamortiza(IMante _mantePrincipal) : this()
        {
            _Mante = _mantePrincipal;
            _manteExtCContablesamortizaDA = new ManteExtCContablesamortizaDA();

            ///Solo cuando se está editando el mante de cuentas contables, poner el filtro de amortizables.
            if (EW_GLOBAL._GetVariable("wc_modulo").ToString() == "AMORTIZACIONES" && System.Environment.StackTrace.Contains("MenuItemClickHandler("))
            {
                ewMante oEmpTemp = this._Mante as ewMante;
                if (oEmpTemp != null)
                {
                    // Limits the browse to accounts whose first three characters are a nivel3 code
                    // flagged amortiza = 1.
                    oEmpTemp._Browser_Condicion = " left(CODIGO,3) in (select codigo from " + DB.SQLDatabase("GESTION", "nivel3") + " where amortiza = 1) ";
                }
            }
        }

        public override string GetWhereClause()
        {
            // PLANAMOR holds rows for every company, so each query is limited to the current one.
            return base.GetWhereClause() + " And EMPRESA = " + DB.SQLString(lcEmpresa);
        }

        /// <summary>
        /// Constructor de _ManteExtCContablesamorti.
        /// </summary>
        public ManteExtCContablesamortiza()
        {
            _Tabla = "PLANAMOR";
            _DataBase = "AMORTIZA";
            _Clave = "CUENTA";

            _manteExtCContablesamortizaDA = new ManteExtCContablesamortizaDA();
        }

        /// <summary>
        /// Constructor de _ManteExtCContablesamorti para pantallas MDI
        /// </summary>
        /// <param name="toForm"></param>
        public ManteExtCContablesamortiza(FormMante toForm):this()
        {
            formMante = toForm;
            _Mante = toForm._ewMante;

            _manteExtCContablesamortizaDA = new ManteExtCContablesamortizaDA();
        }

        /// <summary>
        /// -Se encarga de recuperar todos los registros de la tabla _mcPlanAmor
        /// </summary>
        public override bool _Load()
        {
            bool llResultado = base._Load();
            // Extension data is read only after the base maintenance has loaded the account.
            if (llResultado && _eBeforeAfter == TipoExecute.After)
            {
                llResultado = CargarDatos();
                if (usercontrolTabManteBase != null) usercontrolTabManteBase._Binding();
            }
            return llResultado;
        }
        ///<summary>
        ///- Se encarga de cargar los datos parametrizados cuando se crea un registro nuevo
        ///- Si el código de la cuenta es amortizable, se carga con el % arrojado por la cuenta en el campo TIPOAMOR del mante. 
        ///  De lo contrario se carga con las propiedades por defecto.
        ///- Llama al método del control que se encarga de habilitar o no los campos en función de si el código es amortizable o no.
        ///</summary>
        public override bool _New(String tcCodigo = "")
        {
            bool llResultado = base._New(tcCodigo);
            if (llResultado)
            {
                // Before base creation the current account's plan is loaded. After it, the fields
                // are reset and the tab is locked according to the account.
                if (_eBeforeAfter == TipoExecute.Before)
                {
                    llResultado = CargarDatos();
                }
                else
                {
                    DataTable dtDatosAmort = _manteExtCContablesamortizaDA.CargarDatosPlanAmor(_Mante._Codigo, lcEmpresa);
                    // A null result or an empty table clears the fields.
                    if (dtDatosAmort == null || dtDatosAmort.Rows.Count == 0)
                    {
                        _PORCONT = 0.00M;
                        _PORFISC = 0.00M;
                        _ACUMULADA = string.Empty;
                        _CUENTA = string.Empty;
                        _EMPRESA = lcEmpresa;
                        _GASTOS = string.Empty;
                        _PERDIDA = string.Empty;
                        _TIPOAMOR = string.Empty;
                    }

                    if (usercontrolTabManteBase != null)
                    {
                        //Actualizo los datos mostrados en el tab, con los obtendos en la carga del mante de la extension.
                        usercontrolTabManteBase._Binding();

                        bool deshabilitar = false;
                        if (!string.IsNullOrWhiteSpace(_Mante._Codigo))
                        {
                            // Bloqueo de controles si no es Amortizable
                            DataTable dtAmort = _manteExtCContablesamortizaDA.VerificarCuentaAmortizable(_Mante._Codigo.Substring(0, 3));
                            if (dtAmort == null || dtAmort.Rows.Count == 0)
                            {
                                deshabilitar = true;
                            }
                        }

                        usercontrolTabManteBase._BloquearControles(deshabilitar);
                    }
                }
            }

            return llResultado;
        }
        /// <summary>
        /// Se encarga de grabar los datos del formulario en la tabla PLANAMOR
        /// </summary>
        public override bool _Save()
        {
            bool llResultado = base._Save();
            if (llResultado && _eBeforeAfter == TipoExecute.After)
            {
                //Se guarda la información del Plan de cuentas de amortizaciones solo si la cuenta es de inmovilizado.
                if (CONTABILIDAD._EsInmovilizado(_Mante._Codigo))
                {
                    //Asignamos los valores de empresa y cuenta desde el formulario
                    _EMPRESA = lcEmpresa;
                    _CUENTA = _Mante._Codigo;

                    // Verificar si el registro ya existe
                    DataTable dtDatosAmort = _manteExtCContablesamortizaDA.CargarDatosPlanAmor(_CUENTA, _EMPRESA);

                    if (dtDatosAmort == null || dtDatosAmort.Rows.Count == 0)
                    {
                        // El registro no existe, por lo tanto, realiza una inserción
                        llResultado = _manteExtCContablesamortizaDA.InsertarPlanAmor(_EMPRESA, _CUENTA, _ACUMULADA, _GASTOS, _PERDIDA, _TIPOAMOR, _PORCONT, _PORFISC);
                    }
                    else
                    {
                        // El registro existe, por lo tanto, realiza una actualización
                        llResultado = _manteExtCContablesamortizaDA.ActualizarPlanAmor(_EMPRESA, _CUENTA, _ACUMULADA, _GASTOS, _PERDIDA, _TIPOAMOR, _PORCONT, _PORFISC);
                    }
                }

            }
            return llResultado;
        }
        /// <summary>
        /// Este método se encarga de borrar el registro en la tabla PLANAMOR
        /// </summary>
        [ExcludeFromCodeCoverage] // El Test no puede ejecutar este método
        public override bool _Delete()
        {
            bool llResultado = base._Delete();
            if (llResultado && _eBeforeAfter == TipoExecute.After)
            {
                // Removes the plan row only for the current company, after the base delete has
                // succeeded.
                llResultado = _manteExtCContablesamortizaDA.EliminarPlanAmor(_Mante._Codigo, lcEmpresa);
            }
            return llResultado;
        }

        ///<summary>
        ///Este método se encarga de bloquear o no ciertos controles.
        ///</summary>
        [ExcludeFromCodeCoverage] // El Test no puede ejecutar este método
        public override void _Bloquear_Controles(bool tlReadOnly)
        {
            // Bloquear o no los controles podremos los registros que sean EsAmortizable a True o False
            if (usercontrolTabManteBase != null)
            {
                if (!string.IsNullOrEmpty(_Mante._Codigo))
                {
                    // Bloqueo de controles si no es Amortizable
                    DataTable dtAmort = _manteExtCContablesamortizaDA.VerificarCuentaAmortizable(_Mante._Codigo.Substring(0, 3));
                    if (dtAmort == null || dtAmort.Rows.Count == 0)
                    {
                        // Non-amortizable accounts are always read-only in the tab, whatever the
                        // caller asked for.
                        tlReadOnly = true;
                    }
                }
                usercontrolTabManteBase._BloquearControles(tlReadOnly);
            }
        }

        /// <summary>
        /// Método que se encarga de cargar los datos desde la tabla PLANAMOR en el usercontrol.
        /// </summary>
        /// <returns></returns>
        private bool CargarDatos()
        {
            bool llResultado = true;
            DataTable dtDatosAmort = null;
            // An empty code returns false and leaves the fields untouched.
            if (string.IsNullOrWhiteSpace(_Mante._Codigo))
            {
                llResultado = false;
            }
            else
            {
                dtDatosAmort = _manteExtCContablesamortizaDA.CargarDatosPlanAmor(_Mante._Codigo, lcEmpresa);
                llResultado = dtDatosAmort != null;

                if (llResultado && dtDatosAmort.Rows.Count > 0)
                {
                    _EMPRESA = Convert.ToString(dtDatosAmort.Rows[0]["EMPRESA"]);
                    _CUENTA = Convert.ToString(dtDatosAmort.Rows[0]["CUENTA"]);
                    _PERDIDA = Convert.ToString(dtDatosAmort.Rows[0]["PERDIDA"]);
                    _GASTOS = Convert.ToString(dtDatosAmort.Rows[0]["GASTOS"]);
                    _ACUMULADA = Convert.ToString(dtDatosAmort.Rows[0]["ACUMULADA"]);
                    // Setting _TIPOAMOR can overwrite the percentages with the type's values, so
                    // the stored PORCONT and PORFISC must be assigned after it.
                    _TIPOAMOR = Convert.ToString(dtDatosAmort.Rows[0]["TIPOAMOR"]);
                    _PORCONT = Convert.ToDecimal(dtDatosAmort.Rows[0]["PORCONT"]);
                    _PORFISC = Convert.ToDecimal(dtDatosAmort.Rows[0]["PORFISC"]);
                    rowexist = true;
                }
                else
                {
                    _CUENTA = string.Empty;
                    _PERDIDA = string.Empty;
                    _GASTOS = string.Empty;
                    _ACUMULADA = string.Empty;
                    _TIPOAMOR = string.Empty;
                    _PORCONT = 0.00M;
                    _PORFISC = 0.00M;
                    rowexist = false;
                }
                // Records the loaded type, so that rebinding the same code later does not reload
                // the percentages.
                lastTipoAmort = _TIPOAMOR;
            }
            return llResultado;
        }
    }
}
