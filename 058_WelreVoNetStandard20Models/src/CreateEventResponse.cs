/*
 * Response to event creation: a base message plus the resource's JSON:API type string.
 */
using System;
using System.Text.Json;
using System.Text.Json.Serialization;
using Newtonsoft.Json.Linq;
using WelreVo.NetStandard20.Interfaces;
using WelreVo.NetStandard20.Messages;

namespace WelreVo.NetStandard20.Models
{
    public class CreateEventResponse : BaseMessage, IJsonApiData
    {
        public string Type { get; set; }
    }
}
