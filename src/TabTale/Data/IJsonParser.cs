/*
 * Turns a JSON string into a DataElement through Parse.
 */
namespace TabTale.Data
{
    public interface IJsonParser
    {
        DataElement Parse(string json);
    }
}
