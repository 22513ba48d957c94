/*
 * Maintains the first level of a code hierarchy stored in GESTION.NIVEL1 on top of the ewMante
 * base class. Both constructors configure the table, key, titles and form, and the second one also
 * sets the record code. Deletion is refused while NIVEL2 holds any code that starts with this
 * code, and _LoadAll returns every row.
 */
using System;
using brinoria;
using brinoria.interficies;
using System.Data;
using brinoria.db;
using System.Runtime;
using brinoria.ewbase;
using brinoria.contabilidad.Forms;

namespace brinoria.contabilidad
{
    /// <summary>
    /// Summary description for Nivel1.
    /// </summary>
    public class Nivel1 : ewMante
    {
        #region .. Constructores .. //
        public Nivel1()
     {
            this._CargaPropiedades();
        }
        public Nivel1(string tcCodigo)
        {
            this._CargaPropiedades();
            this._Codigo = tcCodigo;
        }
        #endregion

        #region .. propiedades .. //
        public string _Descripcion
        {
            get { return Convert.ToString(this._Campo("DESCRIP")); }
            set { this._Campo("DESCRIP", value); }
        }

        private void _CargaPropiedades()
        {
            // These settings tell the base class which table, key column, titles and form to use,
            // so they must be set before any load or save.
            base._lTodos = true;
            base._Clave = "CODIGO";
            base._DataBase = "GESTION";
            base._Tabla = "NIVEL1";
            base._TituloMantenimiento = "Mantenimiento de nivel 1 ";
            base._TituloCabecera = "Nivel 1";
            base._TituloMenu = "Nivel 1";
            base._FormManteBaseType = typeof(frmNivel1);
            base._Pantalla = "NIVEL1";
        }
        #endregion

        #region metodos estructura
        public override bool _Delete()
        {
            Boolean llResultado = true;
            DataTable loDataTable = new DataTable();

            // The LIKE prefix match means that code "1" blocks deletion when NIVEL2 holds codes
            // such as "10" or "12".
            DB.SQLExec(string.Format("SELECT COUNT(*) FROM {0} WHERE CODIGO LIKE {1} ", DB.SQLDatabase("GESTION", "NIVEL2"), DB.SQLString(this._Codigo + "%")), ref loDataTable);
            if (loDataTable != null && loDataTable.Rows.Count > 0 && Convert.ToInt32(loDataTable.Rows[0][0]) > 0)
            {
                // When deletion is refused, the reason is left in _Error_Message and the base
                // delete is never called.
                llResultado = false;
                base._Error_Message = "Los dígitos del código aparecen en el nivel 2 y el registro no se borrará.";
            }

            if (llResultado) llResultado = base._Delete();
            return llResultado;
        }
        #endregion

        #region métodos
        /// <summary>
        /// Obtiene todos los niveles 1.
        /// </summary>
        /// <returns></returns>
        public static DataTable _LoadAll()
        {
            DataTable loDatatable = new DataTable();
            // Rows are sorted by the first selected column, CODIGO.
            DB.SQLExec("SELECT CODIGO, NOMBRE, DESCRIP" +
                $" FROM {DB.SQLDatabase("gestion", "nivel1")}" +
                " ORDER BY 1", ref loDatatable);

            return loDatatable;
        }
        #endregion
    }
}
