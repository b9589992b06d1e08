/*
 * Declares the settable data a dialog object exposes on top of the object handle and reference it
 * inherits from IElravoObject.
 */
using System;
using Access.Base;
using Access.Draft;
using Access.Interop;
using CalveDor.Structures;
using Convert=Access.Interop.Convert;
using Reference=Access.Interop.Native.Reference;

namespace CalveDor
{
    public interface IElravoDialog : IElravoObject
    {
        sbyte DialogType { get; set; }
        ListReference Backgrounds { get; set; }
        sbyte Side { get; set; }
        string ToDoDetails { get; set; }
        string ToDoSummary { get; set; }
        string WallID { get; set; }
    }
}
