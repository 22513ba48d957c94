/*
 * Declares saving and deleting of IPrevisionRECC records, plus deleting by an accounting entry
 * line.
 */
namespace brinoria.interficies
{
    public interface ICriterioCaja
    {
        bool _Save(IPrevisionRECC toPrevisionRECC, bool tlParcial = false);

        bool _Delete(IAsientosLinea toIAsientosLinea);

        bool _Delete(IPrevisionRECC toPrevisionRECC, string tcAsiDelete = "");
    }
}
