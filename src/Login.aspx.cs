/*
 * The admin and member login pages share one click handler, and the member page swaps only the
 * sign-in call. On success the browser goes to the ReturnUrl query value, or to the site root when
 * there is none. On failure the page stays put and shows a message.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using EvreTix.BLL;

/// <summary>
/// 管理员登录(manage/Login.aspx)，登录后回到ReturnUrl
/// </summary>
public class manage_Login : Page
{
    protected TextBox TxtName;
    protected TextBox TxtPassword;
    protected Label LblMessage;

    protected virtual bool SignIn(string name, string password)
    {
        return new B_Admin().Login(name, password);
    }
    protected void Login_Click(object sender, EventArgs e)
    {
        if (SignIn(TxtName.Text, TxtPassword.Text))
            Response.Redirect(Request.QueryString["ReturnUrl"] ?? "~/");
        else
            LblMessage.Text = "用户名或密码错误！";
    }
}

/// <summary>
/// 会员登录(User/Login.aspx)
/// </summary>
public class User_Login : manage_Login
{
    protected override bool SignIn(string name, string password)
    {
        return new B_User().Login(name, password);
    }
}
