/*
 * Equality comparer that ignores case by lowering both strings; hashing uses the same lowering, so
 * equal strings hash alike.
 */
using System;
using System.Collections.Generic;

namespace brinoria.formul.Clases
{
	public class StringComparerToLower : IEqualityComparer<string>
	{
		public bool Equals(string x, string y)
		{
			return x.ToLower() == y.ToLower();
		}
		public int GetHashCode(string obj)
		{
			return obj.ToLower().GetHashCode();
		}
	}
}
