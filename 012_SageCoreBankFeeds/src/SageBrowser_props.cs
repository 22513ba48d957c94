using System.Windows.Forms;

namespace Sage.Core.BankFeeds
{
    internal partial class SageBrowser: System.Windows.Forms.Form
    {
    }
}
