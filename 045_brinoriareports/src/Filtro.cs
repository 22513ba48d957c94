/*
 * Models the filters a report prints as captions and values. FilterReportBase holds a key, up to
 * six display values, a filter type and an action, and creates a VariableGeneratorElement and a
 * HorizontalPointGenerator on first read when none is set; _Generate hands the filter to that
 * element to build its canvas element. Subclasses decide the printed value: FilterReport stores
 * it, while CustomFilterReport computes it and snapshots it into a plain FilterReport through
 * _ToFilterReport. _ToFiltersReport yields that filter plus a second one keyed by _AdditionalName
 * when one is set, and CompareTo orders array filters before string ones.
 */
using System;
using System.Collections.Generic;
using Sage.Designer.Model;
using Sage.Reporting.Engine.Model;
using Sage.Reporting.Model;

namespace brinoria.reports
{
    public abstract class FilterReportBase : IComparable<FilterReportBase>
    {
        /// <summary>
        /// Every member after Query has the same underlying value as Especial, so a comparison with
        /// Especial matches all of them; only Normal, Especial and Query are distinct values (0, 1
        /// and 2).
        /// </summary>
        public enum TypeFilter
        {
            Normal,
            Especial,
            Query, // written from the callers
            // Written from the callers: captions and values they add for the report to print,
            // which it reads as "Filtro.<key>" fields, as it does the Especial ones.
            Money = Especial,
            enumerado = Especial,
            String = Especial,
            STRING = Especial,
            Text = Especial,
            Other = Especial,
            Tendencia = Especial,
            TRANSLATABLE_5 = Especial,
            Equal = Especial
        }

        /// <summary>
        /// ShowAlways is set explicitly to 3, so value 2 is unused and the members after it run
        /// from 4 (Equal) to 10 (HIDE).
        /// </summary>
        public enum TypeActionFilter
        {
            Normal,
            CreateOnEdit,
            ShowAlways = 3,
            Equal, // written from the callers
            // Written from their callers in 024 (Negocio/Documentos/ExtensionBaseFactura.cs, ExtensionBaseAlbaran.cs, Negocio/Listados filters)
            InsideSection,
            Kill,
            OnlyRemove,
            OnlyValue,
            SHOW,
            HIDE
        }

        /// <summary>
        /// A String filter carries one value; an Array filter carries a list that the _Values
        /// setter caps at _MAX_LENGHT entries.
        /// </summary>
        public enum TypeValueFilter
        {
            String,
            Array
        }

        /// <summary>
        /// Upper bound on stored array values, counting the trailing "..." marker that the setter
        /// adds.
        /// </summary>
        private const int _MAX_LENGHT = 6;
        private string _cUrl;
        private string _cDescription;
        private string _cKey;
        private string[] _cValues;
        private BaseGeneratorElement _oBaseElement;
        private BasePointGenerator _oPointGenerator;
        private TypeValueFilter _oTypeValueFilter;
        private TypeFilter _oTypeFilter = TypeFilter.Normal;
        private TypeActionFilter _oTypeActionFilter = TypeActionFilter.Normal;

        /// <summary>
        /// The single value to print: FilterReport returns the first stored value, and
        /// CustomFilterReport computes it.
        /// </summary>
        public abstract string _Value { get; set; }

        public string _AdditionalName { get; set; }

        /// <summary>
        /// Created on first read, so a filter that never sets one uses a HorizontalPointGenerator.
        /// </summary>
        public BasePointGenerator _PointGenerator
        {
            get
            {
                if (_oPointGenerator == null)
                {
                    _oPointGenerator = new HorizontalPointGenerator();
                }
                return _oPointGenerator;
            }
            set
            {
                _oPointGenerator = value;
            }
        }

