// Stand-in for the maker's VCA plugin API (SolneDor.VcaApi), which no registry serves: only the
// members that the plugin test app uses. A plugin derives its device and channels from these.
using System;
using System.Collections.Generic;
using System.Drawing;

namespace SolneDor.VcaApi
{
	public abstract class ApiDevice
	{
		public string PluginManufacture { get; protected set; }
		public string PluginName { get; protected set; }
		public string PluginType { get; protected set; }
		public string PluginVersion { get; protected set; }
		/// <summary>
		/// Filled by Init.
		/// </summary>
		public List<ApiChannel> Channels { get; protected set; }

		public abstract event EventHandler DeviceChanged;

		public abstract void Init();
	}

	public abstract class ApiChannel
	{
		public string Name { get; set; }
		public List<Rule> Rules { get; protected set; }
		public int NumberOfRules { get { return Rules.Count; } }
		public Tuple<int, int> MinMaxFrameWidth { get; protected set; }
		public Tuple<int, int> MinMaxFrameHeight { get; protected set; }
		public Tuple<int, int> MinMaxMilliFramesPerSecond { get; protected set; }
		public int ID { get; protected set; }
		public bool RuleConfigurationMode { get; protected set; }
		public bool SendingMetaData { get; protected set; }
		public string ThirdpartyID { get; protected set; }
		public bool IsAlertingOrCounting { get; protected set; }

		public abstract event EventHandler AlertOccurred, ChannelStateChanged, CountChanged, ErrorOccured;

		/// <summary>
		/// Every frame then handed to ProcessFrame should be width*height*colors bytes.
		/// </summary>
		public abstract void InitActiveChannel(int width, int height, int colors);

		/// <summary>
		/// time is milliseconds since 1970-01-01 UTC.
		/// </summary>
		public abstract MetaData ProcessFrame(byte[] frame, long time);
	}

	public class Rule
	{
		public string Name, GenericXml;
		public int ID, Type;
		public List<PointF> Primitives = new List<PointF>();
	}

	public class MetaData
	{
		public List<Target> Targets = new List<Target>();
	}

	public class Target
	{
		/// <summary>
		/// X, Y, Width and Height are fractions of the frame.
		/// </summary>
		public RectangleF Boundingbox;
	}
}
