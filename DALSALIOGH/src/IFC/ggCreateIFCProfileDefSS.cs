/*
 * Grasshopper component that turns one generic input, a name, an area/curve flag and a structural
 * insert point into an IFC profile definition in the shared IfcGHInfo.Database. SolveInstance
 * first tries to parse the input's text as StructBaseProperties. Only when that fails does it cast
 * the input to a Rhino curve, then to a brep, and build the profile from that geometry. Whichever
 * branch succeeds sets the profile type, writes a GH_IFCProfileDef to the single output and passes
 * the collected entity ids to setData before returning. If no branch yields a profile, an error
 * message is raised and the output stays empty.
 */
using System;
using System.Collections.Generic;

using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;

using Rhino.Geometry;

using DALSALIO.IFC;
using DALSALIO.Structure.Props;
using IElProf = DALSALIO.Structure.Props.IStructProfile;
using DALSALIO.DALSALIORhino;

namespace DALSALIO.GH.IFC
{
  /// <summary>
  /// Component to create an IfcProfileDef profile (shape of an undefined profile)
  /// Creates an IfcProfileDef from a profile description, a curve or a brep,
  /// depending on the input
  /// </summary>
  public class ggCreateIFCProfileDefSS : ggGHComp
  {
    #region Properties and Fields
    /// <summary>
    /// Gets the unique ID for this component. Do not change this ID after release.
    /// </summary>
    public override Guid ComponentGuid
    {
      get { return new Guid(StringPool.Get(188192)); }
    }

    public override GH_Exposure Exposure
    {
      // GH_Exposure.hidden keeps this component off the toolbar panels of its subcategory.
      get { return GH_Exposure.hidden; }
    }

    protected override System.Drawing.Bitmap Icon
    {
      get { return DALSALIO.Properties.Resources.qgo; }
    }
    #endregion

    #region Constructor
    /// <summary>
    /// Initializes a new instance of the ggCreateIFCProfileDefSS class.
    /// </summary>
    public ggCreateIFCProfileDefSS()
      : base(IfcGHInfo.NamePrefix + StringPool.Get(188411), StringPool.Get(188407), StringPool.Get(188303)
          , IfcGHInfo.Category, IfcGHInfo.SubcategoryPrefix + StringPool.Get(153428)
            )
    {
    }
    #endregion
    /// <summary>
    /// Registers all the input parameters for this component.
    /// </summary>
    protected override void RegisterInputParams(GH_InputParamManager pManager)
    {
      #region inParams
      int inputx = pManager.AddGenericParameter("Input", "in",
                "ISecBoundary containing exactly one IfcPolyline, the outer boundary of the I cross-section\n"
              + "Data Type: Geometry\n"
              + "Access: item access\n"
              , GH_ParamAccess.item);
      int namex = pManager.AddTextParameter("Name", "N",
                "Alphanumeric identifier of this entity.\n"
              + "Data Type: string\n"
              + "Access: item access\n"
                , GH_ParamAccess.item);
      int isAreax = pManager.AddBooleanParameter("Profile type", "Ar"
                , "Is the profile the 'area' of a CrossSectionArea, or the profile of a 3D profile\n"
                + "area or curve (M2)\n"
                  + "Enumerat type Op: IfcProfileTypeEnum: AREA=0, CURVE=1\n"
                  , GH_ParamAccess.item, true);
      #endregion
      // Only the profile-type flag at index 2 is optional. When it has no data, its registered
      // default of true applies, which gives AREA.
      pManager[2].Optional = true;
      // The insert-point parameter is seeded with one default GH_StructPropInsertPoint in its
      // persistent data, so index 3 has a value even when nothing is wired to it.
      DALSALIO.GH.Structure.ggParamInsertPoint prmInsert5 = new DALSALIO.GH.Structure.ggParamInsertPoint();
      prmInsert5.PersistentData.Append(new DALSALIO.GH.Structure.GH_StructPropInsertPoint());
      pManager.AddParameter(prmInsert5, "InsertPoint", "InsP",
                            "InsertPoint = structural member insert point", GH_ParamAccess.item);
    }

    /// <summary>
    /// Registers all the output parameters for this component.
    /// </summary>
    protected override void RegisterOutputParams(GH_OutputParamManager pManager)
    {
      pManager.AddGeometryParameter("IFCProfileDef", "p",
                "IFCProfileDef"
                , GH_ParamAccess.item);
    }

