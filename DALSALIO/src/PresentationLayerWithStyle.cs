/*
 * Extends a presentation layer assignment with three logical flags for whether the layer is on,
 * frozen or blocked, plus the step ids of its presentation styles. Parse reads the inherited
 * fields from the raw definition, then reads the flags and the style list using the same shared
 * position, matching the order in which STPData appends them. DefaultColour picks a colour from
 * the styles. The tree view methods show the styles as children of the layer node.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using DALSALIO.Forms;

using Rhino.DocObjects;

using DALSALIO.IFC;
using DALSALIO.DALSALIORhino;

internal class IfcPresentationLayerWithStyle : IfcPresentationLayerAssignment {
    public override string KeyWord { get { return KeyWordValue3; } }
    internal List<IStepSerializable2> PresentationStyles {
        get {
            // Ids that do not resolve to an IStepSerializable2 give null entries, which the type
            // tests in DefaultColour then skip.
            return PresentationStyleIndices.ConvertAll(item => ModelContext.m_ParseData[item] as IStepSerializable2);
        }
    }
    internal IfcLogicalEnum LayerOn = IfcLogicalEnum.UNKNOWN;
    internal IfcLogicalEnum LayerFrozen = IfcLogicalEnum.UNKNOWN;
    internal IfcLogicalEnum LayerBlocked = IfcLogicalEnum.UNKNOWN;
    internal List<int > PresentationStyleIndices = new List<int >();


    internal IfcPresentationLayerWithStyle() {
    }
    internal IfcPresentationLayerWithStyle( IfcPresentationLayerWithStyle from ) : base(from){
	LayerOn = from.LayerOn;
	LayerFrozen = from.LayerFrozen;
	LayerBlocked = from.LayerBlocked;
	PresentationStyleIndices =new List<int >( from.PresentationStyleIndices.ToArray() );
    }
    internal IfcPresentationLayerWithStyle(STPModelData m,
                  string name,
                  string description,
                  List<IfcLayeredItem> assigneditems,
                  string comments,
		  bool layerOn, bool layerFrozen, bool layerBlocked,
                  List<IfcPresentationStyle > styles,
                  List<int> genData)

        : base(m, name, description, assigneditems, comments, genData) {
	// Booleans map only to TRUE or FALSE; UNKNOWN remains only for layers built empty or parsed
	// with that value.
	this.LayerOn = ( layerOn ? IfcLogicalEnum.TRUE : IfcLogicalEnum.FALSE );
	this.LayerFrozen = ( layerFrozen ? IfcLogicalEnum.TRUE : IfcLogicalEnum.FALSE );
	this.LayerBlocked = ( layerBlocked ? IfcLogicalEnum.TRUE : IfcLogicalEnum.FALSE );
	// With null or no styles, the index list stays empty.
	if( styles != null && styles.Count != 0 ) {
            this.PresentationStyleIndices = styles.ConvertAll(item => item.Index) ;
	}
    }
    internal static IfcPresentationLayerWithStyle Parse(string str) {
        IfcPresentationLayerWithStyle layer = new IfcPresentationLayerWithStyle();
        int pos = 0;
        // The base fields must be read first because pos continues from where they end.
        IfcPresentationLayerAssignment.parseString(layer, str, ref pos);
	layer.LayerOn = UtilityIFC.Options.ParseAsLogical( str, ref pos );
	layer.LayerFrozen = UtilityIFC.Options.ParseAsLogical( str, ref pos );
	layer.LayerBlocked = UtilityIFC.Options.ParseAsLogical( str, ref pos );
	layer.PresentationStyleIndices = UtilityIFC.Options.ParseList(str, ref pos);
  	return layer;
    }

    internal override string STPData()
    {
	// Writes nothing in STEP2 mode or unless there is at least one item and one style. The base
	// text already closes the item list and adds the identifier, so the flags follow it directly.
	if( ModelContext.mbSTEP2 || ItemIndices.Count < 1 || PresentationStyleIndices.Count == 0 ) {
	    return "";
	}

        // Extends the base text.
        string val = base.STPData()
	      + ", " + UtilityIFC.Options.FormatBool( LayerOn )
              + ", " + UtilityIFC.Options.FormatBool( LayerFrozen )
              + ", " + UtilityIFC.Options.FormatBool( LayerBlocked );
	val += ", (" + UtilityIFC.Options.FormatRefValue( PresentationStyleIndices[0] ) ;
        for( int i = 1; i < PresentationStyleIndices.Count; i ++ ) {
  		val += ", " + UtilityIFC.Options.FormatRefValue( PresentationStyleIndices[i] );
	  }

	return val + ")";
    }
    #region from others

    /// <summary>
    /// Two passes give surface styles priority over curve styles whatever their order: for styles
    /// [curve style, surface style with shading], the shading colour wins. With neither, the base
    /// returns Color.Empty.
    /// </summary>
    internal override Color DefaultColour() {
        List<IStepSerializable2> styles = PresentationStyles;
        foreach( var item in styles ) {
            IfcSurfaceStyle surfaceStyle = item as IfcSurfaceStyle;
            if( surfaceStyle != null ) {
                var shading = surfaceStyle.FindShading();
                if( shading != null )
                    return shading.SurfaceColour.Colour;
            }
        }
        foreach( var item in styles ) {
            IfcCurveStyle subStyle = item as IfcCurveStyle;
            if( subStyle != null ) {
                IColorful ofType = subStyle.ReferencedItem;
                if( ofType != null )
                    return ofType.Color;
            }
        }
        
        return base.DefaultColour();
    }
    #endregion

    public override void RequestRootNode(TreeNodeBase node, bool expand) {
        // Requests expansion whenever the layer has styles, so its style nodes are visible.
        base.RequestRootNode(node,( expand || PresentationStyleIndices.Count > 0 ));
    }
    public override void RequestNodes( TreeViewStrategy treeView, TreeNodeBase node ) {
        base.RequestNodes( treeView, node );
	// Each style is added as a collapsed child of the layer node.
	for( int i = 0; i < PresentationStyleIndices.Count; i ++ ) {
            ModelContext.m_ParseData[ PresentationStyleIndices[ i ] ].RequestRootNode( node, false );
 	}
    }

    internal static string KeyWordValue3 = ResourceStrings.LookupString(18381);
} // IfcPresentationLayerWithStyle
