namespace CallaBex.S50.NuevoEjercicio.Interficies
{
    /// <summary>
    /// Data access of the new-year process (EjercicioDA): the destination database and whether a
    /// company group already has a year on it.
    /// </summary>
    public interface IEjercicioDA
    {
        string _GetDestinoDatabase();

        bool _GetExistRecord(string cBdDestino);
    }
}
