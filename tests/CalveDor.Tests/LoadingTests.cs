/*
 * Tests the JalbeVel facade end to end. Each test loads a case into the repository from a file
 * path or from raw bytes built by Cases, then checks what the facade and the wrapper types read
 * back, along with the Logs and Errors collections kept by the FacadeTest base. Load failures are
 * expected to arrive as Errors entries rather than exceptions, so some tests load several times
 * and compare the messages in call order. The wrappers read objects by id from the case loaded
 * last, so SetupRepository comes first in nearly every test.
 */
using System;
using System.Linq;
using System.Text;
using Access;
using CalveDor.Structures;
using Xunit;

namespace CalveDor.Tests
{
    public class LoadingTests : FacadeTest
    {
        [Fact]
        public void Init_ChoosesTheRuntimeBinding()
        {
            // The flag picks the binding: true gives All and false gives Plugin. The second call
            // checks that a later Init replaces the earlier choice.
            JalbeVel.Init(true);
            Assert.Equal(Capi.CapiBinding.All, Capi.PluginBinding);
            JalbeVel.Init(false);
            Assert.Equal(Capi.CapiBinding.Plugin, Capi.PluginBinding);
        }

        [Fact]
        public void SetupRepository_FromFile_StartsAtTheStartingPointAndLogsSuccess()
        {
            var path = Cases.File(Cases.Bytes(Cases.Murder));
            JalbeVel.SetupRepository(path);

            // With no starting id given, object 1 becomes the first fragment and already counts as
            // completed right after loading.
            Assert.Equal(1u, JalbeVel.FirstFragment.ObjectId);
            Assert.True(JalbeVel.IsFragmentCompleted(new FlowFragment(1u)));
            Assert.Equal(new[] { $"Elravo Repository initialize with File [{path}]" }, Logs);
            Assert.Empty(Errors);
        }

        [Fact]
        public void SetupRepository_FromBytes_AtAChosenStarsWall()
        {
            // The second argument makes object 3 the first fragment. SetupAvailableTasks has to
            // run before Available can report the tasks that follow from it, here 4 and 5.
            JalbeVel.SetupRepository(Cases.Bytes(Cases.Murder), 3u);
            JalbeVel.SetupAvailableTasks();

            Assert.Equal(3u, JalbeVel.FirstFragment.ObjectId);
            Assert.Equal(new uint[] { 4, 5 }, Available());
            Assert.Equal(new[] { "Elravo Repository initialize with raw data" }, Logs);
        }

        [Fact]
        public void SetupRepository_LogsEachLoadError()
        {
            // Three failing loads: a missing file, truncated XML, and bytes in another format.
            // None of them throws or logs success, and each adds one error in call order.
            JalbeVel.SetupRepository("/no/such/case.xml");
            JalbeVel.SetupRepository(Cases.File(Encoding.UTF8.GetBytes("<Elravo><Object")));
            JalbeVel.SetupRepository(Encoding.UTF8.GetBytes("ARTC binary case"));

            Assert.Empty(Logs);
            // StartsWith is used because each message carries more detail after this prefix.
            Assert.Collection(Errors,
                e => Assert.StartsWith("Failed to load: cannot read file [/no/such/case.xml]", e),
                e => Assert.StartsWith("Failed to load: malformed XML", e),
                e => Assert.StartsWith("Failed to load case from raw data : the binary exchange format", e));
        }

        [Fact]
        public void SetupRepository_LogsAMissingOrSecondStartingPoint()
        {
            // The first case has no starting point and the second has two. Each load adds one
            // error, and the messages are compared whole.
            JalbeVel.SetupRepository(Cases.Bytes(Cases.Fragment(3, 3044, "Wall")));
            JalbeVel.SetupRepository(Cases.Bytes(Cases.Fragment(1, 61404, "Start"), Cases.Fragment(2, 61404, "Start2")));

            Assert.Equal(new[]
            {
                "There is no starting point in this case. You must Add one in Elravo",
                "There is more then one starting point in this case. You must remove them in Elravo"
            }, Errors);
        }

        [Fact]
        public void Deserialize_AndConvertElravoType_WrapAnObjectAsItsType()
        {
            JalbeVel.SetupRepository(Cases.Bytes(Cases.Murder));

            // Deserialize returns a wrapper of the object's own type, or null for object 6. The
            // clue references are read through ToManagedList and printed as hex ids.
            var clue = Assert.IsType<BaseHiddenClue>(JalbeVel.Deserialize(Ref(5)));
            Assert.Equal("0x3F 0x40", string.Join(" ", clue.Clues.List.ToManagedList().Select(r => $"0x{r.Ref.ObjectId:X}")));
            var line = Assert.IsType<DialogueFragment>(JalbeVel.Deserialize(Ref(23)));
            Assert.Equal("Untemplated.", line.Text);
            Assert.Equal(2u, line.Parent.Ref.ObjectId);
            Assert.Null(JalbeVel.Deserialize(Ref(6)));

            // ConvertElravoType rewraps the same object as another wrapper type, which exposes
            // flow-fragment members such as Connections.
            var fragment = JalbeVel.ConvertElravoType<BaseHiddenClueFlowFragment>(clue);
            Assert.Equal("Clue_Study", fragment.TechnicalName);
            Assert.Equal(6u, Assert.Single(fragment.Connections).Target.Ref.ObjectId);
        }

