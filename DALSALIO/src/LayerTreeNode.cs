using Rhino;
using System.Windows.Forms;

/// <summary>
/// Define own TreeNode, used for LayerIFCAttributes
/// Add one property to sotre layerindex
/// 
/// </summary>
class LayerTreeNode : System.Windows.Forms.TreeNode
{
    /// <summary>
    /// Stays -1 until the constructor copies the layer index. Handlers use it to look the layer up
    /// again in the active document.
    /// </summary>
    internal int LayerIndex = -1;

    internal LayerTreeNode(Rhino.DocObjects.Layer layer) :
        base(layer.Name)
    {
        LayerIndex = layer.LayerIndex;
        string str = layer.GetUserString(Common.GGStringConstants.IFC_KEY);
        if (string.IsNullOrEmpty(str))
            return;
        // A layer with a type shows as name, tab, then the type between dashes.
        // OnLayerMenuItemClick repeats this format.
        Text = layer.Name + "\t------" + str + "------";
    }
}
