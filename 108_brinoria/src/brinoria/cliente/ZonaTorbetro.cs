namespace brinoria.cliente
{
    using brinoria.ewbase;
    using brinoria.db;

    using System;
    using System.Data;
    using System.Linq;

    public class ZonaTorbetro : ewMante
    {
        public ZonaTorbetro()
        {
            _CargaPropiedades();
        }

        public ZonaTorbetro(string tcCodigo)
        {
            _CargaPropiedades();
            this._Codigo = tcCodigo;
        }

        private void _CargaPropiedades()
        {
            // The key is the pair ZONA, RUTA; RUTA is hidden from the browser.
            this._Clave = "ZONA, RUTA";
            this._DataBase = "COMUNES";
            this._Tabla = "ZONAS";
            this._Campo_Nombre = "DESCRIPCIO";
            this._Browser_Titulos_Campos = "Zona, Descripción";
            this._Browser_Clave = "ZONA, RUTA";
            this._Browser_Campos = "ZONA, DESCRIPCIO";
            this._Browser_Campo_Predet = "DESCRIPCIO";
            this._Browser_Campos_No_Visibles = "RUTA";
            this._TituloCabecera = "Mantenimiento de zonas";
            this._TituloMantenimiento = "Mantenimiento de zonas";
            this._TituloMenu = "Zona";
            this._Pantalla = "ZONAHERA";
        }

        /// <summary>
        /// Obtiene o establece el Código de la Zona.
        /// En caso de recibir el código sin el separador "|" se le añade en la clave base.
        /// </summary>
        /// <remarks>
        /// PBI 137660 H50_C5225_Modificación en el tratamiento de importaciones de estructuras de datos (catalogación de errores controlados).
        /// </remarks>
        public string _Codigo
        {
            get
            {
                if (_lisCampos.ContainsKey("ZONA")) { return _lisCampos["ZONA"]._NewVal.ToString(); }
                return "";
            }
            set
            {
                if (_lisCampos.ContainsKey("ZONA")) { _lisCampos["ZONA"]._NewVal = value; }
                // The base key gets "|" appended when missing, so "N1" is stored as "N1|",
                // presumably with an empty route part.
                base._Codigo = value + (value.Contains("|") ? string.Empty : "|");
            }
        }

        
        public override bool _Delete()
        {
            bool resultado = false;
            string sql = string.Empty;
            DataTable Consulta = new DataTable();
            sql = string.Empty;

            // A zone still assigned to any customer cannot be deleted; otherwise the result is
            // that of the base delete.
            DB.SQLExec(string.Format("SELECT COUNT(*) FROM {0}  WHERE ZONA = '{1}' ", DB.SQLDatabase("GESTION", "CLIENTES"), Convert.ToString(this._Codigo).Replace("'", "''")), ref Consulta);
            if (Consulta == null || Consulta.Rows.Count == 0 || Convert.ToInt32(Consulta.Rows[0][0]) == 0)
            {
                resultado = base._Delete();
            }
            else
            {
                resultado = false;
                this._Error_Message = "Este código de zona está asignado a clientes. No se puede borrar la zona.";
            }

            return resultado;
        }

    }

}
