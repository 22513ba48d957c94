/*
 * Collects user data from every group of the installation and posts it as JSON to the
 * "datosusuarioscloudid/" service. For each group whose common database exists and is not a demo,
 * it queries that group's users and merges them into one DataTable. Each row is then mapped to
 * UsuariosEnvio, with the user name and email passed through __GetSHA256. The JSON is serialized,
 * kept in PayloadEnvio and posted, and a failed post is logged rather than thrown. Dependencies
 * are injected, and the parameterless constructor supplies the default implementations.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using brinoria.db;
using brinoria.db.Clases;
using brinoria.db.Interficies;
using brinoria.ewbase;
using brinoria.ewbase.Clases;
using brinoria.ewbase.Interficies;
using brinoria.functions;
using brinoria.functions.DataAccess;
using brinoria.@global;
using brinoria.interficies;
using brinoria.usuario.DataAccess;
using Newtonsoft.Json;


namespace brinoria.usuario.Clases
{
    internal class S50UsersCollector
    {
        /// <summary>
        /// Wires the default data-access and group helpers into the injecting constructor.
        /// </summary>
        [ExcludeFromCodeCoverage]
        public S50UsersCollector()
            : this(new DiccionariosLoaderDA(),
                   GrupoempToolsWrapper.Instance,
                   new S50UsersCollectorDA(),
                   new GruposEmpFuncs())
        {
        }

        readonly IDiccionariosLoaderDA _diccionariosLoaderDA;
        readonly IGrupoempTools _grupoempTools;
        readonly IS50UsersCollectorDA _s50UsersCollectorDA;
        readonly IGruposEmpFuncs _gruposEmpFuncs;

        /// <summary>
        /// Holds the last JSON built. It is set before the post, so it is available even when the
        /// post fails, and it stays empty until EnviarDatosUsuarios runs.
        /// </summary>
        public string PayloadEnvio = "";


        /// <summary>
        /// Each dependency is required; a null one throws ArgumentNullException naming that
        /// parameter.
        /// </summary>
        public S50UsersCollector(IDiccionariosLoaderDA diccionariosLoaderDA,
                                    IGrupoempTools grupoempTools,
                                     IS50UsersCollectorDA s50UsersCollectorDA,
                                        IGruposEmpFuncs gruposEmpFuncs)
        {
            _diccionariosLoaderDA = diccionariosLoaderDA ?? throw new ArgumentNullException("diccionariosLoaderDA");
            _grupoempTools = grupoempTools ?? throw new ArgumentNullException("grupoempTools");
            _s50UsersCollectorDA = s50UsersCollectorDA ?? throw new ArgumentNullException("s50UsersCollectorDA");
            _gruposEmpFuncs = gruposEmpFuncs ?? throw new ArgumentNullException("gruposEmpFuncs");

        }

        [ExcludeFromCodeCoverage]
        public void EnviarDatosUsuarios()
        {
            DataTable tdtUsuariosGrupo = ObtenerDatosUsuarios();
            EnviarUsuariosWebservice(tdtUsuariosGrupo);
        }

        private DataTable ObtenerDatosUsuarios()
        {
            string lcGrupoPpal = _diccionariosLoaderDA.GetCodigoGrupoPrincipal();

            // Recomputed for each qualifying group before that group's users are queried.
            bool lcGrupoRestaurado = false;

            DataTable tdtGrupos = _grupoempTools.ObtenerTodosLosGrupos(lcGrupoPpal);
            DataTable tdtUsuariosGrupo = new DataTable();

            // The common database name is "COMU" plus the trimmed group code; a code of "ABC  "
            // gives "COMUABC". Groups whose database is missing, or that count as demo, are
            // skipped.
            foreach (DataRow r in tdtGrupos.Rows)
            {
                if (_s50UsersCollectorDA.SQLExisteBBDD(
                    "COMU" + r.Field<string>("codigo").TrimEnd())
                    && !_gruposEmpFuncs.EsGrupoDemo(
                        "COMU" + r.Field<string>("codigo").TrimEnd()))
                {
                    lcGrupoRestaurado = _s50UsersCollectorDA.EsGrupoRestaurado(
                        "COMU" + r.Field<string>("codigo").TrimEnd());

                    // Unlike the existence checks, this query takes the bare trimmed code, not the
                    // COMU-prefixed name.
                    DataTable ldtUsuariosGrupos = _s50UsersCollectorDA.ObtenerDatosUsuariosGrupo(
                        LICENCIAS._Licencia, r.Field<string>("codigo").TrimEnd(), lcGrupoRestaurado);

                    // Null or empty results are not merged. The first Merge into the empty table
                    // adds the source columns, because Merge adds missing schema by default.
                    if (ldtUsuariosGrupos != null && ldtUsuariosGrupos.Rows.Count > 0)
                    {
                        tdtUsuariosGrupo.Merge(ldtUsuariosGrupos);
                    }

                    // Merge copies rows into tdtUsuariosGrupo, so the per-group table can be
                    // released here.
                    FUNCTIONS._DisposeDatatable(ldtUsuariosGrupos);
                }
            }
            // If no group qualifies, the table has no rows or columns, and the payload serializes
            // as an empty JSON array.
            return tdtUsuariosGrupo;
        }

        [ExcludeFromCodeCoverage]
        private void EnviarUsuariosWebservice(DataTable tdtUsuarios)
        {
            var lcPostContent = JsonConvert.SerializeObject(ConvertirDataTableEnvio(tdtUsuarios));
            PayloadEnvio = lcPostContent;
            FUNCTIONS.EstablecerProtocoloTLS();
            string lcError;
            FUNCTIONS._WebServicePost(EW_GLOBAL._GetVariable("wc_ServicesSage50_WS").ToString() + "datosusuarioscloudid/", lcPostContent, out lcError, true);

            if (!string.IsNullOrWhiteSpace(lcError))
            {
                DB.Registrar_Error(new Exception("Se ha producido error al enviar datos de usuarios de la instalacion (" + lcError + ")."));
            }
        }

        /// <summary>
        /// Needs every listed column to be present. The integer and date columns must hold values,
        /// because Convert.ToInt32 and Convert.ToDateTime throw on DBNull, while text columns
        /// become empty strings. Dates are written as "yyyy-MM-dd HH:mm:ss" text with a 24-hour
        /// clock.
        /// </summary>
        [ExcludeFromCodeCoverage]
        private List<UsuariosEnvio> ConvertirDataTableEnvio(DataTable ldtUsuarios)
        {
            List<UsuariosEnvio> llsEnvio = new List<UsuariosEnvio>();

            foreach (DataRow ldr in ldtUsuarios.Rows)
            {
                UsuariosEnvio l = new UsuariosEnvio
                {
                    Licencia = Convert.ToString(ldr["licencia"]).Trim(),
                    Grupo = Convert.ToString(ldr["grupo"]).Trim(),
                    Usuario = Convert.ToString(ldr["usuario"]).Trim().__GetSHA256(System.Text.Encoding.UTF8),
                    IdUsuario = Convert.ToString(ldr["idusuario"]).Trim(),
                    CloudId = Convert.ToInt32(ldr["cloudid"]),
                    SinCuenta = Convert.ToInt32(ldr["sincuenta"]),
                    Email = Convert.ToString(ldr["email"]).Trim().__GetSHA256(System.Text.Encoding.UTF8),
                    Rol = Convert.ToInt32(ldr["rol"]),
                    UsuarioCreated = Convert.ToDateTime(ldr["usuariocreated"]).ToString("yyyy-MM-dd HH:mm:ss"),
                    GrupoCreated = Convert.ToDateTime(ldr["grupocreated"]).ToString("yyyy-MM-dd HH:mm:ss"),
                    GrupoRestaurado = Convert.ToInt32(ldr["gruporestaurado"]),
                    OldLogin = Convert.ToInt32(ldr["oldlogin"])
                };

                llsEnvio.Add(l);
            }
            return llsEnvio;
        }

        /// <summary>
        /// Takes the full COMU-prefixed database name, the same argument used inside
        /// ObtenerDatosUsuarios.
        /// </summary>
        private bool EsGrupoRestaurado(string tcComunes)
        {
            return _s50UsersCollectorDA.EsGrupoRestaurado(tcComunes);
        }
    }
}
