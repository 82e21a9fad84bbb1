/*
 * Reads va_config.xml into a DataSetConfig and mirrors it as a tree: the machine at the root, one
 * category node per known table, one module node per row, and one device node per counted device.
 * LoadConfiguration rebuilds both the tree and Config from scratch. The other handlers work from
 * node Tags: a category holds its DataTable and a module holds a ConfigSet with its DataRow.
 * Selecting a module binds the grid to that row, so edits land in Config's change tracking. Save
 * and closing first commit any pending grid edit, then write the file or check HasChanges.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Net.Sockets;
using System.Reflection;
using System.Windows.Forms;

using log4net;

namespace SolneDor.VAConfigurationTool
{
	/// <summary>
	/// Main window: shows the modules of va_config.xml by table, edits the selected module's row,
	/// adds modules, checks a module's connection and saves the file.
	/// </summary>
	public partial class VaConfigurationToolForm : Form
	{
		private static readonly ILog Log = LogManager.GetLogger(typeof(VaConfigurationToolForm));

		/// <summary>
		/// Null until a configuration file has been read.
		/// </summary>
		public DataSetConfig Config = null;

		/// <summary>
		/// The culture goes on the static resource class before anything reads it, so it applies to
		/// every later Message call in the process; null or empty keeps the current culture.
		/// </summary>
		public VaConfigurationToolForm(string culture)
		{
			if (!String.IsNullOrEmpty(culture))
				VAConfigurationTool_Resource.Culture = new CultureInfo(culture);
			// The images are added after InitializeComponent because imageListTree is created
			// there.
			InitializeComponent();
			// Blank placeholders, one per Image4Tree value.
			for (int i = 0; i <= (int)Image4Tree.DEVICE_TRANSGATE; i++)
				imageListTree.Images.Add(new Bitmap(16, 16));
		}

		/// <summary>
		/// Looks the key up in the culture chosen in the constructor; ResourceManager.GetString
		/// gives null for a key it does not have.
		/// </summary>
		public static string Message(string key)
		{
			return VAConfigurationTool_Resource.ResourceManager.GetString(key, VAConfigurationTool_Resource.Culture);
		}

		/// <summary>
		/// Virtual so that a subclass can record messages and choose the answer; the form's own
		/// Text serves as the caption.
		/// </summary>
		protected virtual DialogResult ShowMessage(string text, MessageBoxButtons buttons = MessageBoxButtons.OK)
		{
			return MessageBox.Show(this, text, Text, buttons);
		}

		void VaConfigurationToolFormLoad(object sender, EventArgs e)
		{
			// The file is looked up in a conf folder beside the executable's folder: an exe in
			// C:\app\bin gives C:\app\conf\va_config.xml once FullName resolves the "..".
			String root = Path.GetDirectoryName(Assembly.GetEntryAssembly().Location);
			LoadConfiguration(new FileInfo(String.Format("{0}\\..\\conf\\va_config.xml", root)).FullName);
		}

		public void LoadConfiguration(string path)
		{
			// Clearing the tree and Config first means a failed load leaves an empty tree and no
			// stale configuration for Save or closing.
			treeViewModules.Nodes.Clear();
			Config = null;
			// A missing file and a zero-length file get the same message; neither is handed to
			// ReadXml.
			if (!File.Exists(path) || new FileInfo(path).Length == 0) {
				Log.Error("Configuration file not found or empty: " + path);
				ShowMessage(Message(Constants.MessageConfigFileNotFound));
				return;
			}
			DataSetConfig ds = new DataSetConfig();
			try {
				// ReadXml throws on malformed XML, for example a truncated document; the message
				// is formatted with the path.
				ds.ReadXml(path);
			} catch (Exception ex) {
				Log.Error("Loading " + path + " failed", ex);
				ShowMessage(String.Format(Message("LoadConfigurationFileFailed"), path));
				return;
			}
			ds.Path = path;
			ds.FileName = Path.GetFileName(path);
			ds.Machine = Environment.MachineName;
			// AcceptChanges marks every row just read as unchanged, so HasChanges later reports
			// only edits, added rows and deletions.
			ds.AcceptChanges();
			Config = ds;
			Log.Info("Loaded " + path);

			TreeNodeCS root = new TreeNodeCS(ds.Machine);
			root.Machine = ds.Machine;
			root.ImageIndex = root.SelectedImageIndex = (int)Image4Tree.ICON;
			treeViewModules.Nodes.Add(root);
			int rows = 0;
			foreach (DataTable table in ds.Tables) {
				// Rows of unknown tables are counted too, so a file whose only table is unknown
				// gets the unknown-type message but not the no-module message.
				rows += table.Rows.Count;
				TreeNodeCS category = new TreeNodeCS(table.TableName);
				try {
					// An unknown table name makes the lookup throw KeyNotFoundException; the
					// continue skips the table before a node is added for it.
					category.MyType = VaConfigurationHelper.GetConfigTypeByTableName(table);
				} catch (KeyNotFoundException) {
					Log.Warn("Unknown table " + table.TableName);
					ShowMessage(Message(Constants.StringUnknownType) + ": " + table.TableName);
					continue;
				}
				category.IsCategory = true;
				category.Machine = ds.Machine;
				// ButtonAddModuleClick reads this table back from the Tag to add new rows.
				category.Tag = table;
				category.ImageIndex = category.SelectedImageIndex = VaConfigurationHelper.GetImageIndexByTableType(table);
				root.Nodes.Add(category);
				foreach (DataRow row in table.Rows)
					AddModuleNode(category, row);
			}
			treeViewModules.ExpandAll();
			if (rows == 0)
				ShowMessage(Message(Constants.MessageNoModuleFound));
		}

		ModuleNode AddModuleNode(TreeNodeCS category, DataRow row)
		{
			// ConfigID and Devices come from XML as text and are parsed here, so a non-numeric
			// value throws. Devices 2 gives device nodes 1 and 2, and Devices 0 gives none.
			int id = int.Parse(row["ConfigID"].ToString());
			ModuleNode node = new ModuleNode(id, (int)category.MyType);
			node.Text = row["Name"].ToString();
			node.ImageIndex = VaConfigurationHelper.GetNodeImageIndex(row.Table);
			node.SelectedImageIndex = VaConfigurationHelper.GetSelectedNodeImageIndex(row.Table);
			// Config must already be set, which holds because this is only called after Config is
			// assigned.
			node.Tag = new ConfigSet { MyData = row, MyType = category.MyType, Path = Config.Path, Machine = Config.Machine };
			int devices = int.Parse(row["Devices"].ToString());
			for (int i = 1; i <= devices; i++)
				node.Nodes.Add(new DeviceNode(i, (int)category.MyType, id));
			category.Nodes.Add(node);
			// The node is returned so that ButtonAddModuleClick can select it.
			return node;
		}

		void TreeViewModulesAfterSelect(object sender, TreeViewEventArgs e)
		{
			ConfigSet set = e.Node.Tag as ConfigSet;
			// The root, category and device nodes carry no ConfigSet, so selecting them clears the
			// grid.
			if (set == null) {
				dataGridViewModule.DataSource = null;
				return;
			}
			// Edits in the grid go through this view into the module's row.
			DataView view = new DataView(set.MyData.Table);
			// The value is quoted because the column holds strings; ConfigID 3 gives "ConfigID =
			// '3'". The view shares the table, so only one row shows, but it is the live row.
			view.RowFilter = String.Format("ConfigID = '{0}'", set.MyData["ConfigID"]);
			dataGridViewModule.DataSource = view;
		}

		void ButtonAddModuleClick(object sender, EventArgs e)
		{
			TreeNode selected = treeViewModules.SelectedNode;
			// With a module selected, the new module goes into that module's category; any node
			// that does not resolve to a category does nothing.
			if (selected is ModuleNode)
				selected = selected.Parent;
			TreeNodeCS category = selected as TreeNodeCS;
			if (category == null || !category.IsCategory)
				return;

			DataTable table = (DataTable)category.Tag;
			DataRow row = table.NewRow();
			// IDs and ports are searched across every table of Config, not only this one.
			int id = VaConfigurationHelper.GetNextFreeConfigID(Config);
			int port = VaConfigurationHelper.GetNextFreePort(Config, 0);
			row["ConfigID"] = id;
			row["Port"] = port;
			// The new row is not in the table yet, so the port just chosen is passed in to be
			// skipped; otherwise Port and ModulPort would get the same number.
			row["ModulPort"] = VaConfigurationHelper.GetNextFreePort(Config, port);
			row["IP"] = VaConfigurationHelper.GetDefaultIP();
			row["Devices"] = 1;
			row["Name"] = VaConfigurationHelper.CreateModuleName(new ModuleNode(id, (int)category.MyType).Text, id);
			// Adding the row marks it Added, so HasChanges reports it until the next save.
			table.Rows.Add(row);
			treeViewModules.SelectedNode = AddModuleNode(category, row);
		}

		void ButtonCheckConnectionClick(object sender, EventArgs e)
		{
			ConfigSet set = treeViewModules.SelectedNode == null ? null : treeViewModules.SelectedNode.Tag as ConfigSet;
			if (set == null)
				return;
			bool connected = false;
			using (TcpClient client = new TcpClient()) {
				try {
					// BeginConnect with WaitOne(2000) caps the wait at two seconds. On timeout,
					// connected stays false and disposing the client drops the attempt. A refused
					// connection throws from EndConnect and is logged.
					IAsyncResult attempt = client.BeginConnect(set.MyData["IP"].ToString(), int.Parse(set.MyData["Port"].ToString()), null, null);
					if (attempt.AsyncWaitHandle.WaitOne(2000)) {
						client.EndConnect(attempt);
						connected = true;
					}
				} catch (Exception ex) {
					Log.Warn("Connection to " + set.MyData["IP"] + ":" + set.MyData["Port"] + " failed", ex);
				}
			}
			ShowMessage(Message(connected ? Constants.StringConnectionSuccessful : Constants.StringConnectionAttemptProbablyFailed));
		}

		/// <summary>
		/// Ends the grid's pending edit of the module's row, so that it counts among the changes.
		/// </summary>
		void EndModuleEdit()
		{
			// The grid's EndEdit commits the cell into the DataRowView, and the view's EndEdit
			// commits that into the row. Without both, a pending edit is neither written nor seen
			// by HasChanges.
			dataGridViewModule.EndEdit();
			DataView view = dataGridViewModule.DataSource as DataView;
			if (view != null && view.Count > 0)
				view[0].EndEdit();
		}

		void ButtonSaveClick(object sender, EventArgs e)
		{
			if (Config == null)
				return;
			EndModuleEdit();
			// Writes the whole dataset back to the path it was read from. AcceptChanges then
			// clears the change state, so closing does not ask again.
			Config.WriteXml(Config.Path);
			Config.AcceptChanges();
			Log.Info("Saved " + Config.Path);
			ShowMessage(Message(Constants.MessageSaveSuccessful));
		}

		void VaConfigurationToolFormFormClosing(object sender, FormClosingEventArgs e)
		{
			// The pending edit is committed first so that HasChanges sees it.
			EndModuleEdit();
			if (Config == null || !Config.HasChanges())
				return;
			// Yes saves and closes, No closes without saving, and Cancel keeps the form open.
			DialogResult answer = ShowMessage(Message(Constants.StringSaveChangesBeforeClosingQuestion), MessageBoxButtons.YesNoCancel);
			if (answer == DialogResult.Yes)
				ButtonSaveClick(sender, e);
			e.Cancel = answer == DialogResult.Cancel;
		}
	}
}
