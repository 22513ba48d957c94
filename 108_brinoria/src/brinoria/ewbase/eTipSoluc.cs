namespace brinoria.ewbase
{
    /// <summary>
    /// Written from its caller (EmpresaPaginaInformesImpresion, which compares EW_GLOBAL._Solucion,
    /// an int, with it): the installed solution codes. 1 is the accounting-only solution, the
    /// value the rest of the program compares EW_GLOBAL._Solucion with.
    /// </summary>
    public static class eTipSoluc
    {
        public const int CONTABILIDAD = 1;
    }
}
