namespace DALSALIO.IFC
{
  /// <summary>
  /// Schema definition enum type
  /// </summary>
  public enum ModelView
  {
    /// <summary>
    /// The first member, Ifc4Reference, is the default. The Ifc4 views are noted as only partly
    /// supported.
    /// </summary>
    Ifc4Reference, //: Generic exchange schema for the full range of IFC concepts Partially implemented - for initial ifcXML release
    Ifc4DesignTransfer, //: Generic exchange schema for a subset of IFC entities Partially implemented - for initial ifcXML release
    Ifc4NotAssigned, //: File is not assigned to any Model View Definition
    Ifc2x3Coordination, //: Generic exchange schema for the full range of IFC2x3 concepts
    /// <summary>
    /// The name reads If2x3NotAssigned, without the c; any lookup by text must use this spelling.
    /// </summary>
    If2x3NotAssigned, //: File is not assigned to any Model View Definition
    // Other spellings used by callers.
    NotAssigned = Ifc4NotAssigned, Ifc2x3NotAssigned = If2x3NotAssigned,
    Design = Ifc4DesignTransfer, DesignTransferView = Ifc4DesignTransfer, DESIGN_TRANSFER = Ifc4DesignTransfer, IFC4_ADD2_IDM_V1_0 = Ifc4NotAssigned,
    COORDINATION_VIEW = Ifc2x3Coordination, Coordination_View_Version_2_0_Certified = Ifc2x3Coordination, IFC2X3_Extended_FM_V1_0 = If2x3NotAssigned,
  }
}
