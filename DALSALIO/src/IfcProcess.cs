using DALSALIO.IFC;

namespace DALSALIO.IFC
{
/// <summary>
/// Base for process entities. It holds the predecessor and successor links and the assignments that
/// the schedule queries below read.
/// </summary>
internal abstract class IfcProcess : IfcObject
{

        /// <summary>
        /// The getter turns the default sentinel into "". The setter stores the sentinel for null
        /// or empty input and strips quote characters before Encode.
        /// </summary>
        public string Identification { get { return identification == ResourceStrings.LookupString(6139) ? "" : UtilityIFC.Options.Decode(identification); } set { identification = string.IsNullOrEmpty(value) ? ResourceStrings.LookupString(6139) : UtilityIFC.Options.Encode(value.Replace(ResourceStrings.LookupString(6137), "")); } }


        public string LongDescription { get { return longDescription == ResourceStrings.LookupString(6139) ? "" : UtilityIFC.Options.Decode(longDescription); } set { longDescription = string.IsNullOrEmpty(value) ? ResourceStrings.LookupString(6139) : UtilityIFC.Options.Encode(value.Replace(ResourceStrings.LookupString(6137), "")); } }



        internal string identification = ResourceStrings.LookupString(6139);


        internal string longDescription = ResourceStrings.LookupString(6139);



        internal System.Collections.Generic.List<IfcRelSequence> Predecessors = new System.Collections.Generic.List<IfcRelSequence>();



        internal System.Collections.Generic.List<IfcRelSequence> Successors = new System.Collections.Generic.List<IfcRelSequence>();



        internal System.Collections.Generic.List<ProcessAssignment> Assignments3 = new System.Collections.Generic.List<ProcessAssignment>();



        protected IfcProcess() { }


        protected IfcProcess(IfcProcess a) : base(a) { }




        /// <summary>
        /// Name is set only for the two model views accepted below. Any other view throws after the
        /// base constructor has already run.
        /// </summary>
        protected IfcProcess(STPModelData a, string b, System.Collections.Generic.List<int> c)


        : base(a, c)

        {

            if (mModel.CurrentModelView == ModelView.Ifc4NotAssigned)

            {

                Name = b;
                return;

            }

            if (mModel.CurrentModelView == ModelView.If2x3NotAssigned)

            {

                Name = b;
                return;

            }

            throw new System.Exception(ResourceStrings.LookupString(12128) + a.IFCModelView.ToString());
        }





        /// <summary>
        /// Same view check as the constructor above. Here the base also receives the type object c.
        /// </summary>
        protected IfcProcess(STPModelData a, string b, IfcTypeProcess c, System.Collections.Generic.List<int> d)


        : base(a, c, d)

        {

            if (mModel.CurrentModelView == ModelView.Ifc4NotAssigned)

            {

                Name = b;
                return;

            }

            if (mModel.CurrentModelView == ModelView.If2x3NotAssigned)

            {

                Name = b;
                return;

            }

            throw new System.Exception(ResourceStrings.LookupString(12128) + mModel.IFCModelView.ToString());
        }





        /// <summary>
        /// Identification and long description are read only when the schema is not Ifc2x3Final.
        /// This mirrors the condition in STPData, so reading and writing stay aligned.
        /// </summary>
        protected static void ParseFields(IfcProcess a, System.Collections.Generic.List<string> b, ref int c)
        {

            parseFields(a, b, ref c);

            if (UtilityIFC.ModelData.ExportFlag != Schema.Ifc2x3Final)

            {

                a.identification = b[c++].Replace(ResourceStrings.LookupString(6137), "");
                a.longDescription = b[c++].Replace(ResourceStrings.LookupString(6137), "");
            }

        }




        internal override string STPData()
        {
            return base.STPData() + (mModel.ExportFlag != Schema.Ifc2x3Final ? (identification == ResourceStrings.LookupString(6139) ? ResourceStrings.LookupString(6073) : ResourceStrings.LookupString(6027) + identification + ResourceStrings.LookupString(6068)) + (longDescription == ResourceStrings.LookupString(6139) ? ResourceStrings.LookupString(6139) : ResourceStrings.LookupString(6137) + longDescription + ResourceStrings.LookupString(6137)) : "");
        }





