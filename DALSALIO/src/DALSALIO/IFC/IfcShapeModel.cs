using System;
using System.Collections.Generic;
using Rhino.DocObjects;
using Rhino.Geometry;

namespace DALSALIO.IFC
{
    /// <summary>
    /// Class <c>IfcShapeModel</c> defines shape representations.
    /// </summary>
    public abstract class IfcShapeModel : IfcRepresentation
    {
        /// <summary>
        /// Class Constructor.
        /// </summary>
        /// <param name="sm">Source <c>IfcShapeModel</c>.</param>
        protected IfcShapeModel(IfcShapeModel sm)
          : base(sm)
        { 
        }

        /// <summary>
        /// Class Constructor.
        /// </summary>
        /// <param name="ri">First <see cref="IfcRepresentationItem"/>.</param>
        /// <param name="identifier">Shape Identifier.</param>
        /// <param name="repType">Representation Type.</param>
        /// <param name="genData">List of generic data.</param>
        protected IfcShapeModel(IfcRepresentationItem ri, string identifier, string repType, List<int> genData)
          : base(ri, identifier, repType, genData)
        { 
        }

        /// <summary>
        /// Class Constructor.
        /// </summary>
        /// <param name="reps">List <see cref="IfcRepresentationItem"/>.</param>
        /// <param name="identifier">Shape Identifier.</param>
        /// <param name="repType">Representation Type.</param>
        /// <param name="genData">List of generic data.</param>
        protected IfcShapeModel(List<IfcRepresentationItem> reps, string identifier, string repType, List<int> genData)
          : base(reps, identifier, repType, genData)
        {
        }

        /// <summary>
        /// Class Constructor.
        /// </summary>
        protected IfcShapeModel()
        { 
        }

        /// <summary>
        /// Shape aspect this representation belongs to; no code shown here sets or reads it.
        /// </summary>
        internal IfcShapeAspect ShapeAspect;

        /// <summary>
        /// Parse Implementation.
        /// </summary>
        /// <param name="sm">Destination <c>IfcShapeModel</c>.</param>
        /// <param name="arrFields">Source tokens.</param>
        /// <param name="ipos">Source position.</param>
        protected static void parseFields(IfcShapeModel sm, List<string> arrFields, ref int ipos)
        {
            // The shape model adds no fields of its own, so parsing defers wholly to the
            // representation fields and leaves ipos just past them for subclasses.
            IfcRepresentation.parseFields(sm, arrFields, ref ipos);
        }
        // End Of IfcShapeModel Implementation
    }
}
