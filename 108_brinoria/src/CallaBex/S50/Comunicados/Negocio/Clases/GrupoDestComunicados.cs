/*
 * Maintains groups of communication recipients stored in table c_grude of the Gestion database,
 * building on the ewMante record-maintenance base. The TIPO field of a group picks which recipient
 * collection applies. _Load reads the record and then points _ManteTRelDestinatarios at the
 * matching collection, which is built lazily. _Save and _Delete pass on to that collection only
 * after the group record itself succeeds. The collections are cached per group code, reloaded when
 * the code changes, and dropped by _DescargarDatos except while an edit is in progress without
 * cancelling; helper methods propose the next numeric code and check whether a code exists.
 */
using System;
using System.ComponentModel;
using System.Data;
using CallaBex.S50.Comunicados.Negocio.Clases;
using CallaBex.S50.Comunicados.Visual.UserControls;
using brinoria.ewbase;
using brinoria.interficies;
using brinoria.objetos;

namespace CallaBex.S50.Comunicados.Negocio.Clases
{
    public class GrupoDestComunicados : ewMante, IEntidadConDestinatarios
    {
        /// <summary>
        /// _DescargarDatos reads this flag: while a record is being edited, the cached recipient
        /// collections are dropped only when it is true.
        /// </summary>
        public bool _Cancelando;

        public GrupoDestComunicados()
        {
            //Constructor básico.
            constructorVarios();

        }

        /// <summary>
        /// _Codigo se refiere al symbol del grupo de destinatarios
        /// </summary>
        /// <param name="tcCodigo"></param>
        public GrupoDestComunicados(string tcCodigo)
        {
            // The group code is assigned after the shared setup; the recipient collections read
            // _Codigo only when they are first accessed, not here.
            constructorVarios();

            _Codigo = tcCodigo;
        }
        /// <summary>
        /// Shared setup for both constructors: binds the entity to table c_grude in the Gestion
        /// database with Codigo as key, and names the screen, browse button, titles and maintenance
        /// form used for it.
        /// </summary>
        private void constructorVarios()
        { 
            _lTodos = true;
            _Clave = "Codigo";
            _DataBase = "Gestion";
            _Tabla = "c_grude";
            _Pantalla = "GRUPODESTCOM";

            //Define el boton de busqueda y crea la ventana de mantenimiento
            _BrowserButtonType = typeof(btBrowGruposDestinatarios);
            _TituloMantenimiento = "Mantenimiento de grupos de destinatarios";
            _TituloCabecera = "Grupos de destinatarios";

            _FormManteBaseType = typeof(CallaBex.S50.Comunicados.Visual.Forms.frmGrupoDestComunicados);


        }

        [DefaultValue(TipoDestinatarios.NoDefinido)]
        public TipoDestinatarios _TipoDestinatarios
        {
            get
            {
                // A stored TIPO value outside the enum is written back as NoDefinido before it is
                // returned, so callers of this property only see defined values; that write is
                // skipped when the record has no TIPO field.
                if (!Enum.IsDefined(typeof(TipoDestinatarios), _nTipoDestinatarios))
                {
                    _nTipoDestinatarios = (int)TipoDestinatarios.NoDefinido;
                }
                return (TipoDestinatarios)_nTipoDestinatarios;
            }
            set { _nTipoDestinatarios = (int)value; }
        }

        [DefaultValue((int)TipoDestinatarios.NoDefinido)]
        public int _nTipoDestinatarios
        {
            // Returns the raw stored number with no range check; _TipoDestinatarios is the
            // property that normalizes undefined values.
            get { return Convert.ToInt32(_Campo("TIPO")); }
            set
            {
                int nVal = value;
                // Evitem errors en cas de no existir el camp TIPO
                if (_lisCampos.ContainsKey("TIPO"))
                {
                    // A number outside the enum is stored as NoDefinido instead, so this setter
                    // never writes an unknown number into TIPO.
                    if (!Enum.IsDefined(typeof(TipoDestinatarios), nVal))
                        nVal = (int)TipoDestinatarios.NoDefinido;

                    _Campo("TIPO", nVal);
                }
            }
        }

        /// <summary>
        /// The four _Imp_ properties map to the IMP_ columns; their getters return trimmed text,
        /// while their setters store the value exactly as given.
        /// </summary>
        [DefaultValue("")]
        public string _Imp_Fichero
        {
            get { return Convert.ToString(_Campo("IMP_FILE")).Trim(); }
            set { _Campo("IMP_FILE", value); }
        }

