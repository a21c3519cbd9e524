// Stand-in for the outside library's JSON message generator, which no package serves here: forms
// OPC UA PubSub JSON messages (Part 14) from the generator callbacks, with Newtonsoft.Json.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reactive.Linq;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Opc.Ua;
using OpcLabs.BaseLib.OperationModel;

namespace OpcLabs.EasyOpc.UA.Sdk.PubSub.Json
{
    /// <summary>
    /// Forms each message as the UTF-8 bytes of one JSON network message. A message that fails to
    /// form goes to the callbacks' OnFormatFailure and is left out.
    /// </summary>
    public class JsonMessageGenerator
    {
        public JsonMessageGenerator(IJsonNetworkMessageGeneratorCallbacks networkMessageGeneratorCallbacks,
            JsonMessageSpecificationLevel specificationLevel, int prettificationLevel)
        {
            _networkMessageGeneratorCallbacks = networkMessageGeneratorCallbacks;
            _specificationLevel = specificationLevel;
            _prettificationLevel = prettificationLevel;
        }

        /// <summary>
        /// Pulls one row and forms a key frame, delta frame or, for no row, keep-alive message.
        /// </summary>
        public IEnumerable<byte[]> GenerateDataMessage(IDataSetMessageGeneratorCallbacks dataSetCallbacks,
            IJsonDataSetMessageGeneratorCallbacks jsonDataSetCallbacks)
        {
            return GenerateDataSetMessage(dataSetCallbacks, jsonDataSetCallbacks, dataSetCallbacks.PullData, false);
        }

        /// <summary>
        /// Pulls one event and forms an event message; none when there is no event.
        /// </summary>
        public IEnumerable<byte[]> GenerateEventMessage(IDataSetMessageGeneratorCallbacks dataSetCallbacks,
            IJsonDataSetMessageGeneratorCallbacks jsonDataSetCallbacks)
        {
            return GenerateDataSetMessage(dataSetCallbacks, jsonDataSetCallbacks, dataSetCallbacks.PullEvent, true);
        }

        /// <summary>
        /// Forms one metadata message per item of the callbacks' Observable.
        /// </summary>
        public IEnumerable<byte[]> GenerateMetaDataMessages(IMetaDataMessageGeneratorCallbacks metaDataCallbacks)
        {
            var messages = new List<byte[]>();
            foreach (var (_, metaData) in metaDataCallbacks.Observable.ToEnumerable())
            {
                try
                {
                    messages.Add(Render(new JObject
                    {
                        ["MessageId"] = NextMessageId(),
                        ["MessageType"] = "ua-metadata",
                        ["PublisherId"] = JToken.FromObject(metaDataCallbacks.PublisherId),
                        ["DataSetWriterId"] = metaDataCallbacks.DataSetWriterId,
                        ["MetaData"] = new JObject
                        {
                            ["Name"] = metaData.Name,
                            ["Fields"] = new JArray(metaData.Fields.Select(field =>
                                new JObject {["Name"] = field.Name, ["BuiltInType"] = (int)field.BuiltInType})),
                            ["ConfigurationVersion"] = Version(metaData.ConfigurationVersion)
                        }
                    }));
                }
                catch (Exception exception)
                {
                    metaDataCallbacks.OnFormatFailure(this, new OperationResult(exception));
                }
            }

            return messages;
        }

