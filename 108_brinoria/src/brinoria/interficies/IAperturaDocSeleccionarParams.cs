/*
 * Carries the input for the document-selection form: the detail list, a period, the blocked
 * documents, an automatic-mode flag and a message log.
 */
using brinoria;
using System;
using System.Collections.Generic;
using CallaBex.S50.NuevoEjercicio.Interficies;

namespace brinoria.interficies
{
    /// <summary>
    /// Parámetros para cargar el Formulario IAperturaDocSeleccionar.
    /// </summary>
    public interface IAperturaDocSeleccionarParams
    {
        List<IDocDetalle> _listDetalle { get; set; }

        /// <summary>
        /// The start and end dates are set independently, and nothing here enforces that the start
        /// comes first.
        /// </summary>
        DateTime _FechaIniPeriodo { get; set; }
        DateTime _FechaFinPeriodo { get; set; }

        List<IAperturaDocSeleccionar> _listDocBloqueados { get; set; }

        bool _Automatico { get; set; }

        List<string> _listMsgLog { get; set; }
    }
}
