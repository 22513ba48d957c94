/*
 * Declares an extension holding a closing-entry undo object, with load and delete.
 */
namespace brinoria.interficies
{
    public interface IExtensionDeshacerCierre
    {
        IAsientoCierreDeshacer _Documento { get; set; }

        #region Métodos

        bool _Load();

        bool _Delete();

        #endregion
    }
}
