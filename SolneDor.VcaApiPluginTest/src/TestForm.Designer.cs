namespace SolneDor.VcaApiPluginTest
{
	partial class TestForm
	{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TestForm));
			this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
			this.buttonLoadImages = new System.Windows.Forms.Button();
			this.buttonAddDevice = new System.Windows.Forms.Button();
			this.buttonBrowsePlugin = new System.Windows.Forms.Button();
			this.openFileDialogPlugin = new System.Windows.Forms.OpenFileDialog();
			this.TreeViewSimulator = new System.Windows.Forms.TreeView();
			this.buttonStartChannels = new System.Windows.Forms.Button();
			this.buttonReset = new System.Windows.Forms.Button();
			this.RichTextBox1 = new System.Windows.Forms.RichTextBox();
			this.pictureBoxMeta = new System.Windows.Forms.PictureBox();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxMeta)).BeginInit();
			this.SuspendLayout();
			// 
			// buttonLoadImages
			// 
			this.buttonLoadImages.BackColor = System.Drawing.SystemColors.ControlDark;
			this.buttonLoadImages.Enabled = false;
			this.buttonLoadImages.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonLoadImages.Location = new System.Drawing.Point(12, 70);
			this.buttonLoadImages.Name = "buttonLoadImages";
			this.buttonLoadImages.Size = new System.Drawing.Size(150, 23);
			this.buttonLoadImages.TabIndex = 0;
			this.buttonLoadImages.Text = "Select Image Folder";
			this.buttonLoadImages.UseVisualStyleBackColor = false;
			this.buttonLoadImages.Click += new System.EventHandler(this.LoadImages_Click);
			// 
			// buttonAddDevice
			// 
			this.buttonAddDevice.BackColor = System.Drawing.SystemColors.ControlDark;
			this.buttonAddDevice.Enabled = false;
			this.buttonAddDevice.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonAddDevice.Location = new System.Drawing.Point(12, 41);
			this.buttonAddDevice.Name = "buttonAddDevice";
			this.buttonAddDevice.Size = new System.Drawing.Size(150, 23);
			this.buttonAddDevice.TabIndex = 2;
			this.buttonAddDevice.Text = "Add Device";
			this.buttonAddDevice.UseVisualStyleBackColor = false;
			this.buttonAddDevice.Click += new System.EventHandler(this.ButtonAddDeviceClick);
			// 
			// buttonBrowsePlugin
			// 
			this.buttonBrowsePlugin.BackColor = System.Drawing.SystemColors.ControlDark;
			this.buttonBrowsePlugin.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonBrowsePlugin.Location = new System.Drawing.Point(12, 12);
			this.buttonBrowsePlugin.Name = "buttonBrowsePlugin";
			this.buttonBrowsePlugin.Size = new System.Drawing.Size(150, 23);
			this.buttonBrowsePlugin.TabIndex = 3;
			this.buttonBrowsePlugin.Text = "Browse Plugin";
			this.buttonBrowsePlugin.UseVisualStyleBackColor = false;
			this.buttonBrowsePlugin.Click += new System.EventHandler(this.ButtonLoadPluginClick);
			// 
			// openFileDialogPlugin
			// 
			this.openFileDialogPlugin.FileName = "openFileDialog1";
			// 
			// TreeViewSimulator
			// 
			this.TreeViewSimulator.Location = new System.Drawing.Point(12, 157);
			this.TreeViewSimulator.Name = "treeViewSimulator";
			this.TreeViewSimulator.Size = new System.Drawing.Size(149, 334);
			this.TreeViewSimulator.TabIndex = 4;
			this.TreeViewSimulator.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.TreeViewSimulatorAfterSelect);
			// 
			// buttonStartChannels
			// 
			this.buttonStartChannels.BackColor = System.Drawing.SystemColors.ControlDark;
			this.buttonStartChannels.Enabled = false;
			this.buttonStartChannels.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonStartChannels.Location = new System.Drawing.Point(12, 99);
			this.buttonStartChannels.Name = "buttonStartChannels";
			this.buttonStartChannels.Size = new System.Drawing.Size(149, 23);
			this.buttonStartChannels.TabIndex = 5;
			this.buttonStartChannels.Text = "Start Channel";
			this.buttonStartChannels.UseVisualStyleBackColor = false;
			this.buttonStartChannels.Click += new System.EventHandler(this.ButtonStartChannelClick);
			// 
			// buttonReset
			// 
			this.buttonReset.BackColor = System.Drawing.SystemColors.ControlDark;
			this.buttonReset.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonReset.Location = new System.Drawing.Point(12, 128);
			this.buttonReset.Name = "buttonReset";
			this.buttonReset.Size = new System.Drawing.Size(149, 23);
			this.buttonReset.TabIndex = 8;
			this.buttonReset.Text = "Reset";
			this.buttonReset.UseVisualStyleBackColor = false;
			this.buttonReset.Click += new System.EventHandler(this.ButtonResetClick);
			// 
			// RichTextBox1
			// 
			this.RichTextBox1.Location = new System.Drawing.Point(168, 12);
			this.RichTextBox1.Name = "richTextBox1";
			this.RichTextBox1.Size = new System.Drawing.Size(235, 480);
			this.RichTextBox1.TabIndex = 6;
			this.RichTextBox1.Text = "";
			// 
			// pictureBoxMeta
			// 
			this.pictureBoxMeta.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.pictureBoxMeta.BackgroundImage = global::SolneDor.VcaApiPluginTest.Properties.Resources.background;
			this.pictureBoxMeta.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
			this.pictureBoxMeta.Location = new System.Drawing.Point(409, 12);
			this.pictureBoxMeta.Name = "pictureBoxMeta";
			this.pictureBoxMeta.Size = new System.Drawing.Size(640, 480);
			this.pictureBoxMeta.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pictureBoxMeta.TabIndex = 7;
			this.pictureBoxMeta.TabStop = false;
			// 
			// TestForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.SystemColors.ControlDarkDark;
			this.ClientSize = new System.Drawing.Size(1056, 503);
			this.Controls.Add(this.pictureBoxMeta);
			this.Controls.Add(this.RichTextBox1);
			this.Controls.Add(this.buttonReset);
			this.Controls.Add(this.buttonStartChannels);
			this.Controls.Add(this.TreeViewSimulator);
			this.Controls.Add(this.buttonBrowsePlugin);
			this.Controls.Add(this.buttonAddDevice);
			this.Controls.Add(this.buttonLoadImages);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "TestForm";
			this.Text = "Vca Api Plugin Test App";
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.TestForm_FormClosed);
			this.Load += new System.EventHandler(this.TestFormLoad);
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxMeta)).EndInit();
			this.ResumeLayout(false);
		}
		private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
		private System.Windows.Forms.Button buttonLoadImages;
		private System.Windows.Forms.Button buttonAddDevice;
		private System.Windows.Forms.Button buttonBrowsePlugin;
		private System.Windows.Forms.OpenFileDialog openFileDialogPlugin;
		private System.Windows.Forms.TreeView TreeViewSimulator;
		private System.Windows.Forms.Button buttonStartChannels;
		private System.Windows.Forms.Button buttonReset;
        private System.Windows.Forms.RichTextBox RichTextBox1;
        private System.Windows.Forms.PictureBox pictureBoxMeta;
    }
}