        [Fact]
        public void PresentationHelpers_ReadDialogsLinesCluesAndMinigames()
        {
            JalbeVel.SetupRepository(Cases.Bytes(Cases.Murder));
            // Lines come back in dialog order. The third line has no speaker, so its name reads as
            // an empty string rather than null.
            var lines = JalbeVel.GetDialogContents(new BaseDialogue(2u));

            Assert.Equal(new[] { "BG_Manor_Hall" }, new BaseDialogue(2u).GetBackgrounds());
            Assert.Equal("Chr_Calve", lines[0].GetSpeakerTechnicalName());
            Assert.Equal(new[] { "Chr_Calve", "Chr_Dora" }, lines[0].GetListenersTechnicalName());
            Assert.Equal(Emotions.Neutral, lines[0].GetSpeakerEmotion());
            Assert.Equal(Emotions.Angry, lines[1].GetSpeakerEmotion());
            Assert.Equal(string.Empty, lines[2].GetSpeakerTechnicalName());
            Assert.Equal(new[] { "VG_Library_Door", "VG_Old_Safe" }, lines[1].GetVignettes());
            Assert.Collection(lines[1].GetVignetteList(),
                v => Assert.Equal(("VG_Library_Door", VignetteTypes.Victim, "Vgn_Door"), (v.Name, v.VignetteType, v.TechnicalName)),
                v => Assert.Equal(("VG_Old_Safe", VignetteTypes.NotSet, "Line22.VignetteName2"), (v.Name, v.VignetteType, v.TechnicalName)));
            Assert.Equal(new[] { "Torn Letter", "Silver Key" }, new BaseHiddenClue(5u).GetClues().Select(c => c.Name));
            Assert.Equal(MinigameType.ExtractInfo, new Minigame(9u).GetMinigameType());

            // A small case whose Backgrounds and Vignettes members point at object 65. The getters
            // then return empty results and log an error instead of throwing.
            JalbeVel.SetupRepository(Cases.Bytes(Cases.Fragment(1, 61404, "Start"),
                Cases.Obj(2, 65489, 61609, Cases.Member("Backgrounds", "65")
                + Cases.Obj(21, 65503, 47719, Cases.Member("TechnicalName", "Line21") + Cases.Member("Vignettes", "65"))),
                Cases.Obj(65, 65518, 0, "")));
            Assert.Empty(new BaseDialogue(2u).GetBackgrounds());
            Assert.Empty(new SubDialogDialogueFragment(21u).GetVignettes());
            Assert.Empty(new SubDialogDialogueFragment(21u).GetVignetteList());
            // The first collected error is left out, and Split keeps only the text before " : ".
            // The vignette message appears twice because GetVignettes and GetVignetteList each log
            // their own failure.
            Assert.Equal(new[] { "Failed to read the backgrounds of dialog 2", "Failed to read the vignettes of Line21",
                "Failed to read the vignettes of Line21" }, Errors.Skip(1).Select(e => e.Split(" : ")[0]));
        }

        [Fact]
        public void Wrappers_ReadEditAndWriteBackAnObject()
        {
            JalbeVel.SetupRepository(Cases.Bytes(Cases.Murder));

            // Edits stay in this wrapper until WriteToRepository runs. Fresh wrappers on the same
            // id then read the written values.
            var character = new BaseCharacter(50u);
            Assert.Equal("Calve", character.CharacterName);
            character.CharacterName = "Calvé";
            character.Age = 52;
            character.WriteToRepository();
            Assert.Equal(("Calvé", 52), (new BaseCharacter(50u).CharacterName, new BaseCharacter(50u).Age));

            // This wrapper is found by technical name and refers to object 2, as the FlowFragment
            // read below shows. ReadFromRepository drops the unsaved edit, and AttachTo rebinds
            // the wrapper to object 4.
            var dialogue = new Dialogue("Dlg_Arrival");
            dialogue.TechnicalName = "Dlg_Morning";
            dialogue.WriteToRepository();
            Assert.Equal("Dlg_Morning", new FlowFragment(2u).TechnicalName);
            dialogue.TechnicalName = "edited";
            dialogue.ReadFromRepository();
            Assert.Equal("Dlg_Morning", dialogue.TechnicalName);
            dialogue.AttachTo(Ref(4).Ref);
            Assert.Equal("Hos_Library", dialogue.TechnicalName);

            // Each static member descriptor carries the member's name and an owner id.
            Assert.Equal(("Notes", (ushort)34175), (BaseKill.sNotes.Name, BaseKill.sNotes.OwnerId));
            Assert.Equal("TechnicalName", Dialogue.sTechnicalName.Name);
        }

        [Fact]
        public void Shutdown_ReleasesTheObjects()
        {
            JalbeVel.SetupRepository(Cases.Bytes(Cases.Murder));
            // After Shutdown, references resolve to null, building a wrapper throws, and type
            // queries return nothing.
            JalbeVel.Shutdown();

            Assert.Null(Ref(5).ToObject);
            Assert.Throws<Exception>(() => new BaseKill(6u));
            Assert.Empty(JalbeVel.GetFragmentsOfType<BaseKill>());
        }
    }
}
