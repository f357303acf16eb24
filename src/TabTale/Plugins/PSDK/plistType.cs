/*
 * Plist formats: auto, binary or XML.
 */
namespace TabTale.Plugins.PSDK
{
    public enum plistType { Auto, Binary, Xml};

}