        [DefaultValue("")]
        public string _Imp_TitulosColumnas
        {
            get { return Convert.ToString(_Campo("IMP_CAMPS")).Trim(); }
            set { _Campo("IMP_CAMPS", value); }
        }

        [DefaultValue("")]
        public string _Imp_TituloCampoClave
        {
            get { return Convert.ToString(_Campo("IMP_CCLIBR")).Trim(); }
            set { _Campo("IMP_CCLIBR", value); }
        }

        [DefaultValue("")]
        public string _Imp_CamposEmailDireccion
        {
            get { return Convert.ToString(_Campo("IMP_CDEST")).Trim(); }
            set { _Campo("IMP_CDEST", value); }
        }

        // Defines un event per al tractament d'errors, que es llança quan s'assigna un missatge d'error de línia de destinatari
        public event _Error_Message_LineaDestinatario_After_Handler _Error_Message_LineaDestinatario_After;
        public delegate void _Error_Message_LineaDestinatario_After_Handler(string tcMissatge);

        /// <summary>
        /// When true, assigning _Error_Message_LineaDestinatario still stores the message but
        /// raises no event.
        /// </summary>
        public bool _DesactivarEvento_Error_Message_LineaDestinatario_After { get; set; }

        // Donem la possibilitat a altres mòduls d'especificar el seu manager de relacions
        // en aquest cas, per als usuaris de SJ
        public IManteTRelDestinatarios _ManteTRelDestinatarios { get; set; }

        /// <summary>
        /// Each recipient collection property below follows the same pattern. On the first read it
        /// is built with the group parent type and the current _Codigo, linked back to this group
        /// through _ewMantePrincipal, and loaded. On later reads, if its entity key no longer
        /// matches _Codigo, both its _Empresa and _CodigoEntidad key values are set to _Codigo and
        /// it is reloaded, so each read returns data for the current code.
        /// </summary>
        public DestinatariosClientes _DestinatariosClientes                      
        {
            get 
            {
                if (_oDestinatariosClientes == null)
                {
                    _oDestinatariosClientes = new DestinatariosClientes(TipoParentDestinatarios.GrupoDestinatarios, _Codigo);
                    _oDestinatariosClientes._ewMantePrincipal = this;
                    _oDestinatariosClientes._Load();
                }
                else if (Convert.ToString(_oDestinatariosClientes._Claves._CodigoEntidad._Valor) != _Codigo)
                {
                    _oDestinatariosClientes._Claves._Empresa._Valor = _Codigo;
                    _oDestinatariosClientes._Claves._CodigoEntidad._Valor = _Codigo;
                    _oDestinatariosClientes._Load();
                }
                return _oDestinatariosClientes;
            }
        }
        /// <summary>
        /// Cache for _DestinatariosClientes; null means it is rebuilt on the next read.
        /// _DescargarDatos resets all seven caches at once.
        /// </summary>
        private DestinatariosClientes _oDestinatariosClientes = null; 

        public DestinatariosProveedores _DestinatariosProveedores
        {
            get 
            {
                if (_oDestinatariosProveedores == null)
                {
                    _oDestinatariosProveedores = new DestinatariosProveedores(TipoParentDestinatarios.GrupoDestinatarios, _Codigo);
                    _oDestinatariosProveedores._ewMantePrincipal = this;
                    _oDestinatariosProveedores._Load();
                }
                else if (Convert.ToString(_oDestinatariosProveedores._Claves._CodigoEntidad._Valor) != _Codigo)
                {
                    _oDestinatariosProveedores._Claves._Empresa._Valor = _Codigo;
                    _oDestinatariosProveedores._Claves._CodigoEntidad._Valor = _Codigo;
                    _oDestinatariosProveedores._Load();
                }
                return _oDestinatariosProveedores;
            }
        }
        private DestinatariosProveedores _oDestinatariosProveedores = null; 

