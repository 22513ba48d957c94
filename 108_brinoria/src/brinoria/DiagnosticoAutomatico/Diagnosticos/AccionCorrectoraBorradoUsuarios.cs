/*
 * Deletes users, given by code, from each company group's common database, from that group's
 * exercise databases and from the shared ZALLAVIASYS tables. It is the base for corrective actions
 * that pick which users to remove. A subclass implements Execute, chooses codes (for example from
 * ObtenerDatosDeUsoSobreUsuariosMultigrupo) and passes them with the groups to
 * BorrarUsuariosMultigrupo, then sets Mensaje. For each code, that method builds one batch of
 * DELETE statements and runs it. It appends the UNIUSERS and ACCESOGRUP deletes only when
 * ObtenerIdsUnificados resolves both ids.
 */
using brinoria.db;
using brinoria.ewbase.DataAccess;
using brinoria.usuario.Clases;
using System.Collections.Generic;
using System.Linq;

namespace brinoria.DiagnosticoAutomatico.Diagnosticos
{
    public abstract class AccionCorrectoraBorradoUsuarios : IAccionCorrectora
    {
        protected readonly bool Automatica = false;
        protected readonly string Pregunta = string.Empty;
        protected readonly string Descripcion = string.Empty;
        protected string Mensaje { get; set; } = string.Empty;

        private IDatosUsoUsuariosDA AccesoDatos;

        public abstract void Execute();

        /// <summary>
        /// Chained by the public constructor so AccesoDatos exists before the question, description
        /// and flag are set.
        /// </summary>
        private AccionCorrectoraBorradoUsuarios() { AccesoDatos = new DatosUsoUsuariosDA(); }

        public AccionCorrectoraBorradoUsuarios(bool automatica, string pregunta, string descripcion) : this()
        {
            Automatica=automatica;
            Pregunta=pregunta;
            Descripcion=descripcion;
        }

        public string GetDescripcion()
        {
            return Descripcion;
        }

        public string GetPregunta()
        {
            return Pregunta;
        }

        public bool EsAutomatica()
        {
            return Automatica;
        }

        public string GetMensaje()
        {
            return Mensaje;
        }

        protected IEnumerable<DatosUsoDeUsuarioDTO> ObtenerDatosDeUsoSobreUsuariosMultigrupo()
        {
            return AccesoDatos.ObtenerDatosDeUsoSobreUsuariosMultigrupo();
        }

        /// <summary>
        /// For each user code, it concatenates the deletes for every group and, when available, the
        /// deletes keyed on the unified ids, then runs them in one DB.SQLExec call.
        /// </summary>
        protected bool BorrarUsuariosMultigrupo(IEnumerable<GrupoEmpresaItem> grupos, IEnumerable<string> listaCodigosUsuario)
        {
            // Null or empty input counts as success, so a caller that selected no users still
            // reports the process as completed correctly.
            if(grupos == null || grupos.Count().Equals(0))
            {
                return true;
            }
            if(listaCodigosUsuario == null || listaCodigosUsuario.Count().Equals(0))
            {
                return true;
            }

            // Each group's common database is named COMU plus the group code, and
            // ObtenerIdsUnificados later cuts that code back out of the first entry.
            List<string> lstComunes = grupos.Select(g => "COMU"+g.Codigo).ToList();

            bool salida = true;
            foreach(string codigoUsuario in listaCodigosUsuario)
            {
                string queryDatosUsoUsuario = string.Empty;
                foreach(GrupoEmpresaItem grupo in grupos)
                {
                    // These are the connection names of the group's exercises, and each one gets
                    // its own ACCESOS and MENUS deletes.
                    List<string> bbddEjercicios = grupo.Ejercicios.Select(e => e.Conexion).ToList();
                    queryDatosUsoUsuario += this.GetQueryDeleteTablaAsociadasUsuario(grupo.BaseDeDatos, bbddEjercicios, codigoUsuario);
                }

                string idUsuario;
                string idSage50;
                // If the unified id is not unique across groups or no group id is found, the batch
                // still deletes the per-group rows but leaves UNIUSERS and ACCESOGRUP untouched.
                if(this.ObtenerIdsUnificados(lstComunes, codigoUsuario, out idUsuario, out idSage50))
                {
                    queryDatosUsoUsuario += this.GetQueryBorrarUniusers(idUsuario, idSage50);
                    queryDatosUsoUsuario += this.GetQueryBorrarAccesoGrup(idSage50, codigoUsuario);
                }

                salida = salida && DB.SQLExec(queryDatosUsoUsuario);

            }
            return salida;
        }

