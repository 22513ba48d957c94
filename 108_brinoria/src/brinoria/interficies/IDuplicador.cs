/*
 * Declares copying from _Origen to _Destino through Duplicar or DuplicarEnGrupo, with
 * SePuedeDuplicar as a separate check and _MensajeError for messages.
 */
using System;

namespace brinoria.interficies
{
    public interface IDuplicador
    {

        string _Origen { get; set; }

        string _Destino { get; set; }

        string _MensajeError { get; set; }

        Type TipoDelMantenimiento { get; set; }

        bool Duplicar();

        bool SePuedeDuplicar();

        bool DuplicarEnGrupo(string grupos, string empresaDestino);
       
    }
}
