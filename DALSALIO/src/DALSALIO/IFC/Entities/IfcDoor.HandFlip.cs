namespace DALSALIO.IFC
{
	public partial class IfcDoor
	{
		// Door operation hand flip; nothing in the schema sets it, so it stays false.
		internal bool HandFlip;
	}
}
