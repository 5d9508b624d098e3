/*
 * Reads IFC text in STEP form into model entities and turns Rhino objects into IFC products with
 * shared shape maps. OpenModel checks the license, replaces the static ModelData and loads a file,
 * while ParseEntity handles one line: ParseStepLine splits it into id, entity name and argument
 * text, CreateIfcEntity picks a Parse method by name, and the id is set on the result afterwards.
 * AddProductWithBoundaries, ConvertInstanceToProduct and BuildRepresentationMap walk product trees
 * and block definitions recursively. Also here are file dialogs, stream opening, STEP token
 * constants and wrappers over the shared static Options converter.
 */
using Rhino;
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using Rhino.DocObjects;
using Rhino.Geometry;

namespace DALSALIO.IFC
{
    /// <summary>
    /// Instances hold only Scale and the instance method AddProductWithBoundaries; everything else
    /// is static. Both constructors and OpenModel assign a new STPModelData to the static
    /// ModelData, so creating a second UtilityIFC silently drops the model the first one was
    /// working on.
    /// </summary>
    public class UtilityIFC
    {
        // IFCエンティティの読み込みと生成
        internal static STPModelData ModelData;
        /// <summary>
        /// The default scale of 1.0 leaves coordinates as they are.
        /// </summary>
        internal double Scale = 1.0;

        /// <summary>
        /// Each construction replaces the shared static ModelData, not a per-instance copy.
        /// </summary>
        internal UtilityIFC() { ModelData = new STPModelData(); }
        /// <summary>
        /// Schema and Reorg are passed on unchanged, but in the reverse order of this signature, so
        /// a change to either constructor must keep that order in step with STPModelData.
        /// </summary>
        internal UtilityIFC(Schema schema, bool Reorg) { ModelData = new STPModelData(Reorg, schema); }

        // #id=ENTITY(ARG,...)の#id、ENTITY、引数を区切って0を区切りにして返す
        // idがない場合は、id=0が返る。
        internal static void ParseStepLine(string input, out int id, out string retEntity, out string retArgs)
        {
            // #id=なしも認めた上でパーズする
            id = 0;
            // All three outputs are assigned before the first return, as C# requires for out
            // parameters, so a null or empty line comes back as id 0 with an empty name and empty
            // arguments.
            retEntity = "";
            retArgs = "";
            // s stays empty unless input holds text; from here on only the trimmed copy is
            // scanned, never input itself.
            string s = "";
            // The empty test runs before Trim, so null never reaches a method call on the string.
            if (String.IsNullOrEmpty(input)) return;

            // Trimming first means leading spaces cannot hide the '#', and trailing spaces after
            // the ';' do not stop the backward search for the last ')'.
            s = input.Trim();

            // Slen bounds the id and name scans. Elen, taken later from the same trimmed string,
            // always holds the same value.
            int Slen = s.Length;

            // A leading '#' is skipped so the digit scan starts on the id itself;
            // "#12=IFCWALL(...)" gives id 12, while a line with no '#' is scanned from its first
            // character.
            int tokenCounter = s[0] == '#' ? 1 : 0;
            // idを取得
            while (tokenCounter < Slen)
            {
                // Characters are read one at a time until the first non-digit, so for
                // "#12=IFCWALL(...)" the scan collects '1' and '2' and stops on '='.
                char c = s[tokenCounter];
                // The first character that is not a digit, such as '=' or a space, ends the id;
                // "#12 =" stops on the space and the space loop below skips it.
                if (Char.IsDigit(c))
                {
                    // retArgs is borrowed here as a buffer for the id digits. It is overwritten
                    // with the real argument text once the closing bracket has been found.
                    retArgs += c.ToString();
                    // tokenCounter is left on the first non-digit, which is where the space and
                    // '=' handling picks up.
                    tokenCounter++;
                }
                else break;
            }
            // The id is parsed only when at least one digit was read, so a line without an id
            // keeps id = 0. A run of digits beyond the Int32 range makes Int32.Parse throw.
            if (0 < retArgs.Length) id = Int32.Parse(retArgs);

            // =を飛ばす
            char cc = s[tokenCounter];
            while (cc == ' ') cc = s[++tokenCounter];

            // The '=' is optional, so "IFCWALL(...)" parses the same as "#5=IFCWALL(...)", apart
            // from the id.
            if (s[tokenCounter] == '=')
                tokenCounter++;

            // Spaces are skipped a second time after the optional '=', so "#5 = IFCWALL(...)" and
            // "#5=IFCWALL(...)" both reach the 'I' of the name.
            cc = s[tokenCounter];
            while (cc == ' ') cc = s[++tokenCounter];

            // Only names that start with 'I' go on to be parsed. Anything else leaves retEntity
            // empty, and ParseEntity treats that as a line to skip.
            if (cc != 'I') return;

            // entity名を取得
            while (tokenCounter < Slen)
            {
                // The name is built from every character up to the first '('; spaces between the
                // name and the bracket are collected too and trimmed off afterwards.
                cc = s[tokenCounter];
                // The loop stops on '(' without consuming it, so tokenCounter then points at the
                // bracket and the argument substring starts one past it.
                if (cc == '(') break;
                // Characters are appended one by one, so the name keeps whatever mixed case the
                // file used until the upper-casing below.
                retEntity += cc.ToString();
                // If the line has no '(' at all, the loop runs to the end of the line and the
                // whole rest of the line becomes the name.
                tokenCounter++;
            }
            // Spaces between the name and '(' are trimmed off. Upper-casing lets CreateIfcEntity
            // test single characters with plain == comparisons.
            retEntity = retEntity.Trim();
            // The 'I' test above is case-sensitive, so only names already starting with a capital
            // 'I' get here. A mixed-case name such as "IfcWall" becomes "IFCWALL", and _ent[3] is
            // then 'W'.
            retEntity = retEntity.ToUpper(); // 強制的にUpperに変換

            // 括弧の終わりを求める
            int Elen = s.Length;
            // semiCLen counts back from the end of the line to the last ')', so a trailing ';' or
            // other text after it is dropped. For "IFCX(a,b);" (length 10), ')' sits at index 8,
            // so semiCLen = 2 and '(' is at index 4. The substring then starts at 5 with length 10
            // - 4 - 2 - 1 = 3, giving "a,b".
            int semiCLen = 1;

            while (s[Elen - semiCLen] != ')') semiCLen++;
            // 引数
            retArgs = s.Substring(tokenCounter + 1, Elen - tokenCounter - semiCLen - 1);
        }


        /// <summary>
        /// Works through OpenModel, so it also needs a granted license and replaces the shared
        /// ModelData as a side effect. The profiles come back in the order the model's entity
        /// collection yields them.
        /// </summary>
        internal static List<IfcProfileDef> LoadProfiles(string filename)
        {
            // The list is created before the file is opened, so every path, including a failed
            // open, returns this same non-null list.
            List<IfcProfileDef> ProfilePool = new List<IfcProfileDef>();

            // IFCを開く
            IfcContext IfcCn = OpenModel(filename);
            // A failed open, including one refused by the license check, gives an empty list
            // rather than null.
            if (IfcCn != null)
            {
                // Every entity of the file is visited. Those that are IfcProfileDef or derive from
                // it are collected.
                foreach (STPEntity Entity in IfcCn.Model.Entities)
                {
                    // The as cast yields null both for entities of other types and for a null
                    // slot, so neither reaches the list; subclasses of IfcProfileDef pass.
                    IfcProfileDef Profs = Entity as IfcProfileDef;
                    if (Profs != null)
                        ProfilePool.Add(Profs);
                }
            }

            // The result may be empty but is never null, so callers can test Count without a null
            // check.
            return ProfilePool;
        }

        /// <summary>
        /// IFCのモデルの読み込みを行います。
        /// </summary>
        /// <param name="filename">
        /// IFCのファイルパスを指定します
        /// </param>
        public static IfcContext OpenModel(string filename)
        {
            // Without a valid local license nothing is loaded, and null is returned.
            if (LicenseManager.ValidateLicenseLocally() != LicenseManager.LicenseStatus.Granted) return null;

            // ModelData is static, so every open replaces the model that all instances share. The
            // constructors overwrite it in the same way.
            ModelData = new STPModelData();
            // A fresh model is assigned before loading starts, so even when LoadEntity fails,
            // ModelData no longer points at the previously loaded model.
            return ModelData.LoadEntity(filename);
        }

        // Rhinoのオブジェクトからコンバートした子IFCオブジェクトを取得
        internal List<STPEntity> AddProductWithBoundaries(IfcProduct _RhinoObj, string _uname,
            IfcRelContainedInSpatialStructure conInSpace,
            List<IfcShapeRepresentation> _Reprs, List<IfcRepresentationMap> _reprPool,
            List<string> _unamePool, List<int> _cLayerOrder)
        {
            // The list collects the aggregate relations and the products without a representation;
            // the caller adds them to the output.
            List<STPEntity> Cnv = new List<STPEntity>();

            //子エレメントが存在する場合
            if (_RhinoObj.Aggregates != null)
            {
                // For a covering, sbList becomes the providesBoundary list of that covering; the
                // loop below only reads from it and never adds or removes entries.
                List<IfcRelSpaceBoundary> sbList = new List<IfcRelSpaceBoundary>();
                // Only a covering supplies space boundaries to pass on. For any other product
                // sbList stays empty and the copy loop does nothing.
                IfcCovering cov = _RhinoObj as IfcCovering;
                // Only the direct product is tested; a covering deeper in the tree hands its
                // boundaries down when the recursion reaches it as _RhinoObj.
                if (cov != null)
                    sbList = cov.providesBoundary;

                // A product with several aggregate relations contributes each of them to Cnv, each
                // one after its own children.
                foreach (IfcRelAggregates Feb in _RhinoObj.Aggregates)
                {
                    // Each related id is used directly as a key into the product's own model, so
                    // the ids in the relation must belong to that same model.
                    foreach (int Rel in Feb.RelatedObjectIds)
                    {
                        // Rel番目のエレメントはIfcProductでなければならない
                        IfcProduct T = _RhinoObj.Model.Entities[Rel] as IfcProduct;

                        // Relの子へ再帰処理を行います
                        if (T != null)
                        {
                            // Children are converted first, under the parent's name. That name is
                            // what their shape maps are matched on in the dedup step below.
                            Cnv.AddRange(AddProductWithBoundaries(T, _RhinoObj.Name, conInSpace,
                            _Reprs, _reprPool, _unamePool, _cLayerOrder));


                            //IfcProductでかつ何らかの子を持っているならばIfcCoveringかもしれないので
                            //スペースバウンダリを子に移し替える
                            for (int i = 0; i < sbList.Count; i++)
                            {
                                // The boundaries are visited once for each child, so a covering
                                // with two boundaries and three element children recreates six
                                // boundaries in all.
                                IfcRelSpaceBoundary sb = sbList[i];
                                // The space is looked up in the boundary's model through
                                // RelatingSpaceIndex; an entity there that is not an IfcSpace
                                // gives null, which is handed to the new boundary as is.
                                IfcSpace Rs = sb.Model.Entities[sb.RelatingSpaceIndex] as IfcSpace;
                                // A child that is not an IfcElement gives null here, and the
                                // boundary is still recreated with that null element.
                                IfcElement Re = T as IfcElement;

                                // Each boundary of the covering is recreated for every child
                                // product that is an element. Name and description are copied
                                // over, and the other fields come from the original boundary.
                                IfcRelSpaceBoundary n_sb = new IfcRelSpaceBoundary(Rs, Re, null,
                                                sb.physical, sb.internalOrExternal, _cLayerOrder);
                                n_sb.Name = sb.Name;
                                n_sb.Description = sb.Description;
                            }
                        }
                    }
                    // The aggregate relation is added after all its children have been processed.
                    Cnv.Add(Feb);
                }

            }

            // 表現権を持っているならば
            if (_RhinoObj.Representation != null)
            {

                // Only products that carry a representation are added to the spatial containment.
                conInSpace.RelatedIndices.Add(_RhinoObj.id);

                // P is the product's own representation object, so the assignment to
                // P.Representations at the end of this block changes the product itself, not a
                // copy of it.
                IfcProductRepresentation P = _RhinoObj.Representation;
                // RL is tested for exactly one entry; with none or several, nothing is pooled and
                // no mapped item is built.
                List<IfcRepresentation> RL = P.Representations;

                // Only a single representation is turned into a mapped item. Products with none or
                // several keep their representations as they are.
                if (RL.Count == 1)
                {
                    // 今のところシェイプ表現しかないと仮定する

                    IfcShapeRepresentation Rs = RL[0] as IfcShapeRepresentation;

                    // Rm stays null unless an earlier shape with the same name and matching
                    // geometry is found in the pools.
                    IfcRepresentationMap Rm = null;

                    // _Reprs, _reprPool and _unamePool are parallel lists, and index i refers to
                    // the same shape in all three. They must always be appended together, as they
                    // are below.
                    for (int i = 0; i < _Reprs.Count; i++)
                    {
                        // A shape is reused only when the names match, ignoring case, and
                        // isDuplicate also accepts the geometry.
                        if (String.Compare(_uname, _unamePool[i], true) == 0)
                        {
                            // The geometry test is called on the pooled shape with the new shape
                            // as its argument, and only after the cheaper name test has passed.
                            if (_Reprs[i].isDuplicate(Rs))
                            {
                                // Reusing the pooled map means every product whose name and
                                // geometry match points at one shared IfcRepresentationMap.
                                Rm = _reprPool[i];
                                // The loop stops at the first match, so when several pooled
                                // entries would match, the earliest one added wins.
                                break;
                            }
                        }
                    }

                    // With no match, the new shape becomes the source of a fresh map and is added
                    // to all three pools.
                    if (Rm == null)
                    {
                        // The map is built from the product's own shape, so that shape stays alive
                        // in the model, unlike the reused case where it is destroyed.
                        Rm = new IfcRepresentationMap(Rs, _cLayerOrder);

                        // For example, after a product named "Beam" is converted, each pool holds
                        // one entry at index 0; a later "beam" whose shape passes isDuplicate
                        // finds index 0 and reuses that map.
                        _Reprs.Add(Rs);
                        _reprPool.Add(Rm);
                        _unamePool.Add(_uname);
                    }
                    else Rs.Destruct(true);

                    // When a pooled map was reused, the product's own shape was destroyed just
                    // above; the mapped item then refers only to the pooled map, whichever branch
                    // was taken.
                    IfcMappedItem h3d = new IfcMappedItem(Rm, _cLayerOrder);

                    // The product's representation list is replaced by one shape representation
                    // holding only the mapped item.
                    P.Representations = new List<IfcRepresentation>() { new IfcShapeRepresentation(h3d, _cLayerOrder) };
                }
            }
            else
            {
                // Products without a representation are returned so the caller can add them to the
                // output directly.
                Cnv.Add(_RhinoObj);
            }
            // Cnv holds the children's results first, then each aggregate relation, then this
            // product itself if it has no representation, so the order follows a depth-first walk.
            return Cnv;
        }


