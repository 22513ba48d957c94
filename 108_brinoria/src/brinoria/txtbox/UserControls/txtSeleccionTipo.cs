/*
 * Code-and-label lookup for document types that reads from an in-memory DataTable instead of a
 * database table. Outside design mode the constructor builds the table. It assigns the table both
 * as the field's data and as the browser's list. _Cargar_Propiedades reapplies the same settings
 * after the base defaults, and _Existe_Codigo checks a code against that table.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using brinoria.interficies;
using brinoria.global;
using brinoria.functions;

namespace brinoria.txtbox.UserControls
{
    public partial class txtSeleccionTipo : ewtxtcodlabel
    {
        // -----------------------------------------------------------------------------------

        private System.Data.DataTable ldtTipos;
        // -----------------------------------------------------------------------------------

        public txtSeleccionTipo()
        {
            InitializeComponent();

            // In design mode the table is not built and ldtTipos stays null.
            if (!this.DesignMode) { Preparar_Datatable(); }
        }
        // -----------------------------------------------------------------------------------

        private void Preparar_Datatable()
        {
            // When wl_torbetro is true, type "6" is left out, so _Existe_Codigo rejects the code "6".
            bool tlTorbetro = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro"));


            // Tipo holds the code as text and Nombre its description: ten types, or nine when type
            // 6 is left out.
            ldtTipos = new System.Data.DataTable();
            ldtTipos.Columns.Add("Tipo", typeof(string));
            ldtTipos.Columns.Add("Nombre", typeof(string));
            ldtTipos.Rows.Add(new object[] { "1", "Cobros tickets" });
            ldtTipos.Rows.Add(new object[] { "2", "Entregas a cuenta" });
            ldtTipos.Rows.Add(new object[] { "3", "Cobros varios" });
            ldtTipos.Rows.Add(new object[] { "4", "Cobros facturas" });
            ldtTipos.Rows.Add(new object[] { "5", "Pagos varios" });
            if (!tlTorbetro)
            {
                ldtTipos.Rows.Add(new object[] { "6", "Pagos facturas" });
            }
            ldtTipos.Rows.Add(new object[] { "7", "Reposiciones" });
            ldtTipos.Rows.Add(new object[] { "8", "Retiros" });
            ldtTipos.Rows.Add(new object[] { "9", "Vales efectuados" });
            ldtTipos.Rows.Add(new object[] { "10", "Entregas a cuenta pedidos" });


            #region Propiedades
            // Kept identical to the block in _Cargar_Propiedades, which sets these values again
            // after the base defaults.
            this._Clave = "Tipo";
            this._DataTable = ldtTipos;
            this._Mostrar_Mante = false;
            this._Tactil = false;
            this._Codigo = "";
            this._Len = 3;
            this._Expandir = false;

            this._Browser_Datatable_Personalizado = ldtTipos;
            this._Browser_Clave = "Tipo";
            this._Browser_Campo_Predet = "Tipo";
            this._Browser_Titulo = "Tipos de documento";
            this._Browser_Titulos_Campos = "Tipo, Nombre";           
            #endregion
        }
        // -----------------------------------------------------------------------------------

        protected override void _Cargar_Propiedades()
        {
            // The base defaults come first, so the type-specific values below replace any the base
            // sets.
            base._Cargar_Propiedades();

            #region Propiedades
            this._Clave = "Tipo";
            this._DataTable = ldtTipos;
            this._Mostrar_Mante = false;
            this._Tactil = false;
            this._Codigo = "";
            this._Len = 3;
            this._Expandir = false;

            this._Browser_Datatable_Personalizado = ldtTipos;            
            this._Browser_Clave = "Tipo";
            this._Browser_Campo_Predet = "Tipo";
            this._Browser_Titulo = "Tipos de documento";
            this._Browser_Titulos_Campos = "Tipo, Nombre";
            #endregion
        }
        // -----------------------------------------------------------------------------------

        /// <summary>Determinar si el código existe en la tabla</summary>
        /// <tcCodigo>Código que se evaluará</tcCodigo>
        /// <tlValidar>Si es true fuerza la validación del código</tlValidar>
        /// <returns>True si el código existe en la tabla de la base de datos, en caso contrario false</returns>
        public override bool _Existe_Codigo(ref string tcCodigo, bool tlValidar = false)
        {
            if (tlValidar || (!tlValidar && this._Validar_Codigo))
            {
                bool lResult = false;
                // Null is treated as empty and single quotes are doubled for the Select filter.
                // Matching is on exact text, so "03" finds nothing while "3" finds one row.
                int tnRecs = this._Browser_Datatable_Personalizado.Select("tipo = '" + (tcCodigo ?? String.Empty).Replace("'", "''") + "'").Count();
                if (tnRecs > 0)
                {
                    lResult = true;
                }
                else
                {
                    lResult = false;
                }
                if (!lResult && _Mostrar_Mensaje)
                {
                    // In read-only mode a missing code is still accepted. With the standard visual
                    // type the error provider shows _Mensaje_No_Existe instead of a dialog.
                    if (this._ReadOnly)         // Estoy en una consulta
                    {
                        if (this._Tipo_Visual == ewtxtcodlabel._Tipos_Visuales.Estandar) { this._ErrorProviderText = this._Mensaje_No_Existe; }
                        lResult = true;
                    }
                    else  // estoy editando > mostrar mensaje...
                    {
                        // While editing, the message is shown and false is returned.
                        FUNCTIONS._MessageBox("El tipo de documento seleccionado no existe.", "Tipos de documento", MessageBoxButtons.OK, MessageBoxIcon.Information, (brinoria.formul.FormBase)FindForm());
                    }
                }

                return lResult;
            }
            // With validation off, every code, even an empty one, counts as existing.
            return true;
        }
        // -----------------------------------------------------------------------------------
    }
}
