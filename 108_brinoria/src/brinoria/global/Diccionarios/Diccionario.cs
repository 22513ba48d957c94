/*
 * Keeps key/value pairs in a Dictionary whose string keys are lower-cased on every write and
 * lookup, so lookups ignore case. Each public member forwards to a protected Internal_ method,
 * most of them virtual, which subclasses can override. ModifyValue on an unknown key sets
 * MensajeError, raises Error and may show a message box. DiccionarioCuentasPrevisiones fills fixed
 * account prefixes and resolves a longer account code by trying its first 4, then 3, then 2
 * characters.
 */
#region

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using brinoria.interficies.Diccionario;

#endregion

namespace brinoria.@global.Diccionarios
{
    /// <summary>
    /// Carries the text that Intenal_ModifyValue also stores in MensajeError.
    /// </summary>
    public class ErrorEventArgs : EventArgs
    {
        private string _message = string.Empty;

        public ErrorEventArgs(string message)
        {
            _message = message;
        }

        public string Message => _message;
    }

    public abstract class Diccionario<Tkey, Tvalue> : IDiccionario<Tkey, Tvalue>, IDisposable
    {
        protected bool _dataLoaded;
        /// <summary>
        /// Holds string keys only in lower case, as written by ConverToLowerIfString.
        /// </summary>
        protected Dictionary<Tkey, Tvalue> _oDiccionario = new Dictionary<Tkey, Tvalue>();

        protected Diccionario()
        {
        }

        public string MensajeError { get; protected set; }

        public bool HuboError { get; protected set; }

        /// <summary>
        /// Adds the key only when absent and keeps any existing value.
        /// </summary>
        public void SetValueNoChange(Tkey key, Tvalue value)
        {
            Internal_SetValue(key, value, false);
        }

        public void SetValue(Tkey key, Tvalue value)
        {
            Internal_SetValue(key, value);
        }

        /// <summary>
        /// Updates only keys that already exist; returns false for unknown or blank string keys.
        /// </summary>
        public bool ModifyValue(Tkey key, Tvalue value)
        {
            return Intenal_ModifyValue(key, value);
        }

        public Tvalue GetValue(Tkey key)
        {
            return Internal_GetValue(key);
        }

        public Tvalue GetValue(Tkey key, Tvalue defaultValue)
        {
            return Internal_GetValue(key, defaultValue);
        }

        public bool TryGetValue(Tkey key, out Tvalue value)
        {
            return Internal_TryGetValue(key, out value);
        }

        public bool Remove(Tkey key)
        {
            return Internal_Remove(key);
        }

        public int Count()
        {
            return Internal_Count();
        }

        public bool ContainsKey(Tkey key)
        {
            return Internal_ContainsKey(key);
        }

        public bool ContainsValue(Tvalue value)
        {
            return Internal_ContainsValue(value);
        }

        public void Clear()
        {
            Internal_Clear();
        }

        public event EventHandler Error;

        protected virtual void Internal_SetValue(Tkey key, Tvalue value, bool lbSiExiste = true)
        {
            // Null keys and blank string keys are dropped without notice.
            if (key == null || (key is string && string.IsNullOrWhiteSpace(key.ToString()))) return;

            Tkey lKey;
            lKey = ConverToLowerIfString(key);

            if (!_oDiccionario.ContainsKey(lKey))
            {
                _oDiccionario.Add(lKey, value);
            }
            else
            {
                // lbSiExiste false is the SetValueNoChange path: an existing value is kept.
                if (lbSiExiste) _oDiccionario[lKey] = value;
            }
        }

        protected virtual Tvalue Internal_GetValue(Tkey key)
        {
            return Internal_GetValue(key, default);
        }

        protected virtual Tvalue Internal_GetValue(Tkey key, Tvalue defaulValue = default)
        {
            // When EW_GLOBAL._EsEjecutable is false, lookups return the default without touching
            // the dictionary.
            if (!EW_GLOBAL._EsEjecutable) return defaulValue;

            Tvalue lReturn;
            if (key == null || (key is string && string.IsNullOrWhiteSpace(key.ToString())))
            {
                lReturn = defaulValue;
            }
            else
            {
                Tkey lKey;
                lKey = ConverToLowerIfString(key);
                // A miss returns defaulValue. When defaulValue is null, TryGetValue has already
                // left lReturn at default, so the result is the same.
                if (!_oDiccionario.TryGetValue(lKey, out lReturn) && !(defaulValue == null))
                    return defaulValue;
            }

            return lReturn;
        }

        protected virtual bool Internal_TryGetValue(Tkey key, out Tvalue value)
        {
            var lKey = ConverToLowerIfString(key);
            return _oDiccionario.TryGetValue(lKey, out value);
        }

