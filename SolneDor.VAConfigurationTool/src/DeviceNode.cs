/*
 * Builds a tree node for one device, giving it a display text, a lookup name and an icon chosen
 * from the device type. The constructor checks the type against each known configuration type in
 * turn. The checks are separate ifs, not else-if, so if more than one matched the same value, the
 * last matching block would set the text and icons. A type that matches none leaves Text, Name and
 * the image indices at the TreeNode defaults.
 */
using System.Windows.Forms;
namespace SolneDor.VAConfigurationTool
{
  public class DeviceNode : TreeNode
  {
    /// <summary>
    /// These start at -1, but the only constructor always overwrites all three.
    /// </summary>
    public int    DeviceNumber = -1,
                  Type         = -1,
                  ParentID     = -1;

    public DeviceNode(int deviceNumber, int type, int parentId)
    {
      DeviceNumber = deviceNumber;
      ParentID     = parentId;
      Type         = type;

      if (type == (int)ConfigType.OV)
      {
        // Type 0 uses DEVICE_MOTION, the same as type 5, so both show the same icon.
        Text = "Object Video Device " + deviceNumber;
        // Name joins device number, parent ID and type with spaces. For example, device 7 under
        // parent 2 with type 5 gives "7 2 5", so the same device number under a different parent
        // or type gets a distinct name.
        Name = deviceNumber + " " + ParentID + " " + type;
        ImageIndex         = (int)Image4Tree.DEVICE_MOTION;
        SelectedImageIndex = (int)Image4Tree.DEVICE_MOTION;
      }

      if (type == (int)ConfigType.LPR)
      {
        // Types 1 and 3 share DEVICE_LPR.
        Text = "LPR Device " + deviceNumber;
        Name = deviceNumber + " " + ParentID + " " + type;
        ImageIndex         = (int)Image4Tree.DEVICE_LPR;
        SelectedImageIndex = (int)Image4Tree.DEVICE_LPR;
      } // if

      if (type == (int)ConfigType.TRANSCODE)
      {
        Text = "Transcoding Device " + deviceNumber;
        Name = deviceNumber + " " + ParentID + " " + type;
        ImageIndex         = (int)Image4Tree.DEVICE_TRANSGATE;
        SelectedImageIndex = (int)Image4Tree.DEVICE_TRANSGATE;
      }
      // This tests the raw value 3 rather than a ConfigType member.
      if (type == 3)
      {
        Text = "CCR Device " + deviceNumber;
        Name = deviceNumber + " " + ParentID + " " + type;
        ImageIndex         = (int)Image4Tree.DEVICE_LPR;
        SelectedImageIndex = (int)Image4Tree.DEVICE_LPR;
      } // if

      if (type == (int)ConfigType.SAG)
      {
        // Types 4, 6, 8 and 10 all use DEVICE.
        Text = "SGS Device " + deviceNumber;
        Name = deviceNumber + " " + ParentID + " " + type;
        ImageIndex         = (int)Image4Tree.DEVICE;
        SelectedImageIndex = (int)Image4Tree.DEVICE;
      } // if

      if (type == (int)ConfigType.GENERICAPI)
      {
        Text = "Va Api Device " + deviceNumber;
        Name = deviceNumber + " " + ParentID + " " + type;
        ImageIndex         = (int)Image4Tree.DEVICE_MOTION;
        SelectedImageIndex = (int)Image4Tree.DEVICE_MOTION;
      }

      if (type == (int)ConfigType.AVEXPORT)
      {
        Text = "AV Export Device " + deviceNumber;
        Name = deviceNumber + " " + ParentID + " " + type;
        ImageIndex         = (int)Image4Tree.DEVICE;
        SelectedImageIndex = (int)Image4Tree.DEVICE;
      }

      if (type == (int)ConfigType.GENERICDVR)
      {
        Text = "Generic DVR Device " + deviceNumber;
        Name = deviceNumber + " " + ParentID + " " + type;
        ImageIndex         = (int)Image4Tree.DEVICE;
        SelectedImageIndex = (int)Image4Tree.DEVICE;
      }

      if (type == (int)ConfigType.GENERICACCESSCONTROL)
      {
        Text = "Generic Access Control Device " + deviceNumber;
        Name = deviceNumber + " " + ParentID + " " + type;
        ImageIndex         = (int)Image4Tree.DEVICE;
        SelectedImageIndex = (int)Image4Tree.DEVICE;
      }
    } // DeviceNode( deviceNumber, type )
  } // class DeviceNode
} // namespace SolneDor.VAConfigurationTool
