<%@ Page Language="C#" CodeFile="Payment.aspx.cs" Inherits="EvreTix.WebSite.User.Payment" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>今日订单</title>
</head>
<body>
    <form id="form1" runat="server">
    <h3>今日订单</h3>
    <p>分区：<asp:DropDownList ID="Area" runat="server" DataTextField="AreaName" DataValueField="ID" />
        游戏账号：<asp:TextBox ID="GameNum" runat="server" />
        支付方式：<asp:DropDownList ID="payPlat" runat="server" DataTextField="PayPlatName" DataValueField="PayPlatID" />
        <asp:Button ID="search" runat="server" Text="查询" OnClick="search_Click" /></p>
    <asp:GridView ID="gvCard" runat="server" AutoGenerateColumns="false">
        <Columns>
            <asp:BoundField HeaderText="订单号" DataField="paymentNum" />
            <asp:BoundField HeaderText="分区" DataField="AreaName" />
            <asp:BoundField HeaderText="游戏账号" DataField="GameUser" />
            <asp:BoundField HeaderText="金额" DataField="Money" />
            <asp:BoundField HeaderText="点数" DataField="Points" />
            <asp:TemplateField HeaderText="卡号">
                <ItemTemplate><%# GetCardNum(Eval("CardNum").ToString()) %></ItemTemplate>
            </asp:TemplateField>
            <asp:BoundField HeaderText="时间" DataField="PayTime" />
            <asp:TemplateField HeaderText="结果">
                <ItemTemplate><%# GetResult(Eval("Status").ToString(), Eval("IsSend").ToString(), Eval("IsChange").ToString()) %></ItemTemplate>
            </asp:TemplateField>
        </Columns>
    </asp:GridView>
    <p>共 <asp:Label ID="Allnum" runat="server" /> 条，每页 <asp:Label ID="pagess" runat="server" /> 条，
        第 <asp:Label ID="Nowpage" runat="server" />/<asp:Label ID="PageSize" runat="server" /> 页
        <asp:Label ID="Toppage" runat="server" /> <asp:Label ID="Nextpage" runat="server" />
        <asp:Label ID="Downpage" runat="server" /> <asp:Label ID="Endpage" runat="server" />
        转到 <asp:DropDownList ID="DropDownList1" runat="server" AutoPostBack="true" OnSelectedIndexChanged="DropDownList1_SelectedIndexChanged" /> 页</p>
    </form>
</body>
</html>
