/*
 * Supplies a metadata message generator with the writer identity, the metadata and error
 * reporting. The metadata given to the constructor is emitted through an observable, and the
 * writer group name comes from the network message callbacks. Formatting failures are shown in an
 * error box on the main form.
 */
using System;
using System.Reactive.Linq;
using OpcLabs.BaseLib.Forms.Common;
using OpcLabs.BaseLib.OperationModel;
using OpcLabs.EasyOpc.UA.PubSub;
using OpcLabs.EasyOpc.UA.Sdk;
using OpcLabs.EasyOpc.UA.Sdk.PubSub;
using Opc.Ua;


namespace UAPubSubFormatter
{
    internal class FormatterMetaDataMessageGeneratorCallbacks : IMetaDataMessageGeneratorCallbacks
    {
        public FormatterMetaDataMessageGeneratorCallbacks(MainForm mainForm,
            ushort dataSetWriterId, string dataSetWriterName, DataSetMetaDataType dataSetMetaData, INetworkMessageGeneratorCallbacks networkMessageGeneratorCallbacks)
        {
            _dataSetMetaData = dataSetMetaData;
            DataSetWriterId = dataSetWriterId;
            DataSetWriterName = dataSetWriterName;
            _mainForm = mainForm;
            _networkMessageGeneratorCallbacks = networkMessageGeneratorCallbacks;
        }

        public ushort DataSetWriterId { get; }
        public string DataSetWriterName { get; }

        public IObservable<(StatusCode StatusCode, DataSetMetaDataType DataSetMetaData)> Observable
        {
            // Each read builds a new observable that emits the stored metadata once with a Good
            // status and then completes.
            get => System.Reactive.Linq.Observable.Return(((StatusCode)StatusCodes.Good, _dataSetMetaData));
        }

        /// <summary>
        /// This is a fixed string, not taken from the network message callbacks as the writer group
        /// name is.
        /// </summary>
        public object PublisherId { get => "MyPublisher"; }

        public void OnFormatFailure(object source, OperationResult operationResult)
        {
            ErrorBox.ShowException(_mainForm, "Error formatting metadata message", operationResult.Exception);
        }

        public string WriterGroupName { get => _networkMessageGeneratorCallbacks.WriterGroupName; }

        private readonly DataSetMetaDataType _dataSetMetaData;
        private readonly MainForm _mainForm;
        private readonly INetworkMessageGeneratorCallbacks _networkMessageGeneratorCallbacks;
    }
}