        /// <summary>
        /// Example: one group with two exercises yields 2 x 2 exercise deletes, 13 common-table
        /// deletes and the USUARIOS delete, 18 statements in all, each ended by a semicolon and a
        /// newline.
        /// </summary>
        private string GetQueryDeleteTablaAsociadasUsuario(string bbddComunes, IEnumerable<string> bbddEjercicios, string codigoUsuario)
        {
            string respuesta = string.Empty;
            //Tablas de las bbdd de ejecicio
            foreach(string bd in bbddEjercicios)
            {
                respuesta += "DELETE FROM " + DB.SQLDatabaseReal(bd, "ACCESOS") + " WHERE USUARIO = " + DB.SQLString(codigoUsuario) + "; " + System.Environment.NewLine;
                respuesta += "DELETE FROM " + DB.SQLDatabaseReal(bd, "MENUS") + " WHERE USUARIO = " + DB.SQLString(codigoUsuario) + "; " + System.Environment.NewLine;
            }

            //Tablas de la bbdd de comunes
            List<string> listaTablas = new List<string>(){
                "USRASIPATR",
                "USRDESKTOP",
                "USRHELP",
                "USRMENU",
                "USROPTIDEF",
                "USRBROWSER",
                "USROPCPANT",
                "OPCESPUS",
                "OPCINDUSER",
                "USRWIDGET",
                "USRDESKACC",
                "USRDESKADD",
                "FAVORITOS"
            };
            foreach(string tabla in listaTablas)
            {
                respuesta += "DELETE FROM " + DB.SQLDatabaseReal(bbddComunes,tabla) + " WHERE USUARIO = " + DB.SQLString(codigoUsuario) + "; " + System.Environment.NewLine;
            }
            // The USUARIOS row is removed last, after the rows in the other tables that are
            // matched by the same code.
            respuesta += "DELETE FROM " + DB.SQLDatabaseReal(bbddComunes, "USUARIOS") + " WHERE CODIGO = " + DB.SQLString(codigoUsuario) + "; " + System.Environment.NewLine;
            return respuesta;
        }

        private bool ObtenerIdsUnificados(List<string> lstComunes, string codigoUsuario, out string idUsuario, out string idSage50)
        {
            idUsuario = string.Empty;
            idSage50 = string.Empty;

            System.Data.DataTable DatosBd=new System.Data.DataTable();
            bool salida = false;
            if(DB.SQLExec(this.GetQueryObtenerIdUsuarioUnificado(lstComunes, codigoUsuario), ref DatosBd, 0, false))
            {
                // Exactly one row is required. UNION and GROUP BY collapse equal ids from
                // different groups, so a user with differing ids in two groups gives two rows and
                // a user found in no group gives none; both cases return false.
                if(DatosBd.Rows.Count.Equals(1))
                {
                    idUsuario = System.Convert.ToString(DatosBd.Rows[0][0]).TrimEnd();
                    // COALESCE turns a null id into an empty string, which this check rejects.
                    if(!string.IsNullOrWhiteSpace(idUsuario))
                    {
                        salida = true;
                    }
                }
            }
            if(!salida)
            {
                return false;
            }
            System.Data.DataTable DatosBd2=new System.Data.DataTable();
            // This cuts characters 5 to 8 out of the first COMU name, so COMU0001 gives 0001, and
            // only that first group's code is looked up. A name shorter than eight characters
            // makes Substring throw.
            string codigoGrupo = lstComunes.First().Trim().Substring(4, 4);
            if(DB.SQLExec("SELECT IDSAGE50 FROM  " + DB.SQLDatabase("ZALLAVIASYS", "GRUPOSEMP") + " WHERE CODIGO = " + DB.SQLString(codigoGrupo) + " ", ref DatosBd2, 0, false) && DatosBd2.Rows.Count>0)
            {
                idSage50 = System.Convert.ToString(DatosBd2.Rows[0][0]).TrimEnd();
                return true;
            }
            return false;
        }

        /// <summary>
        /// Example with two groups: the inner SELECTs on each USUARIOS table by CODIGO are joined
        /// by UNION. The first SELECT gets no prefix because union starts empty, and the outer
        /// query groups the combined ids.
        /// </summary>
        private string GetQueryObtenerIdUsuarioUnificado(List<string> lstComunes, string codigoUsuario)
        {
            string respuesta = string.Empty;
            string union = "";
            respuesta = "SELECT COALESCE(DATOS.IDUSUARIO,'') AS IDUSUARIO FROM (" + System.Environment.NewLine;
            foreach(string comu in lstComunes)
            {
                respuesta += union + System.Environment.NewLine +
                            "  SELECT COALESCE(IDUSUARIO,'') AS IDUSUARIO FROM " + DB.SQLDatabaseReal(comu, "USUARIOS") +
                            " WHERE CODIGO = " + DB.SQLString(codigoUsuario) + System.Environment.NewLine;
                union = " UNION";
            }
            respuesta += ") DATOS GROUP BY DATOS.IDUSUARIO; " + System.Environment.NewLine;
            return respuesta;
        }

        private string GetQueryBorrarUniusers(string idUsuario, string idSage50)
        {
            return "DELETE FROM " + DB.SQLDatabase("ZALLAVIASYS", "UNIUSERS") +
                    " WHERE IDUSUARIO = " + DB.SQLString(idUsuario) +
                    " AND IDSAGE50 = " + DB.SQLString(idSage50) + "; " + System.Environment.NewLine;
        }

        private string GetQueryBorrarAccesoGrup(string idSage50, string codigoUsuario)
        {
            return "DELETE FROM " + DB.SQLDatabase("ZALLAVIASYS", "ACCESOGRUP") +
                    " WHERE IDSAGE50 = " + DB.SQLString(idSage50) +
                    " AND USUARIO = " + DB.SQLString(codigoUsuario) + "; " + System.Environment.NewLine;
        }

    }
}
