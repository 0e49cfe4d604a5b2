<%@ Page Language="C#" Inherits="User_Game_Default" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>游戏充值</title>
</head>
<body>
    <form id="form1" runat="server">
    <h3>游戏充值</h3>
    <div id="part1" runat="server">
        <p>游戏分区：<asp:DropDownList ID="GameArea" runat="server" AutoPostBack="true" OnSelectedIndexChanged="GameArea_SelectedIndexChanged" DataTextField="AreaName" DataValueField="ID" /></p>
        <p>游戏账号：<asp:TextBox ID="GameNum" runat="server" /></p>
        <p>支付方式：<asp:DropDownList ID="payPlat" runat="server" DataTextField="PayPlatName" DataValueField="PayPlatID" /></p>
        <p><asp:Button ID="next" runat="server" Text="下一步" OnClick="next_Click" /></p>
    </div>
    <asp:Panel ID="otherCard" runat="server" Visible="false">
        <p>充值卡面额：<asp:DropDownList ID="otherCardfaceno" runat="server" /></p>
        <p>卡号：<asp:TextBox ID="otherCardno" runat="server" /></p>
        <p>密码：<asp:TextBox ID="otherCardPwd" runat="server" /></p>
    </asp:Panel>
    <asp:Panel ID="yeeCard" runat="server" Visible="false">
        <p>充值卡张数：<asp:DropDownList ID="cardNum" runat="server" AutoPostBack="true" OnSelectedIndexChanged="cardNum_SelectedIndexChanged">
            <asp:ListItem>1</asp:ListItem>
            <asp:ListItem>2</asp:ListItem>
            <asp:ListItem>3</asp:ListItem>
            <asp:ListItem>4</asp:ListItem>
            <asp:ListItem>5</asp:ListItem>
        </asp:DropDownList></p>
        <table><%= yeepayTable %></table>
    </asp:Panel>
    <asp:Panel ID="notCard" runat="server" Visible="false">
        <p>充值金额：<asp:DropDownList ID="notCardfaceno" runat="server" /></p>
    </asp:Panel>
    <p><asp:Button ID="BtnSubmit" runat="server" Text="提交订单" OnClick="BtnSubmit_Click" /></p>
    <%= alterinfo %>
    </form>
</body>
</html>
