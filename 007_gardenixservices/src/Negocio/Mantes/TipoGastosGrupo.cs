/*
 * Edits, as a grid, the cost types that belong to the group currently open in the main
 * maintenance, working on the tipogastos table. Membership is stored in the GRUPO column of
 * TIPOGASTOS rather than in a separate table. Loading filters lines by the main maintenance's
 * code. Saving first clears GRUPO for every cost type of that group, then writes the group into
 * each line that has a code; deleting only does the clearing. Each line validates a new code and,
 * when the type already sits in another group, may ask the user whether to move it.
 */
using System;
using brinoria.db;
using brinoria.ewbase;
using brinoria.interficies;
using gardenix.services.Visual.UserControls;

namespace gardenix.services.Negocio.Mantes
{
    /// <summary>
    /// Tipos de gasto asignados a un grupo
    /// </summary>
    public class TipoGastosGrupo : ewManteTRel<TipoGastosGrupo.Linia, TipoGastosGrupo.Clave>
    {

        #region Constructores
        public TipoGastosGrupo()
        {
            CrearEstructura();
        }

        public TipoGastosGrupo(string codigo)
        {
            CrearEstructura();
        }

        #endregion

        #region Métodos Privados
        /// <summary>
        /// Wires the validation-error handler and defines three grid columns: a hidden group, the
        /// cost-type code, and its read-only name.
        /// </summary>
        void CrearEstructura()
        {
            // Base validation errors are passed on to the _Error_Validar_tipogastos event.
            _Error_Validar_Valor += new _Error_Validar_Valor_Handler(tipogastos__Error_Validar_Valor);
            _DataBase = "SERVICES";
            _Tabla = "tipogastos";
            _Condicion = "";
            _Titulo_Browser = "Buscar tipogastos";

            //map
            ewCampoTRel cm1 = _AddCampoTRel("_Grupo"
                        , "Grupo"
                        , true
                        , true
                        , true
                        , ""
                        , brinoria.ewbase.gridColumnsTypes.Texto
                        , null
                        , 0
                        , null
                        , "");
            // Hidden column holding the group; duplicates are allowed because every line shares
            // the same group.
            cm1._AnchoColumna = 7M;
            cm1._AutoModeSizeColumna = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            cm1._Editable = true;
            cm1._Error_Duplicados = "Ha introducido un valor que ya está asignado a otro registro. No se permiten valores duplicados en este campo.";
            cm1._Error_Validar_Dato = "Ha introducido un valor que no se ha encontrado en su mantenimiento origen.";
            cm1._ExpandirPunto = false;
            cm1._FormatString = "";
            cm1._PermiteDuplicados = true;
            cm1._TipoColumna = brinoria.ewbase.gridColumnsTypes.Texto;
            cm1._Titulo = "GRUPO";
            cm1._Updatable = true;
            cm1._Validar_Asignar_Cargando = false;
            cm1._Validar_Dato_BaseDatos = "";
            cm1._Validar_Dato_Campos = "";
            cm1._Validar_Dato_CampoTRel_Asignar = "";
            cm1._Validar_Dato_Clave = "";
            cm1._Validar_Dato_Tabla = "";
            cm1._Visible = false;
            
            // Code column: duplicates are refused, and each value is looked up in TIPOGASTOS by
            // CODIGO, with NOMBRE copied into the line's _Nombre.
            ewCampoTRel c1 = _AddCampoTRel("_Codigo"
                        , "Codigo"
                        , true
                        , true
                        , true
                        , ""
                        , brinoria.ewbase.gridColumnsTypes.Texto
                        , null
                        , 0
                        , null
                        , "");
            c1._AnchoColumna = 7M;
            c1._AutoModeSizeColumna = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            c1._Editable = true;
            c1._Error_Duplicados = "Este tipo de coste ya está introducido en el grupo. No se permiten valores duplicados en este campo.";
            c1._Error_Validar_Dato = "Ha introducido un tipo de coste que no se ha encontrado en su mantenimiento origen.";
            c1._ExpandirPunto = false;
            c1._FormatString = "";
            c1._PermiteDuplicados = false;
            c1._TipoColumna = brinoria.ewbase.gridColumnsTypes.Texto;
            c1._Titulo = "Código";
            c1._Updatable = true;
            c1._Validar_Asignar_Cargando = false;
            c1._Validar_Dato_BaseDatos = "SERVICES";
            c1._Validar_Dato_Campos = "NOMBRE";
            c1._Validar_Dato_CampoTRel_Asignar = "_Nombre";
            c1._Validar_Dato_Clave = "CODIGO";
            c1._Validar_Dato_Tabla = "TIPOGASTOS";
            c1._Visible = true;
            
            c1._Mante = new manteTipoGastos();
            c1._Browser = new browserTipoGastos();
            
            // The name column is not editable; its value comes from the code column's lookup.
            ewCampoTRel c6 = _AddCampoTRel("_Nombre"
                        , "Nombre"
                        , true
                        , true
                        , true
                        , ""
                        , brinoria.ewbase.gridColumnsTypes.Texto
                        , null
                        , 0
                        , null
                        , "");
            c6._AnchoColumna = 30M;
            c6._AutoModeSizeColumna = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            c6._Editable = false;
            c6._Error_Duplicados = "Ha introducido un valor que ya está asignado a otro registro. No se permiten valores duplicados en este campo.";
            c6._Error_Validar_Dato = "Ha introducido un valor que no se ha encontrado en su mantenimiento origen.";
            c6._ExpandirPunto = false;
            c6._FormatString = "";
            c6._PermiteDuplicados = true;
            c6._TipoColumna = brinoria.ewbase.gridColumnsTypes.Texto;
            c6._Titulo = "Nombre";
            c6._Updatable = true;
            c6._Validar_Asignar_Cargando = false;
            c6._Validar_Dato_BaseDatos = "";
            c6._Validar_Dato_Campos = "";
            c6._Validar_Dato_CampoTRel_Asignar = "";
            c6._Validar_Dato_Clave = "";
            c6._Validar_Dato_Tabla = "";
            c6._Visible = true;
        }

