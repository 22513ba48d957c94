/*
 * Exception type used to abort a copy, optionally naming the step where it stopped.
 */
using System;

namespace brinoria.nortatro
{
    [Serializable]
    public class CancelarCopiaException : Exception
    {
        public CancelarCopiaException()
        {
        }

        /// <summary>
        /// Passing "paso" as "x" yields the message "Copia cancelada en: x".
        /// </summary>
        public CancelarCopiaException(string paso)
            : base(string.Format("Copia cancelada en: {0}", paso))
        {
        }
    }
}
