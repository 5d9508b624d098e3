/*
 * Associates an IFC material definition with a list of IFC objects by setting them as related
 * objects on the material's first mAssociatedTo relation. That relation is the output. Each
 * successful solve appends the material and its object list to two parallel lists. ClearData walks
 * both lists, unsets each recorded association on the same relation, and then empties them,
 * undoing what earlier solves added.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Grasshopper;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using DALSALIO;
using DALSALIO.IFC;
using Rhino.Geometry;
using Rhino.DocObjects;
using Rhino.Collections;
using Grasshopper.Kernel.Parameters;
using Params = Grasshopper.Kernel.Parameters;
using Grasshopper.GUI.Canvas;

namespace DALSALIO.GH.IFC
{

    public class prireVikAssignMaterial : ggGHComp
    {

        /// <summary>
        /// The two lists grow together, so index i in both comes from the same solve. ClearData
        /// relies on them having equal length.
        /// </summary>
        internal List<IfcMaterialDefinition> mMaterial = new List<IfcMaterialDefinition>();
        internal List<List<IfcDefinitionSelect>> AssociatedTos = new List<List<IfcDefinitionSelect>>();

        public prireVikAssignMaterial()
          : base("IFC - マテリアル割当", "IFCasgnMat", "マテリアル割当します", "GHIFC", "1.煉瓦-ジオメトリー")
        {
        }
        public override GH_Exposure Exposure
        {
            get { return GH_Exposure.primary; }
        }
        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {

            pManager.AddGenericParameter("Material", "Material", "Material", GH_ParamAccess.item);
            pManager.AddGenericParameter("AssociatedTo", "Assotiated", "関連オブジェクト", GH_ParamAccess.list);

        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddGenericParameter("IfcRelAssociatesMaterial", "RelMaterial", "IfcRelAssociatesMaterial", GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            try
            {
                base.SolveInstance(DA);//大域変数作成	
                GH_IFCMaterial material = null;
                if (!DA.GetData(0, ref material)) return;
                List<GH_IFCRoot> icomps = new List<GH_IFCRoot>();

                // If the object list input cannot be read, the method returns with no output.
                if (!DA.GetDataList(1, icomps)) return;
                // An input that is not an IfcMaterialDefinition produces an error message and no
                // output.
                IfcMaterialDefinition im = material.Value as IfcMaterialDefinition;
                if (im == null)
                {
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Error, Messages.cfd);
                    return;
                }
                // Each wrapped value is cast to IfcDefinitionSelect. A value of another type
                // throws, and the catch below reports it.
                var dic = icomps.ConvertAll((x)=>{ return (IfcDefinitionSelect)x.Value;});
                // Only index 0 of mAssociatedTo is used, so the material needs at least one entry
                // there.
                im.mAssociatedTo[0].SetRelatedObjects(dic);
                // The pair is recorded only after the association is set, so ClearData undoes
                // exactly what was applied.
                mMaterial.Add(im);
                AssociatedTos.Add(dic);
                DA.SetData(0, new GH_IFCEntity(im.mAssociatedTo[0]));//ダミー
              
            }
            catch (System.Exception ex)
            {
                // Exceptions are reported as an error with their message and stack trace.
                AddRuntimeMessage(GH_RuntimeMessageLevel.Error, Messages.foe + ex.Message + ex.StackTrace);
            }
        }
                    
        public override Guid ComponentGuid
        {
            get { return new Guid("{25073106-F1F3-4964-A533-08A0BB24BFF3}"); }
        }
                
        protected override System.Drawing.Bitmap Icon
        {
            get { return DALSALIO.Properties.Resources.IfcRelAM; }
        }
        public override void ClearData()
        {
            base.ClearData();
            // For each recorded solve, the same object list is unset on the same first relation
            // before both lists are cleared.
            for (int i = 0; i < mMaterial.Count; i++)
            {
                var stpmat = mMaterial[i].mAssociatedTo[0];
                var assoc = AssociatedTos[i];
                stpmat.UnSetRelatedObjects(assoc);
            }
            mMaterial.Clear();
            AssociatedTos.Clear();
        }

    }
}
