/// <summary>
/// Interfaz de la clase ILibro
/// </summary>

namespace CallaBex.S50.Modelos.Interficies
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using CallaBex.S50.Modelos.Clases;

    /// <summary>
    /// Interfaz de la clase <see cref="Libro"/>.
    /// </summary>
    public interface ILibro
    {
        /// <summary>
        /// Evento para añadir filas.
        /// </summary>
        event EventHandler<brinoria.ewbase.Clases.EventoArgs> _AddFilaExtended;

        /// <summary>
        /// Gets the value of the exercise.
        /// </summary>
        string _Libro { get; }

        /// <summary>
        /// Gets or sets el título de la pantalla.
        /// </summary>
        string _Titulo { get; set; }

        /// <summary>
        /// Gets the value for the _Descripciones.
        /// </summary>
        List<ILibroDescripcionFila> _Descripciones { get; }

        /// <summary>
        /// Gets the value for the _Columnas.
        /// </summary>
        List<ILibroColumnaDef> _Columnas { get; }

        /// <summary>
        /// Gets the value for the _Botones.
        /// </summary>
        List<ILibroBoton> _Botones { get; }

        /// <summary>
        /// Gets the value of the Filas.
        /// </summary>
        BindingList<ILibroFila> _Filas { get; }

        /// <summary>
        /// Gets or sets el tipo de presentación del libro.
        /// </summary>
        TipoPresentacionLibro _PresentacionLibro { get; set; }

        /// <summary>
        /// Gets or sets el capitulo del libro.
        /// </summary>
        string _Capitulo { get; set; }

        /// <summary>
        /// Gets or sets el subcapitulo del libro.
        /// </summary>
        string _Subcapitulo { get; set; }

        /// <summary>
        /// Gets or sets la operación del libro.
        /// </summary>
        string _Operacion { get; set; }

        /// <summary>
        /// Gets the value of the version.
        /// </summary>
        string _Version { get; }

        /// <summary>
        /// Gets the value for the _Entorno.
        /// </summary>
        eEntornosModelos _Entorno { get; }

        /// <summary>
        /// Gets the error message from the methods validation.
        /// </summary>
        string _Mensaje_Error { get; }

        /// <summary>
        /// Gets the value of the ModeloFiscalLibros interface to manage any method what will realize in this exercise.
        /// </summary>
        IModeloFiscalLibros _ModeloFiscalLibros { get; }

        /// <summary>
        /// Gets or sets the value for the _Mensaje.
        /// </summary>
        brinoria.interficies.IMensaje _Mensaje { get; set; }

        /// <summary>
        /// Gets the value for the _ColumnasSeguras.
        /// </summary>
        List<ILibroColumnaDef> _ColumnasSeguras { get; }

        /// <summary>
        /// Gets the value for the _Tablas.
        /// </summary>
        List<ILibroTabla> _Tablas { get; }

        /// <summary>
        /// Gets or sets el territorio de generación del libro.
        /// </summary>
        string _TerritorioGeneracion { get; set; }

        /// <summary>
        /// Método público, que identifica si se ha pulsado en un botón.
        /// </summary>
        /// <param name="teNavegacion">Identificador del botón pulsado.</param>
        /// <param name="toLibroFila">Fila en la que se ha pulsado.</param>
        /// <param name="tcKey">Key por si se ha pulsado en un (...).</param>
        void _OnClick(NavegacionModelos teNavegacion, ILibroFila toLibroFila, string tcKey = "");

        /// <summary>
        /// Método público, que identifica el evento onchange de la celda.
        /// </summary>
        /// <param name="toColumn">Identificador de la columna.</param>
        /// <param name="toLibroFila">Fila en la que se ha cambiado.</param>
        void _OnChange(ILibroColumnaDef toColumn, ILibroFila toLibroFila);

        /// <summary>
        /// Método público, que realiza el cambio de la pantalla
        /// aquí lo usamos para codificar el combo de HistoricoNoUsado del modelo 303/390.
        /// </summary>
        /// <param name="lcColumna">Columna en la que han hecho el cambio.</param>
        /// <param name="loLibroFila">Fila en la que se ha cambiado.</param>
        void _OnCellValueChangedCopiarValores(ILibroColumnaDef lcColumna, ILibroFila loLibroFila);

        /// <summary>
        /// Método público, que valida el cambio, si es erroneo cambiamos el color a rojo y
        /// si todo esta ok cambiamos de color a blanco.
        /// </summary>
        /// <param name="toColumn">Identificador de la columna.</param>
        /// <param name="toLibroFila">Fila en la que se ha cambiado.</param>
        /// <returns>True o false en funcion de si ha ido bien la validación</returns>
        bool _Validate(ILibroColumnaDef toColumn, ILibroFila toLibroFila);

        /// <summary>
        /// Método público, que carga el libro.
        /// </summary>
        /// <returns>True o false en funcion de si ha ido bien la carga</returns>
        bool _Load();

        /// <summary>
        /// Método público, que guarda el libro.
        /// </summary>
        /// <returns>True o false en funcion de si ha ido bien el guardado</returns>
        bool _Save();

        /// <summary>
        /// Método público, que genera el xml del fichero que enviaremos a hacienda.
        /// </summary>
        /// <returns>True o false en funcion de si ha ido bien la generación</returns>
        bool _CreateXML();

        /// <summary>
        /// Método público, que descarga el libro y sus datos de hacienda.
        /// </summary>
        /// <returns>True o false en funcion de si ha ido bien la descarga</returns>
        bool _DescargarDatos();

        /// <summary>
        /// Método público, que refresca el libro.
        /// </summary>
        /// <returns>True o false en funcion de si ha ido bien el refresco</returns>
        bool _Refresh();

        /// <summary>
        /// Método público, que valida las filas del libro que están sin enviar, es decir alta/modificación/baja.
        /// </summary>
        /// <returns>Lista de respuestas del servidor de la información.</returns>
        List<IRespuestaFactura> _ValidarEnvio();

        /// <summary>
        /// Método público, que comprueba que la fila seleccionada sea verde o no.
        /// </summary>
        /// <param name="toFila">Fila del libro.</param>
        /// <returns>Un true o false dependiendo de si la fila  es verde o no.</returns>
        bool _EsVerde(IDatosIVA toFila);

        /// <summary>
        /// Método público, que comprueba que la fila seleccionada sea naranja o no.
        /// </summary>
        /// <param name="toFila">Fila del libro.</param>
        /// <returns>Un true o false dependiendo de si la fila  es naranja o no.</returns>
        bool _EsNaranja(IDatosIVA toFila);

        /// <summary>
        /// Método público, que comprueba que la fila seleccionada sea azul o no.
        /// </summary>
        /// <param name="toFila">Fila del libro.</param>
        /// <returns>Un true o false dependiendo de si la fila  es azul o no.</returns>
        bool _EsAzul(IDatosIVA toFila);

        /// <summary>
        /// Método público, que comprueba que la fila seleccionada sea rojo o no.
        /// </summary>
        /// <param name="toFila">Fila del libro.</param>
        /// <returns>Un true o false dependiendo de si la fila  es rojo o no.</returns>
        bool _EsRojo(IDatosIVA toFila);

        /// <summary>
        /// Método público, que comprueba que la fila seleccionada sea negro o no.
        /// </summary>
        /// <param name="toFila">Fila del libro.</param>
        /// <returns>Un true o false dependiendo de si la fila  es negro o no.</returns>
        bool _EsNegro(IDatosIVA toFila);

        /// <summary>
        /// Método público, que actualiza el estado de la fila del historial.
        /// </summary>
        /// <param name="toRespuesta">Fila de respuesta de hacienda.</param>
        /// <returns>Un true o false dependiendo de si ha ido bien la actualización.</returns>
        bool _ActualizarEstado(IRespuestaFactura toRespuesta);

        /// <summary>
        /// Método público, que guarda el historial de las operaciones realizadas.
        /// </summary>
        /// <param name="toRespuesta">Fila de respuesta de hacienda.</param>
        /// <returns>Un true o false dependiendo de si ha ido bien la actualización.</returns>
        bool _ActualizarHistorial(IRespuestaFactura toRespuesta);

        /// <summary>
        /// Método público, que convierte un libro en un datatable para imprimir.
        /// </summary>
        /// <param name="toAction">Acción de la impresión.</param>
        /// <returns>Un datatable con todos los datos del libro.</returns>
        DataTable _ToDataTable(brinoria.reports.Report.ReportAction toAction);

        /// <summary>
        /// Método público, que borra una fila del historial a partir de una fila de un libro que acaba de ser eliminada.
        /// </summary>
        /// <param name="toRespuesta">Fila eliminada.</param>
        /// <returns>Un boolean con el resultado.</returns>
        bool _BorrarEstado(IRespuestaFactura toRespuesta);

        /// <summary>
        /// Método público, que selecciona todas las filas del libro a enviar.
        /// </summary>
        /// <param name="tlSeleccion">Variable que indica si se selecciona o no.</param>
        void _SeleccionarTodos(bool tlSeleccion);

        /// <summary>
        /// Método público, que obtiene el historial de una factura.
        /// </summary>
        /// <param name="toFila">Fila que contiene la información el historial a obtener.</param>
        /// <returns>Un datatable con la información.</returns>
        DataTable _GetHistorial(IDatosIVA toFila);
    }
}
