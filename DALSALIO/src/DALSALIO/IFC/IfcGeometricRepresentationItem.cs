/*
 * Turns Rhino geometry into IFC representation items and exports existing items back out as DWG or
 * SAT files. FromGeometryScaled picks an IFC type by the geometry's runtime type. FromBrep,
 * FromCurve and FromMesh also let a caller attach styles. ExportMapFile tries three export routes,
 * cheapest first, and ends in saveDwg. That method selects the objects in the active Rhino
 * document and runs a SaveAs script. addRepMap supports the last route by adding temporary Breps
 * to the document and deleting them after the save.
 */
using System;
using System.Collections.Generic;
using DALSALIO.Geometry;
namespace DALSALIO.IFC
{
    public abstract class IfcGeometricRepresentationItem : IfcRepresentationItem
    {
        protected IfcGeometricRepresentationItem()
            : base() { }

        protected IfcGeometricRepresentationItem(IfcGeometricRepresentationItem p) : base(p) { }

        protected IfcGeometricRepresentationItem(STPModelData m, List<int> genData)
            : base(m, genData)
        {
        }
        /// <summary>
        /// Adds no fields at this level, so ipos comes back as the base parser leaves it; `new`
        /// hides the base method rather than overriding it.
        /// </summary>
        protected static new void parseFields(IfcGeometricRepresentationItem i, List<String> arrFields, ref int ipos)
        {
            IfcRepresentationItem.parseFields(i, arrFields, ref ipos);
        }
        /// <summary>
        /// Default mesh builder for items without a mesh form: returns null, and subclasses
        /// override it.
        /// </summary>
        internal virtual Rhino.Geometry.Mesh getMesh(double docScale, Rhino.Geometry.Transform tr)
        {
            return null;
        }
        /// <summary>
        /// Derives the surface tolerance as one hundredth of the bounding-box diagonal. For a
        /// 3×4×12 box the diagonal is 13, so surTol is 0.13.
        /// </summary>
        internal static IfcGeometricRepresentationItem FromGeometry(STPModelData m, Rhino.Geometry.GeometryBase geometry, List<int> genData)
        {
            return FromGeometryScaled(m, geometry, geometry.GetBoundingBox(false).Diagonal.Length / 100, genData);
        }
        /// <summary>
        /// Tests the geometry type in order: extrusion, Brep, curve, mesh. Only the Brep branches
        /// use surTol; curves use the model tolerance. Any other geometry type yields null.
        /// </summary>
        internal static IfcGeometricRepresentationItem FromGeometryScaled(STPModelData m, Rhino.Geometry.GeometryBase geometry, double surTol, List<int> genData)
        {
            Rhino.Geometry.Extrusion extr = geometry as Rhino.Geometry.Extrusion;
            if (extr != null)
            {
                return IfcExtrudedAreaSolid.FromRhinoExtrusion(m, extr, genData);
            }
            Rhino.Geometry.Brep Brep = geometry as Rhino.Geometry.Brep;
            if (Brep != null)
            {
                // A solid Brep is first tried as an extrusion through mass computation. If that or
                // its IFC conversion yields null, it falls back to a general solid model.
                if (Brep.IsSolid)
                {
                    extr = SurfaceIntersectionCommands.FromBrepMassComputation(Brep, m.Tolerance, true);
                    if (extr != null)
                    {
                        IfcGeometricRepresentationItem er = IfcExtrudedAreaSolid.FromRhinoExtrusion(m, extr, genData);
                        if (er != null) { return er; }
                    }
                    return IfcSolidModel.CreateRepresentation(m, Brep, surTol, true, "", genData);
                }
                else
                {
                    // Open Breps cannot form a solid, so they are exported as a face-based surface
                    // model.
                    return new IfcFaceBasedSurfaceModel(IfcConnectedFaceSet.Convert(m, Brep, surTol, genData), genData);
                }
            }
            Rhino.Geometry.Curve c = geometry as Rhino.Geometry.Curve;
            if (c != null)
            {
                return IfcBoundedCurve.CreateWithTolerance(m, c, m.Tolerance, genData);
            }
            Rhino.Geometry.Mesh myMesh = geometry as Rhino.Geometry.Mesh;
            if (myMesh != null)
            {
                // Closed meshes become a faceted Brep, and open meshes a face-based surface model.
                if (myMesh.IsClosed)
                {
                    return new IfcFacetedBrep(m, myMesh, genData);
                }
                else
                {
                    return new IfcFaceBasedSurfaceModel(m, myMesh, genData);
                }
            }
            return null;
        }
        /// <summary>
        /// Wraps the item from FromGeometryScaled in a shape representation, and returns null when
        /// no item could be built.
        /// </summary>
        internal static IfcShapeRepresentation ToShapeRepresentation(STPModelData m, Rhino.Geometry.GeometryBase geometry, double surTol, List<int> genData)
        {
            IfcGeometricRepresentationItem msi = FromGeometryScaled(m, geometry, surTol, genData);
            if (msi != null)
            {
                return new IfcShapeRepresentation(msi, genData);
            }
            return null;
        }
        /// <summary>
        /// Tries a solid model first and falls back to a connected face set wrapped in a face-based
        /// surface model. In the fallback the style goes on the face set, not on the returned
        /// wrapper. It returns null when both conversions fail.
        /// </summary>
        internal static IfcRepresentationItem FromBrep(STPModelData m, Rhino.Geometry.Brep brep, double surTol, List<IfcStyleAssignmentSelect> stylesA, bool addToModel, string type, List<int> genData)
        {
            IfcGeometricRepresentationItem s = IfcSolidModel.CreateRepresentation(m, brep, surTol, addToModel, type, genData);
            if (s != null)
            {
                if (stylesA != null)
                {
                    // The styled item is built only for its constructor's effect; its reference is
                    // not kept here.
                    IfcStyledItem iStyle = new IfcStyledItem(s, stylesA, "", genData);
                }
                return s;
            }

            else
            {
                IfcConnectedFaceSet cfs = IfcConnectedFaceSet.Convert(m, brep, surTol, genData);
                if (cfs != null)
                {
                    if (stylesA != null)
                    {
                        IfcStyledItem iStyle = new IfcStyledItem(cfs, stylesA, "", genData);
                    }
                    return new IfcFaceBasedSurfaceModel(cfs, genData);
                }
            }
            return null;
        }
        /// <summary>
        /// Builds the curve with the caller's tolerance, not the model's; a null curve returns null
        /// and no style is made.
        /// </summary>
        internal static IfcRepresentationItem FromCurve(STPModelData m, Rhino.Geometry.Curve curve, double tol, List<IfcStyleAssignmentSelect> stylesA, List<int> genData)
        {
            if (curve != null)
            {
                IfcCurve iCurve = IfcBoundedCurve.CreateWithTolerance(m, curve, tol, genData);
                if (stylesA != null)
                {
                    IfcStyledItem iStyle = new IfcStyledItem(iCurve, stylesA, "", genData);
                }
                return iCurve;
            }
            return null;
        }
        /// <summary>
        /// For closed meshes the style goes on the closed shell, not on the faceted Brep returned.
        /// For open meshes it goes on the face set, which is then wrapped in a single-element list
        /// for the surface model.
        /// </summary>
        internal static IfcRepresentationItem FromMesh(STPModelData m, Rhino.Geometry.Mesh mySrfMesh, List<IfcStyleAssignmentSelect> stylesA, List<int> genData)
        {
            if (mySrfMesh != null)
            {
                if (mySrfMesh.IsClosed)
                {
                    IfcClosedShell ics = new IfcClosedShell(m, mySrfMesh, genData);
                    if (stylesA != null)
                    { IfcStyledItem iStyle = new IfcStyledItem(ics, stylesA, "", genData); }
                    return new IfcFacetedBrep(ics, genData);
                }
                else
                {
                    ConnectedFaceSetBrep ios = new ConnectedFaceSetBrep(m, mySrfMesh, genData);
                    if (stylesA != null)
                    { IfcStyledItem iStyle = new IfcStyledItem(ios, stylesA, "", genData); }
                    List<IfcConnectedFaceSet> cfe = new List<IfcConnectedFaceSet>();
                    cfe.Add(ios);
                    return new IfcFaceBasedSurfaceModel(cfe, genData);
                }
            }
            return null;
        }
        /// <summary>
        /// First route: a single part whose unityNr decodes to the GUID of an existing Brep object
        /// in the active document is saved directly. If that save fails, control falls through to
        /// the later routes.
        /// </summary>
        internal static bool ExportMapFile(List<IfcRepresentationItem> parts, string pathDwgUnity, string unityNr, IFCRepMapExport mapExport)
        {
            if (parts.Count == 1)
            {
                Guid iguid = GuidEncoder.Decode(unityNr);
                if (iguid != System.Guid.Empty)
                {
                    Rhino.DocObjects.RhinoObject rho = Rhino.RhinoDoc.ActiveDoc.Objects.Find(iguid);
                    if (rho != null)
                    {
                        Rhino.Geometry.Brep bre = rho.Geometry as Rhino.Geometry.Brep;
                        if (bre != null)
                        {
                            if (saveDwg(pathDwgUnity, unityNr, new List<Guid>() { iguid }, mapExport))
                            {
                                return true;
                            }
                        }
                    }
                }
            }

            ////via local copy
            List<Guid> validguids = new List<Guid>();
            // Second route: collects parts whose linked Rhino object still exists; parts with an
            // empty RhinoObjectId are skipped.
            for (int i = 0; i < parts.Count; i++)
            {
                if (parts[i].RhinoObjectId != System.Guid.Empty)
                {
                    if (Rhino.RhinoDoc.ActiveDoc.Objects.Find(parts[i].RhinoObjectId) != null)
                    {
                        validguids.Add(parts[i].RhinoObjectId);
                    }
                }
            };

            // This route is used only when every part resolved to a live object. Exceptions from
            // the save are swallowed so that the Brep route still runs.
            if (validguids.Count == parts.Count)
            {
                try
                { if (saveDwg(pathDwgUnity, unityNr, validguids, mapExport)) { return true; } }
                catch (Exception) { };
            }
            List<Rhino.Geometry.Brep> brps = new List<Rhino.Geometry.Brep>();
            // Third route: rebuilds precise geometry for each part. The first part whose geometry
            // is not a Brep ends the export with false.
            for (int i = 0; i < parts.Count; i++)
            {
                IfcRepresentationItem ii = parts[i];
                Rhino.Geometry.GeometryBase go = ii.getGeom(true);
                Rhino.Geometry.Brep bre = go as Rhino.Geometry.Brep;
                if (bre != null)
                {
                    brps.Add(bre);
                }
                else { return false; }
            };
            return addRepMap(brps, pathDwgUnity, unityNr, mapExport);
        }
        /// <summary>
        /// Invalid Breps are still added after their validity log is printed; null entries are
        /// skipped, and failed additions are reported and left out of the save.
        /// </summary>
        private static bool addRepMap(List<Rhino.Geometry.Brep> bs, string pathDwgUnity, string unityNr, IFCRepMapExport mapExport)
        {
            List<Guid> gg = new List<Guid>(bs.Count);
            for (int i = 0; i < bs.Count; i++)
            {
                Rhino.Geometry.Brep bre = bs[i];
                if (bre != null)
                {
                    String str = "";

                    if (!bre.IsValidWithLog(out str))
                    {
                        ggBasic.printMessage(str);
                    };
                    Guid vrt = Rhino.RhinoDoc.ActiveDoc.Objects.AddBrep(bre);
                    if (vrt == System.Guid.Empty)
                    {
                        ggBasic.printMessage("!addRepMap(3396)");
                    }
                    else { gg.Add(vrt); }
                }
            };
            bool tst = saveDwg(pathDwgUnity, unityNr, gg, mapExport);
            // Temporary objects are deleted whether or not the save succeeded, and the result of
            // the save is returned.
            for (int i = 0; i < gg.Count; i++)
            {
                try { Rhino.RhinoDoc.ActiveDoc.Objects.Delete(gg[i], true); }
                catch (Exception) { };
            };
            return tst;
        }

