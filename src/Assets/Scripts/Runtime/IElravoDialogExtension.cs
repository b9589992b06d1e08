/*
 * Turns a dialog's Backgrounds list into background keys, one per listed entity, each built from
 * the entity's name.
 */
using System;
using System.Collections.Generic;
using CalveDor.Structures;

namespace CalveDor
{
    public static class IElravoDialogExtension
    {
        public static List<string> GetBackgrounds(this IElravoDialog dialog)
        {
            if (dialog.Backgrounds == null)
            {
                return new List<string>();
            }

            try
            {
                var backgrounds = dialog.Backgrounds.Deserialize<Entity>();
                var backgroundList = new List<string>(backgrounds.Count);

                foreach (var background in backgrounds)
                {
                    // Spaces become underscores and BG_ is added in front, so an entity named "Old
                    // Pier" yields "BG_Old_Pier".
                    backgroundList.Add($"BG_{background.Name.Replace(" ", "_")}");
                }

                return backgroundList;
            }
            catch (Exception e)
            {
                // Any exception thrown while reading the list is logged with the dialog's object
                // id, and an empty list is returned instead.
                JalbeVel.LogError($"Failed to read the backgrounds of dialog {dialog.Ref.ObjectId} : {e.Message}");
                return new List<string>();
            }
        }
    }
}
