/*
 * COM-visible view of one guide event as handlers receive it: guide identity and kind, step,
 * requested window placement and size, and any action or dismissal. WindowSizable and
 * WindowModeless are the only settable properties, and SetWindowLocation and SetWindowSize are the
 * only setters, so these are the parts a receiver can change.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Sage.AppMirror.Pendo
{
    [ComVisible(true), Guid("0994DA04-2FE0-42A9-A7EC-3E2CD0F4922C")]
    public interface IOPGuideEventArgs
    {
        string Module { get; }
        string Feature { get; }
        string Id { get; }
        string Url { get; }
        string Name { get; }
        string Kind { get; }
        int Steps { get; }
        string LaunchMethod { get; }
        bool AutoHeight { get; }
        int Width { get; }
        int Height { get; }
        string Action { get; }
        bool IsWalkthrough { get; }
        /// <summary>
        /// Reads a value by name, for data outside the fixed properties.
        /// </summary>
        string TryGetValue(string name);
        int WindowLocationX { get; }
        int WindowLocationY { get; }
        int WindowSizeWidth { get; }
        int WindowSizeHeight { get; }
        string RequestUrl { get; }
        bool Dismissed { get; }
        string Key { get; }
        bool WindowSizable { get; set; }
        bool WindowModeless { get; set; }
        void SetWindowLocation(int x, int y);
        void SetWindowSize(int w, int h);
        int Step { get; }
        /// <summary>
        /// The handle is an int, the same type as the owner handle that IUIFactory.ShowDialog
        /// takes.
        /// </summary>
        int ClientWindowHandle { get; }
        string CId { get; }
        bool IsReplay { get; }
    }
}