        // SET型の#id=値を区切る
        internal static STPEntity ParseEntity(string input)
        {
            // The four locals start empty or zero so the values from ParseStepLine are the only
            // ones that reach CreateIfcEntity.
            string s = "";
            string ent = "";
            string args = "";
            int id = 0;

            //意味のない行を除去する処理
            {
                // Null and empty lines are dropped at once, before any length test or parsing.
                if (String.IsNullOrEmpty(input))
                {
                    return null;
                }

                // The length test below runs on the untrimmed line, so leading or trailing spaces
                // count toward its five characters.
                s = input;

                // Lines shorter than five characters are treated as holding no entity and are
                // skipped.
                int i = s.Length;
                //長さが5未満の文字はスキップする
                if (i < 5)
                {
                    // A line of four characters or fewer gives null without calling ParseStepLine,
                    // so it can never throw there.
                    return null;
                }

                //先頭が":"の場合スキップする
                if (s.StartsWith(":")) return null;

                //読み込みエラー等を回避
                ParseStepLine(s, out id, out ent, out args);
                // An empty entity name covers blank lines, header lines and anything not starting
                // with 'I' after the optional "#id=".
                if (String.IsNullOrEmpty(ent))
                {
                    // ParseStepLine has no failure result of its own; an empty name is the only
                    // sign this method checks for, and null is returned for it.
                    return null;
                }

                // The arguments are trimmed once here, so the Parse method and the stored args
                // both see the same text without outer spaces.
                args = args.Trim();
            }
            {
                // Nothing here catches exceptions, so one thrown by CreateIfcEntity or by a Parse
                // method reaches the caller of ParseEntity.
                STPEntity stpEnt = CreateIfcEntity(ent, args);

                // A null result, an unknown name or a Parse that gave nothing, makes the whole
                // line yield null.
                if (stpEnt != null)
                {
                    // The raw, trimmed argument text is kept on the entity along with what Parse
                    // built from it.
                    stpEnt.args = args;
                }
                else return null;

                // The id is set after Parse returns, so Parse itself never sees the line's id.
                stpEnt.id = id;

                // The returned entity carries id 0 when the line had no leading "#id".
                return stpEnt;
            }
        }
        //文字列によりIFCエンティティを生成し返す
        private static STPEntity CreateIfcEntity(string _ent, string _args)
        {
            // Dispatch uses the fourth character of the name, the first letter after the "IFC"
            // prefix; for "IFCWALL" that is 'W'. A name shorter than four characters throws here.
            // Within each case the first keyword that matches wins, so the order of the tests
            // decides which Parse runs.
            switch (_ent[3])
            {
                // A name such as "IFCAXIS2PLACEMENT3D" has 'A' at index 3 and is tested here
                // against each keyword in order, the first equal one choosing the Parse call.
                case 'A':

                    // Each test compares the whole name with the whole keyword, ignoring case, so
                    // a name that only starts with a keyword does not match it.
                    if (String.Compare(_ent, IfcActorRole.ActorRoleKeyWord, true) == 0)
                        return IfcActorRole.Parse(_args);
                    else if (String.Compare(_ent, IfcActuator.ActuatorKeyWord, true) == 0)
                        return IfcActuator.Parse(_args);
                    else if (String.Compare(_ent, IfcActuatorType.ActuatorKeyWordText, true) == 0)
                        return IfcActuatorType.Parse(_args);
                    else if (String.Compare(_ent, IfcAdvancedBrep.AdvancedBrepKeyWord, true) == 0)
                        return IfcAdvancedBrep.Parse(_args);
                    else if (String.Compare(_ent, IfcAdvancedBrepWithVoids.KeyWordValue, true) == 0)
                        return IfcAdvancedBrepWithVoids.Parse(_args);
                    else if (String.Compare(_ent, IfcAdvancedFace.TypeKeyword, true) == 0)
                        return IfcAdvancedFace.Parse(_args);
                    else if (String.Compare(_ent, IfcAirTerminal.AirTerminalKeyWord, true) == 0)
                        return IfcAirTerminal.Parse(_args);
                    else if (String.Compare(_ent, AirTerminalBox.AirTerminalBoxKeyWord, true) == 0)
                        return AirTerminalBox.Parse(_args);
                    else if (String.Compare(_ent, AirTerminalBoxType.AirTerminalBoxTypeKeyWord, true) == 0)
                        return AirTerminalBoxType.Parse(_args);
                    else if (String.Compare(_ent, IfcAirTerminalType.AirTerminalTypeKeyWord, true) == 0)
                        return IfcAirTerminalType.Parse(_args);
                    else if (String.Compare(_ent, IfcAirToAirHeatRecovery.AirToAirRecoveryKeyWord, true) == 0)
                        return IfcAirToAirHeatRecovery.Parse(_args);
                    else if (String.Compare(_ent, AirToAirHeatRecoveryType.AirToAirRecoveryTypeKeyWord, true) == 0)
                        return AirToAirHeatRecoveryType.Parse(_args);
                    else if (String.Compare(_ent, IfcAlarm.AlarmKeyWord, true) == 0)
                        return IfcAlarm.Parse(_args);
                    else if (String.Compare(_ent, IfcAlarmType.AlarmTypeKeyWord, true) == 0)
                        return IfcAlarmType.Parse(_args);
                    else if (String.Compare(_ent, AlignmentSegment.AlignmentKeyword, true) == 0)
                        return AlignmentSegment.Parse(_args);
                    else if (String.Compare(_ent, DistanceExpression.DistanceKeyword, true) == 0)
                        return DistanceExpression.Parse(_args);
                    else if (String.Compare(_ent, CurveSegmentReference.CurveSegmentKeyword, true) == 0)
                        return CurveSegmentReference.Parse(_args);
                    else if (String.Compare(_ent, TrimmedCurve.TrimmedCurveKeyword, true) == 0)
                        return TrimmedCurve.Parse(_args);
                    else if (String.Compare(_ent, LineCurve2.LineCurveKeyword, true) == 0)
                        return LineCurve2.Parse(_args);
                    else if (String.Compare(_ent, ArcCurve2.ArcCurveKeyword, true) == 0)
                        return ArcCurve2.Parse(_args);
                    else if (String.Compare(_ent, ReferenceIndexList.IndexSetKeyword, true) == 0)
                        return ReferenceIndexList.Parse(_args);
                    else if (String.Compare(_ent, ProductEntity.ProductKeyword, true) == 0)
                        return ProductEntity.Parse(_args);
                    else if (String.Compare(_ent, FaceIndexSet.TypeKeyword, true) == 0)
                        return FaceIndexSet.Parse(_args);
                    else if (String.Compare(_ent, ApplicationEntity.ApplicationKeyWord, true) == 0)
                        return ApplicationEntity.Parse(_args);
                    else if (String.Compare(_ent, AppliedValueEntity.AppliedValueKeyWord, true) == 0)
                        return AppliedValueEntity.Parse(_args);
                    else if (String.Compare(_ent, StepComplexEntity.ComplexKeyWord, true) == 0)
                        return StepComplexEntity.Parse(_args);
                    else if (String.Compare(_ent, IfcArbitraryClosedProfileDef.ProfileKeyWord, true) == 0)
                        return IfcArbitraryClosedProfileDef.Parse(_args);
                    else if (String.Compare(_ent, CurveProfileDef.CurveKeyWord, true) == 0)
                        return CurveProfileDef.Parse(_args);
                    else if (String.Compare(_ent, IfcCompositeProfileDef.CompositeKeyWord, true) == 0)
                        return IfcCompositeProfileDef.Parse(_args);
                    else if (String.Compare(_ent, AsymmetricIShapeProfile.AsymmetricIShapeKeyword, true) == 0)
                        return AsymmetricIShapeProfile.Parse(_args);
                    else if (String.Compare(_ent, AudioVisualAppliance.ApplianceKeyWord, true) == 0)
                        return AudioVisualAppliance.Parse(_args);
                    else if (String.Compare(_ent, AudioVisualApplianceType.ApplianceTypeKeyWord, true) == 0)
                        return AudioVisualApplianceType.Parse(_args);
                    else if (String.Compare(_ent, IfcAxis1Placement.TypeKeyword, true) == 0)
                        return IfcAxis1Placement.Parse(_args);
                    else if (String.Compare(_ent, IfcAxis2Placement2D.TypeKeyword, true) == 0)
                        return IfcAxis2Placement2D.Parse(_args);
                    else if (String.Compare(_ent, IfcAxis2Placement3D.TypeKeyword, true) == 0)
                        return IfcAxis2Placement3D.Parse(_args);
                    // Reached when no 'A' keyword matched; control leaves the switch and the
                    // shared tests after it get a last chance before null is returned.
                    break;

                // A name such as "IFCBEAM" has 'B' at index 3. Only this branch and then the
                // shared tests after the switch are tried for it; the other branches are never
                // consulted.
                case 'B':

                    // Being tested first, this keyword costs one comparison, while keywords
                    // further down cost one comparison for every line above them.
                    if (String.Compare(_ent, IfcBeam.BeamKeyWord, true) == 0)
                        return IfcBeam.Parse(_args);
                    else if (String.Compare(_ent, IfcBeamStandardCase.StandardCaseKeyWord, true) == 0)
                        return IfcBeamStandardCase.Parse(_args);
                    else if (String.Compare(_ent, IfcBeamType.BeamTypeKeyWord, true) == 0)
                        return IfcBeamType.Parse(_args);
                    else if (String.Compare(_ent, NonRationalBSplineCurve.EntityKeyword, true) == 0)
                        return NonRationalBSplineCurve.Parse(_args);
                    else if (String.Compare(_ent, IfcBlock.BlockKeyWord, true) == 0)
                        return IfcBlock.Parse(_args);
                    else if (String.Compare(_ent, IfcBoiler.boilerKeyWord, true) == 0)
                        return IfcBoiler.Parse(_args);
                    else if (String.Compare(_ent, BoilerType.boilerTypeKeyWord, true) == 0)
                        return BoilerType.Parse(_args);
                    else if (String.Compare(_ent, PlaneClippedSolid.DifferenceKeyWord, true) == 0)
                        return PlaneClippedSolid.Parse(_args);
                    else if (String.Compare(_ent, IfcBooleanResult.BooleanResultKeyWord, true) == 0)
                        return IfcBooleanResult.Parse(_args);
                    else if (String.Compare(_ent, BoundaryEdgeCondition.EntityKeyword, true) == 0)
                        return BoundaryEdgeCondition.Parse(_args);
                    else if (String.Compare(_ent, BoundaryFaceCondition.EntityKeyword, true) == 0)
                        return BoundaryFaceCondition.Parse(_args);
                    else if (String.Compare(_ent, IfcBoundaryNodeCondition.EntityKeyword, true) == 0)
                        return IfcBoundaryNodeCondition.Parse(_args);
                    else if (String.Compare(_ent, IfcBoundaryNodeCondition.EntityKeyword, true) == 0)
                        return IfcBoundaryNodeCondition.Parse(_args);
                    else if (String.Compare(_ent, BoundaryNodeWarpingCondition.EntityKeyword8, true) == 0)
                        return BoundaryNodeWarpingCondition.Parse(_args);
                    else if (String.Compare(_ent, IfcBoundingBox.BlockKeyword, true) == 0)
                        return IfcBoundingBox.Parse(_args);
                    else if (String.Compare(_ent, BoxedHalfSpace.BoxedHalfSpaceKeyword, true) == 0)
                        return BoxedHalfSpace.Parse(_args);
                    else if (String.Compare(_ent, IfcBSplineCurveWithKnots.BSplineKeyword, true) == 0)
                        return IfcBSplineCurveWithKnots.Parse(_args);
                    else if (String.Compare(_ent, IfcBurner.BurnerKeyWord, true) == 0)
                        return IfcBurner.Parse(_args);
                    else if (String.Compare(_ent, IfcBurnerType.TypeKeyWord, true) == 0)
                        return IfcBurnerType.Parse(_args);
                    else if (String.Compare(_ent, IfcBSplineSurfaceWithKnots.Keyword, true) == 0)
                        return IfcBSplineSurfaceWithKnots.Parse(_args);
                    else if (String.Compare(_ent, IfcBuilding.buildingKeyword, true) == 0)
                        return IfcBuilding.Parse(_args);
                    else if (String.Compare(_ent, BuildingElementPart.buildingElementPartKeyword, true) == 0)
                        return BuildingElementPart.Parse(_args);
                    else if (String.Compare(_ent, IfcBuildingElementPartType.buildingElementPartTypeKeyword, true) == 0)
                        return IfcBuildingElementPartType.Parse(_args);
                    else if (String.Compare(_ent, IfcBuildingElementProxy.buildingElementProxyKeyword, true) == 0)
                        return IfcBuildingElementProxy.Parse(_args);
                    else if (String.Compare(_ent, IfcBuildingElementProxyType.buildingElementProxyTypeKeyword, true) == 0)
                        return IfcBuildingElementProxyType.Parse(_args);
                    else if (String.Compare(_ent, BuildingElementPart.buildingElementPartKeyword, true) == 0)
                        return BuildingElementPart.Parse(_args);
                    else if (String.Compare(_ent, IfcBuildingStorey.StoreyKeyWord, true) == 0)
                        return IfcBuildingStorey.Parse(_args);
                    else if (String.Compare(_ent, IfcBurner.BurnerKeyWord, true) == 0)
                        return IfcBurner.Parse(_args);
                    else if (String.Compare(_ent, IfcBurnerType.TypeKeyWord, true) == 0)
                        return IfcBurnerType.Parse(_args);
                    // No 'B' keyword matched, so the name moves on to the shared tests below the
                    // switch.
                    break;

                // A name such as "IFCCARTESIANPOINT" has 'C' at index 3 and is tested in this
                // branch, the longest of the switch.
                case 'C':

                    // Each Parse call receives only the trimmed argument text; the entity id is
                    // set by ParseEntity after Parse has returned.
                    if (String.Compare(_ent, IfcCartesianPoint.PointKeyword, true) == 0)
                        return IfcCartesianPoint.Parse(_args);
                    else if (String.Compare(_ent, CableCarrierFitting.CableFittingKeyword, true) == 0)
                        return CableCarrierFitting.Parse(_args);
                    else if (String.Compare(_ent, CableCarrierFittingType.FittingTypeKeyword, true) == 0)
                        return CableCarrierFittingType.Parse(_args);
                    else if (String.Compare(_ent, IfcCableCarrierSegmentType.SegmentTypeKeyword, true) == 0)
                        return IfcCableCarrierSegmentType.Parse(_args);
                    else if (String.Compare(_ent, IfcCableCarrierSegment.CableSegmentOccurrenceKeyword, true) == 0)
                        return IfcCableCarrierSegment.Parse(_args);
                    else if (String.Compare(_ent, CableFitting.CableFittingKeyWord, true) == 0)
                        return CableFitting.Parse(_args);
                    else if (String.Compare(_ent, CableFittingType.CableFittingTypeKeyWord, true) == 0)
                        return CableFittingType.Parse(_args);
                    else if (String.Compare(_ent, IfcCableSegment.CableSegmentKeyWord, true) == 0)
                        return IfcCableSegment.Parse(_args);
                    else if (String.Compare(_ent, IfcCableSegmentType.CableSegmentTypeKeyWord, true) == 0)
                        return IfcCableSegmentType.Parse(_args);
                    else if (String.Compare(_ent, CalendarDate.CalendarDateKeyWord, true) == 0)
                        return CalendarDate.Parse(_args);
                    else if (String.Compare(_ent, IfcCartesianPointList3D.PointList3dKeyword, true) == 0)
                        return IfcCartesianPointList3D.Parse(_args);
                    else if (String.Compare(_ent, IfcCartesianPointList2D.PointList2dKeyword, true) == 0)
                        return IfcCartesianPointList2D.Parse(_args);
                    else if (String.Compare(_ent, CartesianTransform2D.PlacementKeyword, true) == 0)
                        return CartesianTransform2D.Parse(_args);
                    else if (String.Compare(_ent, IfcCartesianTransformationOperator3D.PlacementKeyWord, true) == 0)
                        return IfcCartesianTransformationOperator3D.Parse(_args);
                    else if (String.Compare(_ent, CartesianTransformationOperator3DNonUniform.OperatorKeyWord, true) == 0)
                        return CartesianTransformationOperator3DNonUniform.Parse(_args);
                    else if (String.Compare(_ent, OffsetProfileDef.OffsetKeyWord, true) == 0)
                        return OffsetProfileDef.Parse(_args);
                    else if (String.Compare(_ent, ChillerDevice.ChillerDeviceKeyWord, true) == 0)
                        return ChillerDevice.Parse(_args);
                    else if (String.Compare(_ent, ChillerType.ChillerTypeKeyWord, true) == 0)
                        return ChillerType.Parse(_args);
                    else if (String.Compare(_ent, Circle2.CircleKeyWord, true) == 0)
                        return Circle2.Parse(_args);
                    else if (String.Compare(_ent, IfcCircleHollowProfileDef.HollowKeyWord, true) == 0)
                        return IfcCircleHollowProfileDef.Parse(_args);
                    else if (String.Compare(_ent, IfcCircleProfileDef.CircleKeyWord, true) == 0)
                        return IfcCircleProfileDef.Parse(_args);
                    else if (String.Compare(_ent, IfcCircularArcSegment2D.sKeyWord, true) == 0)
                        return IfcCircularArcSegment2D.Parse(_args);
                    else if (String.Compare(_ent, IfcCivilElement.CivilElementKeyWord, true) == 0)
                        return IfcCivilElement.Parse(_args);
                    else if (String.Compare(_ent, CivilElementType.CivilElementTypeKeyWord, true) == 0)
                        return CivilElementType.Parse(_args);
                    else if (String.Compare(_ent, IfcClassification.ClassificationKeyWord, true) == 0)
                        return IfcClassification.Parse(_args);
                    else if (String.Compare(_ent, ClassificationReferenceEntity.ReferenceKeyWord, true) == 0)
                        return ClassificationReferenceEntity.Parse(_args);
                    else if (String.Compare(_ent, ClassificationItemEntity.ItemKeyWord, true) == 0)
                        return ClassificationItemEntity.Parse(_args);
                    else if (String.Compare(_ent, ClassificationRelation.RelationKeyWord, true) == 0)
                        return ClassificationRelation.Parse(_args);
                    else if (String.Compare(_ent, IfcClosedShell.EntityKeyWord, true) == 0)
                        return IfcClosedShell.Parse(_args);
                    else if (String.Compare(_ent, IfcClothoidalArcSegment2D.ClothoidalArcKeyWord, true) == 0)
                        return IfcClothoidalArcSegment2D.Parse(_args);
                    else if (String.Compare(_ent, CoilDevice.CoilKeyWord, true) == 0)
                        return CoilDevice.Parse(_args);
                    else if (String.Compare(_ent, CoilType.CoilTypeKeyWord, true) == 0)
                        return CoilType.Parse(_args);
                    else if (String.Compare(_ent, ColourRgbItem.ColourRgbKeyword, true) == 0)
                        return ColourRgbItem.Parse(_args);
                    else if (String.Compare(_ent, IfcColourRgbList.ColourRgbListKeyword, true) == 0)
                        return IfcColourRgbList.Parse(_args);
                    else if (String.Compare(_ent, IfcColumn.ColumnKeyWord, true) == 0)
                        return IfcColumn.Parse(_args);
                    else if (String.Compare(_ent, IfcColumnStandardCase.ColumnStandardCaseKeyWord, true) == 0)
                        return IfcColumnStandardCase.Parse(_args);
                    else if (String.Compare(_ent, IfcColumnType.mKW, true) == 0)
                        return IfcColumnType.Parse(_args);
                    else if (String.Compare(_ent, TypedProperty.typedPropertyKeyword, true) == 0)
                        return TypedProperty.Parse(_args);
                    else if (String.Compare(_ent, IfcCompositeCurve.KeyWordText, true) == 0)
                        return IfcCompositeCurve.Parse(_args);
                    else if (String.Compare(_ent, IfcCompositeCurveSegment.CompositeSegmentKeyWord, true) == 0)
                        return IfcCompositeCurveSegment.Parse(_args);
                    else if (String.Compare(_ent, SpecialProfileDef.CompositeKeyWord, true) == 0)
                        return SpecialProfileDef.Parse(_args);
                    else if (String.Compare(_ent, CompressorDevice.CompressorKeyWord, true) == 0)
                        return CompressorDevice.Parse(_args);
                    else if (String.Compare(_ent, CompressorType.CompressorTypeKeyWord, true) == 0)
                        return CompressorType.Parse(_args);
                    else if (String.Compare(_ent, CondenserDevice.CondenserKeyWord, true) == 0)
                        return CondenserDevice.Parse(_args);
                    else if (String.Compare(_ent, CondenserType.CondenserTypeKeyWord, true) == 0)
                        return CondenserType.Parse(_args);
                    else if (String.Compare(_ent, ConditionEntity.ConditionKeyWord, true) == 0)
                        return ConditionEntity.Parse(_args);
                    else if (String.Compare(_ent, IfcConnectedFaceSet.StpKeyword, true) == 0)
                        return IfcConnectedFaceSet.Parse(_args);
                    else if (String.Compare(_ent, VectorEdge.VectorEdgeKeyword, true) == 0)
                        return VectorEdge.Parse(_args);
                    else if (String.Compare(_ent, EdgeEndpoints.EndpointsKeyword, true) == 0)
                        return EdgeEndpoints.Parse(_args);
                    else if (String.Compare(_ent, EdgeVertices.EdgeKeyword, true) == 0)
                        return EdgeVertices.Parse(_args);
                    else if (String.Compare(_ent, IndexPair2.IndexPairKeyword, true) == 0)
                        return IndexPair2.Parse(_args);
                    else if (String.Compare(_ent, IfcController.ControllerKeyWord, true) == 0)
                        return IfcController.Parse(_args);
                    else if (String.Compare(_ent, IfcControllerType.ControllerTypeKeyWord, true) == 0)
                        return IfcControllerType.Parse(_args);
                    else if (String.Compare(_ent, IfcConversionBasedUnit.conversionKeyword, true) == 0)
                        return IfcConversionBasedUnit.Parse(_args);
                    else if (String.Compare(_ent, ConversionBasedUnitWithOffset.offsetUnitKeyword, true) == 0)
                        return ConversionBasedUnitWithOffset.Parse(_args);
                    else if (String.Compare(_ent, CooledBeam.CooledBeamKeyWord, true) == 0)
                        return CooledBeam.Parse(_args);
                    else if (String.Compare(_ent, CooledBeamType.CooledBeamTypeKeyWord, true) == 0)
                        return CooledBeamType.Parse(_args);
                    else if (String.Compare(_ent, CoolingTowerType.CoolingTowerTypeKeyWord, true) == 0)
                        return CoolingTowerType.Parse(_args);
                    else if (String.Compare(_ent, IfcCostItem.CostItemKeyword, true) == 0)
                        return IfcCostItem.Parse(_args);
                    else if (String.Compare(_ent, IfcCostValue.KeywordText, true) == 0)
                        return IfcCostValue.Parse(_args);
                    else if (String.Compare(_ent, IfcCovering.CoveringKeyword, true) == 0)
                        return IfcCovering.Parse(_args);
                    else if (String.Compare(_ent, IfcCoveringType.CoveringTypeKeyword, true) == 0)
                        return IfcCoveringType.Parse(_args);
                    else if (String.Compare(_ent, AsymmetricIShapeProfileDef.KeywordText, true) == 0)
                        return AsymmetricIShapeProfileDef.Parse(_args);
                    else if (String.Compare(_ent, CShapeProfileDef.KeywordText, true) == 0)
                        return CShapeProfileDef.Parse(_args);
                    else if (String.Compare(_ent, IfcCsgSolid.CsgSolidKeyword, true) == 0)
                        return IfcCsgSolid.Parse(_args);
                    else if (String.Compare(_ent, CShapeProfile.CShapeKeyword, true) == 0)
                        return CShapeProfile.Parse(_args);
                    else if (String.Compare(_ent, IfcCurtainWall.CurtainWallKeyWord, true) == 0)
                        return IfcCurtainWall.Parse(_args);
                    else if (String.Compare(_ent, IfcCurtainWallType.CurtainWallTypeKeyWord, true) == 0)
                        return IfcCurtainWallType.Parse(_args);
                    else if (String.Compare(_ent, IfcCurveBoundedPlane.CurveBoundedPlaneKeyword, true) == 0)
                        return IfcCurveBoundedPlane.Parse(_args);
                    else if (String.Compare(_ent, IfcCurveStyle.StyleKeyword, true) == 0)
                        return IfcCurveStyle.Parse(_args);
                    else if (String.Compare(_ent, NamedReferenceList.KeyWordValue, true) == 0)
                        return NamedReferenceList.Parse(_args);
                    else if (String.Compare(_ent, PresentationNamedItem.KeyWordValue, true) == 0)
                        return PresentationNamedItem.Parse(_args);
                    else if (String.Compare(_ent, TwoValueMeasure.KeyWordValue, true) == 0)
                        return TwoValueMeasure.Parse(_args);
                    // Unmatched 'C' names fall out of the switch here and are tried against the
                    // shared tests.
                    break;

                // A name such as "IFCDIRECTION" has 'D' at index 3 and lands in this branch.
                case 'D':

                    // The comparison is culture-aware string comparison with case ignored, not an
                    // ordinal test; the keyword strings themselves come from the entity classes.
                    if (String.Compare(_ent, IfcDirection.DirectionKeyWord, true) == 0)
                        return IfcDirection.Parse(_args);
                    else if (String.Compare(_ent, DamperDevice.DamperKeyWord, true) == 0)
                        return DamperDevice.Parse(_args);
                    else if (String.Compare(_ent, DamperType.DamperTypeKeyWord, true) == 0)
                        return DamperType.Parse(_args);
                    else if (String.Compare(_ent, StepDateReference.DateReferenceKeyWord, true) == 0)
                        return StepDateReference.Parse(_args);
                    else if (String.Compare(_ent, IfcDerivedProfileDef.DerivedKeyWord, true) == 0)
                        return IfcDerivedProfileDef.Parse(_args);
                    else if (String.Compare(_ent, DerivedUnit.DerivedUnitKeyword, true) == 0)
                        return DerivedUnit.Parse(_args);
                    else if (String.Compare(_ent, DerivedUnitElement.derivedElementKeyword, true) == 0)
                        return DerivedUnitElement.Parse(_args);
                    else if (String.Compare(_ent, DimensionalExponents.ExponentsKeyWord, true) == 0)
                        return DimensionalExponents.Parse(_args);
                    else if (String.Compare(_ent, DiscreteAccessory.DiscreteAccessoryKeyWord, true) == 0)
                        return DiscreteAccessory.Parse(_args);
                    else if (String.Compare(_ent, IfcDiscreteAccessoryType.DiscreteAccessoryTypeKeyWord, true) == 0)
                        return IfcDiscreteAccessoryType.Parse(_args);
                    else if (String.Compare(_ent, DistributionChamberElement.DistributionChamberKeyWord, true) == 0)
                        return DistributionChamberElement.Parse(_args);
                    else if (String.Compare(_ent, DistributionChamberElementType.DistributionChamberTypeKeyWord, true) == 0)
                        return DistributionChamberElementType.Parse(_args);
                    else if (String.Compare(_ent, IfcDistributionControlElement.ControlElementKeyWord, true) == 0)
                        return IfcDistributionControlElement.Parse(_args);
                    else if (String.Compare(_ent, IfcDistributionFlowElement.FlowElementKeyWord, true) == 0)
                        return IfcDistributionFlowElement.Parse(_args);
                    else if (String.Compare(_ent, IfcDistributionPort.KeyWordValue, true) == 0)
                        return IfcDistributionPort.Parse(_args);
                    else if (String.Compare(_ent, IfcDistributionConduit.KeyWordValue, true) == 0)
                        return IfcDistributionConduit.Parse(_args);
                    else if (String.Compare(_ent, IfcDistributionSystem.DistributionSystemKeyWord, true) == 0)
                        return IfcDistributionSystem.Parse(_args);
                    else if (String.Compare(_ent, IfcDocumentInformation.KeyWordValue, true) == 0)
                        return IfcDocumentInformation.Parse(_args);
                    else if (String.Compare(_ent, IfcDocumentReference.KeyWordValue, true) == 0)
                        return IfcDocumentReference.Parse(_args);
                    else if (String.Compare(_ent, IfcDoor.KeywordText, true) == 0)
                        return IfcDoor.Parse(_args);
                    else if (String.Compare(_ent, DoorStandardCase.DoorStandardCaseKeyWord, true) == 0)
                        return DoorStandardCase.Parse(_args);
                    else if (String.Compare(_ent, IfcDoorLiningProperties.KeywordText, true) == 0)
                        return IfcDoorLiningProperties.Parse(_args);
                    else if (String.Compare(_ent, IfcDoorPanelProperties.KeywordText, true) == 0)
                        return IfcDoorPanelProperties.Parse(_args);
                    else if (String.Compare(_ent, DoorStandardCase.DoorStandardCaseKeyWord, true) == 0)
                        return DoorStandardCase.Parse(_args);
                    else if (String.Compare(_ent, TypeKeywords.KeywordText, true) == 0)
                        return TypeKeywords.Parse(_args);
                    else if (String.Compare(_ent, IfcDoorType.DoorTypeKeyword, true) == 0)
                        return IfcDoorType.Parse(_args);
                    else if (String.Compare(_ent, SimpleStyle.SimpleStyleKeyword, true) == 0)
                        return SimpleStyle.Parse(_args);
                    else if (String.Compare(_ent, ColourRgbStyle.ColourRgbStyleKeyword, true) == 0)
                        return ColourRgbStyle.Parse(_args);
                    else if (String.Compare(_ent, ColourRgbStyle.ColourRgbStyleKeyword, true) == 0)
                        return ColourRgbStyle.Parse(_args);
                    else if (String.Compare(_ent, IfcDuctFitting.DuctFittingKeyword, true) == 0)
                        return IfcDuctFitting.Parse(_args);
                    else if (String.Compare(_ent, IfcDuctFittingType.DuctFittingTypeKeyword, true) == 0)
                        return IfcDuctFittingType.Parse(_args);
                    else if (String.Compare(_ent, IfcDuctSegment.DuctSegmentKeyword, true) == 0)
                        return IfcDuctSegment.Parse(_args);
                    else if (String.Compare(_ent, IfcDuctSegmentType.DuctSegmentTypeKeyword, true) == 0)
                        return IfcDuctSegmentType.Parse(_args);
                    // No 'D' keyword matched; the shared tests below the switch come next.
                    break;

                // A name such as "IFCEXTRUDEDAREASOLID" has 'E' at index 3 and is tested here.
                case 'E':

                    // The first test of this branch decides for that keyword with one comparison;
                    // every later keyword waits for all comparisons above it.
                    if (String.Compare(_ent, IfcExtrudedAreaSolid.keyWordText, true) == 0)
                        return IfcExtrudedAreaSolid.Parse(_args);
                    else if (String.Compare(_ent, IfcEdge.EdgeKeyWord, true) == 0)
                        return IfcEdge.Parse(_args);
                    else if (String.Compare(_ent, IfcEdgeCurve.EdgeCurveKeyWord, true) == 0)
                        return IfcEdgeCurve.Parse(_args);
                    else if (String.Compare(_ent, IfcEdgeLoop.EdgeLoopKeyWord, true) == 0)
                        return IfcEdgeLoop.Parse(_args);
                    else if (String.Compare(_ent, IfcElectricAppliance.ElectricApplianceKeyword, true) == 0)
                        return IfcElectricAppliance.Parse(_args);
                    else if (String.Compare(_ent, IfcElectricApplianceType.ApplianceTypeKeyWord, true) == 0)
                        return IfcElectricApplianceType.Parse(_args);
                    else if (String.Compare(_ent, ElectricDistributionBoard.DistributionBoardKeyWord, true) == 0)
                        return ElectricDistributionBoard.Parse(_args);
                    else if (String.Compare(_ent, ElectricDistributionBoardType.DistributionBoardTypeKeyWord, true) == 0)
                        return ElectricDistributionBoardType.Parse(_args);
                    else if (String.Compare(_ent, ElectricFlowStorageDevice.StorageDeviceKeyWord, true) == 0)
                        return ElectricFlowStorageDevice.Parse(_args);
                    else if (String.Compare(_ent, ElectricFlowStorageDeviceType.StorageDeviceTypeKeyWord, true) == 0)
                        return ElectricFlowStorageDeviceType.Parse(_args);
                    else if (String.Compare(_ent, ElectricGenerator.GeneratorKeyWord, true) == 0)
                        return ElectricGenerator.Parse(_args);
                    else if (String.Compare(_ent, ElectricGeneratorType.GeneratorTypeKeyWord, true) == 0)
                        return ElectricGeneratorType.Parse(_args);
                    else if (String.Compare(_ent, ElectricMotor.MotorKeyWord, true) == 0)
                        return ElectricMotor.Parse(_args);
                    else if (String.Compare(_ent, ElectricMotorType.MotorTypeKeyWord, true) == 0)
                        return ElectricMotorType.Parse(_args);
                    else if (String.Compare(_ent, ElectricTimeControl.TimeControlKeyWord, true) == 0)
                        return ElectricTimeControl.Parse(_args);
                    else if (String.Compare(_ent, ElectricTimeControlType.TimeControlTypeKeyWord, true) == 0)
                        return ElectricTimeControlType.Parse(_args);
                    else if (String.Compare(_ent, IfcElementQuantity.KeyWordName, true) == 0)
                        return IfcElementQuantity.Parse(_args);
                    else if (String.Compare(_ent, IfcElementAssembly.AssemblyKeyWord, true) == 0)
                        return IfcElementAssembly.Parse(_args);
                    else if (String.Compare(_ent, IfcElementAssemblyType.AssemblyTypeKeyWord, true) == 0)
                        return IfcElementAssemblyType.Parse(_args);
                    else if (String.Compare(_ent, IfcEllipse.EllipseKeyWord, true) == 0)
                        return IfcEllipse.Parse(_args);
                    else if (String.Compare(_ent, EllipseProfile.EllipseKeyword, true) == 0)
                        return EllipseProfile.Parse(_args);
                    else if (String.Compare(_ent, IfcEnergyConversionDevice.EnergyConversionDeviceKeyWord, true) == 0)
                        return IfcEnergyConversionDevice.Parse(_args);
                    else if (String.Compare(_ent, EngineDevice.EngineKeyWord, true) == 0)
                        return EngineDevice.Parse(_args);
                    else if (String.Compare(_ent, EngineType.EngineTypeKeyWord, true) == 0)
                        return EngineType.Parse(_args);
                    else if (String.Compare(_ent, EvaporativeCooler.CoolerKeyWord, true) == 0)
                        return EvaporativeCooler.Parse(_args);
                    else if (String.Compare(_ent, EvaporativeCoolerType.CoolerTypeKeyWord, true) == 0)
                        return EvaporativeCoolerType.Parse(_args);
                    else if (String.Compare(_ent, EvaporatorDevice.EvaporatorDeviceKeyWord, true) == 0)
                        return EvaporatorDevice.Parse(_args);
                    else if (String.Compare(_ent, EvaporatorType.EvaporatorKeyWord, true) == 0)
                        return EvaporatorType.Parse(_args);
                    else if (String.Compare(_ent, MaterialLayers.MaterialLayersKeyWord, true) == 0)
                        return MaterialLayers.Parse(_args);
                    else if (String.Compare(_ent, IfcExternalReferenceRelationship.RelationshipKeyWord, true) == 0)
                        return IfcExternalReferenceRelationship.Parse(_args);
                    else if (String.Compare(_ent, IfcExternalSpatialElement.SpatialElementKeyWord, true) == 0)
                        return IfcExternalSpatialElement.Parse(_args);
                    else if (String.Compare(_ent, IfcExtrudedAreaSolidTapered.TaperedKeyWord, true) == 0)
                        return IfcExtrudedAreaSolidTapered.Parse(_args);
                    // Unmatched 'E' names fall out of the switch and are tried against the shared
                    // tests.
                    break;

                // A name such as "IFCFACE" has 'F' at index 3 and is tested here, as is every name
                // whose fourth character is 'F'.
                case 'F':

                    // Each branch returns straight from the matching line, so nothing after a
                    // match in this branch runs.
                    if (String.Compare(_ent, IfcFace.mstrKeyWord, true) == 0)
                        return IfcFace.Parse(_args);
                    else if (String.Compare(_ent, IfcFaceOuterBound.OuterBoundKeyword, true) == 0)
                        return IfcFaceOuterBound.Parse(_args);
                    else if (String.Compare(_ent, IfcFaceBound.FaceBoundKeyWord, true) == 0)
                        return IfcFaceBound.Parse(_args);
                    else if (String.Compare(_ent, IfcFaceBasedSurfaceModel.FaceBasedKeyWord, true) == 0)
                        return IfcFaceBasedSurfaceModel.Parse(_args);
                    else if (String.Compare(_ent, IfcFaceSurface.mstrKeyWord, true) == 0)
                        return IfcFaceSurface.Parse(_args);
                    else if (String.Compare(_ent, IfcFacetedBrep.FacetedBrepKeyword, true) == 0)
                        return IfcFacetedBrep.Parse(_args);
                    else if (String.Compare(_ent, IfcFacetedBrepWithVoids.VoidedBrepKeyword, true) == 0)
                        return IfcFacetedBrepWithVoids.Parse(_args);
                    else if (String.Compare(_ent, IfcFacetedBrepWithVoids.VoidedBrepKeyword, true) == 0)
                        return IfcFacetedBrepWithVoids.Parse(_args);
                    else if (String.Compare(_ent, FanDevice.FanKeyWord, true) == 0)
                        return FanDevice.Parse(_args);
                    else if (String.Compare(_ent, FanType.FanTypeKeyWord, true) == 0)
                        return FanType.Parse(_args);
                    else if (String.Compare(_ent, FastenerElement.FastenerKeyWord, true) == 0)
                        return FastenerElement.Parse(_args);
                    else if (String.Compare(_ent, FastenerType.FastenerTypeKeyWord, true) == 0)
                        return FastenerType.Parse(_args);
                    else if (String.Compare(_ent, StyleReferenceList.KeyWordValue, true) == 0)
                        return StyleReferenceList.Parse(_args);
                    else if (String.Compare(_ent, FilterDevice.FilterKeyWord, true) == 0)
                        return FilterDevice.Parse(_args);
                    else if (String.Compare(_ent, FilterType.FilterTypeKeyWord, true) == 0)
                        return FilterType.Parse(_args);
                    else if (String.Compare(_ent, IfcFireSuppressionTerminal.FireSuppressionKeyWord, true) == 0)
                        return IfcFireSuppressionTerminal.Parse(_args);
                    else if (String.Compare(_ent, IfcFireSuppressionTerminalType.FireSuppressionTypeKeyWord, true) == 0)
                        return IfcFireSuppressionTerminalType.Parse(_args);
                    else if (String.Compare(_ent, IfcFixedReferenceSweptAreaSolid.FixedReferenceKeyword, true) == 0)
                        return IfcFixedReferenceSweptAreaSolid.Parse(_args);
                    else if (String.Compare(_ent, FlowElementSubType.FlowElementSubTypeKeyWord, true) == 0)
                        return FlowElementSubType.Parse(_args);
                    else if (String.Compare(_ent, IfcDistributionElementType.KeyWordText2, true) == 0)
                        return IfcDistributionElementType.Parse(_args);
                    else if (String.Compare(_ent, PortedFlowElement.FlowElementKeyword, true) == 0)
                        return PortedFlowElement.Parse(_args);
                    else if (String.Compare(_ent, IfcDistributionElementType.KeyWordText2, true) == 0)
                        return IfcDistributionElementType.Parse(_args);
                    else if (String.Compare(_ent, IfcFlowInstrument.FlowInstrumentKeyWord, true) == 0)
                        return IfcFlowInstrument.Parse(_args);
                    else if (String.Compare(_ent, IfcFlowInstrumentType.FlowInstrumentTypeKeyWord, true) == 0)
                        return IfcFlowInstrumentType.Parse(_args);
                    else if (String.Compare(_ent, FlowMeter.FlowMeterKeyWord, true) == 0)
                        return FlowMeter.Parse(_args);
                    else if (String.Compare(_ent, FlowMeterType.FlowMeterTypeKeyWord, true) == 0)
                        return FlowMeterType.Parse(_args);
                    else if (String.Compare(_ent, FlowMovingElement.FlowMovingKeyWord, true) == 0)
                        return FlowMovingElement.Parse(_args);
                    else if (String.Compare(_ent, IfcFlowSegment.SegmentKeyword, true) == 0)
                        return IfcFlowSegment.Parse(_args);
                    else if (String.Compare(_ent, DistributionElement.ElementKeyWord, true) == 0)
                        return DistributionElement.Parse(_args);
                    else if (String.Compare(_ent, IfcFlowTerminal.FlowTerminalKeyWord, true) == 0)
                        return IfcFlowTerminal.Parse(_args);
                    else if (String.Compare(_ent, IfcFlowTreatmentDevice.FlowTreatmentDeviceKeyword, true) == 0)
                        return IfcFlowTreatmentDevice.Parse(_args);
                    else if (String.Compare(_ent, IfcFooting.FootingKeyWord, true) == 0)
                        return IfcFooting.Parse(_args);
                    else if (String.Compare(_ent, IfcFootingType.FootingTypeKeyWord, true) == 0)
                        return IfcFootingType.Parse(_args);
                    else if (String.Compare(_ent, IfcFurnishingElement.ElementKeyWord, true) == 0)
                        return IfcFurnishingElement.Parse(_args);
                    else if (String.Compare(_ent, IfcFurnishingElementType.ElementTypeKeyWord, true) == 0)
                        return IfcFurnishingElementType.Parse(_args);
                    else if (String.Compare(_ent, FurnitureElement.FurnitureKeyWord, true) == 0)
                        return FurnitureElement.Parse(_args);
                    else if (String.Compare(_ent, GenericEntity.GenericKeyWord, true) == 0)
                        return GenericEntity.Parse(_args);
                    else if (String.Compare(_ent, IfcFurnitureType.FurnitureTypeKeyWord, true) == 0)
                        return IfcFurnitureType.Parse(_args);
                    // No 'F' keyword matched; the shared tests below decide between a Parse call
                    // and null.
                    break;

                // A name such as "IFCGRID" has 'G' at index 3 and is tested here.
                case 'G':

                    // The tests run in sequence, so a keyword listed twice can only ever match at
                    // its first listing.
                    if (String.Compare(_ent, IfcGasTerminalType.GasTerminalKeyWord, true) == 0)
                        return IfcGasTerminalType.Parse(_args);
                    else if (String.Compare(_ent, IfcGeneralProfileProperties.mKW, true) == 0)
                        return IfcGeneralProfileProperties.Parse(_args);
                    else if (String.Compare(_ent, MaterialColour.ColourKeyWord, true) == 0)
                        return MaterialColour.Parse(_args);
                    else if (String.Compare(_ent, IfcGeographicElement.GeographicElementKeyWord, true) == 0)
                        return IfcGeographicElement.Parse(_args);
                    else if (String.Compare(_ent, IfcGeographicElementType.GeographicElementTypeKeyWord, true) == 0)
                        return IfcGeographicElementType.Parse(_args);
                    else if (String.Compare(_ent, IfcGeometricRepresentationContext.GeometricContextKeyWord, true) == 0)
                        return IfcGeometricRepresentationContext.Parse(_args);
                    else if (String.Compare(_ent, IfcGeometricCurveSet.SurfaceKeyword, true) == 0)
                        return IfcGeometricCurveSet.Parse(_args);
                    else if (String.Compare(_ent, IfcGeometricRepresentationSubContext.GeometricSubContextKeyWord, true) == 0)
                        return IfcGeometricRepresentationSubContext.Parse(_args);
                    else if (String.Compare(_ent, IfcGeometricSet.KeywordName, true) == 0)
                        return IfcGeometricSet.Parse(_args);
                    else if (String.Compare(_ent, IfcGrid.GridKeyWord, true) == 0)
                        return IfcGrid.Parse(_args);
                    else if (String.Compare(_ent, IfcGridAxis.GridLineKeyWord, true) == 0)
                        return IfcGridAxis.Parse(_args);
                    else if (String.Compare(_ent, LocalPlacement.LocalPlacementKeyWord, true) == 0)
                        return LocalPlacement.Parse(_args);
                    else if (String.Compare(_ent, IfcGroup.GroupKeyWord, true) == 0)
                        return IfcGroup.Parse(_args);
                    // Unmatched 'G' names fall out of the switch here.
                    break;

                // Names with 'H' at index 3 are tested in this short branch.
                case 'H':

                    // A match returns immediately; only a name that matches none of these five
                    // keywords reaches the break.
                    if (String.Compare(_ent, ClippingPlane.HalfSpaceKeyword, true) == 0)
                        return ClippingPlane.Parse(_args);
                    else if (String.Compare(_ent, HeatExchanger.HeatExchangerKeyWord, true) == 0)
                        return HeatExchanger.Parse(_args);
                    else if (String.Compare(_ent, HeatExchangerType.HeatExchangerTypeKeyWord, true) == 0)
                        return HeatExchangerType.Parse(_args);
                    else if (String.Compare(_ent, Humidifier.HumidifierKeyWord, true) == 0)
                        return Humidifier.Parse(_args);
                    else if (String.Compare(_ent, HumidifierType.HumidifierTypeKeyWord, true) == 0)
                        return HumidifierType.Parse(_args);
                    // No 'H' keyword matched; the shared tests come next.
                    break;

                // Names with 'I' at index 3 are tested here; a name like "IFCI" with exactly four
                // characters reaches this branch too.
                case 'I':

                    // The first equal keyword wins, and its class's Parse builds the entity from
                    // the argument text alone.
                    if (String.Compare(_ent, IfcIndexedColourMap.KeyWordValue, true) == 0)
                        return IfcIndexedColourMap.Parse(_args);
                    else if (String.Compare(_ent, IfcIndexedPolyCurve.IndexedKeyword, true) == 0)
                        return IfcIndexedPolyCurve.Parse(_args);
                    else if (String.Compare(_ent, IndexedTextureMap.TextureMapKeyWord, true) == 0)
                        return IndexedTextureMap.Parse(_args);
                    else if (String.Compare(_ent, IfcIShapeProfileDef.mKW, true) == 0)
                        return IfcIShapeProfileDef.Parse(_args);
                    else if (String.Compare(_ent, ImageTexture.ImageTextureKeyWord, true) == 0)
                        return ImageTexture.Parse(_args);
                    // Unmatched 'I' names continue to the shared tests.
                    break;

                // Names with 'J' at index 3 are tested against two keywords only.
                case 'J':

                    // A name that equals neither keyword falls through to the break and on to the
                    // shared tests.
                    if (String.Compare(_ent, JunctionBox.JunctionBoxKeyWord, true) == 0)
                        return JunctionBox.Parse(_args);
                    else if (String.Compare(_ent, JunctionBoxType.JunctionBoxTypeKeyWord, true) == 0)
                        return JunctionBoxType.Parse(_args);
                    // No 'J' keyword matched; control leaves the switch.
                    break;

                // A name such as "IFCLOCALPLACEMENT" has 'L' at index 3 and is tested here.
                case 'L':

                    // Being tested first, this keyword is matched with a single comparison.
                    if (String.Compare(_ent, IfcLocalPlacement.PlacementKeyword, true) == 0)
                        return IfcLocalPlacement.Parse(_args);
                    else if (String.Compare(_ent, IfcLagTime.LagTimeKeyWord, true) == 0)
                        return IfcLagTime.Parse(_args);
                    else if (String.Compare(_ent, LaborResource.LaborResourceKeyWord, true) == 0)
                        return LaborResource.Parse(_args);
                    else if (String.Compare(_ent, IfcLamp.LampKeyWord, true) == 0)
                        return IfcLamp.Parse(_args);
                    else if (String.Compare(_ent, LampType.LampTypeKeyWord, true) == 0)
                        return LampType.Parse(_args);
                    else if (String.Compare(_ent, ExternalInformationEntity.ExternalInformationKeyword, true) == 0)
                        return ExternalInformationEntity.Parse(_args);
                    else if (String.Compare(_ent, IfcLibraryReference.ExternalReferenceKeyword, true) == 0)
                        return IfcLibraryReference.Parse(_args);
                    else if (String.Compare(_ent, IfcLightFixture.LightFixtureKeyword, true) == 0)
                        return IfcLightFixture.Parse(_args);
                    else if (String.Compare(_ent, IfcLightFixtureType.LightFixtureTypeKeyword, true) == 0)
                        return IfcLightFixtureType.Parse(_args);
                    else if (String.Compare(_ent, LineEntity.LineKeyword, true) == 0)
                        return LineEntity.Parse(_args);
                    else if (String.Compare(_ent, IfcLineSegment2D.LineSegmentKeyword, true) == 0)
                        return IfcLineSegment2D.Parse(_args);
                    else if (String.Compare(_ent, ScalarPropertyEntity.ScalarKeyword, true) == 0)
                        return ScalarPropertyEntity.Parse(_args);
                    else if (String.Compare(_ent, IfcLoop.LoopKeyWord, true) == 0)
                        return IfcLoop.Parse(_args);
                    else if (String.Compare(_ent, IfcLShapeProfileDef.KeyWordText, true) == 0)
                        return IfcLShapeProfileDef.Parse(_args);
                    // Unmatched 'L' names go on to the shared tests below the switch.
                    break;

                // A name such as "IFCMAPPEDITEM" has 'M' at index 3 and is tested here.
                case 'M':

                    // The order of the tests decides which Parse runs if two classes happen to
                    // carry the same keyword text.
                    if (String.Compare(_ent, TransformEntity.TransformKeyword, true) == 0)
                        return TransformEntity.Parse(_args);
                    else if (String.Compare(_ent, IfcMappedItem.MappedItemKeyword, true) == 0)
                        return IfcMappedItem.Parse(_args);
                    else if (String.Compare(_ent, IfcMaterial.mKW, true) == 0)
                        return IfcMaterial.Parse(_args);
                    else if (String.Compare(_ent, MaterialClassification.ClassificationKeyWord, true) == 0)
                        return MaterialClassification.Parse(_args);
                    else if (String.Compare(_ent, IfcMaterialConstituent.ConstituentKeyWord, true) == 0)
                        return IfcMaterialConstituent.Parse(_args);
                    else if (String.Compare(_ent, IfcMaterialConstituentSet.ConstituentSetKeyWord, true) == 0)
                        return IfcMaterialConstituentSet.Parse(_args);
                    else if (String.Compare(_ent, IfcMaterialDefinitionRepresentation.MaterialKeyword, true) == 0)
                        return IfcMaterialDefinitionRepresentation.Parse(_args);
                    else if (String.Compare(_ent, IfcMaterialLayer.KeyWordValue, true) == 0)
                        return IfcMaterialLayer.Parse(_args);
                    else if (String.Compare(_ent, IfcMaterialLayerSet.KeyWordValue, true) == 0)
                        return IfcMaterialLayerSet.Parse(_args);
                    else if (String.Compare(_ent, MaterialLayerSetUsage.KeyWordValue, true) == 0)
                        return MaterialLayerSetUsage.Parse(_args);
                    else if (String.Compare(_ent, DirectedMaterialLayerSet.KeyWordValue2, true) == 0)
                        return DirectedMaterialLayerSet.Parse(_args);
                    else if (String.Compare(_ent, DirectedMaterialLayer.LayerKeyWord, true) == 0)
                        return DirectedMaterialLayer.Parse(_args);
                    else if (String.Compare(_ent, MaterialSelection.MaterialSelectionKeyWord, true) == 0)
                        return MaterialSelection.Parse(_args);
                    else if (String.Compare(_ent, IfcMaterialProfile.ProfileKeyWord, true) == 0)
                        return IfcMaterialProfile.Parse(_args);
                    else if (String.Compare(_ent, IfcMaterialProfileSet.ProfileSetKeyWord, true) == 0)
                        return IfcMaterialProfileSet.Parse(_args);
                    else if (String.Compare(_ent, IfcMaterialProfileSetUsage.mKW, true) == 0)
                        return IfcMaterialProfileSetUsage.Parse(_args);
                    else if (String.Compare(_ent, IfcMaterialProfileSetUsageTapering.TaperingKeyWord, true) == 0)
                        return IfcMaterialProfileSetUsageTapering.Parse(_args);
                    else if (String.Compare(_ent, IfcMaterialProfileWithOffsets.OffsetsKeyWord, true) == 0)
                        return IfcMaterialProfileWithOffsets.Parse(_args);
                    else if (String.Compare(_ent, IfcMaterialProperties.PropertiesKeyWord, true) == 0)
                        return IfcMaterialProperties.Parse(_args);
                    else if (String.Compare(_ent, IfcMeasureWithUnit.KeyWordName, true) == 0)
                        return IfcMeasureWithUnit.Parse(_args);
                    else if (String.Compare(_ent, MechanicalFastener.FastenerKeyWord, true) == 0)
                        return MechanicalFastener.Parse(_args);
                    else if (String.Compare(_ent, IfcMechanicalFastener.KeywordText, true) == 0)
                        return IfcMechanicalFastener.Parse(_args);
                    else if (String.Compare(_ent, ProductVariantType.TypeKeywordText, true) == 0)
                        return ProductVariantType.Parse(_args);
                    else if (String.Compare(_ent, MechanicalMaterial.MaterialKeyWord, true) == 0)
                        return MechanicalMaterial.Parse(_args);
                    else if (String.Compare(_ent, MedicalDevice.KeywordText, true) == 0)
                        return MedicalDevice.Parse(_args);
                    else if (String.Compare(_ent, MemberVariant.KeywordText, true) == 0)
                        return MemberVariant.Parse(_args);
                    else if (String.Compare(_ent, MemberVariantType.TypeKeywordText, true) == 0)
                        return MemberVariantType.Parse(_args);
                    else if (String.Compare(_ent, IfcMember.KeywordText, true) == 0)
                        return IfcMember.Parse(_args);
                    else if (String.Compare(_ent, IfcMemberType.MemberTypeKeyWord, true) == 0)
                        return IfcMemberType.Parse(_args);
                    else if (String.Compare(_ent, IfcMemberStandardCase.MemberStandardCaseKeyWord, true) == 0)
                        return IfcMemberStandardCase.Parse(_args);
                    else if (String.Compare(_ent, IfcMetric.MetricKeyWord, true) == 0)
                        return IfcMetric.Parse(_args);
                    else if (String.Compare(_ent, MirroredProfileDef.MirroredKeyWord, true) == 0)
                        return MirroredProfileDef.Parse(_args);
                    else if (String.Compare(_ent, MonetaryUnit.monetaryKeyword, true) == 0)
                        return MonetaryUnit.Parse(_args);
                    else if (String.Compare(_ent, MotorConnection.MotorConnectionKeyWord, true) == 0)
                        return MotorConnection.Parse(_args);
                    else if (String.Compare(_ent, MotorConnectionType.MotorConnectionTypeKeyWord, true) == 0)
                        return MotorConnectionType.Parse(_args);
                    // No 'M' keyword matched; the shared tests come next.
                    break;

                // A name such as "IFCOPENINGELEMENT" has 'O' at index 3 and is tested here.
                case 'O':

                    // A match returns at once; otherwise every test in this branch is tried before
                    // the break.
                    if (String.Compare(_ent, IfcObjective.ObjectiveKeyWord, true) == 0)
                        return IfcObjective.Parse(_args);
                    else if (String.Compare(_ent, ConnectedFaceSetBrep.FaceSetKeyword, true) == 0)
                        return ConnectedFaceSetBrep.Parse(_args);
                    else if (String.Compare(_ent, IfcOpeningElement.OpeningKeyWord, true) == 0)
                        return IfcOpeningElement.Parse(_args);
                    else if (String.Compare(_ent, IfcOpeningStandardCase.OpeningStandardCaseKeyWord, true) == 0)
                        return IfcOpeningStandardCase.Parse(_args);
                    else if (String.Compare(_ent, ResourceDefinition.KeyWordText, true) == 0)
                        return ResourceDefinition.Parse(_args);
                    else if (String.Compare(_ent, IfcOrientedEdge.OrientedEdgeKeyword, true) == 0)
                        return IfcOrientedEdge.Parse(_args);
                    else if (String.Compare(_ent, IfcOutlet.KeyWordExtended, true) == 0)
                        return IfcOutlet.Parse(_args);
                    else if (String.Compare(_ent, OutletTerminalType.KeyWordText4, true) == 0)
                        return OutletTerminalType.Parse(_args);
                    else if (String.Compare(_ent, ChangeRecord.KeyWordText, true) == 0)
                        return ChangeRecord.Parse(_args);
                    // Unmatched 'O' names fall out of the switch here.
                    break;

                // A name such as "IFCPROPERTYSET" has 'P' at index 3 and is tested in this branch.
                case 'P':

                    // One test in this branch compares the name with a looked-up resource string
                    // rather than a class keyword field, and a match there goes to
                    // IfcProfileDef.Parse.
                    if (String.Compare(_ent, IfcPropertySingleValue.mKW, true) == 0)
                        return IfcPropertySingleValue.Parse(_args);
                    else if (String.Compare(_ent, IfcPolyloop.KeyWordValue, true) == 0)
                        return IfcPolyloop.Parse(_args);
                    else if (String.Compare(_ent, IfcPropertySet.PropertySetKeyWord, true) == 0)
                        return IfcPropertySet.Parse(_args);
                    else if (String.Compare(_ent, IfcProductDefinitionShape.ProductDefinitionKeyWord, true) == 0)
                        return IfcProductDefinitionShape.Parse(_args);
                    else if (String.Compare(_ent, ResourceStrings.LookupString(7141), true) == 0)
                        return IfcProfileDef.Parse(_args);
                    else if (String.Compare(_ent, FaceBoundSet.KeyWordText, true) == 0)
                        return FaceBoundSet.Parse(_args);
                    else if (String.Compare(_ent, IfcPerson.PersonKeyWord, true) == 0)
                        return IfcPerson.Parse(_args);
                    else if (String.Compare(_ent, PersonAndOrganization.PersonAndOrganizationKeyWord, true) == 0)
                        return PersonAndOrganization.Parse(_args);
                    else if (String.Compare(_ent, IfcPile.PileKeyWord, true) == 0)
                        return IfcPile.Parse(_args);
                    else if (String.Compare(_ent, IfcPileType.PileTypeKeyWord, true) == 0)
                        return IfcPileType.Parse(_args);
                    else if (String.Compare(_ent, IfcPipeFitting.altKeyWord, true) == 0)
                        return IfcPipeFitting.Parse(_args);
                    else if (String.Compare(_ent, IfcPipeFittingType.typeKeyWord, true) == 0)
                        return IfcPipeFittingType.Parse(_args);
                    else if (String.Compare(_ent, IfcPipeSegment.altKeyWord, true) == 0)
                        return IfcPipeSegment.Parse(_args);
                    else if (String.Compare(_ent, IfcPipeSegmentType.typeKeyWord, true) == 0)
                        return IfcPipeSegmentType.Parse(_args);
                    else if (String.Compare(_ent, IndexedEllipse.IndexedEllipseKeyword, true) == 0)
                        return IndexedEllipse.Parse(_args);
                    else if (String.Compare(_ent, EllipseCurve.EllipseKeyword, true) == 0)
                        return EllipseCurve.Parse(_args);
                    else if (String.Compare(_ent, IfcPlane.PlaneKeyword, true) == 0)
                        return IfcPlane.Parse(_args);
                    else if (String.Compare(_ent, IfcPlate.plateKeyWord, true) == 0)
                        return IfcPlate.Parse(_args);
                    else if (String.Compare(_ent, IfcPlateStandardCase.standardCaseKeyWord, true) == 0)
                        return IfcPlateStandardCase.Parse(_args);
                    else if (String.Compare(_ent, IfcPlateType.typeKeyWord, true) == 0)
                        return IfcPlateType.Parse(_args);
                    else if (String.Compare(_ent, CurvePoint.CurvePointKeyword, true) == 0)
                        return CurvePoint.Parse(_args);
                    else if (String.Compare(_ent, CoordinatePoint.CoordinatePointKeyword, true) == 0)
                        return CoordinatePoint.Parse(_args);
                    else if (String.Compare(_ent, PlacedBoundedCurve.PlacedBoundedCurveKeyword, true) == 0)
                        return PlacedBoundedCurve.Parse(_args);
                    else if (String.Compare(_ent, IfcPolyline.KeyWordText, true) == 0)
                        return IfcPolyline.Parse(_args);
                    else if (String.Compare(_ent, IfcPostalAddress.PostalAddressKeyWord, true) == 0)
                        return IfcPostalAddress.Parse(_args);
                    else if (String.Compare(_ent, IfcPresentationLayerAssignment.KeyWordValue, true) == 0)
                        return IfcPresentationLayerAssignment.Parse(_args);
                    else if (String.Compare(_ent, IfcPresentationLayerWithStyle.KeyWordValue3, true) == 0)
                        return IfcPresentationLayerWithStyle.Parse(_args);
                    else if (String.Compare(_ent, PresentationStyleAssignment.KeyWordText, true) == 0)
                        return PresentationStyleAssignment.Parse(_args);
                    else if (String.Compare(_ent, IfcProductRepresentation.ProductKeyword, true) == 0)
                        return IfcProductRepresentation.Parse(_args);
                    else if (String.Compare(_ent, IfcProfileProperties.mKW, true) == 0)
                        return IfcProfileProperties.Parse(_args);
                    else if (String.Compare(_ent, IfcProject.ProjectKeyWord, true) == 0)
                        return IfcProject.Parse(_args);
                    else if (String.Compare(_ent, ProjectionElement.ProjectionKeyWord, true) == 0)
                        return ProjectionElement.Parse(_args);
                    else if (String.Compare(_ent, IfcProjectLibrary.ProjectLibraryKeyWord, true) == 0)
                        return IfcProjectLibrary.Parse(_args);
                    else if (String.Compare(_ent, IfcPropertyBoundedValue.BoundedValueKeyWord, true) == 0)
                        return IfcPropertyBoundedValue.Parse(_args);
                    else if (String.Compare(_ent, PropertyDependency.DependencyKeyWord, true) == 0)
                        return PropertyDependency.Parse(_args);
                    else if (String.Compare(_ent, PropertyEnumeratedValue.EnumeratedValueKeyWord, true) == 0)
                        return PropertyEnumeratedValue.Parse(_args);
                    else if (String.Compare(_ent, PropertyEnumeration.EnumerationKeyWord, true) == 0)
                        return PropertyEnumeration.Parse(_args);
                    else if (String.Compare(_ent, PropertyListValue.ListValueKeyWord, true) == 0)
                        return PropertyListValue.Parse(_args);
                    else if (String.Compare(_ent, IfcPropertyTableValue.KeyWordName, true) == 0)
                        return IfcPropertyTableValue.Parse(_args);
                    else if (String.Compare(_ent, ProtectiveDevice.ProtectiveDeviceKeyWord, true) == 0)
                        return ProtectiveDevice.Parse(_args);
                    else if (String.Compare(_ent, IfcProtectiveDeviceTrippingUnit.TrippingUnitKeyWord, true) == 0)
                        return IfcProtectiveDeviceTrippingUnit.Parse(_args);
                    else if (String.Compare(_ent, ProtectiveDeviceTrippingUnitType.ProtectiveDeviceTrippingUnitTypeKeyWord, true) == 0)
                        return ProtectiveDeviceTrippingUnitType.Parse(_args);
                    else if (String.Compare(_ent, ProtectiveDeviceType.ProtectiveDeviceTypeKeyWord, true) == 0)
                        return ProtectiveDeviceType.Parse(_args);
                    else if (String.Compare(_ent, PumpDevice.PumpKeyWord, true) == 0)
                        return PumpDevice.Parse(_args);
                    else if (String.Compare(_ent, PumpType.PumpTypeKeyWord, true) == 0)
                        return PumpType.Parse(_args);
                    else if (String.Compare(_ent, ProxyObject.ProxyKeyWord, true) == 0)
                        return ProxyObject.Parse(_args);
                    // No 'P' keyword matched; the shared tests below get the name.
                    break;

                // Names with 'Q' at index 3 are tested against the six quantity keywords.
                case 'Q':

                    // Each match returns the parsed entity directly; the branch holds no further
                    // logic.
                    if (String.Compare(_ent, IfcQuantityArea.AreaKeyWord, true) == 0)
                        return IfcQuantityArea.Parse(_args);
                    else if (String.Compare(_ent, IfcQuantityCount.CountKeyWord, true) == 0)
                        return IfcQuantityCount.Parse(_args);
                    else if (String.Compare(_ent, IfcQuantityLength.LengthKeyWord, true) == 0)
                        return IfcQuantityLength.Parse(_args);
                    else if (String.Compare(_ent, IfcQuantityTime.TimeKeyWord, true) == 0)
                        return IfcQuantityTime.Parse(_args);
                    else if (String.Compare(_ent, IfcQuantityVolume.VolumeKeyWord, true) == 0)
                        return IfcQuantityVolume.Parse(_args);
                    else if (String.Compare(_ent, QuantityWeight.WeightKeyWord, true) == 0)
                        return QuantityWeight.Parse(_args);
                    // Unmatched 'Q' names continue below the switch.
                    break;

                // For "IFCRELAGGREGATES", _ent[4] is 'E' and _ent[5] is 'L', so the relationship
                // list runs; "IFCRAILING" has 'A' at index 4 and takes the other list. A name of
                // four or five characters throws when index 4 or 5 is read.
                case 'R':

                    // IfcRelX系とIfcRailXに分岐する
                    if (_ent[4] == 'E' && _ent[5] == 'L')
                    {
                        // Only names with "REL" after "IFC" reach this list, so a relationship
                        // keyword placed in the other list would never be reached.
                        if (String.Compare(_ent, IfcRelDefinesByProperties.PropertiesKeyword, true) == 0)
                            return IfcRelDefinesByProperties.Parse(_args);
                        else if (String.Compare(_ent, IfcRelAggregates.AggregatesKeyWord, true) == 0)
                            return IfcRelAggregates.Parse(_args);
                        else if (String.Compare(_ent, RelAssignsToActor.AssignsKeyWord, true) == 0)
                            return RelAssignsToActor.Parse(_args);
                        else if (String.Compare(_ent, IfcRelAssignsToGroup.GroupKeyWord, true) == 0)
                            return IfcRelAssignsToGroup.Parse(_args);
                        else if (String.Compare(_ent, RelAssignsToGroupByFactor.ByFactorKeyWord, true) == 0)
                            return RelAssignsToGroupByFactor.Parse(_args);
                        else if (String.Compare(_ent, IfcRelAssignsToProduct.AssignsToProductKeyWord, true) == 0)
                            return IfcRelAssignsToProduct.Parse(_args);
                        else if (String.Compare(_ent, RelAssignsToProduct.ProductKeyWord, true) == 0)
                            return RelAssignsToProduct.Parse(_args);
                        else if (String.Compare(_ent, RelAssignsToResource.ResourceKeyWord, true) == 0)
                            return RelAssignsToResource.Parse(_args);
                        else if (String.Compare(_ent, IfcRelAssociatesConstraint.ConstraintKeyWord, true) == 0)
                            return IfcRelAssociatesConstraint.Parse(_args);
                        else if (String.Compare(_ent, IfcRelAssociatesDocument.DocumentKeyWord, true) == 0)
                            return IfcRelAssociatesDocument.Parse(_args);
                        else if (String.Compare(_ent, ExternalItem.ExternalItemKeyWord, true) == 0)
                            return ExternalItem.Parse(_args);
                        else if (String.Compare(_ent, IfcRelAssociatesMaterial.TypeKeyword, true) == 0)
                            return IfcRelAssociatesMaterial.Parse(_args);
                        else if (String.Compare(_ent, ProfileAssociation.TypeKeyword, true) == 0)
                            return ProfileAssociation.Parse(_args);
                        else if (String.Compare(_ent, IfcRelConnectsElements.TypeKeyword, true) == 0)
                            return IfcRelConnectsElements.Parse(_args);
                        else if (String.Compare(_ent, RelConnectsPathElements.PathElementsKeyWord, true) == 0)
                            return RelConnectsPathElements.Parse(_args);
                        else if (String.Compare(_ent, PortLinkRecord.TypeKeyword, true) == 0)
                            return PortLinkRecord.Parse(_args);
                        else if (String.Compare(_ent, IfcRelConnectsPorts.TypeKeyword, true) == 0)
                            return IfcRelConnectsPorts.Parse(_args);
                        else if (String.Compare(_ent, StructuralAssignment.TypeKeyword, true) == 0)
                            return StructuralAssignment.Parse(_args);
                        else if (String.Compare(_ent, ElementMemberLink.ElementKeyword, true) == 0)
                            return ElementMemberLink.Parse(_args);
                        else if (String.Compare(_ent, MemberConnection.MemberKeyword, true) == 0)
                            return MemberConnection.Parse(_args);
                        else if (String.Compare(_ent, TargetedMemberConnection.ConnectionKeyword, true) == 0)
                            return TargetedMemberConnection.Parse(_args);
                        else if (String.Compare(_ent, ElementContainment.ContainmentKeyword, true) == 0)
                            return ElementContainment.Parse(_args);
                        else if (String.Compare(_ent, IfcRelContainedInSpatialStructure.KeyWordValue, true) == 0)
                            return IfcRelContainedInSpatialStructure.Parse(_args);
                        else if (String.Compare(_ent, IfcRelCoversBldgElements.EntityKeyword, true) == 0)
                            return IfcRelCoversBldgElements.Parse(_args);
                        else if (String.Compare(_ent, IfcRelCoversSpaces.SpaceKeyword, true) == 0)
                            return IfcRelCoversSpaces.Parse(_args);
                        else if (String.Compare(_ent, IfcRelDeclares.EntityKeyword, true) == 0)
                            return IfcRelDeclares.Parse(_args);
                        else if (String.Compare(_ent, IfcRelDefinesByObject.EntityKeyword, true) == 0)
                            return IfcRelDefinesByObject.Parse(_args);
                        else if (String.Compare(_ent, IfcRelDefinesByType.TypeKeyword, true) == 0)
                            return IfcRelDefinesByType.Parse(_args);
                        else if (String.Compare(_ent, IfcRelFillsElement.ConnectionKeyword, true) == 0)
                            return IfcRelFillsElement.Parse(_args);
                        else if (String.Compare(_ent, IfcRelNests.cKeyWord, true) == 0)
                            return IfcRelNests.Parse(_args);
                        else if (String.Compare(_ent, IfcRelSequence.SequenceKeyWord, true) == 0)
                            return IfcRelSequence.Parse(_args);
                        else if (String.Compare(_ent, IfcRelServicesBuildings.ServicesKeyWord, true) == 0)
                            return IfcRelServicesBuildings.Parse(_args);
                        else if (String.Compare(_ent, IfcRelSpaceBoundary.SpaceBoundaryKeyWord, true) == 0)
                            return IfcRelSpaceBoundary.Parse(_args);
                        else if (String.Compare(_ent, IfcRelSpaceBoundary1stLevel.FirstLevelKeyWord, true) == 0)
                            return IfcRelSpaceBoundary1stLevel.Parse(_args);
                        else if (String.Compare(_ent, IfcRelSpaceBoundary2ndLevel.SecondLevelKeyWord, true) == 0)
                            return IfcRelSpaceBoundary2ndLevel.Parse(_args);
                        else if (String.Compare(_ent, IfcRelVoidsElement.VoidsElementKeyword, true) == 0)
                            return IfcRelVoidsElement.Parse(_args);
                    }
                    else
                    {
                        // The last test of this list compares with a looked-up resource string and
                        // sends a match to IfcRationalBSplineSurfaceWithKnots.Parse, a second
                        // keyword test for that class.
                        if (String.Compare(_ent, IfcRailing.RailingKeyWord, true) == 0)
                            return IfcRailing.Parse(_args);
                        else if (String.Compare(_ent, IfcRailingType.RailingTypeKeyWord, true) == 0)
                            return IfcRailingType.Parse(_args);
                        else if (String.Compare(_ent, IfcRamp.RampKeyWord, true) == 0)
                            return IfcRamp.Parse(_args);
                        else if (String.Compare(_ent, IfcRampFlight.RampFlightKeyWord, true) == 0)
                            return IfcRampFlight.Parse(_args);
                        else if (String.Compare(_ent, RationalBSplineCurve.RationalCurveKeyword, true) == 0)
                            return RationalBSplineCurve.Parse(_args);
                        else if (String.Compare(_ent, RationalBSplineCurveWithKnots.RationalCurveWithKnotsKeyword, true) == 0)
                            return RationalBSplineCurveWithKnots.Parse(_args);
                        else if (String.Compare(_ent, IfcRationalBSplineSurfaceWithKnots.RationalSurfaceKeyword, true) == 0)
                            return IfcRationalBSplineSurfaceWithKnots.Parse(_args);
                        else if (String.Compare(_ent, IfcRectangleHollowProfileDef.mKW, true) == 0)
                            return IfcRectangleHollowProfileDef.Parse(_args);
                        else if (String.Compare(_ent, IfcRectangleProfileDef.mKW, true) == 0)
                            return IfcRectangleProfileDef.Parse(_args);
                        else if (String.Compare(_ent, RectangularPyramid.PyramidKeyWord, true) == 0)
                            return RectangularPyramid.Parse(_args);
                        else if (String.Compare(_ent, TrimmedSurface.TrimmedSurfaceKeyword, true) == 0)
                            return TrimmedSurface.Parse(_args);
                        else if (String.Compare(_ent, IfcRecurrencePattern.ReferenceKeyWord, true) == 0)
                            return IfcRecurrencePattern.Parse(_args);
                        else if (String.Compare(_ent, IfcReference.KeywordText, true) == 0)
                            return IfcReference.Parse(_args);
                        else if (String.Compare(_ent, IfcReinforcingBar.KeywordText, true) == 0)
                            return IfcReinforcingBar.Parse(_args);
                        else if (String.Compare(_ent, IfcReinforcingBarType.KeywordText, true) == 0)
                            return IfcReinforcingBarType.Parse(_args);
                        else if (String.Compare(_ent, IfcRepresentation.KeyWordValue, true) == 0)
                            return IfcRepresentation.Parse(_args);
                        else if (String.Compare(_ent, IfcRepresentationMap.KeyWordText, true) == 0)
                            return IfcRepresentationMap.Parse(_args);
                        else if (String.Compare(_ent, IfcResourceConstraintRelationship.KeyWordText, true) == 0)
                            return IfcResourceConstraintRelationship.Parse(_args);
                        else if (String.Compare(_ent, IfcRevolvedAreaSolid.ArcSolidKeyword, true) == 0)
                            return IfcRevolvedAreaSolid.Parse(_args);
                        else if (String.Compare(_ent, IfcRightCircularCone.ConeKeyword, true) == 0)
                            return IfcRightCircularCone.Parse(_args);
                        else if (String.Compare(_ent, IfcRightCircularCylinder.CylinderKeyword, true) == 0)
                            return IfcRightCircularCylinder.Parse(_args);
                        else if (String.Compare(_ent, IfcRoof.RoofKeyWord, true) == 0)
                            return IfcRoof.Parse(_args);
                        else if (String.Compare(_ent, IfcRoofType.RoofTypeKeyWord, true) == 0)
                            return IfcRoofType.Parse(_args);
                        else if (String.Compare(_ent, IfcRoundedRectangleProfileDef.KeyWordText, true) == 0)
                            return IfcRoundedRectangleProfileDef.Parse(_args);
                        else if (String.Compare(_ent, ResourceStrings.LookupString(7070), true) == 0)
                            return IfcRationalBSplineSurfaceWithKnots.Parse(_args);
                    }
                    // Both 'R' sub-lists end here when nothing matched, so either kind of name can
                    // still match a shared test.
                    break;

                // A name such as "IFCSHAPEREPRESENTATION" has 'S' at index 3 and is tested here.
                case 'S':

                    // Being first in this branch, this keyword is matched with a single
                    // comparison.
                    if (String.Compare(_ent, IfcShapeRepresentation.ShapeRepresentationKeyword, true) == 0)
                        return IfcShapeRepresentation.Parse(_args);
                    else if (String.Compare(_ent, IfcSanitaryTerminal.SanitaryTerminalKeyword, true) == 0)
                        return IfcSanitaryTerminal.Parse(_args);
                    else if (String.Compare(_ent, IfcSanitaryTerminalType.SanitaryTypeKeyword, true) == 0)
                        return IfcSanitaryTerminalType.Parse(_args);
                    else if (String.Compare(_ent, IfcScheduleTimeControl.TaskTimeKeyword, true) == 0)
                        return IfcScheduleTimeControl.Parse(_args);
                    else if (String.Compare(_ent, IfcSectionedSpine.EntityKeyword, true) == 0)
                        return IfcSectionedSpine.Parse(_args);
                    else if (String.Compare(_ent, IfcSensor.SensorKeyword, true) == 0)
                        return IfcSensor.Parse(_args);
                    else if (String.Compare(_ent, IfcSensorType.SensorKeyWord, true) == 0)
                        return IfcSensorType.Parse(_args);
                    else if (String.Compare(_ent, IfcShapeAspect.EntityKeyword, true) == 0)
                        return IfcShapeAspect.Parse(_args);
                    else if (String.Compare(_ent, IfcShadingDevice.ShadingDeviceKeyWord, true) == 0)
                        return IfcShadingDevice.Parse(_args);
                    else if (String.Compare(_ent, ShadingDeviceType.ShadingDeviceTypeKeyWord, true) == 0)
                        return ShadingDeviceType.Parse(_args);
                    else if (String.Compare(_ent, IfcShapeAspect.EntityKeyword, true) == 0)
                        return IfcShapeAspect.Parse(_args);
                    else if (String.Compare(_ent, IfcShellBasedSurfaceModel.ShellKeyword, true) == 0)
                        return IfcShellBasedSurfaceModel.Parse(_args);
                    else if (String.Compare(_ent, IfcSite.SiteKeyWord, true) == 0)
                        return IfcSite.Parse(_args);
                    else if (String.Compare(_ent, IfcSIUnit.siKeyword, true) == 0)
                        return IfcSIUnit.Parse(_args);
                    else if (String.Compare(_ent, IfcSlab.KeyWordText, true) == 0)
                        return IfcSlab.Parse(_args);
                    else if (String.Compare(_ent, IfcSlabStandardCase.KeyWordStandardCase, true) == 0)
                        return IfcSlabStandardCase.Parse(_args);
                    else if (String.Compare(_ent, IfcSlabType.KeyWordType, true) == 0)
                        return IfcSlabType.Parse(_args);
                    else if (String.Compare(_ent, SolarDevice.KeyWordSolar, true) == 0)
                        return SolarDevice.Parse(_args);
                    else if (String.Compare(_ent, SolarDeviceType.KeyWordSolarType, true) == 0)
                        return SolarDeviceType.Parse(_args);
                    else if (String.Compare(_ent, IfcSlabType.KeyWordType, true) == 0)
                        return IfcSlabType.Parse(_args);
                    else if (String.Compare(_ent, IfcSpace.StpKeyWord, true) == 0)
                        return IfcSpace.Parse(_args);
                    else if (String.Compare(_ent, SpaceHeaterTerminal.StpKeyWord, true) == 0)
                        return SpaceHeaterTerminal.Parse(_args);
                    else if (String.Compare(_ent, SpaceHeaterType.StpKeyWord, true) == 0)
                        return SpaceHeaterType.Parse(_args);
                    else if (String.Compare(_ent, IfcSpaceType.StpKeyWord, true) == 0)
                        return IfcSpaceType.Parse(_args);
                    else if (String.Compare(_ent, IfcSphere.KeywordText, true) == 0)
                        return IfcSphere.Parse(_args);
                    else if (String.Compare(_ent, IfcStackTerminal.StackTerminalKeyWord, true) == 0)
                        return IfcStackTerminal.Parse(_args);
                    else if (String.Compare(_ent, StackTerminalType.StackTerminalTypeKeyWord, true) == 0)
                        return StackTerminalType.Parse(_args);
                    else if (String.Compare(_ent, IfcStair.StairKeyWord, true) == 0)
                        return IfcStair.Parse(_args);
                    else if (String.Compare(_ent, IfcStairFlight.StairFlightKeyWord, true) == 0)
                        return IfcStairFlight.Parse(_args);
                    else if (String.Compare(_ent, IfcStairFlightType.StairFlightTypeKeyWord, true) == 0)
                        return IfcStairFlightType.Parse(_args);
                    else if (String.Compare(_ent, IfcStairType.StairTypeKeyWord, true) == 0)
                        return IfcStairType.Parse(_args);
                    else if (String.Compare(_ent, IfcStructuralAnalysisModel.KeyWordText, true) == 0)
                        return IfcStructuralAnalysisModel.Parse(_args);
                    else if (String.Compare(_ent, IfcStructuralCurveAction.KeyWordText5, true) == 0)
                        return IfcStructuralCurveAction.Parse(_args);
                    else if (String.Compare(_ent, StructuralNodeConnection.KeyWordText6, true) == 0)
                        return StructuralNodeConnection.Parse(_args);
                    else if (String.Compare(_ent, IfcStructuralCurveMember.m_keyword, true) == 0)
                        return IfcStructuralCurveMember.Parse(_args);
                    else if (String.Compare(_ent, StructuralCurveMemberEntity.TypeKeyword, true) == 0)
                        return StructuralCurveMemberEntity.Parse(_args);
                    else if (String.Compare(_ent, StructuralCurveActivity.ActivityKeyword, true) == 0)
                        return StructuralCurveActivity.Parse(_args);
                    else if (String.Compare(_ent, StructuralCurveLoadItem.LoadKeyword, true) == 0)
                        return StructuralCurveLoadItem.Parse(_args);
                    else if (String.Compare(_ent, IfcStructuralLoadCase.LoadCaseKeyWord, true) == 0)
                        return IfcStructuralLoadCase.Parse(_args);
                    else if (String.Compare(_ent, StructuralPointList.PointListKeyword, true) == 0)
                        return StructuralPointList.Parse(_args);
                    else if (String.Compare(_ent, IfcStructuralLoadGroup.LoadGroupKeyWord, true) == 0)
                        return IfcStructuralLoadGroup.Parse(_args);
                    else if (String.Compare(_ent, IfcStructuralLoadLinearForce.CurveLoadKeyWord, true) == 0)
                        return IfcStructuralLoadLinearForce.Parse(_args);
                    else if (String.Compare(_ent, IfcStructuralLoadPlanarForce.BoundedPlacementKeyWord, true) == 0)
                        return IfcStructuralLoadPlanarForce.Parse(_args);
                    else if (String.Compare(_ent, DirectedPlacement.DirectedPlacementKeyWord, true) == 0)
                        return DirectedPlacement.Parse(_args);
                    else if (String.Compare(_ent, IfcStructuralLoadSingleForce.AxisPlacementKeyword, true) == 0)
                        return IfcStructuralLoadSingleForce.Parse(_args);
                    else if (String.Compare(_ent, CartesianPoint.CartesianPointKeyword, true) == 0)
                        return CartesianPoint.Parse(_args);
                    else if (String.Compare(_ent, IfcStructuralPlanarAction.ConstantSurfaceActionKeyword, true) == 0)
                        return IfcStructuralPlanarAction.Parse(_args);
                    else if (String.Compare(_ent, IfcStructuralPointAction.LoadActionKeyword, true) == 0)
                        return IfcStructuralPointAction.Parse(_args);
                    else if (String.Compare(_ent, IfcStructuralPointConnection.ConnectionKeyword, true) == 0)
                        return IfcStructuralPointConnection.Parse(_args);
                    else if (String.Compare(_ent, ElementAction.ElementActionKeyword, true) == 0)
                        return ElementAction.Parse(_args);
                    else if (String.Compare(_ent, ProfileSectionProperties.ProfileSectionKeyword, true) == 0)
                        return ProfileSectionProperties.Parse(_args);
                    else if (String.Compare(_ent, AnalysisGroup.AnalysisGroupKeyword, true) == 0)
                        return AnalysisGroup.Parse(_args);
                    else if (String.Compare(_ent, RenderingStyle.RenderingKeyword, true) == 0)
                        return RenderingStyle.Parse(_args);
                    else if (String.Compare(_ent, ConnectionItem.ConnectionKeyword, true) == 0)
                        return ConnectionItem.Parse(_args);
                    else if (String.Compare(_ent, IfcStructuralSurfaceMember.SurfaceKeyword, true) == 0)
                        return IfcStructuralSurfaceMember.Parse(_args);
                    else if (String.Compare(_ent, ScalarListItem.ScalarListKeyword, true) == 0)
                        return ScalarListItem.Parse(_args);
                    else if (String.Compare(_ent, IfcStyledItem.StyledItemKeyword, true) == 0)
                        return IfcStyledItem.Parse(_args);
                    else if (String.Compare(_ent, IfcStyledRepresentation.KeyWordText, true) == 0)
                        return IfcStyledRepresentation.Parse(_args);
                    else if (String.Compare(_ent, IfcSurfaceCurveSweptAreaSolid.SurfaceCurveKeyWord, true) == 0)
                        return IfcSurfaceCurveSweptAreaSolid.Parse(_args);
                    else if (String.Compare(_ent, IfcSurfaceOfLinearExtrusion.ExtrudedKeyWord, true) == 0)
                        return IfcSurfaceOfLinearExtrusion.Parse(_args);
                    else if (String.Compare(_ent, IfcSurfaceOfRevolution.RevolvedKeyWord, true) == 0)
                        return IfcSurfaceOfRevolution.Parse(_args);
                    else if (String.Compare(_ent, IfcSurfaceStyle.KeyWordText, true) == 0)
                        return IfcSurfaceStyle.Parse(_args);
                    else if (String.Compare(_ent, IfcSurfaceStyleRendering.KeyWordText7, true) == 0)
                        return IfcSurfaceStyleRendering.Parse(_args);
                    else if (String.Compare(_ent, IfcSurfaceStyleWithTextures.KeyWordName, true) == 0)
                        return IfcSurfaceStyleWithTextures.Parse(_args);
                    else if (String.Compare(_ent, IfcSurfaceStyleShading.KeyWordText, true) == 0)
                        return IfcSurfaceStyleShading.Parse(_args);
                    else if (String.Compare(_ent, IfcSweptDiskSolid.DiskKeyWord, true) == 0)
                        return IfcSweptDiskSolid.Parse(_args);
                    else if (String.Compare(_ent, SwitchingDevice.SwitchingDeviceKeyWord, true) == 0)
                        return SwitchingDevice.Parse(_args);
                    else if (String.Compare(_ent, SwitchingDeviceType.SwitchingDeviceTypeKeyWord, true) == 0)
                        return SwitchingDeviceType.Parse(_args);
                    else if (String.Compare(_ent, IfcSystem.SystemKeyWord, true) == 0)
                        return IfcSystem.Parse(_args);
                    else if (String.Compare(_ent, SystemFurnitureElement.SystemFurnitureKeyWord, true) == 0)
                        return SystemFurnitureElement.Parse(_args);
                    else if (String.Compare(_ent, IfcSystemFurnitureElementType.SystemFurnitureTypeKeyWord, true) == 0)
                        return IfcSystemFurnitureElementType.Parse(_args);
                    // No 'S' keyword matched; control leaves the switch for the shared tests.
                    break;

                // Unlike every other branch, this one ends in return null rather than break, so a
                // 'T' name is tried only against the keywords listed here.
                case 'T':

                    // A match returns the parsed entity; the return null at the end of this branch
                    // covers every other 'T' name.
                    if (String.Compare(_ent, IfcTable.KeyWordName, true) == 0)
                        return IfcTable.Parse(_args);
                    else if (String.Compare(_ent, IfcTableColumn.KeyWordName, true) == 0)
                        return IfcTableColumn.Parse(_args);
                    else if (String.Compare(_ent, IfcTableRow.KeyWordName, true) == 0)
                        return IfcTableRow.Parse(_args);
                    else if (String.Compare(_ent, Tank.keyword, true) == 0)
                        return Tank.Parse(_args);
                    else if (String.Compare(_ent, TankType.keyword, true) == 0)
                        return TankType.Parse(_args);
                    else if (String.Compare(_ent, IfcTask.ProcessKeyWord, true) == 0)
                        return IfcTask.Parse(_args);
                    else if (String.Compare(_ent, IfcTaskTime.TaskTimeKeyWord, true) == 0)
                        return IfcTaskTime.Parse(_args);
                    else if (String.Compare(_ent, IfcTaskType.TaskTypeKeyWord, true) == 0)
                        return IfcTaskType.Parse(_args);
                    else if (String.Compare(_ent, IfcTimePeriod.TimePeriodKeyWord, true) == 0)
                        return IfcTimePeriod.Parse(_args);
                    else if (String.Compare(_ent, TendonElement.TendonKeyWord, true) == 0)
                        return TendonElement.Parse(_args);
                    else if (String.Compare(_ent, TendonAnchor.TendonAnchorKeyWord, true) == 0)
                        return TendonAnchor.Parse(_args);
                    else if (String.Compare(_ent, TextLiteral.TextKeyword, true) == 0)
                        return TextLiteral.Parse(_args);
                    else if (String.Compare(_ent, TextLiteralWithExtent.ExtendedKeyword, true) == 0)
                        return TextLiteralWithExtent.Parse(_args);
                    else if (String.Compare(_ent, SurfaceShadingStyle.keyword, true) == 0)
                        return SurfaceShadingStyle.Parse(_args);
                    else if (String.Compare(_ent, PresentationItemEntity.keyword, true) == 0)
                        return PresentationItemEntity.Parse(_args);
                    else if (String.Compare(_ent, ReferenceListEntity.ReferenceListKeyword, true) == 0)
                        return ReferenceListEntity.Parse(_args);
                    else if (String.Compare(_ent, IndexPairEntity2.IndexPairKeyword, true) == 0)
                        return IndexPairEntity2.Parse(_args);
                    else if (String.Compare(_ent, MeasureEntity.MeasureEntityKeyword, true) == 0)
                        return MeasureEntity.Parse(_args);
                    else if (String.Compare(_ent, DateRangeEntity.DateRangeKeyword, true) == 0)
                        return DateRangeEntity.Parse(_args);
                    else if (String.Compare(_ent, IfcTopologyRepresentation.TopologyKeyword, true) == 0)
                        return IfcTopologyRepresentation.Parse(_args);
                    else if (String.Compare(_ent, TransformerDevice.TransformerDeviceKeyword, true) == 0)
                        return TransformerDevice.Parse(_args);
                    else if (String.Compare(_ent, TransformerType.TransformerTypeKeyword, true) == 0)
                        return TransformerType.Parse(_args);
                    else if (String.Compare(_ent, IfcTransportElement.ElementEntityKeyword, true) == 0)
                        return IfcTransportElement.Parse(_args);
                    else if (String.Compare(_ent, IfcTransportElementType.TransportKeyword, true) == 0)
                        return IfcTransportElementType.Parse(_args);
                    else if (String.Compare(_ent, IfcTrapeziumProfileDef.KeyWordText, true) == 0)
                        return IfcTrapeziumProfileDef.Parse(_args);
                    else if (String.Compare(_ent, IfcTriangulatedFaceSet.TriangulatedKeyword, true) == 0)
                        return IfcTriangulatedFaceSet.Parse(_args);
                    else if (String.Compare(_ent, TrimmedCurve2.KeywordText, true) == 0)
                        return TrimmedCurve2.Parse(_args);
                    else if (String.Compare(_ent, IfcTShapeProfileDef.KeyWordText, true) == 0)
                        return IfcTShapeProfileDef.Parse(_args);
                    else if (String.Compare(_ent, IfcTubeBundle.TubeBundleKeyword, true) == 0)
                        return IfcTubeBundle.Parse(_args);
                    else if (String.Compare(_ent, IfcTubeBundleType.IfcTubeBundleTypeKeyword, true) == 0)
                        return IfcTubeBundleType.Parse(_args);
                    else if (String.Compare(_ent, IfcTypeObject.TypeObjectKeyWord, true) == 0)
                        return IfcTypeObject.Parse(_args);
                    else if (String.Compare(_ent, IfcTypeProduct.KeyWordText, true) == 0)
                        return IfcTypeProduct.Parse(_args);
                    // A 'T' name that matches nothing returns null here and never reaches the
                    // shared tests below.
                    return null;
            }

            // Two kinds of name reach this point: those whose fourth character has no case above
            // (such as 'U', 'V' and 'W'), and those from a case that ended in break without a
            // match.
            if (String.Compare(_ent, IfcUnitaryControlElement.ControlElementKeyword, true) == 0)
                return IfcUnitaryControlElement.Parse(_args);
            else if (String.Compare(_ent, IfcUnitaryControlElementType.UnitaryControlElementTypeKeyword, true) == 0)
                return IfcUnitaryControlElementType.Parse(_args);
            else if (String.Compare(_ent, IfcUnitaryEquipment.UnitaryEquipmentKeyword, true) == 0)
                return IfcUnitaryEquipment.Parse(_args);
            else if (String.Compare(_ent, IfcUnitaryEquipmentType.UnitaryEquipmentTypeKeyword, true) == 0)
                return IfcUnitaryEquipmentType.Parse(_args);
            else if (String.Compare(_ent, IfcUnitAssignment.UnitAssignmentKeyword, true) == 0)
                return IfcUnitAssignment.Parse(_args);
            else if (String.Compare(_ent, IfcUShapeProfileDef.KeywordText, true) == 0)
                return IfcUShapeProfileDef.Parse(_args);
            else if (String.Compare(_ent, Valve.KeyWordText, true) == 0)
                return Valve.Parse(_args);
            else if (String.Compare(_ent, ValveType.KeyWordText8, true) == 0)
                return ValveType.Parse(_args);
            else if (String.Compare(_ent, DirectionVector.DirectionKeyword, true) == 0)
                return DirectionVector.Parse(_args);
            else if (String.Compare(_ent, IfcVertexPoint._keyWord, true) == 0)
                return IfcVertexPoint.Parse(_args);
            else if (String.Compare(_ent, IfcVoidingFeature.KeyWordText, true) == 0)
                return IfcVoidingFeature.Parse(_args);
            else if (String.Compare(_ent, GenericElement2.KeyWordText, true) == 0)
                return GenericElement2.Parse(_args);
            else if (String.Compare(_ent, CurvePlane.PlaneKeyword, true) == 0)
                return CurvePlane.Parse(_args);
            else if (String.Compare(_ent, IfcWall.KeyWordText, true) == 0)
                return IfcWall.Parse(_args);
            else if (String.Compare(_ent, IfcWallType.WallKeyWord, true) == 0)
                return IfcWallType.Parse(_args);
            else if (String.Compare(_ent, IfcWallStandardCase.KeyWordText3, true) == 0)
                return IfcWallStandardCase.Parse(_args);
            else if (String.Compare(_ent, IfcWasteTerminal.WasteTerminalKeyWord, true) == 0)
                return IfcWasteTerminal.Parse(_args);
            else if (String.Compare(_ent, WasteTerminalType.WasteTerminalTypeKeyWord, true) == 0)
                return WasteTerminalType.Parse(_args);
            else if (String.Compare(_ent, IfcWindow.WindowKeyWord, true) == 0)
                return IfcWindow.Parse(_args);
            else if (String.Compare(_ent, IfcWindowLiningProperties.WindowLiningKeyWord, true) == 0)
                return IfcWindowLiningProperties.Parse(_args);
            else if (String.Compare(_ent, IfcWindowPanelProperties.WindowPanelKeyWord, true) == 0)
                return IfcWindowPanelProperties.Parse(_args);
            else if (String.Compare(_ent, ExtendedWindow.ExtendedWindowKeyWord, true) == 0)
                return ExtendedWindow.Parse(_args);
            else if (String.Compare(_ent, WindowStyle.WindowStyleKeyWord, true) == 0)
                return WindowStyle.Parse(_args);
            else if (String.Compare(_ent, IfcWindowType.WindowTypeKeyWord, true) == 0)
                return IfcWindowType.Parse(_args);
            else if (String.Compare(_ent, IfcWorkCalendar.WorkCalendarKeyWord, true) == 0)
                return IfcWorkCalendar.Parse(_args);
            else if (String.Compare(_ent, IfcWorkPlan.WorkPlanKeyWord, true) == 0)
                return IfcWorkPlan.Parse(_args);
            else if (String.Compare(_ent, IfcWorkSchedule.WorkScheduleKeyWord, true) == 0)
                return IfcWorkSchedule.Parse(_args);
            else if (String.Compare(_ent, IfcWorkTime.WorkTimeKeyWord, true) == 0)
                return IfcWorkTime.Parse(_args);
            else if (String.Compare(_ent, DatedEntity.EntityKeyword, true) == 0)
                return DatedEntity.Parse(_args);
            else if (String.Compare(_ent, LShapeProfileDef2.KeywordText, true) == 0)
                return LShapeProfileDef2.Parse(_args);
            else if (String.Compare(_ent, SpaceGroup.GroupKeyword, true) == 0)
                return SpaceGroup.Parse(_args);
            else if (String.Compare(_ent, CompositeCurveEntity.CompositeCurveKeyWord, true) == 0)
                return CompositeCurveEntity.Parse(_args);

            // An unknown entity name yields null, and ParseEntity then drops the line.
            return null;
        }
        //IfcObject系の場合情報を引数より追加して返す
        internal static IfcBuildingElementProxy ConvertInstanceToProduct(
            STPModelData _model, Rhino.DocObjects.InstanceObject _data,
            IfcProduct _p, double scale, IfcStyleAssignmentSelect _colD, List<int> al,
            IfcRepresentationMap[] _cReprPool)
        {
            //インスタンス定義に含まれるオブジェクトの取得
            Rhino.DocObjects.InstanceDefinition idef = _data.InstanceDefinition;
            // A block instance without a definition gives null and produces no product.
            if (idef == null) return null;

            //インスタンス定義に含まれるオブジェクトの取得
            Rhino.DocObjects.RhinoObject[] rho = idef.GetObjects();

            // Items are collected in the order GetObjects returns the definition's objects, and
            // that order decides which one is used alone when only one converts.
            List<IfcRepresentationItem> rIt = new List<IfcRepresentationItem>();

            //再度インスタンスオブジェクトが発見された場合保存しておくリスト
            List<Rhino.DocObjects.InstanceObject> footInsts = new List<Rhino.DocObjects.InstanceObject>();

            //インスタンス定義に含まれるオブジェクトを提携
            foreach (Rhino.DocObjects.RhinoObject Object in rho)
            {
                //変換対象がインスタンスオブジェクトならばfootInstsリストに格納
                Rhino.DocObjects.InstanceObject P = Object as Rhino.DocObjects.InstanceObject;
                // A nested block instance is not converted into an item here, so it adds nothing
                // to this level's representation.
                if (P != null)
                {
                    // Nested block instances are held back and converted after the proxy for this
                    // level exists, so it can be passed to them as the parent product.
                    footInsts.Add(P);
                    //変換対象がインスタンスオブジェクトでないならばresultリストに格納
                }
                else
                {
                    // Objects that Convert cannot turn into a representation item are left out.
                    IfcRepresentationItem Next = _model.Convert(Object, scale, _colD, true, idef.Name, al);
                    // Only non-null items are kept, so a definition whose objects all fail to
                    // convert leaves rIt empty and rI null.
                    if (Next != null) { rIt.Add(Next); }
                }
            }



            //形状表現権の生成
            //集合が一つだけならば
            IfcRepresentationItem rI = rIt.Count > 0 ? rIt[0] : null;

            // For example, three converted curves give a count of 3, so they are wrapped into one
            // new map behind a mapped item. With one item it is used as is; with none the proxy is
            // built with a null item.
            if (rIt.Count > 1)
            {
                // Several items are wrapped into one representation map and referenced through a
                // single mapped item. A single item is used as it is.
                rI = new IfcMappedItem(IfcRepresentationMap.CreateFromItems(rIt, al), al);
            }

            //IfcBuildingElementProxyを生成
            IfcBuildingElementProxy Cnv = new IfcBuildingElementProxy(_p, rI, al);
            // The proxy takes the instance object's id as its Guid, so each placed instance gets
            // its own product.
            Cnv.Guid = _data.Id;

            //名前の指定(インスタンスオブジェクトの名前ではなく定義情報の名前を持ってくる)
            Cnv.Name = String.IsNullOrEmpty(_data.Name) ? idef.Name : _data.Name;

            //説明文の指定
            Cnv.Description = idef.Description;

            // Obj is the same object as Cnv, and it is what the nested calls receive as their
            // parent product.
            IfcBuildingElementProxy Obj = Cnv;

            //再度インスタンスオブジェクトが発見された場合は再びメソッドを呼ぶ
            foreach (Rhino.DocObjects.InstanceObject Next in footInsts)
            {
                // Each nested instance is converted with this proxy as its parent product.
                ConvertInstanceToProduct(_model, Next, Obj, scale, _colD, al, _cReprPool);
            }

            // Returns this level's proxy. Nested instances were each given it as their parent, but
            // their proxies are not part of this return value.
            return Obj;
        }

