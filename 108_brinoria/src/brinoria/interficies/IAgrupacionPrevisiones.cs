using brinoria.contabilidad;
using brinoria.ewbase;
using brinoria.formul.UserControls;
using System;
using System.ComponentModel;
using System.Data;

namespace brinoria.interficies
{
    #pragma warning disable 1591

    /// <summary>
    /// Representación gráfica de clase IAgrupacionPrevisiones
    /// </summary>
    public interface IAgrupacionPrevisiones
    {
        #region Atributos
        /// <summary>
        /// Cobro and Pago groupings extend this contract; only the shared fields live here.
        /// </summary>
        TipoAgrupacionPrevisiones _TipoAgrupacionPrevisiones
        {
            get;set;
        }
        AgrupacionPrevisiones.EstadoAgrupacion _EstadoAgrupacion
        {
            get;
            set;
        }
        /// <summary>
        /// Read-only here, unlike _Numero, so callers cannot set it through this contract.
        /// </summary>
        string _Codigo
        {
            get;
        }
        string _Empresa
        {
            get;
            set;
        }
        string _Numero
        {
            get;
            set;
        }
        DateTime _Fecha
        {
            get;
            set;
        }
        /// <summary>
        /// A period number held apart from the date.
        /// </summary>
        int _Periodo
        {
            get;
            set;
        }
        DateTime? _Fecha_Operacion
        {
            get;
            set;
        }
        DateTime? _Fecha_Vencim
        {
            get;
            set;
        }
        bool _Recc
        {
            get;
            set;
        }
        string _Divisa
        {
            get;
            set;
        }
        Divisa _oDivisa
        {
            get;set;
        }
        /// <summary>
        /// Exchange rate between _oDivisa and _oDivisaEmpresa; _TotalImporte and _TotalImporteDiv
        /// are the totals on either side of it.
        /// </summary>
        decimal _Cambio
        {
            get;
            set;
        }
        Divisa _oDivisaEmpresa
        {
            get;set;
        }
        int _Num_Banco
        {
            get;
            set;
        }
        string _Fpag
        {
            get;
            set;
        }
        bool _VencimFormaPago
        {
            get;
            set;
        }
        int _FechaGenVencim
        {
            get;
            set;
        }
        bool _VencimMesesCompletos
        {
            get;
            set;
        }
        /// <summary>
        /// Read-only, like _DiaPago1, _DiaPago2 and _oCliProVacaciones, so these come from the
        /// client or supplier and are not set through this contract.
        /// </summary>
        string _Cuenta
        {
            get;
        }
        int _DiaPago1
        {
            get;
        }
        int _DiaPago2
        {
            get;
        }
        IVacaciones _oCliProVacaciones
        {
            get;
        }
        IDocPrint _DocPrint
        {
            get;
            set;
        }
        decimal _TotalImporte
        {
            get;set;
        }
        decimal _TotalImporteDiv
        {
            get;
            set;
        }
        /// <summary>
        /// Number of lines, kept as its own value next to the totals.
        /// </summary>
        int _NumeroLinias
        {
            get;
            set;
        }
        /// <summary>
        /// Two error texts, one for the grouping itself and one for a line of it.
        /// </summary>
        string _Error_Message
        {
            get;
            set;
        }
        string _Error_Message_LineaAgrupacion
        {
            get;
            set;
        }
        /// <summary>
        /// Proposed forecasts shown before they are written; a BindingList, so grid edits reach the
        /// list and _RepartoProporPrevisionesGenerar can share the new amount among them.
        /// </summary>
        BindingList<AgrupacionPrevisiones.PrevisionGenerar> _PrevisionesGenerar
        {
            get;
            set;
        }
        /// <summary>
        /// Read-only view of the forecasts already generated.
        /// </summary>
        DataTable _DataTablePrevisionesGeneradas
        {
            get;
        }
        Object _Detalle
        {
            get;
        }
        #endregion

