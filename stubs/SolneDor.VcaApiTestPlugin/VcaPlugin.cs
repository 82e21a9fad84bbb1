// Stand-in plugin for the VCA plugin test app, which loads this type by name: one simulated
// device with two motion-detecting channels, each with one rule.
using System;
using System.Collections.Generic;
using System.Drawing;

using SolneDor.VcaApi;

namespace SolneDor.VcaApiTestPlugin
{
	public class VcaPlugin : ApiDevice
	{
		public override event EventHandler DeviceChanged;

		public VcaPlugin()
		{
			PluginManufacture = "SolneDor";
			PluginName = "Motion Test Plugin";
			PluginType = "Motion detection";
			PluginVersion = "1.0";
		}

		public override void Init()
		{
			// The second channel has no name, so the app names it itself.
			Channels = new List<ApiChannel> { new MotionChannel(0, "Motion Channel"), new MotionChannel(1, "") };
		}
	}

	/// <summary>
	/// Reports one target covering the pixels that changed since the previous frame, none when
	/// nothing changed.
	/// </summary>
	public class MotionChannel : ApiChannel
	{
		public override event EventHandler AlertOccurred, ChannelStateChanged, CountChanged, ErrorOccured;

		private int width, height, colors, lastCount;
		private byte[] previous;

		public MotionChannel(int id, string name)
		{
			ID = id;
			Name = name;
			ThirdpartyID = "motion-" + id;
			SendingMetaData = true;
			IsAlertingOrCounting = true;
			MinMaxFrameWidth = Tuple.Create(16, 4096);
			MinMaxFrameHeight = Tuple.Create(16, 4096);
			MinMaxMilliFramesPerSecond = Tuple.Create(1000, 25000);
			Rule rule = new Rule { Name = "Motion " + id, ID = id, GenericXml = "<rule type=\"motion\" area=\"frame\"/>" };
			rule.Primitives.AddRange(new[] { new PointF(0, 0), new PointF(1, 0), new PointF(1, 1), new PointF(0, 1) });
			Rules = new List<Rule> { rule };
		}

		public override void InitActiveChannel(int width, int height, int colors)
		{
			this.width = width;
			this.height = height;
			this.colors = colors;
			previous = null;
			lastCount = 0;
			Raise(ChannelStateChanged);
		}

		public override MetaData ProcessFrame(byte[] frame, long time)
		{
			MetaData md = new MetaData();
			if (frame == null || frame.Length != width * height * colors) {
				Raise(ErrorOccured);
				return md;
			}
			if (previous != null) {
				int minX = width, minY = height, maxX = -1, maxY = -1;
				for (int i = 0; i < frame.Length; i++) {
					if (frame[i] == previous[i])
						continue;
					int x = i / colors % width, y = i / colors / width;
					minX = Math.Min(minX, x);
					maxX = Math.Max(maxX, x);
					minY = Math.Min(minY, y);
					maxY = Math.Max(maxY, y);
				}
				if (maxX >= 0)
					md.Targets.Add(new Target { Boundingbox = new RectangleF((float)minX / width, (float)minY / height,
						(float)(maxX - minX + 1) / width, (float)(maxY - minY + 1) / height) });
			}
			previous = frame;
			if (md.Targets.Count != lastCount) {
				if (lastCount == 0)
					Raise(AlertOccurred);
				Raise(CountChanged);
				lastCount = md.Targets.Count;
			}
			return md;
		}

		private void Raise(EventHandler handler)
		{
			if (handler != null)
				handler(this, EventArgs.Empty);
		}
	}
}
