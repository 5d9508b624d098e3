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
  public class ggCreateIFCProfileDef : ggGHComp
  {
    #region Properties and Fields
    /// <summary>
    /// Gets the unique ID for this component. Do not change this ID after release.
    /// </summary>
    public override Guid ComponentGuid
    {
      // The GUID identifies this component in saved definitions, so changing the pooled string
      // orphans existing copies.
      get { return new Guid(StringPool.Get(188338)); }
    }

    public override GH_Exposure Exposure
    {
      get { return GH_Exposure.quinary; }
    }

    protected override System.Drawing.Bitmap Icon
    {
      get { return DALSALIO.Properties.Resources.qgo; }
    }
    #endregion

    #region Constructor
    /// <summary>
    /// Initializes a new instance of the ggCreateIFCProfileDef class.
    /// </summary>
    public ggCreateIFCProfileDef()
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
      // The generic input accepts a profile description string, a curve or a brep. They are tried
      // in that order in SolveInstance.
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
      // Only the profile type is optional here, and both input and name must be connected.
      pManager[2].Optional = true;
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
      if (!DA.GetData(0, ref input))
        return;
      // The name must be connected, though it may be empty. An empty name is filled later from the
      // parsed profile.
      GH_String rhName = new GH_String(""); if (!DA.GetData(1, ref rhName))
        return;
      string name = rhName.Value;
      GH_Boolean isArea = new GH_Boolean(true);
      DA.GetData(2, ref isArea);
      IfcProfileTypeEnum profileType = isArea.Value ? IfcProfileTypeEnum.AREA : IfcProfileTypeEnum.CURVE;

      IElProf prof = null;

      // The input's text form is tried as a profile description first, so anything that parses
      // wins over its geometry.
      string ggString = input.ToString();
      if (!string.IsNullOrEmpty(ggString))
      {
        StructBaseProperties e = StructBaseProperties.Parse(ggString);
        if (e != null)
        {
          // Parsed dimensions are divided by the database SI scale. With ScaleSI 1000, a value of
          // 300 becomes 0.3.
          e = e.scale(1.0 / IfcGHInfo.Database.ScaleSI);
          if (name == "")
            name = e.Title;

          prof = e;
        }
      }

      List<int> entityIds = new List<int>();
      // Geometry is examined only when no description was parsed.
      if (prof == null)
      {
        // The active Rhino document's absolute tolerance governs the curve and brep conversion.
        double absTol = Rhino.RhinoDoc.ActiveDoc.ModelAbsoluteTolerance;
        Rhino.Geometry.Curve crv0 = null;
        if (input.CastTo<Rhino.Geometry.Curve>(out crv0))
        {
          // The conversion runs on a duplicate, so the curve coming from upstream is not the
          // object handed to FromCurve.
          Rhino.Geometry.Curve crv = crv0.DuplicateCurve();  

          IfcProfileDef pd3 = IfcProfileDef.FromCurve(IfcGHInfo.Database, name, crv, absTol, entityIds);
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
            // The brep is duplicated for the same reason before conversion.
            brp1 = brp1.DuplicateBrep();
            Plane brepWcs = Plane.WorldXY;
            // Vector3d.ZAxis is passed as the direction for reading the brep.
            IfcProfileDef pd3 = IfcArbitraryClosedProfileDef.CreateFromBrep(IfcGHInfo.Database, name, brp1, absTol,
                                                    Vector3d.ZAxis, entityIds, out brepWcs);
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
        // If both the input name and the parsed title are empty, the profile's ToString becomes
        // the name.
        if (name == "") name = prof.ToString();

        DALSALIO.Structure.Props.IStructAngleProfile angleProfile
          = prof as DALSALIO.Structure.Props.IStructAngleProfile;
        if (angleProfile != null)
        {
          double twlx = angleProfile.WebThickness, tflx = angleProfile.FlangeThickness;
        }

        // The last argument, 1, is passed unchanged to Create.
        IfcProfileDef pd4 = IfcProfileDef
          .Create(IfcGHInfo.Database, name, prof as StructBaseProperties, entityIds, 1);
        if (pd4 != null)
        {
          pd4.ProfileType = profileType;
          DA.SetData(0, new GH_IFCProfileDef(pd4));
          setData(entityIds);
          return;
        }
      }
      // Reached whenever no branch produced a profile, including a curve or brep whose conversion
      // returned null.
      AddRuntimeMessage(GH_RuntimeMessageLevel.Error, StringPool.Get(188304));    // Invalid input
    }
  }
}
