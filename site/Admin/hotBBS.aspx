<%@ Page Language="C#" CodeBehind="hotBBS.aspx.cs" Inherits="person.hotBBS" %>
<HTML>
	<HEAD>
		<title>hotBBS</title>
	</HEAD>
	<body>
		<form id="Form1" method="post" runat="server">
			<table cellspacing="0" cellpadding="0" width="100%" border="0">
				<tr>
					<td style="height: 34px"><b>热门帖子</b>&nbsp;
						<asp:TextBox id="TextBox1" runat="server" Width="227px"></asp:TextBox>
						<asp:RadioButton id="RadioButton1" runat="server" Checked="True" Text="主题" GroupName="2"></asp:RadioButton>
						<asp:RadioButton id="RadioButton2" runat="server" Text="作者" GroupName="2"></asp:RadioButton></td>
					<td colspan="3">
						<asp:Button id="Button1" runat="server" Text="查询" OnClick="Button1_Click"></asp:Button>
						<asp:Button id="Button2" runat="server" Text="返回" OnClick="Button2_Click"></asp:Button></td>
				</tr>
				<tr>
					<td colspan="4" style="text-align: center">
						<asp:DataGrid id="FavDataGrid" runat="server" AutoGenerateColumns="False" Width="100%" CellPadding="1" GridLines="Horizontal">
							<HeaderStyle HorizontalAlign="Center" BackColor="#E2ECF4"></HeaderStyle>
							<Columns>
								<asp:TemplateColumn>
									<ItemTemplate><a href='viwBBs.aspx?id=<%# Eval("id") %>'><%# Server.HtmlEncode(Convert.ToString(Eval("标题"))) %></a></ItemTemplate>
								</asp:TemplateColumn>
								<asp:BoundColumn DataField="大类" HeaderText="大类"></asp:BoundColumn>
								<asp:BoundColumn DataField="名称" HeaderText="子类"></asp:BoundColumn>
								<asp:BoundColumn DataField="人员ID" HeaderText="发布人"></asp:BoundColumn>
								<asp:BoundColumn DataField="时间" HeaderText="发布时间"></asp:BoundColumn>
								<asp:BoundColumn DataField="访问次数" HeaderText="访问次数"></asp:BoundColumn>
								<asp:BoundColumn DataField="hfCount" HeaderText="回复次数"></asp:BoundColumn>
							</Columns>
						</asp:DataGrid>
						<DevCenter:SqlPager id="SqlPager1" runat="server" PagingMode="Postback" PagerStyle="Digg" Width="691px"></DevCenter:SqlPager>
					</td>
				</tr>
			</table>
		</form>
	</body>
</HTML>
