/*
 * Tree nodes that each carry one plugin device, channel or rule, so a selection in the form's tree
 * leads back to that object. The label and key are copied from the object's names once, when the
 * node is built.
 */
using System.Windows.Forms;

using SolneDor.VcaApi;

namespace SolneDor.VcaApiPluginTest
{
	public class DeviceNode : TreeNode
	{
		public ApiDevice MyDevice;
		
		public DeviceNode(ApiDevice device) {
			MyDevice = device;
			Text = device.PluginManufacture + " " + device.PluginName;
			Name = device.PluginManufacture + " " + device.PluginName;
		}
	}
	
    public class ChannelNode : TreeNode
    {
    	public ApiChannel MyChannel;
    	
    	public ChannelNode(ApiChannel channel)
    	{
    		MyChannel = channel;
    		
    		Text = channel.Name;
			Name = channel.Name;
    	}
    }
    
	public class RuleNode : TreeNode
	{
		public Rule MyRule;
		
		public RuleNode(Rule rule)
		{
			MyRule = rule;
			
			Text = rule.Name;
			Name = rule.Name;
		}
	}

}