        //IfcObject系の場合情報を引数より追加して返す
        internal static IfcRepresentationMap BuildRepresentationMap(int _No, STPModelData _model, double tol, double scale, IfcStyleAssignmentSelect _colD,
            List<int> _al)
        {
            //引数で指定された番号のインスタンス定義情報取得
            Rhino.DocObjects.InstanceDefinition Next = Rhino.RhinoDoc.ActiveDoc.InstanceDefinitions[_No];

            // A null definition skips everything and ends in the null return at the end of the
            // method.
            if (Next != null)
            {
                //インスタンス定義に含まれるオブジェクトの取得
                Rhino.DocObjects.RhinoObject[] rho = Next.GetObjects();

                //結果をIfcRepresentationに格納しておくリスト
                List<IfcRepresentationItem> rIt = new List<IfcRepresentationItem>();

                // Objects are visited in array order, so nested maps and converted items appear in
                // rIt in the order the definition holds them.
                for (int i = 0; i < rho.Length; i++)
                {
                    //変換対象がインスタンスオブジェクトならばresultリストに格納
                    Rhino.DocObjects.InstanceObject iInst = rho[i] as Rhino.DocObjects.InstanceObject;

                    // Each occurrence of a nested instance rebuilds its definition's map through
                    // the recursive call, so two instances of one block yield two separate maps.
                    if (iInst != null)
                    {
                        // Nested definitions are built recursively, one map per nesting level, and
                        // placed with the instance transform below.
                        IfcRepresentationMap iRm = BuildRepresentationMap(iInst.InstanceDefinition.Index, _model, tol, scale, _colD, _al);

                        //origin2はワールド座標系に変換した局所座標の原点座標
                        //pX2,pY2は同様にワールド座標系に変換したX,Y軸の指示点
                        if (iRm != null)
                        {
                            // InstanceXform carries the nested instance's placement inside the
                            // outer definition, combining move, rotation and scale.
                            Rhino.Geometry.Transform trans = iInst.InstanceXform;
                            // The world origin and the unit X and Y points are pushed through the
                            // instance transform to give the placement plane. A pure move by
                            // (5,0,0) gives origin (5,0,0) with axes (1,0,0) and (0,1,0).
                            Point3d origin2 = Point3d.Origin;
                            // Point3d is a value type, so these three points are fresh local
                            // copies and transforming them changes nothing else.
                            Point3d pX2 = new Point3d(1, 0, 0);
                            // With the unit Y point as well, the plane's second axis follows
                            // rotation and mirroring, not only the first axis.
                            Point3d pY2 = new Point3d(0, 1, 0);

                            //移動・回転スケール変換
                            origin2.Transform(trans);
                            // For a 90 degree turn about Z, (1,0,0) goes to (0,1,0) and (0,1,0)
                            // goes to (-1,0,0), so the plane gets X axis (0,1,0) and Y axis
                            // (-1,0,0).
                            pX2.Transform(trans);
                            // The Y point is transformed with the same transform as the origin, so
                            // subtracting the new origin below leaves only the axis direction and
                            // its length.
                            pY2.Transform(trans);

                            // The axes are the transformed unit points minus the new origin, so
                            // rotation carries through into the plane.
                            IfcCartesianTransformationOperator pLp2 = new IfcCartesianTransformationOperator3D(_model, new Plane(origin2, pX2 - origin2, pY2 - origin2), _al);

                            // The mapped item pairs the nested map with its placement, so the
                            // nested geometry keeps its own map and only the operator places it.
                            IfcMappedItem M2 = new IfcMappedItem(iRm, pLp2, _al);

                            //IfcRepresentationItemにM2を格納
                            rIt.Add(M2);
                        }
                        //変換対象がインスタンスオブジェクトでない場合mに変換結果取得しresultに追加
                    }
                    else
                    {
                        // t starts null and is set only by Convert; a null result leaves the
                        // definition's item list unchanged.
                        IfcRepresentationItem t = null;
                        // Objects are converted with the definition's name, not the object's own
                        // name.
                        t = _model.Convert(rho[i], scale, _colD, true, Next.Name, _al);
                        // Objects that Convert turns into nothing are left out instead of adding a
                        // null item.
                        if (t != null)
                            rIt.Add(t);
                    }
                }//endfor

                // Several items become one combined map. Exactly one is wrapped directly.
                if (rIt.Count > 1)
                {
                    // Several items, converted objects and placed nested maps mixed, become a
                    // single combined map.
                    return IfcRepresentationMap.CreateFromItems(rIt, _al);
                }

                // If nothing in the definition converted, rIt is empty and no map is built.
                if (rIt.Count == 0) return null;
                // A single item, whether a converted object or one placed nested map, is wrapped
                // straight into a new map without a mapped item.
                return new IfcRepresentationMap(rIt[0], _al);
            }

            // Reached only when the definition lookup gave null.
            return null;
        }
        /// <summary>
        /// ファイル保存ダイアログを開く
        /// </summary>
        /// <returns>保存先のパス</returns>
        internal static string PromptSaveFilePath()
        {
            //初期フィルター
            string flt = "IFC(.ifc)|*ifc";

            // A new dialog is created on each call, so no earlier folder or file name is carried
            // over by this code.
            System.Windows.Forms.SaveFileDialog saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            // The filter holds one entry, so the dialog lists no other file types to pick from.
            saveFileDialog.Filter = flt;

            // The dialog is owned by the host window when a handle is available, and falls back to
            // an unowned dialog otherwise.
            System.Windows.Forms.IWin32Window w = ggBasic.WindowHandle;
            // Both forms show the dialog modally and block until it is closed; only the owner
            // window differs.
            System.Windows.Forms.DialogResult res = (w == null)
                                           ? saveFileDialog.ShowDialog()
                                           : saveFileDialog.ShowDialog(w);
            // Any result other than OK, including closing the window, is treated the same as a
            // cancel.
            if (res == System.Windows.Forms.DialogResult.OK)
            {
                // The chosen path is returned as the dialog gives it; this method does not check
                // that the file exists or add an extension.
                return saveFileDialog.FileName;
            }
            // Cancelling returns an empty string rather than null.
            return ("");

        }

