namespace brinoria.interficies
{
    /// <summary>
    /// Keys of a related table (ewManteTRel): each property of the implementing class is a
    /// ClaveTRel, read by reflection.
    /// </summary>
    public interface IClaves
    {
    }
}
