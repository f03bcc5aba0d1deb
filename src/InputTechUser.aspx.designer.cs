public partial class manage_Exam_InputTechUser
{
    protected global::System.Web.UI.WebControls.DropDownList EnrollUser;
    protected global::System.Web.UI.WebControls.Button Button1;
}
