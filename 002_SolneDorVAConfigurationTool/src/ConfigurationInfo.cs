namespace SolneDor.VAConfigurationTool
{
    /// <summary>
    /// Per-table display data: ImagexIndex for the table itself, plus the image indices for its
    /// tree node and for that node when selected.
    /// </summary>
    public class ConfigurationInfo
    {
        public readonly int ImagexIndex;
        public readonly ConfigType ConfigType;
        public readonly int NodeImageIndex;
        public readonly int NodeSelectedImageIndex;

        public ConfigurationInfo(int imageIndex, ConfigType type, int nodeImageIndex, int nodeSelectedImageIndex)
        {
            this.ImagexIndex = imageIndex;
            this.ConfigType = type;
            this.NodeImageIndex = nodeImageIndex;
            this.NodeSelectedImageIndex = nodeSelectedImageIndex;
        }
    }
}