        // 読み込みファイル選択ウィンドウ
        internal static System.IO.StreamReader OpenInputFile(ref string opPath)
        {
            //初期フィルター
            string flt = "IFC(.ifc)|*ifc";

            // A new dialog is created for every call, so each call starts the file choice afresh.
            System.Windows.Forms.OpenFileDialog fileDialog = new System.Windows.Forms.OpenFileDialog();
            // CheckFileExists makes the dialog itself refuse a typed name that does not exist, so
            // a returned OK always names an existing file.
            fileDialog.CheckFileExists = true;
            // The same single IFC filter is used here as in the save dialog.
            fileDialog.Filter = flt;

            // As in the save dialog, a null handle means the dialog is shown without an owner.
            System.Windows.Forms.IWin32Window w = ggBasic.WindowHandle;
            // The call blocks until the dialog closes; only its result decides what happens next.
            System.Windows.Forms.DialogResult res = (w == null)
                                           ? fileDialog.ShowDialog()
                                           : fileDialog.ShowDialog(w);
            // Any result other than OK returns null and leaves opPath unchanged.
            if (res != System.Windows.Forms.DialogResult.OK)
            {
                // Callers must test for null; no reader and no file is opened on this path.
                return null;
            }

            // opPath is changed only when a file was chosen. It receives the folder, not the full
            // path.
            opPath = Path.GetDirectoryName(fileDialog.FileName);

            // The choice between a zip archive and a plain text file is made by OpenStepReader
            // from the file's extension.
            return OpenStepReader(fileDialog.FileName);
        }

