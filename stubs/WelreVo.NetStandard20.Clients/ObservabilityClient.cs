// STAND-IN for the SDK's observability client (cloud sync service, see NetworkStandIn.cs): keeps the
// events posted for a dataset in the in-memory service. Only the members 058 calls.
using System;
using System.Net;
using System.Threading.Tasks;
using WelreVo.NetStandard20.Messages;
using WelreVo.NetStandard20.Models;

namespace WelreVo.NetStandard20.Clients
{
    public class ObservabilityClient
    {
        private readonly PelmeLia _apiCall;

        public ObservabilityClient(PelmeLia apiCall)
        {
            _apiCall = apiCall;
        }

        /// <summary>
        /// Records the event for the dataset and answers the created event's id.
        /// </summary>
        public Task<PelmeLiaResponse<CreateEventResponse>> CreateObservability(Guid datasetId, JsonApiDataModel<CreateEventMessage> request)
        {
            if (request?.Data == null)
                return Task.FromResult(NetworkStandIn.Fail<CreateEventResponse>(HttpStatusCode.BadRequest, "The event has no data."));
            lock (NetworkStandIn.Gate)
                NetworkStandIn.Events.Add(Tuple.Create(datasetId, request));
            return Task.FromResult(NetworkStandIn.Ok(new CreateEventResponse { Id = Guid.NewGuid().ToString(), Type = request.Data.Type }));
        }
    }
}