        /// <summary>
        /// Created on first read as a VariableGeneratorElement. EsCopiaFilter styles this default
        /// element in its constructor, and QRFilterReport replaces it.
        /// </summary>
        public BaseGeneratorElement _GeneratorElement
        {
            get
            {
                if (_oBaseElement == null)
                {
                    _oBaseElement = new VariableGeneratorElement();
                }
                return _oBaseElement;
            }
            set
            {
                _oBaseElement = value;
            }
        }

        public abstract FilterReport _ToFilterReport();

        public abstract FilterReport _ToAdditionalFilterReport();


        public TypeActionFilter _TypeActionFilter
        {
            get
            {
                return _oTypeActionFilter;
            }
            set
            {
                _oTypeActionFilter = value;
            }
        }

        public string _Key
        {
            get
            {
                return _cKey;
            }
            set
            {
                _cKey = value;
            }
        }

        public string _Description
        {
            get
            {
                return _cDescription;
            }
            set
            {
                _cDescription = value;
            }
        }

        public string _Url
        {
            get
            {
                return _cUrl;
            }
            set
            {
                _cUrl = value;
            }
        }

        public TypeFilter _TypeFilter
        {
            get
            {
                return _oTypeFilter;
            }
            set
            {
                _oTypeFilter = value;
            }
        }

        public string[] _Values
        {
            get
            {
                return _cValues;
            }
            set
            {
                // Only Array filters are capped, so the type must already be Array when this
                // setter runs.
                if (_TypeValueFilter == TypeValueFilter.Array)
                {
                    // With 8 values a to h, the first five are kept and the sixth slot becomes
                    // "...", giving a, b, c, d, e, "...". Six or fewer values pass through
                    // unchanged.
                    if (value.Length > _MAX_LENGHT)
                    {
                        string[] cValues = new string[_MAX_LENGHT];
                        Array.Copy(value, 0, cValues, 0, _MAX_LENGHT - 1);
                        cValues[_MAX_LENGHT - 1] = "...";
                        value = cValues;
                    }
                }
                _cValues = value;
            }
        }

        public TypeValueFilter _TypeValueFilter
        {
            get
            {
                return _oTypeValueFilter;
            }
            set
            {
                _oTypeValueFilter = value;
            }
        }

        /// <summary>
        /// Collects the printable filters: first the one from _ToFilterReport, then the one from
        /// _ToAdditionalFilterReport, but only when _AdditionalName is non-empty. Either is left
        /// out if it comes back null, so the list holds zero, one or two items.
        /// </summary>
        public List<FilterReportBase> _ToFiltersReport()
        {
            FilterReport loFilter = null;
            List<FilterReportBase> loFiltersReport = new List<FilterReportBase>();
            loFilter = _ToFilterReport();
            if (loFilter != null)
            {
                loFiltersReport.Add(loFilter);
            }
            if (!string.IsNullOrEmpty(_AdditionalName))
            {
                loFilter = _ToAdditionalFilterReport();
                if (loFilter != null)
                {
                    loFiltersReport.Add(loFilter);
                }
            }
            return loFiltersReport;
        }

        /// <summary>
        /// String-valued filter: _TypeValueFilter stays at its default String, so the single value
        /// is never truncated.
        /// </summary>
        public FilterReportBase(string tcKey, string tcValue)
        {
            _cKey = tcKey;
            _Values = new string[] { tcValue };
        }

        public FilterReportBase(string tcKey, string tcValue, TypeFilter toType)
            : this(tcKey, tcValue)
        {
            _oTypeFilter = toType;
        }

        /// <summary>
        /// Array-valued filter. The type is set to Array before _Values is assigned, so the setter
        /// applies the six-entry cap.
        /// </summary>
        public FilterReportBase(string tcKey, string[] tcValue)
        {
            _cKey = tcKey;
            _oTypeFilter = TypeFilter.Normal;
            _oTypeValueFilter = TypeValueFilter.Array;
            _Values = tcValue;
        }

        /// <summary>
        /// Leaves the key and values unset; _Values stays null until something assigns it.
        /// </summary>
        public FilterReportBase() { }

