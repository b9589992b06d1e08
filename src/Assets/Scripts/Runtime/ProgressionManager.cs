/*
 * Records completed fragment ids in a static dictionary that every ProgressionManager instance
 * shares. Completions arrive through the callback registered with JalbeVel in the constructor.
 * GetProgression saves the record as a comma-separated string, and SetProgression merges such a
 * string back in.
 */
using System;
using System.Collections.Generic;
using Access.Base;

namespace CalveDor
{
    public class ProgressionManager : IProgressionManager
    {
        /// <summary>
        /// Only whether a key is present matters; the stored value is always true.
        /// </summary>
        private static Dictionary<uint, bool> mFragmentProgression = new Dictionary<uint, bool>();

        public ProgressionManager()
        {
            // Each new instance registers its callback again. Because OnFragmentCompleted skips
            // ids already present, repeated calls for one id still leave a single entry.
            JalbeVel.RegisterToFragmentCompleted(OnFragmentCompleted);
        }

        public override void OnFragmentCompleted(uint aId)
        {
            if (!mFragmentProgression.ContainsKey(aId))
            {
                mFragmentProgression.Add(aId, true);
            }
        }

        public override bool IsFragmentCompleted(Reference aRef)
        {
            if (mFragmentProgression.ContainsKey(aRef.ToObject.Id))
            {
                return true;
            }

            return false;
        }

        public override bool IsFragmentCompleted(uint objectId)
        {
            if (mFragmentProgression.ContainsKey(objectId))
            {
                return true;
            }

            return false;
        }

        public override string GetProgression()
        {
            String progression = String.Empty;
            foreach (var value in mFragmentProgression)
            {
                // Every id is followed by a comma, so ids 5 and 12 give "5,12,", and an empty
                // record gives an empty string.
                progression += value.Key + ",";
            }

            return progression;
        }

        public override void SetProgression(string progression)
        {
            // Ids are merged into the current record rather than replacing it. For " 7, 9,,x," the
            // ids 7 and 9 are added, while the empty and non-numeric pieces fail TryParse and are
            // skipped. A null string throws in Split.
            var fragments = progression.Split(',');

            foreach (var fragment in fragments)
            {
                long t;
                if (long.TryParse(fragment.Trim(), out t))
                {
                    if (!mFragmentProgression.ContainsKey((uint) t))
                    {
                        mFragmentProgression.Add((uint) t, true);
                    }
                }
            }
        }

        public override void ResetProgression()
        {
            // Clears the shared dictionary, which empties the record for all instances.
            mFragmentProgression.Clear();
        }
    }
}
