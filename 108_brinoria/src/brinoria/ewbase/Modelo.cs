/*
 * Validates a model through a pluggable IValidationDataAnnotations object and tracks which bound
 * properties should be refreshed when another property is validated. Modelo forwards every
 * validation call to _oValidation; by default that is a Validation built around the model itself.
 * Whole-object validation raises OnErrorValidation with the same result list whenever it is
 * non-empty. EventValidation carries that list to subscribers. RefreshBindingOnValidating is a
 * standalone map from a validated property name to the property names to refresh, and Modelo
 * exposes one instance of it.
 */
using brinoria.ewbase.Attributes;
using brinoria.ewbase.interficies;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Reflection;

namespace brinoria.ewbase
{
    public class EventValidation : EventArgs
    {
        /// <summary>
        /// The same list instance that Modelo.Validate returns, so subscribers and the caller see
        /// the same results.
        /// </summary>
        public List<ValidationResult> Validations { get; private set; }
        public EventValidation(List<ValidationResult> _validations)
        {
            Validations = _validations;
        }
    }
    /// <summary>
    /// Keeps, for each validated property name, a list of property names with no repeats; keys use
    /// the dictionary's default case-sensitive string comparison.
    /// </summary>
    public sealed class RefreshBindingOnValidating
    {
        private Dictionary<string, List<string>> _refreshBindingOnValidating = new Dictionary<string, List<string>>();

        /// <summary>
        /// Creates the list on first use and ignores a repeated pair, so calling AddToRefresh("A",
        /// "B") twice leaves A mapped to [B].
        /// </summary>
        public void AddToRefresh(string validationProperty, string refreshProperty)
        {
            if (_refreshBindingOnValidating.ContainsKey(validationProperty))
            {
                if (!_refreshBindingOnValidating[validationProperty].Contains(refreshProperty))
                {
                    _refreshBindingOnValidating[validationProperty].Add(refreshProperty);
                }
            }
            else
            {
                _refreshBindingOnValidating.Add(validationProperty, new List<string>() { refreshProperty });
            }
        }
        /// <summary>
        /// Returns true only when the pair existed and was removed; the key stays in the map even
        /// after its list becomes empty.
        /// </summary>
        public bool DeleteToRefresh(string validationProperty, string refreshProperty)
        {
            if (_refreshBindingOnValidating.ContainsKey(validationProperty))
            {
                if (_refreshBindingOnValidating[validationProperty].Contains(refreshProperty))
                {
                    _refreshBindingOnValidating[validationProperty].Remove(refreshProperty);
                    return true;
                }
            }
            return false;
        }
        public void ClearAllToRefresh()
        {
            _refreshBindingOnValidating.Clear();
        }
        /// <summary>
        /// Empties one property's list but keeps its key; an unknown property does nothing.
        /// </summary>
        public void ClerAllToRefresh(string validationProperty)
        {
            if (_refreshBindingOnValidating.ContainsKey(validationProperty))
            {
                _refreshBindingOnValidating[validationProperty].Clear();
            }
        }
        /// <summary>
        /// Returns the stored list itself, so changes a caller makes to it change the map; an
        /// unknown property gets a new empty list that is not stored.
        /// </summary>
        public List<string> GetPropertiesToRefresh(string validatingProperty)
        {
            if (_refreshBindingOnValidating.ContainsKey(validatingProperty))
                return _refreshBindingOnValidating[validatingProperty];
            else
                return new List<string>();
        }
    }
    public class Modelo : IValidationDataAnnotations
    {
        public delegate void OnValidationResultHandler(object sender, EventValidation e);

        /// <summary>
        /// Every validate method forwards here; when it is null, Validate throws and the
        /// ValidateProperty overloads fail on the call.
        /// </summary>
        protected IValidationDataAnnotations _oValidation;

        public event OnValidationResultHandler OnErrorValidation;

        /// <summary>
        /// Cache from property name to the name taken from its FieldNameAttribute, filled by
        /// GetFieldName.
        /// </summary>
        protected Dictionary<string, string> _fieldNames = new Dictionary<string, string>();
        public RefreshBindingOnValidating _oRefreshBindingOnValidating = new RefreshBindingOnValidating();

        public Modelo()
        {
            _oValidation = new Validation(this);
        }
        public Modelo(IValidationDataAnnotations validation)
        {
            _oValidation = validation;
        }
        /// <summary>
        /// The first call for a property reads FieldNameAttribute by reflection on the runtime type
        /// and caches the result, and later calls return the cached text. The property must exist
        /// publicly and carry that attribute.
        /// </summary>
        protected string GetFieldName(string property)
        { //get FieldName from dictionary 
            if (_fieldNames.ContainsKey(property))
            {
                return _fieldNames[property].ToString();
            }
            PropertyInfo propInfo = GetType().GetProperty(property);

            FieldNameAttribute attr = (FieldNameAttribute)Attribute.GetCustomAttribute(propInfo, typeof(FieldNameAttribute));

            String fieldName = attr.GetFiedlName();

            _fieldNames.Add(property, fieldName);

            return fieldName;
        }
        /// <summary>
        /// An empty list means valid. The event fires only for a non-empty list, and the list is
        /// returned in both cases.
        /// </summary>
        public List<ValidationResult> Validate()
        {
            if (_oValidation != null)
            {
                var results = _oValidation.Validate();
                if (results.Count() > 0)
                {
                    if (OnErrorValidation != null)
                        OnErrorValidation(this, new EventValidation(results));
                }
                return results;
            }
            throw new NullReferenceException("Objeto validation no instanciado");
        }
        /// <summary>
        /// Both overloads return the validator's verdict and let it fill validationResults; the
        /// second one checks the supplied value instead of the property's current one.
        /// </summary>
        public bool ValidateProperty(string propertyName, List<ValidationResult> validationResults)
        {
            return _oValidation.ValidateProperty(propertyName, validationResults);
        }
        public bool ValidateProperty(string propertyName, object value, List<ValidationResult> validationResults)
        {
            return _oValidation.ValidateProperty(propertyName, value, validationResults);
        }
    }
}