    /// <summary>
    /// This is the method that actually does the work.
    /// </summary>
    /// <param name="DA">The DA object can be used to retrieve data from input parameters and 
    /// to store data in output parameters.</param>
    protected override void SolveInstance(IGH_DataAccess DA)
    {
      base.SolveInstance(DA);
      IGH_Goo input = null;
      // Input 0 and the name at index 1 are required. If either is missing, the method returns
      // before any entity is created and the output stays empty.
      if (!DA.GetData(0, ref input))
        return;
      GH_String rhName = new GH_String(""); if (!DA.GetData(1, ref rhName))
        return;
      string name = rhName.Value;
      GH_Boolean isArea = new GH_Boolean(true);
      DA.GetData(2, ref isArea);
      // True maps to AREA and false to CURVE. The same value is applied to whichever profile is
      // built below.
      IfcProfileTypeEnum profileType = isArea.Value ? IfcProfileTypeEnum.AREA : IfcProfileTypeEnum.CURVE;
      
      DALSALIO.GH.Structure.GH_StructPropInsertPoint insertPoint = new DALSALIO.GH.Structure.GH_StructPropInsertPoint();
      // If index 3 yields nothing, the default built on the previous line stays in place.
      DA.GetData(3, ref insertPoint);
      
      IElProf prof = null;
      double ms = GGRhino.mScaleFromCAD;

      {
        // The input's string form is tried as a profile description. When it is empty or Parse
        // returns null, prof stays null and the geometry branch below runs instead.
        string ggString = input.ToString();
        StructBaseProperties e = null;
        if (!string.IsNullOrEmpty(ggString))
          e = StructBaseProperties.Parse(ggString);
        if (e != null)
        {
          // An empty name is filled from the parsed Title before scaling, so the Title comes from
          // the unscaled description.
          if (name == "")
            name = e.Title;
          // The parsed description is rescaled by the reciprocal of the database's ScaleSI. With a
          // ScaleSI of 1000, for example, the factor passed to scale is 0.001.
          e = e.scale(1.0 / IfcGHInfo.Database.ScaleSI);

          prof = e;
        }
      }
      // A non-centroid insert point only produces a warning. The profile is still built, and the
      // insert point is not handed to any of the builders below.
      if (insertPoint.Value != InsertPoint.CENTROID)
      {
        AddRuntimeMessage(GH_RuntimeMessageLevel.Warning
                        , StringPool.Get(188281));
      }

      List<int> entityIds = new List<int>();
      // Geometry is used only when the text did not parse. The curve cast is tried first, and the
      // brep cast only when the curve cast fails.
      if (prof == null)
      {
        double absTol = Rhino.RhinoDoc.ActiveDoc.ModelAbsoluteTolerance;
        Rhino.Geometry.Curve crv0 = null;
        if (input.CastTo<Rhino.Geometry.Curve>(out crv0))
        {
          // absTol is the active Rhino document's model absolute tolerance. entityIds is passed in
          // here and later given to setData.
          IfcProfileDef pd3 = IfcProfileDef.FromCurve(IfcGHInfo.Database, name, crv0, absTol, entityIds);
          if (pd3 != null)
          {
            pd3.ProfileType = profileType;
            DA.SetData(0, new GH_IFCProfileDef(pd3));
            setData(entityIds);
            return;
          }
        }
        else
        {
          Brep brp1 = null;
          if (input.CastTo(out brp1))
          {
            Plane brepWcs = Plane.WorldXY;
            IfcProfileDef pd3 = IfcArbitraryClosedProfileDef.CreateFromBrep(IfcGHInfo.Database, name, brp1, absTol,
                                                    Vector3d.Unset, entityIds, out brepWcs);
            // A null result from either builder falls through the prof block, because prof is
            // still null, and ends at the error message below.
            if (pd3 != null)
            {
              pd3.ProfileType = profileType;
              DA.SetData(0, new GH_IFCProfileDef(pd3));
              setData(entityIds);
              return;
            }
          }
        }
      }
      if (prof != null)
      {
        // If neither the name input nor the parsed Title gave a name, the profile's own ToString
        // text is used.
        if (name == "") name = prof.ToString();

        DALSALIO.Structure.Props.IStructAngleProfile angleProfile
          = prof as DALSALIO.Structure.Props.IStructAngleProfile;
        if (angleProfile != null)
        {
          double twlx = angleProfile.WebThickness, tflx = angleProfile.FlangeThickness;
        }

        // The final argument, 1, goes unchanged to Create.
        IfcProfileDef pd4 = IfcProfileDef
          .Create(IfcGHInfo.Database, name, prof as StructBaseProperties, entityIds, 1);
        // Create receives prof cast back to StructBaseProperties. A null result also ends at the
        // error message.
        if (pd4 != null)
        {
          pd4.ProfileType = profileType;
          DA.SetData(0, new GH_IFCProfileDef(pd4));
          setData(entityIds);
          return;
        }
      }
      AddRuntimeMessage(GH_RuntimeMessageLevel.Error, StringPool.Get(188304));    // Invalid input
    }
  }
}
