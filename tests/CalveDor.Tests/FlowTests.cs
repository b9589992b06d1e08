/*
 * Checks the JalbeVel facade against the Murder case from Cases. The tests cover which fragments
 * become available as others are completed, how progression is saved, restored and reset, and how
 * fragments are found by template or class. They also follow fragments forward and back along
 * their connections and read dialogues as typed lines. Each test loads its case through
 * FacadeTest.Play, so it starts from a fresh repository and empty progression, and it reads logged
 * errors from the Errors list.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using CalveDor.Structures;
using Xunit;

namespace CalveDor.Tests
{
    public class FlowTests : FacadeTest
    {
        [Fact]
        public void SetupAvailableTasks_MakesWhatFollowsTheStartAvailable()
        {
            Play(Cases.Murder);

            // Start 1 counts as done once setup runs, so only dialogue 2, which follows it, is
            // available; the hidden object scene 4 lies further along.
            Assert.Equal(new uint[] { 2 }, Available());
            Assert.Equal(2u, Assert.Single(JalbeVel.FindAvailableFragmentsOfType<BaseDialogue>()).Ref.ObjectId);
            Assert.Empty(JalbeVel.FindAvailableHiddenObjectScenes());
        }

        [Fact]
        public void CompleteFragment_UnlocksAFragmentOnceAllItsPredecessorsAreDone()
        {
            Play(Cases.Murder);
            // Wall 3 leads to both 4 and 5, so completing 2 and then 3 opens both of them.
            Complete(2, 3);
            Assert.Equal(4u, Assert.Single(JalbeVel.FindAvailableHiddenObjectScenes()).Ref.ObjectId);
            Assert.Equal(new uint[] { 4, 5 }, Available());

            // Kill 6 has two predecessors, 4 and 5, so completing 4 alone leaves 6 locked and 5
            // still open.
            Complete(4);
            Assert.Equal(new uint[] { 5 }, Available());
            Assert.False(JalbeVel.IsFragmentCompleted(new FlowFragment(5u)));

            Complete(5);
            Assert.True(JalbeVel.IsFragmentCompleted(new FlowFragment(5u)));
            Assert.Equal(new uint[] { 6 }, Available());
            // 6 leads to jump 7, which the facade passes through to next case 8, so 8 becomes
            // available and 7 does not.
            Complete(6);
            Assert.Equal(new uint[] { 8 }, Available());
        }

        [Fact]
        public void CompleteFragment_TellsRegisteredListenersOnly()
        {
            Play(Cases.Murder);
            var completed = new List<uint>();
            void Listener(uint id) => completed.Add(id);

            JalbeVel.RegisterToFragmentCompleted(Listener);
            Complete(2);
            // Once the listener is removed, completing 3 adds nothing, so only 2 is recorded.
            JalbeVel.UnregisterToFragmentCompleted(Listener);
            Complete(3);

            Assert.Equal(new uint[] { 2 }, completed);
        }

        [Fact]
        public void Progression_IsSavedRestoredAndReset()
        {
            Play(Cases.Murder);
            Complete(2, 3);
            // The saved text is the completed ids in order, each followed by a comma, with start 1
            // first.
            Assert.Equal("1,2,3,", JalbeVel.GetProgression());

            JalbeVel.ResetProgression();
            Assert.Equal(string.Empty, JalbeVel.GetProgression());

            JalbeVel.Shutdown();
            // The progression is set before the case loads; "three" and the empty entry give no
            // ids, 2 and 3 are restored, and setup then appends start 1, giving "2,3,1,".
            JalbeVel.SetProgression("2, three,,3");
            Play(Cases.Murder);
            Assert.Equal("2,3,1,", JalbeVel.GetProgression());
            Assert.Equal(new uint[] { 4, 5 }, Available());
        }

        [Fact]
        public void GetFragmentObjectIdOfAllChapter_ListsTheStartAndTheStarsWalls()
        {
            Play(Cases.Murder);

            // The start fragment 1 and the stars wall 3 are listed; no other object in the case
            // is.
            Assert.Equal(new uint[] { 1, 3 }, JalbeVel.GetFragmentObjectIdOfAllChapter());
        }

        [Fact]
        public void FragmentsOfType_AreFoundByTemplateOrClass()
        {
            Play(Cases.Murder);

            Assert.Equal(3u, Assert.Single(JalbeVel.FindFragmentsOfType<BaseStarsWall>()).Ref.ObjectId);
            // Entities 60 to 64 share the characters' class but have template 0, so only 50 and 51
            // match.
            Assert.Equal(new uint[] { 50, 51 }, JalbeVel.GetFragmentsOfType<BaseCharacter>().Select(c => c.Ref.ObjectId));
            Assert.Equal(new uint[] { 21, 22, 23 }, JalbeVel.GetFragmentsOfType<DialogueFragment>().Select(c => c.Ref.ObjectId));
            // Of the two references given, only 5 is a hidden clue.
            Assert.Equal(5u, Assert.Single(JalbeVel.GetListForType<BaseHiddenClue>(new[] { Ref(4), Ref(5) })).Ref.ObjectId);
        }

        [Fact]
        public void GetNextFragments_SortsByTypeAndFollowsJumps()
        {
            Play(Cases.Murder);

            var afterWall = JalbeVel.GetNextFragments(new BaseStarsWall(3u));
            // The result is keyed by template id: 25796 holds scene 4 and 51609 holds clue 5, two
            // fragments in all.
            Assert.Equal(4u, ((IList<BaseHiddenObjectScene>)afterWall[25796]).Single().Ref.ObjectId);
            Assert.Equal(5u, ((IList<BaseHiddenClue>)afterWall[51609]).Single().Ref.ObjectId);
            Assert.Equal(2, afterWall.Values.Sum(list => ((ICollection)list).Count));

            var afterKill = JalbeVel.GetNextFragments(new BaseKill(6u));
            // Kill 6 connects only to jump 7, whose Connection member 700 is its own first
            // connection, which targets 8; the result therefore holds next case 8.
            Assert.Equal(8u, ((IList<NextCase>)afterKill[47737]).Single().Ref.ObjectId);
            Assert.Equal(new uint[] { 8 }, JalbeVel.FindNextFragments(Ref(6).Ref).Select(r => r.Ref.ObjectId));
        }

        [Fact]
        public void GetPreviousFragments_ListsWhatLeadsToAFragment()
        {
            Play(Cases.Murder);

            var previous = JalbeVel.GetPreviousFragments(new BaseKill(6u));

            // 4 comes before 5 and is typed by its template as a hidden object scene.
            Assert.Equal(new uint[] { 4, 5 }, previous.Select(f => f.Ref.ObjectId));
            Assert.IsType<BaseHiddenObjectScene>(previous[0]);
            Assert.Equal(3u, Assert.Single(JalbeVel.GetPreviousFragments(new BaseHiddenClue(5u))).Ref.ObjectId);
        }

        [Fact]
        public void GetNextFragmentsRecursive_ListsWhatIsStillToDo()
        {
            Play(Cases.Murder);
            Complete(2, 3, 4);

            var todo = JalbeVel.GetNextFragmentsRecursive();

            // With 2, 3 and 4 completed, the expected list holds a null first entry, then the next
            // case and then the clue.
            Assert.Equal(new[] { null, typeof(NextCase), typeof(BaseHiddenClue) }, todo.Select(f => f?.GetType()));

            JalbeVel.ResetProgression();
            JalbeVel.Shutdown();
            // Scene 3 can be reached both from the start and through wall 2, yet it is expected
            // only once.
            Play(Cases.Fragment(1, 61404, "Start", 2, 3, 4), Cases.Fragment(2, 3044, "Wall", 3),
                Cases.Fragment(3, 25796, "Hos_Hall"), Cases.Fragment(4, 25796, "Hos_Cellar"));
            Assert.Equal(new uint[] { 2, 3, 4 }, JalbeVel.GetNextFragmentsRecursive().Select(f => f.Ref.ObjectId));
        }

        [Fact]
        public void GetDialogContents_GivesTheLinesInOrderAndLogsAnUntemplatedOne()
        {
            Play(Cases.Murder);

            var lines = JalbeVel.GetDialogContents(new BaseDialogue(2u));

            // Lines follow their connections 21, 22, 23; templates 47728 and 47719 pick the two
            // subclasses, and template 0 falls back to a plain DialogueFragment.
            Assert.Equal(new[] { typeof(TextoDialogueFragment), typeof(SubDialogDialogueFragment), typeof(DialogueFragment) },
                lines.Select(l => l.GetType()));
            Assert.Equal(new[] { "Who found the body?", "I did.", "Untemplated." }, lines.Select(l => l.Text));
            Assert.Equal("Dialog Fragment does not use a template. Technical Name:Line23 with text:\nUntemplated.", Assert.Single(Errors));
        }

        [Fact]
        public void GetMainCharacterByName_FindsTheCharacter()
        {
            Play(Cases.Murder);

            Assert.Equal(51u, JalbeVel.GetMainCharacterByName("Dora Veld").Ref.ObjectId);
            // The name is matched as a pattern, so "?" stands for one character and "*" for any
            // run, and "Insp?ctor *" finds "Inspector Calve".
            Assert.Equal(50u, JalbeVel.GetMainCharacterByName("Insp?ctor *").Ref.ObjectId);
            Assert.Null(JalbeVel.GetMainCharacterByName("Nobody"));
        }
    }
}
