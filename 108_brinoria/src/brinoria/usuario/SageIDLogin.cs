/*
 * Handles the link between local users and a cloud account, and the cloud login itself. The
 * default constructor wires in concrete dependencies, and the other constructor rejects any null
 * one. `EsInstalacionLegacy` checks applied update scripts against a fixed minimum version.
 * `ObtenerCuentaSage` resolves an account from a user or a user from an account. `LoginSageID`
 * logs in with the account and the person's names. `ObtenerCuentaSage` and `LoginSageID` share one
 * `IUsuario` instance and set its `_Codigo` before reading from it.
 */
using brinoria.ewbase;
using brinoria.functions;
using brinoria.functions.Clases;
using brinoria.interficies;
using brinoria.usuario.DataAccess;
using System;
using System.Data;
using System.Linq;
using System.Threading.Tasks;

namespace brinoria.usuario
{
    class SageIDLogin
    {
        private readonly IUsuarioDA _usuarioDA;
        private readonly ICloudIDSage50 _cloudIDSage50;
        private readonly IUsuario _usuario;
        public string _lastErrorLogin = string.Empty;

        [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        public SageIDLogin() : this(new UsuarioDA(), CloudIDSage50.Instance, new Usuario())
        {
        }

        public SageIDLogin( IUsuarioDA usuarioDA, ICloudIDSage50 cloudIDSage50, IUsuario usuario )
        {
            _usuarioDA = usuarioDA ?? throw new ArgumentNullException(nameof(usuarioDA),
                "El parámetro usuarioDA no puede ser nulo.");
            _cloudIDSage50 = cloudIDSage50 ?? throw new ArgumentNullException(nameof(cloudIDSage50),
                "El parámetro cloudIDSage50 no puede ser nulo.");
            _usuario = usuario ?? throw new ArgumentNullException(nameof(usuario),
                "El parámetro usuario no puede ser nulo.");
        }

        public bool EsInstalacionLegacy()
        {
            string comunes = "";
            // Only the concrete `UsuarioDA` gets the current group's code; with any other
            // implementation the key passed is just "COMU".
            if (_usuarioDA is UsuarioDA)
            {
                GrupoEmpresa gr = new GrupoEmpresa(FUNCTIONS._Grupo_Actual());
                comunes = gr._CodPripal.Trim();
            }

            DataTable ActResult = _usuarioDA.GetActResult("COMU" + comunes);
            long minVersion = FUNCTIONS._ConvertVersionToNumber("2026.1.0");

            // True when at least one applied script has a target version below the minimum; an
            // empty table gives false.
            var scripts = ActResult.AsEnumerable()
                .Where(row => FUNCTIONS._ConvertVersionToNumber(row.Field<string>("verdestino")) < minVersion)
                .ToList();

            if (scripts != null && scripts.Count() > 0)
            {
                return true;
            }

            return false;
        }


        public bool ExistenUsuariosSinCuentaSage()
        {
            DataTable ldtUsersFull = _usuarioDA.GetUsuariosSinCuentaSage();
            return ldtUsersFull != null && ldtUsersFull.Rows.Count > 0;
        }


        /// <summary>
        /// With a non-blank `usuario`, `cuentaSage` is filled from that user. Otherwise `usuario`
        /// is filled by looking up the given account.
        /// </summary>
        public void ObtenerCuentaSage(ref string cuentaSage, ref string usuario)
        {

            if (!String.IsNullOrWhiteSpace(usuario))
            {               
                IUsuario user = this._usuario;
                user._Codigo = usuario;
                cuentaSage = user.ObtenerCuentaSage().Trim();
                return;

            }
          
            IUsuario user2 = this._usuario;
            usuario = user2.ObtenerUsuarioCuentaSage(cuentaSage).Trim(); 
        }



        public async Task<bool> LoginSageID(string lcCuentaSage, string lcUsuarioSage)
        {
            if (String.IsNullOrWhiteSpace(lcCuentaSage) || String.IsNullOrWhiteSpace(lcUsuarioSage))
            {
                throw new ArgumentException("La cuenta Sage y el usuario Sage no pueden estar vacíos.");
            }

            IUsuario user = this._usuario;
            // `_Codigo` is set first so that the first and last names sent belong to this user.
            user._Codigo = lcUsuarioSage;
            if (await _cloudIDSage50.LoginCloudId(lcCuentaSage, user._NombrePersona, user._ApellidosPersona))
            {
                return true;
            }
            else
            {
                // Only updated on failure; a later success does not clear it.
                _lastErrorLogin = _cloudIDSage50.GetLastError();
            }

            return false;
        }
    }
}
