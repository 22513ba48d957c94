/*
 * Exposes a report's Especial filters to expressions as fields named "Filtro.<key>". The fields
 * are built once in the constructor and served from an inner DataFields collection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Sage.Expressions;

namespace brinoria.reports
{
    public class ReportsDataFields : IDataFields
    {
        private DataFields _DataFields;
        public const string KEY_NAME = "Filtro";

        public ReportsDataFields(Report toReport)
        {
            _DataFields = new DataFields();

            // The Especial test also matches every TypeFilter alias, since they share its value.
            // When two filters share a key, only the first one is added.
            foreach (FilterReport loFiltro in toReport._Filtros.FindAll(e => e._TypeFilter == FilterReportBase.TypeFilter.Especial))
            {
                ReportsDataField loField = new ReportsDataField(string.Format("{0}.{1}", KEY_NAME, loFiltro._Key), loFiltro._Value);
                if (!_DataFields.Contains(loField.Name))
                {
                    _DataFields.Add(loField);
                }
            }
        }

        bool IDataFields.Contains(string name)
        {
            return _DataFields.Contains(name);
        }

        /// <summary>
        /// An unknown name returns null after a Contains check instead of being passed to the inner
        /// indexer.
        /// </summary>
        IDataField IDataFields.this[string name]
        {
            get
            {
                if (_DataFields.Contains(name))
                {
                    return _DataFields[name];
                }
                return null;
            }
        }

        IEnumerator<Sage.Expressions.IDataField> IEnumerable<IDataField>.GetEnumerator()
        {
            return _DataFields.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return _DataFields.GetEnumerator();
        }

        /// <summary>
        /// Returns the inner collection itself, not this wrapper.
        /// </summary>
        public IDataFields GetFields()
        {
            return _DataFields;
        }
    }
}
