/*
 * Grasshopper component that pairs a start and an end profile into a tapered
 * IfcMaterialProfileSet. Each input may be a single IfcMaterialProfile, which is wrapped in a new
 * one-profile set named after it, or an existing IfcMaterialProfileSet. The end set is stored in
 * the start set's mTaperEnd, and the start set is output. Each start set is also kept in iMPSs, so
 * ClearData can reset mTaperEnd and empty the list before the base data is cleared.
 */
using System;
using System.Collections.Generic;


using System.Windows.Forms;

using Grasshopper.Kernel;

using DALSALIO.IFC;

using DALSALIO.DALSALIORhino;

namespace DALSALIO.GH.IFC
{
    public class ggCreateIFCMaterialProfileSetTapering : ggGHComp
    {
        public ggCreateIFCMaterialProfileSetTapering()
          : base(IFCGGLib.KtQ + "MatProfileSet-变型", "IfcMaterialProfileSet", "新建IfcMaterialProfileSet-变型材",
                IFCGGLib.KpI, IFCGGLib.KtR + "IfcMaterialDefinition")
        { }

        public override GH_Exposure Exposure
        {
            get
            {
                return GH_Exposure.tertiary;
            }
        }

        protected override void RegisterInputParams(Grasshopper.Kernel.GH_Component.GH_InputParamManager pManager)
        {
            {
                pManager.AddGenericParameter("Prof Start", "P1", "IfcMaterialProfile/IfcMaterialProfileSet-起点端截面", GH_ParamAccess.item);
                pManager.AddGenericParameter("Prof End", "P2", "IfcMaterialProfile/IfcMaterialProfileSet-尾端截面", GH_ParamAccess.item);
            }
        }

        protected override void RegisterOutputParams(Grasshopper.Kernel.GH_Component.GH_OutputParamManager pManager)
        {
            {
                pManager.AddGenericParameter("IfcMaterialProfileSet", "MPS", "变型材-IfcMaterialProfileSet", GH_ParamAccess.item);
            }
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            #region
            try
            {
                base.SolveInstance(DA);
                {
                    Grasshopper.Kernel.Types.IGH_Goo gh_Prof = null;
                    Grasshopper.Kernel.Types.IGH_Goo gh_Prof2 = null;

                    // Without a start profile nothing happens. The end input's return value is not
                    // checked, but a missing end leaves gh_Prof2 null, which fails both casts
                    // below and produces the input error.
                    if (DA.GetData(0, ref gh_Prof))
                    {
                        DA.GetData(1, ref gh_Prof2);

                        List<int> exIds = new List<int>();

                        IfcMaterialProfileSet prof = null;
                        IfcMaterialProfileSet prof2 = null;

                        GH_IFCMaterialProfile gh_prof = gh_Prof as GH_IFCMaterialProfile;
                        if (gh_prof != null)
                        {
                            IfcMaterialProfile p = gh_prof.Value as IfcMaterialProfile;
                            // New sets made here add their ids to exIds. When both inputs are
                            // already sets, the list stays empty.
                            prof = new IfcMaterialProfileSet(p.Name, p, exIds);
                        }
                        else
                        {
                            GH_IFCMaterialProfileSet gh_set = gh_Prof as GH_IFCMaterialProfileSet;
                            if (gh_set == null) { this.AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "数据输入错误"); return; }

                            prof = gh_set.Value as IfcMaterialProfileSet;
                        }

                        gh_prof = gh_Prof2 as GH_IFCMaterialProfile;
                        if (gh_prof != null)
                        {
                            IfcMaterialProfile p = gh_prof.Value as IfcMaterialProfile;
                            prof2 = new IfcMaterialProfileSet(p.Name, p, exIds);
                        }
                        else
                        {
                            GH_IFCMaterialProfileSet gh_set = gh_Prof2 as GH_IFCMaterialProfileSet;
                            if (gh_set == null) { this.AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "数据输入错误"); return; }

                            prof2 = gh_set.Value as IfcMaterialProfileSet;
                        }

                        // The start set is recorded before the link is made, so ClearData can
                        // later set this mTaperEnd back to null.
                        iMPSs.Add(prof); prof.mTaperEnd = prof2;

                        // setData is called only when exIds is non-empty, which happens when at
                        // least one input was a single profile.
                        if (exIds.Count > 0)
                            setData(exIds);

                        DA.SetData(0, new GH_IFCMaterialProfileSet(prof));
                    }
                }
            }
            catch (Exception exc)
            {
                this.AddRuntimeMessage(Grasshopper.Kernel.GH_RuntimeMessageLevel.Error, "文件错误" + exc.Message + exc.StackTrace);
            }
            #endregion
        }

        public override Guid ComponentGuid
        {
            get { return new Guid("e0f5b31b-18a8-4539-994b-2e542efc7b22"); }
        }

        protected override System.Drawing.Bitmap Icon
        {
            get
            {
                return DALSALIO.Properties.Resources._007_IfcMaterialProfileSet;
            }
        }

        /// <summary>
        /// Every mTaperEnd assigned during solving is set back to null before the list is emptied
        /// and the base clear runs. After a clear, no remembered set still points at an end
        /// profile.
        /// </summary>
        public override void ClearData()
        {
            for (int i = 0; i < iMPSs.Count; i++)
            {
                IfcMaterialProfileSet iMP = iMPSs[i];
                iMP.mTaperEnd = null;
            }
            iMPSs.Clear();

            base.ClearData();
        }

        /// <summary>
        /// This list holds the start sets given a taper end since the last ClearData. The same set
        /// can appear more than once if it is solved repeatedly.
        /// </summary>
        List<IfcMaterialProfileSet> iMPSs = new List<IfcMaterialProfileSet>();
    }
}
