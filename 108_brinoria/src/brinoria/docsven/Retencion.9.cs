using System;
using System.Windows.Forms;

namespace brinoria.docsven
{
    /// <summary>
    /// Clase Retención.
    /// </summary>
    public partial class Retencion : IDisposable
    {
    }
}
