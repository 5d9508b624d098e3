using System;
using System.Xml.Serialization;

namespace DALSALIO.BCF
{
    /// <summary>
    /// BCF Topic Status options
    /// </summary>
    public enum BcfTopicStatus
    {
        Open,
        InProgress,
        Closed,
        ReOpened,
        /// <summary>
        /// NotDefined comes last in each topic option list, so adding a value before it shifts its
        /// number.
        /// </summary>
        NotDefined
    }

    /// <summary>
    /// BCF Topic Type options
    /// </summary>
    public enum BcfTopicType
    {
        Comment,
        Issue,
        Request,
        Solution,
        NotDefined
    }

    /// <summary>
    /// BCF Topic Label options
    /// </summary>
    public enum BcfTopicLabel
    {
        Architecture,
        Structure,
        Mechanical,
        Electrical,
        Specifications,
        Technology,
        NotDefined
    }


    /// <summary>
    /// BCF Snippet Type options
    /// </summary>
    public enum BcfSnippetType
    {
        /// <summary>
        /// Member names are lower case, so they read as written when serialized as XML text.
        /// </summary>
        ifc,
        ifcXML,
        xlsx
    }

}
