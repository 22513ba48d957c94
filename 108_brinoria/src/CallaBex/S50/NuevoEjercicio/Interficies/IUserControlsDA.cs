using System.Collections.Generic;

namespace CallaBex.S50.NuevoEjercicio.Interficies
{
    /// <summary>
    /// Data access of the wizard's pages (UserControlsDA).
    /// </summary>
    public interface IUserControlsDA
    {
        List<string> GetEmpresasContadorFacturasSuperaDigitos(int numeroDigitos, string nombreCampoContador);
    }
}
