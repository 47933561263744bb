// A stand-in for AutoCAD's .NET API, with only what src/ and example/ call.
namespace Autodesk.AutoCAD.Runtime
{
    public class CommandMethodAttribute : Attribute { public CommandMethodAttribute(string globalName) { } }
}

namespace Autodesk.AutoCAD.ApplicationServices
{
    public static class Application { public static DocumentCollection DocumentManager { get; } = new(); }
    public class DocumentCollection { public Document MdiActiveDocument { get; } = new(); }
    public class Document { public EditorInput.Editor Editor { get; } = new(); }
}
