/*
 * Supplies the settings for JSON data set messages. It gives the content mask passed to the
 * constructor and a keep-alive period fixed at 1.0. The publisher ID and writer group name are
 * read from the network message callbacks on every access, so they follow whatever those callbacks
 * return at that moment.
 */
using Opc.Ua;
using OpcLabs.EasyOpc.UA.Sdk.PubSub;
using OpcLabs.EasyOpc.UA.Sdk.PubSub.Json;


namespace UAPubSubFormatter
{
    internal class FormatterJsonDataSetMessageGeneratorCallbacks : IJsonDataSetMessageGeneratorCallbacks
    {

        public FormatterJsonDataSetMessageGeneratorCallbacks(JsonDataSetMessageContentMask dataSetMessageContentMask, INetworkMessageGeneratorCallbacks networkMessageGeneratorCallbacks)
        {
            DataSetMessageContentMask = dataSetMessageContentMask;
            _networkMessageGeneratorCallbacks = networkMessageGeneratorCallbacks;
        }

        public JsonDataSetMessageContentMask DataSetMessageContentMask { get; }

        public double KeepAlivePeriod { get => 1.0; }

        public object PublisherId { get => _networkMessageGeneratorCallbacks.PublisherId; }

        public string WriterGroupName { get => _networkMessageGeneratorCallbacks.WriterGroupName; }

        private readonly INetworkMessageGeneratorCallbacks _networkMessageGeneratorCallbacks;
    }
}
