/*
 * Holds one network bandwidth sample as plain data: a timestamp, a measurement interval, a
 * multiplier factor and a rate. Each is a read-write property with no validation or computation.
 * The DataContract and JsonObject attributes let it pass through either serializer, with
 * lower-case JSON keys.
 */
using System;
using System.Runtime.Serialization;
using Newtonsoft.Json;

namespace Priretia.Entities.Monitors
{
    /// <summary>
    /// Network bandwidth
    /// </summary>
    [Serializable]
    [DataContract]
    [JsonObject]
    public class NetworkBandwidth
    {
        /// <summary>
        /// The timestamp defaults to the UTC time at construction, not the time of any measurement.
        /// </summary>
        private DateTime _timestamp = DateTime.UtcNow;
        /// <summary>
        /// Json.NET runs these initializers, so missing keys keep 1000 and 1;
        /// DataContractSerializer skips constructors, so missing members stay zero.
        /// </summary>
        private int _interval = 1000;
        private int _factor = 1;
        private double _rate;

        /// <summary>
        /// Timestamp
        /// </summary>
        [DataMember]
        [JsonProperty("timestamp")]
        public DateTime Timestamp
        {
            get { return (_timestamp); }
            set { _timestamp = value; }
        }

        /// <summary>
        /// Interval of measurement
        /// </summary>
        [DataMember]
        [JsonProperty("interval")]
        public int Interval
        {
            get { return (_interval); }
            set { _interval = value; }
        }

        /// <summary>
        /// Factor of value multiplier
        /// </summary>
        [DataMember]
        [JsonProperty("factor")]
        public int Factor
        {
            get { return (_factor); }
            set { _factor = value; }
        }

        /// <summary>
        /// Rate
        /// </summary>
        [DataMember]
        [JsonProperty("rate")]
        public double Rate
        {
            get { return (_rate); }
            set { _rate = value; }
        }
    }
}
