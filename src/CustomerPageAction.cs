using System.Web;

/// <summary>
/// 后台管理页的基类
/// </summary>
public class CustomerPageAction : System.Web.UI.Page
{
    /// <summary>后台管理目录的地址</summary>
    public static string customPath2 = VirtualPathUtility.ToAbsolute("~/manage/");
}
