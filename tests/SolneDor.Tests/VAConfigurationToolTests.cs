/*
 * xUnit tests that drive VaConfigurationToolForm without showing it. Each test gets its own
 * temporary copy of va_config.xml and a form subclass that records messages instead of displaying
 * them. Private event handlers are invoked by reflection with the form as sender. The tests cover
 * loading and its error messages, grid editing, adding modules, the connection check, saving and
 * the close prompt, along with the ID and port rules of VaConfigurationHelper.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Windows.Forms;

using SolneDor.VAConfigurationTool;
using Xunit;

namespace SolneDor.Tests
{
	/// <summary>
	/// xUnit makes a new instance for each test, so every test starts with a fresh file and form,
	/// and Dispose removes both.
	/// </summary>
	public class VAConfigurationToolTests : IDisposable
	{
		/// <summary>
		/// Records each message instead of showing it and gives Answer back.
		/// </summary>
		class MessageRecordingForm : VaConfigurationToolForm
		{
			public List<string> Messages = new List<string>();
			public DialogResult Answer = DialogResult.OK;

			public MessageRecordingForm(string culture) : base(culture) { }

			/// <summary>
			/// Answer lets a test choose the reply, for example Cancel or Yes to the close prompt.
			/// </summary>
			protected override DialogResult ShowMessage(string text, MessageBoxButtons buttons)
			{
				Messages.Add(text);
				return Answer;
			}
		}

		/// <summary>
		/// A GUID name keeps each test's copy apart from every other file in the temp folder.
		/// </summary>
		readonly string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml");
		/// <summary>
		/// An empty culture keeps the current culture.
		/// </summary>
		readonly MessageRecordingForm form = new MessageRecordingForm("");

		public VAConfigurationToolTests()
		{
			File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "va_config.xml"), path);
		}

		public void Dispose()
		{
			form.Dispose();
			File.Delete(path);
		}

		void Call(string handler, object e)
		{
			// Handlers are non-public instance methods taking (sender, args), so the form itself
			// is passed as sender. An exception inside one arrives wrapped in
			// TargetInvocationException.
			typeof(VaConfigurationToolForm).GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new[] { form, e });
		}

		/// <summary>
		/// The indexer finds controls by the Name the designer gave them.
		/// </summary>
		TreeView Tree { get { return (TreeView)form.Controls["treeViewModules"]; } }

		/// <summary>
		/// Nodes[0] is the machine root, and its children are the categories in table order.
		/// </summary>
		TreeNode Category(int index) { return Tree.Nodes[0].Nodes[index]; }

		TreeNode Select(TreeNode node)
		{
			// The handler is called directly, so binding the grid does not depend on the hidden
			// form raising AfterSelect.
			Tree.SelectedNode = node;
			Call("TreeViewModulesAfterSelect", new TreeViewEventArgs(node));
			return node;
		}

		/// <summary>
		/// Builds one table of text columns from triples: Modules(0, 1, 2) gives one row with
		/// ConfigID 0, Port 1 and ModulPort 2. The argument count must be a multiple of three.
		/// </summary>
		static DataSetConfig Modules(params int[] idPortModulPort)
		{
			DataSetConfig ds = new DataSetConfig();
			DataTable table = ds.Tables.Add("SolneDorLPRConfig");
			foreach (string column in new[] { "ConfigID", "Port", "ModulPort" })
				table.Columns.Add(column);
			for (int i = 0; i < idPortModulPort.Length; i += 3)
				table.Rows.Add(idPortModulPort[i], idPortModulPort[i + 1], idPortModulPort[i + 2]);
			return ds;
		}

		[Fact]
		public void StartShowsTheConfigurationByTableModuleAndDevice()
		{
			using (MessageRecordingForm german = new MessageRecordingForm("de")) {
				// The German culture must still load without any message; the expected names and
				// device counts come from the copied va_config.xml.
				german.LoadConfiguration(path);
				Assert.Empty(german.Messages);
				TreeNode root = ((TreeView)german.Controls["treeViewModules"]).Nodes[0];
				Assert.Equal(Environment.MachineName, root.Text);
				Assert.Equal(new[] { "SolneDorLPRConfig", "SolneDorVcaApi" }, new[] { root.Nodes[0].Text, root.Nodes[1].Text });
				ModuleNode lpr = (ModuleNode)root.Nodes[0].Nodes[0];
				Assert.Equal("LPR 0", lpr.Text);
				Assert.Equal(new[] { "LPR Device 1", "LPR Device 2" }, new[] { lpr.Nodes[0].Text, lpr.Nodes[1].Text });
				Assert.Equal(4, root.Nodes[1].Nodes[0].Nodes.Count);
				Assert.Equal(ConfigType.GENERICAPI, ((ConfigSet)root.Nodes[1].Nodes[0].Tag).MyType);
			}
		}

		/// <summary>
		/// With null the file stays deleted, and "" writes an empty file; both count as not found.
		/// Truncated XML fails to read. An empty root has no tables and so no modules. An unknown
		/// table gets only its unknown-type message.
		/// </summary>
		[Theory]
		[InlineData(null, Constants.MessageConfigFileNotFound)]
		[InlineData("", Constants.MessageConfigFileNotFound)]
		[InlineData("<VAConfiguration><SolneDorLPRConfig>", "LoadConfigurationFileFailed")]
		[InlineData("<VAConfiguration></VAConfiguration>", Constants.MessageNoModuleFound)]
		[InlineData("<VAConfiguration><Unknown><ConfigID>0</ConfigID></Unknown></VAConfiguration>", Constants.StringUnknownType)]
		public void LoadErrorsGiveTheirMessage(string content, string key)
		{
			File.Delete(path);
			if (content != null)
				File.WriteAllText(path, content);
			form.LoadConfiguration(path);
			// StartsWith allows for the ": name" that the unknown-type message adds; messages
			// without a placeholder are unchanged by String.Format.
			Assert.StartsWith(String.Format(VaConfigurationToolForm.Message(key), path), Assert.Single(form.Messages));
			if (key == Constants.StringUnknownType)
				Assert.Empty(Tree.Nodes[0].Nodes);
		}

		[Fact]
		public void SelectingAModuleShowsItsRowForEditing()
		{
			form.LoadConfiguration(path);
			Select(Category(0).Nodes[1]);
			DataView view = (DataView)((DataGridView)form.Controls["dataGridViewModule"]).DataSource;
			Assert.Equal("LPR 1", Assert.Single(view.Cast<DataRowView>())["Name"]);
			// The edit stays pending on the DataRowView; Save's EndModuleEdit commits it before
			// writing.
			view[0]["Name"] = "Gate";
			Call("ButtonSaveClick", EventArgs.Empty);
			Assert.Contains("<Name>Gate</Name>", File.ReadAllText(path));
		}

		[Fact]
		public void AddModuleTakesTheNextFreeIdsAndPorts()
		{
			form.LoadConfiguration(path);
			Select(Category(0));
			// The first add selects its new module, so the second add resolves to that module's
			// category. The IDs fill gaps first, and the values are compared as strings because
			// the columns hold text.
			Call("ButtonAddModuleClick", EventArgs.Empty);
			Call("ButtonAddModuleClick", EventArgs.Empty);
			DataTable table = form.Config.Tables["SolneDorLPRConfig"];
			Assert.Equal(4, table.Rows.Count);
			Assert.Equal(new object[] { "2", "LPR 2", "60607", "60608", "1" }, new[] { table.Rows[2]["ConfigID"], table.Rows[2]["Name"], table.Rows[2]["Port"], table.Rows[2]["ModulPort"], table.Rows[2]["Devices"] });
			Assert.Equal(new object[] { "4", "LPR 4", "60609", "60610" }, new[] { table.Rows[3]["ConfigID"], table.Rows[3]["Name"], table.Rows[3]["Port"], table.Rows[3]["ModulPort"] });
			Assert.Equal(VaConfigurationHelper.GetDefaultIP(), table.Rows[3]["IP"]);
			Assert.Equal("LPR 4", Category(0).Nodes[3].Text);
			Assert.Single(Category(0).Nodes[3].Nodes);
		}

		[Fact]
		public void CheckConnectionReachesTheModulePort()
		{
			form.LoadConfiguration(path);
			// Port 0 lets the OS pick a free loopback port. Once the listener stops, the same port
			// refuses connections, which gives the second message.
			TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
			listener.Start();
			((ConfigSet)Select(Category(1).Nodes[0]).Tag).MyData["Port"] = ((IPEndPoint)listener.LocalEndpoint).Port;
			Call("ButtonCheckConnectionClick", EventArgs.Empty);
			listener.Stop();
			Call("ButtonCheckConnectionClick", EventArgs.Empty);
			Assert.Equal(new[] { VaConfigurationToolForm.Message(Constants.StringConnectionSuccessful), VaConfigurationToolForm.Message(Constants.StringConnectionAttemptProbablyFailed) }, form.Messages);
		}

		[Fact]
		public void SaveWritesTheFileAndClosingAsksForUnsavedChanges()
		{
			form.LoadConfiguration(path);
			form.Config.Tables["SolneDorVcaApi"].Rows[0]["Devices"] = "2";
			Call("ButtonSaveClick", EventArgs.Empty);
			Assert.Equal(VaConfigurationToolForm.Message(Constants.MessageSaveSuccessful), Assert.Single(form.Messages));
			// Reloading calls AcceptChanges, so the closing call just below finds nothing to save
			// and adds no message.
			form.LoadConfiguration(path);
			Assert.Equal(2, Category(1).Nodes[0].Nodes.Count);

			FormClosingEventArgs closing = new FormClosingEventArgs(CloseReason.UserClosing, false);
			Call("VaConfigurationToolFormFormClosing", closing);
			Assert.Single(form.Messages);
			Select(Category(1).Nodes[0]);
			((DataView)((DataGridView)form.Controls["dataGridViewModule"]).DataSource)[0]["Devices"] = "3";
			form.Answer = DialogResult.Cancel;
			Call("VaConfigurationToolFormFormClosing", closing);
			Assert.True(closing.Cancel);
			Assert.Equal(VaConfigurationToolForm.Message(Constants.StringSaveChangesBeforeClosingQuestion), form.Messages[1]);
			form.Answer = DialogResult.Yes;
			// A fresh args object is needed because the last one was left with Cancel set.
			closing = new FormClosingEventArgs(CloseReason.UserClosing, false);
			Call("VaConfigurationToolFormFormClosing", closing);
			Assert.False(closing.Cancel);
			Assert.Contains("<Devices>3</Devices>", File.ReadAllText(path));
		}

		[Fact]
		public void NextFreeConfigIDFillsTheFirstGap()
		{
			// IDs 0, 1 and 3 are taken, so the first gap is 2.
			Assert.Equal(2, VaConfigurationHelper.GetNextFreeConfigID(Modules(0, 1, 2, 1, 3, 4, 3, 5, 6)));
		}

		[Fact]
		public void NextFreePortSkipsItsStartAndBothPortColumns()
		{
			// 60601 and 60603 are taken. From start 0 the first free port is 60602; with 60602
			// skipped as the start, 60603 is found in the ModulPort column, leaving 60604.
			DataSetConfig ds = Modules(0, 60601, 60603);
			Assert.Equal(60602, VaConfigurationHelper.GetNextFreePort(ds, 0));
			Assert.Equal(60604, VaConfigurationHelper.GetNextFreePort(ds, 60602));
		}

		[Fact]
		public void LookupOfAnUnknownTableThrows()
		{
			Assert.Throws<KeyNotFoundException>(() => VaConfigurationHelper.GetConfigTypeByTableName(new DataTable("Unknown")));
		}
	}
}
