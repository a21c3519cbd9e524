namespace UAPubSubFormatter {
    partial class JsonMessagesControl {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.jsonTreeRadioButton = new System.Windows.Forms.RadioButton();
            this.jsonTextRadioButton = new System.Windows.Forms.RadioButton();
            this.label7 = new System.Windows.Forms.Label();
            this.totalLengthTextBox = new System.Windows.Forms.TextBox();
            this.darkThemeCheckBox = new System.Windows.Forms.CheckBox();
            this.jsonMessagesTabControl = new OpcLabs.BaseLib.Forms.Common.TabControl2();
            this.messageCountTextBox = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // jsonTreeRadioButton
            // 
            this.jsonTreeRadioButton.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.jsonTreeRadioButton.AutoSize = true;
            this.jsonTreeRadioButton.Location = new System.Drawing.Point(289, 671);
            this.jsonTreeRadioButton.Name = "jsonTreeRadioButton";
            this.jsonTreeRadioButton.Size = new System.Drawing.Size(251, 17);
            this.jsonTreeRadioButton.TabIndex = 26;
            this.jsonTreeRadioButton.Text = "JSON t&ree (select root and press * to expand all)";
            this.jsonTreeRadioButton.UseVisualStyleBackColor = true;
            this.jsonTreeRadioButton.CheckedChanged += new System.EventHandler(this.jsonTreeRadioButton_CheckedChanged);
            // 
            // jsonTextRadioButton
            // 
            this.jsonTextRadioButton.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.jsonTextRadioButton.AutoSize = true;
            this.jsonTextRadioButton.Checked = true;
            this.jsonTextRadioButton.Location = new System.Drawing.Point(209, 671);
            this.jsonTextRadioButton.Name = "jsonTextRadioButton";
            this.jsonTextRadioButton.Size = new System.Drawing.Size(73, 17);
            this.jsonTextRadioButton.TabIndex = 25;
            this.jsonTextRadioButton.TabStop = true;
            this.jsonTextRadioButton.Text = "JSON te&xt";
            this.jsonTextRadioButton.UseVisualStyleBackColor = true;
            this.jsonTextRadioButton.CheckedChanged += new System.EventHandler(this.jsonTextRadioButton_CheckedChanged);
            // 
            // label7
            // 
            this.label7.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(384, 3);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(161, 13);
            this.label7.TabIndex = 24;
            this.label7.Text = "Total length (characters / bytes):";
            // 
            // totalLengthTextBox
            // 
            this.totalLengthTextBox.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.totalLengthTextBox.BackColor = System.Drawing.SystemColors.Control;
            this.totalLengthTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.totalLengthTextBox.Location = new System.Drawing.Point(546, 4);
            this.totalLengthTextBox.Name = "totalLengthTextBox";
            this.totalLengthTextBox.ReadOnly = true;
            this.totalLengthTextBox.Size = new System.Drawing.Size(82, 13);
            this.totalLengthTextBox.TabIndex = 23;
            this.totalLengthTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // darkThemeCheckBox
            // 
            this.darkThemeCheckBox.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.darkThemeCheckBox.AutoSize = true;
            this.darkThemeCheckBox.Location = new System.Drawing.Point(549, 672);
            this.darkThemeCheckBox.Name = "darkThemeCheckBox";
            this.darkThemeCheckBox.Size = new System.Drawing.Size(81, 17);
            this.darkThemeCheckBox.TabIndex = 22;
            this.darkThemeCheckBox.Text = "Dark &theme";
            this.darkThemeCheckBox.UseVisualStyleBackColor = true;
            this.darkThemeCheckBox.CheckedChanged += new System.EventHandler(this.darkThemeCheckBox_CheckedChanged);
            // 
            // jsonMessagesTabControl
            // 
            this.jsonMessagesTabControl.Alignment = System.Windows.Forms.TabAlignment.Left;
            this.jsonMessagesTabControl.Anchor = ((System.Windows.Forms.AnchorStyles) ((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.jsonMessagesTabControl.Location = new System.Drawing.Point(0, 19);
            this.jsonMessagesTabControl.Multiline = true;
            this.jsonMessagesTabControl.Name = "jsonMessagesTabControl";
            this.jsonMessagesTabControl.SelectedIndex = 0;
            this.jsonMessagesTabControl.Size = new System.Drawing.Size(630, 646);
            this.jsonMessagesTabControl.TabIndex = 21;
            // 
            // messageCountTextBox
            // 
            this.messageCountTextBox.BackColor = System.Drawing.SystemColors.Control;
            this.messageCountTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.messageCountTextBox.Location = new System.Drawing.Point(66, 4);
            this.messageCountTextBox.Name = "messageCountTextBox";
            this.messageCountTextBox.ReadOnly = true;
            this.messageCountTextBox.Size = new System.Drawing.Size(16, 13);
            this.messageCountTextBox.TabIndex = 27;
            this.messageCountTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(4, 3);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(58, 13);
            this.label1.TabIndex = 28;
            this.label1.Text = "Messages:";
            // 
            // JsonMessagesControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.messageCountTextBox);
            this.Controls.Add(this.jsonTreeRadioButton);
            this.Controls.Add(this.jsonTextRadioButton);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.totalLengthTextBox);
            this.Controls.Add(this.darkThemeCheckBox);
            this.Controls.Add(this.jsonMessagesTabControl);
            this.Name = "JsonMessagesControl";
            this.Size = new System.Drawing.Size(630, 689);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.RadioButton jsonTreeRadioButton;
        private System.Windows.Forms.RadioButton jsonTextRadioButton;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox totalLengthTextBox;
        private System.Windows.Forms.CheckBox darkThemeCheckBox;
        private OpcLabs.BaseLib.Forms.Common.TabControl2 jsonMessagesTabControl;
        private System.Windows.Forms.TextBox messageCountTextBox;
        private System.Windows.Forms.Label label1;
    }
}
