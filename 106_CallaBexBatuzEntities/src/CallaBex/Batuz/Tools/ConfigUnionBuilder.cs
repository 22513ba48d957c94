/*
 * Merges two IConfig instances into a new Entities.Config, one property at a time, preferring the
 * left value whenever it is non-null. ConfigFile uses it to overlay settings read from file on a
 * default Config.
 */
using System;
using System.Reflection;
using CallaBex.Batuz.Interfaces.Entities;

namespace CallaBex.Batuz.Tools
{
    public class ConfigUnionBuilder
    {
        public IConfig UnionConfigs(IConfig configLeft, IConfig configRight)
        {
            // Null inputs are not merged: the other side is returned as it is, which may be the
            // same instance and not an Entities.Config copy.
            if (configLeft == null && configRight == null) return null;
            if (configLeft == null) return configRight;
            if (configRight == null) return configLeft;

            return UnionAll<IConfig, Entities.Config>(configLeft, configRight);
        }

        private N UnionAll<T, N>(T source,  T target)
        {
            var t = typeof(T);
            var n = typeof(N);

            var newObj = (N)Activator.CreateInstance(typeof(N));

            // Only properties declared on type T are walked; for an interface, properties
            // inherited from base interfaces are not returned by GetProperties. Each one is
            // written by name onto the new N.
            foreach (PropertyInfo pi in t.GetProperties())
            {
                PropertyInfo ni = n.GetProperty(pi.Name);

                object targetValue = pi.GetValue(target, null);
                object sourceValue = pi.GetValue(source, null);
                
                object newValue;
                // Whenever source is non-null, the result is source, and the equality branch still
                // yields the same value. For example, source "a.log" and target "b.log" give
                // "a.log", while source null and target "b.log" give "b.log". Value-type
                // properties are boxed and never null, so they always take the source value.
                if (sourceValue == null && targetValue == null)
                    newValue = null;
                else if (sourceValue == null)
                    newValue = targetValue;
                else if (targetValue == null)
                    newValue = sourceValue;
                else
                    newValue = targetValue.Equals(sourceValue) ? targetValue : sourceValue;

                ni.SetValue(newObj, newValue,null);
            }

            return newObj;
        }

    }

}
