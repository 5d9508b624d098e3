/*
 * Abstract base whose shared ParseFields reads only the label through
 * PresentationItemNamed.ParseLabel and advances pos for subclasses.
 */
using DALSALIO.DALSALIORhino;
using DALSALIO.IFC;
using Rhino.Geometry;

using System.Collections.Generic;


internal abstract class ParsedEntityBase : PresentationItemNamed {

    protected ParsedEntityBase() : base() {
    }
    protected ParsedEntityBase(ParsedEntityBase from ) : base(from) {
  }

    protected static void ParseFields(ParsedEntityBase a, List<string> arrFields,ref int pos) {
        PresentationItemNamed.ParseLabel(a, arrFields,ref pos);
    }
  
  } // ParsedEntityBase
