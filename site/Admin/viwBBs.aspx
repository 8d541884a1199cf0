<%@ Page Language="C#" CodeBehind="viwBBs.aspx.cs" Inherits="person.admin_viwbbs" %>
<HTML>
	<HEAD>
		<title>viwBBs</title>
	</HEAD>
	<body>
		<form id="Form1" method="post" runat="server">
			<TABLE width="100%">
				<TR>
					<TD width="160" vAlign="top"><asp:Label id="Label1" runat="server"></asp:Label></TD>
					<TD vAlign="top"><asp:Label id="Label2" runat="server"></asp:Label></TD>
				</TR>
				<TR>
					<TD colspan="2">
						<%-- DataGrid2 first gets the ads (内容 alone), then the thread: the edit link needs the thread's fields. --%>
						<asp:DataGrid id="DataGrid2" runat="server" AutoGenerateColumns="True" Width="100%" CellPadding="2" OnItemDataBound="DataGrid2_ItemDataBound">
							<HeaderStyle HorizontalAlign="Center" BackColor="#E2ECF4"></HeaderStyle>
							<Columns>
								<asp:TemplateColumn>
									<ItemTemplate><%# ((System.Data.DataRowView)Container.DataItem).Row.Table.Columns.Contains("帖子Id") ? "<a href='../hfmyBBS_Add.aspx?did=" + Eval("id") + "&amp;subCategoryid=" + Eval("帖子Id") + "'>编辑</a>" : "" %></ItemTemplate>
								</asp:TemplateColumn>
							</Columns>
						</asp:DataGrid>
						<DevCenter:SqlPager id="SqlPager2" runat="server" PagingMode="Postback" PagerStyle="Digg"></DevCenter:SqlPager>
						<asp:DataGrid id="DataGrid1" runat="server" AutoGenerateColumns="False" Width="100%" CellPadding="2">
							<Columns>
								<asp:BoundColumn DataField="标题" HeaderText="标题"></asp:BoundColumn>
								<asp:BoundColumn DataField="人员ID" HeaderText="发布人"></asp:BoundColumn>
								<asp:BoundColumn DataField="时间" HeaderText="时间"></asp:BoundColumn>
							</Columns>
						</asp:DataGrid>
						<DevCenter:SqlPager id="SqlPager1" runat="server" PagingMode="Postback" PagerStyle="Digg"></DevCenter:SqlPager>
					</TD>
				</TR>
				<TR>
					<TD colspan="2" align="center"><asp:Button id="Button2" runat="server" Text="回复" OnClick="Button2_Click"></asp:Button></TD>
				</TR>
			</TABLE>
		</form>
	</body>
</HTML>
