using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Newtonsoft.Json;

namespace Priretia.Entities.Monitors
{
    /// <summary>
    /// Bandwidth samples of one computer. A computer starts as omissible (nothing to show) until a
    /// sample with a positive rate is added by the caller.
    /// </summary>
    [Serializable]
    [DataContract]
    [JsonObject]
    public class ComputerBandwidth
    {
        private List<NetworkBandwidth> _bandwidthSeries = new List<NetworkBandwidth>();
        private bool _omissible = true;

        [DataMember]
        [JsonProperty("computerId")]
        public int ComputerId { get; set; }

        [DataMember]
        [JsonProperty("computerName")]
        public string ComputerName { get; set; }

        [DataMember]
        [JsonProperty("bandwidthSeries")]
        public List<NetworkBandwidth> BandwidthSeries
        {
            get { return _bandwidthSeries; }
            set { _bandwidthSeries = value; }
        }

        [DataMember]
        [JsonProperty("omissible")]
        public bool Omissible
        {
            get { return _omissible; }
            set { _omissible = value; }
        }
    }
}
