namespace brinoria.interficies
{
    /// <summary>
    /// A company (brinoria.empresa.Empresa); gives the filters of its Sage Reports.
    /// </summary>
    public interface IEmpresa : ISageReportsFilterProvider
    {
    }
}
