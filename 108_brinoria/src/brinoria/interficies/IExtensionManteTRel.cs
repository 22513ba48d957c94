namespace brinoria.interficies
{
    /// <summary>
    /// Marks an add-on's related table (_ExtensionManteTRel) hung on a main ewManteTRel.
    /// </summary>
    public interface IExtensionManteTRel
    {
    }
}
