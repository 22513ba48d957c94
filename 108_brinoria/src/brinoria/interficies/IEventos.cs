/*
 * Declares before and after events carrying EventoArgs, plus an _Empty method.
 */
using System;
using brinoria.ewbase.Clases;

namespace brinoria.interficies
{
    public interface IEventos
    {

        // Eventos
        event EventHandler<EventoArgs> _OnBefore;
        event EventHandler<EventoArgs> _OnAfter;

        // Métodos

        void _Empty();

    }

}
