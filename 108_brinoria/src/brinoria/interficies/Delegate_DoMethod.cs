using System;

#pragma warning disable 1591

namespace brinoria.interficies
{
    /// <summary>
    /// Delegate para la ActionData del estado Execute
    /// </summary>
    /// <param name="sender">Objeto que lanza el evento</param>
    /// <param name="method">Nombre del método que se va a ejecutar</param>
    /// <param name="tipoexecute">Tipo de ejecución</param>
    /// <param name="e">EventArgs opcional</param>
    public delegate void Delegate_DoMethod(object sender, string method, TipoExecute tipoexecute, EventArgs e);
}

#pragma warning restore 1591
