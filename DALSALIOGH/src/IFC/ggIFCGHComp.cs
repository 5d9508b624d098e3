/*
 * Grasshopper components that search an IFC model and build parametric parameters from its
 * entities. They find a product inside a spatial element by name, an entity in a list by name, a
 * property on a property set or object definition, and a property set on an object definition.
 * They also split a single-value property into its parts, mark a product as deleted in the model's
 * change iterations, and wrap a name plus an entity or value into an IfcParametricValueSelect.
 * Every SolveInstance calls base.SolveInstance first and then reads its inputs in order. It stops
 * early, leaving the outputs empty, when a required input is missing or a lookup finds nothing.
 */
using System;
using System.Collections.Generic;

using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using Rhino.Geometry;
using DALSALIO.IFC;


namespace DALSALIO.GH.IFC
{

  /// <summary>
  /// Looks up a product by name below a spatial structure element and outputs it wrapped as
  /// GH_IFCProduct.
  /// </summary>
  public class ggFindIFCProduct : ggGHComp
  {
    public ggFindIFCProduct()
    : base("Find IFC Product", "findIFCProd", "", "IFC", "Items")
    {
    }
    /// <summary>
    /// Septenary places the component in the seventh toolbar group of the IFC tab; most of the
    /// visible components here share this value.
    /// </summary>
    public override GH_Exposure Exposure
    {
      get { return GH_Exposure.septenary; }
    }

    protected override void RegisterInputParams(GH_InputParamManager pManager)
    {
      pManager.AddGeometryParameter("Product", "prod", "", GH_ParamAccess.item);
      pManager.AddTextParameter("Product Name", "pn", "", GH_ParamAccess.item);
    }
    protected override void RegisterOutputParams(GH_OutputParamManager pManager)
    {
      pManager.AddGeometryParameter("Product", "prod", "", GH_ParamAccess.item);
    }
    protected override void SolveInstance(IGH_DataAccess DA)
    {
      base.SolveInstance(DA);

      GH_IFCSpatialStructureElement prod = null;
      // A missing input leaves the output empty without a runtime message; the same early return
      // is used for the name.
      if (!DA.GetData(0, ref prod))
        return;

      GH_String GH_prodName = new GH_String("");
      if (!DA.GetData(1, ref GH_prodName))
        return;

      // The wrapped value must be an IfcSpatialElement, or the cast throws. FindProduct does the
      // name search, and a null result leaves the output empty.
      IfcProduct newProd = ((IfcSpatialElement)prod.Value).FindProduct(GH_prodName.Value);
      if (newProd == null)
        return;

      DA.SetData(0, new GH_IFCProduct(newProd));

    }

    /// <summary>
    /// The GUID identifies the component in saved definitions, so it has to stay unchanged for
    /// existing files to load it.
    /// </summary>
    public override Guid ComponentGuid
    {
      get { return new Guid("{a415e6d6-0144-42ce-8198-e72e84503eab}"); }
    }

    protected override System.Drawing.Bitmap Icon
    {
      get { return Properties.Resources.find_prod; }
    }

  }

  /// <summary>
  /// Scans a list of IFC entity wrappers and outputs the first one whose STEP entity name matches
  /// the given name.
  /// </summary>
  public class ggFindIFCEntity : ggGHComp
  {
    public ggFindIFCEntity()
    : base("Find IFC Entity", "IFCF", "", "IFC", "Items")
    {
    }

    public override GH_Exposure Exposure
    {
      get { return GH_Exposure.septenary; }
    }

    protected override void RegisterInputParams(GH_InputParamManager pManager)
    {
      pManager.AddGenericParameter("entities", "ent", "The entities to look through", GH_ParamAccess.list);
      pManager.AddTextParameter("name", "nm", "The name of the entity", GH_ParamAccess.item);
    }

    protected override void RegisterOutputParams(GH_OutputParamManager pManager)
    {
      pManager.AddGenericParameter("Entity", "ent", "The entity looked for, or nothing if not found", GH_ParamAccess.item);
    }

    protected override void SolveInstance(IGH_DataAccess DA)
    {
      base.SolveInstance(DA);

      // The list access means the whole input list arrives in one call, not one item per solution.
      var entityList = new List<IGH_IFCEntity>();
      if (!DA.GetDataList(0, entityList))
        return;

      string name = "";
      if (!DA.GetData(1, ref name))
        return;

      // An empty name is reported as an error, while a name input that is absent entirely returns
      // silently.
      if (String.IsNullOrEmpty(name))
      {
        AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Name not set.");
        return;
      }

      foreach (var entity in entityList)
      {
        // The comparison ignores case, so "Wall" matches "WALL". The list is read in input order,
        // so when two entities share a name the earlier one wins. With no match, the output stays
        // empty.
        if (System.String.Compare(entity.StpEntity.Name, name, true) == 0)
        {
          DA.SetData(0, entity);
          return;
        }
      }
    }

