/*
 * Keeps one shared exchange model in UtilityIFC.ModelData and connects it to Rhino documents,
 * panels and commands. resetModel, ImportModel and CleanRhinoFile each replace that model with a
 * new STPModelData; ReadDocument decodes stored lines into it, and writeDoc turns it back into
 * lines. init is meant to run first: it registers the panels, resets the model, subscribes the
 * document events and loads the toolbars. extractIFC works on its own STPModelData: it walks a
 * host layer and its child layers, builds site, building and container entities, and writes them
 * to an .ifc file. stripOrDeleteStructure either resets everything or clears structure tags from
 * picked objects. The three small classes at the end build command-line scripts and run them
 * through RhinoApp.RunScript.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text;

using Rhino.PlugIns;
using Rhino.Commands;
using Rhino.DocObjects;
using DALSALIO.Structure;
using DALSALIO.Structure.Props;
using RMA.OpenNURBS;
using RMA.Rhino;
using RMA.UI;

using DALSALIO.DALSALIORhino;
using Rhino;
using Rhino.Input.Custom;
using Rhino.UI;
using Rhino.Input;
using DALSALIO.IFC;

using DALSALIO.Forms;

namespace DALSALIO
{
    public class GGRhinoUtil
    {
        /// <summary>
        /// Created when the class is first used and shared by every static member of the plugin.
        /// </summary>
        internal static UtilityIFC mModel = new UtilityIFC();
        /// <summary>
        /// A single watcher for the whole session; startEventWatcher subscribes it to document
        /// events.
        /// </summary>
        internal static RHINOEventWatcher mEventWatcher = new RHINOEventWatcher();
        internal static MRhinoUiDockBar mDockbarTreeV = null;
        internal static string hrh = "«hrh»";

    /// <summary>
    /// Saves the application settings when the plugin is unloaded
    /// </summary>
    /// <returns></returns>
    public static bool unload()
        {
            // The settings file is stored under the product name. The method returns true whatever
            // the save does.
            VersionInfo.Options.SaveAppSettingsFile(VersionInfo.ProductName);
            return true;
        }

        public static bool OpenBcf()
        {
            // Returns true whatever the loader does, so callers cannot tell whether an archive was
            // opened.
            BcfArchiveLoader.OpenBcfArchive("");
            return true;
        }

        public static bool ImportModel(string filename, bool showDialogs)
        {
            // The previous model is replaced before the import starts, so it is gone even when
            // ImportSTEPfile reports failure. That call's result is returned as it is.
            UtilityIFC.ModelData = new STPModelData();
            return UtilityIFC.ModelData.ImportSTEPfile(filename, showDialogs);   
        }


        public static Rhino.UI.ObjectPropertiesPage GetIFCPanel()
        {
            // Each call hands Rhino a new page instance.
            return new IfcPropertiesPage();
        }


        /// <summary>
        /// Starts a new, empty exchange model; entire also starts the section catalogue anew.
        /// deleteObjs deletes the objects that carry an IFC id.
        /// </summary>
        public static Rhino.Commands.Result resetModel(bool entire, bool deleteObjs)
        {
            // The new model is assigned first, so the old model is dropped even when neither flag
            // is set.
            UtilityIFC.ModelData = new STPModelData();
            if (entire)
                StructModelBase.resetCatalogue();
            if (deleteObjs)
            {
                // ToList takes a snapshot before any deletion, so deleting does not change the
                // list being walked. Only objects whose "IFCGlblId" user string is non-empty are
                // deleted; untagged geometry stays.
                foreach (RhinoObject rhObj in RhinoDoc.ActiveDoc.Objects.GetObjectList(new ObjectEnumeratorSettings()).ToList())
                    if (!string.IsNullOrEmpty(rhObj.Attributes.GetUserString("IFCGlblId")))
                        RhinoDoc.ActiveDoc.Objects.Delete(rhObj, true);
                // The views are redrawn only when objects may have been deleted.
                RhinoDoc.ActiveDoc.Views.Redraw();
            }
            return Result.Success;
         }//resetModel

        /// <summary>
        /// Initialize the STEP API within DALSALIO environment
        /// </summary>
        /// <param name="rcPlugin"></param>
        /// <returns></returns>
        public static bool init(PlugIn rcPlugin)
        {
            try
            {
                IFCTreeView p = new IFCTreeView();

                // The panels are registered only when a plugin instance is passed in. With null,
                // the model, the event watcher and the toolbars are still set up.
                if (rcPlugin != null)
                {
                    Rhino.UI.Panels.RegisterPanel(rcPlugin, typeof(LayerIFCAttributes), VersionInfo.ProductName + " - IFC Attributes test", Properties.Resources.AppIcon);
                    Rhino.UI.Panels.RegisterPanel(rcPlugin, typeof(IFCTreeView), VersionInfo.ProductName, Properties.Resources.AppIcon);
                }
                // Resets the section catalogue as well, but keeps the document's objects
                // (deleteObjs is false).
                resetModel(true,false); //Standard-Initialisation at beginning of model
                startEventWatcher();
                GGRhino.LoadPlugInToolbarCollection();
                DateTime lBuildTime = System.DateTime.Today;
                // The decrypted option string is read as yyyyMMdd: characters 0-3 give the year,
                // 4-5 the month, and 6 to the end the day. It is decrypted once for each part. A
                // string that does not parse throws, and the catch below handles it.
                DateTime lLicenseBuildTime = new DateTime(Int32.Parse(LicenseService.Decrypt(VersionInfo.Options.binary).Substring(0,4)), Int32.Parse(LicenseService.Decrypt(VersionInfo.Options.binary).Substring(4,2)), Int32.Parse(LicenseService.Decrypt(VersionInfo.Options.binary).Substring(6)));

                // Only a date later than the stored one is written back, in the same yyyyMMdd
                // layout, so the stored date never moves backwards.
                if (lBuildTime.CompareTo(lLicenseBuildTime) > 0) {
                    String lBuildDate = lBuildTime.Year.ToString("D4") + lBuildTime.Month.ToString("D2") + lBuildTime.Day.ToString("D2");
                    VersionInfo.Options.binary = LicenseService.Encrypt(lBuildDate);
                }
                return true;
            }
            catch (Exception pEx)
            {
                // Every path through init returns true. When a step throws, the steps after it are
                // skipped.
                return true;
            }
        }//init
        #region Model file handling
        #region Create STEP (python) string: writeDoc
        /// <summary>
        /// Decodes the given lines into the STEP exchange data
        /// </summary>
        /// <returns></returns>
        public static bool ReadDocument(List<string> lines)
        {
            try
            {
                // An empty list leaves the current model as it is and still counts as success.
                if (lines.Count > 0)
                    UtilityIFC.ModelData.decode(lines);

                return true;
            }
            catch (Exception pEx)
            {

            }
            // Reached only when decode throws; the partly decoded model stays in place.
            return false;
        }//ReadDocument

        /// <summary>
        /// Resets the STEP exchange data
        /// </summary>
        /// <returns></returns>
        public static int CleanRhinoFile()
        {
            // Always returns 0, which the callers read as success.
            UtilityIFC.ModelData = new STPModelData();
            return 0;
        }//CleanRhinoFile

        /// <summary>
        /// Returns the document as list of strings
        /// </summary>
        /// <returns></returns>
        public static List<string> writeDoc()
        {
            List<string> ggCmdLst = new List<string>();
            // The exchange model as the Part 21 lines that ReadDocument decodes; an empty model
            // gives no lines.
            STPModelData model = UtilityIFC.ModelData;
            if (model == null || !model.Entities.Any(e => e != null))
                return ggCmdLst;
            // Output order: a header from FileID using the document path, then one line per
            // entity, then the FileEnd line.
            ggCmdLst.Add(model.FileID(RhinoDoc.ActiveDoc.Path));
            foreach (STPEntity e in model.Entities)
                if (e != null && e.ToString() != "") ggCmdLst.Add(e.ToString());
            ggCmdLst.Add(model.FileEnd());
            return ggCmdLst;
        }//writeDoc

        #endregion
        #endregion

        #region License Handling

        /// <summary>
        /// Returns Result.Failure cast to int when the import fails, and 0 otherwise.
        /// </summary>
        public static int updateLicense() { return (!LicenseManager.ImportLicenseFile() ? (int)Rhino.Commands.Result.Failure : 0); }
 
        /// <summary>
        /// An empty report string counts as failure; any other text counts as success.
        /// </summary>
        public static Rhino.Commands.Result requestLicense()
        {if  (LicenseManager.CreateLicenseReport(VersionInfo.ProductName, VersionInfo.Version) == "")
                return Result.Failure;
            else
                return Result.Success;}
        #endregion

        #region Delete and manipulation stuff
        public static int stripOrDeleteStructure()
        {
            // List index 0 strips tags from the selected objects; index 1 removes the whole model
            // and its tagged objects.
            RMA.Rhino.MRhinoCommandOptionValue[] options = new RMA.Rhino.MRhinoCommandOptionValue[2];
            options[0] = new RMA.Rhino.MRhinoCommandOptionValue("Strip_existing_structure");
            options[1] = new RMA.Rhino.MRhinoCommandOptionValue("Delete_complete");
            // The default index 0 (strip) applies when the user presses Enter without choosing.
            int i = 0;

            RMA.Rhino.MRhinoGetOption go = new RMA.Rhino.MRhinoGetOption();

            // j is the index Rhino gives this option list. It is compared with the clicked
            // option's index below.
            int j = go.AddCommandOptionList(new RMA.Rhino.MRhinoCommandOptionName("Struct_type"), options, i);
            // Accepting nothing lets Enter keep the default choice.
            go.AcceptNothing();
            RMA.Rhino.IRhinoGet.result res = go.GetOption();
            while (res == RMA.Rhino.IRhinoGet.result.option)
            {
                // When the clicked option is this list, the chosen index is read from it.
                if (go.Option().m_option_index == j)
                {
                    i = go.Option().m_list_option_current;
                    break;
                }
            }

            // A cancelled prompt returns its command result cast to int, and nothing is changed.
            RMA.Rhino.IRhinoCommand.result rcode = go.CommandResult();
            if (rcode != RMA.Rhino.IRhinoCommand.result.success)
                return (int)rcode;

            // Index 1 leads to the model reset; any other choice strips tags from the selected
            // objects.
            if (i == 1)
                resetModel(true, true);
            else
            { //Struct-removal
                RMA.Rhino.MRhinoGetObject go_obj = new RMA.Rhino.MRhinoGetObject();
                go_obj.SetCommandPrompt("Select structure elements");
                // The user must pick at least one object; 0 sets no upper limit.
                go_obj.GetObjects(1, 0);

                rcode = go_obj.CommandResult();
                if (rcode != RMA.Rhino.IRhinoCommand.result.success)
                    return (int)rcode;

                int i_noSeltype = 0;

                String lObjInfo = "";
                int lNumObjs = go_obj.ObjectCount();
                for (int j_obj = 0; j_obj < lNumObjs; j_obj++)
                {
                    // The attributes are copied, changed, and then written back through
                    // ModifyObjectAttributes. Editing the copy alone would not change the object.
                    RMA.Rhino.MRhinoObjectAttributes s_att = new RMA.Rhino.MRhinoObjectAttributes(go_obj.Object(j_obj).Object().Attributes());

                    // Only objects that carry the StructModelBase.Prefix key are counted and
                    // changed. Their value is set to an empty string rather than removed.
                    if (s_att.GetUserString(StructModelBase.Prefix, ref lObjInfo))
                    {
                        i_noSeltype++;
                        s_att.SetUserString(StructModelBase.Prefix, "");
                        RMA.Rhino.RhUtil.RhinoApp().ActiveDoc().ModifyObjectAttributes(go_obj.Object(j_obj), s_att);
                    }
                }

                // The message appears only when at least one object was changed. Its count equals
                // the number of objects that had the key.
                if (i_noSeltype > 0) ggBasic.printMessage(StructModelBase.Suffix + "The selection type information from " + i_noSeltype + " objects has been removed. This objects are not ignored in the structural export process.");

                Rhino.RhinoDoc.ActiveDoc.Views.Redraw();
            }

            return 0;
        }
        #endregion

        #region Extract Structural Information
        /// <summary>
        /// Function for manual/scripted export of IFC information. 
        /// Needs to pass a "scripted" argument indicationg whether the call is manual/scripted. 
        /// Creates the IFC file on the defined drive.        
        /// </summary>
        /// <param name="scripted"></param>
        /// <returns></returns>
        public static int extractIFC(bool scripted)
        {
            // The current layer becomes the host layer, so the export covers that layer and its
            // children.
            return extractIFC(scripted, RhinoDoc.ActiveDoc.Layers.CurrentLayer);
        }

        public static int extractIFC(bool scripted, Layer hostLayer)
        {
            // Without a locally valid license, nothing is prompted or written.
            if (LicenseManager.ValidateLicenseLocally() != LicenseManager.LicenseStatus.Valid)
                return (int)Rhino.Commands.Result.Failure;

            // The default path is the document path with its extension changed to .ifc. For an
            // unsaved document the path stays empty.
            String m_path = RhinoDoc.ActiveDoc.Path;
            if (!string.IsNullOrEmpty(m_path))
                m_path = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(m_path), System.IO.Path.GetFileNameWithoutExtension(m_path) + ".ifc");

            if (scripted)
            {
                // In scripted mode the path comes from the command line, with the derived path as
                // the default. Any extension typed is replaced by .ifc.
                Rhino.Commands.Result rv = RhinoGet.GetString(ResourceStrings.LookupString(118539), false, ref m_path);
                if (rv != Rhino.Commands.Result.Success)
                    return (int)rv;

                //strip extension, the file always gets the .ifc extension
                m_path = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(m_path), System.IO.Path.GetFileNameWithoutExtension(m_path) + ".ifc");
            }

            ggBasic.printMessage("\nSelect IFC export options:");

            #region via rhino_common
            Rhino.Input.Custom.GetOption go_obj = new Rhino.Input.Custom.GetOption();
            go_obj.SetCommandPrompt(ResourceStrings.LookupString(118773));
            go_obj.AcceptNothing(true);
            int optStart = go_obj.AddOption("Start_IFC_export");
            // True means IFC2x3 and false means IFC4. The toggle starts from the saved option.
            Rhino.Input.Custom.OptionToggle o_toggleEXT = new OptionToggle(VersionInfo.Options.IFC2x3,"IFC4","IFC2x3"); //true for IFC2x3
            int optExt = go_obj.AddOptionToggle("IFC-Schema", ref o_toggleEXT);

            Rhino.Input.Custom.OptionToggle o_toggleSAT = new OptionToggle(StructModelBase.DocOptions.exportSAT, "SAT", "STPFace");
            int optSAT = go_obj.AddOptionToggle("Solid_Exchange_format", ref o_toggleSAT);

            double distToCad = StructModelBase.DocOptions.dMaxMeshEdgeDist * GGRhino.mScaleToCAD;
            Rhino.Input.Custom.OptionDouble odbl_max_dist_ifcTessel = new OptionDouble(distToCad);
            // The distance option is added only when the toggle starts on IFC2x3. Switching the
            // toggle during the prompt does not add or remove the option.
            if (o_toggleEXT.CurrentValue)
                go_obj.AddOptionDouble("Max_distance", ref odbl_max_dist_ifcTessel);

            // Toggle clicks return Option and the prompt repeats. Choosing Start_IFC_export ends
            // the loop, and so does any other result, such as Enter or Escape.
            for (; ; )
            {
                GetResult res = go_obj.Get();
                if (res == Rhino.Input.GetResult.Option)
                {
                    if (optStart == go_obj.OptionIndex())
                        break;
                    continue;
                }
                break;
            }

            // Escape or a failed prompt ends the export here, before any options are stored.
            if (go_obj.CommandResult() != Rhino.Commands.Result.Success)
            {
                ggBasic.printMessage("Reset model - cancelled");
                return (int)Rhino.Commands.Result.Failure;
            }
            // The chosen options are saved only after the prompt succeeds, so they become the
            // defaults for the next export.
            VersionInfo.Options.IFC2x3 = o_toggleEXT.CurrentValue;
            StructModelBase.DocOptions.exportSAT = o_toggleSAT.CurrentValue;
            StructModelBase.DocOptions.dMaxMeshEdgeDist = odbl_max_dist_ifcTessel.CurrentValue * GGRhino.mScaleFromCAD;
            #endregion

            // In interactive mode a save dialog supplies the path and replaces the one derived
            // above. Cancelling it ends the export.
            if (!scripted)
            {
                m_path = UtilityIFC.PromptSaveFilePath();
                if (string.IsNullOrEmpty(m_path))
                    return (int)Rhino.Commands.Result.Failure;
            }

            #region dialog for file-name selection -> save info to path
            STPModelData lModel = null;
            try
            {
                // The schema follows the toggle: true gives IFC2X3 and false gives IFC4.
                lModel = new STPModelData(true, o_toggleEXT.CurrentValue ? Schema.IFC2X3 : Schema.IFC4);
                // The direct children of the host layer, used only when the host layer is a
                // project. GetChildren can return null.
                Layer[] hostlayers = hostLayer.GetChildren();

                List<Layer> buildings = new List<Layer>();

                IfcSite siteObj = null;
                IfcSite parentSiteObj = null;
                IfcBuilding buildObj = null;
                List<int> lGOHistRepObjs = new List<int>();
                // The model is given only the output folder; WriteFile receives the full path
                // below.
                lModel.m_filename = System.IO.Path.GetDirectoryName(m_path); //file handling for output

                //sets rhino units
                Units.Length rhinounit = Units.Convert(RhinoDoc.ActiveDoc.ModelUnitSystem);

                //set rhino tolerance into the exchange data format
                double tolerance = RhinoDoc.ActiveDoc.ModelAbsoluteTolerance;
                // Tessellation distance in CAD units for IFC2x3. For IFC4 it is 0.0.
                double maxMeshEdge = (lModel.mFormatSchema == Schema.IFC2X3) ? StructModelBase.DocOptions.dMaxMeshEdgeDist * GGRhino.mScaleToCAD : 0.0;


                // The unit assignment is later passed to IfcProject, so the length unit applies to
                // the whole file.
                IfcUnitAssignment unit_assignment = new IfcUnitAssignment(lModel, lGOHistRepObjs);                      //the document owns its units
                unit_assignment.AddLengthUnit(rhinounit, lGOHistRepObjs);  
                lModel.Tolerance = tolerance;

                // The host layer's IFC_KEY user string decides the layout: empty, project, site,
                // building, or any other value.
                string nature = hostLayer.GetUserString(Common.GGStringConstants.IFC_KEY);

                // high leve containers
                string projname = "Default";
                string longname = "";
                string description = "";
                string objtype = "";
                string contextdescription = "";
                // A new Guid is used unless the host layer is a project layer, whose layer Id is
                // used instead.
                System.Guid projguid = System.Guid.NewGuid();
                BindListStructProp<StructPropSec> walls = new BindListStructProp<StructPropSec>();
                Dictionary<string, IfcMaterial> lmats = new Dictionary<string, IfcMaterial>();
                // Materials are keyed by their upper-cased name, so for names that differ only in
                // case the first material wins. Unnamed materials are skipped.
                foreach (Rhino.DocObjects.Material m in Rhino.RhinoDoc.ActiveDoc.Materials)
                {
                    if (!String.IsNullOrEmpty(m.Name) && !lmats.ContainsKey(m.Name.ToUpper()))
                    {
                        IfcMaterial mat = new IfcMaterial(lModel, m.Name, "", "");
                        lmats.Add(m.Name.ToUpper(), mat);

                        //--Rendered Colours
                        List<IfcStyledRepresentation> m_spslist = new List<IfcStyledRepresentation>();
                        System.Drawing.Color matcol = m.DiffuseColor;
                        // Only the diffuse colour is written. An Empty colour gives no shading
                        // object.
                        IfcSurfaceStyleShading diffuse = (matcol == System.Drawing.Color.Empty) ? null : new IfcSurfaceStyleShading(lModel, matcol, new List<int>());
                        matcol = m.EmissionColor;
                        matcol = m.ReflectionColor;
                        // Builds the chain surface style, styled item, styled representation,
                        // material definition representation, which links the colour to mat.
                        IfcSurfaceStyle matrendSurfStyle = new IfcSurfaceStyle(m.Name, IfcSurfaceSide.BOTH, diffuse);
                        IfcStyledItem m_styledItem = new IfcStyledItem(null, matrendSurfStyle, m.Name);
                        IfcStyledRepresentation m_spsStyredRepr = new IfcStyledRepresentation(m_styledItem, new List<int>());
                        IfcMaterialDefinitionRepresentation m_matcolRepr = new IfcMaterialDefinitionRepresentation(m.Name, "", m_spsStyredRepr, mat, new List<int>());
                    }

                }
                // The mapping, the material table and meshCaches are shared by every makeContainer
                // call in this export, so they are reused across containers.
                Dictionary<System.Guid,IfcRepresentationMap> mapping = new Dictionary<Guid,IfcRepresentationMap>();
                HashSet<int> meshCaches = new HashSet<int>();
                // A host layer without an IFC_KEY is exported as one default building that wraps
                // the host layer.
                if (string.IsNullOrEmpty(nature))
                {
                    buildObj = new IfcBuilding(lModel, ResourceStrings.LookupString(118360), null);
                    lModel.makeContainer(buildObj, hostLayer, maxMeshEdge, mapping, lmats, meshCaches);
                }
                else
                {
                    // Compared without regard to case with the project keyword.
                    if (string.Compare(nature, ResourceStrings.LookupString(6240), true) == 0)
                    {
                        //project layer
                        projname = hostLayer.Name;
                        projguid = hostLayer.Id;
                        longname = hostLayer.GetUserString(Common.GGStringConstants.IFC_LongName);
                        description = hostLayer.GetUserString(ResourceStrings.LookupString(7007));
                        objtype = hostLayer.GetUserString(ResourceStrings.LookupString(119998));
                        contextdescription = hostLayer.GetUserString(ResourceStrings.LookupString(120635));

                        // A project layer needs child layers. Without them the export fails before
                        // any file is written.
                        if (hostlayers == null || hostlayers.Length == 0)
                        {
                            ggBasic.printMessage(ResourceStrings.LookupString(118342));
                            return (int)Rhino.Commands.Result.Failure;
                        }

                        RhinoObject[] layerObjs = Rhino.RhinoDoc.ActiveDoc.Objects.FindByLayer(hostLayer);
                        // Objects placed directly on the project layer are only counted in a
                        // message.
                        if (layerObjs != null && layerObjs.Length > 0)
                            ggBasic.printMessage(ResourceStrings.LookupString(5022) + layerObjs.Length + ResourceStrings.LookupString(118316));

                        foreach (Layer childlayer in hostlayers)
                        {
                            // Child layers without an IFC_KEY are skipped.
                            nature = childlayer.GetUserString(Common.GGStringConstants.IFC_KEY);
                            if (string.IsNullOrEmpty(nature))
                                continue;

                            if (string.Compare(nature, Common.GGStringConstants.IFC_COMMON_SITE, true) == 0)
                            {
                                // The first time a second top-level site or building appears, a
                                // parent site is created and the earlier site or building is moved
                                // under it. For example, children SiteA then SiteB give a parent
                                // site named SiteB that holds SiteA and then SiteB.
                                if (siteObj != null || buildObj != null)
                                {
                                    if (parentSiteObj == null)
                                    {
                                        parentSiteObj = new IfcSite(lModel, childlayer.Name, lGOHistRepObjs);
                                        if (siteObj != null)
                                            parentSiteObj.AddSubSite(siteObj);
                                        else
                                            parentSiteObj.AddBuilding(buildObj);
                                    }
                                }
                                // Each site layer becomes its own site. Once a parent site exists,
                                // each new site is attached to it.
                                siteObj = new IfcSite(lModel, childlayer, maxMeshEdge, mapping, lmats, meshCaches);
                                if (parentSiteObj != null)
                                    parentSiteObj.AddSubSite(siteObj);
                            }
                            else if (string.Compare(nature, Common.GGStringConstants.IFC_COMMON_BUILDING, true) == 0)
                            {
                                // Same scheme as for sites, but the parent site created here takes
                                // the host layer's name.
                                if (buildObj != null || siteObj != null)
                                {
                                    if (parentSiteObj == null)
                                    {
                                        parentSiteObj = new IfcSite(lModel, hostLayer.Name, lGOHistRepObjs);
                                        if (buildObj != null)
                                            parentSiteObj.AddBuilding(buildObj);
                                        else
                                            parentSiteObj.AddSubSite(siteObj);
                                    }
                                }
                                // The building takes the child layer's Id as its Guid and the
                                // layer's long-name user string.
                                buildObj = new IfcBuilding(lModel, childlayer.Name, null) { Guid = childlayer.Id, LongName = childlayer.GetUserString(Common.GGStringConstants.IFC_LongName) };
                                if (parentSiteObj != null)
                                    parentSiteObj.AddBuilding(buildObj);

                                // Each sublayer of a building layer becomes a container under that
                                // building.
                                Layer[] bl = childlayer.GetChildren();
                                if (bl != null)
                                    foreach (Layer llayer in bl)
                                    {
                                        lModel.makeContainer(buildObj, llayer, maxMeshEdge, mapping, lmats, meshCaches);
                                    }
                            }
                            else
                            {
                                // Any child layer with another tag goes into a parent site named
                                // after the host layer, which is created on first need.
                                if (parentSiteObj == null)
                                    parentSiteObj = new IfcSite(lModel, hostLayer.Name, lGOHistRepObjs);
                                lModel.makeContainer(parentSiteObj, childlayer, maxMeshEdge, mapping, lmats, meshCaches);
                            }
                        }
                    }
                    else if (string.Compare(nature, Common.GGStringConstants.IFC_COMMON_SITE, true) == 0)
                    {
                        // A host layer tagged as a site is exported as one site built from that
                        // layer.
                        siteObj = new IfcSite(lModel, hostLayer, maxMeshEdge, mapping, lmats, meshCaches);
                    }
                    else if (string.Compare(nature, Common.GGStringConstants.IFC_COMMON_BUILDING, true) == 0)
                    {
                        // A host layer tagged as a building becomes the building, and each of its
                        // sublayers becomes a container.
                        buildObj = new IfcBuilding(lModel, hostLayer.Name, null) { Guid = hostLayer.Id, LongName = hostLayer.GetUserString(Common.GGStringConstants.IFC_LongName) };
                        Layer[] hl = hostLayer.GetChildren();
                        if (hl != null)
                            foreach (Layer llayer in hl)
                            {
                                lModel.makeContainer(buildObj, llayer, maxMeshEdge, mapping, lmats, meshCaches);
                            }//foreach selected layer
                    }
                    else
                    {
                        //default type
                        buildObj = new IfcBuilding(lModel, ResourceStrings.LookupString(118360), null);
                        // An unknown tag falls back to the same default building that is used when
                        // there is no tag.
                        lModel.makeContainer(buildObj, hostLayer, maxMeshEdge, mapping, lmats, meshCaches);
                    }
                }

                // The project's root is the parent site if there is one, otherwise the site,
                // otherwise the building.
                IfcProject proj = (null != parentSiteObj) ? new IfcProject(parentSiteObj, projname, unit_assignment, new List<int>()) : ((null != siteObj) ? new IfcProject(siteObj, projname, unit_assignment, new List<int>()) : new IfcProject(buildObj, projname, unit_assignment, new List<int>()));
                proj.Guid = projguid;
                proj.LongName = longname;
                proj.Description = description;
                proj.ObjectType = objtype;
                ((IfcContext)proj).Description = contextdescription;

                // Written only when every step above succeeded. An exception prints a message
                // instead, and no file is written.
                lModel.WriteFile(m_path);
            }
            catch (Exception e)
            {
                // After this message the method still returns Success.
                ggBasic.printMessage(VersionInfo.ProductName + "extract IFC failed:\n" + e.Message + ResourceStrings.LookupString(6385) + e.StackTrace);
            }        
            return (int)Rhino.Commands.Result.Success; //0
            #endregion
        }

        /// <summary>
        /// Walks from the layer up through its parents until it finds a layer tagged as a storey.
        /// Storeys are cached by layer index, so repeated calls reuse one storey, and a new storey
        /// starts at elevation 0.0. Returns null when no ancestor carries the tag.
        /// </summary>
        private static IfcBuildingStorey FindBuildingStorey(Layer layer, Dictionary<int, IfcBuildingStorey> stories, IfcBuilding building)
        {

            // The loop stops at a layer whose ParentLayerId is Guid.Empty, so the parent lookup
            // never runs for a root layer.
            for (Layer l = layer; l != null; l = Rhino.RhinoDoc.ActiveDoc.Layers[Rhino.RhinoDoc.ActiveDoc.Layers.Find(l.ParentLayerId, false)])
            {

                string attribute = l.GetUserString(Common.GGStringConstants.IFC_KEY);
                if (!string.IsNullOrEmpty(attribute) && string.Compare(attribute, IfcBuildingStorey.StoreyKeyWord, true) == 0)
                    if (stories.ContainsKey(l.LayerIndex))
                        return stories[l.LayerIndex];
                    else
                    {
                        IfcBuildingStorey newStorey = new IfcBuildingStorey(building, l.Name, 0.0); //STOREY-Location
                        stories.Add(l.LayerIndex, newStorey);
                        return newStorey;
                    }

                if (l.ParentLayerId == System.Guid.Empty) break;
            }

            return null;
        }//end findBuildingStory
        /// <summary>
        /// Same upward walk as FindBuildingStorey, but for the building keyword. It caches by layer
        /// index and creates a building under the given site on first use.
        /// </summary>
        private static IfcBuilding FindBuilding(Layer layer, Dictionary<int, IfcBuilding> buildings, IfcSite site)
        {

            for (Layer l = layer; l != null; l = Rhino.RhinoDoc.ActiveDoc.Layers[Rhino.RhinoDoc.ActiveDoc.Layers.Find(l.ParentLayerId, false)])
            {

                string attribute = l.GetUserString(Common.GGStringConstants.IFC_KEY);
                if (!string.IsNullOrEmpty(attribute) && string.Compare(attribute, IfcBuilding.buildingKeyword, true) == 0)
                    if (buildings.ContainsKey(l.LayerIndex))
                        return buildings[l.LayerIndex];
                    else
                    {
                        IfcBuilding newBuilding = new IfcBuilding(site, l.Name, null, new List<int>());
                        buildings.Add(l.LayerIndex, newBuilding);
                        return newBuilding;
                    }

                if (l.ParentLayerId == System.Guid.Empty) break;
            }

            return null;
        }//end findBuilding

        #endregion
        #region Rhino Dialogs - IFC Tree View

        public static bool showTreeDlg()
        {
            // Opens the panel first, so GetPanel below can find it.
            Panels.OpenPanel(prireVikTreeVDockBar.ID());
            // A panel already open fills only on becoming visible: it is filled again here.
            IFCTreeView view = Panels.GetPanel(prireVikTreeVDockBar.ID()) as IFCTreeView;
            // The refill runs only when the registered panel is an IFCTreeView.
            if (view != null) view.FillTree();
            return true;
        }

        #endregion


        #region Event Handling

        internal static bool startEventWatcher()
        {
            // Subscribes to document events and then marks the watcher dirty.
            mEventWatcher.SubscribeDocumentEvents();
            mEventWatcher.SetDirty(true);
            return true;
        }

        #endregion

    }//GGRhinoUtil


    /// <summary>
    /// Builds a command script from a resource prefix, mCmdName, an underscore and a suffix chosen
    /// by nature: IFCTYPE, STRUCTANAL, or "_" for any other value. It then runs the script. For
    /// IfcType the script ends in "_IFCTYPE valueList:&lt;attribute&gt; clean_after:yes ".
    /// </summary>
    public class ssiUtilIFCTypeSelect
    {
        /// <summary>
        /// Set once when the type is first used, by joining the product name with a resource
        /// string.
        /// </summary>
        public static string mCmdName = PluginInfo.ProductName + ResourceStrings.LookupString(118443);

        internal static void runCmd(IFCAttEnum nature, string attribute)
        {
            string lAddStr = "_"; //default
            switch (nature)
            {
                case IFCAttEnum.IfcType: lAddStr = "IFCTYPE"; break;
                case IFCAttEnum.StructAnalysisNature: lAddStr = "STRUCTANAL"; break;
                default: break;
            }
            // Every occurrence of the resource string is removed from attribute before it is
            // placed after valueList:.
            String lScriptCmd = ResourceStrings.LookupString(119215) + mCmdName + "_" + lAddStr + " valueList:" + attribute.Replace(ResourceStrings.LookupString(29072), "") + " clean_after:yes ";

            // The script runs without echo, and the views are redrawn after it.
            RhinoApp.RunScript(lScriptCmd, false);
            RhinoDoc.ActiveDoc.Views.Redraw();
        }
    }//gg_UtilIFCTypeSel-DialogBox

    /// <summary>
    /// Builds the same script as ssiUtilIFCTypeSelect. Only the command name taken from its
    /// resource string differs.
    /// </summary>
    public class ssiUtilIFCTypeApply
    {
        public static string mCmdName = PluginInfo.ProductName + ResourceStrings.LookupString(115035);

        internal static void runCmd(IFCAttEnum nature, string attribute)
        {
            string lAddStr = "_"; //default
            switch (nature)
            {
                case IFCAttEnum.IfcType: lAddStr = "IFCTYPE"; break;
                case IFCAttEnum.StructAnalysisNature: lAddStr = "STRUCTANAL"; break;
                default: break;
            }
            String lScriptCmd = ResourceStrings.LookupString(119215) + mCmdName + "_" + lAddStr + " valueList:" + attribute.Replace(ResourceStrings.LookupString(29072), "") + " clean_after:yes ";

            RhinoApp.RunScript(lScriptCmd, false);
            RhinoDoc.ActiveDoc.Views.Redraw();
        }

    }//gg_UtilIFCTypeApply


    #region from ggObjectPropertyPanel GG Version - adopted to IFC
    /// <summary>
    /// Runs the command named by mCmdName with the property id as its apropId argument, then
    /// redraws the views.
    /// </summary>
    public class ssiUtilApplyProps
    {
        public static string mCmdName = PluginInfo.ProductName + ResourceStrings.LookupString(115063);

        internal static void runCmd(int propID)
        {
            string lScriptCmd = ResourceStrings.LookupString(119215) + mCmdName + " apropId: " + propID + " clean_after:yes";

            RhinoApp.RunScript(lScriptCmd, false);
            RhinoDoc.ActiveDoc.Views.Redraw();
        }
    }
    #endregion
}
