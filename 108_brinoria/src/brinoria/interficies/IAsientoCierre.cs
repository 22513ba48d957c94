using System.Collections.Generic;
using System;
using brinoria.formul.Classes;
using brinoria.contabilidad;

namespace brinoria.interficies
{
    #pragma warning disable 1591

    /// <summary>
    /// Representación gráfica de clase IAsientoCierre
    /// </summary>
    public interface IAsientoCierre
    {
        #region Atributos

        /// <summary>
        /// Fecha del asiento a generar.
        /// </summary>
        DateTime _FechaAsiento { get; set; }

        /// <summary>
        /// Propiedad para definir si se mostraran o mostraran mensajes al usuario.
        /// </summary>
        Boolean _MostrarMensajes { get; set; }

        /// <summary>
        /// Mensaje de error para mostrar.
        /// </summary>
        String _MensajeError { get; }

        /// <summary>
        /// Lista con los tipos de asiento a generar.
        /// </summary>
        List<eTipoMovimientoAsiento> _TiposMovimientoAsiento { get; }

        /// <summary>
        /// Lista con los asientos generados anteriormente.
        /// Si esta lista es null, todavía no se ha realizado la generación de asientos.
        /// Si esta lista no esta vacia y no se ha mostarado avíso al usuario. La siguiente funcionalidad que se realizará,
        /// sería realizar el aviso correspondiente al usuario.
        /// </summary>
        List<IAsientos> _AsientosGeneradosAnteriormente { get; }

        /// <summary>
        /// Si este valor es distinto de nothing y lo marcamos a TRUE, obligaremos a eliminar los asientos.
        /// En caso contrario no está permitido generar más de una vez el mismo asiento en el mismo ejercicio.
        /// </summary>
        Boolean _EliminarAsientosGeneradosAnteriormente { get; set; }

        /// <summary>
        /// Variable con los errores que se han producido al montar los asientos.
        /// </summary>
        Dictionary<String, String> _ControlErrors { get; }

        /// <summary>
        /// Concepto utilizado en los asientos de cierre.
        /// </summary>
        String _ConceptoAsiento { get; set; }

        /// <summary>
        /// Clase para indicar la barra de progreso de proceso para generar los asientos.
        /// </summary>
        ProcessBar _ProcessBar { get; set; }

        /// <summary>
        /// Referencia a la colección de asientos generados.
        /// </summary>
        List<IAsientoCierreGenerado> _AsientosGenerados { get; }
        #endregion

        #region Métodos

        /// <summary>
        /// Función para validar si la operación se puede realizar o no.
        /// </summary>
        Boolean _Validar();

        /// <summary>
        /// Función para controlar que tenemos todos los datos necesarios para realizar el proceso de generación de asientos.
        /// </summary>
        Boolean _ValidarFormulario();

        /// <summary>
        /// Función para cargar los datos virtuales que contiene el asiento.
        /// </summary>
        /// <param name="toLineasVirtuales"></param>
        Boolean _CargarDatosVirtuales(List<IAsientosLinea> toLineasVirtuales);

        /// <summary>
        /// Función para obtener las lineas virtuales.
        /// </summary>
        /// <returns>Retornamos las líneas virtuales con los datos de las líneas genradas.</returns>
        List<IAsientosLinea> _ObtenerLineasVirtuales();

        /// <summary>
        /// Función para generar los datos.
        /// </summary>
        Boolean _Generar(Boolean tlVerAsiento);
        #endregion
    }
    #pragma warning restore 1591
}
