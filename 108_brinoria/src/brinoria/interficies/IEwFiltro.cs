/*
 * Declares a filter control for listings and reports. It covers a from/to range, grouping with
 * other filters, interval, all and none-selected modes, report captions and variable names, a
 * value list, and colours for active filters. It extends IContainerControl and also declares
 * copying to another filter and reading data bindings.
 */
using System;
using System.Collections.Generic;
using brinoria.enumerations;
using brinoria.listados.Clases;
using System.Drawing;

namespace brinoria.interficies
{
    public interface IEwFiltro : System.Windows.Forms.IContainerControl
    {
        // Eventos

        event EventHandler _AfterOpenCloseFilters;

        // Propietats

        brinoria.enumerations.AgrupacionFiltro _AgrupacionFiltro { get; set; }

        List<IEwFiltro> _ControlesAgrupacionFiltros { get; set; }

        /// <summary>
        /// Each bound of the range is declared twice, once as an object value and once as a string.
        /// </summary>
        object _oFiltroDesde { get; set; }

        string _Desde { get; set; }

        object _oFiltroHasta { get; set; }

        string _Hasta { get; set; }

        /// <summary>
        /// Name and Visible match Control's own public members, so any Control subclass
        /// implementing this interface satisfies both without extra code.
        /// </summary>
        String Name { get; set; }

        bool Visible { get; set; }

        bool _Intervalo { get; set; }
        string _Descripcion { get; set; }
        bool _Todos { get; set; }

        bool _TodosDesmarcado { get; set; }

        // Métodos
        void _CopyFilterToFilter(ref IEwFiltro toFiltroDestino);
        void _SetValuesFrom_ConfiguradorFiltroVisual(ConfiguradorFiltroVisual toConfiguracionVisual);

        #region Con s'inclou en el primer desenvolupament corresponent a la gestió d'informes

        bool _AnchoFijoFiltros { get; set; }
        int _MinDrawSize { get; }

        string _TituloFiltro { get; set; }

        string _VariableFiltro { get; set; }

        string _DescripcionFiltroReport { get; set; }

        List<string> _Lista { get; set; }

        #region Color activo para Filtros

        bool _UsarColorEnFiltrosActivos { get; set; }
        Color _ColorBase { get; set; }
        Color _ColorActivo { get; set; }
        Color _ColorFuenteBase { get; set; }
        Color _ColorFuenteActivo { get; set; }

        /// <summary>
        /// Ocultar linea inferior del filtro
        /// </summary>
        bool _OcultarLineaInferior { get; set; }


        #endregion

        #endregion

        void _ReadDataBindings();

        bool _EsFiltroUnico();
    }
}
