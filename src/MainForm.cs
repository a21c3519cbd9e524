/*
 * Keeps one FormattingParameters object that the property grid edits, and after the form loads and
 * after every edit rebuilds the whole message list from fixed writer identity constants, the
 * static sample metadata and the sample rows. FormatMessages wraps those values in four callback
 * objects, builds a new JsonMessageGenerator and concatenates a metadata message, two data
 * messages and an event message into the JSON messages control. The Copy button puts the selected
 * message's text on the clipboard.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Opc.Ua;
using OpcLabs.EasyOpc.UA.Sdk.PubSub.Json;

namespace UAPubSubFormatter
{
    /// <summary>
    /// Edits the formatting parameters and shows the sample dataset's messages formatted with them.
    /// </summary>
    public partial class MainForm : Form
    {
        public MainForm()
        {
            InitializeComponent();
            // The grid edits this same instance in place, and FormatMessages reads it on each run,
            // so no copying back is needed.
            propertyGrid.SelectedObject = _formattingParameters;
        }

        /// <summary>
        /// Shows the metadata message, two data messages (rows 0 and 1: a key frame, then a delta
        /// frame) and one event message (row 2) of the sample dataset.
        /// </summary>
        internal void FormatMessages()
        {
            var parameters = _formattingParameters;
            var networkMessageGeneratorCallbacks = new FormatterJsonNetworkMessageGeneratorCallbacks(
                parameters.JsonNetworkMessageContentMask, PublisherId, WriterGroupName);
            // GetSampleRow is passed as a delegate, so these callbacks draw their rows from the
            // static sample table.
            var dataSetMessageGeneratorCallbacks = new FormatterDataSetMessageGeneratorCallbacks(this,
                _dataSetMetaData.ConfigurationVersion, parameters.DataSetFieldContentMask, DataSetWriterId,
                DataSetWriterName, KeyFrameCount, new NamespaceTable(), _dataSetMetaData, GetSampleRow);
            var jsonDataSetMessageGeneratorCallbacks = new FormatterJsonDataSetMessageGeneratorCallbacks(
                parameters.JsonDataSetMessageContentMask, networkMessageGeneratorCallbacks);
            var metaDataMessageGeneratorCallbacks = new FormatterMetaDataMessageGeneratorCallbacks(this,
                DataSetWriterId, DataSetWriterName, _dataSetMetaData, networkMessageGeneratorCallbacks);

            // A new generator per run means its message counters and remembered last values start
            // from nothing each time, so the output does not drift as the user keeps editing.
            var generator = new JsonMessageGenerator(networkMessageGeneratorCallbacks,
                parameters.JsonMessageSpecificationLevel, parameters.JsonMessagePrettificationLevel);
            // The two identical data calls share one callbacks object and one generator, so the
            // second sees the first's values. With KeyFrameCount 10 the second message number is
            // 1, and 1 % 10 is 1, so it is a delta frame as long as its row reports no key frame
            // required.
            jsonMessagesControl.SetJsonMessagesBytes(generator.GenerateMetaDataMessages(metaDataMessageGeneratorCallbacks)
                .Concat(generator.GenerateDataMessage(dataSetMessageGeneratorCallbacks, jsonDataSetMessageGeneratorCallbacks))
                .Concat(generator.GenerateDataMessage(dataSetMessageGeneratorCallbacks, jsonDataSetMessageGeneratorCallbacks))
                .Concat(generator.GenerateEventMessage(dataSetMessageGeneratorCallbacks, jsonDataSetMessageGeneratorCallbacks)));
        }

        #region Private methods
        private void copyButton_Click(object sender, EventArgs e)
        {
            var text = jsonMessagesControl.GetSelectedJsonMessageText();
            // A null result means no message is selected; Clipboard.SetText throws on null, so the
            // call is skipped.
            if (text != null)
            {
                Clipboard.SetText(text);
            }
        }

        /// <summary>
        /// Index n gives 12:00:n UTC, e.g. row 2 is stamped 12:00:02, used as both source and
        /// server timestamp of every value. Only index 1 reports no key frame required. An index
        /// past 2 throws from the row table, and null is never returned.
        /// </summary>
        private static (DateTime Timestamp, ushort PicoSeconds, StatusCode StatusCode, DataValue[] Values, bool NoKeyFrameRequired)? GetSampleRow(int index)
        {
            var timestamp = new DateTime(2026, 1, 1, 12, 0, index, DateTimeKind.Utc);
            var values = _sampleRows[index]
                .Select(value => new DataValue(value) {SourceTimestamp = timestamp, ServerTimestamp = timestamp})
                .ToArray();
            return (timestamp, 0, StatusCodes.Good, values, index == 1);
        }

        private void MainForm_Load(object sender, EventArgs e)
        {
            FormatMessages();
        }

        private void propertyGrid_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
        {
            FormatMessages();
        }
        #endregion

        /// <summary>
        /// One writer id feeds both the data and the metadata callbacks, so all messages name the
        /// same writer.
        /// </summary>
        private const ushort DataSetWriterId = 1;
        private const string DataSetWriterName = "MyDataSetWriter";
        private const uint KeyFrameCount = 10;
        private const string PublisherId = "MyPublisher";
        private const string WriterGroupName = "MyWriterGroup";

        /// <summary>
        /// The field order must match the value order of each sample row, because values are paired
        /// with fields by index.
        /// </summary>
        private static readonly DataSetMetaDataType _dataSetMetaData = new DataSetMetaDataType
        {
            Name = "MyDataSet",
            Fields = new[]
            {
                new FieldMetaData {Name = "Running", BuiltInType = BuiltInType.Boolean},
                new FieldMetaData {Name = "Counter", BuiltInType = BuiltInType.Int32},
                new FieldMetaData {Name = "Temperature", BuiltInType = BuiltInType.Double},
                new FieldMetaData {Name = "State", BuiltInType = BuiltInType.String},
                new FieldMetaData {Name = "Position", BuiltInType = BuiltInType.ExtensionObject}
            },
            ConfigurationVersion = new ConfigurationVersionDataType {MajorVersion = 1, MinorVersion = 0}
        };

        /// <summary>
        /// These defaults are what the first run and the property grid show. Prettification level 4
        /// indents containers nested up to four levels deep.
        /// </summary>
        private readonly FormattingParameters _formattingParameters = new FormattingParameters
        {
            JsonNetworkMessageContentMask = JsonNetworkMessageContentMask.NetworkMessageHeader |
                                            JsonNetworkMessageContentMask.DataSetMessageHeader |
                                            JsonNetworkMessageContentMask.PublisherId,
            JsonDataSetMessageContentMask = JsonDataSetMessageContentMask.DataSetWriterId |
                                            JsonDataSetMessageContentMask.SequenceNumber |
                                            JsonDataSetMessageContentMask.MetaDataVersion |
                                            JsonDataSetMessageContentMask.Timestamp |
                                            JsonDataSetMessageContentMask.Status |
                                            JsonDataSetMessageContentMask.MessageType,
            JsonMessagePrettificationLevel = 4
        };

        /// <summary>
        /// Row 0 is a key frame, row 1 changes Counter and Position only, row 2 is an event.
        /// </summary>
        private static readonly object[][] _sampleRows =
        {
            new object[] {true, 42, 21.5, "Idle", new MyStruct {X = 1, Y = 2}},
            new object[] {true, 43, 21.5, "Idle", new MyStruct {X = 1.5f, Y = 2}},
            new object[] {false, 43, 22.25, "Alarm", new MyStruct {X = 3, Y = 4}}
        };
    }
}
