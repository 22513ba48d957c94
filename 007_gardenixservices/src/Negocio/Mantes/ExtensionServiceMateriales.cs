using System;
using brinoria.ewbase;
using brinoria.interficies;
using gardenix.services.Negocio.Documentos;
using gardenix.services.Negocio.Mantes;
using gardenix.services.Negocio.Clases;
using gardenix.services.Visual.UserControls;
using brinoria.db;
using System.Data;
using System.Windows.Forms;
using brinoria.global;

namespace gardenix.services.Negocio.Mantes
{
    /// <summary>
    /// Extensión para los materiales de los servicios
    /// </summary>
    public class ExtensionServiceMateriales : ExtensionDocumentoBase
    {
        #region Variables Internas

        /// <summary>
        /// Mantenimiento Principal (Ventas)
        /// </summary>
        ewMante mantePrincipal;

        /// <summary>
        /// Formulario de mantenimiento
        /// </summary>
        brinoria.formul.Forms.FormMante formMante;
        
        /// <summary>
        /// Referencia a la clase contenedora que atenderá los filtros de los elementos
        /// </summary>  
        public manteServiceMateriales usercontrolTabManteBase;

        /// <summary>
        /// propiedad relacionada propia del mantenimiento de servicios
        /// </summary>
        public ServiceMateriales ManteTRelserv_mat;

        #endregion

        #region Constructores
        /// <summary>
        /// Constructor 
        /// </summary>
        public ExtensionServiceMateriales(IMante _mantePrincipal)
            : this()
        {
            // The materials relation is registered with the main maintenance so it loads and saves
            // together with the service.
            _Mante = _mantePrincipal;
            //ServiceMateriales
            ServiceMateriales lomaterial = new ServiceMateriales();
            ManteTRelserv_mat = lomaterial;
            (_Mante)._AddManteTRel(this.ManteTRelserv_mat);
        }
        /// <summary>
        /// Función constructora por defecto
        /// </summary>
        public ExtensionServiceMateriales()
            : base()
        {
            // The extension has no table of its own; the materials are kept by ServiceMateriales.
            _Tabla = "";
            _DataBase = "";
            _Clave = "";
        }
        public ExtensionServiceMateriales(brinoria.formul.Forms.FormMante toForm)
            : this()
        {
            formMante = toForm;
            mantePrincipal = toForm._ewMante;
        }
        #endregion Constructores
        #region Funciones Públicas

        #region _Load
        /// <summary>
        /// Función que recupera los datos de la extensión y actualiza el control de usuario
        /// </summary>
        /// <returns>True, si ha ido bien. False, si ha ido mal</returns>
        public override bool _Load()
        {
            bool liResultado = base._Load();

            if (liResultado && this._eBeforeAfter == TipoExecute.After)
            {
                string cWhereClause = this.GetWhereClause();
                string lcConsulta = String.Empty;
                
                // The query text is empty here, so rowexist is not changed and only the binding
                // below runs.
                if (!String.IsNullOrWhiteSpace(lcConsulta))
                {
                    DataTable lodtTablaSQL = new DataTable();
                    liResultado = DB.SQLExec(lcConsulta, ref lodtTablaSQL);
                    if (liResultado && lodtTablaSQL.Rows.Count > 0)
                    {
                       rowexist = true;
                    }
                    else
                    {
                        rowexist = false;
                    }
                }
                //Actualizo los controles si tenemos control usuario
                if (usercontrolTabManteBase != null)
                {
                    usercontrolTabManteBase._Binding();
                }
            }
            // Service line totals are recalculated after every load, in both phases.
            if (_Mante is Services)
            {
                ((Services)_Mante)._RecalculoLineas(true);
            }

            return liResultado;
        }
        #endregion _Load

