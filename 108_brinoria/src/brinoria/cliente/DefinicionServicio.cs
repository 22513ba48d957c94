using System;
using System.Data;

namespace brinoria.cliente
{
    /// <summary>
	/// Clase para el mantenimiento de descserv
	/// </summary>
	public class DefinicionServicio : brinoria.ewbase.ewMante
	{
        public override string _Codigo
        {
            get
            {
                return base._Codigo;
            }
            set
            {
                // Only non-empty codes shorter than two characters are padded, so "5" becomes
                // "05". Null, empty and longer codes are stored unchanged.
                if (!string.IsNullOrEmpty(value) && value.Length < 2)
                {
                    value = value.PadLeft(2, '0');
                }
                base._Codigo = value;
            }
        }
        
        /// <summary>
        /// Constructor
        /// </summary>
        public DefinicionServicio()
        {
            this._CargaPropiedades();
        }

        /// <summary>
        /// Constructor que recibe como parámetro la clave de un registro existente en la tabla
        /// </summary>
        /// <param name="tcCodigo"></param>
        public DefinicionServicio(string tcCodigo)
        {
            this._CargaPropiedades();
            // The properties are loaded first so that setting the code through the padded setter
            // runs against a configured table and key.
            this._Codigo = tcCodigo;
        }

        /// <summary>
        /// Inicializa las propiedades de la clase
        /// </summary>
        private void _CargaPropiedades()
        {
            this._lTodos = true;

            this._Clave = "CODIGO";
            this._DataBase = "GESTION";
            this._Tabla = "DESCSERV";
            this._TituloMantenimiento = "Mantenimiento de definiciones de servicios";
            this._TituloCabecera = "Definiciones de servicios";
            this._TituloMenu = "Servicio";
            this._Pantalla = "DESCSERV";
        }

        /// <summary>
        /// Determina si la definición del servicio se puede eliminar
        /// </summary>
        /// <returns></returns>
        public override bool _Delete()
        {
            bool bRetorno = false;
            // Primero comprobamos si en SERVCLI no hay ningún registro con el SERVICIO igual al que se intenta borrar.
            // Si no hay, procedemos a borrarlo. En caso contrario, mostramos mensaje de error.
            string cSql = string.Empty;
            DataTable cur_serv = new System.Data.DataTable();

            // Single quotes in the code are doubled so the value stays a valid SQL literal. A null
            // code is matched as an empty string.
            cSql = string.Format("SELECT COUNT(*) FROM {0}  WHERE SERVICIO = '{1}' ",brinoria.db.DB.SQLDatabase("GESTION", "SERVCLI"), (_Codigo ?? string.Empty).Replace("'", "''"));
            brinoria.db.DB.SQLExec(cSql, ref cur_serv, 0, false);
            
            // Any outcome other than a positive count lets the delete go ahead, including a null
            // table or no rows. The method then returns the result of base._Delete.
            if (cur_serv == null || cur_serv.Rows.Count == 0 || Convert.ToInt32(cur_serv.Rows[0][0]) == 0)
            {
                bRetorno = base._Delete();
            }
            else
            {
                bRetorno = false;
                // When deletion is refused, the caller reads the reason from _Error_Message.
                _Error_Message = "Esta definición del servicio está asignado a clientes. No se puede borrar la definición del servicio.";
            }
            return bRetorno;
        }
    }
}
