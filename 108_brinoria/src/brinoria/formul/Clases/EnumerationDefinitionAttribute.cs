/*
 * Marker attribute with no members; applying it attaches no data.
 */
namespace brinoria.formul.Clases
{
	public class EnumerationDefinitionAttribute : System.Attribute
	{
		public EnumerationDefinitionAttribute()
		{
		}
	}
}
