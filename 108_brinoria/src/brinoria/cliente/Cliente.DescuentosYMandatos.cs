/*
 * Holds two nested parts of the client maintenance: the Descuento line of the client's discount
 * grid and part of the MandatosCliente grid for the client's mandates. Descuento exposes its data
 * as properties. The setters ignore unchanged values, check currency and date ranges, and call the
 * parent Descuentos' _Exportar_Null when an accepted value of a tracked field changes. It also
 * builds a readable description from article, family, brand and subfamily names looked up in the
 * database. The currency setter reads the state and RECC flag of the owning Cliente through
 * _Parent, so a line needs its parent set before tracked fields are changed. MandatosCliente reads
 * company data from global variables when it is constructed, raises events when line error or
 * warning messages are set, and on _Load reloads bank accounts, clears its deleted-id list, loads
 * the rows and records each mandate's loaded value.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;

using brinoria.cliente;
using brinoria.interficies;
using brinoria.db;
using brinoria.formul;
using brinoria.functions;
using brinoria.objetos;
using brinoria.@global;
using brinoria.ewbase;
using System.ComponentModel.DataAnnotations;
using System.Windows.Forms;

using cf1 = brinoria.cliente.Cliente;
using cf2 = brinoria.cliente.Cliente.MandatosCliente;


namespace brinoria.cliente
{
    public partial class Cliente
    {
        #region [ Descuentos ]

        public partial class Descuentos : ewManteTRel<cf1.Descuentos.Descuento, cf1.Descuentos.Clave>
        {

            public partial class Descuento : ILinTRel
            {

                /// <summary>
                /// Code backing fields start as empty strings, not null, so the IsNullOrWhiteSpace
                /// checks in this class treat an unset code as missing.
                /// </summary>
                private string _cCliente = "";
                private string _cArticulo = "";
                private string _cMarca = "";
                private string _cFamilia = "";
                private string _cSubfamilia = "";
                private string _cDefinicion = "";
                private string _cTalla = "";
                private string _cColor = "";
                private string _cMoneda = "";
                /// <summary>
                /// _cGuid_Exp, _cGuid and _cSucursal are only stored and read back through plain
                /// properties, with no check or parent call.
                /// </summary>
                private string _cGuid_Exp = "";
                private string _cGuid = "";
                private string _cSucursal = "";
                /// <summary>
                /// Stays empty until _Guid_Id is first read, which then fills it with a generated
                /// id.
                /// </summary>
                private string _cGuid_Id = "";

                /// <summary>
                /// The currency of the discount line, defaulted on read and guarded on write by the
                /// client's RECC setting.
                /// </summary>
                public string _Moneda
                {
                    // An empty or blank currency is replaced on read by the company default and
                    // kept, so later reads return the same code.
                    get
                    {
                        //---------------------------------------------------------------------------------------
                        // PROPOSITO:   Cuando el campo está vacío proponemos la divisa de la empresa en la línea.
                        // MANTIS:      6769 (2011-09-30)
                        // MOTIVO:      --- 
                        //---------------------------------------------------------------------------------------
                        if (string.IsNullOrWhiteSpace(_cMoneda))
                        {
                            // The default comes from the global variable wc_Moneda. Because it is
                            // stored, the setter's comparisons see it only after a read has filled
                            // it.
                            _cMoneda = Convert.ToString(EW_GLOBAL._GetVariable("wc_Moneda"));

                        }
                        // Returns the stored code, which is either what was set or the default
                        // filled in above.
                        return _cMoneda;
                    }
                    // Checks run in order: the generic CamposTRel validation, the RECC rule for an
                    // existing currency, then the RECC rule for a new line. Each earlier rejection
                    // puts the current currency back into value, so the later checks see no
                    // change.
                    set
                    {
                        if (value == null)
                        {
                            // A null assignment becomes the current currency, so null never clears
                            // the field and ends as no change.
                            value = _cMoneda;
                        }
                        // __       Sólo comprobamos el Campotrel si el valor ha cambiado
                        if (value != _cMoneda && loParent != null && loParent.CamposTRel_Validar_Valor("_Moneda", value, this))
                        {
                            // When CamposTRel_Validar_Valor returns true, the new value is refused
                            // here. The old currency is kept and the parent refreshes the _Moneda
                            // column so the grid shows it again.
                            value = _cMoneda;
                            loParent._Refresh("_Moneda");
                        }

                        //---------------------------------------------------------------------------------------
                        // PROPOSITO:   Si el Cliente seleccionado está o está acogido al Régimen Especial de Criterio de Caja
                        //              sólo permitimos la divisa de la empresa
                        // MANTIS:      129152 - Integrado el 24/01/2024
                        // MOTIVO:      --- 
                        //---------------------------------------------------------------------------------------
                        if (value != _cMoneda && !string.IsNullOrWhiteSpace(_cMoneda) &&
                            (((Cliente)((Cliente.Descuentos)_Parent)._ewMantePrincipal)._Estado == ewbase.ewMante._EstadosMantenimiento.EditandoRegistro ||
                            ((Cliente)((Cliente.Descuentos)_Parent)._ewMantePrincipal)._Estado == ewbase.ewMante._EstadosMantenimiento.EntrandoNuevo) && ((Cliente)((Cliente.Descuentos)_Parent)._ewMantePrincipal)._RECC && value != EW_GLOBAL._Moneda._Codigo)
                        {
                            ((Cliente.Descuentos)(_Parent))._ewMantePrincipal._Error_Message = "El cliente está acogido al Régimen Especial de Criterio de Caja y no es posible añadir registros en descuentos con una divisa diferente a la divisa de la empresa. Para los registros ya existentes, se mantendrá la divisa informada pero no serán operativos, aunque podrá cambiar la divisa informada por la de la empresa si lo precisa.";
                            // This rule applies only when a currency is already set, the owning
                            // Cliente is being edited or created, and _RECC is on. Any code other
                            // than the company currency is then refused, and the text is put into
                            // the main maintenance's _Error_Message.
                            value = _cMoneda;
                        }

                        //---------------------------------------------------------------------------------------
                        // PROPOSITO:   Si tenemos marcado el REC de criterio de caja no podemos cambiar la divisa
                        // MANTIS:      148863 - Integrado el 26/09/2024
                        // MOTIVO:      --- 
                        //---------------------------------------------------------------------------------------
                        if (value != _cMoneda && ((Cliente.Descuentos)(_Parent))._Estado == ewbase.ewMante._EstadosMantenimiento.EntrandoNuevo && ((Cliente)(object)((Cliente.Descuentos)(_Parent))._ewMantePrincipal)._RECC && value != EW_GLOBAL._Moneda._Codigo)
                        {
                            ((Cliente.Descuentos)(_Parent))._ewMantePrincipal._Error_Message = "La divisa no se puede modificar ya que el cliente tiene la casilla RECC marcada";
                            // This second rule uses the state of the Descuentos grid itself. While
                            // a new line is entered for a RECC client, a different code is
                            // replaced by the company currency. For example, an empty currency
                            // being set to any other code ends as the company code.
                            _cMoneda = EW_GLOBAL._Moneda._Codigo;
                            // Leaving here skips _Exportar_Null even though _cMoneda may just have
                            // changed to the company currency.
                            return;
                        }
                        else if (value != _cMoneda)
                        {
                            // Only a value that passed every rule reaches this point and is
                            // stored.
                            _cMoneda = value;
                            // Like the other tracked setters, a real change is reported to the
                            // parent, which needs loParent to be set.
                            this.loParent._Exportar_Null();
                        }
                    }
                }

                /// <summary>
                /// First discount value. Assigning the same amount does nothing; a different amount
                /// is stored and reported through loParent._Exportar_Null.
                /// </summary>
                public decimal _Dto1
                {
                    get
                    {
                        return _nDto1;
                    }
                    set
                    {
                        if (value != _nDto1)
                        {
                            _nDto1 = value;
                            this.loParent._Exportar_Null();
                        }
                    }
                }

                /// <summary>
                /// Second discount value, handled exactly like _Dto1 with no range check between
                /// the two.
                /// </summary>
                public decimal _Dto2
                {
                    get
                    {
                        return _nDto2;
                    }
                    set
                    {
                        if (value != _nDto2)
                        {
                            _nDto2 = value;
                            this.loParent._Exportar_Null();
                        }
                    }
                }

                public DateTime _Fecha_ini
                {
                    get
                    {
                        return _dFecha_ini;
                    }
                    set
                    {
                        if (value != _dFecha_ini)
                        {
                            // DateTime.MinValue in the end date means no end, so the start is
                            // checked only against a real end. For example, with an end of the
                            // 10th, a start of the 11th is refused, while a start of the 10th
                            // itself is accepted.
                            if (_dFecha_fin != DateTime.MinValue && value > _dFecha_fin)
                            {
                                // A refused start shows a warning box to the user instead of
                                // throwing.
                                FUNCTIONS._MessageBox("La fecha inicial no puede ser superior a la fecha final declarada.", "Mantenimiento clientes", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                // Returning keeps the previous start and skips the parent
                                // notification.
                                return;
                            }
                            // An accepted start is stored. A start set to DateTime.MinValue always
                            // passes, because it is never later than the end.
                            _dFecha_ini = value;
                            this.loParent._Exportar_Null();
                        }
                    }
                }

                public DateTime _Fecha_fin
                {
                    get
                    {
                        return _dFecha_fin;
                    }
                    set
                    {
                        if (value != _dFecha_fin)
                        {
                            // Mirrors the start-date rule: with a start set, any earlier end is
                            // refused. DateTime.MinValue is also earlier, so the end cannot be
                            // cleared back to it while a start is set.
                            if (_dFecha_ini != DateTime.MinValue && value < _dFecha_ini)
                            {
                                FUNCTIONS._MessageBox("La fecha final no puede ser inferior a la fecha inicial declarada.", "Mantenimiento clientes", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                // The previous end date stays in place and nothing is reported to
                                // the parent.
                                return;
                            }
                            // Equal start and end dates are allowed, giving a one-day range.
                            _dFecha_fin = value;
                            this.loParent._Exportar_Null();
                        }
                    }
                }

                /// <summary>
                /// Minimum units. Nothing here ties it to _Unimax, so either may take any decimal
                /// value.
                /// </summary>
                public decimal _Unimin
                {
                    get
                    {
                        return _nUnimin;
                    }
                    set
                    {
                        if (value != _nUnimin)
                        {
                            _nUnimin = value;
                            this.loParent._Exportar_Null();
                        }
                    }
                }

                /// <summary>
                /// Maximum units, with the same change-only setter and parent notification as
                /// _Unimin.
                /// </summary>
                public decimal _Unimax
                {
                    get
                    {
                        return _nUnimax;
                    }
                    set
                    {
                        if (value != _nUnimax)
                        {
                            _nUnimax = value;
                            this.loParent._Exportar_Null();
                        }
                    }
                }

                /// <summary>
                /// Line number of the discount. It follows the same pattern, so renumbering a line
                /// also calls _Exportar_Null.
                /// </summary>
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
                            this.loParent._Exportar_Null();
                        }
                    }
                }

                /// <summary>
                /// _Guid_Exp, _Guid, _Importar, _Exportar, the _Com_ fields and _Sucursal are plain
                /// stores. They neither compare with the old value nor call _Exportar_Null, so
                /// setting them leaves the parent untouched.
                /// </summary>
                public string _Guid_Exp
                {
                    get
                    {
                        return _cGuid_Exp;
                    }
                    set
                    {
                        _cGuid_Exp = value;
                    }
                }

                public string _Guid
                {
                    get
                    {
                        return _cGuid;
                    }
                    set
                    {
                        _cGuid = value;
                    }
                }

                /// <summary>
                /// Nullable, unlike _Com_fecha and _Com_ini, which hold plain DateTime values.
                /// </summary>
                public DateTime? _Importar
                {
                    get
                    {
                        return _dImportar;
                    }
                    set
                    {
                        _dImportar = value;
                    }
                }

                public DateTime? _Exportar
                {
                    get
                    {
                        return _dExportar;
                    }
                    set
                    {
                        _dExportar = value;
                    }
                }

                public int _Com_estado
                {
                    get
                    {
                        return _nCom_estado;
                    }
                    set
                    {
                        _nCom_estado = value;
                    }
                }

                public DateTime _Com_fecha
                {
                    get
                    {
                        return _dCom_fecha;
                    }
                    set
                    {
                        _dCom_fecha = value;
                    }
                }

                public DateTime _Com_ini
                {
                    get
                    {
                        return _dCom_ini;
                    }
                    set
                    {
                        _dCom_ini = value;
                    }
                }

                public string _Sucursal
                {
                    get
                    {
                        return _cSucursal;
                    }
                    set
                    {
                        _cSucursal = value;
                    }
                }

                /// <summary>
                /// ---- Devuelve, si la fila está plena. La fila está plena, si esta informado el artículo, la marca, la familia o la subfamilia.
                /// </summary>
                /// <returns>True/False</returns>
                public bool Fila_Plena()
                {
                    // __       Carga que nos indica si la fila está plena
                    return (!string.IsNullOrWhiteSpace(_Articulo) || !string.IsNullOrWhiteSpace(_Marca) || !string.IsNullOrWhiteSpace(_Familia) || !string.IsNullOrWhiteSpace(_Subfamilia));
                }

                /// <summary>
                /// Gives each line an identifier on demand, so it is never empty when read.
                /// </summary>
                public string _Guid_Id
                {
                    get
                    {
                        if (string.IsNullOrWhiteSpace(_cGuid_Id))
                        {
                            // The id is generated in upper case. Assigning an empty or blank value
                            // makes the next read create a different id.
                            _cGuid_Id = System.Guid.NewGuid().ToString().ToUpper();
                        }
                        return _cGuid_Id;
                    }
                    set
                    {
                        _cGuid_Id = value;
                    }
                }

                /// <summary>
                /// Typed as object to satisfy ILinTRel, but it always reads and writes the typed
                /// loParent field.
                /// </summary>
                public object _Parent
                {
                    get
                    {
                        return loParent;
                    }
                    set
                    {
                        // A parent that is not a cf1.Descuentos makes the cast throw
                        // InvalidCastException; null is accepted and leaves loParent null.
                        loParent = (cf1.Descuentos)value;
                    }
                }

                /// <summary>
                /// The body is empty; the fields rely on their initializers, and the parent is
                /// attached later through _Parent.
                /// </summary>
                public Descuento()
                {
                }

                /// <summary>
                /// ---- Función que monta una descripción del descuento con la información referente al artículo.
                /// </summary>
                /// <returns></returns>
                public string _Obtener_Definicion_Registro_Descuen()
                {
                    // Works on the backing fields directly, so it uses the codes exactly as
                    // stored.
                    string lcDefinicion = "";
                    string lcDefinicion_Aux = "";

                    // An article code takes priority: when it is set, only the article name is
                    // returned and family, brand and subfamily are ignored.
                    if (!string.IsNullOrWhiteSpace(_cArticulo))
                    {
                        // __      Si el codigo de artículo de la linea es informado, mostramos la definición en el campo correspondiente.
                        lcDefinicion_Aux = Convert.ToString(DB.SQLValor("articulo", "codigo", _cArticulo, "nombre", "GESTION")).ToString().Trim();
                        // The article name replaces anything built so far, so the result is that
                        // name alone.
                        lcDefinicion = lcDefinicion_Aux;
                    }
                    else
                    {
                        // __      Obtenemos la definición de la información relacionada con el descuento
                        if (!string.IsNullOrWhiteSpace(_cFamilia))
                        {
                            // Each lookup asks DB.SQLValor for the nombre of the row whose codigo
                            // matches, in GESTION, and trims it. The family always starts the text
                            // when present.
                            lcDefinicion_Aux = Convert.ToString(DB.SQLValor("familias", "codigo", _cFamilia, "nombre", "GESTION")).ToString().Trim();
                            lcDefinicion = lcDefinicion_Aux;
                        }

                        // The brand follows the family. The separator is added only when something
                        // is already in lcDefinicion, so a brand named B on its own gives just B.
                        if (!string.IsNullOrWhiteSpace(_cMarca))
                        {
                            lcDefinicion_Aux = Convert.ToString(DB.SQLValor("marcas", "codigo", _cMarca, "nombre", "GESTION")).ToString().Trim();
                            lcDefinicion = lcDefinicion + (!string.IsNullOrWhiteSpace(lcDefinicion) ? "/" : "") + lcDefinicion_Aux;
                        }
                        // The subfamily comes last. For example, a family named A and a subfamily
                        // named C give A/C.
                        if (!string.IsNullOrWhiteSpace(_cSubfamilia))
                        {
                            lcDefinicion_Aux = Convert.ToString(DB.SQLValor("subfam", "codigo", _cSubfamilia, "nombre", "GESTION")).ToString().Trim();
                            lcDefinicion = lcDefinicion + (!string.IsNullOrWhiteSpace(lcDefinicion) ? "/" : "") + lcDefinicion_Aux;
                        }
                    }
                    // With none of the four codes set, the result is an empty string.
                    return lcDefinicion;
                }
            }
        }

        #endregion

        #region [ MandatosCliente ]

        [Serializable]
        public partial class MandatosCliente : ewManteTRel<cf2.MandatoCliente, cf2.Clave>
        {
            #region Propiedades globales de la clase

            /// <summary>
            /// Casts the main maintenance to Cliente on every read; it throws InvalidCastException
            /// if the owner is any other type.
            /// </summary>
            private Cliente _oCliente { get { return (Cliente)_ewMantePrincipal; } }
            /// <summary>
            /// Lista de ids de lineas de mandatos de cliente que se han borrado
            /// </summary>
            private System.Collections.Generic.List<string> _lstMandatosBorrados = new System.Collections.Generic.List<string>();

            /// <summary>
            /// Raised only by the message setters below, and only for a non-empty text when at
            /// least one handler is attached.
            /// </summary>
            public event _Error_Message_LineaMandato_After_Handler _Error_Message_LineaMandato_After;
            public event _Warning_Message_LineaMandato_After_Handler _Warning_Message_LineaMandato_After;

            /// <summary>
            /// Both message fields start empty, so no event fires until a real text is assigned.
            /// </summary>
            private string _cError_Message_LineaMandato = "";
            private string _cWarning_Message_LineaMandato = "";

            /// <summary>
            /// Mensaje de error de la línea de mandato
            /// </summary>
            public string _Error_Message_LineaMandato
            {
                get
                {
                    return _cError_Message_LineaMandato;
                }
                set
                {
                    // The text is stored before the event check, so assigning an empty string
                    // clears the getter without notifying listeners.
                    _cError_Message_LineaMandato = value;
                    if (!string.IsNullOrWhiteSpace(_cError_Message_LineaMandato) && _Error_Message_LineaMandato_After != null)
                    {
                        // Handlers get the stored text, not the raw assigned value, though the two
                        // are the same string.
                        _Error_Message_LineaMandato_After(_cError_Message_LineaMandato);
                    }
                }
            }

            /// <summary>
            /// Mensaje de aviso de la línea de mandato
            /// </summary>
            public string _Warning_Message_LineaMandato
            {
                // Same pattern as the error message: store first, then notify only for non-blank
                // text.
                get
                {
                    return _cWarning_Message_LineaMandato;
                }
                set
                {
                    _cWarning_Message_LineaMandato = value;
                    if (!string.IsNullOrWhiteSpace(_cWarning_Message_LineaMandato) && _Warning_Message_LineaMandato_After != null)
                    {
                        _Warning_Message_LineaMandato_After(_cWarning_Message_LineaMandato);
                    }
                }
            }

            /// <summary>
            /// Numero que indica los decimales de la empresa
            /// </summary>
            private int _nDigitos = Convert.ToInt32(EW_GLOBAL._GetLenCampo(brinoria.@global.Diccionarios.KeyDiccionarioLenCampos.wn_digitos));

            /// @version        1.0
            /// @datecreation   20/11/2015
            /// @date           06/09/2016      _cNombreEmpresa Para que coja siempre el nombre cuando se requiere
            /// @mantis         38943 - Añadir el envio de la remesa de firma de mandatos de débitos directos
            /// @mantis         43523 - Se añade programacion cGuidSL 
            /// @mantis         64935  -- Se anula la utilización de pantalla * Si no es valida este código
            /// @mantis         70993 - Recuperar el mandato por codigo cuando importemos el cliente como antes
            /// @Description    Datos del representante de la empresa
            private string _cNombreEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empnombre1"));
            /// <summary>
            /// These company values are read from global variables once, when the instance is
            /// built, so later changes to those variables are not seen by this instance.
            /// </summary>
            private string _cEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
            private string _cNombre2Empresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empnombre2"));
            private string _cDireccionEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empdireccion"));
            private string _cCodPosEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empcodpos"));
            private string _cPoblacionEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_emppoblacion"));
            private string _cProvinciaEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empprovincia"));
            private string _cPaisEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_emppais"));
            private string _cCifEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empcif"));
            /// <summary>
            /// Convert.ToBoolean gives false when the variable is null, and throws for text it
            /// cannot parse as a boolean.
            /// </summary>
            private bool _lMandEmp = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_mandemp"));

            /// <summary>
            /// Keyed by string with an integer value; the finalizer clears it and sets it to null.
            /// </summary>
            private Dictionary<string, int> _dicCuentasBanc_Cli = new Dictionary<string, int>();

            /// <summary>
            /// A public flag that _Load resets to false before it reloads the bank accounts.
            /// </summary>
            public bool _RefrescarCuentasBancarias = false;

            #endregion Propiedades globales de la clase

            #region [Constructor]

            /// <summary>
            /// Constructor de la clase
            /// </summary>
            public MandatosCliente()
            {
                //Crear estructura de propiedades de la linea
                crearEstructura();
            }

            /// <summary>
            ///  Constructor de la clase
            /// </summary>
            public MandatosCliente(string tcCodigoCliente)
            {
                //Crear estructura de propiedades de la linea
                crearEstructura();
                // The client code is assigned to the key after crearEstructura has run; the
                // parameterless constructor leaves it unset.
                _Claves._Cliente._Valor = tcCodigoCliente;

            }

            /// <summary>
            /// Destructor
            /// </summary>
            ~MandatosCliente()
            {
                // The finalizer runs on the garbage collector's thread. The null checks skip
                // collections that are already set to null.
                if (_dicCuentasBanc_Cli != null)
                {
                    // Emptied before the reference is dropped, so any other holder of the same
                    // dictionary also sees it empty.
                    _dicCuentasBanc_Cli.Clear();
                    _dicCuentasBanc_Cli = null;
                }
                if (_lstMandatosBorrados != null)
                {
                    // Same for the deleted-id list.
                    _lstMandatosBorrados.Clear();
                    _lstMandatosBorrados = null;
                }
            }

            #endregion [Constructor]


            #region Metodos _crear_Estructura
            /// <summary>
            /// Método sobreescrito que configura el MANTEGRID
            /// </summary>
            protected override void _Configurar_Grid()
            {
                // The base configuration runs before the row-new handler is attached to
                // _ManteGrid. Each call to this method attaches one more handler.
                base._Configurar_Grid();
                //Eventos para controlar el aspecto visual de la fila
                _ManteGrid._DataSource_Row_New_Event += new brinoria.objetos.UserControls.Mantegrid._DataSource_Row_New_Event_Handler(mandatos_ManteGrid__DataSource_Row_New_Event);
            }
            #endregion Metodos _crear_Estructura

            #region Metodos _Load , _Fill y FIll_Linea
            /// @version        1.0
            /// @datecreation   26/11/2015
            /// @date           18/02/2016      Problema con la cuenta por defecto en el cliente al no guardar ó consultar puede ocasionar problemas.
            /// @mantis         40.211 - Solucionar error al consultar un cliente por otro usuario distinto al que lo guardo tras adaptarlo
            /// @Description    -- Metodo sobrecargado -- Metodo que carga los datos (si existen) del mandato del cliente.
            public override void _Load()
            {
                #region Datos de EMPRESA
                // Cleared at the start of every load, so a request set during a previous edit does
                // not carry over.
                _RefrescarCuentasBancarias = false;
                // Bank accounts are loaded before base._Load fills the rows.
                _CargarCuentasBancariasCliente();
                #endregion

                // Ids deleted in a previous session are dropped, so they do not carry into the
                // newly loaded data.
                this._lstMandatosBorrados.Clear();

                //Aqui haremos la carga del DataTable como tal.
                base._Load();

                // This loop must follow base._Load, because _Items holds the loaded rows only
                // after that call. Rows added later get no stored copy from here.
                foreach (cf2.MandatoCliente mandato in this._Items)
                {
                    // __   Guardamos el mandato original por si hay que deshacer cambios
                    mandato._MandatoOriginalEnLoad = mandato._Mandato;
                }
            }


            #endregion Metodos _Load , _Fill y FIll_Linea
        }

        #endregion [MandatosCliente]
    }
}
