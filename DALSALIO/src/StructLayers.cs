/*
 * Holds the layers used for structural objects; EnsureBaseLayer resolves the base layer, and
 * HighlightLayer creates its layer under it on first use. EnsureBaseLayer should run before
 * HighlightLayer is read, since the created layer is given BaseLayer.
 */
using Rhino.DocObjects;
using Rhino;
using DALSALIO.DALSALIORhino;
using System.Drawing;
using Rhino.Geometry;

internal class StructLayers
{
    internal Layer BaseLayer = null;
    internal Layer NodeLayer = null;
    internal Layer ElementLayer = null;
    internal Layer ProfileLayer = null;
    internal Layer SectionLayer = null;
    internal Layer MeshLayer = null;
    internal Layer OutlineLayer = null;
    internal Layer CachedHighlightLayer = null;
    internal bool IsInitialized = false;

    /// <summary>
    /// Created once and cached, so a later change to BaseLayer does not move an existing highlight
    /// layer.
    /// </summary>
    internal Layer HighlightLayer
    {
        get
        {
            string layerName = ResourceStrings.LookupString(120091);
            if (CachedHighlightLayer == null)
            {
                CachedHighlightLayer = GGRhino.CreateLayer(layerName + ResourceStrings.LookupString(120069), BaseLayer, Color.AntiqueWhite);
            }
            return CachedHighlightLayer;
        }
    }
    internal StructLayers() { }

    internal Layer EnsureBaseLayer(string keyword, bool nonPersistant)
    {
        Layer l = GGRhino.findLayer(keyword, null, nonPersistant);
        BaseLayer = l;

        // When no layer matches the keyword, BaseLayer falls back to the document's current layer.
        if (BaseLayer == null)
        {
            BaseLayer = RhinoDoc.ActiveDoc.Layers.CurrentLayer;
        }
        return BaseLayer;
    }
}
