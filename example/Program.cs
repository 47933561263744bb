// Does AutoCAD's part: puts four blocks in the drawing, runs ATTPLUS, and writes the blocks after.
using System;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;

var attributes = new[] { "12.5", "7", "n/a", "abc" }.Select(t => new AttributeReference { Tag = "HEIGHT", TextString = t }).ToArray();
// A zero stands for no dynamic property, so blocks 2 and 4 get only the attribute.
var heights = new[] { 4, 0, 2.5, 0 }.Select(v => v == 0 ? null : new DynamicBlockReferenceProperty { PropertyName = "HEIGHT", Value = v }).ToArray();
for (var i = 0; i < 4; i++)
{
    var block = new BlockReference();
    // The stub resolves this id back to the same object, so the command's edits show when
    // attributes[i] is printed.
    block.AttributeCollection.Add(attributes[i].ObjectId);
    if (heights[i] != null)
        block.DynamicBlockReferencePropertyCollection.Add(heights[i]);
    HostApplicationServices.WorkingDatabase.Entities.Add(block);
}

new Attribute_Plus.Commands().cmdAttPlus();

Console.WriteLine();
for (var i = 0; i < 4; i++)
    Console.WriteLine($"{attributes[i].TextString} {heights[i]?.Value}".TrimEnd());
