using System.Windows.Forms;
namespace SolneDor.VAConfigurationTool
{
  /// <summary>
  /// Tree node for one device under a module; Name joins device number, parent id and type with
  /// spaces, e.g. "3 1 0".
  /// </summary>
  public class DeviceNode : TreeNode
  {
    public int    DeviceNumber = -1,
                  Type         = -1,
                  ParentID     = -1;

    public DeviceNode(int deviceNumber, int type, int parentId)
    {
      DeviceNumber = deviceNumber;
      ParentID     = parentId;
      Type         = type;

      // Only types 0 to 6, 8 and 10 are handled; any other type leaves Text, Name and the image
      // indices unset.
      if (type == 0)
      {
        // Type 0 uses image 10, the same as type 5, so both show the same icon.
        Text = "Object Video Device " + deviceNumber;
        Name = deviceNumber + " " + ParentID + " " + type;
        ImageIndex         = 10;
        SelectedImageIndex = 10;
      }

      if (type == 1)
      {
        // Types 1 and 3 share image 9.
        Text = "LPR Device " + deviceNumber;
        Name = deviceNumber + " " + ParentID + " " + type;
        ImageIndex         = 9;
        SelectedImageIndex = 9;
      } // if

      if (type == 2)
      {
        Text = "Transcoding Device " + deviceNumber;
        Name = deviceNumber + " " + ParentID + " " + type;
        ImageIndex         = 11;
        SelectedImageIndex = 11;
      }
      if (type == 3)
      {
        Text = "CCR Device " + deviceNumber;
        Name = deviceNumber + " " + ParentID + " " + type;
        ImageIndex         = 9;
        SelectedImageIndex = 9;
      } // if

      if (type == 4)
      {
        // Types 4, 6, 8 and 10 all use image 8.
        Text = "SGS Device " + deviceNumber;
        Name = deviceNumber + " " + ParentID + " " + type;
        ImageIndex         = 8;
        SelectedImageIndex = 8;
      } // if

      if (type == 5)
      {
        Text = "Va Api Device " + deviceNumber;
        Name = deviceNumber + " " + ParentID + " " + type;
        ImageIndex         = 10;
        SelectedImageIndex = 10;
      }

      if (type == 6)
      {
        Text = "AV Export Device " + deviceNumber;
        Name = deviceNumber + " " + ParentID + " " + type;
        ImageIndex         = 8;
        SelectedImageIndex = 8;
      }

      if (type == 8)
      {
        Text = "Generic DVR Device " + deviceNumber;
        Name = deviceNumber + " " + ParentID + " " + type;
        ImageIndex         = 8;
        SelectedImageIndex = 8;
      }

      if (type == 10)
      {
        Text = "Generic Access Control Device " + deviceNumber;
        Name = deviceNumber + " " + ParentID + " " + type;
        ImageIndex         = 8;
        SelectedImageIndex = 8;
      }
    } // DeviceNode( deviceNumber, type )
  } // class DeviceNode
} // namespace SolneDor.VAConfigurationTool
