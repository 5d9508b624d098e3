/*
 * Groups display strings into nested static classes, each holding fields named after IFC entities.
 * Every value is HiddenText.Of applied to the nested class name and the field name joined by a
 * dot, for example «prireVikEntityName.IfcAirTerminal». Because the class name is part of the id,
 * IfcRepresentation in ggIFCtTargetDescription, prireVikCommentary and prireVikTarget yields three
 * different strings. Each nested class builds its fields on its own first use.
 */
namespace DALSALIO.IFC
{
    /// <summary>
    /// Hidden strings: each is a placeholder made from its name or id (a GUID where callers need one).
    /// </summary>
    internal static partial class Language
    {
        internal static class ggIFCtTargetDescription
        {
            internal static string IfcRepresentation = HiddenText.Of("ggIFCtTargetDescription.IfcRepresentation");
        }
        internal static class prireVikCommentary
        {
            internal static string IfcRepresentation = HiddenText.Of("prireVikCommentary.IfcRepresentation");
        }
        /// <summary>
        /// IfcPrefix sits among the entity names but is built the same way, giving
        /// «prireVikEntityCategory.IfcPrefix».
        /// </summary>
        internal static class prireVikEntityCategory
        {
            internal static string IfcFireSuppressionTerminal = HiddenText.Of("prireVikEntityCategory.IfcFireSuppressionTerminal");
            internal static string IfcKernel = HiddenText.Of("prireVikEntityCategory.IfcKernel");
            internal static string IfcPanel = HiddenText.Of("prireVikEntityCategory.IfcPanel");
            internal static string IfcPrefix = HiddenText.Of("prireVikEntityCategory.IfcPrefix");
        }
        /// <summary>
        /// prireVikEntityDescription and prireVikEntityMarker cover the same three entities:
        /// IfcAirTerminal, IfcElectricAppliance and IfcFireSuppressionTerminal. A field added to
        /// one class is not mirrored in the other.
        /// </summary>
        internal static class prireVikEntityDescription
        {
            internal static string IfcAirTerminal = HiddenText.Of("prireVikEntityDescription.IfcAirTerminal");
            internal static string IfcElectricAppliance = HiddenText.Of("prireVikEntityDescription.IfcElectricAppliance");
            internal static string IfcFireSuppressionTerminal = HiddenText.Of("prireVikEntityDescription.IfcFireSuppressionTerminal");
        }
        internal static class prireVikEntityMarker
        {
            internal static string IfcAirTerminal = HiddenText.Of("prireVikEntityMarker.IfcAirTerminal");
            internal static string IfcElectricAppliance = HiddenText.Of("prireVikEntityMarker.IfcElectricAppliance");
            internal static string IfcFireSuppressionTerminal = HiddenText.Of("prireVikEntityMarker.IfcFireSuppressionTerminal");
        }
        /// <summary>
        /// Six fields: besides the three entities of the two classes above, it adds IfcClass,
        /// IfcElement and IfcTypeProduct.
        /// </summary>
        internal static class prireVikEntityName
        {
            internal static string IfcAirTerminal = HiddenText.Of("prireVikEntityName.IfcAirTerminal");
            internal static string IfcClass = HiddenText.Of("prireVikEntityName.IfcClass");
            internal static string IfcElectricAppliance = HiddenText.Of("prireVikEntityName.IfcElectricAppliance");
            internal static string IfcElement = HiddenText.Of("prireVikEntityName.IfcElement");
            internal static string IfcFireSuppressionTerminal = HiddenText.Of("prireVikEntityName.IfcFireSuppressionTerminal");
            internal static string IfcTypeProduct = HiddenText.Of("prireVikEntityName.IfcTypeProduct");
        }
        internal static class prireVikEntitySubCategory
        {
            internal static string IfcCreateElement = HiddenText.Of("prireVikEntitySubCategory.IfcCreateElement");
        }
        /// <summary>
        /// IfcTypeProduct also appears in prireVikEntityName and prireVikTarget, with a different
        /// value in each because the id carries the class name.
        /// </summary>
        internal static class prireVikGoal
        {
            internal static string IfcTypeProduct = HiddenText.Of("prireVikGoal.IfcTypeProduct");
        }
        /// <summary>
        /// prireVikMaterialTarget and prireVikMaterialTargetDescription each hold one field, with
        /// different field names: IfcMaterial and IfcMaterialTarget.
        /// </summary>
        internal static class prireVikMaterialTarget
        {
            internal static string IfcMaterial = HiddenText.Of("prireVikMaterialTarget.IfcMaterial");
        }
        internal static class prireVikMaterialTargetDescription
        {
            internal static string IfcMaterialTarget = HiddenText.Of("prireVikMaterialTargetDescription.IfcMaterialTarget");
        }
        internal static class prireVikTarget
        {
            internal static string IfcFireSuppressionTerminal = HiddenText.Of("prireVikTarget.IfcFireSuppressionTerminal");
            internal static string IfcRepresentation = HiddenText.Of("prireVikTarget.IfcRepresentation");
            internal static string IfcTypeProduct = HiddenText.Of("prireVikTarget.IfcTypeProduct");
            /// <summary>
            /// PredefinedType is the only field in this file whose name does not start with Ifc;
            /// its value is «prireVikTarget.PredefinedType».
            /// </summary>
            internal static string PredefinedType = HiddenText.Of("prireVikTarget.PredefinedType");
        }
    }
}
