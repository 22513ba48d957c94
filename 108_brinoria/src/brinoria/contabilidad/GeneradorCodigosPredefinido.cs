using brinoria.functions;
using brinoria.ewbase;
using brinoria.@global;

namespace brinoria.contabilidad
{
    public partial class AsientoPredefinido : ewMante
    {
        /// <summary>
        /// Clase encargada de la generación de códigos para el asiento predefinido
        /// </summary>
        public class GeneradorCodigosPredefinido : GeneradorCodigosMantenimientos<AsientoPredefinido>
        {
            #region Constructores

            /// <summary>
            /// Contructor que se encarga de construir el generador de asientos predefinidos
            /// </summary>
            /// <param name="instancia">Instancia del asiento predefinido</param>
            /// <param name="prefijo">Prefijo</param>
            public GeneradorCodigosPredefinido(AsientoPredefinido instancia, string prefijo)
                : base(instancia, prefijo)
            {

            }

            #endregion

            #region Métodos públicos [Methods]

            /// <summary>
            /// Comprueba si el cógido que se pasa como parámetro es un código del sistema
            /// </summary>
            /// <param name="codigo">Código a comprobar, c</param>
            /// <returns>Devuelve  true si es un prefijo del sistema o false si no es prefijo del sistema</returns>
            public override bool EsPrefijoDeSistema(string codigo)
            {
                // Templates have no reserved prefixes, so every prefix takes part in numbering.
                return false;
            }

            #endregion
        }


    }
}
