// ReSharper disable PossibleNullReferenceException

using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Alex75.JsonViewer.WindowsForm;
using ColorCode;
using ColorCode.Styling;
using OpcLabs.BaseLib.Forms.Common;
using WebBrowser = System.Windows.Forms.WebBrowser;

namespace UAPubSubFormatter
{
    public partial class JsonMessagesControl : UserControl
    {
        /// <summary>
        /// Starts empty rather than null, so the first SequenceEqual in SetJsonMessageTextArray
        /// needs no null check; an empty first input matches it and renders nothing.
        /// </summary>
        private string[] _jsonMessageTextArray = Array.Empty<string>();


        public JsonMessagesControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Reads the raw message text that RenderJsonMessageTexts stored in the Tag of the tab's
        /// only control; returns null when no tab is selected or the tab got no control.
        /// </summary>
        public string GetSelectedJsonMessageText()
        {
            var tabPage = jsonMessagesTabControl.SelectedTab;
            if (tabPage == null)
            {
                return null;
            }

            if (tabPage.Controls.Count == 0)
            {
                return null;
            }

            return tabPage.Controls[0].Tag as string;
        }

        public void SetJsonMessagesBytes(IEnumerable<byte[]> jsonMessagesBytes)
        {
            // ToArray enumerates the input once and decodes every message as UTF-8, so the
            // comparison and rendering that follow all work on the same snapshot.
            var jsonMessageTextArray =
                jsonMessagesBytes.Select(bytes => System.Text.Encoding.UTF8.GetString(bytes)).ToArray();
            SetJsonMessageTextArray(jsonMessageTextArray);
        }

        #region Private methods
        private void darkThemeCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            ReRenderJsonMessageTexts();
        }

        private void jsonTextRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            ReRenderJsonMessageTexts();
            // The theme only affects the highlighted-text view, so the checkbox is enabled only in
            // text mode.
            darkThemeCheckBox.Enabled = jsonTextRadioButton.Checked;
        }

        private void jsonTreeRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            ReRenderJsonMessageTexts();
            darkThemeCheckBox.Enabled = jsonTextRadioButton.Checked;
        }

        private void RenderJsonMessageLengths(IReadOnlyList<string> jsonMessageTextList)
        {
            // Length counts UTF-16 code units, while the byte total re-encodes as UTF-8; for
            // example, "é" counts as 1 character and 2 bytes.
            var characterLength = jsonMessageTextList.Aggregate(0, (i, text) => i + text.Length);
            var byteLength = jsonMessageTextList.Select(text => System.Text.Encoding.UTF8.GetBytes(text))
                .Aggregate(0, (i, b) => i + b.Length);
            totalLengthTextBox.Text = $"{characterLength} / {byteLength}";
        }

        private void RenderJsonMessageTexts(IReadOnlyList<string> jsonMessageTextList)
        {
            // All tabs are rebuilt from scratch on every render, so nothing from a previous view
            // or theme is kept.
            jsonMessagesTabControl.TabPages.Clear();
            var index = 0;
            foreach (var jsonMessageText in jsonMessageTextList)
            {
                Control windowsFormsControl = null;
                if (jsonTextRadioButton.Checked)
                {
                    var style = darkThemeCheckBox.Checked ? StyleDictionary.DefaultDark : StyleDictionary.DefaultLight;
                    var formatter = new HtmlFormatter(style);
                    // The JSON is highlighted with ColorCode's JavaScript language definition.
                    var html = formatter.GetHtmlString(jsonMessageText, Languages.JavaScript);
                    var webBrowser = new WebBrowser {Dock = DockStyle.Fill};
                    // Exceptions from rendering are swallowed, so the tab is still added and keeps
                    // the raw text in its Tag.
                    try
                    {
                        webBrowser.DocumentText = html;
                    }
                    catch
                    {
                        // ignore
                    }

                    windowsFormsControl = webBrowser;
                }
                else if (jsonTreeRadioButton.Checked)
                {
                    var jsonTreeView = new JsonTreeView {Dock = DockStyle.Fill};
                    try
                    {
                        jsonTreeView.ShowJson(jsonMessageText);
                    }
                    catch
                    {
                        // ignore
                    }

                    windowsFormsControl = jsonTreeView;
                }

                // A tab is added for every message even when no view control was made, so the tab
                // count always equals the message count and tab numbers start at 1.
                var tabPage = new TabPage2 {Text = $"Message #{index + 1}"};
                if (windowsFormsControl != null)
                {
                    windowsFormsControl.Tag = jsonMessageText;
                    tabPage.Controls.Add(windowsFormsControl);
                }

                jsonMessagesTabControl.TabPages.Add(tabPage);
                index++;
            }
        }

        private void ReRenderJsonMessageTexts()
        {
            // The selection is captured before clearing, because clearing the tabs resets it; it
            // is restored only if that index still exists.
            var selectedIndex = jsonMessagesTabControl.SelectedIndex;
            RenderJsonMessageTexts(_jsonMessageTextArray);
            if ((selectedIndex != -1) && (selectedIndex < jsonMessagesTabControl.TabPages.Count))
            {
                jsonMessagesTabControl.SelectedIndex = selectedIndex;
            }
        }

        private void SetJsonMessageTextArray(string[] jsonMessageTextArray)
        {
            // SequenceEqual compares the strings by value, so receiving identical messages again
            // skips the re-render and keeps the current tab.
            if (!_jsonMessageTextArray.SequenceEqual(jsonMessageTextArray))
            {
                _jsonMessageTextArray = jsonMessageTextArray;
                messageCountTextBox.Text = jsonMessageTextArray.Length.ToString();
                ReRenderJsonMessageTexts();
                RenderJsonMessageLengths(jsonMessageTextArray);
            }
        }
        #endregion
    }
}
