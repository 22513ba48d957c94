/*
 * Maintains the role records of the ROLES table in the COMUNES database through the ewMante base.
 * ConstructorPrivado configures the key, table, titles and screen before any code is set. The
 * three string properties read and write the loaded field values, and two static helpers read all
 * roles ordered by code. Deletion is refused while rows in the CCAACLI table of GESTION still
 * refer to the role.
 */
using brinoria.ewbase;
using brinoria.db;
using System.Collections.Generic;
using System.Data;

namespace brinoria.cliente
{
    public class Roles : ewMante
    {
        /// <summary>
        /// Returns an empty string when the CODIGO field is not loaded, and a set is ignored in
        /// that case.
        /// </summary>
        public string _Codigo
        {
            get
            {
                return _lisCampos.ContainsKey("CODIGO") ? _lisCampos["CODIGO"]._NewVal.ToString() : string.Empty;
            }
            set
            {
                if (_lisCampos.ContainsKey("CODIGO"))
                {
                    _lisCampos["CODIGO"]._NewVal = value;
                }
            }
        }

        public string _Nombre
        {
            get
            {
                return _lisCampos.ContainsKey("NOMBRE") ? _lisCampos["NOMBRE"]._NewVal.ToString() : string.Empty;
            }
            set
            {
                if (_lisCampos.ContainsKey("NOMBRE"))
                {
                    _lisCampos["NOMBRE"]._NewVal = value;
                }
            }
        }

        public string _Nombre2
        {
            get
            {
                return _lisCampos.ContainsKey("NOMBRE2") ? _lisCampos["NOMBRE2"]._NewVal.ToString() : string.Empty;
            }
            set
            {
                if (_lisCampos.ContainsKey("NOMBRE2"))
                {
                    _lisCampos["NOMBRE2"]._NewVal = value;
                }
            }
        }

        public Roles()
        {
            ConstructorPrivado();
        }

        /// <summary>
        /// Configuration runs first so that the key field is known before the code is assigned.
        /// </summary>
        public Roles(string tcCodigo)
        {
            this.ConstructorPrivado();
            this._Codigo = tcCodigo;
        }

        private void ConstructorPrivado()
        {
            this._Clave = "CODIGO";
            this._DataBase = "COMUNES";
            this._Tabla = "ROLES";
            this._TituloMantenimiento = "Mantenimiento de Roles";
            this._Pregunta_Borrar = "¿ Desea eliminar el registro ?";
            this._Pantalla = "ROLES";
        }

        /// <summary>
        /// Each entry is "codigo|nombre", for example "01|Administración"; nombre2 is read by the
        /// query but not included.
        /// </summary>
        public static List<object> _ListaRoles()
        {
            //Recuperar la informacion de la tabla roles y meterla en un list.
            DataTable ldtDatos;
            ldtDatos = _ObtenerRoles();

            List<object> lParam = new List<object>();
            foreach (DataRow row in ldtDatos.Rows)
            {
                lParam.Add(row["codigo"].ToString() + "|" + row["nombre"].ToString());
            }

            return lParam;

        }

        public static DataTable _ObtenerRoles()
        {
            DataTable ldtDatos = new DataTable();
            DB.SQLExec("SELECT codigo, nombre, nombre2 FROM " + DB.SQLDatabase("comunes", "roles") + " ORDER BY codigo",
                      ref ldtDatos, 0, false);

            return ldtDatos;
        }

        /// <summary>
        /// Looks for linked records through the ROL column of CCAACLI. When any exist, the base
        /// delete is skipped, false is returned and the message names the role, for example "... al
        /// rol Ventas (02)".
        /// </summary>
        public override bool _Delete()
        {
            List<string> lstTablas = new List<string>();
            bool lResultado = false;

            lstTablas.Add("CCAACLI");

            if (!_Existen_Registros("GESTION", lstTablas, "ROL"))
            {
                lResultado = base._Delete();
            }
            else
            {
                this._Error_Message = string.Format("Existen registros vinculados al rol {0} ({1})", this._Nombre, this._Codigo);
            }

            return lResultado;
        }
    }
}
