<%@ Page Language="C#" CodeBehind="myBBS.aspx.cs" Inherits="person.myBBS" %>
<HTML>
	<HEAD>
		<title>myBBS</title>
	</HEAD>
	<body>
		<form id="Form1" method="post" runat="server">
			<TABLE width="100%">
				<TR>
					<TD><asp:Label id="Label1" runat="server"></asp:Label> &gt; <asp:Label id="Label2" runat="server"></asp:Label></TD>
					<TD align="right"><asp:Button id="Button2" runat="server" Text="发帖" OnClick="Button2_Click"></asp:Button></TD>
				</TR>
				<TR>
					<TD colspan="2">
						<asp:DataGrid id="FavDataGrid" runat="server" AutoGenerateColumns="False" Width="100%" CellPadding="2">
							<HeaderStyle HorizontalAlign="Center" BackColor="#E2ECF4"></HeaderStyle>
							<Columns>
								<asp:TemplateColumn HeaderText="标题">
									<ItemTemplate><a href='viwBBs.aspx?id=<%# Eval("id") %>'><%# Server.HtmlEncode(Convert.ToString(Eval("标题"))) %></a></ItemTemplate>
								</asp:TemplateColumn>
								<asp:BoundColumn DataField="名称" HeaderText="子类"></asp:BoundColumn>
								<asp:BoundColumn DataField="人员ID" HeaderText="发布人"></asp:BoundColumn>
								<asp:BoundColumn DataField="时间" HeaderText="发布时间"></asp:BoundColumn>
								<asp:BoundColumn DataField="访问次数" HeaderText="访问次数"></asp:BoundColumn>
								<asp:BoundColumn DataField="hfCount" HeaderText="回复次数"></asp:BoundColumn>
								<asp:TemplateColumn>
									<ItemTemplate><a href='../myBBS_Add.aspx?did=<%# Eval("id") %>&amp;subCategoryid=<%# Eval("subCategoryid") %>'>编辑</a></ItemTemplate>
								</asp:TemplateColumn>
							</Columns>
						</asp:DataGrid>
						<DevCenter:SqlPager id="SqlPager1" runat="server" PagingMode="Postback" PagerStyle="Digg"></DevCenter:SqlPager>
					</TD>
				</TR>
			</TABLE>
		</form>
	</body>
</HTML>
