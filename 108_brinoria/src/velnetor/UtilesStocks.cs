/*
 * Prepares a SQL fragment for joining by making it end with a semicolon. A blank fragment becomes
 * an empty string.
 */
using System;
using brinoria.ewbase;
using brinoria.usuario;
namespace velnetor
{
	public static class UtilesStocks
	{
		internal static string ToConcatenableQuery(this string tcQuery)
		{
			if (String.IsNullOrWhiteSpace(tcQuery))
			{
				return "";
			}
			// Trailing whitespace is trimmed first, so "UPDATE x  " becomes "UPDATE x; ", while
			// "UPDATE x;" is left as it is.
			tcQuery = tcQuery.TrimEnd();
			if (!tcQuery.TrimEnd().EndsWith(";"))
			{
				tcQuery += "; ";
			}
			return tcQuery;
		}
	}
}
