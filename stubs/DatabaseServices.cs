// A stand-in for AutoCAD's .NET API, with only what src/ and example/ call.

namespace Autodesk.AutoCAD.DatabaseServices;

public static class HostApplicationServices { public static Database WorkingDatabase { get; } = new(); }
public class TransactionManager { public Transaction StartTransaction() => new(); }
public enum OpenMode { ForWrite }
public struct ObjectId { internal DBObject Object; }
public class DBObject { public ObjectId ObjectId => new() { Object = this }; }

public class Database { public TransactionManager TransactionManager { get; } = new(); public List<DBObject> Entities { get; } = new(); }

public class Transaction : IDisposable
{
    public DBObject GetObject(ObjectId id, OpenMode mode) => id.Object;
    /// <summary>
    /// Commit and Dispose do nothing here and edits apply at once, whereas AutoCAD rolls back a
    /// transaction disposed without Commit.
    /// </summary>
    public void Commit() { }
    public void Dispose() { }
}

public class BlockReference : DBObject
{
    public List<ObjectId> AttributeCollection { get; } = new();
    public List<DynamicBlockReferenceProperty> DynamicBlockReferencePropertyCollection { get; } = new();
}

public class DynamicBlockReferenceProperty { public string PropertyName { get; init; } public object Value { get; set; } }

public class AttributeReference : DBObject { public string Tag { get; set; } public string TextString { get; set; } }
