namespace DALSALIO.Structure.Props
{
    public partial class StructBaseProperties
    {
        /// <summary>
        /// Set on sections taken from the catalogue; such a section is named by its title.
        /// </summary>
        internal bool haveRealName;

        internal bool isEditable
        {
            get { return haveRealName; }
            set { haveRealName = value; }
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
