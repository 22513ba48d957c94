// STAND-IN for the SDK's account client (cloud sync service, see NetworkStandIn.cs).
// 058 only creates it; none of its operations is called in the tree.
namespace WelreVo.NetStandard20.Clients
{
    public class AccountClient
    {
        private readonly PelmeLia _apiCall;

        public AccountClient(PelmeLia apiCall)
        {
            _apiCall = apiCall;
        }
    }
}
