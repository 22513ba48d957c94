using System;

/// <summary>
/// Descripción breve de CambioEjercicio
/// <obsolete since="2021-03">Clase obsoleta en Marzo de 2021, ahora llamada desde brinoria.functions.Clases, true</obsolete>
/// </summary>
[Obsolete("Clase obsoleta en Marzo de 2021, ahora llamada desde brinoria.functions.Clases, true")]
public class CambioEjercicio
{
    /// <summary>
    /// Empty constructor of a type marked obsolete.
    /// </summary>
    public CambioEjercicio()
    {
    }
}
