namespace brinoria.functions.Clases
{
    /// <summary>
    /// Plain stand-in written from its caller (GrupoEmpresa.NotificacionWebSoloContabilidad, run by
    /// frmGruposEmp when a group's commercial management is switched on or off). It stands in for
    /// the notice the program sends to the maker's web services that the group is accounting-only;
    /// neither that service's address nor what it takes is in the tree, so it only lets the program
    /// run and sends nothing.
    /// </summary>
    public static class NotificacionWebSoloConta
    {
        public static void NotificacionWebSoloContabilidad(string tcCodigoGrupo)
        {
        }
    }
}
