/*
 * Builds an IFC sectioned spine from a list of IFC profile definitions paired one-to-one with a
 * list of placement planes, and outputs it as a GH_IFCSectionedSpine. SolveInstance needs both
 * lists and stops with an error when their counts differ. It copies the planes into a plain Rhino
 * list and unwraps each profile. It then hands both lists and a bits list to the IfcSectionedSpine
 * constructor, and setData receives the same bits. Unlike the other spine components here, no IFC
 * model object is passed to the constructor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Grasshopper.Kernel;
using Rhino.Geometry;
using DALSALIO.IFC;
using Grasshopper.GUI;
using Rhino.Geometry.Collections;
using Grasshopper.Kernel.Types;
using DALSALIO.Properties;

namespace DALSALIO.GH.IFC
{
    public class ggCreateIFCSectionedSpine : ggGHComp
    {
        /// <summary>
        /// Initializes a new instance of the ggCreateIFCSectionedSpine class.
        /// </summary>
        public ggCreateIFCSectionedSpine() : base(Resources.strCategoryGeometry, Resources.strSectionedSpine, Resources.strSolid, Resources.strIFCApproval, Resources.strEngineer){}

        public override GH_Exposure Exposure
        {
            get
            {
                return GH_Exposure.quarternary;
            }
        }

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            pManager.AddGenericParameter(Resources.strTransverseProfiles + Resources.strIA, Resources.strTransverseProfile, Resources.strTransverseProfile + Resources.strIA, GH_ParamAccess.list);
            pManager.AddPlaneParameter(Resources.strIfcPlacement, Resources.strParameter, Resources.strIfcPlacement, GH_ParamAccess.list);
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddGeometryParameter(Resources.strIfcAxis2Placement, Resources.strCurve, Resources.strIfcAxis2Placement, GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            #region PreSolveInstance
            {
                base.SolveInstance(DA);
            }
            #endregion

            List<GH_IFCProfileDef> tProfilesGH = new List<GH_IFCProfileDef>();
            List<GH_Plane> plvec = new List<GH_Plane>();

            if (DA.GetDataList(0, tProfilesGH) && 
                DA.GetDataList(1, plvec))
            {
                // Profile i is paired with plane i, so the lists must be the same length. A
                // mismatch in either direction stops the solve with an error and leaves the output
                // empty.
                if (tProfilesGH.Count != plvec.Count)
                {
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Error, Resources.strMoreProfilesThanPlanes);
                    return;
                }

                // Planes are unwrapped from GH_Plane in input order, which keeps the index pairing
                // with the profiles.
                List<Plane> planesList = new List<Plane>(plvec.Count);

                for (int i = 0; i < plvec.Count; i++)
                {
                    Plane pl = plvec[i].Value;
                    Point3d origin = pl.Origin;
                    pl.Origin = origin;
                    planesList.Add(pl);
                }

                // Each wrapper's Value is cast to IfcProfileDef; an item whose value is not an
                // IfcProfileDef makes the cast throw.
                List<IfcProfileDef> ifcProfiles = tProfilesGH.ConvertAll(profile => (IfcProfileDef)profile.Value);
                
                List<int> bits = new List<int>();

                IfcSectionedSpine ifcSectionedSpine = new IfcSectionedSpine( ifcProfiles, planesList, bits);
                GH_IFCSectionedSpine ghSectionedSpine = new GH_IFCSectionedSpine(ifcSectionedSpine);

                setData(bits);
                DA.SetData(0, ghSectionedSpine);
            }
        }

        public override Guid ComponentGuid
        {
            get { return new Guid("{5717c034-7c07-49f8-a056-8c6ab0489a57}"); }
        }

        protected override System.Drawing.Bitmap Icon
        {
            get { return DALSALIO.Properties.Resources.qfg; }
        }



       }
}
