/*
 * Lookup box for screens: the code is a NOMBRE value from table MODULOS in database COMUNES, up to
 * 20 characters, and empty is allowed. DESCRIPCIO is shown as the name. On every property load it
 * queries that table for the names of active, installed rows. It then sets the browser condition
 * to an exe IN list of fixed module names plus those names.
 */
using brinoria.@global;
using brinoria.db;
using System;
using System.Data;

namespace brinoria.txtbox.UserControls
{
    /// <summary>
    /// Control de forma general para representar una pantalla
    /// </summary>
    public class txtPantalla : ewtxtcodlabel
    {
        private System.ComponentModel.IContainer components;

        #region "Constructor"


        public txtPantalla()
        {
        }

        #endregion

        #region "Cargadoras"


        /// <summary>
        /// Central de propiedades
        /// </summary>
        protected override void _Cargar_Propiedades()
        {
            base._Cargar_Propiedades();
            //Propiedad que indica si permitimos entrar vacío.
            _Valor_Vacio = true;

            // Funcionamiento en tactil
            _Tactil = false;

            // Código per defecte
            _Codigo = "";

            //Propiedad clave de la taula
            _Clave = "NOMBRE";
            _Len = 20;
            _Expandir = false;
            _Database = "COMUNES";
            _Tabla = "MODULOS";
            _Nombre = "DESCRIPCIO";

            // No maintenance screen is named for this lookup.
            _Mante = "";

            // missatge que apareix en el cas que aquest codi no existeixi
            _Mensaje_No_Existe = "El código de la Pantalla no existe";            

            // propietats del browser
            _Browser_Clave = "NOMBRE";
            // The browser reads the same database as the code check, and the same table a few
            // lines below.
            _Browser_Database = _Database;
            _Browser_Campo_Predet = "DESCRIPCIO";
            _Browser_Campos = "NOMBRE,DESCRIPCIO";
            DataTable exes = new DataTable();            
            // Runs a query on each property load. DB.SQLDatabase builds the table name from
            // _Database and _Tabla, so both must be assigned before this line.
            DB.SQLExec(string.Format("select nombre from {0} where activo = 1 and instalado = 1", DB.SQLDatabase(_Database, _Tabla)), ref exes);
            string filtro = "exe in ('ARTICULOS', 'CARTERA', 'COMPRAS', 'CONTABILIDAD', 'FACTURACION', 'GENERAL', 'GESTION', 'HERRAMIENTAS', 'MANTENIMIENTOS', 'PREVISIONES', 'SINCRONIZACIÓN', 'STOCK', 'VENTAS'";
            foreach (DataRow item in exes.Rows)
            {
                // Each name is appended as a quoted literal with single quotes doubled. Rows ABC
                // and O'X extend the list to 'VENTAS', 'ABC', 'O''X' before the closing
                // parenthesis is added.
                filtro = filtro + string.Format(", '{0}'", item["nombre"].ToString().Replace("'", "''"));
            }
            filtro = filtro + ")";
            _Browser_Condicion = filtro;
            _Browser_Tabla = _Tabla;
            _Browser_Titulos_Campos = "Código,Nombre";
            _Browser_Titulo = "Listado de pantallas";

            _TooltipBrowser = "Consultar pantallas ";
            _TooltipMante = "Mantenimiento de pantallas ";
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
            components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }

    }
}
