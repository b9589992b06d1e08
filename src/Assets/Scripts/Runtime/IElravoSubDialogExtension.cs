/*
 * Reads speaker, listener, emotion and vignette data off a sub-dialog into plain values. Character
 * and vignette lists are deserialized through ListReferenceExtensions.Deserialize and wrapped in
 * Entity to reach names and technical names. Missing data gives an empty string, an empty list or
 * Emotions.Neutral. The two vignette readers also catch exceptions, log them with the sub-dialog's
 * technical name and return an empty list.
 */
using System;
using System.Collections.Generic;
using CalveDor.Structures;

namespace CalveDor
{
    public static class IElravoSubDialogExtension
    {
        public static string GetSpeakerTechnicalName(this IElravoSubDialog subDialog)
        {
            // Both the reference and its target object must be present; otherwise an empty string
            // is returned.
            if (subDialog.Speaker != null && subDialog.Speaker.ToObject != null)
            {
                // The speaker is wrapped as BaseCharacter first, and its Ref is then wrapped again
                // as Entity to read TechnicalName.
                var speaker = new BaseCharacter(subDialog.Speaker);
                var speakerEntity = new Entity(speaker.Ref);
                return speakerEntity.TechnicalName;
            }

            return string.Empty;
        }

        public static List<string> GetListenersTechnicalName(this IElravoSubDialog subDialog)
        {
            if (subDialog.Listeners == null)
            {
                return new List<string>();
            }

            // No exception is caught here, so a failure while deserializing or wrapping a listener
            // reaches the caller. The result keeps the list's order, with one technical name per
            // listener.
            var baseListeners = subDialog.Listeners.Deserialize<BaseCharacter>();
            var listeners = new List<string>(baseListeners.Count);

            foreach (var listener in baseListeners)
            {
                var listenerEntity = new Entity(listener.Ref);
                listeners.Add(listenerEntity.TechnicalName);
            }

            return listeners;
        }

        public static Emotions GetSpeakerEmotion(this IElravoSubDialog subDialog)
        {
            // A stored 0 maps to Emotions.Neutral; any other value is cast straight to Emotions.
            if (subDialog.Emotion == 0)
            {
                return Emotions.Neutral;
            }

            return (Emotions) subDialog.Emotion;
        }


        public static List<string> GetVignettes(this IElravoSubDialog subdialog)
        {
            if (subdialog.Vignettes == null)
            {
                return new List<string>();
            }

            try
            {
                var vignettes = subdialog.Vignettes.Deserialize<Entity>();
                var vignetteList = new List<string>(vignettes.Count);

                foreach (var vignette in vignettes)
                {
                    // Uses the same key format as dialog backgrounds but with a VG_ prefix, so
                    // "Red Door" becomes "VG_Red_Door".
                    vignetteList.Add($"VG_{vignette.Name.Replace(" ", "_")}");
                }

                return vignetteList;
            }
            catch (Exception e)
            {
                JalbeVel.LogError($"Failed to read the vignettes of {subdialog.TechnicalName} : {e.Message}");
                return new List<string>();
            }
        }

        public static List<Vignette> GetVignetteList(this IElravoSubDialog subdialog)
        {
            if (subdialog.Vignettes == null)
            {
                return new List<Vignette>();
            }

            try
            {
                var vignettes = subdialog.Vignettes.Deserialize<Entity>();
                var vignetteList = new List<Vignette>(vignettes.Count);

                // The sub-dialog has type and name slots for only the first three vignettes. From
                // the fourth vignette on, the type stays NotSet and the name stays empty.
                for (int i = 0; i < vignettes.Count; i++)
                {
                    var vignetteType = VignetteTypes.NotSet;
                    var vignetteName = string.Empty;

                    switch (i)
                    {
                        case 0:
                            vignetteType = (VignetteTypes) subdialog.VignetteType1;
                            vignetteName = subdialog.VignetteName1;
                            break;

                        case 1:
                            vignetteType = (VignetteTypes) subdialog.VignetteType2;
                            vignetteName = subdialog.VignetteName2;
                            break;

                        case 2:
                            vignetteType = (VignetteTypes) subdialog.VignetteType3;
                            vignetteName = subdialog.VignetteName3;
                            break;
                    }

                    var vignetteEntity = new Entity(vignettes[i].Ref);

                    // An empty slot name falls back to the vignette entity's TechnicalName. A slot
                    // name that is set is replaced by a key built from the sub-dialog:
                    // TechnicalName "Intro" at index 1 gives "Intro.VignetteName2".
                    if (string.IsNullOrEmpty(vignetteName))
                    {
                        vignetteName = vignetteEntity.TechnicalName;
                    }
                    else
                    {
                        vignetteName = subdialog.TechnicalName + ".VignetteName" + (i + 1);
                    }

                    // The display name uses the same VG_ format as GetVignettes, so both readers
                    // produce the same keys for a given list.
                    var vignette = new Vignette($"VG_{vignettes[i].Name.Replace(" ", "_")}", vignetteType, vignetteName);

                    vignetteList.Add(vignette);
                }

                return vignetteList;
            }
            catch (Exception e)
            {
                JalbeVel.LogError($"Failed to read the vignettes of {subdialog.TechnicalName} : {e.Message}");
                return new List<Vignette>();
            }
        }
    }
}