        #region Private methods
        private IEnumerable<byte[]> GenerateDataSetMessage(IDataSetMessageGeneratorCallbacks callbacks,
            IJsonDataSetMessageGeneratorCallbacks jsonCallbacks,
            Func<(DateTime Timestamp, ushort PicoSeconds, StatusCode StatusCode, DataValue[] Values, bool NoKeyFrameRequired)?> pull,
            bool isEvent)
        {
            try
            {
                var row = pull();
                if (isEvent && row == null)
                {
                    return Array.Empty<byte[]>();
                }

                var writerId = callbacks.DataSetWriterId;
                _messageNumbers.TryGetValue(writerId, out var messageNumber);
                _messageNumbers[writerId] = messageNumber + 1;
                _lastValues.TryGetValue(writerId, out var lastValues);

                var messageType = "ua-keepalive";
                var payload = new JObject();
                if (row != null)
                {
                    var values = row.Value.Values;
                    var fields = callbacks.ObtainDataSetMetaData().Value.Fields;
                    var keyFrame = isEvent || lastValues == null || !row.Value.NoKeyFrameRequired ||
                                   callbacks.KeyFrameCount <= 1 || messageNumber % callbacks.KeyFrameCount == 0;
                    messageType = isEvent ? "ua-event" : keyFrame ? "ua-keyframe" : "ua-deltaframe";
                    for (var i = 0; i < values.Length; i++)
                    {
                        if (keyFrame || !AreEqual(lastValues[i], values[i].Value))
                        {
                            payload[fields[i].Name] = Field(values[i], fields[i].BuiltInType, callbacks.DataSetFieldContentMask);
                        }
                    }

                    if (!isEvent)
                    {
                        _lastValues[writerId] = values.Select(v => v.Value is ICloneable cloneable ? cloneable.Clone() : v.Value).ToArray();
                    }
                }

                var networkMask = _networkMessageGeneratorCallbacks.NetworkMessageContentMask;
                JToken dataSetMessage = payload;
                if (networkMask.HasFlag(JsonNetworkMessageContentMask.DataSetMessageHeader))
                {
                    var mask = jsonCallbacks.DataSetMessageContentMask;
                    var header = new JObject();
                    if (mask.HasFlag(JsonDataSetMessageContentMask.DataSetWriterId))
                        header["DataSetWriterId"] = writerId;
                    if (mask.HasFlag(JsonDataSetMessageContentMask.DataSetWriterName))
                        header["DataSetWriterName"] = callbacks.DataSetWriterName;
                    if (mask.HasFlag(JsonDataSetMessageContentMask.PublisherId))
                        header["PublisherId"] = JToken.FromObject(jsonCallbacks.PublisherId);
                    if (mask.HasFlag(JsonDataSetMessageContentMask.WriterGroupName))
                        header["WriterGroupName"] = jsonCallbacks.WriterGroupName;
                    if (mask.HasFlag(JsonDataSetMessageContentMask.SequenceNumber))
                        header["SequenceNumber"] = messageNumber + 1;
                    if (mask.HasFlag(JsonDataSetMessageContentMask.MetaDataVersion))
                        header["MetaDataVersion"] = Version(callbacks.ConfigurationVersionData);
                    if (mask.HasFlag(JsonDataSetMessageContentMask.Timestamp) && row != null)
                        header["Timestamp"] = row.Value.Timestamp.ToUniversalTime();
                    if (mask.HasFlag(JsonDataSetMessageContentMask.Status) && row != null)
                        header["Status"] = row.Value.StatusCode.Code;
                    if (mask.HasFlag(JsonDataSetMessageContentMask.MessageType))
                        header["MessageType"] = messageType;
                    if (row != null)
                        header["Payload"] = payload;
                    dataSetMessage = header;
                }

                var messages = networkMask.HasFlag(JsonNetworkMessageContentMask.SingleDataSetMessage)
                    ? dataSetMessage
                    : new JArray(dataSetMessage);
                if (!networkMask.HasFlag(JsonNetworkMessageContentMask.NetworkMessageHeader))
                {
                    return new[] {Render(messages)};
                }

                var networkMessage = new JObject {["MessageId"] = NextMessageId(), ["MessageType"] = "ua-data"};
                if (networkMask.HasFlag(JsonNetworkMessageContentMask.PublisherId))
                    networkMessage["PublisherId"] = JToken.FromObject(_networkMessageGeneratorCallbacks.PublisherId);
                if (networkMask.HasFlag(JsonNetworkMessageContentMask.WriterGroupName))
                    networkMessage["WriterGroupName"] = _networkMessageGeneratorCallbacks.WriterGroupName;
                networkMessage["Messages"] = messages;
                return new[] {Render(networkMessage)};
            }
            catch (Exception exception)
            {
                callbacks.OnFormatFailure(new OperationResult(exception));
                return Array.Empty<byte[]>();
            }
        }

