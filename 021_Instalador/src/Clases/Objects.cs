/*
 * Declares an empty internal class with no members or behavior.
 */
using System.Xml.Serialization;

namespace Instalador.Clases
{
    class Objects
    {
    }
}