    public override Guid ComponentGuid
    {
      get { return new Guid("{30FF5BF3-3AA5-469a-8624-7B4FCB176ED8}"); }
    }
    protected override System.Drawing.Bitmap Icon
    {
      get { return Properties.Resources.find_prod; }
    }
  }

  /// <summary>
  /// Splits a single-value property into name, description, nominal value and unit. Its preview is
  /// hidden.
  /// </summary>
  public class prireVikPropertySingleValue : ggGHComp
  {
    public prireVikPropertySingleValue()
    : base("Single Value", "singleVal", "", "IFC", "Property")
    {
      // Hidden turns off the viewport preview for this component.
      Hidden = true;
    }
    public override GH_Exposure Exposure
    {
      get { return GH_Exposure.septenary; }
    }

    protected override void RegisterInputParams(GH_InputParamManager pManager)
    {
      pManager.AddGenericParameter("property", "prop", "", GH_ParamAccess.item);
    }
    protected override void RegisterOutputParams(GH_OutputParamManager pManager)
    {
      pManager.AddTextParameter("name", "nm", "", GH_ParamAccess.item);
      pManager.AddTextParameter("description", "desc", "", GH_ParamAccess.item);
      pManager.AddGenericParameter("value", "val", "", GH_ParamAccess.item);
      pManager.AddGenericParameter("unit", "unit", "", GH_ParamAccess.item);
    }
    protected override void SolveInstance(IGH_DataAccess DA)
    {
      base.SolveInstance(DA);

      GH_IFCPropertySingleValue prop = null;
      if (!DA.GetData(0, ref prop))
        return;
      // The as cast gives null for any other property type, and the component then outputs nothing
      // at all.
      IfcPropertySingleValue ifcProp = prop.Value as IfcPropertySingleValue;
      if (ifcProp == null)
        return;

      DA.SetData(0, new GH_String(ifcProp.Name));
      DA.SetData(1, new GH_String(ifcProp.Description));

      // The boxed nominal value is matched by runtime type. An int becomes GH_Integer, a double
      // such as 3.5 becomes GH_Number and a bool becomes GH_Boolean. Anything else is passed on as
      // its ToString text.
      object val = ifcProp.NominalValue.Value;
      if (val is int)DA.SetData(2, new GH_Integer((int)val));
      else if (val is double)DA.SetData(2, new GH_Number((double)val));
      else if (val is bool)DA.SetData(2, new GH_Boolean((bool)val));
      else DA.SetData(2, new GH_String(val.ToString()));
      IfcUnit unit = ifcProp.Unit;
      // The unit is looked up through its Index in GHConstants.ifcModel, so that index must be
      // valid for that table; a property without a unit outputs null.
      DA.SetData(3, unit != null ? new GH_IFCEntity(GHConstants.ifcModel[unit.Index]) : null);
    }

    public override Guid ComponentGuid
    {
      get { return new Guid("{0CEE8D40-9C65-477c-87E5-A1B87495E35B}"); }
    }

    protected override System.Drawing.Bitmap Icon
    {
      get { return Properties.Resources.valueproperty; }
    }

  }

  /// <summary>
  /// Finds a property by name, either directly in a property set or through an object definition's
  /// LookupProperty.
  /// </summary>
  public class ggFindIFCProperty : ggGHComp
  {
    public ggFindIFCProperty()
    : base("Find IFC Property", "findIFCProp", "", "IFC", "Items")
    {
    }
    public override GH_Exposure Exposure
    {
      get { return GH_Exposure.septenary; }
    }

