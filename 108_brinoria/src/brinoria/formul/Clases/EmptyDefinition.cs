/*
 * Value definition whose _Values always reads as a new empty list, so changes made to that list
 * are lost.
 */
using System.Collections.Generic;

namespace brinoria.formul.Clases
{
	public class EmptyDefinition : DefinicionValores
	{
        public override List<DefinicionValor> _Values { get { return new List<DefinicionValor>(); } }
		public EmptyDefinition(ColumnDefinition toColumnDefinition) : base(toColumnDefinition)
		{

		}
	}
}
