/*
 * Wraps the active document's editor for command-line messages, a selection that also accepts
 * keywords, and prompts for string and integer answers. Each Try method returns false when the
 * user cancels or the answer cannot be used. The integer prompt reads its answer through the
 * string prompt.
 */
using System;
using System.Collections.Generic;

using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;

namespace Attribute_Plus.User_Functions
{
    public static class User_Handler
    {
        private static Editor Editor => Application.DocumentManager.MdiActiveDocument.Editor;

        public static void WriteLine(string message) => Editor.WriteMessage("\n" + message);

        public static bool TrySelectEntities(string message, HashSet<string> keywords, Action<string> kwsHandler, out ObjectId[] ids)
        {
            // With message "Pick blocks " and keyword Attribute, the prompt reads "\nPick blocks
            // [Attribute] ", so the message supplies its own trailing space.
            var options = new PromptSelectionOptions { MessageForAdding = $"\n{message}[{string.Join("/", keywords)}] " };
            foreach (var keyword in keywords)
                options.Keywords.Add(keyword);
            options.KeywordInput += (sender, e) => kwsHandler(e.Input);
            var result = Editor.GetSelection(options);
            ids = result.Status == PromptStatus.OK ? result.Value.GetObjectIds() : null;
            return ids != null;
        }

        public static bool TryGetInt(string message, out int? value, int defaultValue)
        {
            // Cancel gives null, an empty answer gives defaultValue, "12" gives 12 and "x" gives
            // null. Only a parsed number or the default returns true.
            value = !TryGetString(message, out var answer) ? null : answer == "" ? defaultValue : int.TryParse(answer, out var number) ? number : null;
            return value.HasValue;
        }

        public static bool TryGetString(string message, out string value)
        {
            var result = Editor.GetString("\n" + message);
            value = result.StringResult;
            return result.Status == PromptStatus.OK;
        }
    }
}