    protected override void RegisterInputParams(GH_InputParamManager pManager)
    {
      pManager.AddGenericParameter("entity", "e", "", GH_ParamAccess.item);
      pManager.AddTextParameter("name", "name", "", GH_ParamAccess.item);
    }
    protected override void RegisterOutputParams(GH_OutputParamManager pManager)
    {
      pManager.AddGenericParameter("Property", "prop", "", GH_ParamAccess.item);
    }
    protected override void SolveInstance(IGH_DataAccess DA)
    {
      base.SolveInstance(DA);

      IGH_Goo inputEntity = null;
      if (!DA.GetData(0, ref inputEntity))
        return;

      string propName = "";
      if (!DA.GetData(1, ref propName))
        return;

      // The property-set case is tried first and returns after its own lookup, so an input that is
      // a property set never reaches the object-definition branch.
      GH_IFCPropertySet propSet = inputEntity as GH_IFCPropertySet;
      if (propSet != null)
      {
        IfcProperty setProp = ((IfcPropertySet)propSet.Value).FindProperty(propName);
        if (setProp == null)
          return;

        DA.SetData(0, new GH_IFCProperty(setProp));
        return;
      }

      // Any wrapper that is neither a property set nor an object definition ends with an error
      // message and no output.
      GH_IFCObjectDefinition objDef = inputEntity as GH_IFCObjectDefinition;

      if (objDef == null)
      {
        AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Only compatible with IfcProduct.");
        return;
      }

      // The lookup is delegated to LookupProperty, and a null result leaves the output empty
      // without a message.
      IfcProperty newProp = ((IfcObjectDefinition)objDef.Value).LookupProperty(propName);
      if (newProp == null)
        return;

      DA.SetData(0, new GH_IFCProperty(newProp));

    }

    public override Guid ComponentGuid
    {
      get { return new Guid("{923025C6-654B-4aa8-9D63-BF8F42F7F248}"); }
    }
    protected override System.Drawing.Bitmap Icon
    {
      get { return Properties.Resources.find_prod; }
    }
  }

  /// <summary>
  /// Searches the property sets attached to an object definition and outputs the first one with the
  /// given name.
  /// </summary>
  public class ggFindIFCPropertySet : ggGHComp
  {
    public ggFindIFCPropertySet()
      : base("Find IFC PropSet", "findIFCPropSet", "", "IFC", "Items")
    {
    }
    public override GH_Exposure Exposure
    {
      get { return GH_Exposure.septenary; }
    }


    protected override void RegisterInputParams(GH_InputParamManager pManager)
    {
      pManager.AddGenericParameter("entity", "e", "", GH_ParamAccess.item);
      pManager.AddTextParameter("name", "name", "", GH_ParamAccess.item);
    }
    protected override void RegisterOutputParams(GH_OutputParamManager pManager)
    {
      pManager.AddGenericParameter("Property set", "propSet", "", GH_ParamAccess.item);
    }
    protected override void SolveInstance(IGH_DataAccess DA)
    {
      base.SolveInstance(DA);

      // The input is read straight into GH_IFCObjectDefinition, so other entity kinds fail GetData
      // and the component returns with no output.
      GH_IFCObjectDefinition inputEntity = null;
      if (!DA.GetData(0, ref inputEntity))
        return;

      string propName = "";
      if (!DA.GetData(1, ref propName))
        return;

      List<IfcPropertySetDefinition> propSets = ((IfcObjectDefinition)inputEntity.Value).GetPropertySets();

      IfcPropertySetDefinition propSet;
      // A linear scan in the order GetPropertySets returns. An empty list leaves the output empty.
      for (int i = 0; i < propSets.Count; i++)
      {
        propSet = propSets[i];
        // The comparison ignores case, so "Pset_WallCommon" matches "pset_wallcommon", and only
        // the first match is output.
        if (String.Compare(propName, propSet.Name, true) == 0)
        {
          DA.SetData(0, new GH_IFCPropertySetDefinition(propSet));
          return;
        }
      }


    }

    public override Guid ComponentGuid
    {
      get { return new Guid("{C721F8A4-FA59-4860-AE73-EA7864058D13}"); }
    }
    protected override System.Drawing.Bitmap Icon
    {
      get { return Properties.Resources.find_prod; }
    }
  }

  /// <summary>
  /// Uses a boolean switch on a product either to record a DELETED iteration in the product's model
  /// or to call Destruct(false) on it. The component has no outputs.
  /// </summary>
  public class ggDeleteIFCProduct : ggGHComp
  {
    public ggDeleteIFCProduct()
    : base("Delete IFC Product", "cutIFCProd", "Cuts somes product from the IFC model, can be recovered afterwards.", "IFC", "Items")
    {
    }
    public override GH_Exposure Exposure
    {
      get { return GH_Exposure.septenary; }
    }

