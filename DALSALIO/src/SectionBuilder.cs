/*
 * Asks s2 to build a section extrapolated from s1 by dExtrap and returns null if that gives none.
 * Otherwise it generates the section's cross-section geometry at meshScale.
 */
using System.Windows.Forms;

static class SectionBuilder
{
    internal static DALSALIO.Structure.Props.StructBaseProperties ExtrapolateSection(DALSALIO.Structure.Props.StructBaseProperties s1, DALSALIO.Structure.Props.StructBaseProperties s2,
        double dExtrap, double meshScale)
    {
        DALSALIO.Structure.Props.StructBaseProperties section = s2.extrapSect2d(s1, dExtrap);
        if (section == null)
            return null;
        section.genGeomXSect(meshScale);
        return section;
    }
}