        private static bool AreEqual(object lastValue, object value)
        {
            return lastValue is IEncodeable encodeable ? encodeable.IsEqual(value as IEncodeable) : Equals(lastValue, value);
        }

        /// <summary>
        /// The bare value for RawData, the Variant alone for no bits, else a DataValue with the
        /// flagged members.
        /// </summary>
        private JToken Field(DataValue dataValue, BuiltInType builtInType, DataSetFieldContentMask mask)
        {
            var body = dataValue.Value is IEncodeable encodeable ? Encode(encodeable) : JToken.FromObject(dataValue.Value);
            if (mask.HasFlag(DataSetFieldContentMask.RawData))
            {
                return body;
            }

            var variant = _specificationLevel == JsonMessageSpecificationLevel.Version104
                ? new JObject {["Type"] = (int)builtInType, ["Body"] = body}
                : new JObject {["UaType"] = (int)builtInType, ["Value"] = body};
            if (mask == DataSetFieldContentMask.None)
            {
                return variant;
            }

            var result = new JObject {["Value"] = variant};
            if (mask.HasFlag(DataSetFieldContentMask.StatusCode))
                result["StatusCode"] = dataValue.StatusCode.Code;
            if (mask.HasFlag(DataSetFieldContentMask.SourceTimestamp))
                result["SourceTimestamp"] = dataValue.SourceTimestamp.ToUniversalTime();
            if (mask.HasFlag(DataSetFieldContentMask.ServerTimestamp))
                result["ServerTimestamp"] = dataValue.ServerTimestamp.ToUniversalTime();
            if (mask.HasFlag(DataSetFieldContentMask.SourcePicoSeconds))
                result["SourcePicoseconds"] = dataValue.SourcePicoseconds;
            if (mask.HasFlag(DataSetFieldContentMask.ServerPicoSeconds))
                result["ServerPicoseconds"] = dataValue.ServerPicoseconds;
            return result;
        }

        private static JObject Encode(IEncodeable encodeable)
        {
            var encoder = new JsonEncoder();
            encodeable.Encode(encoder);
            return encoder.Result;
        }

        private string NextMessageId()
        {
            _messageId++;
            return _messageId.ToString(CultureInfo.InvariantCulture);
        }

        private byte[] Render(JToken message)
        {
            if (_prettificationLevel < 0 || _prettificationLevel > 4)
            {
                throw new ArgumentOutOfRangeException("prettificationLevel", _prettificationLevel,
                    "The JSON message prettification level must be from 0 to 4.");
            }

            return Encoding.UTF8.GetBytes(Render(message, 0));
        }

        /// <summary>
        /// Containers nested less deep than the prettification level put each member on its own
        /// indented line; deeper ones stay on one line.
        /// </summary>
        private string Render(JToken token, int depth)
        {
            if (!(token is JContainer container) || container.Count == 0 || depth >= _prettificationLevel)
            {
                return token.ToString(Formatting.None);
            }

            var indent = new string(' ', 2 * depth);
            var members = token is JObject jObject
                ? jObject.Properties().Select(p => JsonConvert.ToString(p.Name) + ": " + Render(p.Value, depth + 1))
                : container.Select(item => Render(item, depth + 1));
            var (open, close) = token is JObject ? ("{", "}") : ("[", "]");
            return open + "\n" + string.Join(",\n", members.Select(m => indent + "  " + m)) + "\n" + indent + close;
        }

        private static JObject Version(ConfigurationVersionDataType version)
        {
            return new JObject {["MajorVersion"] = version.MajorVersion, ["MinorVersion"] = version.MinorVersion};
        }
        #endregion

        private readonly Dictionary<ushort, object[]> _lastValues = new Dictionary<ushort, object[]>();
        private readonly Dictionary<ushort, uint> _messageNumbers = new Dictionary<ushort, uint>();
        private int _messageId;
        private readonly IJsonNetworkMessageGeneratorCallbacks _networkMessageGeneratorCallbacks;
        private readonly int _prettificationLevel;
        private readonly JsonMessageSpecificationLevel _specificationLevel;
    }
}
