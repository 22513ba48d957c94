namespace CallaBex.S50.Modelos.Interficies
{
    using System.Collections.Generic;

    /// <summary>
    /// Interfaz de la clase <see cref="ModeloFiscal"/> (modelo fiscal que muestran las pantallas de modelos).
    /// </summary>
    public interface IModeloFiscal
    {
        string _Modelo { get; }
        string _Titulo { get; }
        bool _Anual { get; }
        string _Mensaje_Error { get; set; }
        Dictionary<string,string> _EditableObjects { get; }
        Dictionary<string, object> _ResultadoDeclaracion { get; set; }
        bool _Load();
        bool _Execute();
        void _Show();
        bool _Delete(HistoricoModelo.Generacion toDeclaracion = null);
    }
}
