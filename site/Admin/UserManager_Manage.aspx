<%@ Page language="c#" CodeBehind="UserManager_Manage.aspx.cs" Inherits="person.admin.UserManager_Manage" %>
<HTML>
	<HEAD>
		<title>UserManager_Manage</title>
	</HEAD>
	<body>
		<form id="Form1" method="post" runat="server">
			<TABLE>
				<TR>
					<TD><a href="UserManager_Add.aspx">添加版主</a></TD>
				</TR>
				<TR>
					<TD>
						<asp:DataGrid id="dgnew" runat="server" AutoGenerateColumns="False" AllowPaging="True" CellPadding="4">
							<HeaderStyle Font-Bold="True"></HeaderStyle>
							<Columns>
								<asp:BoundColumn DataField="UserID" HeaderText="编号"></asp:BoundColumn>
								<asp:BoundColumn DataField="UserName" HeaderText="会员"></asp:BoundColumn>
								<asp:BoundColumn DataField="大类" HeaderText="大类"></asp:BoundColumn>
								<asp:BoundColumn DataField="子类" HeaderText="子类"></asp:BoundColumn>
								<asp:ButtonColumn Text="取消" CommandName="Delete" HeaderText="取消版主"></asp:ButtonColumn>
							</Columns>
						</asp:DataGrid></TD>
				</TR>
			</TABLE>
		</form>
	</body>
</HTML>
