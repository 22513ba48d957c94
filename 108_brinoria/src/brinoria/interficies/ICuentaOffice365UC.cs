using brinoria.ewbase;

namespace brinoria.interficies
{
    /// <summary>
    /// Control that signs in to an Office 365 account.
    /// </summary>
    public interface ICuentaOffice365UC
    {
        /// <summary>
        /// Cuando se libera el control de la cuenta de office hacemos un delegado, lo pasamos a través del UserControl
        /// </summary>
        event _CuentaLiberadaDelegado _CuentaLiberada;

        /// <summary>
        /// Grupo con el que se trabaja, con el fin de dar la parte de logo marca blanca y hasta dentro de nuestra propia cuenta de OFFICE. Este parámetro es obligatiorio rellenarlo.
        /// </summary>
        GrupoEmpresa _GrupoEmpresa { get; set; }

        /// <summary>
        /// Login del usuario con HTTP
        /// </summary>
        bool _Login();
    }
}
