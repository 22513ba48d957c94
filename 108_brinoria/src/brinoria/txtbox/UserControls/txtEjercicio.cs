/*
 * Configures the inherited code-and-label field to pick a four-digit year from the ejercici table
 * of the comunes database. _Cargar_Propiedades builds one DataTable and hands it to both the field
 * and its lookup browser. With _IncluirTodosGruposEmpresas off, that table comes from a single
 * query that includes the period columns. With it on, the table merges years from every
 * company-group database into one deduplicated table holding years only. _Existe_Codigo validates
 * typed codes against that same table, so changing the property at runtime reloads the data that
 * validation uses.
 */
using System;
using System.Windows.Forms;
using brinoria.functions;
using System.ComponentModel;
using brinoria.db;
using System.Data;
using System.Linq;
using System.Collections.Generic;

namespace brinoria.txtbox.UserControls
{
    public class txtEjercicio : ewtxtcodlabel
    {
        #region Controles y variables

        private bool _oIncluirTodosGruposEmpresas = false;
        private IContainer components;

        #endregion

        #region Propiedades

        [Category("Varios")]
        [DefaultValue(false)]
        [Description("Obtiene o establece si deben cargar ejercicios de todos los grupos de empresa.")]
        [DisplayName("Incluir todos los grupos de empresa")]
        public bool _IncluirTodosGruposEmpresas
        {
            get
            {
                return this._oIncluirTodosGruposEmpresas;
            }
            set
            {
                this._oIncluirTodosGruposEmpresas = value;
                // The reload is skipped in the designer because it runs database queries.
                if (!DesignMode)
                {
                    this._Cargar_Propiedades();
                }
            }
        }
        #endregion

        #region Métodos heradados

        protected override void _Cargar_Propiedades()
        {
            base._Cargar_Propiedades();
            // Requeridos

            this._Tactil = false;
            this._Codigo = "";
            this._Clave = "ano";
            this._Len = 4;
            this._Expandir = false;
            this._Database = "comunes";
            this._Tabla = "ejercici";
            this._Nombre = "ano";
            this._Concepto = "ruta";
            this._Mensaje_No_Existe = "El código del ejercicio no existe";
            this._Mostrar_Mante = false;

            DataTable loDatos = new DataTable();
            if(!this._oIncluirTodosGruposEmpresas) 
            {
                // The single-source query brings periodoini and periodofin too, which the browser
                // shows as extra columns below.
                DB.SQLExec("select [any] as ano, periodoini, periodofin from " + DB.SQLDatabase("COMUNES", "ejercici") + " ORDER BY [any] desc", ref loDatos);
            }
            else
            {
                string lcSQL = "select [any] as ano from COMUNES!ejercici ORDER BY [any] desc";
                // A null marker lets the first non-empty result supply the schema via Clone. If no
                // database returns rows, the table stays null and null is what gets assigned
                // below.
                loDatos = null;
                string lcPrefijoBBDDContabilidad = "";
                string lcNombreDemo = "";
                List<string> Lista = new List<string>();
                // Lista is filled here and passed to SQLExec, which returns one result per entry
                // that the loop walks.
                GrupoempTools._Obtener_Numero_Grupos(out lcPrefijoBBDDContabilidad, out lcNombreDemo, out Lista);
                foreach (DB.ResultadoSQLExec loRetSQL in DB.SQLExec(lcSQL, Lista, true))
                {
                    if (loRetSQL.Resultado && loRetSQL.Resultados != null && loRetSQL.Resultados.Rows.Count > 0)
                    {
                        if (loDatos == null)
                            loDatos = loRetSQL.Resultados.Clone();
                        foreach (DataRow fila in loRetSQL.Resultados.Rows)
                        {
                            // A year is copied only if no row already has the same text. For
                            // example, 2023 found in two groups is added once.
                            if (loDatos.AsEnumerable().Count(A => A["ano"].ToString() == fila["ano"].ToString()) == 0)
                                loDatos.Rows.Add(fila.ItemArray);
                        }
                        // The merged table is rebuilt sorted by ano after each result. The final
                        // order follows the column's sort, not the descending order of the query.
                        loDatos.DefaultView.Sort = "ano";
                        loDatos = loDatos.DefaultView.ToTable();
                    }
                }
            }
            this._DataTable = loDatos;
            this._Browser_Datatable_Personalizado = loDatos;
            this._Browser_Clave = "ano";
            this._Browser_Database = "comunes";
            this._Browser_Campo_Predet = "ano";
            this._Browser_Condicion = "";
            this._Browser_Tabla = "ejercici";
            // The merged query selects only ano, so the browser can list only that column.
            if(!this._oIncluirTodosGruposEmpresas)
            {
                this._Browser_Campos = "ano,periodoini,periodofin";
                this._Browser_Titulos_Campos = "Año,Inicio período,Final período";
            }
            else
            {
                this._Browser_Campos = "ano";
                this._Browser_Titulos_Campos = "Año";
            }
            this._Browser_Titulo = "Listado de ejercicios";
        }

        protected override int _Ancho_TextBox()
        {
            if (this._Tipo_Visual != _Tipos_Visuales.Grid && this._Tipo_Visual != _Tipos_Visuales.Combo)
            {
                // Outside grid and combo modes, the width is the rendered width of _Len zeros in
                // the current font, for example "0000" for a length of 4.
                return Convert.ToInt32(TextRenderer.MeasureText("0".PadRight(this._Len, '0'), this._Font).Width);
            }
            return base._Ancho_TextBox();
        }

        public override bool _Existe_Codigo(ref string tcCodigo, bool tlValidar = false)
        {
            // This is equivalent to tlValidar || _Validar_Codigo. Otherwise any code is accepted.
            if (!tlValidar && this._Validar_Codigo || tlValidar)
            {
                bool llCorrecto = false;

                // Single quotes are doubled so the code is a valid DataTable.Select literal, and a
                // null code is searched as an empty string.
                if (this._Browser_Datatable_Personalizado.Select("ano = '" + (tcCodigo ?? "").Replace("'", "''") + "'").Count() > 0)
                {
                    llCorrecto = true;
                }
                else
                {
                    llCorrecto = false;
                }
                if (!llCorrecto && this._Mostrar_Mensaje)
                {
                    // In a read-only field a missing code is never rejected. The message appears
                    // as error-provider text only in the standard visual mode.
                    if (this._ReadOnly)
                    {
                        if (this._Tipo_Visual == _Tipos_Visuales.Estandar)
                        {
                            this._ErrorProviderText = this._Mensaje_No_Existe;
                        }
                        llCorrecto = true;
                    }
                    else
                    {
                        // An editable field shows the message box and returns false.
                        FUNCTIONS._MessageBox(this._Mensaje_No_Existe, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, DialogResult.OK, true, "");
                    }
                }
                return llCorrecto;
            }
            else
            {
                return true;
            }
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
        }

    }
}
