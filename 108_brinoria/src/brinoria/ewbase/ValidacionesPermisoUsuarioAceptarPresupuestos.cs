/*
 * Refuses to accept a budget when the current user is not a superuser and _Opcesp returns true for
 * the code passed, setting the refusal message; otherwise it passes.
 */
using System.Windows.Forms;


namespace brinoria.ewbase
{
    public class ValidacionesPermisoUsuarioAceptarPresupuestos : ValidacionesCambioMarcaBase
    {
        public override bool _Validar()
        {
            brinoria.usuario.Usuario _usuario = brinoria.usuario.Usuario._This;
            if (!_usuario._IsSuperUser && _usuario._Opcesp("0123"))
            {
                _cErrorMessage = "El usuario no tiene permiso para aceptar presupuestos";
                return false;
            }

            return true;
        }
    }
}