        private void tipogastos__Error_Validar_Valor(string errorMessage)
        {
            // Without a subscriber the message is dropped and no refresh happens.
            if (_Error_Validar_tipogastos != null)
            {
                _Error_Validar_tipogastos(errorMessage);
                _Refresh();
            }
        }

        #endregion

        #region Load

        public override void _Load()
        {
            // The group key, which Clave marks as a filter, is taken from the main maintenance's
            // code just before the base load, so it follows whichever group is open.
            _Claves._Grupo._Valor = _ewMantePrincipal._Codigo;
            base._Load();            
        }
        #endregion Load
        #region Save
        /// <summary>
        /// Steps run in this order: Before add-ons, base save, the GRUPO updates, After add-ons,
        /// then a reload. A Before failure returns at once without saving. A later failure still
        /// lets the After add-ons and the reload run, but the result is false.
        /// </summary>
        public override bool _Save()
        {
            if (!_Addons_Save(TipoExecute.Before))
                return false;

            bool llResultado = base._Save();
            if (llResultado)
            {
                llResultado = Save();
            }


            if (!_Addons_Save(TipoExecute.After))
                llResultado = false;

            this._Load();

            return llResultado;

        }


        private bool Save()
        {
            bool relacion;
            relacion = true;

            // Clearing comes first so that types removed from the grid lose the group; if it
            // fails, no line is written. Example: a group held A and C and the grid now has A and
            // B, so A and C are cleared, then A and B get the group, leaving C without one.
            relacion = QuitarGruposTipoGastos();
            if (relacion){
                foreach (var lin in _Items)
                {
                    // Lines with a blank code are skipped. SQLExec sits before && relacion, so
                    // every remaining update still runs after one fails.
                    if (lin.Fila_Plena())
                    {
                        // Any failed update makes the whole save report failure.
                        relacion =DB.SQLExec("Update " + DB.SQLDatabase(SERVICES._NombreAddOn, "TIPOGASTOS") + @"
                         Set GRUPO = " + DB.SQLString(lin._Grupo, 0, ' ') + @"
                         Where CODIGO = " + DB.SQLString(lin._Codigo, 0, ' ') + @"
                        ") && relacion;
                    }
                }
            }
           


            return relacion;

        }

        private bool QuitarGruposTipoGastos()
        {
            bool relacion;
            relacion = true;

            // The group is taken from the main maintenance, so its types are detached even when
            // the grid has no lines.
            relacion = DB.SQLExec("Update " + DB.SQLDatabase(SERVICES._NombreAddOn, "TIPOGASTOS") + @"
                         Set GRUPO = ''
                         Where GRUPO = " + DB.SQLString(Convert.ToString(_ewMantePrincipal._Codigo), 0, ' ') + @"
                        ");
            // Returns the result of the single UPDATE.
            return relacion;
        }
                
        #endregion Save
        #region Delete

        public override bool _Delete()
        {
            bool llResultado = true;
            
            // A Before failure aborts without touching TIPOGASTOS.
            if (!_Addons_Delete(TipoExecute.Before))
                return false;

            //Borramos registros
            llResultado = QuitarGruposTipoGastos();
            // On failure, the After add-ons and the reload are skipped.
            if (!llResultado)
            {
                return false; //se ha producido un error
            }
     
            // The After add-ons' result does not change the value returned.
            _Addons_Delete(TipoExecute.After);

            _Load();

            return llResultado;
        }
        #endregion

        #region Clases
        /// <summary>
        /// Key of the relation: only the group, marked as a filter.
        /// </summary>
        public class Clave:IClaves
        {
            public ClaveTRel _Grupo { get; set; }
                 
            public Clave() 
            {
                _Grupo = new ClaveTRel();
                _Grupo._EsFiltro = true;
            }
        }

        /// <summary>
        /// línia de TipoGastosGrupo
        /// </summary>
        public class Linia : ILinTRel
        {
            /// <summary>
            /// Set through _Parent; while it is null, a new code is stored without validation or
            /// the group check.
            /// </summary>
            private TipoGastosGrupo loParent;

            private string _privateGrupo = "";
            public string _Grupo
            {
                get { return _privateGrupo; }
                set { _privateGrupo = value; }
            }

            private string _privateCodigo = "";
            public string _Codigo
            {
                get { return _privateCodigo; }
                set
                {
                    // Nothing runs unless the trimmed value changes and a parent is attached.
                    if (_privateCodigo.Trim() != value.Trim() && loParent != null)
                    {
                        // The current name is kept so it can be restored if the user declines the
                        // move.
                        string nombre = _Nombre;

                        // A true result from the parent's validation keeps the previous code.
                        if (loParent.CamposTRel_Validar_Valor("_Codigo", value, this) == true)
                        {
                            value = _privateCodigo;
                        }
                        else if (!loParent._ewMantePrincipal._IsLoading)
                        {
                            // The group check is skipped while the main maintenance is loading, so
                            // loading existing lines never prompts.
                            string codigoGrupo = DB.SQLValor("TIPOGASTOS", "CODIGO", value, "GRUPO", SERVICES._NombreAddOn).ToString();
                            // Only a nonblank group that differs from the line's group triggers
                            // the question.
                            if (!string.IsNullOrWhiteSpace(codigoGrupo) && codigoGrupo != _Grupo)
                            {
                                string cMensaje = "Este tipo de coste está asignado al grupo " + codigoGrupo + "." + Environment.NewLine + Environment.NewLine
                                + "¿Desea asignarlo al grupo actual?";
#pragma warning disable CS0436 // Type conflicts with imported type
                                // Without a linked form, no question is asked and the new code is
                                // accepted; answering No restores the old code and name.
                                if (this.loParent._ewMantePrincipal._LinkForm && ((brinoria.formul.FormBase)loParent._ewMantePrincipal._FormMante)._MessageBox(cMensaje,
                                  System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question,
                                  System.Windows.Forms.MessageBoxDefaultButton.Button1, System.Windows.Forms.DialogResult.No) == System.Windows.Forms.DialogResult.No)
#pragma warning restore CS0436 // Type conflicts with imported type
                                {
                                    value = _privateCodigo;
                                    _Nombre = nombre;
                                }
                            }
                        }
                    }
                    // Values equal after trimming are not stored, so " A" does not replace "A".
                    if (_privateCodigo.Trim() != value.Trim())
                    {
                        _privateCodigo = value;
                    }
                }
            }
            private string _privateNombre = "";
            public string _Nombre
            {
                get { return _privateNombre; }
                set { _privateNombre = value; }
            }

            public object _Parent
            {
                get { return loParent; }
                // The cast means only a TipoGastosGrupo can be set as parent.
                set { loParent = (TipoGastosGrupo)value; }
            }

            public Linia()
            {
            }
            /// <summary>
            /// A line counts as full when its code is not blank; Save writes only full lines.
            /// </summary>
            public bool Fila_Plena()
            {
               
                return (!string.IsNullOrWhiteSpace(_Codigo));

            }

        }
        #endregion
        /// <summary>
        /// Raised with the message from the base's validation error handler.
        /// </summary>
        public delegate void _Error_Validar_tipogastos_Handler(string tcErrorMessage);
        public event _Error_Validar_tipogastos_Handler _Error_Validar_tipogastos;
    }
}
