/*
 * Maintains the destination groups assigned to one entity as rows of the d_grude table, filtered
 * by the entity's code and edited in a grid. CrearEstructura, which both constructors run,
 * declares the columns, the lookup that checks a group code against c_grude and brings back its
 * name, and any optional columns the table actually has. _Load runs once a main record is
 * attached: it narrows the group browser to that record's destination type and rewords the
 * duplicate message. Cell validation then checks each typed code against that type, and _SaveItem
 * gives new rows a line number before saving. The nested Clave and Grupo classes describe the key
 * and one row.
 */
using System;
using brinoria.ewbase;
using brinoria.interficies;
using CallaBex.S50.Comunicados.Visual.Forms;
using brinoria.botones;
using brinoria.db;
using System.Windows.Forms;
using brinoria.objetos.UserControls;
using brinoria.functions;

namespace CallaBex.S50.Comunicados.Negocio.Clases
{
    /// <summary>
    /// Grid maintenance of group rows keyed by Clave, with one Grupo per row. _Load casts the
    /// attached main record to IManteEntidadComunicados, so that record must implement it.
    /// </summary>
    public class GrupoDestEntidadComunicados : ewManteTRel<GrupoDestEntidadComunicados.Grupo, GrupoDestEntidadComunicados.Clave>
    {

        #region "Propiedades"

        private ewCampoTRel _Def_Grupo;
        /// <summary>
        /// Destination type of the main record as a number. It is set in _Load and used by cell
        /// validation; until a main record is present it keeps its default of 0.
        /// </summary>
        private int _nTipoDestino;

        #endregion


        #region "Constructores / Destructores"

        public GrupoDestEntidadComunicados()
        {
            CrearEstructura();
        }

        /// <summary>
        /// Builds the structure, then sets the value of the Clave filter so that the rows handled
        /// are those whose Clave column equals tcCodigoEntidad.
        /// </summary>
        public GrupoDestEntidadComunicados(string tcCodigoEntidad)
        {
            CrearEstructura();
            _Claves._Clave._Valor = tcCodigoEntidad;
        }

        #endregion


        #region "Métodos privados"


