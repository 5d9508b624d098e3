/*
 * Holds a surface style made of texture entity ids and turns those textures into a Rhino material.
 * The ids are read from and written to STEP text as a parenthesised list of references.
 * CreateMaterial must run before setAtts, because setAtts does nothing until CreateMaterial has
 * stored a material index.
 */
using System.Collections.Generic;
using System.Linq;
using Rhino.DocObjects;

namespace DALSALIO.IFC
{
    public class IfcSurfaceStyleWithTextures : IfcPresentationItem, IfcSurfaceStyleElementSelect, IfcInterface
    {
        internal static string KeyWordName = "IFCSURFACESTYLEWITHTEXTURES";
        public override string KeyWord { get { return KeyWordName; } }
		/// <summary>
		/// Stays -1 until CreateMaterial adds a material to the active Rhino document; setAtts
		/// treats any negative value as no material.
		/// </summary>
		internal int MaterialIndex = -1;	

		internal List<int> TextureIds = new List<int>();

		// Constructor
        internal IfcSurfaceStyleWithTextures() { }

		// Copy constructor
        internal IfcSurfaceStyleWithTextures(IfcSurfaceStyleWithTextures i) 
        { TextureIds = new List<int>(i.TextureIds.ToArray()); }

        internal IfcSurfaceStyleWithTextures(STPModelData m, List<EntityRecord> texs, List<int> guids) : base(m, guids)
        { TextureIds = texs.ConvertAll(a => a.StepId); }

		static internal void ParseFields(IfcSurfaceStyleWithTextures entity, List<string> fields, ref int ptr)
		{
			entity.TextureIds = UtilityIFC.ent_ids(fields[ptr++]);
		}

		internal static IfcSurfaceStyleWithTextures Parse(string strDef)
		{
			IfcSurfaceStyleWithTextures ent = new IfcSurfaceStyleWithTextures(); int ipos = 0;
			ParseFields(ent, UtilityIFC.SplitFields(strDef), ref ipos);
			return ent;
		}
        internal override string STPData()
        {
            // The first id is read before the loop, so TextureIds must hold at least one entry;
            // each further id adds a comma and its reference before the closing parenthesis.
            string strRet = base.STPData() + ",(" + UtilityIFC.ref_entity(TextureIds[0]);
            for (int j = 1; j < TextureIds.Count; j++)
                strRet += "," + UtilityIFC.ref_entity(TextureIds[j]);
            return strRet + ")";
        }

		internal void CreateMaterial(string name)
		{
			bool success = false; Material rhMat = new Material();
			foreach (int id in TextureIds)
			{
				EntityRecord tex = Model.get_ent_from_name(id) as EntityRecord;
				// Because of the short-circuit ||, once one texture reports success, adhereName is
				// no longer called for the textures after it.
				success = success || tex.adhereName(name, rhMat);
			}
			if (success) MaterialIndex = Rhino.RhinoDoc.ActiveDoc.Materials.Add(rhMat);
		}

		public virtual void setAtts(Rhino.DocObjects.ObjectAttributes atts)
		{
			if (MaterialIndex < 0) { return; }
			atts.MaterialSource = Rhino.DocObjects.ObjectMaterialSource.MaterialFromObject;
			atts.MaterialIndex = MaterialIndex;
		}

	}
}
