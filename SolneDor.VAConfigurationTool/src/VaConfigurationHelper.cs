/*
 * Static helpers for a DataSetConfig. They find the lowest ConfigID and the next port not used by
 * any row, build module names, and pick the host's first IPv4 address. They also map a table's
 * name to its icons and ConfigType through a fixed table.
 */
using System.Collections.Generic;
using System.Data;
using System.Net;
namespace SolneDor.VAConfigurationTool
{
  public static class VaConfigurationHelper
  {
        /// <summary>
        /// Keyed by DataTable.TableName; the four lookup methods below index it directly, so a
        /// table whose name is not listed throws KeyNotFoundException.
        /// </summary>
        private static readonly Dictionary<string, ConfigurationInfo> AllConfigurationInfo = new Dictionary<string, ConfigurationInfo>
        {
            {"SolneDorLPRConfig",             new ConfigurationInfo((int)Image4Tree.ICON_LPR, ConfigType.LPR, (int)Image4Tree.SERVER_LPR, (int)Image4Tree.DEVICE_LPR)},
            {"SolneDorVAObjectVideo",         new ConfigurationInfo((int)Image4Tree.ICON_MOTION, ConfigType.OV, (int)Image4Tree.SERVER_MOTION, (int)Image4Tree.DEVICE_MOTION)},
            {"SolneDorTransgateConfig",       new ConfigurationInfo((int)Image4Tree.ICON_TRANSCODE, ConfigType.TRANSCODE, (int)Image4Tree.SERVER_TRANSCODE, (int)Image4Tree.DEVICE_TRANSGATE)},
            {"SolneDorSGSConfig",             new ConfigurationInfo((int)Image4Tree.ICON, ConfigType.SAG, (int)Image4Tree.SERVER, (int)Image4Tree.DEVICE)},
            {"GenericDVRConfig",            new ConfigurationInfo((int)Image4Tree.ICON, ConfigType.GENERICDVR, (int)Image4Tree.SERVER, (int)Image4Tree.DEVICE)},
            {"GenericAccessControlConfig",  new ConfigurationInfo((int)Image4Tree.ICON, ConfigType.GENERICACCESSCONTROL, (int)Image4Tree.SERVER, (int)Image4Tree.DEVICE)},
            {"SolneDorVcaApi",                new ConfigurationInfo((int)Image4Tree.ICON_MOTION, ConfigType.GENERICAPI, (int)Image4Tree.SERVER, (int)Image4Tree.DEVICE)},
            {"SolneDorAnalyticsPipeline",     new ConfigurationInfo((int)Image4Tree.ICON_MOTION, ConfigType.APIPE, (int)Image4Tree.SERVER, (int)Image4Tree.DEVICE)},
            {"SolneDorAVExport",              new ConfigurationInfo((int)Image4Tree.ICON, ConfigType.AVEXPORT, (int)Image4Tree.SERVER, (int)Image4Tree.DEVICE)},
            {"SolneDorVAAnalyticsServer",     new ConfigurationInfo((int)Image4Tree.ICON, ConfigType.DIGITALBARRIERS, (int)Image4Tree.SERVER, (int)Image4Tree.DEVICE)},
            {"EventInterface",              new ConfigurationInfo((int)Image4Tree.ICON, ConfigType.EVENTINTERFACE, (int)Image4Tree.SERVER, (int)Image4Tree.DEVICE) }
        };
    /// <summary>
    /// Tries 0, 1, 2 and so on, and for each candidate scans every row of every table; the first
    /// value found in no row's ConfigID is returned. With IDs 0, 1 and 3 in use it returns 2, and
    /// with no rows it returns 0. Each row must hold a ConfigID that int.Parse accepts.
    /// </summary>
    public static int GetNextFreeConfigID(DataSetConfig ds) 
    {
      int   i=-1;
      bool  next=true;

      while (next)
      {
        i++;
        next=false;
        foreach (DataTable table in  ds.Tables)
          foreach (DataRow dr in  table.Rows)
            if (i==int.Parse(dr["ConfigID"].ToString()))
            {
              next=true;
              // This leaves only the row loop; the table loop keeps going, but next is already
              // true, so the candidate is rejected.
              break;
            }// if 
      }// while
      return i;
    } // GetNextFreeConfigID
    public static int GetNextFreePort(DataSetConfig ds,int lastport) 
    {
      // The counter is incremented before the first check, so the first port tried is one above
      // the start: 60601 when lastport is 0 or less, 61001 when it is 61000.
      int   i = 60600;
      bool  next=true;

	    if (lastport > 0)
		    i = lastport;
      while (next)
      {
        i++;
        next=false;
        foreach (DataTable table in  ds.Tables)
          foreach (DataRow dr in  table.Rows)
            {
              // A candidate is taken only if it matches neither the Port nor the ModulPort column
              // of any row; both columns must parse as int.
              if (i==int.Parse(dr["Port"].ToString()))
              {
                next=true;
                break;
              }// if 
              if (i==int.Parse(dr["ModulPort"].ToString()))
              {
                next=true;
                break;
              }
            }
      }// while
      return i;
    } // GetNextFreePort
    public static string CreateModuleName(string moduleName, int moduleId)
    {
        // For example, ("LPR", 3) gives "LPR 3".
        return string.Format("{0} {1}", moduleName, moduleId);
    }
    public static string GetDefaultIP()
    {
      // Resolves this host's name and returns the first address whose text has no colon, which
      // skips IPv6 addresses; loopback is the fallback when none is found.
      IPHostEntry h=Dns.GetHostEntry(Dns.GetHostName());
      foreach (IPAddress a in h.AddressList)
        if (!a.ToString().Contains(":"))
          return a.ToString();
      return "127.0.0.1";
    }
      public static int GetImageIndexByTableType(DataTable t)
        {
            return AllConfigurationInfo[t.TableName].ImageIndex;
        }

        public static ConfigType GetConfigTypeByTableName(DataTable t)
        {
            return AllConfigurationInfo[t.TableName].ConfigType;
        }

        public static int GetNodeImageIndex(DataTable t)
        {
            return AllConfigurationInfo[t.TableName].NodeImageIndex;
        }

        public static int GetSelectedNodeImageIndex(DataTable t)
        {
            return AllConfigurationInfo[t.TableName].NodeSelectedImageIndex;
        }
  } // class VaConfigurationHelper
} // namespace
