using System.Collections.Generic;

namespace brinoria.objetos
{
    /// <summary>
    /// Resultado que viaja en DoWorkEventArgs.Result desde la carga en segundo plano de un widget
    /// hasta su RunWorkerCompleted: valores por nombre. Es una estructura: default(...) ya se
    /// puede usar asignándole el diccionario.
    /// </summary>
    public struct WidgetResultadoBackgroundWorker
    {
        public Dictionary<string, object> _Resultado { get; set; }
    }
}
