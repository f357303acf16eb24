/*
 * Lists six JSON-style value kinds: string, number, object, array, boolean and null.
 */
namespace TabTale.Data
{
    public enum DataType
    {
       String, Number, Object, Array, Boolean, Null
    }
}
