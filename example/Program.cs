// Plays a case through the JalbeVel facade, the way the game's scripts do:
// dotnet run --project example [case.xml] [main character's name]
using System;
using System.Collections.Generic;
using System.Linq;
using CalveDor;
using CalveDor.Structures;

// With no arguments the case path falls back to case.xml in AppContext.BaseDirectory.
var casePath = args.Length > 0 ? args[0] : System.IO.Path.Combine(AppContext.BaseDirectory, "case.xml");
// Two arguments use the second as the name and none uses the default name. Exactly one argument (a
// case path alone) gives null, which skips the character report at the end.
var mainCharacter = args.Length > 1 ? args[1] : args.Length == 0 ? "Inspector Calve" : null;

// The callbacks are assigned before Init and SetupRepository, so any message those calls send
// through them reaches the console.
JalbeVel.Log = message => Console.WriteLine($"[log] {message}");
JalbeVel.LogError = message => Console.WriteLine($"[error] {message}");

JalbeVel.Init(false);
JalbeVel.SetupRepository(casePath);
// An ObjectId of 0 on the first fragment is taken to mean no case, and the program returns before
// any task setup.
if (JalbeVel.FirstFragment.ObjectId == 0)
{
    Console.WriteLine("No case to play.");
    return;
}

JalbeVel.SetupAvailableTasks();
// Each pass plays and completes every fragment found, then queries again. The loop ends only when
// a query finds nothing, so it relies on CompleteFragment changing what is available.
for (var available = Available(); available.Count > 0; available = Available())
{
    foreach (var fragment in available)
    {
        Play(fragment);
        JalbeVel.CompleteFragment(fragment);
    }
}

Console.WriteLine("Chapters: " + string.Join(", ", JalbeVel.GetFragmentObjectIdOfAllChapter().Select(id => $"0x{id:X}")));
Console.WriteLine("Progression: " + JalbeVel.GetProgression());
if (mainCharacter != null)
{
    var character = JalbeVel.GetMainCharacterByName(mainCharacter);
    Console.WriteLine(character == null ? $"No character is named {mainCharacter}"
        : $"Main character {mainCharacter}: {new Entity(character.Ref).TechnicalName}, age {character.Age}");
}

JalbeVel.Shutdown();

// The queries are chained in a fixed order, so within a pass dialogues come first and
// BreakingChange last. ToList fixes the set before the caller starts completing fragments from it.
static List<IElravoObject> Available()
{
    return Of<BaseDialogue>().Concat(Of<BaseStarsWall>()).Concat(Of<BaseTimeWall>())
        .Concat(Of<BaseHiddenObjectScene>()).Concat(Of<BaseHiddenClue>()).Concat(Of<Minigame>())
        .Concat(Of<BaseKill>()).Concat(Of<NextCase>()).Concat(Of<BaseArrest>()).Concat(Of<ArrestDialog>())
        .Concat(Of<ExaminationDialog>()).Concat(Of<MeetingDialog>()).Concat(Of<KillDialog>())
        .Concat(Of<IncludedCharacters>()).Concat(Of<BreakingChange>()).ToList();
}

static IEnumerable<IElravoObject> Of<T>() where T : IElravoObject
{
    return JalbeVel.FindAvailableFragmentsOfType<T>().Cast<IElravoObject>();
}

static void Play(IElravoObject fragment)
{
    Console.WriteLine($"{fragment.GetType().Name} {new Entity(fragment.Ref).TechnicalName}");
    // The type checks are independent, so a fragment matching several gets each section. Listener
    // and vignette parts are dropped from a line when their joined text is empty.
    if (fragment is IElravoDialog dialog)
    {
        Console.WriteLine("  backgrounds: " + string.Join(", ", dialog.GetBackgrounds()));
        foreach (var line in JalbeVel.GetDialogContents(dialog))
        {
            var listeners = string.Join(", ", line.GetListenersTechnicalName());
            var vignettes = string.Join(", ", line.GetVignetteList().Select(v => $"{v.Name} ({v.VignetteType}, {v.TechnicalName})"));
            Console.WriteLine($"  {line.GetType().Name} {line.GetSpeakerTechnicalName()} ({line.GetSpeakerEmotion()})"
                + (listeners.Length > 0 ? $" to {listeners}" : "") + $": {line.Text}"
                + (vignettes.Length > 0 ? $" [vignettes: {vignettes}]" : ""));
        }
    }

    if (fragment is BaseHiddenClue clue)
    {
        Console.WriteLine("  clues: " + string.Join(", ", clue.GetClues().Select(c => c.Name)));
    }

    if (fragment is Minigame minigame)
    {
        Console.WriteLine("  minigame: " + minigame.GetMinigameType());
    }
}
