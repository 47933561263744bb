/*
 * Opens a block reference for writing inside a transaction, finds its first attribute and first
 * dynamic property whose tag or name matches a given name, and passes both to a callback. The
 * transaction is committed after the callback, and the callback's result is returned. The
 * dynamic-property helpers here and the attribute helpers are small callbacks over this shared
 * routine.
 */
using System;
using System.Linq;

using Autodesk.AutoCAD.DatabaseServices;

namespace Attribute_Plus.Block_Functions
{
    public static class Block_Handler
    {
        public static string GetDynamicProperty(ObjectId id, string name) => Open(id, name, (a, p) => p?.Value)?.ToString();

        /// <summary>
        /// The property must exist: with none, p is null and the assignment throws before Commit,
        /// so the transaction is disposed without committing.
        /// </summary>
        public static void SetDynamicProperty(ObjectId id, string name, double value) => Open(id, name, (a, p) => p.Value = value);

        // Hands on the block's attribute and dynamic property of that name, in a transaction.
        internal static object Open(ObjectId id, string name, Func<AttributeReference, DynamicBlockReferenceProperty, object> action)
        {
            using var tr = HostApplicationServices.WorkingDatabase.TransactionManager.StartTransaction();
            var block = tr.GetObject(id, OpenMode.ForWrite) as BlockReference;
            bool Named(string s) => name.Equals(s, StringComparison.OrdinalIgnoreCase);
            // Matching ignores case, so "height" finds the tag HEIGHT. Either argument is null
            // when nothing matches, or when the id is not a block reference.
            var result = action(
                block?.AttributeCollection.Cast<ObjectId>().Select(a => (AttributeReference)tr.GetObject(a, OpenMode.ForWrite)).FirstOrDefault(a => Named(a.Tag)),
                block?.DynamicBlockReferencePropertyCollection.Cast<DynamicBlockReferenceProperty>().FirstOrDefault(p => Named(p.PropertyName)));
            tr.Commit();
            return result;
        }
    }
}
