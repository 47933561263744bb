// A stand-in for AutoCAD's .NET API, with only what src/ and example/ call.
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.AutoCAD.EditorInput;

public class Editor
{
    public void WriteMessage(string message) => Console.Write(message);

    public PromptResult GetString(string message)
    {
        Console.Write(message);
        var answer = Console.ReadLine()?.Trim();
        return new() { Status = answer == null ? PromptStatus.Cancel : PromptStatus.OK, StringResult = answer };
    }

    // Prompts on the console. A keyword raises KeywordInput and asks again; else the answer numbers entities from 1.
    public PromptSelectionResult GetSelection(PromptSelectionOptions options)
    {
        var answer = GetString(options.MessageForAdding).StringResult;
        var keyword = options.Keywords.Find(k => k.Equals(answer, StringComparison.OrdinalIgnoreCase));
        if (keyword != null)
        {
            options.KeywordInput?.Invoke(options, new() { Input = keyword });
            return GetSelection(options);
        }
        var all = HostApplicationServices.WorkingDatabase.Entities;
        // Entities are chosen by typing their 1-based positions, where AutoCAD lets the user pick
        // them on screen. Any bad or out-of-range number turns the whole answer into an Error.
        var ids = answer?.Split(' ', StringSplitOptions.RemoveEmptyEntries)
            .Select(p => int.TryParse(p, out var n) && n > 0 && n <= all.Count ? all[n - 1].ObjectId : default).ToArray();
        var ok = ids?.Length > 0 && !ids.Contains(default);
        return new() { Status = answer == null ? PromptStatus.Cancel : ok ? PromptStatus.OK : PromptStatus.Error, Value = new(ids) };
    }
}

public class PromptSelectionOptions
{
    public string MessageForAdding { get; set; }
    public List<string> Keywords { get; } = new();
    public EventHandler<SelectionTextInputEventArgs> KeywordInput;
}

public class SelectionTextInputEventArgs : EventArgs { public string Input { get; init; } }
public enum PromptStatus { OK, Error, Cancel }
public class PromptResult { public PromptStatus Status { get; init; } public string StringResult { get; init; } }
public class PromptSelectionResult : PromptResult { public SelectionSet Value { get; init; } }
public class SelectionSet(ObjectId[] ids) { public ObjectId[] GetObjectIds() => ids; }
