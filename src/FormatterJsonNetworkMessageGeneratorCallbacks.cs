using OpcLabs.EasyOpc.UA.Sdk.PubSub.Json;


namespace UAPubSubFormatter
{
    /// <summary>
    /// Supplies the network message settings and the publisher and writer group identity that the
    /// other callbacks forward.
    /// </summary>
    internal class FormatterJsonNetworkMessageGeneratorCallbacks : IJsonNetworkMessageGeneratorCallbacks
    {
        public FormatterJsonNetworkMessageGeneratorCallbacks(JsonNetworkMessageContentMask networkMessageContentMask,
            object publisherId, string writerGroupName)
        {
            NetworkMessageContentMask = networkMessageContentMask;
            PublisherId = publisherId;
            WriterGroupName = writerGroupName;
        }

        public JsonNetworkMessageContentMask NetworkMessageContentMask { get; }

        public object PublisherId { get; }

        public string WriterGroupName { get; }
    }
}