        public DestinatariosClientesPotenciales _DestinatariosClientesPotenciales
        {
            get 
            {
                if (_oDestinatariosClientesPotenciales == null)
                {
                    _oDestinatariosClientesPotenciales = new DestinatariosClientesPotenciales(TipoParentDestinatarios.GrupoDestinatarios, _Codigo);
                    _oDestinatariosClientesPotenciales._ewMantePrincipal = this;
                    _oDestinatariosClientesPotenciales._Load();
                }
                else if (Convert.ToString(_oDestinatariosClientesPotenciales._Claves._CodigoEntidad._Valor) != _Codigo)
                {
                    _oDestinatariosClientesPotenciales._Claves._Empresa._Valor = _Codigo;
                    _oDestinatariosClientesPotenciales._Claves._CodigoEntidad._Valor = _Codigo;
                    _oDestinatariosClientesPotenciales._Load();
                }
                
                return _oDestinatariosClientesPotenciales;
            }
        }
        private DestinatariosClientesPotenciales _oDestinatariosClientesPotenciales = null; 

        public DestinatariosVendedores _DestinatariosVendedores
        {
            get 
            {
                if (_oDestinatariosVendedores == null)
                {
                    _oDestinatariosVendedores = new DestinatariosVendedores(TipoParentDestinatarios.GrupoDestinatarios, _Codigo);
                    _oDestinatariosVendedores._ewMantePrincipal = this;
                    _oDestinatariosVendedores._Load();
                }
                else if (Convert.ToString(_oDestinatariosVendedores._Claves._CodigoEntidad._Valor) != _Codigo)
                {
                    _oDestinatariosVendedores._Claves._Empresa._Valor = _Codigo;
                    _oDestinatariosVendedores._Claves._CodigoEntidad._Valor = _Codigo;
                    _oDestinatariosVendedores._Load();
                }
                return _oDestinatariosVendedores;
            }
        }
        private DestinatariosVendedores _oDestinatariosVendedores = null; 

        public DestinatariosCuentas _DestinatariosCuentas
        {
            get 
            {
                if (_oDestinatariosCuentas == null)
                {
                    _oDestinatariosCuentas = new DestinatariosCuentas(TipoParentDestinatarios.GrupoDestinatarios, _Codigo);
                    _oDestinatariosCuentas._ewMantePrincipal = this;
                    _oDestinatariosCuentas._Load();
                }
                else if (Convert.ToString(_oDestinatariosCuentas._Claves._CodigoEntidad._Valor) != _Codigo)
                {
                    _oDestinatariosCuentas._Claves._Empresa._Valor = _Codigo;
                    _oDestinatariosCuentas._Claves._CodigoEntidad._Valor = _Codigo;
                    _oDestinatariosCuentas._Load();
                }
                return _oDestinatariosCuentas;
            }
        }
        private DestinatariosCuentas _oDestinatariosCuentas = null; 

        public DestinatariosUsuarios _DestinatariosUsuarios
        {
            get 
            {
                if (_oDestinatariosUsuarios == null)
                {
                    _oDestinatariosUsuarios = new DestinatariosUsuarios(TipoParentDestinatarios.GrupoDestinatarios, _Codigo);
                    _oDestinatariosUsuarios._ewMantePrincipal = this;
                    _oDestinatariosUsuarios._Load();
                }
                else if (Convert.ToString(_oDestinatariosUsuarios._Claves._CodigoEntidad._Valor) != _Codigo)
                {
                    _oDestinatariosUsuarios._Claves._Empresa._Valor = _Codigo;
                    _oDestinatariosUsuarios._Claves._CodigoEntidad._Valor = _Codigo;
                    _oDestinatariosUsuarios._Load();
                }
                return _oDestinatariosUsuarios;
            }
        }
        private DestinatariosUsuarios _oDestinatariosUsuarios = null; 

        public DestinatariosFicheroExterno _DestinatariosFicheroExterno
        {
            get 
            {
                if (_oDestinatariosFicheroExterno == null)
                {
                    _oDestinatariosFicheroExterno = new DestinatariosFicheroExterno(TipoParentDestinatarios.GrupoDestinatarios, _Codigo);
                    _oDestinatariosFicheroExterno._ewMantePrincipal = this;
                    _oDestinatariosFicheroExterno._Load();
                }
                else if (Convert.ToString(_oDestinatariosFicheroExterno._Claves._CodigoEntidad._Valor) != _Codigo)
                {
                    _oDestinatariosFicheroExterno._Claves._Empresa._Valor = _Codigo;
                    _oDestinatariosFicheroExterno._Claves._CodigoEntidad._Valor = _Codigo;
                    _oDestinatariosFicheroExterno._Load();
                }
                return _oDestinatariosFicheroExterno;
            }
        }
        private DestinatariosFicheroExterno _oDestinatariosFicheroExterno = null; 

