using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using brinoria.db;
using brinoria.@global;
using brinoria.ewbase;
using brinoria.functions;
using brinoria.objetos;

namespace brinoria.txtbox.UserControls
{
    /// <summary>
    /// Company-group lookup whose valid codes are held in memory. Only groups that share the
    /// current group's principal code (codpripal) are listed and accepted.
    /// </summary>
    public class txtGrupoEmpresa : brinoria.txtbox.UserControls.ewtxtcodlabel
    {

        #region Código generado por el Diseñador de Windows Forms
        private System.ComponentModel.IContainer components;

        public txtGrupoEmpresa() : base()
        {

            //IMPORTANTE

            this.InitializeComponent();

            //Se pone esto para que cuando se cargue en el diseñador salga siempre así
            this._Mostrar_Browser = true;
            this._Mostrar_Mante = true;
            this._Esconder_Label = false;


        }

        /// <summary>
        ///     Asignar propiedades iniciales
        /// </summary>
        /// <remarks></remarks>
        protected override void _Cargar_Propiedades()
        {
            base._Cargar_Propiedades();
            this._Tactil = false;
            this._Codigo = "";
            // The padding character is a space and the code width is four.
            this._Relleno = System.Convert.ToChar(" ");
            this._Clave = "CODIGO";
            this._Len = 4;
            this._Expandir = false;
            this._Database = "ZALLAVIASYS";
            this._Tabla = "GRUPOSEMP";
            this._Nombre = "NOMBRE";
            this._Mante = "GRUPOSEMP";
            this._Mensaje_No_Existe = "El código de grupo de empresas no existe";
            this._Browser_Clave = "CODIGO";
            this._Browser_Database = "ZALLAVIASYS";
            this._Browser_Campo_Predet = "NOMBRE";
            this._Browser_Campos = "CODIGO,NOMBRE";
            this._Browser_Condicion = "";
            this._Browser_Tabla = "GRUPOSEMP";
            this._Browser_Titulos_Campos = "Código,Nombre";
            this._Browser_Titulo = "Listado de grupos de empresa";
            this._TooltipBrowser = "Consultar grupos de empresa";
            this._TooltipMante = "Mantenimiento de grupos de empresa";

            // The group list is loaded only when the global design-mode flag is false, so no
            // database query runs in the designer.
            if (System.Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_designmode", true)) == false)
            {
                this.CargarDataTable();
            }
        }


        /// <summary>
        ///     Carga el data table del control con los datos correspondientes
        /// </summary>
        public void CargarDataTable()
        {

            // The same table variable receives both query results. The second query replaces the
            // rows of the first lookup.
            System.Data.DataTable loDtGrupos = new System.Data.DataTable();

            // When the current group is found, the second query filters on that group's own
            // codpripal. The current group is therefore always among the loaded rows.
            string lcCodigoGrupoActual = GrupoEmpresa._CodigoGrupoActual();

            //Se identifica si el grupo es principal o secundario
            DB.SQLExec("SELECT codigo, codpripal" +
                        " FROM " + DB.SQLDatabase("ZALLAVIASYS", "GRUPOSEMP") +
                        " WHERE codigo = " + DB.SQLString(lcCodigoGrupoActual),
                        ref loDtGrupos);

            //Si todo ha ido bien y el registro existe
            if (loDtGrupos != null && loDtGrupos.Rows.Count > 0)
            {
                //Se cargan los grupos de empresa asociados al grupo principal del usuario
                DB.SQLExec("SELECT CODIGO, NOMBRE" +
                           " FROM " + DB.SQLDatabase("ZALLAVIASYS", "GRUPOSEMP") +
                           " WHERE codpripal = " + DB.SQLString(loDtGrupos.Rows[0]["codpripal"]),
                           ref loDtGrupos);
            }
            else
            {
                // If the current group is not found, the list is left empty. Every code then fails
                // _Existe_Codigo whenever validation is on.
                loDtGrupos = new DataTable();
            }

            // _DataTable and the browser share one table instance, so the browser lists exactly
            // the codes that _Existe_Codigo accepts.
            this._DataTable = loDtGrupos;
            this._Browser_Datatable_Personalizado = loDtGrupos;

            this._PrimeraVez = true;
            // This calls base._Refresh and not this._Refresh, because the override reloads this
            // table and would recurse.
            base._Refresh();
        }


        /// <summary>
        /// The description comes from the in-memory list. It needs an exact, case-sensitive match
        /// on CODIGO, and rows with a null code are skipped. An unknown code gives an empty label.
        /// The method always returns true.
        /// </summary>
        public override Boolean _Refrescar_Descripcion_Datatable_Personalizado(out string tcTextoLabel)
        {
            var resultados = from loGrupos in _Browser_Datatable_Personalizado.AsEnumerable()
                             where !loGrupos.IsNull("CODIGO") && (string)loGrupos["CODIGO"] == _Codigo
                             select new
                             {
                                 Nombre = loGrupos["NOMBRE"]
                             };

            if (resultados.Count() > 0)
            {
                tcTextoLabel = resultados.FirstOrDefault().Nombre.ToString();
            }
            else
            {
                tcTextoLabel = "";
            }

            return true;
        }

        /// <summary>
        /// Checks the code against the in-memory list, not the database. Validation runs when
        /// tlValidar or _Validar_Codigo is true; otherwise the code counts as existing.
        /// </summary>
        public override Boolean _Existe_Codigo(ref string tcCodigo, Boolean tlValidar = false)
        {

            string lcCodigo = tcCodigo;

            Boolean llResultado = true;
            //Si se ha forzado la validacion o bien la validacion esta por defecto a true en las propiedades y no se ha forzado.
            if (tlValidar || (!tlValidar && _Validar_Codigo == true))
            {
                // Lower-case "codigo" still finds a CODIGO column, because DataRow lookup by name
                // falls back to a case-insensitive match.
                var resultados = from loGrupos in this._Browser_Datatable_Personalizado.AsEnumerable()
                                 where !loGrupos.IsNull("codigo") && (string)loGrupos["codigo"] == lcCodigo
                                 select new
                                 {
                                     Nombre = loGrupos["nombre"]
                                 };

                if (resultados.Count() > 0)
                {
                    llResultado = true;
                }
                else
                {
                    llResultado = false;
                }
            }

            if (!llResultado)
            {
                //Si hay que mostrar mensaje de error.
                if (_Mostrar_Mensaje)
                {
                    //Si no es de solo lectura se muestra el mensaje; si es de solo lectura se da por existente
                    if (!_ReadOnly)
                    {
                        FUNCTIONS._MessageBox(_Mensaje_No_Existe, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, DialogResult.OK);
                    }
                    else
                    {
                        // A read-only control accepts a missing code only on this path, that is,
                        // when _Mostrar_Mensaje is true. With _Mostrar_Mensaje false, the result
                        // stays false.
                        llResultado = true;
                    }

                }
            }

            return llResultado;
        }

        public override void _Refresh()
        {
            // Outside design mode, base._Refresh runs twice per call: once here, and again at the
            // end of CargarDataTable after the list has been reloaded.
            base._Refresh();

            if (System.Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_designmode", true)) == false)
            {
                this.CargarDataTable();
            }
        }

        /// <summary>
        ///     Limpiar los recursos que se estén utilizando.
        /// </summary>
        /// <param name="disposing">true si los recursos administrados se deben desechar; false en caso contrario.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }


        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
        #endregion

    }
}
