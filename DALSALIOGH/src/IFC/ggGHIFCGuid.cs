/*
 * Grasshopper component that outputs a requested number of IFC global ids and keeps them stable
 * across solves and file saves. The ids live in mIds. SolveInstance returns a prefix of that list
 * or extends it with newly encoded Guids. Write and Read store the list in a chunk whose text
 * starts with the component's instance Guid. Read restores the ids only when that stored Guid
 * matches the current instance Guid; a list stored under another Guid is ignored.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using System.Drawing;
using System.Windows.Forms;
using System.Xml.Serialization;

using Grasshopper.Kernel;
using Rhino.Geometry;
using Rhino;
using Grasshopper.GUI;
using Grasshopper.GUI.Canvas;
using Grasshopper.Kernel.Types;

namespace DALSALIO.GH.IFC
{
  public class ggGHIFCGuid : GH_Component
  {
    /// <summary>
    /// Ordered list of encoded ids; order matters because SolveInstance returns a prefix of it and
    /// appends new ids at the end.
    /// </summary>
    protected List<string> mIds = new List<string>();

    public ggGHIFCGuid()
      : base(IFCConsts.classNamePrefix + Key.tln("119,168,136,156,162,126,159,143,162,141,136,150,132"), Key.tln("136,150,132,99,134,151,147,146,158,147,161,156,142,143"), Key.tln("136,150,132,99,119,168,136,156,162,126,159,143,162,141"), PluginInfo.SUBCATEGORY_1, ggGHComp.IconBasePath + Key.tln("84,88,97,49,97,97,97,38,52,84,84,58,49,42"))
    { }

    public override bool Read(GH_IO.Serialization.GH_IReader reader)
    {
      bool baseRead = base.Read(reader);
      // Without the chunk, mIds is left as it is.
      if (reader.ChunkExists(IFCConsts.classNamePrefix))
      {
        GH_IO.Serialization.GH_IReader chunk = reader.FindChunk(IFCConsts.classNamePrefix);
        string idList = chunk.GetString(Key.tln("97,143,165,165,157,91,98,98,162"));

        // The stored text is the instance Guid followed by each id with the separator in front of
        // it. Splitting therefore gives the Guid at index 0 and the ids after it; for example, two
        // stored ids split into three parts.
        string[] ids = idList.Split(Key.tln("54").ToCharArray());
        int idCnt = ids.Length;

        // Case-insensitive comparison of the stored Guid with this instance's Guid.
        if (0 == String.Compare(this.InstanceGuid.ToString(), ids[0], true))
        {
          // start one after the instance guid
          for (int idPos = 1; idPos < idCnt; ++idPos)
          {
            mIds.Add(ids[idPos]);
          }
        }
      }

      return baseRead;
    }

    public override bool Write(GH_IO.Serialization.GH_IWriter writer)
    {
      // Example: mIds holding a and b becomes separator, a, separator, b. The written value is the
      // instance Guid followed by that text, which Read splits back into the Guid, a and b.
      string idList = "";
      for (int i = 0; i < mIds.Count; ++i)
      {
        idList += Key.tln("54") + mIds[i];
      }
      // An empty mIds writes no chunk at all.
      if (idList != "")
      {
        GH_IO.Serialization.GH_IWriter chunk = writer.CreateChunk(IFCConsts.classNamePrefix);
        chunk.SetString(Key.tln("97,143,165,165,157,91,98,98,162"), this.InstanceGuid.ToString() + idList);
      }

      return base.Write(writer);
    }

    protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
    {
      // The count input defaults to 1, so an unconnected component outputs one id.
      pManager.AddIntegerParameter(Key.tln("49,82,92,97,91,116,60"), Key.tln("67,143,162,143,141,143,162,163,141,117,153,104,100,123"), Key.tln("49,82,92,97,91,116,60,108,104,154,115,147,163,165,153,118"), GH_ParamAccess.item, 1);
    }

    protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
    {
      pManager.AddTextParameter(Key.tln("49,82,92,97,91,116,43"), Key.tln("49,88,97,88"), Key.tln("49,82,92,97,91,116,43"), GH_ParamAccess.list);
    }

    protected override void SolveInstance(IGH_DataAccess DA)
    {
      string outAsString = "";

      // An invalid license status is reported as an error message built from the text returned by
      // verify and the product name.
      LicenseManager.Status res = LicenseManager.verify(ref outAsString);
      if (res != LicenseManager.Status.Valid)
      {
        AddRuntimeMessage(GH_RuntimeMessageLevel.Error, outAsString + Key.tln("49,82,92,66,97,63,86,59,89,82,116,37,53,66,92,57,78,57,49,42,71,59,85,36,131,52,99,93,59,82,108,54,49,97,63,103,114") + ProductInfo.Name + Key.tln("46"));
      }

      Grasshopper.Kernel.Types.GH_Integer iNum = null;
      if (DA.GetData(0, ref iNum))
      {
        List<GH_String> guis = new List<GH_String>();
        // Example: with three stored ids, a quantity of 2 outputs the first two and leaves mIds
        // unchanged. A quantity of 5 outputs the three stored ids plus two new ones, and mIds
        // grows to five, so the new ids are kept for later solves and saves. A quantity of zero or
        // less outputs an empty list.
        int quantity = iNum.Value;
        int i;
        if (quantity < mIds.Count)
        {
          for (i = 0; i < quantity; ++i)
          {
            guis.Add(new GH_String(mIds[i]));
          }
        }
        else
        {
          // add all existing
          for (i = 0; i < mIds.Count; ++i)
          {
            guis.Add(new GH_String(mIds[i]));
          }

          // now generate new ones
          for (; i < quantity; ++i)
          {
            // Each new id is a fresh random Guid encoded by the IFC Guid encoder, appended to mIds
            // before it is output.
            string newId = DALSALIO.IFC.GuidEncoder.Encode(System.Guid.NewGuid());
            mIds.Add(newId);
            guis.Add(new GH_String(mIds[i]));
          }
        }

        // The ids are output as a list in stored order.
        DA.SetDataList(0, guis);
      }
    }

    public override Guid ComponentGuid
    {
      get { return new Guid(HiddenText.GuidOf("80,111,92,39,76,97,97,115,64,78,74,60,46,70,77,55,101,92,70,72,111,102,76,98,110,116,92,71,94,72,109,45,65,48,104,68,48,99,113,95,95,51,65,49,109,55,67,50,65,104,96,105,61,77")); }
    }


    public override GH_Exposure Exposure
    {
      get
      {
        return GH_Exposure.secondary;
      }
    }


    protected override System.Drawing.Bitmap Icon
    {
      get
      {
        return DALSALIO.Properties.Resources.prireVikGuid;
      }
    }

  }
}
