/*
 * Prepares the common database's tables before an installation runs, as a pre-process that always
 * runs and acts only for the Comunes action. _Execute must store the group info first, because
 * _cDataBaseComunes reads the common database name from it. The three table methods then run in a
 * fixed order. Usuarios gets a CODIGO column, except for Sage50. Version notifications in notifica
 * are hidden, except for Zallavia. en_uso rows older than two days are purged. The table methods'
 * results are ignored and _Execute returns true.
 */
using System.Collections.Generic;
using Instalador.Clases;

namespace Instalador.ProcesosAdicionales
{
    public class ProcesoAdaptar : ProcesoAdicionalBase
    {
        private InfoGrupo _oInfoGrupo;
        /// <summary>
        /// Valid only after _Execute has assigned _oInfoGrupo; reading it earlier goes through an
        /// unassigned field.
        /// </summary>
        private string _cDataBaseComunes { get { return _oInfoGrupo._ComunesInfo._bd; } }

        public override TipoProcesoAdicional _TipoProceso
        {
            get { return TipoProcesoAdicional.PreProceso; }
        }

        public override List<AccionProcesoAdicional> _AccionProcesoAdicional
        { 
            get
            {
                List<AccionProcesoAdicional> laAcciones = new List<AccionProcesoAdicional>();
                laAcciones.Add(AccionProcesoAdicional.Comunes);
                return laAcciones;
            }
        }
        public override string _Descripcion { get { return "Adaptar tablas"; } }

        public override bool _EjecutarSiempre { get { return true; } }
        public ProcesoAdaptar()
        {
        }

        /// <summary>
        /// Any action other than Comunes does nothing, and the call still reports success.
        /// </summary>
        public override bool _Execute(InfoGrupo toInfoGrupo, AccionProcesoAdicional toAction)
        {
            _oInfoGrupo = toInfoGrupo;

            if (toAction == AccionProcesoAdicional.Comunes)
            {
                TablaUsuarios();
                TablaNotifica();
                TablaEnUso();
            }

            return true;
        }

        /// <summary>
        /// Doubles each closing bracket so the name can sit inside [ ] delimiters, e.g. "a]b"
        /// becomes "a]]b"; null is returned as null.
        /// </summary>
        private static string EscaparIdentificador(string tcNombre)
        {
            return tcNombre == null ? null : tcNombre.Replace("]", "]]");
        }

        private bool TablaUsuarios()
        {
            bool lbRetorno = true;
            string lcErrorMensaje = string.Empty;

            string lcTable = "usuarios";
            string lcField = "codigo";

            // Sage50 updates leave the usuarios table untouched.
            if (Params._TipoAplicacionActualizacion == TipoAplicacionActualizacion.Sage50)
            {
                return true;
            }

            // Acts only when the column is missing, so a rerun neither re-adds it nor overwrites
            // codes already set.
            if (!DB._SQLExisteCampo(lcTable, _cDataBaseComunes, lcField))
            {
                DB._DefinicionConstraint(_cDataBaseComunes, lcTable, lcField);
                lbRetorno = DB.SQLExec(@"
                         ALTER TABLE [" + EscaparIdentificador(_cDataBaseComunes) + @"].[dbo].[usuarios]   ADD CODIGO CHAR(15) NOT NULL CONSTRAINT [{lcConstraint}]  DEFAULT '';");

                // Fills the new column, which starts as an empty string, with each user's NOMBRE.
                lbRetorno = DB.SQLExec(@"
                        UPDATE [" + EscaparIdentificador(_cDataBaseComunes) + @"].[dbo].[usuarios]   SET CODIGO = NOMBRE");
            }
            return lbRetorno;
        }

        private bool TablaNotifica()
        {
            bool lbRetorno = true;
            string lcErrorMensaje = string.Empty;

            // Zallavia updates skip this step.
            if (Params._TipoAplicacionActualizacion == TipoAplicacionActualizacion.Zallavia)
            {
                return true;
            }
            // Only rows currently shown whose REINICIAR starts with "VERSION=" are switched to not
            // shown.
            if (DB._SQLExisteCampo("notifica", _cDataBaseComunes, "presentar"))
            {
                lbRetorno = DB.SQLExec(@"
                          UPDATE [" + EscaparIdentificador(_cDataBaseComunes) + @"].[dbo].[notifica] SET PRESENTAR = " + DB.SQLFalse() + @"
                         WHERE PRESENTAR = " + DB.SQLTrue() + @"
                               and REINICIAR LIKE 'VERSION=%'");
            }
            return lbRetorno;
        }
        private bool TablaEnUso()
        {
            bool lbRetorno = true;
            string lcErrorMensaje = string.Empty;

            //Todos los comunes
            if (DB._SQLExisteTabla("en_uso", _cDataBaseComunes) && DB._SQLExisteCampo("en_uso", _cDataBaseComunes, "created"))
            {
                // Requires both the table and its created column to exist, then removes rows
                // created more than two days before the server's current time.
                lbRetorno = DB.SQLExec(@"
                          DELETE from " + DB.SQLDatabaseReal(_cDataBaseComunes, "en_uso") + @" where created < DATEADD(DAY, -2, GETDATE())");
            }
            return lbRetorno;
        }
    }
}
