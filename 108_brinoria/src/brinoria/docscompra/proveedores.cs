/*
 * Defines the child-row collections of the Proveedor maintenance: bank details, activities and
 * discounts, each an ewManteTRel over a row type and a Clave key class. The Actividades and
 * Descuentos constructors build their field structure and, when given a supplier code, store it in
 * the _Proveedor key. Many row setters ignore unchanged values and, on a real change, call the
 * owning collection's _Exportar_Null, so a row's _Parent must be set before those setters run.
 * Some setters first pass the new value to the collection's CamposTRel_Validar_Valor and keep the
 * old value when that call returns true. Descuentos refuses the carry-over to the next fiscal year
 * and can rebuild each row's definition in one pass.
 */
using brinoria.db;
using brinoria.ewbase;
using brinoria.interficies;
using System;
using System.Data.OleDb;
using System.Windows.Forms;
using brinoria.@global.Diccionarios;
using brinoria.@global;
using brinoria.sepa;
using log4net;
using Newtonsoft.Json;
using brinoria.docscompra;
using CallaBex.FaceB2B.Interfaces;
using brinoria.botones;

namespace brinoria.docscompra
{
    /// <summary>
    /// Proveedor
    /// </summary>
    public partial class Proveedor : ewMante, 
        IDirecciones,
        ITelefonos,
        IVacaciones,
        IDatosContacto,
        ISageReportsFilterProvider,
        IEntidadComunicado,
        IProveed,
        IMante,
        IGestionTipoIVA,
        IManteEntidadComunicados
    {
        #region Estructura

        public partial class DatosBancarios : ewManteTRel<DatosBancarios.DatoBancario, DatosBancarios.Clave>
		{

            #region Estructura

            public partial class DatoBancario : ILinTRel
			{
                #region Variables privadas
                /// <summary>
                /// Código de Proveedor
                /// </summary>
                private string _cProveedor = "";

                /// <summary>
                /// Código Cuenta Bancaria
                /// </summary>
                private string _cBanco = "";

                /// <summary>
                /// Dirección del banco
                /// </summary>
                private string _cDireccion = "";

                /// <summary>
                /// Código postal del banco
                /// </summary>
                private string _cCodPos = "";

                /// <summary>
                /// Población del banco
                /// </summary>
                private string _cPoblacion = "";

                /// <summary>
                /// Provincia del banco
                /// </summary>
                private string _cProvincia = "";

                /// <summary>
                /// Parts of the account that the _Cuenta getter joins with hyphens; _cTipoCta
                /// chooses the layout, "CCC" or "IBAN".
                /// </summary>
                private string _cTipoCta = "";
                private string _cCuenta = "";
                private string _cIban = "";
                private string _cCtaBanco = "";
                private string _cCtaSucur = "";
                private string _cDigCon = "";
                private string _cCtaCuenta = "";
                private string _cSwift = "";
                private string _cCuentaIban = "";
                /// <summary>
                /// Identifier fields whose properties store values directly, without the change
                /// check or parent call that the address and account fields use.
                /// </summary>
                private string _cGuid_Exp = "";
                private string _cGuid = "";
                private string _cSucursal = "";
                #endregion

                #region Propiedades

                /// <summary>
                /// Like the other change-tracked setters below, assigning the current value does
                /// nothing, and any real change calls loParent._Exportar_Null. loParent is used
                /// without a null check, so the row must already be attached through _Parent.
                /// </summary>
                public string _Direccion
                {
                    get
                    {
                        return _cDireccion;
                    }

                    set
                    {
                        if (value != _cDireccion)
                        {
                            _cDireccion = value;

                            loParent._Exportar_Null();
                        }
                    }
                }
                public string _CodPos
                {
                    get
                    {
                        return _cCodPos;
                    }

                    set
                    {
                        // A different postal code goes to the parent's CamposTRel_Validar_Valor.
                        // When that returns true, the incoming value is replaced by the stored one
                        // and the _CodPos field is refreshed, so the next check finds no change.
                        // With no parent the validation is skipped.
                        if (_cCodPos != value && loParent != null && loParent.CamposTRel_Validar_Valor("_CodPos", value, this))
                        {
                            value = _cCodPos;
                            loParent._Refresh("_CodPos");
                        }

                        // Reached with either the accepted new code or the restored old one; only
                        // a real change is stored and reported to the parent.
                        if (_cCodPos != value)
                        {
                            _cCodPos = value;
                            loParent._Exportar_Null();
                        }
                    }
                }
                public string _Poblacion
                {
                    get
                    {
                        return _cPoblacion;
                    }

                    set
                    {
                        if (value != _cPoblacion)
                        {
                            _cPoblacion = value;

                            loParent._Exportar_Null();
                        }
                    }
                }
                public string _Provincia
                {
                    get
                    {
                        return _cProvincia;
                    }

                    set
                    {
                        // Compares against the _Provincia getter, which returns _cProvincia, so it
                        // behaves the same as the field comparison in the other setters.
                        if (value != _Provincia)
                        {
                            _cProvincia = value;

                            loParent._Exportar_Null();
                        }
                    }
                }
                public string _TipoCta
                {
                    get
                    {
                        return _cTipoCta;
                    }

                    set
                    {
                        // A new type also changes the layout the _Cuenta getter builds the next
                        // time it is read.
                        if (value != _TipoCta)
                        {
                            _cTipoCta = value;

                            loParent._Exportar_Null();
                        }
                    }
                }
                public string _Cuenta
                {
                    get
                    {
                        // Masking applies only when the parent is a cliente.Cliente.DatosBancarios
                        // whose _OfuscarCuenta is set; for any other parent, or none, the flag
                        // stays false.
                        bool lbOfuscarCuentasBancarias = false;

                        if (_Parent != null && _Parent is cliente.Cliente.DatosBancarios)
                        {
                            lbOfuscarCuentasBancarias = ((cliente.Cliente.DatosBancarios)_Parent)._OfuscarCuenta;
                        }

                        // The account is rebuilt from its parts on every read unless masking is on
                        // and _cCuenta already holds text. In that case the text last stored, by
                        // the setter or by an earlier read, is returned unchanged.
                        if (string.IsNullOrWhiteSpace(_cCuenta) || !lbOfuscarCuentasBancarias)
                        {
                            if (_cTipoCta == "CCC")
                            {
                                // Example: _cCtaBanco "1234", _cCtaSucur "5678", _cDigCon "90" and
                                // _cCtaCuenta "0123456789" give "1234-5678-90-0123456789"; empty
                                // parts still keep their hyphens, so all-empty parts give "---".
                                _cCuenta = _cCtaBanco + "-" + _cCtaSucur + "-" + _cDigCon + "-" + _cCtaCuenta;
                            }
                            else if (_cTipoCta == "IBAN")
                            {
                                // The IBAN layout puts _cIban first: with _cIban "ES00" and the
                                // parts above, the result is "ES00-1234-5678-90-0123456789".
                                _cCuenta = _cIban + "-" + _cCtaBanco + "-" + _cCtaSucur + "-" + _cDigCon + "-" + _cCtaCuenta;
                            }
                            else
                            {
                                // Any other type, including an empty one, yields an empty account,
                                // and the getter writes that empty value back into _cCuenta.
                                _cCuenta = "";
                            }
                        }

                        return _cCuenta;
                    }
                    set
                    {
                        // Stores the text without the change check or parent call; when masking is
                        // off, the next read replaces it with the rebuilt account.
                        _cCuenta = value;
                    }
                }
                public string _Iban
                {
                    get
                    {
                        return _cIban;
                    }

                    set
                    {
                        if (value != _cIban)
                        {
                            _cIban = value;
                            loParent._Exportar_Null();
                        }
                    }
                }
                public string _CtaBanco
                {
                    get
                    {
                        return _cCtaBanco;
                    }

                    set
                    {
                        if (value != _cCtaBanco)
                        {
                            _cCtaBanco = value;

                            loParent._Exportar_Null();
                        }
                    }
                }
                public string _CtaSucur
                {
                    get
                    {
                        return _cCtaSucur;
                    }

                    set
                    {
                        if (value != _cCtaSucur)
                        {
                            _cCtaSucur = value;

                            loParent._Exportar_Null();
                        }
                    }
                }
                public string _DigCon
                {
                    get
                    {
                        return _cDigCon;
                    }

                    set
                    {
                        if (value != _cDigCon)
                        {
                            _cDigCon = value;

                            loParent._Exportar_Null();
                        }
                    }
                }
                public string _CtaCuenta
                {
                    get
                    {
                        return _cCtaCuenta;
                    }

                    set
                    {
                        if (value != _cCtaCuenta)
                        {
                            _cCtaCuenta = value;

                            loParent._Exportar_Null();
                        }
                    }
                }
                public string _Swift
                {
                    get
                    {
                        return _cSwift;
                    }

                    set
                    {
                        if (value != _cSwift)
                        {
                            _cSwift = value;

                            loParent._Exportar_Null();
                        }
                    }
                }
                public string _CuentaIban
                {
                    get
                    {
                        return _cCuentaIban;
                    }

                    set
                    {
                        if (value != _cCuentaIban)
                        {
                            _cCuentaIban = value;

                            loParent._Exportar_Null();
                        }
                    }
                }
                /// <summary>
                /// A true _Orden alone is enough for Fila_Plena to treat the row as filled.
                /// </summary>
                public bool _Orden
                {
                    get
                    {
                        return _bOrden;
                    }

                    set
                    {
                        if (value != _bOrden)
                        {
                            _bOrden = value;

                            loParent._Exportar_Null();
                        }
                    }
                }
                public int _Linia
                {
                    get
                    {
                        return _nLinia;
                    }

                    set
                    {
                        if (value != _nLinia)
                        {
                            _nLinia = value;

                            loParent._Exportar_Null();
                        }
                    }
                }
                /// <summary>
                /// From here on the properties are plain pass-throughs: they neither compare values
                /// nor call _Exportar_Null, so assigning them never reaches the parent.
                /// </summary>
                public string _Guid_Exp
                {
                    get { return _cGuid_Exp; }
                    set { _cGuid_Exp = value; }
                }
                public string _Guid
                {
                    get { return _cGuid; }
                    set { _cGuid = value; }
                }
                public DateTime? _Importar
                {
                    get { return _dImportar; }
                    set { _dImportar = value; }
                }
                public DateTime? _Exportar
                {
                    get { return _dExportar; }
                    set { _dExportar = value; }
                }
                public int _Com_estado
                {
                    get { return _nCom_estado; }
                    set { _nCom_estado = value; }
                }
                public DateTime _Com_fecha
                {
                    get { return _dCom_fecha; }
                    set { _dCom_fecha = value; }
                }
                public DateTime _Com_ini
                {
                    get { return _dCom_ini; }
                    set { _dCom_ini = value; }
                }
                public string _Sucursal
                {
                    get { return _cSucursal; }
                    set { _cSucursal = value; }
                }


                /// <summary>
                /// Acceso al padre
                /// </summary>
                public object _Parent
                {
                    get
                    {
                        return loParent;
                    }

                    set
                    {
                        // The explicit cast throws InvalidCastException for any object that is not
                        // a DatosBancarios, while null is accepted and leaves the row detached.
                        loParent = (DatosBancarios)value;
                    }
                }

                #endregion

                #region Metodos
                /// <summary>
                /// Constructor
                /// </summary>
                public DatoBancario()
				{
				}

                /// <summary>
                /// Indica si la fila esta llena o no
                /// </summary>
                /// <returns></returns>
                public bool Fila_Plena()
				{
					// A row counts as filled when it has a _Banco value, a bank part of the
					// account, or _Orden set; a row holding only address data or only the other
					// account parts counts as empty.
					return _Banco != "" || _CtaBanco != "" || _Orden != false;
				}

                #endregion

            }

            #endregion

        }

        /// <summary>
        /// Actividades
        /// </summary>
        public class Actividades : ewManteTRel<Actividades.Actividad, Actividades.Clave>
		{
            public override string _NombreManteTRel { get; } = "Actividades";

            /// <summary>
            /// Error asociado a la validación
            /// </summary>
            /// <param name="tcErrorMessage"></param>
            public delegate void _Error_Validar_Actividad_Handler(string tcErrorMessage);
            /// <summary>
            /// Raised by Actividades__Error_Validar_Valor with the text of a failed field
            /// validation.
            /// </summary>
            public event _Error_Validar_Actividad_Handler _Error_Validar_Actividad;

            #region Constructor

            /// <summary>
            /// Constructor
            /// </summary>
            public Actividades()
            {
                CrearEstructura();
            }

            public Actividades(string tcCodigoProveedor)
            {
                CrearEstructura();

                // The supplier code goes into the _Proveedor key, which Clave flags with
                // _EsFiltro, unlike _Actividad.
                _Claves._Proveedor._Valor = tcCodigoProveedor;
            }

            #endregion

            /// <summary>
            /// Builds the field layout for table Acti_Pro in the Gestion database: the supplier and
            /// activity key fields, the _Nombre display field, and any optional tracking columns
            /// the table actually has. Both constructors call it first. Each call also subscribes
            /// Actividades__Error_Validar_Valor to _Error_Validar_Valor.
            /// </summary>
            private void CrearEstructura()
            {
                ewCampoTRel loActividad;

                _Error_Validar_Valor += Actividades__Error_Validar_Valor;

                // _DataBase and _Tabla must be set here because the optional-column checks at the
                // end of the method read them.
                _DataBase = "Gestion";
                _Tabla = "Acti_Pro";
                _Condicion = "";

                _Titulo_Browser = "Buscar actividad";

                bool lbUpdatable = true;
                bool lbVisibleActividad = false;
                bool lbEditableActividad = true;
                bool lbVisibleNombre = false;
                bool lbEditableNombre = true;
                // Passed to both key fields and set on _Actividad, whose _Error_Duplicados text
                // below covers an activity assigned twice to the same supplier.
                bool lbPermiteDuplicados = false;

                string lcActividadCampo = "Actividad";
                string lcNombre = "Nombre";


                // Campos Clave
                _AddCampoTRel("_Proveedor", "Proveedor", lbVisibleActividad, lbEditableActividad, lbPermiteDuplicados);

                // The activity key maps to column Actividad. Its settings below tie it to lookups
                // in table Activi.
                loActividad = _AddCampoTRel("_Actividad", "Actividad", lbUpdatable, lbEditableActividad, lbEditableNombre, lcActividadCampo);
                loActividad._PermiteDuplicados = lbPermiteDuplicados;

                // Validaciones
                loActividad._Validar_Dato_BaseDatos = "Gestion";
                // The entered code is checked against Codigo in table Activi. Nombre is the column
                // taken from the match and _Nombre is the row field it is assigned to, also while
                // loading, per _Validar_Asignar_Cargando. _Error_Validar_Dato is the message for a
                // code that is not found.
                loActividad._Validar_Dato_Tabla = "Activi";
                loActividad._Validar_Dato_Clave = "Codigo";
                loActividad._Validar_Dato_Campos = "Nombre";
                loActividad._Validar_Asignar_Cargando = true;
                loActividad._Validar_Dato_CampoTRel_Asignar = "_Nombre";
                loActividad._Error_Duplicados = "Esta actividad ya está asignada al proveedor.\r\nNo se permiten valores duplicados en la actividad.";
                loActividad._Error_Validar_Dato = "El código de actividad indicado no existe.";

                // Browsers
                loActividad._Browser = new botones.btBrowser();
                // The lookup lists Codigo and Nombre from Activi, uses Nombre as its default field
                // and Codigo as its key, and its headings follow the same order as _Campos.
                loActividad._Browser._Campos = "Codigo,Nombre";
                loActividad._Browser._Campo_Predet = "Nombre";
                loActividad._Browser._Clave = "Codigo";
                loActividad._Browser._DataBase = "Gestion";
                loActividad._Browser._Tabla = "Activi";
                loActividad._Browser._Titulo = "Listado de actividades";
                loActividad._Browser._Titulos_Campos = "Código,Nombre";
                loActividad._Browser.NombreMantenimiento = "ACTIVIDAD";

                // Mantenimiento
                loActividad._Mante = new botones.btMante();
                // Both the lookup and the maintenance button refer to the ACTIVIDAD maintenance.
                loActividad._Mante._NombreManteNet = "ACTIVIDAD";

                // Relleno de Actividad
                loActividad._Relleno = '0';


                // Campos de Visualización
                _AddCampoTRel("_Nombre", "", lbUpdatable, lbVisibleNombre, lbVisibleNombre, lcNombre);

                // Tratamiento en el caso de existir campos añadidos
                if (DB.SQLExisteCampo(_DataBase, _Tabla, "Guid"))
                {
                    // Each optional tracking column is added only when Acti_Pro has it, always as
                    // a hidden, updatable, non-editable field, so the same structure works on
                    // tables with or without these columns.
                    _AddCampoTRel("_Guid", "Guid", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No);
                }
                if (DB.SQLExisteCampo(_DataBase, _Tabla, "Importar"))
                {
                    _AddCampoTRel("_Importar", "Importar", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No);
                }
                if (DB.SQLExisteCampo(_DataBase, _Tabla, "Com_estado"))
                {
                    _AddCampoTRel("_Com_estado", "Com_estado", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No);
                }
                if (DB.SQLExisteCampo(_DataBase, _Tabla, "Com_fecha"))
                {
                    _AddCampoTRel("_Com_fecha", "Com_fecha", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No);
                }
                if (DB.SQLExisteCampo(_DataBase,_Tabla, "Com_ini"))
                {
                    _AddCampoTRel("_Com_ini", "Com_ini", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No);
                }
                if (DB.SQLExisteCampo(_DataBase,_Tabla, "Sucursal"))
                {
                    _AddCampoTRel("_Sucursal", "Sucursal", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No);
                }
            }
            /// <summary>
            /// Forwards a base-class validation error to _Error_Validar_Actividad and then calls
            /// _Refresh with an empty field name. With no subscriber, both steps are skipped and
            /// the message is dropped.
            /// </summary>
            private void Actividades__Error_Validar_Valor(string tcErrorMessage)
            {
                if (_Error_Validar_Actividad != null)
                {
                    _Error_Validar_Actividad(tcErrorMessage);
                    _Refresh("");
                }
            }

            #region Estructura

            /// <summary>
            /// Clave y filtro de las actividades
            /// </summary>
            public class Clave : IClaves
			{
                /// <summary>
                /// _Proveedor is flagged _EsFiltro and _Actividad is not. Both start empty, so an
                /// Actividades built with the parameterless constructor has an empty supplier
                /// value.
                /// </summary>
                public ClaveTRel _Proveedor { get; set; }
                public ClaveTRel _Actividad { get; set; }

                public Clave()
				{
					_Proveedor = new ClaveTRel();
					_Proveedor._EsFiltro = true;
					_Proveedor._Valor = "";

					_Actividad = new ClaveTRel();
					_Actividad._EsFiltro = false;
					_Actividad._Valor = "";
				}
			}

            /// <summary>
            /// Actividades
            /// </summary>
            public class Actividad : ILinTRel
			{
                #region Variables privadas

                /// <summary>
                /// Código de Proveedor
                /// </summary>
                private string _cProveedor = "";

                /// <summary>
                /// Código de la Actividad
                /// </summary>
                private string _cActividad = "";

                /// <summary>
                /// Nombre de la actividad
                /// </summary>
                private object _cNombre = "";
                /// <summary>
                /// Tracking values that CrearEstructura maps only when Acti_Pro has the matching
                /// columns; their properties are plain pass-throughs.
                /// </summary>
                private string _cGuid = "";
                private DateTime? _dImportar;
                private int _nCom_estado;
                private DateTime _dCom_fecha;
                private DateTime _dCom_ini;
                private string _cSucursal = "";

                /// <summary>
                /// Owning collection, set through _Parent. The _Proveedor, _Actividad and _Nombre
                /// setters call it on a change, so it must be set before they run.
                /// </summary>
                private Actividades loParent;
                #endregion

                #region Propiedades
                public string _Proveedor
                {
                    get
                    {
                        return _cProveedor;
                    }

                    set
                    {
                        if (value != _cProveedor)
                        {
                            _cProveedor = value;

                            loParent._Exportar_Null();
                        }
                    }
                }
                public string _Actividad
                {
                    get
                    {
                        return _cActividad;
                    }

                    set
                    {
                        // Non-blank codes are trimmed and left-padded with '0' to the configured
                        // activity length. For example, with a length of 4, " 7 " becomes "0007",
                        // and a code already 4 or more characters long is only trimmed. Null or
                        // blank input passes on unpadded.
                        if (!string.IsNullOrWhiteSpace(value))
                        {
                            int lnLenActividad = Convert.ToInt32(EW_GLOBAL._GetLenCampo(KeyDiccionarioLenCampos.wn_actividad));
                            value = value.Trim().PadLeft(lnLenActividad, '0');
                        }

                        // Same rule as _CodPos: a true result from CamposTRel_Validar_Valor
                        // restores the current code, but with no refresh here. Padding happens
                        // first, so the validation sees the padded code.
                        if (_cActividad != value && loParent != null && loParent.CamposTRel_Validar_Valor("_Actividad", value, this))
                        {
                            value = _cActividad;
                        }

                        if (_cActividad != value)
                        {
                            _cActividad = value;

                            loParent._Exportar_Null();
                        }
                    }
                }
                public object _Nombre
                {
                    get
                    {
                        return _cNombre;
                    }

                    set
                    {
                        // _cNombre is typed object, so != compares references: an equal string
                        // held in a different instance still counts as a change and reaches the
                        // parent.
                        if (_cNombre != value)
                        {
                            _cNombre = value;

                            loParent._Exportar_Null();
                        }
                    }
                }
                public string _Guid
                {
                    get { return _cGuid; }
                    set { _cGuid = value; }
                }
                public DateTime? _Importar
                {
                    get { return _dImportar; }
                    set { _dImportar = value; }
                }
                public int _Com_estado
                {
                    get { return _nCom_estado; }
                    set { _nCom_estado = value; }
                }
                public DateTime _Com_fecha
                {
                    get { return _dCom_fecha; }
                    set { _dCom_fecha = value; }
                }
                public DateTime _Com_ini
                {
                    get { return _dCom_ini; }
                    set { _dCom_ini = value; }
                }
                public string _Sucursal
                {
                    get { return _cSucursal; }
                    set { _cSucursal = value; }
                }


                /// <summary>
                /// Acceso al padre
                /// </summary>
                public object _Parent
                {
                    get
                    {
                        return loParent;
                    }

                    set
                    {
                        // The explicit cast throws InvalidCastException for anything other than an
                        // Actividades; null is accepted.
                        loParent = (Actividades)value;
                    }
                }


                #endregion

                #region Metodos

                /// <summary>
                /// Constructor
                /// </summary>
                public Actividad()
				{

				}

                /// <summary>
                /// Indica si la fila esta llena o no
                /// </summary>
                /// <returns></returns>
                public bool Fila_Plena()
				{
					// Only the activity code decides whether the row is filled; a row with just a
					// supplier or a name counts as empty.
					return _Actividad != "";
				}
                #endregion
            }

            #endregion
        }

        /// <summary>
        /// Descuentos
        /// </summary>
        public partial class Descuentos : ewManteTRel<Descuentos.Descuento, Descuentos.Clave>
		{
            public override string _NombreManteTRel
            {
                get
                {
                    return "Descuentos";
                }
            }

            #region Constructor

            /// <summary>
            /// Constructor
            /// </summary>
            public Descuentos()
			{
				CrearEstructura();
			}

            public Descuentos(string tcCodigoProveedor)
            {
                CrearEstructura();

                // The supplier code goes into the _Proveedor key of Descuentos.Clave.
                _Claves._Proveedor._Valor = tcCodigoProveedor;
            }

            #endregion

            /// <summary>
            /// Returns true for every change set and target year; whether the discounts are carried
            /// over is decided by _TraspasarSiguienteEjercicio.
            /// </summary>
            protected override bool ConsultaTraspaso(CambiosTRel toCambios, string tcNextEjer)
            {
                return true;
            }

            /// <summary>
            /// Always returns false, so the discounts are never carried to the next fiscal year.
            /// When a main maintenance is attached, it first shows a message saying so. It tells
            /// _ShowMessageValidacionTrapaso whether the main record is new or is being entered as
            /// new. Without a main maintenance, the refusal is silent.
            /// </summary>
            public override bool _TraspasarSiguienteEjercicio(brinoria.interficies.TipoExecute toTipo, string tcEjerAct, string tcNextEjer)
            {
                if (_ewMantePrincipal != null)
                {
                    string lcMensaje = "Los descuentos segmentados no se traspasarán al siguiente ejercicio.";

                    _ewMantePrincipal._ShowMessageValidacionTrapaso(lcMensaje, tcNextEjer, _ewMantePrincipal._IsNew || _ewMantePrincipal._Estado == ewMante._EstadosMantenimiento.EntrandoNuevo);
                }

                return false;
            }

            /// <summary>
            /// Recomputes _Definicion for every item whose _Marca is set and that also has a
            /// _Familia or a _Subfamilia, using that item's _Obtener_Definicion_Registro_Descuen.
            /// Other items keep their current definition. For example, _Marca "M", _Familia "" and
            /// _Subfamilia "S" is updated, while a blank _Marca is skipped whatever its family
            /// values.
            /// </summary>
            public void _Actualizar_Definicion_Todos_Registros()
            {
                string lcDefinicion = "";

                foreach (Descuento loItem in _Items)
                {
                    if (!string.IsNullOrWhiteSpace(loItem._Marca) && (!string.IsNullOrWhiteSpace(loItem._Familia) || !string.IsNullOrWhiteSpace(loItem._Subfamilia)) )
                    {
                        lcDefinicion = loItem._Obtener_Definicion_Registro_Descuen();

                        loItem._Definicion = lcDefinicion;
                    }
                }
            }
        }

        #endregion
    }
}
