/*
 * A Windows Forms test bench for a video-analytics plugin: the user browses for a plugin DLL, adds
 * a device whose channels and rules fill the tree, loads a folder of images, then starts a
 * selected channel. Images are decoded once into packed three-byte-per-pixel arrays at the first
 * image's size. A worker thread replays them into the channel about every 100 ms and hands each
 * result with targets to the UI thread, which redraws the frame with target marks. Plugin events
 * and selection details go to the text box. The shared flag ImageProcessingRunning and the
 * ImageProcessThread reference tell the worker when to stop, and the buttons are enabled step by
 * step to keep this order.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Drawing.Drawing2D;
using SolneDor.VcaApiPluginTest.Properties;
using SolneDor.VcaApi;
using System.Runtime;

namespace SolneDor.VcaApiPluginTest
{
	/// <summary>
	/// Description of TestForm.
	/// </summary>
	public partial class TestForm : Form
	{
		/// <summary>
		/// Holds the type found in the last loaded plugin; each Add Device click asks it for a new
		/// device instance.
		/// </summary>
		public VcaPluginSelector Selector = new VcaPluginSelector();
		/// <summary>
		/// Paths of the accepted image files in the order Directory.GetFiles returned them; Images
		/// holds the decoded frame for each at the same index.
		/// </summary>
		public List<string> ImageFiles = new List<string>();
        /// <summary>
        /// Each entry is ImageWidth*ImageHeight*3 bytes with rows packed without padding; the
        /// worker thread reads this list while it runs.
        /// </summary>
        public List<byte[]> Images = new List<byte[]>();
        /// <summary>
        /// Frame size passed to InitActiveChannel and used to rebuild frames for display; a loaded
        /// folder replaces it with the first image's size.
        /// </summary>
        public int ImageWidth = 704;
        public int ImageHeight = 576;
        /// <summary>
        /// Bytes per pixel passed to the channel, matching the three bytes per pixel that
        /// ImageToArray writes.
        /// </summary>
        public int NumberOfColors = 3;
        /// <summary>
        /// Chooses the overlay in ShowMetaData: true draws a dashed box with inward ticks, false
        /// draws two lines through the box centre.
        /// </summary>
        public bool CrossWire = true;

        /// <summary>
        /// The current worker; a worker compares itself with this field and stops once a later
        /// start has replaced it.
        /// </summary>
        private Thread ImageProcessThread = null;
        /// <summary>
        /// Written by the UI thread and polled by the worker between frames; clearing it ends the
        /// replay loop after the frame in progress.
        /// </summary>
        private bool ImageProcessingRunning = false;
		
		public TestForm()
		{
			InitializeComponent();
		}
		
		void LoadImages_Click(object sender, EventArgs e)
		{
			// Both lists are emptied before the dialog opens, so cancelling it leaves no images
			// and Start Channel then reports that none are selected.
			Images.Clear();
			ImageFiles.Clear();
			
			DialogResult result = folderBrowserDialog1.ShowDialog();
            if (result == DialogResult.OK)
                LoadImageFolder(folderBrowserDialog1.SelectedPath);
		}
		
		public void LoadImageFolder(string path)
		{
                // Start Channel is enabled before scanning, even if the folder holds no matching
                // file; ButtonStartChannelClick checks the count.
                buttonStartChannels.Enabled = true;
                // Only the top folder is listed, not its subfolders.
                string[] files = Directory.GetFiles(path);

                for (int i = 0; i < files.Length; i++)
                {
                    // Case-sensitive test for .jpg or .bmp anywhere in the full path; a file named
                    // a.JPG, for example, is not taken.
                    if (files[i].Contains(".jpg") || files[i].Contains(".bmp"))
                    {
                        ImageFiles.Add(files[i]);
                        Bitmap bmp = LoadImage(files[i]);
                        // Only the first image sets the frame size. Later images of another size
                        // are scaled to it, as the channel takes frames of that size only.
                        if (ImageFiles.Count == 1)
                        {
                            ImageWidth = bmp.Width;
                            ImageHeight = bmp.Height;
                        }
                        else if (bmp.Width != ImageWidth || bmp.Height != ImageHeight)
                        {
                            // Example: if the first image is 704x576, a later 640x480 image is
                            // stretched to 704x576, so every array has the same length.
                            Bitmap scaled = new Bitmap(bmp, ImageWidth, ImageHeight);
                            bmp.Dispose();
                            bmp = scaled;
                        }
                        // The array is a copy of the pixels, so the bitmap can be disposed
                        // straight after.
                        Images.Add(ImageToArray(bmp));
                        bmp.Dispose();
                    }
                }
		}
		
		
        private Bitmap LoadImage(string pfadBild)
        {
        	// The stream is closed before returning, which is why the returned bitmap must not
        	// depend on it.
        	StreamReader sr = new StreamReader(pfadBild);
        	Bitmap bmp;
        	// The copy holds its own pixels, as a bitmap may still read its stream after loading.
        	using (Bitmap loaded = new Bitmap(sr.BaseStream))
        		bmp = new Bitmap(loaded);
        	sr.Close();	
        	return bmp;
        }
        
        public static byte[] ImageToArray(Bitmap b)
        {
            // Allocates Width*Height*3 bytes, three per pixel with no row padding; for example,
            // 704x576 gives 1,216,512 bytes.
            byte[] returnValue = new byte[b.Width * b.Height * 3];
            ImageToArray(ref b, ref returnValue);
            return returnValue;
        }
        
        public static void ImageToArray(ref Bitmap b, ref byte[] destination)
        {
            // Locking as Format24bppRgb makes GDI+ convert any source format to three bytes per
            // pixel, stored in blue, green, red order.
            BitmapData pdata = b.LockBits(new Rectangle(0, 0, b.Width, b.Height), ImageLockMode.ReadOnly, PixelFormat.Format24bppRgb);
            IntPtr buffer = pdata.Scan0;
            try
            {
            	// Each row of Width*3 bytes is copied on its own, as rows lie Stride bytes apart.
            	// ArrayToImage writes back the same way, so arrays round-trip at equal width.
            	for (int y = 0; y < b.Height; y++)
            		Marshal.Copy(IntPtr.Add(buffer, y * pdata.Stride), destination, y * b.Width * 3, b.Width * 3);
            }
            catch {}
            // Any copy error is swallowed by the empty catch, so later rows of the array keep
            // their previous contents and the bits are still unlocked.
            b.UnlockBits(pdata);
        }
        
        // Converts a byte array to an Image (needed for showing the resulting image in a pictureBox) 
      	public static Bitmap ArrayToImage(byte[] myByteArray, bool flip, int width, int height) 
        {
             // width and height must match the array, which needs at least width*height*3 bytes
             // laid out as ImageToArray writes them.
             Bitmap returnValue = new Bitmap(width,height);
             if (flip == true) 
             {
               byte[] firstarray = new byte[myByteArray.Length];  //declares a new array the same length as myByteArray
               int i,j;
               // Flipping reverses the row order and keeps the column and byte order: pixel (row
               // i, column j) moves to row height-1-i, column j. Example with width 2 and height
               // 2: i=0, j=0 lands at 12-0-1-3-2 = 6, the start of row 1.
               for (i = 0; i < height; i++)
               {
                   for (j = 0; j < width; j++)
                   {
                     firstarray[height * width * 3 - i * width * 3 - 1 - (width - j - 1) * 3 - 2] = myByteArray[i * width * 3 + j * 3];
                     firstarray[height * width * 3 - i * width * 3 - 1 - (width - j - 1) * 3 - 1] = myByteArray[i * width * 3 + j * 3 + 1];
                     firstarray[height * width * 3 - i * width * 3 - 1 - (width - j - 1) * 3] = myByteArray[i * width * 3 + j * 3 + 2];
                    } // end for 1
                } //end for 0
                 myByteArray=firstarray;
             } // if
             BitmapData bmd = null;
             try 
             {
               // Rows are written Stride bytes apart, matching the packing that ImageToArray
               // reads.
               bmd = returnValue.LockBits(new Rectangle(0, 0, returnValue.Width, returnValue.Height), ImageLockMode.ReadWrite, PixelFormat.Format24bppRgb);
               int stride = bmd.Stride;
               IntPtr Iptr = bmd.Scan0;
               for (int y = 0; y < returnValue.Height; y++)
                   Marshal.Copy(myByteArray, y * returnValue.Width * 3, IntPtr.Add(Iptr, y * stride), returnValue.Width * 3);
             } 
             catch 
             {}
               returnValue.UnlockBits(bmd);
               return returnValue;
        }
               
        void ButtonResetClick(object sender, EventArgs e)
        {
        	// Only the tree changes: every device node under the root from TestFormLoad is
        	// removed, while the root stays.
        	TreeViewSimulator.Nodes[0].Nodes.Clear();
        }
        
        void ButtonAddDeviceClick(object sender, EventArgs e)
        {
        	// Each click creates a fresh instance of the loaded plugin type, so clicking twice
        	// adds two independent device nodes.
        	ApiDevice device = Selector.GetDevice();
        	// Null means no plugin type was loaded yet, or creating the instance failed.
        	if (device == null) {
	    		MessageBox.Show("Please browse for a valid plugin first");
	    		return;
	    	}
        	// Init is called before Channels is read and before any handler is attached, so events
        	// raised during Init are not logged.
        	device.Init();
        	if (device != null)
        	{
        		device.DeviceChanged += new EventHandler(DeviceChanges);
        		// Loading images becomes possible only once a device exists.
        		buttonLoadImages.Enabled = true;
        		DeviceNode myDeviceNode = new DeviceNode(device);
        		
        		// Add channels to device
        		if (device.Channels != null)
        		{
	        		for (int i = 0; i < device.Channels.Count; i++)
	        		{
	        			// Null entries are skipped but still use up their index, so generated
	        			// names follow the list position.
	        			if(device.Channels[i] != null) {
	        				ApiChannel currentChannel = device.Channels[i];
	        				currentChannel.AlertOccurred += new EventHandler(AnnounceAlert);
	        				currentChannel.ChannelStateChanged += new EventHandler(AnnounceChannelState);
	        				currentChannel.CountChanged += new EventHandler(AnnounceCountChanges);
	        				currentChannel.ErrorOccured += new EventHandler(AnnounceError);
	        				// The name is set before the node is built, because ChannelNode copies
	        				// it only once; for example, an unnamed channel at index 2 becomes
	        				// "Channel 2".
	        				if (currentChannel.Name.Equals(""))
	        					currentChannel.Name = "Channel " + i.ToString();
	        				ChannelNode myChannelNode = new ChannelNode(currentChannel);

	        				// Add rules to channel
		        			for (int j = 0; j < currentChannel.Rules.Count; j++)
		        			{
		        				// One rule node is added per entry of the channel's Rules list, in
		        				// list order.
		        				myChannelNode.Nodes.Add(new RuleNode(currentChannel.Rules[j]));
		        			}
		        			
		        			// Add channels to module
		        			myDeviceNode.Nodes.Add(myChannelNode);
	        			}
	        		}
        		}
        		// The device is placed under the single root node added in TestFormLoad.
        		TreeViewSimulator.Nodes[0].Nodes.Add(myDeviceNode);
        		TreeViewSimulator.ExpandAll();
        	}
        }
        
		public delegate void LogTextBoxCallback(string text); 

		/// <summary>
		/// Plugin events may call this from other threads: off the UI thread it re-enters itself
		/// through Invoke, which blocks the caller until the text is appended.
		/// </summary>
		void LogTextBox(string text) {
			if (RichTextBox1.InvokeRequired) {
		        LogTextBoxCallback d = new LogTextBoxCallback(LogTextBox);
		        RichTextBox1.Invoke(d, new object[] { text });
			} else {
        		RichTextBox1.AppendText(DateTime.Now.ToString() + ": ");	
        		// Callers already end their text with a newline, so each entry is followed by an
        		// empty line.
        		RichTextBox1.AppendText(text + "\n");
        		RichTextBox1.ScrollToCaret();
			}
		}
		
		/// <summary>
		/// Each announce handler logs a fixed line without reading sender or args;
		/// ButtonAddDeviceClick attaches them to the device and to each channel.
		/// </summary>
		public void DeviceChanges(object sender, EventArgs e)
		{
			LogTextBox("Device changed\n");
		}
		
		public void AnnounceError(object sender, EventArgs e)
		{
			LogTextBox("Error\n");
		}
		
		public void AnnounceCountChanges(object sender, EventArgs e)
		{
			LogTextBox("Count event detected\n");
		}
		
		public void AnnounceChannelState(object sender, EventArgs e)
		{
			LogTextBox("Channel State changed\n");
		}
		
		public void AnnounceAlert(object sender, EventArgs e)
		{
			LogTextBox("Alert event detected\n");
		}
		
		void ButtonLoadPluginClick(object sender, EventArgs e)
		{
			// Stays empty when the dialog is cancelled; LoadAndTest returns the plugin name or an
			// empty string.
			string pluginRepr = "";
			openFileDialogPlugin.Multiselect = false;
        	openFileDialogPlugin.Filter = "Plugins|*.dll";
        	openFileDialogPlugin.FileName = "*.dll";
        	
        	DialogResult result = openFileDialogPlugin.ShowDialog();
            if (result == DialogResult.OK)
            {
            	try {
				    // Exceptions from loading the assembly or listing its types end up here and
				    // stop the handler after a message.
				    pluginRepr = Selector.LoadAndTest(openFileDialogPlugin.FileName);
				} catch(Exception ex) {
					MessageBox.Show("Can't read or access plugin file. Do not load plugins from shared or network devices. " + ex.Message, "Can not read plugin file.");
					return; 
				}
            } else 
            	return;
            // An empty result counts as no plugin, and so does a one-character name; a valid name
            // becomes the window title and enables Add Device.
            if(pluginRepr.Length > 1) {
            	Text = pluginRepr;
            	buttonAddDevice.Enabled = true;
            } else
            	MessageBox.Show("No valid Plugin selected");
		}
		
		public delegate void ShowMetaDataDelegate(byte[] frame, MetaData md);
		
		void TestFormLoad(object sender, EventArgs e)
		{
			// Creates the single root node that device nodes go under and that ButtonResetClick
			// empties.
			TreeViewSimulator.Nodes.Add("Simulated Module");
		}
		
		void ButtonStartChannelClick(object sender, EventArgs e)
		{
			// The button toggles: while a worker runs, a click only clears the flag, and the
			// worker stops by itself at its next check.
			if (ImageProcessingRunning == true) {
				ImageProcessingRunning = false;
				buttonStartChannels.Text = "Start Channel";
				buttonLoadImages.Enabled = true;
				return;
			}
			// Start channel detection
			if (Images.Count <= 0) {
	    		MessageBox.Show("Please select a folder with images first.");
    			return;
			}
			
			// Only a channel node can be started; device, rule and root nodes are refused, as is
			// having no selection.
			if (TreeViewSimulator.SelectedNode != null) {
				if (TreeViewSimulator.SelectedNode.GetType() != typeof(ChannelNode)) {
					MessageBox.Show("Plese select a channel in tree view.");
					return;
				}
			}
			else {
				MessageBox.Show("Plese select a channel in tree view.");
				return;
			}
			
			ApiChannel myChannel = (TreeViewSimulator.SelectedNode as ChannelNode).MyChannel;

			// The worker is a foreground thread; TestForm_FormClosed clears the flag so that the
			// worker can leave its loop after the window closes.
			ImageProcessThread = new Thread(new ParameterizedThreadStart(ProcessImage));
			// The thread field and the flag are both set before Start, so the new worker's first
			// loop test passes.
			ImageProcessingRunning = true;
			buttonStartChannels.Text = "Stop Channel";
			// The image list is not changed under a running worker.
			buttonLoadImages.Enabled = false;
			
			RichTextBox1.Clear();
			ImageProcessThread.Start(myChannel);
		}
		
		void ProcessImage(object data)
		{
			// Runs on the worker thread; the argument is the channel taken from the selected node.
			ApiChannel currentChannel = (ApiChannel)data;

			// Every start calls this again, so a channel restarted after a new folder has loaded
			// gets that folder's frame size.
			currentChannel.InitActiveChannel(ImageWidth, ImageHeight, NumberOfColors);
				
				// The image list is replayed from the start until the flag is cleared or a later
				// start hands the channel to a new worker.
				while (ImageProcessingRunning == true && ImageProcessThread == Thread.CurrentThread) {
					for (int i = 0; i < Images.Count; i++)
					{
						// Each frame is sent with a timestamp in milliseconds since the Unix epoch
						// (UTC), taken at the moment it is sent.
						MetaData md = currentChannel.ProcessFrame(Images[i], TimeConversion.NowAsLong);
						if (md.Targets.Count > 0) {
							// Only frames with at least one target are drawn, so the picture box
							// keeps showing the last frame that had one.
							ShowMetaData(Images[i], md);
						}
						if (ImageProcessingRunning == false || ImageProcessThread != Thread.CurrentThread)
							break;
						
						// The 100 ms pause caps the replay at roughly ten frames per second, and
						// processing time lowers the rate further.
						Thread.Sleep(100);
					}
				}
		}
		
		void ShowMetaData(byte[] frame, MetaData md)
		{
			// Any exception, whether from Invoke on the worker or from drawing on the UI thread,
			// is caught and ignored, so the worker keeps replaying.
			try {
				// When called from the worker, Invoke runs this method again on the UI thread and
				// blocks the worker until drawing is done.
				if(pictureBoxMeta.InvokeRequired) {
            		ShowMetaDataDelegate d = new ShowMetaDataDelegate(ShowMetaData);
        			pictureBoxMeta.Invoke(d, new object[] { frame, md } );
				}
				else {
					// The old image is disposed only after the new one is assigned, so the box
					// never holds a disposed image.
					Image shown = pictureBoxMeta.Image;
					pictureBoxMeta.Image = ArrayToImage(frame, false, ImageWidth, 
					                                ImageHeight);
					if (shown != null)
						shown.Dispose();
					// Bounding boxes are fractions of the frame, and each coordinate is scaled by
					// ImageWidth or ImageHeight. Example at 704x576: X 0.25 and Width 0.5 give a
					// centre x of (0.25+0.25)*704 = 352.
					for (int i = 0; i < md.Targets.Count; i++) {
						// A Graphics is created and disposed for each target and draws into the
						// bitmap itself, so the marks stay in the shown image.
						Graphics g = Graphics.FromImage(pictureBoxMeta.Image);

						// Without the box, one dash-dot line runs down the centre over the full
						// box height and one solid line runs across the full box width.
						if (CrossWire == false) {
							Pen thickPen = new Pen(Brushes.Red);
							thickPen.StartCap = LineCap.Round;
							thickPen.EndCap = LineCap.Round;
							thickPen.DashStyle = DashStyle.DashDot;
							g.DrawLine(thickPen, ((float)md.Targets[i].Boundingbox.X + (float)md.Targets[i].Boundingbox.Width / 2f) * ImageWidth, 
							   (float)md.Targets[i].Boundingbox.Y * ImageHeight, 
							   ((float)md.Targets[i].Boundingbox.X + (float)md.Targets[i].Boundingbox.Width / 2f) * ImageWidth,
							   ((float)md.Targets[i].Boundingbox.Y + (float)md.Targets[i].Boundingbox.Height) * ImageHeight);
							g.DrawLine(Pens.Red, (float)md.Targets[i].Boundingbox.X * ImageWidth, 
							   ((float)md.Targets[i].Boundingbox.Y + (float)md.Targets[i].Boundingbox.Height / 2f) * ImageHeight,
							   ((float)md.Targets[i].Boundingbox.X + (float)md.Targets[i].Boundingbox.Width) * ImageWidth, 
							   ((float)md.Targets[i].Boundingbox.Y + (float)md.Targets[i].Boundingbox.Height / 2f) * ImageHeight);
							thickPen.Dispose();
						}
						else {
							Pen thickPen = new Pen(Brushes.Red);
							thickPen.LineJoin = LineJoin.Bevel;
							thickPen.DashStyle = DashStyle.Dash;
							// The dashed box comes first, then four 2-pixel ticks, one at the
							// middle of each edge pointing inward.
							g.DrawRectangle(thickPen, ((float)md.Targets[i].Boundingbox.X) * ImageWidth,
							                ((float)md.Targets[i].Boundingbox.Y) * ImageHeight,
							                ((float)md.Targets[i].Boundingbox.Width) * ImageWidth,
							                ((float)md.Targets[i].Boundingbox.Height) * ImageHeight);
							// Draw a thick cross wire
							g.DrawLine(thickPen, ((float)md.Targets[i].Boundingbox.X + (float)md.Targets[i].Boundingbox.Width / 2f) * ImageWidth, 
							   (float)md.Targets[i].Boundingbox.Y * ImageHeight, 
							   ((float)md.Targets[i].Boundingbox.X + (float)md.Targets[i].Boundingbox.Width / 2f) * ImageWidth,
							   ((float)md.Targets[i].Boundingbox.Y) * ImageHeight + 2);
							g.DrawLine(thickPen, ((float)md.Targets[i].Boundingbox.X) * ImageWidth, 
							   ((float)md.Targets[i].Boundingbox.Y + (float)md.Targets[i].Boundingbox.Height / 2f) * ImageHeight,
							   ((float)md.Targets[i].Boundingbox.X) * ImageWidth + 2, 
							   ((float)md.Targets[i].Boundingbox.Y + (float)md.Targets[i].Boundingbox.Height / 2f) * ImageHeight);
							g.DrawLine(thickPen, ((float)md.Targets[i].Boundingbox.X + (float)md.Targets[i].Boundingbox.Width / 2f) * ImageWidth, 
							   ((float)md.Targets[i].Boundingbox.Y + (float)md.Targets[i].Boundingbox.Height) * ImageHeight - 2, 
							   ((float)md.Targets[i].Boundingbox.X + (float)md.Targets[i].Boundingbox.Width / 2f) * ImageWidth,
							   ((float)md.Targets[i].Boundingbox.Y + (float)md.Targets[i].Boundingbox.Height) * ImageHeight);
							g.DrawLine(thickPen, ((float)md.Targets[i].Boundingbox.X + (float)md.Targets[i].Boundingbox.Width) * ImageWidth - 2, 
							   ((float)md.Targets[i].Boundingbox.Y + (float)md.Targets[i].Boundingbox.Height / 2f) * ImageHeight,
							   ((float)md.Targets[i].Boundingbox.X + (float)md.Targets[i].Boundingbox.Width) * ImageWidth, 
							   ((float)md.Targets[i].Boundingbox.Y + (float)md.Targets[i].Boundingbox.Height / 2f) * ImageHeight);
							thickPen.Dispose();
						}
						g.Dispose();
					} // for
				} // else
			} catch {};
		}
		
		void TreeViewSimulatorAfterSelect(object sender, TreeViewEventArgs e)
		{
			// Exact type comparison decides what is shown; the root node is a plain TreeNode,
			// matches none of these and only clears the text box.
			if (TreeViewSimulator.SelectedNode.GetType() == typeof(ChannelNode)) {
				ApiChannel myChannel = (TreeViewSimulator.SelectedNode as ChannelNode).MyChannel;
				
				RichTextBox1.Clear();
				RichTextBox1.AppendText("Cannel Config:\n\n");
				RichTextBox1.AppendText("Name: " + myChannel.Name + "\n");
				RichTextBox1.AppendText("NumberofRules: " + myChannel.NumberOfRules + "\n");
				// The min/max values are pairs; Item1 is printed as the minimum and Item2 as the
				// maximum.
				RichTextBox1.AppendText("MinFrameWidth: " + myChannel.MinMaxFrameWidth.Item1.ToString() + "\n");
				RichTextBox1.AppendText("MaxFrameWidth: " + myChannel.MinMaxFrameWidth.Item2.ToString() + "\n");
				RichTextBox1.AppendText("MinFrameHeight: " + myChannel.MinMaxFrameHeight.Item1.ToString() + "\n");
				RichTextBox1.AppendText("MaxFrameHeight: " + myChannel.MinMaxFrameHeight.Item2.ToString() + "\n");
				RichTextBox1.AppendText("ID: " + myChannel.ID.ToString() + "\n");
				RichTextBox1.AppendText("RuleConfigMode: " + myChannel.RuleConfigurationMode.ToString() + "\n");
				RichTextBox1.AppendText("SendsMetaData: " + myChannel.SendingMetaData.ToString() + "\n");
				RichTextBox1.AppendText("3rd PArty ID: " + myChannel.ThirdpartyID.ToString() + "\n");
				RichTextBox1.AppendText("Alerts or Counts: " + myChannel.IsAlertingOrCounting.ToString() + "\n");
				RichTextBox1.AppendText("Min FPS: " + myChannel.MinMaxMilliFramesPerSecond.Item1.ToString() + "\n");
				RichTextBox1.AppendText("Max FPS: " + myChannel.MinMaxMilliFramesPerSecond.Item2.ToString() + "\n");
				return;
			}
			if (TreeViewSimulator.SelectedNode.GetType() == typeof(DeviceNode)) {
				ApiDevice myDevice = (TreeViewSimulator.SelectedNode as DeviceNode).MyDevice;
				
				RichTextBox1.Clear();
				RichTextBox1.AppendText("Device Config:\n\n");
				RichTextBox1.AppendText("Manufacturer: " + myDevice.PluginManufacture + "\n");
				RichTextBox1.AppendText("Name: " + myDevice.PluginName + "\n");
				RichTextBox1.AppendText("Type: " + myDevice.PluginType + "\n");
				RichTextBox1.AppendText("Version: " + myDevice.PluginVersion + "\n");
				RichTextBox1.AppendText("Number of channels: " + myDevice.Channels.Count + "\n");
				return;
			}
			if (TreeViewSimulator.SelectedNode.GetType() == typeof(RuleNode)) {
				Rule rule = (TreeViewSimulator.SelectedNode as RuleNode).MyRule;
				
				RichTextBox1.Clear();
				RichTextBox1.AppendText("Rule Config:\n\n");
				RichTextBox1.AppendText("Name: " + rule.Name + "\n");
				RichTextBox1.AppendText("ID: " + rule.ID.ToString() + "\n");
				RichTextBox1.AppendText("Type: " + rule.Type.ToString() + "\n");
				RichTextBox1.AppendText("Number of Primitives: " + rule.Primitives.Count + "\n");
				RichTextBox1.AppendText("RuleXML: " + rule.GenericXml + "\n");
				return;
			}
			RichTextBox1.Clear();
		}
		
		void TestForm_FormClosed(object sender, FormClosedEventArgs e)
		{
			// Only the flag is cleared; the foreground worker sees it after its current frame and
			// returns, so it can finish.
			this.ImageProcessingRunning = false;
		}
	}
	
	public static class TimeConversion
    {
        /// <summary>
        /// Ticks of the Unix epoch, the zero point of every long time here; Tickfactor converts
        /// ticks to milliseconds at 10,000 per millisecond.
        /// </summary>
        private static readonly long Timebase = new DateTime(1970, 1, 1).Ticks;
        private static readonly int Tickfactor = 10000;

        #region Readonly Properties

        /// <summary>
        ///  Gets the actual time, represented as an Integer/Long value.
        /// </summary>
        public static long NowAsLong { get { return DateTimeToLong(DateTime.Now); } }

        /// <summary>
        ///   Gets the maximum value of the time as long.
        /// </summary>
        /// <remarks>
        ///  Can be used to test if the time is valid.
        ///  
        ///  <code>if(Time.Now >= Time.MaxAsLong) // false</code>
        /// </remarks>
        public static long MaxAsLong { get { return DateTimeToLong(DateTime.MaxValue); } }

        #endregion

        #region Public Static Methods

        /// <summary>
        /// True when time lies within one day (86,400,000 ms) of MaxAsLong; for example, MaxAsLong
        /// minus 1000 counts as the maximum.
        /// </summary>
        public static bool IsMaxTime(long time)
        {
            if ((MaxAsLong - time) < 24 * 60 * 60 * 1000)
                return true;
            else
                return false;
        }

        /// <summary>
        ///   Converts a DateTime value to a long value.
        /// </summary>
        /// <param name="time">The value to be converted</param>
        /// <returns>Returns a long value </returns>
        public static long DateTimeToLong(DateTime time)
        {
            // The value is converted to UTC first, so the result is milliseconds since the epoch
            // in UTC. For example, one second after the epoch is 10,000,000 ticks and returns
            // 1000; integer division drops any sub-millisecond part.
            long timeUniversal = time.ToUniversalTime().Ticks;
            long timeUniversal_ms = (timeUniversal - Timebase) / Tickfactor;
            return timeUniversal_ms;
        }

        /// <summary>
        ///   Converts a long value to a DateTime value.
        /// </summary>
        /// <param name="time">The value to convert</param>
        /// <returns>Returns a DateTime value</returns>
        public static DateTime LongToDateTime(long time)
        {
            // This reverses DateTimeToLong: the summed ticks have an unspecified kind, which
            // ToLocalTime treats as UTC before giving local time.
            return new DateTime(Timebase + time * Tickfactor).ToLocalTime();
        }

        #endregion
    }
}
