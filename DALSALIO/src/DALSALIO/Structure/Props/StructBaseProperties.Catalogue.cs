namespace DALSALIO.Structure.Props
{
    public partial class StructBaseProperties
    {
        /// <summary>
        /// Set on sections taken from the catalogue; such a section is named by its title.
        /// </summary>
        internal bool hne;

        internal bool isEditable
        {
            get { return hne; }
            set { hne = value; }
        }

        internal bool haveRealName
        {
            get { return hne; }
            set { hne = value; }
        }

        /// <summary>
        /// bLowerCase compares without regard to case.
        /// </summary>
        internal bool matchTitle(string title, bool bLowerCase)
        {
            return string.Compare(mName, title, bLowerCase) == 0;
        }

        internal static StructBaseProperties Create(IStructProfile profile)
        {
            return FromProfile(profile);
        }
    }
}
