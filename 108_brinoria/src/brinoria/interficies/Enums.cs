namespace brinoria.interficies
{
    /// <summary>
    /// Written from its caller (the designer of AsistenteNuevoUsuarioConfiguracionNuevoPaso2UC,
    /// which gives cmbTipoUsuario._Rol, an int, this value): the role codes of a user.
    /// </summary>
    public static class Enums
    {
        public static class TipoRol
        {
            /// <summary>
            /// A plain user, with no function in the company chosen: code 0, the blank entry of
            /// cmbTipoUsuario and what the sibling wizard steps' designers assign.
            /// </summary>
            public const int Usuario = 0;
        }
    }
}
