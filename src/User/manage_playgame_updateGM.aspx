<%@ Page Language="C#" CodeFile="manage_playgame_updateGM.aspx.cs" Inherits="manage_playgame_updateGM" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>修改游戏分区</title>
</head>
<body>
    <form id="form1" runat="server">
    <h3>修改游戏分区</h3>
    <table>
        <tr><td>分区名称：</td><td><asp:TextBox ID="areaName" runat="server" /></td></tr>
        <tr><td>服务器 IP：</td><td><asp:TextBox ID="serverIP" runat="server" /></td></tr>
        <tr><td>通信端口：</td><td><asp:DropDownList ID="commPort" runat="server">
            <asp:ListItem>9001</asp:ListItem>
            <asp:ListItem>9002</asp:ListItem>
            <asp:ListItem>9003</asp:ListItem>
        </asp:DropDownList></td></tr>
        <tr><td>通信密码：</td><td><asp:TextBox ID="commPwd" runat="server" /></td></tr>
        <tr><td>兑换比例：</td><td>一元人民币 = <asp:TextBox ID="exchangeScale" runat="server" Width="60" /> <asp:TextBox ID="coinName" runat="server" Width="60" /></td></tr>
        <tr><td>最低充值：</td><td><asp:TextBox ID="Condition" runat="server" Width="60" /></td></tr>
        <tr><td>点数上限：</td><td><asp:DropDownList ID="PointMax" runat="server">
            <asp:ListItem Value="0">不限</asp:ListItem>
            <asp:ListItem>10000</asp:ListItem>
            <asp:ListItem>50000</asp:ListItem>
            <asp:ListItem>100000</asp:ListItem>
        </asp:DropDownList></td></tr>
        <tr><td>充值 SQL：</td><td><asp:TextBox ID="sqlTxt" runat="server" TextMode="MultiLine" Columns="60" Rows="3" /></td></tr>
        <tr><td colspan="2">各卡种赠送百分比：</td></tr>
        <tr><td>网银支付：</td><td><asp:TextBox ID="payOnline" runat="server" Width="60" />%</td></tr>
        <tr><td>神州行卡：</td><td><asp:TextBox ID="payMove" runat="server" Width="60" />%</td></tr>
        <tr><td>盛大卡：</td><td><asp:TextBox ID="shengda" runat="server" Width="60" />%</td></tr>
        <tr><td>征途卡：</td><td><asp:TextBox ID="zhengtu" runat="server" Width="60" />%</td></tr>
        <tr><td>骏网一卡通：</td><td><asp:TextBox ID="junwang" runat="server" Width="60" />%</td></tr>
        <tr><td>Q币卡：</td><td><asp:TextBox ID="tencent" runat="server" Width="60" />%</td></tr>
        <tr><td>久游卡：</td><td><asp:TextBox ID="jiuyou" runat="server" Width="60" />%</td></tr>
        <tr><td>完美卡：</td><td><asp:TextBox ID="wanmei" runat="server" Width="60" />%</td></tr>
        <tr><td>搜狐卡：</td><td><asp:TextBox ID="sohu" runat="server" Width="60" />%</td></tr>
        <tr><td>魔兽卡：</td><td><asp:TextBox ID="moshou" runat="server" Width="60" />%</td></tr>
        <tr><td>纵游卡：</td><td><asp:TextBox ID="zfk" runat="server" Width="60" />%</td></tr>
        <tr><td>5173卡：</td><td><asp:TextBox ID="wyqk" runat="server" Width="60" />%</td></tr>
        <tr><td>热血卡：</td><td><asp:TextBox ID="rxk" runat="server" Width="60" />%</td></tr>
        <tr><td>联通卡：</td><td><asp:TextBox ID="ltk" runat="server" Width="60" />%</td></tr>
        <tr><td>全国神州行卡：</td><td><asp:TextBox ID="qgsk" runat="server" Width="60" />%</td></tr>
        <tr><td>网易卡：</td><td><asp:TextBox ID="wyk" runat="server" Width="60" />%</td></tr>
        <tr><td>天宏卡：</td><td><asp:TextBox ID="y" runat="server" Width="60" />%</td></tr>
        <tr><td>易宝一卡通：</td><td><asp:TextBox ID="YPCARD" runat="server" Width="60" />%</td></tr>
    </table>
    <p><asp:Button ID="updateBT" runat="server" Text="修改" OnClick="updateBT_Click" />
        <asp:Button ID="back" runat="server" Text="返回" OnClick="back_Click" /></p>
    </form>
</body>
</html>
