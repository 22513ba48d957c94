/*
 * Merges two IConfig objects into a new Config property by property, keeping the left-hand value
 * wherever it is non-null and the right-hand value otherwise.
 */
using CallaBex.TicketBAI.Entities;
using CallaBex.TicketBAI.Interfaces.Entities;
using System;
using System.Reflection;

namespace CallaBex.TicketBAI.Tools
{
    public class ConfigUnionBuilder
    {
        /// <summary>
        /// With one side null, the other instance is returned as it is, not copied; with both null
        /// the result is null.
        /// </summary>
        public IConfig UnionConfigs(IConfig configLeft, IConfig configRight)
        {
            if (configLeft == null && configRight == null)
                return null;

            if (configLeft == null)
                return configRight;

            if (configRight == null)
                return configLeft;

            return UnionAll<IConfig, Config>(configLeft, configRight);
        }

        /// <summary>
        /// Creates N with its parameterless constructor and fills each property declared on T into
        /// the N property of the same name. Both values null gives null, one null gives the other,
        /// and both non-null gives the source value; the Equals test yields the same value in
        /// either branch. Example: source TraceFile "a.log" with target null gives "a.log".
        /// </summary>
        private N UnionAll<T, N>(T source, T target)
        {
            Type type = typeof(T);
            Type type1 = typeof(N);
            N mergedEntity = (N)Activator.CreateInstance(typeof(N));

            foreach (var field in type.GetProperties())
            {
                PropertyInfo propT = type1.GetProperty(field.Name);

                // Props. of the Target and the Origin
                object targetValue = field.GetValue(target, null);
                object originValue = field.GetValue(source, null);
                object mergedValue = null;

                if (originValue == null && targetValue == null)
                    mergedValue = null;
                else if (originValue == null)
                    mergedValue = targetValue;
                else if (targetValue == null)
                    mergedValue = originValue;
                else
                {
                    // Both set: the origin value wins
                    mergedValue = (targetValue.Equals(originValue)) ? targetValue : originValue;
                }

                propT.SetValue(mergedEntity, mergedValue, null);
            }

            return mergedEntity;
        }
    }
}
