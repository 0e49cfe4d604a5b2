<%@ Page Language="C#" CodeFile="Login.aspx.cs" Inherits="User_Login" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>GM 登录</title>
</head>
<body>
    <form id="form1" runat="server">
    <h3>GM 登录</h3>
    <p>用户名：<asp:TextBox ID="UserName" runat="server" /></p>
    <p>密　码：<asp:TextBox ID="UserPwd" runat="server" TextMode="Password" /></p>
    <p><asp:Button ID="login" runat="server" Text="登录" OnClick="login_Click" /></p>
    </form>
</body>
</html>
