namespace SolneDor.VAConfigurationTool
{
    /// <summary>
    /// Per-table display data: ImageIndex for the table itself, plus the image indices for its
    /// tree node and for that node when selected.
    /// </summary>
    public class ConfigurationInfo
    {
        public readonly int ImageIndex;
        public readonly ConfigType ConfigType;
        public readonly int NodeImageIndex;
        public readonly int NodeSelectedImageIndex;

        public ConfigurationInfo(int imageIndex, ConfigType type, int nodeImageIndex, int nodeSelectedImageIndex)
        {
            this.ImageIndex = imageIndex;
            this.ConfigType = type;
            this.NodeImageIndex = nodeImageIndex;
            this.NodeSelectedImageIndex = nodeSelectedImageIndex;
        }
    }
}
