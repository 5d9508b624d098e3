/*
 * Unpacks one IFC door into text, type, size and opening outputs. SolveInstance unwraps input 0 as
 * an IfcDoor and writes the identity strings, the relating type when present, the operation type,
 * overall width and height, and the hand flip flag. It then turns each host connection into an
 * opening element wrapper and sends them out as a list.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using GH_IO.Serialization;

using DALSALIO.IFC;

namespace DALSALIO.GH.IFC
{
    public class prireVikDoor : ggGHComp
    {
        /// <summary>
        /// Like the other IFC reader components, the door component starts with its preview hidden.
        /// </summary>
        public prireVikDoor()
            : base(AppDetails.PluginName + (char)0x69C0 + "IFC", (char)0x95E8 + "Door",
                  (char)0x95E8 + "IFC Door", AppDetails.Category, AppDetails.SubCategoryPrefix + (char)0x69E5 + "common") 
        { Hidden = true; }

        public override GH_Exposure Exposure
        {
            get { return GH_Exposure.quarternary; }
        }

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            pManager.AddGeometryParameter((char)0x95E8 + "Door" , (char)0x5899 + "W" , (char)0x95E8 + "Door" , GH_ParamAccess.item);
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddTextParameter((char)0x4BD0 + "Guid", (char)0x73EE + "U", (char)0x4BD0 + "Globally Unique Identifier defined in IFC Standard", GH_ParamAccess.item);
            pManager.AddTextParameter((char)0x66A1 + "Name", (char)0x6C88 + "N", (char)0x66A1 + "The name of this object", GH_ParamAccess.item);
            pManager.AddTextParameter((char)0x6F84 + "Description", (char)0x70AC + "D", (char)0x6F84 + "The description of this object", GH_ParamAccess.item);
            pManager.AddGenericParameter((char)0x7C7B + "Product Type", (char)0x5177 + "Tp", (char)0x7C7B + "The type of this object, excluded if doesn\'t exist.", GH_ParamAccess.item);
            pManager.AddTextParameter((char)0x95E8 + "Operation", (char)0x6587 + "T", (char)0x95E8 + "Door operation type string", GH_ParamAccess.item);
            pManager.AddNumberParameter((char)0x5E05 + "Width", (char)0x5E45 + "W", (char)0x5E05 + "Fix doors bounding width", GH_ParamAccess.item);
            pManager.AddNumberParameter((char)0x9AD8 + "Height", (char)0x9AD8 + "H", (char)0x9AD8 + "Fix doors bounding height", GH_ParamAccess.item);
            pManager.AddTextParameter((char)0x9AD8 + "HandFlip", (char)0x6587 + "T", (char)0x9AD8 + "Door operation hand flip boolean string", GH_ParamAccess.item);
            pManager.AddGenericParameter((char)0x95E8 + "OpeningElement",(char)0x95E8 + "Dr", (char)0x95E8 + "Opening element recessed in the wall.", GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            base.SolveInstance(DA);
            GH_IFCDoor prod = null;
            // Missing input leaves every output empty.
            if (!DA.GetData(0, ref prod))
                return;
            
            // A wrapper holding a non-door value casts to null and produces no outputs.
            IfcDoor ifcp = prod != null ? prod.Value as IfcDoor : null;
            if (ifcp != null)
            {
                DA.SetData(0, new GH_String(ifcp.GlobalId));
                DA.SetData(1, new GH_String(ifcp.Name));
                DA.SetData(2, new GH_String(ifcp.Description));
                if (ifcp.RelatingType != null)
                    DA.SetData(3, new GH_IFCTypeProduct(ifcp.RelatingType));
                // For USERDEFINED operation the free-text ObjectType is shown instead of the enum
                // name; any other value is written through ToString, which gives the enum member
                // name.
                DA.SetData(4, new GH_String(ifcp.OperationType == IfcDoorTypeOperationEnum.USERDEFINED
                    ? ifcp.ObjectType : ifcp.OperationType.ToString()));
                DA.SetData(5, new GH_Number(ifcp.OverallWidth));
                DA.SetData(6,new GH_Number(ifcp.OverallHeight));

                // HandFlip is written as text through ToString rather than as a boolean output.
                DA.SetData(7,new GH_String(ifcp.HandFlip.ToString()));
                // Without host connections the method returns here and output 8 stays empty; the
                // earlier outputs are already set.
                if (ifcp.ConnectionToHost == null) return;
                // The list is presized to the connection count, and entry i wraps the opening
                // element of connection i, so two connections give a two-item list in the same
                // order.
                var elems = new List<GH_IFCOpeningElement>(ifcp.ConnectionToHost.Count);
                for(int i = 0 ; i<ifcp.ConnectionToHost.Count; ++i)
                {
                    elems.Add(new GH_IFCOpeningElement(ifcp.ConnectionToHost[i].RelatedOpeningElement));
                }
                DA.SetDataList(8, elems);
            }//if product
        }//SolveInstance

        /// <summary>
        /// This fixed Guid is how saved Grasshopper files refer to the door component.
        /// </summary>
        public override Guid ComponentGuid
        {
            get { return new System.Guid("feb3f803-1bd1-42a2-a828-f6d3de441ca7"); }
        }

        protected override System.Drawing.Bitmap Icon
        {
            get { return Properties.Resources.qgk; }
        }


    }
}
