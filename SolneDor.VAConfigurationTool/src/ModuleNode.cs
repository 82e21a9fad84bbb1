/*
 * Builds a module node for the configuration tree, choosing its label, Name key and server icon
 * from an integer type. The constructor stores both arguments first, then runs a chain of
 * independent if blocks. Each block checks one type and sets Text, Name, ImageIndex and
 * SelectedImageIndex together. The node shows no label or icon for a type that no block matches.
 */
using System.Windows.Forms;
namespace SolneDor.VAConfigurationTool
{
  /// <summary>
  /// Tree node for a module; Name is ConfigID and type joined by a space, e.g. "12 1".
  /// </summary>
  public class ModuleNode : TreeNode
  {
    /// <summary>
    /// Kept as integers next to Name, which holds the same two values only as text.
    /// </summary>
    public int     ConfigID = -1,
                   Type     = -1;

    
    public ModuleNode(int config,int type)
    {
      ConfigID = config;
      Type     = type;

      // Only types 0 to 6, 8 and 10 set Text, Name and images; other types leave them unset.
      if (type==(int)ConfigType.OV)
      {
       	// Types 0 and 5 share SERVER_MOTION, types 1 and 3 share SERVER_LPR.
       	Text     = "Object Video" ;
       	// ConfigID must be assigned above before this point, because Name is built from the field
       	// rather than the config parameter.
       	Name     = ConfigID + " " + type;
        ImageIndex         = (int)Image4Tree.SERVER_MOTION;
        SelectedImageIndex = (int)Image4Tree.SERVER_MOTION;
     	}

      if (type==(int)ConfigType.LPR)
      {
        Text               ="LPR";
        Name               = ConfigID + " " + type;
        ImageIndex         = (int)Image4Tree.SERVER_LPR;
        SelectedImageIndex = (int)Image4Tree.SERVER_LPR;
      }// if

      if (type==(int)ConfigType.TRANSCODE)
      {
        Text               = "Transcoding";
        Name               = ConfigID + " " + type;
        ImageIndex         = (int)Image4Tree.SERVER_TRANSCODE;
        SelectedImageIndex = (int)Image4Tree.SERVER_TRANSCODE;
      }
      // This compares against the literal 3 rather than a ConfigType member, and reuses the LPR
      // server image.
      if (type==3)
      {
        Text               = "Container Code";
        Name               = ConfigID + " " + type;
        ImageIndex         = (int)Image4Tree.SERVER_LPR;
        SelectedImageIndex = (int)Image4Tree.SERVER_LPR;
      }// if

      if (type==(int)ConfigType.SAG)
    	{
        // Types 4, 6, 8 and 10 all use SERVER.
        Text               = "Gateway Service";
        Name               = ConfigID + " " + type;
        ImageIndex         = (int)Image4Tree.SERVER;
        SelectedImageIndex = (int)Image4Tree.SERVER;
     	}// if

      // Va Api uses the same SERVER_MOTION icon as the Object Video block.
      if (type==(int)ConfigType.GENERICAPI)
      {
        Text               = "Va Api";
        Name               = ConfigID + " " + type;
        ImageIndex         = (int)Image4Tree.SERVER_MOTION;
        SelectedImageIndex = (int)Image4Tree.SERVER_MOTION;
      }
      if (type == (int)ConfigType.AVEXPORT)
	    {
        Text               = "AV Export";
        Name               = ConfigID + " " + type;
        ImageIndex         = (int)Image4Tree.SERVER;
        SelectedImageIndex = (int)Image4Tree.SERVER;
	    }

      if (type == (int)ConfigType.GENERICDVR)
	    {
        Text               = "Generic DVR";
        Name               = ConfigID + " " + type;
        ImageIndex         = (int)Image4Tree.SERVER;
        SelectedImageIndex = (int)Image4Tree.SERVER;
	    }

      // Each if runs independently, so if two tested values were ever equal, the later block would
      // overwrite the earlier block's Text, Name and images.
      if (type == (int)ConfigType.GENERICACCESSCONTROL)
	    {
        Text               = "Generic Access Control";
        Name               = ConfigID + " " + type;
        ImageIndex         = (int)Image4Tree.SERVER;
        SelectedImageIndex = (int)Image4Tree.SERVER;
	    }
    }// ModuleNode
  } // class ModuleNode
} // namespace SolneDor.VAConfigurationTool
