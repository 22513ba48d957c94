/*
 * Holds the outcome of a communication request: whether it ran, the paths of produced files and an
 * error message. It starts as not executed, with an empty file list and an empty message.
 */
using brinoria.interficies;
using System.Collections.Generic;

namespace gardenix.rgpd
{
  internal class RgpdRespuestaSulicitudTest : IRespuestaComunicado
  {
    private IEnumerable<string> lisFicheros = new List<string>();
    private bool _lEjecutado;
    private string _cMessageError = "";

    public bool _Ejecutado { get { return _lEjecutado; } set { _lEjecutado = value; } }
    public IEnumerable<string> _RutasFicheros { get { return lisFicheros; } set { lisFicheros = value; } }
    public string _MessageError { get { return _cMessageError; } set { _cMessageError = value; } }
  }
}
