using System.Windows.Forms;
namespace SolneDor.VAConfigurationTool
{
  /// <summary>
  /// Tree node for a module; Name is ConfigID and type joined by a space, e.g. "12 1".
  /// </summary>
  public class ModuleNode : TreeNode
  {
    public int     ConfigID = -1,
                   Type     = -1;

    
    public ModuleNode(int config,int type)
    {
      ConfigID = config;
      Type     = type;

      // Only types 0 to 6, 8 and 10 set Text, Name and images; other types leave them unset.
      if (type==0)
      {
       	// Types 0 and 5 share image 6, types 1 and 3 share image 5.
       	Text     = "Object Video" ;
       	Name     = ConfigID + " " + type;
        ImageIndex         = 6;
        SelectedImageIndex = 6;
     	}

      if (type==1)
      {
        Text               ="LPR";
        Name               = ConfigID + " " + type;
        ImageIndex         = 5;
        SelectedImageIndex = 5;
      }// if

      if (type==2)
      {
        Text               = "Transcoding";
        Name               = ConfigID + " " + type;
        ImageIndex         = 7;
        SelectedImageIndex = 7;
      }
      if (type==3)
      {
        Text               = "Container Code";
        Name               = ConfigID + " " + type;
        ImageIndex         = 5;
        SelectedImageIndex = 5;
      }// if

      if (type==4)
    	{
        // Types 4, 6, 8 and 10 all use image 4.
        Text               = "Gateway Service";
        Name               = ConfigID + " " + type;
        ImageIndex         = 4;
        SelectedImageIndex = 4;
     	}// if

      if (type==5)
      {
        Text               = "Va Api";
        Name               = ConfigID + " " + type;
        ImageIndex         = 6;
        SelectedImageIndex = 6;
      }
      if (type == 6)
	    {
        Text               = "AV Export";
        Name               = ConfigID + " " + type;
        ImageIndex         = 4;
        SelectedImageIndex = 4;
	    }

      if (type == 8)
	    {
        Text               = "Generic DVR";
        Name               = ConfigID + " " + type;
        ImageIndex         = 4;
        SelectedImageIndex = 4;
	    }

      if (type == 10)
	    {
        Text               = "Generic Access Control";
        Name               = ConfigID + " " + type;
        ImageIndex         = 4;
        SelectedImageIndex = 4;
	    }
    }// ModuleNode
  } // class ModuleNode
} // namespace SolneDor.VAConfigurationTool
