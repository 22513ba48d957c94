/*
 * Checks that the installer can connect to SQL Server as sa. It first tries the password from the
 * current connection string. If that fails, it repeatedly asks the user for the password until a
 * connection succeeds or the dialog is cancelled. A working password is stored in
 * Params._PasswordUsuarioSA. The original connection is restored afterwards, and a failure is
 * recorded as an Error result.
 */
using Instalador.DTS.Forms;
using Instalador.Clases;
using System.Data.SqlClient;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace Instalador.Clases
{
    public class ProcesoDTSUsuarioSA : ProcesoDTSValidacionBase
    {
        public override string _Proceso => "Validación de la conexión con el usuario 'sa'";
        public override TiposCategoriaDTS _TipoCategoria => TiposCategoriaDTS.RequisitosMinimos;

        public ProcesoDTSUsuarioSA(ProcesosActuaDTSController toProcesosActuaDTS) : base(toProcesosActuaDTS)
        {
        }
        public override bool _Validate()
        {
            string lcSql = string.Empty;
            bool rbconectar = true;
            string lcUsuario = string.Empty;
            string lcContraseña = string.Empty;

            // The current user and password are captured before any reconnection, because the
            // connection string is read again later.
            DatosConexionActual(out lcUsuario, out lcContraseña);

            // The default arguments connect as sa. A blank password makes ConectarUsuarioSA fall
            // back to the password in the current connection string.
            rbconectar= ConectarUsuarioSA();

            if (!rbconectar)
            {
                frmRestorePass lfrmCheckPass = new frmRestorePass();
                lfrmCheckPass.ShowDialog();
                // Each failed attempt shows a warning and reopens the dialog. The loop ends on a
                // successful connection or when the dialog no longer returns OK.
                while (lfrmCheckPass.DialogResult == DialogResult.OK)
                {
                    rbconectar = ConectarUsuarioSA("sa", lfrmCheckPass._Password);
                    if (!rbconectar)
                    {
                        MessageBox.Show("Contraseña del usuario sa incorrecta", "Contraseña SQL Server", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        lfrmCheckPass.ShowDialog();
                        continue;
                    }
                    else
                    {
                        Params._PasswordUsuarioSA = lfrmCheckPass._Password;
                        break;
                    }

                }
                // Cancelling forces failure, even though rbconectar may already be false.
                if (lfrmCheckPass.DialogResult == DialogResult.Cancel)
                {
                    rbconectar = false;
                }
            }
            else
            {
                //contraseña usuario actual
                Params._PasswordUsuarioSA = lcContraseña;
            }

            // Reconnects with the captured credentials so that later code runs on the original
            // connection. The result of this call is ignored.
            ConectarUsuarioSA(lcUsuario, lcContraseña);

            if (!rbconectar)
            {
                _oProcesosActuaDTS._AddEstadoProceso(new EstadoProcesoDTS(this, EstadoValidacion.Error, "No se ha introducido la contraseña del usuario sa. Se necesita para crear el usuario 'Sage50' y modificar los permisos de las bases de datos."));
            }

            return rbconectar;
        }
        private bool ConectarUsuarioSA(string tcUsuario = "sa", string tcPass = "")
        {
            SqlConnectionStringBuilder loConexion = new SqlConnectionStringBuilder(DB.Conexion);
            string cServidor = loConexion.DataSource;
            string cComunes = DB.DbComunes;

            // The server comes from the current connection string, and the common database name
            // from DB.DbComunes. "master" is passed as a further database argument.
            return DB.SQLConnect(cServidor, tcUsuario, string.IsNullOrWhiteSpace(tcPass) ? loConexion.Password : tcPass, cComunes, "master");

        }
        private void DatosConexionActual(out string tcUsuario, out string tcPassword)
        {
            SqlConnectionStringBuilder loConexion = new SqlConnectionStringBuilder(DB.Conexion);
            tcUsuario = loConexion.UserID;
            tcPassword = loConexion.Password;
        }
        /// <summary>
        /// Returns true only for a non-empty string made up entirely of ASCII digits, for example
        /// "123"; "12a" and "" give false.
        /// </summary>
        private bool IsNumber(string tcCadena)
        {
            if (tcCadena.Length == 0) return false;
            Regex FiltroNumeroNatural = new Regex("^[0-9]+$");
            //Devuelve verdaro si la variable pasada es un numero 
            if (FiltroNumeroNatural.IsMatch(tcCadena))
                return true;
            else
                return false;
        }
    }
}