    protected override void RegisterInputParams(GH_InputParamManager pManager)
    {
      pManager.AddGeometryParameter("product", "prod", "The product to cut", GH_ParamAccess.item);
      // The cut input defaults to false, so GetData succeeds even when nothing is connected and
      // the false branch runs.
      pManager.AddBooleanParameter("cut", "cut", "Whether to run the component or not", GH_ParamAccess.item,false);
    }
    protected override void RegisterOutputParams(GH_OutputParamManager pManager)
    {
    }
    protected override void SolveInstance(IGH_DataAccess DA)
    {
      base.SolveInstance(DA);

      GH_IFCProduct GH_prod = null;
      if (!DA.GetData(0, ref GH_prod))
        return;

      GH_Boolean cut = null;
      if (!DA.GetData(1, ref cut))
        return;
      // When cut is false, Destruct(false) is called on the wrapped value and the deletion step
      // below is skipped.
      if (!cut.Value)
      {
        GH_prod.Value.Destruct(false);
        return;
      }

      // The as cast gives null when the wrapped value is not an IfcProduct, and the component then
      // does nothing.
      IfcProduct prod = GH_prod.Value as IfcProduct;
      if (prod == null)
        return;

      // addNewIteration is given IfcChangeActionEnum.DELETED, and the number it returns is stored
      // on the product as its iterationCounter.
      prod.iterationCounter = prod.m_Model.addNewIteration(IfcChangeActionEnum.DELETED);

    }

    public override Guid ComponentGuid
    {
      get { return new Guid("{620D57A7-9A9A-4f0a-BFB9-6ED09C741AC2}"); }
    }
    protected override System.Drawing.Bitmap Icon
    {
      get { return Properties.Resources.find_prod; }
    }
  }

  /// <summary>
  /// Builds an IfcParametricValueSelect that binds a named variable to an IFC entity, along with
  /// the STEP path, line number and validation flags. The component is hidden from the toolbar.
  /// </summary>
  public class ggCreateIFCParametricBinding : ggGHComp
  {
    public ggCreateIFCParametricBinding()
    : base("Parametric Binding", "bindParam", "Creates a binding to an entity with a parameter", "IFC", "Parametric")
    {
    }
    /// <summary>
    /// Hidden exposure keeps the component off the toolbar; it can still be found through search or
    /// in existing definitions.
    /// </summary>
    public override GH_Exposure Exposure
    {
      get { return GH_Exposure.hidden; }
    }
    protected override void RegisterInputParams(GH_InputParamManager pManager)
    {
      pManager.AddTextParameter("name", "name", "The variable's name", GH_ParamAccess.item);
      pManager.AddTextParameter("path", "path", "The path to the step file used, for the parsing of already linked entities", GH_ParamAccess.item, "");
      pManager.AddGenericParameter("entity", "ent", "The entity to link to", GH_ParamAccess.item);
      pManager.AddTextParameter("solvinggh", "solvGH", "solvinggh", GH_ParamAccess.item, "");
      pManager.AddIntegerParameter("linenb", "lnb", "The line in the step file corresponding to the linked entity, used for the parsing of already linked entities", GH_ParamAccess.item, 0);
      pManager.AddBooleanParameter("deepvalidation", "deepVal", "Whether to check the validity of the linked entity.", GH_ParamAccess.item, true);
      pManager.AddBooleanParameter("quietfail", "quietFail", "Whether to fail silently.", GH_ParamAccess.item, true);
      pManager.AddBooleanParameter("msrvalidation", "msrVal", "msrvalidation", GH_ParamAccess.item, true);
      pManager.AddBooleanParameter("stpprecision", "stpPrec", "Whether to get the linenumber. Only useful to true for solved GH files.", GH_ParamAccess.item, true);
      // Only the name input is required. Path, entity, the solving text and the line number are
      // optional, and the four flags fall back to their registered defaults.
      pManager[1].Optional = pManager[2].Optional = pManager[3].Optional = pManager[4].Optional = true;
    }
    protected override void RegisterOutputParams(GH_OutputParamManager pManager)
    {
      pManager.AddGenericParameter("parametric parameter", "paraParam", "The parameter to use when building variables", GH_ParamAccess.item);
    }
    protected override void SolveInstance(IGH_DataAccess DA)
    {

      base.SolveInstance(DA);
      string name = "";
      if (!DA.GetData(0, ref name))
        return;

      string path = "";
      // The path stays at its empty default when nothing is supplied, and the return value is
      // ignored for the same reason.
      DA.GetData(1, ref path);
      IGH_Goo GH_entity = null;
      STPEntity entity = null;
      // The entity is accepted either as GH_IFCEntity or as GH_IFCGEntity; any other wrapper, or a
      // wrapper holding no entity, stops the component with an error and produces no
      // output.
      if (DA.GetData(2, ref GH_entity))
      {
        var test = GH_entity as GH_IFCEntity;
        if (test != null)
        {
          entity = test.Value;
          if (entity == null)
          {
            AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Please input the entity as an IFC Entity.");
            return;
          }
        }
        else
        {
          var test2 = GH_entity as GH_IFCGEntity;
          if (test2 != null)
          {
            entity = test2.Value;
            if (entity == null)
            {
              AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Please input the entity as an IFC Entity.");
              return;
            }
          }
          else
          {
            AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Please input the entity as an IFC Entity.");
            return;
          }
        }
      }
      // When no entity is connected, entity stays null and the binding is built without one.
      string solvingGH = "";
      DA.GetData(3, ref solvingGH);
      int lineNumber = 0;
      DA.GetData(4, ref lineNumber);
      // These initial values match the registered defaults, so the flags are true when GetData
      // leaves them untouched.
      bool deepValidation = true, quietFail = true, msrValidation = true, stpPrecision = true;
      DA.GetData(5, ref deepValidation);
      DA.GetData(6, ref quietFail);
      DA.GetData(7, ref msrValidation);
      DA.GetData(8, ref stpPrecision);
      // The list starts empty and is passed to the constructor, and the same instance is then
      // handed to setData.
      List<int> refList = new List<int>();
      // The binding is created against the shared STPModelData.dummyInstance, not against a model
      // taken from the inputs.
      DA.SetData(0, new GH_IFCParametricValueSelect(new IfcParametricValueSelect(STPModelData.dummyInstance, name, path, entity, solvingGH, lineNumber, deepValidation, quietFail, msrValidation, stpPrecision, refList)));
      setData(refList);
    }
    public override Guid ComponentGuid
    {
      get { return new Guid("44299B3B-B831-4ed0-BF7E-021C0C7C62B9"); }
    }

