/*
 * Parses a list of text lines holding STEP entities into an IFC context and outputs it. Two
 * component classes share the same line handling: a whole-file string is skipped, and each entity
 * that spans several elements is joined until its closing semicolon. Each entity id found is
 * registered through setData. With the UTF-8 flag set, lines are renumbered from one past the
 * entity count of ggHouseInfo.Model and parsed into that shared model. Without the flag, they are
 * parsed as-is into a new IFC2x3 STPModelData. The second class also outputs the project's
 * materials and the model's declared types.
 */
using System;
using System.Collections.Generic;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Parameters;
using Grasshopper.Kernel.Types;
using DALSALIO.IFC;

namespace DALSALIO.GH.IFC
{
    /// <summary>
    /// Hidden variant that outputs only the parsed project or project library.
    /// </summary>
    public class prireVikReadFileSS : ggGHComp
    {
        /// <summary>
        /// Grasshopper コンポーネントを
        /// 初期化します。
        /// </summary>
        public prireVikReadFileSS()
          : base(ggHouseInfo.Prefix + nameof(prireVikReadFileSS), "ggRFSS", "ここに概要を入力", ggHouseInfo.Main, ggHouseInfo.SubIFC)
        {
            this.Hidden = true;
        }

        /// <summary>
        /// Set from the input on each solve that has table data; it decides which branch parses the
        /// lines.
        /// </summary>
        internal bool isUTF8 = true;
        public override GH_Exposure Exposure
        {
            get { return GH_Exposure.hidden; }
        }

        /// <summary>
        /// すべての入力パラメータを登録します。
        /// </summary>
        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            // Each list item is expected to be one STEP line or part of one; the flag defaults to
            // true.
            pManager.AddTextParameter("Table", "Table[-]", "Table", GH_ParamAccess.list);
            pManager.AddBooleanParameter("UTF-8", "ISUTF8[-]", "ISUTF8", GH_ParamAccess.item, true);
        }

