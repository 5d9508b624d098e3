internal partial class IntList : System.Collections.Generic.List<int>
{
}
