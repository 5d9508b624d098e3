/*
 * Wraps an IFC representation item as a Grasshopper goo that loads its preview geometry, bakes it
 * into Rhino and measures it. setGeom fills the inherited geometry fields (mBrep, _mesh, _crv,
 * _centre) from the entity, and prefers a Brep at the ExportMedium quality. CalculateBoundingBox
 * caches its result in mBB. The static _create methods pick the most specific wrapper class for an
 * item, and the explicit interface member exposes the entity as a layered item.
 */
using Grasshopper;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using Rhino;
using Rhino.DocObjects;
using Rhino.Geometry;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DALSALIO.IFC;

namespace DALSALIO.GH.IFC
{
    public class GH_IFCRepresentationItem : GH_IFCGEntity, IGH_IFC_IfcLayeredItemWrapper
    {
        public GH_IFCRepresentationItem()
        {
        }

        internal GH_IFCRepresentationItem(IfcRepresentationItem a)
            : base(a)
        {
        }

        internal GH_IFCRepresentationItem(GH_IFCRepresentationItem a)
            : base(a.Value)
        {
        }

        internal override void setGeom(MeshGenerator.MeshQuality meshSettings)
        {
            // Marked loaded before any work, so the flag stays set even when an exception below
            // cuts loading short and is swallowed.
            mGeometryLoaded = true;
            try
            {
                IfcRepresentationItem item = (IfcRepresentationItem)Value;

                // For ExportMedium a Brep is tried first; when one exists the method ends there
                // and leaves _mesh, _crv and _centre untouched.
                if (meshSettings == MeshGenerator.MeshQuality.ExportMedium)
                {
                    _isUnifiedGeom = true;
                    mBrep = item.GetBrep(true);
                    if (mBrep != null)
                        return;
                }

                // A failure of the unified representation is swallowed, leaving _mesh as it was,
                // and the code goes on to the per-type fallback below.
                try
                {
                    _mesh = item.getUnifiedRepresentation();
                }
                catch (Exception ex)
                {

                }
                // The fallback runs for ExportMedium even when a unified mesh was found, because
                // that quality only reaches here once the Brep attempt gave null. For other
                // qualities it runs only when there is no mesh. Example: with ExportMedium, no
                // Brep, a unified mesh, and getGeom returning a curve, both _mesh and _crv end up
                // set.
                if (meshSettings == MeshGenerator.MeshQuality.ExportMedium || _mesh == null)
                {

                    var geometry = item.getGeom(meshSettings == MeshGenerator.MeshQuality.ExportMedium);
                    if (geometry != null)
                    {
                        // Storing a duplicate keeps later edits to the wrapper's geometry off the
                        // object that getGeom returned.
                        geometry = geometry.Duplicate();


                        // Only the first matching type is stored. Surfaces become Breps, a point
                        // keeps just its location, and any other geometry type is dropped.
                        if (geometry is Brep)
                        {
                            mBrep = (Brep)geometry;
                        }
                        else if (geometry is Surface)
                        {
                            mBrep = ((Surface)geometry).ToBrep();
                        }
                        else if (geometry is Mesh)
                        {
                            _mesh = (Mesh)geometry;
                        }
                        else if (geometry is Curve)
                        {
                            _crv = (Curve)geometry;
                        }
                        else if (geometry is Rhino.Geometry.Point)
                        {
                            _centre = ((Rhino.Geometry.Point)geometry).Location;
                        }
                    }
                }

            }
            catch (Exception ex)
            {
            }
         

        }

        public override IGH_Goo Duplicate()
        {
            return new GH_IFCRepresentationItem(this);
        }


        /// <summary>
        /// Attempt to bake this object into a Rhino document.
        /// </summary>
        /// <param name="doc">Document to bake to.</param>
        /// <param name="att">Attributes to use.</param>
        /// <param name="obj_guid">Identifier of new object.</param>
        /// <returns>True on success, false on failure.</returns>
        public override bool BakeGeometry(Rhino.RhinoDoc doc, Rhino.DocObjects.ObjectAttributes att, out Guid obj_guid)
        {
            return BakeGeometry(doc, att, Rhino.Geometry.Transform.Identity, out obj_guid);
        }

        /// <summary>
        /// Attempt to bake this object into a Rhino document.
        /// </summary>
        /// <param name="doc">Document that will contain the baked object.</param>
        /// <param name="att">Baking attributes, never null.</param>
        /// <param name="tr">A transformation to apply to the geometry before baking it. Warning, this does not necessarily bake the transformation.</param>
        /// <param name="obj_guid">baked object identifier on success, Guid.Empty on failure.</param>
        /// <returns>True on success, false on failure.</returns>
        public bool BakeGeometry(Rhino.RhinoDoc doc, Rhino.DocObjects.ObjectAttributes att, Transform tr, out Guid obj_guid)
        {
            var mr = Value as IfcRepresentationItem;
            int o = 0;
            var bkResult = mr.AddRhino(null, 1, Rhino.Geometry.Transform.Identity, att, false, ref o);
            // Only the first Guid in AddRhino's list is reported; a null or empty list counts as
            // failure.
            if (bkResult != null && bkResult.Count > 0)
            {
                obj_guid = bkResult[0];
                return true;
            }
            obj_guid = Guid.Empty;
            return false;
        }
        public override BoundingBox CalculateBoundingBox()
        {
            // mBB is a cache. Once it is valid it is returned without touching the entity; an
            // invalid result is recomputed on the next call.
            if (mBB.IsValid)
                return mBB;

            // When Value is not a representation item, mBB is returned as it stands, valid or not.
            if (Value is IfcRepresentationItem)
            {
                IfcRepresentationItem val = Value as IfcRepresentationItem;
                if (val != null)
                {
                    mBB = val.GetBoundingBox(false);

                    return mBB;
                }

            }


            return mBB;

        }

        // Another name of _create.
        internal static List<GH_IFCRepresentationItem> Convert(List<IfcRepresentationItem> a) { return _create(a); }

        internal static List<GH_IFCRepresentationItem> _create(List<IfcRepresentationItem> a)
        {
            // The output keeps input order with one wrapper per item; a null list throws when its
            // Count is read.
            List<GH_IFCRepresentationItem> holder = new List<GH_IFCRepresentationItem>(a.Count);
            foreach (IfcRepresentationItem item in a)
            {
                holder.Add(_create(item));
            }
            return holder;
        }

        internal static GH_IFCRepresentationItem _create(IfcRepresentationItem a)
        {
            // Order matters: geometric items go to their own factory first, mapped items get a
            // GH_IFCMappedItem, and everything else gets the plain wrapper.
            if (a is IfcGeometricRepresentationItem)
            {
                return GH_IFCGeometricRepresentationItem._create((IfcGeometricRepresentationItem)a);
            }
            else if (a is IfcMappedItem)
            {
                return new GH_IFCMappedItem((IfcMappedItem)a);
            }



            return new GH_IFCRepresentationItem(a);
        }
        /// <summary>
        /// Gives null when the wrapped entity is not a layered item.
        /// </summary>
        IfcLayeredItem IGH_IFC_IfcLayeredItemWrapper.__IfcLayeredItem { get { return Value as IfcLayeredItem; } }
    }
}
