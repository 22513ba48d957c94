/*
 * Declares a COM-visible, late-bound (IDispatch) contract for an email template: name, subject,
 * body, layout path and error code, loaded by GetTemplate from a path.
 */
namespace Sage.Core.Email
{
    using System.Runtime.InteropServices;

    [GuidAttribute("8226e0cb-26ad-4ed8-bdb9-dd1ecd1e1c77")]
    [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsIDispatch)]
    [ComVisibleAttribute(true)]
    public interface IEmailTemplates
    {
        string Name { get; set; }

        string Subject { get; set; }

        string Body { get; set; }

        string FileLayoutPath { get; set;}

        int Error { get; set; }

        void GetTemplate( string templatePath );
    }
}
