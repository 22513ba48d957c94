using System.Windows.Forms;
using brinoria.db;
using brinoria.objetos;
using brinoria.objetos.UserControls;
using brinoria.perfiles;

namespace brinoria.usuario
{
    /// <summary>
    /// Written from its callers (frmUsuarioMante): the role of a user in the company. Empresa is
    /// the combo's 0, the entry with no function chosen.
    /// </summary>
    public enum Rol
    {
        Empresa = 0
    }
    /// <summary>
    /// Professional role assigned to a user.
    /// </summary>
    public enum eTipoUsuario
    {
        Administración,
        Almacén,
        AsesoríaExterna,
        Comercial,
        Contabilidad,
        Gerencia,
        Marketing,
        RecursosHumanos,
        SoporteInformático
    }
    /// <summary>
    /// Explicit values, so stored or passed integers keep their meaning if members are reordered.
    /// </summary>
    public enum ePasswordOperationsMode
    {
        Establecer = 0,
        Restablecer = 1,
        NuevoUsuario = 2,
        SolicitarPassword = 3,
		RestablecerPreguntaControl = 4
    }

    /// <summary>
    /// Reason a login validation failed; 0 means the reason is unknown.
    /// </summary>
    enum MotivoValidacionIncorrecta : int
    {
        Indeterminado = 0,
        UsuarioNoUnificado = 1,
        UsuarioInexistente = 2,
        SinAccesoEmpresa = 3,
        SoloExisteUnUsuario = 4,
        NoHayMasUsuariosUnificados = 5
    }
}