    protected override System.Drawing.Bitmap Icon
    {
      get { return Properties.Resources.param; }
    }
  }
  /// <summary>
  /// Builds a MeasureValue from a name, an optional path, a required IFC value and an optional
  /// unit, and outputs it as a parametric parameter.
  /// </summary>
  public class ggCreateIFCParametricConstant : ggGHComp
  {
    public ggCreateIFCParametricConstant()
    : base("Parametric Constant", "paramConstant", "Creates a untying parameter from an IFC Entity with value", "IFC", "Parametric")
    {
    }   
    public override GH_Exposure Exposure
    {
      get { return GH_Exposure.hidden; }
    }
    protected override void RegisterInputParams(GH_InputParamManager pManager)
    {
      pManager.AddTextParameter("name", "name", "", GH_ParamAccess.item);
      pManager.AddTextParameter("path", "path", "", GH_ParamAccess.item, "");
      pManager.AddGenericParameter("value", "val", "", GH_ParamAccess.item);
      pManager.AddGenericParameter("unit", "unit", "", GH_ParamAccess.item);
      // Only path and unit are optional, so a missing name or value stops the component before
      // anything is built.
      pManager[1].Optional = pManager[3].Optional = true;
    }
    protected override void RegisterOutputParams(GH_OutputParamManager pManager)
    {
      pManager.AddGenericParameter("parametric parameter", "paraParam", "", GH_ParamAccess.item);
    }
    protected override void SolveInstance(IGH_DataAccess DA)
    {
      base.SolveInstance(DA);

      string name = "";
      if (!DA.GetData(0, ref name))
        return;
      string path = "";
      DA.GetData(1, ref path);
      GH_IFCValue value = null;
      // The value must arrive as GH_IFCValue, and its IfcValue is what goes into the MeasureValue.
      if (!DA.GetData(2, ref value))
        return;

      IfcUnit unit = null;
      GH_IFCUnit gh_unit = null;
      // Without a unit input, unit stays null and the MeasureValue is created with no unit.
      if (DA.GetData(3, ref gh_unit))
      {
        unit = gh_unit.IfcUnit;
      }
      // The reference list follows the same pattern as the binding component: it is created empty,
      // passed to the constructor and then handed to setData.
      List<int> refList = new List<int>();
      DA.SetData(0, new GH_IFCParametricValueSelect(new MeasureValue(STPModelData.dummyInstance, name, path, value.IfcValue, unit, refList)));
      setData(refList);
    }

    public override Guid ComponentGuid
    {
      get { return new Guid("5BF89E12-233F-4621-AD84-EDE53B66147E"); }
    }

    protected override System.Drawing.Bitmap Icon
    {
      get { return Properties.Resources.param; }
    }
  }
}