        #region Métodos
        /// <summary>
        /// Comprobaciones antes de borrar si realmente se puede proceder al Borrado de la Agrupación
        /// </summary>
        /// <returns>VERDADERO si se puede borrar</returns>
        bool _Comprobaciones_Borrar();
        /// <summary>
        /// Comprobaciones antes de Editar si realmente se puede proceder a la Edición de la Agrupación
        /// </summary>
        /// <returns>VERDADERO si se puede editar</returns>
        bool _Comprobaciones_Editar();
        /// <summary>
        /// Comprobaciones antes de Cerrar si realmente se puede proceder al Cierre de la Agrupación
        /// </summary>
        /// <returns>VERDADERO si se puede cerrar</returns>
        bool _Comprobaciones_Cerrar();
        /// <summary>
        /// Actualiza de la tabla CONTADORES el número de la clave correspondiente y lo devuelve
        /// </summary>
        /// <param name="clave">Número de la clave a incrementar en la tabla</param>
        /// <returns>Número de la clave</returns>
        string _Suma_Numero(string clave = "");
        /// <summary>
        /// Recupera el contador de la Agrupación actual
        /// </summary>
        /// <returns>Contador de la Agrupación actual / String.Empty si se ha producido un error</returns>
        string _ObtenerActualContadorAgrupacion();
        /// <summary>
        /// Propone qué previsiones hay que generar apartir de las que se han mostrado en la Grid de la Agrupación.
        /// </summary>
        /// <returns>VERDADERO si ha propuesto correctamente.</returns>
        bool _ProponerPrevisionesGenerar();
        /// <summary>
        /// Actualiza la fecha del vencimiento de la primera de las previsiones generadas.
        /// </summary>
        /// <returns>VERDADERO si ha cambiado la fecha del vencimiento.</returns>
        bool _ActVencimPrevisionesGenerar();
        /// <summary>
        /// Realiza el reparto proporcional del nuevo importe a los vencimientos de las Previsiones Generar
        /// </summary>
        /// <returns>VERDADERO si se ha repartido proporcialmente</returns>
        bool _RepartoProporPrevisionesGenerar();
        /// <summary>
        /// Elimina el recordset que contiene las posibles previsiones a generar.
        /// </summary>
        /// <returns>VERDADERO si se eliminan las previsiones.</returns>
        bool _EliminarPrevisionesGeneradasEnBd();
        /// <summary>
        /// Genera las previsiones a partir de la propuesta realizada según el número de previsiones deseada o el importe de cada previsión.
        /// </summary>
        /// <returns>VERDADERO si ha generado previsiones.</returns>
        bool _GenerarPrevisionesEnBd();
        /// <summary>
        /// Nos indica si existe una agrupación con el número indicado.
        /// </summary>
        /// <param name="tcNumero">Número de la agrupación que se quiere comprobar</param>
        /// <returns>Falso si no existe la agrupación</returns>
        bool _ExisteAgrupacion(string tcNumero);

        /// <summary>
        /// Raised on property change, so bound forms refresh when a value changes.
        /// </summary>
        event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Counterpart of _Suma_Numero; takes the current number as text.
        /// </summary>
        bool _Resta_Numero(string numeroactual);
        #endregion
    }

    /// <summary>
    /// Interfaz precisa para el detalle de Agrupaciones de Cobro
    /// </summary>
    public interface IAgrupacionPrevisionesCobro : IAgrupacionPrevisiones
    {
        #region Atributos
        /// <summary>
        /// Fields that only collection groupings carry.
        /// </summary>
        string _Cliente
        {
            get;
            set;
        }
        string _Vendedor
        {
            get;
            set;
        }
        string _Cobrador
        {
            get;
            set;
        }
        string _Mandato
        {
            get;
            set;
        }
        #endregion
    }

    /// <summary>
    /// Interfaz precisa para el detalle de Agrupaciones de Pago
    /// </summary>
    public interface IAgrupacionPrevisionesPago : IAgrupacionPrevisiones
    {
        #region Atributos

        /// <summary>
        /// Payment groupings need only the supplier on top of the shared fields.
        /// </summary>
        string _Proveedor
        {
            get; set;
        }

        #endregion
    }
    #pragma warning restore 1591
}
