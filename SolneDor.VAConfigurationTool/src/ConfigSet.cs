/*
 * Bundles a configuration's data row, its type, and its path and machine.
 */
using System.Data;
namespace SolneDor.VAConfigurationTool
{
  public class ConfigSet
  {
    public DataRow MyData;

    public ConfigType MyType = ConfigType.UNKNOWN;

    public string Path = "", Machine = "";
  } // ConfigSet
} // namespace