        /// <summary>
        /// Declares every field of the row. The names given as first argument must match Grupo's
        /// property names and the second argument is the d_grude column; optional columns are added
        /// only if they exist in the table.
        /// </summary>
        private void CrearEstructura()
        {
            // Routes value-validation errors from the base class to Grupos__Error_Validar_Valor,
            // which passes them on through _Error_Validar_Grupo.
            this._Error_Validar_Valor += Grupos__Error_Validar_Valor;

            this._DataBase = "Gestion";
            this._Tabla = "d_grude";
            this._Condicion = "";
            this._Titulo_Browser = "Buscar grupo";
            this._OrdenarPor = "codigo";
            this._FormManteTRelBaseType = typeof(frmGrupoDestComunicados);

            bool EsVisible = true;
            bool NoEsVisible = false;

            bool EsUpdatable = true;

            bool EsEditable = true;
            bool NoEsEditable = false;

            string ColumnClave = "Grupo";
            string ColumnName = "Nombre";

            // Hidden column that holds the entity code; Clave marks it as the filter rather than
            // as part of the key.
            base._AddCampoTRel(
                "_Clave",
                "Clave",
                NoEsVisible,
                EsEditable,
                NoEsEditable,
                "",
                gridColumnsTypes.Texto
            );

            // Group code column, kept in _Def_Grupo so that _Load can later change its browser
            // condition and duplicate message.
            this._Def_Grupo = base._AddCampoTRel(
                "_Grupo",
                "Codigo",
                EsVisible,
                EsEditable,
                EsUpdatable,
                ColumnClave,
                gridColumnsTypes.Texto
            );
            this._Def_Grupo._PermiteDuplicados = false;
            // A typed code is checked by looking up Codigo in c_grude of the Gestion database, and
            // the Nombre found there is copied into the row's _Nombre field.
            this._Def_Grupo._Validar_Dato_BaseDatos = "Gestion";
            this._Def_Grupo._Validar_Dato_Tabla = "c_grude";
            this._Def_Grupo._Validar_Dato_Clave = "Codigo";
            this._Def_Grupo._Validar_Dato_Campos = "Nombre";
            this._Def_Grupo._Validar_Asignar_Cargando = true;
            this._Def_Grupo._Validar_Dato_CampoTRel_Asignar = "_Nombre";
            this._Def_Grupo._Error_Duplicados = "Este grupo ya está asignado a la entidad." + Environment.NewLine + "No se permiten valores duplicados.";
            this._Def_Grupo._Error_Validar_Dato = "El código de grupo indicado no existe.";

            // Browser 
            this._Def_Grupo._Browser = new btBrowser();
            // The search browser lists Codigo and Nombre from c_grude. Its empty condition is
            // replaced in _Load with a filter on the destination type.
            this._Def_Grupo._Browser._Campos = "Codigo,Nombre";
            this._Def_Grupo._Browser._Campo_Predet = "Nombre";
            this._Def_Grupo._Browser._Clave = "Codigo";
            this._Def_Grupo._Browser._DataBase = "Gestion";
            this._Def_Grupo._Browser._Tabla = "c_grude";
            this._Def_Grupo._Browser._Condicion = "";
            this._Def_Grupo._Browser._Titulo = "Listado de grupos de destino";
            this._Def_Grupo._Browser._Titulos_Campos = "Código,Nombre";
            this._Def_Grupo._Browser.NombreMantenimiento = "GrupoDestComunicados";

            // Mante 
            this._Def_Grupo._Mante = new btMante();
            this._Def_Grupo._Mante._NombreManteNet = "GRUPODESTCOM";

            this._Def_Grupo._Relleno = '0';


            // Name column for display only: it has no database column and takes the grid's
            // remaining width. Its value comes from the lookup configured above.
            base._AddCampoTRel(
                "_Nombre",
                "",
                DataGridViewAutoSizeColumnMode.Fill,
                EsVisible,
                NoEsEditable,
                NoEsVisible,
                ColumnName,
                gridColumnsTypes.Texto
            );



            // Hidden line number. Together with the group code it forms the row key, and _SaveItem
            // fills it in for new rows.
            base._AddCampoTRel(
                "_Linea",
                "Linea",
                ewCampoTRel.Visible.No,
                ewCampoTRel.Updatable.Si,
                ewCampoTRel.Editable.No,
                "Linea",
                gridColumnsTypes.Texto
            );

            // Each optional column is declared only if d_grude has it, so the same class works
            // with tables that have or lack these integration columns.
            if (DB.SQLExisteCampo(this._DataBase, this._Tabla, "Guid"))
                base._AddCampoTRel("_Guid", "Guid",
                ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No);

            if (DB.SQLExisteCampo(this._DataBase, this._Tabla, "Importar"))
                base._AddCampoTRel("_Importar", "Importar",
                ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No);

            if (DB.SQLExisteCampo(this._DataBase, this._Tabla, "Guid_exp"))
                base._AddCampoTRel("_Guid_Exp", "Guid_exp",
                ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No);

            if (DB.SQLExisteCampo(this._DataBase, this._Tabla, "Exportar"))
                base._AddCampoTRel("_Exportar", "Exportar",
                ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No);

            if (DB.SQLExisteCampo(this._DataBase, this._Tabla, "Com_estado"))
                base._AddCampoTRel("_Com_estado", "Com_estado",
                ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No);

            if (DB.SQLExisteCampo(this._DataBase, this._Tabla, "Com_fecha"))
                base._AddCampoTRel("_Com_fecha", "Com_fecha",
                ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No);


            if (DB.SQLExisteCampo(this._DataBase, this._Tabla, "Com_ini"))
                base._AddCampoTRel("_Com_ini", "Com_ini",
                ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No);


            if (DB.SQLExisteCampo(this._DataBase, this._Tabla, "Sucursal"))
                base._AddCampoTRel("_Sucursal", "Sucursal",
                ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No);

            if (DB.SQLExisteCampo(this._DataBase, this._Tabla, "Guid_Id"))
                base._AddCampoTRel("_Guid_Id", "Guid_Id",
                ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No);
        }



        #endregion



        #region "Métodos Interfaz IManteTRel"

        /// <summary>
        /// Calls the base setup first, so _ManteGrid is ready before the new-row and
        /// cell-validation handlers are attached to it.
        /// </summary>
        protected override void _Configurar_Grid()
        {
            base._Configurar_Grid();


            _ManteGrid._DataSource_Row_New_Event += _ManteGrid__DataSource_Row_New_Event;
            _ManteGrid._CellValidating += _ManteGrid__CellValidating;

        }

        

