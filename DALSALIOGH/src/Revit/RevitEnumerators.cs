/*
 * Holds four Revit-side enums: material layer function, material class, justification and
 * structural instance usage. Each member's integer follows declaration order from zero.
 */
namespace DALSALIO.GH.Revit {
    
    
    public enum RevitMaterialLayerFunction {
        
        Structure,
        
        Substrate,
        
        ThermalAirLayer,
        
        Finish1,
        
        Finish2,
        
        Membrane,

        StructuralDeck,
    }
    
    
    public enum RevitMaterialClass {
        
        Ceramic,
        
        Concrete,
        
        Earth,
        
        Gas,
        
        Generic,
        
        Glass,
        
        Liquid,
        
        Masonry,
        
        Metal,
        
        Miscellaneous,
        
        PaintCoating,
        
        Plastic,
        
        Stone,
        
        System,
        
        Textile,
        
        Unassigned,
        
        Wood,
    }
    
    /// <summary>
    /// BOTLEFT to TOPRIGHT run from 0 to 8 here, but from 1 to 9 in IfcCardinalPointReference,
    /// where DEFAULT takes 0.
    /// </summary>
    public enum RvtJustification {
        
        BOTLEFT,
        
        BOTMID,
        
        BOTRIGHT,
        
        MIDLEFT,
        
        MID,
        
        MIDRIGHT,
        
        TOPLEFT,
        
        TOPMID,
        
        TOPRIGHT,
    }
    
    public enum RevitStructuralInstanceUsage {
        
        Girder,
        
        Joist,
        
        Purlin,
        
        Other,
        
        Brace,
        
        HorizontalBracing,
        
        KickerBracing,
        
        /// <summary>
        /// Automatic is 7, between KickerBracing and TrussChord, and Girder at 0 is the default.
        /// </summary>
        Automatic,
        
        TrussChord,
        
        TrussWeb,
    }
}
