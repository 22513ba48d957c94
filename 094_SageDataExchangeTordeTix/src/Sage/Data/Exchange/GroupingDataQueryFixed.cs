/*
 * Collapses consecutive source rows that share a parent key into one output row, folding chosen
 * child columns into JSON arrays. The query wraps a source query, takes the source's domain,
 * scope, tags and capabilities, and on run wraps the source reader in GroupingDataReaderFixed. On
 * the reader, GetSchema has to be called first, because it builds the output schema and the
 * name-to-index maps that Read and GetValues use. Read then takes in every source row for one
 * parent key, reading one row ahead, and keeps the parent's last row so that GetValues can build
 * the output row with each group's children as JSON text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Newtonsoft.Json.Linq;
using Sage.Data.Exchange.Model;
using Sage.Data.Exchange.SQL;

namespace Sage.Data.Exchange
{
    /// <summary>
    /// Class GroupingDataQueryFixed with FIX de DataReader.GetValues
    /// </summary>
    public class GroupingDataQueryFixed : DataQuery
    {
        private string _name;
        private readonly Regex MatchFormat = new Regex(@"\{(?<spec>[^}]+)\}", RegexOptions.Compiled);

        /// <summary>
        /// The source may be left null here; OnRun then asks GetSource for one and throws if there
        /// is still none.
        /// </summary>
        public GroupingDataQueryFixed(string name, IDataQuery source = null)
        {
            _name = name;
            Source = source;
        }

        /// <inheritdoc />
        public IDataQuery Source { get; set; }

        /// <inheritdoc />
        public bool EmptyIfSourceIsEmpty { get; set; } 

        /// <inheritdoc />
        protected override string OnGetDomain()
        {
            // When the wrapped query implements IScoped, the grouping query reports its domain,
            // and the scope below works the same way; otherwise the base class value is used.
            if (Source is IScoped s)
                return s.Domain;
            return base.OnGetDomain();
        }

        /// <inheritdoc />
        protected override string OnGetScope()
        {
            if (Source is IScoped s)
                return s.Scope;
            return base.OnGetScope();
        }

        /// <inheritdoc />
        protected override IEnumerable<string> OnGetTags()
        {
            // Tags and required tags come from the source when it implements ITagged, so the
            // wrapper is matched by the same tags as the query it groups.
            if (Source is ITagged t)
                return t.Tags;
            return base.OnGetTags();
        }

        /// <inheritdoc />
        protected override IEnumerable<string> OnGetRequiredTags()
        {
            if (Source is ITagged t)
                return t.RequiredTags;
            return base.OnGetRequiredTags();
        }

        /// <inheritdoc />
        protected virtual IDataQuery GetSource()
        {
           // Hook for subclasses that build their source lazily; OnRun calls it only while Source
           // is null and keeps whatever it returns.
           return null;
        }

        /// <inheritdoc />
        protected virtual IDictionary<string, object> GetCalculatedValues()
        {
            return null;
        }

        /// <inheritdoc />
        protected override string OnGetName()
        {
            return _name;
        }

        /// <inheritdoc />
        protected override IDataReader OnRun(DataContext context, QueryDeltaState stateBefore)
        {
            if (Source == null)
                Source = GetSource();
            if (Source == null)
                throw new InvalidOperationException("Source has not been specified.");

            // The source runs under a new context that copies every setting of the incoming one
            // but names Source as the query, so the source is run as itself and not as this
            // wrapper.
            var sourceContext = new DataContext(context.ServiceProvider, context.ConnectivityAdapter, context.Dataset, Source, context.PushMode, context.Category);
            // The delta state is passed through unchanged, and the reader's GetState returns the
            // source's state, so change tracking belongs wholly to the source query.
            return new GroupingDataReaderFixed(this, Source.Run(sourceContext, stateBefore));
        }

        /// <inheritdoc />
        protected override DataQueryCapabilities OnGetCapabilities()
        {
            // Source is dereferenced without a check, so it must be set, through the constructor
            // or an earlier OnRun, before capabilities are requested.
            return Source.Capabilities;
        }

        /// <summary>
        /// Expects its source to deliver the rows of each parent key next to each other; a key that
        /// shows up again after another key is emitted as a second output row.
        /// </summary>
        public class GroupingDataReaderFixed : IDataReader
        {
            /// <summary>
            /// One Group per distinct Array name among the child columns, in the order first seen
            /// in the source schema; Read depends on this order, because an ending group forces
            /// every later group to end too.
            /// </summary>
            private List<Group> Groups { get; set; } = new List<Group>();
            /// <summary>
            /// Stays true until the first source read; after that the source is already positioned
            /// on the next parent's first row, so Read must not advance it again.
            /// </summary>
            private bool IsAtStart { get; set; } = true;

            public GroupingDataReaderFixed(GroupingDataQueryFixed query, IDataReader sourceReader)
            {
                Query = query;
                SourceReader = sourceReader;
            }

            private GroupingDataQueryFixed Query { get; set; }

            private IDataReader SourceReader { get; set; }

            /// <summary>
            /// The output schema and the positions of its columns, filled in by GetSchema.
            /// </summary>
            private ObjectSchema Schema { get; set; }
            private Dictionary<string, int> PropertyNameToIndex { get; set; }
            /// <summary>
            /// SourcePropertyNameToIndex is keyed by RawName and covers every source column,
            /// including child columns, so Read can find each group's key column.
            /// </summary>
            private ObjectSchema SourceSchema { get; set; }
            private Dictionary<string, int> SourcePropertyNameToIndex { get; set; }
            private bool IsAtEnd { get; set; }
            /// <summary>
            /// Copy of the latest source row of the current parent; GetValues reads plain columns
            /// from here, because by then the source reader is already on the next parent's row.
            /// </summary>
            private object[] RowToRead { get; set; }

            /// <inheritdoc />
            public void Dispose()
            {
                SourceReader.Dispose();
            }

            /// <inheritdoc />
            public ObjectSchema GetSchema()
            {
                // Cached after the first call, so a second call neither rebuilds the maps nor adds
                // the same child properties to the groups twice.
                if (Schema != null)
                    return Schema;

                // Sets SourceSchema, which Read and GetValues both dereference, so GetSchema must
                // run before either of them.
                SourceSchema = SourceReader.GetSchema();

                // create our schema
                Schema = (ObjectSchema) SourceSchema.Clone();
                Schema.Name = Query.Name;

                // if the query asks for an empty result when the source is empty,
                if (Query.EmptyIfSourceIsEmpty)
                {
                    // ... and the source contains no properties, return the uninitialized, hence empty schema.
                    if (!Schema.Properties.Any())
                        return Schema;
                }

                // index counts output columns and sourceIndex counts source columns; they drift
                // apart once child columns are left out of the output.
                var index = 0;
                var sourceIndex = 0;
                var properties = new List<PropertySchema>();
                PropertyNameToIndex = new Dictionary<string, int>();
                SourcePropertyNameToIndex = new Dictionary<string, int>();

                foreach (var sourceProperty in SourceSchema.Properties)
                {
                    SourcePropertyNameToIndex[sourceProperty.RawName] = sourceIndex++;
                    // For example, with columns Id, Name, LinesId and Qty tagged Array "LinesId",
                    // and Lines tagged Array "LinesId" as an array result, only Id, Name and Lines
                    // go to the output, and LinesId and Qty form the group keyed on the column
                    // LinesId.
                    if (IsGroupedChildField(sourceProperty))
                        // this property is going into a grouped result
                        AddToGroupChildrens(sourceProperty);
                    else
                    {
                        // this property goes into the result row as-is
                        QueryPropertyHelper.AddProperty(Schema, PropertyNameToIndex, ref index, properties, sourceProperty, SourceSchema.Key);
                    }
                }

                // finalize the schema
                Schema.Properties = properties.ToArray();

                return Schema;
            }

            /// <summary>
            /// This property is to be grouped into a child object or collection, so build up the appropriate grouped child structure.
            /// </summary>
            /// <param name="property"></param>
            private void AddToGroupChildrens(PropertySchema property)
            {
                // Child columns are grouped by their Array name, and each group keeps its
                // properties in source order.
                var grouped = Groups.FirstOrDefault(g => string.Equals(g.KeyField, property.Array));
                if (grouped == null)
                {
                    grouped = new Group
                    {
                        KeyField = property.Array
                    };
                    Groups.Add(grouped);
                }
                grouped.Properties.Add(property);
            }


            /// <summary>
            /// The property belongs to the child of a group
            /// </summary>
            /// <param name="property"></param>
            /// <returns></returns>
            private bool IsGroupedChildField(PropertySchema property)
            {
                // Array-tagged columns fall into two kinds: children, which are collected into the
                // group, and the single result column that carries the group's JSON.
                return !string.IsNullOrEmpty(property.Array) && !property.IsArrayResult;
            }

            /// <summary>
            /// Property is a result 
            /// </summary>
            /// <param name="property"></param>
            /// <returns></returns>
            private bool IsGroupedResultField(PropertySchema property)
            {
                return !string.IsNullOrEmpty(property.Array) && property.IsArrayResult;
            }

            /// <inheritdoc />
            public QueryDeltaState GetState()
            {
                // Delegates to the source, so the grouped output reports the same delta state as
                // the rows it was built from.
                return SourceReader.GetState();
            }

            /// <inheritdoc />
            public object[] GetValues()
            {
                // Sized by the output schema, which leaves out child columns and so is usually
                // shorter than the source row.
                var row = new object[Schema.Properties.Length];
                // The parent's last source row, not the reader's current row, which may already
                // belong to the next parent.
                var sourceRow = RowToRead;

                for (var index = 0; index < SourceSchema.Properties.Length; index++)
                {
                    var property = SourceSchema.Properties[index];
                    string propertyName;

                    // The key column is looked up as "id" unless the source schema has a custom id
                    // name, so PropertyNameToIndex has to hold it under that name.
                    if (ReferenceEquals(property, SourceSchema.Key) && !SourceSchema.HasCustomIdName)
                    {
                        propertyName = "id";
                    }
                    else
                    {
                        propertyName = property.Name;
                    }

                    if (IsGroupedChildField(property))
                    {
                        // the property is a grouped child, so skip over it.
                    }
                    else if (IsGroupedResultField(property))
                    {
                        // the property is a grouped result, go and get the grouped result and serialise it.
                        var grouped = Groups.First(g => string.Equals(g.KeyField, property.Array));
                        // Groups.First throws if a result column names an Array that no child
                        // column uses.
                        row[PropertyNameToIndex[propertyName]] = grouped.JsonResult;
                    }
                    else
                    {
                        // the property is standard, get from the source.
                        row[PropertyNameToIndex[propertyName]] = sourceRow[index];
                    }
                }

                return row;
            }

            /// <inheritdoc />
            public bool Read()
            {
                // IsAtEnd is set once the look-ahead has exhausted the source; the last parent has
                // already been returned by then.
                if (IsAtEnd) return false; // end of file

                // go to the first row
                if (!IsAtStart || SourceReader.Read())
                {
                    // indicate that we're no longer at the start
                    IsAtStart = false;

                    // get the row
                    var sourceRow = SourceReader.GetValues();

                    // find the key index
                    var keyIndex = Array.IndexOf(SourceSchema.Properties, SourceSchema.Key);

                    // get the key value
                    var key = sourceRow[keyIndex];

                    // clear the grouping variables
                    foreach (var group in Groups)
                    {
                        // The collected children belong to one parent, so they are cleared before
                        // the first row of the next parent is taken in.
                        group.CurrentCollection.Clear();
                        group.CurrentKey = null;
                    }
                    // For each group, the texts of the child keys already seen under this parent,
                    // so a child repeated across source rows, as in a join, is kept only once.
                    var counterDetect = new Dictionary<string, HashSet<string>>();

                    // get all the rows with the same key value
                    var current = key;
                    // Object.Equals compares the parent keys by value, and the loop ends at the
                    // first row whose key differs, which stays in the source for the next Read.
                    while (!IsAtEnd && Object.Equals(current, key))
                    {
                        // get the row
                        if (RowToRead == null)
                            RowToRead = new object[sourceRow.Length]; 
                        // Copied into a separate array so this parent's values survive after
                        // sourceRow is replaced by the next row's values.
                        sourceRow.CopyTo(RowToRead,0);

                        // go through the source row, finding grouped children
                        var isEnding = false;

                        foreach (var group in Groups)
                        {
                            // The group's key column is found by the group's Array name, so a
                            // source column with that RawName must exist, or the lookup throws.
                            var sourceValue = sourceRow[SourcePropertyNameToIndex[group.KeyField]];

                            // Both operands are typed object, so != compares references; once one
                            // group is ending, isEnding marks every later group as ending as well.
                            if (isEnding || sourceValue != group.CurrentKey)
                            {
                                // this is the first row, with a different key OR the group is ending
                                group.Ending = true;
                                isEnding = true;
                            }
                        }

                        // reset the groups in reverse,
                        for (var groupIndex = Groups.Count - 1; groupIndex >= 0; groupIndex--)
                        {
                            // Each ending group gets a new, empty child dictionary appended to its
                            // collection before this row's values are written into it.
                            var group = Groups[groupIndex];
                            if (group.Ending)
                                group.StartNewRow();
                        }
                        // Groups whose key on this row was empty or repeated; their remaining
                        // child columns on this row are skipped.
                        var listAuxiliar = new List<string>();

                        for (var index = 0; index < SourceSchema.Properties.Length; index++)
                        {
                            var property = SourceSchema.Properties[index];

                            if (IsGroupedChildField(property) && !listAuxiliar.Contains(property.Array))
                            {
                                // get the group
                                var group = Groups.First(g => g.KeyField == property.Array);
                                // The value is written before the key check, so the key column
                                // itself also appears in the child object.
                                group.SetProperty(property, sourceRow[index]);
                                if (string.Equals(property.RawName, group.KeyField))
                                {					
                                    // A key that is neither null nor DBNull and has not yet been
                                    // seen under this parent becomes the group's current key, and
                                    // continue skips the removal below.
                                    if (sourceRow[index] != null && sourceRow[index] != DBNull.Value)
                                        if (!counterDetect.ContainsKey(group.KeyField) || !counterDetect[group.KeyField].Contains(sourceRow[index].ToString()))
                                        {
                                            group.CurrentKey = sourceRow[index];
                                            if (!counterDetect.ContainsKey(group.KeyField))
                                                counterDetect.Add(group.KeyField, new HashSet<string> { sourceRow[index].ToString() });
                                            else
                                                counterDetect[group.KeyField].Add(sourceRow[index].ToString());
                                            continue;
                                        }
                                    // For a repeated or empty (null, DBNull) child key, the most
                                    // recent entry with the same text is removed, so a parent with
                                    // no children gets an empty array. If none matches,
                                    // Remove(null) does nothing.
                                    var RemoveCandidate = group.CurrentCollection.FindLast(delegate (Dictionary<string, object> Item)
                                    {
                                        return Convert.ToString(Item[property.Name]) == Convert.ToString(sourceRow[index]);
                                    });

                                    // Trace for parent P with child keys A, A, B: the second row
                                    // appends a dictionary holding A, FindLast returns that last
                                    // match and it is removed, so the JSON ends up with entries
                                    // for A and B only.
                                    group.CurrentCollection.Remove(RemoveCandidate);
                                    // Marking the group stops the later child columns of this row
                                    // from writing into the dictionary that was just removed.
                                    listAuxiliar.Add(group.KeyField);
                                }
                         
                            }
                        }

                        // get next row

                        if (SourceReader.Read())
                        {
                            // Reads one row ahead to learn whether the next row still belongs to
                            // the same parent key.
                            sourceRow = SourceReader.GetValues();
                            current = sourceRow[keyIndex];
                        }
                        else
                        {
                            // RowToRead is set to the last row here as well, so GetValues still
                            // finds this parent's values once the source is exhausted.
                            IsAtEnd = true;
                            RowToRead = sourceRow;
                        }
                       
                    }

                    // return 
                    return true;
                }

                // no row
                return false;
            }
        }

        /// <summary>
        /// Collects the child objects of one Array name for the parent currently being read.
        /// </summary>
        class Group
        {
            public List<PropertySchema> Properties { get; set; } = new List<PropertySchema>();
            /// <summary>
            /// Every child dictionary for the current parent, in source order; JsonResult
            /// serializes exactly this list.
            /// </summary>
            public List<Dictionary<string, object>> CurrentCollection { get; set; } = new List<Dictionary<string, object>>();
            public string KeyField { get; set; }
            /// <summary>
            /// Set only from non-empty, first-seen child keys and cleared for each new parent; Read
            /// compares it by reference to decide whether a row starts a new child.
            /// </summary>
            public object CurrentKey { get; set; }
            public Dictionary<string, object> CurrentRow { get; set; }

            /// <summary>
            /// Set by Read when a row starts a new child, and cleared by StartNewRow once that
            /// child's dictionary exists.
            /// </summary>
            public bool Ending { get; internal set; }

            /// <summary>
            /// Each child dictionary becomes a JSON object, so two children give a two-element
            /// array, and a parent with no children gives "[]".
            /// </summary>
            public string JsonResult
            {
                get
                {
                    var foundGroup = new JArray();

                    foreach (var row in CurrentCollection)
                    {
                        foundGroup.Add(JObject.FromObject(row));
                    }

                    return foundGroup.ToString();
                }
            }

            /// <summary>
            /// Starts a child dictionary lazily if none exists, then stores the value under the
            /// column's Name, which becomes the JSON property name.
            /// </summary>
            public void SetProperty(PropertySchema property, object v)
            {
                if (CurrentRow == null)
                    StartNewRow();
                CurrentRow[property.Name] = v;
            }

            public void Reset()
            {
                CurrentRow = null;
                CurrentCollection.Clear();
            }

            /// <summary>
            /// The new dictionary is added to the collection at once, so values set afterwards
            /// through SetProperty appear in the JSON without a further step.
            /// </summary>
            public void StartNewRow()
            {
                CurrentRow = new Dictionary<string, object>();
                CurrentCollection.Add(CurrentRow);
                Ending = false;
            }
        }
    }
}
