using System.Net;
using WelreVo.NetStandard20.Messages;

namespace WelreVo.NetStandard20.Models
{
    /// <summary>
    /// Outcome of a call to the network: the read value on success, the error document and a
    /// plain error on failure, and the timings.
    /// </summary>
    public class PelmeLiaResponse<T>
    {
        public bool Success { get; set; }
        public HttpStatusCode Status { get; set; }
        public T Value { get; set; }
        public byte[] FileData { get; set; }
        public SageApiErroredModel<Error> ApiError { get; set; }
        public ErrorResult Error { get; set; }
        public int ServerDuration { get; set; }
        public long TotalRoundtrip { get; set; }
    }

    /// <summary>
    /// Plain error of a failed call: status line, status code and the raw body.
    /// </summary>
    public class ErrorResult
    {
        public string Title { get; set; }
        public int Status { get; set; }
        public string Content { get; set; }
    }
}
