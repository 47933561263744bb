/*
 * Reads and writes the text of a block's attribute by name through Block_Handler.Open; reading
 * returns false when no attribute matches, and writing expects one to exist.
 */
using Autodesk.AutoCAD.DatabaseServices;

namespace Attribute_Plus.Block_Functions
{
    public static class Attribute_Handler
    {
        public static bool TryGetAttribute(ObjectId id, string attribute, out string value) =>
            (value = (string)Block_Handler.Open(id, attribute, (a, p) => a?.TextString)) != null;

        public static void SetAttribute(ObjectId id, string attribute, string value) => Block_Handler.Open(id, attribute, (a, p) => a.TextString = value);
    }
}
