/*
 * Feeds a data set message generator from a provider function supplied by the caller, and reports
 * formatting errors on the main form. The constructor stores the writer settings, the namespace
 * table and the metadata, and the properties and getters hand them back unchanged. PullData and
 * PullEvent both call the provider with the same running index and then advance it, so a call to
 * either one moves a single shared sequence forward.
 */
using System;
using OpcLabs.BaseLib.Forms.Common;
using OpcLabs.BaseLib.OperationModel;
using OpcLabs.BaseLib.OperationModel.Generic;
using OpcLabs.EasyOpc.UA.Sdk.PubSub;
using Opc.Ua;


namespace UAPubSubFormatter
{

    internal class FormatterDataSetMessageGeneratorCallbacks : IDataSetMessageGeneratorCallbacks
    {
        public FormatterDataSetMessageGeneratorCallbacks(MainForm mainForm, ConfigurationVersionDataType configurationVersionData,
            DataSetFieldContentMask dataSetFieldContentMask, ushort dataSetWriterId, string dataSetWriterName, uint keyFrameCount,
            NamespaceTable namespaceTable, DataSetMetaDataType dataSetMetaData, Func<int, (DateTime Timestamp, ushort PicoSeconds, StatusCode StatusCode, DataValue[] Values, bool NoKeyFrameRequired)?> dataOrEventProvider)
        {
            ConfigurationVersionData = configurationVersionData;
            _dataOrEventProvider = dataOrEventProvider;
            _dataSetMetaData = dataSetMetaData;
            DataSetFieldContentMask = dataSetFieldContentMask;
            DataSetWriterId = dataSetWriterId;
            DataSetWriterName = dataSetWriterName;
            KeyFrameCount = keyFrameCount;
            _mainForm = mainForm;
            _namespaceTable = namespaceTable;
        }

        public ConfigurationVersionDataType ConfigurationVersionData { get; }
        public DataSetFieldContentMask DataSetFieldContentMask { get; }
        public ushort DataSetWriterId { get; }
        public string DataSetWriterName { get; }
        public uint KeyFrameCount { get; }

        public NamespaceTable GetNamespaceTable()
        {
            return _namespaceTable;
        }

        public ValueResult<DataSetMetaDataType> ObtainDataSetMetaData()
        {
            return ValueResult.Success(_dataSetMetaData);
        }

        public void OnFormatFailure(OperationResult operationResult)
        {
            // Shows the failure's exception in an error box owned by the main form.
            ErrorBox.ShowException(_mainForm, "Error formatting data set message", operationResult.Exception);
        }
        
        public (DateTime Timestamp, ushort PicoSeconds, StatusCode StatusCode, DataValue[] Values, bool NoKeyFrameRequired)? PullData()
        {
            // The provider receives the index before it is advanced: the first pull passes 0 and
            // the second passes 1, and a null result is returned as it is.
            var result = _dataOrEventProvider(_deltaIndex);
            _deltaIndex++;
            return result;
        }

        public (DateTime Timestamp, ushort PicoSeconds, StatusCode StatusCode, DataValue[] Values, bool NoKeyFrameRequired)? PullEvent()
        {
            // The counter rises on every call, so the first call gets the provider's result and
            // each later call returns null without calling the provider or moving the index.
            _pullEventCount++;
            if (_pullEventCount > 1)
                return null;
            
            // This uses the index shared with PullData, so after two PullData calls the event pull
            // asks the provider for index 2.
            var result = _dataOrEventProvider(_deltaIndex);
            _deltaIndex++;
            return result;
        }

        private readonly Func<int, (DateTime Timestamp, ushort PicoSeconds, StatusCode StatusCode, DataValue[] Values, bool NoKeyFrameRequired)?> _dataOrEventProvider;
        private readonly DataSetMetaDataType _dataSetMetaData;
        private int _deltaIndex;
        private readonly MainForm _mainForm;
        private readonly NamespaceTable _namespaceTable;
        private int _pullEventCount;
    }
}
