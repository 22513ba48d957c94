namespace CallaBex.S50.Modelos.Interficies
{
    using System.Collections.Generic;
    using System.Data;

    /// <summary>
    /// Interfaz de la clase <see cref="ModeloFiscalLibrosBase"/> (modelo fiscal formado por libros: SII, LROE...).
    /// </summary>
    public interface IModeloFiscalLibros
    {
        bool _BloquearModelo();
        bool _BloquearPermitirGenerarLibros();
        string _ClaveEstadoServicio { get; set; }
        ConfiguracionFiltros _ConfiguracionFiltros { get; set; }
        DataTable _DataTablePeriodos();
        bool _DesbloquearModelo();
        bool _DescargarDatos();
        bool _DobleTerritorio { get; }
        string _Ejercicio { get; set; }
        bool _EnviarDatos { get; set; }
        bool _EnviarDatosTerritorio2 { get; set; }
        IGenerarXML _GeneradorXML { get; }
        List<string> _GetTiposIvaOperacion(brinoria.interficies.ITiposModelo toTiposModelo, List<string> toClaves, string tcModelo = "");
        List<ILibro> _Libros { get; set; }
        string _Mensaje_Error { get; set; }
        string _Modelo { get; set; }
        string _Nombre { get; set; }
        string _Pantalla { get; set; }
        List<string> _PreValidateConfiguracion(bool tlMensaje = true);
        bool _Refresh();
        string _RutaXML { get; set; }
        ITerritorio _Territorio { get; }
        ITerritorio _Territorio2 { get; }
        List<ITerritorio> _Territorios { get; }
        brinoria.interficies.ITiposModelo _TiposModelo { get; }
        brinoria.interficies.ITiposModelo _TiposModeloCanarias { get; }
    }
}
