/*
 * Lists Revit category names in four enums: architectural categories, structural generic model
 * categories, architectural adaptive categories and architectural generic model categories. Shared
 * names do not share values: Column is 2 in RevitArchCategories, 0 in
 * RevitStructGenericModelCategories and 1 in the other two, so mapping between these types goes by
 * name.
 */
namespace DALSALIO.GH.Revit {
    
    
    /// <summary>
    /// This enum spells CaseWork, while the adaptive and generic model enums spell Casework; name
    /// matching between them is case-sensitive unless the ignoreCase overload of Enum.Parse is
    /// used.
    /// </summary>
    public enum RevitArchCategories {
        
        CaseWork,
        
        Ceiling,
        
        Column,
        
        CurtainPanel,
        
        CurtainSystem,
        
        CurtainWallMullion,
        
        Detail,
        
        Door,
        
        ElectricalEquipment,
        
        Entourage,
        
        Floor,
        
        Furniture,
        
        FurnitureSystem,
        
        GenericModel,
        
        LightingFixture,
        
        MechanicalEquipment,
        
        Parking,
        
        Planting,
        
        PlumbingFixture,
        
        Railing,
        
        Ramp,
        
        Roof,
        
        SpecialityEquipment,
        
        Stair,
        
        Wall,
        
        Window,
    }
    
    public enum RevitStructGenericModelCategories {
        
        Column,
        
        Connection,
        
        Foundation,
        
        Framing,
        
        Stiffener,
    }
    
    /// <summary>
    /// The only enum here with a None member, declared last at 15, so an unset value still reads as
    /// Casework at 0.
    /// </summary>
    public enum RevitArchAdaptiveCategories {
        
        Casework,
        
        Column,
        
        CurtainPanel,
        
        Door,
        
        Entourage,
        
        Furniture,
        
        FurnitureSystem,
        
        GenericModel,
        
        Mass,
        
        Parking,
        
        Planting,
        
        Railing,
        
        Site,
        
        SpecialityEquipment,
        
        Window,
        
        None,
    }
    
    public enum RevitArchGenericModelCategories {
        
        Casework,
        
        Column,
        
        Door,
        
        ElectricalEquipment,
        
        ElectricalFixture,
        
        Entourage,
        
        Furniture,
        
        FurnitureSystem,
        
        GenericModel,
        
        LightingFixture,
        
        MechanicalEquipment,
        
        Parking,
        
        Planting,
        
        PlumbingFixture,
        
        Railing,
        
        Site,
        
        SpecialityEquipment,
        
        Window,
    }
}
