/*
 * Declaration outcomes with Descriptions: Ingresar 0, Compensar 1, Devolver 2, implicitly.
 */
using System.ComponentModel;

namespace brinoria.contabilidad
{
    public enum eTiposResultadosDeclaracion
    {
        [Description("Ingresar")]
        Ingresar=0,
        [Description("Compensar")]
        Compensar,
        [Description("Devolver")]
        Devolver
    }
}
