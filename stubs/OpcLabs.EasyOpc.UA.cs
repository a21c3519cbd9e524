// Stand-in for the OpcLabs.EasyOpc.UA PubSub SDK, which no package serves here: the generator
// callback interfaces and the JSON content masks (bit values from OPC UA Part 14).
using System;
using Opc.Ua;
using OpcLabs.BaseLib.OperationModel;
using OpcLabs.BaseLib.OperationModel.Generic;

namespace OpcLabs.EasyOpc.UA.PubSub
{
    /// <summary>
    /// Only gives the namespace, which the formatter imports, a type: the stand-in needs none of its own.
    /// </summary>
    internal static class NamespaceHolder
    {
    }
}

namespace OpcLabs.EasyOpc.UA.Sdk.PubSub
{
    /// <summary>
    /// Supplies one dataset writer's settings and rows to the message generator.
    /// </summary>
    public interface IDataSetMessageGeneratorCallbacks
    {
        ConfigurationVersionDataType ConfigurationVersionData { get; }
        DataSetFieldContentMask DataSetFieldContentMask { get; }
        ushort DataSetWriterId { get; }
        string DataSetWriterName { get; }
        uint KeyFrameCount { get; }
        NamespaceTable GetNamespaceTable();
        ValueResult<DataSetMetaDataType> ObtainDataSetMetaData();
        void OnFormatFailure(OperationResult operationResult);
        (DateTime Timestamp, ushort PicoSeconds, StatusCode StatusCode, DataValue[] Values, bool NoKeyFrameRequired)? PullData();
        (DateTime Timestamp, ushort PicoSeconds, StatusCode StatusCode, DataValue[] Values, bool NoKeyFrameRequired)? PullEvent();
    }

    /// <summary>
    /// Supplies the dataset metadata that metadata messages carry.
    /// </summary>
    public interface IMetaDataMessageGeneratorCallbacks
    {
        ushort DataSetWriterId { get; }
        string DataSetWriterName { get; }
        IObservable<(StatusCode StatusCode, DataSetMetaDataType DataSetMetaData)> Observable { get; }
        object PublisherId { get; }
        void OnFormatFailure(object source, OperationResult operationResult);
        string WriterGroupName { get; }
    }

    public interface INetworkMessageGeneratorCallbacks
    {
        object PublisherId { get; }
        string WriterGroupName { get; }
    }
}

namespace OpcLabs.EasyOpc.UA.Sdk.PubSub.Json
{
    public interface IJsonDataSetMessageGeneratorCallbacks
    {
        JsonDataSetMessageContentMask DataSetMessageContentMask { get; }
        double KeepAlivePeriod { get; }
        object PublisherId { get; }
        string WriterGroupName { get; }
    }

    public interface IJsonNetworkMessageGeneratorCallbacks : INetworkMessageGeneratorCallbacks
    {
        JsonNetworkMessageContentMask NetworkMessageContentMask { get; }
    }

    [Flags]
    public enum JsonDataSetMessageContentMask
    {
        None = 0,
        DataSetWriterId = 1,
        MetaDataVersion = 2,
        SequenceNumber = 4,
        Timestamp = 8,
        Status = 16,
        MessageType = 32,
        DataSetWriterName = 64,
        PublisherId = 256,
        WriterGroupName = 512
    }

    [Flags]
    public enum JsonNetworkMessageContentMask
    {
        None = 0,
        NetworkMessageHeader = 1,
        DataSetMessageHeader = 2,
        SingleDataSetMessage = 4,
        PublisherId = 8,
        WriterGroupName = 64
    }

    /// <summary>
    /// The edition of the OPC UA JSON mapping that messages follow.
    /// </summary>
    public enum JsonMessageSpecificationLevel
    {
        Version104,
        Version105
    }
}