        /// <summary>
        /// Reports the parent type for this entity; the collection getters above pass
        /// GrupoDestinatarios directly rather than reading this property.
        /// </summary>
        public TipoParentDestinatarios _TipoParentDestinatarios { get; set; } = TipoParentDestinatarios.GrupoDestinatarios;

        private string _cError_message_LineaDestinatario = "";
        /// <summary>
        /// Setting a non-blank message raises _Error_Message_LineaDestinatario_After with that
        /// message, unless the event is switched off or has no subscribers; blank or null values
        /// are stored without raising anything.
        /// </summary>
        public string _Error_Message_LineaDestinatario
        {
            get
            {
                return _cError_message_LineaDestinatario;
            }
            set
            {

                _cError_message_LineaDestinatario = value;

                if (!string.IsNullOrWhiteSpace(_cError_message_LineaDestinatario))
                {
                    if (!_DesactivarEvento_Error_Message_LineaDestinatario_After)
                    {
                        if (_Error_Message_LineaDestinatario_After != null)
                        {
                            _Error_Message_LineaDestinatario_After(_cError_message_LineaDestinatario);
                        }

                    }
                }
            }
        }

        /// <summary>
        /// Reloads the group and rebuilds its link to the recipient collection that matches the
        /// group's type.
        /// </summary>
        public override void _Load()
        {
            // Clears the related-maintenance list first. With a blank code it also drops any
            // previous collection, so none carries over to a group that has no code.
            _ListewManteTRel.Clear();
            if (string.IsNullOrWhiteSpace(_Codigo)) _ManteTRelDestinatarios = null;

            base._Load();

            // Runs after base._Load so the choice uses the TIPO value of the record just loaded.
            // Each case reads a lazy property, which loads that collection for the current code. A
            // TIPO value matched by no case leaves _ManteTRelDestinatarios as it was, including a
            // manager assigned by another module.
            switch (_nTipoDestinatarios)
            {
                case (int)TipoDestinatarios.NoDefinido: _ManteTRelDestinatarios = null; break;
                case (int)TipoDestinatarios.Clientes: _ManteTRelDestinatarios = _DestinatariosClientes; break;
                case (int)TipoDestinatarios.Proveedores: _ManteTRelDestinatarios = _DestinatariosProveedores; break;
                case (int)TipoDestinatarios.ClientesPotenciales: _ManteTRelDestinatarios = _DestinatariosClientesPotenciales; break;
                case (int)TipoDestinatarios.FicheroExterno: _ManteTRelDestinatarios = _DestinatariosFicheroExterno; break;
                case (int)TipoDestinatarios.Vendedores: _ManteTRelDestinatarios = _DestinatariosVendedores; break;
                case (int)TipoDestinatarios.CuentasContables: _ManteTRelDestinatarios = _DestinatariosCuentas; break;
                case (int)TipoDestinatarios.Usuarios: _ManteTRelDestinatarios = _DestinatariosUsuarios; break;
            }


        }

        /// <summary>
        /// The group row is deleted first, and its recipient collection only if that succeeded; the
        /// collection's own result does not change the returned value.
        /// </summary>
        public override bool _Delete()
        {
            bool llOk = true;
            if (llOk)
            {
                llOk = base._Delete();
                if ((llOk) && (_ManteTRelDestinatarios != null))
                {
                    _ManteTRelDestinatarios._Delete();
                }
            }
            return llOk;
        }

        /// <summary>
        /// Uses the same order as _Delete: the collection is saved only after the group record
        /// saves, and only the group's save result is returned.
        /// </summary>
        public override bool _Save()
        {
            bool llOk = base._Save();
            if ((llOk) && (_ManteTRelDestinatarios != null))
            {
                _ManteTRelDestinatarios._Save();
            }
            return llOk;
        }

