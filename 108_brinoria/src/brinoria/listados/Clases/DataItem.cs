/*
 * Pairs a string key with a string value; the parameterless constructor leaves both null.
 */
namespace brinoria.listados.Clases
{
    public class DataItem
    {
        public string Key;
        public string Value;

        public DataItem()
        {

        }

        public DataItem(string key, string value)
        {
            Key = key;
            Value = value;
        }
    }

}
