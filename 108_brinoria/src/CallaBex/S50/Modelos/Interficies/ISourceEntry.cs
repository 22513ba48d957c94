namespace CallaBex.S50.Modelos.Interficies
{
    using System.Collections.Generic;

    /// <summary>
    /// Interfaz de la clase <see cref="SourceEntry"/> (cuenta y partidas de origen de un modelo).
    /// </summary>
    public interface ISourceEntry
    {
        IAccount _Account { get; set; }
        List<IItem> _Items { get; set; }
    }
}
