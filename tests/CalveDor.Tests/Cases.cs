/*
 * Builds small cases in the XML exchange format and gives the tests a base class that drives the
 * static JalbeVel facade. Cases writes Object, Member and Connection elements as strings, wraps
 * them in one root element and turns them into UTF-8 bytes. FacadeTest.Play hands those bytes to
 * JalbeVel.SetupRepository and then calls SetupAvailableTasks. The facade's logs, repository and
 * progression are static, so FacadeTest sends the logs to lists owned by each test and, after each
 * test, resets progression and shuts the facade down; the assembly also turns off parallel test
 * runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Access.Base;
using CalveDor;
using CalveDor.Structures;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CalveDor.Tests
{
    /// <summary>Small cases in the XML exchange format; a connection's id is its owner's id * 100 + its index.</summary>
    internal static class Cases
    {
        /// <summary>
        /// Each id in next becomes a Connection child whose id is id * 100 plus its index and whose
        /// Target is that id, so Obj(3, ..., 4, 5) gives connection 300 to 4 and connection 301 to
        /// 5; inner markup, including nested objects, comes before the connections.
        /// </summary>
        public static string Obj(uint id, ushort classId, ushort templateId, string inner, params uint[] next)
        {
            var links = string.Concat(next.Select((target, i) => $"<Connection Id=\"{id * 100 + i}\" Target=\"{target}\" />"));
            return $"<Object Id=\"{id}\" ClassId=\"{classId}\" TemplateId=\"{templateId}\">{inner}{links}</Object>";
        }

        public static string Fragment(uint id, ushort templateId, string technicalName, params uint[] next)
        {
            // Every fragment made here shares one fixed class id and carries its name as the
            // TechnicalName member.
            return Obj(id, 65521, templateId, Member("TechnicalName", technicalName), next);
        }

        public static string Member(string name, object value)
        {
            // The value is written as it stands, with no XML escaping, so it must not contain
            // markup characters.
            return $"<Member Name=\"{name}\">{value}</Member>";
        }

        public static byte[] Bytes(params string[] objects)
        {
            // The stub repository reads the Object children of the root element, whatever that
            // root is named.
            return Encoding.UTF8.GetBytes("<Elravo>" + string.Concat(objects) + "</Elravo>");
        }

        public static string File(byte[] content)
        {
            // A new GUID gives each written file its own name in the temp folder.
            var path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), Guid.NewGuid() + ".xml");
            System.IO.File.WriteAllBytes(path, content);
            return path;
        }

        /// <summary>
        /// start 1 > dialogue 2 (lines 21, 22, 23) > stars wall 3 > hidden object scene 4 and hidden clue 5
        /// > kill 6 > jump 7 > next case 8; a minigame 9 off the flow; characters 50, 51; entities 60 to 64.
        /// </summary>
        public static readonly string[] Murder =
        {
            Fragment(1, 61404, "Start", 2),
            Obj(2, 65489, 61609, Member("TechnicalName", "Dlg_Arrival") + Member("Backgrounds", "60")
                + Obj(21, 65503, 47728, Member("TechnicalName", "Line21") + Member("Speaker", 50)
                    + Member("Listeners", "50 51") + Member("Text", "Who found the body?"), 22)
                + Obj(22, 65503, 47719, Member("TechnicalName", "Line22") + Member("Speaker", 51) + Member("Emotion", 2)
                    + Member("Vignettes", "61 62") + Member("VignetteType1", 3) + Member("VignetteName2", "Door")
                    + Member("Text", "I did."), 23)
                + Obj(23, 65503, 0, Member("TechnicalName", "Line23") + Member("Text", "Untemplated.")), 21, 3),
            Fragment(3, 3044, "Wall_Chapter2", 4, 5),
            Fragment(4, 25796, "Hos_Library", 6),
            Obj(5, 65521, 51609, Member("TechnicalName", "Clue_Study") + Member("Clues", "0x3F 0x40"), 6),
            Fragment(6, 34175, "Kill_Butler", 7),
            Obj(7, 65520, 0, Member("Connection", 700), 8),
            Fragment(8, 47737, "Next_Case2"),
            Obj(9, 65521, 21925, Member("TechnicalName", "Game_Lab") + Member("MinigameType", 4)),
            Obj(50, 65518, 36421, Member("Name", "Inspector Calve") + Member("TechnicalName", "Chr_Calve") + Member("CharacterName", "Calve")),
            Obj(51, 65518, 36421, Member("Name", "Dora Veld") + Member("TechnicalName", "Chr_Dora")),
            Obj(60, 65518, 0, Member("Name", "Manor Hall")),
            Obj(61, 65518, 0, Member("Name", "Library Door") + Member("TechnicalName", "Vgn_Door")),
            Obj(62, 65518, 0, Member("Name", "Old Safe") + Member("TechnicalName", "Vgn_Safe")),
            Obj(63, 65518, 0, Member("Name", "Torn Letter")),
            Obj(64, 65518, 0, Member("Name", "Silver Key")),
        };
    }

    /// <summary>The facade is static: each test starts from a clean repository and progression and reads the logs.</summary>
    public abstract class FacadeTest : IDisposable
    {
        protected readonly List<string> Logs = new List<string>();
        protected readonly List<string> Errors = new List<string>();

        protected FacadeTest()
        {
            // Each test instance sends both logs to its own lists, so Errors holds only what that
            // test caused.
            JalbeVel.Log = Logs.Add;
            JalbeVel.LogError = Errors.Add;
        }

        public void Dispose()
        {
            // Progression is reset before Shutdown, so the next test starts with nothing completed
            // and an empty repository.
            JalbeVel.ResetProgression();
            JalbeVel.Shutdown();
        }

        protected static void Play(params string[] objects)
        {
            // The repository has to be loaded before SetupAvailableTasks works out what is
            // available.
            JalbeVel.SetupRepository(Cases.Bytes(objects));
            JalbeVel.SetupAvailableTasks();
        }

        protected static Reference Ref(uint id)
        {
            return new Reference(new Access.Interop.Native.Reference { ObjectId = id });
        }

        protected static void Complete(params uint[] ids)
        {
            foreach (var id in ids)
            {
                // Completes the ids in the order given, which matters when a fragment unlocks only
                // after all of its predecessors are done.
                JalbeVel.CompleteFragment(new FlowFragment(id));
            }
        }

        protected static uint[] Available()
        {
            // Merges the ids of available FlowFragments and Dialogues and sorts them, so the
            // assertions can compare plain ascending arrays.
            return JalbeVel.FindAvailableFragmentsOfType<FlowFragment>().Select(f => f.Ref.ObjectId)
                .Concat(JalbeVel.FindAvailableFragmentsOfType<Dialogue>().Select(f => f.Ref.ObjectId))
                .OrderBy(id => id).ToArray();
        }
    }
}
