/*
 * Loads a plugin assembly from a file, looks up one fixed type name in it and checks that an
 * instance is an ApiDevice; GetDevice then creates a new device of that type on each call.
 */
using System;
using SolneDor.VcaApi;
using System.Reflection;

namespace SolneDor.VcaApiPluginTest
{
	/// <summary>
	/// Description of VcaPluginSelector.
	/// </summary>
	public class VcaPluginSelector
	{
		public ApiDevice Plugin = null;
		public Type TypePlugin = null;
		
		public ApiDevice GetDevice() {
			try {
                return Activator.CreateInstance(TypePlugin) as ApiDevice;
			} catch {
				return null;
			}
		}
		
		public string LoadAndTest(string path) {
			Assembly assembly = Assembly.LoadFrom(path);
			Type[] typeList = assembly.GetTypes();
			
			// If that name is not found, TypePlugin is null, CreateInstance throws, and an empty
			// string is returned.
			TypePlugin = assembly.GetType("SolneDor.VcaApiTestPlugin.VcaPlugin");
			
			object instance = null;
			try {
				instance = Activator.CreateInstance(TypePlugin);
			} catch {
				return string.Empty;
			}
			if (instance == null)
				return string.Empty;

		    Plugin = instance as ApiDevice;
		    if (Plugin == null)
		        return string.Empty;
		    else
		        return Plugin.PluginName;
			}
	}
}
