/*
 * Node test for any name under a namespace prefix; its Text for prefix "x" is "x:*".
 */
namespace JALRERIX.Tools.WebControls.MForm.Navigation.XPath.NodeTests;

public class AllInNamespaceTest : NodeTest
{
    private string prefix;

    public AllInNamespaceTest(string prefix)
    {
        Prefix = prefix;
    }

    public string Prefix
    {
        get => prefix;
        set => prefix = value;
    }

    public override string Text => Prefix + ":*";
}