        protected virtual bool Intenal_ModifyValue(Tkey key, Tvalue value)
        {
            if (key is string && string.IsNullOrWhiteSpace(key.ToString())) return false;

            var lKey = ConverToLowerIfString(key);

            if (!ContainsKey(lKey))
            {
                MensajeError = "Error en la actualización de la variable " + key +
                               "\n\nNo se ha encontrado esta variable en diccionarioGlobal";
                OnError(new ErrorEventArgs(MensajeError));
                // The message box only appears when EW_GLOBAL._lMostrarMensajes is set; the Error
                // event is raised either way.
                if (EW_GLOBAL._lMostrarMensajes)
                    System.Windows.Forms.MessageBox.Show(
                        "Error en la actualización de la variable " + key +
                        "\n\nNo se ha encontrado esta variable en diccionarioGlobal", "Mensaje de Diccionario",
                        System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                return false;
            }

            // Passes the original key; SetValue lower-cases it again and overwrites the existing
            // entry.
            SetValue(key, value);
            return true;
        }

        protected virtual bool Internal_Remove(Tkey key)
        {
            var lKey = ConverToLowerIfString(key);
            // The ContainsKey check runs first, so Remove is only reached for keys that are
            // present.
            return ContainsKey(lKey) && _oDiccionario.Remove(lKey);
        }

        protected virtual int Internal_Count()
        {
            return _oDiccionario.Count();
        }

        protected virtual bool Internal_ContainsKey(Tkey key)
        {
            var lKey = ConverToLowerIfString(key);
            return _oDiccionario.ContainsKey(lKey);
        }

        protected virtual bool Internal_ContainsValue(Tvalue value)
        {
            return _oDiccionario.ContainsValue(value);
        }

        protected void Internal_Clear()
        {
            _oDiccionario.Clear();
        }

        protected virtual void OnError(ErrorEventArgs e)
        {
            if (Error != null) Error(this, e);
        }

        private Tkey ConverToLowerIfString(Tkey key)
        {
            var lKey = key;
            // For strings the converter gives back the lowered text, so "Cuenta" and "CUENTA" both
            // become the key "cuenta".
            if (key is string) lKey = (Tkey) TypeDescriptor.GetConverter(lKey).ConvertFromString(key.ToString().ToLower());
            return lKey;
        }
        private bool disposed = false;
        public void Dispose()
        {
            if (disposed)
                return;
            _oDiccionario.Clear();
            // After Dispose the dictionary is gone; the disposed flag makes a second Dispose
            // return at once.
            _oDiccionario = null;
            disposed = true;
        }
    }

    public class DiccionarioAppearence : Diccionario<string, System.Xml.XmlNode>, IDiccionarioAppearence
    {
        public DiccionarioAppearence()
        {
        }
    }

    /// <summary>
    /// Maps account prefixes to an int equal to the prefix, so "476" maps to 476.
    /// </summary>
    public class DiccionarioCuentasPrevisiones : Diccionario<string, int>, IDiccionarioCuentasPrevisiones
    {
        public bool LoadData()
        {
            SetValue("15", 15);
            SetValue("16", 16);
            SetValue("17", 17);
            SetValue("18", 18);
            SetValue("19", 19);
            SetValue("50", 50);
            SetValue("51", 51);
            SetValue("52", 52);
            SetValue("476", 476);

            return true;
        }

        /// <summary>
        /// Overrides only the one-argument lookup, so GetValue(key, defaultValue) uses the base
        /// method with no prefix matching.
        /// </summary>
        protected override int Internal_GetValue(string key)
        {
            var lReturn = 0;
            if (!EW_GLOBAL._EsEjecutable) return lReturn;
            // Reloading only rewrites the same fixed entries, since SetValue replaces existing
            // values.
            if (!_dataLoaded) LoadData();

            // Keys shorter than 4 characters return 0, so "15" itself gives 0 rather than 15.
            if (string.IsNullOrWhiteSpace(key) || key.Length < 4)
            {
                lReturn = 0;
            }
            else if (TryGetValue(key.Substring(0, 4).ToLower(), out lReturn))
            {
                return lReturn;
            }
            else if (TryGetValue(key.Substring(0, 3).ToLower(), out lReturn))
            {
                return lReturn;
            }
            else
            {
                // Tries the longest prefix first: "4760001" misses "4760" and matches "476",
                // giving 476, while "5200" falls through to "52". A full miss leaves 0.
                TryGetValue(key.Substring(0, 2).ToLower(), out lReturn);
            }

            return lReturn;
        }
    }
}