        /// <summary>
        /// すべての出力パラメータを登録します。
        /// </summary>
        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddGenericParameter("GH_IFC", "GH_IFC[-]", "IfcPluginの仕様変更中です。新but IfcPluginとggHouse/IFCの内部データの利用仕様が整うまで一切操作しないでください。", GH_ParamAccess.item);
        }

        /// <summary>
        /// This is the method that actually does the work.
        /// </summary>
        /// <param name="DA">The DA object is used to retrieve from inputs and store in outputs.</param>
        protected override void SolveInstance(IGH_DataAccess DA)
        {
            base.SolveInstance(DA);

            List<GH_String> Strs = new List<GH_String>();
            // Without any table lines the solve does nothing and all outputs stay empty.
            if (DA.GetDataList(0, Strs))
            {
                GH_Boolean B = null;
                DA.GetData(1, ref B);

                List<string> Strs_str = new List<string>(Strs.Count);
                IfcContext project = null;

                this.isUTF8 = B.Value;
                STPModelData stp = null;
                if (this.isUTF8)
                {
                    // The offset is one past the shared model's current entity count; with 40
                    // entities already there, ct is 41. The same offset is used for every line in
                    // this solve.
                    var ct = ggHouseInfo.Model.Entities.Count + 1;
                    for (int i = 0; i < Strs.Count; i++)
                    {
                        var str = Strs[i].Value.Trim();
                        // Only a single element that both starts with the header and ends with the
                        // END tag is skipped, which means a whole file pasted into one item. This
                        // check runs before any joining.
                        if (str.StartsWith("ISO-10303-21;") && str.EndsWith("END-ISO-10303-21;"))
                        {
                            continue;
                        }
                        else
                        {
                            // Joins following trimmed items until the text ends in a semicolon,
                            // advancing i so joined items are not read again. For example,
                            // "#5=IFCWALL(" and "'a');" become one line, and i moves past the
                            // second. An unterminated last item is kept as it stands.
                            while (!str.EndsWith(";"))
                            {
                                if (++i >= Strs.Count)
                                {
                                    break;
                                }
                                str += Strs[i].Value.Trim();
                            }
                        }
                        // Each line is renumbered with the offset before its id is read. The ids
                        // registered below are therefore the renumbered ones.
                        str = UtilityIFC.StepLine.Renumber(str, ct);
                        Strs_str.Add(str);
                        var ct2 = UtilityIFC.StepLine.GetId(str);
                        // Only a positive id is registered through setData.
                        if (ct2 > 0) { setData(ct2); }
                    }
                    // Parses into the shared model, so the new entities join the ones already held
                    // there.
                    project = ggHouseInfo.Model.Parse(Strs_str);
                }
                else
                {
                    for (int i = 0; i < Strs.Count; i++)
                    {
                        var str = Strs[i].Value.Trim();
                        if (str.StartsWith("ISO-10303-21;") && str.EndsWith("END-ISO-10303-21;"))
                        {
                            continue;
                        }
                        else
                        {
                            while (!str.EndsWith(";"))
                            {
                                if (++i >= Strs.Count)
                                {
                                    break;
                                }
                                str += Strs[i].Value.Trim();
                            }
                        }
                        Strs_str.Add(str);
                        // Any exception while reading an id is dropped, so that line is still
                        // parsed but no id is registered for it.
                        try
                        {
                            var ct = UtilityIFC.StepLine.GetId(str);
                            if (ct > 0) { setData(ct); }
                        }
                        catch (Exception) { }
                    }
                    // This branch uses a new IFC2x3 model of its own, leaving the shared model
                    // untouched.
                    stp = new STPModelData(true, Schema.IFC2x3);
                    project = stp.Parse(Strs_str);
                }

                // Only an IfcProject or an IfcProjectLibrary reaches the output. Any other context
                // type, or a null result, leaves the output unset.
                if (project != null)
                {
                    IfcProject pro = project as IfcProject;
                    if (pro != null)
                    {
                        DA.SetData(0, new GH_IFCProject(pro));
                    }
                    else
                    {
                        IfcProjectLibrary prolib = project as IfcProjectLibrary;
                        if (prolib != null)
                        {
                            DA.SetData(0, new GH_IFCContext(prolib));
                        }
                    }
                }
            }
        }

        public override Guid ComponentGuid {
            get { return new Guid("2b9be19b-8974-40be-964b-754c6e335768"); }
        }

        protected override System.Drawing.Bitmap Icon {
            get { return Properties.Resources.qgh; }
        }
    }
}

namespace DALSALIO.GH.IFC {
    /// <summary>
    /// Visible variant that also outputs materials and declared types.
    /// </summary>
    public class prireVikReadFile : ggGHComp {
        /// <summary>
        /// Grasshopper コンポーネントを
        /// 初期化します。
        /// </summary>
        public prireVikReadFile()
          : base(ggHouseInfo.Prefix + nameof(prireVikReadFileSS), "ggRF", "ここに概要を入力", ggHouseInfo.Main, ggHouseInfo.SubIFC) {
            this.Hidden = true;
        }

        internal bool isUTF8 = true;
        public override GH_Exposure Exposure {
            get { return GH_Exposure.primary; }
        }

        /// <summary>
        /// すべての入力パラメータを登録します。
        /// </summary>
        protected override void RegisterInputParams(GH_InputParamManager pManager) {
            pManager.AddTextParameter("Table", "Table[-]", "Table", GH_ParamAccess.list);
            pManager.AddBooleanParameter("UTF-8", "ISUTF8[-]", "ISUTF8", GH_ParamAccess.item, true);
        }

        /// <summary>
        /// すべての出力パラメータを登録します。
        /// </summary>
        protected override void RegisterOutputParams(GH_OutputParamManager pManager) {
            int I1 = pManager.AddGenericParameter("GH_IFC", "GH_IFC[d]", "GH_IFC", GH_ParamAccess.item);
            pManager.AddGenericParameter("IfcMaterialInfo", "IfcMaterialInfo[?]", "IfcMaterial", GH_ParamAccess.list);
            pManager.AddGenericParameter("IfcTypeProduct", "IfcTypeProduct[?]", "IfcTypeProduct or IfcTypeObject", GH_ParamAccess.list);
        }

