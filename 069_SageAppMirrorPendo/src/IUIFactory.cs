/*
 * COM-visible guide dialog presenter: ShowDialog under an owner handle, CloseDialogs, and
 * IsPresenting.
 */
using System;
using System.Runtime.InteropServices;

namespace Sage.AppMirror.Pendo
{
    [ComVisible(true), Guid("9C3A1C14-CA7A-41DE-959B-5DF52BF50C7F")]
    public interface IUIFactory
    {
        int ShowDialog(OPGuideEventArgs args, int ownerHWnd);

        void CloseDialogs();

        bool IsPresenting { get; }
    }
}