        /// <summary>
        /// Returns a reader over the model text, or null for an archive that does not hold exactly
        /// one entry; errors from opening the file itself are not caught.
        /// </summary>
        internal static StreamReader OpenStepReader(string opFile)
        {
            // Only the extension is checked, not the file content, so a zip renamed to ".ifc" is
            // opened as plain text.
            string extN = Path.GetExtension(opFile);
            // The extension test ignores case, so ".ZIP" is handled the same way.
            if (String.Compare(extN, ".zip", true) == 0 || String.Compare(extN, ".ifczip", true) == 0)
            {
                // On success the archive is left open, since the returned reader reads from a
                // stream of its single entry.
                System.IO.Compression.ZipArchive arc = System.IO.Compression.ZipFile.OpenRead(opFile);
                // An archive is accepted only when it holds exactly one entry, and that entry is
                // read as the model.
                if (arc.Entries.Count != 1)
                {
                    // The message is the only sign of the rejected archive besides the null
                    // result.
                    ggBasic.printMessage("This Zip is not IFC file!");
                    // The archive is disposed before the null return, so nothing stays open on
                    // this path.
                    arc.Dispose();
                    // An empty archive and one with two or more entries both end here.
                    return null;
                }
                // Both the zipped and the plain file are decoded as shift_jis.
                return new System.IO.StreamReader(arc.Entries[0].Open(), System.Text.Encoding.GetEncoding("shift_jis"));
            }

            // Plain files are read as shift_jis text, the same as the zipped entry above.
            return new System.IO.StreamReader(@opFile, System.Text.Encoding.GetEncoding("shift_jis"));

        }

