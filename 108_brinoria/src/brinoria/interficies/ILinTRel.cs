/*
 * A line with an untyped _Parent and a Boolean Fila_Plena check.
 */
using System;
 


namespace brinoria.interficies
{
    public interface ILinTRel 
    {
        object _Parent { get; set; }

        Boolean Fila_Plena();
    }
}
