using brinoria.objetos;

namespace brinoria.txtbox
{
    /// <remarks>
    /// Nombre de clase: ewTxtUnidades
    /// Descripción: Caja de texto enriquecida para la entrada de unidades
    /// </remarks>
    public class ewTxtUnidades : txtUnidades
    {
        /// <summary>
        /// Adds nothing to txtUnidades; all behaviour comes from the base class.
        /// </summary>
        public ewTxtUnidades()
            : base()
        {
        }
    }
}
