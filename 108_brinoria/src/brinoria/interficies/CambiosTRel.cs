namespace brinoria.interficies
{
    /// <summary>
    /// New and modified lines of a related table not yet carried to the next year.
    /// </summary>
    public class CambiosTRel
    {
        public CambiosTRel(int tnLineasNuevas, int tnLineasModificadas)
        {
            _LineasNuevas = tnLineasNuevas;
            _LineasModificadas = tnLineasModificadas;
        }

        public int _LineasNuevas { get; }

        public int _LineasModificadas { get; }

        public bool _HayCambios
        {
            get { return _LineasNuevas > 0 || _LineasModificadas > 0; }
        }
    }
}