        #region _New
        public override bool _New(string tcCodigo = "")
        {
            bool liResultado = base._New(tcCodigo);

            // A new record unlocks the controls so materials can be entered.
            if (liResultado && this._eBeforeAfter == TipoExecute.After && usercontrolTabManteBase != null)
            {
                usercontrolTabManteBase._Binding();
                usercontrolTabManteBase._BloquearControles(false);
            }

            return liResultado;
        }
        #endregion _New
        #region _Save
        /// <summary>
        /// Función que guarda o actualiza los datos de la extensión del mantenimiento en la tabla correspondiente
        /// </summary>
        /// <returns>True, si ha ido bien. False, si ha ido mal</returns>
        public override bool _Save()
        {
            bool liResultado = base._Save();

            //Si no ha ido mal al guardar seguimos guardando la extensión del mantenimiento.
            if (liResultado && this._eBeforeAfter == TipoExecute.After)
            {
                string lcConsulta = "";

                string cWhereClause = this.GetWhereClause();

                // Both branches leave the query empty, so no SQL is run after saving.
                if (rowexist)
                {
                    lcConsulta = "";
                }
                else
                {
                    lcConsulta = "";
                }

                //Ejecutar la consulta si la hay
                if (!String.IsNullOrWhiteSpace(lcConsulta))
                {
                    liResultado = DB.SQLExec(lcConsulta);
                }
            }

            return liResultado;
        }
        #endregion _Save
        #region _Delete
        /// <summary>
        /// Función que borra los datos de la extensión del mantenimiento de la tabla correspondiente
        /// </summary>
        /// <returns>True, si ha ido bien. False, si ha ido mal</returns>
        public override bool _Delete()
        {
            bool liResultado = true;

            // Eliminar todos los materiales existentes del servicio
            if (this._eBeforeAfter == TipoExecute.Before)
            {
                
                // The extended delete runs for each line in the Before phase. After the first
                // failure the && stops calling it for the remaining lines.
                foreach (ServiceMateriales.Linia loLin in ManteTRelserv_mat._Items)
                {
                    liResultado = liResultado &&loLin.__Delete_Extendido(false);
                }
            }
            
            liResultado = liResultado && base._Delete();
            //Recuperamos el stock de los materiales
            if (liResultado && this._eBeforeAfter == TipoExecute.Before)
            {
                // Stock is restored once, in the Before phase, while the materials are still loaded.
                ManteTRelserv_mat._RecuperarTodoStock();
            }


            if (liResultado && this._eBeforeAfter == TipoExecute.After)
            {
                //Realizamos un DELETE de los datos en la tabla correspondiente
                string lcConsulta = "";

                string cWhereClause = this.GetWhereClause();

                if (!String.IsNullOrWhiteSpace(lcConsulta))
                {
                    liResultado = DB.SQLExec(lcConsulta);
                }
            }

            return liResultado;
        }
        #endregion _Delete
    

        #region _Bloquear_Controles
        /// <summary>
        /// Función que bloquea o desbloquea los controles
        /// </summary>
        public override void _Bloquear_Controles(bool tlReadOnly)
        {
            if (usercontrolTabManteBase != null)
            {
                usercontrolTabManteBase._BloquearControles(tlReadOnly);
            }
        }
        #endregion _Bloquear_Controles
        #endregion
    }

    public class FormExtensionServiceMateriales : ExtensionFormBaseDocumento
    {
        #region Contructor

        private ExtensionServiceMateriales extensionMante;


        public FormExtensionServiceMateriales(brinoria.formul.FormBaseDocumento _formMante, IModulo toAddon)
            : base(_formMante, toAddon)
        {
            // Se inicializa el miembro de la clase base
            this.extensionMante = (ExtensionServiceMateriales)this._ExtensionDocumentoBase;
            // Without an extension of the expected type the form does no wiring.
            if (this.extensionMante == null) { return; }



            //Asignamos la extensión al control de usuario
            extensionMante.usercontrolTabManteBase = ((gardenix.services.Visual.Forms.frmServices)_formMante).servicesserv_mat1;
            // The materials grid must be attached before the serial/lot key and the document are
            // set on it.
            extensionMante.ManteTRelserv_mat._Grid = extensionMante.usercontrolTabManteBase.Controls["mantegridserv_mat"];
            // F5 on units opens the serial/lot selector only when the global wl_series setting is
            // on.
            if(Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_series")))
            {
                ((brinoria.objetos.UserControls.Mantegrid)extensionMante.ManteTRelserv_mat._Grid)._TeclaF5("_Unidades", new BtSeriesLotesServices());
            }
            extensionMante.ManteTRelserv_mat._DocService=_formMante._Documento;
            ((brinoria.objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn)((DataGridView)((brinoria.objetos.UserControls.Mantegrid)extensionMante.ManteTRelserv_mat._Grid)._Grid).Columns["_Nombre"])._NoParar = true;
            // Loads after the grid is wired so the bound control shows the materials.
            extensionMante._Load();




        }
        #endregion Contructor
    }
}
