/*
 * Builds the steel section catalogue from files in a per-user folder, then resolves typed or
 * imported profile names, and section dimensions, against it. LoadFromUserDirectory appends region
 * collections to regCollections, taking IFC profile definitions and Rhino 3dm curves or breps.
 * ResolveProperties rewrites a profile name into a canonical prefix form and derives a
 * denomination from it. It then calls LookupProperties with several denomination variants.
 * LookupProperties searches every region through StructRegCollection.FindSectionProperties and,
 * when nothing matches, may build properties directly from the name. The lookup methods call
 * fillCatalogueCollection first whenever regCollections is still null.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace DALSALIO.SectionCatalogue
{
    public partial class StructCatalogueCollection
    {
        /// <summary>
        /// Region filter for LookupSectionName: All searches every loaded region and None always
        /// yields an empty name. Every other value is matched by its name, with underscores turned
        /// into spaces, against a region title.
        /// </summary>
        public enum Region
        {
            All,            
            None,
          
            ASIC_Imperial,
            ASIC_Metric,
            British,
            EuroProfile,
            Ruggan,
            Finland
        }

        /// <summary>
        /// Only builds the path, under the roaming application-data folder plus two fixed
        /// subfolders; nothing is created on disk.
        /// </summary>
        public static string getUserProfDir()
        {
           string path = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "gg_SteelCatalogue");
           path = System.IO.Path.Combine(path, "fk0wf7q3v");

           return path;
        }

        /// <summary>
        /// Returns false only when the folder does not exist; otherwise true, even if no file
        /// produced a section.
        /// </summary>
        internal bool LoadFromUserDirectory()
        {
            string pathSect = StructCatalogueCollection.getUserProfDir();
            if (!Directory.Exists(pathSect))
                return false;

            DirectoryInfo sectDir = new DirectoryInfo(pathSect);
            FileInfo[] ifcList = sectDir.GetFiles("*.ifc");
            // Keyed by the exact, case-sensitive region text, so IFC profiles from different files
            // that name the same region share one collection.
            Dictionary<string, StructRegCollection> ifcRegList = new Dictionary<string, StructRegCollection>();

            foreach (FileInfo fiIFC in ifcList)
            {
                string fileName = System.IO.Path.Combine(pathSect, fiIFC.Name);
                string regName = Path.GetFileNameWithoutExtension(fiIFC.Name);

                List<DALSALIO.IFC.IfcProfileDef> ifcProfList = DALSALIO.IFC.UtilityIFC.LoadProfiles(fileName);
                foreach (DALSALIO.IFC.IfcProfileDef profDef in ifcProfList)
                {
                    // Both names default to the IFC file name. They are replaced by the name of
                    // the first external reference (section) and that reference's own first
                    // external reference (region) when present.
                    String regText = regName;
                    String sectText = regName;
                    StructRegCollection regCol = null;
                    if (profDef.HasExternalReferences.Count > 0)
                    {
                        DALSALIO.IFC.IfcExternalReference extRef = profDef.HasExternalReferences[0].ExternalReference;
                        if (extRef != null)
                        {
                            sectText = extRef.Name;
                            if (extRef.HasExternalReferences.Count > 0)
                            {
                                if (extRef.HasExternalReferences[0].ExternalReference != null)
                                {
                                    regText = (extRef.HasExternalReferences[0].ExternalReference.Name);
                                }
                            }
                        }
                    }


                    if (!ifcRegList.ContainsKey(regText))
                    {
                        regCol = new StructRegCollection(regText);
                        ifcRegList.Add(regText, regCol);
                        // The region is registered as soon as it is created, so it stays in the
                        // catalogue even if none of its profiles converts to properties.
                        regCollections.Add(regCol);
                    }
                    else
                    {
                        regCol = ifcRegList[regText];
                    }

                    StructPropCollection propCol = regCol.FindProfile(sectText);
                    if (propCol == null)
                    {
                        propCol = new StructPropCollection(sectText,"");
                        regCol.AddProfile(propCol);
                    }

                    Structure.Props.StructBaseProperties sP = profDef.ToStructProperties();
                    // A profile whose conversion returns null is dropped silently, though its
                    // region and profile collections are already created.
                    if (sP != null)
                    {
                        // Sections loaded from user files are flagged editable, like the ones
                        // returned by the lookup methods.
                        sP.isEditable = true;
                        propCol.AddSection(sP);
                    }
                }
            }

            FileInfo[] curveFiles = sectDir.GetFiles("*.3dm");
            foreach (FileInfo fiRC in curveFiles)
            {
                // Drops the last four characters, the ".3dm" extension, to get the region name.
                string regName = fiRC.Name.Substring(0, fiRC.Name.Length - 4);
                string fileName = System.IO.Path.Combine(pathSect, fiRC.Name);
  
                Rhino.FileIO.File3dm model = Rhino.FileIO.File3dm.Read(fileName);
                // Factor from the model's unit system to meters; a model in millimeters gives
                // 0.001, so a 200 mm profile height becomes 0.2.
                double scale = Rhino.RhinoMath.UnitScale(model.Settings.ModelUnitSystem, Rhino.UnitSystem.Meters);
                Rhino.Geometry.Transform xscale = Rhino.Geometry.Transform.Scale(Rhino.Geometry.Plane.WorldXY, scale, scale, scale);

                // Each 3dm file gets its own region collection, which is not merged with IFC
                // regions or other files of the same name.
                StructRegCollection regCol = new StructRegCollection(regName);
                // Shared by all objects in the file; TryGetPlane overwrites it before each use.
                Rhino.Geometry.Plane pln = Rhino.Geometry.Plane.Unset;
                for (int i = 0; i < model.Objects.Count; i++)
                {
                    Rhino.FileIO.File3dmObject currObj = model.Objects[i];
                    // Each object's layer name becomes its profile group. Both the title and the
                    // abbreviation are stored with underscores shown as spaces.
                    string layerName = model.Layers[currObj.Attributes.LayerIndex].Name;
                    StructPropCollection propCol = regCol.FindProfile(layerName);
                    if (propCol == null)
                    {
                        string abrev = layerName.Replace("_", " ");
                        propCol = new StructPropCollection(abrev, abrev);
                        regCol.AddProfile(propCol);
                    }

                    // The object name becomes the section title, with underscores turned into
                    // spaces and '%' turned into '-'.
                    string name = currObj.Attributes.Name.Replace('_',' ');
                    name = name.Replace('%', '-');
                    if (name == "")
                    {
                        ggBasic.printMessage("3dm-file has no profile name... Skipping layer: " + layerName +"/" + regName + "!");
                        // Only this object is skipped; the loop goes on with the next object in
                        // the file.
                        continue;
                    }

                    Rhino.Geometry.Curve crv = currObj.Geometry as Rhino.Geometry.Curve;
                    if (crv != null)
                    {                           
                        // Works on a copy so the geometry of the read model is not changed by the
                        // transforms below.
                        crv = (Rhino.Geometry.Curve)crv.DuplicateCurve();

                        if (!crv.IsPlanar())
                        {
                            ggBasic.printMessage("Section " + name + " contains SpaceCurves. IFC supports only flat profiles. Skipping " + fiRC.Name + "!");
                            continue;
                        }
                        if (crv.TryGetPlane(out pln))
                        {
                            // IsParallelTo returns 1 or -1 for a plane normal along ±Z and 0
                            // otherwise. Only curves lying in a horizontal plane get the change of
                            // basis between world XY and world YZ.
                            if (pln.ZAxis.IsParallelTo(Rhino.Geometry.Vector3d.ZAxis) != 0)
                            {
                                crv.Transform(Rhino.Geometry.Transform.ChangeBasis(Rhino.Geometry.Plane.WorldYZ, Rhino.Geometry.Plane.WorldXY));
                            }
                        }

                        crv.Transform(xscale);

                        Structure.Props.StructUserCurveProperties usr = new Structure.Props.StructUserCurveProperties(name, new List<Rhino.Geometry.Curve>(new Rhino.Geometry.Curve[] { crv }));
                        if (usr != null)
                        {
                            propCol.AddSection(usr);
                        }
                        continue;
                    }
                   
                    // Objects that are neither curves nor breps add nothing to the catalogue.
                    Rhino.Geometry.Brep brep = currObj.Geometry as Rhino.Geometry.Brep;
                    if (brep != null)
                    { 
                        brep = brep.DuplicateBrep();
                    
                        brep.Transform(xscale);
                        // When no border list comes back, the object falls through to the next one
                        // without adding a section.
                        List<Rhino.Geometry.Curve> dup = DALSALIO.DALSALIORhino.GGRhino.duplicateBrepBorders(brep);
                        if (dup != null)
                        {
                            // Planarity and orientation are judged from the first border curve
                            // only. The change of basis is then applied to every border, so all
                            // curves stay in the same frame.
                            Rhino.Geometry.Curve crv0 = dup[0];
                            if (!crv0.IsPlanar())
                            {
                                ggBasic.printMessage("Section " + name + " contains SpaceCurves. IFC supports only flat profiles. Skipping " + fiRC.Name + "!");
                                continue;
                            }

                            if (crv0.TryGetPlane(out pln))
                            {
                                if (pln.ZAxis.IsParallelTo(Rhino.Geometry.Vector3d.ZAxis) != 0)
                                {
                                    for (int j = 0; j < dup.Count; j++)
                                    {
                                        dup[j].Transform(Rhino.Geometry.Transform.ChangeBasis(Rhino.Geometry.Plane.WorldYZ, Rhino.Geometry.Plane.WorldXY));
                                    }
                                }
                            }
                            Structure.Props.StructUserCurveProperties usr = new Structure.Props.StructUserCurveProperties(name, dup);

                            if (usr != null)
                            {
                                propCol.AddSection(usr);
                            }
                            continue;
                        }
                    }
                }
                // Files whose objects were all skipped do not add an empty region.
                if (regCol.profileList.Count > 0)
                    regCollections.Add(regCol);
            }
            return true;
        }

        /// <summary>
        /// Underscores in the requested region become spaces, and titles are compared
        /// case-insensitively. The first matching region is returned, or null.
        /// </summary>
        internal StructRegCollection FindRegCollection(string strRegion)
        {
            strRegion = strRegion.Replace("_", " ");
            if (regCollections == null)
                fillCatalogueCollection();

            foreach (StructRegCollection regCol in regCollections)
            {
                if (String.Compare(regCol.strTitle, strRegion, true) == 0)
                    return regCol;  
            }
            return null;
        }

        /// <summary> Important method - Method is trying to find your profile of your section in the steel catalogue. </summary>
        internal Structure.Props.StructBaseProperties ResolveProperties(string strProf)
        {
            // An empty name resolves to nothing before any character indexing below.
            if (strProf == "")
                return null;

            // Spaces are removed first, so "100x100x5 SHS" and "100x100x5SHS" are handled alike.
            strProf = strProf.Replace(" ", "");
            // Suffix forms become prefix forms, e.g. "100x100x5SHS" becomes "SHS100x100x5".
            // Because this is an else-if chain, a name rewritten here skips the "RHS/" rewrites
            // below.
            if (strProf.EndsWith("CHS"))
            {
                strProf = "CHS" + strProf.Substring(0, strProf.Length - 3);
            }
            else if (strProf.EndsWith("SHS"))
            {
                strProf = "SHS" + strProf.Substring(0, strProf.Length - 3);
            }
            else if (strProf.EndsWith("RHS"))
            {
                strProf = "RHS" + strProf.Substring(0, strProf.Length - 3);
            }
            else if (strProf[0] == 'U' && char.IsDigit(strProf[1]))
            {
                // "U200" becomes "UPN 200", keeping a space after the prefix.
                strProf = "UPN " + strProf.Substring(1);
            }
            else if (strProf.StartsWith("SHS"))
            {
                // A name that already starts with SHS, RHS or CHS is rewritten to the slash form
                // with a type marker, e.g. "SHS100x5" becomes "RHS/100x5/[.S.]".
                strProf = "RHS/" + strProf.Substring(3) + "/[.S.]";
            }
            else if (strProf.StartsWith("RHS"))
            {
                strProf = "RHS/" + strProf.Substring(3) + "/[.T.]";
            }
            else if (strProf.StartsWith("CHS"))
            {
                strProf = "RHS/" + strProf.Substring(3) + "/3.0";
            }

            // The denomination is the run of non-digit characters that follows any leading digits.
            // "HEA200" gives "HEA", "2L100x10" gives "L", "RHS/100x5/[.S.]" gives "RHS/", and an
            // all-digit name such as "200" gives "".
            string strDen = "";
            if (strProf.StartsWith("UPN"))
            {
                strDen = "UPN";
            }
            else if (strProf.StartsWith("UPE"))
            {
                strDen = "UPE";
            }
            else
            {
                int i = 0;
                if (char.IsDigit(strProf[0]))
                {
                    i = 1;
                    // iterate through all the digits
                    while (char.IsDigit(strProf[i]))
                    {
                        i++;
                        // Stops at the end of the string, so an all-digit name cannot index past
                        // it.
                        if (i == strProf.Length)
                            break;
                    }
                }

                int t;
                // phase 2 - find next digit
                for (t = i; t < strProf.Length; t++)
                {
                    if (char.IsDigit(strProf[t]))
                        break;
                }

                // phase 2 - leave only not-digit characters.
                strDen = strProf.Substring(i, t - i);
            }

            // phase 4 - special profiles
            if (strProf.StartsWith("RHSC"))
            {
                Structure.Props.StructBaseProperties sp2 = LookupProperties("RHSC", strProf, false);
                if (sp2 != null)
                    return sp2;
            }

            if (strProf.StartsWith("PFC"))
            {
                // "PFC150x75" is searched as "150x75_Channel" with case-insensitive matching,
                // under a denomination that becomes " Channel" after underscores turn into spaces.
                Structure.Props.StructBaseProperties sp2 = LookupProperties("_Channel", strProf.Substring(3) + "_Channel", true);
                if (sp2 != null)
                    return sp2;
            }
            // phase 5 - find section in catalogue
            Structure.Props.StructBaseProperties sp = LookupProperties(strDen, strProf, false);
            if (sp != null)
                return sp;

            // phase 5.1 - replace upper caps to lower caps
            sp = LookupProperties(strDen, strProf, true);
            if (sp != null)
                return sp;

            sp = LookupProperties("British" + strDen, strProf, false);
            if (sp != null)
                return sp;

            return LookupProperties("British" + strDen, strProf, true);
        }

        /// <summary> Important method - checks the profile names in your ifc models. </summary>
        internal Structure.Props.StructBaseProperties LookupProperties(string strDen, string strProf, bool bLowerCaps)
        {
            // Both denomination and section name get underscores replaced by spaces before
            // matching. The original strDen and strProf are still used in the later phases.
            string strDenom = strDen.Replace("_", " ");
            if (strDenom == "Angle")
                strDenom = "Angle_Asic_Imperial";

            string strSect = strProf.Replace("_", " ");

            // Loads the catalogue on first use, so callers need not fill it themselves.
            if (regCollections == null)
                fillCatalogueCollection();

            // phase 1 - exceptions
            if (strDenom == "RHS")
            {
                // Counts the '/'-separated parts of the name. Exactly two parts select "Angle "
                // (with its trailing space) and any other count selects "Angle_Asic_Imperial".
                // FindSectionProperties folds both back to "Angle".
                string[] lst = strProf.Split("/".ToCharArray());
                if (lst != null)
                {
                    if (lst.Length == 2)
                    {
                        strDenom = "Angle ";
                    }
                    else
                    {
                        strDenom = "Angle_Asic_Imperial";
                    }
                }
            }

            // phase 2 - attempting to find the section in all loaded profile types
            foreach (StructRegCollection regCol in regCollections)
            {
                Structure.Props.StructBaseProperties sp = regCol.FindSectionProperties(strDenom, strSect, bLowerCaps);
                if (sp != null)
                {
                    sp.isEditable = true;
                    return sp;
                } 
            }
           
            // phase 3 - additional corrections
            if (string.Compare(strDenom, "Angle_Asic_Imperial", true) == 0)
            {
                string strNewProf = strSect;
                if (strNewProf.EndsWith("[.L.]"))
                {
                    strNewProf = strNewProf.Substring(0, strNewProf.Length - 5) + "[.N.]";
                }
                else if (strNewProf.EndsWith("[.NL.]"))
                {
                    strNewProf = strNewProf.Substring(0, strNewProf.Length - 6) + "[.N.]";
                }
                else if (strNewProf.EndsWith("[.R.]"))
                {
                    strNewProf = strNewProf.Substring(0, strNewProf.Length - 5) + "[.L.]";
                }
                else if (strNewProf.EndsWith("[.NR.]"))
                {
                    strNewProf = strNewProf.Substring(0, strNewProf.Length - 6) + "[.XX.]";
                }

                if (strNewProf.EndsWith("[.S.]"))
                {
                    strNewProf = strNewProf.Substring(0, strNewProf.Length - 5) + "[.L.]";
                }
                else if (strNewProf.EndsWith("[.T.]"))
                {
                    strNewProf = strNewProf.Substring(0, strNewProf.Length - 5) + "[.X]";
                }

                if (strNewProf.EndsWith("[.W.]"))
                {
                    strNewProf = strNewProf.Substring(0, strNewProf.Length - 5) + "[.Y.]";
                }

                foreach (StructRegCollection regCol in regCollections)
                {
                    Structure.Props.StructBaseProperties sp = regCol.FindSectionProperties(strDenom, strNewProf, bLowerCaps);
                    if (sp != null)
                    {
                        sp.isEditable = true;
                        // The found section is retitled with the name as requested, not the
                        // catalogue name it matched under the swapped marker.
                        sp.Title = strProf;
                        return sp;
                    }
                }
            }

            // phase 4 - get all measures right.
            if (string.Compare(strDen, "RHS", true) == 0 ||
                string.Compare(strDen, "RHS_Asic_Imperial", true) == 0 ||
                string.Compare(strDen, "RHS_Asic_Metric", true) == 0 ||
                string.Compare(strDen, "RHS_British", true) == 0 ||
                string.Compare(strDen, "RHS_British_Scafcore", true) == 0 ||
                string.Compare(strDen, "RHS_EuroProfile_EU", true) == 0 ||
                string.Compare(strDen, "RHS_EuroProfile_NutUlter", true) == 0)
            {
                Structure.Props.StructRHSProperties StRem = new Structure.Props.StructRHSProperties(strProf);
                StRem.isEditable = true;
                StRem.Title = strProf;
                return StRem;
            }
            else if (string.Compare(strDen, "SHS", true) == 0 ||
                    string.Compare(strDen, "SHS_Asic_Imperial", true) == 0 ||    
                    string.Compare(strDen, "SHS_British", true) == 0 ||
                    string.Compare(strDen, "SHS_Ruukki-Ovako", true) == 0 ||
                    string.Compare(strDen, "SHW_British", true) == 0 ||            
                    string.Compare(strDen, "SHW_Ruukki-Ovako", true) == 0)
            {
                Structure.Props.StructRHSProperties StRem = new Structure.Props.StructRHSProperties(strProf);
                StRem.isEditable = true;
                StRem.Title = strProf;
                return StRem;
            }
            else if (string.Compare(strDen, "CHS", true) == 0 ||
                   string.Compare(strDen, "CHS_Rautaruukki-Ovako", true) == 0 ||
                   string.Compare(strDen, "CHS_EuroProfile_EU", true) == 0 ||
                   string.Compare(strDen, "CHS_EuroProfile_NutUlter", true) == 0)
            {
                Structure.Props.StructCHSProperties StRem = new Structure.Props.StructCHSProperties(strProf);
                StRem.isEditable = true;
                StRem.Title = strProf;
                return StRem;
            }
            else if (string.Compare(strDen, "Angle", true) == 0)
            {
                Structure.Props.StructAngleProperties StAng = new Structure.Props.StructAngleProperties(strProf);
                StAng.isEditable = true;
                StAng.Title = strProf;

                return StAng;
            }
            else if (string.Compare(strDen, "PFC", true) == 0)
            {
                // Retries with an empty denomination, which FindSectionProperties treats as
                // matching every profile group.
                return LookupProperties("", strProf.Substring(3)+ "_Channel", false);
             }
            return null;
        }

        /// <summary>
        /// Returns the first catalogue title whose height and width match the given section within
        /// tol, or "" when nothing matches, the region is None or no section is given.
        /// </summary>
        internal string LookupSectionName(Structure.Props.StructIProperties strStrand, double tol, Region region)
        {
            if (region == Region.None)
                return "";
            if (strStrand == null)
                return "";
            if (regCollections == null)
                fillCatalogueCollection();
            switch (region)
            {
                case Region.All:   
                    foreach (StructRegCollection regCol in regCollections)
                    {
                        string result = regCol.MatchSectionName(strStrand, tol);
                        if (result != "")
                            return result;
                    }
                    break;
                default:
                    // ASIC_Imperial, for example, is compared as "ASIC Imperial",
                    // case-insensitively. Every region with that title is tried in load order.
                    string regTitle = region.ToString().Replace("_", " ");
                    foreach (StructRegCollection regCol in regCollections)
                    {
                        if (string.Compare(regCol.strTitle,regTitle,true) == 0)
                        {
                            string result = regCol.MatchSectionName(strStrand, tol);
                            if (result != "")
                                return result;
                        }
                    }
                    break;
            }           
            return "";
        }
    }
}