        /// <summary>
        /// Redraw stays off while the selection is changed. A GUID that cannot be selected aborts
        /// with false after redraw is turned back on.
        /// </summary>
        private static bool saveDwg(string armNrPath, string armNr, List<Guid> guids, IFCRepMapExport mapExport)
        {
            Rhino.DocObjects.Tables.ViewTable flas = Rhino.RhinoDoc.ActiveDoc.Views;
            flas.RedrawEnabled = false;
            bool re = true;
            try
            {
                int count = Rhino.RhinoDoc.ActiveDoc.Objects.UnselectAll();
                foreach (Guid ele in guids)
                {
                    if (Rhino.RhinoDoc.ActiveDoc.Objects.Select(ele) == false)
                    {
                        flas.RedrawEnabled = true;
                        return false;
                    }
                }
                // The file name is "RHENAM" plus armNr. Only DWG gives ".dwg"; SAT and NONE both
                // give ".sat".
                String fnAscSave = System.IO.Path.Combine(armNrPath, "RHENAM" + armNr + (mapExport == IFCRepMapExport.DWG ? ".dwg" : ".sat"));
                // Quotes are stripped from the path so it cannot end the quoted script argument
                // early. The script's result is not checked, so success here means only that no
                // exception was thrown.
                Rhino.RhinoApp.RunScript("_-SaveAs Should_Overwrite=No V=5 \"" + fnAscSave.Replace("\"", "") + "\" ", false);
            }
            catch (System.Exception ex)
            {
                ggBasic.printMessage("!(IfcGeometricRepresentationItem.saveDWGunity ex " + ex.Message);
                re = false;
            }
            Rhino.RhinoDoc.ActiveDoc.Objects.UnselectAll();
            flas.RedrawEnabled = true;
            return re;
        }
        /// <summary>
        /// Chooses the export file type in saveDwg.
        /// </summary>
        internal enum IFCRepMapExport
        {
            NONE, DWG, SAT
        }
    }
}
