namespace SolneDor.VAConfigurationTool
{
	partial class VaConfigurationToolForm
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
			this.components = new System.ComponentModel.Container();
			this.treeViewModules = new System.Windows.Forms.TreeView();
			this.imageListTree = new System.Windows.Forms.ImageList(this.components);
			this.dataGridViewModule = new System.Windows.Forms.DataGridView();
			this.buttonAddModule = new System.Windows.Forms.Button();
			this.buttonCheckConnection = new System.Windows.Forms.Button();
			this.buttonSave = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.dataGridViewModule)).BeginInit();
			this.SuspendLayout();
			// 
			// treeViewModules
			// 
			this.treeViewModules.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left)));
			this.treeViewModules.HideSelection = false;
			this.treeViewModules.ImageList = this.imageListTree;
			this.treeViewModules.Location = new System.Drawing.Point(12, 12);
			this.treeViewModules.Name = "treeViewModules";
			this.treeViewModules.Size = new System.Drawing.Size(250, 400);
			this.treeViewModules.TabIndex = 0;
			this.treeViewModules.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.TreeViewModulesAfterSelect);
			// 
			// imageListTree
			// 
			this.imageListTree.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
			this.imageListTree.ImageSize = new System.Drawing.Size(16, 16);
			// 
			// dataGridViewModule
			// 
			this.dataGridViewModule.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.dataGridViewModule.AllowUserToAddRows = false;
			this.dataGridViewModule.AllowUserToDeleteRows = false;
			this.dataGridViewModule.Location = new System.Drawing.Point(268, 12);
			this.dataGridViewModule.Name = "dataGridViewModule";
			this.dataGridViewModule.Size = new System.Drawing.Size(520, 400);
			this.dataGridViewModule.TabIndex = 1;
			// 
			// buttonAddModule
			// 
			this.buttonAddModule.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.buttonAddModule.Location = new System.Drawing.Point(12, 418);
			this.buttonAddModule.Name = "buttonAddModule";
			this.buttonAddModule.Size = new System.Drawing.Size(120, 23);
			this.buttonAddModule.TabIndex = 2;
			this.buttonAddModule.Text = "Add Module";
			this.buttonAddModule.Click += new System.EventHandler(this.ButtonAddModuleClick);
			// 
			// buttonCheckConnection
			// 
			this.buttonCheckConnection.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.buttonCheckConnection.Location = new System.Drawing.Point(138, 418);
			this.buttonCheckConnection.Name = "buttonCheckConnection";
			this.buttonCheckConnection.Size = new System.Drawing.Size(124, 23);
			this.buttonCheckConnection.TabIndex = 3;
			this.buttonCheckConnection.Text = "Check Connection";
			this.buttonCheckConnection.Click += new System.EventHandler(this.ButtonCheckConnectionClick);
			// 
			// buttonSave
			// 
			this.buttonSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonSave.Location = new System.Drawing.Point(668, 418);
			this.buttonSave.Name = "buttonSave";
			this.buttonSave.Size = new System.Drawing.Size(120, 23);
			this.buttonSave.TabIndex = 4;
			this.buttonSave.Text = "Save";
			this.buttonSave.Click += new System.EventHandler(this.ButtonSaveClick);
			// 
			// VaConfigurationToolForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(800, 453);
			this.Controls.Add(this.buttonSave);
			this.Controls.Add(this.buttonCheckConnection);
			this.Controls.Add(this.buttonAddModule);
			this.Controls.Add(this.dataGridViewModule);
			this.Controls.Add(this.treeViewModules);
			this.Name = "VaConfigurationToolForm";
			this.Text = "VA Configuration Tool";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.VaConfigurationToolFormFormClosing);
			this.Load += new System.EventHandler(this.VaConfigurationToolFormLoad);
			((System.ComponentModel.ISupportInitialize)(this.dataGridViewModule)).EndInit();
			this.ResumeLayout(false);
		}
		private System.Windows.Forms.TreeView treeViewModules;
		private System.Windows.Forms.ImageList imageListTree;
		private System.Windows.Forms.DataGridView dataGridViewModule;
		private System.Windows.Forms.Button buttonAddModule;
		private System.Windows.Forms.Button buttonCheckConnection;
		private System.Windows.Forms.Button buttonSave;
	}
}
