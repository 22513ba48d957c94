// STAND-IN for the SDK's administrative sync client (cloud sync service, see NetworkStandIn.cs).
// 058 only creates it; none of its operations is called in the tree.
namespace WelreVo.NetStandard20.Clients
{
    public class AdminClient
    {
        private readonly PelmeLia _apiCall;

        public AdminClient(PelmeLia apiCall)
        {
            _apiCall = apiCall;
        }
    }
}
