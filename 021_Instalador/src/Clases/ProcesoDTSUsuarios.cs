/*
 * Rewrites the common USUARIOS table for every user except the code excluded in the query. Each
 * user's codigo and nombre become the trimmed, upper-case name, and clave becomes a hashed form of
 * the old password. The UPDATE statements are concatenated into a single script and executed in
 * one call. The process is offered only for the Comunes action, and _Execute runs it whatever
 * action it receives.
 */
using Criptografia;
using Instalador.Properties;
using System;
using System.Collections.Generic;
using System.Data;

namespace Instalador.Clases
{
    public class ProcesoDTSUsuarios : ProcesoDTSPostBase
    {
        private InfoGrupo _oInfoGrupo;
        private string _cDataBaseGestion { get { return _oInfoGrupo._EjercicioActual._bd; } }
        private string _cDataBaseComunes { get { return _oInfoGrupo._ComunesInfo._bd; } }
        public ProcesoDTSUsuarios()
        {
        }

        public override TipoProcesoAdicional _TipoProceso
        {
            get
            {
                return TipoProcesoAdicional.PostProceso;
            }
        }

        public override List<AccionProcesoAdicional> _AccionProcesoAdicional
        {
            get
            {
                List<AccionProcesoAdicional> oAcciones = new List<AccionProcesoAdicional>();
                oAcciones.Add(AccionProcesoAdicional.Comunes);
                return oAcciones;
            }
        }

        public override string _Descripcion
        {
            get
            {
                return "Conversión de los usuarios de Zallavia";
            }
        }

        public override bool _EjecutarSiempre
        {
            get
            {
                return true;
            }
        }       

        public override bool _Execute(InfoGrupo toInfoGrupo, AccionProcesoAdicional toAction)
        {
            _oInfoGrupo = toInfoGrupo;
           
            return ConversionUsuarios();
        }

        private bool ConversionUsuarios()
        {
            bool ok = true;
            int nAfec = 0;
            string cScript = string.Empty;
            DataTable tabla = new DataTable();
            List<string> valores = new List<string>();

            // A failed query or an empty table leaves no script, so ok is returned as the query's
            // result.
            ok = DB.SQLExec("SELECT codigo,nombre,clave " + Environment.NewLine +
                               " FROM " + DB.SQLDatabaseReal(_cDataBaseComunes, "USUARIOS") + " where codigo!='SAGESYSTEM'", ref tabla);

            if (ok && tabla != null && tabla.Rows.Count > 0)
            {
                foreach (DataRow dr in tabla.Rows)
                {
                    string cUsuario = Convert.ToString(dr["nombre"]).Trim().ToUpper();
                    // The stored clave is trimmed and upper-cased, passed to Functions._Encripta
                    // with a fixed key, then upper-cased again. The result goes through
                    // Functions._Md5, and the final value is trimmed and upper-cased as well.
                    string cContrasenya = Functions._Md5(Functions._Encripta(Convert.ToString(dr["clave"]).Trim().ToUpper(), "ENCRYPTION_KEY_PLACEHOLDER").Trim().ToUpper()).Trim().ToUpper();
                    cScript += PrepararUpdateCampo(cUsuario, cContrasenya);
                }

                // The whole batch runs in one call; if it fails, the error carries
                // DB.Error_Message.
                if (!string.IsNullOrWhiteSpace(cScript))
                {
                    ok = DB.SQLExec(cScript, out nAfec);
                    if (!ok)
                    {
                        NotificarError("ERROR Se ha producido un error durante la conversión de los usuarios de Zallavia. " + Environment.NewLine + DB.Error_Message +
                          ".");
                    }
                }
            }

            Functions._DisposeDatatable(tabla);

            return ok;
        }

        /// <summary>
        /// Builds one UPDATE matched on nombre, so every row sharing that name gets the same codigo
        /// and clave. codigo is overwritten with the name itself.
        /// </summary>
        private string PrepararUpdateCampo(string tcUsuario, string tcClave)
        {
            return " UPDATE " + DB.SQLDatabaseReal(_cDataBaseComunes, "USUARIOS") + Environment.NewLine +
                    " SET codigo = " + DB.SQLString(tcUsuario) + "," + Environment.NewLine +
                    " nombre = " + DB.SQLString(tcUsuario) + "," + Environment.NewLine +
                    " clave = " + DB.SQLString(tcClave) + Environment.NewLine +
                    " WHERE nombre = " + DB.SQLString(tcUsuario) + " ;" + Environment.NewLine;
        }
    }
}