        /// <summary>
        /// This is the method that actually does the work.
        /// </summary>
        /// <param name="DA">The DA object is used to retrieve from inputs and store in outputs.</param>
        protected override void SolveInstance(IGH_DataAccess DA) {
            base.SolveInstance(DA);

            List<GH_String> Strs = new List<GH_String>();
            if (DA.GetDataList(0, Strs)) {

                // Reads straight into the field. When the input gives no value, the field keeps
                // the value from the previous solve.
                DA.GetData(1, ref isUTF8);
                List<string> Strs_str = new List<string>(Strs.Count);
                IfcContext project = null;

                STPModelData stp = null;
                if (isUTF8) {
                    int ct = ggHouseInfo.Model.Entities.Count + 1;
                    for (int i = 0; i < Strs.Count; i++) {
                        var str = Strs[i].Value.Trim();
                        if (str.StartsWith("ISO-10303-21;") && str.EndsWith("END-ISO-10303-21;")) {
                            continue;
                        }
                        else {
                            while (!str.EndsWith(";")) {
                                if (++i >= Strs.Count) { break; }
                                str += Strs[i].Value.Trim();
                            }
                        }
                        str = UtilityIFC.StepLine.Renumber(str, ct);
                        Strs_str.Add(str);
                        var ct2 = UtilityIFC.StepLine.GetId(str);
                        if (ct2 > 0) { setData(ct2); }
                    }
                    // Here the shared model is the one that parses. The declared types output
                    // below then come from that model rather than from a fresh one.
                    stp = ggHouseInfo.Model;
                    project = stp.Parse(Strs_str);
                }
                else {
                    for (int i = 0; i < Strs.Count; i++) {
                        var str = Strs[i].Value.Trim();
                        if (str.StartsWith("ISO-10303-21;") && str.EndsWith("END-ISO-10303-21;")) {
                            continue;
                        }
                        else {
                            while (!str.EndsWith(";")) {
                                if (++i >= Strs.Count) { break; }
                                str += Strs[i].Value.Trim();
                            }
                        }
                        Strs_str.Add(str);
                        try {
                            var ct = UtilityIFC.StepLine.GetId(str);
                            if (ct > 0) { setData(ct); }
                        } catch (Exception) { }
                    }
                    stp = new STPModelData(true, Schema.IFC2x3);
                    project = stp.Parse(Strs_str);
                }

                // If the result is neither a project nor a project library, null is written to
                // output 0.
                IfcProject pro = project as IfcProject;
                if (pro != null) {
                    DA.SetData(0, new GH_IFCProject(pro));
                }
                else {
                    IfcProjectLibrary prolib = project as IfcProjectLibrary;
                    DA.SetData(0, prolib == null ? null : new GH_IFCContext(prolib));
                }
                // Materials are collected only from an IfcProject; a project library yields an
                // empty list.
                List<GH_IFCMaterial> MatList = new List<GH_IFCMaterial>();
                if (pro != null) {
                    foreach (var kvp in pro.Materials) { MatList.Add(new GH_IFCMaterial(kvp.Value)); }
                }
                DA.SetDataList(1, MatList);
                // Each declared type of the parsing model is wrapped through
                // GH_IFCTypeProduct._create, one output item per type.
                DA.SetDataList(2, stp.GetDeclaredTypes().ConvertAll((type) => { return GH_IFCTypeProduct._create(type); }));
            }
        }

        public override Guid ComponentGuid {
            get { return new Guid("4E9DA9DF-791E-4585-BBAE-203A8141D50F"); }
        }

        protected override System.Drawing.Bitmap Icon {
            get { return Properties.Resources.qgh; }
        }
    }
}
