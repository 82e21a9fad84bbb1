/*
 * A DataSet that also carries the path, file name and machine of the configuration it holds, each
 * empty by default.
 */
using System.Data;
namespace SolneDor.VAConfigurationTool
{
  public class DataSetConfig : DataSet
  {
    public string Path         =   "",
                  FileName     =   "",
                  Machine      =   "";

    public DataSetConfig()
    {
    } // DataSetConfig()
  } // class DataSetConfig
} // namespace SolneDor.VAConfigurationTool