        /// <summary>
        /// Sets the browser condition and the duplicate message from the main record before calling
        /// base._Load, so both are in place when the rows load. Without a main record, the
        /// constructor's defaults stay.
        /// </summary>
        public override void _Load()
        {
            if (_ewMantePrincipal != null)
            {
                // The enum value is converted to its number. For example, a type whose value is 2
                // gives a browser condition of "tipo = " followed by the quoted 2.
                _nTipoDestino = Convert.ToInt16(((IManteEntidadComunicados)_ewMantePrincipal)._TipoEntidad);
                _Def_Grupo._Browser._Condicion = "tipo = " + DB.SQLString(_nTipoDestino);
                string cTipoEntidad = ObtenerEntidad(((IManteEntidadComunicados)_ewMantePrincipal)._TipoEntidad);
                if (!string.IsNullOrWhiteSpace(cTipoEntidad))
                {
                    // For TipoDestinatarios.Proveedores the message reads "Este grupo ya está
                    // asignado al proveedor." Types that ObtenerEntidad leaves blank keep the
                    // generic entity message.
                    _Def_Grupo._Error_Duplicados = "Este grupo ya está asignado al " + cTipoEntidad + "." + Environment.NewLine + "No se permiten valores duplicados.";
                }
            }
            base._Load();
           
        }

        /// <summary>
        /// Maps the destination type to the noun used in messages. Any type not listed returns an
        /// empty string, which _Load treats as "keep the default text".
        /// </summary>
        private string ObtenerEntidad(TipoDestinatarios teTipoEntidad)
        {
            string result = "";
            switch (teTipoEntidad)
            {
                case TipoDestinatarios.Clientes:
                    result = "cliente";
                    break;
                case TipoDestinatarios.Proveedores:
                    result = "proveedor";
                    break;
                case TipoDestinatarios.ClientesPotenciales:
                    result = "cliente potencial";
                    break;
                case TipoDestinatarios.Vendedores:
                    result = "vendedor";
                    break;
                case TipoDestinatarios.CuentasContables:
                    result = "cliente/proveedor";
                    break;
                case TipoDestinatarios.Usuarios:
                    result = "usuario";
                    break;
            }
            return result;
        }


        /// <summary>
        /// Rows that have no positive line yet get one from
        /// FunctionsComu.ObtenerLineaGrupoDestEntidad, based on the group code, before the base
        /// class writes them.
        /// </summary>
        public override bool _SaveItem(GrupoDestEntidadComunicados.Grupo toItem)
        {

            // Si no tiene asignado una linea generamos dicha línea
            if (toItem._Linea <= 0)
            {
                toItem._Linea = FunctionsComu.ObtenerLineaGrupoDestEntidad(toItem._Grupo);

            }
            
            return base._SaveItem(toItem);
        }

       
        public override void _Clonar(IManteTRel manteTRelOrigen)
        {
        }

        #endregion


        #region "Eventos"

