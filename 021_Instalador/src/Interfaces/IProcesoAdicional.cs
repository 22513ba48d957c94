using Instalador.Clases;
using System;
using System.Collections.Generic;

namespace Instalador.Interfaces
{
    /// <summary>
    /// Contract for an extra step run before, after or on demand; the runner calls _Execute once
    /// per group and action, and _ExecuteProcesFinal for final steps.
    /// </summary>
    public interface IProcesoAdicional
    {
        /// <summary>
        /// Grupos que tiene que comprobar para ejecutar el proceso. (en cada grupo comprueba empresa y ejercicio) --> IDGRUPO, CODIGOEMPRESA, EJERCICIO
        /// </summary>
        List<VerificarGrupos.Grupo> _Grupos { get; set; }

        /// <summary>
        /// Tipo de proceso: previo, posterior o manual
        /// </summary>
        TipoProcesoAdicional _TipoProceso { get; }

        /// <summary>
        /// Lista de acciones que tiene que comprobar (separadas por empresa y ejercicio). --> IDGRUPO, CODIGOEMPRESA, EJERCICIO, DESCRIPCIÓN
        /// </summary>
        List<AccionProcesoAdicional> _AccionProcesoAdicional { get; }

        /// <summary>
        /// Nombre del Proceso
        /// </summary>
        string _Nombre { get; set; }

        /// <summary>
        /// Descripcion del Proeso
        /// </summary>
        string _Descripcion { get; }

        /// <summary>
        /// Version del Proceso
        /// </summary>
        string _Version { get; set; }

        /// <summary>
        /// Checksum de la version del Proceso
        /// </summary>
        string _CheckSum { get; set; }

        /// <summary>
        /// Ejecución del Proceso
        /// </summary>
        /// <param name="toInfoGrupo">Datos de la DB actual (empresa, Ejercicio, CodigoApp)</param>
        bool _Execute(InfoGrupo toInfoGrupo, AccionProcesoAdicional toAction);

        /// <summary>
        /// Whether the runner shows this step's information to the user.
        /// </summary>
        bool _MostrarInfoProceso { get; set; }

        /// <summary>
        /// Read-only, so the step itself decides whether it runs regardless of the group checks.
        /// </summary>
        bool _EjecutarSiempre { get; }

        /// <summary>
        /// Orden de ejecución, de menos a más. Si ondine es 0, se le da un valor autmático
        /// </summary>
        Int16 _Orden { get; set; }

        /// <summary>
        /// Si el proceso adicional es final y siempre se ejecuta para todos los grupos
        /// </summary>
        bool _ProcesoFinal { get; }

        /// <summary>
        /// Called for steps whose _ProcesoFinal is true; the return value reports success just as
        /// _Execute does.
        /// </summary>
        bool _ExecuteProcesFinal(InfoGrupo toInfoGrupo, AccionProcesoAdicional toAction);
    }
}
