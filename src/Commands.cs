/*
 * Implements the AutoCAD command ATTPLUS, which adds a nonzero integer to a numeric attribute
 * and/or dynamic block property that share one name, on each selected block. The name comes from a
 * user-scoped setting. While blocks are being selected, the "Attribute" keyword calls kwsHandler,
 * which can change that setting and save it. After selection the command re-reads the name, checks
 * the selection, the name and the increment, then passes them to addAttribute.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;

namespace Attribute_Plus
{
    public class Commands
    {
        [CommandMethod("ATTPLUS")]
        public void cmdAttPlus()
        {
            ObjectId[] ids;
            HashSet<string> keywords = new HashSet<string> { "Attribute" };

            string Attribute = Properties.Settings.Default.Attribute;

            User_Functions.User_Handler.WriteLine($"Operating on attribute : {Attribute}");

            var success = User_Functions.User_Handler.TrySelectEntities("Please select blocks to update : ", keywords, kwsHandler, out ids);
            // Read the setting again because kwsHandler may have changed it during selection;
            // otherwise the name read before the prompt would be used.
            Attribute = Properties.Settings.Default.Attribute;

            if(!(success && ids != null) || ids.Count() == 0)
            {
                User_Functions.User_Handler.WriteLine("Invalid selection");
                return;
            }

            if (string.IsNullOrWhiteSpace(Properties.Settings.Default.Attribute))
            {
                User_Functions.User_Handler.WriteLine("Invalid Attribute.");
                return;
            }

            success = User_Functions.User_Handler.TryGetInt($"Please Input the Increament for {Attribute} : ", out var number, 0);

            // A zero increment is rejected because adding it would change nothing.
            if (!number.HasValue || number.Value == 0)
            {

                User_Functions.User_Handler.WriteLine("Invalid Integer for increament.");
                return;
            }

            addAttribute(ids, Attribute, number.Value);

        }

        private void kwsHandler(string kw)
        {
            // The keyword is matched case-insensitively.
            if(string.Compare(kw, "attribute", ignoreCase: true) == 0)
            {
                User_Functions.User_Handler.WriteLine($"Operating on attribute : {Properties.Settings.Default.Attribute}");
                if (!User_Functions.User_Handler.TryGetString("Please Input Attribute : ", out var Attribute) || string.IsNullOrWhiteSpace(Attribute))
                {
                    User_Functions.User_Handler.WriteLine("Invalid Attribute.");
                    return;
                }

                // The new name is stored only when it is not blank, and Save keeps it for later
                // sessions.
                Properties.Settings.Default.Attribute = Attribute;
                Properties.Settings.Default.Save();

                User_Functions.User_Handler.WriteLine($"Operating on attribute : {Properties.Settings.Default.Attribute}");
            }
        }

        private void addAttribute(ObjectId[] ids, string attribute, int number)
        {
            foreach(var id in ids)
            {
                bool attrc = false, dynrc = false;
                double attrVal = 0.0, dynVal = 0.0;

                // Attribute Handling (if exist)
                var success = Block_Functions.Attribute_Handler.TryGetAttribute(id, attribute, out var attributeValue);

                // The attribute is used only if it is found, not blank and parses as a double.
                attrc = success && !string.IsNullOrWhiteSpace(attributeValue) && double.TryParse(attributeValue, out attrVal);

                // DynamicProperty Hanlding (if exist)
                var dyn = Block_Functions.Block_Handler.GetDynamicProperty(id, attribute);
                dynrc = !string.IsNullOrWhiteSpace(dyn) && double.TryParse(dyn, out dynVal);

                // A block with neither a usable attribute nor a usable dynamic property is
                // reported and skipped, and the loop moves on to the next block.
                if (!attrc && !dynrc)
                {
                    User_Functions.User_Handler.WriteLine("Faild to retreive attribute.");
                    continue;
                }

                // When both exist, each is updated from its own current value.
                if (attrc)
                {
                    // The sum is written back as text, for example "2.5" with increment 1 becomes
                    // "3.5".
                    Block_Functions.Attribute_Handler.SetAttribute(id, attribute, $"{(attrVal + number)}");
                }

                if (dynrc)
                {
                    Block_Functions.Block_Handler.SetDynamicProperty(id, attribute, dynVal + number);
                }
            }
        }
    }
}
