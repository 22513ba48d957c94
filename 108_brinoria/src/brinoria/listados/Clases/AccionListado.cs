/*
 * A listing action with a fixed key and name, an editable description and an active flag that
 * starts as true.
 */
using System;

namespace brinoria.listados.Clases
{
    public class AccionListado : IListadoAccion
    {
        public string _Key { get; }
        public string _Name { get; }
        public string _Description { get; set; }
        /// <summary>
        /// The name is followed by the trimmed description in parentheses, with no space between.
        /// For example "A" with " x " gives "A(x)". A null or empty description gives the name
        /// alone.
        /// </summary>
        public string _ComboText => _Name + (string.IsNullOrEmpty(_Description) ? "" : ("(" + _Description.Trim() + ")"));
        public bool _Active { get; set; } = true;

        public AccionListado(string tcKey, string tcName)
        {
            _Key = tcKey;
            _Name = tcName;
        }
    }
}
