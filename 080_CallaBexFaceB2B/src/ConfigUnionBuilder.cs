/*
 * Merges two IConfig objects property by property into a new Config, and the left object wins
 * whenever both sides hold a value. UnionConfigs handles the null-argument cases and otherwise
 * delegates to the reflective UnionAll. UnionAll reads every property declared on IConfig from
 * both sides and writes the chosen value into the same-named property of the result.
 */
using System;
using System.Reflection;
using CallaBex.FaceB2B.Interfaces;

namespace CallaBex.FaceB2B
{
    /// <summary>
    /// Clase que proporciona la funcionalidad para realizar la operación de unión entre objetos que 
    /// implementan IConfig
    /// </summary>
    public class ConfigUnionBuilder
    {
        #region Métodos Públicos

        /// <summary>
        /// Realiza la operación de unión (objetos resultado) entre los objetos objetos que
        /// implementan IConfig aplicando el siguiente criterio:
        /// 1. Si ambos campos tienen valor, se toma el de la izquierda (configLeft)
        /// 2. Si sólo uno de los campos tiene valor, se toma ese valor
        /// </summary>
        /// <param name="configLeft">Objeto izquierda del que se desea obtener el resultado la operación</param>
        /// <param name="configRight">Objeto derecha del que se desea obtener el resultado de la operación</param>
        public IConfig UnionConfigs(IConfig configLeft, IConfig configRight)
        {
            // Both arguments null gives null. With only one object supplied, that same instance is
            // returned, not a copy.
            if (configLeft == null && configRight == null) return null;
            if (configLeft == null) return configRight;
            if (configRight == null) return configLeft;

            return UnionAll<IConfig, Config>(configLeft, configRight);
        }

        #endregion

        #region Métodos Privados

        /// <summary>
        /// Each property of T needs a same-named writable property on N, and N needs a public
        /// parameterless constructor for Activator.
        /// </summary>
        private N UnionAll<T, N>(T source, T target)
        {
            Type to = typeof(T);
            Type sc = typeof(N);

            var result = (N)Activator.CreateInstance(typeof(N));

            foreach (var targetProperty in to.GetProperties())
            {   
                PropertyInfo sourceProperty = sc.GetProperty(targetProperty.Name);
                var targetProperyValue = targetProperty.GetValue(target, null);
                // Here source is the left object and target is the right one.
                var sourceProperyValue = targetProperty.GetValue(source, null);

                // Example: left "true" and right "false" give "true"; left null and right "8080"
                // give "8080"; equal values give that value.
                object oValue;

                // Ambos tienen valor null                                                           

                if (sourceProperyValue == null && targetProperyValue == null)
                    oValue = null;

                else if (sourceProperyValue == null)
                    oValue = targetProperyValue;

                else if (targetProperyValue == null)
                    oValue = sourceProperyValue;
                    
                else
                    oValue = targetProperyValue.Equals(sourceProperyValue)
                                 ? targetProperyValue
                                 : sourceProperyValue;

                sourceProperty.SetValue(result, oValue, null);
            }
            return result;
        }

        #endregion
    }
}
