public partial class manage_Question_SelecQuestionClass
{
    protected global::System.Web.UI.WebControls.TreeView tvNav;
}
