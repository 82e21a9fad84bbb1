/*
 * Tests for the VCA plugin test app: plugin loading through VcaPluginSelector, TestForm's device,
 * channel and rule tree, image folder loading, live frame processing on worker threads, and the
 * ImageToArray, ArrayToImage and TimeConversion helpers. Each test builds its own form and
 * temporary image folder and reaches private handlers and fields by reflection. Tests that start
 * workers pump Windows messages until the form shows the expected state or a deadline passes.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

using SolneDor.VcaApiPluginTest;
using Xunit;

// libgdiplus and Mono's Windows Forms are not safe to start from two test threads at once.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SolneDor.Tests
{
	public class VcaApiPluginTestTests : IDisposable
	{
		/// <summary>
		/// The plugin assemblies are expected next to the test assembly.
		/// </summary>
		static readonly string Dir = AppDomain.CurrentDomain.BaseDirectory;
		readonly string imageFolder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
		readonly TestForm form = new TestForm();

		public void Dispose()
		{
			form.Dispose();
			if (Directory.Exists(imageFolder))
				Directory.Delete(imageFolder, true);
		}

		static object Call(object target, string method, params object[] args)
		{
			// Takes the first method matching the name, public or not; an overloaded name makes
			// GetMethod throw AmbiguousMatchException.
			return target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(target, args);
		}

		static T Get<T>(object target, string field)
		{
			// Reads private fields, so the names must match TestForm's field names.
			return (T)target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(target);
		}

		TreeView Tree { get { return Get<TreeView>(form, "TreeViewSimulator"); } }

		void AddDevice()
		{
			// Runs the load handler, loads the test plugin by path, checks the plugin name
			// returned, and then adds its device to the tree.
			Call(form, "TestFormLoad", form, EventArgs.Empty);
			Assert.Equal("Motion Test Plugin", form.Selector.LoadAndTest(Path.Combine(Dir, "SolneDor.VcaApiTestPlugin.dll")));
			Call(form, "ButtonAddDeviceClick", form, EventArgs.Empty);
		}

		/// <summary>
		/// Two frames of 8 x 6 pixels: black, then with a white block at x 2-5, y 1-3.
		/// </summary>
		void LoadImages()
		{
			Directory.CreateDirectory(imageFolder);
			for (int i = 0; i < 2; i++)
				using (Bitmap bmp = new Bitmap(8, 6)) {
					using (Graphics g = Graphics.FromImage(bmp)) {
						g.Clear(Color.Black);
						if (i == 1)
							g.FillRectangle(Brushes.White, 2, 1, 4, 3);
					}
					bmp.Save(Path.Combine(imageFolder, "frame" + i + ".bmp"), ImageFormat.Bmp);
				}
			// The text file is there so that only image files are counted as frames.
			File.WriteAllText(Path.Combine(imageFolder, "notes.txt"), "no image");
			form.LoadImageFolder(imageFolder);
		}

		TreeNode SelectNode(TreeNode node)
		{
			Tree.SelectedNode = node;
			Call(form, "TreeViewSimulatorAfterSelect", Tree, new TreeViewEventArgs(node));
			return node;
		}

		static void PumpUntil(Func<bool> done)
		{
			// DoEvents runs the callbacks that workers queue to this thread. The 20-second
			// deadline and the final assert turn a hang into a failure.
			DateTime end = DateTime.Now.AddSeconds(20);
			while (!done() && DateTime.Now < end) {
				Application.DoEvents();
				Thread.Sleep(10);
			}
			Assert.True(done());
		}

		void StartChannel()
		{
			AddDevice();
			LoadImages();
			// Nodes[0] is the module root, below it the device, and below that its first channel.
			SelectNode(Tree.Nodes[0].Nodes[0].Nodes[0]);
			Call(form, "ButtonStartChannelClick", form, EventArgs.Empty);
		}

		[Fact]
		public void BrowsePluginAcceptsOnlyTheNamedPluginType()
		{
			VcaPluginSelector selector = new VcaPluginSelector();
			// This assembly holds only the abstract API types, so no plugin is found and the
			// result is empty. A file that is not an assembly throws BadImageFormatException, and
			// each GetDevice call creates a new device.
			Assert.Equal(string.Empty, selector.LoadAndTest(Path.Combine(Dir, "SolneDor.VcaApi.dll")));
			string noAssembly = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".dll");
			File.WriteAllText(noAssembly, "no assembly");
			Assert.Throws<BadImageFormatException>(() => selector.LoadAndTest(noAssembly));
			File.Delete(noAssembly);
			Assert.Equal("Motion Test Plugin", selector.LoadAndTest(Path.Combine(Dir, "SolneDor.VcaApiTestPlugin.dll")));
			Assert.NotSame(selector.GetDevice(), selector.GetDevice());
		}

		[Fact]
		public void AddDeviceBuildsDeviceChannelRuleTree()
		{
			AddDevice();
			TreeNode device = Tree.Nodes[0].Nodes[0];
			Assert.Equal("Simulated Module", Tree.Nodes[0].Text);
			Assert.IsType<DeviceNode>(device);
			// The second channel has ID 1 and an empty name, so the form names it "Channel 1".
			Assert.Equal(new[] { "Motion Channel", "Channel 1" }, new[] { device.Nodes[0].Text, device.Nodes[1].Text });
			Assert.IsType<RuleNode>(device.Nodes[1].Nodes[0]);
			Assert.True(Get<Button>(form, "buttonLoadImages").Enabled);
		}

		[Fact]
		public void SelectingANodeShowsItsSettings()
		{
			AddDevice();
			RichTextBox text = Get<RichTextBox>(form, "RichTextBox1");
			// Each node kind shows its own summary: the device its channel count, a channel its
			// settings, and a rule its four corner primitives. The root clears the text.
			TreeNode device = SelectNode(Tree.Nodes[0].Nodes[0]);
			Assert.Contains("Number of channels: 2", text.Text);
			SelectNode(device.Nodes[1]);
			Assert.Contains("Name: Channel 1", text.Text);
			Assert.Contains("MaxFrameWidth: 4096", text.Text);
			SelectNode(device.Nodes[1].Nodes[0]);
			Assert.Contains("Number of Primitives: 4", text.Text);
			SelectNode(Tree.Nodes[0]);
			Assert.Equal("", text.Text);
		}

		[Fact]
		public void SelectImageFolderLoadsImagesAndFrameSize()
		{
			LoadImages();
			// Two bitmaps give two frames, the text file none. An 8 x 6 frame at 3 bytes per pixel
			// is 144 bytes.
			Assert.Equal(2, form.Images.Count);
			Assert.Equal(new[] { 8, 6 }, new[] { form.ImageWidth, form.ImageHeight });
			Assert.Equal(8 * 6 * 3, form.Images[1].Length);
			Assert.True(Get<Button>(form, "buttonStartChannels").Enabled);
		}

		[Fact]
		public void SelectImageFolderBringsEveryImageToTheFrameSize()
		{
			Directory.CreateDirectory(imageFolder);
			// The 5 x 4 bitmap is written first, and every frame must still come out at the common
			// frame size.
			using (Bitmap other = new Bitmap(5, 4))
				other.Save(Path.Combine(imageFolder, "other.bmp"), ImageFormat.Bmp);
			LoadImages();
			Assert.Equal(3, form.Images.Count);
			Assert.All(form.Images, frame => Assert.Equal(form.ImageWidth * form.ImageHeight * 3, frame.Length));
		}

		[Fact]
		public void StartChannelDrawsTargetsAndLogsEventsUntilStopped()
		{
			// Shown, the form has handles, so the workers hand drawing and logging to this thread.
			form.Show();
			StartChannel();
			PictureBox picture = Get<PictureBox>(form, "pictureBoxMeta");
			RichTextBox log = Get<RichTextBox>(form, "RichTextBox1");
			// The first frame has no predecessor and gives no target. The second differs in the
			// white block and gives one. That moves the count from 0 to 1, raising AlertOccurred
			// and then CountChanged.
			PumpUntil(() => picture.Image != null && log.Text.Contains("Count event detected"));
			Assert.Contains("Channel State changed", log.Text);
			Assert.Contains("Alert event detected", log.Text);
			// The next drawing releases the picture it replaces.
			Image replaced = picture.Image;
			PumpUntil(() => picture.Image != replaced);
			// Reading Width from a disposed Bitmap throws ArgumentException, which shows it was
			// released.
			Assert.Throws<ArgumentException>(() => replaced.Width);

			// Stop and start again at once: the first worker ends and only the second goes on.
			Thread first = Get<Thread>(form, "ImageProcessThread");
			// The first click stops the channel and the second starts it again with a new worker
			// thread.
			Call(form, "ButtonStartChannelClick", form, EventArgs.Empty);
			Call(form, "ButtonStartChannelClick", form, EventArgs.Empty);
			PumpUntil(() => !first.IsAlive);
			Assert.True(Get<Thread>(form, "ImageProcessThread").IsAlive);

			// A third click stops the worker for good and restores the button text.
			Call(form, "ButtonStartChannelClick", form, EventArgs.Empty);
			Thread worker = Get<Thread>(form, "ImageProcessThread");
			PumpUntil(() => !worker.IsAlive);
			Assert.Equal("Start Channel", Get<Button>(form, "buttonStartChannels").Text);
			// The dashed box's left edge runs down column 2 of the changed block.
			Bitmap shown = (Bitmap)picture.Image;
			// The changed block starts at x 2, so the box's left edge is 2/8 = 0.25 of the frame
			// width, which is pixel column 2.
			Assert.Contains(Enumerable.Range(0, 6).Select(y => shown.GetPixel(2, y).ToArgb()), argb => argb == Color.Red.ToArgb());
		}

		[Fact]
		public void ResetRemovesDevicesAndClosingStopsTheWorker()
		{
			StartChannel();
			// Reset leaves the module root but removes its devices, and the FormClosed handler
			// must still end the running worker.
			Call(form, "ButtonResetClick", form, EventArgs.Empty);
			Assert.Empty(Tree.Nodes[0].Nodes);
			Call(form, "TestForm_FormClosed", form, new FormClosedEventArgs(CloseReason.UserClosing));
			Thread worker = Get<Thread>(form, "ImageProcessThread");
			PumpUntil(() => !worker.IsAlive);
		}

		[Fact]
		public void ImageArraysRoundTripAndFlipReversesRowOrder()
		{
			// A 4 x 2 image at 3 bytes per pixel is 24 bytes, 12 per row. Flipping swaps the two
			// rows, so each half of the result equals the other half of the input.
			byte[] pixels = new byte[4 * 2 * 3];
			for (int i = 0; i < pixels.Length; i++)
				pixels[i] = (byte)(i * 10);
			Assert.Equal(pixels, TestForm.ImageToArray(TestForm.ArrayToImage(pixels, false, 4, 2)));
			byte[] flipped = TestForm.ImageToArray(TestForm.ArrayToImage(pixels, true, 4, 2));
			Assert.Equal(pixels.Skip(12), flipped.Take(12));
			Assert.Equal(pixels.Take(12), flipped.Skip(12));

			// At 5 pixels a row is 15 bytes, but the bitmap pads each row to 16.
			using (Bitmap padded = new Bitmap(5, 2)) {
				padded.SetPixel(0, 1, Color.FromArgb(30, 20, 10));
				byte[] array = TestForm.ImageToArray(padded);
				// The array keeps rows unpadded at 15 bytes, so row 1 starts at byte 15, with the
				// colour in blue, green, red order: 10, 20, 30.
				Assert.Equal(new byte[] { 10, 20, 30 }, array.Skip(15).Take(3));
				Assert.Equal(array, TestForm.ImageToArray(TestForm.ArrayToImage(array, false, 5, 2)));
			}
		}

		[Fact]
		public void TimeConversionCountsMillisecondsSince1970Utc()
		{
			DateTime oneSecond = new DateTime(1970, 1, 1, 0, 0, 1, DateTimeKind.Utc);
			// One second after the epoch is 1000. The converted DateTime is compared only after
			// ToUniversalTime.
			Assert.Equal(1000, TimeConversion.DateTimeToLong(oneSecond));
			Assert.Equal(oneSecond, TimeConversion.LongToDateTime(1000).ToUniversalTime());
			// A time one second before MaxAsLong counts as max time; one a day before it, or the
			// current time, does not.
			Assert.True(TimeConversion.IsMaxTime(TimeConversion.MaxAsLong - 1000));
			Assert.False(TimeConversion.IsMaxTime(TimeConversion.MaxAsLong - 24 * 60 * 60 * 1000));
			Assert.False(TimeConversion.IsMaxTime(TimeConversion.NowAsLong));
		}
	}
}
