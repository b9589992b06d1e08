using System.Diagnostics.CodeAnalysis;
using Access;
using Access.Base;
using Access.Draft;
using Access.Interop;
using Data=Access.Base.Data;
using Reference=Access.Base.Reference;

namespace CalveDor.Structures
{
    /// <summary>
    /// This interactive fragment is used to launch minigames. Minigames can be quick-time events, a minigame or some kind of interactive slideshows. At least, it is a way to call a function inside the game to let the player enjoy an other kind of gameplay.
    /// </summary>
    ///
    /// <html><table border='0'>
    ///        <tr>
    ///            <th colspan='2'>
    ///            <b>Template Properties</b>
    ///            </th>
    ///        </tr>
    ///        <tr>
    ///            <td valign="top">MinigameType</td>
    ///            <td>
    ///              <p>Specifies which kind of Minigame has to be played.</p>
    ///            </td>
    ///        </tr>
    ///        <tr>
    ///            <td valign="top">MinigameConfig</td>
    ///            <td>
    ///              <p>Configuration pack for playing the selected minigame.</p>
    ///            </td>
    ///        </tr>
    /// </table></html>
    public static class MinigameExtensions
    {
        /// <summary>
        /// Turns the stored raw value into the MinigameType enum so callers can switch on named
        /// members.
        /// </summary>
        public static MinigameType GetMinigameType(this Minigame self)
        {
            // The cast does not validate. A value that matches no MinigameType member is still
            // returned, unnamed and without an exception, so callers need a default case.
            return (MinigameType)self.MinigameType;
        }
    }
}