        /// <summary>
        /// MinValue means "unknown". A product assignment with a schedule start wins at once. So
        /// does an actor that is a IfcScheduleTimeControl with a schedule start. IfcWorkControl dates are
        /// collected, and the latest one wins. If nothing is found, predecessors are used, then the
        /// parent process.
        /// </summary>
        internal virtual System.DateTime GetEarliestStart()
        {


            System.DateTime tMax = System.DateTime.MinValue;
            for (int iAssignment = 0; iAssignment < Assignments.Count; iAssignment++)

            {

                RelAssignsToProduct objProductAssignment = Assignments[iAssignment] as RelAssignsToProduct;

                if (objProductAssignment != null)

                {

                    IfcScheduleTimeControl objProduct = objProductAssignment.GetRelatingProduct();

                    if (objProduct != null)

                    {

                        System.DateTime t = objProduct.GetScheduleStart();

                        if (t != System.DateTime.MinValue)
                        {

                            return t;

                        }

                    }

                    // A product assignment without a start is skipped here and never reaches the
                    // actor checks.
                    continue;

                }

                RelAssignsToActor objAssignment = Assignments[iAssignment] as RelAssignsToActor;

                if (objAssignment == null) continue;

                IfcControl objRelating = objAssignment.GetRelatingActor();

                IfcScheduleTimeControl objProcess = objRelating as IfcScheduleTimeControl;

                if (objProcess != null)

                {

                    System.DateTime tAux = objProcess.GetScheduleStart();

                    if (tAux != System.DateTime.MinValue)
                    {


                        return tAux;


                    }

                }




                IfcWorkControl objTask = objRelating as IfcWorkControl;

                if (objTask != null)

                {

                    System.DateTime tAux = objTask.GetStartTime();

                    if (tAux != System.DateTime.MinValue)
                    {

                        // Keeps the latest IfcWorkControl date. For example, day 3 and day 5 give
                        // day 5.
                        if (tMax == System.DateTime.MinValue)



                            tMax = tAux;


                        else


                        if (tAux > tMax)



                            tMax = tAux;

                    }
                }

            }

            if (tMax != System.DateTime.MinValue)
            {

                return tMax;

            }




            // Reached only when no assignment yielded a date. Predecessor chains must not loop,
            // because each step recurses through GetEarliestFinish.
            for (int iPrecedes = 0; iPrecedes < Predecessors.Count; iPrecedes++)

            {

                IfcRelSequence objTaskRel = Predecessors[iPrecedes];

                IfcProcess objSuccessor = objTaskRel.GetRelatingProcess();



                System.DateTime t2 = objSuccessor.GetEarliestFinish();

                if (t2 == System.DateTime.MinValue)
                {

                    continue;

                }


                // FINISH_START adds GetTimeLag() to that process's finish. START_START adds GetTimeLag() to its
                // start. Any other sequence type uses the finish unchanged.
                switch (objTaskRel.SequenceType)

                {

                    case IfcSequenceEnum.FINISH_START:

                        t2 = t2.Add(objTaskRel.GetTimeLag());


                        break;

                    case IfcSequenceEnum.START_START:

                        t2 = objSuccessor.GetEarliestStart().Add(objTaskRel.GetTimeLag());


                        break;

                }

                // Keeps the latest predecessor-derived date, like the assignment loop. For
                // example, day 10 and day 12 give day 12.
                if (tMax == System.DateTime.MinValue)



                    tMax = t2;


                else


                if (t2 > tMax)



                    tMax = t2;

            }

            if (tMax != System.DateTime.MinValue)
            {

                return tMax;

            }


            // Last fallback is the parent process's start. Without an IfcTask the result is
            // MinValue.
            if (NestingRelation == null) return System.DateTime.MinValue;


            IfcTask parentProcess = NestingRelation.RelatingObject as IfcTask;

            if (parentProcess == null) return System.DateTime.MinValue;

            return parentProcess.GetEarliestStart();
        }






        /// <summary>
        /// The first actor-assigned IfcScheduleTimeControl with a schedule finish wins. Otherwise the finish
        /// is the start plus the duration. For example, a start on day 3 with a 2-day duration
        /// gives day 5.
        /// </summary>
        internal virtual System.DateTime GetEarliestFinish()
        {

            for (int iAssignment = 0; iAssignment < Assignments.Count; iAssignment++)

            {

                RelAssignsToActor objAssignment = Assignments[iAssignment] as RelAssignsToActor;

                if (objAssignment == null) continue;

                IfcScheduleTimeControl objTask = objAssignment.GetRelatingActor() as IfcScheduleTimeControl;

                if (objTask == null) continue;

                System.DateTime tFinish = objTask.GetScheduleFinish();

                if (tFinish != System.DateTime.MinValue)
                {

                    return tFinish;

                }

            }


            System.DateTime tStart = GetEarliestStart();

            if (tStart != System.DateTime.MinValue)
            {


                // A zero duration makes the finish equal to the start.
                return tStart.Add(GetDuration());


            }

            return System.DateTime.MinValue;
        }






        /// <summary>
        /// Returns the first actor-assigned IfcScheduleTimeControl's duration even when it is zero. With no
        /// such assignment the result is zero.
        /// </summary>
        internal virtual System.TimeSpan GetDuration()
        {

            for (int iAssignment = 0; iAssignment < Assignments.Count; iAssignment++)

            {

                RelAssignsToActor objAssignment = Assignments[iAssignment] as RelAssignsToActor;

                if (objAssignment == null) continue;

                IfcScheduleTimeControl objTask = objAssignment.GetRelatingActor() as IfcScheduleTimeControl;

                if (objTask == null) continue;

                return objTask.GetScheduleDuration();

            }

            return new System.TimeSpan(0, 0, 0);
        }
}
}
