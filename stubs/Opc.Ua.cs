// Stand-in for the OPC UA stack (Opc.Ua), which no package serves here: only the types and members
// that the formatter and the JSON message generator stand-in use.
using System;
using Newtonsoft.Json.Linq;

namespace Opc.Ua
{
    /// <summary>
    /// Which parts of a field's DataValue a dataset message carries (OPC UA Part 14).
    /// </summary>
    [Flags]
    public enum DataSetFieldContentMask
    {
        None = 0,
        StatusCode = 1,
        SourceTimestamp = 2,
        ServerTimestamp = 4,
        SourcePicoSeconds = 8,
        ServerPicoSeconds = 16,
        RawData = 32
    }

    /// <summary>
    /// The built-in types that the sample dataset's fields use (OPC UA Part 6).
    /// </summary>
    public enum BuiltInType : byte
    {
        Boolean = 1,
        Int32 = 6,
        Double = 11,
        String = 12,
        ExtensionObject = 22
    }

    public class ConfigurationVersionDataType
    {
        public uint MajorVersion { get; set; }
        public uint MinorVersion { get; set; }
    }

    public class FieldMetaData
    {
        public string Name { get; set; }
        public BuiltInType BuiltInType { get; set; }
    }

    public class DataSetMetaDataType
    {
        public string Name { get; set; }
        public FieldMetaData[] Fields { get; set; }
        public ConfigurationVersionDataType ConfigurationVersion { get; set; }
    }

    public class NamespaceTable
    {
    }

    public static class StatusCodes
    {
        public const uint Good = 0;
    }

    public struct StatusCode
    {
        public uint Code { get; set; }

        public static implicit operator StatusCode(uint code)
        {
            return new StatusCode {Code = code};
        }
    }

    public class DataValue
    {
        public DataValue(object value)
        {
            Value = value;
        }

        public object Value { get; }
        public StatusCode StatusCode { get; set; }
        public DateTime SourceTimestamp { get; set; }
        public ushort SourcePicoseconds { get; set; }
        public DateTime ServerTimestamp { get; set; }
        public ushort ServerPicoseconds { get; set; }
    }

    public class ExpandedNodeId
    {
    }

    public interface IEncodeable
    {
        ExpandedNodeId TypeId { get; }
        ExpandedNodeId BinaryEncodingId { get; }
        ExpandedNodeId XmlEncodingId { get; }
        void Encode(IEncoder encoder);
        void Decode(IDecoder decoder);
        bool IsEqual(IEncodeable encodeable);
    }

    public interface IEncoder
    {
        void WriteFloat(string fieldName, float value);
    }

    public interface IDecoder
    {
        float ReadFloat(string fieldName);
    }

    /// <summary>
    /// Writes the encoded fields, in the order written, as the members of one JSON object.
    /// </summary>
    public class JsonEncoder : IEncoder
    {
        public JObject Result { get; } = new JObject();

        public void WriteFloat(string fieldName, float value)
        {
            Result.Add(fieldName, value);
        }
    }
}
