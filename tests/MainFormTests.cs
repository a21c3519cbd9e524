/*
 * Drives a shown MainForm end to end. ShowMainForm opens the form, and ShownMessages reads every
 * message back by selecting each tab of the JsonMessagesControl's TabControl2 in turn. The tests
 * change the FormattingParameters object behind the form's PropertyGrid, click the form's button,
 * or switch to the JSON tree view, then check the resulting text, clipboard or tree.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Alex75.JsonViewer.WindowsForm;
using Newtonsoft.Json.Linq;
using Opc.Ua;
using OpcLabs.BaseLib.Forms.Common;
using OpcLabs.EasyOpc.UA.Sdk.PubSub.Json;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace UAPubSubFormatter.Tests
{
    /// <summary>
    /// The program's jobs, run through a shown MainForm and its JsonMessagesControl.
    /// </summary>
    public class MainFormTests
    {
        [Fact]
        public void Load_ShowsMetaDataKeyFrameDeltaFrameAndEvent()
        {
            using (var form = ShowMainForm())
            {
                var messages = ShownMessages(form).Select(JToken.Parse).ToArray();

                // The form starts with one metadata message, followed by three network messages
                // that each hold a single data set message.
                Assert.Equal(4, messages.Length);
                Assert.Equal("ua-metadata", (string)messages[0]["MessageType"]);
                Assert.Equal(5, messages[0]["MetaData"]["Fields"].Count());
                var dataSetMessages = messages.Skip(1).Select(message => message["Messages"].Single()).ToArray();
                Assert.Equal(new[] {"ua-keyframe", "ua-deltaframe", "ua-event"},
                    dataSetMessages.Select(message => (string)message["MessageType"]));
                Assert.Equal(new[] {1, 2, 3}, dataSetMessages.Select(message => (int)message["SequenceNumber"]));
                Assert.Equal(@"{""Type"":22,""Body"":{""X"":1.0,""Y"":2.0}}",
                    dataSetMessages[0]["Payload"]["Position"].ToString(Newtonsoft.Json.Formatting.None));
                // The delta frame holds only Counter and Position, in that order, rather than all
                // five metadata fields.
                Assert.Equal(new[] {"Counter", "Position"},
                    ((JObject)dataSetMessages[1]["Payload"]).Properties().Select(property => property.Name));
                Assert.Equal("Alarm", (string)dataSetMessages[2]["Payload"]["State"]["Body"]);
            }
        }

        [Theory]
        [InlineData(DataSetFieldContentMask.RawData, JsonNetworkMessageContentMask.NetworkMessageHeader, JsonMessageSpecificationLevel.Version104, 0,
            @"""Messages"":[{""Running"":true,""Counter"":42,""Temperature"":21.5,""State"":""Idle"",""Position"":{""X"":1.0,""Y"":2.0}}]}")]
        [InlineData(DataSetFieldContentMask.StatusCode | DataSetFieldContentMask.SourceTimestamp, JsonNetworkMessageContentMask.SingleDataSetMessage, JsonMessageSpecificationLevel.Version105, 0,
            @"{""Running"":{""Value"":{""UaType"":1,""Value"":true},""StatusCode"":0,""SourceTimestamp"":""2026-01-01T12:00:00Z""},")]
        [InlineData(DataSetFieldContentMask.None, JsonNetworkMessageContentMask.DataSetMessageHeader, JsonMessageSpecificationLevel.Version104, 2,
            "[\n  {\n    \"DataSetWriterId\": 1,\n    \"SequenceNumber\": 1,\n    \"MetaDataVersion\": {\"MajorVersion\":1,\"MinorVersion\":0},")]
        public void EditingParameters_ReformsMessages(DataSetFieldContentMask dataSetFieldContentMask,
            JsonNetworkMessageContentMask networkMessageContentMask, JsonMessageSpecificationLevel specificationLevel,
            int prettificationLevel, string keyFrameStart)
        {
            using (var form = ShowMainForm())
            {
                // The grid edits the form's own FormattingParameters instance, so these settings
                // take effect at the next FormatMessages call.
                var parameters = (FormattingParameters)form.Controls.OfType<PropertyGrid>().Single().SelectedObject;
                parameters.DataSetFieldContentMask = dataSetFieldContentMask;
                parameters.JsonNetworkMessageContentMask = networkMessageContentMask;
                parameters.JsonMessageSpecificationLevel = specificationLevel;
                parameters.JsonMessagePrettificationLevel = prettificationLevel;
                // Setting the properties in code goes around the grid, so formatting is run
                // explicitly.
                form.FormatMessages();

                // Index 1 is the key frame. At prettification level 0 its text is compact. At
                // level 2 the outer array and the data set message are indented, but the nested
                // MetaDataVersion stays on one line.
                Assert.Contains(keyFrameStart, ShownMessages(form)[1]);
            }
        }

        [Fact]
        public void Copy_PutsSelectedMessageOnClipboard()
        {
            using (var form = ShowMainForm())
            {
                var tabControl = form.Controls.OfType<JsonMessagesControl>().Single().Controls.OfType<TabControl2>().Single();
                // Tab 2 holds the delta frame, and the form's only button copies the text of the
                // selected tab.
                tabControl.SelectedIndex = 2;
                form.Controls.OfType<Button>().Single().PerformClick();

                // ShownMessages runs after the click because it changes the selected tab as it
                // reads.
                Assert.Equal(ShownMessages(form)[2], Clipboard.GetText());
            }
        }

        [Fact]
        public void OutOfRangePrettification_ShowsAnErrorBoxPerMessage()
        {
            using (var form = ShowMainForm())
            using (var timer = new Timer {Interval = 50})
            {
                var errorBoxTitles = new List<string>();
                // A Windows Forms timer ticks only while a message loop runs, so during
                // FormatMessages it fires inside each modal error box's loop. Each tick records
                // that box's title and closes it so formatting can continue. Ticks with no modal
                // form open add null.
                timer.Tick += (sender, e) =>
                {
                    var errorBox = Application.OpenForms.Cast<Form>().FirstOrDefault(openForm => openForm.Modal);
                    errorBoxTitles.Add(errorBox?.Text);
                    errorBox?.Close();
                };
                ((FormattingParameters)form.Controls.OfType<PropertyGrid>().Single().SelectedObject).JsonMessagePrettificationLevel = 5;
                timer.Start();
                form.FormatMessages();

                // Level 5 fails every message, so one box appears for each message in order: first
                // the metadata message, then the three data set messages.
                Assert.Equal(new[] {"Error formatting metadata message", "Error formatting data set message",
                    "Error formatting data set message", "Error formatting data set message"}, errorBoxTitles.Where(title => title != null));
                // A message that fails to format gets no tab.
                Assert.Empty(ShownMessages(form));
            }
        }

        [Fact]
        public void JsonTree_ShowsEachMessage()
        {
            using (var form = ShowMainForm())
            {
                var jsonMessagesControl = form.Controls.OfType<JsonMessagesControl>().Single();
                jsonMessagesControl.Controls.OfType<RadioButton>().Single(button => button.Name == "jsonTreeRadioButton").Checked = true;
                var tabControl = jsonMessagesControl.Controls.OfType<TabControl2>().Single();

                Assert.Equal(4, tabControl.TabCount);
                // With the tree view chosen, each tab page's first control is a JsonTreeView whose
                // root node lists a MessageType entry.
                Assert.All(tabControl.TabPages.Cast<TabPage>(), tabPage =>
                    Assert.Contains(((JsonTreeView)tabPage.Controls[0]).Nodes[0].Nodes.Cast<TreeNode>(), node => node.Text.StartsWith("MessageType: ")));
                Assert.Equal(4, ShownMessages(form).Length);
            }
        }

        /// <summary>
        /// Showing the form raises its Load event, and the Load test finds the messages already
        /// formatted once this returns. Each caller disposes the form.
        /// </summary>
        private static MainForm ShowMainForm()
        {
            var form = new MainForm();
            form.Show();
            return form;
        }

        /// <summary>
        /// Selects each tab from first to last, so messages come back in tab order. It returns an
        /// empty array when there are no tabs and leaves the last tab selected.
        /// </summary>
        private static string[] ShownMessages(MainForm form)
        {
            var jsonMessagesControl = form.Controls.OfType<JsonMessagesControl>().Single();
            var tabControl = jsonMessagesControl.Controls.OfType<TabControl2>().Single();
            return Enumerable.Range(0, tabControl.TabCount).Select(index =>
            {
                tabControl.SelectedIndex = index;
                return jsonMessagesControl.GetSelectedJsonMessageText();
            }).ToArray();
        }
    }
}
