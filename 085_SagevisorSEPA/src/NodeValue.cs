namespace Sage.visorSEPA
{
    /// <summary>
    /// Contains a node value.
    /// </summary>
    public class NodeValue
    {
        #region Fields & Properties

        /// <summary>
        /// Identifier
        /// </summary>
        public string id
        {
            get { return _id; }
        }

        /// <summary>
        /// Value of the node
        /// </summary>
        public string value
        {
            get { return _value; }
        }

        /// <summary>
        /// Both fields start empty. Only the two-argument constructor can make them null, and only
        /// by passing null.
        /// </summary>
        protected string _id = string.Empty;

        protected string _value = string.Empty;
        #endregion

        #region Constructor

        /// <summary>
        /// Initialize a <c>NodeValue</c> object.
        /// </summary>
        public NodeValue()
        {
            _id = string.Empty;
            _value = string.Empty;
        }

        /// <summary>
        /// Initialize a <c>NodeValue</c> object.
        /// </summary>
        /// <param name="id">Identifier of the node.</param>
        /// <param name="value">Value of the node.</param>
        public NodeValue(string id, string value)
        {
            // Stored exactly as given, with no null or empty check.
            _id = id;
            _value = value;
        }
        #endregion
    }
}