        public override bool _Save_Before()
        {
            bool llOk = base._Save_Before();
            if (llOk)
            {
                // The type check applies only while editing or adding a record; in any other state
                // the method returns true once the base check has passed.
                if ((_Estado != _EstadosMantenimiento.EditandoRegistro) && (_Estado != _EstadosMantenimiento.EntrandoNuevo)) return true;
                // A group with no declared type cannot be saved: the message goes to
                // _Error_Message and returning false stops the save.
                if (_TipoDestinatarios == TipoDestinatarios.NoDefinido)
                {
                    _Error_Message = "Debe declarar obligatoriamente el tipo de destinatarios a utilizar en el grupo de destinatarios.";
                    llOk = false;
                }
            }
            return llOk;
        }

        protected override void _DescargarDatos()
        {
            base._DescargarDatos();
            // Resets the type to NoDefinido; the setter skips this when the record has no TIPO
            // field.
            _nTipoDestinatarios = (int)TipoDestinatarios.NoDefinido;
            // Cached collections survive only while a record is being edited without cancelling,
            // so the data loaded for that edit is kept. Leaving the record, adding a new one or
            // cancelling makes each collection rebuild from _Codigo on its next read.
            if ((_Estado != _EstadosMantenimiento.EditandoRegistro) || ((_Estado == _EstadosMantenimiento.EditandoRegistro) && (_Cancelando)))
            {
                _oDestinatariosClientes = null;
                _oDestinatariosProveedores = null;
                _oDestinatariosClientesPotenciales = null;
                _oDestinatariosFicheroExterno = null;
                _oDestinatariosCuentas = null;
                _oDestinatariosVendedores = null;
                _oDestinatariosUsuarios = null;

            }
            _ListewManteTRel.Clear();
        }


        #region "Métodos"

        /// <summary>
        /// Proposes the next free numeric code: the largest numeric CODIGO plus one, left-padded
        /// with zeros to the column width.
        /// </summary>
        public string _ObtenerCodigoNuevo()
        {
            string lcCodigo = "";
            DataTable ldtClientes = new DataTable();
            // The column width sets the padding of the result. It must be at least 1, because the
            // empty-table case builds a run of width-minus-one zeros.
            int lnAnchoCampoCodigo = brinoria.db.DB.SQLAnchuraCampo("gestion", "c_grude", "codigo");

            //Se realiza de esta forma para optimizar la busqueda, por tanto es necesario que el campo CODIGO sea NVARCHAR
            brinoria.db.DB.SQLExec("select top 1 codigo as codigo" +
                                  " from " + brinoria.db.DB.SQLDatabase("gestion", "c_grude") +
                                  " where isnumeric(codigo)=" + brinoria.db.DB.SQLTrue() +
                                  " order by codigo desc", ref ldtClientes);

            // With no numeric code stored yet, the result is width-minus-one zeros followed by 1;
            // for example, a width of 6 gives 000001.
            if (ldtClientes.Rows.Count == 0) lcCodigo = new string('0', lnAnchoCampoCodigo - 1) + "1";
            else
            {

                // The top row comes from a descending text sort and is then padded and parsed. For
                // example, 000041 with width 6 becomes 41, is incremented to 42 and is returned as
                // 000042. A result with more digits than the width is not cut, so 999999 gives
                // 1000000.
                string lCodigoActual = Convert.ToString(ldtClientes.Rows[0]["codigo"]).PadLeft(lnAnchoCampoCodigo, '0');
                int lCodigo = 0;

                // If the padded text does not parse as an Int32, for instance a number too long
                // for it, lcCodigo stays empty and an empty string is returned.
                if (Int32.TryParse(lCodigoActual, out lCodigo))
                {
                    lcCodigo = (lCodigo + 1).ToString().Trim().PadLeft(lnAnchoCampoCodigo, '0');
                }
            }

            // The DataTable is released on every path before the code is returned.
            brinoria.functions.FUNCTIONS._DisposeDatatable(ldtClientes);
            return lcCodigo;

        }

        /// <summary>
        /// Verifica la existencia del codigo de grupo de destinatarios.
        /// </summary>
        /// <param name="tcCodigo">Código del grupo de destinatarios</param>
        /// <returns></returns>
        public bool _ExisteCodigo(string tcCodigo)
        {
            bool llExiste = false;
            // The code counts as existing only when the looked-up value equals tcCodigo exactly as
            // passed, using ordinal string comparison; any other returned value gives false.
            if (Convert.ToString(brinoria.db.DB.SQLValor("c_grude", "codigo", tcCodigo, "codigo", "GESTION")) == tcCodigo)
            {
                llExiste = true;
            }
            return llExiste;
        }

        #endregion
    }
}