        /// <summary>
        /// These static settings are shared by every user of the class.
        /// </summary>
        internal static IfcValueConverter Options = new IfcValueConverter();
        /// <summary>
        /// Helper returns the very same Options instance, so settings changed through either name
        /// are seen by both.
        /// </summary>
        internal static IfcValueConverter Helper { get { return Options; } }

        // STEP tokens used by the entity writers and readers.
        internal const string cNull = "$", str_Dollar_sign = "$", str_IFCspatialstructureelement_Null_value = "$", STEPStringEmpty = "$";
        /// <summary>
        /// Several names share one value, so code written against any of them writes the same text.
        /// str_Comma_delimiter2 joins a field separator with the "$" null marker.
        /// </summary>
        internal const string cComma = ",", SplitChar = ",", STEPParamListCOMMON = ",", str_Comma_delimiter2 = ",$";
        /// <summary>
        /// The single quote both opens and closes a STEP string, which is why all three names hold
        /// the same character.
        /// </summary>
        internal const string delimiter = "'", STEPStringOpen = "'", STEPStringCommon = "'";
        /// <summary>
        /// ",." joins a field separator with the dot that opens an enumeration value, such as the
        /// start of ",.T.".
        /// </summary>
        internal const string STEPStringEnumOpen = ".", str_Enumeration_start_delimiter = ".", str_Enumeration_end_delimiter = ".", str_Comma_delimiter = ",.", STPStringEnumClose = ",.";
        /// <summary>
        /// The same bracket pair serves entity argument lists, parameter lists and string lists in
        /// STEP text.
        /// </summary>
        internal const string cEntityLeft = "(", cEntityRight = ")", STEPParamListOPEN = "(", STEPParamListCLOSE = ")", STEPStringListOpen = "(", STEPStringListClose = ")";
        /// <summary>
        /// These are the STEP logical literals, and format_bool writes exactly one of them.
        /// </summary>
        internal const string TrueValue = ".T.", FalseValue = ".F.";
        // The schemas, as reached through this class.
        internal static class Schemas
        {
            /// <summary>
            /// The names give the two schema values, so existing Schema code can read
            /// UtilityIFC.Schemas.IFC4 instead of the enum.
            /// </summary>
            internal const Schema IFC2x3 = Schema.IFC2x3, IFC4 = Schema.IFC4;
        }
        /// <summary>
        /// Ids of Part 21 lines: the line's own id, and all ids of a line moved up so that "#1"
        /// becomes "#first" (quoted text is left alone).
        /// </summary>
        internal static class StepLine
        {
            /// <summary>
            /// Gives 0 for any line that is not of the form "#digits=", so 0 means no id, not
            /// entity number zero.
            /// </summary>
            internal static int GetId(string line)
            {
                // eq is the first '=' in the line, so an '=' inside later argument text is never
                // mistaken for the id separator.
                int id, eq = line.IndexOf('=');
                // For "#12=IFCWALL(...)", eq is 3 and Substring(1, 2) is "12", giving 12. "#=X"
                // has eq 1 and fails the eq > 1 test, and "#a=" fails TryParse; both give 0.
                return line.StartsWith("#") && eq > 1 && int.TryParse(line.Substring(1, eq - 1).Trim(), out id) ? id : 0;
            }
            /// <summary>
            /// Adds first - 1 to every id reference outside quotes. For example, with first 10,
            /// "#3=IFCX(#1,'#2');" becomes "#12=IFCX(#10,'#2');".
            /// </summary>
            internal static string Renumber(string line, int first)
            {
                // The output is built character by character, so text outside the references is
                // copied unchanged.
                StringBuilder sb = new StringBuilder();
                // quoted tracks whether the scan is inside a STEP string; a doubled quote inside a
                // string toggles twice and leaves the state as it was.
                bool quoted = false;
                // i is also moved forward inside the body after a reference, so the loop does not
                // step through every character one at a time.
                for (int i = 0; i < line.Length; i++)
                {
                    // The character is copied before any test, so a '#' is always kept and only
                    // the digits after it are replaced.
                    sb.Append(line[i]);
                    // The toggle happens on the quote itself, so text from an opening quote up to
                    // its closing quote is skipped.
                    if (line[i] == '\'') quoted = !quoted;
                    // Inside quotes, and for every character other than '#', the loop just keeps
                    // the copied character and moves on.
                    if (quoted || line[i] != '#') continue;
                    // j scans forward over the digits after the '#' and stops at the first
                    // non-digit or at the end of the line.
                    int j = i + 1;
                    while (j < line.Length && char.IsDigit(line[j])) j++;
                    // A '#' with no digit after it is left as it is and the scan goes on from the
                    // next character.
                    if (j == i + 1) continue;
                    // For "#7" with first 101, the digits "7" give 7 + 101 - 1 = 107, which is
                    // appended right after the copied '#'.
                    sb.Append(int.Parse(line.Substring(i + 1, j - i - 1)) + first - 1);
                    // Setting i to j - 1 lets the loop increment land on the first character after
                    // the digits, so the old digits are not copied too.
                    i = j - 1;
                }
                // The rebuilt line has the same text as the input except for the shifted id
                // numbers.
                return sb.ToString();
            }
        }
        // Text of a STEP string value to plain text.
        internal static class TextConverter
        {
            /// <summary>
            /// The decoding rules belong to the shared Options converter, so changing Options
            /// changes this result as well.
            /// </summary>
            internal static string Convert(string s) { return Options.Decode(s); }
        }
        /// <summary>
        /// Splits through the shared Options converter, the same object Helper returns.
        /// </summary>
        internal static List<string> SplitFields(string s) { return Options.Split(s); }
        /// <summary>
        /// Reads one entity reference through Options; how bad input is handled is up to
        /// ParseRefValue.
        /// </summary>
        internal static int ent_id(string s) { return Options.ParseRefValue(s); }
        /// <summary>
        /// Reads a list of entity references through Options into a new list of ints.
        /// </summary>
        internal static List<int> ent_ids(string s) { return Options.ParseRefs(s); }
        /// <summary>
        /// Writes an id as a reference through Options, the counterpart of ent_id.
        /// </summary>
        internal static string ref_entity(int id) { return Options.FormatRefValue(id); }
        /// <summary>
        /// Reads a boolean through Options; format_bool below writes the STEP literals without
        /// going through Options.
        /// </summary>
        internal static bool parse_bool(string s) { return Options.ParseFlag(s); }
        /// <summary>
        /// true gives ".T." and false gives ".F.", the two constants defined above.
        /// </summary>
        internal static string format_bool(bool b) { return b ? TrueValue : FalseValue; }
        /// <summary>
        /// A typed value such as IFCLABEL('x') or IFCREAL(2.5): text gives a label, a number a
        /// measure; "$" gives null.
        /// </summary>
        internal static IfcValue parse_ifc(string s)
        {
            // A null input is treated as an empty string, so it ends in the null return below
            // instead of throwing.
            s = (s ?? "").Trim();
            // b is the first '(', so for a nested value such as "IFCX(IFCY(1))" the outer brackets
            // are the ones stripped.
            int b = s.IndexOf('(');
            // For "IFCREAL(2.5)", b is 7 and the length is 12, so Substring(8, 3) gives "2.5".
            // Without a ')' at the end, or with '(' at position 0, the whole text is used as the
            // argument.
            string arg = b > 0 && s.EndsWith(")") ? s.Substring(b + 1, s.Length - b - 2).Trim() : s;
            // "$" on its own and "IFCLABEL($)" both reduce to "$" and give null, as do an empty
            // value and "IFCLABEL()".
            if (arg == "$" || arg == "") return null;
            // The quoted text, quotes included, is passed to Options.Decode, and the result
            // becomes a label whatever type name wrapped it.
            if (arg.StartsWith("'")) return new IfcLabel(Options.Decode(arg));
            // Any other argument becomes a length measure, so "IFCINTEGER(3)" also yields a length
            // measure of 3; what ParseReal does with non-numeric text is up to Options.
            return new IfcLengthMeasure(Options.ParseReal(arg));
        }
        /// <summary>
        /// A static flag that starts false and is shared by every user of the class, like ModelData
        /// and Options.
        /// </summary>
        internal static bool IsInitialized = false;
    }


}
