/*
 * Abstract base for relations that connect entities. Parsing passes straight to IfcRelationship,
 * and LinkRelations forwards to LinkToElements, which does nothing here and is overridden by
 * element connections.
 */
using System.Collections.Generic;
using Rhino;
using Rhino.Geometry;
using Rhino.DocObjects;
using Rhino.Collections;

namespace DALSALIO.IFC
{
	public abstract class IfcRelConnects : IfcRelationship
	{
		protected IfcRelConnects()
		{
		}

		protected IfcRelConnects(IfcRelConnects i)
			: base(i)
		{
		}

		internal IfcRelConnects(STPModelData a, List<int> b)
			: base(a, b)
		{
		}

		protected static void parseFields(IfcRelConnects i, List<string> arrFields, ref int ipos)
		{
			// Adds no fields of its own, so subclasses read their fields from the ipos this
			// leaves.
			IfcRelationship.parseFields(i, arrFields, ref ipos);
		}

		internal override void LinkRelations() { LinkToElements(); }
		// Links the connected elements back to this relation after loading.
		internal virtual void LinkToElements() { }
	}
}
