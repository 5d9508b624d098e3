/*
 * Holds component display text: category and prefix strings, an Entry of name, nickname and
 * description for each input and output, and a few message strings. Every value comes from
 * HiddenText, and Of wraps its id in « and ». Entry and Msg ids carry an InputParams.,
 * OutputParams. or Msg. prefix, so entryTaskType, which appears in both InputParams and
 * OutputParams, gets different text in each. Each nested class is a separate type, so its fields
 * are built on its own first use, not with Global's.
 */
namespace DALSALIO
{
    /// <summary>
    /// Hidden strings: each is a placeholder made from its name or id (a GUID where callers need one).
    /// IGY.GGSetup.Global is another name of this class.
    /// </summary>
    internal partial class Global
    {
        internal static string Category = HiddenText.Of("Category");
        internal static string NamePrefix = HiddenText.Of("NamePrefix");
        internal static string SubCategoryPrefix = HiddenText.Of("SubCategoryPrefix");

        /// <summary>
        /// The name, nickname and description of one input or output.
        /// </summary>
        internal class Entry
        {
            /// <summary>
            /// Plain fields set once in the constructor. They are not readonly, and each static
            /// Entry below is one instance shared by every reader.
            /// </summary>
            internal string Name, Nickname, Description;
            /// <summary>
            /// Appends .Name, .Nickname and .Description to the id: "InputParams.entryType" gives
            /// «InputParams.entryType.Name», «InputParams.entryType.Nickname» and
            /// «InputParams.entryType.Description». A null id concatenates as empty, giving
            /// «.Name».
            /// </summary>
            internal Entry(string id)
            {
                Name = HiddenText.Of(id + ".Name");
                Nickname = HiddenText.Of(id + ".Nickname");
                Description = HiddenText.Of(id + ".Description");
            }
        }

        /// <summary>
        /// Twenty-one entries, each built by the Entry constructor when InputParams is first
        /// touched; reading any one of them builds them all.
        /// </summary>
        internal static class InputParams
        {
            internal static Entry entryCalendar = new Entry("InputParams.entryCalendar");
            internal static Entry entryDescription = new Entry("InputParams.entryDescription");
            internal static Entry entryGGUID = new Entry("InputParams.entryGGUID");
            internal static Entry entryIFC4RecurrencePattern = new Entry("InputParams.entryIFC4RecurrencePattern");
            internal static Entry entryModStyleNote = new Entry("InputParams.entryModStyleNote");
            internal static Entry entryNameInstance = new Entry("InputParams.entryNameInstance");
            internal static Entry entryPreDefinedType = new Entry("InputParams.entryPreDefinedType");
            internal static Entry entryProAttPropPriority = new Entry("InputParams.entryProAttPropPriority");
            internal static Entry entryProAttPropProbability = new Entry("InputParams.entryProAttPropProbability");
            internal static Entry entryProAttPropTaskDuration = new Entry("InputParams.entryProAttPropTaskDuration");
            internal static Entry entryProAttWorkMethod = new Entry("InputParams.entryProAttWorkMethod");
            internal static Entry entryProMilestone = new Entry("InputParams.entryProMilestone");
            internal static Entry entryProPriority = new Entry("InputParams.entryProPriority");
            internal static Entry entryProTaskTime = new Entry("InputParams.entryProTaskTime");
            internal static Entry entryRelation = new Entry("InputParams.entryRelation");
            internal static Entry entryTaskType = new Entry("InputParams.entryTaskType");
            internal static Entry entryTimeValue = new Entry("InputParams.entryTimeValue");
            internal static Entry entryType = new Entry("InputParams.entryType");
            internal static Entry entryWorkControl = new Entry("InputParams.entryWorkControl");
            internal static Entry entryfFinish = new Entry("InputParams.entryfFinish");
            internal static Entry entrysStart = new Entry("InputParams.entrysStart");
        }
        internal static class OutputParams
        {
            internal static Entry entryIFCLagTime = new Entry("OutputParams.entryIFCLagTime");
            internal static Entry entryIFCTimePeriod = new Entry("OutputParams.entryIFCTimePeriod");
            internal static Entry entryIFCWorkTime = new Entry("OutputParams.entryIFCWorkTime");
            internal static Entry entryIFCprocess = new Entry("OutputParams.entryIFCprocess");
            internal static Entry entryTaskType = new Entry("OutputParams.entryTaskType");
        }
        /// <summary>
        /// Msg holds single strings rather than Entry objects, so each message has one text only,
        /// for example «Msg.entryWorkControlError».
        /// </summary>
        internal static class Msg
        {
            internal static string entryErrorInputRelation = HiddenText.Of("Msg.entryErrorInputRelation");
            internal static string entryTimePeriodIFC4 = HiddenText.Of("Msg.entryTimePeriodIFC4");
            internal static string entryWorkControlError = HiddenText.Of("Msg.entryWorkControlError");
        }
    }
}
