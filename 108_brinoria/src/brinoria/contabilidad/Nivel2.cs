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
    /// Summary description for Nivel2.
    /// </summary>
    public class Nivel2 : ewMante
    {
        #region .. Constructores .. //
        public Nivel2()
        {
            this._CargaPropiedades();
        }
        public Nivel2(string tcCodigo)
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
            base._lTodos = true;
            base._Clave = "CODIGO";
            base._DataBase = "GESTION";
            base._Tabla = "NIVEL2";
            base._TituloMantenimiento = "Mantenimiento de nivel 2 ";
            base._TituloCabecera = "Nivel 2";
            base._TituloMenu = "Nivel 2";
            base._FormManteBaseType = typeof(frmNivel2);
            base._Pantalla = "NIVEL2";
        }
        #endregion

        #region metodos estructura
        /// <summary>
        /// Elimina el nivel 2 en cuestión si no se usa.
        /// </summary>
        /// <returns></returns>
        public override bool _Delete()
        {
            Boolean llResultado = true;
            DataTable loDataTable = new DataTable();

            // Same prefix rule one level down: level-3 codes starting with this code block
            // deletion of this level-2 record.
            DB.SQLExec(string.Format("SELECT COUNT(*) FROM {0} WHERE CODIGO LIKE {1} ", DB.SQLDatabase("GESTION", "NIVEL3"), DB.SQLString(this._Codigo + "%")), ref loDataTable);
            if (loDataTable != null && loDataTable.Rows.Count > 0 && Convert.ToInt32(loDataTable.Rows[0][0]) > 0)
            {
                llResultado = false;
                base._Error_Message = "Los dígitos del código aparecen en el nivel 3 y el registro no se borrará.";
            }

            if (llResultado) llResultado = base._Delete();
            return llResultado;
        }
        #endregion

        #region métodos

        /// <summary>
        /// Obtiene todos los datos de nivel 2 del código "nivel1" de esta instancia.
        /// </summary>
        /// <returns></returns>
        public DataTable _LoadAll()
        {
            // Uses the level-1 digit of this instance's code as the prefix, so it returns null
            // when the code is blank.
            if (!string.IsNullOrWhiteSpace(this._Codigo))
            {
                return _LoadAll(this._Codigo.Trim().Substring(0, 1));
            }

            return null;
        }

        /// <summary>
        /// Obtiene todos los datos de nivel 2 para el nivel 1 pasado por argumentos.
        /// </summary>
        /// <param name="nivel1">Objeto de nivel 1 sobre el que se va a buscar.</param>
        /// <returns></returns>
        public DataTable _LoadAll(Nivel1 nivel1)
        {
            // Returns null for a null Nivel1 or a Nivel1 with a blank code, rather than an empty
            // table.
            if (nivel1 != null && !string.IsNullOrWhiteSpace(nivel1._Codigo))
            {
                return _LoadAll(nivel1._Codigo);
            }

            return null;
        }

        /// <summary>
        /// Obtiene todos los datos de nivel 2 para el nivel 1 pasado por argumentos.
        /// </summary>
        /// <param name="codigoNivel1">Código del nivel 1 sobre el que se va a buscar.</param>
        /// <returns></returns>
        public static DataTable _LoadAll(string codigoNivel1)
        {
            // Only a single digit is accepted as a level-1 code; blanks, longer codes and
            // non-digits return null. For example "3" matches level-2 codes such as "31", while
            // "31" returns null.
            if (!string.IsNullOrWhiteSpace(codigoNivel1) && (codigoNivel1.Trim().Length == 1) && Int32.TryParse(codigoNivel1.Trim(), out int codigoNivel1Int))
            {
                DataTable loDatatable = new DataTable();
                // A digit has no case, so LOWER only affects the stored codes, and the LIKE is a
                // prefix match on the trimmed digit.
                DB.SQLExec("SELECT CODIGO, NOMBRE, DESCRIP" +
                    $" FROM {DB.SQLDatabase("gestion", "nivel2")}" +
                    $" WHERE ( LOWER ( CODIGO ) LIKE {DB.SQLString($"{codigoNivel1.Trim()}%")} )" +
                    " ORDER BY 1", ref loDatatable);

                return loDatatable;
            }

            return null;
        }
        #endregion
    }
}
