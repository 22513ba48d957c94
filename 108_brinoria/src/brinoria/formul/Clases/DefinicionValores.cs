/*
 * Keeps a column's list of key, value and colour entries that turn stored keys into display texts.
 * Subclasses fill the list from code or from a ValoresDefinidos XML element. _SetValue inserts or
 * updates by trimmed key. _GetValue translates a key and falls back to the key itself. _ToSQL
 * renders the list as a SQL CASE, and _ToXElement writes it back in the element shape the XML
 * constructor reads. Each entry remembers the column's letter colour as its default, so a colour
 * counts as customised only while it differs from that default.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Xml.Linq;

namespace brinoria.formul.Clases
{
	public abstract class DefinicionValores
	{
        private List<DefinicionValor> _oValues = new List<DefinicionValor>();
		private Color _oDefaultColor = Color.Black;
		private ColumnDefinition _oColumnDefinition;

		/// <summary>
		/// Pushing the new default to every entry makes entries still on the old default follow it,
		/// while customised colours are kept.
		/// </summary>
		public Color _DefaultColor { get { return _oDefaultColor; } internal set { _oDefaultColor = value; foreach (var g in _Values) { g._DefaultColor = this._oDefaultColor; } } }

		public string _ColumnName { get { return _oColumnDefinition._Codigo; } }

		protected ColumnDefinition _ColumDefinition { get { return _oColumnDefinition; } }

        public int _Count { get { return _oValues.Count; } }

		private DefinicionValores(DefinicionValores toSageReportsValuesDefinition)
		{
			_Values = toSageReportsValuesDefinition._Values;
		}

		public DefinicionValores(ColumnDefinition toColumnDefinition, XElement toElement)
			: this(toColumnDefinition)
		{
			// Elements with any other name are ignored and leave the list empty.
			if (toElement.Name == "ValoresDefinidos")
			{
				foreach (XElement loValue in toElement.Elements())
				{
					if (loValue.Element("Key") != null && loValue.Element("Value") != null)
					{
						// Entries loaded here get an empty description, so _KeyDescription falls
						// back to the key.
						this._SetValue(loValue.Element("Key").Value.ToString(), loValue.Element("Value").Value.ToString(), _ToColor(loValue.Element("Color").Value.ToString()));
					}
				}
			}
		}

        public virtual List<DefinicionValor> _Values { get { return _oValues; } set { _oValues = value; } }

		public DefinicionValores(ColumnDefinition toColumnDefinition)
		{
			this._oColumnDefinition = toColumnDefinition;
			// The column definition must not be null; its letter colour becomes the initial
			// default.
			this._oDefaultColor = toColumnDefinition._ColorLetra;
		}

		public class DefinicionValor
		{
			private string _cKey;
			private string _cKeyDescription;
			private string _cValue;
			private Color _oColor;
			private Color _oDefaultColor = Color.Black;

			/// <summary>
			/// The colour is replaced only when it still equals the previous default, then the
			/// default itself is updated.
			/// </summary>
			internal Color _DefaultColor { set { if (!this._ColorChanged()) { this._oColor = value; } this._oDefaultColor = value; } }

			public string _KeyDescription
			{
				get
				{
					if (!string.IsNullOrEmpty(this._cKeyDescription))
					{
						return this._cKeyDescription;
					}

					return this._Key;
				}
				set { this._cKeyDescription = value.Trim(); }
			}

			public string _Key { get { return this._cKey; } set { this._cKey = value.Trim(); } }

			public string _Value { get { return this._cValue; } set { this._cValue = value; } }

			public Color _Color { get { return this._oColor; } set { this._oColor = value; } }

			public bool _ColorChanged()
			{
				// Compares ARGB integers, so a named colour and an unnamed colour with the same
				// channels count as equal.
				return this._oColor.ToArgb() != this._oDefaultColor.ToArgb();
			}

			public DefinicionValor()
			{
				// New entries start black because the default is black until _DefaultColor is set.
				this._oColor = this._oDefaultColor;
            }

            public DefinicionValor(string tcKey, string tcValue) : this()
            {
                this._Key = tcKey;
                this._Value = tcValue;
            }
        }

		public void _SetValue(object toKey, object toValue, Color toColor, string tcKeyDescription = "")
		{
			string lcKey = toKey.ToString().Trim();
			// Keys are trimmed and matched exactly and case-sensitively, so this method never
			// creates two entries with the same key.
			var loFind = _oValues.Find(f => f._Key == lcKey);

			if (loFind != null)
			{
				loFind._Value = toValue.ToString();
				loFind._Color = toColor;
				// _Color is set before _DefaultColor: a colour equal to the old default is then
				// replaced by the column colour. Example: with toColor Black and _ColorLetra Blue,
				// the entry ends up Blue.
				loFind._DefaultColor = _oColumnDefinition._ColorLetra;
				loFind._KeyDescription = tcKeyDescription;
			}
			else
			{
				// The initializer follows the same order, so a Black colour passed for a new entry
				// also becomes the column's letter colour.
				this._oValues.Add(new DefinicionValor(lcKey, toValue.ToString())
				{ _Color = toColor, _KeyDescription = tcKeyDescription, _DefaultColor = _oColumnDefinition._ColorLetra });
			}
		}

        public void _SetValue(object toKey, object toValue)
        {
            this._SetValue(toKey, toValue, this._DefaultColor, "");
        }

        public void _SetValue(object toKey, object toValue, string tcKeyDescription)
        {
            this._SetValue(toKey, toValue, this._DefaultColor, tcKeyDescription);
        }

        public string _GetValue(object toKey)
		{
			// Unlike _SetValue, the key is compared untrimmed here.
			string lcKey = toKey.ToString();
			var loFind = _oValues.Find(f => f._Key == lcKey);

			if (loFind != null)
			{
				// Example: with entry "1" holding "Alta", _GetValue(1) returns "Alta" and
				// _GetValue(2) returns "2".
				lcKey = loFind._Value;
			}

			return lcKey;
		}

		protected void _SetKeyDescription(object toKey, string tcDescription)
		{
			string lcKey = toKey.ToString();
			var loFind = _oValues.Find(f => f._Key == lcKey);

			if (loFind != null)
			{
				loFind._KeyDescription = tcDescription;
			}
		}

		public virtual string _ToSQL(string tcFieldName)
		{
			// ToDictionary needs unique keys, which _SetValue keeps; each value is quoted as a SQL
			// string and unmatched fields yield an empty string.
			return brinoria.db.DB.SQLCase(tcFieldName, _oValues.ToDictionary(a => a._Key, a => brinoria.db.DB.SQLString(a._Value)), "''");
		}

		private Color _ToColor(string tcColor)
		{
			int lnColor = 0;
			Color loColor = Color.Black;

			// Empty or non-numeric text gives black; the parsed integer is read as ARGB, matching
			// what _ToXElement writes.
			if (!string.IsNullOrEmpty(tcColor) && int.TryParse(tcColor, out lnColor))
			{
				loColor = Color.FromArgb(lnColor);
			}

			return loColor;
		}

		public XElement _ToXElement()
		{
			List<XElement> loValores = new List<XElement>();

			// Key descriptions are not written, so they do not survive a save and reload through
			// XML.
			loValores = _Values.Select(loValue =>
										new XElement("ValorDefinido",
										new XElement("Key", loValue._Key),
										new XElement("Value", loValue._Value),
										new XElement("Color", loValue._Color.ToArgb())
										)).ToList();

			return new XElement("ValoresDefinidos", loValores);
		}
	}
}