        /// <summary>
        /// Validates a typed group code. The code is trimmed and checked against the current
        /// destination type; a code already stored for the main record's code is handled apart from
        /// other valid codes.
        /// </summary>
        private void _ManteGrid__CellValidating(DataGridViewCell tdgvCurrentCel, ref bool tlOk)
        {

            string cGrupo = Convert.ToString(tdgvCurrentCel.EditedFormattedValue).Trim();
            string cMsgError = "";
            tlOk = FunctionsComu.GrupoDestinatarioCorrecto(cGrupo, _nTipoDestino, out cMsgError);

            // Comprobamos que el destinatario no existe en la BD
            if (tlOk && FunctionsComu.GrupoDestinatarioExisteEnBD(cGrupo, this._ewMantePrincipal._Codigo))
            {
                this._ManteGrid._Grid.EditingControl.Text = Convert.ToString(tdgvCurrentCel.Value);
                _Load();
                _Refresh();
                return;
            }


            // For an invalid code, the message from GrupoDestinatarioCorrecto is shown and the
            // editor goes back to the cell's stored value; tlOk is false, so the edit is refused.
            if (!tlOk)
            {
                FUNCTIONS._MessageBox(cMsgError, "Grupo de destinatarios", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                this._ManteGrid._Grid.EditingControl.Text = Convert.ToString(tdgvCurrentCel.Value);
            }
        }


        /// <summary>
        /// Evento lanzado cuando se añade una nueva linea a DataSource
        /// </summary>
        private void _ManteGrid__DataSource_Row_New_Event(int tnInsertLinea)
        {
            _CurrentItem._Grupo = "    ";
        }


        /// <summary>
        /// Si se produce un error al comprobar si el registro ya existe en la base de datos
        /// </summary>
        /// <param name="tcErrorMessage">Mensaje de error recibido</param>
        private void Grupos__Error_Validar_Valor(string tcErrorMessage)
        {
            if (_Error_Validar_Grupo != null)
            {
                _Error_Validar_Grupo(tcErrorMessage);
                _Refresh();
            }
        }


        #endregion


        #region "Eventos / Delegados para IManteTRel"



        #endregion

        #region "Eventos / Delegados"

        /// <summary>
        /// Raised with the text of a value-validation error coming from the base class.
        /// </summary>
        public delegate void _Error_Validar_Grupo_Handler(string tcErrorMessage);
        public event _Error_Validar_Grupo_Handler _Error_Validar_Grupo;

        #endregion







        //---------------------------------
        // TARJETA RELACIONADA - Campos   -
        //---------------------------------
        #region "Clase Campos Clave y Fila"


        public class Clave : IClaves
        {
            public ClaveTRel _Clave { get; set; }
            public ClaveTRel _Grupo { get; set; }
            public ClaveTRel _Linea { get; set; }

            /// <summary>
            /// Key layout: _Clave filters the rows by entity without being part of the key, while
            /// _Grupo and _Linea form the key, and _Linea is flagged as the line-number field.
            /// </summary>
            public Clave()
            {
                _Clave = new ClaveTRel();
                _Clave._EsFiltro = true;
                _Clave._EsClave = false;
                _Clave._Valor = "";

                _Grupo = new ClaveTRel();
                _Grupo._EsFiltro = false;
                _Grupo._EsClave = true;
                _Grupo._Valor = "";

                _Linea = new ClaveTRel();
                _Linea._EsFiltro = false;
                _Linea._EsClave = true;
                _Linea._EsCampoLinea = true;
                _Linea._Valor = 0;
            }

            
        }



        /// <summary>
        /// One grid row. Assigning _Parent links the row to its maintenance object, which the
        /// _Grupo setter needs for validation.
        /// </summary>
        public class Grupo : ILinTRel
        {

            public string _Clave
            {
                get { return _cClave; }
                // Any change of the entity code notifies the parent through _Exportar_Null.
                set { if (value != _cClave) { _cClave = value; loParent._Exportar_Null(); } }
            }

            public string _Grupo
            {
                get { return _cGrupo; }
                set
                {
                    // Validation runs only when the trimmed code changes and a parent is attached.
                    // A true result from CamposTRel_Validar_Valor keeps the current code, and a
                    // false one takes the value returned in valorInicial.
                    if (this._cGrupo.Trim() != value.Trim() && loParent != null) {
                        object valorInicial;
                        if (loParent.CamposTRel_Validar_Valor("_Grupo", value, this, out valorInicial))
                        {
                            value = this._cGrupo;
                        } else {
                            value = valorInicial.ToString();
                        }
                    }

                    // The value is stored, and the parent notified, only if it still differs after
                    // trimming; for example, "7 " replacing "7" changes nothing.
                    if (this._cGrupo.Trim() != value.Trim())
                    {
                        this._cGrupo = value;
                        if (loParent != null) loParent._Exportar_Null();
                    }
                
                }
            }

            private int _nLinea;
            public int _Linea { get { return _nLinea; } set { _nLinea = value; } }


            public object _Nombre { get { return _cNombre; } set { _cNombre = value; } }

            private string _cClave = "";
            private string _cGrupo = "";
            private object _cNombre = "";

            // Campos sólo para entidades que tienen integracion con internet
            public string _Guid_Exp { get { return _cGuid_Exp; } set { _cGuid_Exp = value; } }
            private string _cGuid_Exp = "";

            public string _Guid { get { return _cGuid; } set { _cGuid = value; } }
            private string _cGuid = "";

            private DateTime? _dImportar;
            private DateTime? _dExportar;

            private int _nCom_estado;
            private DateTime _dCom_fecha;
            private DateTime _dCom_ini;

            private string _cSucursal = "";

            /// <summary>
            /// Created on first read if blank, as an upper-case GUID string, and then kept. So
            /// repeated reads of the same row return the same id.
            /// </summary>
            public string _Guid_Id {
                get {
                    if (string.IsNullOrWhiteSpace(this._cGuid_Id)) {
                        this._cGuid_Id = System.Guid.NewGuid().ToString().ToUpper();
                    }
                    return this._cGuid_Id;
                } set {
                    this._cGuid_Id = value;
                }
            }
            private string _cGuid_Id= "";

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

            public object _Parent
            {
                get { return loParent; }
                // The value must be a GrupoDestEntidadComunicados or null; any other type throws
                // an InvalidCastException.
                set { loParent = (GrupoDestEntidadComunicados)value; }
            }

            private GrupoDestEntidadComunicados loParent;

            public Grupo()
            {
            }

            /// <summary>
            /// A row counts as filled once its group code has any non-blank character.
            /// </summary>
            public Boolean Fila_Plena()
            {
                return !string.IsNullOrWhiteSpace(_Grupo);
            }

            
        }



        #endregion

    }
}