        /// <summary>
        /// Arrays sort before strings, and longer arrays before shorter ones. Array against array
        /// gives 2 when this one is shorter, -1 when longer and 0 when equal. String against array
        /// gives 2, array against string gives -1, and string against string gives 0.
        /// </summary>
        public int CompareTo(FilterReportBase loFiltro)
        {
            if (_TypeValueFilter == TypeValueFilter.Array && loFiltro._TypeValueFilter == TypeValueFilter.Array)
            { //Array vs Array
                if (_Lenght < loFiltro._Lenght)
                {
                    // Sorting only uses the sign, so 2 works as "greater" and places this shorter
                    // array after the longer one.
                    return 2;
                }
                else
                {
                    return _Lenght > loFiltro._Lenght ? -1 : 0;
                }
            }

            if (_TypeValueFilter == TypeValueFilter.String && loFiltro._TypeValueFilter == TypeValueFilter.Array)
            { //Cadena vs Array
                return 2;
            }

            return _TypeValueFilter == TypeValueFilter.Array ? -1 : 0;
        }

        /// <summary>
        /// Number of printed entries: 1 for a String filter, otherwise the array length capped at
        /// _MAX_LENGHT. CompareTo uses it to put longer arrays first.
        /// </summary>
        public int _Lenght
        {
            get
            {
                if (_TypeValueFilter != TypeValueFilter.Array)
                {
                    return 1;
                }
                return _cValues.Length <= _MAX_LENGHT ? _cValues.Length : _MAX_LENGHT;
            }
        }

        /// <summary>
        /// Delegates to the generator element, which receives this filter and the canvas and builds
        /// the report element.
        /// </summary>
        public IElement _Generate(ICanvas toCanvas)
        {
            return _GeneratorElement._Generate(this, toCanvas);
        }
    }

    /// <summary>
    /// Filter that stores its value directly; it is the type that all the conversion methods below
    /// return.
    /// </summary>
    public sealed class FilterReport : FilterReportBase
    {
        public override string _Value
        {
            get
            {
                // Returns an empty string when no value is stored. The setter replaces all values
                // with a single one.
                return _Values.Length > 0 ? _Values[0] : string.Empty;
            }
            set
            {
                _Values = new string[] { value };
            }
        }

        public override FilterReport _ToFilterReport()
        {
            // Returns the same instance rather than a copy, so changes made through the listed
            // filter affect this one.
            return this;
        }

        public override FilterReport _ToAdditionalFilterReport()
        {
            // The additional filter keeps this filter's value and type, but its action, generator,
            // point generator and URL are left at their defaults.
            return new FilterReport(this._AdditionalName, this._Value, this._TypeFilter);
        }

        public FilterReport(string tcKey, string tcValue)
            : base(tcKey, tcValue)
        {
        }

        public FilterReport(string tcKey, string tcValue, TypeFilter toType)
            : base(tcKey, tcValue, toType)
        {
        }

        public FilterReport(string tcKey, string[] tcValue)
            : base(tcKey, tcValue)
        {
        }

        public FilterReport() { }
    }

    /// <summary>
    /// Pairs a key with a parent filter and prints the parent's value under that key as an Especial
    /// filter.
    /// </summary>
    public sealed class AdditionalNameFilterReport
    {

        public string _Key { get; set; }

        public FilterReportBase _FilterParent { get; set; }

        public AdditionalNameFilterReport(string tcKey, FilterReportBase toFilterParent)
        {
            _Key = tcKey;
            _FilterParent = toFilterParent;
        }

        public AdditionalNameFilterReport() { }

        public FilterReport _ToFilterReport()
        {
            // Reads _FilterParent._Value at call time, so a CustomFilterReport parent contributes
            // its computed value; the action is reset to Normal.
            return new FilterReport(this._Key, _FilterParent._Value, FilterReport.TypeFilter.Especial)
            {
                _TypeActionFilter = FilterReport.TypeActionFilter.Normal
            };
        }
    }

