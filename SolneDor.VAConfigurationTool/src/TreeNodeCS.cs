/*
 * A tree node that carries a configuration's data row, machine and type, plus category and placebo
 * flags.
 */
using System.Data;
using System.Windows.Forms;
namespace SolneDor.VAConfigurationTool
{
    public class TreeNodeCS : TreeNode
    {
        public DataRow MyData;

        /// <summary>
        /// Only IsPlacebo is initialised to true; IsCategory starts false.
        /// </summary>
        public bool IsCategory, IsPlacebo = true;

        public string Machine = "";

        public ConfigType MyType = ConfigType.UNKNOWN;

        public TreeNodeCS(string name)
          : base(name)
        {
        }

    }
}