    /// <summary>
    /// Base for filters whose printed value is computed from the stored values. Both constructors
    /// make them Especial, so they become report fields.
    /// </summary>
    public abstract class CustomFilterReport : FilterReportBase
    {
        public override string _Value
        {
            // Recomputed on every read through _CalculateValue. The setter stores the raw input
            // that the calculation reads.
            get { return _CalculateValue(); }
            set { _Values = new string[] { value }; }
        }

        /// <summary>
        /// Default calculation: the first stored value, or an empty string when there is none.
        /// </summary>
        protected virtual string _CalculateValue()
        {
            if (_Values == null || _Values.Length == 0)
            {
                return string.Empty;
            }
            return _Values[0];
        }

        /// <summary>
        /// Freezes the computed value into a plain FilterReport and carries over the action,
        /// generator, point generator, additional name and URL, so the copy renders the same way.
        /// </summary>
        public override FilterReport _ToFilterReport()
        {
            return new FilterReport(this._Key, this._Value, this._TypeFilter)
            {
                _TypeActionFilter = _TypeActionFilter,
                _GeneratorElement = _GeneratorElement,
                _PointGenerator = _PointGenerator,
                _AdditionalName = this._AdditionalName,
                _Url = _Url
            };
        }

        public override FilterReport _ToAdditionalFilterReport()
        {
            // The additional filter repeats the computed value under _AdditionalName as an
            // Especial filter with Normal action, and keeps only the URL.
            return new FilterReport(this._AdditionalName, this._Value, FilterReport.TypeFilter.Especial)
            {
                _TypeActionFilter = FilterReport.TypeActionFilter.Normal,
                _Url = _Url
            };
        }

        public CustomFilterReport(string tcKey, string tcValue)
            : base(tcKey, tcValue)
        {
            _TypeFilter = TypeFilter.Especial;
        }

        public CustomFilterReport()
        {
            _TypeFilter = TypeFilter.Especial;
        }

    }

    /// <summary>
    /// Prints a copy notice under the key "wc_Copia" in bold 14-point text without wrapping; the
    /// copy number comes from the stored value.
    /// </summary>
    public class EsCopiaFilter : CustomFilterReport
    {
        private string _cTexto = "Es copia {0}";

        /// <summary>
        /// Format pattern with one placeholder for the copy number; subclasses may replace it.
        /// </summary>
        protected string _Texto { get{ return _cTexto; } set{ _cTexto = value;} }

        protected override string _CalculateValue()
        {
            int liValue = 0;

            // An empty, non-numeric, zero or negative value gives an empty string, so nothing is
            // printed; a value of "2" gives "Es copia 2".
            if (_Values == null || _Values.Length == 0 || !(Int32.TryParse(_Values[0], out liValue)) || liValue <= 0)
            {
                return string.Empty;
            }
            return string.Format(_cTexto, liValue);           
        }

        public EsCopiaFilter()
            : base("wc_Copia", string.Empty)
        {
            // Reading _GeneratorElement here creates the default VariableGeneratorElement, which
            // these lines then style.
            _GeneratorElement._Bold = true;
            _GeneratorElement._FontSize = 14;
            _GeneratorElement._WordWrap = false;
        }
    }

    /// <summary>
    /// Filter rendered through a QRGeneratorElement instead of the default variable element.
    /// </summary>
    public sealed class QRFilterReport : CustomFilterReport
    {
        /// <summary>
        /// The additional name defaults to empty, in which case _ToFiltersReport yields only the
        /// main filter.
        /// </summary>
        public QRFilterReport(string tcKey, string tcValue, string tcAditionalName = "")
            : base(tcKey, tcValue)
        {
            _AdditionalName = tcAditionalName;
            _GeneratorElement = new QRGeneratorElement();
        }

        public QRFilterReport()
        {
            _GeneratorElement = new QRGeneratorElement();
        }
    }
}
